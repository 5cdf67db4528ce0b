/*
 * Four tablet corners, 0 to 3; ARRIBA_IZQUIERDA is the default.
 */
namespace dallalor.Core.Enums
{
    public enum TabletaUbicacionCoordenadaInicial
    {
        ARRIBA_IZQUIERDA,
        ABAJO_IZQUIERDA,
        ABAJO_DERECHA,
        ARRIBA_DERECHA
    }
}
