/*
 * Sets up a tablet capture: the user picks single or multiple capture and a background (white,
 * black, a chosen color or an image), and a small preview box shows the choice. frmCaptura_Load
 * creates CapturaConfig, and every radio handler and button writes into that shared object without
 * null checks, so they depend on Load having run first. Iniciar records the capture mode and sets
 * DialogResult to OK for the caller, which then reads CapturaConfig. A separate button copies
 * image files chosen by the user into the images folder next to the executable.
 */
using dallalor.Core.Dto;
using dallalor.Core.Resources;
using dallalor.Desktop.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;

namespace dallalor.Desktop.Forms
{
    public partial class frmCaptura : BaseForm
    {
        public frmCaptura()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any instance assigned before the form loads is replaced in frmCaptura_Load.
        /// </summary>
        public TabletCapturaConfig CapturaConfig { get; set; }

        private void btnSelColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    // The background image is cleared so that the chosen color shows in the
                    // preview.
                    picPantalla.BackgroundImage = null;
                    picPantalla.BackColor = colorDialog.Color;

                    CapturaConfig.FondoColor = colorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnSelArchivo_Click(object sender, EventArgs e)
        {
            try
            {
                // The images folder sits next to the executable and is created if missing, so the
                // dialog can open in it.
                var carpetaImagenes = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                if (!Directory.Exists(carpetaImagenes))
                {
                    Directory.CreateDirectory(carpetaImagenes);
                }

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.InitialDirectory = carpetaImagenes;
                // Each encoder's FilenameExtension is already a semicolon list such as
                // "*.BMP;*.DIB;*.RLE", so joining them gives one filter entry that covers every
                // installed encoder.
                dlg.Filter = ResourceLocalize.ObtenerRecurso("msgImageFile") + "|" + string.Join(";", ImageCodecInfo.GetImageEncoders()?.Select(s => s.FilenameExtension));

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The image is copied into memory so the file is not kept open, and the
                    // previous image is released once replaced.
                    var imagenAnterior = picPantalla.BackgroundImage;
                    using (var imagenArchivo = Image.FromFile(dlg.FileName))
                    {
                        picPantalla.BackgroundImage = new Bitmap(imagenArchivo);
                    }

                    // The config and the preview share the same Bitmap, and the old image is
                    // disposed only after both point to the new one.
                    CapturaConfig.FondoImagen = picPantalla.BackgroundImage;
                    imagenAnterior?.Dispose();
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        private void btnIniciar_Click(object sender, EventArgs e)
        {
            // On a modal form the close takes effect after this handler returns, so the config
            // fields set below still reach the caller.
            DialogResult = DialogResult.OK;

            CapturaConfig.EsMultiple = rbCant_Multiple.Checked;
            // Both flags are set to true here, whatever the user chose.
            CapturaConfig.CapturarInmaterialesPre = true;
            CapturaConfig.CapturarInmaterialesPost = true;
        }

        private void frmCaptura_Load(object sender, EventArgs e)
        {
            Idioma(this);

            Text = string.Format(ResourceLocalize.ObtenerRecurso(Name), ProductVersion);

            CapturaConfig = new TabletCapturaConfig();
        }

        private void rbFondo_Ninguno_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing the check as well as the one gaining it,
            // so only the newly checked option changes the config.
            if (((RadioButton)sender).Checked)
            {
                CapturaConfig.FondoEsImagen = false;

                CapturaConfig.FondoImagen = null;
                CapturaConfig.FondoColor = null;

                picPantalla.BackgroundImage = null;
                picPantalla.BackColor = System.Drawing.Color.WhiteSmoke;
            }
        }

        private void rbFondo_Tinta_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                // This option uses black for both the stored color and the preview.
                CapturaConfig.FondoEsImagen = false;

                CapturaConfig.FondoImagen = null;
                CapturaConfig.FondoColor = System.Drawing.Color.Black;

                picPantalla.BackgroundImage = null;
                picPantalla.BackColor = System.Drawing.Color.Black;
            }
        }

        private void rbFondo_Color_CheckedChanged(object sender, EventArgs e)
        {
            // The button follows the checked state both ways, so leaving this option disables it
            // again.
            btnSelColor.Enabled = ((RadioButton)sender).Checked;

            // FondoColor is left as it was. Until a color is picked, it keeps the previous
            // option's value: Black after Tinta, null after Ninguno or Imagen.
            if (((RadioButton)sender).Checked)
            {
                CapturaConfig.FondoEsImagen = false;

                CapturaConfig.FondoImagen = null;

                picPantalla.BackgroundImage = null;
                picPantalla.BackColor = System.Drawing.Color.WhiteSmoke;
            }
        }

        private void rbFondo_Imagen_CheckedChanged(object sender, EventArgs e)
        {
            // Both image buttons are enabled only while this option is checked.
            btnSelArchivo.Enabled = ((RadioButton)sender).Checked;
            btnGuardarArchivos.Enabled = ((RadioButton)sender).Checked;

            if (((RadioButton)sender).Checked)
            {
                // FondoImagen is not set here, only when a file is picked with btnSelArchivo. The
                // preview stays black until then.
                CapturaConfig.FondoEsImagen = true;

                CapturaConfig.FondoColor = null;

                picPantalla.BackgroundImage = null;
                picPantalla.BackColor = System.Drawing.Color.Black;
            }
        }

        private void btnGuardarArchivos_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // The source folder comes straight from settings and is not combined with the
                // executable folder.
                dlg.InitialDirectory = Settings.Default.carpetaFirmas;
                dlg.Filter = ResourceLocalize.ObtenerRecurso("msgImageFile") + "|" + string.Join(";", ImageCodecInfo.GetImageEncoders()?.Select(s => s.FilenameExtension));
                dlg.Multiselect = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.FileNames == null || dlg.FileNames.Length == 0)
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgCapturaGuardarImagenNoSeleccionada"));

                    var carpetaImagenes = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                    if (!Directory.Exists(carpetaImagenes))
                    {
                        Directory.CreateDirectory(carpetaImagenes);
                    }

                    foreach (var archivo in dlg.FileNames)
                    {
                        // Each file keeps its own name in the destination folder.
                        var archivoDestino = Path.Combine(carpetaImagenes, Path.GetFileName(archivo));
                        var respuesta = DialogResult.Yes;
                        // The user is asked only when a file of the same name already exists.
                        // Answering No skips just that file and the loop goes on.
                        if (File.Exists(archivoDestino))
                        {
                            respuesta = MessageBox.Show(string.Format(ResourceLocalize.ObtenerRecurso("msgArchivoReemplazoConfirmacion"), Path.GetFileName(archivo)), 
                                    ResourceLocalize.ObtenerRecurso("msgArchivoReemplazoConfirmacionTitulo"), 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }

                        if (respuesta == DialogResult.Yes)
                        {
                            File.Copy(archivo, archivoDestino, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any copy stops the remaining files, and the message is shown
                // here.
                MostrarMensaje(ex);
            }
        }
    }
}
