// Stands in for the Syncfusion library (Syncfusion.Drawing.BrushInfo), a paid library that
// can't be had here: a plain fill colour.
using System.Drawing;

namespace Syncfusion.Drawing
{
    public class BrushInfo
    {
        public BrushInfo(Color color)
        {
            BackColor = color;
        }

        public Color BackColor { get; }
    }
}
