using System;
using System.Drawing;

namespace dallalor.Core.Models
{
    /// <summary>
    /// A point after drawing transforms, linked back to its source point through PuntoIndex.
    /// </summary>
    public class GrafoDibujadoPunto : ICloneable
    {
        public long Id { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Presion { get; set; }
        public bool VieneDePeriferia { get; set; }
        public int PuntoIndex { get; set; } // Indice del punto original en la lista de punto normales
        public Punto PuntoReal { get; set; } // Punto original en la lista de puntos normales

        /// <summary>
        /// True when the drawn point lies within the given distance, in pixels, of the
        /// coordinate.
        /// </summary>
        public bool Intersects(PointF coordenada, int distancia)
        {
            var dx = X - coordenada.X;
            var dy = Y - coordenada.Y;
            return Math.Sqrt(dx * dx + dy * dy) <= distancia;
        }

        public object Clone()
        {
            // Every property is copied, so the clone matches its source field for field.
            return new GrafoDibujadoPunto
            {
                Id = Id,
                X = X,
                Y = Y,
                Presion = Presion,
                PuntoIndex = PuntoIndex,
                PuntoReal = PuntoReal,
                VieneDePeriferia = VieneDePeriferia
            };
        }
    }
}
