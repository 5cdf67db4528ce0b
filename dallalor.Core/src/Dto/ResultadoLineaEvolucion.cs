namespace dallalor.Core.Dto
{
    /// <summary>
    /// Un valor de la línea de evolución: la serie a la que pertenece, su valor y su color.
    /// </summary>
    public class ResultadoLineaEvolucion
    {
        public string NombreSerie { get; set; }
        public double Valor { get; set; }
        public Colores.Para ColorEnum { get; set; }
    }
}
