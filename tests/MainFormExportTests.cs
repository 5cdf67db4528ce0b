/*
 * Opens a MainForm, imports a generated case from a .wg3 text file through the private
 * ImportarArchivo, and runs the window's jobs on that case. The jobs are: importing a signed PDF,
 * the PDF report, screen images, the phase table CSV, a points file written and read back,
 * language switching, the about box and the manual link. Private methods are chosen by name and
 * exact parameter types. Methods that return a Task are run to the end by Esperar, which pumps the
 * message loop so the form's awaits can resume. Dialogs those methods open are answered by the
 * ResponderDialogos timer.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using dallalor.Desktop.Forms;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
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
    /// MainForm's Exportar, Importar, Idioma and Ayuda jobs, run on a case imported from a file.
    /// Import sits behind the key check in tsImportar_Click: the tests call the code behind
    /// it. Where a job opens a dialog, a timer answers it the way a user would.
    /// </summary>
    public class MainFormExportTests
    {
        /// <summary>
        /// Flags for the private instance fields and methods reached by reflection.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        // Header: name; institution. Points: x; y; pressure; periphery; time.
        private static IEnumerable<string> LineasWg3()
        {
            yield return "Caso Exportacion;INST-77";
            for (int i = 0; i < 60; i++)
            {
                // Pressure comes in blocks of ten. Blocks where i / 10 is even are pressed (i = 0
                // gives 300, i = 9 gives 309); the others are zero. So the pressed blocks are 0-9,
                // 20-29 and 40-49.
                var presion = (i / 10) % 2 == 0 ? 300 + i : 0;
                // Periphery is 1 where i / 10 modulo 3 is 2: i from 20 to 29 and from 50 to 59.
                var periferia = (i / 10) % 3 == 2 ? 1 : 0;
                // x and y wrap within 900 and 400 units, and time steps 5 ms from 0 to 295. For i
                // = 30, x is 1000 + 1110 % 900 = 1210 and y is 2000 + 1590 % 400 = 2390. The last
                // point gets pressure 310, so the final block ends pressed.
                yield return $"{1000 + (i * 37) % 900};{2000 + (i * 53) % 400};{(i == 59 ? 310 : presion)};{periferia};{i * 5}";
            }
        }

        private static string NuevaCarpeta()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "mainexp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        private static object Llamar(object objeto, string metodo, Type[] tipos, params object[] args)
        {
            // Exact parameter types pick the overload, since ImportarArchivo is called both with
            // one parameter and with two.
            return objeto.GetType().GetMethod(metodo, Privado, null, tipos, null).Invoke(objeto, args);
        }

        /// <summary>
        /// Pumps the message loop until the task ends, so the form's awaits can go on.
        /// </summary>
        private static void Esperar(object tarea)
        {
            var t = (Task)tarea;
            while (!t.IsCompleted)
            {
                // DoEvents runs the queued messages that the form's continuations are posted as.
                // Without it, this loop would wait on a task that can never resume.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // GetResult rethrows the task's exception, so a failing job fails the test.
            t.GetAwaiter().GetResult();
        }

        private static void Importar(MainForm form, string archivo, ConfigLecturaCampos config)
        {
            Esperar(Llamar(form, "ImportarArchivo", new[] { typeof(string), typeof(ConfigLecturaCampos) }, archivo, config));
        }

        private static MainForm AbrirCasoWg3(string carpeta)
        {
            var wg3 = Path.Combine(carpeta, "caso.wg3");
            File.WriteAllLines(wg3, LineasWg3());
            var form = new MainForm();
            form.Show();
            // Lets the shown window finish loading before the import starts.
            Application.DoEvents();
            // No field configuration and no dialog answering: the .wg3 lines are read as they are.
            Importar(form, wg3, null);
            return form;
        }

        /// <summary>
        /// Answers the dialogs the form opens: the file dialog gets the given file, the export
        /// field dialog gets the given field order (the only setting its page shows), the import
        /// one gets it typed as positions on its Manual tab with ';' as separator, and message
        /// boxes are closed (their text kept).
        /// </summary>
        private static System.Windows.Forms.Timer ResponderDialogos(string archivo, string[] ordenCampos, List<string> mensajes)
        {
            // Looks at every open form every 100 ms. The file dialog and message box windows are
            // recognised by type name, since those types are not public.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "DialogForm")
                    {
                        // The file dialog window keeps its FileDialog in a private owner field.
                        // The name combo and the accept handler are private members of FileDialog.
                        var fd = (FileDialog)f.GetType().GetField("owner", Privado).GetValue(f);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Privado).GetValue(fd)).Text = archivo;
                        // Calling the Open/Save handler directly accepts the typed name, as a
                        // click would.
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Privado).Invoke(fd, new object[] { null, EventArgs.Empty });
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The message's control texts and its title are kept together, so a test
                        // can count messages or read them.
                        mensajes.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)) + " " + f.Text);
                        f.Close();
                    }
                    else if (f is ConfigLecturaCamposForm config && config.Visible && ordenCampos != null)
                    {
                        // The last tab (Manual, on import) is shown a tick before it is filled.
                        var tabs = Campo<TabControl>(config, "tcConfiguracion");
                        // continue leaves this form for the tick. The next tick finds the last tab
                        // selected and fills it.
                        if (tabs.SelectedIndex < tabs.TabCount - 1) { tabs.SelectedIndex = tabs.TabCount - 1; continue; }
                        Campo<TextBox>(config, "txtCaracterSeparador").Text = ";";
                        var filas = Campo<DataGridView>(config, "dgvImpoCampos").Rows.Cast<DataGridViewRow>();
                        var disponibles = Campo<ListBox>(config, "listCamposDisponibles");
                        foreach (var id in ordenCampos)
                        {
                            // On the import page, each field is a grid row whose id is the export
                            // id with Impo_ in place of Expo_. Its third cell takes the 1-based
                            // position: with the order used below, TIEMPO gets 1 and PRESION gets
                            // 4.
                            var fila = filas.FirstOrDefault(r => (string)r.Cells[0].Value == id.Replace("Expo_", "Impo_"));
                            if (fila != null) { fila.Cells[2].Value = (Array.IndexOf(ordenCampos, id) + 1).ToString(); continue; }
                            // A field with no grid row is on the export page. It is picked from
                            // the available list and added, in the given order.
                            disponibles.SelectedItem = disponibles.Items.Cast<IdValor>().First(c => (string)c.Id == id);
                            Llamar(config, "btnAgregarUno_Click", new[] { typeof(object), typeof(EventArgs) }, null, EventArgs.Empty);
                        }
                        // Cleared so that later ticks of this timer leave the screen alone while
                        // it closes.
                        ordenCampos = null;
                        Llamar(config, "btnAceptar_Click", new[] { typeof(object), typeof(EventArgs) }, null, EventArgs.Empty);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ImportaWg3YPdfFirmado()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirCasoWg3(carpeta))
            {
                var caso = Campo<Caso>(form, "casoActivo");
                Assert.Equal("Caso Exportacion", caso.Nombre);
                Assert.Equal("INST-77", caso.NroInstitucion);
                // All 60 lines after the header become points.
                Assert.Equal(60, caso.Grafo.Puntos.Count);
                Assert.NotEmpty(Campo<ListView>(form, "lvFases").Items);

                // A signed PDF carries the case file (.egp) attached, as PdfRectFormWithSignature
                // writes it.
                var pdfBase = Path.Combine(carpeta, "base.pdf");
                using (var fs = new FileStream(pdfBase, FileMode.Create))
                {
                    var doc = new iTextSharp.text.Document();
                    iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                    doc.Open();
                    doc.Add(new iTextSharp.text.Paragraph("Firma"));
                    doc.Close();
                }
                var egp = Path.Combine(carpeta, "caso.egp");
                // GuardarArchivo writes the case as the .egp that gets attached.
                Assert.True(new CasoService().GuardarArchivo(egp, caso));
                var pdfFirmado = Path.Combine(carpeta, "firmado.pdf");
                // The case file is attached to a copy of the base PDF.
                PdfAdjuntoSeguro.CrearPdfConAdjuntoSeguro(pdfBase, pdfFirmado, egp, true);

                // Importing the PDF replaces the open case with the case from its attachment.
                Importar(form, pdfFirmado, null);
                var casoPdf = Campo<Caso>(form, "casoActivo");
                Assert.NotSame(caso, casoPdf);
                Assert.Equal("Caso Exportacion", casoPdf.Nombre);
                // Points are compared in order by position, pressure and time.
                Assert.Equal(caso.Grafo.Puntos.Select(p => (p.X, p.Y, p.Presion, p.Tiempo)), casoPdf.Grafo.Puntos.Select(p => (p.X, p.Y, p.Presion, p.Tiempo)));
            }
        }

        [Fact]
        public void InformePdfTieneLosDatosDelCaso()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirCasoWg3(carpeta))
            {
                var pdf = Path.Combine(carpeta, "informe.pdf");
                // Writes the report to the given path. The returned Task is run to the end before
                // the file is read.
                Esperar(Llamar(form, "GenerarInformePdf", new[] { typeof(string) }, pdf));

                var reader = new iTextSharp.text.pdf.PdfReader(pdf);
                Assert.True(reader.NumberOfPages >= 5);
                // The case data page writes its texts as plain strings in the page content.
                var texto = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
                reader.Close();
                Assert.Contains("Caso Exportacion", texto);
                Assert.Contains("INST-77", texto);
            }
        }

        [Fact]
        public void ImagenesSeGuardanAlTamanioDeLoMostrado()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirCasoWg3(carpeta))
            {
                var soloGrafo = Path.Combine(carpeta, "grafo.png");
                var pantalla = Path.Combine(carpeta, "pantalla.png");
                // true saves only the graph panel and false saves the whole window. The size
                // checks below tell which is which.
                Llamar(form, "GuardarImagenPantalla", new[] { typeof(bool), typeof(string) }, true, soloGrafo);
                Llamar(form, "GuardarImagenPantalla", new[] { typeof(bool), typeof(string) }, false, pantalla);

                // Both show the graph's strokes.
                using (var imagen = new Bitmap(soloGrafo))
                {
                    // The graph image has the size of panReprod as shown, not a fixed size.
                    Assert.Equal(Campo<Control>(form, "panReprod").Size, imagen.Size);
                    Assert.True(PixelesDeColor(imagen, Color.Red) > 0);
                }
                using (var imagen = new Bitmap(pantalla))
                {
                    Assert.Equal(form.Size, imagen.Size);
                    Assert.True(PixelesDeColor(imagen, Color.Red) > 0);
                }
            }
        }

        [Fact]
        public void TablaDeFasesCsvCoincideConLasGrillas()
        {
            var carpeta = NuevaCarpeta();
            using (var form = AbrirCasoWg3(carpeta))
            {
                var csv = Path.Combine(carpeta, "fases.csv");
                // Writes both phase lists into one CSV.
                Llamar(form, "EscribirTablasFasesCsv", new[] { typeof(string) }, csv);
                var lineas = File.ReadAllLines(csv);

                var esperadas = new List<string>();
                foreach (var lista in new[] { "lvFases", "lvTotalFases" })
                {
                    var lv = Campo<ListView>(form, lista);
                    // Expected lines: each list's column headers, then its rows, with fields
                    // joined by ';', first for lvFases and then for lvTotalFases.
                    esperadas.Add(string.Join(";", lv.Columns.Cast<ColumnHeader>().Select(c => c.Text)));
                    esperadas.AddRange(lv.Items.Cast<ListViewItem>().Select(i => string.Join(";", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                }
                // More than two phase rows keep the comparison from passing on near-empty lists.
                Assert.True(Campo<ListView>(form, "lvFases").Items.Count > 2);
                // Lines without ';' are skipped, and lines past the expected count are ignored.
                Assert.Equal(esperadas, lineas.Where(l => l.Contains(";")).Take(esperadas.Count));
            }
        }

        [Fact]
        public void ArchivoDePuntosSeReleeConLaMismaConfiguracion()
        {
            var carpeta = NuevaCarpeta();
            // A case read from a text file with decimal coordinates: time; x; y; pressure.
            var origen = Path.Combine(carpeta, "origen.txt");
            // Line i holds time i*5, x = i*3.25, y = (i*7) % 50 + 0.5, and pressure 200 + i where
            // i / 20 is even or i is 79, otherwise 0. For example, i = 1 gives 5;3.25;7.50;201.
            // Commas become dots in case the culture writes decimal commas.
            File.WriteAllLines(origen, Enumerable.Range(0, 80).Select(i => $"{i * 5};{i * 3.25:0.00};{(i * 7) % 50 + 0.5:0.00};{((i / 20) % 2 == 0 || i == 79 ? 200 + i : 0)}".Replace(",", ".")));
            var orden = new[] { ExportacionDatos.TIEMPO, ExportacionDatos.COORDENADA_X, ExportacionDatos.COORDENADA_Y, ExportacionDatos.PRESION };
            // Builds the field order from the export ids, renamed with the given prefix, at
            // positions 1 to 4.
            Func<string, ConfigLecturaCampos> configuracion = prefijo => new ConfigLecturaCampos
            {
                OrigenCaptura = MarcaTableta.GENERICO,
                UnidadMedidaPunto = PuntosUnidadMedida.PIXEL,
                UnidadMedidaTiempo = TiempoUnidadMedida.MILISEGUNDOS,
                OrdenCampos = orden.Select((id, i) => new IdValor { Id = id.Replace("Expo_", prefijo), Orden = i + 1 }).ToList()
            };
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                // The import ids carry the Impo_ prefix.
                Importar(form, origen, configuracion("Impo_"));
                var original = Campo<Caso>(form, "casoActivo");
                // With PIXEL units the decimal coordinate is kept, so the second point's x is
                // 3.25.
                Assert.Equal(3.25f, original.Grafo.Puntos[1].X);

                var archivo = Path.Combine(carpeta, "puntos.csv");
                var mensajes = new List<string>();
                // The save dialog gets the path, and the export field screen gets the same order
                // used for reading.
                using (var timer = ResponderDialogos(archivo, orden, mensajes))
                {
                    Esperar(Llamar(form, "ExportarPuntosArchivo", Type.EmptyTypes));
                }
                // Only one message during the export. The file then has one line per point, so no
                // header line was written.
                Assert.Single(mensajes);
                // The export page offers only the field order: no header, ';' between fields.
                Assert.Equal(original.Grafo.Puntos.Count, File.ReadAllLines(archivo).Length);

                // Read back through the import field screen; a fault painting it is kept as a message.
                ThreadExceptionEventHandler fallo = (s, e) => mensajes.Add(e.Exception.Message);
                // A fault raised while the field screen is painted reaches ThreadException and is
                // counted as a message, so the Single check below fails on it.
                Application.ThreadException += fallo;
                using (var timer = ResponderDialogos(archivo, orden, mensajes))
                {
                    // The one-parameter overload asks for the field configuration. The timer
                    // answers it on the Manual tab with the same order.
                    Esperar(Llamar(form, "ImportarArchivo", new[] { typeof(string) }, archivo));
                }
                Application.ThreadException -= fallo;
                // Still one message: the import showed none and raised no fault.
                Assert.Single(mensajes);
                var releido = Campo<Caso>(form, "casoActivo");
                Assert.NotSame(original, releido);
                // The file holds two decimals; the unit conversion on reading leaves float noise below them.
                Func<Punto, (double, double, long, long)> valores = p => (Math.Round(p.X, 2), Math.Round(p.Y, 2), p.Presion, p.Tiempo);
                Assert.Equal(original.Grafo.Puntos.Select(valores), releido.Grafo.Puntos.Select(valores));
            }
        }

        [Fact]
        public void CambioDeIdiomaSeGuardaYLaVentanaSigue()
        {
            // The desktop settings class is reached by reflection. Its language setting is kept
            // here and restored in finally.
            var settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("dallalor.Desktop.Properties.Settings").GetProperty("Default").GetValue(null);
            var idiomaPrevio = settings["idiomaSel"];
            var culturaPrevia = Thread.CurrentThread.CurrentCulture;
            var carpeta = NuevaCarpeta();
            try
            {
                using (var form = AbrirCasoWg3(carpeta))
                {
                    // Each language has its texts; Español brings the Spanish back.
                    var salir = new Dictionary<string, string> { ["fr-FR"] = "Quitter", ["it-IT"] = "Esci", ["ru-RU"] = "Выход", ["pt-PT"] = "Sair", ["es-AR"] = "Salir", ["en-US"] = "Exit" };
                    // The languages are applied in the listed order, ending on en-US, which the
                    // checks after the loop expect.
                    foreach (var idioma in salir)
                    {
                        // TraducirVista returns a Task. The exit button's text shows whether each
                        // language took effect.
                        Esperar(Llamar(form, "TraducirVista", new[] { typeof(string) }, idioma.Key));
                        Assert.Equal(idioma.Value, Campo<ToolStripButton>(form, "tsSalir").Text);
                    }
                    // Reload reads the stored settings, so the check sees what was saved, not a
                    // value held in memory.
                    settings.Reload();
                    Assert.Equal("en-US", settings["idiomaSel"]);
                    Assert.Equal("Language", Campo<ToolStripDropDownButton>(form, "tsIdioma").Text);
                    // A screen opened now speaks it too.
                    using (var opciones = new frmCaptura())
                    {
                        // A window opened after the change uses the last language too.
                        opciones.Show();
                        Assert.Equal("Start", Campo<Button>(opciones, "btnIniciar").Text);
                    }
                    // Switching languages keeps the open case's fields and phases, and the CSV
                    // export still works afterwards.
                    Assert.Equal("Caso Exportacion", Campo<TextBox>(form, "txtCA_Nombre").Text);
                    Assert.Equal("INST-77", Campo<TextBox>(form, "txtCA_NroInstitucion").Text);
                    Assert.NotEmpty(Campo<ListView>(form, "lvFases").Items);
                    var csv = Path.Combine(carpeta, "fases.csv");
                    Llamar(form, "EscribirTablasFasesCsv", new[] { typeof(string) }, csv);
                    Assert.True(File.Exists(csv));
                }
            }
            finally
            {
                // The setting and every culture touched are put back, so later tests start in the
                // language they had before.
                settings["idiomaSel"] = idiomaPrevio;
                settings.Save();
                dallalor.Core.Resources.ResourceLocalize.SetearCultura(culturaPrevia.Name);
                Thread.CurrentThread.CurrentCulture = culturaPrevia;
                Thread.CurrentThread.CurrentUICulture = culturaPrevia;
                Application.CurrentCulture = culturaPrevia;
            }
        }

        [Fact]
        public void AcercaDeMuestraLaAyuda()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // The handler opens the help window without blocking, so the window is found among
                // the open forms after DoEvents.
                Llamar(form, "tsAcercaDe_Click", new[] { typeof(object), typeof(EventArgs) }, null, EventArgs.Empty);
                Application.DoEvents();
                var ayuda = Application.OpenForms["AyudaForm"] as AyudaForm;
                Assert.NotNull(ayuda);
                // The version label joins the demo text and the version resource with " - ".
                Assert.Equal(dallalor.Core.Resources.ResourceLocalize.ObtenerRecurso("msgVersionDemo") + " - " + dallalor.Core.Resources.ResourceLocalize.ObtenerRecurso("lblVersion"), Campo<Label>(ayuda, "lblVersion").Text);
                Assert.NotNull(Campo<PictureBox>(ayuda, "picLogoDallaLor").Image);
                ayuda.Close();
            }
        }

        [Fact]
        public void ManualDeUsoPasaLaDireccionAXdgOpen()
        {
            // A logging xdg-open first on PATH stands for the desktop's opener.
            var carpeta = NuevaCarpeta();
            var registro = Path.Combine(carpeta, "abierto.txt");
            // The script writes its arguments into the log file in the same folder.
            File.WriteAllText(Path.Combine(carpeta, "xdg-open"), "#!/bin/sh\necho \"$@\" > " + registro + "\n");
            // Made executable so it can be run from PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(carpeta, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Its folder goes first on PATH, so this script is found before any xdg-open installed
            // on the system.
            Environment.SetEnvironmentVariable("PATH", carpeta + ":" + path);
            var mensajes = new List<string>();
            try
            {
                // With no file and no field order, the timer only records and closes message
                // boxes. Any message, such as an error opening the manual, fails the test.
                using (ResponderDialogos(null, null, mensajes))
                using (var form = new MainForm())
                {
                    form.Show();
                    Llamar(form, "tsManualUso_Click", new[] { typeof(object), typeof(EventArgs) }, null, EventArgs.Empty);
                    // Waits up to 200 turns of 50 ms, about 10 seconds, for the script's log to be
                    // written, pumping messages meanwhile.
                    for (int i = 0; i < 200 && !(File.Exists(registro) && new FileInfo(registro).Length > 0); i++) { Application.DoEvents(); Thread.Sleep(50); }
                    Assert.Empty(mensajes);
                    // The log must hold exactly the manual's address and nothing else.
                    Assert.Equal("http://www.manual-host.example/manual-plus/", File.ReadAllText(registro).Trim());
                }
            }
            finally
            {
                // PATH is restored and the folder with the script is removed.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(carpeta, true);
            }
        }
    }
}
