using System;

namespace dallalor.Desktop.Models
{
    /// <summary>
    /// A whole recorded graph. The arrays are preallocated and only the first CantPuntos and
    /// CantFases slots hold data.
    /// </summary>
    public class Grafo : ICloneable
    {
        private Punto[] puntos;      // Puntos obtenidos durante el procesamiento.
        private Fase[] fases;         // Información obtenida por el procesador de datos del archivo (comprimido) a partir de los datos del grafo.
        private long cantPuntos;       // Cantidad de puntos del grafo.
        private long cantFases;        // Número de fases del grafo.
        private InformacionGrafo informacion;      // Datos finales del grafo.

        public Grafo()
        {
            // The capacity is fixed at one million points and a thousand phases. The LlegoLimite
            // flags are there to record when a capture runs into these limits.
            puntos = new Punto[1000000];
            cantPuntos = 0;
            fases = new Fase[1000];
            cantFases = 0;
            informacion = new InformacionGrafo();
        }

        public object Clone()
        {
            Grafo grafoCopia = new Grafo();
            // Assigning the counts does not resize the arrays. The new Grafo already has the same
            // fixed capacity, so the indexes copied below stay in range.
            grafoCopia.CantPuntos = this.cantPuntos;

            // Clonar la lista de puntos
            for (long i = 0; i < this.cantPuntos; i++)
            {
                // Each slot below the count must be non-null or Clone throws. Slots past the count
                // are left null in the copy.
                grafoCopia.Puntos[i] = (Punto)this.Puntos[i].Clone();
            }

            grafoCopia.CantFases = this.cantFases;

            // Clonar la lista de fases
            for (long i = 0; i < this.cantFases; i++)
            {
                grafoCopia.Fases[i] = (Fase)this.Fases[i].Clone();
            }

            // The copy holds only the fields that InformacionGrafo.Clone copies.
            grafoCopia.Informacion = (InformacionGrafo)this.informacion.Clone();

            return grafoCopia;
        }
        public Punto[] Puntos
        {
            get { return puntos; }
            set { puntos = value; }
        }

        public Fase[] Fases
        {
            get { return fases; }
            set { fases = value; }
        }

        public long CantPuntos
        {
            get { return cantPuntos; }
            set { cantPuntos = value; }
        }

        public long CantFases
        {
            get { return cantFases; }
            set { cantFases = value; }
        }

        public InformacionGrafo Informacion
        {
            get { return informacion; }
            set { informacion = value; }
        }

        public bool LlegoLimiteFases { get; set; }

        public bool LlegoLimitePuntos { get; set; }
    }
}
