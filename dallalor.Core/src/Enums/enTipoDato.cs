/*
 * Twelve data kinds, 0 to 11; Colores.BarraFase leaves AREA and SUP_POLIGONAL Black.
 */
namespace dallalor.Core.Enums
{
    public enum enTipoDato
    {
        VELOCIDAD,
        PRESION,
        HILO,
        TIEMPO,
        ACELERACION,
        NIV,
        NIV_LONGITUD,
        NIP,
        NIP_LONGITUD,
        FASES,
        AREA,
        SUP_POLIGONAL
    }
}
