namespace dallalor.Desktop.Models
{
    /// <summary>
    /// The values start at 1 and are not in order of size. DM was added last as 7.
    /// </summary>
    public enum PuntosUnidadMedida: int
    {
        CM = 1, //CENTIMETROS
        MM = 2, //MILIMETROS
        METRO = 3, //METROS
        PIXEL = 4, //PIXELES GRAFICO
        PULGADA = 5, // PULGADAS
        PUNTOS_WATCOM = 6, //UNIDAD DE MEDIDA DE WACOM
        DM = 7 //DECIMETRO
    }
}
