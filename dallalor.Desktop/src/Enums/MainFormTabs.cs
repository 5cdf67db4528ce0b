/*
 * Integer codes 0 to 4, one per member, in declaration order.
 */
namespace dallalor.Desktop.Enums
{
    public enum MainFormTabs : int
    {
        CASO = 0,
        FASES = 1,
        REPRODUCCION = 2,
        ANALISIS = 3,
        DATOS_ARCHIVO = 4
    }
}
