using System;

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
                VieneDePeriferia = VieneDePeriferia
            };
        }
    }
}
