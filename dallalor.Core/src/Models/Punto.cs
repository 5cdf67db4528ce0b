using dallalor.Core.Enums;
using System;
using System.Collections.Generic;

namespace dallalor.Core.Models
{
    /// <summary>
    /// Representar la posición que ocupa un punto dentro del plano cartesiano
    /// </summary>
    public class Punto : ICloneable
    {
        /// <summary>
        /// Point fields are private behind plain properties. Only Hilo changes what it returns.
        /// </summary>
        private long id; // Identificador único dentro del plano cartesiano
        private float x; // Posición X dentro del gráfico
        private float y; // Posición Y dentro del gráfico
        private float valorX; // Valor absoluto en cm de la posición X dentro de la ART
        private float valorY; // Valor absoluto en cm de la posición Y dentro de la ART
        private long presion; // Presión entregada por la tableta al realizar la medición
        private bool vieneDePeriferia; // Indica si la presión es distinta a 0 y el punto viene en modo aire
        private bool esRelativo; // Indica si la posición X del punto puede ser modificada pues es el punto de inicio de la fase en la que se encuentra
        private PuntosUnidadMedida unidadMedida; // Indica si la posición se encuentra dentro de la ART en formato HIMERIC o en formato Pixel
        private long tiempo; // Cantidad de tiempo en milisegundos correspondiente a la marca de tiempo de la medición
        private double hilo; // Cantidad en centímetros de la distancia entre la medición anterior y la medición actual
        private int faseIndex; // Identifica la fase a la que pertenece la medición
        private double velocidad; // La velocidad en cm/seg entre la medición anterior y la medición actual
        private double aceleracion; // La aceleración en cm/seg2 entre la medición anterior y la medición actual
        private bool esNiv; // Indica si el punto modifica el nivel de la pluma estilográfica
        private bool esNip; // Indica si el punto modifica la posición de la mina del lápiz
        private double altitud; // Posición relativa de la pluma en el eje Z
        private double azimuth; // Indica la el ángulo de inclinación con el que se realizó la medición

        /// <summary>
        /// The parameter order differs from the order of the fields. Positional calls, such as the
        /// one in Clone, must follow this signature exactly.
        /// </summary>
        public Punto(long id, float x, float y, long presion, bool vieneDePeriferia,
                     long tiempo, double hilo, double velocidad, int faseIndex,
                     bool esRelativo, float valorX, float valorY, PuntosUnidadMedida unidadMedida,
                     double aceleracion, double altitud, double azimuth, bool esNiv, bool esNip)
        {
            this.id = id;
            this.presion = presion;
            this.vieneDePeriferia = vieneDePeriferia;
            this.tiempo = tiempo;
            this.hilo = hilo;
            this.velocidad = velocidad;
            this.aceleracion = aceleracion;
            this.faseIndex = faseIndex;
            this.altitud = altitud;
            this.azimuth = azimuth;
            this.esNiv = esNiv;
            this.esNip = esNip;
            this.esRelativo = esRelativo;
            this.unidadMedida = unidadMedida;
            this.x = x;
            this.y = y;
            this.valorX = valorX;
            this.valorY = valorY;
        }

        /// <summary>
        /// Copies by value through the constructor. It reads the field hilo, not the Hilo property,
        /// so a zero stays zero in the copy instead of becoming 0.01.
        /// </summary>
        public object Clone()
        {
            return new Punto(this.id, this.x, this.y, this.presion, this.vieneDePeriferia,
                             this.tiempo, this.hilo, this.velocidad, this.faseIndex,
                             this.esRelativo, this.valorX, this.valorY,
                             this.unidadMedida, this.aceleracion, this.altitud, this.azimuth,
                             this.esNiv, this.esNip);
        }

        public long Id { get => id; set => id = value; }
        public float X { get => x; set => x = value; }
        public float Y { get => y; set => y = value; }
        public float ValorX { get => valorX; set => valorX = value; }
        public float ValorY { get => valorY; set => valorY = value; }
        public bool VieneDePeriferia { get => vieneDePeriferia; set => vieneDePeriferia = value; }
        public long Presion { get => presion; set => presion = value; }
        public long Tiempo { get => tiempo; set => tiempo = value; }

        /// <summary>
        /// Never returns zero. A stored 0 reads back as 0.01 cm, which keeps a division by this
        /// value from failing. A negative or non-zero value is returned unchanged.
        /// </summary>
        public double Hilo
        {
            get
            {
                if (this.hilo != 0)
                    return this.hilo;
                else
                    return 0.01;
            }
            // The setter stores the raw value, so assigning 0 is kept internally and only the
            // getter substitutes 0.01.
            set => hilo = value;
        }

        public double Velocidad { get => velocidad; set => velocidad = value; }
        public double Aceleracion { get => aceleracion; set => aceleracion = value; }
        public bool EsNiv { get => esNiv; set => esNiv = value; }
        public bool EsNip { get => esNip; set => esNip = value; }
        public int FaseIndex { get => faseIndex; set => faseIndex = value; }
        public bool EsRelativo { get => esRelativo; set => esRelativo = value; }
        public PuntosUnidadMedida UnidadMedida { get => unidadMedida; set => unidadMedida = value; }
        public double Altitud { get => altitud; set => altitud = value; }
        public double Azimuth { get => azimuth; set => azimuth = value; }

        /// <summary>
        /// Position of the point in its graph's point list, set when the graph is fitted to a
        /// panel. Null while the point has not been drawn.
        /// </summary>
        public int? Orden { get; set; }

        /// <summary>
        /// Returns the index of the first non-null point that matches. faseIndex takes priority
        /// over tiempo whenever it is non-negative, and tiempo is then ignored. If neither filter
        /// is given, or both are negative, the result is -1. It is also -1 when nothing matches.
        /// </summary>
        public static int GetPuntoIndex(List<Punto> puntosList, long? tiempo = null, int? faseIndex = null)
        {
            if (faseIndex.HasValue && faseIndex >= 0)
                return puntosList.FindIndex(f => f != null && f.FaseIndex == faseIndex);
            if (tiempo.HasValue && tiempo >= 0)
                return puntosList.FindIndex(f => f != null && f.Tiempo == tiempo.Value);
            else
                return -1;
        }
    }
}
