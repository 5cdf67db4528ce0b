/*
 * Shows one case's graph in its own window, fitted to the panel and redrawn each time a resize
 * ends. On Load it sets the title from the case description, makes the form named by formPadreName
 * its owner, and draws. Errors during Load or a redraw are shown as messages rather than escaping
 * the async handlers.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Desktop.UserControls;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Graph of one case, opened from the comparison charts (Ver Grafo). It takes the name the
    /// opening window looks it up by, and that window as its owner.
    /// </summary>
    public class DetalleGrafoForm : BaseForm
    {
        private GrafoHelper _grafoHelper = new GrafoHelper();
        private Caso _caso;
        private string _formPadreName;
        private readonly PanelUnScrollable panGrafo = new PanelUnScrollable { Name = "panGrafo", Dock = DockStyle.Fill, BackColor = Color.White, BackgroundImageLayout = ImageLayout.None };

        public DetalleGrafoForm(Caso caso, string formName, string formPadreName)
        {
            _caso = caso;
            // Only the name is kept; the owner form is looked up by it on Load.
            _formPadreName = formPadreName;
            Name = formName;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(720, 440);
            Icon = Properties.Resources.icono_dallalor;
            Controls.Add(panGrafo);
            Load += DetalleGrafoForm_Load;
            ResizeEnd += DetalleGrafoForm_ResizeEnd;
        }

        private async void DetalleGrafoForm_Load(object sender, EventArgs e)
        {
            try
            {
                Text = ResourceLocalize.ObtenerRecurso("DetalleGrafoForm") + " - " + _caso.DescripcionCaso;
                // Application.OpenForms returns null for a name with no open form. In that case
                // the window simply has no owner and nothing fails.
                Owner = Application.OpenForms[_formPadreName];
                await DibujarGrafoAsync();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Redraws because the fit to the panel depends on the panel's size at draw time.
        /// </summary>
        private async void DetalleGrafoForm_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                await DibujarGrafoAsync();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Fits the case's graph to the panel and draws it over the case's background image.
        /// </summary>
        private async Task DibujarGrafoAsync()
        {
            // Stores the refitted points on the shared Caso before drawing, so the starting image
            // below comes from this fit.
            _caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panGrafo, _caso, 1, true);
            // Only the starting image and LimpiarPanel are set; the trace filters keep the
            // request's default values.
            var response = await _grafoHelper.DibujarGrafoAsync(CancellationToken.None, panGrafo, _caso, new GrafoDibujoConfigRequest
            {
                ImagenInicial = _caso.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = false
            });
            // A null response clears the panel's background.
            panGrafo.BackgroundImage = response?.ImagenGrafo;
        }
    }
}
