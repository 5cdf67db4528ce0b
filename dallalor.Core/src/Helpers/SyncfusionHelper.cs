/*
 * Builds Syncfusion chart series and axis ranges from a Grafo, or from a list of Caso objects. It
 * covers line series over time for velocity, acceleration and pressure, bar series per phase
 * number, pie series for thread length or duration, and evolution lines across cases. The public
 * Graficar methods take flags for which trace kinds (physical, aerial, peripheral) are shown. When
 * the caller gives no limits, they get them from the Calcular methods, then pass each value to
 * private builders that create and style a ChartSeries. Bar X positions carry the trace kind in
 * their fractional part, which DeterminarTipoFase reads back. Callers size the axes with
 * CalcularMaximosEjeX, CalcularMaximosEjeY or CalcularMaximosEjeYParaLista, using the same grafo,
 * tipoDato and flags they gave the Graficar methods, so bars and lines fit the computed range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;

namespace dallalor.Core.Helpers
{
    /// <summary>
    /// Holds only constants and two readonly decimals, so concurrent calls share no mutable data.
    /// Every Graficar method builds new ChartSeries objects and a new ChartSeriesCollection on each
    /// call; the single-graph bar builders bind that collection to the ChartModel the caller
    /// passes.
    /// </summary>
    public static class SyncfusionHelper
    {
        /// <summary>
        /// Number of bar slots the phase charts reserve. When no phase is counted, the empty layout
        /// draws this many zero-valued bars (at 0.25 to 7.25). In the two-graph builders, a first
        /// series with this many points or fewer is padded with zero bars up to position 8.
        /// </summary>
        public const long CANTIDAD_FASES_RELLENO = 8;
        /// <summary>
        /// Step between the filler points appended after a graph's last sample in the time charts,
        /// e.g. 4000, 4005, 4010. The pressure chart also subtracts it from the selection start, so
        /// a selection beginning on a pressed point also takes in points up to 5 time units before
        /// it.
        /// </summary>
        public const int CANTIDAD_MIN_TIEMPO = 5;
        /// <summary>
        /// Name and Tag given to the transparent filler series in the time charts. Code that walks
        /// the returned collection can compare a series' Name or Tag with this value to tell filler
        /// apart from data.
        /// </summary>
        public const string SERIE_RELLENO = "RELLENO";

        public const string FORMATO_BARRAS_SIN_DECIMAL = "0";
        public const string FORMATO_BARRAS_DEFAULT = "0.00";

        // Valor para colocar un pequeño separador entre las barras en el gráfico (valor de ancho relativo)
        public static readonly decimal VALOR_SEPARADOR_FASE_FISICA = 0.5m;
        /// <summary>
        /// Fraction added to the X position of filler bars (i + 0.25). Physical bars sit at numero
        /// minus VALOR_SEPARADOR_FASE_FISICA and aerial ones at the whole numero.
        /// DeterminarTipoFase reads a fractional part of exactly 0.25 as RELLENO and 0.5 as FISICO,
        /// so changing either separator also changes how clicked bars are classified.
        /// </summary>
        public static readonly decimal VALOR_SEPARADOR_FASE_RELLENO = 0.25m;

        //********** METODOS PARA GRAFICACION DE LINEAS **********//

        /// <summary>
        /// Método para graficar un gráfico de líneas
        /// </summary>
        public static ChartSeriesCollection GraficarPorTiempo(
            Grafo grafo,
            enTipoDato tipoDato,
            double? minValor = null,
            double? maxValor = null,
            double? maxTiempo = null,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true,
            Punto puntoSeleccionadoInicio = null,
            Punto puntoSeleccionadoFin = null)
        {
            // A missing maximum is taken from the graph itself. For the TIEMPO base,
            // CalcularMaxValor ignores the two visibility flags. For PRESION it returns the fixed
            // 1024, because obtenerMaxValorGrafo is left false here.
            if (!maxValor.HasValue)
                maxValor = CalcularMaxValor(grafo, enTipoBaseGrafico.TIEMPO, tipoDato, true, true);

            // For the TIEMPO base, only ACELERACION gives a non-zero minimum: the lowest
            // acceleration among the non-null points. Every other data type gets 0.
            if (!minValor.HasValue)
                minValor = CalcularMinValor(grafo, enTipoBaseGrafico.TIEMPO, tipoDato, true, true);

            // maxTiempo is the graph's Informacion.duracionTotal. The builders use it as the right
            // edge and append filler points up to it when the last sample ends earlier.
            if (!maxTiempo.HasValue)
                maxTiempo = CalcularMaxTiempo(grafo);

            // Only velocity, acceleration and pressure are drawn over time. Any other tipoDato
            // yields an empty collection bound to a fresh ChartModel, not null, so callers can
            // always enumerate the result.
            switch (tipoDato)
            {
                case enTipoDato.VELOCIDAD:
                    return GraficarLineaPorTiempo(grafo, maxValor.Value, minValor.Value, maxTiempo.Value, tipoDato, Colores.Para.GRAFICO_LINEA_VELOCIDAD, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                case enTipoDato.ACELERACION:
                    return GraficarLineaPorTiempo(grafo, maxValor.Value, minValor.Value, maxTiempo.Value, tipoDato, Colores.Para.GRAFICO_LINEA_ACELERACION, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                case enTipoDato.PRESION:
                    return GraficarPresionPorTiempo(grafo, maxValor.Value, minValor.Value, maxTiempo.Value, Colores.Para.GRAFICO_LINEA_PRESION, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                default:
                    return new ChartSeriesCollection(new ChartModel());
            }
        }

        /// <summary>
        /// Búsqueda del máximo en el grafo 2 para considerarlo en el rango del eje Y, 
        /// </summary>
        /// <param name="grafo1"></param>
        /// <param name="grafo2"></param>
        /// <returns></returns>
        public static ChartSeriesCollection GraficarPorTiempo(
            Grafo grafo1,
            Grafo grafo2,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true,
            Punto puntoSeleccionadoInicio = null,
            Punto puntoSeleccionadoFin = null)
        {
            // Both graphs' series end up in this single collection, graph 1's first and then graph
            // 2's, so the comparison chart draws graph 2 on top.
            ChartSeriesCollection serieSeleccionada = new ChartSeriesCollection(new ChartModel());
            // Both graphs share one scale. The minimum is the lower of the two minima, e.g.
            // acceleration minima -3 and -5 give -5, and the maximum is the higher of the two
            // maxima.
            double minValor = CalcularMinValor(grafo1, enTipoBaseGrafico.TIEMPO, tipoDato, true, true);
            minValor = Math.Min(minValor, CalcularMinValor(grafo2, enTipoBaseGrafico.TIEMPO, tipoDato, true, true));
            double maxValor = CalcularMaxValor(grafo1, enTipoBaseGrafico.TIEMPO, tipoDato, true, true);
            maxValor = Math.Max(maxValor, CalcularMaxValor(grafo2, enTipoBaseGrafico.TIEMPO, tipoDato, true, true));
            // Both graphs are padded to the longer duration. For durations 4000 and 6500, both
            // builders get 6500, and the shorter graph gets transparent filler from its last
            // sample out to 6500, so the two lines share the same X extent.
            double maxTiempo = CalcularMaxTiempo(grafo1);
            maxTiempo = Math.Max(maxTiempo, CalcularMaxTiempo(grafo2));

            // There is no default branch. A tipoDato other than these three returns the empty
            // serieSeleccionada created above.
            switch (tipoDato)
            {
                case enTipoDato.VELOCIDAD:
                    // The second graph uses the _COMPARADA color entry so the two velocity lines
                    // can be told apart while sharing the scale computed above.
                    ChartSeriesCollection seriesVelocidad1 = GraficarLineaPorTiempo(grafo1, maxValor, minValor, maxTiempo, tipoDato, Colores.Para.GRAFICO_LINEA_VELOCIDAD, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    ChartSeriesCollection seriesVelocidad2 = GraficarLineaPorTiempo(grafo2, maxValor, minValor, maxTiempo, tipoDato, Colores.Para.GRAFICO_LINEA_VELOCIDAD_COMPARADA, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    if (seriesVelocidad1 != null)
                    {
                        foreach (ChartSeries serie in seriesVelocidad1)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }
                    if (seriesVelocidad2 != null)
                    {
                        foreach (ChartSeries serie in seriesVelocidad2)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }

                    break;
                case enTipoDato.ACELERACION:
                    // Same merge as for velocity, with the acceleration color pair. Graph 1's
                    // series are added before graph 2's.
                    ChartSeriesCollection seriesAceleracion1 = GraficarLineaPorTiempo(grafo1, maxValor, minValor, maxTiempo, tipoDato, Colores.Para.GRAFICO_LINEA_ACELERACION, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    ChartSeriesCollection seriesAceleracion2 = GraficarLineaPorTiempo(grafo2, maxValor, minValor, maxTiempo, tipoDato, Colores.Para.GRAFICO_LINEA_ACELERACION_COMPARADA, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    if (seriesAceleracion1 != null)
                    {
                        foreach (ChartSeries serie in seriesAceleracion1)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }
                    if (seriesAceleracion2 != null)
                    {
                        foreach (ChartSeries serie in seriesAceleracion2)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }
                    break;
                case enTipoDato.PRESION:
                    // Pressure goes through the pressure builder, which draws a line plus a shaded
                    // area per graph. The merged result therefore holds both graphs' lines and
                    // areas, plus any filler series.
                    ChartSeriesCollection seriesPresion1 = GraficarPresionPorTiempo(grafo1, maxValor, minValor, maxTiempo, Colores.Para.GRAFICO_LINEA_PRESION, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    ChartSeriesCollection seriesPresion2 = GraficarPresionPorTiempo(grafo2, maxValor, minValor, maxTiempo, Colores.Para.GRAFICO_LINEA_PRESION_COMPARADA, fasesFisicas, fasesAereas, fasesPerifericas, puntoSeleccionadoInicio, puntoSeleccionadoFin);
                    if (seriesPresion1 != null)
                    {
                        foreach (ChartSeries serie in seriesPresion1)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }
                    if (seriesPresion2 != null)
                    {
                        foreach (ChartSeries serie in seriesPresion2)
                        {
                            serieSeleccionada.Add(serie);
                        }
                    }
                    break;
            }
            return serieSeleccionada;
        }

        /// <summary>
        /// Grafica un gráfico de tipo línea con los tiempos del grafo enviado como parámetro y el dato a graficar (devuelve la ChartSerie)
        /// </summary>
        private static ChartSeriesCollection GraficarLineaPorTiempo(Grafo grafo, double maxValor, double minValor, double maxTiempo, enTipoDato tipoDato, Colores.Para colorParaLinea, bool fasesFisicas = true, bool fasesAereas = true, bool fasesPerifericas = true, Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Walks consecutive point pairs starting at index 1, so the sample at index 0 never
            // gets a chart point of its own. It only supplies the trace kind and previous value
            // for index 1. Each plotted point's color comes from the kind of the point before it.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(new ChartModel());
            // chartSerie is the solid line being filled. chartSeriePeriferia holds one dashed
            // segment for a peripheral jump; it is closed and reset right after use. A fresh solid
            // series is then started, so the solid line breaks at every jump instead of drawing
            // straight across it.
            ChartSeries chartSerie = null;
            ChartSeries chartSeriePeriferia = null;

            // colorTrazo keeps the Colores.Para value because CrearSeriePeriferia needs the enum.
            // colorPunto is the resolved Color applied to each point's style.
            Colores.Para colorTrazo;
            System.Drawing.Color colorPunto;
            for (int i = 1; i < grafo.CantPuntos; i++)
            {
                // A missing bound leaves that side open, and both bounds are inclusive. With start
                // 1000 and end 2000, a point at 2000 is in range and one at 2005 is not. With both
                // bounds null, every point counts as selected.
                bool estaEnRangoSeleccionado = (puntoSeleccionadoInicio == null || (puntoSeleccionadoInicio != null && grafo.Puntos[i].Tiempo >= puntoSeleccionadoInicio.Tiempo)) && (puntoSeleccionadoFin == null || (puntoSeleccionadoFin != null && grafo.Puntos[i].Tiempo <= puntoSeleccionadoFin.Tiempo));
                if (estaEnRangoSeleccionado)
                {
                    // The segment's kind comes from the previous sample. Pressure above 0 means
                    // physical, VieneDePeriferia means peripheral, and anything else is aerial.
                    // The matching visibility flag then decides whether the point keeps its color.
                    if (grafo.Puntos[i - 1].Presion > 0)
                    {
                        estaEnRangoSeleccionado = fasesFisicas;
                    }
                    else if (grafo.Puntos[i - 1].VieneDePeriferia)
                    {
                        estaEnRangoSeleccionado = fasesPerifericas;
                    }
                    else
                    {
                        estaEnRangoSeleccionado = fasesAereas;
                    }
                }

                // Points outside the selection, or of a hidden kind, are not removed. They stay in
                // the series with the grey trace color, so the time axis and line shape do not
                // change when filters change.
                if (estaEnRangoSeleccionado)
                {
                    // The assignment inside the call sets colorTrazo and colorPunto together. Both
                    // must describe the same point, because the dashed series below is created
                    // from colorTrazo while its points use colorPunto.
                    colorPunto = Colores.ColorPara(colorTrazo = colorParaLinea);
                }
                else
                {
                    colorPunto = Colores.ColorPara(colorTrazo = Colores.Para.TRAZO_GRISADO);
                }

                // The series is created lazily with the line color as its default. Grey points
                // still show grey because each point gets its own style right after being added.
                if (chartSerie == null)
                {
                    chartSerie = CrearSeriePorTiempo(colorParaLinea);
                }

                // yAnterior is the previous sample's value. For i == 1, null is passed and
                // ObtenerValorParaTiempo returns 0 for it.
                double y = ObtenerValorParaTiempo(tipoDato, grafo.Puntos[i]);
                double yAnterior = ObtenerValorParaTiempo(tipoDato, i > 1 ? grafo.Puntos[i - 1] : null);

                // A peripheral sample with no pressure becomes its own dashed segment, from just
                // after the previous sample to this one. It is kept out of the solid series so the
                // jump is drawn differently.
                if (grafo.Puntos[i].VieneDePeriferia && grafo.Puntos[i].Presion == 0)
                {
                    if (chartSeriePeriferia == null)
                    {
                        chartSeriePeriferia = CrearSeriePeriferia(colorTrazo);
                    }

                    if (i < grafo.CantPuntos)
                    {
                        // The dashed series is added to the collection before the solid series
                        // that precedes it. The collection therefore alternates dashed and solid
                        // pieces rather than keeping them in time order.
                        chartSeriesCollection.Add(chartSeriePeriferia);

                        // The dashed segment starts one time unit after the previous sample, at
                        // the previous value. For i == 1 there is no previous plotted point, so
                        // the segment holds only the current sample.
                        if (i > 1)
                            chartSeriePeriferia.Points.Add(grafo.Puntos[i - 1].Tiempo + 1, yAnterior);

                        chartSeriePeriferia.Points.Add(grafo.Puntos[i].Tiempo, y);
                        AplicarEstiloPuntoPeriferia(chartSeriePeriferia, chartSeriePeriferia.Points.Count - 1, colorPunto);

                        // The current solid series is closed and replaced. Example: pressed at
                        // 100, peripheral at 150, pressed at 200 gives solid up to 100, dashed
                        // from 101 to 150, and a new solid series that starts at 151.
                        chartSeriesCollection.Add(chartSerie);
                        chartSeriePeriferia = null;
                        chartSerie = CrearSeriePorTiempo(colorParaLinea);
                    }
                }
                else
                {
                    // After a peripheral sample, the new solid series first gets a point one time
                    // unit after it, at its value, so the solid line resumes where the dashed
                    // segment ended.
                    if (grafo.Puntos[i - 1].VieneDePeriferia)
                    {
                        chartSerie.Points.Add(grafo.Puntos[i - 1].Tiempo + 1, yAnterior);
                        AplicarEstiloPuntoSerie(chartSerie, chartSerie.Points.Count - 1, colorPunto);
                    }

                    chartSerie.Points.Add(grafo.Puntos[i].Tiempo, y);
                    AplicarEstiloPuntoSerie(chartSerie, chartSerie.Points.Count - 1, colorPunto);
                }
            }
            // Adds the solid series still open after the loop. With fewer than two points the loop
            // never runs and this series is still null, so nothing is added here.
            if (chartSerie != null)
                chartSeriesCollection.Add(chartSerie);

            // The latest sample is found by Tiempo, skipping null entries, not by taking the last
            // index. Its value is what the filler repeats.
            Punto ultimoDelSelected = grafo.Puntos?.Where(f => f != null).OrderByDescending(o => o.Tiempo).FirstOrDefault();

            // Filler is added only when this graph ends before the shared maxTiempo. Steps of
            // CANTIDAD_MIN_TIEMPO run from the last time through maxTiempo inclusive: last 4000
            // and maxTiempo 4012 give points at 4000, 4005 and 4010.
            if (ultimoDelSelected != null && ultimoDelSelected.Tiempo < maxTiempo)
            {
                double yUltimo = ObtenerValorParaTiempo(tipoDato, ultimoDelSelected);
                ChartSeries serieRelleno = CrearSerieRellenoPorTiempo();
                // The Tag repeats the SERIE_RELLENO name that CrearSerieRellenoPorTiempo already
                // gave, so code can recognise the series through either property.
                serieRelleno.Tag = SERIE_RELLENO;
                for (long xPuntoRelleno = ultimoDelSelected.Tiempo; xPuntoRelleno <= maxTiempo; xPuntoRelleno += CANTIDAD_MIN_TIEMPO)
                {
                    if (chartSerie == null)
                    {
                        chartSerie = CrearSeriePorTiempo(colorParaLinea);
                    }

                    // Each filler point repeats the last sample's value and is styled fully
                    // transparent. It stretches the X range without drawing anything visible.
                    chartSerie.Points.Add(xPuntoRelleno, yUltimo);
                    AplicarEstiloPuntoSerieRelleno(chartSerie, chartSerie.Points.Count - 1);
                }
                chartSeriesCollection.Add(serieRelleno);
            }

            return chartSeriesCollection;
        }

        /// <summary>
        /// Grafica una serie de tiempo para la presion
        /// </summary>
        private static ChartSeriesCollection GraficarPresionPorTiempo(Grafo grafo, double maxValor, double minValor, double maxTiempo, Colores.Para colorParaLinea, bool fasesFisicas = true, bool fasesAereas = true, bool fasesPerifericas = true, Punto puntoSeleccionadoInicio = null, Punto puntoSeleccionadoFin = null)
        {
            // Unlike the velocity and acceleration builder, this loop runs i from 1 to CantPuntos
            // inclusive and plots Puntos[i - 1]. Every sample, including index 0, gets a point,
            // and Puntos[i] is read only as a lookahead for interior samples.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(new ChartModel());
            ChartSeries chartSerie = null;
            // chartSerieRelleno is an Area series that receives exactly the same (time, pressure)
            // pairs as the line. It shades the region under the pressure curve in a fixed light
            // color.
            ChartSeries chartSerieRelleno = null;

            bool seleccionado;
            for (int i = 1; i <= grafo.CantPuntos; i++)
            {
                double presion = ObtenerValorParaTiempo(enTipoDato.PRESION, grafo.Puntos[i - 1]);
                seleccionado = true;
                // The selection applies only when both ends are given. With one bound missing,
                // every point starts as selected, unlike the line builder, which accepts a single
                // bound.
                if (puntoSeleccionadoInicio != null && puntoSeleccionadoFin != null)
                {
                    // A selection that starts on an aerial sample (no pressure, not peripheral) is
                    // exclusive at both ends. Otherwise the start moves back CANTIDAD_MIN_TIEMPO
                    // and both ends are inclusive: start 1000 (pressed) and end 2000 select
                    // samples from 995 through 2000.
                    if (((ObtenerValorParaTiempo(enTipoDato.PRESION, puntoSeleccionadoInicio) == 0) && (!puntoSeleccionadoInicio.VieneDePeriferia)))
                    {
                        seleccionado = grafo.Puntos[i - 1].Tiempo > puntoSeleccionadoInicio.Tiempo && grafo.Puntos[i - 1].Tiempo < puntoSeleccionadoFin.Tiempo;
                    }
                    else
                    {
                        seleccionado = (grafo.Puntos[i - 1].Tiempo >= (puntoSeleccionadoInicio.Tiempo - CANTIDAD_MIN_TIEMPO)) && grafo.Puntos[i - 1].Tiempo <= puntoSeleccionadoFin.Tiempo;
                    }
                }

                if (seleccionado)
                {
                    // Interior samples are classified from the plotted sample and the next one.
                    // Both pressed, or pressure changing between them, counts as physical.
                    // Otherwise a peripheral next sample means peripheral, and anything else is
                    // aerial. The first and last samples use only their own values, which also
                    // keeps Puntos[i] from running past the array on the final pass.
                    if (i > 1 && i < grafo.CantPuntos)
                    {
                        if (grafo.Puntos[i].Presion > 0 && grafo.Puntos[i - 1].Presion > 0)
                        {
                            seleccionado = fasesFisicas;
                        }
                        else if ((grafo.Puntos[i].Presion > 0 && grafo.Puntos[i - 1].Presion == 0) || (grafo.Puntos[i].Presion == 0 && grafo.Puntos[i - 1].Presion > 0))
                        {
                            seleccionado = fasesFisicas;
                        }
                        else if (grafo.Puntos[i].VieneDePeriferia)
                        {
                            seleccionado = fasesPerifericas;
                        }
                        else
                        {
                            seleccionado = fasesAereas;
                        }
                    }
                    else
                    {
                        if (grafo.Puntos[i - 1].Presion > 0)
                        {
                            seleccionado = fasesFisicas;
                        }
                        else if (grafo.Puntos[i - 1].VieneDePeriferia)
                        {
                            seleccionado = fasesPerifericas;
                        }
                        else
                        {
                            seleccionado = fasesAereas;
                        }
                    }
                }

                if (chartSerie == null)
                {
                    chartSerie = CrearSeriePorTiempo(colorParaLinea);
                }

                // Every sample is added whether selected or not. Selection and visibility only
                // change the point's color, so filters never shift the curve.
                chartSerie.Points.Add(grafo.Puntos[i - 1].Tiempo, presion);

                if (chartSerieRelleno == null)
                {
                    chartSerieRelleno = CrearSeriePresionRellenoPorTiempo(colorParaLinea);
                }

                // The area receives the same X and Y as the line, so the shading follows the
                // pressure curve exactly. Per-point styling below is applied to the line only, and
                // the area keeps its series-wide fill.
                chartSerieRelleno.Points.Add(grafo.Puntos[i - 1].Tiempo, presion);

                System.Drawing.Color color;
                if (seleccionado)
                {
                    color = Colores.ColorPara(colorParaLinea);
                }
                else
                {
                    color = Colores.ColorPara(Colores.Para.TRAZO_GRISADO);
                }

                // The style goes on the point just added, found as Points.Count - 1. This call
                // must stay right after the Points.Add above so the index points at the right
                // sample.
                AplicarEstiloPuntoSerie(chartSerie, chartSerie.Points.Count - 1, color);
            }
            // Line then area are added, so each graph in a comparison contributes this pair in
            // that order. Both are non-null here whenever CantPuntos is at least 1.
            chartSeriesCollection.Add(chartSerie);
            chartSeriesCollection.Add(chartSerieRelleno);

            // Same padding rule as in the line builder: the latest non-null sample by Tiempo is
            // compared with the shared maxTiempo.
            Punto ultimoDelSelected = grafo.Puntos?.Where(f => f != null).OrderByDescending(o => o.Tiempo).FirstOrDefault();

            if (ultimoDelSelected != null && ultimoDelSelected.Tiempo < maxTiempo)
            {
                ChartSeries serieRelleno = CrearSerieRellenoPorTiempo();
                serieRelleno.Tag = SERIE_RELLENO;
                for (long xPuntoRelleno = ultimoDelSelected.Tiempo; xPuntoRelleno <= maxTiempo; xPuntoRelleno += CANTIDAD_MIN_TIEMPO)
                {
                    if (chartSerie == null)
                    {
                        chartSerie = CrearSeriePorTiempo(colorParaLinea);
                    }

                    // Pressure filler is always 0, not the last value, so the padded stretch reads
                    // as no pressure. The points are transparent, like the line chart's filler.
                    chartSerie.Points.Add(xPuntoRelleno, 0);
                    AplicarEstiloPuntoSerieRelleno(chartSerie, chartSerie.Points.Count - 1);
                }
                chartSeriesCollection.Add(serieRelleno);
            }

            return chartSeriesCollection;
        }

        /// <summary>
        /// Devuelve el valor que corresponde según el tipo de dato enviado como parámetro
        /// </summary>
        private static double ObtenerValorParaTiempo(enTipoDato tipoDato, Punto punto)
        {
            // A null point yields 0. The line builder relies on this by passing null as the
            // previous sample when i == 1.
            if (punto != null)
            {
                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD: return punto.Velocidad;
                    case enTipoDato.ACELERACION: return punto.Aceleracion;
                    // NIV and NIP are flags on the point, mapped to 1 or 0 so they can be plotted
                    // as a step. Types not listed, such as HILO or TIEMPO, give 0.
                    case enTipoDato.NIV: return punto.EsNiv ? 1 : 0;
                    case enTipoDato.NIP: return punto.EsNip ? 1 : 0;
                    case enTipoDato.PRESION: return punto.Presion;
                    default: return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Crea una serie para valores de tipo Tiempo, unificando su creación
        /// </summary>
        private static ChartSeries CrearSeriePorTiempo(Colores.Para colorParaLinea)
        {
            // Solid line, 2 wide, with an empty name so it adds no legend text. The interior color
            // is only the default; each point's style sets its real color.
            ChartSeries chartSerie = new ChartSeries(string.Empty, ChartSeriesType.Line);
            chartSerie.Style.Border.Width = 2;
            chartSerie.Style.Interior = new BrushInfo(Colores.ColorPara(colorParaLinea));
            return chartSerie;
        }

        /// <summary>
        /// Crea una serie para valores de tipo Tiempo, unificando su creación
        /// </summary>
        private static ChartSeries CrearSeriePresionRellenoPorTiempo(Colores.Para colorParaLinea)
        {
            // Fill-only area with no visible border, colored from a fixed HTML color string. The
            // colorParaLinea argument is not used for the fill, so every graph's pressure area
            // gets the same shade.
            ChartSeries chartSerie = new ChartSeries(string.Empty, ChartSeriesType.Area);
            chartSerie.Style.Border.Width = 0;
            chartSerie.Style.Border.Color = System.Drawing.Color.Transparent;
            chartSerie.Style.Interior = new BrushInfo(System.Drawing.ColorTranslator.FromHtml("#e8e6e8"));
            return chartSerie;
        }

        private static ChartSeries CrearSerieRellenoPorTiempo()
        {
            // Named SERIE_RELLENO, with a zero-width border and transparent interior and text, so
            // nothing from this series shows on the chart.
            ChartSeries chartSerie = new ChartSeries(SERIE_RELLENO, ChartSeriesType.Line);
            chartSerie.Style.Border.Width = 0;
            chartSerie.Style.Interior = new BrushInfo(System.Drawing.Color.Transparent);
            chartSerie.Style.TextColor = System.Drawing.Color.Transparent;
            return chartSerie;
        }

        private static ChartSeries CrearSeriePeriferia(Colores.Para color)
        {
            // Dashed line, 2 wide, for a single peripheral jump. Its points also get dashed
            // per-point styles from AplicarEstiloPuntoPeriferia.
            ChartSeries chartSerie = new ChartSeries(string.Empty, ChartSeriesType.Line);
            chartSerie.Style.Interior = new BrushInfo(Colores.ColorPara(color));
            chartSerie.Style.Border.Width = 2;
            chartSerie.Style.Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            return chartSerie;
        }

        /// <summary>
        /// Aplica el estilo definido según el color dado
        /// </summary>
        private static ChartSeries AplicarEstiloPuntoSerie(ChartSeries serie, int index, System.Drawing.Color colorParaLinea)
        {
            // Sets the border and interior of one point through Styles[index]. Callers pass
            // Points.Count - 1 right after adding, so the style lands on the newest point. The
            // series is returned only for chaining; callers ignore it.
            serie.Styles[index].Border.Width = 2;
            serie.Styles[index].Border.Color = colorParaLinea;
            serie.Styles[index].Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            serie.Styles[index].Interior = new BrushInfo(colorParaLinea);
            return serie;
        }

        private static ChartSeries AplicarEstiloPuntoPeriferia(ChartSeries seriePeriferia, int index, System.Drawing.Color colorParaLinea)
        {
            // Same as AplicarEstiloPuntoSerie but with a dashed border, so a peripheral segment
            // keeps its dashes even where the point color overrides the series style.
            seriePeriferia.Styles[index].Border.Width = 2;
            seriePeriferia.Styles[index].Border.Color = colorParaLinea;
            seriePeriferia.Styles[index].Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            seriePeriferia.Styles[index].Interior = new BrushInfo(colorParaLinea);
            return seriePeriferia;
        }

        private static ChartSeries AplicarEstiloPuntoSerieRelleno(ChartSeries serie, int index)
        {
            // Hides one point completely: zero width, transparent border and interior. The filler
            // loops use it so the padded points extend the axis without drawing anything.
            serie.Styles[index].Border.Width = 0;
            serie.Styles[index].Border.Color = System.Drawing.Color.Transparent;
            serie.Styles[index].Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            serie.Styles[index].Interior = new BrushInfo(System.Drawing.Color.Transparent);
            return serie;
        }

        //********** FIN METODOS PARA GRAFICACION DE LINEAS **********//

        //********** METODOS PARA GRAFICACION DE BARRAS **********//

        public static ChartSeriesCollection GraficarPorFase(
            ChartModel chartModel,
            Grafo grafo1,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true,
            long? totalFases = null)
        {
            // FASES draws two horizontal bars holding counts of distinct phase numbers. Every
            // other tipoDato draws one stacked bar per phase number. totalFases, when given,
            // replaces the count these builders would otherwise compute.
            if (tipoDato == enTipoDato.FASES)
            {
                return GraficarPorFaseHorizontal(chartModel, grafo1, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas, totalFases);
            }
            else
            {
                return GraficarPorFaseVertical(chartModel, grafo1, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas, totalFases);
            }
        }

        public static ChartSeriesCollection GraficarPorFase(
            Grafo grafo1,
            Grafo grafo2,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true)
        {
            // Comparison entry point. There is no ChartModel parameter, so each two-graph builder
            // binds its result to a new ChartModel of its own.
            if (tipoDato == enTipoDato.FASES)
            {
                return GraficarPorFaseHorizontal(grafo1, grafo2, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas);
            }
            else
            {
                return GraficarPorFaseVertical(grafo1, grafo2, tipoDato, fasesFisicas, fasesAereas, fasesPerifericas);
            }
        }

        private static ChartSeriesCollection GraficarPorFaseVertical(
            ChartModel chartModel,
            Grafo grafo1,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true,
            long? totalFases = null)
        {
            // The collection is bound to the caller's ChartModel, unlike the comparison builders,
            // which create their own.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(chartModel);

            double valorAcumulado = 0;
            // ancho is passed on every point and stored as an extra Y value by CrearPunto.
            double? ancho = 15;
            int cantidadFasesGraficadas = 0;
            long maxFases = 0;

            // A caller-supplied totalFases is used as is. Only its zero or non-zero value matters
            // below, where it chooses between the empty layout and the real bars.
            if (totalFases.HasValue)
            {
                maxFases = totalFases.Value;
            }
            else
            {
                maxFases = CalcularMaxFases(grafo1, fasesFisicas, fasesAereas, tipoDato);
            }

            // Empty layout: with no counted phases, one physical series gets 8 zero bars at X =
            // 0.25, 1.25 up to 7.25. Math.Max with CANTIDAD_FASES_RELLENO makes the count 8 here.
            if (maxFases == 0)
            {
                long minimoFaseAgregar = Math.Max(maxFases, CANTIDAD_FASES_RELLENO);
                ChartSeries serieFasesFisicas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);
                for (int i = 0; i < minimoFaseAgregar; i++)
                {
                    AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFasesFisicas, ancho);
                }
                chartSeriesCollection.Add(serieFasesFisicas);
                return chartSeriesCollection;
            }
            else
            {
                // A series exists only for a kind that is shown. AgregarPuntoEnSerie ignores a
                // null series, so values of hidden kinds are dropped without further checks.
                ChartSeries seriesFasesFisicas = null;
                if (fasesFisicas)
                {
                    seriesFasesFisicas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);
                }
                ChartSeries seriesFasesAereas = null;
                if (fasesAereas)
                {
                    seriesFasesAereas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), fasesAereas, true, "Aereos", enTipoTrazo.AEREO);
                }
                // Collects one series per aerial or peripheral phase for phase numbers that mix
                // both kinds. It stays null when aerial traces are hidden.
                List<ChartSeries> seriesFasesAereasPeriferico = null;
                if (fasesAereas)
                {
                    seriesFasesAereasPeriferico = new List<ChartSeries>();
                }
                // Null phases are skipped, then phases are grouped by Numero. Each key is one bar
                // position, and every phase with that number stacks at it.
                var fasesAgrupadasPorNumero = grafo1.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
                foreach (long numero in fasesAgrupadasPorNumero.Keys)
                {
                    // The phase number becomes a decimal so the 0.5 and 0.25 offsets add exactly
                    // and DeterminarTipoFase can later match the fractional part.
                    decimal numeroFase = Convert.ToDecimal(numero);
                    List<Fase> fases = fasesAgrupadasPorNumero[numero];

                    if (fases != null && fases.Count > 0)
                    {
                        if (fases.Any(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            // Each visible physical phase of this number adds a point at numero -
                            // 0.5. For phase 3 that is X = 2.5, so several physical phases with
                            // one number stack in the same column.
                            foreach (Fase faseFisica in fases.Where(f => f.Tipo == enTipoTrazo.FISICO))
                            {
                                if (VerificarTipoDeFase(faseFisica, fasesFisicas, fasesAereas))
                                {
                                    // valorAcumulado holds only this phase's value, taken from the
                                    // field that matches tipoDato.
                                    valorAcumulado = ObtenerValorFase(faseFisica, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase - VALOR_SEPARADOR_FASE_FISICA, tipoDato, valorAcumulado, seriesFasesFisicas, ancho);
                                }
                            }
                        }

                        if (fases.Any(f => f.Tipo != enTipoTrazo.FISICO))
                        {
                            // fasesNoFisicasNumero is a lazy query, so each later Count(), Sum()
                            // or Average() runs it over the group again.
                            IEnumerable<Fase> fasesNoFisicasNumero = fases.Where(f => f.Tipo != enTipoTrazo.FISICO);
                            // True when every non-physical phase in the group is AEREO. A single
                            // PERIFERICO phase makes it false and sends the group to the mixed
                            // handling.
                            bool todosSonAereos = fasesNoFisicasNumero.All(x => x.Tipo != enTipoTrazo.FISICO && x.Tipo == enTipoTrazo.AEREO);

                            // se agregó para que solo una fase sea la que calcule cuando sea aereo para todos
                            if (todosSonAereos)
                            {
                                // Pure-aerial groups add each phase at the whole numero in the
                                // shared aerial series. The continue then skips the mixed handling
                                // for this number.
                                foreach (Fase fase in fasesNoFisicasNumero)
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas, ancho);
                                }
                                continue;
                            }

                            int contadorFase = 0;
                            double valorPromedio = 0;
                            // For velocity and acceleration each phase is rescaled so the stacked
                            // pieces add up to the group average. With values 2 and 6, the total
                            // is 8 and the average 4, so 2 becomes 25% of 4 = 1 and 6 becomes 75%
                            // of 4 = 3, which sum to 4. For other types the pieces keep their own
                            // values and stack to the total.
                            double valorTotal = fasesNoFisicasNumero.Sum(s => ObtenerValorFase(s, tipoDato));
                            double promedioPorc;
                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                valorPromedio = fasesNoFisicasNumero.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                valorPromedio = valorTotal;
                            }
                            foreach (Fase fase in fasesNoFisicasNumero)
                            {
                                contadorFase++;
                                // ultima marks the last phase of the group. Only that phase's
                                // series shows its value text (showValue), so a stacked group
                                // prints one label.
                                bool ultima = contadorFase == fasesNoFisicasNumero.Count();
                                // For non-physical phases VerificarTipoDeFase depends only on
                                // fasesAereas, so aerial and peripheral phases appear or vanish
                                // together.
                                if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                    {
                                        promedioPorc = valorAcumulado / valorTotal * 100;
                                        valorAcumulado = valorPromedio * promedioPorc / 100;
                                    }

                                    switch (fase.Tipo)
                                    {
                                        case enTipoTrazo.AEREO:
                                            if (todosSonAereos)
                                            {
                                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas, ancho);
                                            }
                                            else
                                            {
                                                // Each aerial phase of a mixed group gets its own
                                                // StackingBar100 series named numero plus '*', e.g.
                                                // "3*" for phase 3. That way the aerial and
                                                // peripheral pieces of one number keep separate
                                                // colors in the stack.
                                                ChartSeries serieFaseAereaPerisferico = CrearSerieParaFase(tipoDato,
                                                    ChartSeriesType.StackingBar100,
                                                    Colores.BarraFase(enTipoTrazo.AEREO, tipoDato),
                                                    ultima,
                                                    true,
                                                    string.Concat(numeroFase, '*'));

                                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFaseAereaPerisferico, ancho);
                                                // The list is non-null here: reaching this point
                                                // needs fasesAereas true, and the list was created
                                                // under the same flag.
                                                seriesFasesAereasPeriferico.Add(serieFaseAereaPerisferico);
                                            }
                                            break;

                                        case enTipoTrazo.PERIFERICO:
                                            // Peripheral pieces use the peripheral bar color and
                                            // the same "numero*" naming as the aerial pieces of
                                            // their group. DeterminarTipoFase reads both as AEREO
                                            // because they sit at the whole numero.
                                            ChartSeries seriePeriferico = CrearSerieParaFase(tipoDato,
                                                ChartSeriesType.StackingBar100, 
                                                Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato),
                                                ultima,
                                                true,
                                                string.Concat(numeroFase, '*'));

                                            AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriePeriferico, ancho);
                                            seriesFasesAereasPeriferico.Add(seriePeriferico);
                                            break;
                                    }
                                }

                                // After the group's last phase, the most recently added series
                                // gets the group value as its Tag: the average for velocity and
                                // acceleration, the total otherwise. The value is formatted and
                                // parsed back, so the Tag matches the displayed text.
                                if (ultima && seriesFasesAereasPeriferico?.Where(x => x.Name == string.Concat(numeroFase, '*'))?.Count() > 0)
                                {
                                    seriesFasesAereasPeriferico[seriesFasesAereasPeriferico.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, valorPromedio));
                                }
                            }
                        }
                    }
                }

                // Series are added only when they hold points, in a fixed order: physical, shared
                // aerial, then each mixed piece. Later series draw over earlier ones.
                if (seriesFasesFisicas != null && seriesFasesFisicas.Points != null && seriesFasesFisicas.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesFisicas);
                    cantidadFasesGraficadas = seriesFasesFisicas.Points.Count;
                }

                if (seriesFasesAereas != null && seriesFasesAereas.Points != null && seriesFasesAereas.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesAereas);
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereas.Points.Count, cantidadFasesGraficadas);
                }

                if (seriesFasesAereasPeriferico != null && seriesFasesAereasPeriferico.Count > 0)
                {
                    foreach (ChartSeries chartSerie in seriesFasesAereasPeriferico)
                    {
                        if (chartSerie != null && chartSerie.Points != null && chartSerie.Points.Count > 0)
                        {
                            chartSeriesCollection.Add(chartSerie);
                        }
                    }
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereasPeriferico.GroupBy(g => g.Name).Count(), cantidadFasesGraficadas);
                }

                return chartSeriesCollection;
            }
        }

        private static ChartSeriesCollection GraficarPorFaseVertical(
            Grafo grafo1,
            Grafo grafo2,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true)
        {
            // Comparison bars use a new ChartModel and Column series. Each graph's values go into
            // its own "1" or "2" series side by side rather than stacked.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(new ChartModel());

            // With this fixed to true, ancho is 15, the per-phase lists stay null, and a mixed
            // aerial/peripheral group is drawn as one bar at its average (velocity, acceleration)
            // or total.
            bool separarPeriferico = true;

            double valorAcumulado = 0;
            double? ancho = separarPeriferico ? 15 : 7.5;
            int cantidadFasesGraficadas = 0;
            // The count is the larger of the two graphs' counts, so the empty layout is used only
            // when neither graph has a phase of the shown kinds.
            long maxFases = CalcularMaxFases(grafo1, fasesFisicas, fasesAereas, tipoDato);
            maxFases = Math.Max(maxFases, CalcularMaxFases(grafo2, fasesFisicas, fasesAereas, tipoDato));


            // Same 8-bar zero layout as the single-graph builder, in a single physical series,
            // even though a comparison is requested.
            if (maxFases == 0)
            {
                long minimoFaseAgregar = Math.Max(maxFases, CANTIDAD_FASES_RELLENO);
                ChartSeries serieFasesFisicas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);
                for (int i = 0; i < minimoFaseAgregar; i++)
                {
                    AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFasesFisicas, ancho);
                }
                chartSeriesCollection.Add(serieFasesFisicas);
                return chartSeriesCollection;
            }
            else
            {
                ChartSeries seriesFasesFisicas1 = null;
                ChartSeries seriesFasesFisicas2 = null;
                if (fasesFisicas)
                {
                    seriesFasesFisicas1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos1", enTipoTrazo.FISICO);
                    // The second graph's series take their color from BarraFase with the
                    // comparison flag set, so the two graphs' bars differ in color.
                    seriesFasesFisicas2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato, true), fasesFisicas, true, "Fisicos2", enTipoTrazo.FISICO);
                }
                ChartSeries seriesFasesAereas1 = null;
                ChartSeries seriesFasesAereas2 = null;
                if (fasesAereas)
                {
                    seriesFasesAereas1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), fasesAereas, true, "Aereos1", enTipoTrazo.AEREO);
                    seriesFasesAereas2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato, true), fasesAereas, true, "Aereos2", enTipoTrazo.AEREO);
                }
                List<ChartSeries> seriesFasesAereasPeriferico = null;
                List<ChartSeries> seriesFasesPerifericoAerea = null;
                if (fasesAereas && !separarPeriferico)
                {
                    seriesFasesAereasPeriferico = new List<ChartSeries>();
                    seriesFasesPerifericoAerea = new List<ChartSeries>();
                }

                var fasesAgrupadasPorNumero1 = grafo1.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
                var fasesAgrupadasPorNumero2 = grafo2.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
                // The loop walks the phase numbers of whichever graph has more distinct numbers;
                // with equal counts graph 2's are used. A number found only in the other graph is
                // not drawn: with graph 1 {1,2,3} and graph 2 {1,2,4,5}, graph 1's phase 3 is left
                // out.
                foreach (long numero in fasesAgrupadasPorNumero1.Keys.Count > fasesAgrupadasPorNumero2.Keys.Count ? fasesAgrupadasPorNumero1.Keys : fasesAgrupadasPorNumero2.Keys)
                {
                    decimal numeroFase = Convert.ToDecimal(numero);
                    List<Fase> fases1 = null;
                    if (fasesAgrupadasPorNumero1.ContainsKey(numero))
                    {
                        fases1 = fasesAgrupadasPorNumero1[numero];
                    }
                    // Graph 1 is handled first for each number, then graph 2 below, so both
                    // graphs' points for a number sit next to each other.
                    if (fases1 != null && fases1.Count > 0)
                    {
                        if (fases1.Any(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesFisicas1 = fases1.Where(f => f.Tipo == enTipoTrazo.FISICO);
                            if (fasesFisicas1 != null && fasesFisicas1.Any())
                                foreach (Fase faseFisica in fasesFisicas1)
                                {
                                    if (VerificarTipoDeFase(faseFisica, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(faseFisica, tipoDato);
                                        // Physical bars of graph 1 sit at numero - 0.5, like in
                                        // the single-graph builder.
                                        AgregarPuntoEnSerie(numeroFase - VALOR_SEPARADOR_FASE_FISICA, tipoDato, valorAcumulado, seriesFasesFisicas1, ancho);
                                    }
                                }
                        }

                        if (fases1.Any(f => f.Tipo != enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesNoFisicasNumero1 = fases1.Where(f => f.Tipo != enTipoTrazo.FISICO);
                            bool todosSonAereos1 = fasesNoFisicasNumero1.All(x => x.Tipo != enTipoTrazo.FISICO && x.Tipo == enTipoTrazo.AEREO);

                            // se agregó para que solo una fase sea la que calcule cuando sea aereo para todos
                            if (todosSonAereos1)
                            {
                                // Pure-aerial groups of graph 1 add each phase at the whole
                                // numero. There is no continue here, unlike graph 2's part,
                                // because graph 2 must still be processed for this number.
                                foreach (Fase fase in fasesNoFisicasNumero1)
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas1, ancho);
                                }
                            }
                            else
                            {
                                int contadorFase = 0;
                                double valorPromedio = 0;
                                double valorTotal = fasesNoFisicasNumero1.Sum(s => ObtenerValorFase(s, tipoDato));
                                double promedioPorc;
                                if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                {
                                    valorPromedio = fasesNoFisicasNumero1.Average(s => ObtenerValorFase(s, tipoDato));
                                }
                                else
                                {
                                    valorPromedio = valorTotal;
                                }
                                // With separarPeriferico true this branch always runs: the mixed
                                // group of graph 1 becomes a single point at valorPromedio, the
                                // average of its phases' values for velocity and acceleration, the
                                // total otherwise.
                                if (separarPeriferico)
                                {
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorPromedio, seriesFasesAereas1, ancho);
                                }
                                else
                                {
                                    foreach (Fase fase in fasesNoFisicasNumero1)
                                    {
                                        contadorFase++;
                                        bool ultima = contadorFase == fasesNoFisicasNumero1.Count();
                                        if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                        {
                                            valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                            {
                                                promedioPorc = valorAcumulado / valorTotal * 100;
                                                valorAcumulado = valorPromedio * promedioPorc / 100;
                                            }

                                            switch (fase.Tipo)
                                            {
                                                case enTipoTrazo.AEREO:
                                                    if (todosSonAereos1)
                                                    {
                                                        AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas1, ancho);
                                                    }
                                                    else
                                                    {
                                                        ChartSeries serieFaseAereaPerisferico = CrearSerieParaFase(tipoDato,
                                                            ChartSeriesType.StackingBar100,
                                                            Colores.BarraFase(enTipoTrazo.AEREO, tipoDato),
                                                            ultima,
                                                            true,
                                                            string.Concat(numeroFase, '*'));

                                                        AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFaseAereaPerisferico, ancho);
                                                        seriesFasesAereasPeriferico.Add(serieFaseAereaPerisferico);
                                                    }
                                                    break;

                                                case enTipoTrazo.PERIFERICO:
                                                    ChartSeries serieFasePeriferico = CrearSerieParaFase(tipoDato,
                                                        ChartSeriesType.StackingBar100,
                                                        Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato),
                                                        ultima,
                                                        true,
                                                        string.Concat(numeroFase, '*'));

                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFasePeriferico, ancho);
                                                    seriesFasesAereasPeriferico.Add(serieFasePeriferico);
                                                    break;
                                            }
                                        }

                                        if (ultima && seriesFasesAereasPeriferico?.Where(x => x.Name == string.Concat(numeroFase, '*'))?.Count() > 0)
                                        {
                                            seriesFasesAereasPeriferico[seriesFasesAereasPeriferico.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, valorPromedio));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Graph 2's phases for the same number, or null when graph 2 has none, in
                    // which case nothing is drawn for it.
                    List<Fase> fases2 = null;
                    if (fasesAgrupadasPorNumero2.ContainsKey(numero))
                    {
                        fases2 = fasesAgrupadasPorNumero2[numero];
                    }
                    if (fases2 != null && fases2.Count > 0)
                    {
                        if (fases2.Any(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesFisicas2 = fases2.Where(f => f.Tipo == enTipoTrazo.FISICO);
                            if (fasesFisicas2 != null && fasesFisicas2.Any())
                                foreach (Fase faseFisica in fasesFisicas2)
                                {
                                    if (VerificarTipoDeFase(faseFisica, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(faseFisica, tipoDato);
                                        // Graph 2's physical bars use the same numero - 0.5
                                        // position as graph 1's, in the second physical series.
                                        AgregarPuntoEnSerie(numeroFase - VALOR_SEPARADOR_FASE_FISICA, tipoDato, valorAcumulado, seriesFasesFisicas2, ancho);
                                    }
                                }
                        }

                        if (fases2.Any(f => f.Tipo != enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesNoFisicasNumero2 = fases2.Where(f => f.Tipo != enTipoTrazo.FISICO);
                            bool todosSonAereos2 = fasesNoFisicasNumero2.All(x => x.Tipo != enTipoTrazo.FISICO && x.Tipo == enTipoTrazo.AEREO);
                            // se agregó para que solo una fase sea la que calcule cuando sea aereo para todos
                            if (todosSonAereos2)
                            {
                                foreach (Fase fase in fasesNoFisicasNumero2)
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas2, ancho);
                                }
                                // Ends this number's iteration once graph 2's pure-aerial group is
                                // drawn. Graph 1 was already handled above, so nothing is lost.
                                continue;
                            }

                            int contadorFase = 0;
                            double valorPromedio = 0;
                            double valorTotal = fasesNoFisicasNumero2.Sum(s => ObtenerValorFase(s, tipoDato));
                            double promedioPorc;
                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                valorPromedio = fasesNoFisicasNumero2.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                valorPromedio = valorTotal;
                            }
                            if (separarPeriferico)
                            {
                                // Mixed groups of graph 2 become one point at the average or
                                // total, in the second aerial series.
                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorPromedio, seriesFasesAereas2, ancho);
                            }
                            else
                            {
                                foreach (Fase fase in fasesNoFisicasNumero2)
                                {
                                    contadorFase++;
                                    bool ultima = contadorFase == fasesNoFisicasNumero2.Count();
                                    if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                        if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                        {
                                            promedioPorc = valorAcumulado / valorTotal * 100;
                                            valorAcumulado = valorPromedio * promedioPorc / 100;
                                        }

                                        switch (fase.Tipo)
                                        {
                                            case enTipoTrazo.AEREO:
                                                if (todosSonAereos2)
                                                {
                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas2, ancho);
                                                }
                                                else
                                                {
                                                    ChartSeries serieFaseAereaPerisferico = CrearSerieParaFase(tipoDato,
                                                        ChartSeriesType.StackingBar100,
                                                        Colores.BarraFase(enTipoTrazo.AEREO, tipoDato),
                                                        ultima,
                                                        true,
                                                        string.Concat(numeroFase, '*'));

                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFaseAereaPerisferico, ancho);
                                                    seriesFasesPerifericoAerea.Add(serieFaseAereaPerisferico);
                                                }
                                                break;

                                            case enTipoTrazo.PERIFERICO:
                                                ChartSeries serieFasePeriferico = CrearSerieParaFase(tipoDato,
                                                    ChartSeriesType.StackingBar100,
                                                    Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato),
                                                    ultima,
                                                    true,
                                                    string.Concat(numeroFase, '*'));

                                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFasePeriferico, ancho);
                                                seriesFasesPerifericoAerea.Add(serieFasePeriferico);
                                                break;
                                        }
                                    }

                                    if (ultima && seriesFasesPerifericoAerea?.Count() > 0)
                                    {
                                        seriesFasesPerifericoAerea[seriesFasesPerifericoAerea.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, valorPromedio));
                                    }
                                }
                            }
                        }
                    }
                }

                // Only non-empty series are added: physical 1, physical 2, aerial 1, aerial 2,
                // then any mixed pieces. cantidadFasesGraficadas ends as the largest point count
                // among them.
                if (seriesFasesFisicas1 != null && seriesFasesFisicas1.Points != null && seriesFasesFisicas1.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesFisicas1);
                    cantidadFasesGraficadas = seriesFasesFisicas1.Points.Count;
                }
                if (seriesFasesFisicas2 != null && seriesFasesFisicas2.Points != null && seriesFasesFisicas2.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesFisicas2);
                    cantidadFasesGraficadas = Math.Max(seriesFasesFisicas2.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereas1 != null && seriesFasesAereas1.Points != null && seriesFasesAereas1.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesAereas1);
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereas1.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereas2 != null && seriesFasesAereas2.Points != null && seriesFasesAereas2.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesAereas2);
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereas2.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereasPeriferico != null && seriesFasesAereasPeriferico.Count > 0)
                {
                    foreach (ChartSeries chartSerie in seriesFasesAereasPeriferico)
                    {
                        if (chartSerie != null && chartSerie.Points != null && chartSerie.Points.Count > 0)
                        {
                            chartSeriesCollection.Add(chartSerie);
                        }
                    }
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereasPeriferico.GroupBy(g => g.Name).Count(), cantidadFasesGraficadas);
                }

                if (seriesFasesPerifericoAerea != null && seriesFasesPerifericoAerea.Count > 0)
                {
                    foreach (ChartSeries chartSerie in seriesFasesPerifericoAerea)
                    {
                        if (chartSerie != null && chartSerie.Points != null && chartSerie.Points.Count > 0)
                        {
                            chartSeriesCollection.Add(chartSerie);
                        }
                    }
                    cantidadFasesGraficadas = Math.Max(seriesFasesPerifericoAerea.GroupBy(g => g.Name).Count(), cantidadFasesGraficadas);
                }

                // Padding applies when no series reached more than 8 points. If graph 1 has
                // physical points, only that series is padded from Count + 1 to 8. With 3 points,
                // zero bars are added at 4.25, 5.25, 6.25, 7.25 and 8.25.
                if (cantidadFasesGraficadas <= CANTIDAD_FASES_RELLENO)
                {
                    if (seriesFasesFisicas1 != null && seriesFasesFisicas1.Points != null && seriesFasesFisicas1.Points.Count > 0)
                    {
                        for (long i = seriesFasesFisicas1.Points.Count + 1; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesFisicas1, ancho);
                        }
                    }
                    else if (seriesFasesAereas1 != null)
                    {
                        // This branch pads the aerial series, which exist only when aerial phases
                        // are enabled.
                        bool esNuevaSerie1 = seriesFasesAereas1.Points.Count > 0;
                        // Each distinct "numero*" name counts as one taken slot, so padding starts
                        // after the mixed pieces as well.
                        int cantidadAereas1Periferico = seriesFasesAereasPeriferico != null
                            ? seriesFasesAereasPeriferico.GroupBy(g => g.Name).Count() : 0;

                        // Padding starts at Count + 1 when the series has points, at 2 when it has
                        // none, plus the slot count above. With 2 points and no mixed pieces the
                        // loop adds 3.25 through 8.25, six bars.
                        for (long i = (seriesFasesAereas1.Points.Count > 0 ? seriesFasesAereas1.Points.Count + 1 : 2) + cantidadAereas1Periferico; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesAereas1, ancho);
                        }

                        // A series that already had points was added to the collection above. It
                        // is added here only when it had none before padding, so no series appears
                        // twice.
                        if (!esNuevaSerie1)
                        {
                            chartSeriesCollection.Add(seriesFasesAereas1);
                        }

                        // seriesFasesAereas2 is non-null whenever seriesFasesAereas1 is, because
                        // both were created under the same fasesAereas check. Graph 2's aerial
                        // series is padded the same way.
                        bool esNuevaSerie2 = seriesFasesAereas2.Points.Count > 0;
                        int cantidadPerifericoAerea = seriesFasesPerifericoAerea != null
                            ? seriesFasesPerifericoAerea.GroupBy(g => g.Name).Count() : 0;

                        for (long i = (seriesFasesAereas2.Points.Count > 0 ? seriesFasesAereas2.Points.Count + 1 : 2) + cantidadPerifericoAerea; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesAereas2, ancho);
                        }

                        if (!esNuevaSerie2)
                        {
                            chartSeriesCollection.Add(seriesFasesAereas2);
                        }
                    }
                }
                return chartSeriesCollection;
            }
        }

        private static ChartSeriesCollection GraficarPorFaseHorizontal(
            ChartModel chartModel,
            Grafo grafo1,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true,
            long? totalFases = null)
        {
            // Horizontal mode shows two bars holding counts of distinct phase numbers, one for
            // physical and one for non-physical phases, bound to the caller's ChartModel.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(chartModel);

            double? ancho = 15;
            long maxFases = 0;

            // Lazy projection of every phase to (Numero, Tipo). The filters below narrow it, and
            // the counts at the end use whatever filters were applied.
            IEnumerable<(long Numero, enTipoTrazo Tipo)> nuevosPuntos = grafo1.Fases.Select(s => (s.Numero, s.Tipo));

            // With totalFases given, no filter is applied, so the counts below include both kinds
            // whatever the flags say.
            if (totalFases.HasValue)
            {
                maxFases = totalFases.Value;
            }
            else
            {
                // The count of distinct numbers of the shown kinds. Filters then drop hidden kinds
                // from nuevosPuntos, with peripheral hidden together with aerial.
                maxFases = CalcularMaxFases(grafo1, fasesFisicas, fasesAereas, tipoDato);

                if (!fasesFisicas)
                {
                    nuevosPuntos = nuevosPuntos.Where(f => f.Tipo != enTipoTrazo.FISICO);
                }
                if (!fasesAereas)
                {
                    nuevosPuntos = nuevosPuntos.Where(f => f.Tipo != enTipoTrazo.AEREO && f.Tipo != enTipoTrazo.PERIFERICO);
                }
                // Min throws InvalidOperationException if the filters leave no phase, so that
                // case takes the empty layout instead.
                if (!nuevosPuntos.Any())
                {
                    maxFases = 0;
                }
                else if (nuevosPuntos.Min(s => s.Numero) == 0)
                {
                    // When the lowest phase number is 0, the count drops by one. Numbers {0,1,2}
                    // give 3 and then 2, and a graph whose only number is 0 ends at 0 and takes
                    // the empty layout.
                    maxFases--;
                }
            }

            if (maxFases == 0)
            {
                // Same empty layout as the vertical builders: 8 zero bars from 0.25 to 7.25 in one
                // physical series.
                long minimoFaseAgregar = Math.Max(maxFases, CANTIDAD_FASES_RELLENO);
                ChartSeries serieFasesFisicas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);
                for (int i = 0; i < minimoFaseAgregar; i++)
                {
                    AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFasesFisicas, ancho);
                }
                chartSeriesCollection.Add(serieFasesFisicas);
                return chartSeriesCollection;
            }

            // Both series are created unconditionally, but each is added to the collection only
            // when its flag is set.
            ChartSeries seriePuntosDistintos = CrearSerieParaFase(tipoDato, ChartSeriesType.Bar, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, string.Empty, enTipoTrazo.FISICO);
            ChartSeries seriesFasesAereas = CrearSerieParaFase(tipoDato, ChartSeriesType.Bar, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), fasesAereas, true, string.Empty, enTipoTrazo.AEREO);

            // Physical count at X = 2 and non-physical count at X = 1. Physical numbers {1,2,3}
            // and aerial {1,2} give a bar of 3 at 2 and a bar of 2 at 1. The counts pass through
            // ObtenerValorAMostrar, whose default branch formats FASES with the velocity
            // formatter.
            AgregarPuntoEnSerie(2, tipoDato, nuevosPuntos.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count(), seriePuntosDistintos, ancho);
            AgregarPuntoEnSerie(1, tipoDato, nuevosPuntos.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count(), seriesFasesAereas, ancho);

            // Each series has exactly one point after the calls above, so inclusion depends only
            // on the visibility flags.
            if (fasesFisicas && seriePuntosDistintos != null && seriePuntosDistintos.Points != null && seriePuntosDistintos.Points.Count > 0)
            {
                chartSeriesCollection.Add(seriePuntosDistintos);
            }

            if (fasesAereas && seriesFasesAereas != null && seriesFasesAereas.Points != null && seriesFasesAereas.Points.Count > 0)
            {
                chartSeriesCollection.Add(seriesFasesAereas);
            }
            return chartSeriesCollection;
        }

        private static ChartSeriesCollection GraficarPorFaseHorizontal(
            Grafo grafo1,
            Grafo grafo2,
            enTipoDato tipoDato,
            bool fasesFisicas = true,
            bool fasesAereas = true,
            bool fasesPerifericas = true)
        {
            // The body matches the two-graph vertical builder step for step, including grouping,
            // Column series, padding and order. A change to one of them usually has to be repeated
            // in the other.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(new ChartModel());

            bool separarPeriferico = true;

            double valorAcumulado = 0;
            // With separarPeriferico fixed true, ancho is 15 and mixed groups collapse to one
            // averaged or summed point per graph, as in the vertical comparison.
            double? ancho = separarPeriferico ? 15 : 7.5;
            int cantidadFasesGraficadas = 0;
            // The count is the larger of the two graphs' counts; 0 for both selects the 8-bar zero
            // layout.
            long maxFases = CalcularMaxFases(grafo1, fasesFisicas, fasesAereas, tipoDato);
            maxFases = Math.Max(maxFases, CalcularMaxFases(grafo2, fasesFisicas, fasesAereas, tipoDato));


            if (maxFases == 0)
            {
                long minimoFaseAgregar = Math.Max(maxFases, CANTIDAD_FASES_RELLENO);
                ChartSeries serieFasesFisicas = CrearSerieParaFase(tipoDato, ChartSeriesType.StackingBar100, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos", enTipoTrazo.FISICO);
                for (int i = 0; i < minimoFaseAgregar; i++)
                {
                    AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, serieFasesFisicas, ancho);
                }
                chartSeriesCollection.Add(serieFasesFisicas);
                return chartSeriesCollection;
            }
            else
            {
                ChartSeries seriesFasesFisicas1 = null;
                ChartSeries seriesFasesFisicas2 = null;
                if (fasesFisicas)
                {
                    seriesFasesFisicas1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato), fasesFisicas, true, "Fisicos1", enTipoTrazo.FISICO);
                    seriesFasesFisicas2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.FISICO, tipoDato, true), fasesFisicas, true, "Fisicos2", enTipoTrazo.FISICO);
                }
                ChartSeries seriesFasesAereas1 = null;
                ChartSeries seriesFasesAereas2 = null;
                if (fasesAereas)
                {
                    seriesFasesAereas1 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato), fasesAereas, true, "Aereos1", enTipoTrazo.AEREO);
                    seriesFasesAereas2 = CrearSerieParaFase(tipoDato, ChartSeriesType.Column, Colores.BarraFase(enTipoTrazo.AEREO, tipoDato, true), fasesAereas, true, "Aereos2", enTipoTrazo.AEREO);
                }
                List<ChartSeries> seriesFasesAereasPeriferico = null;
                List<ChartSeries> seriesFasesPerifericoAerea = null;
                if (fasesAereas && !separarPeriferico)
                {
                    seriesFasesAereasPeriferico = new List<ChartSeries>();
                    seriesFasesPerifericoAerea = new List<ChartSeries>();
                }

                var fasesAgrupadasPorNumero1 = grafo1.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
                var fasesAgrupadasPorNumero2 = grafo2.Fases.Where(x => x != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());
                // Same key choice as the vertical comparison: the graph with more distinct phase
                // numbers decides which numbers are visited.
                foreach (long numero in fasesAgrupadasPorNumero1.Keys.Count > fasesAgrupadasPorNumero2.Keys.Count ? fasesAgrupadasPorNumero1.Keys : fasesAgrupadasPorNumero2.Keys)
                {
                    decimal numeroFase = Convert.ToDecimal(numero);
                    List<Fase> fases1 = null;
                    if (fasesAgrupadasPorNumero1.ContainsKey(numero))
                    {
                        fases1 = fasesAgrupadasPorNumero1[numero];
                    }
                    if (fases1 != null && fases1.Count > 0)
                    {
                        if (fases1.Any(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesFisicas1 = fases1.Where(f => f.Tipo == enTipoTrazo.FISICO);
                            if (fasesFisicas1 != null && fasesFisicas1.Any())
                                foreach (Fase faseFisica in fasesFisicas1)
                                {
                                    if (VerificarTipoDeFase(faseFisica, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(faseFisica, tipoDato);
                                        // Physical bars of graph 1 go at numero - 0.5 in the first
                                        // physical series.
                                        AgregarPuntoEnSerie(numeroFase - VALOR_SEPARADOR_FASE_FISICA, tipoDato, valorAcumulado, seriesFasesFisicas1, ancho);
                                    }
                                }
                        }

                        if (fases1.Any(f => f.Tipo != enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesNoFisicasNumero1 = fases1.Where(f => f.Tipo != enTipoTrazo.FISICO);
                            bool todosSonAereos1 = fasesNoFisicasNumero1.All(x => x.Tipo != enTipoTrazo.FISICO && x.Tipo == enTipoTrazo.AEREO);

                            // se agregó para que solo una fase sea la que calcule cuando sea aereo para todos
                            if (todosSonAereos1)
                            {
                                // Graph 1's pure-aerial group adds one point per phase at the
                                // whole numero. The loop then continues to graph 2 for the same
                                // number.
                                foreach (Fase fase in fasesNoFisicasNumero1)
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas1, ancho);
                                }
                            }
                            else
                            {
                                int contadorFase = 0;
                                double valorPromedio = 0;
                                double valorTotal = fasesNoFisicasNumero1.Sum(s => ObtenerValorFase(s, tipoDato));
                                double promedioPorc;
                                if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                {
                                    valorPromedio = fasesNoFisicasNumero1.Average(s => ObtenerValorFase(s, tipoDato));
                                }
                                else
                                {
                                    valorPromedio = valorTotal;
                                }
                                if (separarPeriferico)
                                {
                                    // Graph 1's mixed group becomes a single bar at valorPromedio.
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorPromedio, seriesFasesAereas1, ancho);
                                }
                                else
                                {
                                    foreach (Fase fase in fasesNoFisicasNumero1)
                                    {
                                        contadorFase++;
                                        bool ultima = contadorFase == fasesNoFisicasNumero1.Count();
                                        if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                        {
                                            valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                            {
                                                promedioPorc = valorAcumulado / valorTotal * 100;
                                                valorAcumulado = valorPromedio * promedioPorc / 100;
                                            }

                                            switch (fase.Tipo)
                                            {
                                                case enTipoTrazo.AEREO:
                                                    if (todosSonAereos1)
                                                    {
                                                        AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas1, ancho);
                                                    }
                                                    else
                                                    {
                                                        ChartSeries serieFaseAereaPerisferico = CrearSerieParaFase(tipoDato,
                                                            ChartSeriesType.StackingBar100,
                                                            Colores.BarraFase(enTipoTrazo.AEREO, tipoDato),
                                                            ultima,
                                                            true,
                                                            string.Concat(numeroFase, '*'));

                                                        AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFaseAereaPerisferico, ancho);
                                                        seriesFasesAereasPeriferico.Add(serieFaseAereaPerisferico);
                                                    }
                                                    break;

                                                case enTipoTrazo.PERIFERICO:
                                                    ChartSeries serieFasePeriferico = CrearSerieParaFase(tipoDato,
                                                        ChartSeriesType.StackingBar100,
                                                        Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato),
                                                        ultima,
                                                        true,
                                                        string.Concat(numeroFase, '*'));

                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFasePeriferico, ancho);
                                                    seriesFasesAereasPeriferico.Add(serieFasePeriferico);
                                                    break;
                                            }
                                        }

                                        if (ultima && seriesFasesAereasPeriferico?.Where(x => x.Name == string.Concat(numeroFase, '*'))?.Count() > 0)
                                        {
                                            seriesFasesAereasPeriferico[seriesFasesAereasPeriferico.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, valorPromedio));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    List<Fase> fases2 = null;
                    if (fasesAgrupadasPorNumero2.ContainsKey(numero))
                    {
                        fases2 = fasesAgrupadasPorNumero2[numero];
                    }
                    if (fases2 != null && fases2.Count > 0)
                    {
                        if (fases2.Any(f => f.Tipo == enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesFisicas2 = fases2.Where(f => f.Tipo == enTipoTrazo.FISICO);
                            if (fasesFisicas2 != null && fasesFisicas2.Any())
                                foreach (Fase faseFisica in fasesFisicas2)
                                {
                                    if (VerificarTipoDeFase(faseFisica, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(faseFisica, tipoDato);
                                        // Graph 2's physical bars go at numero - 0.5 in the second
                                        // physical series.
                                        AgregarPuntoEnSerie(numeroFase - VALOR_SEPARADOR_FASE_FISICA, tipoDato, valorAcumulado, seriesFasesFisicas2, ancho);
                                    }
                                }
                        }

                        if (fases2.Any(f => f.Tipo != enTipoTrazo.FISICO))
                        {
                            IEnumerable<Fase> fasesNoFisicasNumero2 = fases2.Where(f => f.Tipo != enTipoTrazo.FISICO);
                            bool todosSonAereos2 = fasesNoFisicasNumero2.All(x => x.Tipo != enTipoTrazo.FISICO && x.Tipo == enTipoTrazo.AEREO);
                            // se agregó para que solo una fase sea la que calcule cuando sea aereo para todos
                            if (todosSonAereos2)
                            {
                                foreach (Fase fase in fasesNoFisicasNumero2)
                                {
                                    valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas2, ancho);
                                }
                                // Skips the rest of this number once graph 2's pure-aerial group
                                // is drawn.
                                continue;
                            }

                            int contadorFase = 0;
                            double valorPromedio = 0;
                            double valorTotal = fasesNoFisicasNumero2.Sum(s => ObtenerValorFase(s, tipoDato));
                            double promedioPorc;
                            if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                            {
                                valorPromedio = fasesNoFisicasNumero2.Average(s => ObtenerValorFase(s, tipoDato));
                            }
                            else
                            {
                                valorPromedio = valorTotal;
                            }
                            if (separarPeriferico)
                            {
                                // Graph 2's mixed group becomes a single bar at the average
                                // (velocity, acceleration) or total.
                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorPromedio, seriesFasesAereas2, ancho);
                            }
                            else
                            {
                                foreach (Fase fase in fasesNoFisicasNumero2)
                                {
                                    contadorFase++;
                                    bool ultima = contadorFase == fasesNoFisicasNumero2.Count();
                                    if (VerificarTipoDeFase(fase, fasesFisicas, fasesAereas))
                                    {
                                        valorAcumulado = ObtenerValorFase(fase, tipoDato);
                                        if (tipoDato == enTipoDato.VELOCIDAD || tipoDato == enTipoDato.ACELERACION)
                                        {
                                            promedioPorc = valorAcumulado / valorTotal * 100;
                                            valorAcumulado = valorPromedio * promedioPorc / 100;
                                        }
                                        switch (fase.Tipo)
                                        {
                                            case enTipoTrazo.AEREO:
                                                if (todosSonAereos2)
                                                {
                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, seriesFasesAereas2, ancho);
                                                }
                                                else
                                                {
                                                    ChartSeries serieFaseAereaPerisferico = CrearSerieParaFase(tipoDato,
                                                        ChartSeriesType.StackingBar100,
                                                        Colores.BarraFase(enTipoTrazo.AEREO, tipoDato),
                                                        ultima,
                                                        true,
                                                        string.Concat(numeroFase, '*'));

                                                    AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFaseAereaPerisferico, ancho);
                                                    seriesFasesPerifericoAerea.Add(serieFaseAereaPerisferico);
                                                }
                                                break;

                                            case enTipoTrazo.PERIFERICO:
                                                ChartSeries serieFasePeriferico = CrearSerieParaFase(tipoDato,
                                                    ChartSeriesType.StackingBar100,
                                                    Colores.BarraFase(enTipoTrazo.PERIFERICO, tipoDato),
                                                    ultima,
                                                    true,
                                                    string.Concat(numeroFase, '*'));

                                                AgregarPuntoEnSerie(numeroFase, tipoDato, valorAcumulado, serieFasePeriferico, ancho);
                                                seriesFasesPerifericoAerea.Add(serieFasePeriferico);
                                                break;
                                        }
                                    }

                                    if (ultima && seriesFasesPerifericoAerea?.Count() > 0)
                                    {
                                        seriesFasesPerifericoAerea[seriesFasesPerifericoAerea.Count - 1].Tag = double.Parse(ObtenerValorAMostrar(tipoDato, valorPromedio));
                                    }
                                }
                            }
                        }
                    }
                }

                // Series are added in the same order as in the vertical comparison, and only when
                // non-empty.
                if (seriesFasesFisicas1 != null && seriesFasesFisicas1.Points != null && seriesFasesFisicas1.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesFisicas1);
                    cantidadFasesGraficadas = seriesFasesFisicas1.Points.Count;
                }
                if (seriesFasesFisicas2 != null && seriesFasesFisicas2.Points != null && seriesFasesFisicas2.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesFisicas2);
                    cantidadFasesGraficadas = Math.Max(seriesFasesFisicas2.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereas1 != null && seriesFasesAereas1.Points != null && seriesFasesAereas1.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesAereas1);
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereas1.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereas2 != null && seriesFasesAereas2.Points != null && seriesFasesAereas2.Points.Count > 0)
                {
                    chartSeriesCollection.Add(seriesFasesAereas2);
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereas2.Points.Count, cantidadFasesGraficadas);
                }
                if (seriesFasesAereasPeriferico != null && seriesFasesAereasPeriferico.Count > 0)
                {
                    foreach (ChartSeries chartSerie in seriesFasesAereasPeriferico)
                    {
                        if (chartSerie != null && chartSerie.Points != null && chartSerie.Points.Count > 0)
                        {
                            chartSeriesCollection.Add(chartSerie);
                        }
                    }
                    cantidadFasesGraficadas = Math.Max(seriesFasesAereasPeriferico.GroupBy(g => g.Name).Count(), cantidadFasesGraficadas);
                }

                if (seriesFasesPerifericoAerea != null && seriesFasesPerifericoAerea.Count > 0)
                {
                    foreach (ChartSeries chartSerie in seriesFasesPerifericoAerea)
                    {
                        if (chartSerie != null && chartSerie.Points != null && chartSerie.Points.Count > 0)
                        {
                            chartSeriesCollection.Add(chartSerie);
                        }
                    }
                    cantidadFasesGraficadas = Math.Max(seriesFasesPerifericoAerea.GroupBy(g => g.Name).Count(), cantidadFasesGraficadas);
                }

                // Same padding up to CANTIDAD_FASES_RELLENO. Graph 1's physical series is padded
                // when it has points; otherwise both aerial series are padded.
                if (cantidadFasesGraficadas <= CANTIDAD_FASES_RELLENO)
                {
                    if (seriesFasesFisicas1 != null && seriesFasesFisicas1.Points != null && seriesFasesFisicas1.Points.Count > 0)
                    {
                        for (long i = seriesFasesFisicas1.Points.Count + 1; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesFisicas1, ancho);
                        }
                    }
                    else if (seriesFasesAereas1 != null)
                    {
                        bool esNuevaSerie1 = seriesFasesAereas1.Points.Count > 0;
                        int cantidadAereas1Periferico = seriesFasesAereasPeriferico != null
                            ? seriesFasesAereasPeriferico.GroupBy(g => g.Name).Count() : 0;

                        // Padding start is Count + 1, or 2 for an empty series, plus the number of
                        // distinct mixed series names.
                        for (long i = (seriesFasesAereas1.Points.Count > 0 ? seriesFasesAereas1.Points.Count + 1 : 2) + cantidadAereas1Periferico; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesAereas1, ancho);
                        }

                        // A series that had points is already in the collection, so it is only
                        // added here when padding gave it its first points.
                        if (!esNuevaSerie1)
                        {
                            chartSeriesCollection.Add(seriesFasesAereas1);
                        }

                        bool esNuevaSerie2 = seriesFasesAereas2.Points.Count > 0;
                        int cantidadPerifericoAerea = seriesFasesPerifericoAerea != null
                            ? seriesFasesPerifericoAerea.GroupBy(g => g.Name).Count() : 0;

                        for (long i = (seriesFasesAereas2.Points.Count > 0 ? seriesFasesAereas2.Points.Count + 1 : 2) + cantidadPerifericoAerea; i <= CANTIDAD_FASES_RELLENO; i++)
                        {
                            AgregarPuntoEnSerie((decimal)i + VALOR_SEPARADOR_FASE_RELLENO, tipoDato, 0, seriesFasesAereas2, ancho);
                        }

                        if (!esNuevaSerie2)
                        {
                            chartSeriesCollection.Add(seriesFasesAereas2);
                        }
                    }
                }
                return chartSeriesCollection;
            }
        }

        private static void AgregarPuntoEnSerie(decimal numeroFase, enTipoDato tipoDato, double valorAcumulado, ChartSeries serie, double? anchoColumna, string sufijo = "")
        {
            // A null series is ignored. The bar builders rely on this to drop values of hidden
            // trace kinds without checking flags at each call.
            if (serie != null)
            {
                // The Y value is formatted with ObtenerValorAMostrar and parsed back with
                // double.Parse, so the bar height equals the value shown as text. The formatter
                // for each tipoDato must therefore return text that double.Parse accepts.
                serie.Points.Add(CrearPunto(serie.Type, (double)numeroFase, double.Parse(ObtenerValorAMostrar(tipoDato, valorAcumulado)), anchoColumna));
                // The category label is "F" plus the X position plus the suffix. A physical bar of
                // phase 3 sits at 2.5 and gets "F2.5", with the decimal separator of the current
                // culture; an aerial bar of phase 3 gets "F3".
                serie.Points[serie.Points.Count - 1].Category = string.Format("F{0}{1}", numeroFase, sufijo);
            }
        }

        private static ChartPoint CrearPunto(ChartSeriesType tipoSerie, double valorX, double valorY, double? anchoColumna)
        {
            // A StackingColumn100 series gets a leading 0 in YValues, ahead of the value and the
            // optional width. Other types get the value first, then the width.
            if (tipoSerie == ChartSeriesType.StackingColumn100)
                return new ChartPoint()
                {
                    X = valorX,
                    YValues = anchoColumna != null
                        ? new double[]
                        {
                            0,
                            valorY,
                            (double)anchoColumna
                        }
                        : new double[]
                        {
                            0,
                            valorY
                        }
                };
            // Every other type, Bar, Column and StackingBar100 among them, gets [value, width], or
            // just [value] when no width is passed.
            return new ChartPoint()
            {
                X = valorX,
                YValues = anchoColumna != null
                    ? new double[]
                        {
                            valorY,
                            (double)anchoColumna
                        }
                    : new double[]
                        {
                            valorY
                        }
            };
        }

        /// <summary>
        /// Crea la serie donde mostrara la informacion de la fase para la impresion
        /// </summary>
        /// <param name="tipoDato">el tipo de dato a mostrar</param>
        /// <param name="chartSeriesType">el tipo de chart serie permitido</param>
        /// <param name="color">el color a mostrar la serie</param>
        /// <returns>la serie de acuerdo a los parametros enviados y el tipo de dato</returns>
        private static ChartSeries CrearSerieParaFase(enTipoDato tipoDato, ChartSeriesType chartSeriesType, System.Drawing.Color color, bool showValue = true, bool visible = true, string serieName = "", object tagInfo = null)
        {
            // Each phase series shows its value text centered in the bar, formatted by
            // ObtenerFormatoPorTipoDato. The bar builders pass an enTipoTrazo as tagInfo for the
            // main physical and aerial series and leave it null for the per-phase mixed pieces.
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
                    Interior = new BrushInfo(color)
                }
            };
        }

        #region ***** GRAFICACION DE TORTA *****

        /// <summary>
        /// Grafica el torta con los datos del grafo y tipo de valores enviados como parametros.
        /// </summary>
        /// <param name="grafo">el grafo contra la cual se va a graficar</param>
        /// <param name="tipoDato">datos para graficar</param>
        /// <returns>grafico de torta</returns>
        public static ChartSeriesCollection GraficarTorta(Grafo grafo, enTipoDato tipoDato)
        {
            // Only HILO (thread length) and TIEMPO (duration) have pies. Any other tipoDato
            // returns an empty collection.
            switch (tipoDato)
            {
                case enTipoDato.HILO:
                    return GraficarTortaPorTipoDatoHilo(grafo);
                case enTipoDato.TIEMPO:
                    return GraficarTortalPorTipoDatoTiempo(grafo);
                default:
                    return new ChartSeriesCollection(new ChartModel());
            }
        }

        /// <summary>
        /// Grafica un grafico de tipo tiempo de torta, colocando los datos
        /// </summary>
        /// <param name="grafo">la informacion a agregar en el grafico</param>
        /// <returns></returns>
        private static ChartSeriesCollection GraficarTortalPorTipoDatoTiempo(Grafo grafo)
        {
            // Adds DuracionTotal per trace kind over the first CantFases phases. Phases of any
            // other kind are left out of all three sums and of the total.
            double totalTiempo;
            double tiempoHiloFisico = 0; //tiempoTotalHiloFisico
            double tiempoHiloAereo = 0;
            double tiempoHiloPeriferico = 0;
            for (int i = 0; i < grafo.CantFases; i++)
            {
                if (grafo.Fases[i].Tipo == enTipoTrazo.FISICO)
                {
                    tiempoHiloFisico += grafo.Fases[i].DuracionTotal;
                }
                else if (grafo.Fases[i].Tipo == enTipoTrazo.AEREO && i >= 0)
                {
                    tiempoHiloAereo += grafo.Fases[i].DuracionTotal;
                }
                else if (grafo.Fases[i].Tipo == enTipoTrazo.PERIFERICO && i >= 0)
                {
                    tiempoHiloPeriferico += grafo.Fases[i].DuracionTotal;
                }
            }
            totalTiempo = tiempoHiloFisico + tiempoHiloAereo + tiempoHiloPeriferico;

            // A single Pie series with labels outside and leader lines. Its three points are fixed
            // at indices 0 (physical), 1 (aerial) and 2 (peripheral), and the Styles indices below
            // depend on that order.
            ChartSeries graficoPieTiempo = new ChartSeries()
            {
                Type = ChartSeriesType.Pie
            };
            graficoPieTiempo.ShowTicks = true;
            graficoPieTiempo.OptimizePiePointPositions = true;
            graficoPieTiempo.ConfigItems.PieItem.LabelStyle = ChartAccumulationLabelStyle.LabelOutSideWithLines;
            graficoPieTiempo.Style.DisplayText = false;
            graficoPieTiempo.Style.Font.Size = 20;

            // Creo el punto para el tiempo físico
            graficoPieTiempo.Points.Add(0, tiempoHiloFisico);
            // Label text is the localized name plus the share formatted with P2. Shares 300 of
            // 1200 give 0.25, shown as 25.00% in the current culture's style. A zero total shows
            // 0% instead of dividing.
            graficoPieTiempo.Styles[0].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosFisicos") +
                String.Format(" {0:P2}", (totalTiempo != 0 ? tiempoHiloFisico / totalTiempo : 0));
            graficoPieTiempo.Styles[0].Border.Color = System.Drawing.Color.Black;
            graficoPieTiempo.Styles[0].Interior =
                new BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_FISICO));

            // Creo el punto para el tiempo aereo
            graficoPieTiempo.Points.Add(1, tiempoHiloAereo);
            graficoPieTiempo.Styles[1].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosAereos") +
                String.Format(" {0:P2}", (totalTiempo != 0 ? tiempoHiloAereo / totalTiempo : 0));
            graficoPieTiempo.Styles[1].Border.Color = System.Drawing.Color.Black;
            graficoPieTiempo.Styles[1].Interior =
                new BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_AEREO));

            // Creo el punto para el tiempo periferico
            graficoPieTiempo.Points.Add(2, tiempoHiloPeriferico);
            graficoPieTiempo.Styles[2].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosPerifericos") +
                String.Format(" {0:P2}", (totalTiempo != 0 ? tiempoHiloPeriferico / totalTiempo : 0));
            graficoPieTiempo.Styles[2].Border.Color = System.Drawing.Color.Black;
            graficoPieTiempo.Styles[2].Interior =
                new BrushInfo(Colores.ColorPara(Colores.Para.TIEMPO_PERIFERICO));

            // The pie goes into a new collection on a new ChartModel; callers get one series.
            return new ChartSeriesCollection(new ChartModel()) { graficoPieTiempo };
        }

        private static ChartSeriesCollection GraficarTortaPorTipoDatoHilo(Grafo grafo)
        {
            double totalHilo;
            double hiloFisico = 0;
            double hiloAereo = 0;
            double hiloPeriferico = 0;
            // Adds LongitudHiloTotal per trace kind over the first CantFases phases, the same way
            // as the duration pie.
            for (int i = 0; i < grafo.CantFases; i++)
            {
                if (grafo.Fases[i].Tipo == enTipoTrazo.FISICO)
                {
                    hiloFisico += grafo.Fases[i].LongitudHiloTotal;
                }
                else if (grafo.Fases[i].Tipo == enTipoTrazo.AEREO && i >= 0)
                {
                    hiloAereo += grafo.Fases[i].LongitudHiloTotal;
                }
                else if (grafo.Fases[i].Tipo == enTipoTrazo.PERIFERICO && i >= 0)
                {
                    hiloPeriferico += grafo.Fases[i].LongitudHiloTotal;
                }
            }
            totalHilo = hiloFisico + hiloAereo + hiloPeriferico;

            // Labels sit outside without leader lines, and no font size is set, unlike the
            // duration pie.
            ChartSeries graficoPieHilo = new ChartSeries() { Type = ChartSeriesType.Pie };
            graficoPieHilo.ShowTicks = true;
            graficoPieHilo.OptimizePiePointPositions = true;
            graficoPieHilo.ConfigItems.PieItem.LabelStyle = ChartAccumulationLabelStyle.LabelOutSide;
            graficoPieHilo.Style.DisplayText = false;

            // Creo el punto para los hilos físicos
            graficoPieHilo.Points.Add(0, hiloFisico);
            // The share is cast to float before P2 formatting. A zero total shows 0% instead of
            // dividing.
            graficoPieHilo.Styles[0].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosFisicos") +
                String.Format(" {0:P2}", (float)(totalHilo != 0 ? hiloFisico / totalHilo : 0));
            graficoPieHilo.Styles[0].Border.Color = System.Drawing.Color.Black;
            graficoPieHilo.Styles[0].Interior = new BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_FISICO));

            // Creo el punto para los hilos aereos
            graficoPieHilo.Points.Add(1, hiloAereo);
            graficoPieHilo.Styles[1].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosAereos") +
                String.Format(" {0:P2}", (float)(totalHilo != 0 ? hiloAereo / totalHilo : 0));
            graficoPieHilo.Styles[1].Border.Color = System.Drawing.Color.Black;
            graficoPieHilo.Styles[1].Interior = new BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_AEREO));

            // Creo el punto para los hilos perifericos
            graficoPieHilo.Points.Add(2, hiloPeriferico);
            graficoPieHilo.Styles[2].Text =
                ResourceLocalize.ObtenerRecurso("msgHilosPerifericos") +
                String.Format(" {0:P2}", (float)(totalHilo != 0 ? hiloPeriferico / totalHilo : 0));
            graficoPieHilo.Styles[2].Border.Color = System.Drawing.Color.Black;
            graficoPieHilo.Styles[2].Interior = new BrushInfo(Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO));

            return new ChartSeriesCollection(new ChartModel()) { graficoPieHilo };
        }
        #endregion

        #region ***** GRAFICACION DE LINEA EVOLUCIÓN *****

        /// <summary>
        /// Para graficar la linea de evolucion con los datos de los casos enviado como parametros
        /// </summary>
        /// <param name="listaCasos">la lista de casos a graficar</param>
        /// <param name="tipoDato">el tipo de dato de la grafica</param>
        /// <param name="soloTotales">solo grafica los valores de totales</param>
        /// <param name="lineasAereas">grafica las lineas aereas</param>
        /// <param name="lineasFisicas">grafica las lineas fisicas</param>
        /// <returns>ChartSeriesCollection con el valor de los charts a graficar</returns>
        public static ChartSeriesCollection GraficarLineaEvolucion(List<Caso> listaCasos, enTipoDato tipoDato, bool lineasAereas = true, bool lineasFisicas = true, bool soloTotales = false)
        {
            // Draws one line per series name, with one point per case at X = index + 1.
            ChartSeriesCollection chartSeriesCollection = new ChartSeriesCollection(new ChartModel());

            // A null or empty list gives an empty collection, not null.
            if (listaCasos == null || listaCasos.Count == 0)
                return chartSeriesCollection;

            // Keyed by series name ("FASES_FISICAS", "TOTAL", ...), so the same name from every
            // case joins one line. The color comes from the first case that produces that name.
            Dictionary<string, ChartSeries> chartDicSeries = new Dictionary<string, ChartSeries>();

            for (int i = 0; i < listaCasos.Count; i++)
            {
                Caso caso = listaCasos[i];
                // A case without graph information adds no points but still uses up its position.
                // With three cases where the second has none, the lines get points at X = 1 and X
                // = 3.
                if (caso?.Grafo?.Informacion == null) continue;

                var valoresPrecalculados = ObtenerValoresPrecalculados(
                    caso.Grafo.Informacion,
                    tipoDato,
                    lineasAereas,
                    lineasFisicas,
                    soloTotales);

                foreach (var resultado in valoresPrecalculados)
                {
                    if (!chartDicSeries.ContainsKey(resultado.NombreSerie))
                    {
                        System.Drawing.Color color = Colores.ColorPara(resultado.ColorEnum);
                        chartDicSeries.Add(resultado.NombreSerie, CrearSerieEvolucion(resultado.NombreSerie, color));
                    }

                    int pos = i + 1;
                    // The value is formatted once. The parsed number sets the point height and the
                    // formatted text becomes the point's label, so both always agree.
                    string numFormateado = ObtenerValorAMostrar(tipoDato, resultado.Valor);
                    double num = double.Parse(numFormateado);

                    chartDicSeries[resultado.NombreSerie].Points.Add(pos, num);
                    int posAdd = chartDicSeries[resultado.NombreSerie].Points.Count - 1;
                    chartDicSeries[resultado.NombreSerie].Styles[posAdd].Text = numFormateado;
                }
            }

            // Añadir las series ordenadas
            foreach (ChartSeries serie in chartDicSeries.Values)
            {
                // Series are added in the order their names first appeared across the cases.
                chartSeriesCollection.Add(serie);
            }

            return chartSeriesCollection;
        }

        /// <summary>
        /// Crea una serie para grafico de linea evolucion
        /// </summary>
        /// <param name="nombre">nombre a mostrar</param>
        /// <param name="color">color de la linea</param>
        /// <returns>la serie de acuerdo a los parametros enviados</returns>
        private static ChartSeries CrearSerieEvolucion(string nombre, System.Drawing.Color color)
        {
            // Parámetros del chart series line
            ChartSeries chartSeriesEvolucion = new ChartSeries(nombre, ChartSeriesType.Line);
            // Width 3 and the given color. The name also becomes the series name, so a legend
            // shows the same keys used in the dictionary.
            chartSeriesEvolucion.Style.Border.Width = 3;
            chartSeriesEvolucion.Style.Interior = new BrushInfo(color);

            // Estilo para la línea total
            if (nombre == "TOTAL")
            {
                // Only the series named exactly "TOTAL" is dashed, the name
                // ObtenerValoresPrecalculados gives the total entry.
                chartSeriesEvolucion.Style.Border.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }

            // Parámetros para el simbolo de (cada) punto
            chartSeriesEvolucion.Style.Symbol.Shape = ChartSymbolShape.Diamond;
            // Each point gets a red diamond marker of 10 by 10 whatever the line color, so the
            // individual cases stand out on the line.
            chartSeriesEvolucion.Style.Symbol.Color = System.Drawing.Color.Red;
            chartSeriesEvolucion.Style.Symbol.Size = new System.Drawing.Size(10, 10);

            // Parámetros para el texto de (cada) punto
            chartSeriesEvolucion.Style.DisplayText = true;
            // Labels are bold black text below each point. The series TextFormat is F2, while
            // GraficarLineaEvolucion also sets each point's Text to the formatted value.
            chartSeriesEvolucion.Style.TextFormat = "{0:F2}";
            chartSeriesEvolucion.Style.Font.Size = 8;
            chartSeriesEvolucion.Style.Font.Bold = true;
            chartSeriesEvolucion.Style.TextColor = System.Drawing.Color.Black;
            chartSeriesEvolucion.Style.TextOrientation = ChartTextOrientation.Down;

            return chartSeriesEvolucion;
        }

        /// <summary>
        /// Obtiene los valores precalculados de la información del grafo según el tipo de dato especificado
        /// Tipos admitidos: HILO, VELOCIDAD, ACELERACION, NIV, TIEMPO, PRESION, NIP
        /// </summary>
        /// <param name="info">Información del grafo con valores precalculados</param>
        /// <param name="tipoDato">Tipo de dato a graficar</param>
        /// <param name="lineasAereas">Incluir líneas aéreas en el resultado</param>
        /// <param name="lineasFisicas">Incluir líneas físicas en el resultado</param>
        /// <param name="soloTotales">Incluir solo líneas totales en el resultado</param>
        /// <returns>Lista de resultados con nombre de serie, valor y color</returns>
        private static List<ResultadoLineaEvolucion> ObtenerValoresPrecalculados(InformacionGrafo info, enTipoDato tipoDato, bool lineasAereas = true, bool lineasFisicas = true, bool soloTotales = false)
        {
            // The flags add entries independently. soloTotales appends a TOTAL entry after
            // whatever the other two flags added rather than replacing them.
            List<ResultadoLineaEvolucion> resultados = new List<ResultadoLineaEvolucion>();

            if (info == null)
                return resultados;

            switch (tipoDato)
            {
                case enTipoDato.HILO:
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.longitudTotalHilosFisicos,
                            ColorEnum = Colores.Para.TRAZO_FISICO
                        });
                    }

                    // The aerial flag adds both the aerial and the peripheral thread length;
                    // peripheral data has no flag of its own.
                    if (lineasAereas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_AEREAS",
                            Valor = info.longitudTotalHilosAereos,
                            ColorEnum = Colores.Para.TRAZO_AEREO
                        });
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_PERIFERICAS",
                            Valor = info.longitudTotalHilosPerifericos,
                            ColorEnum = Colores.Para.TRAZO_LONGITUD_PERIFERICA
                        });
                    }

                    if (soloTotales)
                    {
                        // The total is the sum of the three stored lengths, computed here rather
                        // than read from the graph information.
                        double hiloTotal = info.longitudTotalHilosAereos + info.longitudTotalHilosPerifericos + info.longitudTotalHilosFisicos;
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "TOTAL",
                            Valor = hiloTotal,
                            ColorEnum = Colores.Para.TOTAL_LINEA_LONGITUD
                        });
                    }
                    break;

                case enTipoDato.VELOCIDAD:
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.velocidadPromedioHilosFisicos,
                            ColorEnum = Colores.Para.VELOCIDAD_FISICO
                        });
                    }

                    // Aerial and peripheral velocity averages come out as two separate lines under
                    // the single aerial flag.
                    if (lineasAereas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_AEREAS",
                            Valor = info.velocidadPromedioHilosAereos,
                            ColorEnum = Colores.Para.VELOCIDAD_AEREO
                        });
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_PERIFERICAS",
                            Valor = info.velocidadPromedioHilosPerifericos,
                            ColorEnum = Colores.Para.VELOCIDAD_PERIFERICO
                        });
                    }

                    if (soloTotales)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "TOTAL",
                            Valor = info.velocidadPromedioTotal,
                            ColorEnum = Colores.Para.TOTAL_LINEA_VELOCIDAD
                        });
                    }
                    break;

                case enTipoDato.ACELERACION:
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.aceleracionPromedioHilosFisicos,
                            ColorEnum = Colores.Para.GRAFICO_LINEA_ACELERACION
                        });
                    }

                    if (lineasAereas)
                    {
                        // The aerial and peripheral acceleration averages are merged as the mean
                        // of the averages present, not weighted by phase count.
                        double aceleracionAereaPeriferica = (info.aceleracionPromedioHilosAereos + info.aceleracionPromedioHilosPerifericos) / Math.Max(1, (info.cantidadFasesAereasMedias > 0 ? 1 : 0) + (info.cantidadFasesPerifericasMedias > 0 ? 1 : 0));
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "AEREAS_Y_PERIFERICAS",
                            Valor = aceleracionAereaPeriferica,
                            ColorEnum = Colores.Para.GRAFICO_LINEA_ACELERACION_COMPARADA
                        });
                    }

                    if (soloTotales)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "TOTAL",
                            Valor = info.aceleracionPromedioTotal,
                            ColorEnum = Colores.Para.TOTAL_LINEA_ACELERACION
                        });
                    }
                    break;

                case enTipoDato.NIV:
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.nivPromedioHilosFisicos,
                            ColorEnum = Colores.Para.NIV_LONGITUD_FISICO
                        });
                    }

                    if (lineasAereas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_AEREAS",
                            Valor = info.nivPromedioHilosAereos,
                            ColorEnum = Colores.Para.NIV_LONGITUD_AEREO
                        });
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_PERIFERICAS",
                            Valor = info.nivPromedioHilosPerifericos,
                            ColorEnum = Colores.Para.NIV_LONGITUD_PERIFERICO
                        });
                    }

                    // The total NIV comes from the stored nivPromedioTotal, not from adding the
                    // per-kind values.
                    if (soloTotales)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "TOTAL",
                            Valor = info.nivPromedioTotal,
                            ColorEnum = Colores.Para.TOTAL_LINEA_NIV
                        });
                    }
                    break;

                case enTipoDato.TIEMPO:
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.duracionTotalHilosFisicos,
                            ColorEnum = Colores.Para.TIEMPO_FISICO
                        });
                    }

                    if (lineasAereas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_AEREAS",
                            Valor = info.duracionTotalHilosAereos,
                            ColorEnum = Colores.Para.TIEMPO_AEREO
                        });
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_PERIFERICAS",
                            Valor = info.duracionTotalHilosPerifericos,
                            ColorEnum = Colores.Para.TIEMPO_PERIFERICO
                        });
                    }

                    // The total duration is the stored duracionTotal of the graph.
                    if (soloTotales)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "TOTAL",
                            Valor = info.duracionTotal,
                            ColorEnum = Colores.Para.TOTAL_LINEA_TIEMPO
                        });
                    }
                    break;

                case enTipoDato.PRESION:
                    // Pressure has only a physical line; the aerial flag and soloTotales add
                    // nothing for it.
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.presionPromedioHilosFisicos,
                            ColorEnum = Colores.Para.PRESION_FISICO
                        });
                    }
                    break;

                case enTipoDato.NIP:
                    // NIP has only a physical line, like pressure. Any type not listed in this
                    // switch returns an empty list.
                    if (lineasFisicas)
                    {
                        resultados.Add(new ResultadoLineaEvolucion {
                            NombreSerie = "FASES_FISICAS",
                            Valor = info.nipPromedioHilosFisicos,
                            ColorEnum = Colores.Para.NIP_LONGITUD_FISICO
                        });
                    }
                    break;
            }

            return resultados;
        }
        #endregion

        #region ***** CALCULOS *****

        /// <summary>
        /// Calcula los valores maximos
        /// </summary>
        /// <param name="tipoGrafico"></param>
        /// <param name="tipoDato"></param>
        /// <param name="caso1"></param>
        /// <param name="caso2"></param>
        /// <returns>Devuelve los valores maximos y minimo para el grafico enviado como parámetro</returns>
        public static GraficoEjeConfig CalcularMaximosEjeX(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, Caso caso1, Caso caso2 = null, bool verFasesFisicas = true, bool verFasesAereas = true, double? zoomEjeXMin = null, double? zoomEjeXMax = null)
        {
            // The default range is 0 to 1 with interval 1, and is returned unchanged for a
            // tipoGrafico other than TIEMPO or FASES. caso1 must be non-null for those two.
            GraficoEjeConfig graficoConfig = new GraficoEjeConfig { MinEje = 0, MaxEje = 1, Intervalo = 1 };

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                    // The X maximum is the longer duration of the two cases.
                    graficoConfig.MaxEje = CalcularMaxTiempo(caso1.Grafo);

                    if (caso2 != null)
                    {
                        graficoConfig.MaxEje = Math.Max(graficoConfig.MaxEje, CalcularMaxTiempo(caso2.Grafo));
                    }

                    graficoConfig.Intervalo = 1000;

                    if (graficoConfig.MaxEje % 1000 != 0)
                    {
                        // Rounds up to the next multiple of 1000. 3200 gives 3200 + (4000 - 3200)
                        // = 4000, while an exact 3000 stays 3000.
                        graficoConfig.MaxEje = graficoConfig.MaxEje + ((Math.Floor(graficoConfig.MaxEje / 1000) + 1) * 1000 - graficoConfig.MaxEje);
                    }

                    // Without a zoom the axis is at least 5000 wide, so a 3200 case gives 5000.
                    if (graficoConfig.MaxEje < 5000 && !zoomEjeXMax.HasValue)
                    {
                        graficoConfig.MaxEje = 5000d;
                    }

                    if (zoomEjeXMax.HasValue)
                    {
                        // Zoom bounds are multiplied by 1000, so callers give them in thousands of
                        // axis units: a zoom maximum of 2.5 sets 2500.
                        graficoConfig.MaxEje = zoomEjeXMax.Value * 1000;
                    }
                    if (zoomEjeXMin.HasValue)
                    {
                        graficoConfig.MinEje = zoomEjeXMin.Value * 1000;
                    }
                    break;

                case enTipoBaseGrafico.FASES:
                    // For bar charts the maximum is the phase count of the shown kinds, the larger
                    // of the two cases.
                    graficoConfig.MaxEje = CalcularMaxFases(caso1.Grafo, verFasesFisicas, verFasesAereas, tipoDato);

                    if (caso2 != null)
                    {
                        graficoConfig.MaxEje = Math.Max(graficoConfig.MaxEje, CalcularMaxFases(caso2.Grafo, verFasesFisicas, verFasesAereas, tipoDato));
                    }


                    if (tipoDato == enTipoDato.FASES)
                    {
                        // In FASES mode the count gains one slot and starts at 0. A count of 2
                        // gives an axis from 0 to 3.
                        graficoConfig.MaxEje++;
                        graficoConfig.MinEje = 0;
                        graficoConfig.Intervalo = 1;
                    }
                    else
                    {
                        graficoConfig.Intervalo = 1;
                        if (zoomEjeXMin.HasValue)
                        {
                            graficoConfig.MinEje = zoomEjeXMin.Value;
                        }
                        else
                        {
                            // Bar charts start at -1 unless zoomed, so the first bar, placed left
                            // of its number, is not cut off.
                            graficoConfig.MinEje = -1;
                        }

                        if (zoomEjeXMax.HasValue)
                        {
                            graficoConfig.MaxEje = zoomEjeXMax.Value;
                        }
                        else
                        {
                            // Without a zoom the maximum is at least 4: a count of 2 gives 4, a
                            // count of 7 stays 7.
                            graficoConfig.MaxEje = Math.Max(graficoConfig.MaxEje, 4);
                        }
                    }
                    break;
            }

            return graficoConfig;
        }

        /// <summary>
        /// Calcula los valores maximos
        /// </summary>
        /// <param name="tipoGrafico"></param>
        /// <param name="tipoDato"></param>
        /// <param name="caso1"></param>
        /// <param name="caso2"></param>
        /// <returns>Devuelve los valores maximos y minimo para el grafico enviado como parámetro</returns>
        public static GraficoEjeConfig CalcularMaximosEjeY(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, Caso caso1, Caso caso2 = null, bool verFasesFisicas = true, bool verFasesAereas = true, double? zoomEjeYMin = null, double? zoomEjeYMax = null)
        {
            // The default range is 0 to 1000 with interval 1. The minimum and maximum of the data
            // are read for the requested base and type before the switch.
            GraficoEjeConfig graficoConfig = new GraficoEjeConfig { MinEje = 0, MaxEje = 1000, Intervalo = 1 };
            double minValorCaso1 = CalcularMinValor(caso1.Grafo, tipoGrafico, tipoDato, verFasesFisicas, verFasesAereas);
            double maxValorCaso1 = CalcularMaxValor(caso1.Grafo, tipoGrafico, tipoDato, verFasesFisicas, verFasesAereas);
            // With a second case, the lower minimum and the higher maximum of both are kept, so
            // both graphs fit the same Y scale.
            if (caso2 != null)
            {
                // Si se quiere comparar que se evalue los mínimos y máximos de primero para tomar el valor más grande
                double minValorCaso2 = CalcularMinValor(caso2.Grafo, tipoGrafico, tipoDato, verFasesFisicas, verFasesAereas);
                double maxValorCaso2 = CalcularMaxValor(caso2.Grafo, tipoGrafico, tipoDato, verFasesFisicas, verFasesAereas);
                minValorCaso1 = Math.Min(minValorCaso1, minValorCaso2);
                maxValorCaso1 = Math.Max(maxValorCaso1, maxValorCaso2);
            }

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                    switch (tipoDato)
                    {
                        case enTipoDato.PRESION:
                            // Pressure uses caso1's tablet maximum only; caso2's tablet is not
                            // consulted.
                            graficoConfig.MaxEje = caso1.DatosTableta.MaxPresion;
                            graficoConfig.MinEje = 0;
                            break;

                        case enTipoDato.ACELERACION:
                            // Magnitudes are rounded up while keeping their sign: -2.3 gives -3
                            // and 4.1 gives 5.
                            graficoConfig.MinEje = (long)Math.Ceiling(Math.Abs(minValorCaso1)) * (minValorCaso1 >= 0 ? 1 : -1);
                            graficoConfig.MaxEje = (long)Math.Ceiling(Math.Abs(maxValorCaso1)) * (maxValorCaso1 >= 0 ? 1 : -1);
                            if (zoomEjeYMax.HasValue)
                            {
                                // A zoom maximum caps the top, and a negative bottom is mirrored
                                // to it, keeping 0 centered.
                                graficoConfig.MaxEje = Math.Min(graficoConfig.MaxEje, zoomEjeYMax.Value);
                                if (graficoConfig.MinEje < 0)
                                {
                                    graficoConfig.MinEje = -graficoConfig.MaxEje;
                                }
                            }
                            else
                            {
                                // Spans under 5 are widened to even ends: -3 and 1 give -4 and 2.
                                // Wider spans go to multiples of 5: -3 and 7 give -5 and 10.
                                if (Math.Round(graficoConfig.MaxEje - graficoConfig.MinEje) < 5)
                                {
                                    while (graficoConfig.MinEje % 2 != 0)
                                        graficoConfig.MinEje--;
                                    while (graficoConfig.MaxEje % 2 != 0)
                                        graficoConfig.MaxEje++;
                                }
                                else
                                {
                                    while (graficoConfig.MinEje % 5 != 0 && graficoConfig.MinEje % 10 != 0)
                                        graficoConfig.MinEje--;
                                    while (graficoConfig.MaxEje % 5 != 0 && graficoConfig.MaxEje % 10 != 0)
                                        graficoConfig.MaxEje++;
                                }

                                if (graficoConfig.MinEje < 0)
                                {
                                    // With a negative bottom, the interval is half its size: a
                                    // minimum of -4 gives 2. Otherwise the interval grows in steps
                                    // with the top, e.g. a top of 30 gives 10.
                                    graficoConfig.Intervalo = Math.Abs((0 - graficoConfig.MinEje)) / 2;
                                }
                                else
                                {
                                    if (graficoConfig.MaxEje <= 1)
                                    {
                                        graficoConfig.Intervalo = 0.1;
                                    }
                                    if (graficoConfig.MaxEje > 1 && graficoConfig.MaxEje <= 10)
                                    {
                                        graficoConfig.Intervalo = 1;
                                    }
                                    if (graficoConfig.MaxEje > 10 && graficoConfig.MaxEje <= 50)
                                    {
                                        graficoConfig.Intervalo = 10;
                                    }
                                    if (graficoConfig.MaxEje > 50 && graficoConfig.MaxEje <= 150)
                                    {
                                        graficoConfig.Intervalo = 20;
                                    }
                                    if (graficoConfig.MaxEje > 150 && graficoConfig.MaxEje <= 400)
                                    {
                                        graficoConfig.Intervalo = 50;
                                    }
                                    if (graficoConfig.MaxEje > 400)
                                    {
                                        graficoConfig.Intervalo = 100;
                                    }
                                }
                            }
                            // An all-zero acceleration range would have no height, so it becomes
                            // -1 to 1.
                            if (graficoConfig.MinEje == 0 && graficoConfig.MaxEje == 0)
                            {
                                graficoConfig.MinEje = -1;
                                graficoConfig.MaxEje = 1;
                            }
                            break;

                        default:
                            graficoConfig.MinEje = 0;

                            if (maxValorCaso1 >= 1)
                            {
                                // Other time data start at 0 and the top goes up to a multiple of
                                // 5: 12.3 gives 13 and then 15. Values below 1 give a top of 1.
                                graficoConfig.MaxEje = (long)Math.Ceiling(maxValorCaso1);
                                while (graficoConfig.MaxEje % 5 != 0)
                                {
                                    graficoConfig.MaxEje++;
                                }
                            }
                            else
                            {
                                graficoConfig.MaxEje = 1;
                            }
                            break;
                    }
                    break;

                case enTipoBaseGrafico.FASES:
                    switch (tipoDato)
                    {
                        case enTipoDato.PRESION:
                            graficoConfig.MaxEje = caso1.DatosTableta.MaxPresion;
                            graficoConfig.MinEje = 0;
                            break;

                        case enTipoDato.HILO:
                        case enTipoDato.TIEMPO:
                            // Thread length and duration are divided by 1000 after rounding up: a
                            // maximum of 4200.4 gives 4201 / 1000 = 4.201.
                            graficoConfig.MinEje = Math.Ceiling(minValorCaso1) / 1000;
                            graficoConfig.MaxEje = Math.Ceiling(maxValorCaso1) / 1000;
                            break;

                        case enTipoDato.FASES:
                            if (caso2 != null)
                            {
                                // FASES count bars use fixed ranges starting at -1. The top is 4
                                // when comparing, 2 when both kinds are shown for a single case,
                                // and 1 otherwise.
                                graficoConfig.MaxEje = 4;
                                graficoConfig.MinEje = -1;
                            }
                            else
                            {
                                graficoConfig.MaxEje = (verFasesFisicas && verFasesAereas) ? 2 : 1;
                                graficoConfig.MinEje = -1;
                            }
                            break;

                        default:
                            graficoConfig.MinEje = Math.Ceiling(minValorCaso1);
                            graficoConfig.MaxEje = Math.Ceiling(maxValorCaso1);
                            break;
                    }
                    break;
            }

            // The interval is kept no larger than the axis top at this point.
            if (graficoConfig.Intervalo > graficoConfig.MaxEje)
            {
                graficoConfig.Intervalo = graficoConfig.MaxEje;
            }

            // Zoom values replace the computed ends after the switch, so they win over every
            // branch above.
            if (zoomEjeYMax.HasValue)
            {
                graficoConfig.MaxEje = zoomEjeYMax.Value;
            }

            if (zoomEjeYMin.HasValue)
            {
                graficoConfig.MinEje = zoomEjeYMin.Value;
            }

            // Se calcula el intervalo según el rango a mostrar
            if (tipoDato == enTipoDato.PRESION)
            {
                graficoConfig.Intervalo = 128;
            }
            else
            {
                double rango = graficoConfig.MaxEje - graficoConfig.MinEje;
                if (rango <= 5)
                {
                    if (rango == 1)
                    {
                        graficoConfig.Intervalo = graficoConfig.MaxEje / 4;
                    }
                    else
                    {
                        graficoConfig.Intervalo = 1;
                    }
                }
                else
                {
                    graficoConfig.Intervalo = Math.Ceiling(rango / 10);
                }
            }

            // Bar charts get headroom of one interval when the top is closer than that to the
            // data. A top of 45 over a maximum of 44.2 with interval 5 is raised to 50.
            if (tipoGrafico == enTipoBaseGrafico.FASES && tipoDato != enTipoDato.PRESION && tipoDato != enTipoDato.FASES && !zoomEjeYMax.HasValue && graficoConfig.MaxEje - maxValorCaso1 < graficoConfig.Intervalo)
            {
                graficoConfig.MaxEje = Math.Ceiling(graficoConfig.MaxEje + graficoConfig.Intervalo);
            }

            return graficoConfig;
        }

        public static GraficoEjeConfig CalcularMaximosEjeYParaLista(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, List<Caso> casos, bool verLineasFisicas = true, bool verLineasAereas = true, bool verSoloTotales = false, double? zoomEjeYMin = null, double? zoomEjeYMax = null)
        {
            // A null or empty case list gets a fixed range of 0 to 1000 with interval 128.
            if (casos == null || casos.Count == 0)
                return new GraficoEjeConfig { MinEje = 0, MaxEje = 1000, Intervalo = 128 };

            double minValorGlobal = 0;
            double maxValorGlobal = 0;

            // Only the evolution chart gathers values, from the same per-case entries
            // GraficarLineaEvolucion draws with the same flags. For the TIEMPO base, the global
            // minimum and maximum stay 0.
            if (tipoGrafico == enTipoBaseGrafico.LINEA_EVOLUCION)
            {
                List<double> valoresPrecalculados = casos
                    .Where(c => c.Grafo?.Informacion != null)
                    .SelectMany(c => ObtenerValoresPrecalculados(c.Grafo.Informacion, tipoDato, verLineasAereas, verLineasFisicas, verSoloTotales))
                    .Select(m => m.Valor)
                    .ToList();

                if (valoresPrecalculados.Any())
                {
                    minValorGlobal = valoresPrecalculados.Min();
                    maxValorGlobal = valoresPrecalculados.Max();
                }
            }

            var graficoConfig = new GraficoEjeConfig { MinEje = 0, MaxEje = 1000, Intervalo = 1 };

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                case enTipoBaseGrafico.LINEA_EVOLUCION:
                    switch (tipoDato)
                    {
                        case enTipoDato.PRESION:
                            // The pressure top is the highest tablet maximum among the cases; a
                            // case without tablet data counts as 1024.
                            graficoConfig.MaxEje = casos.Max(c => c.DatosTableta?.MaxPresion ?? 1024);
                            graficoConfig.MinEje = 0;
                            break;

                        case enTipoDato.ACELERACION:
                            if (zoomEjeYMax.HasValue)
                            {
                                // The zoomed branch starts from the default top of 1000, so the
                                // result is the smaller of 1000 and the zoom value.
                                graficoConfig.MaxEje = Math.Min(graficoConfig.MaxEje, zoomEjeYMax.Value);
                                if (graficoConfig.MinEje < 0)
                                {
                                    graficoConfig.MinEje = -graficoConfig.MaxEje;
                                }
                            }
                            else
                            {
                                // The acceleration axis is symmetric around 0. Values -0.12 and
                                // 0.07 give a limit of 0.12, rounded up to 0.15, so the axis runs
                                // from -0.15 to 0.15. A limit of 0 becomes 0.05.
                                double limiteAceleracion = Math.Max(Math.Abs(minValorGlobal), Math.Abs(maxValorGlobal));
                                if (limiteAceleracion == 0)
                                {
                                    limiteAceleracion = 0.05;
                                }

                                // Redondear hacia arriba al múltiplo de 0.05 más cercano para mantener cuadrícula limpia
                                double limiteRedondeado = Math.Ceiling(limiteAceleracion / 0.05) * 0.05;

                                graficoConfig.MinEje = -limiteRedondeado;
                                graficoConfig.MaxEje = limiteRedondeado;
                            }

                            if (graficoConfig.MinEje == 0 && graficoConfig.MaxEje == 0)
                            {
                                graficoConfig.MinEje = -0.05;
                                graficoConfig.MaxEje = 0.05;
                            }
                            break;

                        case enTipoDato.HILO:
                        case enTipoDato.TIEMPO:
                            graficoConfig.MinEje = 0;
                            // Thread length and duration are divided by 1000 and rounded up, then
                            // raised to a multiple of 5: 12300 gives 13 and then 15. A negative
                            // minimum gives 1.
                            double maxValorRedondeado = (minValorGlobal >= 0) ? Math.Ceiling(maxValorGlobal / 1000) : 1;
                            if (maxValorRedondeado >= 1)
                            {
                                graficoConfig.MaxEje = maxValorRedondeado;
                                while (graficoConfig.MaxEje % 5 != 0)
                                {
                                    graficoConfig.MaxEje++;
                                }
                            }
                            else
                            {
                                graficoConfig.MaxEje = 1;
                            }
                            break;

                        default:
                            graficoConfig.MinEje = 0;
                            if (maxValorGlobal >= 1)
                            {
                                // Other types start at 0 and round the top up to a multiple of 5.
                                // Values under 1 give a top of 1.
                                graficoConfig.MaxEje = (long)Math.Ceiling(maxValorGlobal);
                                while (graficoConfig.MaxEje % 5 != 0)
                                {
                                    graficoConfig.MaxEje++;
                                }
                            }
                            else
                            {
                                graficoConfig.MaxEje = 1;
                            }
                            break;
                    }
                    break;
            }

            if (graficoConfig.Intervalo > graficoConfig.MaxEje)
            {
                graficoConfig.Intervalo = graficoConfig.MaxEje;
            }

            // Zoom values replace the computed ends after the switch.
            if (zoomEjeYMax.HasValue)
            {
                graficoConfig.MaxEje = zoomEjeYMax.Value;
            }

            if (zoomEjeYMin.HasValue)
            {
                graficoConfig.MinEje = zoomEjeYMin.Value;
            }

            // Calcular el intervalo automáticamente según el tipo de dato y los valores de las líneas
            if (tipoDato == enTipoDato.PRESION)
            {
                graficoConfig.Intervalo = 128;
            }
            else if (tipoDato == enTipoDato.ACELERACION)
            {
                // Acceleration uses a fixed 0.05 interval, matching the 0.05 rounding of its
                // limits.
                graficoConfig.Intervalo = 0.05;
            }
            else
            {
                // Same interval rule as the single-case Y axis: a quarter of the top when the
                // range is exactly 1, 1 for other ranges up to 5, and range / 10 rounded up beyond
                // that.
                double rango = graficoConfig.MaxEje - graficoConfig.MinEje;
                if (rango <= 5)
                {
                    graficoConfig.Intervalo = rango == 1 ? graficoConfig.MaxEje / 4 : 1;
                }
                else
                {
                    graficoConfig.Intervalo = Math.Ceiling(rango / 10);
                }
            }

            // Solo para la linea evolucion            
            if (tipoGrafico == enTipoBaseGrafico.LINEA_EVOLUCION)
            {
                if (!zoomEjeYMax.HasValue && tipoDato != enTipoDato.PRESION)
                {
                    // Evolution lines get one extra interval on top (unless zoomed or pressure),
                    // so the labels above the top points stay inside the plot.
                    graficoConfig.MaxEje = graficoConfig.MaxEje + graficoConfig.Intervalo;
                }
            }

            if (tipoDato == enTipoDato.PRESION && !zoomEjeYMin.HasValue)
            {
                // Pressure's bottom goes half an interval below 0 (-64 with interval 128) unless a
                // zoom minimum is given.
                graficoConfig.MinEje = 0 - graficoConfig.Intervalo * 0.5;
            }

            return graficoConfig;
        }

        /// <summary>
        /// Calcula el valor minimo para el grafico
        /// </summary>
        public static double CalcularMinValor(Grafo grafo, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, bool verFasesFisicas, bool verFasesAereas)
        {

            // Only acceleration over time, and the bar and evolution bases, compute a minimum;
            // every other combination returns 0.
            double valorMinimo = 0;

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                    if (tipoDato == enTipoDato.ACELERACION)
                    {
                        // Needs at least one non-null point. LINQ's Min over an empty double
                        // sequence throws InvalidOperationException.
                        valorMinimo = grafo.Puntos.Where(f => f != null).Min(s => s.Aceleracion);
                    }
                    break;

                case enTipoBaseGrafico.FASES:
                case enTipoBaseGrafico.LINEA_EVOLUCION:
                    // Bar and evolution minima come from the per-phase stacked values, which are
                    // only non-zero for acceleration.
                    valorMinimo = CalcularValorMinimoFasesApiladas(tipoDato, grafo, verFasesFisicas, verFasesAereas);
                    break;
            }

            return valorMinimo;
        }

        /// <summary>
        /// Calcula el valor maximo para el grafico
        /// </summary>
        /// <param name="grafo"></param>
        /// <param name="tipoGrafico"></param>
        /// <param name="obtenerMaxValorGrafo">Indica si el máximo que se busca es del grafo, por defecto busca de la tableta (si aplica)</param>
        /// <returns></returns>
        public static double CalcularMaxValor(Grafo grafo, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, bool verFasesFisicas, bool verFasesAereas, bool obtenerMaxValorGrafo = false)
        {
            // Returns 0 for time-based data types other than pressure, velocity and acceleration.
            double valorMaximo = 0;

            switch (tipoGrafico)
            {
                case enTipoBaseGrafico.TIEMPO:
                    switch (tipoDato)
                    {
                        case enTipoDato.PRESION:
                            // Unless the graph's own maximum is asked for, pressure uses the fixed
                            // 1024, so every pressure chart shares one top by default.
                            valorMaximo = obtenerMaxValorGrafo ? grafo.Informacion.presionMaxima : 1024;
                            break;
                        case enTipoDato.VELOCIDAD:
                            valorMaximo = grafo.Informacion.velocidadMaxima;
                            break;
                        case enTipoDato.ACELERACION:
                            valorMaximo = grafo.Informacion.aceleracionMaxima;
                            break;
                    }
                    break;
                case enTipoBaseGrafico.FASES:
                case enTipoBaseGrafico.LINEA_EVOLUCION:
                    // The visibility flags are passed, but ignorarVisibilidadFases is true, so the
                    // maximum covers every trace kind whatever is shown.
                    valorMaximo = CalcularValorMaximoFasesApiladas(tipoDato, grafo, verFasesFisicas, verFasesAereas, true);
                    break;
            }

            return valorMaximo;
        }

        /// <summary>
        /// Calcula el valor maximo del tiempo
        /// </summary>
        public static double CalcularMaxTiempo(Grafo grafo)
        {
            // Reads the stored duration; grafo and its Informacion must be non-null.
            return grafo.Informacion.duracionTotal;
        }

        /// <summary>
        /// Calcula el valor maximo de fases, verificando si se lo quiere mostrar por numero de fases así
        /// </summary>
        public static long CalcularMaxFases(Grafo grafo, bool verFasesFisicas, bool verFasesAereas, enTipoDato tipoDato)
        {
            // In FASES mode, counts distinct phase numbers of the shown kinds. With physical
            // {1,2,3} and aerial {1,2,4}, both kinds give {1,2,3,4} = 4 and physical alone gives
            // 3. Both flags false falls through to all phases.
            if (tipoDato == enTipoDato.FASES)
            {
                if (!verFasesFisicas || !verFasesAereas)
                {
                    if (verFasesFisicas)
                    {
                        return grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count();
                    }
                    if (verFasesAereas)
                    {
                        return grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count();
                    }
                }
                return grafo.Fases.Select(s => s.Numero).Distinct().Count();
            }

            // For other types the count is taken per kind and the larger is used. Physical {1,2,3}
            // and aerial {1,2,4} give max(3, 3) = 3, since the bars of both kinds share the same
            // number positions.
            long maxFasesFisicas = grafo.Fases.Any(f => f.Tipo == enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count() : 0;
            long maxFasesNoFisicas = grafo.Fases.Any(f => f.Tipo != enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count() : 0;

            // Si se quiere mostrar solo un tipo de fase, se retorna ese número de fases
            if (!verFasesFisicas || !verFasesAereas)
            {
                if (verFasesFisicas)
                {
                    return maxFasesFisicas;
                }
                if (verFasesAereas)
                {
                    return maxFasesNoFisicas;
                }
            }

            // Si se quieren mostrar ambas o todas las fases, devuelve el calculo del mayor 
            return Math.Max(maxFasesFisicas, maxFasesNoFisicas);
        }

        /// <summary>
        /// Calcula el valor minimo de fases, verificando si se lo quiere mostrar por numero de fases así
        /// </summary>
        public static long CalcularMinNumFases(Grafo grafo, bool verFasesFisicas, bool verFasesAereas)
        {
            // The lowest phase number per kind, or 0 for a kind with no phases. With both kinds
            // shown, a missing kind makes the result 0: physical minimum 2 with no aerial phases
            // gives 0.
            long minFasesFisicas = grafo.Fases.Any(f => f.Tipo == enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Min() : 0;
            long minFasesNoFisicas = grafo.Fases.Any(f => f.Tipo != enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Min() : 0;

            // Si se quiere mostrar solo un tipo de fase, se retorna ese número de fases
            if (!verFasesFisicas || !verFasesAereas)
            {
                if (verFasesFisicas)
                {
                    return minFasesFisicas;
                }
                if (verFasesAereas)
                {
                    return minFasesNoFisicas;
                }
            }

            // Si se quieren mostrar ambas o todas las fases, devuelve el calculo del menor 
            return Math.Min(minFasesFisicas, minFasesNoFisicas);
        }


        /// <summary>
        /// Calcula el valor maximo de fases, verificando si se lo quiere mostrar por numero de fases así
        /// </summary>
        public static long CalcularMaxNumFases(Grafo grafo, bool verFasesFisicas, bool verFasesAereas)
        {
            // The highest phase number per kind, or 0 for a missing kind. With both shown the
            // larger is returned, so a missing kind does not lower the result.
            long maxFasesFisicas = grafo.Fases.Any(f => f.Tipo == enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Max() : 0;
            long maxFasesNoFisicas = grafo.Fases.Any(f => f.Tipo != enTipoTrazo.FISICO) ? grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Max() : 0;

            // Si se quiere mostrar solo un tipo de fase, se retorna ese número de fases
            if (!verFasesFisicas || !verFasesAereas)
            {
                if (verFasesFisicas)
                {
                    return maxFasesFisicas;
                }
                if (verFasesAereas)
                {
                    return maxFasesNoFisicas;
                }
            }

            // Si se quieren mostrar ambas o todas las fases, devuelve el calculo del mayor 
            return Math.Max(maxFasesFisicas, maxFasesNoFisicas);
        }

        /// <summary>
        /// Obtengo el formato a mostrar por el tipo de dato que se quiere mostrar
        /// </summary>
        /// <param name="tipoDato">el tipo de dato a mostrar</param>
        /// <returns>formato a mostrar para los tipos de datos</returns>
        public static string ObtenerFormatoPorTipoDato(enTipoDato tipoDato)
        {
            // N0 gives whole numbers with group separators for pressure, NIV and NIP, e.g. 1234.5
            // shows as 1,235 in an English culture. Every other type uses two decimals.
            string formato = string.Empty;

            switch (tipoDato)
            {
                case enTipoDato.PRESION:
                case enTipoDato.NIV:
                case enTipoDato.NIP:
                    formato = "{0:N0}";
                    break;
                default:
                    formato = "{0:F2}";
                    break;
            }

            return formato;
        }

        /// <summary>
        /// Devuelve el valor, dependiendo del tipo de dato enviado como parametro como string
        /// </summary>
        public static string ObtenerValorAMostrar(enTipoDato tipoDato, double valorAcumulado)
        {
            // Delegates to the Formato helpers per type. Types not listed, FASES among them, use
            // the velocity formatter. Callers parse the result with double.Parse, so each
            // formatter must return plain numeric text.
            switch (tipoDato)
            {
                case enTipoDato.VELOCIDAD:
                    return Formato.velocidadParaMostrar(valorAcumulado);
                case enTipoDato.PRESION:
                    return Formato.presionParaMostrar(valorAcumulado);
                case enTipoDato.TIEMPO:
                    return Formato.tiempoParaMostrar(valorAcumulado);
                case enTipoDato.HILO:
                    return Formato.distanciaParaMostrar(valorAcumulado);
                case enTipoDato.ACELERACION:
                    return Formato.aceleracionParaMostrar(valorAcumulado);
                case enTipoDato.NIV:
                    return Formato.nivParaMostrar(valorAcumulado);
                case enTipoDato.NIV_LONGITUD:
                    return Formato.nivLongitudParaMostrar(valorAcumulado);
                case enTipoDato.NIP:
                    return Formato.nipParaMostrar(valorAcumulado);
                case enTipoDato.NIP_LONGITUD:
                    return Formato.nipLongitudParaMostrar(valorAcumulado);
                default:
                    return Formato.velocidadParaMostrar(valorAcumulado);
            }
        }

        /// <summary>
        /// Obtiene el valor de la fase cuando no es fase
        /// </summary>
        /// <param name="fasePunto">la fase a tomar el valor</param>
        /// <param name="tipoDato">el tipo de dato que se va a tomar como valor</param>
        /// <returns>el valor que se busca</returns>
        public static double ObtenerValorFase(Fase fasePunto, enTipoDato tipoDato)
        {
            // A null phase, or a type not listed such as FASES, gives 0.
            double valorFase = 0;
            if (fasePunto != null)
            {

                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        valorFase = fasePunto.VelocidadPromedio;
                        break;

                    case enTipoDato.ACELERACION:
                        valorFase = fasePunto.AceleracionPromedio;
                        break;

                    case enTipoDato.NIV:
                        valorFase = fasePunto.NivTotal;
                        break;

                    case enTipoDato.NIV_LONGITUD:
                        valorFase = fasePunto.NivPorCmTotal;
                        break;

                    case enTipoDato.NIP:
                        valorFase = fasePunto.NipTotal;
                        break;

                    case enTipoDato.NIP_LONGITUD:
                        valorFase = fasePunto.NipPorCmTotal;
                        break;

                    case enTipoDato.PRESION:
                        valorFase = fasePunto.Presion;
                        break;

                    case enTipoDato.TIEMPO:
                        valorFase = fasePunto.DuracionTotal;
                        break;

                    case enTipoDato.HILO:
                        valorFase = fasePunto.LongitudHiloTotal;
                        break;

                    default:
                        valorFase = 0;
                        break;
                }
            }
            return valorFase;
        }

        /// <summary>
        /// Verifica si la fase seleccionada se puede visualizar; la periferica se muestra junto con las aereas
        /// </summary>
        /// <param name="fase">la fase seleccionada</param>
        /// <param name="fasesFisicas">si se muestran las fases fisicas</param>
        /// <param name="fasesAereas">si se muestran las fases aereas</param>
        /// <returns>si la fase se puede mostrar o no</returns>
        private static bool VerificarTipoDeFase(Fase fase, bool fasesFisicas, bool fasesAereas)
        {
            // Peripheral phases follow the aerial flag, so fasesPerifericas has no effect on the
            // bar builders. Any trace kind other than these three returns false.
            return fase.Tipo == enTipoTrazo.FISICO && fasesFisicas ||
                   fase.Tipo == enTipoTrazo.AEREO && fasesAereas ||
                   fase.Tipo == enTipoTrazo.PERIFERICO && fasesAereas;
        }

        /// <summary>
        /// Calcula el valor maximo de un grafico que se va a mostrar por fases, con el calculo de la suma
        /// de los valores de los puntos de las barras con respecto a los tipos de curva de la fase
        /// </summary>
        /// <param name="tipoDato">el tipo de dato que se utilizará para la graficación</param>
        /// <param name="grafo">las fases a revisar para extraer sus valores</param>
        /// <param name="fasesFisicas">valor para verificar que se calculen fases fisicas</param>
        /// <param name="fasesAereas">valor para verificar que se calculen fases aereas</param>
        /// <param name="ignorarVisibilidadFases">si se calculan todas las fases sin importar su visibilidad</param>
        /// <returns>El valor máximo a mostrar en el grafico</returns>
        public static double CalcularValorMaximoFasesApiladas(enTipoDato tipoDato, Grafo grafo, bool fasesFisicas, bool fasesAereas, bool ignorarVisibilidadFases = true)
        {
            // For each phase number, takes the physical and non-physical values and keeps the
            // larger over all numbers. NIV per number: physical 3 + 4 = 7 against aerial 5 gives
            // 7; a second number with physical 2 and aerial 9 raises the result to 9.
            double valorMaximo = 0;
            double sumaFasesFisicas = 0;
            double sumaFasesAereas = 0;
            var fasesAgrupadasPorNumero = grafo.Fases.Where(f => f != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());

            foreach (long numero in fasesAgrupadasPorNumero.Keys)
            {
                sumaFasesFisicas = 0;
                sumaFasesAereas = 0;

                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        // Velocity and acceleration use the average of each kind's phases for that
                        // number, 0 when the kind is absent. The other types add the kind's values
                        // up.
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Any()
                                ? fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.VelocidadPromedio)
                                : 0;
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Any()
                                ? fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Average(s => s.VelocidadPromedio)
                                : 0;
                        }
                        break;

                    case enTipoDato.ACELERACION:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Any()
                                ? fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.AceleracionPromedio)
                                : 0;
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Any()
                                ? fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Average(s => s.AceleracionPromedio)
                                : 0;
                        }
                        break;

                    case enTipoDato.NIV:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        }
                        break;

                    case enTipoDato.NIV_LONGITUD:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivPorCmTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivPorCmTotal);
                        }
                        break;

                    case enTipoDato.NIP:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NipTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NipTotal);
                        }
                        break;

                    case enTipoDato.NIP_LONGITUD:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NipPorCmTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NipPorCmTotal);
                        }
                        break;

                    case enTipoDato.PRESION:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.Presion);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.Presion);
                        }
                        break;

                    case enTipoDato.HILO:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        }
                        break;

                    case enTipoDato.TIEMPO:
                        if (fasesFisicas || ignorarVisibilidadFases)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        }
                        if (fasesAereas || ignorarVisibilidadFases)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        }
                        break;

                    case enTipoDato.FASES:
                        // FASES bars get a fixed 3 per number, so any graph with at least one
                        // phase returns 3.
                        sumaFasesFisicas = 3;
                        sumaFasesAereas = 3;
                        break;
                }

                valorMaximo = Math.Max(valorMaximo, Math.Max(sumaFasesFisicas, sumaFasesAereas));
            }

            // With no phases the loop never runs and 0 is returned.
            return valorMaximo;
        }

        /// <summary>
        /// Calcula el valor minimo de un grafico que se va a mostrar por fases, con el calculo de la suma
        /// de los valores de los puntos de las barras con respecto a los tipos de curva de la fase
        /// </summary>
        /// <param name="tipoDato">el tipo de dato que se utilizará para la graficación</param>
        /// <param name="grafo">las fases a revisar para extraer sus valores</param>
        /// <param name="fasesFisicas">valor para verificar que se calculen fases fisicas</param>
        /// <param name="fasesAereas">valor para verificar que se calculen fases aereas</param>
        /// <returns>El valor mínimo a mostrar en el grafico</returns>
        public static double CalcularValorMinimoFasesApiladas(enTipoDato tipoDato, Grafo grafo, bool fasesFisicas, bool fasesAereas)
        {
            // 999999 marks a hidden kind, so it never wins the Min below. With no phases at all
            // the loop never runs and 999999 is returned.
            double valorMinimo = 999999;
            double sumaFasesFisicas = 999999;
            double sumaFasesAereas = 999999;
            var fasesAgrupadasPorNumero = grafo.Fases.Where(f => f != null).GroupBy(g => g.Numero).ToDictionary(k => k.Key, v => v.ToList());

            foreach (long numero in fasesAgrupadasPorNumero.Keys)
            {
                sumaFasesFisicas = 999999;
                sumaFasesAereas = 999999;

                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.VelocidadPromedio);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.VelocidadPromedio);
                        }
                        break;

                    case enTipoDato.ACELERACION:
                        if (fasesFisicas)
                        {
                            // Acceleration uses the sum of each kind's phase averages for that
                            // number, e.g. -0.3 and -0.2 give -0.5.
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.AceleracionPromedio);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.AceleracionPromedio);
                        }
                        break;

                    case enTipoDato.NIV:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivTotal);
                        }
                        break;

                    case enTipoDato.NIV_LONGITUD:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NivPorCmTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NivPorCmTotal);
                        }
                        break;

                    case enTipoDato.NIP:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NipTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NipTotal);
                        }
                        break;

                    case enTipoDato.NIP_LONGITUD:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.NipPorCmTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.NipPorCmTotal);
                        }
                        break;

                    case enTipoDato.PRESION:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.Presion);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.Presion);
                        }
                        break;

                    case enTipoDato.HILO:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.LongitudHiloTotal);
                        }
                        break;

                    case enTipoDato.TIEMPO:
                        if (fasesFisicas)
                        {
                            sumaFasesFisicas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo == enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        }
                        if (fasesAereas)
                        {
                            sumaFasesAereas = fasesAgrupadasPorNumero[numero].Where(f => f.Tipo != enTipoTrazo.FISICO).Sum(s => s.DuracionTotal);
                        }
                        break;

                }

                // Only acceleration keeps a real minimum. Every other type returns 0 once at least
                // one phase number exists.
                if (tipoDato == enTipoDato.ACELERACION)
                {
                    valorMinimo = Math.Min(valorMinimo, Math.Min(sumaFasesFisicas, sumaFasesAereas));
                }
                else
                {
                    valorMinimo = 0;
                }
            }

            return valorMinimo;
        }

        /// <summary>
        /// Para obtener el tipo de fase a partir de su valor en el eje X, porque ya tiene asignado un valor
        /// numerico relativo
        /// </summary>
        /// <param name="xValue"></param>
        /// <returns>devuelve el tipo de la fase</returns>
        public static enTipoTrazo DeterminarTipoFase(double xValue)
        {
            // Positions are built as numero - 0.5, numero, and i + 0.25. Because 0.5 and 0.25 are
            // exact in binary, the equality tests work. Examples: 2.5 gives FISICO, 3.25 RELLENO,
            // 3 AEREO, anything else such as 3.1 PERIFERICO. Phase 0's physical bar at -0.5 also
            // reads FISICO thanks to Math.Abs.
            double decimalPart = Math.Abs(xValue - Math.Truncate(xValue));

            if (decimalPart == 0.5) return enTipoTrazo.FISICO;
            if (decimalPart == 0.25) return enTipoTrazo.RELLENO;
            if (decimalPart == 0) return enTipoTrazo.AEREO;
            return enTipoTrazo.PERIFERICO;
        }

        /// <summary>
        /// Para obtener el valor del punto, entre los tipos, evaluandolo por si existe el punto,
        /// sino devuelve el valor por default en 0
        /// </summary>
        /// <param name="punto">el punto a comprobar</param>
        /// <param name="tipoDato">el tipo de dato para comprobar un valor del punto</param>
        /// <returns>el valor a evaluar</returns>
        public static double ObtenerValorPunto(Punto punto, enTipoDato tipoDato)
        {
            // A null point, or a type not listed (NIV and NIP among them), gives 0.
            // ObtenerValorParaTiempo maps NIV and NIP to 1 or 0 instead.
            double valorFase = 0;
            if (punto != null)
            {

                switch (tipoDato)
                {
                    case enTipoDato.VELOCIDAD:
                        valorFase = punto.Velocidad;
                        break;

                    case enTipoDato.ACELERACION:
                        valorFase = punto.Aceleracion;
                        break;

                    case enTipoDato.PRESION:
                        valorFase = punto.Presion;
                        break;

                    case enTipoDato.TIEMPO:
                        valorFase = punto.Tiempo;
                        break;

                    case enTipoDato.HILO:
                        valorFase = punto.Hilo;
                        break;
                }
            }
            return valorFase;
        }

        #endregion
    }
}
