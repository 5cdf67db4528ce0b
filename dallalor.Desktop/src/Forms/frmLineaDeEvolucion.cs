/*
 * Charts how one metric changes across up to ten cases, with one x position per case, and draws a
 * thumbnail of each case's graph under the plot. The constructor copies the cases and their
 * suspicion marks. Load then builds the context menu, the floating tooltip grid, the phase-name
 * translations and the chart settings, and starts the default chart before building the
 * thumbnails. Each metric button sets TipoGrafico, TipoDato and the phase flags and awaits
 * Graficar, which swaps in new series and then configures the axes, the trackball and the label
 * offsets. The Paint handler records each thumbnail rectangle, a right-click hit-tests those
 * rectangles to pick the case the menu marks, and the marks colour both the thumbnail borders and
 * the tooltip header.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using Syncfusion.Windows.Forms.Chart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace dallalor.Desktop.Forms
{
    public class frmLineaDeEvolucion : BaseForm
    {
        /// <summary>
        /// Only LINEA_EVOLUCION makes GraficarEnChartControl build series; any other value produces
        /// an empty collection and the unknown-chart title.
        /// </summary>
        public enTipoBaseGrafico TipoGrafico { get; set; }
             = enTipoBaseGrafico.LINEA_EVOLUCION;

        /// <summary>
        /// These three flags are passed together to GraficarLineaEvolucion and to
        /// CalcularMaximosEjeYParaLista, so the plotted lines and the Y range come from the same
        /// selection; MarcarBotonTipoGraficoSeleccionado also reads them to decide which phase
        /// button looks selected.
        /// </summary>
        public bool VerLineasFisicas { get; set; } = true;
        public bool VerLineasAereas { get; set; } = true;
        public bool VerSoloTotales { get; set; } = false;

        public double MinValor { get; set; }
        public double MaxValor { get; set; }

        /// <summary>
        /// Selects the metric. It chooses the chart title, the trackball Y format, and whether the
        /// Y axis is inverted (PRESION only).
        /// </summary>
        public enTipoDato TipoDato { get; set; }
        /// <summary>
        /// Working copy of the cases, at most MAX_CASOS long. The case at index i is plotted at x =
        /// i + 1, and the tooltip maps an x value back to index x - 1.
        /// </summary>
        List<Caso> listaCasos = null;
        CasoService _casoService = new CasoService();
        /// <summary>
        /// Used only for the thumbnails: it recalculates a case's drawing for a hidden panel and
        /// renders it to an image.
        /// </summary>
        GrafoHelper _grafoHelper = new GrafoHelper();
        /// <summary>
        /// Rebuilt on every paint from the current layout. It is the only hit-test source for
        /// right-clicks, so a case with no thumbnail cannot be marked.
        /// </summary>
        private Dictionary<Caso, Rectangle> _rectangulosMiniaturas = new Dictionary<Caso, Rectangle>();

        /// <summary>
        /// Header texts for the tooltip grid. _textoHeaderMetrica is replaced by each metric
        /// button; the other two are loaded once in Load.
        /// </summary>
        string _textoHeaderMetrica = "";
        string _textoHeaderCasoBase = "";
        string _textoHeaderDiferencia = "";
        string _textoNA = "";

        /// <summary>
        /// The x value the tooltip grid was last built for. -1 means none, which forces a rebuild
        /// on the next trackball event; mouse leave and every Graficar reset it so stale rows are
        /// never reused.
        /// </summary>
        int _ultimoEjeXCalculado = -1;
        /// <summary>
        /// One bitmap per case, filled by InicializarMiniaturasFirmas. Cases without a graph or
        /// without a returned image get no entry, and Paint skips them.
        /// </summary>
        private Dictionary<Caso, System.Drawing.Bitmap> dicMiniaturas = new Dictionary<Caso, System.Drawing.Bitmap>();

        /// <summary>
        /// Cap on how many of the received cases are taken; extra cases are dropped silently by
        /// Take.
        /// </summary>
        private const int MAX_CASOS = 10;

        /// <summary>
        /// Set by a right-click on a thumbnail and read by the three menu handlers. It keeps its
        /// value after the menu closes, until the next hit.
        /// </summary>
        private dallalor.Core.Models.Caso _casoClickeado = null;
        private ContextMenuStrip _cmsPanelMiniatura;
        /// <summary>
        /// Per-case mark shown in this form: true draws a red border and red header, false green,
        /// null the default black border and gray header. It starts from each case's EsSospechosa,
        /// and the shown code changes only this dictionary, never the Caso itself.
        /// </summary>
        private Dictionary<Caso, bool?> _marcasLocales = new Dictionary<Caso, bool?>();

        public frmLineaDeEvolucion(List<Caso> casosIniciales)
        {
            // Must run first, because the event hookups below use grafico1ChartControl, which
            // InitializeComponent creates.
            InitializeComponent();

            // Inicializamos y limitamos la lista a un máximo de 10 casos.
            listaCasos = new List<Caso>();
            // A null list leaves listaCasos empty; Paint, the axis setup and the thumbnail builder
            // then return early.
            if (casosIniciales != null)
            {
                // Toma un máximo de 10 casos de la lista original para trabajar.
                listaCasos.AddRange(casosIniciales.Take(MAX_CASOS));
            }

            _marcasLocales.Clear();
            foreach (var c in listaCasos)
            {
                // Add throws if the same case, by the key equality of Caso, appears twice among
                // the first ten, so duplicate input makes the constructor fail.
                _marcasLocales.Add(c, c.EsSospechosa);
            }

            // Both activation and deactivation call ActualizarGraficos, which redraws the chart
            // only while it is visible.
            this.Activated += frmLineaDeTiempo_Activated;
            this.Deactivate += frmLineaDeTiempo_Deactivate;
            // Paint runs after the chart draws itself, so the thumbnails are painted on top of the
            // rendered chart; MouseClick then uses the rectangles this paint stored.
            this.grafico1ChartControl.Paint += grafico1ChartControl_Paint;
            grafico1ChartControl.MouseClick += grafico1ChartControl_MouseClick;
        }

        /// <summary>
        /// Called once from Load, before the first chart is built, so the legend and visual
        /// settings are in place before any series arrive.
        /// </summary>
        private void ConfiguracionInicialChartControl()
        {
            grafico1ChartControl.Crosshair.Visible = false;
            grafico1ChartControl.ShowScrollBars = false;
            grafico1ChartControl.Skins = (Skins)19;
            grafico1ChartControl.BorderAppearance.SkinStyle = ChartBorderSkinStyle.None;
            grafico1ChartControl.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Serif
            grafico1ChartControl.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.Serif), 10);

            // Extra space under the plot area; the Paint handler draws the thumbnails starting 30
            // px below the plot's bottom edge.
            grafico1ChartControl.ChartAreaMargins.Bottom = 40;
            grafico1ChartControl.ShowToolTips = true;

            ConfigurarLeyenda(grafico1ChartControl);
        }

        /// <summary>
        /// The legend is turned off. Series are named instead in the tooltip grid, through the
        /// phase-name dictionary.
        /// </summary>
        private void ConfigurarLeyenda(ChartControl chartControl)
        {
            chartControl.LegendPosition = (ChartDock)4;
            chartControl.LegendsPlacement = (ChartPlacement)1;
            chartControl.LegendAlignment = ChartAlignment.Center;
            chartControl.ShowContextMenuInLegend = false;
            chartControl.ShowLegend = false;
        }

        /// <summary>
        /// Runs after the new series are added: the X range comes from the case count, and the Y
        /// range from the helper using the same flags as the series. Worked cases: PRESION inverts
        /// the axis and keeps the helper's minimum; ACELERACION keeps the helper's minimum without
        /// inverting; any other metric forces the minimum to 0.
        /// </summary>
        private void ActualizarConfiguracionEjes(dallalor.Core.Enums.enTipoDato tipoDatoActual)
        {
            if (listaCasos == null || listaCasos.Count == 0) return;

            // The X axis depends only on the case count, so it is identical for every metric.
            ConfigurarEjeX(this.grafico1ChartControl, listaCasos.Count);

            bool invertirEjeY = tipoDatoActual == dallalor.Core.Enums.enTipoDato.PRESION;

            var config = dallalor.Core.Helpers.SyncfusionHelper.CalcularMaximosEjeYParaLista(TipoGrafico, tipoDatoActual, listaCasos,VerLineasFisicas, VerLineasAereas, VerSoloTotales);

            // Forzar el inicio del eje Y en 0 para todo tipo de dato excepto Presión y Aceleración
            if (!invertirEjeY && tipoDatoActual != dallalor.Core.Enums.enTipoDato.ACELERACION)
            {
                // Si el eje no está invertido (no es Presión) y no es Aceleración, forzamos el mínimo a 0.
                config.MinEje = 0;
            }

            // RangeType Set in ConfigurarEjeY makes the chart honour these exact min, max and
            // interval values instead of autoscaling.
            ConfigurarEjeY(this.grafico1ChartControl, config.MinEje, config.MaxEje, config.Intervalo, invertirEjeY, ChartValueType.Double,true);
            ConfigurarTrackball(this.grafico1ChartControl);

            // IMPORTANTE: Desenganchamos y enganchamos el evento por si acaso Configurar lo recrea.
            this.grafico1ChartControl.Trackball.TrackballTooltipRendering -= Trackball_TrackballTooltipRendering;
            this.grafico1ChartControl.Trackball.TrackballTooltipRendering += Trackball_TrackballTooltipRendering;

            // Labels within 60 px vertically of each other are treated as overlapping; this runs
            // after the Y range is set because the method converts value gaps to pixels using that
            // range.
            AjustarOffsetsPorSuperposicion(grafico1ChartControl, 60);

            this.grafico1ChartControl.Invalidate();
        }

        /// <summary>
        /// Applies a fixed Y range with optional inversion. Tick labels are rounded to two places,
        /// and the title comes from a localized resource.
        /// </summary>
        private void ConfigurarEjeY(
            ChartControl chartControl,
            double min,
            double max,
            double intervalo,
            bool invertirEje,
            ChartValueType tipoDeValor,
            bool drawGrid)
        {
            chartControl.PrimaryYAxis.ValueType = tipoDeValor;
            chartControl.PrimaryYAxis.IntervalType = ChartDateTimeIntervalType.Auto;
            chartControl.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
            chartControl.PrimaryYAxis.Range = new MinMaxInfo(min, max, intervalo);
            chartControl.PrimaryYAxis.Inversed = invertirEje;
            chartControl.PrimaryYAxis.RoundingPlaces = 2;
            chartControl.PrimaryYAxis.Title = ResourceLocalize.ObtenerRecurso("GRAFICO_LABEL_EJE_Y");
            chartControl.PrimaryYAxis.TitleAlignment = StringAlignment.Far;
            chartControl.PrimaryYAxis.DrawGrid = drawGrid;
        }

        /// <summary>
        /// Sets a fixed X range from 0 to cantidadCasos + 2 in steps of 1. With 3 cases the axis
        /// runs 0..5: the cases sit at 1, 2 and 3, while 0, 4 and 5 stay empty, which leaves margin
        /// at both ends.
        /// </summary>
        private void ConfigurarEjeX(ChartControl chartControl, int cantidadCasos)
        {
            chartControl.PrimaryXAxis.ValueType = ChartValueType.Double;
            chartControl.PrimaryXAxis.LabelAlignment = StringAlignment.Center;
            chartControl.PrimaryXAxis.DrawGrid = false;

            chartControl.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
            chartControl.PrimaryXAxis.Range = new MinMaxInfo(0, cantidadCasos + 2, 1);

            chartControl.PrimaryXAxis.Title = ResourceLocalize.ObtenerRecurso("lblCasos");
            chartControl.PrimaryXAxis.TitleAlignment = StringAlignment.Far;
        }

        /// <summary>
        /// Turns on the trackball and sets its formats. The X format "0" prints x as a whole
        /// number, which the tooltip handler depends on when it parses the column number from the
        /// tooltip text.
        /// </summary>
        private void ConfigurarTrackball(ChartControl chartControl)
        {
            // 1. Aseguramos que el Trackball exista
            if (chartControl.Trackball == null)
            {
                // A new trackball must get the handler here. A later -= / += pair in
                // ActualizarConfiguracionEjes keeps the count at one.
                chartControl.Trackball = new ChartTrackball();
                chartControl.Trackball.TrackballTooltipRendering += Trackball_TrackballTooltipRendering;
            }

            // 2. Habilitamos la línea vertical punteada
            chartControl.Trackball.Visible = true;

            // 3. Forzamos el modo a InteractionMode (0). 
            // Esto obliga a la tabla a ir pegada al mouse sin importar si estamos 
            // parados sobre un punto del gráfico o sobre espacio vacío.
            chartControl.Trackball.DisplayMode = TrackballTooltipDisplayMode.InteractionMode;

            // 4. Formatos de los valores
            chartControl.Trackball.Tooltip.XValueFormat = "0";

            // PRESION, NIV and NIP show whole numbers with group separators; every other metric
            // shows two decimals. The format follows the TipoDato current when the axes are
            // configured, so it must be set before Graficar runs.
            switch (this.TipoDato)
            {
                case dallalor.Core.Enums.enTipoDato.PRESION:
                case dallalor.Core.Enums.enTipoDato.NIV:
                case dallalor.Core.Enums.enTipoDato.NIP:
                    chartControl.Trackball.Tooltip.YValueFormat = "N0";
                    break;
                default:
                    chartControl.Trackball.Tooltip.YValueFormat = "F2";
                    break;
            }

            chartControl.Trackball.Tooltip.CornerRadius = 5;
        }

        /// <summary>
        /// Builds the per-form helpers in a fixed order: the menu and the tooltip grid first (the
        /// grid must exist before any trackball event), then texts and chart settings, and finally
        /// the default chart and the thumbnails. Any exception is shown through MostrarMensaje.
        /// </summary>
        private void frmLineaDeEvolucion_Load(object sender, EventArgs e)
        {
            try
            {
                this.AutoScaleMode = AutoScaleMode.Dpi;
                this.grafico1ChartControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // Keeps the chart behind the floating tooltip grid, which is a sibling control on
                // the form.
                this.grafico1ChartControl.SendToBack();

                CargarContextMenuStripMiniaturas();

                ConfigurarTooltipTabla();
                Idioma(this);

                // The part of the form's Name before the first '-' is the resource key for the
                // title, and ProductVersion fills the key's first placeholder.
                String recurso = this.Name.Split('-')[0];
                this.Text = String.Format(ResourceLocalize.ObtenerRecurso(recurso), this.ProductVersion);

                this.SizeChanged += frmLineaDeTiempo_SizeChanged;

                // Hiding the grid and resetting the cached column means that re-entering the same
                // column rebuilds the grid instead of only moving a hidden one.
                this.grafico1ChartControl.MouseLeave += (s, x) =>
                {
                    if (_dgvTooltip != null)
                    {
                        _dgvTooltip.Visible = false;
                        _ultimoEjeXCalculado = -1;
                    }
                };

                _textoHeaderDiferencia = ResourceLocalize.ObtenerRecurso("lblTotDif");
                _textoHeaderCasoBase = ResourceLocalize.ObtenerRecurso("CASO");
                // Diccionario de traducción para los nombres de fichas
                _diccionarioTraduccionFases = new Dictionary<string, string>
                {
                    { "FASES_FISICAS", ResourceLocalize.ObtenerRecurso("lblFaseFisica") },
                    { "FASES_AEREAS", ResourceLocalize.ObtenerRecurso("lblFaseArea") },
                    { "FASES_PERIFERICAS", ResourceLocalize.ObtenerRecurso("lblFasesPeri") },
                    { "AEREAS_Y_PERIFERICAS", ResourceLocalize.ObtenerRecurso("lblFaseAereaYPeriferica") },
                    { "TOTAL", ResourceLocalize.ObtenerRecurso("lblTotal") }
                };
                // Must come before the default click below, because Graficar relies on these chart
                // settings.
                ConfiguracionInicialChartControl();
                // Iniciar gráfico de Hilo de evolución por defecto
                Task.Run(async () =>
                {
                    // Inside Task.Run this code runs off the UI thread, so the click is marshalled
                    // to the UI thread. GraficarEnChartControl contains no await, so the HILO
                    // click handler builds the whole chart before Invoke returns, and only then
                    // are the thumbnails started.
                    if (btnGrafLineaLongitud.InvokeRequired)
                        btnGrafLineaLongitud.Invoke(new MethodInvoker(delegate
                        {
                            btnGrafLineaLongitud.PerformClick(); ;
                        }));
                    else
                        btnGrafLineaLongitud.PerformClick();

                    // InicializarMiniaturasFirmas is async void, so this Invoke returns at its
                    // first pending await, and the thumbnails finish later on the UI thread.
                    this.Invoke((MethodInvoker)delegate
                    {
                        InicializarMiniaturasFirmas();
                    });

                });
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Builds the thumbnail menu. Its three items call ActualizarMarcaCaso with false
        /// (original), true (suspicious) and null (clear). The menu is shown only by a right-click
        /// over a thumbnail.
        /// </summary>
        private void CargarContextMenuStripMiniaturas()
        {
            // 1. Crear la instancia
            _cmsPanelMiniatura = new ContextMenuStrip();

            // 2. Crear y estilizar cada ítem
            var itemMarcarOriginal = new ToolStripMenuItem(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarOriginalTexto"));
            itemMarcarOriginal.ForeColor = Color.Green; // Estilo opcional

            var itemMarcarSospecha = new ToolStripMenuItem(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarSospechaTexto"));
            itemMarcarSospecha.ForeColor = Color.IndianRed; // Estilo opcional

            var itemDesmarcar = new ToolStripMenuItem(ResourceLocalize.ObtenerRecurso("ContextMenuStripDesmarcarTexto"));
            itemDesmarcar.ForeColor = Color.Black;

            // 3. Asociar los eventos Click
            itemMarcarOriginal.Click += MarcarComoOriginal_Click;
            itemMarcarSospecha.Click += MarcarComoSospechosa_Click;
            itemDesmarcar.Click += Desmarcar_Click;

            // 4. Agregar los ítems a la colección
            _cmsPanelMiniatura.Items.Add(itemMarcarOriginal);
            _cmsPanelMiniatura.Items.Add(itemMarcarSospecha);
            _cmsPanelMiniatura.Items.Add(itemDesmarcar);
        }

        /// <summary>
        /// Stores the new mark for the right-clicked case and repaints, which recolours the
        /// thumbnail border. A case absent from _marcasLocales is ignored. The tooltip header
        /// colour changes only when the grid is rebuilt for a different column.
        /// </summary>
        private void ActualizarMarcaCaso(bool? esSospechosa)
        {
            if (_casoClickeado != null)
            {
                // =================================================================
                // 1. Actualización de la colección de marcas locales (_marcasLocales)
                // =================================================================
                if (_marcasLocales.ContainsKey(_casoClickeado))
                {
                    _marcasLocales[_casoClickeado] = esSospechosa;
                }

                // 2. Forzar el repintado del gráfico para mostrar el nuevo color/ausencia de borde
                this.grafico1ChartControl.Invalidate();
            }
        }

        /// <summary>
        /// Creates the read-only grid that replaces the trackball's text tooltip. It has three
        /// columns, keyed "Metrica", "Valor" and "Diferencia"; the handler looks them up by these
        /// keys and rewrites their header texts on every rebuild.
        /// </summary>
        private void ConfigurarTooltipTabla()
        {
            this._dgvTooltip = new DataGridView();
            this._dgvTooltip.Visible = false;
            this._dgvTooltip.AllowUserToAddRows = false;
            this._dgvTooltip.RowHeadersVisible = false;
            this._dgvTooltip.ReadOnly = true;
            this._dgvTooltip.BackgroundColor = Color.White;
            this._dgvTooltip.BorderStyle = BorderStyle.FixedSingle;
            this._dgvTooltip.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Columns size to their content; the handler later sums these widths to size the whole
            // grid with no scrollbars.
            this._dgvTooltip.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvTooltip.ScrollBars = ScrollBars.None;

            // Estilos
            this._dgvTooltip.EnableHeadersVisualStyles = false;
            this._dgvTooltip.ColumnHeadersDefaultCellStyle.BackColor = Color.Gray;
            this._dgvTooltip.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            this._dgvTooltip.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this._dgvTooltip.DefaultCellStyle.Font = new Font("Segoe UI", 9F);
            // The selection colours equal the normal ones, so a selected cell looks the same as
            // any other.
            this._dgvTooltip.DefaultCellStyle.SelectionBackColor = Color.White;
            this._dgvTooltip.DefaultCellStyle.SelectionForeColor = Color.Black;

            // Columnas Base
            this._dgvTooltip.Columns.Add("Metrica", "Índice de...");
            this._dgvTooltip.Columns.Add("Valor", "Caso X");
            this._dgvTooltip.Columns.Add("Diferencia", "% Diferencia");

            // Alineaciones
            this._dgvTooltip.Columns["Valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this._dgvTooltip.Columns["Diferencia"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The grid is a child of the form, not of the chart, so its Location is in form client
            // coordinates, matching the PointToClient(Cursor.Position) calls in the handler.
            this.Controls.Add(this._dgvTooltip);
            this._dgvTooltip.BringToFront();
        }

        /// <summary>
        /// Draws one thumbnail per case that has a bitmap, centred under the case's x position, and
        /// records each rectangle. The width is the pixel gap between x = 1 and x = 2 minus 12,
        /// clamped to 30..110 px, and the height is 60 % of the width. For example, a 600 px plot
        /// with the range 0..7 gives about 85 px per step: the width is 73 and the height 43.
        /// </summary>
        private void grafico1ChartControl_Paint(object sender, PaintEventArgs e)
        {
            if (listaCasos == null || listaCasos.Count == 0) return;

            Graphics g = e.Graphics;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            Rectangle chartBounds = grafico1ChartControl.ChartArea.RenderBounds;

            int anchoThumb = 80; // Ancho por defecto
            // ValueToCoefficient gives the fraction of the axis span, so multiplying by the plot
            // width turns an axis value into pixels.
            if (listaCasos.Count > 1)
            {
                double x1 = grafico1ChartControl.PrimaryXAxis.ValueToCoefficient(1);
                double x2 = grafico1ChartControl.PrimaryXAxis.ValueToCoefficient(2);
                float pxX1 = chartBounds.Left + (float)x1 * chartBounds.Width;
                anchoThumb = (int)Math.Abs((chartBounds.Left + (float)x2 * chartBounds.Width) - pxX1) - 12;
            }
            else if (listaCasos.Count == 1)
            {
                // Si solo hay un caso, ajustamos su tamaño al 40% del ancho disponible, para que no se vea desproporcionado.
                anchoThumb = (int)(chartBounds.Width * 0.4);
            }
            // The 40 % single-case width is clamped too, so a 500 px plot gives 200, which is
            // clamped to 110.
            anchoThumb = Math.Max(30, Math.Min(anchoThumb, 110)); // Clamp: no más de 110px ni menos de 30px

            // Calculamos altura de la imagen según proporción
            int altoThumb = (int)(anchoThumb * 0.6);

            // Zona de título (reservamos espacio a 30px por debajo del chart para dibujar los títulos).
            int alturaTitulos = 30;
            int margenMinimo = 5;

            // Si la imagen excede la zona de títulos (porque también, el chart es muy pequeño), la reducimos para que no se superponga.
            int espacioDisponible = this.grafico1ChartControl.Height - chartBounds.Bottom - alturaTitulos - margenMinimo;
            if (altoThumb > espacioDisponible && espacioDisponible > 10) // Le pusimos más de 10 para asegurar que la imagen siempre tiene un tamaño mínimo >= 10px
            {
                altoThumb = espacioDisponible;
                anchoThumb = (int)(altoThumb / 0.6);
            }

            // Cleared every paint so that hit-testing always matches the layout just drawn.
            _rectangulosMiniaturas.Clear();

            // Iteramos los casos para dibujarlos
            for (int i = 0; i < listaCasos.Count; i++)
            {
                Caso c = listaCasos[i];
                if (dicMiniaturas.TryGetValue(c, out Bitmap img) && img != null)
                {
                    // Same case-to-x mapping as the axis setup and the tooltip: index 0 is at x =
                    // 1.
                    double valorX = i + 1;
                    double coef = grafico1ChartControl.PrimaryXAxis.ValueToCoefficient(valorX);

                    // Posición horizontal centrada respecto a la gráfica
                    int x = (int)(chartBounds.Left + ((float)coef * chartBounds.Width)) - (anchoThumb / 2);

                    // POSICIÓN VERTICAL: 30px de margen por debajo de la gráfica para no superponer la imagen a las etiquetas.
                    int y = chartBounds.Bottom + alturaTitulos;

                    Rectangle rect = new Rectangle(x, y, anchoThumb, altoThumb);

                    // Guardamos el rectángulo para Mouse_Click
                    _rectangulosMiniaturas.Add(c, rect);

                    // The white fill goes under the image, so transparent parts of the bitmap show
                    // white rather than the chart.
                    g.FillRectangle(Brushes.White, rect);
                    g.DrawImage(img, rect);
                    // Leer marca local del diccionario dinámico
                    bool? esSospechosa = null;
                    if (_marcasLocales.ContainsKey(c)) esSospechosa = _marcasLocales[c];

                    // Unmarked cases get a thin black border; marked cases get a 2 px red
                    // (suspicious) or green (original) border.
                    Pen borderPen = Pens.Black;
                    if (esSospechosa == true)
                        borderPen = new Pen(Color.Red, 2);
                    else if (esSospechosa == false)
                        borderPen = new Pen(Color.Green, 2);

                    g.DrawRectangle(borderPen, rect);
                }
            }
        }

        /// <summary>
        /// Only the right button is handled. The first stored rectangle containing the point
        /// decides the case, and the menu opens at the click point in chart coordinates.
        /// </summary>
        private void grafico1ChartControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                foreach (var kvp in _rectangulosMiniaturas)
                {
                    if (kvp.Value.Contains(e.Location))
                    {
                        _casoClickeado = kvp.Key;
                        _cmsPanelMiniatura.Show(this.grafico1ChartControl, e.Location);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Este método se dispara cada vez que el mouse pasa por encima de un punto en el gráfico.
        /// Su única función es extraer el eje X visual para saber sobre qué caso caímos,
        /// y luego mostrar u ocultar de inmediato nuestra grilla personalizada de Diferencias.
        /// </summary>
        private void Trackball_TrackballTooltipRendering(object sender, TrackballTooltipEventArgs args)
        {
            // Empty trackball text means there is no point under the cursor, so the grid is
            // hidden.
            if (string.IsNullOrEmpty(args.Text))
            {
                if (_dgvTooltip != null) _dgvTooltip.Visible = false;
                return;
            }

            // Checked first: when TipoGrafico equals the enum's default value and the metric is
            // PRESION, the grid is hidden and the trackball's own text is left as is.
            if (this.TipoGrafico == default(enTipoBaseGrafico) &&
               (this.TipoDato == enTipoDato.PRESION))
            {
                if (_dgvTooltip != null) _dgvTooltip.Visible = false;
                return;
            }
            else if (this.TipoGrafico == enTipoBaseGrafico.LINEA_EVOLUCION)
            {
                // Finds the first tooltip line whose text before ':' parses as an integer, for
                // example "3: 120.5" gives 3. This works because ConfigurarTrackball formats X as
                // "0"; a value like "2.5" would not parse.
                int ejeXRecibido = -1;
                // Leemos el número del eje X desde el texto del tooltip.
                string[] lineasTexto = args.Text.Replace("\r", "").Split('\n');
                foreach (string linea in lineasTexto)
                {
                    if (linea.Contains(":"))
                    {
                        string posibleDato = linea.Split(':')[0].Trim();
                        if (int.TryParse(posibleDato, out int valorX))
                        {
                            ejeXRecibido = valorX;
                            break;
                        }
                    }
                }

                // A value of 0 or no parsed value hides the grid; x = 0 is the empty position left
                // of the first case.
                if (ejeXRecibido > 0)
                {
                    // Within the same column, the grid is only moved to follow the mouse and the
                    // text is blanked, which avoids rebuilding the rows on every mouse move.
                    if (ejeXRecibido == _ultimoEjeXCalculado)
                    {
                        // En caso de que se siga moviendo dentro de la misma columna,
                        // solo movemos la grilla junto al mouse y ocultamos el texto del tooltip.
                        Point posMouse = this.PointToClient(Cursor.Position);
                        _dgvTooltip.Location = new Point(posMouse.X + 15, posMouse.Y + 15);

                        args.Text = ""; // Ocultamos tabla de texto
                        return;
                    }
                    _ultimoEjeXCalculado = ejeXRecibido;
                    // The cached value is updated before the range check. The empty columns after
                    // the last case (x = n+1, n+2) fail the check and fall through with the
                    // trackball text unchanged.
                    int indice = ejeXRecibido - 1;

                    if (indice >= 0 && indice < listaCasos.Count)
                    {
                        // Rows are rebuilt from the chart's current series, and the header reads
                        // the case label followed by the x number, for example "... 2".
                        _dgvTooltip.Rows.Clear();
                        _dgvTooltip.Columns["Metrica"].HeaderText = _textoHeaderMetrica;
                        _dgvTooltip.Columns["Valor"].HeaderText = $"{_textoHeaderCasoBase} {ejeXRecibido}";
                        _dgvTooltip.Columns["Diferencia"].HeaderText = _textoHeaderDiferencia;

                        Caso caso = listaCasos[indice];

                        // ==========================================================
                        // 1. Pintamos la cabecera central según la marca del diccionario
                        // ==========================================================
                        bool? esSospechosa = _marcasLocales.ContainsKey(caso) ? _marcasLocales[caso] : null;

                        if (esSospechosa == true)
                            this._dgvTooltip.Columns["Valor"].HeaderCell.Style.BackColor = Color.Red;
                        else if (esSospechosa == false)
                            this._dgvTooltip.Columns["Valor"].HeaderCell.Style.BackColor = Color.Green;
                        else
                            this._dgvTooltip.Columns["Valor"].HeaderCell.Style.BackColor = Color.Gray;

                        // ==========================================================
                        // 2. Llenamos una fila por serie con igual formato porcentual
                        // ==========================================================
                        foreach (ChartSeries serie in this.grafico1ChartControl.Series)
                        {
                            // Series with fewer points than the index, or with no name, add no
                            // row.
                            if (serie.Points.Count > indice && !string.IsNullOrEmpty(serie.Name))
                            {
                                double valorCaso = serie.Points[indice].YValues[0];
                                // The value cell shows the point's label text as the series
                                // builder styled it, not a number reformatted here.
                                string textoValor = serie.Styles[indice].Text;
                                string diffTexto = "";

                                // Each percentage compares a case with the previous one: from 80
                                // to 100 gives (100 - 80) / 80 * 100 = "+25.00 %", and from -50 to
                                // -40 gives 10 / 50 * 100 = "+20.00 %", because the divisor is the
                                // absolute value. The first case shows "-", and a previous value
                                // of 0 shows "N/A".
                                if (indice > 0)
                                {
                                    double valorAnterior = serie.Points[indice - 1].YValues[0];
                                    if (valorAnterior != 0)
                                    {
                                        double pct = ((valorCaso - valorAnterior) / Math.Abs(valorAnterior)) * 100;
                                        // Only positive changes get an explicit "+"; negative
                                        // values carry their own minus, and 0 prints as "0.00 %".
                                        string signo = pct > 0 ? "+" : "";
                                        diffTexto = $"{signo}{pct:F2} %";
                                    }
                                    else
                                    {
                                        diffTexto = "N/A";
                                    }
                                }
                                else
                                {
                                    diffTexto = "-";
                                }
                                // -------------------------------------------------------------
                                // Traducimos el nombre de la serie con el diccionario de fases
                                string nombreFaseBD = serie.Name;
                                string nombreFaseRend = nombreFaseBD;

                                // A known name with an empty translation keeps the raw series
                                // name; an unknown name such as "A_B" is shown as "A B".
                                if (_diccionarioTraduccionFases.TryGetValue(serie.Name, out string metricaTraducida))
                                {
                                    if (!string.IsNullOrEmpty(metricaTraducida))
                                        nombreFaseRend = metricaTraducida;
                                }
                                else
                                {
                                    nombreFaseRend = serie.Name.Replace("_", " ");
                                }

                                _dgvTooltip.Rows.Add(nombreFaseRend, textoValor, diffTexto);
                                // -------------------------------------------------------------
                            }
                        }

                        this._dgvTooltip.ClearSelection();

                        // The visible columns' widths are summed (Mono's GetColumnsWidth gives 0); the 3 px
                        // extra leaves room for the FixedSingle border.
                        int anchoCol = this._dgvTooltip.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                        // The height is the visible rows plus the header row, and the extra 3 px
                        // below leaves room for the border.
                        int altoFilas = this._dgvTooltip.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + this._dgvTooltip.ColumnHeadersHeight;

                        this._dgvTooltip.Width = anchoCol + 3;
                        this._dgvTooltip.Height = altoFilas + 3;

                        // The grid is placed 15 px right of and below the cursor so it does not
                        // sit under the pointer.
                        Point mousePos = this.PointToClient(Cursor.Position);
                        this._dgvTooltip.Location = new Point(mousePos.X + 15, mousePos.Y + 15);
                        this._dgvTooltip.Visible = true;
                        this._dgvTooltip.BringToFront();

                        // Clearing the text suppresses the trackball's own tooltip, so only the
                        // grid is seen.
                        args.Text = "";
                        return;
                    }
                }
                else
                {
                    // Reached when no column number was parsed or it was not positive.
                    if (this._dgvTooltip != null) this._dgvTooltip.Visible = false;
                }
            }
        }

        private void frmLineaDeTiempo_SizeChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Redraws the chart on activation; ActualizarGraficos skips it while the chart is hidden
        /// behind the loader.
        /// </summary>
        private void frmLineaDeTiempo_Activated(object sender, EventArgs e)
        {
            this.ActualizarGraficos();
        }
        private void frmLineaDeTiempo_Deactivate(object sender, EventArgs e)
        {
            this.ActualizarGraficos();
        }

        /// <summary>
        /// Rebuilds the chart for the current TipoGrafico, TipoDato and flags. The loader is shown,
        /// the old series are removed, the new series are added, and the axes are configured only
        /// when at least one series came back. The finally block always restores the chart view,
        /// even after an error.
        /// </summary>
        private async Task Graficar()
        {
            try
            {
                MostrarPantallaCargando(true);
                this.progressBar.Value = 20;

                // 1. Establecemos titulo
                EstablecerTituloDeGrafico();
                // The old series are cleared before building, so a null or empty result leaves an
                // empty chart with the previous axis settings.
                this.grafico1ChartControl.Series.Clear();

                // 2. Mostramos gráfico
                ChartSeriesCollection serieDeLineasDelTiempo = await GraficarEnChartControl();

                this.progressBar.Value = 60;

                if (serieDeLineasDelTiempo != null && serieDeLineasDelTiempo.Count > 0)
                {
                    foreach (ChartSeries serie in serieDeLineasDelTiempo)
                    {
                        this.grafico1ChartControl.Series.Add(serie); // <-- ¡Aquí se añaden las series al control!
                    }
                    // Must follow the Add loop: the axis setup reads the case count, and the
                    // label-offset pass reads the series points and the Y range.
                    ActualizarConfiguracionEjes(this.TipoDato);

                    this.progressBar.Value = 90;
                }
                // Resets the tooltip cache so the first hover after a redraw builds the grid from
                // the new series.
                this._ultimoEjeXCalculado = -1;
                if (this._dgvTooltip != null) this._dgvTooltip.Visible = false;
                this.progressBar.Value = 100;
                this.grafico1ChartControl.Visible = true;
                this.grafico1ChartControl.Refresh();
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
            finally
            {
                this.MostrarPantallaCargando(false);
            }
        }

        /// <summary>
        /// Marked async but contains no await, so it completes synchronously and Graficar continues
        /// without yielding.
        /// </summary>
        private async Task<ChartSeriesCollection> GraficarEnChartControl()
        {
            if (TipoGrafico == enTipoBaseGrafico.LINEA_EVOLUCION)
            {
                return dallalor.Core.Helpers.SyncfusionHelper.GraficarLineaEvolucion(listaCasos, this.TipoDato, VerLineasAereas, VerLineasFisicas, VerSoloTotales);
            }
            else
            {
                // A collection with no series; Graficar then adds nothing and skips the axis
                // setup.
                return new ChartSeriesCollection(new ChartModel());
            }
        }

        /// <summary>
        /// Swaps the chart and the loader panel: true hides the chart and brings the loader
        /// forward, false does the reverse. Update asks the chart to process pending painting
        /// immediately.
        /// </summary>
        private void MostrarPantallaCargando(bool mostrar)
        {
            this.grafico1ChartControl.Visible = (mostrar ? false : true);
            this.panelLoader.Visible = (mostrar ? true : false);
            if (mostrar)
            {
                this.panelLoader.BringToFront();
            }
            else
            {
                this.panelLoader.SendToBack();
            }
            this.grafico1ChartControl.Update();
        }

        /// <summary>
        /// Sets the label above the chart from TipoDato. A metric not listed in the switch leaves
        /// the title empty, and a chart type other than LINEA_EVOLUCION uses the unknown-chart
        /// text.
        /// </summary>
        private void EstablecerTituloDeGrafico()
        {
            string tituloGrafico = string.Empty;
            if (TipoGrafico == enTipoBaseGrafico.LINEA_EVOLUCION)
            {
                switch (this.TipoDato)
                {
                    case enTipoDato.HILO: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_LONGITUD_HILO_CASO"); break;
                    case enTipoDato.VELOCIDAD: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_VELOCIDAD_PROM_CASO"); break;
                    case enTipoDato.ACELERACION: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_ACELERACION_PROM_CASO"); break;
                    case enTipoDato.PRESION: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_PRESION_PROM_CASO"); break;
                    case enTipoDato.NIV: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIV_PROM_CASO"); break;
                    case enTipoDato.NIV_LONGITUD: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIV_LONGITUD_PROM_CASO"); break;
                    case enTipoDato.NIP: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIP_PROM_CASO"); break;
                    case enTipoDato.TIEMPO: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_TIEMPO_TOTAL_CASO"); break;
                    case enTipoDato.NIP_LONGITUD: tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIP_LONGITUD_PROM_CASO"); break;
                }
            }
            else
            {
                tituloGrafico = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_DESCONOCIDO");
            }

            lblTituloGrafico1.Text = tituloGrafico;
        }

        /// <summary>
        /// Styles the six metric buttons against the clicked one, and the phase buttons against the
        /// current flags. For example, with physical lines on and aerial off, the "only physical"
        /// button is highlighted; with both off, btnVerSoloTotales is the chosen button, and it is
        /// not among the three styled here.
        /// </summary>
        private void MarcarBotonTipoGraficoSeleccionado(Button boton)
        {
            ControlSeleccion(btnGrafLineaVel, boton);
            ControlSeleccion(btnGrafLineaAcel, boton);
            ControlSeleccion(btnGrafLineaPres, boton);
            ControlSeleccion(btnGrafLineaNivLongitud, boton);
            ControlSeleccion(btnGrafLineaNipLongitud, boton);
            ControlSeleccion(btnGrafLineaTiempo, boton);

            // Control para los nuevos botones de selección de líneas
            Button botonSeleccionadoLineas;
            if (VerLineasFisicas && VerLineasAereas)
                botonSeleccionadoLineas = this.btnVerLineasFisicasYAereas;
            else if (VerLineasFisicas && !VerLineasAereas)
                botonSeleccionadoLineas = this.btnVerLineasSoloFisicas;
            else if (!VerLineasFisicas && VerLineasAereas)
                botonSeleccionadoLineas = this.btnVerLineasSoloAereas;
            else
                botonSeleccionadoLineas = this.btnVerSoloTotales;

            ControlSeleccion(btnVerLineasSoloFisicas, botonSeleccionadoLineas);
            ControlSeleccion(btnVerLineasSoloAereas, botonSeleccionadoLineas);
            ControlSeleccion(btnVerLineasFisicasYAereas, botonSeleccionadoLineas);
        }

        /// <summary>
        /// Buttons are matched by Name. A match gets an orange border on white, and any other
        /// button a silver border on transparent.
        /// </summary>
        private void ControlSeleccion(Button botonControl, Button botonSeleccionado)
        {
            botonControl.FlatAppearance.BorderSize = 1;
            botonControl.FlatAppearance.BorderColor = (botonControl.Name == botonSeleccionado.Name) ? System.Drawing.Color.Orange : System.Drawing.Color.Silver;
            botonControl.BackColor = (botonControl.Name == botonSeleccionado.Name) ? System.Drawing.Color.White : System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// For each case with a graph, the drawing is temporarily replaced with points recalculated
        /// for a hidden 200x120 panel, rendered, and the image is copied into dicMiniaturas. The
        /// original drawing is restored in finally, even if rendering throws. Exceptions are caught
        /// here because an async void method has no caller to receive them.
        /// </summary>
        private async void InicializarMiniaturasFirmas()
        {
            try
            {
            if (listaCasos == null || listaCasos.Count == 0) return;
            // The dictionary is cleared first, so calling this again rebuilds every thumbnail
            // rather than adding to it.
            dicMiniaturas.Clear();
            // Panel fantasma
            int anchoFantasma = 200;
            int altoFantasma = 120;

            using (Panel panelFantasma = new Panel())
            {
                panelFantasma.Width = anchoFantasma;
                panelFantasma.Height = altoFantasma;

                // Calculamos las miniaturas
                foreach (Caso caso in listaCasos)
                {
                    if (caso.Grafo != null)
                    {
                        // Hace un backup del grafico que tenga el caso que venga en la lista recibida
                        GrafoDibujado backupGrafoDibujado = caso.Grafo.GrafoDibujado;

                        try
                        {
                            //Recrea el grafico para el caso actual
                            caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panelFantasma, caso, 1, true);

                            // Both traces are drawn and the panel is cleared first, so thumbnails
                            // do not depend on the chart's phase flags.
                            var request = new GrafoDibujoConfigRequest
                            {
                                VerTrazoFisico = true,
                                VerTrazoAereo = true,
                                LimpiarPanel =true
                            };

                            //responsable de dibujar la imagen del grafo en el panel fantasma
                            GrafoDibujoConfigResponse response = await _grafoHelper.DibujarGrafoAsync(CancellationToken.None,panelFantasma,caso,request);
                            if (response != null && response.ImagenGrafo != null)
                            {
                                // se trae la imagen desde el objeto response.ImagenGrafo recien generado para ese caso
                                dicMiniaturas.Add(caso, new System.Drawing.Bitmap(response.ImagenGrafo));
                            }
                        }
                        finally
                        {
                            // El backup lo vuelve a setear en el Grafico recibido para restaurar la estructura original
                            caso.Grafo.GrafoDibujado = backupGrafoDibujado;
                        }
                    }
                }
            }
            // The repaint runs grafico1ChartControl_Paint, which picks up the new bitmaps and
            // re-records the hit rectangles.
            this.grafico1ChartControl.Invalidate(); // Invalida el gráfico para que grafico1ChartControl_Paint dibuje las imágenes de dicMiniaturas
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }
        /// <summary>
        /// Forces the chart to redraw, but only while it is visible, so nothing is drawn while the
        /// loader panel covers it.
        /// </summary>
        private void ActualizarGraficos()
        {
            if (this.grafico1ChartControl != null && this.grafico1ChartControl.Visible)
            {
                this.grafico1ChartControl.Redraw(true);
            }
        }
        /// <summary>
        /// Shows the phase buttons the metric allows. PRESION and NIP pass (true, false, false):
        /// only "only physical" and "physical and aerial" appear, while "only aerial" and "only
        /// totals" are hidden.
        /// </summary>
        private void ConfigurarVisibilidadBotonesFase(bool verFisica, bool verAerea, bool verSoloTotales)
        {
            this.btnVerLineasSoloAereas.Visible = verAerea;
            this.btnVerLineasSoloFisicas.Visible = verFisica;
            this.btnVerLineasFisicasYAereas.Visible = (verFisica || verAerea);
            this.btnVerSoloTotales.Visible = verSoloTotales;
        }
        /// <summary>
        /// Spreads data labels that would overlap. For each point index, up to the point count of
        /// the first series, the values are sorted from high to low and grouped while neighbouring
        /// gaps stay under the pixel threshold; each label's orientation then depends on the group
        /// size and its rank. For example, with Y range 0..100, a 300 px area and a 60 px
        /// threshold, the values 90, 85 and 40 form {90, 85} (15 px apart) and {40} (135 px away).
        /// </summary>
        private void AjustarOffsetsPorSuperposicion(ChartControl chart, double umbralPixeles = 20.0)
        {
            if (chart.Series.Count == 0) return;

            int totalPuntos = chart.Series[0].Points.Count;
            double rangoY = chart.PrimaryYAxis.Range.Max - chart.PrimaryYAxis.Range.Min;

            if (rangoY <= 0) return; // Evitar división por cero si no hay eje fijo

            // Pixel distance uses the chart area height, or the whole control height when the area
            // has not been laid out yet.
            double alturaGrafico = chart.ChartArea.Bounds.Height > 0
                                   ? chart.ChartArea.Bounds.Height
                                   : chart.Height;

            for (int i = 0; i < totalPuntos; i++)
            {
                // Lista con las series y sus valores Y correspondiente al punto "i"
                var valoresEnX = chart.Series.Cast<ChartSeries>()
                                .Where(s => s.Points.Count > i)
                                .Select(s => new Tuple<ChartSeries, double>(s, s.Points[i].YValues[0]))
                                .OrderByDescending(p => p.Item2) // Ordenar de mayor a menor
                                .ToList();

                if (valoresEnX.Count == 0) continue;

                // Agrupar etiquetas que están demasiado cerca entre sí
                List<List<Tuple<ChartSeries, double>>> grupos = new List<List<Tuple<ChartSeries, double>>>();
                List<Tuple<ChartSeries, double>> grupoActual = new List<Tuple<ChartSeries, double>> { valoresEnX[0] };

                for (int j = 1; j < valoresEnX.Count; j++)
                {
                    // Only neighbours are compared, so a chain such as 90, 80, 70 at 45 px steps
                    // forms one group even though 90 and 70 are 90 px apart.
                    double distanciaEnPixeles = Math.Abs(valoresEnX[j - 1].Item2 - valoresEnX[j].Item2) / rangoY * alturaGrafico;

                    if (distanciaEnPixeles < umbralPixeles)
                    {
                        grupoActual.Add(valoresEnX[j]); // Forman parte del mismo grupo superpuesto
                    }
                    else
                    {
                        grupos.Add(grupoActual); // Terminar grupo anterior y abrir uno nuevo
                        grupoActual = new List<Tuple<ChartSeries, double>> { valoresEnX[j] };
                    }
                }
                grupos.Add(grupoActual);

                foreach (var grupo in grupos)
                {
                    for (int k = 0; k < grupo.Count; k++)
                    {
                        ChartStyleInfo etiqueta = grupo[k].Item1.Styles[i];
                        etiqueta.TextOffset = 5;

                        // Within a group, rank 0 is the highest value. Groups of four or more give
                        // the same orientation to every rank from 3 onward.
                        if (grupo.Count == 1)
                        {
                            // Única serie en este punto
                            etiqueta.TextOrientation = (ChartTextOrientation)1;
                        }
                        else if (grupo.Count == 2)
                        {
                            // Dos series superpuestas: la de mayor Y y la de menor Y se separan
                            etiqueta.TextOrientation = (k == 0) ? (ChartTextOrientation)1 : (ChartTextOrientation)7;
                        }
                        else if (grupo.Count == 3)
                        {
                            // Tres series superpuestas
                            if (k == 0) etiqueta.TextOrientation = (ChartTextOrientation)1;
                            else if (k == 1) etiqueta.TextOrientation = (ChartTextOrientation)5;
                            else etiqueta.TextOrientation = (ChartTextOrientation)7;
                        }
                        else
                        {
                            // Cuatro o más series superpuestas
                            if (k == 0) etiqueta.TextOrientation = (ChartTextOrientation)1;
                            else if (k == 1) etiqueta.TextOrientation = (ChartTextOrientation)5;
                            else if (k == 2) etiqueta.TextOrientation = (ChartTextOrientation)3;
                            else etiqueta.TextOrientation = (ChartTextOrientation)7;
                        }
                    }
                }
            }
        }
        // =========================================================================
        // 1. CAMPOS Y VARIABLES DE ESTADO
        // =========================================================================

        private Dictionary<string, string> _diccionarioTraduccionFases;
        /// <summary>
        /// Created in Load by ConfigurarTooltipTabla and null before that; it floats over the chart
        /// and replaces the trackball's text tooltip.
        /// </summary>
        private DataGridView _dgvTooltip;

        // =========================================================================
        // EVENTOS DEL MENÚ CONTEXTUAL
        // =========================================================================
        
        private void MarcarComoOriginal_Click(object sender, EventArgs e)
        {
            // false marks the right-clicked case as original: a green border and a green header.
            ActualizarMarcaCaso(false);
        }

        private void MarcarComoSospechosa_Click(object sender, EventArgs e)
        {
            // true marks the right-clicked case as suspicious: a red border and a red header.
            ActualizarMarcaCaso(true);
        }

        private void Desmarcar_Click(object sender, EventArgs e)
        {
            ActualizarMarcaCaso(null); // Desmarcar (sin marca)
        }

        /// <summary>
        /// The default chart, clicked by Load through PerformClick. It keeps the current phase
        /// flags, unlike the pressure and NIP buttons, which reset them.
        /// </summary>
        private async void btnGrafLineaLongitud_Click(object sender, EventArgs e) // Hilo
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.HILO;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                // All four phase buttons are visible for this metric.
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblHilo_Titulo");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }
        /// <summary>
        /// Velocity with the current phase flags; the tooltip header uses the velocity index label.
        /// </summary>
        private async void btnGrafLineaVel_Click(object sender, EventArgs e) // Velocidad
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.VELOCIDAD;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblIndVelo");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Acceleration keeps the Y minimum the helper computes instead of forcing it to 0.
        /// </summary>
        private async void btnGrafLineaAcel_Click(object sender, EventArgs e) // Aceleracion
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.ACELERACION;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblIndAcel");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// The flags are reset to both line types on before MarcarBotonTipoGraficoSeleccionado
        /// runs, so the combined phase button shows as selected, and only the physical-phase
        /// buttons stay visible.
        /// </summary>
        private async void btnGrafLineaPres_Click(object sender, EventArgs e) // Presion
        {
            try
            {
                this.VerLineasAereas = true;
                this.VerLineasFisicas = true;
                this.VerSoloTotales = false;
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.PRESION;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, false, false);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblPresion");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// The tooltip header reuses the NIV chart title resource.
        /// </summary>
        private async void btnGrafLineaNivLongitud_Click(object sender, EventArgs e) // Nivel
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.NIV;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIV_PROM_CASO");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Same flag reset and button visibility as the pressure chart; the Y values print as whole
        /// numbers.
        /// </summary>
        private async void btnGrafLineaNipLongitud_Click(object sender, EventArgs e) // Nip
        {
            try
            {
                this.VerLineasAereas = true;
                this.VerLineasFisicas = true;
                this.VerSoloTotales = false;
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.NIP;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, false, false);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("GRAFICO_TITULO_NIP_PROM_CASO");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Time chart; the tooltip header uses the time button's resource text.
        /// </summary>
        private async void btnGrafLineaTiempo_Click(object sender, EventArgs e) // Tiempo
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.TIEMPO;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("btnGrafBarraTiempo");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Same state as the velocity button. This button is not one of the six compared in
        /// MarcarBotonTipoGraficoSeleccionado, so none of those six shows as selected.
        /// </summary>
        private async void btnGrafLineaVelFase_Click(object sender, EventArgs e)
        {
            try
            {
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.VELOCIDAD;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, true, true);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblIndVelo");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Same state as btnGrafLineaPres_Click; only the clicked button differs for the selection
        /// styling.
        /// </summary>
        private async void btnGrafLineaPresPorFase_Click(object sender, EventArgs e)
        {
            try
            {
                this.VerLineasAereas = true;
                this.VerLineasFisicas = true;
                this.VerSoloTotales = false;
                TipoGrafico = enTipoBaseGrafico.LINEA_EVOLUCION;
                TipoDato = enTipoDato.PRESION;
                MarcarBotonTipoGraficoSeleccionado(sender as Button);
                ConfigurarVisibilidadBotonesFase(true, false, false);
                _textoHeaderMetrica = ResourceLocalize.ObtenerRecurso("lblPresion");
                await Graficar();
                this.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// The phase filter buttons change only the flags and redraw. TipoDato and the button
        /// styling stay as they were.
        /// </summary>
        private async void btnVerLineasSoloFisicas_Click(object sender, EventArgs e)
        {
            try
            {
                this.VerLineasFisicas = true;
                this.VerLineasAereas = false;
                this.VerSoloTotales = false;
                await Graficar();

                this.btnVerLineasSoloAereas.Refresh();
                this.btnVerSoloTotales.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Shows aerial lines only, with the metric unchanged.
        /// </summary>
        private async void btnVerLineasSoloAereas_Click(object sender, EventArgs e)
        {
            try
            {
                this.VerLineasFisicas = false;
                this.VerLineasAereas = true;
                this.VerSoloTotales = false;
                await Graficar();
                
                this.btnVerLineasSoloFisicas.Refresh();
                this.btnVerSoloTotales.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Both line flags off and totals on; the series builder and the Y-range helper receive
        /// this combination.
        /// </summary>
        private async void btnVerSoloTotales_Click(object sender, EventArgs e)
        {
            try
            {
                this.VerLineasFisicas = false;
                this.VerLineasAereas = false;
                this.VerSoloTotales = true;
                await Graficar();

                this.btnVerLineasSoloAereas.Refresh();
                this.btnVerSoloTotales.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        /// <summary>
        /// Restores both line types with totals off, the same flags the pressure and NIP buttons
        /// set.
        /// </summary>
        private async void btnVerLineasFisicasYAereas_Click(object sender, EventArgs e)
        {
            try
            {
                this.VerLineasFisicas = true;
                this.VerLineasAereas = true;
                this.VerSoloTotales = false;
                await Graficar();
                this.btnVerLineasFisicasYAereas.Refresh();
            }
            catch (Exception exc)
            {
                this.MostrarMensaje(exc);
            }
        }

        // =========================================================================
        // DISEÑADOR
        // =========================================================================

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnGrafLineaNivLongitud;
        private System.Windows.Forms.Button btnGrafLineaNipLongitud;
        private System.Windows.Forms.Button btnGrafLineaAcel;
        private System.Windows.Forms.Button btnGrafLineaTiempo;
        private System.Windows.Forms.Button btnGrafLineaPres;
        private System.Windows.Forms.Button btnGrafLineaVel;
        private System.Windows.Forms.Label lblTituloGrafico1;
        /// <summary>
        /// Hidden by default; MostrarPantallaCargando shows it over the chart while Graficar runs.
        /// </summary>
        private System.Windows.Forms.Panel panelLoader;
        /// <summary>
        /// Graficar moves it through 20, 60, 90 and 100 as the chart builds.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBar;
        /// <summary>
        /// Drawn over by the Paint handler; its designer series are removed by the first Graficar.
        /// </summary>
        private Syncfusion.Windows.Forms.Chart.ChartControl grafico1ChartControl;
        private System.Windows.Forms.Button btnVerLineasSoloFisicas;
        private System.Windows.Forms.Button btnVerSoloTotales;
        private System.Windows.Forms.Button btnVerLineasSoloAereas;
        private System.Windows.Forms.Button btnGrafLineaPresPorFase;
        private System.Windows.Forms.Button btnGrafLineaVelFase;
        private System.Windows.Forms.Button btnVerLineasFisicasYAereas;
        private System.Windows.Forms.Button btnGrafLineaLongitud;

        /// <summary>
        /// InitializeComponent leaves components unassigned, so the form's controls are released
        /// through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. The two sample series with five points each are only
        /// placeholders until Graficar clears Series; the phase buttons start hidden until a metric
        /// button shows them; and Load is wired here, so frmLineaDeEvolucion_Load runs when the
        /// form first loads.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLineaDeEvolucion));
            Syncfusion.Windows.Forms.Chart.ChartSeries chartSeries1 = new Syncfusion.Windows.Forms.Chart.ChartSeries();
            Syncfusion.Windows.Forms.Chart.ChartCustomShapeInfo chartCustomShapeInfo1 = new Syncfusion.Windows.Forms.Chart.ChartCustomShapeInfo();
            Syncfusion.Windows.Forms.Chart.ChartLineInfo chartLineInfo1 = new Syncfusion.Windows.Forms.Chart.ChartLineInfo();
            Syncfusion.Windows.Forms.Chart.ChartSeries chartSeries2 = new Syncfusion.Windows.Forms.Chart.ChartSeries();
            Syncfusion.Windows.Forms.Chart.ChartCustomShapeInfo chartCustomShapeInfo2 = new Syncfusion.Windows.Forms.Chart.ChartCustomShapeInfo();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem chartToolBarSaveItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem chartToolBarCopyItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem chartToolBarPrintItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem chartToolBarPrintPreviewItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter chartToolBarSplitter1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem chartToolBarPaletteItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem chartToolBarStyleItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem chartToolBarTypeItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem chartToolBarSeries3DItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem chartToolBarShowLegendItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem();
            this.btnGrafLineaNivLongitud = new System.Windows.Forms.Button();
            this.btnGrafLineaNipLongitud = new System.Windows.Forms.Button();
            this.btnGrafLineaAcel = new System.Windows.Forms.Button();
            this.btnGrafLineaTiempo = new System.Windows.Forms.Button();
            this.btnGrafLineaPres = new System.Windows.Forms.Button();
            this.btnGrafLineaVel = new System.Windows.Forms.Button();
            this.lblTituloGrafico1 = new System.Windows.Forms.Label();
            this.panelLoader = new System.Windows.Forms.Panel();
            this.progressBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.grafico1ChartControl = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.btnVerLineasSoloFisicas = new System.Windows.Forms.Button();
            this.btnVerSoloTotales = new System.Windows.Forms.Button();
            this.btnVerLineasSoloAereas = new System.Windows.Forms.Button();
            this.btnGrafLineaPresPorFase = new System.Windows.Forms.Button();
            this.btnGrafLineaVelFase = new System.Windows.Forms.Button();
            this.btnVerLineasFisicasYAereas = new System.Windows.Forms.Button();
            this.btnGrafLineaLongitud = new System.Windows.Forms.Button();
            this.panelLoader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGrafLineaNivLongitud
            // 
            this.btnGrafLineaNivLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaNivLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaNivLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaNivLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaNivLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaNivLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaNivLongitud.Image")));
            this.btnGrafLineaNivLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaNivLongitud.Location = new System.Drawing.Point(350, 13);
            this.btnGrafLineaNivLongitud.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaNivLongitud.Name = "btnGrafLineaNivLongitud";
            this.btnGrafLineaNivLongitud.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaNivLongitud.TabIndex = 105;
            this.btnGrafLineaNivLongitud.Tag = "0";
            this.btnGrafLineaNivLongitud.Text = "NIV por caso";
            this.btnGrafLineaNivLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaNivLongitud.UseVisualStyleBackColor = true;
            this.btnGrafLineaNivLongitud.Click += new System.EventHandler(this.btnGrafLineaNivLongitud_Click);
            // 
            // btnGrafLineaNipLongitud
            // 
            this.btnGrafLineaNipLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaNipLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaNipLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaNipLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaNipLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaNipLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaNipLongitud.Image")));
            this.btnGrafLineaNipLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaNipLongitud.Location = new System.Drawing.Point(517, 13);
            this.btnGrafLineaNipLongitud.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaNipLongitud.Name = "btnGrafLineaNipLongitud";
            this.btnGrafLineaNipLongitud.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaNipLongitud.TabIndex = 104;
            this.btnGrafLineaNipLongitud.Tag = "0";
            this.btnGrafLineaNipLongitud.Text = "NIP por \r\ncaso";
            this.btnGrafLineaNipLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaNipLongitud.UseVisualStyleBackColor = true;
            this.btnGrafLineaNipLongitud.Click += new System.EventHandler(this.btnGrafLineaNipLongitud_Click);
            // 
            // btnGrafLineaAcel
            // 
            this.btnGrafLineaAcel.BackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaAcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaAcel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaAcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaAcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaAcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaAcel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaAcel.Image")));
            this.btnGrafLineaAcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaAcel.Location = new System.Drawing.Point(96, 13);
            this.btnGrafLineaAcel.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaAcel.Name = "btnGrafLineaAcel";
            this.btnGrafLineaAcel.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaAcel.TabIndex = 103;
            this.btnGrafLineaAcel.Tag = "0";
            this.btnGrafLineaAcel.Text = "Línea de Aceleración";
            this.btnGrafLineaAcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaAcel.UseVisualStyleBackColor = false;
            this.btnGrafLineaAcel.Click += new System.EventHandler(this.btnGrafLineaAcel_Click);
            // 
            // btnGrafLineaTiempo
            // 
            this.btnGrafLineaTiempo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaTiempo.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaTiempo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaTiempo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaTiempo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaTiempo.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaTiempo.Image")));
            this.btnGrafLineaTiempo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaTiempo.Location = new System.Drawing.Point(685, 13);
            this.btnGrafLineaTiempo.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaTiempo.Name = "btnGrafLineaTiempo";
            this.btnGrafLineaTiempo.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaTiempo.TabIndex = 97;
            this.btnGrafLineaTiempo.Tag = "0";
            this.btnGrafLineaTiempo.Text = "Lineas de tiempo";
            this.btnGrafLineaTiempo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaTiempo.UseVisualStyleBackColor = true;
            this.btnGrafLineaTiempo.Click += new System.EventHandler(this.btnGrafLineaTiempo_Click);
            // 
            // btnGrafLineaPres
            // 
            this.btnGrafLineaPres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaPres.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaPres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaPres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaPres.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaPres.Image")));
            this.btnGrafLineaPres.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaPres.Location = new System.Drawing.Point(180, 13);
            this.btnGrafLineaPres.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaPres.Name = "btnGrafLineaPres";
            this.btnGrafLineaPres.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaPres.TabIndex = 101;
            this.btnGrafLineaPres.Tag = "0";
            this.btnGrafLineaPres.Text = "Línea de Presión";
            this.btnGrafLineaPres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaPres.UseVisualStyleBackColor = true;
            this.btnGrafLineaPres.Click += new System.EventHandler(this.btnGrafLineaPres_Click);
            // 
            // btnGrafLineaVel
            // 
            this.btnGrafLineaVel.BackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaVel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaVel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaVel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaVel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaVel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaVel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaVel.Image")));
            this.btnGrafLineaVel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaVel.Location = new System.Drawing.Point(12, 13);
            this.btnGrafLineaVel.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaVel.Name = "btnGrafLineaVel";
            this.btnGrafLineaVel.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaVel.TabIndex = 102;
            this.btnGrafLineaVel.Tag = "0";
            this.btnGrafLineaVel.Text = "Línea de Velocidad";
            this.btnGrafLineaVel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaVel.UseVisualStyleBackColor = false;
            this.btnGrafLineaVel.Click += new System.EventHandler(this.btnGrafLineaVel_Click);
            // 
            // lblTituloGrafico1
            // 
            this.lblTituloGrafico1.AutoSize = true;
            this.lblTituloGrafico1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloGrafico1.Location = new System.Drawing.Point(8, 116);
            this.lblTituloGrafico1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTituloGrafico1.Name = "lblTituloGrafico1";
            this.lblTituloGrafico1.Size = new System.Drawing.Size(124, 20);
            this.lblTituloGrafico1.TabIndex = 96;
            this.lblTituloGrafico1.Text = "Título del gráfico";
            // 
            // panelLoader
            // 
            this.panelLoader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLoader.Controls.Add(this.progressBar);
            this.panelLoader.Location = new System.Drawing.Point(12, 139);
            this.panelLoader.Name = "panelLoader";
            this.panelLoader.Size = new System.Drawing.Size(1038, 376);
            this.panelLoader.TabIndex = 106;
            this.panelLoader.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackMultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.BackSegments = false;
            this.progressBar.CustomText = null;
            this.progressBar.CustomWaitingRender = false;
            this.progressBar.ForegroundImage = null;
            this.progressBar.Location = new System.Drawing.Point(315, 129);
            this.progressBar.MultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.Name = "progressBar";
            this.progressBar.SegmentWidth = 12;
            this.progressBar.Size = new System.Drawing.Size(429, 35);
            this.progressBar.TabIndex = 93;
            this.progressBar.WaitingGradientWidth = 400;
            // 
            // grafico1ChartControl
            // 
            this.grafico1ChartControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grafico1ChartControl.CalcRegions = false;
            this.grafico1ChartControl.ChartArea.AutoScale = true;
            this.grafico1ChartControl.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.grafico1ChartControl.ChartArea.CursorLocation = new System.Drawing.Point(0, 0);
            this.grafico1ChartControl.ChartArea.CursorReDraw = false;
            this.grafico1ChartControl.DataSourceName = "[none]";
            this.grafico1ChartControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grafico1ChartControl.IsWindowLess = false;
            this.grafico1ChartControl.KeyZoom = true;
            // 
            // 
            // 
            this.grafico1ChartControl.Legend.Location = new System.Drawing.Point(1052, 39);
            this.grafico1ChartControl.Legend.Margin = new System.Windows.Forms.Padding(4);
            this.grafico1ChartControl.Legend.Visible = false;
            this.grafico1ChartControl.Localize = null;
            this.grafico1ChartControl.Location = new System.Drawing.Point(16, 143);
            this.grafico1ChartControl.Margin = new System.Windows.Forms.Padding(4);
            this.grafico1ChartControl.Name = "grafico1ChartControl";
            this.grafico1ChartControl.PrimaryXAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico1ChartControl.PrimaryXAxis.Margin = true;
            this.grafico1ChartControl.PrimaryXAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico1ChartControl.PrimaryYAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico1ChartControl.PrimaryYAxis.Margin = true;
            this.grafico1ChartControl.PrimaryYAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico1ChartControl.ScrollPrecision = 1;
            chartSeries1.FancyToolTip.ResizeInsideSymbol = true;
            chartSeries1.Name = "Default0";
            chartSeries1.Points.Add(1D, 55D);
            chartSeries1.Points.Add(2D, 70D);
            chartSeries1.Points.Add(3D, 80D);
            chartSeries1.Points.Add(4D, 65D);
            chartSeries1.Points.Add(5D, 75D);
            chartSeries1.Resolution = 0D;
            chartSeries1.StackingGroup = "Default Group";
            chartSeries1.Style.AltTagFormat = "";
            chartSeries1.Style.Callout.Font.Facename = "Microsoft Sans Serif";
            chartSeries1.Style.DrawTextShape = false;
            chartSeries1.Style.Font.Facename = "Microsoft Sans Serif";
            chartLineInfo1.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
            chartLineInfo1.Color = System.Drawing.SystemColors.ControlText;
            chartLineInfo1.DashPattern = null;
            chartLineInfo1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            chartLineInfo1.Width = 1F;
            chartCustomShapeInfo1.Border = chartLineInfo1;
            chartCustomShapeInfo1.Color = System.Drawing.SystemColors.HighlightText;
            chartCustomShapeInfo1.Type = Syncfusion.Windows.Forms.Chart.ChartCustomShape.Square;
            chartSeries1.Style.TextShape = chartCustomShapeInfo1;
            chartSeries1.Text = "Default0";
            chartSeries2.FancyToolTip.ResizeInsideSymbol = true;
            chartSeries2.Name = "Default1";
            chartSeries2.Points.Add(1D, 70D);
            chartSeries2.Points.Add(2D, 35D);
            chartSeries2.Points.Add(3D, 65D);
            chartSeries2.Points.Add(4D, 25D);
            chartSeries2.Points.Add(5D, 50D);
            chartSeries2.Resolution = 0D;
            chartSeries2.StackingGroup = "Default Group";
            chartSeries2.Style.AltTagFormat = "";
            chartSeries2.Style.Callout.Font.Facename = "Microsoft Sans Serif";
            chartSeries2.Style.DrawTextShape = false;
            chartSeries2.Style.Font.Facename = "Microsoft Sans Serif";
            chartCustomShapeInfo2.Border = chartLineInfo1;
            chartCustomShapeInfo2.Color = System.Drawing.SystemColors.HighlightText;
            chartCustomShapeInfo2.Type = Syncfusion.Windows.Forms.Chart.ChartCustomShape.Square;
            chartSeries2.Style.TextShape = chartCustomShapeInfo2;
            chartSeries2.Text = "Default1";
            this.grafico1ChartControl.Series.Add(chartSeries1);
            this.grafico1ChartControl.Series.Add(chartSeries2);
            this.grafico1ChartControl.Size = new System.Drawing.Size(1030, 334);
            this.grafico1ChartControl.TabIndex = 94;
            // 
            // 
            // 
            this.grafico1ChartControl.Title.Name = "Default";
            // 
            // 
            // 
            this.grafico1ChartControl.ToolBar.EnableDefaultItems = false;
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarSaveItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarCopyItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarPrintItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarPrintPreviewItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarSplitter1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarPaletteItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarStyleItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarTypeItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarSeries3DItem1);
            this.grafico1ChartControl.ToolBar.Items.Add(chartToolBarShowLegendItem1);
            this.grafico1ChartControl.VisualTheme = "";
            // 
            // btnVerLineasSoloFisicas
            // 
            this.btnVerLineasSoloFisicas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerLineasSoloFisicas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerLineasSoloFisicas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerLineasSoloFisicas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerLineasSoloFisicas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerLineasSoloFisicas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerLineasSoloFisicas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerLineasSoloFisicas.Image")));
            this.btnVerLineasSoloFisicas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasSoloFisicas.Location = new System.Drawing.Point(806, 13);
            this.btnVerLineasSoloFisicas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerLineasSoloFisicas.Name = "btnVerLineasSoloFisicas";
            this.btnVerLineasSoloFisicas.Size = new System.Drawing.Size(151, 32);
            this.btnVerLineasSoloFisicas.TabIndex = 111;
            this.btnVerLineasSoloFisicas.Text = "Solo físicas";
            this.btnVerLineasSoloFisicas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasSoloFisicas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerLineasSoloFisicas.UseVisualStyleBackColor = false;
            this.btnVerLineasSoloFisicas.Visible = false;
            this.btnVerLineasSoloFisicas.Click += new System.EventHandler(this.btnVerLineasSoloFisicas_Click);
            // 
            // btnVerSoloTotales
            // 
            this.btnVerSoloTotales.BackColor = System.Drawing.Color.Transparent;
            this.btnVerSoloTotales.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerSoloTotales.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerSoloTotales.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerSoloTotales.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerSoloTotales.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerSoloTotales.Image = ((System.Drawing.Image)(resources.GetObject("btnVerSoloTotales.Image")));
            this.btnVerSoloTotales.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerSoloTotales.Location = new System.Drawing.Point(965, 13);
            this.btnVerSoloTotales.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerSoloTotales.Name = "btnVerSoloTotales";
            this.btnVerSoloTotales.Size = new System.Drawing.Size(87, 112);
            this.btnVerSoloTotales.TabIndex = 109;
            this.btnVerSoloTotales.Text = "Solo totales";
            this.btnVerSoloTotales.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerSoloTotales.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerSoloTotales.UseVisualStyleBackColor = false;
            this.btnVerSoloTotales.Visible = false;
            this.btnVerSoloTotales.Click += new System.EventHandler(this.btnVerSoloTotales_Click);
            // 
            // btnVerLineasSoloAereas
            // 
            this.btnVerLineasSoloAereas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerLineasSoloAereas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerLineasSoloAereas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerLineasSoloAereas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerLineasSoloAereas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerLineasSoloAereas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerLineasSoloAereas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerLineasSoloAereas.Image")));
            this.btnVerLineasSoloAereas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasSoloAereas.Location = new System.Drawing.Point(806, 53);
            this.btnVerLineasSoloAereas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerLineasSoloAereas.Name = "btnVerLineasSoloAereas";
            this.btnVerLineasSoloAereas.Size = new System.Drawing.Size(151, 32);
            this.btnVerLineasSoloAereas.TabIndex = 110;
            this.btnVerLineasSoloAereas.Text = "Solo aéreas";
            this.btnVerLineasSoloAereas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasSoloAereas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerLineasSoloAereas.UseVisualStyleBackColor = false;
            this.btnVerLineasSoloAereas.Visible = false;
            this.btnVerLineasSoloAereas.Click += new System.EventHandler(this.btnVerLineasSoloAereas_Click);
            // 
            // btnGrafLineaPresPorFase
            // 
            this.btnGrafLineaPresPorFase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaPresPorFase.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaPresPorFase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaPresPorFase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaPresPorFase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaPresPorFase.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaPresPorFase.Image")));
            this.btnGrafLineaPresPorFase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaPresPorFase.Location = new System.Drawing.Point(433, 13);
            this.btnGrafLineaPresPorFase.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaPresPorFase.Name = "btnGrafLineaPresPorFase";
            this.btnGrafLineaPresPorFase.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaPresPorFase.TabIndex = 112;
            this.btnGrafLineaPresPorFase.Tag = "0";
            this.btnGrafLineaPresPorFase.Text = "Presión por\r\nfase";
            this.btnGrafLineaPresPorFase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaPresPorFase.UseVisualStyleBackColor = true;
            this.btnGrafLineaPresPorFase.Click += new System.EventHandler(this.btnGrafLineaPresPorFase_Click);
            // 
            // btnGrafLineaVelFase
            // 
            this.btnGrafLineaVelFase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaVelFase.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaVelFase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaVelFase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaVelFase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaVelFase.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaVelFase.Image")));
            this.btnGrafLineaVelFase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaVelFase.Location = new System.Drawing.Point(265, 13);
            this.btnGrafLineaVelFase.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaVelFase.Name = "btnGrafLineaVelFase";
            this.btnGrafLineaVelFase.Size = new System.Drawing.Size(79, 97);
            this.btnGrafLineaVelFase.TabIndex = 113;
            this.btnGrafLineaVelFase.Tag = "0";
            this.btnGrafLineaVelFase.Text = "Velocidad por fase";
            this.btnGrafLineaVelFase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaVelFase.UseVisualStyleBackColor = true;
            this.btnGrafLineaVelFase.Click += new System.EventHandler(this.btnGrafLineaVelFase_Click);
            // 
            // btnVerLineasFisicasYAereas
            // 
            this.btnVerLineasFisicasYAereas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerLineasFisicasYAereas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerLineasFisicasYAereas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerLineasFisicasYAereas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerLineasFisicasYAereas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerLineasFisicasYAereas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerLineasFisicasYAereas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerLineasFisicasYAereas.Image")));
            this.btnVerLineasFisicasYAereas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasFisicasYAereas.Location = new System.Drawing.Point(806, 93);
            this.btnVerLineasFisicasYAereas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerLineasFisicasYAereas.Name = "btnVerLineasFisicasYAereas";
            this.btnVerLineasFisicasYAereas.Size = new System.Drawing.Size(151, 32);
            this.btnVerLineasFisicasYAereas.TabIndex = 114;
            this.btnVerLineasFisicasYAereas.Text = "Lineas físicas y aéreas";
            this.btnVerLineasFisicasYAereas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerLineasFisicasYAereas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerLineasFisicasYAereas.UseVisualStyleBackColor = false;
            this.btnVerLineasFisicasYAereas.Visible = false;
            this.btnVerLineasFisicasYAereas.Click += new System.EventHandler(this.btnVerLineasFisicasYAereas_Click);
            // 
            // btnGrafLineaLongitud
            // 
            this.btnGrafLineaLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaLongitud.Image")));
            this.btnGrafLineaLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaLongitud.Location = new System.Drawing.Point(599, 13);
            this.btnGrafLineaLongitud.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaLongitud.Name = "btnGrafLineaLongitud";
            this.btnGrafLineaLongitud.Size = new System.Drawing.Size(83, 97);
            this.btnGrafLineaLongitud.TabIndex = 115;
            this.btnGrafLineaLongitud.Tag = "0";
            this.btnGrafLineaLongitud.Text = "Lineas de Longitud";
            this.btnGrafLineaLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaLongitud.UseVisualStyleBackColor = true;
            this.btnGrafLineaLongitud.Click += new System.EventHandler(this.btnGrafLineaLongitud_Click);
            // 
            // frmLineaDeEvolucion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 481);
            this.Controls.Add(this.btnGrafLineaLongitud);
            this.Controls.Add(this.btnVerLineasFisicasYAereas);
            this.Controls.Add(this.btnGrafLineaPresPorFase);
            this.Controls.Add(this.btnGrafLineaVelFase);
            this.Controls.Add(this.btnVerLineasSoloFisicas);
            this.Controls.Add(this.btnVerSoloTotales);
            this.Controls.Add(this.btnVerLineasSoloAereas);
            this.Controls.Add(this.grafico1ChartControl);
            this.Controls.Add(this.panelLoader);
            this.Controls.Add(this.btnGrafLineaNivLongitud);
            this.Controls.Add(this.btnGrafLineaNipLongitud);
            this.Controls.Add(this.btnGrafLineaAcel);
            this.Controls.Add(this.btnGrafLineaTiempo);
            this.Controls.Add(this.btnGrafLineaPres);
            this.Controls.Add(this.btnGrafLineaVel);
            this.Controls.Add(this.lblTituloGrafico1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLineaDeEvolucion";
            this.Text = "frmLineaDeEvolucion";
            this.Load += new System.EventHandler(this.frmLineaDeEvolucion_Load);
            this.panelLoader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
