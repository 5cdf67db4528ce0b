/*
 * Checks the chart series that SyncfusionHelper builds from processed demo cases against the
 * values the cases themselves hold. It also checks the evolution-line form built on three of those
 * cases. Every expected number goes through ObtenerValorAMostrar, the formatting the helper
 * applies, so comparisons are made on shown values rather than raw ones. The form test waits for
 * its chart to fill, then simulates a mouse move over a case to read the differences table.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.Forms;
using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static dallalor.Tests.AnalisisGraficoTests;

namespace dallalor.Tests
{
    /// <summary>
    /// Core's SyncfusionHelper series (by time, by phase, pie, evolution line) for the demo cases,
    /// and frmLineaDeEvolucion (a screen nothing opens) built with three cases.
    /// </summary>
    public class LineaEvolucionTests
    {
        /// <summary>
        /// Non-public instance members, used here to reach the protected OnMouseMove of the chart.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Loads demo case clave and fails with the service's own message if loading reports an
        /// error. It then processes the strokes with both flags false.
        /// </summary>
        private static Caso CasoDemo(int clave)
        {
            var servicio = new CasoService();
            var dto = servicio.CargarBaseDesdeDemo(clave);
            Assert.False(dto.HayError, dto.MensajeError);
            // As MainForm does after opening a case: phases, speeds and totals.
            dto.Caso.Grafo = servicio.ProcesarTrazosGrafo(dto.Caso.Grafo, false, false);
            // The series tests read totals from Informacion, so a null here fails early rather
            // than inside a chart check.
            Assert.NotNull(dto.Caso.Grafo?.Informacion);
            return dto.Caso;
        }

        /// <summary>
        /// Formats a raw value as the helper would show it, then parses it back, so expected and
        /// plotted numbers agree after any unit change or rounding.
        /// </summary>
        private static double Valor(enTipoDato tipo, double v)
        {
            return double.Parse(SyncfusionHelper.ObtenerValorAMostrar(tipo, v));
        }

        [Fact]
        public void SeriePorTiempoSigueLosPuntosDelGrafo()
        {
            Grafo grafo = CasoDemo(1).Grafo;
            ChartSeriesCollection series = SyncfusionHelper.GraficarPorTiempo(grafo, enTipoDato.VELOCIDAD);

            // Only line series are kept, leaving out the fill series that shares the collection.
            var lineas = series.Where(s => s.Type == ChartSeriesType.Line && s.Name != SyncfusionHelper.SERIE_RELLENO).ToList();
            Assert.NotEmpty(lineas);
            // Every sample after the first is plotted at its time with its speed.
            foreach (Punto p in grafo.Puntos.Skip(1))
            {
                // X is the sample time and Y the raw speed, compared exactly.
                Assert.Contains(lineas.SelectMany(s => s.Points), cp => cp.X == p.Tiempo && cp.YValues[0] == p.Velocidad);
            }
        }

        [Fact]
        public void SeriePorFaseUnaBarraPorFase()
        {
            Grafo grafo = CasoDemo(1).Grafo;
            ChartSeriesCollection series = SyncfusionHelper.GraficarPorFase(new ChartModel(), grafo, enTipoDato.HILO);

            // Exactly one series must be named Fisicos; Single fails on none or on several.
            ChartSeries fisicos = series.Single(s => s.Name == "Fisicos");
            // Null phase entries are skipped, and the physical series needs one bar per non-null
            // physical phase.
            var fasesFisicas = grafo.Fases.Where(f => f != null && f.Tipo == enTipoTrazo.FISICO).ToList();
            Assert.Equal(fasesFisicas.Count, fisicos.Points.Count);
            // Physical bars stand half a unit left of their phase number, with the phase length.
            foreach (Fase f in fasesFisicas)
            {
                // For example, physical phase 3 puts its bar at X 2.5, with its total length as
                // formatted for display.
                Assert.Contains(fisicos.Points, cp => cp.X == f.Numero - 0.5 && cp.YValues[0] == Valor(enTipoDato.HILO, f.LongitudHiloTotal));
            }
        }

        [Fact]
        public void TortaDeTiemposSumaElTotal()
        {
            Grafo grafo = CasoDemo(1).Grafo;
            ChartSeries torta = SyncfusionHelper.GraficarTorta(grafo, enTipoDato.TIEMPO).Single();

            Assert.Equal(ChartSeriesType.Pie, torta.Type);
            // Three slices are expected, and only the first one's label is checked below.
            Assert.Equal(3, torta.Points.Count);
            double total = grafo.Fases.Where(f => f != null).Sum(f => (double)f.DuracionTotal);
            // The slices add up to the summed durations of the non-null phases, within six
            // decimals.
            Assert.Equal(total, torta.Points.Sum(p => p.YValues[0]), 6);
            double fisico = grafo.Fases.Where(f => f != null && f.Tipo == enTipoTrazo.FISICO).Sum(f => (double)f.DuracionTotal);
            // The first slice's label is the physical-strokes text, a space, and the physical
            // share as a percentage with two decimals in the current culture's style.
            Assert.Equal(ResourceLocalize.ObtenerRecurso("msgHilosFisicos") + string.Format(" {0:P2}", fisico / total), torta.Styles[0].Text);
        }

        [Fact]
        public void LineaEvolucionUnPuntoPorCasoConSuTexto()
        {
            var casos = new List<Caso> { CasoDemo(1), CasoDemo(2), CasoDemo(3) };
            // The TOTAL series gets X values 1, 2 and 3 in the order of the case list.
            ChartSeriesCollection series = SyncfusionHelper.GraficarLineaEvolucion(casos, enTipoDato.HILO, true, true, true);

            ChartSeries total = series.Single(s => s.Name == "TOTAL");
            Assert.Equal(new double[] { 1, 2, 3 }, total.Points.Select(p => p.X));
            for (int i = 0; i < casos.Count; i++)
            {
                InformacionGrafo info = casos[i].Grafo.Informacion;
                // TOTAL adds the physical, aerial and peripheral lengths. The point is compared
                // after display formatting, and its label is that formatted string.
                double esperado = Valor(enTipoDato.HILO, info.longitudTotalHilosFisicos + info.longitudTotalHilosAereos + info.longitudTotalHilosPerifericos);
                Assert.Equal(esperado, total.Points[i].YValues[0]);
                Assert.Equal(SyncfusionHelper.ObtenerValorAMostrar(enTipoDato.HILO, info.longitudTotalHilosFisicos + info.longitudTotalHilosAereos + info.longitudTotalHilosPerifericos), total.Styles[i].Text);
            }

            // Demo 1 has no peripheral phases: its aerial acceleration point is the aerial average.
            Assert.Equal(0, casos[0].Grafo.Informacion.cantidadFasesPerifericasMedias);
            // Called without the three flags; only demo 1's point in the combined series is
            // checked.
            ChartSeries aceleracion = SyncfusionHelper.GraficarLineaEvolucion(casos, enTipoDato.ACELERACION).Single(s => s.Name == "AEREAS_Y_PERIFERICAS");
            Assert.Equal(Valor(enTipoDato.ACELERACION, casos[0].Grafo.Informacion.aceleracionPromedioHilosAereos), aceleracion.Points[0].YValues[0]);
        }

        [Fact]
        public void FormLineaDeEvolucionGraficaLongitudYTablaDeDiferencias()
        {
            var casos = new List<Caso> { CasoDemo(1), CasoDemo(2), CasoDemo(3) };
            // The form takes the cases in list order and is disposed at the end of the test.
            using (var form = new frmLineaDeEvolucion(casos))
            {
                form.Show();
                var chart = Campo<ChartControl>(form, "grafico1ChartControl");
                // Load starts the length chart by clicking its button from a worker thread.
                var limite = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < limite && !(chart.Series.Count > 0 && chart.Series[0].Name == "FASES_FISICAS"))
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                // The data type the form starts with is HILO.
                Assert.Equal(enTipoDato.HILO, form.TipoDato);
                Assert.Equal(ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_LONGITUD_HILO_CASO"), Campo<Label>(form, "lblTituloGrafico1").Text);
                ChartSeries fisicas = chart.Series.Cast<ChartSeries>().Single(s => s.Name == "FASES_FISICAS");
                Assert.Equal(casos.Count, fisicas.Points.Count);
                // One physical point per case, in case order, holding its displayed physical
                // length.
                Assert.Equal(casos.Select(c => Valor(enTipoDato.HILO, c.Grafo.Informacion.longitudTotalHilosFisicos)), fisicas.Points.Select(p => p.YValues[0]));

                // Moving the mouse over the second case fills the table with its change against the first.
                Rectangle area = chart.ChartArea.RenderBounds;
                // ValueToCoefficient(2) gives where X 2 sits as a fraction of the axis. Scaling it
                // by the plot width and adding the left edge gives the pixel column of the second
                // case.
                int x = area.Left + (int)Math.Round(chart.PrimaryXAxis.ValueToCoefficient(2) * area.Width);
                // OnMouseMove is protected on Control, so it is invoked by reflection at the
                // plot's mid-height with no button pressed, as a plain hover would raise it.
                typeof(Control).GetMethod("OnMouseMove", Privado).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, area.Top + area.Height / 2, 0) });
                var tabla = Campo<DataGridView>(form, "_dgvTooltip");
                Assert.True(tabla.Visible);
                // The table is as wide as its columns (each wider than a header's few letters) and its border.
                Assert.All(tabla.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Width > 40));
                // For example, three 80 px columns make the table 243 px wide.
                Assert.Equal(tabla.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + 3, tabla.Width);
                DataGridViewRow fila = tabla.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == ResourceLocalize.ObtenerRecurso("lblFaseFisica"));
                double v1 = fisicas.Points[0].YValues[0], v2 = fisicas.Points[1].YValues[0];
                // The change is measured against the absolute value of the first case, so a
                // negative base keeps the sign right. For example, 10 to 12 gives +20.00 % and 10
                // to 8 gives -20.00 %.
                double pct = (v2 - v1) / Math.Abs(v1) * 100;
                // A plus sign is added only to positive changes; a negative change carries its own
                // minus.
                Assert.Equal((pct > 0 ? "+" : "") + pct.ToString("F2") + " %", fila.Cells[2].Value);
            }
        }
    }
}
