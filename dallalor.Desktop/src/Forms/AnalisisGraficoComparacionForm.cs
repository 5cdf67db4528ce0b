/*
 * Draws two cases side by side and compares them. There are three charts (case 1, case 2 and an
 * overlaid comparison) and three graph panels, plus manual scaling, panning, image and PDF export,
 * and links to detail and analysis windows. Each chart button sets TipoGrafico and TipoDato,
 * resets the scale boxes, marks itself and awaits Graficar, then adjusts toolbar visibility.
 * Graficar builds the series on a worker thread and then calls ConfigurarEjes, which fills _ejeX,
 * _ejeY and MinValor. Those fields, together with _escalaManual and _verEscalaX, drive
 * AplicarEjes, ScrollearZoom and the pan arrows. The phase filter flags from the base form feed
 * both the charts and every graph drawing.
 */
namespace dallalor.Desktop.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using dallalor.Core.Enums;
    using dallalor.Core.Models;
    using dallalor.Core.Helpers;
    using System.IO;
    using System.Drawing.Printing;
    using System.Drawing;
    using dallalor.Core.Resources;
    using dallalor.Desktop.UserControls;
    using dallalor.Desktop.Properties;
    using System.Threading;
    using System.Threading.Tasks;
    using dallalor.Core.Dto;
    using dallalor.Core.Services;
    using Syncfusion.Windows.Forms.Chart;

    public partial class AnalisisGraficoComparacionForm : BaseForm
    {
        /// <summary>
        /// Per-phase bar chart of NIP. All three phase filter buttons stay visible, and only the Y
        /// box of the manual scale is shown, since ConfigurarVisibilidadEscaladoManual receives
        /// false for X.
        /// </summary>
        private async void btnGrafBarraNip_Click(object sender, EventArgs e)
        {

            // The handler is async void, so this try/catch is the only place that catches
            // exceptions thrown after the await. Without it they would reach the UI thread
            // unhandled.
            try
            {
                // These two properties are set first because Graficar, EstablecerTituloDeGrafico,
                // ConfigurarEjes and FormatearEtiquetaEje all read them during the redraw.
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.NIP;
                // Every chart button resets both scale boxes to the same value before drawing. The
                // ValueChanged handlers pull that value back inside Minimum..Maximum.
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                // The cast assumes this handler is wired only to Buttons. Any other sender throws,
                // and the catch reports it.
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                // Graficar runs before the visibility setup, so the toolbars change only after the
                // new chart is drawn. If it throws, the buttons keep their previous state.
                await this.Graficar(null);

                // (true, true) shows the physical-only, aerial-only and all buttons, and leaves
                // the current VerFasesFisicas and VerFasesAereas values as they are.
                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                // Graficar(null) has just cleared _escalaManual, so this call hides all eight pan
                // arrows until a manual scale is applied.
                this.ConfigurarVisibilidadZoomScroll();
                // While tsVerGrafo is visible, a click on any chart also opens the matching graph
                // window through the ChartRegionMouseDown handlers.
                this.tsVerGrafo.Visible = true;

                this.Refresh();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Per-phase bar chart of NIP relative to stroke length. It shows physical phases, so
        /// aerial-only is hidden and physical phases are forced on before drawing.
        /// </summary>
        private async void btnGrafBarraNipLongitud_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.NIP_LONGITUD;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                // This data type always leaves physical phases on. The aerial-phase flag keeps
                // whatever it was.
                if (!base.VerFasesFisicas)
                {
                    base.VerFasesFisicas = true;
                }
                await this.Graficar(null);
                // Passing false for aerial hides the aerial-only button, but VerFasesAereas itself
                // is not reset. A previous aerial-only filter then leaves both flags on, i.e. all
                // phases.
                this.ConfigurarVisibilidadBotonesFase(true, false);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { MostrarMensaje(ex); }

        }

        /// <summary>
        /// Per-phase bar chart of average pressure, with the same setup as the NIP-length chart:
        /// physical phases forced on and the aerial-only button hidden.
        /// </summary>
        private async void GrafBarraPresButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.PRESION;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                if (!this.VerFasesFisicas)
                {
                    this.VerFasesFisicas = true;
                }
                await this.Graficar(null);
                this.ConfigurarVisibilidadBotonesFase(true, false);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Per-phase bar chart of stroke length (HILO), with both phase filter buttons and the Y
        /// box of the manual scale shown.
        /// </summary>
        private async void GrafBarraHiloButton_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.HILO;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Per-phase bar chart of total time, set up like the stroke length chart.
        /// </summary>
        private async void GrafBarraTiempoButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.TIEMPO;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Pie chart of stroke length split by stroke type. The phase flags are left as they are,
        /// but their buttons are hidden.
        /// </summary>
        private async void TortaTrazosButton_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.PORCENTAJE;
                this.TipoDato = enTipoDato.HILO;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                // For PORCENTAJE Graficar fills the comparison chart with an empty collection, and
                // ConfigurarEjes sets both axes to null without applying any range.
                await this.Graficar(null);

                // Pie charts are shown without the phase buttons, the manual scaling or the graph
                // button.
                this.ConfigurarVisibilidadBotonesFase(false, false);
                this.ConfigurarVisibilidadEscaladoManual(false, false);
                // With _ejeX null after a pie chart, verScroll is false and every pan arrow is
                // hidden.
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = false;

                // With the graph button hidden, any detail-graph window still open for either case
                // is closed. `as` yields null when the form is missing, so the is-check only tests
                // for null.
                DetalleGrafoForm frmGrafo1 = Application.OpenForms[DetalleGrafo1AsociadoFormName] as DetalleGrafoForm;
                if (frmGrafo1 is DetalleGrafoForm)
                {
                    frmGrafo1.Close();
                }

                DetalleGrafoForm frmGrafo2 = Application.OpenForms[DetalleGrafo2AsociadoFormName] as DetalleGrafoForm;
                if (frmGrafo2 is DetalleGrafoForm)
                {
                    frmGrafo2.Close();
                }

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Pie chart of time split by stroke type. The teardown is the same as for the
        /// stroke-length pie chart, including closing both detail graph windows.
        /// </summary>
        private async void TortaTiemposTrazosButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.PORCENTAJE;
                this.TipoDato = enTipoDato.TIEMPO;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(false, false);
                this.ConfigurarVisibilidadEscaladoManual(false, false);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = false;

                DetalleGrafoForm frmGrafo1 = Application.OpenForms[DetalleGrafo1AsociadoFormName] as DetalleGrafoForm;
                if (frmGrafo1 is DetalleGrafoForm)
                {
                    frmGrafo1.Close();
                }

                DetalleGrafoForm frmGrafo2 = Application.OpenForms[DetalleGrafo2AsociadoFormName] as DetalleGrafoForm;
                if (frmGrafo2 is DetalleGrafoForm)
                {
                    frmGrafo2.Close();
                }

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Filter for physical phases only. Unlike the chart buttons, this redraws the graph panels
        /// as well as the charts, so every view on the form follows the new flags.
        /// </summary>
        private async void VerFasesSoloFisicasButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Both flags are set before any redraw, so the charts, both graphs and the
                // comparison all use the same filter.
                base.VerFasesFisicas = true;
                base.VerFasesAereas = false;

                // Charts are drawn first, then case 1, case 2 and the comparison graph, each
                // awaited in turn.
                await this.Graficar(null);
                await this.DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                await this.DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
                // The comparison drawing works on clones of both cases, so recalculating
                // coordinates for the comparison panel leaves Caso1 and Caso2 as drawn in their
                // own panels.
                await this.DibujarGrafoComparadoAsync();

                // Only the two other filter buttons and the form are repainted here.
                this.btnVerFasesSoloAereas.Refresh();
                this.btnVerFasesTodas.Refresh();
                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Mirror of the physical-only handler with only aerial phases. The graph drawings also
        /// pass VerFasesAereas for peripheral strokes, so those follow this flag.
        /// </summary>
        private async void VerFasesSoloAereasButton_Click(object sender, EventArgs e)
        {

            try
            {
                base.VerFasesFisicas = false;
                base.VerFasesAereas = true;

                await this.Graficar(null);
                await this.DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                await this.DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
                await this.DibujarGrafoComparadoAsync();

                this.btnVerFasesSoloFisicas.Refresh();
                this.btnVerFasesTodas.Refresh();
                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Turns both flags on so every phase type appears in the three charts and the three graph
        /// panels.
        /// </summary>
        private async void VerFasesTodasButton_Click(object sender, EventArgs e)
        {
            try
            {
                base.VerFasesFisicas = true;
                base.VerFasesAereas = true;

                await this.Graficar(null);
                await this.DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                await this.DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
                await this.DibujarGrafoComparadoAsync();

                this.btnVerFasesSoloAereas.Refresh();
                this.btnVerFasesSoloFisicas.Refresh();
                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void ReprodSimultToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The window is found by its Name in OpenForms, so at most one
                // simultaneous-playback window is opened from here. If it is already open, the
                // click does nothing and does not bring it to front.
                frmReprodSimult reprodSimultFrm = Application.OpenForms["frmReprodSimult"] as frmReprodSimult;
                if (!(reprodSimultFrm is frmReprodSimult))
                {
                    // This window receives the live Caso1 and Caso2 instances, whereas the detail
                    // and analysis windows receive clones.
                    frmReprodSimult frmReprodSimult = new frmReprodSimult(this.Caso1, this.Caso2);
                    frmReprodSimult.Show();
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// A new info window is created on each click, as no lookup in Application.OpenForms is
        /// made here.
        /// </summary>
        private void VerInfoToolStripButton_Click(object sender, EventArgs e)
        {

            try
            {
                // Only non-null cases are passed, so the info window may receive one case or an
                // empty list.
                List<Caso> listCaso = new List<Caso>();
                if (this.Caso1 != null) { listCaso.Add(this.Caso1); }
                if (this.Caso2 != null) { listCaso.Add(this.Caso2); }
                // With both cases set, the list holds Caso1 then Caso2 in that order.
                frmAnalisisInfoAdicional f = new frmAnalisisInfoAdicional(listCaso);
                f.Show();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Runs from the toolbar and from a mouse-down on the first case's chart, via
        /// GraficoChartControl_ChartRegionMouseDown.
        /// </summary>
        private void tsVerGrafo1_Click(object sender, EventArgs e)
        {
            try
            {
                // The window is looked up by the Name assigned below. Without that assignment,
                // each click would open another copy.
                DetalleGrafoForm frmGrafo = Application.OpenForms[DetalleGrafo1AsociadoFormName] as DetalleGrafoForm;
                // `as` gives null both when no open form has that name and when it is not a
                // DetalleGrafoForm, and either way a new window is opened.
                if (frmGrafo == null)
                {
                    Caso caso = new Caso();
                    // The detail window gets a clone of Caso1, not the instance this form draws.
                    // If Caso1 is null this throws, and the catch shows the message.
                    frmGrafo = new DetalleGrafoForm(this.Caso1.Clone() as Caso, DetalleGrafo1AsociadoFormName, this.Name);
                    frmGrafo.Name = DetalleGrafo1AsociadoFormName;
                    frmGrafo.Show();
                }
                else if (frmGrafo.WindowState == FormWindowState.Minimized)
                {
                    // A minimized window is only restored in this branch; BringToFront is not
                    // called on the same click.
                    frmGrafo.WindowState = FormWindowState.Normal;
                }
                else
                {
                    frmGrafo.BringToFront();
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Runs from the toolbar and from a mouse-down on the second case's chart.
        /// </summary>
        private void tsVerGrafo2_Click(object sender, EventArgs e)
        {
            try
            {
                // Same open, restore or bring-to-front pattern as the first detail window, keyed
                // by its own name and using Caso2.
                DetalleGrafoForm frmGrafo = Application.OpenForms[DetalleGrafo2AsociadoFormName] as DetalleGrafoForm;
                if (frmGrafo == null)
                {
                    Caso caso = new Caso();
                    frmGrafo = new DetalleGrafoForm(this.Caso2.Clone() as Caso, DetalleGrafo2AsociadoFormName, this.Name);
                    frmGrafo.Name = DetalleGrafo2AsociadoFormName;
                    frmGrafo.Show();
                }
                else if (frmGrafo.WindowState == FormWindowState.Minimized)
                {
                    frmGrafo.WindowState = FormWindowState.Normal;
                }
                else
                {
                    frmGrafo.BringToFront();
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Runs from the toolbar and from a mouse-down on the comparison chart.
        /// </summary>
        private void tsAnalizarGrafos_Click(object sender, EventArgs e)
        {
            try
            {
                // There is a single instance per AnalisisGrafoAsociadoFormName: it is opened if
                // missing, restored if minimized, and otherwise brought to front. Both cases are
                // cloned before being handed over.
                AnalisisGrafoForm frmAnalisis = Application.OpenForms[AnalisisGrafoAsociadoFormName] as AnalisisGrafoForm;
                if (frmAnalisis == null)
                {
                    Caso caso = new Caso();
                    Caso caso1 = this.Caso1.Clone() as Caso;
                    Caso caso2 = new Caso();
                    caso2 = this.Caso2.Clone() as Caso;
                    // The lookup above finds this window only when its Name equals
                    // AnalisisGrafoAsociadoFormName. Here that name is handed to the constructor
                    // rather than assigned to Name on this line.
                    frmAnalisis = new AnalisisGrafoForm(caso1, caso2, AnalisisGrafoAsociadoFormName);
                    frmAnalisis.Show();
                }
                else if (frmAnalisis.WindowState == FormWindowState.Minimized)
                {
                    frmAnalisis.WindowState = FormWindowState.Normal;
                }
                else
                {
                    frmAnalisis.BringToFront();
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void tsExportar1_Click(object sender, EventArgs e)
        {
            try
            {
                // The chart is rendered at its current on-screen size and saved as PNG through
                // GuardarImagen.
                this.ExportarImagenGrafico(this.grafico1ChartControl);
            }
            catch (Exception ex)
            { MostrarMensaje(ex); }
        }

        private void tsExportar2_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportarImagenGrafico(this.grafico2ChartControl);
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void tsExportarComparado_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports the comparison chart the same way as the individual case charts.
                this.ExportarImagenGrafico(this.graficoComparacionChartControl);
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void tsExportarTodo_Click(object sender, EventArgs e)
        {
            try
            {
                // Captures the whole window through its handle, so the three charts, the graph
                // panels and the toolbars all appear in one image.
                this.ExportarImagenPantalla();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private async void tsElegirFondo_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder is created first so the dialog opens in it even on first use.
                string strPath = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }

                OpenFileDialog fd = new OpenFileDialog();
                fd.InitialDirectory = strPath;
                // The filter lists every extension the installed GDI+ encoders report, joined with
                // ';', e.g. "label|*.BMP;*.DIB;*.RLE;*.JPG;...".
                fd.Filter = ResourceLocalize.ObtenerRecurso("msgImageFile") + "|" + string.Join(";", System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().Select(s => s.FilenameExtension));
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // Each case gets its own Bitmap, and a Bitmap loaded from a file keeps that
                    // file locked while it lives. Only the two graph panels are redrawn.
                    // Cancelling the dialog leaves both backgrounds as they were.
                    this.Caso1.Grafo.GrafoDibujado.ImagenFondo = new Bitmap(fd.FileName);
                    this.Caso2.Grafo.GrafoDibujado.ImagenFondo = new Bitmap(fd.FileName);

                    await this.DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                    await this.DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Only the two case graphs are redrawn. The comparison drawing passes no ImagenInicial in
        /// DibujarGrafoComparadoAsync, so it has no background to remove.
        /// </summary>
        private async void tsQuitarFondo_Click(object sender, EventArgs e)
        {
            try
            {
                // Both backgrounds are cleared together so the two graphs stay matched.
                this.Caso1.Grafo.GrafoDibujado.ImagenFondo = null;
                this.Caso2.Grafo.GrafoDibujado.ImagenFondo = null;

                await DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                await DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private async void tsExportarInforme_Click(object sender, EventArgs e)
        {
            try
            {
                // ExportarInformePdf shows its own dialog and loader. Any exception from it,
                // including from the report generation, ends up in this catch.
                await this.ExportarInformePdf();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void txtXManualZoom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the box inside Minimum..Maximum. Any re-entry caused by these assignments
                // ends on the next pass, since the value is then in range.
                if (this.txtXManualZoom.Value < this.txtXManualZoom.Minimum)
                {
                    this.txtXManualZoom.Value = this.txtXManualZoom.Minimum;
                }
                if (this.txtXManualZoom.Value > this.txtXManualZoom.Maximum)
                {
                    this.txtXManualZoom.Value = this.txtXManualZoom.Maximum;
                }

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void txtYManualZoom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same clamp as the X box.
                if (this.txtYManualZoom.Value < this.txtYManualZoom.Minimum)
                {
                    this.txtYManualZoom.Value = this.txtYManualZoom.Minimum;
                }
                if (this.txtYManualZoom.Value > this.txtYManualZoom.Maximum)
                {
                    this.txtYManualZoom.Value = this.txtYManualZoom.Maximum;
                }

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }


        private void btnResetEscala_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns to the automatic scale. ConfigurarEjes recomputes MinValor and both
                // axes, and the pan arrows are hidden because _escalaManual becomes null.
                this.ResetEscaladoManual();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Attached in the constructor, together with the Y box's KeyDown handler.
        /// </summary>
        private void txtXManualZoom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter in either scale box applies the scale exactly as the apply button does.
                if (e.KeyCode == Keys.Enter)
                { this.btnAplicaEscala.PerformClick(); }

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnZoomMoveRight_Click(object sender, EventArgs e)
        {
            try
            {
                // The single arrows step by 1 and the double arrows by 5. Positive X moves right
                // and positive Y moves up.
                this.ScrollearZoom(1, 0);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnZoomMoveLeft_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(-1, 0);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnZoomMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(0, 1);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnZoomMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(0, -1);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void btnZoomMoveUp2_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(0, 5);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void btnZoomMoveDown2_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(0, -5);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }
        private void btnZoomMoveRight2_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(5, 0);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnZoomMoveLeft2_Click(object sender, EventArgs e)
        {
            try
            {
                this.ScrollearZoom(-5, 0);

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }


        private void txtYManualZoom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                { this.btnAplicaEscala.PerformClick(); }

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private void btnAplicaEscala_Click(object sender, EventArgs e)
        {
            try
            {
                // If either box is blank, nothing is applied and no message is shown. The Text is
                // parsed rather than Value, using the current culture, so the decimal separator
                // follows the user's regional settings.
                if (!string.IsNullOrWhiteSpace(this.txtXManualZoom.Text) && !string.IsNullOrWhiteSpace(this.txtYManualZoom.Text))
                {
                    double minX;
                    // double.TryParse uses the current culture, so text that is not a number in
                    // that culture shows the X error and the scale is not changed.
                    if (!double.TryParse(this.txtXManualZoom.Text, out minX))
                    {
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorZoomEjeX"), ResourceLocalize.ObtenerRecurso("Error"), true);
                        return;
                    }
                    double minY;
                    if (!double.TryParse(this.txtYManualZoom.Text, out minY))
                    {
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorZoomEjeY"), ResourceLocalize.ObtenerRecurso("Error"), true);
                        return;
                    }
                    // X must be at least 1, and Y may not go below MinValor. Either failure shows
                    // a message and leaves the current scale untouched.
                    if (minX < 1)
                    {
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorZoomEjeX"), ResourceLocalize.ObtenerRecurso("Error"), true);
                        return;

                    }
                    if (minY < this.MinValor)
                    {
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorZoomEjeY"), ResourceLocalize.ObtenerRecurso("Error"), true);
                        return;
                    }

                    // Passes 0 and minX for the X axis, and the rounded MinValor and minY for the
                    // Y axis. Math.Round rounds halves to even, so a MinValor of 2.5 gives 2 and
                    // 3.5 gives 4. The check against minY above uses the unrounded MinValor.
                    this.AplicarEscaladoManual(0, minX, Math.Round(this.MinValor), minY);
                }

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        /// <summary>
        /// Each name serves both as the Name of an opened window and as the key used to find it
        /// again in Application.OpenForms, so it must stay the same in both places.
        /// </summary>
        private const string DetalleGrafo1AsociadoFormName = "DetalleGrafo1AsociadoForm";
        private const string DetalleGrafo2AsociadoFormName = "DetalleGrafo2AsociadoForm";
        private const string AnalisisGrafoAsociadoFormName = "AnalisisGrafoAsociadoForm";

        /// <summary>
        /// A single helper serves every graph drawing on this form, the two case panels and the
        /// overlaid comparison alike.
        /// </summary>
        private GrafoHelper _grafoHelper = new GrafoHelper();

        /// <summary>
        /// Axes in use on the three charts. ScrollearZoom moves them by one interval per step.
        /// </summary>
        private GraficoEjeConfig _ejeX;
        private GraficoEjeConfig _ejeY;

        /// <summary>
        /// Manual scale {minX, maxX, minY, maxY}; null while the automatic scale is shown.
        /// </summary>
        private double[] _escalaManual;
        /// <summary>
        /// True when the X part of a manual scale applies and the horizontal pan arrows are shown.
        /// It is set by ConfigurarVisibilidadEscaladoManual and read by ConfigurarEjes and
        /// ConfigurarVisibilidadZoomScroll.
        /// </summary>
        private bool _verEscalaX;

        /// <summary>
        /// Load, Graficar and the comparison drawing read members of both cases without a null
        /// check, so both must be set before the form loads.
        /// </summary>
        public Caso Caso1 { get; set; }
        public Caso Caso2 { get; set; }
        /// <summary>
        /// Set by the constructor and by each chart button. It selects the series builder in
        /// Graficar, the title resource, the axis handling and the seconds labels.
        /// </summary>
        public enTipoBaseGrafico TipoGrafico { get; set; }
        public enTipoDato TipoDato { get; set; }

        /// <summary>
        /// Lowest value of the automatic Y axis; the manual Y scale may not go below it.
        /// </summary>
        public double MinValor { get; set; }

        /// <summary>
        /// Stores the cases and the initial chart choice; nothing is drawn until Load.
        /// </summary>
        public AnalisisGraficoComparacionForm(Caso caso1, Caso caso2, enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato)
        {
            InitializeComponent();

            this.Caso1 = caso1;
            this.Caso2 = caso2;
            this.TipoGrafico = tipoGrafico;
            this.TipoDato = tipoDato;

            // The scale boxes' clamp and Enter handlers are attached here in code.
            this.txtXManualZoom.ValueChanged += txtXManualZoom_ValueChanged;
            this.txtYManualZoom.ValueChanged += txtYManualZoom_ValueChanged;
            this.txtXManualZoom.KeyDown += txtXManualZoom_KeyDown;
            this.txtYManualZoom.KeyDown += txtYManualZoom_KeyDown;
        }

        /// <summary>
        /// Sets the labels, draws both case graphs and the overlaid comparison graph, and then
        /// draws the charts by clicking the button that matches the constructor's chart choice.
        /// </summary>
        private async void AnalisisGraficoComparacionForm_Load(object sender, EventArgs e)
        {
            try
            {
                Idioma(this);

                // Each case's DescripcionCaso is shown after the localized word for case and its
                // number.
                this.lblChartName1.Text = ResourceLocalize.ObtenerRecurso("CASO") + " 1: " + this.Caso1.DescripcionCaso;
                this.lblChartName2.Text = ResourceLocalize.ObtenerRecurso("CASO") + " 2: " + this.Caso2.DescripcionCaso;
                this.lblChartComparacion.Text = ResourceLocalize.ObtenerRecurso("msgComparativa");

                await this.DibujarGrafoAsync(1, this.Caso1, this.panReprodGrafo1);
                await this.DibujarGrafoAsync(2, this.Caso2, this.panReprodGrafo2);
                await this.DibujarGrafoComparadoAsync();

                // The chart chosen on the comparison screen is drawn through its own button.
                this.ObtenerBotonTipoGrafico().PerformClick();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Line chart of speed over time. It is also the fallback button of
        /// ObtenerBotonTipoGrafico. Time charts show the X box, so a manual scale can also narrow
        /// the time range.
        /// </summary>
        private async void GrafLineaVelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.TIEMPO;
                this.TipoDato = enTipoDato.VELOCIDAD;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                // (true, true) sets _verEscalaX, so ConfigurarEjes uses the X part of a later
                // manual scale and the horizontal pan arrows can appear.
                this.ConfigurarVisibilidadEscaladoManual(true, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Line chart of acceleration over time, with the same layout as the speed line chart.
        /// </summary>
        private async void btnGrafLineaAcel_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.TIEMPO;
                this.TipoDato = enTipoDato.ACELERACION;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(true, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Line chart of pressure over time. Only the aerial-only button is hidden; the X box of
        /// the manual scale stays visible.
        /// </summary>
        private async void GrafLineaPresButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.TIEMPO;
                this.TipoDato = enTipoDato.PRESION;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                // Pressure is only written by physical strokes, so the aerial-only filter is
                // hidden and physical phases stay on.
                if (!base.VerFasesFisicas)
                {
                    base.VerFasesFisicas = true;
                }
                await this.Graficar(null);
                this.ConfigurarVisibilidadBotonesFase(true, false);
                this.ConfigurarVisibilidadEscaladoManual(true, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Per-phase bar chart of average speed, with all filter buttons shown and only the Y scale
        /// box.
        /// </summary>
        private async void GrafBarraVelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.VELOCIDAD;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// Per-phase bar chart of NIV relative to stroke length, set up like the speed bar chart.
        /// </summary>
        private async void btnGrafBarraNivLongitud_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.FASES;
                this.TipoDato = enTipoDato.NIV_LONGITUD;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        /// <summary>
        /// All three charts share FormatearEtiquetaEje, so their time labels always match.
        /// </summary>
        private void GraficoChartControl_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
        {
            this.FormatearEtiquetaEje(e);
        }

        private void Grafico2ChartControl_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
        {
            this.FormatearEtiquetaEje(e);
        }

        private void Grafico3ChartControl_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
        {
            this.FormatearEtiquetaEje(e);
        }

        /// <summary>
        /// A click on a case's chart opens that case's graph, and a click on the comparison chart
        /// opens both graphs for analysis. Pie charts, which hide the graph button, open nothing.
        /// </summary>
        private void GraficoChartControl_ChartRegionMouseDown(object sender, ChartRegionMouseEventArgs e)
        {
            // sender and e are passed on, but tsVerGrafo1_Click does not read them.
            if (this.tsVerGrafo.Visible) { this.tsVerGrafo1_Click(sender, e); }
        }

        private void Grafico2ChartControl_ChartRegionMouseDown(object sender, ChartRegionMouseEventArgs e)
        {
            if (this.tsVerGrafo.Visible) { this.tsVerGrafo2_Click(sender, e); }
        }

        private void Grafico3ChartControl_ChartRegionMouseDown(object sender, ChartRegionMouseEventArgs e)
        {
            if (this.tsVerGrafo.Visible) { this.tsAnalizarGrafos_Click(sender, e); }
        }

        /// <summary>
        /// The time axis is in milliseconds and is labelled in seconds, the unit of the X box of
        /// the manual scale.
        /// </summary>
        private void FormatearEtiquetaEje(ChartFormatAxisLabelEventArgs e)
        {
            // e.g. a value of 2500 ms becomes "2.5", 1000 becomes "1" and 1234 becomes "1.23",
            // with the current culture's decimal separator. Vertical axes, and charts other than
            // TIEMPO, keep the chart's default label.
            if (this.TipoGrafico == enTipoBaseGrafico.TIEMPO && e.AxisOrientation == ChartOrientation.Horizontal)
            {
                e.Label = (e.Value / 1000).ToString("0.##");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Button of the chart type and data given by the comparison screen; speed over time when
        /// the pair has no button here.
        /// </summary>
        private Button ObtenerBotonTipoGrafico()
        {
            // For TIEMPO, speed and any data other than acceleration or pressure fall through to
            // the speed line button.
            if (this.TipoGrafico == enTipoBaseGrafico.TIEMPO)
            {
                switch (this.TipoDato)
                {
                    case enTipoDato.ACELERACION: return this.btnGrafLineaAcel;
                    case enTipoDato.PRESION: return this.btnGrafLineaPres;
                }
            }
            else if (this.TipoGrafico == enTipoBaseGrafico.FASES)
            {
                // For FASES, NIP and NIV without length match no case here and also end at the
                // speed line button.
                switch (this.TipoDato)
                {
                    case enTipoDato.VELOCIDAD: return this.btnGrafBarraVel;
                    case enTipoDato.PRESION: return this.btnGrafBarraPres;
                    case enTipoDato.NIV_LONGITUD: return this.btnGrafBarraNivLongitud;
                    case enTipoDato.NIP_LONGITUD: return this.btnGrafBarraNipLongitud;
                    case enTipoDato.HILO: return this.btnGrafBarraHilo;
                    case enTipoDato.TIEMPO: return this.btnGrafBarraTiempo;
                }
            }
            return this.btnGrafLineaVel;
        }

        /// <summary>
        /// Draws the two cases' charts and the comparison chart for TipoGrafico and TipoDato with
        /// the phase filter. Both cases share one scale. escalaManual is {minX, maxX, minY, maxY},
        /// or null for the automatic scale.
        /// </summary>
        private async Task Graficar(double[] escalaManual)
        {
            try
            {
                // The loader overlay is shown before any await. The finally block hides it even
                // when drawing throws, and the exception then reaches the calling handler's catch.
                this.panelLoader.Visible = true;
                this.panelLoader.BringToFront();
                // The progress bar moves through 20, 60 and 100: before the series are built,
                // after they are built, and after the axes are set.
                this.progressBar.Value = 20;

                this.EstablecerTituloDeGrafico();
                // The old series are removed before the background work, so the charts stay empty
                // while the new series are computed.
                this.grafico1ChartControl.Series.Clear();
                this.grafico2ChartControl.Series.Clear();
                this.graficoComparacionChartControl.Series.Clear();

                // Form state is copied to locals so the Task.Run body does not read form or
                // base-class properties from the worker thread.
                bool verFisicas = base.VerFasesFisicas;
                bool verAereas = base.VerFasesAereas;
                enTipoBaseGrafico tipoGrafico = this.TipoGrafico;
                enTipoDato tipoDato = this.TipoDato;
                Grafo grafo1 = this.Caso1.Grafo;
                Grafo grafo2 = this.Caso2.Grafo;

                // The three collections map by index: 0 to case 1's chart, 1 to case 2's chart and
                // 2 to the comparison chart.
                ChartSeriesCollection[] series = await Task.Run(() =>
                {
                    switch (tipoGrafico)
                    {
                        case enTipoBaseGrafico.TIEMPO:
                            // Both case charts share one value range and one time span, e.g.
                            // minimums 2 and -1 give -1 for both, and maximum times 8000 and 9500
                            // give 9500.
                            double minValor = Math.Min(SyncfusionHelper.CalcularMinValor(grafo1, tipoGrafico, tipoDato, true, true), SyncfusionHelper.CalcularMinValor(grafo2, tipoGrafico, tipoDato, true, true));
                            double maxValor = Math.Max(SyncfusionHelper.CalcularMaxValor(grafo1, tipoGrafico, tipoDato, true, true), SyncfusionHelper.CalcularMaxValor(grafo2, tipoGrafico, tipoDato, true, true));
                            double maxTiempo = Math.Max(SyncfusionHelper.CalcularMaxTiempo(grafo1), SyncfusionHelper.CalcularMaxTiempo(grafo2));
                            // VerFasesAereas is passed twice, for aerial and for peripheral
                            // strokes, as in the graph drawings.
                            return new[]
                            {
                                SyncfusionHelper.GraficarPorTiempo(grafo1, tipoDato, minValor, maxValor, maxTiempo, verFisicas, verAereas, verAereas),
                                SyncfusionHelper.GraficarPorTiempo(grafo2, tipoDato, minValor, maxValor, maxTiempo, verFisicas, verAereas, verAereas),
                                SyncfusionHelper.GraficarPorTiempo(grafo1, grafo2, tipoDato, verFisicas, verAereas, verAereas)
                            };
                        case enTipoBaseGrafico.FASES:
                            // The larger of the two phase counts, so both bar charts get the same
                            // number of slots, e.g. 7 and 9 phases give 9 for each.
                            long totalFases = Math.Max(SyncfusionHelper.CalcularMaxFases(grafo1, verFisicas, verAereas, tipoDato), SyncfusionHelper.CalcularMaxFases(grafo2, verFisicas, verAereas, tipoDato));
                            return new[]
                            {
                                SyncfusionHelper.GraficarPorFase(new ChartModel(), grafo1, tipoDato, verFisicas, verAereas, verAereas, totalFases),
                                SyncfusionHelper.GraficarPorFase(new ChartModel(), grafo2, tipoDato, verFisicas, verAereas, verAereas, totalFases),
                                SyncfusionHelper.GraficarPorFase(grafo1, grafo2, tipoDato, verFisicas, verAereas, verAereas)
                            };
                        default:
                            // Pie charts split one case by stroke type, so there is no comparison
                            // chart for them.
                            return new[]
                            {
                                SyncfusionHelper.GraficarTorta(grafo1, tipoDato),
                                SyncfusionHelper.GraficarTorta(grafo2, tipoDato),
                                new ChartSeriesCollection(new ChartModel())
                            };
                    }
                });
                this.progressBar.Value = 60;

                // The series are added on the UI thread after the await, in the order they were
                // built.
                foreach (ChartSeries serie in series[0]) { this.grafico1ChartControl.Series.Add(serie); }
                foreach (ChartSeries serie in series[1]) { this.grafico2ChartControl.Series.Add(serie); }
                foreach (ChartSeries serie in series[2]) { this.graficoComparacionChartControl.Series.Add(serie); }

                // Stored before ConfigurarEjes, which reads it. Chart buttons pass null, so each
                // new chart starts on the automatic scale.
                this._escalaManual = escalaManual;
                this.ConfigurarEjes();
                this.progressBar.Value = 100;
            }
            finally
            {
                this.panelLoader.Visible = false;
                this.panelLoader.SendToBack();
            }
        }

        private void EstablecerTituloDeGrafico()
        {
            // This key stays for a TipoGrafico with no branch, and also for a FASES pair with no
            // case, e.g. ACELERACION.
            string recurso = "GRAFICO_TITULO_DESCONOCIDO";
            if (this.TipoGrafico == enTipoBaseGrafico.TIEMPO)
            {
                switch (this.TipoDato)
                {
                    case enTipoDato.VELOCIDAD: recurso = "GRAFICO_TITULO_VELOCIDAD_TIEMPO"; break;
                    case enTipoDato.ACELERACION: recurso = "GRAFICO_TITULO_ACELERACION_TIEMPO"; break;
                    case enTipoDato.PRESION: recurso = "GRAFICO_TITULO_PRESION_TIEMPO"; break;
                    default: recurso = "GRAFICO_TITULO_TIEMPO_DESCONOCIDO"; break;
                }
            }
            else if (this.TipoGrafico == enTipoBaseGrafico.FASES)
            {
                switch (this.TipoDato)
                {
                    case enTipoDato.VELOCIDAD: recurso = "GRAFICO_TITULO_VELOCIDAD_PROM_FASE"; break;
                    case enTipoDato.PRESION: recurso = "GRAFICO_TITULO_PRESION_PROM_FASE"; break;
                    case enTipoDato.HILO: recurso = "GRAFICO_TITULO_LONGITUD_HILO_FASE"; break;
                    case enTipoDato.TIEMPO: recurso = "GRAFICO_TITULO_TIPO_TOTAL_FASE"; break;
                    case enTipoDato.NIV: recurso = "GRAFICO_TITULO_NIV_PROM_FASE"; break;
                    case enTipoDato.NIV_LONGITUD: recurso = "GRAFICO_TITULO_NIV_LONGITUD_PROM_FASE"; break;
                    case enTipoDato.NIP: recurso = "GRAFICO_TITULO_NIP_PROM_FASE"; break;
                    case enTipoDato.NIP_LONGITUD: recurso = "GRAFICO_TITULO_NIP_LONGITUD_PROM_FASE"; break;
                }
            }
            else if (this.TipoGrafico == enTipoBaseGrafico.PORCENTAJE)
            {
                switch (this.TipoDato)
                {
                    case enTipoDato.HILO: recurso = "GRAFICO_TITULO_PORC_LONG_HILO_TIPO_TRAZO"; break;
                    case enTipoDato.TIEMPO: recurso = "GRAFICO_TITULO_PORC_TIEMPO_TIPO_TRAZO"; break;
                    default: recurso = "GRAFICO_TITULO_PORC_DESCONOCIDO"; break;
                }
            }
            this.lblTituloGrafico1.Text = ResourceLocalize.ObtenerRecurso(recurso);
        }

        /// <summary>
        /// Works out both axes for the two cases (with the manual scale when one is set) and
        /// applies them to the three charts. Pie charts have no axes.
        /// </summary>
        private void ConfigurarEjes()
        {
            // For pie charts both axes are set to null and AplicarEjes is not called.
            // ScrollearZoom then returns at once and the pan arrows stay hidden.
            if (this.TipoGrafico == enTipoBaseGrafico.PORCENTAJE)
            {
                this._ejeX = null;
                this._ejeY = null;
                return;
            }

            double? zoomEjeXMin = null, zoomEjeXMax = null, zoomEjeYMin = null, zoomEjeYMax = null;
            // With a manual scale MinValor is not recomputed and keeps the value from the last
            // automatic pass. btnAplicaEscala_Click compares the Y box against that value.
            if (this._escalaManual != null)
            {
                // The X box is hidden for bar charts, so only the Y scale applies to them.
                if (this._verEscalaX)
                {
                    zoomEjeXMin = this._escalaManual[0];
                    zoomEjeXMax = this._escalaManual[1];
                }
                zoomEjeYMin = this._escalaManual[2];
                zoomEjeYMax = this._escalaManual[3];
            }
            else
            {
                // On the automatic path CalcularMaximosEjeY runs twice: here only for MinEje, and
                // again below for the full Y axis.
                this.MinValor = SyncfusionHelper.CalcularMaximosEjeY(this.TipoGrafico, this.TipoDato, this.Caso1, this.Caso2, base.VerFasesFisicas, base.VerFasesAereas).MinEje;
            }

            this._ejeX = SyncfusionHelper.CalcularMaximosEjeX(this.TipoGrafico, this.TipoDato, this.Caso1, this.Caso2, base.VerFasesFisicas, base.VerFasesAereas, zoomEjeXMin, zoomEjeXMax);
            this._ejeY = SyncfusionHelper.CalcularMaximosEjeY(this.TipoGrafico, this.TipoDato, this.Caso1, this.Caso2, base.VerFasesFisicas, base.VerFasesAereas, zoomEjeYMin, zoomEjeYMax);
            // ConfigurarEjes replaces _ejeX and _ejeY, so any panning done through ScrollearZoom
            // is dropped.
            this.AplicarEjes();
        }

        private void AplicarEjes()
        {
            // All three charts get the same ranges, so a manual scale or a pan moves case 1, case
            // 2 and the comparison together. RangeType Set fixes the range to the given minimum,
            // maximum and interval.
            foreach (ChartControl chart in new[] { this.grafico1ChartControl, this.grafico2ChartControl, this.graficoComparacionChartControl })
            {
                chart.PrimaryXAxis.ValueType = ChartValueType.Double;
                chart.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
                chart.PrimaryXAxis.Range = new MinMaxInfo(this._ejeX.MinEje, this._ejeX.MaxEje, this._ejeX.Intervalo);
                chart.PrimaryYAxis.ValueType = ChartValueType.Double;
                chart.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
                chart.PrimaryYAxis.Range = new MinMaxInfo(this._ejeY.MinEje, this._ejeY.MaxEje, this._ejeY.Intervalo);
                chart.Redraw(true);
            }
        }

        /// <summary>
        /// Draws the graph of one case (numero 1 or 2) in its panel, over the case's background
        /// image if it has one.
        /// </summary>
        private async Task DibujarGrafoAsync(int numero, Caso caso, Panel panel)
        {
            // Returns without drawing when the case or its graph is missing, leaving the panel's
            // current image.
            if (caso == null || caso.Grafo == null) { return; }

            // Coordinates are recalculated for the panel's current size at scale 1 and stored on
            // the case's Grafo before drawing, replacing the previous GrafoDibujado.
            caso.Grafo.GrafoDibujado = this._grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panel, caso, 1, true);
            // CancellationToken.None: a drawing started here runs to completion, as this form
            // cannot cancel it.
            GrafoDibujoConfigResponse response = await this._grafoHelper.DibujarGrafoAsync(CancellationToken.None, panel, caso, new GrafoDibujoConfigRequest()
            {
                ImagenInicial = caso.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = false,
                VerTrazoFisico = base.VerFasesFisicas,
                VerTrazoAereo = base.VerFasesAereas,
                VerTrazoPeriferico = base.VerFasesAereas
            });
            // A null response or image leaves the panel with no background image.
            this.MostrarImagenEnPanel(panel, response?.ImagenGrafo);
        }

        /// <summary>
        /// Draws both cases' graphs one over the other in the comparison panel.
        /// </summary>
        private async Task DibujarGrafoComparadoAsync()
        {
            // The clones keep the comparison panel's coordinates off Caso1 and Caso2, whose
            // GrafoDibujado stays sized for their own panels.
            Caso caso1 = this.Caso1.Clone() as Caso;
            Caso caso2 = this.Caso2.Clone() as Caso;
            caso1.Grafo.GrafoDibujado = this._grafoHelper.RecalcularPuntosCoordenadasSegunPanel(this.panReprodGrafoComparacion, caso1, 1, true);
            caso2.Grafo.GrafoDibujado = this._grafoHelper.RecalcularPuntosCoordenadasSegunPanel(this.panReprodGrafoComparacion, caso2, 1, true);
            // caso2 is drawn over caso1 in one image (MostrarSuperpuesto), with no background
            // image in the request.
            GrafoDibujoConfigResponse response = await this._grafoHelper.DibujarGrafoAsync(CancellationToken.None, this.panReprodGrafoComparacion, caso1, new GrafoDibujoConfigRequest()
            {
                LimpiarPanel = false,
                MostrarSuperpuesto = true,
                VerTrazoFisico = base.VerFasesFisicas,
                VerTrazoAereo = base.VerFasesAereas,
                VerTrazoPeriferico = base.VerFasesAereas
            }, caso2);
            this.MostrarImagenEnPanel(this.panReprodGrafoComparacion, response?.ImagenGrafo);
        }

        private void MostrarImagenEnPanel(Panel panel, Image imagen)
        {
            // The previous image is disposed only after the new one is set, so the panel is not
            // left holding a disposed image. An image passed in here is disposed on the next call
            // for the same panel.
            Image anterior = panel.BackgroundImage;
            panel.BackgroundImage = imagen;
            anterior?.Dispose();
        }

        /// <summary>
        /// Shows the phase filter buttons: physical-only, aerial-only, and "all" when either is
        /// shown.
        /// </summary>
        private void ConfigurarVisibilidadBotonesFase(bool verFisicas, bool verAereas)
        {
            this.btnVerFasesSoloFisicas.Visible = verFisicas;
            this.btnVerFasesSoloAereas.Visible = verAereas;
            // e.g. (true, false) shows physical-only and all, and hides aerial-only; (false,
            // false) hides all three.
            this.btnVerFasesTodas.Visible = verFisicas || verAereas;
        }

        /// <summary>
        /// Shows the manual scale group; the X box only when verEscalaX.
        /// </summary>
        private void ConfigurarVisibilidadEscaladoManual(bool verEscalaX, bool verEscalado)
        {
            // True only when both arguments are, e.g. (true, false) hides the whole group and also
            // turns the X scale off.
            this._verEscalaX = verEscalaX && verEscalado;
            this.gbEscaladoManual.Visible = verEscalado;
            this.txtXManualZoom.Visible = this._verEscalaX;
            this.lblEscalaX.Visible = this._verEscalaX;
        }

        /// <summary>
        /// The pan arrows are shown while a manual scale is applied; the horizontal ones only when
        /// the X scale applies.
        /// </summary>
        private void ConfigurarVisibilidadZoomScroll()
        {
            // Arrows need a manual scale and axes. After a pie chart _ejeX is null, so they stay
            // hidden even if _escalaManual is set.
            bool verScroll = this._escalaManual != null && this._ejeX != null;
            bool verScrollX = verScroll && this._verEscalaX;
            this.btnZoomMoveLeft.Visible = verScrollX;
            this.btnZoomMoveRight.Visible = verScrollX;
            this.btnZoomMoveLeft2.Visible = verScrollX;
            this.btnZoomMoveRight2.Visible = verScrollX;
            this.btnZoomMoveUp.Visible = verScroll;
            this.btnZoomMoveDown.Visible = verScroll;
            this.btnZoomMoveUp2.Visible = verScroll;
            this.btnZoomMoveDown2.Visible = verScroll;
        }

        private void MarcarBotonTipoGraficoSeleccionado(Button boton)
        {
            // The button whose Name matches gets an orange border and a white background, and the
            // other listed buttons get silver and transparent.
            foreach (Button botonControl in new[] { this.btnGrafLineaVel, this.btnGrafLineaAcel, this.btnGrafLineaPres, this.btnGrafBarraVel, this.btnGrafBarraNivLongitud, this.btnGrafBarraPres, this.btnGrafBarraNipLongitud, this.btnGrafBarraHilo, this.btnGrafBarraTiempo, this.btnTortaTrazos, this.btnTortaTiempoTrazos })
            {
                botonControl.FlatAppearance.BorderColor = (botonControl.Name == boton.Name) ? Color.Orange : Color.Silver;
                botonControl.BackColor = (botonControl.Name == boton.Name) ? Color.White : Color.Transparent;
            }
        }

        private void AplicarEscaladoManual(double minX, double maxX, double minY, double maxY)
        {
            // The order {minX, maxX, minY, maxY} must match the indexes 0 to 3 that ConfigurarEjes
            // reads.
            this._escalaManual = new double[] { minX, maxX, minY, maxY };
            this.ConfigurarEjes();
            this.ConfigurarVisibilidadZoomScroll();
        }

        private void ResetEscaladoManual()
        {
            // Setting 99999 raises ValueChanged, whose clamp brings each box down to its Maximum
            // when 99999 is above it.
            this.txtXManualZoom.Value = 99999;
            this.txtYManualZoom.Value = 99999;
            this._escalaManual = null;
            this.ConfigurarEjes();
            this.ConfigurarVisibilidadZoomScroll();
        }

        /// <summary>
        /// Moves the visible window of the three charts by whole axis intervals: positive X to the
        /// right, positive Y up.
        /// </summary>
        private void ScrollearZoom(int desplazamientoX, int desplazamientoY)
        {
            if (this._ejeX == null || this._ejeY == null) { return; }

            // The axes move by whole intervals, e.g. an X axis 0..10 with Intervalo 2 and a shift
            // of 5 becomes 10..20, and a Y axis 1..3 with Intervalo 0.5 and a shift of -1 becomes
            // 0.5..2.5.
            this._ejeX.MinEje += desplazamientoX * this._ejeX.Intervalo;
            this._ejeX.MaxEje += desplazamientoX * this._ejeX.Intervalo;
            this._ejeY.MinEje += desplazamientoY * this._ejeY.Intervalo;
            this._ejeY.MaxEje += desplazamientoY * this._ejeY.Intervalo;
            // Only the stored axes change; the next ConfigurarEjes recomputes them and undoes the
            // pan.
            this.AplicarEjes();
        }

        private void ExportarImagenGrafico(ChartControl chart)
        {
            // The bitmap has the chart's current size, and DrawToBitmap renders the chart as it is
            // shown, including any manual scale or pan.
            using (Bitmap imagen = new Bitmap(chart.Width, chart.Height))
            {
                chart.DrawToBitmap(imagen, new Rectangle(0, 0, imagen.Width, imagen.Height));
                this.GuardarImagen(imagen);
            }
        }

        private void ExportarImagenPantalla()
        {
            using (Image imagen = ScreenHelper.CaptureWindow(this.Handle))
            {
                this.GuardarImagen(imagen);
            }
        }

        /// <summary>
        /// Asks for a PNG file name and writes the image there; cancelling writes nothing.
        /// </summary>
        private void GuardarImagen(Image imagen)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = ".png";
            dialog.Filter = "PNG | *" + dialog.DefaultExt;
            // The default name is the current date and time, a dash, a localized base name and the
            // .png extension.
            dialog.FileName = DateTime.Now.ToString("yyyy-MM-dd--hh-mm-ss") + "-" + ResourceLocalize.ObtenerRecurso("nombreArchivoExportarComparacionGraficosImagen") + dialog.DefaultExt;
            if (dialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.FileName))
            {
                // The bitmap or capture is disposed by the caller's using block after this
                // returns.
                imagen.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Writes the comparative PDF report of the two cases (Core InformePDF) where the user
        /// chooses.
        /// </summary>
        private async Task ExportarInformePdf()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = ".pdf";
            dialog.Filter = "PDF | *" + dialog.DefaultExt;
            // The suggested file name is built from case 1's name and description only.
            dialog.FileName = Global.GenerarNombreArchivo(this.Caso1.Nombre, this.Caso1.DescripcionCaso);
            // Cancelling returns before the loader is shown, so the finally below never runs for a
            // cancelled dialog.
            if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.FileName))
            {
                return;
            }

            try
            {
                this.panelLoader.Visible = true;
                this.panelLoader.BringToFront();
                this.progressBar.Value = 30;

                // Header fields (case name, tablet brand and model, report text) come from case 1.
                // A width-to-height ratio of 1.6 gives an image height of 375.
                GenerarInformeDto model = new GenerarInformeDto
                {
                    ArchivoResultado = dialog.FileName,
                    NombreCaso = this.Caso1.Nombre,
                    FechaInforme = Formato.fechaParaMostrar(DateTime.Now),
                    MarcaTablet = this.Caso1.DatosTableta.Marca.ToString(),
                    ModeloTablet = this.Caso1.ModeloTablet,
                    TextoInforme = this.Caso1.TextoInforme,
                    // The graphs keep the tablet's width-to-height ratio.
                    ImagenAncho = 600,
                    ImagenAlto = (int)(600 / this.Caso1.DatosTableta.RelacionAnchoSobreAlto),
                    Caso1 = this.Caso1,
                    Caso2 = this.Caso2
                };
                // The report covers both cases. Progress reaches 100 only if generation finishes
                // without an exception; otherwise the exception reaches tsExportarInforme_Click.
                await new InformePDF().GenerarInformeComparativa(model, CancellationToken.None);
                this.progressBar.Value = 100;
            }
            finally
            {
                this.panelLoader.Visible = false;
                this.panelLoader.SendToBack();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's non-control components. Child controls are disposed
            // through base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
