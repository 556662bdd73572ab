using System;
using System.Windows;

namespace NotifyIconLibrary.Events
{
    /// <summary>
    /// Carries the screen point of a mouse or keyboard action on a notification area icon.
    /// </summary>
    public class MouseLocationEventArgs : EventArgs
    {
        public MouseLocationEventArgs(Point p)
        {
            P = p;
        }

        /// <summary>
        /// The point is in screen coordinates, with each value a signed 16-bit number.
        /// </summary>
        public Point P { get; }
    }
}
