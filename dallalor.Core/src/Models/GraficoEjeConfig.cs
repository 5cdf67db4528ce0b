/*
 * Minimum, maximum and interval for one chart axis; no validation.
 */
namespace dallalor.Core.Models
{
    public class GraficoEjeConfig
    {
        public double MinEje { get; set; }
        public double MaxEje { get; set; }
        public double Intervalo { get; set; }
    }
}
