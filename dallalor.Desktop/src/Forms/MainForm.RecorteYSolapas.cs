/*
 * Cuts a range of points out of the open case into a new saved file, builds the column layouts of
 * the phase, totals and file-data lists, and fills the cut-type and phase selectors of the replay
 * tab. It also applies zoom to the replay panel, exports the file-data grid to a
 * semicolon-separated file, and hides the case views on close. All of these read or change the
 * shared casoActivo. The zoom code also replaces the form's _zoom, _grafoPrevio and _lapiz before
 * it recomputes the drawn graph and redraws.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.Properties;
using dallalor.Desktop.UserControls;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Flow: validate the form, copy its fields into the case, ask for a target path, cut,
        /// save, then offer to open the result. The end index is exclusive: puntoInicial 10 and
        /// puntoFinal 15 keep the points at indices 10 to 14. The exception RecortarPuntosGrafo
        /// throws for a bad range is not caught here, so it propagates to the awaiting caller.
        /// </summary>
        private async Task RealizarRecorteGrafo(int puntoInicial, int puntoFinal)
        {
            // If validation fails, no dialog is shown and nothing is written.
            if (!ValidarDatosCaso())
            {
                return;
            }
            // The cut is cloned from the object ActualizarDatosAlCaso returns, not from the
            // earlier casoActivo, so values edited in the form are carried into the new file.
            casoActivo = ActualizarDatosAlCaso(casoActivo);
            // The suggested name fills the localized format with the source file name without its
            // extension and a "start-end_" tag followed by today's year-month-day. For example,
            // points 10 and 15 give a tag that begins "10-15_".
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = Settings.Default.carpetaFirmas,
                OverwritePrompt = true,
                FileName = string.Format(ResourceLocalize.ObtenerRecurso("nombreArchivoRecorte"), Path.GetFileNameWithoutExtension(casoActivo.NombreArchivo), puntoInicial + "-" + puntoFinal + "_" + DateTime.Now.ToString("yyyy-MM-dd")),
                DefaultExt = ".egp"
            };
            // The filter is set after the initializer because it reads DefaultExt from the same
            // dialog object.
            saveFileDialog.Filter = "E-Graphing PLUS files | *" + saveFileDialog.DefaultExt;
            // Cancelling the dialog, or leaving the name blank, ends the method with nothing
            // saved.
            if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(saveFileDialog.FileName))
            {
                // The chosen folder is passed to UpdateCarpetaFirmaSetting, and these dialogs open
                // in Settings.Default.carpetaFirmas.
                UpdateCarpetaFirmaSetting(Path.GetDirectoryName(saveFileDialog.FileName));
                // The cut case receives the save path as its NombreArchivo before it is written,
                // so the saved file names itself.
                Caso caso = RecortarPuntosGrafo(casoActivo, puntoInicial, puntoFinal, saveFileDialog.FileName);
                // The boolean from GuardarArchivo alone decides between the success prompt and the
                // error message.
                if (_casoService.GuardarArchivo(saveFileDialog.FileName, caso))
                {
                    if (MessageBox.Show(ResourceLocalize.ObtenerRecurso("msgArchivoGuardado") + Environment.NewLine + ResourceLocalize.ObtenerRecurso("msgConfirmacionAbrirRecorte"), ResourceLocalize.ObtenerRecurso("msgTituloRecorte"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The freshly saved file is opened through the normal open path and
                        // awaited before this method completes.
                        await AbrirArchivo(saveFileDialog.FileName);
                    }
                }
                else
                {
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorGuardarArchivo"), ResourceLocalize.ObtenerRecurso("Error"), esError: true);
                }
            }
        }

        /// <summary>
        /// Returns a clone of caso holding only the points in [puntoInicial, puntoFinal), with a
        /// renamed title and each time shifted to start at zero. For example, kept times 1200, 1250
        /// and 1300 become 0, 50 and 100. GetRange throws if puntoInicial is negative or the range
        /// runs past the end of the point list.
        /// </summary>
        private Caso RecortarPuntosGrafo(Caso caso, int puntoInicial, int puntoFinal, string nombreArchivoRecorte)
        {
            // An equal start and end would select zero points, so that case is rejected together
            // with a reversed range.
            if (puntoFinal <= puntoInicial)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgRecortePtoFinal"));
            }
            // The clone is cast with as, so if Clone does not return a Caso, the method returns
            // null without cutting anything.
            Caso result = caso.Clone() as Caso;
            if (result != null)
            {
                result.NombreArchivo = nombreArchivoRecorte;
                // The title gets " - <localized cut word> - start-end" appended, e.g. " - … -
                // 10-15".
                result.Nombre += $" - {ResourceLocalize.ObtenerRecurso("msgRecorte")} - {puntoInicial}-{puntoFinal}";
                // The copy's Archivo is set to empty, so it does not keep the source case's value.
                result.Archivo = "";
                // The copy needs a Grafo before its Puntos can be assigned.
                if (result.Grafo == null)
                {
                    result.Grafo = new Grafo();
                }
                // Points are read from the source caso, not from the clone. If the source Grafo or
                // Puntos is null, the whole chain yields null and the copy's Puntos becomes null.
                result.Grafo.Puntos = caso.Grafo?.Puntos?.GetRange(puntoInicial, puntoFinal - puntoInicial)?.Select(delegate (Punto s)
                {
                    long id = s.Id;
                    float valorX = s.ValorX;
                    float valorY = s.ValorY;
                    long presion = s.Presion;
                    bool vieneDePeriferia = s.VieneDePeriferia;
                    long tiempo = s.Tiempo;
                    // The offset is the time of the source point at puntoInicial, read again for
                    // each point. If that point is null, GetValueOrDefault gives 0 and the times
                    // stay unshifted.
                    long? num = caso.Grafo?.Puntos[puntoInicial]?.Tiempo;
                    long valueOrDefault = num.GetValueOrDefault();
                    // Each point is rebuilt rather than reused, so the cut case never shares point
                    // objects with the open case.
                    return new Punto(id, valorX, valorY, presion, vieneDePeriferia, tiempo - valueOrDefault, s.Hilo, s.Velocidad, s.FaseIndex, esRelativo: false, s.X, s.Y, s.UnidadMedida, s.Aceleracion, s.Altitud, s.Azimuth, s.EsNiv, s.EsNip);
                })?.ToList();
            }
            // This value can be null only when Clone did not produce a Caso.
            return result;
        }

        /// <summary>
        /// Rebuilds the columns of the three phase lists from localized headers. It shows the
        /// pre/post list only when either pre or post toggle is checked, and resizes lvFases so its
        /// bottom reaches the top of whichever label sits below it.
        /// </summary>
        private void CargarTabFases()
        {
            lvFases.FullRowSelect = true;
            lvFases.GridLines = true;
            lvFases.View = View.Details;
            lvFases.Columns.Clear();
            lvFases.Columns.Add("lvFases_Num", ResourceLocalize.ObtenerRecurso("lvFases_Num"), 50, HorizontalAlignment.Center, -1);
            // A width of 0 keeps the I1 and I2 columns in the list but not visible.
            lvFases.Columns.Add("lvFases_I1", ResourceLocalize.ObtenerRecurso("lvFases_I1"), 0, HorizontalAlignment.Center, -1);
            lvFases.Columns.Add("lvFases_I2", ResourceLocalize.ObtenerRecurso("lvFases_I2"), 0, HorizontalAlignment.Center, -1);
            lvFases.Columns.Add("lvFases_Hilo", ResourceLocalize.ObtenerRecurso("lvFases_Hilo"), 50, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_Tiempo", ResourceLocalize.ObtenerRecurso("lvFases_Tiempo"), 65, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_Vel", ResourceLocalize.ObtenerRecurso("lvFases_Vel"), 65, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_Acel", ResourceLocalize.ObtenerRecurso("lvFases_Acel"), 65, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_NivPorLongitud", ResourceLocalize.ObtenerRecurso("lvFases_NivPorLongitud"), 65, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_Pres", ResourceLocalize.ObtenerRecurso("lvFases_Pres"), 65, HorizontalAlignment.Right, -1);
            lvFases.Columns.Add("lvFases_NipPorLongitud", ResourceLocalize.ObtenerRecurso("lvFases_NipPorLongitud"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Clear();
            lvTotalFases.FullRowSelect = true;
            lvTotalFases.GridLines = true;
            lvTotalFases.View = View.Details;
            lvTotalFases.Columns.Add("lvTotalFases_Tipo", ResourceLocalize.ObtenerRecurso("lvTotalFases_Tipo"), 50, HorizontalAlignment.Center, -1);
            lvTotalFases.Columns.Add("lvTotalFases_Hilo", ResourceLocalize.ObtenerRecurso("lvTotalFases_Hilo"), 50, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_Tiempo", ResourceLocalize.ObtenerRecurso("lvTotalFases_Tiempo"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_Vel", ResourceLocalize.ObtenerRecurso("lvTotalFases_Vel"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_Acel", ResourceLocalize.ObtenerRecurso("lvTotalFases_Acel"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_NivPorLongitud", ResourceLocalize.ObtenerRecurso("lvTotalFases_NivPorLongitud"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_Pres", ResourceLocalize.ObtenerRecurso("lvTotalFases_Pres"), 65, HorizontalAlignment.Right, -1);
            lvTotalFases.Columns.Add("lvTotalFases_NipPorLongitud", ResourceLocalize.ObtenerRecurso("lvTotalFases_NipPorLongitud"), 65, HorizontalAlignment.Right, -1);
            // Either toggle is enough to show the pre/post totals label and list.
            bool flag = tsVerInmaterialesPre.Checked || tsVerInmaterialesPost.Checked;
            lblTotalesInmaterialesPrePost.Visible = flag;
            lvFasesPrePost.Visible = flag;
            if (casoActivo != null)
            {
                // With pre/post hidden, the totals label marks where lvFases must end; otherwise
                // the pre/post label does.
                int num = lblTotales.Location.Y;
                if (flag)
                {
                    num = lblTotalesInmaterialesPrePost.Location.Y;
                }
                // This is the overlap between the list's bottom edge and the target top. For
                // example, Y 100 with height 300 ends at 400; a target at 390 gives 10, and the
                // height shrinks to 290. A negative value grows the list instead.
                int num2 = lvFases.Location.Y + lvFases.Height - num;
                // Differences of 5 pixels or less are ignored, so small layout drift does not
                // trigger a resize.
                if (Math.Abs(num2) > 5)
                {
                    lvFases.Height -= num2;
                }
            }
            // The pre/post columns are rebuilt even when that list is hidden, so it is ready once
            // a toggle is checked.
            lvFasesPrePost.Columns.Clear();
            lvFasesPrePost.FullRowSelect = true;
            lvFasesPrePost.GridLines = true;
            lvFasesPrePost.View = View.Details;
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Tipo", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Tipo"), 50, HorizontalAlignment.Center, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Hilo", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Hilo"), 50, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Tiempo", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Tiempo"), 65, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Vel", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Vel"), 65, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Acel", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Acel"), 65, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_NivPorLongitud", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_NivPorLongitud"), 65, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_Pres", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_Pres"), 65, HorizontalAlignment.Right, -1);
            lvFasesPrePost.Columns.Add("lvFasesPrePost_NipPorLongitud", ResourceLocalize.ObtenerRecurso("lvFasesPrePost_NipPorLongitud"), 65, HorizontalAlignment.Right, -1);
        }

        /// <summary>
        /// Defines the file-data grid's read-only columns with typed values. The export below
        /// writes headers and cells by column index, so this order is also the order of the
        /// exported columns.
        /// </summary>
        private void CargarTabDatosArchivo()
        {
            // The cell formatting handler is attached here, so it is in place before any rows are
            // shown.
            dgvDatosArchivo.CellFormatting += DgvDatosArchivo_CellFormatting;
            dgvDatosArchivo.RowTemplate.Height = 18;
            dgvDatosArchivo.Columns.Clear();
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Id",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Id"),
                ReadOnly = true,
                ValueType = typeof(int)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Tiempo",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Tiempo"),
                ReadOnly = true,
                ValueType = typeof(long)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Fase",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Fase"),
                ReadOnly = true,
                ValueType = typeof(long)
            });
            // PanelX and PanelY exist only while a debugger is attached, so the grid and its
            // export then have two more columns.
            if (Debugger.IsAttached)
            {
                dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PanelX",
                    HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_PanelX"),
                    ReadOnly = true,
                    ValueType = typeof(float)
                });
                dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PanelY",
                    HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_PanelY"),
                    ReadOnly = true,
                    ValueType = typeof(float)
                });
            }
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "CoordenadaX",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_CoordenadaX"),
                ReadOnly = true,
                ValueType = typeof(float)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "CoordenadaY",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_CoordenadaY"),
                ReadOnly = true,
                ValueType = typeof(float)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Presion",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Presion"),
                ReadOnly = true,
                ValueType = typeof(long)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Velocidad",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Velocidad"),
                ReadOnly = true,
                ValueType = typeof(double)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Aceleracion",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Aceleracion"),
                ReadOnly = true,
                ValueType = typeof(double)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Hilo",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_Hilo"),
                ReadOnly = true,
                ValueType = typeof(double)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "EsPeriferia",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_EsPeriferia"),
                ReadOnly = true,
                ValueType = typeof(string)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "EsNiv",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_EsNiv"),
                ReadOnly = true,
                ValueType = typeof(string)
            });
            dgvDatosArchivo.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "EsNip",
                HeaderText = ResourceLocalize.ObtenerRecurso("dgvDatosArchivo_EsNip"),
                ReadOnly = true,
                ValueType = typeof(string)
            });
        }

        /// <summary>
        /// Fills the cut-type selector with three options in a fixed order and selects the first.
        /// When a case with a graph is open, it also lists its phases in both phase selectors.
        /// </summary>
        private void CargarTabReproduccion()
        {
            cbTipoRecorte.Items.Clear();
            cbTipoRecorte.Items.Add(ResourceLocalize.ObtenerRecurso("RecorteItemPorPunto"));
            cbTipoRecorte.Items.Add(ResourceLocalize.ObtenerRecurso("RecorteItemPorFase"));
            cbTipoRecorte.Items.Add(ResourceLocalize.ObtenerRecurso("RecorteItemPorGrafo"));
            cbTipoRecorte.SelectedIndex = 0;
            // With no case or no graph, the phase selectors keep whatever they were bound to
            // before.
            if (casoActivo == null || casoActivo.Grafo == null)
            {
                return;
            }
            List<object> list = new List<object>();
            for (int i = 0; i < casoActivo.Grafo.Fases.Count; i++)
            {
                Fase fase = casoActivo.Grafo.Fases[i];
                // The label is "F", the phase number, an optional asterisk, " - " and the
                // localized type name. The asterisk marks an AEREO phase that directly follows a
                // PERIFERICO one; for example, phase 4 after a peripheral phase 3 shows "F4* - …".
                list.Add(new
                {
                    Id = fase.Id,
                    Nombre = $"F{fase.Numero}{((i > 0 && casoActivo.Grafo.Fases[i - 1].Tipo == enTipoTrazo.PERIFERICO && casoActivo.Grafo.Fases[i].Tipo == enTipoTrazo.AEREO) ? "*" : "")} - {ResourceLocalize.ObtenerRecurso(fase.Tipo.ToString())}"
                });
            }
            // ValueMember and DisplayMember are set before DataSource, so binding already uses Id
            // and Nombre.
            cbRecorteFaseInicial.ValueMember = "Id";
            cbRecorteFaseInicial.DisplayMember = "Nombre";
            // Each selector gets its own BindingSource over the shared list, so choosing a start
            // phase does not move the end selector.
            cbRecorteFaseInicial.DataSource = new BindingSource
            {
                DataSource = list
            };
            cbRecorteFaseFinal.ValueMember = "Id";
            cbRecorteFaseFinal.DisplayMember = "Nombre";
            cbRecorteFaseFinal.DataSource = new BindingSource
            {
                DataSource = list
            };
        }

        /// <summary>
        /// Clamps the zoom to the range 1 to 3, updates the zoom buttons and label, and discards
        /// the cached drawing and pen. It then recomputes the drawn graph for the panel, sizes the
        /// scroll area and scrolls toward the mouse or the graph centre before redrawing. It
        /// expects casoActivo and its Grafo to be non-null.
        /// </summary>
        private async Task DoZoom(float value, PointF? mousePosition = null)
        {
            _zoom = value;
            if (_zoom < 1f)
            {
                _zoom = 1f;
            }
            if (_zoom > 3f)
            {
                _zoom = 3f;
            }
            // At either limit, the button that would push past it is disabled.
            btnZoomIn.Enabled = _zoom < 3f;
            btnZoomOut.Enabled = _zoom > 1f;
            lblZoomLevel.Text = _zoom.ToString() + "x";
            if (casoActivo.Grafo.GrafoDibujado != null)
            {
                // The old drawn graph's background image is cleared before that drawn graph is
                // replaced below.
                casoActivo.Grafo.GrafoDibujado.ImagenFondo = null;
            }
            CancelarDibujadoPantalla();
            MarcarBotonHerramientaSeleccionada(null);
            // The previous cached image is disposed before the reference is dropped, so its
            // resources are released now.
            if (_grafoPrevio != null)
            {
                _grafoPrevio.Dispose();
            }
            _grafoPrevio = null;
            _lapiz = new Pen(Color.Black, 1f);
            _lapiz.StartCap = LineCap.Round;
            _lapiz.EndCap = LineCap.Round;
            _lapiz.LineJoin = LineJoin.Round;
            // The last argument is true only at 1x.
            casoActivo.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panReprod, casoActivo, _zoom, _zoom == 1f);
            // The scroll area is the panel size times the zoom plus 20 pixels; a 500x400 panel at
            // 2x needs 1020x820. At 1x, scrolling is switched off.
            panReprod.AutoScrollMinSize = (_zoom != 1f) ? new Size((int)((float)panReprod.Width * _zoom) + 20, (int)((float)panReprod.Height * _zoom) + 20) : Size.Empty;
            if (casoActivo.Grafo.GrafoDibujado != null)
            {
                if (mousePosition.HasValue)
                {
                    // Scrolling aims to centre the zoomed mouse point. At 2x in a 500x400 panel,
                    // mouse (300,200) gives (|600-250|, |400-200|) = (350,200).
                    panReprod.AutoScrollPosition = (_zoom != 1f) ? new Point((int)Math.Abs(mousePosition.Value.X * _zoom - panReprod.Width / 2), (int)Math.Abs(mousePosition.Value.Y * _zoom - panReprod.Height / 2)) : Point.Empty;
                }
                else
                {
                    // Without a mouse position, the drawn graph's PuntoCentral is used, and it is
                    // not multiplied by the zoom.
                    panReprod.AutoScrollPosition = (_zoom != 1f) ? new Point((int)Math.Abs(casoActivo.Grafo.GrafoDibujado.PuntoCentral.X - panReprod.Width / 2), (int)Math.Abs(casoActivo.Grafo.GrafoDibujado.PuntoCentral.Y - panReprod.Height / 2)) : Point.Empty;
                }
                if (Debugger.IsAttached)
                {
                    lblInfoAdicional.Text = $"Min X = {casoActivo.Grafo.GrafoDibujado.MinX} - Max X = {casoActivo.Grafo.GrafoDibujado.MaxX}{Environment.NewLine}Min Y = {casoActivo.Grafo.GrafoDibujado.MinY} - Max Y = {casoActivo.Grafo.GrafoDibujado.MaxY}{Environment.NewLine}Zoom Center = {casoActivo.Grafo.GrafoDibujado.PuntoCentral.X};{casoActivo.Grafo.GrafoDibujado.PuntoCentral.Y}{Environment.NewLine}AutoScrollMinSize = {panReprod.AutoScrollMinSize.Width};{panReprod.AutoScrollMinSize.Height}{Environment.NewLine}AutoScrollPosition = {panReprod.AutoScrollPosition.X};{panReprod.AutoScrollPosition.Y}";
                }
            }
            // The redraw runs after the new coordinates and scroll position are set, so it uses
            // them.
            await ActualizarGraficos();
            if (Debugger.IsAttached)
            {
                lblPanelSizeGrillaDatosArchivo.Text = $"Panel Size: {panReprod.Size.Width};{panReprod.Size.Height}";
                // Under a debugger, the file-data grid is reloaded so it matches the recomputed
                // coordinates and panel size.
                await CargarGrillaDatosArchivo();
            }
        }

        /// <summary>
        /// Writes the file-data grid to a user-chosen file. The first line holds the column headers
        /// and each following line holds one grid row, both joined with ";". A null cell value is
        /// written as empty text.
        /// </summary>
        private async Task ExportarGrillaDatosArchivo()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = Settings.Default.carpetaFirmas,
                OverwritePrompt = true,
                DefaultExt = ".csv",
                Filter = "CSV files | *.csv",
                FileName = ResourceLocalize.ObtenerRecurso("tcDatosArchivo") + " - " + Global.GenerarNombreArchivo(casoActivo.Nombre, casoActivo.DescripcionCaso) + ".csv"
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A blank name after OK shows an error and writes nothing.
                if (string.IsNullOrWhiteSpace(saveFileDialog.FileName))
                {
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), esError: true);
                    return;
                }
                try
                {
                    MostrarPantallaCargando();
                    StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName);
                    string text = "";
                    for (int i = 0; i < dgvDatosArchivo.Columns.Count; i++)
                    {
                        // The separator is added after every column except the last, so lines
                        // carry no trailing ";".
                        text = text + dgvDatosArchivo.Columns[i].HeaderText + ((i < dgvDatosArchivo.Columns.Count - 1) ? ";" : "");
                    }
                    streamWriter.WriteLine(text);
                    // Progress is set to 1 after the header line is written.
                    ActualizarProgressBar(1);
                    for (int j = 0; j < dgvDatosArchivo.Rows.Count; j++)
                    {
                        string text2 = "";
                        for (int k = 0; k < dgvDatosArchivo.Rows[j].Cells.Count; k++)
                        {
                            text2 = text2 + dgvDatosArchivo.Rows[j].Cells[k].Value?.ToString() + ((k < dgvDatosArchivo.Rows[j].Cells.Count - 1) ? ";" : "");
                        }
                        streamWriter.WriteLine(text2);
                        // Progress is reported every fifth row. With 200 rows, row 100 reports
                        // 100*99/200 = 49, so the bar stays below 100 until the file is closed.
                        if (j % 5 == 0)
                        {
                            ActualizarProgressBar(j * 99 / dgvDatosArchivo.Rows.Count);
                        }
                    }
                    streamWriter.Close();
                    ActualizarProgressBar(100);
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", esError: false);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The loading screen is hidden whether the export succeeds or throws.
                    MostrarPantallaCargando(show: false);
                }
            }
        }

        /// <summary>
        /// Only hides the replay panel, the chart panel when it exists, the tabs and the reload,
        /// save, export and compare buttons. No case data is cleared in this method.
        /// </summary>
        private void CerrarArchivo()
        {
            panReprod.Visible = false;
            if (panGraficoVelPres != null)
            {
                // Only panGraficoVelPres is checked for null; the other controls are used
                // directly.
                panGraficoVelPres.Visible = false;
            }
            tabSolapas.Visible = false;
            tsRecargar.Visible = false;
            tsGuardar.Visible = false;
            tsExportar.Visible = false;
            tsCompararMixto.Visible = false;
        }
    }
}
