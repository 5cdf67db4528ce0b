/*
 * Offers the demo case keys sorted in ascending order, with the first one preselected, and reports
 * the choice through KeyDemoSeleccionado once the dialog closes.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Resources;
using System;
using System.Linq;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Dialog that lists the demo cases of CasosDemo; the chosen key is KeyDemoSeleccionado.
    /// </summary>
    public class SeleccionCasoDemoForm : BaseForm
    {
        private readonly ListBox lstCasos = new ListBox { Dock = DockStyle.Fill };
        private readonly Button btnAceptar = new Button { Name = "btnAceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        /// <summary>
        /// Null unless the dialog closed with OK. It is also null after OK on an empty list, since
        /// no item is selected.
        /// </summary>
        public int? KeyDemoSeleccionado { get; private set; }

        public SeleccionCasoDemoForm()
        {
            Name = "SeleccionCasoDemoForm";
            StartPosition = FormStartPosition.CenterParent;
            Width = 320;
            Height = 300;
            btnAceptar.Text = ResourceLocalize.ObtenerRecurso("btnAceptar");
            lstCasos.Items.AddRange(CasosDemo.Casos.Keys.OrderBy(k => k).Select(k => (object)k).ToArray());
            if (lstCasos.Items.Count > 0)
                lstCasos.SelectedIndex = 0;
            // A double-click counts as OK, the same as pressing the button.
            lstCasos.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            // Read at FormClosing, while the list still holds the selection. Closing by any path
            // other than OK yields null.
            FormClosing += (s, e) => KeyDemoSeleccionado = DialogResult == DialogResult.OK ? (int?)lstCasos.SelectedItem : null;
            Controls.Add(lstCasos);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
        }
    }
}
