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

    public partial class AnalisisGraficoComparacionForm : BaseForm
    {
        private async void btnGrafBarraNip_Click(object sender, EventArgs e)
        {

            // The handler is async void, so this try/catch is the only place that catches
            // exceptions thrown after the await. Without it they would reach the UI thread
            // unhandled.
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Barras;
                this.TipoDato = enTipoDato.NodosPorIntervaloPresion;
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

                this.ConfigurarVisibilidadBotonesFase(true, true);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

        private async void btnGrafBarraNipLongitud_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Barras;
                this.TipoDato = enTipoDato.NodosPorLongitudPresion;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                // This data type always leaves physical phases on. The aerial-phase flag keeps
                // whatever it was.
                if (!base.VerFasesFisicas)
                {
                    base.VerFasesFisicas = true;
                }
                this.ConfigurarVisibilidadBotonesFase(true, false);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { MostrarMensaje(ex); }

        }

        private async void GrafBarraPresButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Barras;
                this.TipoDato = enTipoDato.PresionPorNodo;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                if (!this.VerFasesFisicas)
                {
                    this.VerFasesFisicas = true;
                }
                this.ConfigurarVisibilidadBotonesFase(true, false);
                this.ConfigurarVisibilidadEscaladoManual(false, true);
                this.ConfigurarVisibilidadZoomScroll();
                this.tsVerGrafo.Visible = true;

                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private async void GrafBarraHiloButton_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Barras;
                this.TipoDato = enTipoDato.TramoPorNodo;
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

        private async void GrafBarraTiempoButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Barras;
                this.TipoDato = enTipoDato.PresionEntreTiempos;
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

        private async void TortaTrazosButton_Click(object sender, EventArgs e)
        {

            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Torta;
                this.TipoDato = enTipoDato.TramoPorNodo;
                this.txtXManualZoom.Value = 99999;
                this.txtYManualZoom.Value = 99999;
                this.MarcarBotonTipoGraficoSeleccionado((Button)sender);
                await this.Graficar(null);

                // Pie charts are shown without the phase buttons, the manual scaling or the graph
                // button.
                this.ConfigurarVisibilidadBotonesFase(false, false);
                this.ConfigurarVisibilidadEscaladoManual(false, false);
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

        private async void TortaTiemposTrazosButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.TipoGrafico = enTipoBaseGrafico.Torta;
                this.TipoDato = enTipoDato.PresionEntreTiempos;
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
                await this.DibujarGrafoComparadoAsync();

                this.btnVerFasesSoloAereas.Refresh();
                this.btnVerFasesTodas.Refresh();
                this.Refresh();
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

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
                    frmReprodSimult frmReprodSimult = new frmReprodSimult(this.Caso1, this.Caso2);
                    frmReprodSimult.Show();
                }
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void VerInfoToolStripButton_Click(object sender, EventArgs e)
        {

            try
            {
                // Only non-null cases are passed, so the info window may receive one case or an
                // empty list.
                List<Caso> listCaso = new List<Caso>();
                if (this.Caso1 != null) { listCaso.Add(this.Caso1); }
                if (this.Caso2 != null) { listCaso.Add(this.Caso2); }
                frmAnalisisInfoAdicional f = new frmAnalisisInfoAdicional(listCaso);
                f.Show();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void tsVerGrafo1_Click(object sender, EventArgs e)
        {
            try
            {
                // The window is looked up by the Name assigned below. Without that assignment,
                // each click would open another copy.
                DetalleGrafoForm frmGrafo = Application.OpenForms[DetalleGrafo1AsociadoFormName] as DetalleGrafoForm;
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
                this.ExportarImagenGrafico(this.graficoComparacionChartControl);
            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }
        }

        private void tsExportarTodo_Click(object sender, EventArgs e)
        {
            try
            {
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
                this.ResetEscaladoManual();

            }
            catch (Exception ex)
            { this.MostrarMensaje(ex); }

        }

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
