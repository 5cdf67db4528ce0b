/*
 * Turns a Grafo into Syncfusion chart series: lines of speed, acceleration or pressure against
 * time, columns per phase number, and pie slices that split time or thread length by trace type.
 * Each public Graficar method first clears the chart's series. It then takes axis bounds from the
 * CalcularMin/Max helpers, merging them across both graphs when two are compared, and hands them
 * to private builders that create series, add points and style every point as it is added. On
 * phase charts the trace type is carried in the fractional part of each X value, and
 * DeterminarTipoFase reads it back. The class holds only constants, so every Graficar call
 * rebuilds the chart from its arguments alone.
 */
using dallalor.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

namespace dallalor.Desktop.Helpers
{
    /// <summary>
    /// Every member is static and the only fields are constants, so the methods need no setup and
    /// write straight into the ChartControl they are given.
    /// </summary>
    public static class SyncfusionHelper
    {
        /// <summary>
        /// Minimum number of phase slots a phase chart is padded to. When fewer columns were drawn,
        /// zero-valued columns are appended up to this count, or up to totalFases in the
        /// single-graph chart when that is larger.
        /// </summary>
        public const long CANTIDAD_FASES_RELLENO = 8;
        /// <summary>
        /// CrearSerieRellenoPorTiempo uses this as the name of the time padding series, and the
        /// builders also store it in that series' Tag, so either property identifies the series
        /// among the chart's series.
        /// </summary>
        public const string SERIE_RELLENO = "RELLENO";
        /// <summary>
        /// Subtracted from a phase number to put its physical column half a slot to the left. For
        /// example, the physical column of phase 3 sits at X 2.5 while its aerial column sits at 3.
        /// DeterminarTipoFase maps the .5 fraction back to FISICO.
        /// </summary>
        public const decimal VALOR_SEPARADOR_FASE_FISICA = 0.5m;
        /// <summary>
        /// Added to each padding slot number, so slot 6 becomes X 6.25 and the padding columns can
        /// be told apart from real phases. DeterminarTipoFase maps the .25 fraction to RELLENO.
        /// </summary>
        public const decimal VALOR_SEPARADOR_FASE_RELLENO = 0.25m;

        /// <summary>
        /// Step, in time units, used in three places: walking from the last real point to maxTiempo
        /// when padding, spacing interpolated points on dashed peripheral lines, and widening the
        /// start of the selected range in the pressure chart.
        /// </summary>
        public const int CANTIDAD_MIN_TIEMPO = 5;

        #region MÉTODOS CENTRCALES | ( GRAFICO, MOSTRAR ) |

