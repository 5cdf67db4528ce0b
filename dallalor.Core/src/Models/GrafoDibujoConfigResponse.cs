using System.Drawing;

namespace dallalor.Core.Models
{
    /// <summary>
    /// Devuelve imagen del grafo generada
    /// </summary>
    public class GrafoDibujoConfigResponse
    {
        /// <summary>
        /// Furthest X and Y drawn, returned next to the rendered bitmap.
        /// </summary>
        public float MaxPointXDibujado { get; set; }

        public float MaxPointYDibujado { get; set; }
        public Bitmap ImagenGrafo { get; set; }
    }
}
