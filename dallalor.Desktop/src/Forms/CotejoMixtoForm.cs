/*
 * Compares two graphs side by side. The left panel paints the case's graph, rendered in the
 * background by GrafoHelper. The right panel shows an image file the user opens, scaled to the
 * panel's size. Each panel has its own active tool (_utilGrafo, _utilGrafoImagen), its own point
 * fields and its own backing bitmap; mouse down, move and up together draw a free ruler, a
 * horizontal ruler or a two-drag angle compass, then capture the panel's screen pixels into that
 * bitmap so repaints keep the marks. Every graph redraw cancels the current
 * CancellationTokenSource, creates a new one and calls DibujarGrafoAsync, and a right-click menu
 * built at the end of Load marks either panel with a colored border.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using dallalor.Desktop.Properties;

namespace dallalor.Desktop.Forms
{
    public partial class CotejoMixtoForm : BaseForm
    {
        #region Variables

        /// <summary>
        /// Recalculates the graph's drawn coordinates for the panel size and zoom, and renders the
        /// graph; load, resize, zoom and every redraw go through it.
        /// </summary>
        private GrafoHelper _grafoHelper = new GrafoHelper();
        /// <summary>
        /// Case shown in the left panel; its Grafo, DatosTableta and EsSospechosa are read and
        /// written throughout, and ruler lengths in both panels are converted with its
        /// DatosTableta.
        /// </summary>
        private Caso _caso1;
        /// <summary>
        /// Token source of the latest graph draw; each redraw cancels the current source before
        /// replacing it, so an earlier background draw sees cancellation requested.
        /// </summary>
        private CancellationTokenSource _cancelTokenGrafo;

        /// <summary>
        /// Zoom factor of the left panel, kept between 1 and 3 in steps of 0.5 by DoZoom; ruler
        /// lengths in both panels are divided by it.
        /// </summary>
        private float zoom = 1;

        /// <summary>
        /// Backing bitmap of the left panel, painted unscaled at 0,0: first the rendered graph from
        /// DibujarGrafoAsync, then screen captures that include measurement lines.
        /// </summary>
        private Bitmap _casoGrafo;
        /// <summary>
        /// Opened image resized to panGrafoImagen's size; LimpiarGrafoImagen restores _grafoImagen
        /// to this bitmap, which discards drawn marks.
        /// </summary>
        private Bitmap _grafoImagenOriginal;
        /// <summary>
        /// Bitmap painted in the right panel; it starts as the same object as _grafoImagenOriginal
        /// and is replaced by a screen capture on each mouse down and up while a tool is active.
        /// </summary>
        private Bitmap _grafoImagen;
        /// <summary>
        /// Path of the last opened image; ResizeEnd reads the file again from here to rescale it to
        /// the new panel size.
        /// </summary>
        private string _grafoImagenFilePath;

        /// <summary>
        /// Puntos de mediciones, usados en PanelReprod
        /// </summary>
        private long pt1X, pt1Y, pt2X, pt2Y, pt3X, pt3Y;
        /// <summary>
        /// Puntos de mediciones, usados en grafoImagen
        /// </summary>
        private long pt11X, pt11Y, pt22X, pt22Y, pt33X, pt33Y;

        #region Timers
        /// <summary>
        /// Scroll debounce: each Scroll event restarts this 100 ms timer, and the graph is redrawn
        /// only when it elapses. System.Timers.Timer raises Elapsed on a thread-pool thread, not
        /// the UI thread.
        /// </summary>
        private System.Timers.Timer _panelScrollTimer = new System.Timers.Timer { Enabled = false, Interval = 100 };
        /// <summary>
        /// When it elapses it stops itself and redraws the graph with a new token; it starts
        /// disabled.
        /// </summary>
        private System.Timers.Timer _refreshTimer = new System.Timers.Timer { Enabled = false, Interval = 100 };
        #endregion

        /// <summary>
        /// Mouse handlers of both panels return early while this is true; PanelScrollTimer_Elapsed
        /// re-arms its timer when it reads true.
        /// </summary>
        private bool _isScrolling;

        #region Funciones del panel geográfico

        /// <summary>
        /// View filters passed to every draw; both true shows all strokes. The "Solo" buttons set
        /// one true and the other false, and LimpiarGrafo sets both back to true.
        /// </summary>
        private bool _verSoloFisicos = true;
        private bool _verSoloAereos = true;

        /// <summary>
        /// True between mouse down and mouse up on the left panel; MouseMove draws the preview line
        /// only while it is set.
        /// </summary>
        private bool _clickEnPanelGrafo;
        /// <summary>
        /// Same press flag as _clickEnPanelGrafo, for the image panel.
        /// </summary>
        private bool _clickEnPanelGrafoImagen;

        /// <summary>
        /// Context menu shared by both panels; it is created in CargarPanelContextMenuStrip at the
        /// end of Load, and both MouseClick handlers use it.
        /// </summary>
        private ContextMenuStrip _cmsPanel;
        /// <summary>
        /// Last right-clicked panel; ActualizarMarcaGrafo compares its Name with each panel's Name
        /// to decide which mark to change.
        /// </summary>
        private Panel _panelClickeado;
        /// <summary>
        /// Mark of the opened image: null shows no border, true a red border, false a green one.
        /// </summary>
        private Boolean? _grafoImagenEsSospechosa;

        #endregion

        /// <summary>
        /// Active tool on the left panel: NINGUNA, REGLA, REGLA_HORIZONTAL or COMPAS; the mouse
        /// handlers switch on it.
        /// </summary>
        private GrafoUtilidades _utilGrafo;

        /// <summary>
        /// Active tool on the image panel, with the same values and meaning as _utilGrafo.
        /// </summary>
        private GrafoUtilidades _utilGrafoImagen;
        #endregion Variables


        #region Constructor

        /// <summary>
        /// Constructor necesario porque se debe cargar el nombre del formulario con el que se oculta en el docPanel
        /// </summary>
        public CotejoMixtoForm(Caso caso1, string formName)
        {
            // Must run first, since every subscription below refers to controls it creates.
            InitializeComponent();

            // Load splits this Name on '-' and uses the first part as the resource key for the
            // window title.
            Name = formName;
            _caso1 = caso1;

            // The Resize handler is empty; layout and redraw happen in ResizeEnd, once per
            // finished resize.
            Resize += CotejoMixtoForm_Resize;
            ResizeEnd += CotejoMixtoForm_ResizeEnd;

            // Both panels receive the same kinds of mouse handlers; only panelReprod also handles
            // Scroll.
            panGrafoImagen.Paint += PanelGrafoImagen_Paint;
            panGrafoImagen.MouseClick += PanelGrafoImagen_MouseClick;
            panGrafoImagen.MouseDown += PanelGrafoImagen_MouseDown;
            panGrafoImagen.MouseUp += PanelGrafoImagen_MouseUp;
            panGrafoImagen.MouseMove += PanelGrafoImagen_MouseMove;

            panelReprod.Paint += PanelReprod_Paint;
            panelReprod.Scroll += PanelReprod_Scroll;
            panelReprod.MouseClick += PanelReprod_MouseClick;
            panelReprod.MouseDown += PanelReprod_MouseDown;
            panelReprod.MouseUp += PanelReprod_MouseUp;
            panelReprod.MouseMove += PanelReprod_MouseMove;

            // Both timers start disabled; these handlers run only after something enables them.
            _refreshTimer.Elapsed += RefreshTimer_Elapsed;
            _panelScrollTimer.Elapsed += PanelScrollTimer_Elapsed;

            // Neither panel has a tool until a tool button is pressed; with NINGUNA the mouse
            // handlers draw nothing.
            _utilGrafo = GrafoUtilidades.NINGUNA;
            _utilGrafoImagen = GrafoUtilidades.NINGUNA;
        }

        private void CotejoMixtoForm_Resize(object sender, EventArgs e)
        {
        }

        #endregion Constructor

        #region Eventos del formulario

        /// <summary>
        /// async void event handler: exceptions raised in the body are caught here and shown with
        /// MostrarMensaje.
        /// </summary>
        private async void CotejoMixtoForm_Load(object sender, EventArgs e)
        {
            try
            {
                Idioma(this);

                // Example: a Name of "CotejoMixto-2" gives the key "CotejoMixto"; the localized
                // text is used as a format string, with ProductVersion as argument {0}.
                var formName = Name.Split('-')[0];
                Text = String.Format(ResourceLocalize.ObtenerRecurso(formName), ProductVersion);

                // Only the description access is null-conditional; the right label shows "-" until
                // an image is opened.
                lblCasoVidrio1.Text = ResourceLocalize.ObtenerRecurso("lblCasoVidrio1") + ": " + _caso1?.DescripcionCaso;
                lblCasoPapel2.Text = ResourceLocalize.ObtenerRecurso("lblCasoPapel2") + ": " + "-";

                // Shows the starting factor; zoom is 1 at this point, so the label reads "1x".
                lblZoomLevel.Text = zoom.ToString() + "x";

                // Fits the graph's points to the panel's current size and zoom; the last argument
                // is true only at zoom 1.
                _caso1.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panelReprod, _caso1, zoom, zoom == 1);

                // Subscribed here, so the bitmaps are disposed on close only for a form whose Load
                // has run.
                FormClosing += CotejoMixtoForm_FormClosing;

                // First draw token; later redraws cancel it before creating their own.
                _cancelTokenGrafo = new CancellationTokenSource();
                await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);

                // Until this line runs, _cmsPanel is null.
                CargarPanelContextMenuStrip();

            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Disposes the three bitmaps and clears the fields so a later paint draws nothing; any
        /// exception is swallowed so closing goes on.
        /// </summary>
        private void CotejoMixtoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_casoGrafo != null)
                {
                    _casoGrafo.Dispose();
                }
                _casoGrafo = null;

                if (_grafoImagen != null)
                {
                    _grafoImagen.Dispose();
                }
                _grafoImagen = null;

                if (_grafoImagenOriginal != null)
                {
                    _grafoImagenOriginal.Dispose();
                }
                _grafoImagenOriginal = null;
            }
            catch (Exception)
            {
                // No hacemos nada
            }
        }

        /// <summary>
        /// Rebuild after the user finishes resizing: relayout, redraw the graph for the new size,
        /// restore the scroll for zoom, reload and rescale the image, then reset both panels'
        /// tools.
        /// </summary>
        private async void CotejoMixtoForm_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // Runs first so the recalculation and the image rescale below read the new panel
                // sizes.
                AjustarFormSize();

                // Cancelamos cualquier carga que esté en proceso
                if (_cancelTokenGrafo != null)
                {
                    // Cancels the running draw before the token is replaced.
                    _cancelTokenGrafo.Cancel();
                }

                // Unlike Load and DoZoom, passes true here whatever the zoom.
                _caso1.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panelReprod, _caso1, zoom, true);
                _cancelTokenGrafo = new CancellationTokenSource();
                await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);

                // Example: a 400x300 panel at zoom 2 gets a minimum scroll size of 820x620, so
                // scrollbars appear; at zoom 1, Size(0,0) removes them.
                panelReprod.AutoScrollMinSize = zoom != 1 ? new Size((int)(panelReprod.Width * zoom + 20), (int)(panelReprod.Height * zoom + 20)) : new Size(0, 0);
                // Scrolls so the graph's PuntoCentral sits near the panel center; Math.Abs keeps
                // both coordinates non-negative. Example: center (800,600) in a 400x300 panel
                // gives position (600,450).
                panelReprod.AutoScrollPosition = zoom != 1 ? new Point((int)Math.Abs(_caso1.Grafo.GrafoDibujado.PuntoCentral.X - panelReprod.Width / 2), (int)Math.Abs(_caso1.Grafo.GrafoDibujado.PuntoCentral.Y - panelReprod.Height / 2)) : new Point(0, 0);
                panelReprod.Refresh();

                // When no image has been opened the path is null, the Bitmap constructor throws,
                // and the catch below swallows it, so the two Limpiar calls are skipped.
                using (var imagen = new Bitmap(_grafoImagenFilePath))
                {
                    // The Bitmap(Image, width, height) constructor builds a resized copy, so the
                    // file bitmap can be disposed when the using block ends.
                    _grafoImagenOriginal = new Bitmap(imagen, panGrafoImagen.Width, panGrafoImagen.Height);
                }
                // Both fields refer to the same bitmap until a measuring tool captures the panel.
                _grafoImagen = _grafoImagenOriginal;
                panGrafoImagen.Invalidate();

                // LimpiarGrafo also resets the view filters and starts another graph draw.
                await LimpiarGrafo();
                await LimpiarGrafoImagen();
            }
            catch (Exception)
            {
                // No hacemos nada
            }
        }

        #endregion Eventos del formulario

        #region Eventos de panels

        /// <summary>
        /// Starts a measurement on the left panel; the tool chosen by the buttons decides which
        /// points are recorded.
        /// </summary>
        private void PanelReprod_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isScrolling) { return; }

                switch (_utilGrafo)
                {
                    case GrafoUtilidades.REGLA:
                    case GrafoUtilidades.REGLA_HORIZONTAL:
                        // Captures the panel's on-screen pixels so MouseMove can repaint this
                        // snapshot before each preview line, erasing the previous one.
                        _casoGrafo = new Bitmap(ScreenHelper.CaptureWindow(panelReprod.Handle));
                        // Start point of the ruler; pt2 at -1 means no end point yet.
                        pt1X = e.X;
                        pt1Y = e.Y;
                        pt2X = -1;
                        pt2Y = -1;
                        break;

                    case GrafoUtilidades.COMPAS:
                        // Compass: the start point is taken only while pt1 is unset (-1,-1), so a
                        // second press keeps the first arm and continues the same angle.
                        _casoGrafo = new Bitmap(ScreenHelper.CaptureWindow(panelReprod.Handle));
                        if (pt1X == -1 && pt1Y == -1)
                        {
                            pt1X = e.X;
                            pt1Y = e.Y;
                        }
                        break;
                }

                // Set for every tool, including NINGUNA, where MouseMove draws nothing.
                _clickEnPanelGrafo = true;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Ends a ruler or advances the compass. It draws straight onto the panel through
        /// CreateGraphics, then captures the panel into _casoGrafo so Paint keeps the marks.
        /// </summary>
        private async void PanelReprod_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isScrolling) { return; }

            var pen = new Pen(Color.Black, 1);
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;

            _clickEnPanelGrafo = false;

            using (var g = panelReprod.CreateGraphics())
            {
                switch (_utilGrafo)
                {
                    case GrafoUtilidades.REGLA:
                    case GrafoUtilidades.REGLA_HORIZONTAL:
                        pt2X = e.X;
                        // The horizontal ruler locks the end Y to the start Y.
                        pt2Y = _utilGrafo == GrafoUtilidades.REGLA_HORIZONTAL ? pt1Y : e.Y;

                        // Length in panel pixels. Example: from (10,10) to (40,50) gives sqrt(900
                        // + 1600) = 50.
                        var longitudObjeto = (float)Math.Sqrt(Math.Pow(pt2X - pt1X, 2) + Math.Pow(pt2Y - pt1Y, 2));
                        // A press and release without a drag gives 0, and no line or label is
                        // drawn.
                        if (longitudObjeto > 0)
                        {
                            pen.Width = 0.5f;
                            pen.Color = Color.Magenta;
                            g.DrawLine(pen, pt1X, pt1Y, pt2X, pt2Y);

                            // Scales pixels into AltoHIMMETRIC units by the ratio of tablet height
                            // to panel height. Example: 50 px in a 300 px panel with AltoHIMMETRIC
                            // 15000 gives 2500.
                            longitudObjeto = (longitudObjeto * _caso1.DatosTableta.AltoHIMMETRIC / panelReprod.Height);

                            // Dividing by zoom undoes the magnification before converting from
                            // PUNTOS_WATCOM to millimetres with the case's tablet data.
                            var longCmMm = ConversorMedidas.ConvertirValorLongitud((longitudObjeto / zoom), PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.MM, _caso1.DatosTableta);

                            // Label at the end point, moved to Width - 70 when within 30 px of the
                            // right edge and to Height - 15 when within 10 px of the bottom, so it
                            // stays inside the panel.
                            g.DrawString(longCmMm.ToString("N2"), new Font("Arial", 10, FontStyle.Bold), new SolidBrush(Color.Magenta), pt2X > (panelReprod.Width - 30) ? panelReprod.Width - 70 : pt2X, pt2Y > (panelReprod.Height - 10) ? panelReprod.Height - 15 : pt2Y);
                        }
                        // Clears the start and end X; the next MouseDown sets the start point
                        // again.
                        pt1X = -1;
                        pt2X = -1;
                        // Captures the finished ruler line into the backing bitmap.
                        _casoGrafo = new Bitmap(ScreenHelper.CaptureWindow(panelReprod.Handle));
                        break;

                    // The compass takes two drags: the first release sets pt2 and draws pt1 to
                    // pt2; the next release sets pt3, draws pt2 to pt3 and labels the angle.
                    case GrafoUtilidades.COMPAS:
                        pen.Color = Color.Brown;
                        pen.Width = 1;
                        if (pt2X >= 0 && pt2Y >= 0)
                        {
                            pt3X = e.X;
                            pt3Y = e.Y;
                            g.DrawLine(pen, pt2X, pt2Y, pt3X, pt3Y);

                            // CalcularAngulo receives the three points in click order; its code is
                            // not in this form.
                            var angulo = CalcularAngulo(new Point((int)pt1X, (int)pt1Y), new Point((int)pt2X, (int)pt2Y), new Point((int)pt3X, (int)pt3Y));

                            // If pt2 lies right of both other points, the label goes at pt2, or 28
                            // px left of it when within 20 px of the right edge; otherwise 28 px
                            // left, or 5 px right when that would be negative. Example: pt2.X = 10
                            // and not rightmost gives 15.
                            int _xText = (int)(pt2X > pt1X && pt2X > pt3X ? pt2X + 20 > panelReprod.Width ? pt2X - 28 : pt2X : pt2X - 28 < 0 ? pt2X + 5 : pt2X - 28);
                            // Same rule vertically with 8 px and 15 px offsets. Example: pt2.Y =
                            // 100 and not lowest gives 85.
                            int _yText = (int)(pt2Y > pt1Y && pt2Y > pt3Y ? pt2Y + 8 > panelReprod.Height ? pt2Y - 15 : pt2Y : pt2Y - 15 < 0 ? pt2Y + 5 : pt2Y - 15);

                            Size textSize = TextRenderer.MeasureText(angulo.ToString("N2") + "°", new Font("Arial", 10, FontStyle.Bold));
                            // A white box with alpha 210 behind the text keeps the label readable
                            // over the strokes.
                            g.FillRegion(new SolidBrush(Color.FromArgb(210, Color.White)), new Region(new Rectangle(new Point(_xText, _yText), textSize)));
                            g.DrawString(angulo.ToString("N2") + "°", new Font("Arial", 10, FontStyle.Bold), new SolidBrush(pen.Color), _xText, _yText);

                            // Clears all three points, so the next press starts a new angle.
                            pt1X = -1;
                            pt1Y = -1;

                            pt2X = -1;
                            pt2Y = -1;

                            pt3X = -1;
                            pt3Y = -1;
                        }
                        else
                        {
                            pt2X = e.X;
                            pt2Y = e.Y;
                            g.DrawLine(pen, pt1X, pt1Y, pt2X, pt2Y);
                        }
                        // Captures the panel after either compass step.
                        _casoGrafo = new Bitmap(ScreenHelper.CaptureWindow(panelReprod.Handle));
                        break;
                }
            }
        }

        /// <summary>
        /// Draws a rubber-band preview while the button is held; the line is not stored until
        /// MouseUp.
        /// </summary>
        private async void PanelReprod_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isScrolling) { return; }

                if (!_clickEnPanelGrafo) { return; }

                var pen = new Pen(Color.Black, 1);
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;

                using (var g = panelReprod.CreateGraphics())
                {
                    switch (_utilGrafo)
                    {
                        case GrafoUtilidades.REGLA:
                        case GrafoUtilidades.REGLA_HORIZONTAL:

                            if (_casoGrafo != null)
                            {
                                // Restores the snapshot taken on mouse down, which erases the
                                // previous preview line.
                                g.DrawImage(_casoGrafo, 0, 0);
                            }

                            pt2X = e.X;
                            // Same horizontal lock as MouseUp, so the preview matches the final
                            // line.
                            pt2Y = _utilGrafo == GrafoUtilidades.REGLA_HORIZONTAL ? pt1Y : e.Y;

                            pen.Width = 1;
                            pen.Color = Color.Magenta;
                            g.SmoothingMode = SmoothingMode.Default;
                            g.DrawLine(pen, pt1X, pt1Y, pt2X, pt2Y);

                            break;

                        case GrafoUtilidades.COMPAS:

                            if (_casoGrafo != null)
                            {
                                g.DrawImage(_casoGrafo, 0, 0);
                            }

                            pen.Width = 1;
                            pen.Color = Color.Brown;
                            // After the first arm exists the preview starts at pt2; before that it
                            // starts at pt1.
                            if (pt2X >= 0 && pt2Y >= 0)
                            {
                                g.DrawLine(pen, pt2X, pt2Y, e.X, e.Y);
                            }
                            else
                            {
                                g.DrawLine(pen, pt1X, pt1Y, e.X, e.Y);
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Paints the backing bitmap and a border that shows the case's mark.
        /// </summary>
        private void PanelReprod_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (var graphics = e.Graphics)
                {
                    if (_casoGrafo != null)
                    {
                        e.Graphics.DrawImageUnscaled(_casoGrafo, 0, 0);
                    }

                    // EsSospechosa true gives an IndianRed 3 px border, false a Green 3 px border,
                    // and null a width of 0, so no border shows.
                    var color = _caso1.EsSospechosa.HasValue ? (_caso1.EsSospechosa.Value ? Color.IndianRed : Color.Green) : Color.Black;
                    var border = _caso1.EsSospechosa.HasValue ? 3 : 0;
                    ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid);
                }
            }
            catch (Exception)
            {
                // No hacemos nada
            }
        }

        /// <summary>
        /// Restarts the debounce timer on every scroll event; _isScrolling is set on entry and
        /// reset in finally before the handler returns.
        /// </summary>
        private void PanelReprod_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                _isScrolling = true;

                // Stopping before starting resets the countdown. Example: events at 0, 50 and 90
                // ms lead to one redraw at about 190 ms.
                _panelScrollTimer.Enabled = false;
                _panelScrollTimer.Stop();
                _panelScrollTimer.Enabled = true;
                _panelScrollTimer.Start();

                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("panelReprod_Scroll ERROR >> " + ex.Message);
                return;
            }
            finally
            {
                _isScrolling = false;
            }
        }

        /// <summary>
        /// A right-click stores the panel for ActualizarMarcaGrafo and shows the shared menu at the
        /// click point.
        /// </summary>
        private void PanelReprod_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _panelClickeado = (sender as Panel);
                _cmsPanel.Show((sender as Panel), e.Location);
            }
        }

        /// <summary>
        /// Same painting as PanelReprod_Paint, using the image bitmap and _grafoImagenEsSospechosa.
        /// </summary>
        private void PanelGrafoImagen_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (var graphics = e.Graphics)
                {
                    if (_grafoImagen != null)
                    {
                        e.Graphics.DrawImageUnscaled(_grafoImagen, 0, 0);
                    }

                    var color = _grafoImagenEsSospechosa.HasValue ? (_grafoImagenEsSospechosa.Value ? Color.IndianRed : Color.Green) : Color.Black;
                    var border = _grafoImagenEsSospechosa.HasValue ? 3 : 0;
                    ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid, color, border, ButtonBorderStyle.Solid);
                }
            }
            catch (Exception)
            {
                // No hacemos nada
            }
        }

        /// <summary>
        /// Mirror of PanelReprod_MouseDown for the image panel, using the pt11 to pt33 fields.
        /// </summary>
        private void PanelGrafoImagen_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isScrolling) { return; }

                switch (_utilGrafoImagen)
                {
                    case GrafoUtilidades.REGLA:
                    case GrafoUtilidades.REGLA_HORIZONTAL:
                        // Replaces only the reference; _grafoImagenOriginal still holds the
                        // unmarked image for LimpiarGrafoImagen.
                        _grafoImagen = new Bitmap(ScreenHelper.CaptureWindow(panGrafoImagen.Handle));
                        pt11X = e.X;
                        pt11Y = e.Y;
                        pt22X = -1;
                        pt22Y = -1;
                        break;

                    case GrafoUtilidades.COMPAS:
                        _grafoImagen = new Bitmap(ScreenHelper.CaptureWindow(panGrafoImagen.Handle));
                        if (pt11X == -1 && pt11Y == -1)
                        {
                            pt11X = e.X;
                            pt11Y = e.Y;
                        }
                        break;
                }

                _clickEnPanelGrafoImagen = true;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Mirror of PanelReprod_MouseUp for the image panel; the result is captured into
        /// _grafoImagen.
        /// </summary>
        private async void PanelGrafoImagen_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isScrolling) { return; }

            var pen = new Pen(Color.Black, 1);
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;

            _clickEnPanelGrafoImagen = false;

            using (var g = panGrafoImagen.CreateGraphics())
            {
                switch (_utilGrafoImagen)
                {
                    case GrafoUtilidades.REGLA:
                    case GrafoUtilidades.REGLA_HORIZONTAL:

                        pt22X = e.X;
                        pt22Y = _utilGrafoImagen == GrafoUtilidades.REGLA_HORIZONTAL ? pt11Y : e.Y;

                        var longitudObjeto = (float)Math.Sqrt(Math.Pow(pt22X - pt11X, 2) + Math.Pow(pt22Y - pt11Y, 2));
                        if (longitudObjeto > 0)
                        {
                            pen.Width = 0.5f;
                            pen.Color = Color.Magenta;
                            g.DrawLine(pen, pt11X, pt11Y, pt22X, pt22Y);

                            // Uses this panel's height with the case's tablet height and, below,
                            // the left panel's zoom, so lengths follow the same formula as the
                            // left panel.
                            longitudObjeto = (longitudObjeto * _caso1.DatosTableta.AltoHIMMETRIC / panGrafoImagen.Height);

                            var longCmMm = ConversorMedidas.ConvertirValorLongitud((longitudObjeto / zoom), PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.MM, _caso1.DatosTableta);

                            g.DrawString(longCmMm.ToString("N2"), new Font("Arial", 10, FontStyle.Bold), new SolidBrush(Color.Magenta), pt22X > (panGrafoImagen.Width - 30) ? panGrafoImagen.Width - 70 : pt22X, pt22Y > (panGrafoImagen.Height - 10) ? panGrafoImagen.Height - 15 : pt22Y);
                        }
                        pt11X = -1;
                        pt22X = -1;
                        _grafoImagen = new Bitmap(ScreenHelper.CaptureWindow(panGrafoImagen.Handle));
                        break;

                    case GrafoUtilidades.COMPAS:
                        pen.Color = Color.Brown;
                        pen.Width = 1;
                        if (pt22X >= 0 && pt22Y >= 0)
                        {
                            pt33X = e.X;
                            pt33Y = e.Y;
                            g.DrawLine(pen, pt22X, pt22Y, pt33X, pt33Y);

                            var angulo = CalcularAngulo(new Point((int)pt11X, (int)pt11Y), new Point((int)pt22X, (int)pt22Y), new Point((int)pt33X, (int)pt33Y));

                            // Same label offsets as the left compass: 20/28 px in X and 8/15 px in
                            // Y.
                            int _xText = (int)(pt22X > pt11X && pt22X > pt33X ? pt22X + 20 > panelReprod.Width ? pt22X - 28 : pt22X : pt22X - 28 < 0 ? pt22X + 5 : pt22X - 28);
                            int _yText = (int)(pt22Y > pt11Y && pt22Y > pt33Y ? pt22Y + 8 > panelReprod.Height ? pt22Y - 15 : pt22Y : pt22Y - 15 < 0 ? pt22Y + 5 : pt22Y - 15);

                            Size textSize = TextRenderer.MeasureText(angulo.ToString("N2") + "°", new Font("Arial", 10, FontStyle.Bold));
                            g.FillRegion(new SolidBrush(Color.FromArgb(210, Color.White)), new Region(new Rectangle(new Point(_xText, _yText), textSize)));
                            g.DrawString(angulo.ToString("N2") + "°", new Font("Arial", 10, FontStyle.Bold), new SolidBrush(pen.Color), _xText, _yText);

                            pt11X = -1;
                            pt11Y = -1;

                            pt22X = -1;
                            pt22Y = -1;

                            pt33X = -1;
                            pt33Y = -1;
                        }
                        else
                        {
                            pt22X = e.X;
                            pt22Y = e.Y;
                            g.DrawLine(pen, pt11X, pt11Y, pt22X, pt22Y);
                        }

                        // Captures the image panel, marks included, into _grafoImagen.
                        _grafoImagen = new Bitmap(ScreenHelper.CaptureWindow(panGrafoImagen.Handle));
                        break;
                }
            }
        }

        /// <summary>
        /// Rubber-band preview for the image panel; each move repaints _grafoImagen first to erase
        /// the previous line.
        /// </summary>
        private async void PanelGrafoImagen_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isScrolling) { return; }

                if (!_clickEnPanelGrafoImagen) { return; }

                var pen = new Pen(Color.Black, 1);
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;

                using (var g = panGrafoImagen.CreateGraphics())
                {
                    switch (_utilGrafoImagen)
                    {
                        case GrafoUtilidades.REGLA:
                        case GrafoUtilidades.REGLA_HORIZONTAL:
                            if (_grafoImagen != null)
                            {
                                g.DrawImage(_grafoImagen, 0, 0);
                            }

                            pt22X = e.X;
                            pt22Y = _utilGrafoImagen == GrafoUtilidades.REGLA_HORIZONTAL ? pt11Y : e.Y;

                            pen.Width = 1;
                            pen.Color = Color.Magenta;
                            g.SmoothingMode = SmoothingMode.Default;
                            g.DrawLine(pen, pt11X, pt11Y, pt22X, pt22Y);

                            break;

                        case GrafoUtilidades.COMPAS:
                            if (_grafoImagen != null)
                            {
                                g.DrawImage(_grafoImagen, 0, 0);
                            }

                            pen.Width = 1;
                            pen.Color = Color.Brown;
                            if (pt22X >= 0 && pt22Y >= 0)
                            {
                                g.DrawLine(pen, pt22X, pt22Y, e.X, e.Y);
                            }
                            else
                            {
                                g.DrawLine(pen, pt11X, pt11Y, e.X, e.Y);
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Same right-click behavior as PanelReprod_MouseClick; the stored panel decides which mark
        /// changes.
        /// </summary>
        private void PanelGrafoImagen_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _panelClickeado = (sender as Panel);
                _cmsPanel.Show((sender as Panel), e.Location);
            }
        }

        /// <summary>
        /// The three menu handlers map to true, false and null in ActualizarMarcaGrafo.
        /// </summary>
        private void MarcarComoSospechosa_Click(object sender, EventArgs e)
        {
            ActualizarMarcaGrafo(true);
        }

        private void MarcarComoOriginal_Click(object sender, EventArgs e)
        {
            ActualizarMarcaGrafo(false);
        }

        private void Desmarcar_Click(object sender, EventArgs e)
        {
            ActualizarMarcaGrafo();
        }

        #endregion Eventos de panels

        #region Eventos de timers

        /// <summary>
        /// Runs on a thread-pool thread; it disables itself so it fires once, then cancels the
        /// current draw and starts a new one.
        /// </summary>
        private async void RefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _refreshTimer.Enabled = false;
                _refreshTimer.Stop();

                if (_cancelTokenGrafo != null)
                {
                    _cancelTokenGrafo.Cancel();
                }

                _cancelTokenGrafo = new CancellationTokenSource();

                await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);
            }
            catch (Exception)
            {
                // No hacemos nada
            }
        }

        /// <summary>
        /// Fires once 100 ms after the last scroll event and redraws for the new scroll position.
        /// </summary>
        private async void PanelScrollTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _panelScrollTimer.Enabled = false;
                _panelScrollTimer.Stop();

                if (_cancelTokenGrafo != null)
                {
                    _cancelTokenGrafo.Cancel();
                }

                _cancelTokenGrafo = new CancellationTokenSource();

                await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);

                // Re-arms the timer when _isScrolling is still true after the draw call returns.
                if (_isScrolling)
                {
                    _panelScrollTimer.Enabled = true;
                    _panelScrollTimer.Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("panelReprod_Scroll ERROR >> " + ex.Message);
            }
        }

        #endregion Eventos de timers

        #region Eventos de controles

        /// <summary>
        /// Steps of 0.5; DoZoom clamps, so at 3 a further step leaves 3.
        /// </summary>
        private async void btnZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                await DoZoom(zoom + 0.5f);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// At 1 a further step is clamped back to 1; the button is disabled at that point anyway.
        /// </summary>
        private async void btnZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                await DoZoom(zoom - 0.5f);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnVerSoloFisicoGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                // The returned Task is not awaited, so the button is highlighted right after the
                // redraw starts.
                MostrarSoloTrazosFisicos();
                MarcarBotonHerramientaGrafoSeleccionada(sender as Button);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnVerSoloAereoGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                MostrarSoloTrazosAereos();
                MarcarBotonHerramientaGrafoSeleccionada(sender as Button);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnLimpiarGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the left panel's tool and filters and redraws the graph without marks.
                LimpiarGrafo();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnMedicionGradosGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                // -1 in every point means "unset", which MouseDown and MouseUp test before
                // recording points.
                pt1X = -1;
                pt1Y = -1;
                pt2X = -1;
                pt2Y = -1;
                pt3X = -1;
                pt3Y = -1;
                // Drops the current snapshot; the next MouseDown captures the panel again.
                _casoGrafo = null;
                _utilGrafo = GrafoUtilidades.COMPAS;
                _clickEnPanelGrafo = false;
                MarcarBotonHerramientaGrafoSeleccionada(sender as Button);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnReglaGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a case or graph the button does nothing.
                if (_caso1 == null || _caso1.Grafo == null) { return; }

                // Lengths are converted with the tablet data, so an unknown tablet brand raises a
                // localized error, which the catch shows.
                if (_caso1.DatosTableta.Marca == MarcaTableta.DESCONOCIDA) { throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida")); }

                _utilGrafo = GrafoUtilidades.REGLA;

                // Only pt1X is reset; MouseDown sets both start coordinates before any length is
                // computed.
                pt1X = -1;

                _clickEnPanelGrafo = false;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnReglaHorizontalGrafo_Click(object sender, EventArgs e)
        {
            try
            {
                if (_caso1 == null || _caso1.Grafo == null) { return; }

                if (_caso1.DatosTableta.Marca == MarcaTableta.DESCONOCIDA) { throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida")); }

                // Same checks as the free ruler; MouseDown, MouseMove and MouseUp keep Y fixed for
                // this tool.
                _utilGrafo = GrafoUtilidades.REGLA_HORIZONTAL;

                pt1X = -1;

                _clickEnPanelGrafo = false;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private async void btnAbrirArchivoGrafoImagen_Click(object sender, EventArgs e)
        {
            try
            {
                await AbrirGrafoImagen();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnLimpiarGrafoImagen_Click(object sender, EventArgs e)
        {
            try
            {
                LimpiarGrafoImagen();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Unlike btnMedicionGradosGrafo_Click, this keeps the current image bitmap; it resets only
        /// the points and the tool.
        /// </summary>
        private void btnMedicionGradosGrafoImagen_Click(object sender, EventArgs e)
        {
            try
            {
                pt11X = -1;
                pt11Y = -1;
                pt22X = -1;
                pt22Y = -1;
                pt33X = -1;
                pt33Y = -1;
                _utilGrafoImagen = GrafoUtilidades.COMPAS;
                _clickEnPanelGrafoImagen = false;
                MarcarBotonHerramientaGrafoImagenSeleccionada(sender as Button);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnReglaGrafoImagen_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing until an image has been opened; no tablet check happens here,
                // though MouseUp converts with _caso1.DatosTableta.
                if (_grafoImagenOriginal == null) { return; }

                _utilGrafoImagen = GrafoUtilidades.REGLA;

                pt11X = -1;

                _clickEnPanelGrafoImagen = false;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnReglaHorizontalGrafoImagen_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the free ruler on the image panel.
                if (_grafoImagenOriginal == null) { return; }

                _utilGrafoImagen = GrafoUtilidades.REGLA_HORIZONTAL;

                pt11X = -1;

                _clickEnPanelGrafoImagen = false;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion Eventos de controles

        #region Métodos

        /// <summary>
        /// Three items in a fixed order (original, suspicious, unmark); the ForeColor indices below
        /// rely on that order, and the colors match the borders drawn by the Paint handlers.
        /// </summary>
        private void CargarPanelContextMenuStrip()
        {
            _cmsPanel = new ContextMenuStrip();
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarOriginalTexto"), null, MarcarComoOriginal_Click);
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarSospechaTexto"), null, MarcarComoSospechosa_Click);
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripDesmarcarTexto"), null, Desmarcar_Click);
            _cmsPanel.Items[0].ForeColor = Color.Green;
            _cmsPanel.Items[1].ForeColor = Color.IndianRed;
            _cmsPanel.Items[2].ForeColor = Color.Black;
        }

        /// <summary>
        /// Dibuja el grafo dentro del panel de de cada caso
        /// </summary>
        /// <param name="verSoloFisicos">Ver solo los trazos físicos</param>
        /// <param name="verSoloAereos">Ver solo los trazos aereos</param>
        private async Task DibujarGrafoAsync(bool verSoloFisicos, bool verSoloAereos, CancellationToken cancellationToken)
        {
            // The draw runs on the thread pool and its Task is not awaited, so callers resume once
            // it is queued; the OnCompleted callback repaints the panel when the background work
            // ends.
            Task.Run(async () =>
               {
                   try
                   {
                       GrafoDibujoConfigRequest dibujoConfigRequest = null;

                       // A draw whose token is already cancelled returns before building the
                       // request.
                       if (cancellationToken.IsCancellationRequested) { return; }

                       // VerTrazoPeriferico follows the aerial flag; zoom is read from the field
                       // when the background work runs.
                       dibujoConfigRequest = new GrafoDibujoConfigRequest()
                       {
                           LimpiarPanel = true,
                           MostrarSuperpuesto = false,
                           ImagenInicial = null,
                           VerTrazoFisico = verSoloFisicos,
                           VerTrazoAereo = verSoloAereos,
                           VerTrazoPeriferico = verSoloAereos,
                           Zoom = zoom
                       };


                       // Renders the case's graph for panelReprod with this token.
                       var dibujoResult = await _grafoHelper.DibujarGrafoAsync(cancellationToken, panelReprod, _caso1, dibujoConfigRequest);


                       // A null result keeps the previous bitmap.
                       if (dibujoResult != null)
                           _casoGrafo = dibujoResult.ImagenGrafo;
                   }
                   catch (Exception)
                   {
                       // Every exception, cancellation included, is swallowed; the completion
                       // callback still invalidates the panel.
                       return;
                   }
               }, cancellationToken).GetAwaiter().OnCompleted(() =>
               {
                   // Invalidate must run on the UI thread, so the call is marshalled with Invoke
                   // when the callback runs elsewhere.
                   if (panelReprod.InvokeRequired)
                   {
                       panelReprod.Invoke(new MethodInvoker(() =>
                       {
                           panelReprod.Invalidate();
                       }));
                   }
                   else
                   {
                       panelReprod.Invalidate();
                   }
               });
        }

        /// <summary>
        /// Clamps the zoom, updates the buttons and label, refits the graph's points, sets the
        /// scroll area, then redraws.
        /// </summary>
        private async Task DoZoom(float value)
        {
            zoom = value;

            // Example: 2.5 + 0.5 = 3 disables zoom in; 1 - 0.5 = 0.5 is clamped to 1 and disables
            // zoom out.
            if (zoom < 1) { zoom = 1; }
            if (zoom > 3) { zoom = 3; }

            btnZoomIn.Enabled = zoom < 3;
            btnZoomOut.Enabled = zoom > 1;

            lblZoomLevel.Text = zoom.ToString() + "x";

            if (_cancelTokenGrafo != null)
            {
                _cancelTokenGrafo.Cancel();
            }
            _cancelTokenGrafo = new CancellationTokenSource();

            // Refits the points for the new zoom, passing true only at zoom 1.
            _caso1.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panelReprod, _caso1, zoom, zoom == 1);

            // Same scroll sizing and centering as ResizeEnd. Example: a 400x300 panel at zoom 1.5
            // gets a minimum size of 620x470.
            panelReprod.AutoScrollMinSize = zoom != 1 ? new Size((int)(panelReprod.Width * zoom + 20), (int)(panelReprod.Height * zoom + 20)) : new Size(0, 0);
            panelReprod.AutoScrollPosition = zoom != 1 ? new Point((int)Math.Abs(_caso1.Grafo.GrafoDibujado.PuntoCentral.X - panelReprod.Width / 2), (int)Math.Abs(_caso1.Grafo.GrafoDibujado.PuntoCentral.Y - panelReprod.Height / 2)) : new Point(0, 0);

            await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);
        }

        /// <summary>
        /// Sets the filters before drawing, since DibujarGrafoAsync receives them as arguments.
        /// </summary>
        private async Task MostrarSoloTrazosAereos()
        {
            _verSoloAereos = true;
            _verSoloFisicos = false;

            if (_cancelTokenGrafo != null)
            {
                _cancelTokenGrafo.Cancel();
            }
            _cancelTokenGrafo = new CancellationTokenSource();

            await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);
        }

        /// <summary>
        /// Counterpart of MostrarSoloTrazosAereos with the flags swapped.
        /// </summary>
        private async Task MostrarSoloTrazosFisicos()
        {
            _verSoloAereos = false;
            _verSoloFisicos = true;

            if (_cancelTokenGrafo != null)
            {
                _cancelTokenGrafo.Cancel();
            }
            _cancelTokenGrafo = new CancellationTokenSource();

            await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);
        }

        /// <summary>
        /// Null unhighlights all four tool buttons; NINGUNA stops measuring, and the redraw
        /// replaces _casoGrafo, dropping drawn lines.
        /// </summary>
        private async Task LimpiarGrafo()
        {
            MarcarBotonHerramientaGrafoSeleccionada(null);

            _utilGrafo = GrafoUtilidades.NINGUNA;
            _verSoloAereos = true;
            _verSoloFisicos = true;

            if (_cancelTokenGrafo != null)
            {
                _cancelTokenGrafo.Cancel();
            }
            _cancelTokenGrafo = new CancellationTokenSource();

            await DibujarGrafoAsync(verSoloFisicos: _verSoloFisicos, verSoloAereos: _verSoloAereos, cancellationToken: _cancelTokenGrafo.Token);
        }

        /// <summary>
        /// Opens an image for the right panel, resizes it to the panel and resets the image panel's
        /// tools.
        /// </summary>
        private async Task AbrirGrafoImagen()
        {
            // The image folder under the run folder is created when missing, so the dialog can
            // start in it.
            var path = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The filter lists every extension pattern of the installed GDI+ encoders, joined with
            // ';'.
            var dialog = new OpenFileDialog { InitialDirectory = path, Filter = ResourceLocalize.ObtenerRecurso("msgImageFile") + "|" + string.Join(";", ImageCodecInfo.GetImageEncoders()?.Select(s => s.FilenameExtension)) };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(dialog.FileName))
                {
                    // Runs before the new image replaces the old one, so it resets the tool and
                    // briefly restores the previous original.
                    await LimpiarGrafoImagen();

                    lblCasoPapel2.Text = ResourceLocalize.ObtenerRecurso("lblCasoPapel2") + ": " + Path.GetFileName(dialog.FileName);

                    _grafoImagenFilePath = dialog.FileName;
                    // Loads the file and keeps a copy resized to the panel; the file bitmap is
                    // disposed when the using block ends.
                    using (var imagen = new Bitmap(_grafoImagenFilePath))
                    {
                        _grafoImagenOriginal = new Bitmap(imagen, panGrafoImagen.Width, panGrafoImagen.Height);
                    }
                    _grafoImagen = _grafoImagenOriginal;
                    panGrafoImagen.Invalidate();
                }
                else
                {
                    // An OK result with a blank file name shows a localized error.
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), true);
                }
            }
        }

        /// <summary>
        /// Discards marks by pointing _grafoImagen back at the original and repainting.
        /// </summary>
        private async Task LimpiarGrafoImagen()
        {
            MarcarBotonHerramientaGrafoImagenSeleccionada(null);

            _utilGrafoImagen = GrafoUtilidades.NINGUNA;
            _grafoImagen = _grafoImagenOriginal;
            panGrafoImagen.Invalidate();
        }

        #region Funciones Aux

        /// <summary>
        /// Marca el botón de la herramienta que podrá utilizar en el panel del grafo
        /// </summary>
        private void MarcarBotonHerramientaGrafoSeleccionada(Button boton)
        {
            // Only these four left-panel buttons take part in the highlight.
            ControlSeleccion(btnVerSoloAereoGrafo, boton);
            ControlSeleccion(btnVerSoloFisicoGrafo, boton);
            ControlSeleccion(btnMedicionGradosGrafo, boton);
            ControlSeleccion(btnReglaGrafo, boton);
        }

        /// <summary>
        /// Buttons are matched by Name. A null selection matches none, so every button gets a
        /// Control-colored border and a transparent background; a match gets an orange border, a
        /// white background and is brought to front.
        /// </summary>
        private void ControlSeleccion(Button botonControl, Button botonSeleccionado)
        {
            Color selectedColor = Color.White;

            botonControl.FlatAppearance.BorderSize = botonControl.Name == botonSeleccionado?.Name ? 1 : 1;
            botonControl.FlatAppearance.BorderColor = botonControl.Name == botonSeleccionado?.Name ? Color.Orange : SystemColors.Control;
            botonControl.BackColor = botonControl.Name == botonSeleccionado?.Name ? selectedColor : Color.Transparent;

            if (botonControl.Name == botonSeleccionado?.Name) { botonControl.BringToFront(); }
        }

        /// <summary>
        /// Marca el botón de la herramienta que podrá utilizar en el panel con el grafo cargado a través de una imagen
        /// </summary>
        private void MarcarBotonHerramientaGrafoImagenSeleccionada(Button boton)
        {
            // Only these two image-panel buttons take part in the highlight.
            ControlSeleccion(btnMedicionGradosGrafoImagen, boton);
            ControlSeleccion(btnReglaGrafoImagen, boton);
        }

        /// <summary>
        /// Ajustar el tamaño de la imagen del panel del caso actual seleccionado
        /// </summary>
        private void AjustarFormSize()
        {
            // Each panel gets half the width minus 41 px and the height minus the label, the group
            // box and 48 px, then shrinks to the tablet's width/height ratio. Example: 1100x520,
            // label 41, group 116 gives 529x315; ratio 1.6 gives 504x315.
            var maxWidth = (Width - 41) / 2;
            var maxHeight = Height - lblCasoVidrio1.Height - gbAnalisisGrafo.Height - 48;

            // Default ratio from a WACOM tablet, guarded against a zero height; the case's own
            // RelacionAnchoSobreAlto replaces it when available.
            var sxMarcaTb = new Tableta(MarcaTableta.WACOM);
            var denominacionX = sxMarcaTb.AnchoHIMMETRIC / (sxMarcaTb.AltoHIMMETRIC != 0 ? sxMarcaTb.AltoHIMMETRIC : 1);
            if (_caso1 != null && _caso1.DatosTableta != null)
            {
                denominacionX = _caso1.DatosTableta.RelacionAnchoSobreAlto;
            }

            if ((float)maxWidth / maxHeight >= denominacionX)
            {
                maxWidth = (int)(denominacionX * maxHeight);
            }
            else
            {
                // A zero ratio gives a height of 0.
                maxHeight = (int)(denominacionX != 0 ? (maxWidth / denominacionX) : 0);
            }

            // The same deltas are applied to both panels so they stay equal in size.
            var deltaX = maxWidth - panelReprod.Width;
            var deltaY = maxHeight - panelReprod.Height;

            panelReprod.Width = panelReprod.Width + deltaX;
            panelReprod.Height = panelReprod.Height + deltaY;

            lblCasoVidrio1.Width = panelReprod.Width;
            gbAnalisisGrafo.Width = panelReprod.Width;

            // The right column starts 7 px after the left panel's right edge; its label and group
            // box follow that X.
            var deltaLocPanGrafoImagenX = panelReprod.Location.X + panelReprod.Width + 7;
            panGrafoImagen.Location = new Point(deltaLocPanGrafoImagenX, panGrafoImagen.Location.Y);

            panGrafoImagen.Width = panGrafoImagen.Width + deltaX;
            panGrafoImagen.Height = panGrafoImagen.Height + deltaY;

            lblCasoPapel2.Location = new Point(deltaLocPanGrafoImagenX, lblCasoPapel2.Location.Y);
            lblCasoPapel2.Width = panGrafoImagen.Width;

            gbAnalisisGrafoImagen.Location = new Point(deltaLocPanGrafoImagenX, gbAnalisisGrafoImagen.Location.Y);
            gbAnalisisGrafoImagen.Width = panGrafoImagen.Width;
        }

        /// <summary>
        /// Sets the mark of the last right-clicked panel and repaints it.
        /// </summary>
        private void ActualizarMarcaGrafo(bool? esSospechosa = null)
        {
            // Returns without a change when no panel has been right-clicked or its Name is blank.
            if (_panelClickeado == null || string.IsNullOrWhiteSpace(_panelClickeado.Name)) { return; }

            if (_panelClickeado.Name == panelReprod.Name)
            {
                // Writes into the Caso object passed to the constructor.
                _caso1.EsSospechosa = esSospechosa;
                panelReprod.Invalidate();
            }
            else if (_panelClickeado.Name == panGrafoImagen.Name)
            {
                _grafoImagenEsSospechosa = esSospechosa;
                panGrafoImagen.Invalidate();
            }
        }

        #endregion Funciones Aux

        #endregion Métodos
    }
}
