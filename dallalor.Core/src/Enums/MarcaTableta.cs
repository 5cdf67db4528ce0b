/*
 * DESCONOCIDA is 0, so an unset field reads as DESCONOCIDA.
 */
namespace dallalor.Core.Enums
{
    public enum MarcaTableta
    {
        DESCONOCIDA,
        WACOM,
        GENERICO,
    }
}
