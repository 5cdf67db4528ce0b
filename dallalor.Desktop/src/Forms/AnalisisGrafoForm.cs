/*
 * Shows the graphs of two cases side by side and lets the user filter the traces and measure drags
 * with a ruler. The filter buttons set _verFisicos and _verAereos, then redraw both panels through
 * DibujarGrafosAsync. That method fits each case to its panel, draws it and stores the result as
 * the panel's background image. The ruler works in steps: btnAN_Regla arms it, MouseDown records
 * the start, and MouseUp turns the drag into mm with LongitudMm and paints the line and its length
 * onto that background image. Both panels share one start point and one _midiendo flag.
 */
using dallalor.Core.Enums;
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
    /// The graphs of the two compared cases side by side, with the phase filters and the ruler
    /// (a drag on either graph gives its length in mm).
    /// </summary>
    public class AnalisisGrafoForm : BaseForm
    {
        /// <summary>
        /// One helper serves both panels: it fits and draws the graphs and gives the
        /// panel-to-tablet scales that LongitudMm reuses.
        /// </summary>
        private GrafoHelper _grafoHelper = new GrafoHelper();
        private Caso _caso1;
        private Caso _caso2;
        /// <summary>
        /// Trace filters sent with every redraw. The aerial flag also drives the peripheral traces,
        /// so Solo Fisico hides both aerial and peripheral traces and Solo Aereo shows both.
        /// </summary>
        private bool _verFisicos = true;
        private bool _verAereos = true;
        /// <summary>
        /// Active tool. REGLA lets mouse drags measure; NINGUNA makes both mouse handlers return at
        /// once.
        /// </summary>
        private GrafoUtilidades _utilGrafo = GrafoUtilidades.NINGUNA;
        /// <summary>
        /// Start point of the open drag and whether a drag is open. Both panels share these fields,
        /// as the mouse makes one drag at a time.
        /// </summary>
        private Point _inicioRegla;
        private bool _midiendo;

        private readonly FlowLayoutPanel panHerramientas = new FlowLayoutPanel { Name = "panHerramientas", Dock = DockStyle.Top, Height = 36 };
        private readonly TableLayoutPanel panGrafos = new TableLayoutPanel { Name = "panGrafos", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
        private readonly Button btnAN_SoloFisico = new Button { Name = "btnAN_SoloFisico", AutoSize = true };
        private readonly Button btnAN_SoloAereo = new Button { Name = "btnAN_SoloAereo", AutoSize = true };
        private readonly Button btnVerFasesTodas = new Button { Name = "btnVerFasesTodas", AutoSize = true };
        private readonly Button btnAN_Regla = new Button { Name = "btnAN_Regla", AutoSize = true };
        private readonly Button btnAN_Limpiar = new Button { Name = "btnAN_Limpiar", AutoSize = true };
        private readonly Label lblCaso1 = new Label { Name = "lblCaso1", Dock = DockStyle.Fill, Height = 20 };
        private readonly Label lblCaso2 = new Label { Name = "lblCaso2", Dock = DockStyle.Fill, Height = 20 };
        private readonly PanelUnScrollable panGrafo1 = new PanelUnScrollable { Name = "panGrafo1", Dock = DockStyle.Fill, BackColor = Color.White, BackgroundImageLayout = ImageLayout.None };
        private readonly PanelUnScrollable panGrafo2 = new PanelUnScrollable { Name = "panGrafo2", Dock = DockStyle.Fill, BackColor = Color.White, BackgroundImageLayout = ImageLayout.None };

        /// <summary>
        /// Only stores the cases and builds the layout; nothing is drawn until Load.
        /// </summary>
        public AnalisisGrafoForm(Caso caso1, Caso caso2, string formName)
        {
            _caso1 = caso1;
            _caso2 = caso2;
            Name = formName;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1100, 480);
            Icon = Properties.Resources.icono_dallalor;

            // Each button's caption is the localized resource keyed by its control Name, so
            // renaming a button also changes the resource it needs.
            foreach (var boton in new[] { btnAN_SoloFisico, btnAN_SoloAereo, btnVerFasesTodas, btnAN_Regla, btnAN_Limpiar })
            {
                boton.Text = ResourceLocalize.ObtenerRecurso(boton.Name);
                panHerramientas.Controls.Add(boton);
            }
            panGrafos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panGrafos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // Row 0 is a fixed 20 px strip for the case labels. Row 1 gives the graphs all the
            // remaining height, split 50/50 between the two cases.
            panGrafos.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            panGrafos.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            panGrafos.Controls.Add(lblCaso1, 0, 0);
            panGrafos.Controls.Add(lblCaso2, 1, 0);
            panGrafos.Controls.Add(panGrafo1, 0, 1);
            panGrafos.Controls.Add(panGrafo2, 1, 1);
            // The Fill panel is added before the Top bar because WinForms docks the last added
            // control first, so the bar keeps its 36 px and the graphs take the rest.
            Controls.Add(panGrafos);
            Controls.Add(panHerramientas);

            btnAN_SoloFisico.Click += btnAN_SoloFisico_Click;
            btnAN_SoloAereo.Click += btnAN_SoloAereo_Click;
            btnVerFasesTodas.Click += btnVerFasesTodas_Click;
            btnAN_Regla.Click += btnAN_Regla_Click;
            btnAN_Limpiar.Click += btnAN_Limpiar_Click;
            foreach (var panel in new[] { panGrafo1, panGrafo2 })
            {
                panel.MouseDown += PanelGrafo_MouseDown;
                panel.MouseUp += PanelGrafo_MouseUp;
            }
            Load += AnalisisGrafoForm_Load;
            // Redraws after a resize ends, because each graph is fitted to its panel's size at
            // draw time.
            ResizeEnd += async (s, e) => await DibujarGrafosAsync();
        }

        private async void AnalisisGrafoForm_Load(object sender, EventArgs e)
        {
            try
            {
                Text = ResourceLocalize.ObtenerRecurso("AnalisisGrafoForm");
                lblCaso1.Text = ResourceLocalize.ObtenerRecurso("CASO") + " 1: " + _caso1.DescripcionCaso;
                lblCaso2.Text = ResourceLocalize.ObtenerRecurso("CASO") + " 2: " + _caso2.DescripcionCaso;
                await DibujarGrafosAsync();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// The filter buttons change only what is drawn; the ruler tool stays as it was.
        /// </summary>
        private async void btnAN_SoloFisico_Click(object sender, EventArgs e)
        {
            _verFisicos = true;
            _verAereos = false;
            await DibujarGrafosAsync();
        }

        private async void btnAN_SoloAereo_Click(object sender, EventArgs e)
        {
            _verFisicos = false;
            _verAereos = true;
            await DibujarGrafosAsync();
        }

        private async void btnVerFasesTodas_Click(object sender, EventArgs e)
        {
            _verFisicos = true;
            _verAereos = true;
            await DibujarGrafosAsync();
        }

        /// <summary>
        /// Arms the ruler without drawing anything. Clearing _midiendo drops a drag begun earlier,
        /// so the next MouseDown starts a new one.
        /// </summary>
        private void btnAN_Regla_Click(object sender, EventArgs e)
        {
            _utilGrafo = GrafoUtilidades.REGLA;
            _midiendo = false;
        }

        /// <summary>
        /// Drops the tool and the measures drawn, redrawing both graphs.
        /// </summary>
        private async void btnAN_Limpiar_Click(object sender, EventArgs e)
        {
            _utilGrafo = GrafoUtilidades.NINGUNA;
            await DibujarGrafosAsync();
        }

        private void PanelGrafo_MouseDown(object sender, MouseEventArgs e)
        {
            if (_utilGrafo != GrafoUtilidades.REGLA) { return; }
            // The start is in the panel's own coordinates, the same ones the background image
            // uses, because ImageLayout.None places the image at the top-left corner.
            _inicioRegla = e.Location;
            _midiendo = true;
        }

        /// <summary>
        /// Ends a ruler drag: the line and its length in mm are drawn on that graph.
        /// </summary>
        private void PanelGrafo_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (_utilGrafo != GrafoUtilidades.REGLA || !_midiendo) { return; }
                // Cleared first so each drag yields one measure; the tool stays REGLA for the next
                // one.
                _midiendo = false;

                var panel = (Panel)sender;
                // The panel that raised the event picks the case whose scales and tablet data
                // convert the length.
                var caso = panel == panGrafo1 ? _caso1 : _caso2;
                var longitudPixeles = (float)Math.Sqrt(Math.Pow(e.X - _inicioRegla.X, 2) + Math.Pow(e.Y - _inicioRegla.Y, 2));
                // A click without movement, such as down and up both at (40,60), gives 0 px and
                // draws nothing. A panel whose drawing produced no image is skipped too.
                if (longitudPixeles <= 0 || panel.BackgroundImage == null) { return; }

                var longitudMm = LongitudMm(panel, caso, _inicioRegla, e.Location);

                // Painting onto the background image rather than the screen keeps the measure
                // through later repaints; Invalidate makes the panel show it now.
                using (var g = Graphics.FromImage(panel.BackgroundImage))
                using (var pen = new Pen(Color.Magenta, 1))
                using (var font = new Font("Arial", 10, FontStyle.Bold))
                {
                    g.DrawLine(pen, _inicioRegla, e.Location);
                    // The label is placed at the end point with two decimals, so a length of 12.5
                    // shows as "12.50 mm", with the separator of the current culture.
                    g.DrawString(longitudMm.ToString("N2") + " mm", font, Brushes.Magenta, e.X, e.Y);
                }
                panel.Invalidate();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Length in mm of a drag on a graph: its dx and dy go to tablet units by the scales the
        /// graph is drawn at, inside GrafoHelper's margin (2 % of each side, at least 15 px).
        /// </summary>
        private float LongitudMm(Panel panel, Caso caso, Point desde, Point hasta)
        {
            // The size passed is the panel minus the margin. A 1000 × 430 panel loses max(15, 20)
            // = 20 across and max(15, 8) = 15 down, leaving 980 × 415.
            var (escalaX, escalaY) = _grafoHelper.CalcularRelacionEscalaPanelTableta(new Size(panel.Width - Math.Max(15, (int)(panel.Width * 0.02f)), panel.Height - Math.Max(15, (int)(panel.Height * 0.02f))), caso);
            // Each axis is divided by its own scale before taking the hypotenuse, so unequal X and
            // Y scales still give a true length. With dx 30, dy 40 and both scales 2, the result
            // is √(15² + 20²) = 25 tablet units.
            var longitudTableta = (float)Math.Sqrt(Math.Pow((hasta.X - desde.X) / escalaX, 2) + Math.Pow((hasta.Y - desde.Y) / escalaY, 2));
            // Uses each case's own tablet data, so equal drags on the two panels can give
            // different mm.
            return ConversorMedidas.ConvertirValorLongitud(longitudTableta, PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.MM, caso.DatosTableta);
        }

        private async Task DibujarGrafosAsync()
        {
            // Runs in sequence: case 2 is fitted and drawn only after case 1 finishes.
            await DibujarGrafoAsync(_caso1, panGrafo1);
            await DibujarGrafoAsync(_caso2, panGrafo2);
        }

        private async Task DibujarGrafoAsync(Caso caso, Panel panel)
        {
            // Refits the points to the panel's current size and stores the result on the Caso; the
            // draw request below takes its starting image from that result.
            caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panel, caso, 1, true);
            // CancellationToken.None means this form cannot cancel a redraw once it starts.
            var response = await _grafoHelper.DibujarGrafoAsync(CancellationToken.None, panel, caso, new GrafoDibujoConfigRequest
            {
                ImagenInicial = caso.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = false,
                VerTrazoFisico = _verFisicos,
                VerTrazoAereo = _verAereos,
                VerTrazoPeriferico = _verAereos
            });
            // A null response leaves the panel without a background, which also turns the ruler
            // off on that panel, since MouseUp returns on a null image.
            panel.BackgroundImage = response?.ImagenGrafo;
        }
    }
}
