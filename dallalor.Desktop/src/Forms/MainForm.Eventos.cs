/*
 * Handles the main form's mouse, scroll, paint, tab, list, grid and language events around the
 * playback panel panReprod and the active case. The drawing handlers share one cached bitmap,
 * _grafoPrevio, which is preferred over _graficoGrafo whenever the panel is redrawn. They also
 * share the tool mode util, the anchor points pt1–pt3 (-1 when unset) and _zoom. Scrolling
 * restarts a timer whose Elapsed handler drops the cache and rebuilds the graphics. Selection
 * handlers build a GrafoDibujoConfigRequest with highlights and pass it to DibujarGrafoAsync.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Logs;
using dallalor.Core.Models;
using dallalor.Desktop.Properties;
using dallalor.Core.Resources;
using dallalor.Desktop.UserControls;
using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {
        #region *** Methods ChartsExtensions ***

        #region *** Pb_MouseMove ***

        /// <summary>
        /// Draws live feedback for the current analysis tool straight onto the panel's surface,
        /// outside the Paint cycle. Each move first paints the cached bitmap back to erase the
        /// previous stroke, then draws the new one from the anchor to the cursor. It acts only on
        /// the analysis tab and only while clickEnPanelReprod is set.
        /// </summary>
        private void Pb_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The coordinate label is refreshed only when a debugger is attached.
                if (Debugger.IsAttached)
                {
                    var mousePoint = panReprod.PointToClient(Cursor.Position);
                    lblMousePanelLocation.Text = $"Mouse Panel Location: {mousePoint.X};{mousePoint.Y}";
                }

                // No overlay is drawn while the scroll flag is set.
                if (_isScrolling)
                    return;

                if (tabSolapas.SelectedTab.Name == tcAnalisis.Name && clickEnPanelReprod)
                {
                    using (var gr = panReprod.CreateGraphics())
                    {
                        switch (util)
                        {
                            case GrafoUtilidades.AREA:

                                // Restoring the cached bitmap erases the old rectangle. Without a
                                // cache, the old outline is overdrawn in the panel's background
                                // color instead, which clears the outline but not what lay under
                                // it.
                                if (this._grafoPrevio != null)
                                {

                                    gr.DrawImage(this._grafoPrevio, new Point(0, 0));

                                }
                                else
                                {
                                    gr.DrawRectangle(new Pen(panReprod.BackColor, 1), Math.Min(pt1X, pt2X), Math.Min(pt1Y, pt2Y), Math.Abs(pt2X - pt1X), Math.Abs(pt2Y - pt1Y));
                                }

                                // pt2 follows the cursor while pt1 stays the anchor. Min/Abs let a
                                // drag go in any direction, e.g. pt1 (100,80) and cursor (40,120)
                                // give a rectangle at (40,80) of size 60x40.
                                pt2X = e.X;
                                pt2Y = e.Y;

                                _lapiz.Width = 1;
                                _lapiz.Color = Color.Green;

                                gr.DrawRectangle(_lapiz, Math.Min(pt1X, pt2X), Math.Min(pt1Y, pt2Y), Math.Abs(pt2X - pt1X), Math.Abs(pt2Y - pt1Y));

                                break;

                            // Both ruler modes share this code. The horizontal one pins pt2Y to
                            // pt1Y, so an anchor at (10,50) and a cursor at (90,70) draw the line
                            // (10,50)-(90,50).
                            case GrafoUtilidades.REGLA:
                            case GrafoUtilidades.REGLA_HORIZONTAL:

                                if (this._grafoPrevio != null)
                                {
                                    gr.DrawImage(this._grafoPrevio, new Point(0, 0));
                                }
                                else if (this._graficoGrafo != null)
                                {
                                    gr.DrawImage(this._graficoGrafo, new Point(0, 0));
                                }

                                pt2X = e.X;
                                if (util == GrafoUtilidades.REGLA_HORIZONTAL)
                                    pt2Y = pt1Y;
                                else
                                    pt2Y = e.Y;

                                _lapiz.Width = 1;
                                _lapiz.Color = Color.Magenta;
                                gr.SmoothingMode = SmoothingMode.Default;
                                gr.DrawLine(_lapiz, pt1X, pt1Y, pt2X, pt2Y);
                                break;

                            // The compass does not move pt2 here. Once pt2 is set (both
                            // coordinates ≥ 0), the line runs from pt2 to the cursor; while pt2 is
                            // still -1, as after a tab change, it runs from the anchor pt1.
                            case GrafoUtilidades.COMPAS:
                                if (this._grafoPrevio != null)
                                {
                                    gr.DrawImage(this._grafoPrevio, new Point(0, 0));
                                }
                                else if (this._graficoGrafo != null)
                                {
                                    gr.DrawImage(this._graficoGrafo, new Point(0, 0));
                                }

                                _lapiz.Width = 1;
                                _lapiz.Color = Color.Brown;
                                if (pt2X >= 0 && pt2Y >= 0)
                                    gr.DrawLine(_lapiz, pt2X, pt2Y, e.X, e.Y);
                                else
                                    gr.DrawLine(_lapiz, pt1X, pt1Y, e.X, e.Y);

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any move is reported through MostrarMensaje.
                MostrarMensaje(ex);
            }
        }

        #endregion

        #region *** Zoom ***
        /// <summary>
        /// Each double-click raises the zoom by 0.5, e.g. from 1.0 to 1.5, passing the click point
        /// in panel coordinates to DoZoom. Because the handler is async void, the try block is what
        /// catches errors raised by the awaited zoom.
        /// </summary>
        private async void PanReprod_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The point comes from the current cursor position converted to panel coordinates,
                // not from e.Location.
                PointF mousePoint = ((PointF)this.panReprod.PointToClient(Cursor.Position));
                if (Debugger.IsAttached)
                    this.lblMousePanelClick.Text = $"Mouse Panel Double Click: {mousePoint.X};{mousePoint.Y}";

                await this.DoZoom(this._zoom + 0.5F, mousePoint);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #endregion

        #endregion

        #region *** Methods PanelReprod ***

        /// <summary>
        /// Debounces scrolling: every scroll event restarts panelReprodTimer, so the costly redraw
        /// in PanelReprodTimer_Elapsed runs only once events stop for a full interval. The finally
        /// block clears _isScrolling before this handler returns, so the flag is set only during
        /// this call.
        /// </summary>
        private void PanReprod_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    this.lblPanelScrollPosition.Text = $"Panel AutoScrollPosition: {this.panReprod.AutoScrollPosition.X};{this.panReprod.AutoScrollPosition.Y}";
                }
                _isScrolling = true;

                // Stopping before starting resets the countdown, so a burst of scroll events
                // yields one Elapsed after the last.
                this.panelReprodTimer.Enabled = false;
                this.panelReprodTimer.Stop();
                this.panelReprodTimer.Enabled = true;
                this.panelReprodTimer.Start();
            }
            catch (Exception ex)
            {
                // Failures here are only written to the console and the log as warnings; no
                // message is shown.
                Console.WriteLine("PanReprod_Scroll ERROR >> " + ex.Message);
                Logger.Escribir(
                    Logger.enTipo.WRN,
                    Logger.enProceso.GRF,
                    "PanReprod_Scroll ERROR >> " + ex.GetBaseException().Message,
                    ex.ToString());
            }
            finally
            {
                _isScrolling = false;
            }

        }

        /// <summary>
        /// Stops the timer so it fires once per pause in scrolling. It then disposes and clears the
        /// cached preview, so Paint and MouseMove fall back to _graficoGrafo, and awaits
        /// ActualizarGraficos. The timer is restarted only if the scroll flag is set at that point.
        /// </summary>
        private async void PanelReprodTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                this.panelReprodTimer.Enabled = false;
                this.panelReprodTimer.Stop();

                // The bitmap is disposed before the reference is cleared, so its GDI resources are
                // released rather than left to the finalizer.
                if (this._grafoPrevio != null)
                { 
                    this._grafoPrevio.Dispose();
                }
                this._grafoPrevio = null;

                await ActualizarGraficos();


                if (_isScrolling)
                {
                    this.panelReprodTimer.Enabled = true;
                    this.panelReprodTimer.Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("PanelReprodTimer ERROR >> " + ex.Message);
                Logger.Escribir(
                    Logger.enTipo.WRN,
                    Logger.enProceso.GRF,
                    "PanelReprodTimer ERROR >> " + ex.GetBaseException().Message,
                    ex.ToString());
            }
        }

        /// <summary>
        /// Repaints the panel by copying a cached bitmap at the origin at its own size, preferring
        /// the preview over the full graph. With no active case or graph, nothing is drawn beyond
        /// the background.
        /// </summary>
        private void PanReprod_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (this.casoActivo != null && this.casoActivo.Grafo != null)
                {
                    if (this._grafoPrevio != null)
                    {
                        e.Graphics.DrawImageUnscaled(this._grafoPrevio, new Point(0, 0));
                    }
                    else if (this._graficoGrafo != null)
                    {
                        e.Graphics.DrawImageUnscaled(this._graficoGrafo, new Point(0, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("PanReprod_Paint ERROR >> " + ex.Message);
                Logger.Escribir(
                    Logger.enTipo.WRN,
                    Logger.enProceso.GRF,
                    "PanReprod_Paint ERROR >> " + ex.GetBaseException().Message,
                    ex.ToString());
            }
        }

        #endregion

        #region *** Methods Generales ***

        #region *** tabSolapas_SelectedIndexChanged ***
        /// <summary>
        /// Every tab change drops the current tool and sets all three anchor points to -1, the
        /// unset value the compass branch checks. Panel MouseDown/MouseUp handlers are subscribed
        /// when the analysis tab is chosen and removed on any other tab.
        /// </summary>
        private void tabSolapas_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                util = GrafoUtilidades.NINGUNA;
                pt1X = -1;
                pt1Y = -1;
                pt2X = -1;
                pt2Y = -1;
                pt3X = -1;
                pt3Y = -1;
                if (tabSolapas.SelectedTab.Name == tcAnalisis.Name)
                {
                    panReprod.MouseDown += Pb_MouseDown;
                    panReprod.MouseUp += Pb_MouseUp;
                }
                else
                {
                    // On the playback tab with cut type index 2 selected, the graph-selection cut
                    // tool is restored, matching cbTipoRecorte_SelectedIndexChanged.
                    if (tabSolapas.SelectedTab.Name == tcReproduccion.Name && cbTipoRecorte.SelectedIndex == 2)
                    {
                        util = GrafoUtilidades.RECORTE_SELECCION_GRAFO;
                    }

                    // Removing a handler that was never added is a no-op in C#; the empty catches
                    // swallow anything else.
                    try { panReprod.MouseDown -= Pb_MouseDown; } catch { }
                    try { panReprod.MouseUp -= Pb_MouseUp; } catch { }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #endregion

        #region *** lvFases_SelectedIndexChanged ***
        /// <summary>
        /// Highlights the span covered by the selected phases: from the start point of the lowest
        /// selected row to the end point of the highest. For example, rows 3 and 1 sort to [1,3],
        /// giving pIn = Fases[1].NumPuntoInicio and pFi = Fases[3].NumPuntoFin. A row index at or
        /// beyond Fases.Count falls back to the first or last phase respectively.
        /// </summary>
        private async void lvFases_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo == null || casoActivo.Grafo == null) return;

                if (lvFases.SelectedIndices.Count > 0)
                {
                    MarcarBotonHerramientaSeleccionada(null);
                    var indexes = new List<int>();
                    foreach (ListViewItem item in lvFases.SelectedItems)
                    {
                        indexes.Add(lvFases.Items.IndexOf(item));
                    }

                    // Sorting matters because SelectedItems is not guaranteed to be in index
                    // order, and the first and last entries define the span.
                    indexes = indexes.OrderBy(o => o).ToList();
                    var pIn = -1;
                    var pFi = -1;

                    if (indexes.FirstOrDefault() < casoActivo.Grafo.Fases.Count)
                    {
                        pIn = casoActivo.Grafo.Fases[indexes.FirstOrDefault()].NumPuntoInicio;
                    }
                    else
                    {
                        pIn = casoActivo.Grafo.Fases.FirstOrDefault().NumPuntoInicio;
                    }

                    if (indexes.LastOrDefault() < casoActivo.Grafo.Fases.Count)
                    {
                        pFi = casoActivo.Grafo.Fases[indexes.LastOrDefault()].NumPuntoFin;
                    }
                    else
                    {
                        pFi = casoActivo.Grafo.Fases.LastOrDefault().NumPuntoFin;
                    }

                    // Drawing happens only when both point numbers are non-negative, since they
                    // index Puntos directly.
                    if (pIn >= 0 && pFi >= 0)
                    {
                        GrafoDibujoConfigRequest config = new GrafoDibujoConfigRequest()
                        {
                            ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                            LimpiarPanel = true,
                            PuntoResaltadoInicio = casoActivo.Grafo.Puntos[pIn],
                            PuntoResaltadoFinal = casoActivo.Grafo.Puntos[pFi],
                            Zoom = _zoom,
                        };

                        await DibujarGrafoAsync(config);
                    }

                    
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #endregion

        #region *** dtpFechaNacimiento_ValueChanged ***
        /// <summary>
        /// Recomputes the age from the birth date and the capture date in txtFechaCaptura, which is
        /// parsed strictly as dd/MM/yyyy with the invariant culture. A blank capture date leaves
        /// the age unchanged, and a malformed one throws a FormatException that is shown to the
        /// user.
        /// </summary>
        private void dtpFechaNacimiento_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(txtFechaCaptura.Text))
                {
                    var FechaCaptura = DateTime.ParseExact(txtFechaCaptura.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    // TextoEdad returns a pair: Item1 is kept as the age in days and Item2 is the
                    // display text.
                    var edad = TextoEdad(dtpFechaNacimiento.Value, FechaCaptura);
                    EdadEnDias = edad.Item1;
                    txtCA_Edad.Text = edad.Item2;
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region *** nudIntervaloPuntos_ValueChanged ***
        /// <summary>
        /// Redraws with the new dot interval. The dotted overlay shown (velocity, acceleration or
        /// NIP) follows the current tool; because util holds one value, at most one of the three
        /// flags is true.
        /// </summary>
        private async void nudIntervaloPuntos_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.casoActivo != null)
                {
                    GrafoDibujoConfigRequest config = new GrafoDibujoConfigRequest()
                    {
                        ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                        LimpiarPanel = true,
                        VerPunteadoVelocidad = util == GrafoUtilidades.PUNTOS_VELOCIDAD,
                        VerPunteadoAceleracion = util == GrafoUtilidades.PUNTOS_ACELERACION,
                        VerPunteadoNip = util == GrafoUtilidades.PUNTOS_NIP,
                        IntervaloPunteado = (int)nudIntervaloPuntos.Value,
                        Zoom = this._zoom
                    };

                    await DibujarGrafoAsync(config);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region *** Recortar ***

        #region *** cbTipoRecorte_SelectedIndexChanged ***
        /// <summary>
        /// Shows the group box for the chosen cut type (0 points, 1 phases, 2 graph) and hides the
        /// rest; with no selection (-1), all three are hidden. Only index 2 changes util, so the
        /// other indices keep the current tool. The four start/end labels are cleared on every
        /// change.
        /// </summary>
        private void cbTipoRecorte_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                gbRecortePuntos.Visible = cbTipoRecorte.SelectedIndex == 0;
                gbRecorteFases.Visible = cbTipoRecorte.SelectedIndex == 1;
                gbRecorteGrafo.Visible = cbTipoRecorte.SelectedIndex == 2;

                if (cbTipoRecorte.SelectedIndex == 2)
                {
                    util = GrafoUtilidades.RECORTE_SELECCION_GRAFO;
                }

                lblOrdenPuntoInicioRecorte.Text = "";
                lblOrdenPuntoFinRecorte.Text = "";
                lblOrdenGrafoInicioRecorte.Text = "";
                lblOrdenGrafoFinRecorte.Text = "";

            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }

        }

        #endregion

        #endregion

        #region *** DataGridView ***

        #region *** dgvDatosArchivo_SelectionChanged ***
        /// <summary>
        /// Marks on the graph the point shown in the grid selection. Its Id is parsed from the
        /// first cell of the row at the last position of SelectedRows. A null cell makes long.Parse
        /// throw, and the exception is shown. If no point has that Id, FirstOrDefault puts null
        /// into the marked list.
        /// </summary>
        private async void DgvDatosArchivo_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                if (dgvDatosArchivo.SelectedRows != null && dgvDatosArchivo.SelectedRows.Count > 0)
                {
                    MarcarBotonHerramientaSeleccionada(null);
                    // The preview cache is dropped so the next paint uses the freshly drawn graph.
                    if (this._grafoPrevio != null)
                    {
                        this._grafoPrevio.Dispose();
                    }
                    this._grafoPrevio = null;

                    GrafoDibujoConfigRequest config = new GrafoDibujoConfigRequest()
                    {
                        ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                        LimpiarPanel = true,
                        Zoom = _zoom
                    };

                    var puntoId = (long.Parse(dgvDatosArchivo.SelectedRows[dgvDatosArchivo.SelectedRows.Count - 1].Cells[0].Value?.ToString()));

                    if (puntoId >= 0)
                    {
                        config.PuntosMarcados = new List<Punto>()
                        {
                            casoActivo.Grafo.Puntos.FirstOrDefault(f => f.Id == puntoId)
                        };
                    }

                    await DibujarGrafoAsync(config);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region *** DgvDatosArchivo_CellFormatting ***

        /// <summary>
        /// Selected rows are drawn in bold and all others in regular, which also covers header
        /// cells where RowIndex is -1. A new Font is created on every formatting call.
        /// </summary>
        private void DgvDatosArchivo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && ((DataGridView)sender).Rows[e.RowIndex].Selected)
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
            else
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
        }
        #endregion

        #endregion

        #region *** TraducirVista ***
        /// <summary>
        /// Stores the chosen language and saves the settings, re-applies the localized texts
        /// through Idioma, and sets the title from the form's resource formatted with
        /// ProductVersion. With an active case, it reloads the case into the view and closes every
        /// other open form, so no window keeps texts in the old language.
        /// </summary>
        private async Task TraducirVista(string idioma)
        {
            Settings.Default.idiomaSel = idioma;
            Settings.Default.Save();
            // Idioma sets every text box from the resources, so the case tab's fields are kept in
            // the case first and shown again below.
            if (casoActivo?.Grafo != null)
            {
                casoActivo = ActualizarDatosAlCaso(casoActivo);
            }
            Idioma(this);
            this.Text = string.Format(ResourceLocalize.ObtenerRecurso(this.Name), this.ProductVersion);
            if (casoActivo?.Grafo != null)
            {
                await CargarDatosCasoActivo();

                FormCollection fc = Application.OpenForms;
                // iterate through form collection
                if (fc != null && fc.Count > 0)
                {
                    // Forms are gathered into a separate list first, because closing a form while
                    // enumerating Application.OpenForms would change the collection during the
                    // loop.
                    var formsToClose = new List<Form>(); ;

                    foreach (Form frm in fc)
                    {
                        if (frm.Name != this.Name)
                            formsToClose.Add(frm);
                    }

                    foreach (Form frm in formsToClose)
                        frm.Close();
                }



            }


        }
        #endregion

        #region *** AbrirCapturaForm ***
        /// <summary>
        /// Opens the capture dialog only if no form named CapturaFirmaV2Form is already open;
        /// ShowDialog blocks until it closes. For a single capture (null config or EsMultiple
        /// false), the case-tab fields of the current case are copied into the new case, and its
        /// file name and path are blanked so it is not tied to any file.
        /// </summary>
        private async Task AbrirCapturaForm(TabletCapturaConfig capturaConfig)
        {
            var frm = Application.OpenForms["CapturaFirmaV2Form"] as CapturaFirmaV2Form;
            if (frm == null)
            {
                var capturaFirmaForm = new CapturaFirmaV2Form(capturaConfig);
                capturaFirmaForm.ShowDialog();
                if (capturaFirmaForm.casoGenerado != null)
                {
                    if (capturaConfig == null || !capturaConfig.EsMultiple)
                    {
                        if (casoActivo != null)
                        {
                            capturaFirmaForm.casoGenerado.Edad = txtCA_Edad.Text;
                            capturaFirmaForm.casoGenerado.DescripcionCaso = txtCA_Caso.Text;
                            capturaFirmaForm.casoGenerado.FechaNacimiento = dtpFechaNacimiento.Value;
                            capturaFirmaForm.casoGenerado.Nombre = txtCA_Nombre.Text;
                            capturaFirmaForm.casoGenerado.NroInstitucion = txtCA_NroInstitucion.Text;
                            capturaFirmaForm.casoGenerado.TextoInforme = txtCA_Informe.Text;
                        }
                        capturaFirmaForm.casoGenerado.NombreArchivo = "";
                        capturaFirmaForm.casoGenerado.Archivo = "";
                    }

                    // The new case's strokes are processed with both inmaterial toggles on, the
                    // view cleared and the case made active and loaded.
                    tsVerInmaterialesPre.Checked = true;
                    tsVerInmaterialesPost.Checked = true;
                    await MostrarCasoAbierto(capturaFirmaForm.casoGenerado);
                }
                // Forms shown with ShowDialog are not disposed when closed, so the dialog is
                // disposed here explicitly.
                capturaFirmaForm.Dispose();
            }
        }
        #endregion

        #region *** CargarGrillasCasoActivo ***
        /// <summary>
        /// When the case has points, builds a multi-line warning from the file hash state and the
        /// point and phase limits. The warning is attached to lblCA_Nombre through errorProvider,
        /// or cleared when empty; then the data grid is loaded (awaited) and the phase grid after
        /// it. A case with zero points gets the localized no-data error, and no grid is loaded.
        /// </summary>
        private async Task CargarGrillasCasoActivo()
        {
            if (casoActivo == null || casoActivo.Grafo == null)
                return;

            if (casoActivo.Grafo.CantPuntos > 0)
            {
                string msgAlertError = "";

                if (casoActivo.HashEstado.Equals(FileIntegrityCheckerEnum.Invalid))
                {
                    msgAlertError += string.Format(ResourceLocalize.ObtenerRecurso("msgHashNoValido"), Path.GetFileName(casoActivo.Archivo)) + Environment.NewLine;
                }

                // NotFound is flagged only when Archivo is non-blank, so a freshly captured case
                // with an empty Archivo gets no hash warning.
                if (casoActivo.HashEstado.Equals(FileIntegrityCheckerEnum.NotFound) && !string.IsNullOrWhiteSpace(casoActivo.Archivo))
                {
                    msgAlertError += string.Format(ResourceLocalize.ObtenerRecurso("msgHashNoEncontrado"), Path.GetFileName(casoActivo.Archivo)) + Environment.NewLine;
                }

                if (casoActivo.Grafo.LlegoLimitePuntos)
                {
                    msgAlertError += ResourceLocalize.ObtenerRecurso("msgErrorLimitePuntos") + Environment.NewLine;
                }

                if (casoActivo.Grafo.LlegoLimiteFases)
                {
                    // This is the last possible message, so no newline is appended.
                    msgAlertError += ResourceLocalize.ObtenerRecurso("msgErrorLimiteFases");
                }

                if (string.IsNullOrWhiteSpace(msgAlertError))
                {
                    errorProvider.Clear();
                }
                else
                {
                    errorProvider.SetError(lblCA_Nombre, msgAlertError);
                }

                await CargarGrillaDatosArchivo();
                CargarGrillaFases();
            }
            else
            {
                MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgSinDatos"), ResourceLocalize.ObtenerRecurso("Error"), true);
            }


        }

        #endregion

        #endregion
    }
}
