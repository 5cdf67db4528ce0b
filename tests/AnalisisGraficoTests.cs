/*
 * Tests the two-case chart comparison screen built from the first two demo cases, reaching its
 * private controls, fields and event handlers by reflection. Much of the form's drawing finishes
 * after a handler returns, so each step that redraws is followed by EsperarHasta, which pumps the
 * message loop until a visible result appears, such as chart series, a new panel image or a hidden
 * loader panel. Windows the form opens are found through Application.OpenForms. File and message
 * dialogs are answered by the timer from ResponderDialogos, which keeps answering until it is
 * disposed. Tests that write files get a new temporary folder each.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using dallalor.Desktop.Forms;
using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace dallalor.Tests
{
    /// <summary>
    /// The pairwise chart screen (AnalisisGraficoComparacionForm) on two demo cases, and the
    /// screens its buttons open. Dialogs are answered by a timer, as a user would.
    /// </summary>
    public class AnalisisGraficoTests
    {
        /// <summary>
        /// Matches private instance members only, so Campo and Llamar reach the fields and handlers
        /// the forms keep private, but they find no public or static member.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Keys are sorted before indexing, so indices 0 and 1 pick the same two cases on every
        /// run, whatever order the dictionary gives; an index past the last key makes ElementAt
        /// throw.
        /// </summary>
        internal static Caso CasoDemo(int indice)
        {
            var key = CasosDemo.Casos.Keys.OrderBy(k => k).ElementAt(indice);
            var servicio = new CasoService();
            var caso = servicio.CargarBaseDesdeDemo(key).Caso;
            // As the comparison screen does after opening a case: phases, speeds and totals.
            caso.Grafo = servicio.ProcesarTrazosGrafo(caso.Grafo, true, true);
            return caso;
        }

        internal static T Campo<T>(object objeto, string campo)
        {
            // A name that is not a private instance field gives a null FieldInfo, so this throws
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)objeto.GetType().GetField(campo, Privado).GetValue(objeto);
        }

        internal static object Llamar(object objeto, string metodo, params object[] args)
        {
            // Takes the first private method with this name and this argument count, so overloads
            // with the same count are not told apart by type; no match makes First throw, and an
            // exception inside the method comes out wrapped in TargetInvocationException.
            return objeto.GetType().GetMethods(Privado).First(m => m.Name == metodo && m.GetParameters().Length == args.Length).Invoke(objeto, args);
        }

        internal static void Click(object objeto, string handler, object sender = null)
        {
            // Calls the handler as its control would, with empty event args; any returned value is
            // dropped, so an async void handler may still be running when this returns.
            Llamar(objeto, handler, sender, EventArgs.Empty);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds (async void handlers go on meanwhile).
        /// </summary>
        internal static void EsperarHasta(Func<bool> condicion, int segundos = 60)
        {
            // The limit is checked before each pump, so a condition that never holds fails the
            // test with "timeout" instead of hanging, and one that already holds returns at once
            // without pumping.
            var limite = DateTime.Now.AddSeconds(segundos);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "timeout");
                // Pumping runs the form's queued messages, including continuations of its awaited
                // work posted to this thread; the short sleep keeps the loop from spinning at full
                // speed.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        internal static void Esperar(object tarea)
        {
            // Takes the object Llamar returned from a Task-returning method.
            var t = (Task)tarea;
            // The task is waited for by pumping rather than by blocking, so continuations that
            // need this thread's message loop can run.
            EsperarHasta(() => t.IsCompleted);
            // Once the task is complete, GetResult rethrows any exception it ended with,
            // unwrapped.
            t.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Answers file dialogs with the given file; message boxes are closed and their text kept.
        /// </summary>
        internal static System.Windows.Forms.Timer ResponderDialogos(string archivo, List<string> mensajes)
        {
            // A Windows Forms timer ticks on this thread only while messages are pumped, which
            // includes the modal loop of a dialog; so a handler blocked showing a dialog is
            // answered here and then returns to the test.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A snapshot is taken because closing a form changes OpenForms, which would break
                // the enumeration.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "DialogForm")
                    {
                        // A file dialog window is recognised by its type name: the file name is
                        // typed into its name box and its open/save button handler is run, as a
                        // user picking that file would do.
                        var fd = (FileDialog)f.GetType().GetField("owner", Privado).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Privado).GetValue(fd)).Text = archivo;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Privado).Invoke(fd, new object[] { null, EventArgs.Empty });
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text of each control in the box is kept, joined with spaces, so a
                        // test can check that no message appeared; closing the box lets the code
                        // that showed it go on.
                        mensajes.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.Close();
                    }
                }
            };
            // The timer keeps running until the caller disposes it, which the tests do with a
            // using block around the action that opens the dialogs.
            timer.Start();
            return timer;
        }

        private static string NuevaCarpeta()
        {
            // A GUID in the name gives each test an empty folder of its own, so files exported by
            // an earlier run are never read back.
            var carpeta = Path.Combine(Path.GetTempPath(), "analisis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        private static AnalisisGraficoComparacionForm AbrirComparacion()
        {
            var form = new AnalisisGraficoComparacionForm(CasoDemo(0), CasoDemo(1), enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD);
            form.Show();
            // The load draws both graphs and clicks the chart button of the type received.
            EsperarHasta(() => Campo<ChartControl>(form, "grafico1ChartControl").Series.Count > 0
                && Campo<Panel>(form, "panReprodGrafoComparacion").BackgroundImage != null);
            return form;
        }

        private static int Series(Form form, string chart)
        {
            return Campo<ChartControl>(form, chart).Series.Count;
        }

        [Fact]
        public void CadaBotonDibujaLosGraficosDeLosDosCasos()
        {
            using (var form = AbrirComparacion())
            {
                // Each button paired with the chart type and data type the form must report after
                // it is clicked.
                var botones = new[]
                {
                    ("btnGrafLineaVel", enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD),
                    ("btnGrafLineaAcel", enTipoBaseGrafico.TIEMPO, enTipoDato.ACELERACION),
                    ("btnGrafLineaPres", enTipoBaseGrafico.TIEMPO, enTipoDato.PRESION),
                    ("btnGrafBarraVel", enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD),
                    ("btnGrafBarraNivLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD),
                    ("btnGrafBarraPres", enTipoBaseGrafico.FASES, enTipoDato.PRESION),
                    ("btnGrafBarraNipLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIP_LONGITUD),
                    ("btnGrafBarraHilo", enTipoBaseGrafico.FASES, enTipoDato.HILO),
                    ("btnGrafBarraTiempo", enTipoBaseGrafico.FASES, enTipoDato.TIEMPO),
                    ("btnTortaTrazos", enTipoBaseGrafico.PORCENTAJE, enTipoDato.HILO),
                    ("btnTortaTiempoTrazos", enTipoBaseGrafico.PORCENTAJE, enTipoDato.TIEMPO),
                };
                foreach (var (nombre, tipo, dato) in botones)
                {
                    // The first chart is cleared before each click, so the wait for series can
                    // only be met by the redraw this click causes and not by the previous one.
                    Campo<ChartControl>(form, "grafico1ChartControl").Series.Clear();
                    Campo<Button>(form, nombre).PerformClick();
                    // The loader must also be hidden, since series can appear before the rest of
                    // the drawing has finished.
                    EsperarHasta(() => Series(form, "grafico1ChartControl") > 0 && !Campo<Panel>(form, "panelLoader").Visible);

                    Assert.Equal(tipo, form.TipoGrafico);
                    Assert.Equal(dato, form.TipoDato);
                    Assert.True(Series(form, "grafico2ChartControl") > 0, nombre);
                    // Pie charts split one case by stroke type: no comparison chart, no graph button.
                    Assert.Equal(tipo != enTipoBaseGrafico.PORCENTAJE, Series(form, "graficoComparacionChartControl") > 0);
                    Assert.Equal(tipo != enTipoBaseGrafico.PORCENTAJE, Campo<ToolStripDropDownButton>(form, "tsVerGrafo").Visible);
                    // The clicked button keeps an orange border, marking the chart shown.
                    Assert.Equal(Color.Orange, Campo<Button>(form, nombre).FlatAppearance.BorderColor);
                }
            }
        }

        private static int Puntos(Form form, string chart)
        {
            // Counts the points of visible series only, summed over all of them, so series hidden
            // by a phase filter add nothing.
            return Campo<ChartControl>(form, chart).Series.Cast<ChartSeries>().Where(s => s.Visible).Sum(s => s.Points.Count);
        }

        private static int PixelesDeTrazo(Panel panel)
        {
            // The panel image must be a Bitmap, or this cast throws.
            var imagen = (Bitmap)panel.BackgroundImage;
            int cuenta = 0;
            // Every second pixel in each direction is sampled, a quarter of the image: a 400 x 300
            // image gives 200 x 150 = 30000 samples, and those neither white nor fully transparent
            // are counted as stroke.
            for (int x = 0; x < imagen.Width; x += 2)
                for (int y = 0; y < imagen.Height; y += 2)
                    if (imagen.GetPixel(x, y).ToArgb() != Color.White.ToArgb() && imagen.GetPixel(x, y).A > 0) cuenta++;
            return cuenta;
        }

        [Fact]
        public void FiltrosDeFaseRedibujanGraficosYGrafos()
        {
            using (var form = AbrirComparacion())
            {
                Campo<Button>(form, "btnGrafBarraVel").PerformClick();
                EsperarHasta(() => form.TipoGrafico == enTipoBaseGrafico.FASES && !Campo<Panel>(form, "panelLoader").Visible);
                // Bar count and stroke pixel count with all phases shown, the reference for the
                // filter below.
                var barrasTodas = Puntos(form, "grafico1ChartControl");
                var trazoTodas = PixelesDeTrazo(Campo<Panel>(form, "panReprodGrafo1"));
                var imagen = Campo<Panel>(form, "panReprodGrafo1").BackgroundImage;

                Click(form, "VerFasesSoloFisicasButton_Click");
                // Waiting for a different image object in graph 1 relies on the redraw replacing
                // the panel's image rather than drawing into it; the comparison panel must also
                // have its image again.
                EsperarHasta(() => Campo<Panel>(form, "panReprodGrafoComparacion").BackgroundImage != null && Campo<Panel>(form, "panReprodGrafo1").BackgroundImage != imagen && !Campo<Panel>(form, "panelLoader").Visible);
                Assert.True(form.VerFasesFisicas);
                Assert.False(form.VerFasesAereas);
                // Physical phases only must give fewer bars and fewer inked pixels than all
                // phases; the messages carry both numbers when the check fails.
                Assert.True(Puntos(form, "grafico1ChartControl") < barrasTodas, "barras " + Puntos(form, "grafico1ChartControl") + " " + barrasTodas);
                Assert.True(PixelesDeTrazo(Campo<Panel>(form, "panReprodGrafo1")) < trazoTodas, "trazo " + PixelesDeTrazo(Campo<Panel>(form, "panReprodGrafo1")) + " " + trazoTodas);

                Click(form, "VerFasesTodasButton_Click");
                // The full bar count is part of the wait condition, so the test waits for all the
                // bars to come back rather than checking once.
                EsperarHasta(() => form.VerFasesAereas && !Campo<Panel>(form, "panelLoader").Visible && Puntos(form, "grafico1ChartControl") == barrasTodas);

                // The pressure bars turn physical phases back on before they are drawn.
                Campo<Button>(form, "btnGrafBarraPres").PerformClick();
                EsperarHasta(() => form.TipoDato == enTipoDato.PRESION && !Campo<Panel>(form, "panelLoader").Visible);
                var barrasPresion = Puntos(form, "grafico1ChartControl");
                Click(form, "VerFasesSoloAereasButton_Click");
                // After only aerial phases are chosen, the wait holds until physical phases are
                // off; a second click on pressure must turn them back on and restore the same bar
                // count as before.
                EsperarHasta(() => !form.VerFasesFisicas && !Campo<Panel>(form, "panelLoader").Visible);
                Campo<Button>(form, "btnGrafBarraPres").PerformClick();
                EsperarHasta(() => form.VerFasesFisicas && !Campo<Panel>(form, "panelLoader").Visible);
                Assert.Equal(barrasPresion, Puntos(form, "grafico1ChartControl"));
            }
        }

        [Fact]
        public void EscaladoManualAplicaDesplazaYReinicia()
        {
            using (var form = AbrirComparacion())
            {
                var chart = Campo<ChartControl>(form, "grafico1ChartControl");
                // Kept to check that resetting the scale restores the automatic range.
                var maxAutomatico = chart.PrimaryXAxis.Range.Max;

                // Velocity over time: X in seconds, Y in the data's unit.
                Campo<NumericUpDown>(form, "txtXManualZoom").Value = 2;
                Campo<NumericUpDown>(form, "txtYManualZoom").Value = 10;
                Click(form, "btnAplicaEscala_Click");
                // The 2 seconds entered for X become an axis maximum of 2000, so the X axis is in
                // milliseconds, while the 10 entered for Y is used unchanged.
                Assert.Equal(2000, chart.PrimaryXAxis.Range.Max);
                Assert.Equal(10, chart.PrimaryYAxis.Range.Max);
                // The comparison chart takes the same X scale as the first chart.
                Assert.Equal(2000, Campo<ChartControl>(form, "graficoComparacionChartControl").PrimaryXAxis.Range.Max);
                // The pan buttons show only while a manual scale is applied, and they are hidden
                // again after the reset.
                Assert.True(Campo<Button>(form, "btnZoomMoveRight").Visible);

                Click(form, "btnZoomMoveRight_Click");
                // Panning right moves both ends of the X range up, past 0 and past 2000.
                Assert.True(chart.PrimaryXAxis.Range.Min > 0);
                Assert.True(chart.PrimaryXAxis.Range.Max > 2000);
                Click(form, "btnZoomMoveUp2_Click");
                Assert.True(chart.PrimaryYAxis.Range.Max > 10);

                Click(form, "btnResetEscala_Click");
                Assert.Equal(maxAutomatico, chart.PrimaryXAxis.Range.Max);
                Assert.False(Campo<Button>(form, "btnZoomMoveRight").Visible);
            }
        }

        [Fact]
        public void FondoDeImagenSeEligeYSeQuita()
        {
            // The background is a 50 x 30 LightBlue PNG in this test's own folder, so any
            // background pixel drawn must be LightBlue.
            var carpeta = NuevaCarpeta();
            var fondo = Path.Combine(carpeta, "fondo.png");
            using (var bmp = new Bitmap(50, 30))
            {
                using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.LightBlue); }
                bmp.Save(fondo, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (var form = AbrirComparacion())
            {
                var imagen = Campo<Panel>(form, "panReprodGrafo2").BackgroundImage;
                using (ResponderDialogos(fondo, new List<string>()))
                {
                    Click(form, "tsElegirFondo_Click");
                    // The wait stays inside the using block, so the timer is still answering while
                    // the dialog is open; panel 2 must get a new image.
                    EsperarHasta(() => Campo<Panel>(form, "panReprodGrafo2").BackgroundImage != imagen);
                }
                // Choosing a background once sets it on both cases.
                Assert.NotNull(form.Caso1.Grafo.GrafoDibujado.ImagenFondo);
                Assert.NotNull(form.Caso2.Grafo.GrafoDibujado.ImagenFondo);
                // The background shows (inset by the graph's margin) where no stroke is drawn.
                var conFondo = (Bitmap)Campo<Panel>(form, "panReprodGrafo1").BackgroundImage;
                Assert.Equal(Color.LightBlue.ToArgb(), conFondo.GetPixel(9, 9).ToArgb());

                Click(form, "tsQuitarFondo_Click");
                // Removing it must give panel 1 a new image while panel 2 still has one.
                EsperarHasta(() => Campo<Panel>(form, "panReprodGrafo1").BackgroundImage != conFondo && Campo<Panel>(form, "panReprodGrafo2").BackgroundImage != null);
                Assert.Null(form.Caso1.Grafo.GrafoDibujado.ImagenFondo);
            }
        }

        [Fact]
        public void VerGrafo1Y2AbrenElGrafoDeCadaCaso()
        {
            using (var form = AbrirComparacion())
            {
                Click(form, "tsVerGrafo1_Click");
                Click(form, "tsVerGrafo2_Click");
                // Each click opens one graph window, and the test takes the second one found as
                // the window of case 2.
                var grafos = Application.OpenForms.OfType<DetalleGrafoForm>().ToList();
                Assert.Equal(2, grafos.Count);
                EsperarHasta(() => grafos.All(g => Campo<Panel>(g, "panGrafo").BackgroundImage != null));
                // A null description becomes an empty string, which any title contains.
                Assert.Contains(form.Caso2.DescripcionCaso ?? "", grafos[1].Text);

                // A second click brings the same window forward instead of opening another.
                Click(form, "tsVerGrafo1_Click");
                // The window count stays at two after the repeated click.
                Assert.Equal(2, Application.OpenForms.OfType<DetalleGrafoForm>().Count());
                // The graph windows are closed before the comparison form is disposed.
                grafos.ForEach(g => g.Close());
            }
        }

        [Fact]
        public void AnalizarGrafosMideConLaRegla()
        {
            using (var form = AbrirComparacion())
            {
                Click(form, "tsAnalizarGrafos_Click");
                // Single fails unless exactly one analysis window is open.
                var analisis = Application.OpenForms.OfType<AnalisisGrafoForm>().Single();
                var panel = Campo<Panel>(analisis, "panGrafo1");
                EsperarHasta(() => panel.BackgroundImage != null && Campo<Panel>(analisis, "panGrafo2").BackgroundImage != null);

                // A separate copy of the image before the ruler is used, so that drawing the ruler
                // cannot change it; it is also used to find the ink.
                var antes = (Bitmap)((Bitmap)panel.BackgroundImage).Clone();
                Click(analisis, "btnAN_Regla_Click");
                // Dragging the ruler from (10,10) to (110,10) draws a horizontal line, whose
                // midpoint (60,10) must turn magenta where it was not before.
                Llamar(analisis, "PanelGrafo_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Llamar(analisis, "PanelGrafo_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, 110, 10, 0));
                Assert.Equal(Color.Magenta.ToArgb(), ((Bitmap)panel.BackgroundImage).GetPixel(60, 10).ToArgb());
                Assert.NotEqual(Color.Magenta.ToArgb(), antes.GetPixel(60, 10).ToArgb());

                // Across the signature's ink it reads its width on the tablet (100 points a mm).
                var tinta = Enumerable.Range(0, antes.Width).Where(x => Enumerable.Range(0, antes.Height).Any(y => antes.GetPixel(x, y).ToArgb() != antes.GetPixel(0, 0).ToArgb())).ToList();
                var ancho = form.Caso1.Grafo.Puntos.Max(p => p.X) - form.Caso1.Grafo.Puntos.Min(p => p.X);
                // Measured across the ink on row 100, the length must equal the X span of the
                // points divided by 100, within 2%: an X span of 5000 tablet points expects 50 mm
                // and accepts 49 to 51.
                Assert.Equal(ancho / 100, (float)Llamar(analisis, "LongitudMm", panel, form.Caso1, new Point(tinta.First(), 100), new Point(tinta.Last(), 100)), ancho / 100 * 0.02f);
                analisis.Close();
            }
        }

        [Fact]
        public void ReproduccionSimultaneaTerminaEnLosDosCasos()
        {
            using (var form = AbrirComparacion())
            {
                Click(form, "ReprodSimultToolStripButton_Click");
                // The replay window is found by name among the open forms, and Reproducir is
                // waited for as a Task.
                var reprod = (frmReprodSimult)Application.OpenForms["frmReprodSimult"];
                Assert.NotNull(reprod);
                var inicio = DateTime.Now;
                Esperar(Llamar(reprod, "Reproducir"));
                // Each point waits for its recorded time, so the replay lasts as long as the
                // longer case.
                var duracion = Math.Max(form.Caso1.Grafo.Informacion.duracionTotal, form.Caso2.Grafo.Informacion.duracionTotal);
                // A tenth is allowed for timing: if the longer case lasts 4000 ms, the replay must
                // take at least 3600 ms.
                Assert.True((DateTime.Now - inicio).TotalMilliseconds >= duracion * 0.9);
                Assert.NotNull(form.Caso1.Grafo.GrafoDibujado);
                reprod.Close();
            }
        }

        [Fact]
        public void TablaDeDatosMuestraAmbosCasosYSuVariacion()
        {
            using (var form = AbrirComparacion())
            {
                Click(form, "VerInfoToolStripButton_Click");
                var info = Application.OpenForms.OfType<frmAnalisisInfoAdicional>().Single();
                // A single pump runs before the grid is read, so its rows must be filled by then.
                Application.DoEvents();
                var grilla = Campo<DataGridView>(info, "dgvDatos");
                // Four columns: the row title, case 1, case 2 and the change between them.
                Assert.Equal(4, grilla.Columns.Count);
                Assert.True(grilla.Rows.Count >= 10);

                // The time row: case values as shown elsewhere and the change from case 1 to 2.
                var fila = grilla.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == dallalor.Core.Resources.ResourceLocalize.ObtenerRecurso("informePDFTiempoTablaDatosTitulo"));
                double t1 = form.Caso1.Grafo.Informacion.duracionTotal, t2 = form.Caso2.Grafo.Informacion.duracionTotal;
                Assert.Equal(Formato.tiempoParaMostrar(t1), fila.Cells[1].Value);
                Assert.Equal(Formato.tiempoParaMostrar(t2), fila.Cells[2].Value);
                // The change is formatted with two decimals in the invariant culture: t1 = 2000
                // and t2 = 2500 give 2500 / 2000 - 1 = 0.25, shown as "25.00 %"; a leading plus in
                // the cell is trimmed, and a negative change keeps its minus on both sides.
                Assert.Equal((t2 / t1 - 1).ToString("P2", System.Globalization.CultureInfo.InvariantCulture), ((string)fila.Cells[3].Value).TrimStart('+'));
                info.Close();
            }
        }

        [Fact]
        public void ExportaImagenesYElInformeComparativo()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirComparacion())
            {
                var mensajes = new List<string>();
                var grafico = Path.Combine(carpeta, "grafico1.png");
                var pantalla = Path.Combine(carpeta, "pantalla.png");
                var informe = Path.Combine(carpeta, "informe.pdf");
                // Each export runs inside its own dialog answerer, and all three add the text of
                // any message box to the same list.
                using (ResponderDialogos(grafico, mensajes))
                {
                    Click(form, "tsExportar1_Click");
                }
                using (ResponderDialogos(pantalla, mensajes))
                {
                    Click(form, "tsExportarTodo_Click");
                }
                using (ResponderDialogos(informe, mensajes))
                {
                    // The PDF export is a Task-returning method, waited for while the timer
                    // answers its save dialog.
                    Esperar(Llamar(form, "ExportarInformePdf"));
                }
                // None of the three exports may have shown a message box.
                Assert.Empty(mensajes);
                using (var imagen = new Bitmap(grafico))
                {
                    // The exported chart image has the chart control's size, and the full-screen
                    // export below has the form's size.
                    Assert.Equal(Campo<ChartControl>(form, "grafico1ChartControl").Size, imagen.Size);
                }
                using (var imagen = new Bitmap(pantalla))
                {
                    Assert.Equal(form.Size, imagen.Size);
                }
                var reader = new iTextSharp.text.pdf.PdfReader(informe);
                // The comparative report must have at least 11 pages.
                Assert.True(reader.NumberOfPages >= 11);
                reader.Close();
            }
        }
    }
}
