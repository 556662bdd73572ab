/*
 * Keeps one icon in the notification area and turns the shell's callback messages into .NET
 * events. A hidden HwndSource window receives those messages, and every shell call names the icon
 * by that window's handle and id 1. Update must run first to add the icon, and later calls to it
 * change the icon. Close removes the icon, frees the window and the small icon, and should be the
 * last call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Interop;

using NotifyIconLibrary.Events;
using SystemInformationLibrary;

namespace NotifyIconLibrary
{
    /// <summary>
    /// An icon in the Windows notification area, with its own hidden message window.
    /// </summary>
    public class NotifyIconWrapper
    {
        // Private Fields
        private const int CallbackMessage = NativeMethods.WM_APP + 1;
        private readonly HwndSource _messageWindow = null;
        private Icon _smallIcon = null;
        /// <summary>
        /// Only a successful NIM_ADD sets this, so after a failed add the next Update tries to add
        /// again.
        /// </summary>
        private bool _added = false;

        public NotifyIconWrapper(NotifyIconImageType imageType)
        {
            // Window style 0 gives a window that is never shown; it exists only for its handle and
            // the WndProc hook.
            _messageWindow = new HwndSource(new HwndSourceParameters(nameof(NotifyIconWrapper)) { WindowStyle = 0 });
            _messageWindow.AddHook(WndProc);
        }

        // Public Events
        public event EventHandler<MouseLocationEventArgs> ShowContextMenu;
        public event EventHandler<MouseLocationEventArgs> LeftMouseButtonDoubleClick;
        public event EventHandler Closed;

        // Public Properties
        public Icon Icon { get; set; } = null;

        public string Tip { get; set; } = null;

        public bool ShowTip { get; set; } = false;

        // Public Methods

        /// <summary>
        /// Adds the icon to the notification area on the first call, and modifies it after.
        /// </summary>
        public void Update()
        {
            Icon previousSmallIcon = _smallIcon;
            // Built again on every call from Icon at the small icon size. The previous copy is
            // kept until the shell has been given this one.
            _smallIcon = new Icon(Icon, SystemInformation.SmallIconSize);
            NativeMethods.NOTIFYICONDATA data = CreateData();
            // Under version 4 the shell shows the standard tooltip only when NIF_SHOWTIP is set,
            // which ShowTip controls.
            data.uFlags = NativeMethods.NIF_MESSAGE | NativeMethods.NIF_ICON | NativeMethods.NIF_TIP |
                          (ShowTip ? NativeMethods.NIF_SHOWTIP : 0);
            data.uCallbackMessage = CallbackMessage;
            data.hIcon = _smallIcon.Handle;
            data.szTip = Tip;
            if (_added == false)
            {
                _added = NativeMethods.Shell_NotifyIcon(NativeMethods.NIM_ADD, ref data);
                // Version 4 changes how callbacks pack their data, which WndProc decodes.
                data.uVersion = NativeMethods.NOTIFYICON_VERSION_4;
                NativeMethods.Shell_NotifyIcon(NativeMethods.NIM_SETVERSION, ref data);
            }
            else
            {
                NativeMethods.Shell_NotifyIcon(NativeMethods.NIM_MODIFY, ref data);
            }
            previousSmallIcon?.Dispose();
        }

        public void SetFocusOnNotifyIcon()
        {
            NativeMethods.NOTIFYICONDATA data = CreateData();
            NativeMethods.Shell_NotifyIcon(NativeMethods.NIM_SETFOCUS, ref data);
        }

        /// <summary>
        /// Removes the icon from the notification area, destroys the message window and raises <see cref="Closed"/>.
        /// </summary>
        public void Close()
        {
            NativeMethods.NOTIFYICONDATA data = CreateData();
            NativeMethods.Shell_NotifyIcon(NativeMethods.NIM_DELETE, ref data);
            _messageWindow.Dispose();
            _smallIcon?.Dispose();
            Closed?.Invoke(this, EventArgs.Empty);
        }

        // Implementation Methods
        NativeMethods.NOTIFYICONDATA CreateData()
        {
            // cbSize covers the whole struct, which tells the shell which version of the record is
            // passed.
            return new NativeMethods.NOTIFYICONDATA
            {
                cbSize = Marshal.SizeOf(typeof(NativeMethods.NOTIFYICONDATA)),
                hWnd = _messageWindow.Handle,
                uID = 1
            };
        }

        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == CallbackMessage)
            {
                // NOTIFYICON_VERSION_4: the event is in LOWORD(lParam), the screen point in wParam.
                long point = wParam.ToInt64();
                // The casts to short keep negative coordinates, as on monitors left of or above
                // the primary one. For wParam 0x0064FFF6, x is (short)0xFFF6 = -10 and y is 100.
                MouseLocationEventArgs e = new MouseLocationEventArgs(
                    new System.Windows.Point((short)(point & 0xFFFF), (short)((point >> 16) & 0xFFFF)));
                switch ((int)(lParam.ToInt64() & 0xFFFF))
                {
                    case NativeMethods.WM_CONTEXTMENU:
                        ShowContextMenu?.Invoke(this, e);
                        // Marks the message handled so that HwndSource passes it no further.
                        handled = true;
                        break;

                    case NativeMethods.WM_LBUTTONDBLCLK:
                        LeftMouseButtonDoubleClick?.Invoke(this, e);
                        handled = true;
                        break;
                }
            }
            return IntPtr.Zero;
        }
    }
}
