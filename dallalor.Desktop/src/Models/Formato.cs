/*
 * Turns raw measurements and dates into display strings with fixed numeric patterns, and parses
 * the file date pattern back into a DateTime. Distances divide tablet units by 1000 and times
 * divide milliseconds by 1000. Speed, acceleration, NIV, pressure and coordinates are only
 * formatted. The unit label properties return fixed text, and some of them are empty. No member
 * keeps state.
 */
using System;
using System.Globalization;
using LorraVex.DallaLor.Synelia.Winforms.Gui.Comun;

namespace dallalor.Desktop.Models
{
    public static class Formato
    {
        #region CONSTANTES DE DISTANCIAS (CM)
        /// <summary>
        /// distanciaParaMostrar uses its own literal 1000.0 rather than this public constant, so
        /// changing the constant alone does not change that method's output.
        /// </summary>
        public const float DIVISOR_DISTANCIA_EN_UNIDADES_TABLETA = 1000;//unidades/10^3
        private const string FORMATO_DISTANCIA = "0.00";
        #endregion

        #region CONSTANTES DE TIEMPOS (SEG)
        private const int DIVISOR_TIEMPO_EN_MILISEGUNDOS = 1000;//ms/10^3
        private const string FORMATO_TIEMPO = "0.00";
        #endregion

        #region CONSTANTES DE VELOCIDAD (UWE/MS)
        private const float DIVISOR_VELOCIDAD_EN_UNIDADES_POR_MILISEGUNDO = 1;
        private const string FORMATO_VELOCIDAD = "0.00";
        #endregion

        #region CONSTANTES DE ACELERACION (UWE/MS2)
        private const float DIVISOR_ACELERACION_EN_UNIDADES_POR_MILISEGUNDO = 1;
        private const string FORMATO_ACELERACION = "0.000";
        #endregion

        #region CONSTANTES NIV
        private const string FORMATO_NIV = "0";
        #endregion

        #region CONSTANTES PRESION
        private const string FORMATO_PRESION = "0";
        #endregion

        #region CONSTANTES DE FORMATOS DE FECHAS
        private const string FORMATO_FECHA_ARCHIVO = "yyyyMMdd";
        private const string FORMATO_FECHA_MOSTRAR = "dd/MM/yyyy";
        #endregion

        #region CONSTANTES DE COORDENADAS
        private const string FORMATO_COORDENADA = "0.00";
        #endregion

        #region A MOSTRAR
        public static string UnidadTiempoParaMostrar
        {
            get
            {
                return "seg";
            }
        }

        public static string UnidadDistanciaParaMostrar
        {
            get
            {
                return "cm";
            }
        }

        public static string UnidadAreaParaMostrar
        {
            get
            {
                return "cm2";
            }
        }

        public static string UnidadPresionParaMostrar
        {
            get
            {
                return "";
            }
        }

        public static string UnidadVelocidadParaMostrar
        {
            get
            {
                return "";
            }
        }

        public static string UnidadAceleracionParaMostrar
        {
            get
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Divides by 1000 and keeps two decimals, so 2540 becomes "2.54". ToString with a pattern
        /// uses the current culture, so the decimal separator may be a comma.
        /// </summary>
        public static string distanciaParaMostrar(double unidadesWacom)
        {
            double valorEnCm = (unidadesWacom / 1000.0);
            return valorEnCm.ToString(FORMATO_DISTANCIA);
        }

        public static string areaParaMostrar(float area, PuntosUnidadMedida puntoUnidadMedida)
        {
            // ConversorMedidas converts the area from the given unit to centimetres, and the
            // result is then formatted with the distance pattern.
            var datoConvertido = ConversorMedidas.ConvertirValor(area, puntoUnidadMedida, PuntosUnidadMedida.CM, true);
            return datoConvertido.ToString(FORMATO_DISTANCIA);
        }

        public static string velocidadParaMostrar(double unidadesWacomPorMilisegundo)
        {
            // Dividing by one leaves the value unchanged, so the raw speed is shown with two
            // decimals: 1.234 shows as "1.23".
            double enCmpms = (unidadesWacomPorMilisegundo / 1f);
            return enCmpms.ToString(FORMATO_VELOCIDAD);

        }
        public static string aceleracionParaMostrar(double unidadesWacomPorMilisegundo)
        {
            double enCmpms2 = (unidadesWacomPorMilisegundo / 1);
            // Shown with three decimals, so 0.01234 shows as "0.012".
            return enCmpms2.ToString(FORMATO_ACELERACION);
        }

        public static string nivParaMostrar(double valor)
        {
            string ret = valor.ToString(FORMATO_NIV);
            return ret;
        }

        public static string tiempoParaMostrar(double milisegundos)
        {
            double enSegundos = (milisegundos / 1000);
            return enSegundos.ToString(FORMATO_TIEMPO);
        }

        public static string presionParaMostrar(double unidadesDePresion)
        {
            // Whole values print without decimals, so 512.0 gives "512" while 512.257 gives
            // "512.26".
            if ((unidadesDePresion - ((long)unidadesDePresion)) == 0)
            {
                return ((long)unidadesDePresion).ToString();
            }

            string ret = unidadesDePresion.ToString("0.00");
            return ret;
        }

        public static string fechaParaArchivo(DateTime fecha)
        {
            return fecha.ToString(FORMATO_FECHA_ARCHIVO);
        }

        public static DateTime fechaDesdeArchivo(string fecha)
        {
            // MinValue is returned when the text is null or does not match yyyyMMdd exactly,
            // because any parse exception is swallowed.
            DateTime ret = DateTime.MinValue;
            try
            {
                ret = DateTime.ParseExact(fecha, FORMATO_FECHA_ARCHIVO, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public static string fechaParaMostrar(DateTime fecha)
        {
            return fecha.ToString(FORMATO_FECHA_MOSTRAR);
        }

        public static string coordenadaParaMostrar(float valorCoordenada)
        {
            // Uses the same whole-number check as presionParaMostrar: 3.0f prints "3" and 3.456f
            // prints "3.46".
            if ((valorCoordenada - ((long)valorCoordenada)) == 0)
            {
                return ((long)valorCoordenada).ToString();
            }

            return valorCoordenada.ToString(FORMATO_COORDENADA);

        }
    }
}
