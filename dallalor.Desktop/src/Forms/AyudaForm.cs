/*
 * Shows the about dialog: on load it localizes its controls and fills the title, version and year
 * text from resource format strings, and it closes on the OK button or as soon as it loses focus.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using dallalor.Core.Resources;

namespace dallalor.Desktop.Forms
{
    public partial class AyudaForm : BaseForm
    {
        public AyudaForm()
        {
            InitializeComponent();
        }

        private void btnAcercaDeOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Losing focus closes the dialog, so clicking anywhere else dismisses it.
        /// </summary>
        private void AyudaForm_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        private void AyudaForm_Load(object sender, EventArgs e)
        {
            Idioma(this);
            string version = string.Format(ResourceLocalize.ObtenerRecurso(lblVersion.Name), ProductVersion);
            // Demo builds put the demo message in front of the version and show it in bold.
            if (EsVersionDemo)
            {
                version = ResourceLocalize.ObtenerRecurso("msgVersionDemo") + " - " + version;
                lblVersion.Font = new Font(lblVersion.Font, FontStyle.Bold);
            }
            this.Text = string.Format(ResourceLocalize.ObtenerRecurso(this.Name), ProductVersion);
            lblVersion.Text = version;
            // The year comes from the clock at load time, not from the build.
            lblFechaSoftware.Text = string.Format(ResourceLocalize.ObtenerRecurso(lblFechaSoftware.Name), DateTime.Now.Year.ToString());
        }

        private void picLogoDallaLor_Click(object sender, EventArgs e)
        {
            // Any failure to open the page is swallowed, so a click never raises an error.
            try
            {
                Process.Start("https://www.producto.example");
            }
            catch
            {
            }
        }

        private void picZBLogo_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://www.desarrollador.example");
            }
            catch
            {
            }
        }
    }
}
