/*
 * Drives the capture windows end to end on a simulated tablet. Each test plugs a tablet in with
 * Enchufar, feeds samples through Lapiz and unplugs it in finally. Private handlers are reached by
 * reflection through Invocar and Campo. Modal windows are answered by Dialogos timers, whose ticks
 * run inside the modal message loop. CapturarTrasLaLlave shows the capture window modally and,
 * when its Error message appears, runs the test's capture steps on the still-open window before
 * closing the message. Results are read back from casoGenerado, saved .egp files, the main
 * window's lists or the signed PDF.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using dallalor.Desktop.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using wgssSTU;
using Xunit;

namespace dallalor.Tests
{
    /// <summary>
    /// Capture with the tablet stand-in. The program runs in demo mode (no hard key), and
    /// IniciarCaptura refuses there; these tests call the code behind that check.
    /// </summary>
    public class CaptureTests
    {
        [Fact]
        public void OpcionesDeCaptura_ArmanLaConfiguracion()
        {
            // The options window is shown so its controls exist. The start handler is then called
            // with a null sender, so it must not depend on the sender.
            using (var form = new frmCaptura())
            {
                form.Show();
                Campo<RadioButton>(form, "rbCant_Multiple").Checked = true;
                Campo<RadioButton>(form, "rbFondo_Tinta").Checked = true;
                Invocar(form, "btnIniciar_Click", null, EventArgs.Empty);

                // The start handler accepts the dialog and builds CapturaConfig from the radio
                // buttons. No brand control is touched, so the brand checked is the value the
                // window starts with.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(form.CapturaConfig.EsMultiple);
                Assert.Equal(Color.Black, form.CapturaConfig.FondoColor);
                Assert.Equal(MarcaTableta.WACOM, form.CapturaConfig.MarcaTableta);
            }
        }

        [Fact]
        public void CapturaSimple_ConBotonLimpiar_ArmaCasoConPuntosYFases()
        {
            // Enchufar adds the tablet to the static list that UsbDevices copies. It must be
            // unplugged in finally, or later tests would still find it attached.
            var tableta = TabletaSimulada.Enchufar();
            try
            {
                // Set inside the callback, because the detail window is closed there, before the
                // capture window returns.
                int listados = 0;
                // With DibujarBotones set, a sample on the bottom strip is taken as a press of the
                // clear button rather than as ink, which the counts below depend on.
                var form = CapturarTrasLaLlave(new TabletCapturaConfig { DibujarBotones = true }, captura =>
                {
                    // The detail window is opened before any sample is fed, so it is already open
                    // while the samples arrive. Single below needs exactly one such window open.
                    Invocar(captura, "btnAbrirDetallePuntos_Click", null, EventArgs.Empty);
                    // Until this connects, the tablet's Conexion is null and Lapiz delivers
                    // nothing.
                    Invocar(captura, "ConectarTableta");

                    // A stroke, then the clear button (middle of the bottom strip of the 800x480 screen).
                    tableta.Lapiz(1000, 1000, 0);
                    tableta.Lapiz(1100, 1000, 400);
                    tableta.Lapiz(1200, 1050, 0);
                    // With the default 10800 x 6480 tablet and 800 x 480 screen, 5400 is half the
                    // width (pixel 400). 6200 is about 96% of the height (about pixel 459 of 480),
                    // which is the bottom strip. The stroke before it is cleared and none of it
                    // reaches the case.
                    tableta.Lapiz(5400, 6200, 300);
                    tableta.Lapiz(5400, 6200, 0);

                    // The signature: hover, stroke, hover, stroke, hover, out of range.
                    tableta.Lapiz(2000, 2000, 0);
                    // The hover just before this is the sixth sample, at tablet time 30 (5 ms per
                    // Lapiz, starting at 5). It becomes time 0 in the case.
                    tableta.Lapiz(2000, 2000, 500);
                    tableta.Lapiz(2100, 2050, 600);
                    tableta.Lapiz(2200, 2100, 550);
                    tableta.Lapiz(2200, 2100, 0);
                    tableta.Lapiz(3000, 2000, 400);
                    tableta.Lapiz(3100, 2000, 450);
                    tableta.Lapiz(3100, 2000, 0);
                    // A report with rdy cleared ends the signature. The zero-pressure sample just
                    // before it is the one dropped.
                    tableta.Lapiz(3100, 2000, 0, enRango: false);

                    var detalle = Application.OpenForms.OfType<DetalleCapturaForm>().Single();
                    // 14 samples were fed; less the two on the clear button, that gives 12.
                    listados = Campo<ListView>(detalle, "lvPuntosCaptura").Items.Count;
                    detalle.Close();

                    // Stop finishes the capture. After it the tablet is no longer connected and
                    // casoGenerado holds the case.
                    Invocar(captura, "btnStop_Click", null, EventArgs.Empty);
                });

                // Every sample but the two on the button is listed in the detail window.
                Assert.Equal(12, listados);
                // Read from the form CapturarTrasLaLlave returns after ShowDialog has ended.
                Caso caso = form.casoGenerado;
                Assert.False(tableta.Conectada);
                // The last hover before leaving range is the lift-off mark and is dropped.
                Assert.Equal(new long[] { 0, 500, 600, 550, 0, 400, 450 }, caso.Grafo.Puntos.Select(p => p.Presion).ToArray());
                // The kept samples have tablet times 30 to 60. The case starts them at 0, so 30
                // becomes 0 and 60 becomes 30.
                Assert.Equal(new long[] { 0, 5, 10, 15, 20, 25, 30 }, caso.Grafo.Puntos.Select(p => p.Tiempo).ToArray());
                // Index 2 is the sample fed at (2100, 2050). X stays in tablet units and is not
                // scaled to screen pixels.
                Assert.Equal(2100f, caso.Grafo.Puntos[2].X);
                // The case keeps the pressure range that the tablet reports.
                Assert.Equal(1023f, caso.DatosTableta.MaxPresion);

                var grafo = new CasoService().ProcesarTrazosGrafo(caso.Grafo, caso.InmaterialesPre, caso.InmaterialesPost);
                // The pressures 0 | 500, 600, 550 | 0 | 400, 450 split where pressure turns zero
                // or non-zero, giving AEREO, FISICO, AEREO, FISICO.
                Assert.Equal(new[] { enTipoTrazo.AEREO, enTipoTrazo.FISICO, enTipoTrazo.AEREO, enTipoTrazo.FISICO }, grafo.Fases.Select(f => f.Tipo).ToArray());
            }
            finally
            {
                tableta.Desenchufar();
            }
        }

        [Fact]
        public void CapturaMultiple_GuardaUnEgpPorCaptura()
        {
            // A fresh folder per run, removed in finally, so files from earlier runs cannot
            // satisfy the checks.
            var carpeta = Path.Combine(Path.GetTempPath(), "captura_multiple_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            var tableta = TabletaSimulada.Enchufar();
            try
            {
                // The first message offering Yes gets Yes and every later one gets No, so exactly
                // two captures are stored.
                bool continuar = true;
                bool conectadaParaLaSegunda = false;
                var titulos = new List<string>();
                Func<Form, bool> responder = f =>
                {
                    // responder sees every form that CapturarTrasLaLlave does not handle itself,
                    // including the multiple capture's data dialog.
                    if (f is frmDatosCapturaMultiple datos)
                        return LlenarDatosMultiples(datos, carpeta);
                    if (!EsMensaje(f))
                        return false;
                    titulos.Add(f.Text);
                    var botones = Todos(f).OfType<Button>().ToList();
                    // A message with no Yes button gets its first button clicked.
                    var si = botones.FirstOrDefault(b => b.Text == "Yes");
                    if (si != null)
                    {
                        (continuar ? si : botones.First(b => b.Text == "No")).PerformClick();
                        continuar = false;
                    }
                    else
                        botones.First().PerformClick();
                    return true;
                };

                CapturarTrasLaLlave(new TabletCapturaConfig { EsMultiple = true }, captura =>
                {
                    // The data dialog this opens is filled by responder. Any result other than OK
                    // returns early, and the test then fails on conectadaParaLaSegunda.
                    if ((DialogResult)Invocar(captura, "IniciarCapturaMultiple") != DialogResult.OK)
                        return;
                    Invocar(captura, "ConectarTableta");
                    // Agregar before any writing is refused, and the capture goes on.
                    Invocar(captura, "btnAgregar_Click", null, EventArgs.Empty);
                    // The Agregar after this stroke stores the first capture and raises the next
                    // two messages in titulos.
                    Trazo(tableta, 1000);
                    Invocar(captura, "btnAgregar_Click", null, EventArgs.Empty);
                    // The answer Yes reconnected the tablet for the second capture.
                    conectadaParaLaSegunda = tableta.Conectada;
                    Trazo(tableta, 5000);
                    // The second Agregar stores capture two and is answered No, so the capture
                    // ends and the tablet is disconnected.
                    Invocar(captura, "btnAgregar_Click", null, EventArgs.Empty);
                }, responder);

                Assert.True(conectadaParaLaSegunda);
                // Error comes from the first Agregar, with nothing written yet. Each stored
                // capture then adds one pair of the following titles.
                Assert.Equal(new[] { "Error", "e-Graphing", "Captura Multiple", "e-Graphing", "Captura Multiple" }, titulos);
                Assert.False(tableta.Conectada);
                var servicio = new CasoService();
                foreach (var numero in new[] { 1, 2 })
                {
                    // The files are named from txtNombreArchivo plus the capture number:
                    // serie_1.egp and serie_2.egp.
                    var archivo = Path.Combine(carpeta, $"serie_{numero}.egp");
                    // The first line is the header from the data dialog: name, then institution,
                    // separated by ';'.
                    Assert.StartsWith("Ana Perez;INST-1;", File.ReadLines(archivo).First());
                    var abierto = servicio.CargarBaseDesdeArchivo(archivo);
                    Assert.False(abierto.HayError, abierto.MensajeError);
                    // Valid shows that the saved file passes the integrity check done when
                    // CargarBaseDesdeArchivo loads it.
                    Assert.Equal(FileIntegrityCheckerEnum.Valid, abierto.Caso.HashEstado);
                    // Each file holds only its own stroke: Trazo's 0, 500, 600, 0, without the
                    // second trailing hover or the out-of-range report.
                    Assert.Equal(new long[] { 0, 500, 600, 0 }, abierto.Caso.Grafo.Puntos.Select(p => p.Presion).ToArray());
                }
            }
            finally
            {
                tableta.Desenchufar();
                Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void CapturaDesdeLaVentanaPrincipal_LlegaConFasesYGrafico()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "captura_principal_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            var tableta = TabletaSimulada.Enchufar();
            try
            {
                // One main window serves both passes, so the single pass runs with the case left
                // open by the multiple pass.
                using (var principal = new MainForm())
                {
                    principal.Show();
                    foreach (var multiple in new[] { true, false })
                    {
                        // Makes the capture steps run once per pass, on the first Error message
                        // only.
                        bool hecho = false;
                        Task tarea;
                        using (new Dialogos(f =>
                        {
                            if (f is frmDatosCapturaMultiple datos)
                                return LlenarDatosMultiples(datos, carpeta);
                            if (!EsMensaje(f))
                                return false;
                            // The capture window is looked up on each tick, because it is created
                            // inside AbrirCapturaForm and may not be open yet.
                            var captura = Application.OpenForms.OfType<CapturaFirmaV2Form>().FirstOrDefault();
                            if (!hecho && f.Text == "Error" && captura != null)
                            {
                                // Behind the demo refusal: two strokes, then Stop, or Agregar and No.
                                hecho = true;
                                if (multiple)
                                    Invocar(captura, "IniciarCapturaMultiple");
                                Invocar(captura, "ConectarTableta");
                                // Two strokes with a gap give hover, stroke, hover, stroke, hover:
                                // the three or more phases checked below.
                                Trazo(tableta, 1000);
                                Trazo(tableta, 3000);
                                Invocar(captura, multiple ? "btnAgregar_Click" : "btnStop_Click", null, EventArgs.Empty);
                            }
                            var botones = Todos(f).OfType<Button>().ToList();
                            (botones.FirstOrDefault(b => b.Text == "No") ?? botones.First()).PerformClick();
                            return true;
                        }))
                        {
                            // AbrirCapturaForm takes the configuration and returns a Task. The
                            // timers stop once this call returns, and the wait below lets the task
                            // finish.
                            tarea = (Task)Invocar(principal, "AbrirCapturaForm", new TabletCapturaConfig { EsMultiple = multiple, CapturarInmaterialesPre = true, CapturarInmaterialesPost = true });
                        }
                        AnalisisGraficoTests.EsperarHasta(() => tarea.IsCompleted);

                        // casoActivo is the main window's current case, read from its field.
                        var caso = Campo<Caso>(principal, "casoActivo");
                        Assert.True(caso.Grafo.CantFases >= 3);
                        // lvFases is expected to hold one row more than there are phases.
                        Assert.Equal(caso.Grafo.CantFases + 1, Campo<ListView>(principal, "lvFases").Items.Count);
                        var totales = Campo<ListView>(principal, "lvTotalFases").Items;
                        // The last row of the totals list must show a non-zero time in its third
                        // column.
                        Assert.NotEqual(Formato.tiempoParaMostrar(0), totales[totales.Count - 1].SubItems[2].Text);
                        // The speed and pressure chart is drawn later, so the test waits until
                        // more than 20 pixels have the pressure line's colour.
                        AnalisisGraficoTests.EsperarHasta(() => MainFormTests.PixelesDeColor(Campo<Bitmap>(principal, "_graficoVelocidadPresion"), Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION)) > 20);
                        // The multiple capture keeps its own name; the single one then takes the open case's.
                        Assert.Equal("Ana Perez", caso.Nombre);
                    }
                }
            }
            finally
            {
                tableta.Desenchufar();
                Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void PdfConFirma_EstampaLaFirmaYAdjuntaElEgp()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "pdf_firma_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            var pdfEntrada = Path.Combine(carpeta, "contrato.pdf");
            var pdfSalida = Path.Combine(carpeta, "contrato_firmado.pdf");
            // A one-page A4 PDF with a single paragraph serves as the document to sign.
            using (var fs = new FileStream(pdfEntrada, FileMode.Create))
            {
                var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new iTextSharp.text.Paragraph("Contrato"));
                doc.Close();
            }

            var tableta = TabletaSimulada.Enchufar();
            var titulos = new List<string>();
            try
            {
                PdfRectFormWithSignature form;
                // The window's constructor asks for the PDF to open, so the file dialog is
                // answered while the window is being built.
                using (new Dialogos(f => ElegirArchivo(f, pdfEntrada)))
                {
                    form = new PdfRectFormWithSignature();
                }
                // A fixed 200 x 100 rectangle marks where the signature image is stamped.
                Invocar(form, "AgregarRectanguloFijo", new Size(200, 100));

                using (new Dialogos(f =>
                {
                    // The save dialog gets the output path. Every message box is recorded, then
                    // closed with its first button.
                    if (ElegirArchivo(f, pdfSalida))
                        return true;
                    if (!EsMensaje(f))
                        return false;
                    titulos.Add(f.Text);
                    // The capture window refuses in demo mode and says so; behind that check the
                    // capture is done on the open window, fed a stroke, before the message closes.
                    var captura = Application.OpenForms.OfType<CapturaFirmaV2Form>().FirstOrDefault();
                    // The null check keeps the capture from running again on later messages while
                    // that window is still open.
                    if (captura != null && captura.casoGenerado == null)
                    {
                        Invocar(captura, "ConectarTableta");
                        Trazo(tableta, 3000);
                        // Ends the single capture by calling FinalizarCapturaSimple directly,
                        // without going through a button.
                        Invocar(captura, "FinalizarCapturaSimple");
                    }
                    Todos(f).OfType<Button>().First().PerformClick();
                    return true;
                }))
                {
                    // Applying opens the capture window and the save dialog, both answered above,
                    // then writes the signed PDF.
                    Invocar(form, "BtnApplySignature_Click", null, EventArgs.Empty);
                }

                Assert.Equal(DialogResult.OK, form.DialogResult);
                using (var reader = new iTextSharp.text.pdf.PdfReader(pdfSalida))
                {
                    // An image in page 1's XObject resources shows that the signature was stamped.
                    var recursos = reader.GetPageN(1).GetAsDict(iTextSharp.text.pdf.PdfName.Resources);
                    var imagenes = recursos.GetAsDict(iTextSharp.text.pdf.PdfName.Xobject);
                    Assert.NotEmpty(imagenes.Keys);
                }
                // The .egp is taken back out of the PDF's encrypted attachment and split into
                // lines.
                var egp = Encoding.UTF8.GetString(PdfAdjuntoSeguro.ExtraerAdjuntoYDescifrar(pdfSalida)).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.StartsWith(form.casoActivo.Nombre + ";", egp[0]);
                // Trazo's third sample, pressure 600, comes 10 ms after the first hover (5 ms per
                // Lapiz), which matches the ending checked.
                Assert.Contains(egp, l => l.EndsWith(";600;0;10"));
                // The case file is only attached: no .egp named after the case is left beside the
                // PDF.
                Assert.False(File.Exists(Path.Combine(carpeta, Global.GenerarNombreArchivo(form.casoActivo.Nombre, form.casoActivo.DescripcionCaso) + ".egp")));
            }
            finally
            {
                tableta.Desenchufar();
                Directory.Delete(carpeta, true);
            }
        }

        /// <summary>
        /// Hover, a stroke of two samples, then lift-off and out of range.
        /// </summary>
        private static void Trazo(TabletaSimulada tableta, ushort x)
        {
            tableta.Lapiz(x, 2000, 0);
            tableta.Lapiz(x, 2000, 500);
            tableta.Lapiz((ushort)(x + 100), 2050, 600);
            tableta.Lapiz((ushort)(x + 100), 2050, 0);
            // Two zero-pressure samples follow the stroke. The capture drops the last one before
            // leaving range, so one hover is kept after the stroke.
            tableta.Lapiz((ushort)(x + 100), 2050, 0);
            tableta.Lapiz((ushort)(x + 100), 2050, 0, enRango: false);
        }

        /// <summary>
        /// Opens the capture window as the menus do. In demo mode its Load refuses the capture and
        /// says so; while that message is up, the capture runs behind the check on the open window.
        /// Other dialogs are answered by responder.
        /// </summary>
        private static CapturaFirmaV2Form CapturarTrasLaLlave(TabletCapturaConfig config, Action<CapturaFirmaV2Form> capturar, Func<Form, bool> responder = null)
        {
            // The window is built outside Dialogos but shown inside it, so the timers tick in its
            // modal loop.
            var form = new CapturaFirmaV2Form(config);
            bool hecho = false;
            using (new Dialogos(f =>
            {
                // Only the first Error message triggers capturar. It runs inside that message's
                // modal loop, with the capture window still open behind it.
                if (!hecho && EsMensaje(f) && f.Text == "Error")
                {
                    hecho = true;
                    capturar(form);
                    Todos(f).OfType<Button>().First().PerformClick();
                    return true;
                }
                // Every other form goes to responder, or is left alone when there is no responder.
                return responder != null && responder(f);
            }))
            {
                form.ShowDialog();
            }
            // Fails if the demo refusal never appeared, because capturar would then never have
            // run.
            Assert.True(hecho);
            return form;
        }

        /// <summary>
        /// Fills the multiple capture's data dialog (files serie_N.egp in the folder) and accepts.
        /// </summary>
        private static bool LlenarDatosMultiples(frmDatosCapturaMultiple datos, string carpeta)
        {
            Campo<TextBox>(datos, "txtNombre").Text = "Ana Perez";
            Campo<TextBox>(datos, "txtInstitucion").Text = "INST-1";
            Campo<TextBox>(datos, "txtDescripcionCaso").Text = "Serie";
            // The folder and file name decide where the capture files go. The name and institution
            // become each file's header.
            Campo<TextBox>(datos, "txtCarpeta").Text = carpeta;
            Campo<TextBox>(datos, "txtNombreArchivo").Text = "serie";
            Campo<Button>(datos, "btnAceptar").PerformClick();
            return true;
        }

        /// <summary>
        /// Message boxes are recognised by their runtime type name, not by a public type.
        /// </summary>
        private static bool EsMensaje(Form f) => f.GetType().FullName.Contains("MessageBox");

        /// <summary>
        /// Mono's file dialogs are forms: type the path in the file name box and confirm.
        /// </summary>
        private static bool ElegirArchivo(Form f, string ruta)
        {
            var botones = Todos(f).OfType<Button>().ToList();
            // A file dialog is recognised by its Open or Save button. Anything else returns false,
            // so other checks get the form.
            var confirmar = botones.FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
            if (confirmar == null)
                return false;
            // The path is typed into the first combo with DropDown style, the editable one.
            Todos(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ruta;
            confirmar.PerformClick();
            return true;
        }

        private static object Invocar(object obj, string metodo, params object[] args)
        {
            // Looks up the method by name only, public or not. The arguments must match that
            // method's parameters.
            var m = obj.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return m.Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception makes a failing handler show its own exception
                // instead of TargetInvocationException.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Reads instance fields only, public or private. Properties are not found this way.
        /// </summary>
        private static T Campo<T>(object obj, string nombre) =>
            (T)obj.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        /// <summary>
        /// Flattens the control tree depth first: each control, followed by all its descendants.
        /// </summary>
        private static IEnumerable<Control> Todos(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Todos(k)));

        /// <summary>
        /// Answers the modal windows a handler opens: a timer ticks inside their message loop.
        /// </summary>
        private sealed class Dialogos : IDisposable
        {
            /// <summary>
            /// Kept so that Dispose can stop every timer.
            /// </summary>
            private readonly List<Timer> timers = new List<Timer>();
            /// <summary>
            /// Shared by all three timers: the forms whose handler is running right now.
            /// </summary>
            private readonly HashSet<Form> atendiendo = new HashSet<Form>();

            /// <summary>
            /// A handler may open further modal windows. Mono does not fire a timer again while
            /// its Tick runs, so a few timers take turns; none answers a window already being
            /// handled.
            /// </summary>
            public Dialogos(Func<Form, bool> atender)
            {
                // Three timers at 150, 200 and 250 ms. While one is busy in a handler that opened
                // another modal window, the others still tick in that window's loop.
                for (int i = 0; i < 3; i++)
                {
                    var timer = new Timer { Interval = 150 + 50 * i };
                    timer.Tick += (s, e) =>
                    {
                        // The list is copied first, because handlers open and close forms during
                        // the loop.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !atendiendo.Contains(f)).ToList())
                        {
                            atendiendo.Add(f);
                            try
                            {
                                // A true return ends this tick after one form; false goes on to
                                // the next form.
                                if (atender(f))
                                    break;
                            }
                            finally
                            {
                                // Removed even when the handler throws, so the form is not skipped
                                // on later ticks.
                                atendiendo.Remove(f);
                            }
                        }
                    };
                    timer.Start();
                    timers.Add(timer);
                }
            }

            /// <summary>
            /// Stops and disposes every timer, so no window is answered after the using block.
            /// </summary>
            public void Dispose()
            {
                foreach (var timer in timers)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            }
        }
    }
}
