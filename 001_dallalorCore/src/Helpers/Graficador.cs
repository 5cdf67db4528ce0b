using System;
using System.Drawing;
using dallalor.Core.Enums;
using dallalor.Core.Models;
using Syncfusion.Windows.Forms.Chart;

namespace dallalor.Core.Helpers
{
    /// <summary>
    /// Gráficos de un caso fuera de pantalla (para los informes): las series las calcula
    /// SyncfusionHelper y las dibuja un ChartControl que no se muestra.
    /// </summary>
    public static class Graficador
    {
        /// <summary>
        /// Tamaño en píxeles de la imagen exportada.
        /// </summary>
        private const int ANCHO_GRAFICO = 960;
        private const int ALTO_GRAFICO = 400;

        /// <summary>
        /// Valor máximo del gráfico (ver SyncfusionHelper.CalcularMaxValor).
        /// </summary>
        public static double CalcularMaxValor(Grafo grafo, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, bool verFasesFisicas, bool verFasesAereas, bool obtenerMaxValorGrafo = false)
        {
            return SyncfusionHelper.CalcularMaxValor(grafo, tipoGrafico, tipoDato, verFasesFisicas, verFasesAereas, obtenerMaxValorGrafo);
        }

        /// <summary>
        /// Valor máximo de las fases apiladas (ver SyncfusionHelper.CalcularValorMaximoFasesApiladas).
        /// </summary>
        public static double calcularValorMaximoFasesApiladas(enTipoDato tipoDato, Grafo grafo, bool fasesFisicas, bool fasesAereas, bool ignorarVisibilidadFases = true)
        {
            return SyncfusionHelper.CalcularValorMaximoFasesApiladas(tipoDato, grafo, fasesFisicas, fasesAereas, ignorarVisibilidadFases);
        }

        /// <summary>
        /// Devuelve el gráfico del caso como imagen. Con casoComparado se superponen los dos casos.
        /// maxValor, maxTiempo y maxNEF (cantidad de fases), cuando vienen, agrandan los ejes para
        /// que los gráficos de dos casos compartan la escala.
        /// </summary>
        public static Bitmap ExportarGrafico(Caso caso, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, Caso casoComparado,
            double? maxValor, long? maxTiempo, long? maxNEF, bool verFisicos, bool verAereos)
        {
            using (var chart = new ChartControl())
            {
                chart.Size = new Size(ANCHO_GRAFICO, ALTO_GRAFICO);
                chart.BackColor = Color.White;
                chart.ShowLegend = false;

                ChartSeriesCollection series;
                switch (tipoGrafico)
                {
                    case enTipoBaseGrafico.TIEMPO:
                        series = casoComparado == null
                            ? SyncfusionHelper.GraficarPorTiempo(caso.Grafo, tipoDato, null, maxValor, maxTiempo, verFisicos, verAereos, verAereos)
                            : SyncfusionHelper.GraficarPorTiempo(caso.Grafo, casoComparado.Grafo, tipoDato, verFisicos, verAereos, verAereos);
                        break;
                    case enTipoBaseGrafico.FASES:
                        series = casoComparado == null
                            ? SyncfusionHelper.GraficarPorFase(new ChartModel(), caso.Grafo, tipoDato, verFisicos, verAereos, verAereos, maxNEF)
                            : SyncfusionHelper.GraficarPorFase(caso.Grafo, casoComparado.Grafo, tipoDato, verFisicos, verAereos, verAereos);
                        break;
                    default:
                        series = SyncfusionHelper.GraficarTorta(caso.Grafo, tipoDato);
                        break;
                }

                foreach (ChartSeries serie in series)
                {
                    chart.Series.Add(serie);
                }

                if (tipoGrafico == enTipoBaseGrafico.TIEMPO || tipoGrafico == enTipoBaseGrafico.FASES)
                {
                    GraficoEjeConfig ejeX = SyncfusionHelper.CalcularMaximosEjeX(tipoGrafico, tipoDato, caso, casoComparado, verFisicos, verAereos);
                    GraficoEjeConfig ejeY = SyncfusionHelper.CalcularMaximosEjeY(tipoGrafico, tipoDato, caso, casoComparado, verFisicos, verAereos);

                    if (tipoGrafico == enTipoBaseGrafico.TIEMPO && maxTiempo.HasValue)
                    {
                        // Mismo redondeo al segundo siguiente que CalcularMaximosEjeX
                        ejeX.MaxEje = Math.Max(ejeX.MaxEje, Math.Ceiling(maxTiempo.Value / 1000d) * 1000);
                    }
                    else if (tipoGrafico == enTipoBaseGrafico.FASES && maxNEF.HasValue)
                    {
                        ejeX.MaxEje = Math.Max(ejeX.MaxEje, maxNEF.Value + (tipoDato == enTipoDato.FASES ? 1 : 0));
                    }

                    if (maxValor.HasValue && tipoDato != enTipoDato.PRESION && tipoDato != enTipoDato.FASES)
                    {
                        // Hilo y tiempo por fase se muestran en milésimas (ver CalcularMaximosEjeY)
                        double maxValorEje = (tipoGrafico == enTipoBaseGrafico.FASES && (tipoDato == enTipoDato.HILO || tipoDato == enTipoDato.TIEMPO))
                            ? Math.Ceiling(maxValor.Value) / 1000
                            : Math.Ceiling(maxValor.Value);
                        ejeY.MaxEje = Math.Max(ejeY.MaxEje, maxValorEje);
                    }

                    ConfigurarEje(chart.PrimaryXAxis, ejeX, false);
                    ConfigurarEje(chart.PrimaryYAxis, ejeY, true);
                }

                var bitmap = new Bitmap(ANCHO_GRAFICO, ALTO_GRAFICO);
                chart.DrawToBitmap(bitmap, new Rectangle(0, 0, ANCHO_GRAFICO, ALTO_GRAFICO));
                return bitmap;
            }
        }

        private static void ConfigurarEje(ChartAxis eje, GraficoEjeConfig config, bool drawGrid)
        {
            eje.ValueType = ChartValueType.Double;
            eje.RangeType = ChartAxisRangeType.Set;
            eje.Range = new MinMaxInfo(config.MinEje, config.MaxEje, config.Intervalo);
            eje.RoundingPlaces = 2;
            eje.DrawGrid = drawGrid;
        }
    }
}
