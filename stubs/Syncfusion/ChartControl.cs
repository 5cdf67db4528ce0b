// Stands in for the Syncfusion library (Syncfusion.Windows.Forms.Chart.ChartControl), a paid
// library that can't be had here: a Control that holds its series, axes and legend and paints them
// plainly with GDI+ (lines, areas, columns and bars drawn upright, stacked columns, pie), so that
// DrawToBitmap gives the same picture. Skins, toolbar, crosshair and themes are kept and ignored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartControl : Control
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _ultimoTextoTooltip;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Series = new ChartSeriesCollection(new ChartModel());
            Series.Changed += (s, e) => Invalidate();
            PrimaryXAxis = new ChartAxis(this, ChartOrientation.Horizontal);
            PrimaryYAxis = new ChartAxis(this, ChartOrientation.Vertical);
            ChartArea = new ChartArea(this);
        }

        public ChartSeriesCollection Series { get; }
        public ChartAxis PrimaryXAxis { get; }
        public ChartAxis PrimaryYAxis { get; }
        public ChartArea ChartArea { get; }
        public ChartLegend Legend { get; } = new ChartLegend();
        public ChartTitle Title { get; } = new ChartTitle();
        public ChartToolBar ToolBar { get; } = new ChartToolBar();
        public ChartCrosshair Crosshair { get; } = new ChartCrosshair();
        public ChartBorderAppearance BorderAppearance { get; } = new ChartBorderAppearance();
        public ChartMargins ChartAreaMargins { get; } = new ChartMargins();
        public ChartTrackball Trackball { get; set; } = new ChartTrackball();

        /// <summary>
        /// CalcRegions is stored but has no effect: OnMouseDown hit-tests points on every click. In
        /// Syncfusion, chart regions are computed only when CalcRegions is true.
        /// </summary>
        public bool CalcRegions { get; set; }
        public bool IsWindowLess { get; set; }
        public bool KeyZoom { get; set; }
        /// <summary>
        /// ShowScrollBars is stored but never read, so no scroll bars appear. Syncfusion shows axis
        /// scroll bars when this is set.
        /// </summary>
        public bool ShowScrollBars { get; set; }
        /// <summary>
        /// ShowToolTips is stored but never read, so hovering a point shows no tooltip of its own.
        /// The only tooltip here is the trackball text built in OnMouseMove, unlike Syncfusion,
        /// which shows point tooltips when this is true.
        /// </summary>
        public bool ShowToolTips { get; set; }
        public bool ShowContextMenuInLegend { get; set; }
        public bool ShowLegend { get; set; } = true;
        public string DataSourceName { get; set; }
        public string VisualTheme { get; set; }
        public object Localize { get; set; }
        public int ScrollPrecision { get; set; }
        public Skins Skins { get; set; }
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;
        /// <summary>
        /// LegendPosition, LegendsPlacement and LegendAlignment are stored but never read.
        /// DibujarLeyenda always draws the legend as a column to the right of the plot area,
        /// whereas Syncfusion docks and aligns the legend as these properties say.
        /// </summary>
        public ChartDock LegendPosition { get; set; } = ChartDock.Right;
        public ChartPlacement LegendsPlacement { get; set; }
        public ChartAlignment LegendAlignment { get; set; }

        public event ChartFormatAxisLabelEventHandler ChartFormatAxisLabel;
        public event ChartRegionMouseEventHandler ChartRegionMouseDown;

        public void Redraw(bool repaint)
        {
            Invalidate();
            if (repaint) Update();
        }

        // ------------------------------------------------------------------ datos

        private IEnumerable<ChartSeries> SeriesVisibles => Series.Where(s => s != null && s.Visible);

        private static bool EsColumna(ChartSeriesType t) =>
            t == ChartSeriesType.Column || t == ChartSeriesType.Bar || t == ChartSeriesType.StackingBar100 ||
            t == ChartSeriesType.StackingColumn || t == ChartSeriesType.StackingColumn100;

        /// <summary>
        /// The two 100 percent stacking types are stacked on their raw values, in both
        /// RangoEfectivo and DibujarColumnas. Nothing rescales each X to a total of 100, whereas
        /// Syncfusion draws these series as percentages of each stack.
        /// </summary>
        private static bool EsApilada(ChartSeriesType t) =>
            t == ChartSeriesType.StackingBar100 || t == ChartSeriesType.StackingColumn || t == ChartSeriesType.StackingColumn100;

        /// <summary>Valor Y del punto (StackingColumn100 lleva un 0 delante).</summary>
        private static double ValorY(ChartSeries serie, ChartPoint p)
        {
            if (p.YValues == null || p.YValues.Length == 0) return 0;
            if (serie.Type == ChartSeriesType.StackingColumn100 && p.YValues.Length > 1) return p.YValues[1];
            return p.YValues[0];
        }

        private bool EsTorta => SeriesVisibles.Any(s => s.Type == ChartSeriesType.Pie);

        private double SeparacionX()
        {
            var xs = SeriesVisibles.Where(s => EsColumna(s.Type)).SelectMany(s => s.Points).Select(p => p.X).Distinct().OrderBy(x => x).ToList();
            double min = double.MaxValue;
            for (int i = 1; i < xs.Count; i++) min = Math.Min(min, xs[i] - xs[i - 1]);
            return min == double.MaxValue || min <= 0 ? 1 : min;
        }

        internal MinMaxInfo RangoEfectivo(ChartAxis eje)
        {
            if (eje.RangeType == ChartAxisRangeType.Set && eje.Range != null && eje.Range.Max > eje.Range.Min)
                return eje.Range;

            bool hayColumnas = SeriesVisibles.Any(s => EsColumna(s.Type));
            List<double> valores = new List<double>();
            if (eje.Orientation == ChartOrientation.Horizontal)
            {
                valores.AddRange(SeriesVisibles.Where(s => s.Type != ChartSeriesType.Pie).SelectMany(s => s.Points).Select(p => p.X));
                if (valores.Count > 0 && hayColumnas)
                {
                    double medio = SeparacionX() / 2;
                    valores.Add(valores.Min() - medio);
                    valores.Add(valores.Max() + medio);
                }
            }
            else
            {
                foreach (ChartSeries s in SeriesVisibles.Where(s => s.Type != ChartSeriesType.Pie && !EsApilada(s.Type)))
                    valores.AddRange(s.Points.Select(p => ValorY(s, p)));
                // Las apiladas suman por X.
                var apiladas = SeriesVisibles.Where(s => EsApilada(s.Type)).SelectMany(s => s.Points.Select(p => new { p.X, Y = ValorY(s, p) }));
                foreach (var grupo in apiladas.GroupBy(p => p.X))
                {
                    valores.Add(grupo.Where(p => p.Y > 0).Sum(p => p.Y));
                    valores.Add(grupo.Where(p => p.Y < 0).Sum(p => p.Y));
                }
                if (hayColumnas || SeriesVisibles.Any(s => s.Type == ChartSeriesType.Area)) valores.Add(0);
            }
            valores = valores.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            if (valores.Count == 0) return new MinMaxInfo(0, 1, 0.2);
            return RangoRedondo(valores.Min(), valores.Max());
        }

        private static MinMaxInfo RangoRedondo(double min, double max)
        {
            if (max <= min)
            {
                max = min + 1;
            }
            double crudo = (max - min) / 5;
            double potencia = Math.Pow(10, Math.Floor(Math.Log10(crudo)));
            double paso = crudo / potencia <= 1 ? 1 : crudo / potencia <= 2 ? 2 : crudo / potencia <= 5 ? 5 : 10;
            paso *= potencia;
            return new MinMaxInfo(Math.Floor(min / paso) * paso, Math.Ceiling(max / paso) * paso, paso);
        }

        private static double Intervalo(MinMaxInfo rango)
        {
            double intervalo = rango.Interval;
            if (intervalo <= 0 || rango.Delta / intervalo > 50) intervalo = RangoRedondo(rango.Min, rango.Max).Interval;
            return intervalo;
        }

        // ------------------------------------------------------------------ disposición

        private bool LeyendaVisible => ShowLegend && Legend.Visible && !EsTorta;

        private int AnchoLeyenda => LeyendaVisible && Series.Any(s => s.Visible && !string.IsNullOrEmpty(s.Text)) ? 120 : 0;

        internal Rectangle CalcularAreaGrafico()
        {
            int izquierda = ChartAreaMargins.Left + 50 + (string.IsNullOrEmpty(PrimaryYAxis.Title) ? 0 : Font.Height + 4);
            int arriba = ChartAreaMargins.Top + (string.IsNullOrEmpty(Title.Text) ? 0 : Font.Height + 6);
            int derecha = ChartAreaMargins.Right + AnchoLeyenda;
            int abajo = ChartAreaMargins.Bottom + Font.Height + 6 + (string.IsNullOrEmpty(PrimaryXAxis.Title) ? 0 : Font.Height + 4);
            if (EsTorta)
            {
                izquierda = ChartAreaMargins.Left;
                abajo = ChartAreaMargins.Bottom;
            }
            return new Rectangle(izquierda, arriba, Math.Max(1, Width - izquierda - derecha), Math.Max(1, Height - arriba - abajo));
        }

        private float PixelX(Rectangle area, double x) => area.Left + (float)PrimaryXAxis.ValueToCoefficient(x) * area.Width;
        private float PixelY(Rectangle area, double y) => area.Bottom - (float)PrimaryYAxis.ValueToCoefficient(y) * area.Height;

        // ------------------------------------------------------------------ dibujo

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode;
            Rectangle area = CalcularAreaGrafico();
            try
            {
                if (ChartArea.BackInterior != null && ChartArea.BackInterior.BackColor.A > 0)
                {
                    using (var b = new SolidBrush(ChartArea.BackInterior.BackColor)) g.FillRectangle(b, area);
                }
                if (!string.IsNullOrEmpty(Title.Text))
                {
                    TextRenderer.DrawText(g, Title.Text, Font, new Rectangle(0, ChartAreaMargins.Top, Width, Font.Height + 4), ForeColor, TextFormatFlags.HorizontalCenter);
                }
                if (EsTorta)
                {
                    DibujarTorta(g, area);
                }
                else
                {
                    DibujarEjes(g, area);
                    Region recorteAnterior = g.Clip;
                    g.SetClip(Rectangle.Inflate(area, 2, 2));
                    DibujarColumnas(g, area);
                    foreach (ChartSeries serie in SeriesVisibles.Where(s => s.Type == ChartSeriesType.Area))
                        DibujarArea(g, area, serie);
                    // Bubble series are joined point to point and marked with symbols exactly like
                    // Line series. Syncfusion draws each bubble point as a circle sized from its
                    // second Y value.
                    foreach (ChartSeries serie in SeriesVisibles.Where(s => s.Type == ChartSeriesType.Line || s.Type == ChartSeriesType.Bubble))
                        DibujarLinea(g, area, serie);
                    g.Clip = recorteAnterior;
                    DibujarLeyenda(g, area);
                }
            }
            catch (Exception ex)
            {
                TextRenderer.DrawText(g, ex.Message, Font, ClientRectangle, Color.Red);
            }
            // Los manejadores de Paint dibujan encima del gráfico.
            base.OnPaint(e);
        }

        private string TextoEtiqueta(ChartAxis eje, double valor)
        {
            string texto = Math.Round(valor, Math.Max(0, Math.Min(15, eje.RoundingPlaces))).ToString(CultureInfo.CurrentCulture);
            var args = new ChartFormatAxisLabelEventArgs(eje, valor, texto);
            ChartFormatAxisLabel?.Invoke(this, args);
            return args.Label;
        }

        private void DibujarEjes(Graphics g, Rectangle area)
        {
            using (Pen grilla = new Pen(Color.Gainsboro))
            using (Pen ejes = new Pen(Color.DimGray))
            {
                MinMaxInfo rangoY = RangoEfectivo(PrimaryYAxis);
                double pasoY = Intervalo(rangoY);
                for (double v = rangoY.Min; v <= rangoY.Max + pasoY / 1000; v += pasoY)
                {
                    float y = PixelY(area, v);
                    if (PrimaryYAxis.DrawGrid) g.DrawLine(grilla, area.Left, y, area.Right, y);
                    g.DrawLine(ejes, area.Left - 4, y, area.Left, y);
                    string texto = TextoEtiqueta(PrimaryYAxis, v);
                    Size tam = TextRenderer.MeasureText(texto, Font);
                    TextRenderer.DrawText(g, texto, Font, new Point(area.Left - 6 - tam.Width, (int)y - tam.Height / 2), ForeColor);
                }

                MinMaxInfo rangoX = RangoEfectivo(PrimaryXAxis);
                double pasoX = Intervalo(rangoX);
                for (double v = rangoX.Min; v <= rangoX.Max + pasoX / 1000; v += pasoX)
                {
                    float x = PixelX(area, v);
                    if (PrimaryXAxis.DrawGrid) g.DrawLine(grilla, x, area.Top, x, area.Bottom);
                    g.DrawLine(ejes, x, area.Bottom, x, area.Bottom + 4);
                    string texto = TextoEtiqueta(PrimaryXAxis, v);
                    Size tam = TextRenderer.MeasureText(texto, Font);
                    TextRenderer.DrawText(g, texto, Font, new Point((int)x - tam.Width / 2, area.Bottom + 5), ForeColor);
                }

                g.DrawLine(ejes, area.Left, area.Top, area.Left, area.Bottom);
                g.DrawLine(ejes, area.Left, area.Bottom, area.Right, area.Bottom);
            }

            if (!string.IsNullOrEmpty(PrimaryXAxis.Title))
            {
                Rectangle r = new Rectangle(area.Left, area.Bottom + Font.Height + 8, area.Width, Font.Height + 4);
                TextRenderer.DrawText(g, PrimaryXAxis.Title, Font, r, PrimaryXAxis.TitleColor, FlagsAlineacion(PrimaryXAxis.TitleAlignment));
            }
            if (!string.IsNullOrEmpty(PrimaryYAxis.Title))
            {
                GraphicsState estado = g.Save();
                g.TranslateTransform(ChartAreaMargins.Left, area.Bottom);
                g.RotateTransform(-90);
                using (var b = new SolidBrush(PrimaryYAxis.TitleColor))
                using (var formato = new StringFormat { Alignment = PrimaryYAxis.TitleAlignment })
                    g.DrawString(PrimaryYAxis.Title, Font, b, new RectangleF(0, 0, area.Height, Font.Height + 4), formato);
                g.Restore(estado);
            }
        }

        private static TextFormatFlags FlagsAlineacion(StringAlignment alineacion) =>
            alineacion == StringAlignment.Near ? TextFormatFlags.Left : alineacion == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;

        private static Color ColorRelleno(ChartStyleInfo estilo, int indiceSerie)
        {
            if (estilo.Interior != null) return estilo.Interior.BackColor;
            Color[] paleta = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Gray };
            return paleta[Math.Abs(indiceSerie) % paleta.Length];
        }

        private int IndiceSerie(ChartSeries serie)
        {
            int i = 0;
            foreach (ChartSeries s in Series)
            {
                if (s == serie) return i;
                i++;
            }
            return 0;
        }

        private void DibujarLinea(Graphics g, Rectangle area, ChartSeries serie)
        {
            int indiceSerie = IndiceSerie(serie);
            PointF? anterior = null;
            for (int i = 0; i < serie.Points.Count; i++)
            {
                ChartPoint p = serie.Points[i];
                PointF actual = new PointF(PixelX(area, p.X), PixelY(area, ValorY(serie, p)));
                ChartStyleInfo estilo = serie.Styles.Efectivo(i);
                Color color = ColorRelleno(estilo, indiceSerie);
                if (anterior.HasValue && estilo.Border.Width > 0 && color.A > 0)
                {
                    using (Pen pen = new Pen(color, estilo.Border.Width) { DashStyle = estilo.Border.DashStyle })
                        g.DrawLine(pen, anterior.Value, actual);
                }
                anterior = actual;
            }
            for (int i = 0; i < serie.Points.Count; i++)
            {
                ChartPoint p = serie.Points[i];
                PointF actual = new PointF(PixelX(area, p.X), PixelY(area, ValorY(serie, p)));
                ChartStyleInfo estilo = serie.Styles.Efectivo(i);
                DibujarSimbolo(g, estilo, actual);
                DibujarTextoPunto(g, serie, estilo, p, new RectangleF(actual.X - 4, actual.Y - 4, 8, 8));
            }
        }

        private static void DibujarSimbolo(Graphics g, ChartStyleInfo estilo, PointF centro)
        {
            if (estilo.Symbol.Shape == ChartSymbolShape.None) return;
            Size tam = estilo.Symbol.Size;
            RectangleF r = new RectangleF(centro.X - tam.Width / 2f, centro.Y - tam.Height / 2f, tam.Width, tam.Height);
            using (var b = new SolidBrush(estilo.Symbol.Color))
            {
                switch (estilo.Symbol.Shape)
                {
                    case ChartSymbolShape.Diamond:
                        g.FillPolygon(b, new[] { new PointF(centro.X, r.Top), new PointF(r.Right, centro.Y), new PointF(centro.X, r.Bottom), new PointF(r.Left, centro.Y) });
                        break;
                    case ChartSymbolShape.Triangle:
                        g.FillPolygon(b, new[] { new PointF(centro.X, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) });
                        break;
                    case ChartSymbolShape.Circle:
                        g.FillEllipse(b, r);
                        break;
                    default:
                        g.FillRectangle(b, r);
                        break;
                }
            }
        }

        private void DibujarTextoPunto(Graphics g, ChartSeries serie, ChartStyleInfo estilo, ChartPoint p, RectangleF region)
        {
            if (!estilo.DisplayText || estilo.TextColor.A == 0) return;
            string texto = estilo.Text;
            if (string.IsNullOrEmpty(texto))
            {
                double y = ValorY(serie, p);
                string formato = estilo.TextFormat;
                texto = string.IsNullOrEmpty(formato) ? y.ToString(CultureInfo.CurrentCulture)
                    : formato.Contains("{0") ? string.Format(formato, y) : y.ToString(formato);
            }
            using (Font fuente = estilo.Font.CrearFuente())
            {
                SizeF tam = g.MeasureString(texto, fuente);
                float desplazamiento = estilo.TextOffset + 2;
                float cx = region.Left + region.Width / 2 - tam.Width / 2;
                float cy = region.Top + region.Height / 2 - tam.Height / 2;
                float arriba = region.Top - desplazamiento - tam.Height;
                float abajo = region.Bottom + desplazamiento;
                float izquierda = region.Left - desplazamiento - tam.Width;
                float derecha = region.Right + desplazamiento;
                PointF pos;
                switch (estilo.TextOrientation)
                {
                    // Smart is placed exactly like Up, above the point. In Syncfusion, Smart lets
                    // the chart choose the label position itself.
                    case ChartTextOrientation.Up: case ChartTextOrientation.RegionUp: case ChartTextOrientation.Smart: pos = new PointF(cx, arriba); break;
                    case ChartTextOrientation.UpRight: pos = new PointF(derecha, arriba); break;
                    case ChartTextOrientation.Right: pos = new PointF(derecha, cy); break;
                    case ChartTextOrientation.DownRight: pos = new PointF(derecha, abajo); break;
                    case ChartTextOrientation.Down: case ChartTextOrientation.RegionDown: pos = new PointF(cx, abajo); break;
                    case ChartTextOrientation.DownLeft: pos = new PointF(izquierda, abajo); break;
                    case ChartTextOrientation.Left: pos = new PointF(izquierda, cy); break;
                    case ChartTextOrientation.UpLeft: pos = new PointF(izquierda, arriba); break;
                    default: pos = new PointF(cx, cy); break;
                }
                using (var b = new SolidBrush(estilo.TextColor)) g.DrawString(texto, fuente, b, pos);
            }
        }

        private void DibujarArea(Graphics g, Rectangle area, ChartSeries serie)
        {
            if (serie.Points.Count < 2) return;
            Color color = ColorRelleno(serie.Style, IndiceSerie(serie));
            float baseY = PixelY(area, Math.Max(RangoEfectivo(PrimaryYAxis).Min, 0));
            var puntos = new List<PointF> { new PointF(PixelX(area, serie.Points[0].X), baseY) };
            foreach (ChartPoint p in serie.Points) puntos.Add(new PointF(PixelX(area, p.X), PixelY(area, ValorY(serie, p))));
            puntos.Add(new PointF(PixelX(area, serie.Points[serie.Points.Count - 1].X), baseY));
            using (var b = new SolidBrush(color)) g.FillPolygon(b, puntos.ToArray());
        }

        private void DibujarColumnas(Graphics g, Rectangle area)
        {
            List<ChartSeries> columnas = SeriesVisibles.Where(s => EsColumna(s.Type)).ToList();
            if (columnas.Count == 0) return;
            List<ChartSeries> lado = columnas.Where(s => !EsApilada(s.Type)).ToList();
            float anchoPaso = Math.Abs(PixelX(area, SeparacionX()) - PixelX(area, 0));
            float anchoBarra = Math.Max(2, anchoPaso * 0.7f);
            float anchoLado = lado.Count > 0 ? anchoBarra / lado.Count : anchoBarra;
            double baseY = Math.Max(RangoEfectivo(PrimaryYAxis).Min, 0);
            Dictionary<double, double> positivos = new Dictionary<double, double>();
            Dictionary<double, double> negativos = new Dictionary<double, double>();

            foreach (ChartSeries serie in columnas)
            {
                int indiceSerie = IndiceSerie(serie);
                bool apilada = EsApilada(serie.Type);
                for (int i = 0; i < serie.Points.Count; i++)
                {
                    ChartPoint p = serie.Points[i];
                    double y = ValorY(serie, p);
                    double desde = baseY;
                    if (apilada)
                    {
                        var acumulado = y >= 0 ? positivos : negativos;
                        acumulado.TryGetValue(p.X, out double previo);
                        desde = baseY + previo;
                        acumulado[p.X] = previo + y;
                    }
                    float x = PixelX(area, p.X);
                    float izquierda = apilada ? x - anchoBarra / 2 : x - anchoBarra / 2 + lado.IndexOf(serie) * anchoLado;
                    float ancho = apilada ? anchoBarra : anchoLado;
                    float y1 = PixelY(area, desde), y2 = PixelY(area, desde + y);
                    RectangleF r = new RectangleF(izquierda, Math.Min(y1, y2), ancho, Math.Abs(y2 - y1));
                    ChartStyleInfo estilo = serie.Styles.Efectivo(i);
                    Color color = ColorRelleno(estilo, indiceSerie);
                    if (color.A > 0 && r.Height > 0)
                    {
                        using (var b = new SolidBrush(color)) g.FillRectangle(b, r);
                        using (var pen = new Pen(estilo.Border.Color.A > 0 ? estilo.Border.Color : color)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
                    if (y != 0) DibujarTextoPunto(g, serie, estilo, p, r);
                }
            }
        }

        private void DibujarTorta(Graphics g, Rectangle area)
        {
            ChartSeries serie = SeriesVisibles.First(s => s.Type == ChartSeriesType.Pie);
            double total = serie.Points.Sum(p => Math.Max(0, ValorY(serie, p)));
            string[] textos = Enumerable.Range(0, serie.Points.Count).Select(i => serie.Styles.Efectivo(i).Text ?? string.Empty).ToArray();
            Font fuente = serie.Style.Font.CrearFuente();
            float anchoTexto = textos.Length == 0 ? 0 : textos.Max(t => g.MeasureString(t, fuente).Width);
            // Las etiquetas ocupan a lo sumo un tercio del ancho a cada lado: si no caben, se achica la letra.
            if (anchoTexto > area.Width / 3f)
            {
                float tamano = Math.Max(7, fuente.Size * area.Width / 3f / anchoTexto);
                fuente.Dispose();
                fuente = new Font(fuente.FontFamily, tamano, fuente.Style);
                anchoTexto = textos.Max(t => g.MeasureString(t, fuente).Width);
            }
            using (fuente)
            {
                float diametro = Math.Max(20, Math.Min(area.Width - 2 * anchoTexto - 40, area.Height - 20));
                RectangleF circulo = new RectangleF(area.Left + (area.Width - diametro) / 2, area.Top + (area.Height - diametro) / 2, diametro, diametro);
                PointF centro = new PointF(circulo.X + diametro / 2, circulo.Y + diametro / 2);
                var etiquetas = new List<Tuple<int, double, PointF>>();
                float angulo = -90;
                for (int i = 0; i < serie.Points.Count; i++)
                {
                    double y = Math.Max(0, ValorY(serie, serie.Points[i]));
                    float barrido = total > 0 ? (float)(y / total * 360) : 0;
                    ChartStyleInfo estilo = serie.Styles.Efectivo(i);
                    if (barrido > 0)
                    {
                        using (var b = new SolidBrush(ColorRelleno(estilo, i))) g.FillPie(b, circulo.X, circulo.Y, circulo.Width, circulo.Height, angulo, barrido);
                        using (var pen = new Pen(estilo.Border.Color)) g.DrawPie(pen, circulo.X, circulo.Y, circulo.Width, circulo.Height, angulo, barrido);
                    }
                    double medio = (angulo + barrido / 2) * Math.PI / 180;
                    PointF borde = new PointF(centro.X + (float)Math.Cos(medio) * diametro / 2, centro.Y + (float)Math.Sin(medio) * diametro / 2);
                    if (!string.IsNullOrEmpty(textos[i])) etiquetas.Add(Tuple.Create(i, medio, borde));
                    angulo += barrido;
                }

                // Etiquetas fuera de la torta, a cada lado, bajando las que se pisarían.
                foreach (var lado in etiquetas.GroupBy(t => Math.Cos(t.Item2) >= 0))
                {
                    float siguienteY = float.MinValue;
                    foreach (var t in lado.OrderBy(t => Math.Sin(t.Item2)))
                    {
                        SizeF tam = g.MeasureString(textos[t.Item1], fuente);
                        float radio = diametro / 2 + 15;
                        float yEtiqueta = Math.Max(centro.Y + (float)Math.Sin(t.Item2) * radio - tam.Height / 2, siguienteY);
                        siguienteY = yEtiqueta + tam.Height;
                        float xAncla = centro.X + (lado.Key ? 1 : -1) * (float)Math.Max(Math.Abs(Math.Cos(t.Item2)) * radio, 15);
                        float tx = lado.Key ? xAncla + 2 : xAncla - 2 - tam.Width;
                        if (serie.ConfigItems.PieItem.LabelStyle == ChartAccumulationLabelStyle.LabelOutSideWithLines || serie.ShowTicks)
                            g.DrawLine(Pens.Gray, t.Item3, new PointF(xAncla, yEtiqueta + tam.Height / 2));
                        using (var b = new SolidBrush(ForeColor)) g.DrawString(textos[t.Item1], fuente, b, tx, yEtiqueta);
                    }
                }
            }
        }

        private void DibujarLeyenda(Graphics g, Rectangle area)
        {
            if (AnchoLeyenda == 0) return;
            int y = area.Top;
            int x = area.Right + 10;
            foreach (ChartSeries serie in Series.Where(s => s.Visible && !string.IsNullOrEmpty(s.Text)))
            {
                using (var b = new SolidBrush(ColorRelleno(serie.Style, IndiceSerie(serie)))) g.FillRectangle(b, x, y + 3, 10, 10);
                TextRenderer.DrawText(g, serie.Text, Font, new Rectangle(x + 14, y, AnchoLeyenda - 24, Font.Height + 2), ForeColor, TextFormatFlags.EndEllipsis);
                y += Font.Height + 4;
            }
        }

        // ------------------------------------------------------------------ mouse

        /// <summary>Serie y punto más cercanos (en X) al lugar del mouse, dentro de la mitad de la separación.</summary>
        private bool BuscarPunto(Point lugar, out double xEncontrado)
        {
            xEncontrado = 0;
            Rectangle area = CalcularAreaGrafico();
            if (EsTorta || !Rectangle.Inflate(area, 10, 10).Contains(lugar)) return false;
            var xs = SeriesVisibles.SelectMany(s => s.Points).Select(p => p.X).Distinct().ToList();
            if (xs.Count == 0) return false;
            double cercano = xs.OrderBy(x => Math.Abs(PixelX(area, x) - lugar.X)).First();
            var ordenados = xs.OrderBy(x => x).Select(x => PixelX(area, x)).ToList();
            float separacion = 40;
            for (int i = 1; i < ordenados.Count; i++) separacion = Math.Min(separacion, ordenados[i] - ordenados[i - 1]);
            if (Math.Abs(PixelX(area, cercano) - lugar.X) > Math.Max(3, separacion / 2)) return false;
            xEncontrado = cercano;
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ChartRegion region = new ChartRegion { Description = "ChartArea" };
            Rectangle area = CalcularAreaGrafico();
            int indiceSerie = 0;
            foreach (ChartSeries serie in Series)
            {
                if (serie.Visible && serie.Type != ChartSeriesType.Pie)
                {
                    for (int i = 0; i < serie.Points.Count; i++)
                    {
                        ChartPoint p = serie.Points[i];
                        if (Math.Abs(PixelX(area, p.X) - e.X) <= 6 && Math.Abs(PixelY(area, ValorY(serie, p)) - e.Y) <= 6)
                        {
                            region = new ChartRegion { IsChartPoint = true, SeriesIndex = indiceSerie, PointIndex = i, Description = serie.Name };
                        }
                    }
                }
                indiceSerie++;
            }
            ChartRegionMouseDown?.Invoke(this, new ChartRegionMouseEventArgs(region, e.Location, e.Button));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Trackball == null || !Trackball.Visible) return;
            string texto = string.Empty;
            if (BuscarPunto(e.Location, out double x))
            {
                var lineas = new List<string>();
                foreach (ChartSeries serie in SeriesVisibles)
                {
                    ChartPoint p = serie.Points.FirstOrDefault(q => q.X == x);
                    if (p == null) continue;
                    if (!string.IsNullOrEmpty(serie.Text)) lineas.Add(serie.Text);
                    lineas.Add(string.Format("{0}: {1}",
                        x.ToString(Trackball.Tooltip.XValueFormat ?? "G", CultureInfo.CurrentCulture),
                        ValorY(serie, p).ToString(Trackball.Tooltip.YValueFormat ?? "G", CultureInfo.CurrentCulture)));
                }
                texto = string.Join("\n", lineas);
            }
            var args = new TrackballTooltipEventArgs(texto);
            Trackball.OnTrackballTooltipRendering(this, args);
            if (args.Text != _ultimoTextoTooltip)
            {
                _ultimoTextoTooltip = args.Text;
                if (string.IsNullOrEmpty(args.Text))
                    _toolTip.Hide(this);
                else
                    _toolTip.Show(args.Text, this, e.X + 12, e.Y + 12);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _ultimoTextoTooltip = null;
            _toolTip.Hide(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
