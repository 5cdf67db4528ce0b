/*
 * Eight units valued 1 to 8, so zero matches none.
 */
namespace dallalor.Core.Enums
{
    public enum PuntosUnidadMedida
    {
        CM=1,
        MM=2,
        METRO=3,
        PIXEL=4,
        PULGADA=5,
        PUNTOS_WATCOM=6,
        DM = 7,
        MICROMETRO = 8
    }
}
