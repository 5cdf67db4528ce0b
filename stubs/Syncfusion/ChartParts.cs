// Stands in for the Syncfusion library (Syncfusion.Windows.Forms.Chart: axes, area, legend,
// toolbar, trackball, events), a paid library that can't be had here. Properties that only tune
// the look are kept and otherwise ignored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartValueType { Double, DateTime, Category, Logarithmic, Custom }
    public enum ChartDateTimeIntervalType { Auto, Years, Months, Weeks, Days, Hours, Minutes, Seconds, MilliSeconds }
    public enum ChartAxisRangeType { Auto, Set }
    public enum LogLabelsDisplayMode { Default, IntegerLogValues }
    public enum ChartBorderSkinStyle { None, Emboss, Frame }
    public enum Skins { None }
    public enum ChartDock { Left, Top, Right, Bottom, Floating }
    public enum ChartPlacement { Inside, Outside }
    public enum ChartAlignment { Near, Center, Far }
    public enum TrackballTooltipDisplayMode { InteractionMode, GroupAllPoints }
    public enum ChartOrientation { Horizontal, Vertical }

    public class MinMaxInfo
    {
        public MinMaxInfo(double min, double max, double interval)
        {
            Min = min;
            Max = max;
            Interval = interval;
        }

        public double Min { get; set; }
        public double Max { get; set; }
        public double Interval { get; set; }
        public double Delta => Max - Min;
    }

    public class ChartAxis
    {
        private readonly ChartControl _chart;

        internal ChartAxis(ChartControl chart, ChartOrientation orientation)
        {
            _chart = chart;
            Orientation = orientation;
        }

        public ChartOrientation Orientation { get; }
        public ChartValueType ValueType { get; set; }
        public ChartDateTimeIntervalType IntervalType { get; set; }
        public ChartAxisRangeType RangeType { get; set; }
        public MinMaxInfo Range { get; set; } = new MinMaxInfo(0, 1, 0.2);
        public bool Inversed { get; set; }
        public bool DrawGrid { get; set; } = true;
        public bool Margin { get; set; }
        public int RoundingPlaces { get; set; } = 2;
        public string Title { get; set; }
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public StringAlignment LabelAlignment { get; set; } = StringAlignment.Center;
        public Color TitleColor { get; set; } = SystemColors.ControlText;
        public LogLabelsDisplayMode LogLabelsDisplayMode { get; set; }

        /// <summary>
        /// Posición del valor como fracción (0..1) del largo del eje, desde su comienzo.
        /// </summary>
        public double ValueToCoefficient(double value)
        {
            // The value maps linearly between the axis Min and Max whatever ValueType is, so a
            // value of 5 on a 0..10 range gives 0.5, or 0.5 again when Inversed. A range with zero
            // Delta gives 0. Syncfusion maps Logarithmic axes on a log scale.
            MinMaxInfo rango = _chart.RangoEfectivo(this);
            double c = rango.Delta != 0 ? (value - rango.Min) / rango.Delta : 0;
            return Inversed ? 1 - c : c;
        }
    }

    public class ChartArea
    {
        private readonly ChartControl _chart;

        internal ChartArea(ChartControl chart)
        {
            _chart = chart;
        }

        public bool AutoScale { get; set; }
        public BrushInfo BackInterior { get; set; }
        public Point CursorLocation { get; set; }
        public bool CursorReDraw { get; set; }
        /// <summary>Rectángulo (en coordenadas del control) donde se grafican las series.</summary>
        public Rectangle RenderBounds => _chart.CalcularAreaGrafico();
        /// <summary>
        /// Bounds returns the same rectangle as RenderBounds. In Syncfusion, Bounds is the whole
        /// chart area, including axes and labels, and RenderBounds is only the part where series
        /// are plotted.
        /// </summary>
        public Rectangle Bounds => _chart.CalcularAreaGrafico();
    }

    public class ChartLegend
    {
        public Point Location { get; set; }
        public Padding Margin { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ChartTitle
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class ChartToolBar
    {
        public bool EnableDefaultItems { get; set; }
        public ChartToolBarItemCollection Items { get; } = new ChartToolBarItemCollection();
    }

    public class ChartToolBarItemCollection
    {
        private readonly List<ChartToolBarItem> _items = new List<ChartToolBarItem>();

        public int Count => _items.Count;

        public void Add(ChartToolBarItem item) => _items.Add(item);
    }

    public class ChartToolBarItem { }
    public class ChartToolBarSaveItem : ChartToolBarItem { }
    public class ChartToolBarCopyItem : ChartToolBarItem { }
    public class ChartToolBarPrintItem : ChartToolBarItem { }
    public class ChartToolBarPrintPreviewItem : ChartToolBarItem { }
    public class ChartToolBarSplitter : ChartToolBarItem { }
    public class ChartToolBarPaletteItem : ChartToolBarItem { }
    public class ChartToolBarStyleItem : ChartToolBarItem { }
    public class ChartToolBarTypeItem : ChartToolBarItem { }
    public class ChartToolBarSeries3DItem : ChartToolBarItem { }
    public class ChartToolBarShowLegendItem : ChartToolBarItem { }

    public class ChartCrosshair
    {
        public bool Visible { get; set; }
    }

    public class ChartBorderAppearance
    {
        public ChartBorderSkinStyle SkinStyle { get; set; }
    }

    public class ChartMargins
    {
        public int Left { get; set; } = 10;
        public int Top { get; set; } = 10;
        public int Right { get; set; } = 10;
        public int Bottom { get; set; } = 10;
    }

    public class ChartTrackballTooltip
    {
        public string XValueFormat { get; set; }
        public string YValueFormat { get; set; }
        public int CornerRadius { get; set; }
    }

    public class ChartTrackball
    {
        public bool Visible { get; set; }
        public TrackballTooltipDisplayMode DisplayMode { get; set; }
        public ChartTrackballTooltip Tooltip { get; } = new ChartTrackballTooltip();

        /// <summary>Se lanza al pasar el mouse sobre un punto; el texto puede cambiarse o vaciarse.</summary>
        public event EventHandler<TrackballTooltipEventArgs> TrackballTooltipRendering;

        internal void OnTrackballTooltipRendering(object sender, TrackballTooltipEventArgs args)
        {
            TrackballTooltipRendering?.Invoke(sender, args);
        }
    }

    public class TrackballTooltipEventArgs : EventArgs
    {
        public TrackballTooltipEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public delegate void ChartFormatAxisLabelEventHandler(object sender, ChartFormatAxisLabelEventArgs e);

    public class ChartFormatAxisLabelEventArgs : EventArgs
    {
        public ChartFormatAxisLabelEventArgs(ChartAxis axis, double value, string label)
        {
            Axis = axis;
            Value = value;
            Label = label;
        }

        public ChartAxis Axis { get; }
        public ChartOrientation AxisOrientation => Axis.Orientation;
        /// <summary>
        /// This stub always reports true. In Syncfusion, the property tells whether the axis being
        /// labelled is the primary one, so secondary axes give false.
        /// </summary>
        public bool IsAxisPrimary => true;
        public double Value { get; }
        public string Label { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Zona del gráfico bajo el mouse: un punto de una serie o el área de graficación.</summary>
    public class ChartRegion
    {
        public bool IsChartPoint { get; internal set; }
        public int SeriesIndex { get; internal set; } = -1;
        public int PointIndex { get; internal set; } = -1;
        public string Description { get; internal set; }
    }

    public delegate void ChartRegionMouseEventHandler(object sender, ChartRegionMouseEventArgs e);

    public class ChartRegionMouseEventArgs : EventArgs
    {
        public ChartRegionMouseEventArgs(ChartRegion region, Point point, MouseButtons button)
        {
            Region = region;
            Point = point;
            Button = button;
        }

        public ChartRegion Region { get; }
        public Point Point { get; }
        public int X => Point.X;
        public int Y => Point.Y;
        public MouseButtons Button { get; }
    }
}
