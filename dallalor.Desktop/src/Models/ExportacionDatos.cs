/*
 * Eight compile-time string constants that share an "Expo_" prefix; the class holds no state and
 * has no behaviour.
 */
namespace dallalor.Desktop.Models
{
    public static class ExportacionDatos
    {
        public const string COORDENADA_X = "Expo_Coordenada_X";
        public const string COORDENADA_Y = "Expo_Coordenada_Y";
        public const string PRESION = "Expo_Presion";
        public const string TIEMPO = "Expo_Tiempo";
        public const string VELOCIDAD = "Expo_Velocidad_XY";
        public const string ACELERACION = "Expo_Aceleracion_XY";
        public const string PERIFERIA = "Expo_Periferia";
        public const string CONTACTO = "Expo_Contacto";
    }
}
