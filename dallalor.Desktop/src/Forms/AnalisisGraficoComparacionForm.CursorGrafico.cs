/*
 * Keeps the comparison chart in step with the mouse: as the cursor moves over the plot area, the
 * handler turns its position into an x time, finds for each graph the record at or before that
 * time, and writes that record's values into the chart points at that x. The _actualizandoSeries
 * flag blocks re-entry while the update runs and is cleared on every exit path, including the
 * exception path. The plot area and axes come from ControlGrafico, while the updated series are
 * looked up by unique ID in ControlGraficoCalculo.Chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using dallalor.Core.Models;
using Syncfusion.Windows.Forms.Chart;

namespace dallalor.Desktop.Forms
{
    public partial class AnalisisGraficoComparacionForm : BaseForm
    {
        private void ControlGraficoCalculo_ChartMouseMove(object sender, ChartRegionMouseEventArgs e)
        {
            try
            {
                // Re-entry guard: a move event raised while series are being rewritten returns at
                // once, so the flag must be cleared before any return below or every later move
                // would be ignored.
                if (_actualizandoSeries) return;
                _actualizandoSeries = true;
                // With no comparison series loaded there is nothing to update, so the flag is
                // cleared and the handler leaves.
                if (_seriesComparadoList == null)
                {
                    _actualizandoSeries = false;
                    return;
                }
                // comprueba que desplaza el cursor sobre el area de graficacion
                if (e.Region == (object)ControlGrafico.Area)
                {
                    var ca = ControlGrafico.Area;
                    ControlGrafico.EnableZooming = true;
                    // obtiene los valores del eje x
                    var xMin = (long)ControlGrafico.Area.PrimaryXAxis.VisibleRange.Start;
                    var xMax = (long)ControlGrafico.Area.PrimaryXAxis.VisibleRange.End;
                    // Mouse position converted to an axis value and truncated, so a cursor at 41.8
                    // maps to time 41; that whole value is then matched exactly against point
                    // Tiempo and chart X values.
                    var pointToValue = ca.PointToValue(ControlGrafico.Area.PrimaryXAxis, new Point(e.X, e.Y));
                    long xCalculado = (long)pointToValue;
                    ControlGrafico.Area.Tooltip.Text =
                        $"x: {(long)pointToValue}";
                    var grafos = _grafoList;
                    var tipos = dallalor.Core.Helpers.SyncfusionHelper.ObtenerRegistroTipoDato();
                    int contador = 0;
                    foreach (dallalor.Core.Models.Grafo grafo in grafos)
                    {
                        // primer punto de la fase en el tiempo de calculo (x)
                        var punto = grafo.Fases.SelectMany(x => x.Puntos).FirstOrDefault(x => (x != null) && x.Tiempo == xCalculado);
                        
                        // si primer punto es nulo
                        if (punto == null)
                        {
                            // primer punto anterior al tiempo de calculo (x) del mayor al menor
                            var punto2 = grafo.Fases.SelectMany(x => x.Puntos).Where(x => x.Tiempo <= xCalculado)
                                .OrderByDescending(x => x.Tiempo)
                                .FirstOrDefault(x => (x != null));
                            
                            // Si el punto anterior es nulo
                            if (punto2 == null)
                            {
                                // momento posterior en el grafo al tiempo de calculo
                                var numeroRegistro = grafo.Fases.FirstOrDefault().Puntos.Where(x => (x != null) && !(x.Tiempo < xCalculado)).First().NumeroRegistro;
                                // No point at or before x: the synthetic point takes its register
                                // number from the first point of the first phase at or after x,
                                // and V1 to V3 take the phase-level value for selected phases and
                                // 0 for the rest.
                                punto = new Punto
                                {
                                    NumeroRegistro = numeroRegistro,
                                    V1 = _fasesSeleccionados.Any(s => (int)s.Numero == 1) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[0], this.TipoDato) : 0,
                                    V2 = _fasesSeleccionados.Any(s => (int)s.Numero == 2) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[1], this.TipoDato) : 0,
                                    V3 = _fasesSeleccionados.Any(s => (int)s.Numero == 3) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[2], this.TipoDato) : 0,
                                    DatosCustomList = null,
                                    Tiempo = xCalculado
                                };
                            }
                            else
                            {
                                // Same synthetic point, but it carries the register number of the
                                // latest point at or before x, so later lookups resolve to that
                                // earlier record.
                                punto = new Punto
                                {
                                    NumeroRegistro = punto2.NumeroRegistro,
                                    V1 = _fasesSeleccionados.Any(s => (int)s.Numero == 1) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[0], this.TipoDato) : 0,
                                    V2 = _fasesSeleccionados.Any(s => (int)s.Numero == 2) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[1], this.TipoDato) : 0,
                                    V3 = _fasesSeleccionados.Any(s => (int)s.Numero == 3) ? dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(grafo.Fases[2], this.TipoDato) : 0,
                                    DatosCustomList = null,
                                    Tiempo = xCalculado
                                };
                            }
                            
                            // Custom data is copied only from the earlier point; when there is
                            // none, the empty sequence makes this loop do nothing.
                            foreach (dallalor.Core.Models.DatosCustom d in punto2?.DatosCustomList ?? Enumerable.Empty<DatosCustom>())
                            {
                                // Bitmask subset test: an item is kept only when all of its type
                                // bits are set in TipoDato, e.g. item type 4 with TipoDato 6 gives
                                // 4 & 6 = 4 and is copied, while with TipoDato 2 it gives 0 and is
                                // skipped.
                                if ((dallalor.Core.Helpers.SyncfusionHelper.ObtenerTipoDatoFromName(d.Nombre) & this.TipoDato) ==
                                    dallalor.Core.Helpers.SyncfusionHelper.ObtenerTipoDatoFromName(d.Nombre))
                                {
                                    // The list starts null on the synthetic point and is created
                                    // on the first accepted item.
                                    punto.DatosCustomList = punto.DatosCustomList ?? new List<DatosCustom>();
                                    punto.DatosCustomList.Add(new DatosCustom(d.Nombre, d.Unidad, d.Valor));
                                }
                            }
                        }

                        // Incremented before the phase loop, so IDs start at 1 and the first
                        // graph's phase 2 is looked up as ChModelo1_Fase2.
                        contador++;
                        // Every phase is walked whether selected or not; the ESTADO branch checks
                        // the selection, the other branch does not.
                        foreach (dallalor.Core.Models.Fase fase in grafo.Fases)
                        {
                            foreach (var tipo in tipos)
                            {
                                // ESTADO values come from the phase point with the resolved
                                // register number, only for selected phases and with no
                                // visible-range check.
                                if (tipo == dallalor.Core.Helpers.Constantes.ESTADO)
                                {
                                    Core.Models.Punto _punto0 = _fasesSeleccionados.FirstOrDefault(x => x.Numero == fase.Numero) != null
                                        ? fase.Puntos.Where(x => x.NumeroRegistro == punto.NumeroRegistro)
                                            .FirstOrDefault()
                                        : null;
                                    if (_punto0 != null &&
                                        _fasesSeleccionados.FirstOrDefault(x => x.Numero == fase.Numero) != null)
                                    {
                                        string uniqueIdLab0 = "Ch" + "Modelo" + contador + "_Fase" + fase.Numero;
                                        var serie =
                                            ControlGraficoCalculo.Chart.GetStripLinesOrSeriesFromUniqueID(uniqueIdLab0);

                                        if (serie == null)
                                        {
                                            // A missing series skips to the next data type, not to
                                            // the next phase.
                                            continue;
                                        }

                                        // Chart points are matched by exact X equality with the
                                        // truncated time, so nothing is written when no point sits
                                        // at that whole value.
                                        var chartPoint0 = serie.Points.Where(x => x.X == (double)xCalculado).FirstOrDefault();
                                        if (chartPoint0 != null)
                                            chartPoint0.Y = dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(_punto0, fase.Numero, tipo);
                                    }
                                }
                                else
                                {
                                    // Only the visible point with the resolved point's register
                                    // writes to the chart point at xCalculado.
                                    foreach (var punto3 in fase.Puntos.Where(x =>
                                                 x.Tiempo >= xMin && x.Tiempo <= xMax &&
                                                 x.NumeroRegistro == punto.NumeroRegistro))
                                    {
                                        string uniqueIdLab = "Ch" + "Modelo" + contador + "_Fase" + fase.Numero;
                                        var serie =
                                            ControlGraficoCalculo.Chart.GetStripLinesOrSeriesFromUniqueID(uniqueIdLab);
                                        // Fallback for graphs charted as one series without a
                                        // phase suffix, e.g. ChModelo1 instead of ChModelo1_Fase2.
                                        if (serie == null && uniqueIdLab.Contains("Fase"))
                                        {
                                            uniqueIdLab = "Ch" + "Modelo" + contador;
                                            serie = ControlGraficoCalculo.Chart.GetStripLinesOrSeriesFromUniqueID(uniqueIdLab);
                                        }

                                        if (serie == null)
                                        {
                                            continue;
                                        }

                                        var chartPoint = serie.Points.Where(x => x.X == (double)xCalculado).FirstOrDefault();
                                        if (chartPoint == null)
                                        {
                                            continue;
                                        }

                                        // Y is recomputed for this phase and data type; if several
                                        // visible points share the register number, the last one
                                        // written wins.
                                        chartPoint.Y =
                                            dallalor.Core.Helpers.SyncfusionHelper.ObtenerValorFase(punto3, fase.Numero, tipo);
                                    }
                                }
                            }
                        }
                    }
                }

                // Normal exit, also reached when the cursor is outside the plot area.
                _actualizandoSeries = false;
            }
            catch (Exception ex)
            {
                // Cleared here too so a failure does not leave the guard set; the error goes to
                // MostrarMensaje instead of propagating.
                _actualizandoSeries = false;
                MostrarMensaje(ex);
            }
        }
    }
}
