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
            // The control's area of the screen is copied, so what was drawn straight on the screen
            // is kept: a form's whole window; a control's from its client corner, where the
            // callers draw the picture back.
            var origen = control.Parent == null ? control.Location : control.PointToScreen(Point.Empty);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(origen, Point.Empty, bitmap.Size);
            }
            return bitmap;
        }
    }
}
