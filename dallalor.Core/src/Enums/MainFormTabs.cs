/*
 * Five tab identifiers, implicitly numbered 0 to 4 in order.
 */
namespace dallalor.Core.Enums
{
    public enum MainFormTabs
    {
        CASO,
        FASES,
        REPRODUCCION,
        ANALISIS,
        DATOS_ARCHIVO
    }
}
