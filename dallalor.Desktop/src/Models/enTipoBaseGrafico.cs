/*
 * Three integer codes, 0 to 2; InformePDF switches on them to choose chart file names.
 */
namespace dallalor.Desktop.Models
{
    public enum enTipoBaseGrafico: int
    {
        TIEMPO = 0,
        FASES = 1,
        PORCENTAJE = 2
    }
}
