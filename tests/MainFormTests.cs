/*
 * Shared helpers drive MainForm through reflection and pump the Windows Forms message loop so its
 * asynchronous work can finish; tests then check fields, controls and pixels. A timer started by
 * ResponderDialogos answers modal dialogs by type and records each message box's text in a list,
 * which tests count or require to be empty. AbrirDemo opens the first demo case through the Abrir
 * button, so it needs that timer running first. PixelesDeColor and CapturaPantalla are internal
 * and used by other test classes too. They compare colours with a tolerance against what is
 * actually on screen.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.Forms;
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
using static dallalor.Tests.AnalisisGraficoTests;

namespace dallalor.Tests
{
    /// <summary>
    /// MainForm's own jobs on a demo case: open, tabs, age, save and reopen, reload, crop, replay,
    /// analysis tools, chart click, curves and toggles, and the charts screen. Opening from disk
    /// sits behind the key check in tsAbrir_Click: the tests call AbrirArchivo directly. Dialogs
    /// the form opens are answered by a timer, the way a user would.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Non-public instance fields, used by Poner and to reach the file dialog's inner controls.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Invokes a handler with EventArgs.Empty and a sender that defaults to null, then pumps
        /// messages once so work the handler posted gets a chance to run.
        /// </summary>
        private static void Clic(object objeto, string handler, object sender = null)
        {
            Llamar(objeto, handler, sender, EventArgs.Empty);
            Application.DoEvents();
        }

        private static void Poner(object objeto, string campo, object valor)
        {
            // GetField returns null for an unknown name, so a misspelt field throws here rather
            // than passing silently.
            objeto.GetType().GetField(campo, Privado).SetValue(objeto, valor);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds, so the form's awaits can go on.
        /// </summary>
        private static void EsperarHasta(Func<bool> condicion, int milisegundos = 20000)
        {
            // The deadline is 20 seconds unless one is given, and each turn pumps messages and
            // sleeps 5 ms.
            var fin = DateTime.Now.AddMilliseconds(milisegundos);
            while (!condicion() && DateTime.Now < fin)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // Checks the condition once more, so a timeout fails this assert instead of returning
            // quietly.
            Assert.True(condicion());
        }

        /// <summary>
        /// Takes the Task from a reflected async method as object and waits for it while pumping
        /// messages. Blocking without pumping could stall awaits that resume on the UI thread.
        /// GetResult then rethrows any exception the task ended with.
        /// </summary>
        private static void Esperar(object tarea)
        {
            var t = (Task)tarea;
            EsperarHasta(() => t.IsCompleted);
            t.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Answers the dialogs: the demo picker takes its first case, a file dialog gets the given
        /// file, a question gets "yes" and other message boxes are closed, their text kept.
        /// </summary>
        private static System.Windows.Forms.Timer ResponderDialogos(string[] archivo, List<string> mensajes)
        {
            // Forms already answered, so a dialog still open on a later tick is not answered
            // twice.
            var atendidos = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
            // dialog runs its own message loop.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Works on a copy of OpenForms, since answering can close forms while the loop
                // runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.IsHandleCreated || atendidos.Contains(f))
                        continue;
                    // Each answer is posted, so a dialog it opens does not stop the timer.
                    if (f is SeleccionCasoDemoForm selector)
                    {
                        atendidos.Add(f);
                        f.BeginInvoke((Action)(() => { selector.DialogResult = DialogResult.OK; selector.Close(); }));
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        atendidos.Add(f);
                        // The file dialog's form is matched by type name. Its owner field holds
                        // the FileDialog, whose file name box gets archivo[0].
                        var fd = (FileDialog)f.GetType().GetField("owner", Privado).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Privado).GetValue(fd)).Text = archivo[0];
                        // Clicking the open or save button accepts that name as if it had been
                        // typed and confirmed.
                        var guardar = (Button)typeof(FileDialog).GetField("openSaveButton", Privado).GetValue(fd);
                        f.BeginInvoke((Action)(() => guardar.PerformClick()));
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        atendidos.Add(f);
                        // The recorded text joins every child control's text and the caption, so
                        // tests can match any part of the message.
                        mensajes.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)) + " " + f.Text);
                        // The leftmost button: OK, or Yes of a question.
                        var boton = f.Controls.OfType<Button>().OrderBy(b => b.Left).FirstOrDefault();
                        // With no button, the form is closed instead.
                        f.BeginInvoke((Action)(() => { if (boton != null) boton.PerformClick(); else f.Close(); }));
                    }
                }
            };
            timer.Start();
            // Returned already started. Disposing it at the end of a using block stops the
            // answers.
            return timer;
        }

        private static int PrimerDemo()
        {
            // The lowest demo key, which AbrirDemo's case is checked against.
            return CasosDemo.Casos.Keys.OrderBy(k => k).First();
        }

        /// <summary>
        /// Shows the main form and opens the first demo case through Abrir and the demo picker.
        /// </summary>
        private static MainForm AbrirDemo()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            // Clicking Abrir with the form as sender opens the demo picker, which the caller's
            // dialog timer must answer, or the picker would wait for a user.
            Clic(form, "tsAbrir_Click", form);
            // Opening is complete only when there is a case, the phase list has rows, the loader
            // is hidden and both chart bitmaps exist.
            EsperarHasta(() => Campo<Caso>(form, "casoActivo") != null && Campo<ListView>(form, "lvFases").Items.Count > 0 && !Campo<Panel>(form, "panelLoader").Visible
                && Campo<Bitmap>(form, "_graficoGrafo") != null && Campo<Bitmap>(form, "_graficoVelocidadPresion") != null);
            // About 100 ms more of pumping before returning.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(5); }
            return form;
        }

        private static string NuevaCarpeta()
        {
            // A unique folder per call keeps saved files from different tests apart.
            var carpeta = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Counts pixels that are mostly opaque (alpha above 200) and within a summed RGB distance
        /// under 40 of the colour. For example, (250,10,10) matches red with distance 5+10+10=25.
        /// </summary>
        internal static int PixelesDeColor(Bitmap imagen, Color color)
        {
            int n = 0;
            for (int x = 0; x < imagen.Width; x++)
                for (int y = 0; y < imagen.Height; y++)
                {
                    var c = imagen.GetPixel(x, y);
                    if (c.A > 200 && Math.Abs(c.R - color.R) + Math.Abs(c.G - color.G) + Math.Abs(c.B - color.B) < 40) n++;
                }
            return n;
        }

        /// <summary>
        /// Pumps messages first so pending paints reach the screen, then copies the control's
        /// screen area into a new bitmap of the control's size.
        /// </summary>
        internal static Bitmap CapturaPantalla(Control control)
        {
            Application.DoEvents();
            var bmp = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
            }
            return bmp;
        }

        [Fact]
        public void VentanaAbreEnModoDemo()
        {
            // A new MainForm with no case opened.
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.StartsWith(ResourceLocalize.ObtenerRecurso("msgVersionDemo") + " - ", form.Text);
                Assert.True(Campo<ToolStripButton>(form, "tsAbrir").Visible);
                // In demo mode only Abrir is offered; the capture and import buttons are hidden.
                Assert.False(Campo<ToolStripDropDownButton>(form, "tsCapturar").Visible);
                Assert.False(Campo<ToolStripButton>(form, "tsImportar").Visible);
                // Nothing is open yet: the view is hidden.
                Assert.False(Campo<Control>(form, "tabSolapas").Visible);
            }
        }

        [Fact]
        public void AbrirDemoDibujaYLlenaLasSolapas()
        {
            var mensajes = new List<string>();
            // One empty file slot, since no file dialog is expected, and no message box may
            // appear.
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                Assert.Empty(mensajes);
                var caso = Campo<Caso>(form, "casoActivo");
                Assert.Equal(PrimerDemo(), caso.DemoKey);
                Assert.Equal(caso.Nombre, Campo<TextBox>(form, "txtCA_Nombre").Text);
                Assert.Equal(caso.DescripcionCaso, Campo<TextBox>(form, "txtCA_Caso").Text);
                Assert.True(Campo<Control>(form, "tabSolapas").Visible);

                // The graph image holds the strokes in their colours.
                var grafo = Campo<Bitmap>(form, "_graficoGrafo");
                // The graph bitmap has the reproduction panel's size.
                Assert.Equal(Campo<Control>(form, "panReprod").Size, grafo.Size);
                Assert.True(PixelesDeColor(grafo, Colores.ColorPara(Colores.Para.TRAZO_AEREO)) > 0);

                // Phases: one row per phase and a total; totals by stroke type end with TOTAL.
                Assert.Equal(caso.Grafo.CantFases + 1, Campo<ListView>(form, "lvFases").Items.Count);
                var totales = Campo<ListView>(form, "lvTotalFases").Items;
                Assert.Equal(ResourceLocalize.ObtenerRecurso("msgTotal").ToUpper(), totales[totales.Count - 1].Text);
                // File data: one row per point.
                Assert.Equal(caso.Grafo.CantPuntos, Campo<DataGridView>(form, "dgvDatosArchivo").Rows.Count);
            }
        }

        [Fact]
        public void FechaDeNacimientoDaLaEdad()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // The capture date reads as day/month/year. From 4 June 2000 to 14 December 2020
                // is 20 years, 6 months and 10 days, and EdadEnDias is the plain day difference
                // between the two dates.
                Campo<TextBox>(form, "txtFechaCaptura").Text = "14/12/2020";
                Campo<DateTimePicker>(form, "dtpFechaNacimiento").Value = new DateTime(2000, 6, 4);
                Application.DoEvents();
                Assert.Equal("20a 6m 10d", Campo<TextBox>(form, "txtCA_Edad").Text);
                Assert.Equal((new DateTime(2020, 12, 14) - new DateTime(2000, 6, 4)).Days, Campo<long>(form, "EdadEnDias"));
            }
        }

        [Fact]
        public void GuardarEscribeUnEgpQueVuelveAAbrirse()
        {
            var mensajes = new List<string>();
            // The save dialog is answered with this path, and success is reported in one message
            // box.
            var archivo = Path.Combine(NuevaCarpeta(), "guardado.egp");
            using (ResponderDialogos(new[] { archivo }, mensajes))
            using (var form = AbrirDemo())
            {
                var caso = Campo<Caso>(form, "casoActivo");
                Campo<TextBox>(form, "txtCA_Nombre").Text = "Nombre guardado";
                Clic(form, "tsGuardar_Click", form);
                EsperarHasta(() => mensajes.Count == 1);
                // After saving, the case points at the saved file.
                Assert.Equal(archivo, caso.Archivo);

                // AbrirArchivo takes a path and a null demo key; Esperar runs it to completion and
                // rethrows its errors.
                Esperar(Llamar(form, "AbrirArchivo", archivo, null));
                var abierto = Campo<Caso>(form, "casoActivo");
                // The reopened case is a new object with the edited name. Its points match to two
                // decimals in X and Y, with pressure and time exact.
                Assert.NotSame(caso, abierto);
                Assert.Equal("Nombre guardado", abierto.Nombre);
                Assert.Equal(caso.Grafo.Puntos.Select(p => (Math.Round(p.X, 2), Math.Round(p.Y, 2), p.Presion, p.Tiempo)), abierto.Grafo.Puntos.Select(p => (Math.Round(p.X, 2), Math.Round(p.Y, 2), p.Presion, p.Tiempo)));

                // Recargar reads the saved file again into a new case.
                Clic(form, "tsRecargar_Click", form);
                // Recargar swaps in a new case object, so the wait is on a change of reference.
                EsperarHasta(() => Campo<Caso>(form, "casoActivo") != abierto);
                Assert.Equal(abierto.Grafo.CantPuntos, Campo<Caso>(form, "casoActivo").Grafo.CantPuntos);
                // Still one message: reloading shows none.
                Assert.Single(mensajes);

                // Saving the opened case again keeps the file's integrity hash.
                Clic(form, "tsGuardar_Click", form);
                // The overwrite question is answered OK, then the save is reported.
                EsperarHasta(() => mensajes.Count == 3);
                // The rewritten file must still pass the integrity check.
                Assert.Equal(FileIntegrityCheckerEnum.Valid, FileIntegrityCheckerHelper.CheckFileSecurity(archivo));
            }
        }

        [Fact]
        public void RecortePorPuntoPorFaseYPorGrafo()
        {
            var mensajes = new List<string>();
            var carpeta = NuevaCarpeta();
            // A shared one-slot array: the timer reads archivo[0] on each tick, so setting it
            // before each save changes the path the dialog gets.
            var archivo = new string[1];
            using (ResponderDialogos(archivo, mensajes))
            using (var form = AbrirDemo())
            {
                var caso = Campo<Caso>(form, "casoActivo");
                var tabs = Campo<TabControl>(form, "tabSolapas");
                tabs.SelectedTab = Campo<TabPage>(form, "tcReproduccion");
                var tipo = Campo<ComboBox>(form, "cbTipoRecorte");

                // By graph selection: two clicks on drawn points mark start and end.
                tipo.SelectedIndex = 2;
                var panel = Campo<Control>(form, "panReprod");
                foreach (var indice in new[] { 5, 25 })
                {
                    var p = caso.Grafo.GrafoDibujado.Puntos[indice];
                    // The cursor is placed over the drawn point, and the same coordinates are
                    // passed in the click event.
                    Cursor.Position = panel.PointToScreen(new Point((int)Math.Round(p.X), (int)Math.Round(p.Y)));
                    Application.DoEvents();
                    Llamar(form, "Pb_MouseClick", panel, new MouseEventArgs(MouseButtons.Left, 1, (int)p.X, (int)p.Y, 0));
                    Application.DoEvents();
                }
                var inicio = int.Parse(Campo<Label>(form, "lblOrdenGrafoInicioRecorte").Text);
                var fin = int.Parse(Campo<Label>(form, "lblOrdenGrafoFinRecorte").Text);
                // Clicks on drawn points 5 and 25 must give orders near them: a start within 0 to
                // 10 and an end within 20 to 30.
                Assert.InRange(inicio, 0, 10);
                Assert.InRange(fin, 20, 30);

                // By point: the current step is the start, a later one the end; the cut is saved
                // as a new case and opened.
                tipo.SelectedIndex = 0;
                // The step value is written straight into the field, first 10 and then 300.
                Poner(form, "numPuntoPasoAPaso", 10);
                Clic(form, "btnRecortePuntoInicio_Click");
                Poner(form, "numPuntoPasoAPaso", 300);
                Clic(form, "btnRecortePuntoFin_Click");
                archivo[0] = Path.Combine(carpeta, "recorte.egp");
                Clic(form, "btnGuardarRecorte_Click");
                EsperarHasta(() => Campo<Caso>(form, "casoActivo") != caso);
                var recorte = Campo<Caso>(form, "casoActivo");
                // A cut from point 10 to 300 keeps 290 points, so the end point is not included.
                Assert.Equal(290, recorte.Grafo.CantPuntos);
                Assert.True(recorte.Grafo.CantFases >= 3);
                Assert.Equal(caso.Grafo.Puntos[10].X, recorte.Grafo.Puntos[0].X, 2);
                // The cut begins at original point 10, and its time is rebased to 0.
                Assert.Equal(0, recorte.Grafo.Puntos[0].Tiempo);

                // By phase: from the first phase to the start of the third.
                tipo.SelectedIndex = 1;
                var fases = recorte.Grafo.Fases;
                Campo<ComboBox>(form, "cbRecorteFaseInicial").SelectedValue = fases[0].Id;
                // With phase 0 as the start and phase 1 as the end, the cut keeps points up to the
                // start of phase 2. Its length is phase 2's start minus phase 0's start.
                Campo<ComboBox>(form, "cbRecorteFaseFinal").SelectedValue = fases[1].Id;
                archivo[0] = Path.Combine(carpeta, "recorte-fase.egp");
                Clic(form, "btnGuardarRecorte_Click");
                EsperarHasta(() => Campo<Caso>(form, "casoActivo") != recorte);
                Assert.Equal(fases[2].NumPuntoInicio - fases[0].NumPuntoInicio, Campo<Caso>(form, "casoActivo").Grafo.CantPuntos);
                // Two message boxes, one for each saved cut.
                Assert.Equal(2, mensajes.Count);
            }
        }

        [Fact]
        public void ReproduccionPasoAPasoYContinua()
        {
            var mensajes = new List<string>();
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                var caso = Campo<Caso>(form, "casoActivo");
                var orden = Campo<Label>(form, "lblRE_ValOrden");
                Clic(form, "btnRE_Comienzo_Click");
                // Going to the start clears the graph bitmap, so stepping draws from nothing.
                Assert.Null(Campo<Bitmap>(form, "_graficoGrafo"));

                Clic(form, "btnRE_Avanzar_Punto_Click");
                // Each step waits for the order label to change, since the step completes through
                // the message loop.
                EsperarHasta(() => orden.Text == "2");
                Clic(form, "btnRE_Avanzar_Punto_Click");
                EsperarHasta(() => orden.Text == "3");
                Clic(form, "btnRE_Retroceder_Punto_Click");
                EsperarHasta(() => orden.Text == "2");
                // The speed and pressure chart follows the steps.
                var grafico = Campo<Bitmap>(form, "_graficoVelocidadPresion");
                Assert.True(PixelesDeColor(grafico, Colores.ColorPara(Colores.Para.GRAFICO_LINEA_VELOCIDAD)) > 0 || PixelesDeColor(grafico, Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION)) > 0);

                // Play at the fastest speed runs to the last point; pause stops it.
                Campo<TrackBar>(form, "slideVelocidad").Value = 4;
                Clic(form, "btnRE_Reproducir_Click");
                // Waits past order 10 so that the pause hits a running playback.
                EsperarHasta(() => int.TryParse(orden.Text, out var n) && n > 10);
                Clic(form, "btnRE_Pausa_Click");
                // A step already under way when pausing still shows; after it nothing moves.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
                // The order is read after 200 ms of settling, and 200 ms more must leave it
                // unchanged.
                var pausado = orden.Text;
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.Equal(pausado, orden.Text);
                Clic(form, "btnRE_Reproducir_Click");
                // Resuming runs to the last order, CantPuntos - 1 (for example, 499 for 500
                // points), allowing up to 60 seconds.
                EsperarHasta(() => orden.Text == (caso.Grafo.CantPuntos - 1).ToString(), 60000);

                // Instant playback draws the whole graph again.
                Clic(form, "btnRE_RepInstant_Click");
                EsperarHasta(() => Campo<Bitmap>(form, "_graficoGrafo") != null);
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void HerramientasDeAnalisis()
        {
            var mensajes = new List<string>();
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                var caso = Campo<Caso>(form, "casoActivo");
                var panel = Campo<Control>(form, "panReprod");
                var tabs = Campo<TabControl>(form, "tabSolapas");
                tabs.SelectedTab = Campo<TabPage>(form, "tcAnalisis");
                Application.DoEvents();

                // Physical strokes only: no aerial colour left in the graph.
                Clic(form, "btnAN_SoloFisico_Click", Campo<Button>(form, "btnAN_SoloFisico"));
                // Keeps recounting until no aerial-stroke colour remains in the redrawn graph
                // bitmap.
                EsperarHasta(() => PixelesDeColor(Campo<Bitmap>(form, "_graficoGrafo"), Colores.ColorPara(Colores.Para.TRAZO_AEREO)) == 0);
                // Aerial only: aerial colour back.
                Clic(form, "btnAN_SoloAereo_Click", Campo<Button>(form, "btnAN_SoloAereo"));
                EsperarHasta(() => PixelesDeColor(Campo<Bitmap>(form, "_graficoGrafo"), Colores.ColorPara(Colores.Para.TRAZO_AEREO)) > 0);

                // Speed dots, with their interval enabled.
                Clic(form, "btnVerPuntosVelocidad_Click", Campo<Button>(form, "btnVerPuntosVelocidad"));
                // Speed dots set the tool and enable the interval box. Clicking NIP and then
                // acceleration changes the tool, and the last click leaves PUNTOS_ACELERACION.
                Assert.Equal(GrafoUtilidades.PUNTOS_VELOCIDAD, Campo<GrafoUtilidades>(form, "util"));
                Assert.True(Campo<NumericUpDown>(form, "nudIntervaloPuntos").Enabled);
                Clic(form, "btnVerPuntosNip_Click", Campo<Button>(form, "btnVerPuntosNip"));
                Clic(form, "btnVerPuntosAceleracion_Click", Campo<Button>(form, "btnVerPuntosAceleracion"));
                Assert.Equal(GrafoUtilidades.PUNTOS_ACELERACION, Campo<GrafoUtilidades>(form, "util"));

                // Clear: no tool, every stroke shown.
                Clic(form, "btnAN_Limpiar_Click");
                EsperarHasta(() => Campo<GrafoUtilidades>(form, "util") == GrafoUtilidades.NINGUNA && Campo<bool>(form, "verSoloFasesAereas") && Campo<bool>(form, "verSoloFasesFisicas"));

                // Six area layouts draw the box of the physical strokes on the panel.
                foreach (var nombre in new[] { "btnAN_Area", "btnAN_AreaX2", "btnAN_AreaX3", "btnAN_AreaX4", "btnAN_AreaCruz", "btnAN_AreaRect" })
                {
                    // One Area_Click handler serves all six buttons, which are told apart by the
                    // sender.
                    Clic(form, "Area_Click", Campo<Button>(form, nombre));
                }
                using (var pantalla = CapturaPantalla(panel))
                {
                    Assert.True(PixelesDeColor(pantalla, Color.Brown) > 0);
                }
                // The box's label gives the area in cm², as the report does (demo 1: 12.54 cm²):
                // brown text under its bottom-right corner as wide as that text, and none beyond.
                Clic(form, "Area_Click", Campo<Button>(form, "btnAN_Area"));
                // Physical points are those with pressure above 0, and their largest X and Y give
                // the box's bottom-right corner in panel pixels.
                var fisicos = caso.Grafo.GrafoDibujado.Puntos.Where(p => p.Presion > 0).ToList();
                int xDer = (int)fisicos.Max(p => p.X), yBott = (int)fisicos.Max(p => p.Y);
                // The expected label is the area formatted N2, followed by the unit text.
                var texto = new GrafoHelper().CalcularAreaFirma(caso).ToString("N2") + ResourceLocalize.ObtenerRecurso("UnidadAreaParaMostrar");
                using (var pantalla = CapturaPantalla(panel))
                using (var fuente = new Font("Arial", 8, FontStyle.Bold))
                {
                    int ancho = (int)Graphics.FromImage(pantalla).MeasureString(texto, fuente).Width;
                    // Counts brown in a 10 px strip starting 2 px below the corner, from
                    // xDer+desde to xDer+hasta.
                    Func<int, int, int> marron = (desde, hasta) => PixelesDeColor(pantalla.Clone(Rectangle.FromLTRB(xDer + desde, yBott + 2, xDer + hasta, yBott + 12), pantalla.PixelFormat), Color.Brown);
                    Assert.True(marron(2, ancho) > 0);
                    // No brown from 4 px past the text width to 60 px further, so the label ends
                    // where its text ends.
                    Assert.Equal(0, marron(ancho + 4, ancho + 60));
                }

                // Press, drag, release, as a user draws a ruler or an angle's arm.
                Action<int, int, int, int> arrastrar = (x1, y1, x2, y2) =>
                {
                    Llamar(form, "Pb_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
                    Llamar(form, "Pb_MouseMove", panel, new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
                    Llamar(form, "Pb_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
                };
                // Two rulers under the graph: each draws its line and length.
                Clic(form, "btnAN_Regla_Click");
                // Two rulers at y 300, from x 20 to 150 and from x 300 to 450; the zones checked
                // below sit on them.
                arrastrar(20, 300, 150, 300);
                arrastrar(300, 300, 450, 300);
                Assert.Equal(-1, Campo<long>(form, "pt1X"));

                // Angle: the first arm by a drag, the second by the next; the points reset after it.
                Clic(form, "btnAN_MedGrados_Click");
                // The vertex is (100,40), with the first arm from (200,40) and the second down to
                // (100,140).
                arrastrar(200, 40, 100, 40);
                arrastrar(100, 40, 100, 140);
                Assert.Equal(-1, Campo<long>(form, "pt3X"));
                Assert.Equal(90f, (float)Llamar(form, "CalcularAngulo", new Point(200, 40), new Point(100, 40), new Point(100, 140)), 2);
                // Both rulers and both arms stay on the graph.
                using (var pantalla = CapturaPantalla(panel))
                {
                    // Each zone lies on one segment: x 60 to 100 and x 360 to 400 at y 300 on the
                    // rulers, x 140 to 180 at y 40 on the first arm, and y 70 to 110 at x 100 on
                    // the second.
                    foreach (var (zona, color) in new[] { (new Rectangle(60, 295, 40, 10), Color.Magenta), (new Rectangle(360, 295, 40, 10), Color.Magenta), (new Rectangle(140, 35, 40, 10), Color.Brown), (new Rectangle(95, 70, 10, 40), Color.Brown) })
                    {
                        using (var parte = pantalla.Clone(zona, pantalla.PixelFormat))
                        {
                            Assert.True(PixelesDeColor(parte, color) > 0, zona.ToString());
                        }
                    }
                }

                // Wittgenstein line under the physical strokes.
                Clic(form, "btnAN_Wittgenstein_Click");
                Assert.Equal(GrafoUtilidades.WITTGENSTEIN, Campo<GrafoUtilidades>(form, "util"));
                // The line's right end lies past its left end.
                Assert.True(Campo<float>(form, "witt2X") > Campo<float>(form, "witt1X"));

                // Zoom in, out and double click.
                Clic(form, "btnZoomIn_Click");
                // Zooming in from 1 gives 1.5, and the label shows it in the current culture's
                // number format followed by an x.
                EsperarHasta(() => Campo<float>(form, "_zoom") == 1.5f && Campo<Label>(form, "lblZoomLevel").Text == 1.5f.ToString() + "x");
                // The zoomed points are the raw points scaled once, with the same half margin.
                var fresco = new GrafoHelper().RecalcularPuntosCoordenadasSegunPanel((Panel)panel, (Caso)caso.Clone(), 1.5f, true).Puntos[0];
                Assert.Equal(fresco.X, caso.Grafo.GrafoDibujado.Puntos[0].X, 2);
                Assert.Equal(fresco.Y, caso.Grafo.GrafoDibujado.Puntos[0].Y, 2);
                Assert.True(((ScrollableControl)panel).AutoScrollMinSize.Width > panel.Width);
                // A double click zooms in one step, from 1.5 to 2.
                Llamar(form, "PanReprod_MouseDoubleClick", panel, new MouseEventArgs(MouseButtons.Left, 2, 50, 50, 0));
                EsperarHasta(() => Campo<float>(form, "_zoom") == 2f);
                Clic(form, "btnZoomOut_Click");
                Clic(form, "btnZoomOut_Click");
                // Two zoom-outs go from 2 to 1.5 to 1, and at 1 the scroll area returns to empty.
                EsperarHasta(() => Campo<float>(form, "_zoom") == 1f && ((ScrollableControl)panel).AutoScrollMinSize == Size.Empty);
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void ImagenDeFondoBajoElGrafo()
        {
            var mensajes = new List<string>();
            var imagen = Path.Combine(NuevaCarpeta(), "fondo.png");
            using (var bmp = new Bitmap(40, 30))
            {
                // A plain yellow image makes the background easy to detect in the graph bitmap.
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Yellow);
                bmp.Save(imagen);
            }
            using (ResponderDialogos(new[] { imagen }, mensajes))
            using (var form = AbrirDemo())
            {
                var anterior = Campo<Bitmap>(form, "_graficoGrafo");
                Clic(form, "btnSeleccionarImagenFondo_Click");
                // Waits for a new bitmap object, since choosing a background redraws the graph.
                EsperarHasta(() => Campo<Bitmap>(form, "_graficoGrafo") != anterior);
                Assert.NotNull(Campo<Caso>(form, "casoActivo").Grafo.GrafoDibujado.ImagenFondo);
                Assert.True(PixelesDeColor(Campo<Bitmap>(form, "_graficoGrafo"), Color.Yellow) > 0);
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void ClicEnElGraficoMarcaElPuntoMasCercano()
        {
            var mensajes = new List<string>();
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                var caso = Campo<Caso>(form, "casoActivo");
                var grafico = Campo<Control>(form, "panGraficoVelPres");
                var panel = Campo<Control>(form, "panReprod");
                // Clicks at the chart's horizontal middle, 10 px from the top. The point there is
                // marked in dark orange both on the chart and on the graph panel.
                Llamar(form, "PanGraficoVelPres_MouseClick", grafico, new MouseEventArgs(MouseButtons.Left, 1, grafico.Width / 2, 10, 0));
                using (var pantalla = CapturaPantalla(grafico))
                {
                    // The orange marker line at the point.
                    Assert.True(PixelesDeColor(pantalla, Color.DarkOrange) > 0);
                }
                using (var pantalla = CapturaPantalla(panel))
                {
                    Assert.True(PixelesDeColor(pantalla, Color.DarkOrange) > 0);
                }
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void CurvasYMovimientosPrePost()
        {
            var mensajes = new List<string>();
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                var presion = Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION);
                var velocidad = Colores.ColorPara(Colores.Para.GRAFICO_LINEA_VELOCIDAD);
                Assert.True(PixelesDeColor(Campo<Bitmap>(form, "_graficoVelocidadPresion"), presion) > 0);

                // The item is unchecked first, as a user's click would leave it, and then its
                // handler runs.
                Campo<ToolStripMenuItem>(form, "tsVerCurvasPresion").Checked = false;
                Clic(form, "tsVerCurvasPresion_Click");
                EsperarHasta(() => PixelesDeColor(Campo<Bitmap>(form, "_graficoVelocidadPresion"), presion) == 0);
                Assert.True(PixelesDeColor(Campo<Bitmap>(form, "_graficoVelocidadPresion"), velocidad) > 0);

                // Demo 2 carries movements before the first contact; without them the case opens
                // again shorter.
                Esperar(Llamar(form, "AbrirArchivo", null, 2));
                var caso = Campo<Caso>(form, "casoActivo");
                // Its first point has pressure 0, a movement before the first contact.
                Assert.Equal(0, caso.Grafo.Puntos[0].Presion);
                Campo<ToolStripMenuItem>(form, "tsVerInmaterialesPre").Checked = false;
                Clic(form, "tsVerInmaterialesPre_Click");
                EsperarHasta(() => Campo<Caso>(form, "casoActivo") != caso);
                var recortado = Campo<Caso>(form, "casoActivo");
                Assert.True(recortado.Grafo.CantPuntos < caso.Grafo.CantPuntos);
                // After reopening without those movements, the first point already has pressure.
                Assert.True(recortado.Grafo.Puntos[0].Presion > 0);
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void GraficosAbreLaPantallaDeGraficos()
        {
            var mensajes = new List<string>();
            using (ResponderDialogos(new string[1], mensajes))
            using (var form = AbrirDemo())
            {
                Clic(form, "btnGraficos_Click");
                // The charts window is found by its form name among the open forms.
                var graficos = Application.OpenForms["AnalisisGraficoForm"];
                Assert.NotNull(graficos);
                var chart = Campo<Syncfusion.Windows.Forms.Chart.ChartControl>(graficos, "graficoChartControl");
                Assert.True(chart.Series.Count > 0);

                // A phase chart from its button.
                var boton = graficos.Controls.Find("btnGrafBarraVel", true).OfType<Button>().Single();
                boton.PerformClick();
                Assert.True(chart.Series.Count > 0);
                graficos.Close();
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void GuardarSinNombreNoAbreElDialogo()
        {
            var mensajes = new List<string>();
            var archivo = Path.Combine(NuevaCarpeta(), "sin-nombre.egp");
            using (ResponderDialogos(new[] { archivo }, mensajes))
            using (var form = AbrirDemo())
            {
                var nombre = Campo<TextBox>(form, "txtCA_Nombre");
                // A name that is a single space counts as missing.
                nombre.Text = " ";
                Clic(form, "tsGuardar_Click", form);
                // 200 ms of pumping gives a dialog time to appear; none may, and no file may be
                // written.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.False(File.Exists(archivo));
                Assert.Equal(ResourceLocalize.ObtenerRecurso("msgDebeCompletarNombre"), Campo<ErrorProvider>(form, "errorProvider").GetError(nombre));
                // The identification tab is selected, where the name and its error are shown.
                Assert.Same(Campo<TabPage>(form, "tcIdentificacion"), Campo<TabControl>(form, "tabSolapas").SelectedTab);
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void RecorteConElFinAntesDelInicioSeRechaza()
        {
            using (var form = new MainForm())
            {
                // The demo case is loaded without processing its strokes, and an end of 10 before
                // a start of 40 must be refused.
                var caso = new CasoService().CargarBaseDesdeDemo(PrimerDemo()).Caso;
                // Reflection wraps the thrown exception in TargetInvocationException, and its
                // inner message is the localized end-point error.
                var error = Assert.Throws<TargetInvocationException>(() => Llamar(form, "RecortarPuntosGrafo", caso, 40, 10, "recorte.egp"));
                Assert.Equal(ResourceLocalize.ObtenerRecurso("msgRecortePtoFinal"), error.InnerException.Message);
            }
        }
    }
}
