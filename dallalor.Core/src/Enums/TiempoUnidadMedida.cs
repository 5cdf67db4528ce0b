/*
 * Two units numbered from 1; zero matches neither member.
 */
namespace dallalor.Core.Enums
{
    public enum TiempoUnidadMedida
    {
        MILISEGUNDOS = 1,
        MICROSEGUNDOS = 2
    }
}
