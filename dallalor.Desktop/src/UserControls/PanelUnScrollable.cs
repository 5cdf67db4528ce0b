using System.Windows.Forms;

namespace dallalor.Desktop.UserControls
{
    /// <summary>
    /// Panel whose mouse wheel does not scroll it, so the forms can use the wheel for zoom.
    /// </summary>
    public class PanelUnScrollable : Panel
    {
        public bool ScrollDisabled { get; set; } = true;

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!ScrollDisabled)
                base.OnMouseWheel(e);
        }
    }
}
