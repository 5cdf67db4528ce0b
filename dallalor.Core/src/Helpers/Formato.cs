/*
 * Turns raw numeric measurements and dates into strings for display or for file names. Each method
 * optionally scales its input by a divisor constant and formats it with a fixed pattern.
 * Formatting uses the current culture, so the decimal separator may be a comma. Only
 * fechaDesdeArchivo parses, reversing fechaParaArchivo.
 */
using System;
using System.Globalization;

namespace dallalor.Core.Helpers
{
    public static class Formato
    {
        #region Largo de hilo

        public const int DECIMALES_PRECISION_LARGO_HILO = 2;

        #endregion Largo de hilo

        #region Distancia

        /// <summary>
        /// Distance values are divided by this before display, so 12340 units become "12.34".
        /// </summary>
        public const float DIVISOR_DISTANCIA_EN_UNIDADES_TABLETA = 1000f;
        private const string FORMATO_DISTANCIA = "0.00";

        #endregion Distancia

        #region Tiempo

        private const int DIVISOR_TIEMPO_EN_MILISEGUNDOS = 1000;
        private const string FORMATO_TIEMPO = "0.00";

        #endregion Tiempo

        #region Velocidad

        /// <summary>
        /// With a divisor of 1, velocity and acceleration are shown unscaled; they differ only in
        /// decimals, two for velocity and three for acceleration.
        /// </summary>
        private const float DIVISOR_VELOCIDAD_EN_UNIDADES_POR_MILISEGUNDO = 1f;
        private const string FORMATO_VELOCIDAD = "0.00";

        #endregion Velocidad

        #region Aceleración

        private const float DIVISOR_ACELERACION_EN_UNIDADES_POR_MILISEGUNDO = 1f;
        private const string FORMATO_ACELERACION = "0.000";

        #endregion Aceleración

        #region NIV

        /// <summary>
        /// The "0" pattern rounds to a whole number with no decimals, so 41.6 displays as "42".
        /// </summary>
        private const string FORMATO_NIV = "0";
        private const string FORMATO_NIV_LONGITUD = "0.00";

        #endregion NIV

        #region NIP

        private const string FORMATO_NIP = "0";
        private const string FORMATO_NIP_LONGITUD = "0.00";

        #endregion NIP

        #region Presión

        private const string FORMATO_PRESION = "0";

        #endregion Presión

        #region Fechas

        /// <summary>
        /// Formato que se usa para nombrar un archivo y para almacenarlo. YYYYMMDD.
        /// </summary>
        private const string FORMATO_FECHA_ARCHIVO = "yyyyMMdd";

        /// <summary>
        /// Formato que se usa para mostrar una fecha en la aplicación. dd/MM/yyyy
        /// </summary>
        private const string FORMATO_FECHA_MOSTRAR = "dd/MM/yyyy";

        #endregion Fechas

        #region Coordenadas

        private const string FORMATO_COORDENADA = "0.00";

        #endregion Coordenadas

        /// <summary>
        /// Devuelve la cantidad de milímetros a partir de la distancia en unidadesWacom.
        /// </summary>
        public static String distanciaParaMostrar(Double unidadesWacom)
        {
            // For example, 2500 units divide to 2.5 and format as "2.50".
            return (unidadesWacom / DIVISOR_DISTANCIA_EN_UNIDADES_TABLETA).ToString(FORMATO_DISTANCIA);
        }

        /// <summary>
        /// Devuelve una velocidad en mm/s a partir de la velocidad en unidadesWacomPorMilisegundo.
        /// </summary>
        public static String velocidadParaMostrar(Double unidadesWacomPorMilisegundo)
        {
            return (unidadesWacomPorMilisegundo / DIVISOR_VELOCIDAD_EN_UNIDADES_POR_MILISEGUNDO).ToString(FORMATO_VELOCIDAD);
        }

        public static String aceleracionParaMostrar(Double unidadesWacomPorMilisegundo)
        {
            return (unidadesWacomPorMilisegundo / DIVISOR_ACELERACION_EN_UNIDADES_POR_MILISEGUNDO).ToString(FORMATO_ACELERACION);
        }

        public static String nivParaMostrar(Double valor)
        {
            return valor.ToString(FORMATO_NIV);
        }

        public static String nivLongitudParaMostrar(Double valor)
        {
            return valor.ToString(FORMATO_NIV_LONGITUD);
        }

        public static String nipParaMostrar(Double valor)
        {
            return valor.ToString(FORMATO_NIP);
        }

        public static String nipLongitudParaMostrar(Double valor)
        {
            return valor.ToString(FORMATO_NIP_LONGITUD);
        }

        public static String tiempoParaMostrar(Double milisegundos)
        {
            // Converts milliseconds to seconds: 1500 becomes 1.5 and formats as "1.50".
            return (milisegundos / DIVISOR_TIEMPO_EN_MILISEGUNDOS).ToString(FORMATO_TIEMPO);
        }

        public static String presionParaMostrar(Double unidadesDePresion)
        {
            // Casting to Int64 drops the fraction toward zero, so the difference is zero only for
            // whole numbers. 512.0 prints "512", 512.25 prints "512.25" and -3.5 prints "-3.50".
            if (unidadesDePresion - (Int64)unidadesDePresion == 0d)
            {
                return ((Int64)unidadesDePresion).ToString();
            }
            return unidadesDePresion.ToString("0.00");
        }

        public static String fechaParaArchivo(DateTime fecha)
        {
            return fecha.ToString(FORMATO_FECHA_ARCHIVO);
        }

        public static DateTime fechaDesdeArchivo(String fecha)
        {
            var date = DateTime.MinValue;

            // Any parse failure, including null or a wrong length, is swallowed and returns
            // DateTime.MinValue, so callers must compare against that value to detect bad input.
            try
            {
                // Exactly eight digits in year, month, day order are required; the invariant
                // culture keeps the current culture from affecting the parse.
                date = DateTime.ParseExact(fecha, FORMATO_FECHA_ARCHIVO, CultureInfo.InvariantCulture);
            }
            catch (Exception) {}

            return date;
        }

        public static String fechaParaMostrar(DateTime fecha)
        {
            // In custom formats "/" is replaced by the current culture's date separator, so the
            // output may use dashes or dots instead of slashes.
            return fecha.ToString(FORMATO_FECHA_MOSTRAR);
        }

        public static String coordenadaParaMostrar(Single valorCoordenada)
        {
            // Uses the same whole-number test as presionParaMostrar, but for single-precision
            // coordinates: 3f gives "3" and 3.25f gives "3.25".
            if (valorCoordenada - (Int64)valorCoordenada == 0f)
            {
                return ((Int64)valorCoordenada).ToString();
            }

            return valorCoordenada.ToString(FORMATO_COORDENADA);
        }
    }
}
