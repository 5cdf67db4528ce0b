/*
 * Holds float X and Y bounds plus a central PointF, with no computation or validation.
 */
using System.Drawing;

namespace dallalor.Core.Dto
{
    public class PuntosCoordenadasPanelDto
    {
        public float MinX { get; set; }
        public float MinY { get; set; }
        public float MaxX { get; set; }
        public float MaxY { get; set; }
        public PointF PuntoCentral { get; set; }
    }
}
