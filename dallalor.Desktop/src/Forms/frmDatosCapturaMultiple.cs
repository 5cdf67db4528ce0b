/*
 * Modal dialog that collects, before a multiple capture, the person, institution, capture and
 * birth dates, case description, target folder and base file name. Load localizes the texts and
 * proposes the configured folder and today's date for both dates. Aceptar validates the input and,
 * only when every check passes, copies the trimmed values into the read-only properties and closes
 * with OK. Otherwise the properties keep their defaults.
 */
using dallalor.Core.Resources;
using dallalor.Desktop.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Datos del caso que se piden antes de una captura múltiple: la persona, la descripción
    /// común a todas las muestras y la carpeta y el nombre base de los archivos .egp que se
    /// guardan (nombre_1.egp, nombre_2.egp, ...).
    /// </summary>
    public class frmDatosCapturaMultiple : BaseForm
    {
        #region Campos
        private System.ComponentModel.IContainer components = null;
        private Label lblCA_Nombre;
        private TextBox txtNombre;
        private Label lblCA_Institucion;
        private TextBox txtInstitucion;
        private Label lblCA_FecCaptura;
        private DateTimePicker dtpFecha;
        private Label lblCA_FecNac;
        private DateTimePicker dtpFechaNacimiento;
        private Label lblCA_Caso;
        private TextBox txtDescripcionCaso;
        private Label lblCA_CarpetaFirmas;
        private TextBox txtCarpeta;
        private Button btnSeleccionarCarpeta;
        private Label lblCA_NombreArchivoSerie;
        private TextBox txtNombreArchivo;
        private Button btnAceptar;
        private Button btnCancelar;
        #endregion

        public frmDatosCapturaMultiple()
        {
            InitializeComponent();
        }

        #region Propiedades
        /// <summary>
        /// Set only by a successful Aceptar. After Cancel they keep their default values: null for
        /// the strings and DateTime.MinValue for the dates.
        /// </summary>
        public string NombreArchivo { get; private set; }
        public string CarpetaSeleccionada { get; private set; }
        public string DescripcionCaso { get; private set; }
        public string Nombre { get; private set; }
        public string Institucion { get; private set; }
        public DateTime Fecha { get; private set; }
        public DateTime FechaNacimiento { get; private set; }
        #endregion

        private void frmDatosCapturaMultiple_Load(object sender, EventArgs e)
        {
            try
            {
                Idioma(this);
                btnSeleccionarCarpeta.Text = ResourceLocalize.ObtenerRecurso("Seleccionar");

                // La carpeta propuesta es la carpeta de firmas de la configuración.
                txtCarpeta.Text = Settings.Default.carpetaFirmas;
                // Both dates start at today. The birth date is never validated, so it stays at
                // today unless the user changes it.
                dtpFecha.Value = DateTime.Now;
                dtpFechaNacimiento.Value = DateTime.Now;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnSeleccionarCarpeta_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    // The folder browser opens at the folder typed in the box; cancelling the
                    // browser keeps the typed text.
                    dlg.SelectedPath = txtCarpeta.Text;
                    if (dlg.ShowDialog() == DialogResult.OK)
                        txtCarpeta.Text = dlg.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Esc also reaches this handler through CancelButton.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validaciones
                // The checks run in order and the first failure throws. The catch shows its
                // message and, since no DialogResult is set, the dialog stays open.
                if (string.IsNullOrWhiteSpace(txtNombre.Text))
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgDebeCompletarNombre"));

                if (string.IsNullOrWhiteSpace(txtDescripcionCaso.Text))
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgDebeCompletarDescripcionCaso"));

                // The folder must already exist; it is not created here.
                if (!Directory.Exists(txtCarpeta.Text))
                    throw new Exception(string.Format(ResourceLocalize.ObtenerRecurso("msgCapturaMultipleSeleccionCarpetaNoExisteError"), txtCarpeta.Text));

                // The base name is checked as a file name, so a blank name or one containing a
                // character such as ':' or '*' is refused. The institution field has no check at
                // all.
                if (string.IsNullOrWhiteSpace(txtNombreArchivo.Text) || txtNombreArchivo.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgCapturaMultipleSeleccionCarpetaError"));
                #endregion

                Nombre = txtNombre.Text.Trim();
                Institucion = txtInstitucion.Text.Trim();
                Fecha = dtpFecha.Value;
                FechaNacimiento = dtpFechaNacimiento.Value;
                DescripcionCaso = txtDescripcionCaso.Text.Trim();
                // The folder is kept untrimmed, the exact text that Directory.Exists accepted.
                CarpetaSeleccionada = txtCarpeta.Text;
                NombreArchivo = txtNombreArchivo.Text.Trim();

                // Setting DialogResult closes the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex.Message, ResourceLocalize.ObtenerRecurso("Error"), true);
            }
        }

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are 32 px apart starting at y = 15, so the folder row (index 5) sits at y = 175.
        /// Its box is narrowed to 215 px and ends at 170 + 215 = 385, leaving room for the browse
        /// button at x = 390, y = 174. The fields take TabIndex 0–6 and the three buttons take 7–9.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCA_Nombre = new Label();
            this.txtNombre = new TextBox();
            this.lblCA_Institucion = new Label();
            this.txtInstitucion = new TextBox();
            this.lblCA_FecCaptura = new Label();
            this.dtpFecha = new DateTimePicker();
            this.lblCA_FecNac = new Label();
            this.dtpFechaNacimiento = new DateTimePicker();
            this.lblCA_Caso = new Label();
            this.txtDescripcionCaso = new TextBox();
            this.lblCA_CarpetaFirmas = new Label();
            this.txtCarpeta = new TextBox();
            this.btnSeleccionarCarpeta = new Button();
            this.lblCA_NombreArchivoSerie = new Label();
            this.txtNombreArchivo = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();

            // Una fila por dato: etiqueta a la izquierda, campo a la derecha
            Label[] etiquetas = { lblCA_Nombre, lblCA_Institucion, lblCA_FecCaptura, lblCA_FecNac, lblCA_Caso, lblCA_CarpetaFirmas, lblCA_NombreArchivoSerie };
            Control[] campos = { txtNombre, txtInstitucion, dtpFecha, dtpFechaNacimiento, txtDescripcionCaso, txtCarpeta, txtNombreArchivo };
            string[] nombresCampos = { "txtNombre", "txtInstitucion", "dtpFecha", "dtpFechaNacimiento", "txtDescripcionCaso", "txtCarpeta", "txtNombreArchivo" };
            string[] nombresEtiquetas = { "lblCA_Nombre", "lblCA_Institucion", "lblCA_FecCaptura", "lblCA_FecNac", "lblCA_Caso", "lblCA_CarpetaFirmas", "lblCA_NombreArchivoSerie" };
            for (int i = 0; i < etiquetas.Length; i++)
            {
                etiquetas[i].Name = nombresEtiquetas[i];
                etiquetas[i].Location = new Point(12, 15 + i * 32);
                etiquetas[i].Size = new Size(150, 20);
                etiquetas[i].TextAlign = ContentAlignment.MiddleLeft;
                campos[i].Name = nombresCampos[i];
                campos[i].Location = new Point(170, 15 + i * 32);
                campos[i].Size = new Size(300, 20);
                campos[i].TabIndex = i;
                this.Controls.Add(etiquetas[i]);
                this.Controls.Add(campos[i]);
            }
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFechaNacimiento.Format = DateTimePickerFormat.Short;
            this.txtCarpeta.Size = new Size(215, 20);
            // 
            // btnSeleccionarCarpeta
            // 
            this.btnSeleccionarCarpeta.Location = new Point(390, 174);
            this.btnSeleccionarCarpeta.Name = "btnSeleccionarCarpeta";
            this.btnSeleccionarCarpeta.Size = new Size(80, 24);
            this.btnSeleccionarCarpeta.TabIndex = 7;
            this.btnSeleccionarCarpeta.Cursor = Cursors.Hand;
            this.btnSeleccionarCarpeta.Click += new EventHandler(this.btnSeleccionarCarpeta_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(284, 250);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 28);
            this.btnAceptar.TabIndex = 8;
            this.btnAceptar.Cursor = Cursors.Hand;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(380, 250);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 28);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Cursor = Cursors.Hand;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmDatosCapturaMultiple
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(484, 290);
            this.Controls.Add(this.btnSeleccionarCarpeta);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.icono_dallalor;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDatosCapturaMultiple";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmDatosCapturaMultiple_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
