/*
 * Converts pen coordinates between the tablet's range and pixel spaces by linear ratios, rounding
 * to whole points. Tablet maxima and screen size come from the capability object.
 */
using System.Drawing;
using wgssSTU;

namespace dallalor.Desktop.Services
{
    class WacomCalc
    {
        public PointF tabletToClient(IPenData penData, Size ClientSize, ICapability m_capability, int w, int h)
        {
            return this.tabletToClientDirect(penData.x, penData.y, m_capability, w, h);
        }

        public PointF tabletToClientDirect(ushort x, ushort y, ICapability m_capability, int w, int h)
        {
            // Casting x to float before multiplying keeps the arithmetic in floating point; for
            // example, x 5000 with tabletMaxX 10000 and w 800 gives 400.
            float ax = (float)x * w / m_capability.tabletMaxX;
            float cy = (float)y * h / m_capability.tabletMaxY;

            // Point.Round returns a Point that is converted back to PointF, so the result has
            // whole-number coordinates.
            return Point.Round(new PointF(ax, cy));
        }

        public Point tabletToScreen(IPenData penData, ICapability m_capability)
        {
            float tx = (float)penData.x * m_capability.screenWidth / m_capability.tabletMaxX;
            float ty = (float)penData.y * m_capability.screenHeight / m_capability.tabletMaxY;
            return Point.Round(new PointF(tx, ty));
        }

        public Point clientToScreen(Point pt, Size ClientSize, ICapability m_capability)
        {
            return Point.Round(new PointF(((float)(pt.X) * m_capability.screenWidth) / ClientSize.Width, ((float)(pt.Y) * m_capability.screenHeight) / ClientSize.Height));
        }
    }
}
