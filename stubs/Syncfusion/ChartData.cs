// Stands in for the Syncfusion library (Syncfusion.Windows.Forms.Chart, the chart's data side),
// a paid library that can't be had here: series, points and styles that keep what is set on them
// and give it back; ChartControl draws them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    /// <summary>
    /// Adding or clearing points in ChartPointIndexer raises no change, so nothing asks the owning
    /// ChartControl to repaint. Only adding, removing or clearing whole series does that, through
    /// ChartSeriesCollection.Changed. In Syncfusion, point changes refresh the chart.
    /// </summary>
    public enum ChartSeriesType { Line, Area, Column, Bar, Pie, StackingBar100, StackingColumn, StackingColumn100, Bubble }
    public enum ChartTextOrientation { Center, Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft, Smart, RegionUp, RegionDown, RegionCenter, SymbolCenter }
    public enum ChartAccumulationLabelStyle { Inside, Outside, OutsideInColumn, OutsideInArea, LabelOutSide, LabelOutSideWithLines }
    public enum ChartSymbolShape { None, Circle, Diamond, Square, Triangle }
    public enum ChartCustomShape { Square, Circle, Hexagon, Pentagon }

    /// <summary>Modelo al que pertenece una colección de series (sin datos propios).</summary>
    public class ChartModel
    {
    }

    public class ChartSeriesCollection : IEnumerable<ChartSeries>
    {
        private readonly List<ChartSeries> _series = new List<ChartSeries>();

        public ChartSeriesCollection(ChartModel model)
        {
            Model = model;
        }

        public ChartModel Model { get; }

        /// <summary>Avisa al control dueño que debe repintarse.</summary>
        internal event EventHandler Changed;

        public int Count => _series.Count;

        public ChartSeries this[int index] => _series[index];

        public void Add(ChartSeries serie)
        {
            _series.Add(serie);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool Remove(ChartSeries serie)
        {
            bool quitada = _series.Remove(serie);
            Changed?.Invoke(this, EventArgs.Empty);
            return quitada;
        }

        public void Clear()
        {
            _series.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<ChartSeries> GetEnumerator() => _series.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _series.GetEnumerator();
    }

    public class ChartSeries
    {
        public ChartSeries() : this(string.Empty, ChartSeriesType.Line)
        {
        }

        public ChartSeries(string name) : this(name, ChartSeriesType.Line)
        {
        }

        public ChartSeries(string name, ChartSeriesType type)
        {
            Name = name;
            Text = name;
            Type = type;
            Style = new ChartStyleInfo(null);
            Styles = new ChartStyleInfoIndexer(this);
            Points = new ChartPointIndexer();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public ChartSeriesType Type { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public double Resolution { get; set; }
        public string StackingGroup { get; set; }
        public bool ShowTicks { get; set; }
        public bool OptimizePiePointPositions { get; set; }
        public ChartConfigItems ConfigItems { get; } = new ChartConfigItems();
        public ChartFancyToolTipInfo FancyToolTip { get; } = new ChartFancyToolTipInfo();
        public ChartStyleInfo Style { get; }
        public ChartStyleInfoIndexer Styles { get; }
        public ChartPointIndexer Points { get; }
    }

    public class ChartConfigItems
    {
        public ChartPieConfigItem PieItem { get; } = new ChartPieConfigItem();
    }

    public class ChartPieConfigItem
    {
        public ChartAccumulationLabelStyle LabelStyle { get; set; }
    }

    public class ChartFancyToolTipInfo
    {
        public bool ResizeInsideSymbol { get; set; }
    }

    public class ChartPoint
    {
        public ChartPoint()
        {
            YValues = new double[] { 0 };
        }

        public ChartPoint(double x, double[] yValues)
        {
            X = x;
            YValues = yValues;
        }

        public double X { get; set; }
        public double[] YValues { get; set; }
        public string Category { get; set; }
    }

    public class ChartPointIndexer : IEnumerable<ChartPoint>
    {
        private readonly List<ChartPoint> _puntos = new List<ChartPoint>();

        public int Count => _puntos.Count;

        public ChartPoint this[int index] => _puntos[index];

        /// <summary>
        /// Neither Add nor Clear tells the chart that the points changed. A chart already on screen
        /// shows new points only after something else repaints it, unlike Syncfusion, where adding
        /// points updates the chart.
        /// </summary>
        public int Add(double x, params double[] y)
        {
            _puntos.Add(new ChartPoint(x, y));
            return _puntos.Count - 1;
        }

        public int Add(ChartPoint punto)
        {
            _puntos.Add(punto);
            return _puntos.Count - 1;
        }

        public void Clear() => _puntos.Clear();

        public IEnumerator<ChartPoint> GetEnumerator() => _puntos.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _puntos.GetEnumerator();
    }

    /// <summary>Estilos por punto: cada uno toma del estilo de la serie lo que no tenga propio.</summary>
    public class ChartStyleInfoIndexer
    {
        private readonly ChartSeries _serie;
        private readonly Dictionary<int, ChartStyleInfo> _estilos = new Dictionary<int, ChartStyleInfo>();

        internal ChartStyleInfoIndexer(ChartSeries serie)
        {
            _serie = serie;
        }

        public ChartStyleInfo this[int index]
        {
            get
            {
                if (!_estilos.TryGetValue(index, out ChartStyleInfo estilo))
                {
                    estilo = new ChartStyleInfo(_serie.Style);
                    _estilos.Add(index, estilo);
                }
                return estilo;
            }
        }

        /// <summary>Estilo efectivo de un punto sin crear uno nuevo.</summary>
        internal ChartStyleInfo Efectivo(int index)
        {
            return _estilos.TryGetValue(index, out ChartStyleInfo estilo) ? estilo : _serie.Style;
        }
    }

    public class ChartStyleInfo
    {
        private readonly ChartStyleInfo _base;
        private BrushInfo _interior;
        private bool? _displayText;
        private string _textFormat;
        private ChartTextOrientation? _textOrientation;
        private Color? _textColor;
        private string _altTagFormat;
        private bool? _drawTextShape;
        private ChartCustomShapeInfo _textShape;
        private string _label;
        private float? _textOffset;
        private string _text;
        private ChartLineInfo _border;

        public ChartStyleInfo() : this(null)
        {
        }

        internal ChartStyleInfo(ChartStyleInfo estiloBase)
        {
            _base = estiloBase;
            Font = new ChartFontInfo(estiloBase?.Font);
            Symbol = new ChartSymbolInfo(estiloBase?.Symbol);
            Callout = new ChartCalloutInfo();
        }

        public BrushInfo Interior { get => _interior ?? _base?.Interior; set => _interior = value; }
        public bool DisplayText { get => _displayText ?? _base?.DisplayText ?? false; set => _displayText = value; }
        public string TextFormat { get => _textFormat ?? _base?.TextFormat; set => _textFormat = value; }
        public ChartTextOrientation TextOrientation { get => _textOrientation ?? _base?.TextOrientation ?? ChartTextOrientation.Up; set => _textOrientation = value; }
        public Color TextColor { get => _textColor ?? _base?.TextColor ?? Color.Black; set => _textColor = value; }
        public string AltTagFormat { get => _altTagFormat ?? _base?.AltTagFormat; set => _altTagFormat = value; }
        public bool DrawTextShape { get => _drawTextShape ?? _base?.DrawTextShape ?? false; set => _drawTextShape = value; }
        public ChartCustomShapeInfo TextShape { get => _textShape ?? _base?.TextShape; set => _textShape = value; }
        public string Label { get => _label ?? _base?.Label; set => _label = value; }
        public float TextOffset { get => _textOffset ?? _base?.TextOffset ?? 0f; set => _textOffset = value; }
        public string Text { get => _text ?? _base?.Text; set => _text = value; }

        public ChartLineInfo Border
        {
            get
            {
                if (_border == null) _border = new ChartLineInfo(() => _base?.Border);
                return _border;
            }
            set => _border = value;
        }

        public ChartFontInfo Font { get; }
        public ChartSymbolInfo Symbol { get; }
        public ChartCalloutInfo Callout { get; }
    }

    public class ChartLineInfo
    {
        private readonly Func<ChartLineInfo> _base;
        private Color? _color;
        private float? _width;
        private DashStyle? _dashStyle;
        private PenAlignment? _alignment;
        private float[] _dashPattern;

        public ChartLineInfo() : this(null)
        {
        }

        internal ChartLineInfo(Func<ChartLineInfo> lineaBase)
        {
            _base = lineaBase;
        }

        private ChartLineInfo Base => _base?.Invoke();

        public Color Color { get => _color ?? Base?.Color ?? SystemColors.ControlText; set => _color = value; }
        public float Width { get => _width ?? Base?.Width ?? 1f; set => _width = value; }
        public DashStyle DashStyle { get => _dashStyle ?? Base?.DashStyle ?? DashStyle.Solid; set => _dashStyle = value; }
        public PenAlignment Alignment { get => _alignment ?? Base?.Alignment ?? PenAlignment.Center; set => _alignment = value; }
        public float[] DashPattern { get => _dashPattern ?? Base?.DashPattern; set => _dashPattern = value; }
    }

    public class ChartFontInfo
    {
        private readonly ChartFontInfo _base;
        private float? _size;
        private bool? _bold;
        private string _facename;

        public ChartFontInfo() : this(null)
        {
        }

        internal ChartFontInfo(ChartFontInfo fuenteBase)
        {
            _base = fuenteBase;
        }

        public float Size { get => _size ?? _base?.Size ?? 8f; set => _size = value; }
        public bool Bold { get => _bold ?? _base?.Bold ?? false; set => _bold = value; }
        public string Facename { get => _facename ?? _base?.Facename ?? "Microsoft Sans Serif"; set => _facename = value; }

        internal Font CrearFuente()
        {
            try
            {
                return new Font(Facename, Size, Bold ? FontStyle.Bold : FontStyle.Regular);
            }
            catch (ArgumentException)
            {
                return new Font(FontFamily.GenericSansSerif, Size, Bold ? FontStyle.Bold : FontStyle.Regular);
            }
        }
    }

    public class ChartSymbolInfo
    {
        private readonly ChartSymbolInfo _base;
        private ChartSymbolShape? _shape;
        private Color? _color;
        private Size? _size;

        public ChartSymbolInfo() : this(null)
        {
        }

        internal ChartSymbolInfo(ChartSymbolInfo simboloBase)
        {
            _base = simboloBase;
        }

        public ChartSymbolShape Shape { get => _shape ?? _base?.Shape ?? ChartSymbolShape.None; set => _shape = value; }
        public Color Color { get => _color ?? _base?.Color ?? Color.Black; set => _color = value; }
        public Size Size { get => _size ?? _base?.Size ?? new Size(8, 8); set => _size = value; }
    }

    public class ChartCalloutInfo
    {
        public ChartFontInfo Font { get; } = new ChartFontInfo();
    }

    public class ChartCustomShapeInfo
    {
        public ChartLineInfo Border { get; set; } = new ChartLineInfo();
        public Color Color { get; set; }
        public ChartCustomShape Type { get; set; }
    }
}