        /// <summary>
        /// Se debe pasar la serie a mostar y màs informaciòn sobre la serie para poder mostrarlo
        /// Graficar y mostrar el grafo de Velocidad, Aceleracion o Presion en funciòn del tiempo
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        /// <param name="tipoDato"></param>
        /// <param name="minValor"></param>
        /// <param name="maxValor"></param>
        /// <param name="maxTiempo"></param>
        public static void GraficarPorTiempo(ChartControl chartControl, Grafo grafo, enTipoDato tipoDato,
                                             double? minValor = null, double? maxValor = null, double? maxTiempo = null,
                                             Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Existing series are removed so that a redraw replaces the previous chart instead of
            // stacking new lines on top of it.
            if (chartControl.Series != null)
                chartControl.Series.Clear();

            // Each bound is computed only when the caller left it out, so a caller can pin the
            // scale by passing explicit values.
            if (!maxValor.HasValue)
                maxValor = CalcularMaxValor(grafo, enTipoBaseGrafico.TIEMPO, tipoDato);

            if (!minValor.HasValue)
                minValor = CalcularMinValor(grafo, enTipoBaseGrafico.TIEMPO, tipoDato);

            // maxTiempo comes from the graph's summary duration, not from its last point, so the
            // builders may need to pad the line out to it.
            if (!maxTiempo.HasValue)
                maxTiempo = CalcularMaxTiempo(grafo);

            // Only speed, acceleration and pressure are drawn here. Any other data type leaves the
            // chart empty after the Clear above.
            switch (tipoDato)
            {
                case enTipoDato.VELOCIDAD:
                    // Speed and acceleration share one builder and differ only in the color
                    // passed. Pressure has its own builder because it treats peripheral points and
                    // the selection range differently.
                    GraficarLineaPorTiempo(chartControl, grafo, maxValor.Value, minValor.Value, maxTiempo.Value, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_VELOCIDAD, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
                case enTipoDato.ACELERACION:
                    GraficarLineaPorTiempo(chartControl, grafo, maxValor.Value, minValor.Value, maxTiempo.Value, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_ACELERACION, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
                case enTipoDato.PRESION:
                    GraficarPresionPorTiempo(chartControl, grafo, maxValor.Value, minValor.Value, maxTiempo.Value, Colores.Para.GRAFICO_LINEA_PRESION,
                                             puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
            }
        }

        /// <summary>
        /// Para la comparaciòn de dos grafos, ya sea por tiempo o fase, generamos este aparte, por qué tenemos que usar las mismos valores maximos y minimos
        /// tanto para graficar el primer grafo como el segundo, de esa manera garantizamos que las escalas nuestro eje x sea similar y sea facil comparar los
        /// dos grafos, de lo contrario se generaria otra escala y se complicaria la comparaciòn.
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo1"></param>
        /// <param name="grafo2"></param>
        /// <param name="tipoDato"></param>
        public static void GraficarPorTiempo(ChartControl chartControl, Grafo grafo1, Grafo grafo2, enTipoDato tipoDato,
                                             Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Same clearing step as the single-graph overload. Both graphs are then added to this
            // one chart.
            if (chartControl.Series != null)
                chartControl.Series.Clear();

            // Bounds are merged so both graphs are drawn on one scale: the smaller minimum, the
            // larger maximum and the longer duration win. For instance, durations of 900 and 1200
            // give a maxTiempo of 1200, so the shorter graph is padded out to 1200 as well.
            double minValor = CalcularMinValor(grafo1, enTipoBaseGrafico.TIEMPO, tipoDato);
            minValor = Math.Min(minValor, CalcularMinValor(grafo2, enTipoBaseGrafico.TIEMPO, tipoDato));

            double maxValor = CalcularMaxValor(grafo1, enTipoBaseGrafico.TIEMPO, tipoDato);
            maxValor = Math.Max(maxValor, CalcularMaxValor(grafo2, enTipoBaseGrafico.TIEMPO, tipoDato));

            double maxTiempo = CalcularMaxTiempo(grafo1);
            maxTiempo = Math.Max(maxTiempo, CalcularMaxTiempo(grafo2));

            switch (tipoDato)
            {
                // grafo1 is added first with the base color and grafo2 after it with the
                // comparison color, so the second graph's series follow the first's in the chart's
                // collection.
                case enTipoDato.VELOCIDAD:
                    GraficarLineaPorTiempo(chartControl, grafo1, maxValor, minValor, maxTiempo, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_VELOCIDAD, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    GraficarLineaPorTiempo(chartControl, grafo2, maxValor, minValor, maxTiempo, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_VELOCIDAD_COMPARADA, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
                case enTipoDato.ACELERACION:
                    GraficarLineaPorTiempo(chartControl, grafo1, maxValor, minValor, maxTiempo, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_ACELERACION, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    GraficarLineaPorTiempo(chartControl, grafo2, maxValor, minValor, maxTiempo, tipoDato,
                                           Colores.Para.GRAFICO_LINEA_ACELERACION_COMPARADA, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
                case enTipoDato.PRESION:
                    GraficarPresionPorTiempo(chartControl, grafo1, maxValor, minValor, maxTiempo, Colores.Para.GRAFICO_LINEA_PRESION,
                                             puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    GraficarPresionPorTiempo(chartControl, grafo2, maxValor, minValor, maxTiempo, Colores.Para.GRAFICO_LINEA_PRESION_COMPARADA,
                                             puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    break;
            }
        }

        /// <summary>
        /// Graficar y mostrar el grafo de un lìnea en funciòn del tiempo
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        /// <param name="tipoDato"></param>
        /// <param name="colorParaLinea"></param>
        private static void GraficarLineaPorTiempo(ChartControl chartControl, Grafo grafo, double maxValor, double minValor, double maxTiempo, enTipoDato tipoDato,
                                                   Colores.Para colorParaLinea, Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Walks the points in time order. Non-peripheral points go into a solid series and
            // runs of peripheral points go into a dashed series. When a peripheral run longer than
            // one point ends, the solid series built so far is added to the chart and a fresh one
            // is started, so the chart holds alternating solid and dashed pieces. Every point is
            // styled on its own, and that is where the selection coloring is applied. If the graph
            // ends before maxTiempo, invisible points are appended so the X axis reaches the
            // shared end time.
            Color color;
            Colores.Para cP;

            ChartSeries serie = null;
            ChartSeries seriePeriferia = null;

            // i runs from 1 to CantPuntos and the current point is Puntos[i - 1]. Puntos[i] is
            // therefore the next point and Puntos[i - 2] the previous one.
            for (int i = 1; i <= grafo.CantPuntos; i++)
            {
                // A point keeps the line color when it lies inside the selection, with both bounds
                // included, and is grayed otherwise. A null bound leaves that side open, so with
                // no selection every point is colored. With a selection of 100 to 200, points at
                // 100 and 200 are colored and a point at 205 is gray.
                if ((puntoSeleccionadoInicio == null || puntoSeleccionadoInicio.Tiempo <= grafo.Puntos[i - 1].Tiempo) && (puntoSeleccionadoFin == null || puntoSeleccionadoFin != null && puntoSeleccionadoFin.Tiempo >= grafo.Puntos[i - 1].Tiempo))
                {
                    color = Colores.ColorPara(colorParaLinea);
                    cP = colorParaLinea;
                }
                else
                {
                    color = Colores.ColorPara(Colores.Para.TRAZO_GRISADO);
                    cP = Colores.Para.TRAZO_GRISADO;
                }

                // The solid series is created on the first pass with the line color as its base
                // color. The per-point styles set afterwards override that base.
                if (serie == null)
                {
                    serie = CrearSeriePorTiempo(colorParaLinea);
                }

                // yValue0 is the previous point's value. For the first point it is 0, because
                // ObtenerValorParaTiempo returns 0 for a null point.
                double yValue = ObtenerValorParaTiempo(tipoDato, grafo.Puntos[i - 1]);
                double yValue0 = ObtenerValorParaTiempo(tipoDato, i > 1 ? grafo.Puntos[i - 2] : null);

                // Peripheral points never enter the solid series in this branch. They go to the
                // dashed series, except for the joining points added further down.
                if (grafo.Puntos[i - 1].VieneDePeriferia)
                {
                    if (seriePeriferia == null)
                    {
                        // A dashed series takes its color from the point that opens it, so it is
                        // gray as a whole if that first point lies outside the selection.
                        seriePeriferia = CrearSeriePeriferia(cP);
                    }

                    // The first peripheral point opens the dashed series with a point one time
                    // unit after the previous point. This means the dashed line starts where the
                    // solid line ended. When i is 1 there is no previous point, so the series
                    // opens at the current point.
                    if (seriePeriferia.Points.Count == 0)
                    {
                        /// Agregar séries auxiliares por si hay onduladores.
                        if (i < grafo.CantPuntos)
                        {
                            // The dashed series is added to the chart as soon as it opens, before
                            // its points. A peripheral point that is the last point of the graph
                            // does not open one here; it is written to the solid series at the end
                            // of the loop instead.
                            chartControl.Series.Add(seriePeriferia);
                            if (i > 1)
                                seriePeriferia.Points.Add(grafo.Puntos[i - 2].Tiempo + 1, yValue0);
                            seriePeriferia.Points.Add(grafo.Puntos[i - 1].Tiempo, yValue);
                            AplicarEstiloPuntoPeriferia(seriePeriferia, seriePeriferia.Points.Count - 1, color);

                            // A peripheral run of a single point ends at once. Dropping the
                            // reference makes the next peripheral run open a new dashed series.
                            if (!grafo.Puntos[i].VieneDePeriferia)
                                seriePeriferia = null;
                        }
                    }
                    else
                    {
                        /// Agregar puntos de redondeo para dibujar curva de velocidad en líneas auxiliares.
                        if (chartControl.Indexed)
                        {
                            // On an indexed chart, straight-line points are inserted every
                            // CANTIDAD_MIN_TIEMPO units between the previous point and the current
                            // one. The time gap is first turned into a whole number of steps.
                            // Going from time 100 at value 10 to time 120 at value 18 gives 20 / 5
                            // = 4 steps and a deltaY of 2, so points at 105, 110 and 115 get 12,
                            // 14 and 16.
                            double deltaY = (yValue - yValue0) / ((grafo.Puntos[i - 1].Tiempo - grafo.Puntos[i - 2].Tiempo) / CANTIDAD_MIN_TIEMPO);
                            double yi = yValue0;

                            for (long tiempo = grafo.Puntos[i - 2].Tiempo + CANTIDAD_MIN_TIEMPO; tiempo < grafo.Puntos[i - 1].Tiempo; tiempo += CANTIDAD_MIN_TIEMPO)
                            {
                                yi += deltaY;
                                seriePeriferia.Points.Add(tiempo, yi);
                                AplicarEstiloPuntoPeriferia(seriePeriferia, seriePeriferia.Points.Count - 1, color);
                            }
                        }

                        if (grafo.Puntos[i] != null)
                        {
                            seriePeriferia.Points.Add(grafo.Puntos[i - 1].Tiempo, yValue);
                            AplicarEstiloPuntoPeriferia(seriePeriferia, seriePeriferia.Points.Count - 1, color);

                            // When the next point is not peripheral, the run is over. The solid
                            // series collected so far goes into the chart and is replaced by a new
                            // one, which the step below starts one time unit after this point.
                            if (!grafo.Puntos[i].VieneDePeriferia)
                            {
                                chartControl.Series.Add(serie);

                                seriePeriferia = null;
                                serie = CrearSeriePorTiempo(colorParaLinea);
                            }
                        }
                    }
                }
                else
                {
                    // Non-peripheral points join the current solid series with the color chosen at
                    // the top of the loop.
                    serie.Points.Add(grafo.Puntos[i - 1].Tiempo, yValue);
                    AplicarEstiloPuntoSerie(serie, serie.Points.Count - 1, color);
                }

                // These two steps join the solid and dashed pieces. If this point is peripheral
                // and the next one is not, the solid series gets a point at this time plus 1 with
                // this value, so a dashed piece ending at 340 is followed by a solid piece
                // starting at 341. If this is the last point and it is peripheral, it is also
                // written to the solid series.
                if (i < grafo.CantPuntos)
                {
                    if (!grafo.Puntos[i].VieneDePeriferia && grafo.Puntos[i - 1].VieneDePeriferia)
                    {
                        /// Agregar punto auxiliar para unir las fases físicas de la periferia con las centrales.
                        serie.Points.Add(grafo.Puntos[i - 1].Tiempo + 1, yValue);
                        AplicarEstiloPuntoSerie(serie, serie.Points.Count - 1, color);
                    }
                }
                else if (grafo.Puntos[i - 1].VieneDePeriferia)
                {
                    serie.Points.Add(grafo.Puntos[i - 1].Tiempo, yValue);
                    AplicarEstiloPuntoSerie(serie, serie.Points.Count - 1, color);
                }
            }

            // The last solid piece is still pending at this point, because pieces are only added
            // to the chart when a peripheral run ends.
            if (serie != null)
                chartControl.Series.Add(serie);

            // Finds the latest point by time, skipping nulls. Its time is where the padding
            // starts.
            Punto ultimoPuntoConTiempo = grafo.Puntos?
                .Where(f => f != null)
                .OrderByDescending(o => o.Tiempo)
                .FirstOrDefault();

            // Zero-valued points every CANTIDAD_MIN_TIEMPO units, from the last point up to
            // maxTiempo, are appended to the current solid series. They are styled with zero width
            // and a transparent fill, so they stretch the X axis without drawing. A last point at
            // 980 and a maxTiempo of 1000 give points at 980, 985, 990, 995 and 1000; with a
            // maxTiempo of 998 the loop stops at 995.
            if (ultimoPuntoConTiempo.Tiempo < maxTiempo)
            {
                ChartSeries serieRelleno = CrearSerieRellenoPorTiempo();
                serieRelleno.Tag = SERIE_RELLENO;

                for (long tiempo = ultimoPuntoConTiempo.Tiempo; tiempo <= maxTiempo; tiempo += CANTIDAD_MIN_TIEMPO)
                {
                    serie.Points.Add(tiempo, 0);
                    AplicarEstiloPuntoSerieRelleno(serie, serie.Points.Count - 1);
                }

                // The series named and tagged SERIE_RELLENO is added to the chart after the
                // padding points have been written.
                chartControl.Series.Add(serieRelleno);
            }
        }

        /// <summary>
        /// Graficar y mostrar el grafo de Presion en funciòn del tiempo
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        /// <param name="colorParaLinea"></param>
        private static void GraficarPresionPorTiempo(ChartControl chartControl, Grafo grafo, double maxValor, double minValor, double maxTiempo,
                                                     Colores.Para colorParaLinea, Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Pressure is drawn as one solid series. Peripheral points are plotted like any other,
            // and only each point's color depends on the selection.
            Color color;
            ChartSeries serie = CrearSeriePorTiempo(colorParaLinea);

            for (int i = 1; i <= grafo.CantPuntos; i++)
            {
                double yValue = ObtenerValorParaTiempo(enTipoDato.PRESION, grafo.Puntos[i - 1]);
                bool estaDentroRangoSeleccionado = true;

                // The selection only applies when both ends are given. With one end or none, every
                // point is colored.
                if (puntoSeleccionadoInicio != null && puntoSeleccionadoFin != null)
                {
                    // The range test depends on the start point. If its pressure is 0 and it is
                    // not peripheral, the range excludes both ends. Otherwise the start is moved
                    // back CANTIDAD_MIN_TIEMPO units and both ends are included. For a selection
                    // of 200 to 400, the first case grays the points at 200 and 400, while the
                    // second colors every point from 195 through 400.
                    if (ObtenerValorParaTiempo(enTipoDato.PRESION, puntoSeleccionadoInicio) == 0 && !puntoSeleccionadoInicio.VieneDePeriferia)
                    {
                        estaDentroRangoSeleccionado = (grafo.Puntos[i - 1].Tiempo > puntoSeleccionadoInicio.Tiempo 
                                                      && grafo.Puntos[i - 1].Tiempo < puntoSeleccionadoFin.Tiempo);
                    }
                    else
                    {
                        estaDentroRangoSeleccionado = (grafo.Puntos[i - 1].Tiempo >= puntoSeleccionadoInicio.Tiempo - CANTIDAD_MIN_TIEMPO
                                                       && grafo.Puntos[i - 1].Tiempo <= puntoSeleccionadoFin.Tiempo);
                    }
                }

                // The point is added before it is styled, because AplicarEstiloPuntoSerie styles
                // index Count - 1, which must already exist.
                serie.Points.Add(grafo.Puntos[i - 1].Tiempo, yValue);

                if (estaDentroRangoSeleccionado)
                    color = Colores.ColorPara(colorParaLinea);
                else
                    color = Colores.ColorPara(Colores.Para.TRAZO_GRISADO);

                AplicarEstiloPuntoSerie(serie, serie.Points.Count - 1, color);
            }

            chartControl.Series.Add(serie);

            Punto ultimoPuntoConTiempo = grafo.Puntos?
                .Where(f => f != null)
                .OrderByDescending(o => o.Tiempo)
                .FirstOrDefault();

            // Same padding as the line chart: invisible zero points every CANTIDAD_MIN_TIEMPO
            // units are appended to the pressure series until maxTiempo is reached.
            if (ultimoPuntoConTiempo.Tiempo < maxTiempo)
            {
                ChartSeries serieRelleno = CrearSerieRellenoPorTiempo();
                serieRelleno.Tag = SERIE_RELLENO;

                for (long tiempo = ultimoPuntoConTiempo.Tiempo; tiempo <= maxTiempo; tiempo += CANTIDAD_MIN_TIEMPO)
                {
                    serie.Points.Add(tiempo, 0);
                    AplicarEstiloPuntoSerieRelleno(serie, serie.Points.Count - 1);
                }

                chartControl.Series.Add(serieRelleno);
            }
        }

        /// <summary>
        /// Obtiene el valor del Tipo de Dato Requerido para el punto dado
        /// </summary>
        /// <param name="tipoDato"></param>
        /// <param name="punto"></param>
        /// <returns></returns>
        private static double ObtenerValorParaTiempo(enTipoDato tipoDato, Punto punto)
        {
            // Maps a point to the value plotted for the data type. NIV becomes 1 or 0 from the
            // point's flag. A null point, such as the previous point of the first one, gives 0,
            // and so does any data type without a case.
            if (punto != null)
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        return punto.Velocidad;
                    case enTipoDato.ACELERACION:
                        return punto.Aceleracion;
                    case enTipoDato.NIV:
                        return punto.EsNiv ? 1 : 0;
                    case enTipoDato.PRESION:
                        return punto.Presion;
                }

            return 0;
        }

        /// <summary>
        /// Crea y devuelve una serie de grafo por tiempo
        /// </summary>
        /// <param name="colorParaLinea"></param>
        /// <returns></returns>
        private static ChartSeries CrearSeriePorTiempo(Colores.Para colorParaLinea)
        {
            // Solid line two units wide with an empty name. The interior color is only a base,
            // since each point's style later sets its own border color.
            ChartSeries serieGrafica = new ChartSeries(string.Empty, ChartSeriesType.Line);
            serieGrafica.Style.Border.Width = 2;
            serieGrafica.Style.Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(colorParaLinea));

            return serieGrafica;
        }

        /// <summary>
        /// Crear una serie de relleno para completar el grafo de un tiempo hasta su final
        /// del gràfico.
        /// </summary>
        /// <returns></returns>
        private static ChartSeries CrearSerieRellenoPorTiempo()
        {
            // Zero border width, a transparent fill and transparent text, so the series shows
            // nothing.
            ChartSeries serieRelleno = new ChartSeries(SERIE_RELLENO, ChartSeriesType.Line);
            serieRelleno.Style.Border.Width = 0;
            serieRelleno.Style.Interior = new Syncfusion.Drawing.BrushInfo(Color.Transparent);
            serieRelleno.Style.TextColor = Color.Transparent;
            return serieRelleno;
        }

        /// <summary>
        /// Crear y devuelve una serie para puntos de la periferia del grafo.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private static ChartSeries CrearSeriePeriferia(Colores.Para color)
        {
            // The series is dashed at series level. AplicarEstiloPuntoPeriferia sets the dash
            // again on each point because it also sets each point's border.
            ChartSeries seriePeriferia = new ChartSeries(string.Empty, ChartSeriesType.Line);
            seriePeriferia.Style.Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(color));
            seriePeriferia.Style.Border.Width = 2;
            seriePeriferia.Style.Border.DashStyle = DashStyle.Dash;

            return seriePeriferia;
        }

        /// <summary>
        /// Aplica el estilo de color y ancho al límite y relleno de color al punto del serie indicado por su índice de lista.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="index"></param>
        /// <param name="colorParaLinea"></param>
        /// <returns></returns>
        private static ChartSeries AplicarEstiloPuntoSerie(ChartSeries serie, int index, Color colorParaLinea)
        {
            // index must refer to an existing point, which callers ensure by passing Points.Count
            // - 1 right after adding a point. Solid is set explicitly on every point. The series
            // is returned for chaining, but the callers here ignore it.
            serie.Styles[index].Border.Width = 2;
            serie.Styles[index].Border.Color = colorParaLinea;
            serie.Styles[index].Border.DashStyle = DashStyle.Solid;
            serie.Styles[index].Interior = new Syncfusion.Drawing.BrushInfo(colorParaLinea);

            return serie;
        }

        /// <summary>
        /// Aplica el estilo de color, línea discontinua y ancho al límite y relleno de color para el punto del serie periferia 
        /// indicado por su índice de lista.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="index"></param>
        /// <param name="colorParaLinea"></param>
        /// <returns></returns>
        private static ChartSeries AplicarEstiloPuntoPeriferia(ChartSeries seriePeriferia, int index, Color colorParaLinea)
        {
            // Same as AplicarEstiloPuntoSerie but with a dashed border. It is used for every point
            // of a peripheral series, including the joining point and the interpolated points.
            seriePeriferia.Styles[index].Border.Width = 2;
            seriePeriferia.Styles[index].Border.Color = colorParaLinea;
            seriePeriferia.Styles[index].Border.DashStyle = DashStyle.Dash;
            seriePeriferia.Styles[index].Interior = new Syncfusion.Drawing.BrushInfo(colorParaLinea);

            return seriePeriferia;
        }

        /// <summary>
        /// Aplica el estilo de color, línea discontinua y ancho al borde relleno de color vacìo para los puntos relleno de la serie indicada.
        /// </summary>
        /// <param name="serie"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static ChartSeries AplicarEstiloPuntoSerieRelleno(ChartSeries serie, int index)
        {
            // Zero width and a transparent border and fill, so a padding point draws nothing.
            serie.Styles[index].Border.Width = 0;
            serie.Styles[index].Border.Color = Color.Transparent;
            serie.Styles[index].Border.DashStyle = DashStyle.Solid;
            serie.Styles[index].Interior = new Syncfusion.Drawing.BrushInfo(Color.Transparent);

            return serie;
        }

        /// <summary>
        /// Se debe pasar la serie a mostar y màs informaciòn sobre la serie para poder mostrarlo
        /// Graficar y mostrar el grafo de Velocidad, Aceleracion en funciòn del tiempo
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        /// <param name="tipoDato"></param>
        /// <param name="fasesFisicas"></param>
        /// <param name="fasesAereas"></param>
        /// <param name="fasesPerifericas"></param>
        /// <param name="totalFases">Total de fases que poseen ambos grafos.</param>
        public static void GraficarPorFase(ChartControl chartControl, Grafo grafo1, enTipoDato tipoDato
                                           , bool fasesFisicas = true, bool fasesAereas = true, bool fasesPerifericas = true, long? totalFases = null)
        {
            // Same clearing as the time charts.
            if (chartControl.Series != null)
                chartControl.Series.Clear();

            long maximoFasesEntreGrafos = 0;
            // A totalFases passed by the caller takes priority over the graph's own count. Only
            // when it is null is CalcularMaxFases used, honoring which phase types are shown.
            if (totalFases != null)
            {
                maximoFasesEntreGrafos = totalFases ?? 0;
            }
            else
            {
                maximoFasesEntreGrafos = CalcularMaxFases(grafo1, fasesFisicas, fasesAereas);
            }

            // With no phases to show, one empty series is added and the method stops, so the chart
            // ends with a placeholder series rather than none.
            if (maximoFasesEntreGrafos == 0)
            {
                chartControl.Series.Add(new ChartSeries());
                return;
            }

            double maximoValorEntreGrafos = CalcularMaxValor(grafo1, enTipoBaseGrafico.FASES, tipoDato);
            double minimoValorEntreGrafos = CalcularMinValor(grafo1, enTipoBaseGrafico.FASES, tipoDato);

            double yValue = 0;

            ChartSeries serieFisico = null;
            // The physical and aerial series exist only when their type is shown, and each carries
            // its enTipoTrazo as its Tag. When a type is hidden its series stays null, and
            // AgregarPuntoEnSerie drops any point sent to it.
            if (fasesFisicas)
                serieFisico = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);

            ChartSeries serieAereo = null;
            if (fasesAereas)
                serieAereo = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), fasesAereas, true, "Aereos", enTipoTrazo.AEREO);

            // Peripheral series are collected only when aerial phases are shown, because
            // peripheral phases follow the same flag in VerificarTipoDeFase.
            List<ChartSeries> seriesPeriferia = null;
            if (fasesAereas)
                seriesPeriferia = new List<ChartSeries>();

            // Sent with every point as its second Y value, after the plotted value; see
            // CrearPunto.
            double? anchoColumna = 15;
            int cantPuntos = 0;

            // Phases are grouped by Numero with nulls dropped, so all phases sharing a number form
            // one X slot.
            var fasesAgrupadas = grafo1.Fases
                .Where(x => x != null)
                .GroupBy(g => g.Numero)
                .ToDictionary(k => k.Key, v => v.ToList());

            foreach (var numeroFase in fasesAgrupadas.Keys)
            {
                // The phase number is turned into a decimal so the .5 and .25 offsets are added
                // exactly before the result is cast to double.
                decimal numeroFaseActual = Convert.ToDecimal(numeroFase);
                List<Fase> fases = fasesAgrupadas[numeroFase];

                if (fases != null && fases.Count > 0)
                {
                    /// Si hay fases físicas las trata directamente.
                    if (fases.Any(f => f.Tipo == enTipoTrazo.FISICO))
                    {
                        // Every physical phase of the group goes to the physical series at Numero
                        // minus 0.5. Several physical phases with the same number give several
                        // points at that X in the stacking series.
                        foreach (var fase in fases.Where(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);

                                AgregarPuntoEnSerie(numeroFaseActual - VALOR_SEPARADOR_FASE_FISICA, tipoDato, yValue, serieFisico, anchoColumna);
                            }
                        }
                    }

                    /// Si hay fases periféricas y aéreas, las trata.
                    if (fases.Any(f => f.Tipo != enTipoTrazo.FISICO))
                    {
                        // Non-physical phases are handled as a group. If all of them are aerial,
                        // they go to the shared aerial series. If any is not aerial, each one gets
                        // its own stacking series, so the parts appear as separate colored blocks
                        // in the column.
                        var fasesAereasPerifericas = fases.Where(f => f.Tipo != enTipoTrazo.FISICO);
                        var todasSonFaseAerea = fasesAereasPerifericas.Where(x => x.Tipo != enTipoTrazo.FISICO).All(x => x.Tipo == enTipoTrazo.AEREO);

                        /// Si todas la fases de la periferia son aereas, se le agrega a la serie de las fases aereas.
                        if (todasSonFaseAerea)
                        {
                            // Aerial-only groups skip VerificarTipoDeFase. When aerial phases are
                            // hidden, serieAereo is null and these points are dropped.
                            foreach (var fase in fasesAereasPerifericas)
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);

                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereo, anchoColumna);
                            }
                        }
                        /// Si hay al menos una fase que no sea aerea, todas pasan a la serie de las fases periferia.
                        else
                        {
                            int i = 0;

                            double generalQuantify = 0;
                            double average = 0;

                            // generalQuantify is the plain sum of the group's values. average is
                            // their mean for speed and acceleration, and that same sum for every
                            // other type, so it equals the height the stacked parts add up to.
                            generalQuantify = fasesAereasPerifericas.Sum(s => ObtenerValorFase(s, tipoDato));

                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                average = fasesAereasPerifericas.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                average = generalQuantify;
                            }

                            // i counts the group's non-physical phases in order, and
                            // agregarLabelInfo is true only on the last one, for example the third
                            // of three.
                            foreach (var fase in fasesAereasPerifericas)
                            {
                                i++;

                                /// Para saber si la serie es la última y poder agregar el label con informaciòn de su total.
                                bool agregarLabelInfo = i == fasesAereasPerifericas.Count();

                                if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                {
                                    // For speed and acceleration, each part is rescaled by its
                                    // share of the sum. This works out to value × average / sum,
                                    // which is the value divided by the number of phases. With
                                    // values 6 and 2, the sum is 8, the average is 4 and the
                                    // shares are 75 % and 25 %. The plotted parts are 3 and 1, so
                                    // the stacked column totals 4 (the mean) instead of 8. Other
                                    // types are stacked raw and total their sum.
                                    yValue = ObtenerValorFase(fase, tipoDato);

                                    /// FASE PERIFERICAS

                                    if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                    {
                                        /// Calcular los porcentajes para cada fase
                                        double porcentajeTemporal = (yValue / generalQuantify) * 100;

                                        /// Dar valor a la fase temporal (para graficar) su la magnitud de dato basado en los porcentajes calculados
                                        yValue = (average * porcentajeTemporal / 100);
                                    }

                                    /// Agregar elemento a su serie correspondiente.
                                    switch (fase.Tipo)
                                    {
                                        case enTipoTrazo.AEREO:
                                            if (todasSonFaseAerea)
                                            {
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereo, anchoColumna);
                                            }
                                            else
                                            {
                                                // Each aerial part of a mixed group gets its own
                                                // stacking series, named after the phase number with
                                                // a trailing asterisk, such as "3*". Only the
                                                // group's last part shows its value text, through
                                                // agregarLabelInfo.
                                                var serie = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie, anchoColumna);
                                                seriesPeriferia.Add(serie);
                                            }
                                            break;

                                        case enTipoTrazo.PERIFERICO:
                                            // Peripheral parts are built the same way and differ
                                            // only in the peripheral bar color.
                                            var serie1 = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                            AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie1, anchoColumna);
                                            seriesPeriferia.Add(serie1);
                                            break;
                                    }
                                }

                                // After the group's last part, the group's average is formatted,
                                // parsed back to a number and stored in the Tag of the most
                                // recently added peripheral series. This happens only if a series
                                // with this group's name exists.
                                if (agregarLabelInfo)
                                {
                                    IEnumerable<ChartSeries> serieActual = seriesPeriferia?.Where(x => x.Name == $"{numeroFaseActual}*");
                                    if (serieActual != null && serieActual.Count() > 0)
                                    {
                                        seriesPeriferia[seriesPeriferia.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, average));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A series is added to the chart only if it received points. cantPuntos becomes the
            // largest of three counts: the physical points, the aerial points, and the distinct
            // peripheral series names, which is one per mixed group. For example, 5 physical
            // points, 3 aerial points and 2 mixed groups give 5.
            if (serieFisico != null && serieFisico.Points != null && serieFisico.Points.Count > 0)
            {
                chartControl.Series.Add(serieFisico);
                cantPuntos = serieFisico.Points.Count;
            }

            if (serieAereo != null && serieAereo.Points != null && serieAereo.Points.Count > 0)
            {
                chartControl.Series.Add(serieAereo);
                cantPuntos = Math.Max(serieAereo.Points.Count, cantPuntos);
            }

            if (seriesPeriferia != null && seriesPeriferia.Count > 0)
            {
                foreach (var seriePeriferia in seriesPeriferia)
                {
                    if (seriePeriferia != null && seriePeriferia.Points != null && seriePeriferia.Points.Count > 0)
                    {
                        chartControl.Series.Add(seriePeriferia);
                    }
                }

                cantPuntos = Math.Max(seriesPeriferia.GroupBy(g => g.Name).Count(), cantPuntos);
            }

            /// Si la cantidad de datos es menor o igual a ocho se garantiza que la serie tenga 8 espacios.
            if (cantPuntos <= totalFases || cantPuntos <= CANTIDAD_FASES_RELLENO)
            {
                // The padding target is the larger of totalFases and CANTIDAD_FASES_RELLENO. The
                // enclosing block runs when cantPuntos does not exceed either of them. A null
                // totalFases makes the first comparison false, leaving only the test against 8.
                long limiteMaximoDeFases = Math.Max(totalFases ?? 0, CANTIDAD_FASES_RELLENO);

                /// Agregar el relleno de la serie para alcanzar ancho mìnimo de gráfico.
                if (serieFisico != null && serieFisico.Points != null && serieFisico.Points.Count > 0)
                {
                    // Padding goes into the physical series when it has points: one zero point per
                    // missing slot, from Count + 1 up to the target, placed at the slot number
                    // plus 0.25. Five physical points and a target of 8 give padding columns at
                    // 6.25, 7.25 and 8.25, labelled F6.25, F7.25 and F8.25.
                    for (int i = serieFisico.Points.Count + 1; i <= limiteMaximoDeFases; i++)
                    {
                        AgregarPuntoEnSerie(i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFisico, anchoColumna);
                    }
                }
                else if (serieAereo != null)
                {
                    // Records whether the aerial series had real points. If it had none, it was
                    // skipped when the series were added above, so it is added after padding.
                    bool hayFasesAereas = serieAereo.Points.Count > 0;
                    // With no physical bars, padding goes into the aerial series starting after
                    // the aerial and peripheral slots already used. serieAereo only exists when
                    // fasesAereas is true; otherwise no padding is added.
                    var filaSigienteAlUltimoPunto = (serieAereo.Points.Count == 0 ? 2 : serieAereo.Points.Count + 1)
                        + (seriesPeriferia != null ? seriesPeriferia.GroupBy(g => g.Name).Count() : 0);

                    // Slot counting for the aerial series: an empty series starts at slot 2,
                    // otherwise padding starts after its last point, and it then moves on one slot
                    // per peripheral group. With no aerial points, 2 peripheral groups and a
                    // target of 8, padding runs from 4.25 through 8.25.
                    for (int i = filaSigienteAlUltimoPunto; i <= limiteMaximoDeFases; i++)
                    {
                        AgregarPuntoEnSerie(i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieAereo, anchoColumna);
                    }
                    if (!hayFasesAereas) chartControl.Series.Add(serieAereo);
                }
            }
        }

        /// <summary>
        /// Graficar un serie en función de fases con una comparativa de grafos.
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo1"></param>
        /// <param name="grafo2">Parámetro necesario para comparar</param>
        /// <param name="tipoDato"></param>
        /// <param name="fasesFisicas"></param>
        /// <param name="fasesAereas"></param>
        /// <param name="fasesPerifericas"></param>
        public static void GraficarPorFase(ChartControl chartControl, Grafo grafo1, Grafo grafo2, enTipoDato tipoDato, bool fasesFisicas = true, bool fasesAereas = true, bool fasesPerifericas = true)
        {
            // Same clearing as the single-graph chart.
            if (chartControl.Series != null)
                chartControl.Series.Clear();

            // Point spacing is set to 0 only in this comparison overload.
            chartControl.SpacingBetweenPoints = 0;

            // The empty check takes the larger phase count of the two graphs, so the placeholder
            // series is used only when neither graph has phases to show.
            if (Math.Max(CalcularMaxFases(grafo1, fasesFisicas, fasesAereas), CalcularMaxFases(grafo2, fasesFisicas, fasesAereas)) == 0)
            {
                chartControl.Series.Add(new ChartSeries());
                return;
            }

            double maximoValorEntreGrafos = Math.Max(CalcularMaxValor(grafo1, enTipoBaseGrafico.FASES, tipoDato),
                                                     CalcularMaxValor(grafo2, enTipoBaseGrafico.FASES, tipoDato));
            double minimoValorEntreGrafos = Math.Min(CalcularMinValor(grafo1, enTipoBaseGrafico.FASES, tipoDato),
                                                     CalcularMinValor(grafo2, enTipoBaseGrafico.FASES, tipoDato));

            double yValue = 0;

            ChartSeries serieFisicoGrafo1 = null;
            ChartSeries serieFisicoGrafo2 = null;

            if (fasesFisicas)
            {
                // Each graph gets its own Column series per type, named with a suffix of 1 or 2
                // and colored through BarraFase's third argument (false for grafo1, true for
                // grafo2). This uses the plain column type instead of the stacking type of the
                // single-graph chart.
                serieFisicoGrafo1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato, false), fasesFisicas, true, "Fisicos1", enTipoTrazo.FISICO);
                serieFisicoGrafo2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato, true), fasesFisicas, true, "Fisicos2", enTipoTrazo.FISICO);
            }

            ChartSeries serieAereoGrafo1 = null;
            ChartSeries serieAereoGrafo2 = null;
            if (fasesAereas)
            {
                serieAereoGrafo1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato, false), fasesAereas, true, "Aereos1", enTipoTrazo.AEREO);
                serieAereoGrafo2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato, true), fasesAereas, true, "Aereos2", enTipoTrazo.AEREO);
            }

            List<ChartSeries> seriesPeriferia = null;
            if (fasesAereas)
                seriesPeriferia = new List<ChartSeries>();

            // Column width is half the 15 used for a single graph.
            double? anchoColumna = 7.5;
            int cantPuntos = 0;

            // Both graphs are grouped by phase number with nulls dropped, as in the single-graph
            // chart.
            var fasesAgrupadasGrafo1 = grafo1.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
            var fasesAgrupadasGrafo2 = grafo2.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());

            // The loop walks the phase numbers of whichever graph has more distinct numbers, using
            // grafo2's numbers on a tie. Each number is looked up in both dictionaries, so a
            // number present only in the other graph is not visited.
            foreach (var numeroFase in fasesAgrupadasGrafo1.Keys.Count > fasesAgrupadasGrafo2.Keys.Count ? fasesAgrupadasGrafo1.Keys : fasesAgrupadasGrafo2.Keys)
            {
                decimal numeroFaseActual = Convert.ToDecimal(numeroFase);
                List<Fase> fases = null;

                // grafo1's phases for this number are drawn first, with the same rules as the
                // single-graph chart but into the grafo1 series.
                if (fasesAgrupadasGrafo1.ContainsKey(numeroFase))
                {
                    fases = fasesAgrupadasGrafo1[numeroFase];
                }

                if (fases != null && fases.Count > 0)
                {
                    if (fases.Any(f => f.Tipo == enTipoTrazo.FISICO))
                    {
                        foreach (var fase in fases.Where(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);
                                AgregarPuntoEnSerie(numeroFaseActual - VALOR_SEPARADOR_FASE_FISICA, tipoDato, yValue, serieFisicoGrafo1, anchoColumna);
                            }
                        }
                    }

                    if (fases.Any(f => f.Tipo != enTipoTrazo.FISICO))
                    {
                        var fasesAereasPerifericas = fases.Where(f => f.Tipo != enTipoTrazo.FISICO);
                        var todasSonFaseAerea = fasesAereasPerifericas.Where(x => x.Tipo != enTipoTrazo.FISICO).All(x => x.Tipo == enTipoTrazo.AEREO);

                        if (todasSonFaseAerea)
                        {
                            foreach (var fase in fasesAereasPerifericas)
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);
                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereoGrafo1, anchoColumna);
                            }
                        }
                        else
                        {
                            int i = 0;
                            double average = 0;

                            // Same sum, mean and rescaling as the single-graph chart: with parts 6
                            // and 2, the plotted parts are 3 and 1.
                            double generalQuantify = fasesAereasPerifericas.Sum(s => ObtenerValorFase(s, tipoDato));

                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                average = fasesAereasPerifericas.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                average = generalQuantify;
                            }

                            foreach (var fase in fasesAereasPerifericas)
                            {
                                i++;

                                // As before, only the group's last non-physical phase sets
                                // agregarLabelInfo.
                                bool agregarLabelInfo = i == fasesAereasPerifericas.Count();
                                if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                {
                                    yValue = ObtenerValorFase(fase, tipoDato);

                                    if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                    {
                                        /// Calcular los porcentajes para cada fase
                                        double porcentajeTemporal = (yValue / generalQuantify) * 100;

                                        /// Dar valor a la fase temporal (para graficar) su la magnitud de dato basado en los porcentajes calculados
                                        yValue = (average * porcentajeTemporal / 100);
                                    }

                                    switch (fase.Tipo)
                                    {
                                        case enTipoTrazo.AEREO:
                                            if (todasSonFaseAerea)
                                            {
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereoGrafo1, anchoColumna);
                                            }
                                            else
                                            {
                                                // Peripheral-group series go into one list shared by
                                                // both graphs. They use the same "n*" names and the
                                                // same colors for either graph.
                                                var serie = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie, anchoColumna);
                                                seriesPeriferia.Add(serie);
                                            }
                                            break;

                                        case enTipoTrazo.PERIFERICO:
                                            var serie1 = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                            AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie1, anchoColumna);
                                            seriesPeriferia.Add(serie1);
                                            break;
                                    }
                                }

                                if (agregarLabelInfo)
                                {
                                    IEnumerable<ChartSeries> serieActual = seriesPeriferia?.Where(x => x.Name == $"{numeroFaseActual}*");
                                    if (serieActual != null && serieActual.Count() > 0)
                                    {
                                        seriesPeriferia[seriesPeriferia.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, average));
                                    }
                                }
                            }
                        }
                    }
                }

                // fases is reset so that a number missing from grafo2 does not reuse grafo1's
                // list.
                fases = null;

                if (fasesAgrupadasGrafo2.ContainsKey(numeroFase))
                {
                    fases = fasesAgrupadasGrafo2[numeroFase];
                }

                if (fases != null && fases.Count > 0)
                {
                    if (fases.Any(f => f.Tipo == enTipoTrazo.FISICO))
                    {
                        foreach (var fase in fases.Where(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);
                                // grafo2's physical parts also sit at Numero minus 0.5, at the
                                // same X as grafo1's, but in grafo2's own series.
                                AgregarPuntoEnSerie(numeroFaseActual - VALOR_SEPARADOR_FASE_FISICA, tipoDato, yValue, serieFisicoGrafo2, anchoColumna);
                            }
                        }
                    }

                    if (fases.Any(f => f.Tipo != enTipoTrazo.FISICO))
                    {
                        var fasesAereasPerifericas = fases.Where(f => f.Tipo != enTipoTrazo.FISICO);
                        var todasSonFaseAerea = fasesAereasPerifericas.Where(x => x.Tipo != enTipoTrazo.FISICO).All(x => x.Tipo == enTipoTrazo.AEREO);

                        if (todasSonFaseAerea)
                        {
                            foreach (var fase in fasesAereasPerifericas)
                            {
                                yValue = ObtenerValorFase(fase, tipoDato);
                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereoGrafo2, anchoColumna);
                            }
                        }
                        else
                        {
                            int i = 0;
                            double average = 0;

                            double generalQuantify = fasesAereasPerifericas.Sum(s => ObtenerValorFase(s, tipoDato));

                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                average = fasesAereasPerifericas.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                average = generalQuantify;
                            }

                            foreach (var fase in fasesAereasPerifericas)
                            {
                                i++;
                                bool agregarLabelInfo = i == fasesAereasPerifericas.Count();

                                if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                {
                                    yValue = ObtenerValorFase(fase, tipoDato);

                                    if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                    {
                                        /// Calcular los porcentajes para cada fase
                                        double porcentajeTemporal = (yValue / generalQuantify) * 100;

                                        /// Dar valor a la fase temporal (para graficar) su la magnitud de dato basado en los porcentajes calculados
                                        yValue = (average * porcentajeTemporal / 100);
                                    }

                                    switch (fase.Tipo)
                                    {
                                        case enTipoTrazo.AEREO:
                                            if (todasSonFaseAerea)
                                            {
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serieAereoGrafo2, anchoColumna);
                                            }
                                            else
                                            {
                                                var serie = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                                AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie, anchoColumna);
                                                seriesPeriferia.Add(serie);
                                            }
                                            break;

                                        case enTipoTrazo.PERIFERICO:
                                            var serie1 = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingColumn, Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato), agregarLabelInfo, true, $"{numeroFaseActual}*");
                                            AgregarPuntoEnSerie(numeroFaseActual, tipoDato, yValue, serie1, anchoColumna);
                                            seriesPeriferia.Add(serie1);
                                            break;
                                    }
                                }
                                if (agregarLabelInfo)
                                {
                                    IEnumerable<ChartSeries> serieActual = seriesPeriferia?.Where(x => x.Name == $"{numeroFaseActual}*");
                                    if (serieActual != null && serieActual.Count() > 0)
                                    {
                                        seriesPeriferia[seriesPeriferia.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, average));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each of the four plain series is added only if it has points, and cantPuntos is the
            // largest of their counts.
            if (serieFisicoGrafo1 != null && serieFisicoGrafo1.Points != null && serieFisicoGrafo1.Points.Count > 0)
            {
                chartControl.Series.Add(serieFisicoGrafo1);
                cantPuntos = serieFisicoGrafo1.Points.Count;
            }

            if (serieFisicoGrafo2 != null && serieFisicoGrafo2.Points != null && serieFisicoGrafo2.Points.Count > 0)
            {
                chartControl.Series.Add(serieFisicoGrafo2);
                cantPuntos = Math.Max(serieFisicoGrafo2.Points.Count, cantPuntos);
            }

            if (serieAereoGrafo1 != null && serieAereoGrafo1.Points != null && serieAereoGrafo1.Points.Count > 0)
            {
                chartControl.Series.Add(serieAereoGrafo1);
                cantPuntos = Math.Max(serieAereoGrafo1.Points.Count, cantPuntos);
            }

            if (serieAereoGrafo2 != null && serieAereoGrafo2.Points != null && serieAereoGrafo2.Points.Count > 0)
            {
                chartControl.Series.Add(serieAereoGrafo2);
                cantPuntos = Math.Max(serieAereoGrafo2.Points.Count, cantPuntos);
            }

            /// Si la cantidad de datos es menor o igual a ocho se garantiza que la serie tenga 8 espacios.
            if (cantPuntos <= CANTIDAD_FASES_RELLENO)
            {
                /// Agregar el relleno de la serie para alcanzar ancho mìnimo de gráfico.
                if (serieFisicoGrafo1 != null && serieFisicoGrafo1.Points != null && serieFisicoGrafo1.Points.Count > 0)
                {
                    // Padding here has a fixed target of CANTIDAD_FASES_RELLENO. It is applied
                    // only to grafo1's physical series, or failing that to grafo1's aerial series,
                    // with the same slot arithmetic as the single-graph chart.
                    for (int i = serieFisicoGrafo1.Points.Count + 1; i <= CANTIDAD_FASES_RELLENO; i++)
                    {
                        AgregarPuntoEnSerie(i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFisicoGrafo1, anchoColumna);
                    }
                }
                else if (serieAereoGrafo1 != null)
                {
                    bool hayFasesAereas = serieAereoGrafo1.Points.Count > 0;
                    var filaSigienteAlUltimoPunto = (serieAereoGrafo1.Points.Count == 0 ? 2 : serieAereoGrafo1.Points.Count + 1) + (seriesPeriferia != null ? seriesPeriferia.GroupBy(g => g.Name).Count() : 0);

                    for (int i = filaSigienteAlUltimoPunto; i <= CANTIDAD_FASES_RELLENO; i++)
                    {
                        AgregarPuntoEnSerie(i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieAereoGrafo1, anchoColumna);
                    }
                    // grafo1's aerial series had no points when the series were added, so it is
                    // added now that it holds padding.
                    if (!hayFasesAereas) chartControl.Series.Add(serieAereoGrafo1);
                }
            }
        }

        /// <summary>
        /// Agrega un punto a la serie indicada
        /// </summary>
        /// <param name="numeroFase"></param>
        /// <param name="tipoDato"></param>
        /// <param name="valorAcumulado"></param>
        /// <param name="serie"></param>
        /// <param name="anchoColumna"></param>
        /// <param name="sufijo"></param>
        private static void AgregarPuntoEnSerie(decimal numeroFase, enTipoDato tipoDato, double valorAcumulado, ChartSeries serie, double? anchoColumna, string sufijo = "")
        {
            // A null series means its phase type is hidden, so the point is dropped without error.
            if (serie != null)
            {
                // The Y value is passed through the display formatter for the data type and parsed
                // back, so what is plotted is the number the formatted text represents. That text
                // must parse as a number, otherwise double.Parse throws FormatException.
                serie.Points.Add(CrearPunto(serie.Type, (double)numeroFase, double.Parse(ObtenerValorAMostrar(tipoDato, valorAcumulado)), anchoColumna));
                // The category label is F followed by the decimal X value and sufijo, such as F2.5
                // for the physical column of phase 3 and F3 for its aerial column.
                serie.Points[serie.Points.Count - 1].Category = $"F{numeroFase}{sufijo}";
            }
        }

        /// <summary>
        /// Crea y devuelve un punto con los valores del eje x & y junto a su ancho de columna (en caso de no ser de tipo bubble).
        /// </summary>
        /// <param name="valorX"></param>
        /// <param name="valorY"></param>
        /// <param name="anchoColumna"></param>
        /// <returns></returns>
        private static ChartPoint CrearPunto(ChartSeriesType tipoSerie, double valorX, double valorY, double? anchoColumna)
        {
            // The Y array holds the plotted value followed by the column width when one is given,
            // and bubble points get an extra leading 0. Every caller in this class passes a column
            // series type and a width, so the points built here take the two-element form.
            if (tipoSerie == ChartSeriesType.Bubble)
            {
                /// X = Fase, YValues = { posicion { 0 }, valor de grafo { valorY }, w (width) { anchoColumna } }
                return new ChartPoint(valorX, anchoColumna.HasValue ? new double[] { 0, valorY, anchoColumna.Value } : new double[] { 0, valorY });
            }
            else
            {
                /// X = Fase, YValues = { valor de grafo { valorY }, w (width) { anchoColumna } }
                return new ChartPoint(valorX, anchoColumna.HasValue ? new double[] { valorY, anchoColumna.Value } : new double[] { valorY });
            }
        }

        /// <summary>
        /// Retorna una serie para fases de grafo graficado con la configuración de estilo dada.
        /// </summary>
        /// <param name="chartSeriesType"></param>
        /// <param name="color"></param>
        /// <param name="showValue"></param>
        /// <param name="visible"></param>
        /// <param name="serieName"></param>
        /// <param name="tagInfo"></param>
        /// <returns></returns>
        private static ChartSeries CrearSerieParaFase(enTipoDato tipoDato, ChartSeriesType chartSeriesType, Color color, bool showValue = true, bool visible = true, string serieName = "", object tagInfo = null)
        {
            // showValue turns the series' value text on or off. The text uses the number format
            // from ObtenerFormatoPorTipoDato and is centered in the column. tagInfo lets the
            // physical and aerial series carry their enTipoTrazo, while the per-group series start
            // with a null Tag until the group average is stored in it.
            return new ChartSeries()
            {
                Type = chartSeriesType,
                Visible = visible,
                Tag = tagInfo,
                Name = serieName,
                Style =
                {
                    DisplayText = showValue,
                    TextFormat = ObtenerFormatoPorTipoDato(tipoDato),
                    TextOrientation = ChartTextOrientation.RegionCenter,
                    Interior = new Syncfusion.Drawing.BrushInfo(color)
                }
            };
        }

        #endregion MÉTODOS CENTRCALES | ( GRAFICO, MOSTRAR )

        #region MÉTODOS GRAFICO DE TORTA | ( SOLO PENSADO PARA HILO & TIEMPO ) |

        /// <summary>
        /// Graficar y mostrar el grafo hilo en forma de torta
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        /// <param name="tipoDato"></param>
        public static void GraficarTorta(ChartControl chartControl, Grafo grafo, enTipoDato tipoDato)
        {
            if (chartControl.Series != null)
                chartControl.Series.Clear();

            // Only HILO and TIEMPO produce a pie. Any other type leaves the chart empty after the
            // Clear.
            if (tipoDato == enTipoDato.HILO)
                GraficarTortaPorTipoDatoHilo(chartControl, grafo);
            else if (tipoDato == enTipoDato.TIEMPO)
                GraficarTortalPorTipoDatoTiempo(chartControl, grafo);
        }

        /// <summary>
        /// Grafícar grafo de tipo dato tiempo tipo torta
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        private static void GraficarTortalPorTipoDatoTiempo(ChartControl chartControl, Grafo grafo)
        {
            // Sums DuracionTotal per trace type across the phases, then builds one pie with three
            // slices in fixed order: physical, aerial and peripheral.
            double porcentajeTotal;
            ChartSeries chartSeries;

            double tiempoPhysicalStrand = 0;
            double tiempoAerialStrand = 0;
            double tiempoPeripheralStrand = 0;

            // Fases is indexed directly up to CantFases, without the null filter the phase charts
            // apply, so every index below CantFases must hold a phase.
            for (int i = 0; i < grafo.CantFases; i++)
            {
                switch (grafo.Fases[i].Tipo)
                {
                    case enTipoTrazo.FISICO:
                        tiempoPhysicalStrand += grafo.Fases[i].DuracionTotal;
                        break;

                    case enTipoTrazo.AEREO:
                        if (i < 0)
                            continue;

                        tiempoAerialStrand += grafo.Fases[i].DuracionTotal;
                        break;

                    case enTipoTrazo.PERIFERICO:
                        if (i >= 0)
                            tiempoPeripheralStrand += grafo.Fases[i].DuracionTotal;
                        break;
                }
            }

            // porcentajeTotal is the grand total, used as the divisor for each slice's share.
            // Totals of 30, 50 and 20 give shares of 0.3, 0.5 and 0.2, shown as percentages with
            // two decimals. With all three totals at 0, each share is 0/0, which formats as NaN.
            porcentajeTotal = tiempoPhysicalStrand + tiempoAerialStrand + tiempoPeripheralStrand;

            chartSeries = new ChartSeries()
            {
                Type = ChartSeriesType.Pie
            };
            // Ticks and pie label position optimization are on, and labels are laid out outside
            // the pie in columns. Series-level DisplayText is off, while each slice still gets its
            // own Text below.
            chartSeries.ShowTicks = true;
            chartSeries.OptimizePiePointPositions = true;
            chartSeries.ConfigItems.PieItem.LabelStyle = ChartAccumulationLabelStyle.OutsideInColumn;
            chartSeries.Style.DisplayText = false;
            chartSeries.Style.Font.Size = 20;

            // Each point is added before its style index is used, so Styles[0], [1] and [2] refer
            // to existing slices at X 0, 1 and 2.
            chartSeries.Points.Add(0, tiempoPhysicalStrand);
            chartSeries.Styles[0].Text = $"Hilos físicos {tiempoPhysicalStrand/porcentajeTotal:P2}";
            chartSeries.Styles[0].Border.Color = Color.Black;
            chartSeries.Styles[0].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_FISICO));

            chartSeries.Points.Add(1, tiempoAerialStrand);
            chartSeries.Styles[1].Text = $"Hilos aéreos {tiempoAerialStrand/porcentajeTotal:P2}";
            chartSeries.Styles[1].Border.Color = Color.Black;
            chartSeries.Styles[1].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_AEREO));

            chartSeries.Points.Add(2, tiempoPeripheralStrand);
            chartSeries.Styles[2].Text = $"Hilos periféricos {tiempoPeripheralStrand/porcentajeTotal:P2}";
            chartSeries.Styles[2].Border.Color = Color.Black;
            chartSeries.Styles[2].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_PERIFERICO));

            chartControl.Series.Add(chartSeries);
        }

        /// <summary>
        /// Grafícar grafo de tipo dato hilo tipo torta
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="grafo"></param>
        private static void GraficarTortaPorTipoDatoHilo(ChartControl chartControl, Grafo grafo)
        {
            // Same structure as the time pie, but it sums LongitudHiloTotal, uses the TRAZO colors
            // instead of the TIEMPO ones, lays labels out with OutsideInArea, keeps the default
            // font size, and casts each share to float before formatting.
            double porcentajeTotal;
            ChartSeries chartSeries;

            double hiloPhysicalStrand = 0.0;
            double hiloAerialStrand = 0.0;
            double hiloPeripheralStrand = 0.0;

            for (int i = 0; i < grafo.CantFases; i++)
            {
                switch (grafo.Fases[i].Tipo)
                {
                    case enTipoTrazo.FISICO:
                        hiloPhysicalStrand += grafo.Fases[i].LongitudHiloTotal;
                        break;

                    case enTipoTrazo.AEREO:
                        if (i < 0)
                            continue;

                        hiloAerialStrand += grafo.Fases[i].LongitudHiloTotal;
                        break;

                    case enTipoTrazo.PERIFERICO:
                        if (i >= 0)
                            hiloPeripheralStrand += grafo.Fases[i].LongitudHiloTotal;
                        break;
                }
            }

            porcentajeTotal = hiloPhysicalStrand + hiloAerialStrand + hiloPeripheralStrand;

            chartSeries = new ChartSeries()
            {
                Type = ChartSeriesType.Pie
            };
            chartSeries.ShowTicks = true;
            chartSeries.OptimizePiePointPositions = true;
            chartSeries.ConfigItems.PieItem.LabelStyle = ChartAccumulationLabelStyle.OutsideInArea;
            chartSeries.Style.DisplayText = false;

            chartSeries.Points.Add(0, hiloPhysicalStrand);
            chartSeries.Styles[0].Text = $"Hilos físicos {(float)(hiloPhysicalStrand / porcentajeTotal):P2}";
            chartSeries.Styles[0].Border.Color = Color.Black;
            chartSeries.Styles[0].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_FISICO));

            chartSeries.Points.Add(1, hiloAerialStrand);
            chartSeries.Styles[1].Text = $"Hilos aéreos {(float)(hiloAerialStrand / porcentajeTotal):P2}";
            chartSeries.Styles[1].Border.Color = Color.Black;
            chartSeries.Styles[1].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_AEREO));

            chartSeries.Points.Add(2, hiloPeripheralStrand);
            chartSeries.Styles[2].Text = $"Hilos periféricos {(float)(hiloPeripheralStrand / porcentajeTotal):P2}";
            // Only the peripheral slice gets a Label in addition to its Text.
            chartSeries.Styles[2].Label = "Hilos periféricos";
            chartSeries.Styles[2].Border.Color = Color.Black;
            chartSeries.Styles[2].Interior = new Syncfusion.Drawing.BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO));

            chartControl.Series.Add(chartSeries);
        }

        #endregion MÉTODOS GRAFICO DE TORTA

        #region MÉTODOS ÚTILES Y REUTILIZABLES

        /// <summary>
        /// Calcula el valor mínimo de los puntos del gráfico.
        /// </summary>
        /// <param name="grafo"></param>
        /// <param name="tipoGrafico"></param>
        /// <param name="tipoDato"></param>
        /// <returns></returns>
        public static double CalcularMinValor(Grafo grafo, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato)
        {
            // Defaults to 0. For time charts the minimum comes from the data only for
            // acceleration, while speed and pressure start at 0. LINQ Min throws
            // InvalidOperationException when the graph has no non-null points.
            double minValue = 0;

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                    if (tipoDato == enTipoDato.ACELERACION)
                        minValue = grafo.Puntos.Where(f => f != null).Select(s => s.Aceleracion).Min();
                    break;

                // Phase charts delegate to CalcularValorMinimoFasesApiladas, which groups the
                // phases by number.
                case enTipoBaseGrafico.FASES:
                    minValue = CalcularValorMinimoFasesApiladas(tipoDato, grafo);
                    break;
            }

            return minValue;
        }

        /// <summary>
        /// Calcula el valor máximo de los puntos del gráfico.
        /// </summary>
        /// <param name="grafo"></param>
        /// <param name="tipoGrafico"></param>
        /// <param name="tipoDato"></param>
        /// <returns></returns>
        public static double CalcularMaxValor(Grafo grafo, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato)
        {
            // For time charts, speed and acceleration take their maximum from the graph's summary
            // in Informacion. Pressure uses a fixed 1024, and any other data type gives 0.
            double maxValue = 0;

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:

                    switch (tipoDato)
                    {
                        case enTipoDato.PRESION:
                            maxValue = 1024;
                            break;

                        case enTipoDato.VELOCIDAD:
                            maxValue = grafo.Informacion.velocidadMaxima;
                            break;

                        case enTipoDato.ACELERACION:
                            maxValue = grafo.Informacion.aceleracionMaxima;
                            break;
                    }
                    break;

                case enTipoBaseGrafico.FASES:
                    maxValue = CalcularValorMaximoFasesApiladas(tipoDato, grafo);
                    break;
            }

            return maxValue;
        }

        /// <summary>
        /// Calcula el tiempo máximo total de los puntos del gráfico.
        /// </summary>
        /// <param name="grafo"></param>
        /// <returns></returns>
        public static double CalcularMaxTiempo(Grafo grafo)
        {
            // The total duration is read from the summary, not from the last point. This is why
            // the time builders pad from the last point up to this value.
            return grafo.Informacion.duracionTotal;
        }

        /// <summary>
        ///Calcula el máximo de fases en funciòn al grafo
        /// </summary>
        /// <param name="grafo"></param>
        /// <param name="verFasesFisicas"></param>
        /// <param name="verFasesAereas"></param>
        /// <returns></returns>
        public static long CalcularMaxFases(Grafo grafo, bool verFasesFisicas, bool verFasesAereas)
        {
            // With exactly one flag on, that type's count is returned. With both on, or both off,
            // the code falls through to the larger of the two counts. For 10 physical and 7 aerial
            // phases: physical only gives 10, aerial only gives 7, and both or neither give 10.
            if (!verFasesFisicas || !verFasesAereas)
                if (verFasesFisicas) return grafo.Informacion.cantidadTotalFasesFisicas;
                else if (verFasesAereas) return grafo.Informacion.cantidadTotalFasesAereas;

            return Math.Max(grafo.Informacion.cantidadTotalFasesFisicas, grafo.Informacion.cantidadTotalFasesAereas);
        }

        /// <summary>
        /// Retorna cadena mostrar valor segùn su Tipo de dato.
        /// </summary>
        /// <param name="tipoDato"></param>
        /// <returns></returns>
        public static string ObtenerFormatoPorTipoDato(enTipoDato tipoDato)
        {
            // Format strings for a series' value text: pressure and NIV show whole numbers with
            // group separators, and every other type shows two decimals.
            string formatoAMostrar = string.Empty;

            switch (tipoDato)
            {
                case enTipoDato.PRESION:
                case enTipoDato.NIV:
                    formatoAMostrar = "{0:N0}";
                    break;

                default:
                    formatoAMostrar = "{0:F2}";
                    break;
            }

            return formatoAMostrar;
        }

        /// <summary>
        /// Retorna el valor con el formato listo para mostrar.
        /// </summary>
        /// <param name="tipoDato"></param>
        /// <param name="valorAcumulado"></param>
        /// <returns></returns>
        private static string ObtenerValorAMostrar(enTipoDato tipoDato, double valorAcumulado)
        {
            // Picks the Formato function for the data type, and any type without a case is
            // formatted as speed. Callers parse the result back into a number, so each formatter's
            // output must be numeric text.
            switch (tipoDato)
            {
                case enTipoDato.VELOCIDAD:
                    return Formato.velocidadParaMostrar(valorAcumulado);
                case enTipoDato.ACELERACION:
                    return Formato.aceleracionParaMostrar(valorAcumulado);
                case enTipoDato.NIV:
                    return Formato.nivParaMostrar(valorAcumulado);
                case enTipoDato.PRESION:
                    return Formato.presionParaMostrar(valorAcumulado);
                case enTipoDato.TIEMPO:
                    return Formato.tiempoParaMostrar(valorAcumulado);
                case enTipoDato.HILO:
                    return Formato.distanciaParaMostrar(valorAcumulado);
                default:
                    return Formato.velocidadParaMostrar(valorAcumulado);
            }
        }

        /// <summary>
        /// Retorna el valor del tipo de dato elegido de la fase indicada.
        /// </summary>
        /// <param name="fasePunto"></param>
        /// <param name="tipoDato"></param>
        /// <returns></returns>
        public static double ObtenerValorFase(Fase fasePunto, enTipoDato tipoDato)
        {
            // Reads the phase-level value for the data type. A null phase or an unmatched type
            // gives 0.
            double yValue = 0;

            if (fasePunto != null)
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        yValue = fasePunto.VelocidadPromedio;
                        break;
                    case enTipoDato.ACELERACION:
                        yValue = fasePunto.AceleracionPromedio;
                        break;
                    case enTipoDato.NIV:
                        yValue = fasePunto.NivTotal;
                        break;
                    case enTipoDato.PRESION:
                        yValue = fasePunto.Presion;
                        break;
                    case enTipoDato.TIEMPO:
                        yValue = fasePunto.DuracionTotal;
                        break;
                    case enTipoDato.HILO:
                        yValue = fasePunto.LongitudHiloTotal;
                        break;
                }

            return yValue;
        }

        /// <summary>
        /// Verifica si la fase es física, aérea o periférica para evaluar si se gráfica en su debido momento.
        /// </summary>
        /// <param name="fase"></param>
        /// <param name="fasesFisicas"></param>
        /// <param name="fasesAereas"></param>
        /// <returns></returns>
        private static bool VerificarTipoDeFase(Fase fase, bool fasesFisicas, bool fasesAereas)
        {
            // Peripheral phases are governed by the aerial flag, and any other trace type returns
            // false. && binds tighter than ||, so each clause pairs one trace type with its flag.
            return fase.Tipo == enTipoTrazo.FISICO && fasesFisicas || fase.Tipo == enTipoTrazo.AEREO && fasesAereas ||
                fase.Tipo == enTipoTrazo.PERIFERICO && fasesAereas;
        }

        /// <summary>
        /// Calcula el valor máximo a graficar entre las sumas de fases agrupadas.
        /// </summary>
        /// <param name="tipoDato"></param>
        /// <param name="grafo"></param>
        /// <returns></returns>
        public static double CalcularValorMaximoFasesApiladas(enTipoDato tipoDato, Grafo grafo)
        {
            // For each phase number, the physical and non-physical phases are reduced separately,
            // and the result is the largest of these values over all groups. A graph with no
            // phases gives 0.
            double max = 0;

            double yFase = 0;
            double yFaseAerea = 0;

            var fasesAgrupadas = grafo.Fases
                .Where(f => f != null)
                .GroupBy(g => g.Numero)
                .ToDictionary(k => k.Key, v => v.ToList());

            foreach (var numeroFase in fasesAgrupadas.Keys)
            {
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        // Speed and acceleration use the average of the matching phases. The Any
                        // check guards the Average call, which throws on an empty sequence, and a
                        // side with no phases counts as 0. Phase 1 with physical speeds 10 and 14
                        // and one aerial phase at 8 gives 12 and 8, so 12.
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Any() ? fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.VelocidadPromedio) : 0;
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Any() ? fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Average(s => s.VelocidadPromedio) : 0;
                        break;
                    case enTipoDato.ACELERACION:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Any() ? fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.AceleracionPromedio) : 0;
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Any() ? fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Average(s => s.AceleracionPromedio) : 0;
                        break;
                    case enTipoDato.NIV:
                        // NIV, pressure, thread length and time are summed per side, matching how
                        // those columns stack.
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        break;
                    case enTipoDato.PRESION:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.Presion);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.Presion);
                        break;
                    case enTipoDato.HILO:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        max = Math.Max(max, Math.Max(yFase, yFaseAerea));
                        break;
                    case enTipoDato.TIEMPO:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        break;
                }

                // Both sides of every group enter the running maximum, so a tall physical column
                // and a tall non-physical column count equally.
                max = Math.Max(max, Math.Max(yFase, yFaseAerea));
            }

            return max;
        }

        /// <summary>
        /// Calcula el valor mínimo a mostrar en el eje Y si las series están apiladas en el X.
        /// </summary>
        /// <param name="tipoDato"></param>
        /// <param name="grafo"></param>
        /// <returns></returns>
        public static double CalcularValorMinimoFasesApiladas(enTipoDato tipoDato, Grafo grafo)
        {
            // Starts from 999999, which is returned unchanged when the graph has no phases. Only
            // acceleration takes a real minimum; for any other type each group sets the result to
            // 0.
            double value = 999999;

            double yFase = 0;
            double yFaseAerea = 0;

            var fasesAgrupadas = grafo.Fases
                .Where(f => f != null)
                .GroupBy(g => g.Numero)
                .ToDictionary(k => k.Key, v => v.ToList());

            foreach (var numeroFase in fasesAgrupadas.Keys)
            {
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        // Unlike the maximum, speed and acceleration are summed here rather than
                        // averaged. A side with no phases sums to 0, so the acceleration minimum
                        // is at most 0 whenever some group lacks physical or non-physical phases.
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.VelocidadPromedio);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.VelocidadPromedio);
                        break;
                    case enTipoDato.ACELERACION:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.AceleracionPromedio);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.AceleracionPromedio);
                        break;
                    case enTipoDato.NIV:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        break;
                    case enTipoDato.PRESION:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.Presion);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.Presion);
                        break;
                    case enTipoDato.HILO:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        value = Math.Max(value, Math.Max(yFase, yFaseAerea));
                        break;
                    case enTipoDato.TIEMPO:
                        yFase = fasesAgrupadas[numeroFase].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        yFaseAerea = fasesAgrupadas[numeroFase].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        break;
                }

                // For example, acceleration sums of -3 and 2 in phase 1 and of 1 and 4 in phase 2
                // give min(-3, 1) = -3.
                if (tipoDato == enTipoDato.ACELERACION)
                    value = Math.Min(value, Math.Min(yFase, yFaseAerea));
                else value = 0;
            }

            return value;
        }

        /// <summary>
        /// Se determina si el valor numérico se trata de una fase física, aérea o periférica.
        /// </summary>
        /// <param name="xValue"></param>
        /// <returns></returns>
        public static enTipoTrazo DeterminarTipoFase(double xValue)
        {
            // Reads the trace type back from a phase chart X value through its fractional part:
            // 2.5 gives FISICO, 6.25 gives RELLENO, 3 gives AEREO, and any other fraction gives
            // PERIFERICO. 0.5 and 0.25 are exact in a double, so X values built from those offsets
            // compare equal. Peripheral parts are plotted at whole numbers in this class, so their
            // X maps to AEREO.
            double porcion = xValue - Math.Truncate(xValue);

            if (porcion == 0.5)
            {
                return enTipoTrazo.FISICO;
            }
            else if (porcion == 0.25)
            {
                return enTipoTrazo.RELLENO;
            }
            else if (porcion == 0)
            {
                return enTipoTrazo.AEREO;
            }
            else
            {
                return enTipoTrazo.PERIFERICO;
            }
        }

        /// <summary>
        /// Obtiene el valor para graficar sin importar si es por tiempo o fase.
        /// </summary>
        /// <param name="punto"></param>
        /// <param name="tipoDato"></param>
        /// <returns></returns>
        public static double ObtenerValorPunto(Punto punto, enTipoDato tipoDato)
        {
            // Like ObtenerValorParaTiempo, but it also covers TIEMPO and HILO from the point's own
            // fields. NIV has no case here and gives 0, as does a null point.
            double yValue = 0;

            if (punto != null)
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        yValue = punto.Velocidad;
                        break;
                    case enTipoDato.ACELERACION:
                        yValue = punto.Aceleracion;
                        break;
                    case enTipoDato.PRESION:
                        yValue = punto.Presion;
                        break;
                    case enTipoDato.TIEMPO:
                        yValue = punto.Tiempo;
                        break;
                    case enTipoDato.HILO:
                        yValue = punto.Hilo;
                        break;
                }

            return yValue;
        }

        #endregion MÉTODOS ÚTILES Y REUTILIZABLES
    }
}
