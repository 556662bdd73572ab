/*
 * Converts a System.Drawing.Icon into a WPF ImageSource, which lets the tray status icon be shown
 * in the About window.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics.CodeAnalysis;


namespace AdBlockerLibrary.Extensions
{
    public static class ImageSourceExtension
    {
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification="[SuppressMessage + Resulting ImageSource in System.Windows.Interop space, wrapped by System.Drawing.Icon lifetime.]")]
        public static ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            if (icon == null)
            {
                throw new ArgumentNullException(nameof(icon));
            }

            // The bitmap is built from the icon's native handle; Int32Rect.Empty means the whole
            // image is used, and the empty size options keep its own size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
