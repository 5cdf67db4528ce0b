using System;
using System.Drawing;
using System.Windows.Forms;

namespace dallalor.Core.Helpers
{
    public static class ScreenHelper
    {
        /// <summary>
        /// Image of the window (control) with the given handle, as it is drawn on screen.
        /// </summary>
        public static Image CaptureWindow(IntPtr handle)
        {
            var control = Control.FromHandle(handle);
            var bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }
    }
}
