/*
 * Static helpers that classify a point's stroke type from its pressure and periphery flag, and
 * build a file name from the current date and a case description stripped of separator and
 * punctuation characters.
 */
using System;
using dallalor.Core.Enums;
using dallalor.Core.Models;

namespace dallalor.Core.Helpers
{
    public static class Global
    {
        public static enTipoTrazo DeterminaTipoTrazoPunto(Punto punto)
        {
            enTipoTrazo ret;
            // Positive pressure alone decides physical; VieneDePeriferia is read only when the
            // pressure is 0 or less.
            if (punto.Presion > 0)
            {
                ret = enTipoTrazo.FISICO;
            }
            else
            {
                // Ver si es desde la periferia o aereo
                if (punto.VieneDePeriferia)
                {
                    ret = enTipoTrazo.PERIFERICO;
                }
                else
                {
                    ret = enTipoTrazo.AEREO;
                }
            }

            return ret;
        }

        public static string Sanitizar(string texto)
        {
            if (texto == null)
                return null;

            return texto
                .Replace(":", "")
                .Replace(";", "")
                .Replace("/", "")
                .Replace(@"\", "")
                .Replace(".", "")
                .Replace(",", "")
                .Replace(";", "")
                .Replace("<", "")
                .Replace(">", "")
                .Replace("*", "")
                .Replace("?", "")
                .Replace("|", "")
                .Replace("\"", "");
        }

        public static string GenerarNombreArchivo(this string nombre, string descripcionCaso)
        {
            // The result is the local date as yyyy-MM-dd, an underscore and the cleaned
            // description; a null description leaves just the date and the underscore.
            return DateTime.Now.ToString("yyyy-MM-dd") + "_" + Sanitizar(descripcionCaso);
        }
    }
}
