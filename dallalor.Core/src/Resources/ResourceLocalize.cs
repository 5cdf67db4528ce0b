/*
 * Looks up localized strings in the Resource table using one shared culture, which is es-AR until
 * SetearCultura replaces it.
 */
using System.Globalization;

namespace dallalor.Core.Resources
{
    public static class ResourceLocalize
    {
        private static CultureInfo _cultureInfo = new CultureInfo("es-AR");

        public static void SetearCultura(string language)
        {
            _cultureInfo = new CultureInfo(language);
        }

        public static string ObtenerRecurso(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return "???";

            // Strips every "%%" first, so "%%Clave%%" finds "Clave"; a missing key gives an empty
            // string.
            return Resource.ResourceManager.GetString(texto.Replace("%%", ""), _cultureInfo) ?? string.Empty;
        }
    }
}
