/*
 * String constants prefixed "Impo_"; unlike ExportacionDatos, there are no velocity or
 * acceleration entries.
 */
namespace dallalor.Core.Dto
{
    public static class ImportacionDatos
    {
        public const string COORDENADA_X = "Impo_Coordenada_X";
        public const string COORDENADA_Y = "Impo_Coordenada_Y";
        public const string PRESION = "Impo_Presion";
        public const string TIEMPO = "Impo_Tiempo";
        public const string PERIFERIA = "Impo_Periferia";
        public const string CONTACTO = "Impo_Contacto";
    }
}
