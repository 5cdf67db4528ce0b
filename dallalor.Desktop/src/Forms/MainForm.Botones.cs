/*
 * Event handlers for the main window's buttons and toolbars. Each one checks the active case in
 * casoActivo, sets form state such as util or _zoom, and hands the real work to shared helpers
 * like DibujarGrafoAsync, AbrirArchivo, ImportarArchivo or RealizarRecorteGrafo. Nearly every
 * handler wraps its body in try/catch and passes any exception to MostrarMensaje, so a failed step
 * reports to the user instead of leaving the async void handler unobserved. Several handlers throw
 * an Exception with a localized text on purpose, using that same catch to show validation
 * messages. The recorte point buttons only fill labels, which btnGuardarRecorte_Click reads later,
 * so they must be used before saving a cut.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Logs;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.Properties;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {
        #region Vista

        /// <summary>
        /// Switches the view to speed dotting. It enables the interval controls, records
        /// PUNTOS_VELOCIDAD as the current tool in util, highlights the clicked button, and redraws
        /// over the background image with only VerPunteadoVelocidad set among the dotting flags.
        /// </summary>
        private async void btnVerPuntosVelocidad_Click(object sender, EventArgs e)
        {
            try
            {
                lblIntervaloAceleracion.Enabled = true;
                nudIntervaloPuntos.Enabled = true;

                // util keeps the selected tool so that later interactions know which dotting mode
                // is active.
                util = GrafoUtilidades.PUNTOS_VELOCIDAD;

                MarcarBotonHerramientaSeleccionada((Button)sender);

                // LimpiarPanel is true so the previous dotting is cleared. The decimal from
                // nudIntervaloPuntos is cast to int, which drops any fraction: 2.7 becomes 2. The
                // trace flags come from the current phase-visibility fields.
                var encargoTraz = new GrafoDibujoConfigRequest
                {
                    ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                    LimpiarPanel = true,
                    VerPunteadoVelocidad = true,
                    IntervaloPunteado = (int)nudIntervaloPuntos.Value,
                    Zoom = _zoom,
                    VerTrazoFisico = verSoloFasesFisicas,
                    VerTrazoAereo = verSoloFasesAereas,
                    VerTrazoPeriferico = verSoloFasesAereas
                };
                await DibujarGrafoAsync(encargoTraz);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Same flow as the speed view, but with util set to PUNTOS_ACELERACION and only
        /// VerPunteadoAceleracion requested in the draw request.
        /// </summary>
        private async void btnVerPuntosAceleracion_Click(object sender, EventArgs e)
        {
            try
            {
                lblIntervaloAceleracion.Enabled = true;
                nudIntervaloPuntos.Enabled = true;

                util = GrafoUtilidades.PUNTOS_ACELERACION;

                MarcarBotonHerramientaSeleccionada((Button)sender);

                var encargoTraz = new GrafoDibujoConfigRequest
                {
                    ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                    LimpiarPanel = true,
                    VerPunteadoAceleracion = true,
                    IntervaloPunteado = (int)nudIntervaloPuntos.Value,
                    Zoom = _zoom,
                    VerTrazoFisico = verSoloFasesFisicas,
                    VerTrazoAereo = verSoloFasesAereas,
                    VerTrazoPeriferico = verSoloFasesAereas
                };
                await DibujarGrafoAsync(encargoTraz);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Same flow as the speed and acceleration views, with util set to PUNTOS_NIP and
        /// VerPunteadoNip as the single dotting flag.
        /// </summary>
        private async void btnVerPuntosNip_Click(object sender, EventArgs e)
        {
            try
            {
                lblIntervaloAceleracion.Enabled = true;
                nudIntervaloPuntos.Enabled = true;

                util = GrafoUtilidades.PUNTOS_NIP;

                MarcarBotonHerramientaSeleccionada((Button)sender);

                var encargoTraz = new GrafoDibujoConfigRequest
                {
                    ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                    LimpiarPanel = true,
                    VerPunteadoNip = true,
                    IntervaloPunteado = (int)nudIntervaloPuntos.Value,
                    Zoom = _zoom,
                    VerTrazoFisico = verSoloFasesFisicas,
                    VerTrazoAereo = verSoloFasesAereas,
                    VerTrazoPeriferico = verSoloFasesAereas
                };
                await DibujarGrafoAsync(encargoTraz);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region  Pestaña Recorte del Grafo

        /// <summary>
        /// Stores the current step-by-step point number as the cut start. The label text is what
        /// btnGuardarRecorte_Click parses when the cut type is index 0.
        /// </summary>
        private void btnRecortePuntoInicio_Click(object sender, EventArgs e)
        {
            try
            {
                lblOrdenPuntoInicioRecorte.Text = numPuntoPasoAPaso.ToString();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Stores the current step-by-step point number as the cut end, which
        /// btnGuardarRecorte_Click reads for cut type index 0.
        /// </summary>
        private void btnRecortePuntoFin_Click(object sender, EventArgs e)
        {
            try
            {
                lblOrdenPuntoFinRecorte.Text = numPuntoPasoAPaso.ToString();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }

        }

        /// <summary>
        /// Turns the selected cut type into a start and end point number and hands them to
        /// RealizarRecorteGrafo. If there is no active case, the handler does nothing and shows no
        /// message. A case that was never saved to a file is rejected before any point is resolved.
        /// </summary>
        private async void btnGuardarRecorte_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo != null)
                {
                    if (string.IsNullOrWhiteSpace(casoActivo.Archivo))
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("ArchivoNoGuardadoError"));
                    }

                    // A cut type must be chosen; SelectedIndex is -1 when the combo has no
                    // selection.
                    if (cbTipoRecorte.SelectedIndex < 0)
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("ArchivoNoGuardadoError"));
                    }

                    // Both points stay 0 only if the selected index falls outside the three
                    // handled cases, and then 0 and 0 are passed on.
                    int ptoInicio = 0;
                    int ptoFin = 0;
                    switch (cbTipoRecorte.SelectedIndex)
                    {
                        case 0:
                            // Cut by point: both labels must have been filled by the start and end
                            // buttons, otherwise a localized message is shown and nothing is cut.
                            if (string.IsNullOrWhiteSpace(lblOrdenPuntoInicioRecorte.Text) || string.IsNullOrWhiteSpace(lblOrdenPuntoFinRecorte.Text))
                            {
                                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgRecortePtoInicial"), ResourceLocalize.ObtenerRecurso("Error"), true);
                                return;
                            }

                            // Convert.ToInt32 throws FormatException if the label holds
                            // non-numeric text; the outer catch reports it.
                            ptoInicio = System.Convert.ToInt32(lblOrdenPuntoInicioRecorte.Text);
                            ptoFin = System.Convert.ToInt32(lblOrdenPuntoFinRecorte.Text);
                            break;
                        case 1:
                            // por fase
                            if (cbRecorteFaseInicial.SelectedValue == null || long.Parse(cbRecorteFaseInicial.SelectedValue.ToString()) < 0 || cbRecorteFaseFinal.SelectedValue == null || long.Parse(cbRecorteFaseFinal.SelectedValue.ToString()) < 0)
                            {
                                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgRecorteFaseInicial"), ResourceLocalize.ObtenerRecurso("Error"), true);
                                return;
                            }

                            long fase1Id = long.Parse(cbRecorteFaseInicial.SelectedValue.ToString());
                            long fase2Id = long.Parse(cbRecorteFaseFinal.SelectedValue.ToString());

                            // An id that parses may still be missing from the graph's phase list,
                            // so each id is checked against Grafo.Fases before use.
                            if (!casoActivo.Grafo.Fases.Any(f => f.Id == fase1Id))
                            {
                                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgRecorteFaseInicial"), ResourceLocalize.ObtenerRecurso("Error"), true);
                                return;
                            }

                            if (!casoActivo.Grafo.Fases.Any(f => f.Id == fase2Id))
                            {
                                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgRecorteFaseInicial"), ResourceLocalize.ObtenerRecurso("Error"), true);
                                return;
                            }

                            // The cut starts at the first point of the initial phase.
                            ptoInicio = casoActivo.Grafo.Fases.FirstOrDefault(f => f.Id == fase1Id).NumPuntoInicio;

                            // The end depends on whether the final phase has the highest id. If it
                            // does, its own NumPuntoFin is used. Otherwise the end is the
                            // NumPuntoInicio of the phase with id fase2Id + 1. Example: with
                            // phases 1, 2 and 3 and final phase 2, the cut ends at phase 3's first
                            // point. If no phase has that next id, FirstOrDefault returns null and
                            // the property access throws into the outer catch.
                            if (fase2Id == casoActivo.Grafo.Fases.OrderBy(o => o.Id).LastOrDefault().Id)
                            {
                                ptoFin = (casoActivo.Grafo.Fases.FirstOrDefault(f => f.Id == fase2Id)).NumPuntoFin;
                            }
                            else
                            {
                                ptoFin = (casoActivo.Grafo.Fases.FirstOrDefault(f => f.Id == (fase2Id + 1))).NumPuntoInicio;
                            }

                            break;

                        case 2:
                            // por índice de gráfico
                            if (string.IsNullOrWhiteSpace(lblOrdenGrafoInicioRecorte.Text) || string.IsNullOrWhiteSpace(lblOrdenGrafoFinRecorte.Text))
                            {
                                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgRecortePtoInicial"), ResourceLocalize.ObtenerRecurso("Error"), true);
                                return;
                            }

                            ptoInicio = System.Convert.ToInt32(lblOrdenGrafoInicioRecorte.Text);
                            ptoFin = System.Convert.ToInt32(lblOrdenGrafoFinRecorte.Text);
                            break;
                    }

                    // RealizarRecorteGrafo receives the resolved start and end point numbers
                    // whichever of the three modes produced them.
                    await this.RealizarRecorteGrafo(ptoInicio, ptoFin);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        /// <summary>
        /// Zooms out by a fixed step of 0.5, for example from 1.5 to 1.0, then clears the
        /// highlighted tool button because the redraw leaves no tool active.
        /// </summary>
        private async void btnZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                await this.DoZoom(_zoom - 0.5f);
                MarcarBotonHerramientaSeleccionada(null);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Zooms in by 0.5, for example from 1.0 to 1.5, then clears the tool highlight in the same
        /// way as zoom out.
        /// </summary>
        private async void btnZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                await this.DoZoom(_zoom + 0.5f);
                MarcarBotonHerramientaSeleccionada(null);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #region Pestaña Datos - Grilla
        /// <summary>
        /// Exports the data grid through ExportarGrillaDatosArchivo; errors from it end up in
        /// MostrarMensaje.
        /// </summary>
        private async void btnExportarGrillaDatosArchivo_Click(object sender, EventArgs e)
        {
            try
            {
                await this.ExportarGrillaDatosArchivo();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Reloads the data grid synchronously through CargarGrillaDatosArchivo.
        /// </summary>
        private void btnActualizarGrillaDatosArchivo_Click(object sender, EventArgs e)
        {
            try
            {
                this.CargarGrillaDatosArchivo();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        /// <summary>
        /// Lets the user pick a picture file and makes it the background of the drawn graph, then
        /// redraws. A case with a drawn graph is required.
        /// </summary>
        private async void btnSeleccionarImagenFondo_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.casoActivo == null || this.casoActivo.Grafo == null || this.casoActivo.Grafo.GrafoDibujado == null)
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgNoHayCasoActivo"));
                }
                // Loading a background is refused while zoomed in past 1, reported through the
                // localized msgOperacionConZoomNoValida message.
                if (this._zoom > 1)
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgOperacionConZoomNoValida"));
                }

                // The dialog starts in an images folder under the executable's folder, which is
                // created on first use so the dialog has somewhere to open.
                var carpeta = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                if (!Directory.Exists(carpeta))
                {
                    Directory.CreateDirectory(carpeta);
                }

                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = carpeta;
                // The filter is built from every image encoder installed through GDI+. Each
                // encoder's extension list is joined with ';' after a single localized label.
                dialog.Filter = $"{ResourceLocalize.ObtenerRecurso("msgImageFile")}|{String.Join(";", ImageCodecInfo.GetImageEncoders().Select(s => s.FilenameExtension))}";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The new Bitmap replaces the background reference held in GrafoDibujado, and
                    // ImagenInicial below is taken from it.
                    this.casoActivo.Grafo.GrafoDibujado.ImagenFondo = new Bitmap(dialog.FileName); ;

                    // LimpiarPanel is false here, unlike the view buttons, and no dotting or trace
                    // flags are set.
                    var encargoTraz = new GrafoDibujoConfigRequest
                    {
                        ImagenInicial = this.casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                        LimpiarPanel = false,
                        Zoom = _zoom
                    };
                    await DibujarGrafoAsync(encargoTraz);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #region Barra de Herramientas I

        /// <summary>
        /// Opens a case. In demo mode the user picks a built-in demo case. Otherwise an existing
        /// case file is chosen from the signatures folder. CheckLlave runs first, and its outcome
        /// is followed by the EsVersionDemo branch.
        /// </summary>
        private async void tsAbrir_Click(object sender, EventArgs e)
        {
            try
            {
                CheckLlave();

                // Demo mode hides the capture, import and toolStripButton1 entries before showing
                // the demo picker.
                if (EsVersionDemo)
                {
                    tsCapturar.Visible = false;
                    toolStripButton1.Visible = false;
                    tsImportar.Visible = false;

                    SeleccionCasoDemoForm formSelCaso = new SeleccionCasoDemoForm();

                    if (formSelCaso.ShowDialog() == DialogResult.OK)
                    {
                        // Only a positive demo key opens a case; a null or non-positive key leaves
                        // the current state as it is.
                        if (formSelCaso.KeyDemoSeleccionado.HasValue && formSelCaso.KeyDemoSeleccionado > 0)
                        {
                            await AbrirArchivo(parKeyDemo: formSelCaso.KeyDemoSeleccionado);
                        }
                        return;
                    }
                }
                else
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    // The dialog starts in the folder from Settings.Default.carpetaFirmas and
                    // shows only files with the .egp extension.
                    dialog.InitialDirectory = Settings.Default.carpetaFirmas;
                    dialog.DefaultExt = ".egp";
                    dialog.Filter = $"E-Graphing PLUS files | *{dialog.DefaultExt}";
                    dialog.FileName = "";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrWhiteSpace(dialog.FileName))
                        {
                            // The folder of the chosen file is saved through
                            // UpdateCarpetaFirmaSetting, so the next open or save dialog starts
                            // there.
                            this.UpdateCarpetaFirmaSetting(Path.GetDirectoryName(dialog.FileName));
                            await AbrirArchivo(parPathArchivo: dialog.FileName);
                            return;
                        }
                        else
                        {
                            this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), true);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
            finally
            {
                // Runs on every path, including cancel and error, so the open button is always
                // re-enabled with its caption reloaded from resources.
                tsAbrir.Enabled = true;
                tsAbrir.Text = ResourceLocalize.ObtenerRecurso("tsAbrir");
            }
        }

        /// <summary>
        /// Sets flgSalir and blocks the UI thread for 600 ms before calling Application.Exit.
        /// </summary>
        private void tsSalir_Click(object sender, EventArgs e)
        {
            try
            {
                flgSalir = true;
                Thread.Sleep(600);
                Application.Exit();
            }
            catch (Exception ex)
            {
                // If exiting fails, the error is logged and Exit is tried once more. A second
                // failure is logged with the first exception's details, because that handler
                // discards its own exception.
                Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.GRL, ex.Message, ex.ToString());

                try
                {
                    Application.Exit();
                }
                catch (Exception)
                {
                    Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.GRL, ex.Message, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Saves the active case to a file the user chooses. With no case or no graph it returns
        /// silently, and it stops if ValidarDatosCaso fails.
        /// </summary>
        private void tsGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.casoActivo == null || this.casoActivo.Grafo == null)
                {
                    return;
                }
                if (!ValidarDatosCaso())
                {
                    return;
                }
                // ActualizarDatosAlCaso returns the case with the form's data applied. That result
                // replaces casoActivo before the file name is built and before the save.
                this.casoActivo = ActualizarDatosAlCaso(this.casoActivo);

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = Settings.Default.carpetaFirmas;
                dialog.OverwritePrompt = true;
                // The suggested file name comes from Global.GenerarNombreArchivo using the case
                // name and description, and OverwritePrompt asks before replacing an existing
                // file.
                dialog.FileName = Global.GenerarNombreArchivo(this.casoActivo.Nombre, this.casoActivo.DescripcionCaso);
                dialog.DefaultExt = ".egp";
                dialog.Filter = $"E-Graphing PLUS files | *{dialog.DefaultExt}";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(dialog.FileName))
                    {
                        try
                        {
                            this.UpdateCarpetaFirmaSetting(Path.GetDirectoryName(dialog.FileName));

                            // The loading screen and fixed progress steps of 35, 95 and 100
                            // surround the synchronous GuardarArchivo call. 100 is only reached
                            // when the save returns true.
                            MostrarPantallaCargando(true);

                            ActualizarProgressBar(35);

                            bool resultado = this._casoService.GuardarArchivo(dialog.FileName, casoActivo);

                            ActualizarProgressBar(95);

                            if (resultado)
                            {
                                ActualizarProgressBar(100);
                                MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgArchivoGuardado"), "");
                            }
                            else
                            {
                                MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorGuardarArchivo"), ResourceLocalize.ObtenerRecurso("Error"), true);
                            }
                        }
                        catch (Exception)
                        {
                            // Rethrows unchanged. The finally block then hides the loading screen
                            // before the outer catch shows the error.
                            throw;
                        }
                        finally
                        {
                            MostrarPantallaCargando(false);
                        }
                    }
                    else
                    {
                        this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), true);
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Shows the help form once. If a form named AyudaForm is already open it is brought to the
        /// front instead of creating a second one.
        /// </summary>
        private void tsAcercaDe_Click(object sender, EventArgs e)
        {
            try
            {
                var frm = Application.OpenForms["AyudaForm"] as AyudaForm;
                if (frm != null)
                {
                    frm.BringToFront();
                }
                else
                {
                    frm = new AyudaForm();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Opens the online manual through the system. Any failure to start the process shows a
        /// fixed localized message instead of the exception details.
        /// </summary>
        private void tsManualUso_Click(object sender, EventArgs e)
        {
            try
            {
                Process proceso = new Process();

                proceso.StartInfo.UseShellExecute = true;
                proceso.StartInfo.FileName = "http://www.manual-host.example/manual-plus/";
                // Mono on Unix hands no address to the desktop's opener: xdg-open gets it.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    proceso.StartInfo.Arguments = proceso.StartInfo.FileName;
                    proceso.StartInfo.FileName = "xdg-open";
                    proceso.StartInfo.UseShellExecute = false;
                }
                proceso.Start();
            }
            catch (Exception)
            {
                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgNoSePudoAbrirAyuda"), ResourceLocalize.ObtenerRecurso("Error"), true);
            }
        }

        /// <summary>
        /// Retranslates the interface to Russian (ru-RU) through TraducirVista; the other language
        /// buttons differ only in the culture code passed.
        /// </summary>
        private async void tsRussian_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("ru-RU");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Spanish (Argentina) culture code es-AR.
        /// </summary>
        private async void tsEspanol_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("es-AR");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// English (United States) culture code en-US.
        /// </summary>
        private async void tsEnglish_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("en-US");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// French culture code fr-FR.
        /// </summary>
        private async void tsFrench_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("fr-FR");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Italian culture code it-IT.
        /// </summary>
        private async void tsItalian_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("it-IT");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Portuguese (Portugal) culture code pt-PT.
        /// </summary>
        private async void tsPortuguese_Click(object sender, EventArgs e)
        {
            try
            {
                await TraducirVista("pt-PT");
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// PDF report export; all work and validation happen in ExportarInformePdf.
        /// </summary>
        private async void tsExportarInformePdf_Click(object sender, EventArgs e)
        {
            try
            {
                await ExportarInformePdf();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// CSV export of the data table through ExportarTablaDatosCsv.
        /// </summary>
        private async void tsExportarTablaDatos_Click(object sender, EventArgs e)
        {
            try
            {
                await ExportarTablaDatosCsv();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Exports the points to a file through ExportarPuntosArchivo.
        /// </summary>
        private async void tsExportarArchivo_Click(object sender, EventArgs e)
        {
            try
            {
                await ExportarPuntosArchivo();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Exports a screen image. The false argument selects the full-screen variant, the opposite
        /// of tsExportarImagenSoloGrafo_Click.
        /// </summary>
        private void tsExportarImagenPantallaCompleta_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportarImagenPantalla(false);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Exports a screen image with true, which selects the graph-only variant.
        /// </summary>
        private void tsExportarImagenSoloGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportarImagenPantalla(true);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Reloads the active case from its saved file through ImportarArchivo. A case never saved
        /// to a file, or no case at all, is reported through a localized exception.
        /// </summary>
        private async void tsRecargar_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo != null)
                {
                    if (!string.IsNullOrWhiteSpace(casoActivo.Archivo))
                    {
                        await ImportarArchivo(casoActivo.Archivo);
                    }
                    else
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgRecargarConArchivoSinGuardar"));
                    }
                }
                else
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgNoHayCasoActivo"));
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #endregion

        #region Barra de Herramientas II

        /// <summary>
        /// Imports a file chosen by the user; import is refused in demo mode after CheckLlave.
        /// </summary>
        private async void tsImportar_Click(object sender, EventArgs e)
        {
            try
            {
                CheckLlave();

                if (EsVersionDemo)
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgDemoFuncionNoDisponible"));
                }

                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = Settings.Default.carpetaFirmas;
                dialog.FileName = "";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    await ImportarArchivo(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // On any failure the active case is dropped and CerrarArchivo runs before the
                // message, so a partly loaded import does not stay active.
                casoActivo = null;
                CerrarArchivo();
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Starts a single (EsMultiple false) capture that records both pre and post immaterials,
        /// passed to AbrirCapturaForm as a fixed configuration.
        /// </summary>
        private async void tsCapturaBasica_Click(object sender, EventArgs e)
        {
            try
            {
                await AbrirCapturaForm(
                    new TabletCapturaConfig()
                    {
                        EsMultiple = false,
                        CapturarInmaterialesPre = true,
                        CapturarInmaterialesPost = true
                    });
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Shows the capture options dialog modally and starts a capture with the configuration it
        /// returns on OK. If a form named frmCaptura is already open, the click does nothing.
        /// </summary>
        private async void tsCapturaEspecial_Click(object sender, EventArgs e)
        {
            try
            {
                var frmCaptura = Application.OpenForms["frmCaptura"] as frmCaptura;
                if (frmCaptura == null)
                {
                    frmCaptura = new frmCaptura();

                    if (frmCaptura.ShowDialog() == DialogResult.OK)
                    {
                        await AbrirCapturaForm(frmCaptura.CapturaConfig);
                    }

                    // The modal dialog is disposed after use, whether or not OK was chosen.
                    frmCaptura.Dispose();
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// The pressure and speed curve buttons both call ActualizarGraficosVelocidadPresionAsync
        /// with the graph. The graph is null when no case is active, through the ?. operator.
        /// </summary>
        private async void tsVerCurvasPresion_Click(object sender, EventArgs e)
        {
            try
            {
                await ActualizarGraficosVelocidadPresionAsync(casoActivo?.Grafo);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private async void tsVerCurvasVelocidad_Click(object sender, EventArgs e)
        {
            try
            {
                await ActualizarGraficosVelocidadPresionAsync(casoActivo?.Grafo);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Reloads the saved case from disk after the pre-immaterials option changes.
        /// CargarTabFases runs first, then AbrirArchivo with both the path and the demo key.
        /// </summary>
        private async void tsVerInmaterialesPre_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo != null)
                {
                    // An unsaved case cannot be reloaded, so the menu item is set back to checked
                    // before the error is raised.
                    if (string.IsNullOrWhiteSpace(casoActivo.Archivo))
                    {
                        this.tsVerInmaterialesPre.Checked = true;
                        throw new Exception(ResourceLocalize.ObtenerRecurso("ArchivoNoGuardadoError"));
                    }

                    this.CargarTabFases();
                    await AbrirArchivo(parPathArchivo: casoActivo.Archivo, parKeyDemo: casoActivo.DemoKey);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Post-immaterials counterpart of tsVerInmaterialesPre_Click, with the same reload order
        /// and the same unsaved-file rule.
        /// </summary>
        private async void tsVerInmaterialesPost_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo != null)
                {
                    if (string.IsNullOrWhiteSpace(casoActivo.Archivo))
                    {
                        this.tsVerInmaterialesPost.Checked = true;
                        throw new Exception(ResourceLocalize.ObtenerRecurso("ArchivoNoGuardadoError"));
                    }

                    this.CargarTabFases();
                    await AbrirArchivo(parPathArchivo: casoActivo.Archivo, parKeyDemo: casoActivo.DemoKey);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Opens a new comparison window on each click, without checking for an existing one. It
        /// gets a clone of the active case, or null when there is none, so the window does not hold
        /// the main form's Caso object. It also receives the current immaterials check states.
        /// </summary>
        private void tsCompararVidrio_Click(object sender, EventArgs e)
        {
            try
            {
                CheckLlave();
                Caso casoComparar = null;
                if (casoActivo != null)
                {
                    casoComparar = casoActivo.Clone() as Caso;
                }

                var frm = new frmComparacion(casoComparar, tsVerInmaterialesPre.Checked, tsVerInmaterialesPost.Checked);
                frm.Show();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Opens the mixed comparison window, one per case file. The form is looked up by a name
        /// built from the case's NombreArchivo, and the same name is given to a new instance.
        /// </summary>
        private void tsCompararMixto_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validaciones previas
                if (this.casoActivo == null || this.casoActivo.Grafo == null || this.casoActivo.Grafo.GrafoDibujado == null)
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgNoHayCasoActivo"));
                }
                #endregion

                CheckLlave();

                var frm = Application.OpenForms[$"CotejoMixtoForm-{this.casoActivo.NombreArchivo}"] as CotejoMixtoForm;
                if (frm != null)
                {
                    // An existing window is restored if it is minimized, otherwise brought to the
                    // front; no second instance is created.
                    if (frm.WindowState == FormWindowState.Minimized)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        frm.BringToFront();
                    }
                }
                else
                {
                    // The new form gets a clone of the active case, the same as the glass
                    // comparison.
                    frm = new CotejoMixtoForm(casoActivo.Clone() as Caso, $"CotejoMixtoForm-{casoActivo.NombreArchivo}");
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }
        #endregion

        #region Pestaña Gráfico Velocidad/Presión

        /// <summary>
        /// Repaints the speed/pressure panel by drawing the cached _graficoVelocidadPresion bitmap
        /// at the origin without scaling. Nothing is drawn when there is no case, no graph or no
        /// cached image.
        /// </summary>
        private void PanGraficoVelPres_Paint(object sender, PaintEventArgs e)
        {
            if (this.casoActivo != null && this.casoActivo.Grafo != null && _graficoVelocidadPresion != null)
            {
                e.Graphics.DrawImageUnscaled(_graficoVelocidadPresion, 0, 0);
            }
        }

        /// <summary>
        /// Finds the point nearest in time to the clicked X position, marks it on the graph, and
        /// draws a vertical line with pressure and/or speed labels on the panel. It does nothing
        /// unless the pressure or speed curve is enabled.
        /// </summary>
        private void PanGraficoVelPres_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (!tsVerCurvasPresion.Checked && !tsVerCurvasVelocidad.Checked)
                {
                    return;
                }

                int ptoAMarcar = 0;
                int n = 0;
                // Pixels per time unit: the panel width divided by the last point's Tiempo.
                // Example: a width of 800 and a last time of 4000 give 0.2, so a click at X=100
                // maps to time 500. With no points, index -1 throws and the catch reports it.
                float xFactor = (float)((panGraficoVelPres.Width) / Convert.ToDouble(this.casoActivo.Grafo.Puntos[this.casoActivo.Grafo.CantPuntos - 1].Tiempo));
                if (xFactor != 0)
                {
                    ptoAMarcar = (int)((e.X) / xFactor);
                }
                // Widens a time window around the target by one unit per pass. The first point
                // whose Tiempo lies in [target-n, target+n] is taken, so the nearest time wins and
                // ties go to the lowest index. Example: points at 497 and 503 with target 500 tie
                // at n=3, and the one earlier in the list is chosen. After 200000 passes with no
                // match, nothing is marked.
                for (n = 0; n < 200000; n++)
                {
                    for (int i = 0; i < this.casoActivo.Grafo.CantPuntos; i++)
                    {
                        if ((ptoAMarcar - n <= this.casoActivo.Grafo.Puntos[i].Tiempo) &&
                            (this.casoActivo.Grafo.Puntos[i].Tiempo <= (ptoAMarcar + n)))
                        {
                            // MarcarPuntoGrafo receives the point index and its formatted
                            // pressure, with orange and pressure-line brushes.
                            this.MarcarPuntoGrafo(i, Formato.presionParaMostrar(this.casoActivo.Grafo.Puntos[i].Presion),
                                                new SolidBrush(Color.DarkOrange), new SolidBrush(Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION)));

                            Font font = new Font("Arial", 8, FontStyle.Bold);
                            if (this.tsVerCurvasPresion.Checked || this.tsVerCurvasVelocidad.Checked)
                            {
                                // CreateGraphics draws straight onto the panel without going
                                // through Paint, so the line and labels disappear on the next
                                // repaint, which only redraws the cached bitmap.
                                using (Graphics g = this.panGraficoVelPres.CreateGraphics())
                                {
                                    int posX = e.X;
                                    // Points flagged VieneDePeriferia get the line at their own
                                    // time scaled to pixels instead of at the click position.
                                    // Example: time 1000 with width 800 and last time 4000 gives
                                    // X=200.
                                    if (this.casoActivo.Grafo.Puntos[i].VieneDePeriferia)
                                    {
                                        posX = (int)(this.casoActivo.Grafo.Puntos[i].Tiempo * (Convert.ToDouble(this.panGraficoVelPres.Width) / Convert.ToDouble(this.casoActivo.Grafo.Puntos[this.casoActivo.Grafo.CantPuntos - 1].Tiempo)));
                                    }

                                    if (this.tsVerCurvasPresion.Checked || this.tsVerCurvasVelocidad.Checked)
                                    {
                                        g.DrawLine(new Pen(Color.DarkOrange, 1), posX, 0, posX, this.panGraficoVelPres.Height);
                                    }

                                    // Pressure label near the top (y=4) and speed label below it
                                    // (y=40); each appears only when its curve is enabled.
                                    if (this.tsVerCurvasPresion.Checked)
                                    {
                                        //Etiqueta de la Presión
                                        g.DrawString(Formato.presionParaMostrar(this.casoActivo.Grafo.Puntos[i].Presion),
                                            font, new SolidBrush(Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION)), posX, 4);
                                    }

                                    if (this.tsVerCurvasVelocidad.Checked)
                                    {
                                        //Etiqueta de la Velocidad
                                        g.DrawString(Formato.velocidadParaMostrar(this.casoActivo.Grafo.Puntos[i].Velocidad),
                                            font, new SolidBrush(Colores.ColorPara(Colores.Para.GRAFICO_LINEA_VELOCIDAD)), posX, 40);
                                    }
                                }
                            }
                            // Returns after the first matching point, so one click marks one
                            // point.
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #endregion
    }
}
