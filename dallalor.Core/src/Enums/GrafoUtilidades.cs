/*
 * NINGUNA is implicitly 0; values skip 2 and 6, which name no member.
 */
namespace dallalor.Core.Enums
{
    public enum GrafoUtilidades
    {
        NINGUNA,
        AREA = 1,
        REGLA = 3,
        RECORTE = 4,
        CALIBRAR_JPG = 5,
        COMPAS = 7,
        WITTGENSTEIN = 8,
        ZOOM = 9,
        PUNTOS_VELOCIDAD = 10,
        PUNTOS_ACELERACION = 11,
        PUNTOS_NIP = 12,
        REGLA_HORIZONTAL = 13,
        RECORTE_SELECCION_GRAFO = 14,
        DESARROLLO_POLIGONAL = 15
    }
}
