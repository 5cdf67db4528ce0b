/*
 * Builds a chart window for one case: a scrolling column of buttons on the left, each tied to a
 * chart base (time or phases) and a data type, and a chart that fills the rest. Every button, and
 * the form's Load, goes through Graficar. Graficar clears the chart and asks SyncfusionHelper for
 * the series and the axis limits of that pair. It then sets fixed axis ranges and adds the series.
 * Any exception from drawing is passed to MostrarMensaje instead of escaping the event handler.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using Syncfusion.Windows.Forms.Chart;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Charts of one case, opened by the "Gráficos" button of the main form. Each button on the
    /// left draws one chart of the case: a value along the time of the recording, or a value per
    /// phase.
    /// </summary>
    public class AnalisisGraficoForm : BaseForm
    {
        private readonly Caso _caso;

        /// <summary>
        /// Top-down with no wrapping keeps the twelve buttons in a single column, and AutoScroll
        /// lets that column scroll when the form is shorter than the buttons.
        /// </summary>
        private readonly FlowLayoutPanel panBotones = new FlowLayoutPanel { Name = "panBotones", Dock = DockStyle.Left, Width = 230, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly ChartControl graficoChartControl = new ChartControl { Name = "graficoChartControl", Dock = DockStyle.Fill };

        public AnalisisGraficoForm(Caso caso)
        {
            _caso = caso;

            Name = "AnalisisGraficoForm";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1000, 600);
            BackColor = Color.WhiteSmoke;

            // The button names are the resource keys of their texts.
            AgregarBoton("btnGrafLineaVel", enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD);
            AgregarBoton("btnGrafLineaAcel", enTipoBaseGrafico.TIEMPO, enTipoDato.ACELERACION);
            AgregarBoton("btnGrafLineaPres", enTipoBaseGrafico.TIEMPO, enTipoDato.PRESION);
            AgregarBoton("btnGrafBarraVel", enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD);
            AgregarBoton("btnGrafBarraPres", enTipoBaseGrafico.FASES, enTipoDato.PRESION);
            AgregarBoton("btnGrafBarraHilo", enTipoBaseGrafico.FASES, enTipoDato.HILO);
            AgregarBoton("btnGrafBarraTiempo", enTipoBaseGrafico.FASES, enTipoDato.TIEMPO);
            AgregarBoton("btnGrafBarraNiv", enTipoBaseGrafico.FASES, enTipoDato.NIV);
            AgregarBoton("btnGrafBarraNivLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD);
            AgregarBoton("btnGrafBarraNip", enTipoBaseGrafico.FASES, enTipoDato.NIP);
            AgregarBoton("btnGrafBarraNipLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIP_LONGITUD);
            AgregarBoton("btnGrafBarraCantidadFases", enTipoBaseGrafico.FASES, enTipoDato.FASES);

            // WinForms docks the last added control first, so the left panel claims its 230 pixels
            // before the filling chart takes what is left. Adding them in the other order would
            // let the chart cover the whole client area.
            Controls.Add(graficoChartControl);
            Controls.Add(panBotones);

            Load += AnalisisGraficoForm_Load;
        }

        private void AnalisisGraficoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The opening chart is the same as the first button's: velocity along the
                // recording time.
                Graficar(enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void AgregarBoton(string nombre, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato)
        {
            var boton = new Button
            {
                Name = nombre,
                Text = ResourceLocalize.ObtenerRecurso(nombre),
                Width = 205,
                Height = 30,
                FlatStyle = FlatStyle.Flat
            };
            // The lambda captures this call's tipoGrafico and tipoDato, so each button keeps its
            // own pair.
            boton.Click += (s, e) =>
            {
                try
                {
                    Graficar(tipoGrafico, tipoDato);
                }
                catch (Exception ex)
                {
                    MostrarMensaje(ex);
                }
            };
            panBotones.Controls.Add(boton);
        }

        /// <summary>
        /// Fills the chart with the series SyncfusionHelper builds for the case, on axes sized to
        /// the case's values.
        /// </summary>
        private void Graficar(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato)
        {
            // Series are cleared before the guard, so a case without points shows an empty chart
            // rather than the previous one.
            graficoChartControl.Series.Clear();

            if (_caso == null || _caso.Grafo == null || _caso.Grafo.CantPuntos == 0)
                return;

            // Only TIEMPO selects the time series; any other base, such as FASES, goes to
            // GraficarPorFase with a new ChartModel.
            ChartSeriesCollection series = tipoGrafico == enTipoBaseGrafico.TIEMPO
                ? SyncfusionHelper.GraficarPorTiempo(_caso.Grafo, tipoDato)
                : SyncfusionHelper.GraficarPorFase(new ChartModel(), _caso.Grafo, tipoDato);

            var ejeX = SyncfusionHelper.CalcularMaximosEjeX(tipoGrafico, tipoDato, _caso);
            var ejeY = SyncfusionHelper.CalcularMaximosEjeY(tipoGrafico, tipoDato, _caso);

            graficoChartControl.PrimaryXAxis.ValueType = ChartValueType.Double;
            // RangeType Set makes the chart use the given minimum, maximum and interval instead of
            // ranging itself from the data.
            graficoChartControl.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
            graficoChartControl.PrimaryXAxis.Range = new MinMaxInfo(ejeX.MinEje, ejeX.MaxEje, ejeX.Intervalo);
            graficoChartControl.PrimaryYAxis.ValueType = ChartValueType.Double;
            graficoChartControl.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
            graficoChartControl.PrimaryYAxis.Range = new MinMaxInfo(ejeY.MinEje, ejeY.MaxEje, ejeY.Intervalo);

            // A null collection from the helper leaves the chart with axes but no series.
            if (series != null)
            {
                foreach (ChartSeries serie in series)
                {
                    graficoChartControl.Series.Add(serie);
                }
            }

            graficoChartControl.Redraw(true);
        }
    }
}
