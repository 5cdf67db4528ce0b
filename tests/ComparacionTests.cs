/*
 * Drives the comparison window and its synthetic verification window on the UI thread with no user
 * at the keyboard. Each test builds a comparison form and adds demo cases by invoking the form's
 * private click handlers through reflection. It then pumps the message loop until the form's state
 * settles. Dialogs opened during a job are answered by a polling WinForms timer, which must be
 * running before the click that opens the dialog. Results are read from private fields and from
 * pixels copied off the screen, so a visible desktop session is needed.
 */
using dallalor.Core.Enums;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Desktop.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static dallalor.Tests.AnalisisGraficoTests;
using static dallalor.Tests.MainFormTests;

namespace dallalor.Tests
{
    /// <summary>
    /// Cotejo vidrio (frmComparacion) and its Verificación sintética (frmAnalisisInfoSintetica),
    /// run on the demo cases the demo picker offers. Where a job opens a dialog, a timer answers
    /// it the way a user would.
    /// </summary>
    public class ComparacionTests
    {
        /// <summary>
        /// Private instance members only: GetMethod with these flags will not find public or static
        /// handlers.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Llamar(object objeto, string metodo, params object[] args)
        {
            // If no private instance method has that name, GetMethod returns null and the call
            // throws NullReferenceException. Overloads sharing the name make GetMethod throw
            // AmbiguousMatchException. An exception raised inside the handler arrives wrapped in
            // TargetInvocationException.
            return objeto.GetType().GetMethod(metodo, Privado).Invoke(objeto, args);
        }

