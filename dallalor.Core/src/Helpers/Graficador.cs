using System;
using System.Drawing;
using System.Windows.Forms;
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

            GraficoEjeConfig ejeX = null;
            GraficoEjeConfig ejeY = null;
            if (tipoGrafico == enTipoBaseGrafico.TIEMPO || tipoGrafico == enTipoBaseGrafico.FASES)
            {
                ejeX = SyncfusionHelper.CalcularMaximosEjeX(tipoGrafico, tipoDato, caso, casoComparado, verFisicos, verAereos);
                ejeY = SyncfusionHelper.CalcularMaximosEjeY(tipoGrafico, tipoDato, caso, casoComparado, verFisicos, verAereos);
                AmpliarEjes(tipoGrafico, tipoDato, ejeX, ejeY, maxValor, maxTiempo, maxNEF);
            }

            var bitmap = new Bitmap(ANCHO_GRAFICO, ALTO_GRAFICO);
            using (var g = Graphics.FromImage(bitmap))
            {
                DibujarSeries(g, series, ejeX, ejeY, bitmap.Size, 0, false, true);
            }
            return bitmap;
        }

        /// <summary>
        /// maxValor, maxTiempo y maxFases, cuando vienen, agrandan los ejes para que los gráficos
        /// de varios casos compartan la escala.
        /// </summary>
        private static void AmpliarEjes(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, GraficoEjeConfig ejeX, GraficoEjeConfig ejeY,
            double? maxValor, long? maxTiempo, long? maxFases)
        {
            if (tipoGrafico == enTipoBaseGrafico.TIEMPO && maxTiempo.HasValue)
            {
                // Mismo redondeo al segundo siguiente que CalcularMaximosEjeX
                ejeX.MaxEje = Math.Max(ejeX.MaxEje, Math.Ceiling(maxTiempo.Value / 1000d) * 1000);
            }
            else if (tipoGrafico == enTipoBaseGrafico.FASES && maxFases.HasValue)
            {
                ejeX.MaxEje = Math.Max(ejeX.MaxEje, maxFases.Value + (tipoDato == enTipoDato.FASES ? 1 : 0));
            }

            if (maxValor.HasValue && tipoDato != enTipoDato.PRESION && tipoDato != enTipoDato.FASES)
            {
                // Hilo y tiempo por fase se muestran en milésimas (ver CalcularMaximosEjeY)
                double maxValorEje = (tipoGrafico == enTipoBaseGrafico.FASES && (tipoDato == enTipoDato.HILO || tipoDato == enTipoDato.TIEMPO))
                    ? Math.Ceiling(maxValor.Value) / 1000
                    : Math.Ceiling(maxValor.Value);
                ejeY.MaxEje = Math.Max(ejeY.MaxEje, maxValorEje);
            }
        }

        /// <summary>
        /// Ancho en píxeles de cada fase en los gráficos de barras de un panel: con muchas fases el
        /// gráfico pasa el ancho del panel y se recorre con su barra de desplazamiento.
        /// </summary>
        private const int ANCHO_FASE_PANEL = 12;

        /// <summary>
        /// Dibuja en el panel el gráfico por tiempo del caso (las series de
        /// SyncfusionHelper.GraficarPorTiempo). maxValor y maxTiempo llevan los gráficos de varios
        /// casos a la misma escala; con casoComparado se superponen los dos casos.
        /// </summary>
        public static void GraficarPorTiempo(Panel panel, Graphics g, Caso caso, enTipoDato tipoDato, double maxValor, long maxTiempo, Caso casoComparado,
            bool fasesFisicas, bool fasesAereas, bool fasesPerifericas, bool mostrarLeyenda, bool dibujarGrilla)
        {
            if (panel.AutoScrollMinSize != Size.Empty)
            {
                panel.AutoScrollMinSize = Size.Empty;
            }

            ChartSeriesCollection series = casoComparado == null
                ? SyncfusionHelper.GraficarPorTiempo(caso.Grafo, tipoDato, null, maxValor, maxTiempo, fasesFisicas, fasesAereas, fasesPerifericas)
                : SyncfusionHelper.GraficarPorTiempo(caso.Grafo, casoComparado.Grafo, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas);
            GraficoEjeConfig ejeX = SyncfusionHelper.CalcularMaximosEjeX(enTipoBaseGrafico.TIEMPO, tipoDato, caso, casoComparado, fasesFisicas, fasesAereas);
            GraficoEjeConfig ejeY = SyncfusionHelper.CalcularMaximosEjeY(enTipoBaseGrafico.TIEMPO, tipoDato, caso, casoComparado, fasesFisicas, fasesAereas);
            AmpliarEjes(enTipoBaseGrafico.TIEMPO, tipoDato, ejeX, ejeY, maxValor, maxTiempo, null);
            DibujarSeries(g, series, ejeX, ejeY, panel.ClientSize, 0, mostrarLeyenda, dibujarGrilla);
        }

        /// <summary>
        /// Dibuja en el panel el gráfico por fase del caso (las series de
        /// SyncfusionHelper.GraficarPorFase), con maxCantFases fases y maxValor de alto para que los
        /// casos compartan la escala. Si las fases no entran, el panel se desplaza y desplazamientoX
        /// (su AutoScrollPosition.X) corre el gráfico.
        /// </summary>
        public static void GraficarPorFase(Panel panel, Graphics g, Caso caso, enTipoDato tipoDato, int desplazamientoX, bool fasesFisicas, bool fasesAereas, bool fasesPerifericas,
            Caso casoComparado, double maxValor, long maxCantFases, bool mostrarLeyenda, bool dibujarGrilla)
        {
            int ancho = (int)Math.Max(panel.ClientSize.Width, maxCantFases * ANCHO_FASE_PANEL);
            Size tamanioDesplazable = ancho > panel.ClientSize.Width ? new Size(ancho, 0) : Size.Empty;
            if (panel.AutoScrollMinSize != tamanioDesplazable)
            {
                panel.AutoScrollMinSize = tamanioDesplazable;
            }

            ChartSeriesCollection series = casoComparado == null
                ? SyncfusionHelper.GraficarPorFase(new ChartModel(), caso.Grafo, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas, maxCantFases)
                : SyncfusionHelper.GraficarPorFase(caso.Grafo, casoComparado.Grafo, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas);
            GraficoEjeConfig ejeX = SyncfusionHelper.CalcularMaximosEjeX(enTipoBaseGrafico.FASES, tipoDato, caso, casoComparado, fasesFisicas, fasesAereas);
            GraficoEjeConfig ejeY = SyncfusionHelper.CalcularMaximosEjeY(enTipoBaseGrafico.FASES, tipoDato, caso, casoComparado, fasesFisicas, fasesAereas);
            AmpliarEjes(enTipoBaseGrafico.FASES, tipoDato, ejeX, ejeY, maxValor, null, maxCantFases);
            DibujarSeries(g, series, ejeX, ejeY, new Size(ancho, panel.ClientSize.Height), desplazamientoX, mostrarLeyenda, dibujarGrilla);
        }

        /// <summary>
        /// Las series las dibuja un ChartControl que no se muestra; su imagen se pega en g, corrida
        /// en x. Sin ejes (torta) quedan los del gráfico.
        /// </summary>
        private static void DibujarSeries(Graphics g, ChartSeriesCollection series, GraficoEjeConfig ejeX, GraficoEjeConfig ejeY, Size tamanio, int x, bool mostrarLeyenda, bool dibujarGrilla)
        {
            if (tamanio.Width <= 0 || tamanio.Height <= 0)
            {
                return;
            }
            using (var chart = new ChartControl())
            using (var bitmap = new Bitmap(tamanio.Width, tamanio.Height))
            {
                chart.Size = tamanio;
                chart.BackColor = Color.White;
                chart.ShowLegend = mostrarLeyenda;
                foreach (ChartSeries serie in series)
                {
                    chart.Series.Add(serie);
                }
                if (ejeX != null)
                {
                    ConfigurarEje(chart.PrimaryXAxis, ejeX, false);
                    ConfigurarEje(chart.PrimaryYAxis, ejeY, dibujarGrilla);
                }
                chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tamanio));
                g.DrawImageUnscaled(bitmap, x, 0);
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
