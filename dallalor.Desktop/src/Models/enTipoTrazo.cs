/*
 * Four integer codes, 0 to 3; zero, FISICO, is the default.
 */
namespace dallalor.Desktop.Models
{
    public enum enTipoTrazo: int
    {
        FISICO = 0,
        AEREO = 1,
        PERIFERICO = 2,
        RELLENO = 3
    }
}
