/*
 * Two codes starting at 1, so default zero matches no member.
 */
namespace dallalor.Desktop.Models
{
    public enum PresionUnidadMedida: int
    {
        NIVELES_TABLETA = 1,
        OTRO = 2
    }
}