        private static void Bombear(int milisegundos = 300)
        {
            // Runs the message loop for a fixed wall-clock time so paints, timer ticks and posted
            // continuations are processed on this thread. The default 300 ms gives up to about 60
            // rounds of DoEvents with 5 ms sleeps.
            var fin = DateTime.Now.AddMilliseconds(milisegundos);
            while (DateTime.Now < fin)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        private static void Esperar(Func<bool> condicion, int segundos = 30)
        {
            var fin = DateTime.Now.AddSeconds(segundos);
            // Stops at the first true result or at the timeout, pumping messages meanwhile.
            while (!condicion() && DateTime.Now < fin)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // The condition is evaluated again here, so one that turned true on the last round
            // still passes, and a timeout fails the test instead of returning silently.
            Assert.True(condicion());
        }

        private static void Clic(object form, string handler, object sender = null)
        {
            // Handlers take (sender, EventArgs). The sender stays null unless a test passes the
            // control, as it does for the per-case buttons whose names carry the case Id.
            Llamar(form, handler, sender, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the dialogs: the demo picker takes the given key, the file dialog the given file,
        /// and message boxes are closed with their text kept.
        /// </summary>
        private static System.Windows.Forms.Timer ResponderDialogos(Func<string> archivo, Func<int> keyDemo, List<string> mensajes)
        {
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, either
            // by DoEvents here or by the modal loop of an open dialog. The modal loop is how it
            // reaches a dialog that the code under test is blocked on.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Iterates over a copy because closing a message box inside the loop changes
                // OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The picker is matched by type and only while visible. Its first ListBox gets
                    // the current key, read through the delegate so a caller can change the key
                    // between clicks. Setting DialogResult then closes the modal picker.
                    if (f is SeleccionCasoDemoForm demo && demo.Visible)
                    {
                        var lista = demo.Controls.OfType<ListBox>().First();
                        lista.SelectedItem = keyDemo();
                        demo.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // A common file dialog shows up as a form of this internal type. Its owner
                        // field yields the FileDialog, whose file name box is filled before the
                        // open/save button handler runs, as if the user had typed the path and
                        // pressed the button.
                        var fd = (FileDialog)f.GetType().GetField("owner", Privado).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Privado).GetValue(fd)).Text = archivo();
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Privado).Invoke(fd, new object[] { null, EventArgs.Empty });
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The box text is read by joining every private string field with the
                        // window caption. Assertions therefore only look for a resource text
                        // inside this combined string.
                        mensajes.Add(string.Join(" ", f.GetType().GetFields(Privado).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))) + " " + f.Text);
                        f.Close();
                    }
                }
            };
            // Returned already running; callers wrap it in using, and disposing it stops the
            // answers, so a dialog opened after the using block stays open.
            timer.Start();
            return timer;
        }

        private static string NuevaCarpeta()
        {
            // A GUID in the name keeps folders of repeated or parallel runs apart.
            var carpeta = Path.Combine(Path.GetTempPath(), "compar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Opens the comparison with no case and adds the given demo cases through the toolbar's
        /// add button, as a user in demo mode does.
        /// </summary>
        private static frmComparacion AbrirComparacion(params int[] keysDemo)
        {
            // Shown before any case is added so the form has a handle and its per-case panels can
            // be laid out and drawn.
            var form = new frmComparacion(null, false, false);
            form.Show();
            Bombear();
            var mensajes = new List<string>();
            // The picker delegate captures key, so assigning it before each click selects the next
            // demo. No file dialog is expected here, hence the null file name.
            int key = 0;
            using (var timer = ResponderDialogos(() => null, () => key, mensajes))
            {
                foreach (var k in keysDemo)
                {
                    key = k;
                    int antes = Campo<List<Caso>>(form, "listaCasos").Count;
                    Clic(form, "tsAgregar_Click");
                    // Each click waits until the list has grown by exactly one and enEspera is
                    // false, so the next add never overlaps a load still running. Keys 1, 2, 3
                    // give cases with Ids 1, 2, 3.
                    Esperar(() => Campo<List<Caso>>(form, "listaCasos").Count == antes + 1 && !Campo<bool>(form, "enEspera"));
                }
            }
            Bombear();
            // The timer would have closed any message box silently, so one appearing during the
            // adds fails here.
            Assert.Empty(mensajes);
            return form;
        }

        private static Panel PanelDe(Form form, string nombre, int id)
        {
            // Per-case controls are named with the case Id as suffix, e.g. panelCaso_2. Find
            // searches nested controls, and Single fails on zero or several matches.
            return (Panel)form.Controls.Find(nombre + "_" + id, true).Single();
        }

        /// <summary>
        /// The charts are drawn straight on the panel (CreateGraphics), so they are read back from
        /// the screen.
        /// </summary>
        private static int PixelesNoBlancos(Control control)
        {
            Application.DoEvents();
            // Only the part of the control lying on the primary screen is captured, so a panel
            // partly off screen yields fewer pixels.
            var zona = Rectangle.Intersect(new Rectangle(control.PointToScreen(Point.Empty), control.ClientSize), Screen.PrimaryScreen.Bounds);
            using (var bmp = new Bitmap(zona.Width, zona.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(zona.Location, Point.Empty, zona.Size);
                }
                int n = 0;
                // Every second pixel in each direction is sampled, a quarter of the area; a 100 x
                // 60 client area gives at most 50 x 30 = 1500 samples.
                for (int x = 0; x < bmp.Width; x += 2)
                    for (int y = 0; y < bmp.Height; y += 2)
                    {
                        var c = bmp.GetPixel(x, y);
                        // A sample counts when any channel is below 200, so white and near-white
                        // background is ignored while lines, text and darker colors count.
                        if (c.R < 200 || c.G < 200 || c.B < 200) n++;
                    }
                return n;
            }
        }

        [Fact]
        public void AgregaCasosDemoConSuPanel()
        {
            using (var form = AbrirComparacion(1, 2, 3))
            {
                var casos = Campo<List<Caso>>(form, "listaCasos");
                Assert.Equal(new[] { 1, 2, 3 }, casos.Select(c => c.Id));
                Assert.Equal(new int?[] { 1, 2, 3 }, casos.Select(c => c.DemoKey));
                // Every loaded demo case has at least one phase.
                Assert.All(casos, c => Assert.True(c.Grafo.CantFases > 0));
                // Each case gets its panel, stacked 123 px apart, with its graph drawn.
                Assert.Equal(new[] { 3, 126, 249 }, new[] { 1, 2, 3 }.Select(id => PanelDe(form, "panelCaso", id).Top));
                // Graph images are produced asynchronously, so they are waited for rather than
                // checked at once.
                Esperar(() => casos.All(c => c.Grafo.GrafoDibujado.Imagen != null));
                Assert.True(Campo<ToolStripButton>(form, "tsTablaDatosSintetica").Visible);

                // With a key, cases come from .egp files: the code behind the key check opens one.
                var archivo = Path.Combine(NuevaCarpeta(), "caso.egp");
                // Case 1 is saved to a .egp file through the core service, and that file is then
                // opened as a new case.
                Assert.True(new dallalor.Core.Services.CasoService().GuardarArchivo(archivo, casos[0]));
                // AbrirCaso returns a Task, completed here by pumping, with null passed as its
                // second argument.
                var tarea = (Task)Llamar(form, "AbrirCaso", archivo, null);
                Esperar(() => tarea.IsCompleted);
                // The opened file becomes a fourth case, named after the file and with the same
                // phase count as the case it was saved from.
                Assert.Equal(4, casos.Last().Id);
                Assert.Equal("caso.egp", casos.Last().NombreArchivo);
                Assert.Equal(casos[0].Grafo.CantFases, casos.Last().Grafo.CantFases);
            }
        }

        [Fact]
        public void CadaBotonDeGraficoRedibujaTodosLosCasos()
        {
            using (var form = AbrirComparacion(1, 2))
            {
                // Each chart button is paired with the base (time or phases) and the data type it
                // must select.
                var botones = new[] {
                    ("btnGrafLineaVel", enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD),
                    ("btnGrafLineaAcel", enTipoBaseGrafico.TIEMPO, enTipoDato.ACELERACION),
                    ("btnGrafLineaPres", enTipoBaseGrafico.TIEMPO, enTipoDato.PRESION),
                    ("btnGrafBarraVel", enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD),
                    ("btnGrafBarraNivLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD),
                    ("btnGrafBarraNipLongitud", enTipoBaseGrafico.FASES, enTipoDato.NIP_LONGITUD),
                    ("btnGrafBarraPres", enTipoBaseGrafico.FASES, enTipoDato.PRESION),
                    ("btnGrafBarraHilo", enTipoBaseGrafico.FASES, enTipoDato.HILO),
                    ("btnGrafBarraTiempo", enTipoBaseGrafico.FASES, enTipoDato.TIEMPO),
                    ("btnGrafBarraCantidadFases", enTipoBaseGrafico.FASES, enTipoDato.FASES) };
                foreach (var (nombre, tipoBase, tipoDato) in botones)
                {
                    var boton = Campo<Button>(form, nombre);
                    // The button itself is the sender; after the click its border turns orange to
                    // mark the active chart.
                    Clic(form, nombre + "_Click", boton);
                    Bombear(100);
                    Assert.Equal(tipoBase, Campo<enTipoBaseGrafico>(form, "tipoBaseGrafico"));
                    Assert.Equal(tipoDato, Campo<enTipoDato>(form, "datoGraficoSeleccionado"));
                    Assert.Equal(Color.Orange, boton.FlatAppearance.BorderColor);
                    foreach (var id in new[] { 1, 2 })
                    {
                        // More than 20 dark samples on each case's chart panel shows that both
                        // cases were redrawn.
                        Assert.True(PixelesNoBlancos(PanelDe(form, "panelGrafico", id)) > 20, nombre + " caso " + id);
                    }
                }
                // Both cases share one scale: the phase count axis is the larger of the two.
                Assert.Equal(Campo<List<Caso>>(form, "listaCasos").Max(c => dallalor.Core.Helpers.SyncfusionHelper.CalcularMaxFases(c.Grafo, true, true, enTipoDato.FASES)), Campo<long>(form, "maxCantFases"));
            }
        }

        [Fact]
        public void FiltrosFisicasYAereasCambianLasFasesGraficadas()
        {
            using (var form = AbrirComparacion(1, 2))
            {
                // The thread chart by phases is drawn first; its sample count with all phases
                // shown is the baseline.
                var panel = PanelDe(form, "panelGrafico", 1);
                Clic(form, "btnGrafBarraHilo_Click", Campo<Button>(form, "btnGrafBarraHilo"));
                Bombear(100);
                int todas = PixelesNoBlancos(panel);

                // Showing only physical phases sets verFasesFisicas and clears verFasesAereas; the
                // aerial button does the opposite.
                Clic(form, "btnVerFasesSoloFisicas_Click");
                Bombear(100);
                Assert.True(Campo<bool>(form, "verFasesFisicas"));
                Assert.False(Campo<bool>(form, "verFasesAereas"));
                int fisicas = PixelesNoBlancos(panel);

                Clic(form, "btnVerFasesSoloAereas_Click");
                Bombear(100);
                Assert.False(Campo<bool>(form, "verFasesFisicas"));
                Assert.True(Campo<bool>(form, "verFasesAereas"));
                int aereas = PixelesNoBlancos(panel);

                Clic(form, "btnVerFasesTodas_Click");
                Bombear(100);
                // The three filters must produce three different pixel counts. Returning to all
                // phases must restore the baseline exactly, which relies on the chart being drawn
                // the same way each time.
                Assert.Equal(3, new[] { todas, fisicas, aereas }.Distinct().Count());
                Assert.Equal(todas, PixelesNoBlancos(panel));
            }
        }

        [Fact]
        public void MarcaCasoSospechosoDesdeSuMenu()
        {
            using (var form = AbrirComparacion(1, 2))
            {
                var panel = PanelDe(form, "panelGrafo", 2);
                // A right-click at (10, 10) on case 2's graph panel fills the shared context menu
                // with three items.
                Llamar(form, "panelGrafo_MouseClick", panel, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                var menu = Campo<ContextMenuStrip>(form, "_cmsPanel");
                Assert.Equal(3, menu.Items.Count);
                // Item 1 marks case 2 suspect and leaves case 1 at null.
                menu.Items[1].PerformClick();
                var casos = Campo<List<Caso>>(form, "listaCasos");
                Assert.Null(casos[0].EsSospechosa);
                Assert.True(casos[1].EsSospechosa);
                menu.Close();

                // The menu is reopened on the same panel before item 2 clears the mark back to
                // null.
                Llamar(form, "panelGrafo_MouseClick", panel, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                menu.Items[2].PerformClick();
                Assert.Null(casos[1].EsSospechosa);
                menu.Close();
            }
        }

        [Fact]
        public void QuitaUnCaso()
        {
            using (var form = AbrirComparacion(1, 2, 3))
            {
                var boton = (Button)form.Controls.Find("btnQuitar_2", true).Single();
                // Removing case 2 drops its panel; case 3 moves up from 249 to 126, the second 123
                // px slot.
                Clic(form, "btnQuitar_Click", boton);
                Assert.Equal(new[] { 1, 3 }, Campo<List<Caso>>(form, "listaCasos").Select(c => c.Id));
                Assert.Empty(form.Controls.Find("panelCaso_2", true));
                Assert.Equal(126, PanelDe(form, "panelCaso", 3).Top);

                foreach (var id in new[] { 1, 3 })
                    Clic(form, "btnQuitar_Click", form.Controls.Find("btnQuitar_" + id, true).Single());
                Assert.False(Campo<Button>(form, "btnGrafLineaVel").Visible);
            }
        }

        [Fact]
        public void FondoComunYFondoDeUnCaso()
        {
            var carpeta = NuevaCarpeta();
            var imagen = Path.Combine(carpeta, "fondo.png");
            // A 40 x 30 yellow PNG serves as the background image.
            using (var bmp = new Bitmap(40, 30))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Yellow);
                bmp.Save(imagen, ImageFormat.Png);
            }
            using (var form = AbrirComparacion(1, 2))
            {
                var casos = Campo<List<Caso>>(form, "listaCasos");
                var mensajes = new List<string>();
                // The file dialog is answered with the image path; the demo key is unused in this
                // test.
                using (ResponderDialogos(() => imagen, () => 0, mensajes))
                {
                    Clic(form, "tsElegirFondo_Click");
                    Esperar(() => casos.All(c => c.Grafo.GrafoDibujado.ImagenFondo != null));
                    // The toolbar choice gives every case the same Image instance.
                    Assert.Same(casos[0].Grafo.GrafoDibujado.ImagenFondo, casos[1].Grafo.GrafoDibujado.ImagenFondo);

                    // The per-case button clears only case 1's background.
                    Clic(form, "btnQuitarImagenFondo_Click", form.Controls.Find("btnQuitarImagenFondo_1", true).Single());
                    Assert.Null(casos[0].Grafo.GrafoDibujado.ImagenFondo);
                    Assert.NotNull(casos[1].Grafo.GrafoDibujado.ImagenFondo);

                    Clic(form, "tsQuitarFondo_Click");
                    Assert.All(casos, c => Assert.Null(c.Grafo.GrafoDibujado.ImagenFondo));

                    // The per-case selection for case 2 leaves case 1 without a background.
                    Clic(form, "btnSeleccionImagenFondo_Click", form.Controls.Find("btnSeleccionImagenFondo_2", true).Single());
                    Esperar(() => casos[1].Grafo.GrafoDibujado.ImagenFondo != null);
                    Assert.Null(casos[0].Grafo.GrafoDibujado.ImagenFondo);
                    // Pumping before the timer is disposed lets any late message box be recorded.
                    Bombear();
                }
                Assert.Empty(mensajes);
            }
        }

        [Fact]
        public void ExportaCsvComparadoYSintetico()
        {
            var carpeta = NuevaCarpeta();
            var comparado = Path.Combine(carpeta, "comparado.csv");
            var sintetico = Path.Combine(carpeta, "sintetico.csv");
            using (var form = AbrirComparacion(1, 2, 3))
            {
                var casos = Campo<List<Caso>>(form, "listaCasos");
                var mensajes = new List<string>();
                // The file dialog reads destino through the delegate, so changing it between
                // exports sends each one to its own file. Each wait ends when the completion
                // message box is closed.
                string destino = comparado;
                using (ResponderDialogos(() => destino, () => 0, mensajes))
                {
                    Clic(form, "tsExportarComparado_Click");
                    Esperar(() => mensajes.Count == 1);
                    destino = sintetico;
                    Clic(form, "tsExpotarSintetico_Click");
                    Esperar(() => mensajes.Count == 2);
                }
                Assert.All(mensajes, m => Assert.Contains(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), m));

                var lineas = File.ReadAllLines(comparado);
                // The comparison header has a column per case, and after each case a percentage
                // against every earlier case. Columns are 1 C1, 2 C2, 3 %1-2, 4 C3, 5 %1-3, 6
                // %2-3.
                Assert.StartsWith("Dato;Caso 1;Caso 2;% Comparativa 1 y 2;Caso 3;% Comparativa 1 y 3;% Comparativa 2 y 3", lineas[0]);
                // Row labels join two resource texts with " - ". Column 2 holds case 2 formatted
                // as the screen shows it.
                var velocidad = lineas.First(l => l.StartsWith(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax"))).Split(';');
                Assert.Equal(dallalor.Core.Helpers.Formato.velocidadParaMostrar(casos[1].Grafo.Informacion.velocidadMaxima), velocidad[2]);
                // The maximum NIP length row compares case 1 and case 3 by their maxima.
                var nipMaximo = lineas.First(l => l.StartsWith(ResourceLocalize.ObtenerRecurso("lblIndNipLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";")).Split(';');
                // Column 5, % Comparativa 1 y 3, is checked against the form's own private
                // percentage method rather than a fixed number.
                Assert.Equal(Llamar(form, "CalcularPorcentajeComparacion", casos[0].Grafo.Informacion.nipLongitudMaxima, casos[2].Grafo.Informacion.nipLongitudMaxima, enTipoDato.NIP_LONGITUD).ToString(), nipMaximo[5]);

                lineas = File.ReadAllLines(sintetico);
                // The synthetic export has one column per case, then the maximum and minimum
                // across cases.
                Assert.Equal("Dato;Caso 1;Caso 2;Caso 3;Máx;Min", lineas[0]);
                var tiempo = lineas.First(l => l.StartsWith(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal"))).Split(';');
                var duraciones = casos.Select(c => dallalor.Core.Helpers.Formato.tiempoParaMostrar(c.Grafo.Informacion.duracionTotal)).ToArray();
                Assert.Equal(duraciones, tiempo.Skip(1).Take(3));
                // The maximum is compared as decimals, so a difference in trailing zeros between
                // the cell and the display text does not fail.
                Assert.Equal(duraciones.Max(d => decimal.Parse(d)), decimal.Parse(tiempo[4]));
            }
        }

        /// <summary>
        /// Case 3 is marked suspect and verified against cases 1 and 2: each row shows the
        /// references' range, the tolerance, the suspect's value and the verdict.
        /// </summary>
        [Fact]
        public void VerificacionSinteticaConToleranciasYExportes()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirComparacion(1, 2, 3))
            {
                var casos = Campo<List<Caso>>(form, "listaCasos");
                // Marking case 3 suspect is what allows the synthetic table to open; the last test
                // checks the error shown without a suspect.
                casos[2].EsSospechosa = true;
                Clic(form, "tsTablaDatosSintetica_Click");
                // The new window is found among the open forms. It is closed in finally so a
                // failed assert does not leave it open for later tests.
                var sintetica = Application.OpenForms.OfType<frmAnalisisInfoSintetica>().Single();
                try
                {
                    Bombear();
                    var grilla = Campo<DataGridView>(sintetica, "dgvDatosVelocidad");
                    // The velocity grid has five columns.
                    Assert.Equal(5, grilla.Columns.Count);
                    // The maximum-point row is found by its first cell.
                    var fila = grilla.Rows.Cast<DataGridViewRow>().First(f => (string)f.Cells[0].Value == ResourceLocalize.ObtenerRecurso("lblPtoMax"));
                    var referencias = casos.Take(2).Select(c => dallalor.Core.Helpers.Formato.velocidadParaMostrar(c.Grafo.Informacion.velocidadMaxima)).OrderBy(double.Parse).ToList();
                    // References are the two cases not marked suspect, shown as larger / smaller
                    // in ValorMinMax.
                    Assert.Equal(referencias[1] + " / " + referencias[0], fila.Cells["ValorMinMax"].Value);
                    // Column 3 holds the suspect's own value.
                    Assert.Equal(dallalor.Core.Helpers.Formato.velocidadParaMostrar(casos[2].Grafo.Informacion.velocidadMaxima), fila.Cells[3].Value);

                    // At 0 % some figure of the suspect falls outside the references; at 100 % more
                    // of them are accepted, and the summary follows.
                    var aceptado = ResourceLocalize.ObtenerRecurso("msgAceptado");
                    // Counts rows whose verdict cell equals the accepted text.
                    Func<DataGridView, int> aceptados = g => g.Rows.Cast<DataGridViewRow>().Count(f => (string)f.Cells["ResultadoVerificacion"].Value == aceptado);
                    var resumen = Campo<DataGridView>(sintetica, "dgvResumenVerificacion");
                    // The summary grid has seven rows.
                    Assert.Equal(7, resumen.Rows.Count);
                    int antes = aceptados(grilla), antesResumen = aceptados(resumen);
                    // At the initial tolerance, at least one velocity row is not accepted.
                    Assert.True(antes < grilla.Rows.Count);
                    // Changing the velocity tolerance re-evaluates the grid at once. Every
                    // tolerance cell shows "100", accepted rows increase, and the summary may stay
                    // equal but must not drop.
                    Campo<NumericUpDown>(sintetica, "numPorcentajeToleranciaVelocidad").Value = 100;
                    Assert.True(aceptados(grilla) > antes);
                    Assert.All(grilla.Rows.Cast<DataGridViewRow>(), f => Assert.Equal("100", f.Cells["PorcTolerancia"].Value));
                    Assert.True(aceptados(resumen) >= antesResumen);

                    // A tolerance typed into one row changes only that row's verdict.
                    fila.Cells["PorcTolerancia"].Value = "0";
                    // The edit is committed by calling the end-edit handler for column 2 of that
                    // row. The row keeps "0" instead of taking the global 100.
                    Llamar(sintetica, "DataGridView_CellEndEdit", grilla, new DataGridViewCellEventArgs(2, fila.Index));
                    Assert.Equal("0", fila.Cells["PorcTolerancia"].Value);

                    var mensajes = new List<string>();
                    string destino = Path.Combine(carpeta, "verificacion.png");
                    // The image export and then the table export each end with a message box;
                    // destino switches files between them.
                    using (ResponderDialogos(() => destino, () => 0, mensajes))
                    {
                        Clic(sintetica, "tsExportarImagen_Click");
                        Esperar(() => mensajes.Count == 1);
                        destino = Path.Combine(carpeta, "verificacion.csv");
                        Clic(sintetica, "tsExportarTabla_Click");
                        Esperar(() => mensajes.Count == 2);
                    }
                    using (var imagen = new Bitmap(Path.Combine(carpeta, "verificacion.png")))
                    {
                        // The exported picture has the window's outer size.
                        Assert.Equal(sintetica.Size, imagen.Size);
                        // The summary grid is in the picture with its texts.
                        var resumenEnImagen = new Rectangle(resumen.PointToScreen(Point.Empty), resumen.ClientSize);
                        // The grid's screen rectangle is shifted by the window's top-left corner
                        // to find its place in the picture.
                        resumenEnImagen.Offset(-sintetica.Left, -sintetica.Top);
                        using (var parte = imagen.Clone(resumenEnImagen, imagen.PixelFormat))
                        {
                            // More than 100 black pixels in that crop show the summary texts were
                            // drawn into the picture.
                            Assert.True(PixelesDeColor(parte, Color.Black) > 100);
                        }
                    }
                    // destino now names the CSV file.
                    var tabla = File.ReadAllText(destino);
                    // The CSV carries the maximum-point row with the same min/max text as the
                    // grid, and at least one rejected verdict.
                    Assert.Contains(ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + fila.Cells["ValorMinMax"].Value, tabla);
                    Assert.Contains(ResourceLocalize.ObtenerRecurso("msgRechazado"), tabla);
                }
                finally
                {
                    // Closed even when an assert fails, so later tests do not see this window
                    // among the open forms.
                    sintetica.Close();
                }
            }
        }

        [Fact]
        public void VerificacionSinteticaPideUnCasoSospechoso()
        {
            using (var form = AbrirComparacion(1, 2))
            {
                var mensajes = new List<string>();
                using (ResponderDialogos(() => null, () => 0, mensajes))
                {
                    // The click returns once the timer has closed the error box.
                    Clic(form, "tsTablaDatosSintetica_Click");
                }
                Assert.Contains(ResourceLocalize.ObtenerRecurso("msgErrorSinCasoSospechoso"), mensajes.Single());
                // No synthetic window is opened without a suspect case.
                Assert.Empty(Application.OpenForms.OfType<frmAnalisisInfoSintetica>());
            }
        }

        [Fact]
        public void ElegirDosCasosAbreLaComparacionDeAPares()
        {
            using (var form = AbrirComparacion(1, 2, 3))
            {
                Clic(form, "btnGrafBarraVel_Click", Campo<Button>(form, "btnGrafBarraVel"));
                // Starting a pairwise comparison from case 1 shows the selection panel; case 1's
                // own select button is hidden and the other cases' buttons are offered.
                Clic(form, "btnComparar2_Click", form.Controls.Find("btnComparar2_1", true).Single());
                Assert.True(Campo<Panel>(form, "panSeleccionParaComparar").Visible);
                Assert.False(form.Controls.Find("btnSeleccionar_1", true).Single().Visible);
                Assert.True(form.Controls.Find("btnSeleccionar_3", true).Single().Visible);

                // Picking case 3 hides the panel and opens exactly one pairwise window, which is
                // closed here.
                Clic(form, "btnSeleccionar_Click", form.Controls.Find("btnSeleccionar_3", true).Single());
                Assert.False(Campo<Panel>(form, "panSeleccionParaComparar").Visible);
                var pares = Application.OpenForms.OfType<AnalisisGraficoComparacionForm>().Single();
                pares.Close();
            }
        }
    }
}
