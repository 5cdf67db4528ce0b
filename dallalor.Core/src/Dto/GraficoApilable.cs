/*
 * Pairs an integer Tipo with a double Valor and a long ValorGrafico.
 */
namespace dallalor.Core.Dto
{
    public class GraficoApilable
    {
        public int Tipo { get; set; }
        public double Valor { get; set; }
        public long ValorGrafico { get; set; }
    }
}
