// Stands in for the Syncfusion library (Syncfusion.Windows.Forms.Tools.ProgressBarAdv), a paid
// library that can't be had here: a plain progress bar that shows its Value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class ProgressBarAdv : Control, ISupportInitialize
    {
        private int _value;

        public ProgressBarAdv()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public Color[] BackMultipleColors { get; set; }
        public Color[] MultipleColors { get; set; }
        /// <summary>
        /// BackSegments, SegmentWidth, WaitingGradientWidth and CustomWaitingRender are kept but
        /// never read when painting. OnPaint always draws one solid bar, where the Syncfusion
        /// control uses them for segmented and waiting-style drawing.
        /// </summary>
        public bool BackSegments { get; set; }
        public bool CustomWaitingRender { get; set; }
        public string CustomText { get; set; }
        public Image ForegroundImage { get; set; }
        public int SegmentWidth { get; set; }
        public int WaitingGradientWidth { get; set; }
        public int Minimum { get; set; } = 0;
        public int Maximum { get; set; } = 100;

        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(Minimum, Math.Min(Maximum, value));
                Invalidate();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            Color fondo = BackMultipleColors != null && BackMultipleColors.Length > 0 ? BackMultipleColors[0] : Color.WhiteSmoke;
            Color barra = MultipleColors != null && MultipleColors.Length > 0 ? MultipleColors[0] : Color.SteelBlue;
            using (var b = new SolidBrush(fondo)) g.FillRectangle(b, r);
            int rango = Math.Max(1, Maximum - Minimum);
            int ancho = (int)((long)(r.Width) * (_value - Minimum) / rango);
            using (var b = new SolidBrush(barra)) g.FillRectangle(b, new Rectangle(0, 0, ancho, Height));
            if (ForegroundImage != null) g.DrawImage(ForegroundImage, r);
            string texto = CustomText ?? string.Format("{0} %", (_value - Minimum) * 100 / rango);
            TextRenderer.DrawText(g, texto, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            g.DrawRectangle(Pens.Gray, r);
        }
    }
}
