/*
 * Holds one phase as a span of point numbers, NumPuntoInicio through NumPuntoFin inclusive,
 * together with its aggregated pressure, length, duration, speed, acceleration and two integer
 * counts. The two per-length ratios are not stored. Each read computes them from a count and the
 * length through the static helpers. The helpers divide by the length after formatting it with
 * Formato.distanciaParaMostrar and parsing it back, and return 0 whenever that cannot be done.
 * GetFaseIndexByPuntoIndex maps a point number to the position of the phase that covers it.
 */
using System;
using System.Collections.Generic;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Logs;

namespace dallalor.Core.Models
{
    public class Fase : ICloneable
    {
        private long id;
        private long numero;
        private int numPuntoInicio;
        private int numPuntoFin;
        /// <summary>
        /// Stored as a whole number and exposed through the property Presion.
        /// </summary>
        private long presionPromedio;
        private double longitudHiloTotal;
        private double duracionTotal;
        private double velocidadPromedio;
        private double aceleracionPromedio;
        private int nivTotal;
        private int nipTotal;
        private enTipoTrazo tipoTrazo;

        /// <summary>
        /// Takes values that are already computed and checks none of them, so a start after the end
        /// or a zero length is stored as given.
        /// </summary>
        public Fase(long id, long numero, int numPuntoInicio, int numPuntoFin, long presionPromedio,
            double longitudHiloTotal,
            double duracionTotal, double velocidadPromedio, double aceleracionPromedio, int nivTotal, int nipTotal,
            enTipoTrazo tipoTrazo)
        {
            this.id = id;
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
            this.nipTotal = nipTotal;
        }

        /// <summary>
        /// All twelve fields are numbers or an enum, so the copy shares no state with the original.
        /// </summary>
        public object Clone()
        {
            var masClone = new Fase(this.id, this.numero, this.numPuntoInicio, this.numPuntoFin, this.presionPromedio,
                this.longitudHiloTotal, this.duracionTotal, this.velocidadPromedio, this.aceleracionPromedio,
                this.nivTotal, this.nipTotal, this.tipoTrazo);
            return masClone;
        }

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public long Numero
        {
            get { return numero; }
            set { numero = value; }
        }

        public int NumPuntoInicio
        {
            get { return numPuntoInicio; }
            set { numPuntoInicio = value; }
        }

        public int NumPuntoFin
        {
            get { return numPuntoFin; }
            set { numPuntoFin = value; }
        }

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

        /// <summary>
        /// Recomputed on every read, so it follows later changes to NivTotal or LongitudHiloTotal.
        /// For example, NivTotal 6 with a length displayed as "3" gives 2.
        /// </summary>
        public double NivPorCmTotal
        {
            get
            {
                return CalculateNivPorLongitud(nivTotal, longitudHiloTotal);
            }
        }

        public int NipTotal
        {
            get { return nipTotal; }
            set { nipTotal = value; }
        }

        /// <summary>
        /// The int count widens to double in the call; the same rules as NivPorCmTotal apply,
        /// including 0 when the length cannot be used.
        /// </summary>
        public double NipPorCmTotal
        {
            get
            {
                return CalculateNipPorLongitud(nipTotal, longitudHiloTotal);
            }
        }

        public enTipoTrazo Tipo
        {
            get { return tipoTrazo; }
            set { tipoTrazo = value; }
        }

        /// <summary>
        /// Bounds are inclusive and null entries are skipped. With phases 0–9 and 10–19, point 10
        /// gives index 1 and point 25 gives -1. If ranges overlap, the first match in list order
        /// wins.
        /// </summary>
        public static int GetFaseIndexByPuntoIndex(List<Fase> fasesList, long puntoIndex)
        {
            return fasesList.FindIndex(f => f != null && puntoIndex >= f.NumPuntoInicio && puntoIndex <= f.NumPuntoFin);
        }

        public static double CalculateNivPorLongitud(int niv, double? longitud)
        {
            try
            {
                // The divisor is the formatted length read back by double.TryParse under the
                // current culture, not the raw double, so any rounding in the display text carries
                // into the ratio. A null length, text that fails to parse and a parsed zero all
                // skip the division.
                if (longitud != null &&
                    double.TryParse(Formato.distanciaParaMostrar((double)longitud), out var resultado) && resultado != 0)
                {
                    // An int divided by a double is a floating-point division, e.g. 5 / 2.5 = 2.
                    return niv / resultado;
                }
            }
            catch (Exception e)
            {
                // Ignora errores devolviendo 0 mas abajo
                Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.INF, e.GetBaseException().Message, e.ToString());
            }

            // Reached for a null, unparsable or zero length, and after any exception has been
            // logged.
            return 0;
        }

        /// <summary>
        /// Same steps as CalculateNivPorLongitud, except that the count arrives as a double.
        /// </summary>
        public static double CalculateNipPorLongitud(double nip, double? longitud)
        {
            try
            {
                if (longitud != null &&
                    double.TryParse(Formato.distanciaParaMostrar((double)longitud), out var resultado) && resultado != 0)
                {
                    return nip / resultado;
                }
            }
            catch (Exception e)
            {
                // Ignora errores devolviendo 0 mas abajo
                Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.INF, e.GetBaseException().Message, e.ToString());
            }

            return 0;
        }
    }
}
