/*
 * Four graph base kinds, implicitly numbered 0 to 3.
 */
namespace dallalor.Core.Enums
{
    public enum enTipoBaseGrafico
    {
        TIEMPO, FASES, PORCENTAJE, LINEA_EVOLUCION
    }
}
