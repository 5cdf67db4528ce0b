/*
 * Starts at 1, so the zero default matches no member.
 */
namespace dallalor.Core.Enums
{
    public enum PresionUnidadMedida
    {
        NIVELES_TABLETA = 1,
        OTRO = 2
    }
}
