/*
 * Integer codes with explicit values; the gaps at 1, 2 and 6 mean each member's number comes from
 * its initializer, not its position.
 */
namespace dallalor.Desktop.Enums
{
    public enum GrafoUtilidades: int
    {
        NINGUNA = 0,
        REGLA = 3,
        RECORTE = 4,
        CALIBRAR_JPG = 5,
        COMPAS = 7,
        WITTGENSTEIN = 8,
        ZOOM = 9,
        PUNTOS_VELOCIDAD = 10,
        PUNTOS_ACELERACION = 11
    }
}
