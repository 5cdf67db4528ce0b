/*
 * Replays two cases at once on two panels, keeping each point at its recorded delay from the first
 * point of its case. Reproducir cancels any replay in progress, creates a fresh token and runs
 * ReproducirCaso for both cases with Task.WhenAll. Each run fits its case to its panel, then draws
 * the points one step at a time, waiting on a stopwatch between steps. The stop button and closing
 * the form cancel the shared token, which each loop checks before every point.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Desktop.UserControls;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Replays the two compared cases side by side at the same time, each point at its own
    /// recorded time from the start of its case.
    /// </summary>
    public class frmReprodSimult : BaseForm
    {
        private GrafoHelper _grafoHelper = new GrafoHelper();
        private Caso _caso1;
        private Caso _caso2;
        /// <summary>
        /// One source serves both replays, so a single cancel stops both; it is replaced on every
        /// start.
        /// </summary>
        private CancellationTokenSource _cancelTokenReproduccion;

        private readonly FlowLayoutPanel panBotones = new FlowLayoutPanel { Name = "panBotones", Dock = DockStyle.Top, Height = 36 };
        private readonly TableLayoutPanel panGrafos = new TableLayoutPanel { Name = "panGrafos", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
        private readonly Button btnRE_RepInstant = new Button { Name = "btnRE_RepInstant", AutoSize = true };
        private readonly Button btnStop = new Button { Name = "btnStop", AutoSize = true };
        private readonly PanelUnScrollable panReprod1 = new PanelUnScrollable { Name = "panReprod1", Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly PanelUnScrollable panReprod2 = new PanelUnScrollable { Name = "panReprod2", Dock = DockStyle.Fill, BackColor = Color.White };

        public frmReprodSimult(Caso caso1, Caso caso2)
        {
            _caso1 = caso1;
            _caso2 = caso2;
            Name = "frmReprodSimult";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1000, 420);
            Icon = Properties.Resources.icono_dallalor;

            btnRE_RepInstant.Text = ResourceLocalize.ObtenerRecurso(btnRE_RepInstant.Name);
            btnStop.Text = ResourceLocalize.ObtenerRecurso(btnStop.Name);
            panBotones.Controls.Add(btnRE_RepInstant);
            panBotones.Controls.Add(btnStop);
            panGrafos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panGrafos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panGrafos.Controls.Add(panReprod1, 0, 0);
            panGrafos.Controls.Add(panReprod2, 1, 0);
            Controls.Add(panGrafos);
            Controls.Add(panBotones);

            btnRE_RepInstant.Click += btnRE_RepInstant_Click;
            btnStop.Click += btnStop_Click;
            // Closing the form cancels the running replay so its loops stop stepping.
            FormClosing += (s, e) => _cancelTokenReproduccion?.Cancel();
        }

        private async void btnRE_RepInstant_Click(object sender, EventArgs e)
        {
            try
            {
                await Reproducir();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _cancelTokenReproduccion?.Cancel();
        }

        /// <summary>
        /// Starts both replays together and returns when both have ended or were stopped. A new
        /// start stops the one running.
        /// </summary>
        private async Task Reproducir()
        {
            // The old replay is cancelled before the new token is made, so its loops end at their
            // next check instead of drawing alongside the new replay.
            _cancelTokenReproduccion?.Cancel();
            _cancelTokenReproduccion = new CancellationTokenSource();
            var token = _cancelTokenReproduccion.Token;

            // Both tasks interleave on the UI thread at their awaits. An exception in either one
            // reaches the button's catch once both have finished.
            await Task.WhenAll(ReproducirCaso(_caso1, panReprod1, token), ReproducirCaso(_caso2, panReprod2, token));
        }

        private async Task ReproducirCaso(Caso caso, Panel panel, CancellationToken token)
        {
            // Refits the points to the panel's current size and stores them on the Caso; Refresh
            // then repaints the panel right away, before the first step.
            caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panel, caso, 1, true);
            panel.Refresh();

            var puntos = caso.Grafo.Puntos;
            var reloj = Stopwatch.StartNew();
            // Starts at 1 because point 0 is the time reference. A cancel is seen before each
            // following point.
            for (int i = 1; i < caso.Grafo.GrafoDibujado.Puntos.Count && !token.IsCancellationRequested; i++)
            {
                // Waits until this point's time, counted from the case's first point.
                var espera = (puntos[i].Tiempo - puntos[0].Tiempo) - reloj.ElapsedMilliseconds;
                if (espera > 0)
                {
                    // The delay takes no token, so a stop made during it is seen only after the
                    // delay and the following step.
                    await Task.Delay((int)espera);
                }
                await _grafoHelper.EjecutarPasoReproduccionGrafoAsync(token, panel, caso, i, new GrafoDibujoConfigRequest
                {
                    LimpiarPanel = false,
                    EstaReproduciendoGrafo = true,
                    EstaReproduciendoHaciaAdelante = true
                });
            }
        }
    }
}
