/*
 * Represents one sampled point with its position, pressure, time, hilo, speed, acceleration, phase
 * index, altitud and azimuth. The constructor sets every field except esNiv and chooses ValorX and
 * ValorY according to esRelativo. Clone rebuilds the point through that same constructor. The
 * other members are get/set properties, and only Hilo adds a rule on read.
 */
using System;

namespace dallalor.Desktop.Models
{
    public class Punto : ICloneable
    {
        private float x;
        private float y;
        private float valorX;
        private float valorY;
        private long presion;
        private bool vieneDePeriferia;
        private bool esRelativo;
        private PuntosUnidadMedida unidadMedida;
        private long tiempo;
        private double hilo;
        private long faseIndex;
        private double velocidad;
        private double aceleracion;
        private bool esNiv;
        private double altitud;
        private double azimuth;


        public Punto(float x, float y, long presion, bool vieneDePeriferia, long tiempo, double hilo, double velocidad, long faseIndex, bool esRelativo, float valorX, float valorY, PuntosUnidadMedida unidadMedida, double aceleracion, double altitud, double azimuth)
        {
            this.x = x;
            this.y = y;
            this.presion = presion;
            this.vieneDePeriferia = vieneDePeriferia;
            this.tiempo = tiempo;
            this.hilo = hilo;
            this.velocidad = velocidad;
            this.aceleracion = aceleracion;
            this.faseIndex = faseIndex;

            this.altitud = altitud;
            this.azimuth = azimuth;

            this.esRelativo = esRelativo;
            this.unidadMedida = unidadMedida;

            // When esRelativo is false, the valorX and valorY arguments are ignored and x and y
            // are stored instead. For example, x=5, valorX=99 and esRelativo=false store ValorX as
            // 5.
            if (esRelativo)
            {
                this.valorX = valorX;
                this.valorY = valorY;
            }
            else
            {
                this.valorX = x;
                this.valorY = y;
            }
        }

        /// <summary>
        /// EsNiv is not a constructor parameter, so it is copied onto the new point after construction.
        /// </summary>
        public object Clone()
        {
            // Because the copy goes through the constructor, a point with esRelativo true keeps
            // its stored ValorX and ValorY. One with esRelativo false gets them reset to X and Y,
            // so a ValorX changed through its setter is not carried over. The raw hilo field is
            // passed rather than the Hilo property, so a stored zero stays zero in the copy.
            Punto copia = new Punto(
                this.x,
                this.y,
                this.presion,
                this.vieneDePeriferia,
                this.tiempo,
                this.hilo,
                this.velocidad,
                this.faseIndex,
                this.esRelativo,
                this.valorX,
                this.valorY,
                this.unidadMedida,
                this.aceleracion,
                this.altitud,
                this.azimuth
            );
            copia.esNiv = this.esNiv;
            return copia;
        }

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }
        public float ValorX
        {
            get { return valorX; }
            set { valorX = value; }
        }

        public float ValorY
        {
            get { return valorY; }
            set { valorY = value; }
        }

        public bool VieneDePeriferia
        {
            get { return vieneDePeriferia; }
            set { vieneDePeriferia = value; }
        }

        public long Presion
        {
            get { return presion; }
            set { presion = value; }
        }

        public long Tiempo
        {
            get { return tiempo; }
            set { tiempo = value; }
        }

        public double Hilo
        {
            // A stored zero, including -0.0, reads back as 0.01, so Hilo never returns zero even
            // though the setter can store it.
            get { return hilo != 0 ? hilo : 0.01; }
            set { hilo = value; }
        }

        public double Velocidad
        {
            get { return velocidad; }
            set { velocidad = value; }
        }

        public double Aceleracion
        {
            get { return aceleracion; }
            set { aceleracion = value; }
        }

        public bool EsNiv
        {
            get { return esNiv; }
            set { esNiv = value; }
        }

        public long FaseIndex
        {
            get { return faseIndex; }
            set { faseIndex = value; }
        }

        /// <summary>
        /// Changing EsRelativo after construction does not recompute ValorX or ValorY; only the
        /// constructor, and so Clone, applies that rule.
        /// </summary>
        public bool EsRelativo
        {
            get { return esRelativo; }
            set { esRelativo = value; }
        }

        public PuntosUnidadMedida UnidadMedida
        {
            get { return unidadMedida; }
            set { unidadMedida = value; }
        }

        public double Altitud
        {
            get { return altitud; }
            set { altitud = value; }
        }

        public double Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }
    }
}
