/*
 * Six integer codes, 0 to 5; InformePDF maps some of them to chart file names.
 */
namespace dallalor.Desktop.Models
{
    public enum enTipoDato: int
    {
        VELOCIDAD = 0,
        PRESION = 1,
        HILO = 2,
        TIEMPO = 3,
        ACELERACION = 4,
        NIV = 5
    }
}
