/*
 * Four trace kinds; Colores.BarraFase colours RELLENO as FISICO or VELOCIDAD_FISICO.
 */
namespace dallalor.Core.Enums
{
    public enum enTipoTrazo
    {
        FISICO,
        AEREO,
        PERIFERICO,
        RELLENO
    }
}
