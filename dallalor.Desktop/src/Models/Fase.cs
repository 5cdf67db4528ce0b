/*
 * Holds the summary of one phase of a trace: its number, the inclusive range of point indices it
 * covers, its averages and totals, and its stroke kind. Clone builds an independent copy, since
 * every field is a value type. GetFaseIndexByPuntoIndex finds which phase in an array contains a
 * given point index.
 */
using System;

namespace dallalor.Desktop.Models
{
    public class Fase : ICloneable
    {
        private long numero;
        private long numPuntoInicio, numPuntoFin;
        private long presionPromedio;
        private double longitudHiloTotal;
        private double duracionTotal;
        private double velocidadPromedio;
        private double aceleracionPromedio;
        private int nivTotal;
        private enTipoTrazo tipoTrazo;

        /// <summary>
        /// The argument order differs from the field order: nivTotal comes before tipoTrazo, and
        /// Clone passes them in that same order.
        /// </summary>
        public Fase(long numero, long numPuntoInicio, long numPuntoFin, long presionPromedio, double longitudHiloTotal, double duracionTotal, double velocidadPromedio, double aceleracionPromedio, int nivTotal, enTipoTrazo tipoTrazo)
        {
            this.numero = numero;
            this.numPuntoInicio = numPuntoInicio;
            this.numPuntoFin = numPuntoFin;
            this.presionPromedio = presionPromedio;
            this.longitudHiloTotal = longitudHiloTotal;
            this.duracionTotal = duracionTotal;
            this.velocidadPromedio = velocidadPromedio;
            this.aceleracionPromedio = aceleracionPromedio;
            this.tipoTrazo = tipoTrazo;
            this.nivTotal = nivTotal;
        }

        public object Clone()
        {
            return new Fase(
                this.numero,
                this.numPuntoInicio,
                this.numPuntoFin,
                this.presionPromedio,
                this.longitudHiloTotal,
                this.duracionTotal,
                this.velocidadPromedio,
                this.aceleracionPromedio,
                this.nivTotal,
                this.tipoTrazo
            );
        }

        public long Numero
        {
            get { return numero; }
            set { numero = value; }
        }

        public long NumPuntoInicio
        {
            get { return numPuntoInicio; }
            set { numPuntoInicio = value; }
        }

        public long NumPuntoFin
        {
            get { return numPuntoFin; }
            set { numPuntoFin = value; }
        }

        /// <summary>
        /// Exposes presionPromedio under the name Presion; the field is a long, so the average
        /// keeps no fractional part.
        /// </summary>
        public long Presion
        {
            get { return presionPromedio; }
            set { presionPromedio = value; }
        }

        public double LongitudHiloTotal
        {
            get { return longitudHiloTotal; }
            set { longitudHiloTotal = value; }
        }

        public double DuracionTotal
        {
            get { return duracionTotal; }
            set { duracionTotal = value; }
        }

        public double VelocidadPromedio
        {
            get { return velocidadPromedio; }
            set { velocidadPromedio = value; }
        }

        public double AceleracionPromedio
        {
            get { return aceleracionPromedio; }
            set { aceleracionPromedio = value; }
        }

        public int NivTotal
        {
            get { return nivTotal; }
            set { nivTotal = value; }
        }

        public enTipoTrazo Tipo
        {
            get { return tipoTrazo; }
            set { tipoTrazo = value; }
        }

        /// <summary>
        /// Retorna el indice de la fase desde su punto de indice
        /// </summary>
        public static int GetFaseIndexByPuntoIndex(Fase[] fasesList, long puntoIndex)
        {
            // Returns the first phase whose inclusive range holds the index, or -1 if none does.
            // Null slots are skipped, so a partly filled array such as the Fase[1000] in Grafo
            // works. For example, with phases 0..9 and 10..20, indices 15 and 20 give 1 and index
            // 21 gives -1. If two ranges share a boundary point, the earlier phase wins. A null
            // array makes Array.FindIndex throw ArgumentNullException.
            return Array.FindIndex(fasesList, f => f != null && puntoIndex >= f.NumPuntoInicio && puntoIndex <= f.NumPuntoFin);
        }
    }
}
