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

            // Mono draws only the control itself: its visible children are drawn over it, each at
            // its place in the client area, bottom of the z-order first.
            var cliente = control.PointToScreen(Point.Empty);
            var ventana = control.Parent == null ? control.Location : control.Parent.PointToScreen(control.Location);
            using (var g = Graphics.FromImage(bitmap))
            {
                for (int i = control.Controls.Count - 1; i >= 0; i--)
                {
                    var hijo = control.Controls[i];
                    if (hijo.Visible && hijo.Width > 0 && hijo.Height > 0)
                    {
                        using (var imagenHijo = CaptureWindow(hijo.Handle))
                        {
                            g.DrawImage(imagenHijo, cliente.X - ventana.X + hijo.Left, cliente.Y - ventana.Y + hijo.Top);
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
