/*
 * Two integer codes; DESCONOCIDA is zero, the enum's default value.
 */
namespace dallalor.Desktop.Models
{
    public enum MarcaTableta: int
    {
        DESCONOCIDA = 0,
        WACOM = 1
    }
}
