/*
 * Lets the user load up to MAX_CASOS cases, from files or from demo keys, and shows each one as a
 * row of panels in panContenido: data and buttons, the drawn graph, and a scrollable chart. Every
 * case gets an Id from the ultimoId counter, and that Id links the parts back to the case: it is
 * the suffix of each control name (for example "panelGrafo_7") and the Tag of each button, and
 * handlers look the case up in listaCasos by it. All charts are painted with the same shared
 * maximum fields, and scrolling one chart scrolls them all to the same position. The enEspera flag
 * blocks most handlers while cases are loading asynchronously. A right-click context menu marks a
 * case as original or suspicious, and two cases can be picked in turn to open a side-by-side
 * comparison form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.Properties;

namespace dallalor.Desktop.Forms
{
    public partial class frmComparacion : BaseForm
    {
        /// <summary>
        /// Cap on loaded cases; the add button is disabled once listaCasos reaches this count, so
        /// with 10 the eleventh add is blocked.
        /// </summary>
        private const int MAX_CASOS = 10;
        /// <summary>
        /// Whether the window was last seen maximized; frmComparacion_Resize uses it to re-layout
        /// once when the window goes back from maximized to normal.
        /// </summary>
        private Boolean maximizado = true;
        /// <summary>
        /// Phase filters passed to every chart paint; verFasesAereas is passed in two argument
        /// positions.
        /// </summary>
        private Boolean verFasesFisicas = true;
        private Boolean verFasesAereas = true;
        private CasoService _casoService = new CasoService();
        /// <summary>
        /// Cases currently compared, in load order; every lookup by Id from a control name or
        /// button Tag searches this list.
        /// </summary>
        private List<Caso> listaCasos;
        private List<Graphics> listaGraphDibujo;
        private List<Graphics> listaGraphGrafico;
        /// <summary>
        /// Counter behind case Ids; it only ever increases, so Ids start at 1, are never reused
        /// after a removal, and 0 can mean "no case".
        /// </summary>
        private Int32 ultimoId;
        /// <summary>
        /// Id of the first case chosen with "compare with", kept until the second case is picked or
        /// the selection is cancelled (then 0).
        /// </summary>
        private Int32 idCasoSeleccionadoParaComparar;
        /// <summary>
        /// Shared maxima passed to every chart paint, so all cases are drawn against the same
        /// values; they are refreshed through RecalcularMaximos.
        /// </summary>
        private long maxCantFases;
        private double maxValorFaseVel;
        private double maxValorFaseAcel;
        private double maxValorFasePres;
        private double maxValorFaseHilo;
        private double maxValorFaseTiempo;
        private double maxValorFaseNiv;
        private double maxValorFaseNivLongitud;
        private double maxValorFaseNip;
        private double maxValorFaseNipLongitud;
        private long maxTiempoTotal;
        private double maxValorTiempo;
        private GrafoHelper _grafoHelper = new GrafoHelper();
        private const Int32 TAG_CASO = 1;
        private const Int32 TAG_DATOS = 2;
        private const Int32 TAG_GRAFO = 3;
        private const Int32 TAG_GRAFICO = 4;
        private const Int32 TAG_SELECCION = 5;
        private const Int32 ALTO_PANEL_CONTENEDOR_CASO = 120;
        private const Int32 MARGEN_PANELES = 3;
        private const Int32 ANCHO_PANEL_DATOS = 124;
        private const Int32 ANCHO_PANEL_GRAFO = 157;
        private const Int32 ALTO_BOTON_SELECCIONAR = 30;
        private const Int32 ANCHO_BOTON_SELECCIONAR = 130;
        private const Int32 ALTO_BOTON_QUITAR = 24;
        private const Int32 ALTO_BOTON_COMPARAR = 24;
        /// <summary>
        /// Context menu for graph panels, created in the Load handler; it must exist before any
        /// right-click on a graph panel.
        /// </summary>
        private ContextMenuStrip _cmsPanel;
        /// <summary>
        /// Case Id and panel from the last right-click on a graph, read by ActualizarMarcaGrafo and
        /// cleared after each menu action.
        /// </summary>
        private Int32 _casoIdClickeado;
        private Panel _panelClickeado;
        /// <summary>
        /// True while cases are being loaded; handlers that check it return at once, so panels are
        /// not removed or compared mid-load.
        /// </summary>
        private bool enEspera;
        /// <summary>
        /// Current chart mode: the base (time or phase) and the data type drawn; the Load handler
        /// sets velocity over time.
        /// </summary>
        private enTipoBaseGrafico tipoBaseGrafico;
        private enTipoDato datoGraficoSeleccionado;
        /// <summary>
        /// Visibility flags from the constructor, applied to every case loaded later when its
        /// traces are processed.
        /// </summary>
        private Boolean _verInmaterialesPre = true;
        private Boolean _verInmaterialesPost = true;

        /// <summary>
        /// Designer-created controls of the form.
        /// </summary>
        private IContainer components;
        private Panel panContenido;
        private ToolStrip tsMenu;
        private ToolStripButton tsAgregar;
        private Button btnGrafLineaVel;
        private Button btnGrafLineaPres;
        private Button btnGrafBarraVel;
        private Button btnGrafBarraPres;
        private Button btnGrafBarraHilo;
        private Button btnGrafBarraTiempo;
        private Label lblSeleccionComparar;
        private Button btnVerFasesSoloAereas;
        private Button btnCancelarSeleccion;
        private Button btnVerFasesTodas;
        private Button btnVerFasesSoloFisicas;
        private Panel panSeleccionParaComparar;
        private Button btnGrafBarraNipLongitud;
        private Button btnGrafLineaAcel;
        private Button btnGrafBarraNivLongitud;
        private ToolStripButton tsElegirFondo;
        private ToolStripButton tsQuitarFondo;
        private ToolStripDropDownButton tsExportar;
        private ToolStripMenuItem tsExportarComparado;
        private ToolStripMenuItem tsExpotarSintetico;
        private ToolStripButton tsTablaDatosSintetica;
        private Button btnGrafBarraCantidadFases;

        /// <summary>
        /// The optional starting case is only stored here; it gets its Id and panels in the Load
        /// handler, and a null case leaves the form empty.
        /// </summary>
        public frmComparacion(Caso caso, Boolean verInmaterialesPre, Boolean verInmaterialesPost)
        {
            InitializeComponent();
            this.listaCasos = new List<Caso>();
            if (caso != null)
            {
                this.listaCasos.Add(caso);
            }
            this.listaGraphDibujo = new List<Graphics>();
            this.listaGraphGrafico = new List<Graphics>();
            _verInmaterialesPre = verInmaterialesPre;
            _verInmaterialesPost = verInmaterialesPost;
        }

        #region Botones Barra superior
        /// <summary>
        /// Adds cases either from the demo selection dialog (one case by key) or from a
        /// multi-select file dialog (one case per file, loaded in order).
        /// </summary>
        private async void tsAgregar_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a previous load is still awaiting.
            if (enEspera)
            {
                return;
            }
            CheckLlave();
            if (EsVersionDemo)
            {
                //muestro formulario de selección de casos
                SeleccionCasoDemoForm frm = new SeleccionCasoDemoForm();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only a positive key is loaded; a cancelled dialog or a key of 0 leaves
                    // everything as it was.
                    if (frm.KeyDemoSeleccionado.HasValue && frm.KeyDemoSeleccionado > 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        SuspendLayout();
                        // enEspera stays true across the await so other handlers skip work until
                        // loading ends.
                        enEspera = true;
                        await AbrirCaso(String.Empty, frm.KeyDemoSeleccionado);
                        ResumeLayout();
                        Cursor.Current = Cursors.Default;
                        enEspera = false;
                        // After the tenth case (MAX_CASOS) the button is disabled; with fewer it
                        // stays enabled.
                        tsAgregar.Enabled = listaCasos == null || listaCasos.Count < MAX_CASOS;
                    }
                }
            }
            else
            {
                //muestro dialogo de selección de archivo/s de caso/s
                OpenFileDialog dlgSave = new OpenFileDialog();
                dlgSave.InitialDirectory = Settings.Default.carpetaFirmas;
                dlgSave.DefaultExt = ".egp";
                dlgSave.Filter = $"e-graphing PLUS file type | *{dlgSave.DefaultExt}";
                dlgSave.FileName = String.Empty;
                dlgSave.Multiselect = true;
                if (dlgSave.ShowDialog() == DialogResult.OK && dlgSave.FileNames != null && dlgSave.FileNames.Length > 0)
                {
                    // The folder of the first chosen file is saved as the next starting folder.
                    if (!String.IsNullOrWhiteSpace(dlgSave.FileNames.FirstOrDefault()))
                    {
                        UpdateCarpetaFirmaSetting(Path.GetDirectoryName(dlgSave.FileNames.FirstOrDefault()));
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    SuspendLayout();
                    enEspera = true;
                    // Files are awaited one at a time, so cases get ascending Ids in the order the
                    // dialog returned them.
                    foreach (var archivo in dlgSave.FileNames)
                    {
                        await AbrirCaso(archivo, null);
                    }
                    ResumeLayout();
                    Cursor.Current = Cursors.Default;
                    enEspera = false;
                }
                // Recomputed even when the dialog was cancelled.
                tsAgregar.Enabled = listaCasos == null || listaCasos.Count < MAX_CASOS;
            }
        }

        /// <summary>
        /// Opens the synthetic data table, which needs both kinds of case: at least one not marked
        /// suspicious (unmarked or original) and at least one marked suspicious.
        /// </summary>
        private void tsTablaDatosSintetica_Click(object sender, EventArgs e)
        {
            try
            {
                // Unmarked cases (EsSospechosa null) count as not suspicious, so [null, true]
                // passes both checks while [true, true] fails this one.
                List<Caso> casosNoSospechosos = this.listaCasos.Where(f => !f.EsSospechosa.HasValue || !f.EsSospechosa.Value).ToList();
                if (casosNoSospechosos == null || !casosNoSospechosos.Any())
                {
                    // Failures are raised as exceptions so the catch block shows the localized
                    // message.
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorSinCasosParaComparar"));
                }
                if (!this.listaCasos.Any(f => f.EsSospechosa.HasValue && f.EsSospechosa.Value))
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorSinCasoSospechoso"));
                }
                // Gets the whole list, suspicious and not.
                frmAnalisisInfoSintetica formSintetico = new frmAnalisisInfoSintetica(this.listaCasos);
                formSintetico.Show();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Applies one chosen image as the background of every loaded case and redraws each graph
        /// panel.
        /// </summary>
        private async void tsElegirFondo_Click(object sender, EventArgs e)
        {
            try
            {
                string rootPath = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                if (!Directory.Exists(rootPath))
                {
                    // The images folder is created under the execution folder so the dialog always
                    // has a valid starting folder.
                    Directory.CreateDirectory(rootPath);
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = rootPath;
                // Filter is one entry whose pattern joins the extension lists of all installed
                // image encoders with ";".
                openFileDialog.Filter =
                    $@"{ResourceLocalize.ObtenerRecurso("msgImageFile")}|{string.Join(";",
                        ImageCodecInfo.GetImageEncoders()?.Select(s => s.FilenameExtension))}";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The same Bitmap instance is assigned to every case.
                    Bitmap imagenFondo = new Bitmap(openFileDialog.FileName);
                    if (listaCasos != null && listaCasos.Count > 0)
                    {
                        foreach (Caso caso in listaCasos)
                        {
                            caso.Grafo.GrafoDibujado.ImagenFondo = imagenFondo;
                            // Graph panels are found by name through the whole control tree
                            // (searchAllChildren true), since they sit inside each case row.
                            var panelesGrafo = this.Controls.Find("panelGrafo_" + caso.Id.ToString(), true);
                            if (panelesGrafo != null && panelesGrafo.Length > 0)
                            {
                                await DibujarGrafoAsync(caso, panelesGrafo.FirstOrDefault() as Panel, true);
                                System.Threading.Thread.Sleep(10);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Clears the background of every case that has one and redraws only those graph panels.
        /// </summary>
        private async void tsQuitarFondo_Click(object sender, EventArgs e)
        {
            try
            {
                if (listaCasos != null && listaCasos.Count > 0)
                {
                    foreach (Caso caso in listaCasos)
                    {
                        if (caso.Grafo.GrafoDibujado.ImagenFondo != null)
                        {
                            caso.Grafo.GrafoDibujado.ImagenFondo = null;
                            var panelesGrafo = this.Controls.Find("panelGrafo_" + caso.Id.ToString(), true);
                            if (panelesGrafo != null && panelesGrafo.Length > 0)
                            {
                                await DibujarGrafoAsync(caso, panelesGrafo.FirstOrDefault() as Panel, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region Panel de Caso

        /// <summary>
        /// Removes the case whose Id is in the button's Tag, together with its row panel, then
        /// re-lays out the remaining rows and refreshes the charts.
        /// </summary>
        private void btnQuitar_Click(object sender, EventArgs e)
        {
            if (enEspera)
            {
                return;
            }
            var idCasoQuitar = (Int32)((Button)sender).Tag;
            if (listaCasos != null && listaCasos.Count > 0)
            {
                var casoQuitar = listaCasos.FirstOrDefault(caso => caso.Id == idCasoQuitar);
                if (casoQuitar != null)
                {
                    listaCasos.Remove(casoQuitar);
                }
            }

            // RemoveByKey matches on Name, so this relies on the row being named "panelCaso_" plus
            // the Id.
            this.panContenido.Controls.RemoveByKey("panelCaso_" + idCasoQuitar.ToString());
            if (listaCasos != null && listaCasos.Count > 0)
            {
                AcomodarPanelesCasos();
                // ActualizarGraficos runs only when RecalcularMaximos returns true;
                // ActualizarGraficos recalculates the maxima again before it invalidates.
                if (RecalcularMaximos())
                {
                    ActualizarGraficos();
                }
                return;
            }
            else
            {
                // With no cases left, the chart and export buttons are hidden.
                OcultarBotonesBarraSuperior();
            }
        }

        /// <summary>
        /// Sets a background image on the single case whose Id is in the button's Tag and redraws
        /// its graph.
        /// </summary>
        private async void btnSeleccionImagenFondo_Click(object sender, EventArgs e)
        {
            try
            {
                if (enEspera)
                {
                    return;
                }
                string rootPath = Path.Combine(ObtenerCarpetaEjecucion(), Settings.Default.carpetaImagenes);
                if (!Directory.Exists(rootPath))
                {
                    Directory.CreateDirectory(rootPath);
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = rootPath;
                openFileDialog.Filter =
                    $@"{ResourceLocalize.ObtenerRecurso("msgImageFile")}|{string.Join(";",
                        ImageCodecInfo.GetImageEncoders()?.Select(s => s.FilenameExtension))}";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Bitmap imagenFondo = new Bitmap(openFileDialog.FileName);
                    if (listaCasos != null && listaCasos.Count > 0)
                    {
                        var idCaso = (Int32)((Button)sender).Tag;
                        var casoActualizar = listaCasos.FirstOrDefault(f => f.Id == idCaso);
                        if (casoActualizar != null)
                        {
                            casoActualizar.Grafo.GrafoDibujado.ImagenFondo = imagenFondo;
                            var panelesGrafo = this.Controls.Find("panelGrafo_" + casoActualizar.Id.ToString(), true);
                            if (panelesGrafo != null && panelesGrafo.Length > 0)
                            {
                                await DibujarGrafoAsync(casoActualizar, panelesGrafo.FirstOrDefault() as Panel, true);
                                System.Threading.Thread.Sleep(10);
                            }
                        }
                        else
                        {
                            // The thrown message goes to the catch block and is shown to the user.
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorCasoSeleccionadoNoEncontrado"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Clears the background of the case in the button's Tag and redraws its graph, even when
        /// it had none.
        /// </summary>
        private async void btnQuitarImagenFondo_Click(object sender, EventArgs e)
        {
            try
            {
                if (enEspera)
                {
                    return;
                }
                if (listaCasos != null && listaCasos.Count > 0)
                {
                    var idCaso = (Int32)((Button)sender).Tag;
                    var casoActualizar = listaCasos.FirstOrDefault(f => f.Id == idCaso);
                    if (casoActualizar != null)
                    {
                        casoActualizar.Grafo.GrafoDibujado.ImagenFondo = null;
                        var panelesGrafo = this.Controls.Find("panelGrafo_" + casoActualizar.Id.ToString(), true);
                        if (panelesGrafo != null && panelesGrafo.Length > 0)
                        {
                            await DibujarGrafoAsync(casoActualizar, panelesGrafo.FirstOrDefault() as Panel, true);
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                    else
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorCasoSeleccionadoNoEncontrado"));
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Starts a two-step comparison: stores the clicked case as the first one and turns on
        /// selection of the second. With fewer than 2 cases it does nothing.
        /// </summary>
        private void btnComparar2_Click(object sender, EventArgs e)
        {
            if (enEspera)
            {
                return;
            }
            if (this.listaCasos == null || this.listaCasos.Count < 2)
                return;

            this.idCasoSeleccionadoParaComparar = (int)((Button)sender).Tag;
            HabilitarSeleccionCaso(this.idCasoSeleccionadoParaComparar);
        }
        #endregion

        #region Panel de la barra de abajo (selección comparar)

        /// <summary>
        /// Second step of the comparison: pairs the stored case with the clicked one, turns off
        /// selection mode, and opens the comparison form with clones of both and the current chart
        /// mode.
        /// </summary>
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            if (enEspera)
            {
                return;
            }
            Int32 idCasoSeleccionado = (int)((Button)sender).Tag;
            DesHabilitarSeleccionCaso();
            // Either lookup can fail (for example if a case was removed meanwhile); then no form
            // opens, but selection mode is already off.
            Caso casoPrincipal = this.listaCasos?.FirstOrDefault(caso => caso.Id == idCasoSeleccionadoParaComparar);
            Caso casoSeleccionado = this.listaCasos?.FirstOrDefault(caso => caso.Id == idCasoSeleccionado);
            if (casoPrincipal != null && casoSeleccionado != null)
            {
                Caso casoPrincipalClone = new Caso();
                casoPrincipalClone = casoPrincipal.Clone() as Caso;
                Caso casoSeleccionadoClone = new Caso();
                casoSeleccionadoClone = casoSeleccionado.Clone() as Caso;

                if (DateTime.Now.Year == 1986)
                {
                    AnalisisGraficoComparacionForm graficoComparacionForm = new AnalisisGraficoComparacionForm(casoPrincipalClone, casoSeleccionadoClone, this.tipoBaseGrafico, datoGraficoSeleccionado);
                    graficoComparacionForm.Show();
                }
                else
                {
                    AnalisisGraficoComparacionForm graficoComparacionForm = new AnalisisGraficoComparacionForm(casoPrincipalClone, casoSeleccionadoClone, this.tipoBaseGrafico, datoGraficoSeleccionado);
                    graficoComparacionForm.Show();
                }
            }
        }

        /// <summary>
        /// Resets the stored first case to 0 (no case) and leaves selection mode.
        /// </summary>
        private void btnCancelarSeleccion_Click(object sender, EventArgs e)
        {
            try
            {
                this.idCasoSeleccionadoParaComparar = 0;
                DesHabilitarSeleccionCaso();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region Panel gráfico del grafo
        /// <summary>
        /// Evento del panel del Grafo, que se lanza cuando se actualiza el control por alguna acción
        /// Se dibuja la imagen del grafo que tiene el caso
        /// </summary>
        private void panelGrafo_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The case Id is taken after the last '_' in the panel name, so "panelGrafo_7"
                // gives 7.
                var m_myPanel = (Panel)sender;
                if (m_myPanel != null && !string.IsNullOrWhiteSpace(m_myPanel.Name) && m_myPanel.Name.IndexOf('_') >= 0)
                {
                    var strCasoId = m_myPanel.Name.Substring(m_myPanel.Name.LastIndexOf('_') + 1);
                    if (!string.IsNullOrWhiteSpace(strCasoId))
                    {
                        if (Int32.TryParse(strCasoId, out int casoId))
                        {
                            var caso = this.listaCasos?.FirstOrDefault(auxCaso => auxCaso.Id == casoId);
                            if (caso != null && caso.Grafo != null && caso.Grafo.Puntos != null)
                            {
                                if (caso.Grafo.GrafoDibujado.Imagen != null)
                                {
                                    // Draws the precomputed graph image at its own size at the top
                                    // left corner; the panel does not scale it.
                                    e.Graphics.DrawImageUnscaled(caso.Grafo.GrafoDibujado.Imagen, 0, 0);
                                }
                            }
                            // Border shows the mark: red and 3 px for suspicious, green and 3 px
                            // for original, width 0 for unmarked.
                            var borderColor = caso.EsSospechosa.HasValue ? (caso.EsSospechosa.Value ? Color.IndianRed : Color.Green) : Color.Black;
                            var borderWidth = caso.EsSospechosa.HasValue ? 3 : 0;
                            ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle,
                            borderColor, borderWidth, ButtonBorderStyle.Solid,
                            borderColor, borderWidth, ButtonBorderStyle.Solid,
                            borderColor, borderWidth, ButtonBorderStyle.Solid,
                            borderColor, borderWidth, ButtonBorderStyle.Solid);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On right-click, remembers the case Id (the name part after '_', "panelGrafo_7" gives 7)
        /// and the panel, then opens the mark menu at the cursor.
        /// </summary>
        private void panelGrafo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) //Right Click for Marking the extra functionality
            {
                Int32.TryParse(((Panel)sender).Name.Split('_')[1], out _casoIdClickeado);
                this._panelClickeado = (Panel)sender;
                _cmsPanel.Show((Panel)sender, e.Location);
            }
        }

        /// <summary>
        /// Recomputes the graph coordinates for the panel's new size, passing false where
        /// AgregarCasoAComparacion passes true.
        /// </summary>
        private void panelGrafo_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                var panGrafo = (Panel)sender;
                if (panGrafo != null)
                {
                    Int32.TryParse(panGrafo.Name.Split('_')[1], out int casoId);
                    var caso = this.listaCasos?.FirstOrDefault(auxCaso => auxCaso.Id == casoId);
                    if (caso != null)
                    {
                        // The result replaces the case's drawn-graph data, which later paints use.
                        caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panGrafo, caso, 1, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Panel gráfico datos de los casos

        /// <summary>
        /// Repaints a case's chart in the current mode, clearing first so the previous drawing does
        /// not remain.
        /// </summary>
        private void panelGrafico_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var panGrafico = (Panel)sender;
                if (panGrafico != null && !string.IsNullOrWhiteSpace(panGrafico.Name) && panGrafico.Name.IndexOf('_') >= 0)
                {
                    var strCasoId = panGrafico.Name.Substring(panGrafico.Name.LastIndexOf('_') + 1);
                    if (!string.IsNullOrWhiteSpace(strCasoId) && Int32.TryParse(strCasoId, out int casoId))
                    {
                        var caso = this.listaCasos?.FirstOrDefault(auxCaso => auxCaso.Id == casoId);
                        if (caso != null && caso.Grafo != null && caso.Grafo.Puntos != null)
                        {
                            using (var g = panGrafico.CreateGraphics())
                            {
                                g.Clear(panGrafico.BackColor);

                                if (this.tipoBaseGrafico == enTipoBaseGrafico.TIEMPO)
                                {
                                    // Time mode uses the shared time maxima, so every case is
                                    // drawn against the same values.
                                    Graficador.GraficarPorTiempo(panGrafico, g, caso, datoGraficoSeleccionado, maxValorTiempo, maxTiempoTotal, null, verFasesFisicas, verFasesAereas, verFasesAereas, false, true);
                                }
                                else
                                {
                                    // Phase mode passes the panel's horizontal scroll offset, the
                                    // shared maximum for the selected data type and the shared
                                    // phase count.
                                    Graficador.GraficarPorFase(panGrafico, g, caso, datoGraficoSeleccionado, panGrafico.AutoScrollPosition.X, verFasesFisicas, verFasesAereas, verFasesAereas, null, GetMaxValorFasePorTipo(datoGraficoSeleccionado), maxCantFases, false, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps all charts aligned: scrolling one chart moves every chart to the same horizontal
        /// position.
        /// </summary>
        private void panelGrafico_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                var panGrafico = (Panel)sender;
                var scrollPos = panGrafico.AutoScrollPosition.X;
                this.PosicionarScrollGraficos(scrollPos);
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Each mark handler applies its value to the right-clicked case, then clears the stored
        /// click so a later action without a new right-click does nothing.
        /// </summary>
        private void MarcarComoSospechosa_Click(object sender, EventArgs e)
        {
            this.ActualizarMarcaGrafo(true);
            _casoIdClickeado = 0;
            _panelClickeado = null;
        }

        private void MarcarComoOriginal_Click(object sender, EventArgs e)
        {
            this.ActualizarMarcaGrafo(false);
            _casoIdClickeado = 0;
            _panelClickeado = null;
        }

        private void Desmarcar_Click(object sender, EventArgs e)
        {
            this.ActualizarMarcaGrafo(null);
            _casoIdClickeado = 0;
            _panelClickeado = null;
        }

        /// <summary>
        /// Re-lays out right away on maximize and on the first restore from maximized; ordinary
        /// drag resizes are handled only in ResizeEnd.
        /// </summary>
        private void frmComparacion_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.frmComparacion_ResizeEnd(null, null);
                this.maximizado = true;
                return;
            }
            else if (this.WindowState == FormWindowState.Normal && this.maximizado)
            {
                this.frmComparacion_ResizeEnd(null, null);
            }
            // Any state other than maximized clears the flag, minimized included.
            this.maximizado = false;
        }

        /// <summary>
        /// Also called directly with null arguments from frmComparacion_Resize.
        /// </summary>
        private void frmComparacion_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                this.AjustarTamanios();
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Applies the UI language first, then builds the row of the case given to the constructor,
        /// or hides the chart buttons if there is none.
        /// </summary>
        private async void frmComparacion_Load(object sender, EventArgs e)
        {
            try
            {
                Idioma(this);
                if (this.listaCasos != null && this.listaCasos.Count > 0)
                {
                    await AgregarCasoAComparacion(this.listaCasos.FirstOrDefault());
                }
                else
                {
                    OcultarBotonesBarraSuperior();
                }

                // The context menu is created here, so graph right-clicks depend on Load having
                // run.
                CargarPanelContextMenuStrip();
                MarcarBotonTipoGraficoSeleccionado(btnGrafLineaVel);
                // Default chart mode: velocity over time, with its button highlighted to match.
                this.tipoBaseGrafico = enTipoBaseGrafico.TIEMPO;
                this.datoGraficoSeleccionado = enTipoDato.VELOCIDAD;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        private void frmComparacion_Activated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Disposes every Graphics held in either list; errors during disposal are ignored while
        /// the form closes.
        /// </summary>
        private void frmComparacion_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this.listaGraphDibujo != null)
                {
                    foreach (Graphics graph in this.listaGraphDibujo)
                    {
                        graph.Dispose();
                    }
                }
                if (this.listaGraphGrafico != null)
                {
                    foreach (Graphics graph in this.listaGraphGrafico)
                    {
                        graph.Dispose();
                    }
                }
            }
            catch
            {
            }
        }

        #region Métodos

        /// <summary>
        /// Controles de cada panel de caso, marcados en su Tag: el contenedor del caso, el panel con
        /// los datos y botones del caso, y el panel con el botón de selección para comparar.
        /// </summary>
        private enum Controles
        {
            /// <summary>
            /// Values 0, 1 and 2, stored as int in the Tag of the row, data and selection panels.
            /// </summary>
            Grafico,
            PanelFasesRealizadas,
            PanelSeleccionada
        }

        /// <summary>
        /// Abre un caso desde un archivo, o el caso demo de la clave dada, procesa sus trazos con
        /// los inmateriales que se ven y lo agrega a la comparación.
        /// </summary>
        private async Task AbrirCaso(string archivo, int? keyDemo)
        {
            try
            {
                // A demo key takes priority over the file path; the file branch receives
                // String.Empty as the path.
                var abrirCaso = keyDemo.HasValue ? _casoService.CargarBaseDesdeDemo(keyDemo) : _casoService.CargarBaseDesdeArchivo(archivo);
                if (abrirCaso.HayError)
                {
                    // Service errors become exceptions so the catch block shows their message and
                    // the case is not added.
                    throw new Exception(abrirCaso.MensajeError);
                }
                Caso caso = abrirCaso.Caso;
                // Traces are processed with the inmaterial visibility flags given to the
                // constructor.
                caso.Grafo = _casoService.ProcesarTrazosGrafo(caso.Grafo, _verInmaterialesPre, _verInmaterialesPost);
                // Added to listaCasos before its panels exist, so paint and resize handlers can
                // find it by Id once the panels are created.
                this.listaCasos.Add(caso);
                await AgregarCasoAComparacion(caso);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Arma el panel del caso: datos y botones a la izquierda, el grafo en el centro y el
        /// gráfico a la derecha, más el panel oculto con el botón para elegirlo al comparar. Los
        /// controles se nombran con el Id del caso ("panelGrafo_7"), que también va en el Tag de
        /// los botones.
        /// </summary>
        private async Task AgregarCasoAComparacion(Caso caso)
        {
            if (caso == null)
            {
                return;
            }
            // Any Id the case already had is replaced; the first case gets 1, the next 2, and so
            // on.
            this.ultimoId++;
            caso.Id = this.ultimoId;
            string idCaso = caso.Id.ToString();
            // Inner panels are 2 px shorter than the 120 px row, leaving 118 px inside the border.
            int altoPanel = ALTO_PANEL_CONTENEDOR_CASO - 2;

            Panel panelCaso = new Panel();
            panelCaso.Name = "panelCaso_" + idCaso;
            panelCaso.Tag = (int)Controles.Grafico;
            panelCaso.BorderStyle = BorderStyle.FixedSingle;
            panelCaso.BackColor = Color.WhiteSmoke;
            // The row width leaves a margin on each side plus room for the vertical scrollbar, so
            // rows fit without horizontal scrolling.
            panelCaso.SetBounds(MARGEN_PANELES, MARGEN_PANELES, panContenido.ClientSize.Width - (MARGEN_PANELES * 2) - SystemInformation.VerticalScrollBarWidth, ALTO_PANEL_CONTENEDOR_CASO);

            Panel panelDatos = new Panel();
            panelDatos.Name = "panelDatos_" + idCaso;
            panelDatos.Tag = (int)Controles.PanelFasesRealizadas;
            panelDatos.SetBounds(0, 0, ANCHO_PANEL_DATOS, altoPanel);
            Label lblNombreCaso = new Label();
            lblNombreCaso.Name = "lblNombreCaso_" + idCaso;
            lblNombreCaso.AutoEllipsis = true;
            lblNombreCaso.Font = new Font(this.Font, FontStyle.Bold);
            lblNombreCaso.Text = caso.NombreArchivo;
            lblNombreCaso.SetBounds(MARGEN_PANELES, 2, ANCHO_PANEL_DATOS - (MARGEN_PANELES * 2), 16);
            panelDatos.Controls.Add(lblNombreCaso);
            // Each tuple holds the name prefix, resource key, click handler and height; buttons
            // are stacked from 20, so four 24 px buttons sit at 20, 44, 68 and 92 and end at 116,
            // inside the 118 px panel.
            int topBoton = 20;
            foreach (var datosBoton in new[] {
                new Tuple<string, string, EventHandler, int>("btnQuitar_", "Quitar", btnQuitar_Click, ALTO_BOTON_QUITAR),
                new Tuple<string, string, EventHandler, int>("btnSeleccionImagenFondo_", "btnSeleccionarImagenFondo", btnSeleccionImagenFondo_Click, ALTO_BOTON_QUITAR),
                new Tuple<string, string, EventHandler, int>("btnQuitarImagenFondo_", "tsQuitarFondo", btnQuitarImagenFondo_Click, ALTO_BOTON_QUITAR),
                new Tuple<string, string, EventHandler, int>("btnComparar2_", "CompararCon", btnComparar2_Click, ALTO_BOTON_COMPARAR) })
            {
                Button boton = new Button();
                boton.Name = datosBoton.Item1 + idCaso;
                boton.Text = ResourceLocalize.ObtenerRecurso(datosBoton.Item2);
                // The Tag carries the case Id that each button handler reads back.
                boton.Tag = caso.Id;
                boton.FlatStyle = FlatStyle.Flat;
                boton.FlatAppearance.BorderColor = Color.Silver;
                boton.BackColor = Color.White;
                boton.Cursor = Cursors.Hand;
                boton.SetBounds(MARGEN_PANELES, topBoton, ANCHO_PANEL_DATOS - (MARGEN_PANELES * 2), datosBoton.Item4);
                boton.Click += datosBoton.Item3;
                panelDatos.Controls.Add(boton);
                topBoton += datosBoton.Item4;
            }

            Panel panelGrafo = new Panel();
            panelGrafo.Name = "panelGrafo_" + idCaso;
            panelGrafo.BackColor = Color.White;
            // The graph panel starts at 127 (124 + 3) and is 157 wide, so its Right is 284.
            panelGrafo.SetBounds(ANCHO_PANEL_DATOS + MARGEN_PANELES, 0, ANCHO_PANEL_GRAFO, altoPanel);
            panelGrafo.Paint += panelGrafo_Paint;
            panelGrafo.MouseClick += panelGrafo_MouseClick;
            panelGrafo.SizeChanged += panelGrafo_SizeChanged;

            Panel panelGrafico = new Panel();
            panelGrafico.Name = "panelGrafico_" + idCaso;
            panelGrafico.BackColor = Color.White;
            panelGrafico.AutoScroll = true;
            // The chart fills the rest of the row: from 287 to the row's client width minus 6, and
            // it stretches with the row through its anchors.
            panelGrafico.SetBounds(panelGrafo.Right + MARGEN_PANELES, 0, panelCaso.ClientSize.Width - panelGrafo.Right - (MARGEN_PANELES * 2), altoPanel);
            panelGrafico.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelGrafico.Paint += panelGrafico_Paint;
            panelGrafico.Scroll += panelGrafico_Scroll;

            Panel panelSeleccion = new Panel();
            panelSeleccion.Name = "panelSeleccion_" + idCaso;
            panelSeleccion.Tag = (int)Controles.PanelSeleccionada;
            panelSeleccion.Visible = false;
            panelSeleccion.BackColor = Color.WhiteSmoke;
            // Hidden until comparison selection; its button is centred vertically at (118 - 30) /
            // 2 = 44.
            panelSeleccion.SetBounds(0, 0, ANCHO_BOTON_SELECCIONAR + (MARGEN_PANELES * 2), altoPanel);
            Button btnSeleccionar = new Button();
            btnSeleccionar.Name = "btnSeleccionar_" + idCaso;
            btnSeleccionar.Text = ResourceLocalize.ObtenerRecurso("Seleccionar");
            btnSeleccionar.Tag = caso.Id;
            btnSeleccionar.FlatStyle = FlatStyle.Flat;
            btnSeleccionar.BackColor = Color.White;
            btnSeleccionar.Cursor = Cursors.Hand;
            btnSeleccionar.SetBounds(MARGEN_PANELES, (altoPanel - ALTO_BOTON_SELECCIONAR) / 2, ANCHO_BOTON_SELECCIONAR, ALTO_BOTON_SELECCIONAR);
            btnSeleccionar.Click += btnSeleccionar_Click;
            panelSeleccion.Controls.Add(btnSeleccionar);

            // Added first, so it is at the front of the z-order and covers the data panel at the
            // same position when shown.
            panelCaso.Controls.Add(panelSeleccion);
            panelCaso.Controls.Add(panelDatos);
            panelCaso.Controls.Add(panelGrafo);
            panelCaso.Controls.Add(panelGrafico);
            this.panContenido.Controls.Add(panelCaso);
            AcomodarPanelesCasos();
            // Passing false shows the chart and export buttons again.
            OcultarBotonesBarraSuperior(false);

            // Coordinates are computed for the new panel before the first draw, then
            // AjustarTamanios sizes every row and invalidates the charts.
            caso.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panelGrafo, caso, 1, true);
            await DibujarGrafoAsync(caso, panelGrafo, true);
            AjustarTamanios();
        }

        /// <summary>
        /// Arma el menú contextual del grafo para marcar el caso como original o sospechoso, o
        /// quitarle la marca.
        /// </summary>
        private void CargarPanelContextMenuStrip()
        {
            // Item order matters: indexes 0, 1 and 2 are coloured to match the border colours
            // drawn for original, suspicious and unmarked.
            _cmsPanel = new ContextMenuStrip();
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarOriginalTexto"), null, MarcarComoOriginal_Click);
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripMarcarSospechaTexto"), null, MarcarComoSospechosa_Click);
            _cmsPanel.Items.Add(ResourceLocalize.ObtenerRecurso("ContextMenuStripDesmarcarTexto"), null, Desmarcar_Click);
            _cmsPanel.Items[0].ForeColor = Color.Green;
            _cmsPanel.Items[1].ForeColor = Color.IndianRed;
            _cmsPanel.Items[2].ForeColor = Color.Black;
        }

        /// <summary>
        /// Oculta (o vuelve a mostrar) los botones de la barra superior que solo sirven con casos
        /// abiertos; el botón de agregar queda siempre visible.
        /// </summary>
        private void OcultarBotonesBarraSuperior(bool ocultar = true)
        {
            // The add button is not in this list, so it stays visible.
            foreach (Control control in new Control[] { btnGrafLineaVel, btnGrafLineaAcel, btnGrafLineaPres, btnGrafBarraVel, btnGrafBarraNivLongitud, btnGrafBarraPres, btnGrafBarraNipLongitud, btnGrafBarraHilo, btnGrafBarraTiempo, btnGrafBarraCantidadFases, btnVerFasesSoloFisicas, btnVerFasesSoloAereas, btnVerFasesTodas })
            {
                control.Visible = !ocultar;
            }
            tsTablaDatosSintetica.Visible = !ocultar;
            tsExportar.Visible = !ocultar;
            tsElegirFondo.Visible = !ocultar;
            tsQuitarFondo.Visible = !ocultar;
        }

        /// <summary>
        /// El botón del gráfico elegido queda con borde naranja sobre blanco, los demás con borde
        /// plateado.
        /// </summary>
        private void MarcarBotonTipoGraficoSeleccionado(Button botonSeleccionado)
        {
            // Only the ten chart buttons are affected; the phase-filter buttons keep their style.
            foreach (Button boton in new[] { btnGrafLineaVel, btnGrafLineaAcel, btnGrafLineaPres, btnGrafBarraVel, btnGrafBarraNivLongitud, btnGrafBarraPres, btnGrafBarraNipLongitud, btnGrafBarraHilo, btnGrafBarraTiempo, btnGrafBarraCantidadFases })
            {
                boton.FlatAppearance.BorderSize = 1;
                boton.FlatAppearance.BorderColor = (boton == botonSeleccionado) ? Color.Orange : Color.Silver;
                boton.BackColor = (boton == botonSeleccionado) ? Color.White : Color.Transparent;
            }
        }

        /// <summary>
        /// Recalcula los máximos comunes y redibuja el gráfico de cada caso.
        /// </summary>
        private void ActualizarGraficos()
        {
            // Invalidate only queues a repaint, so each chart is redrawn later by
            // panelGrafico_Paint with the new maxima.
            RecalcularMaximos();
            if (this.listaCasos == null)
            {
                return;
            }
            foreach (Caso caso in this.listaCasos)
            {
                var panelesGrafico = this.Controls.Find("panelGrafico_" + caso.Id.ToString(), true);
                if (panelesGrafico != null && panelesGrafico.Length > 0)
                {
                    panelesGrafico.FirstOrDefault().Invalidate();
                }
            }
        }

        /// <summary>
        /// Marca el caso del grafo clickeado como sospechoso (true), original (false) o sin marca
        /// (null), y repinta su borde.
        /// </summary>
        private void ActualizarMarcaGrafo(bool? esSospechosa)
        {
            // A 0 Id or a null panel means no right-click is pending, so nothing changes.
            if (_panelClickeado == null || _casoIdClickeado == 0)
            {
                return;
            }
            var caso = this.listaCasos?.FirstOrDefault(f => f.Id == _casoIdClickeado);
            if (caso != null)
            {
                caso.EsSospechosa = esSospechosa;
                // Repainting the clicked graph panel redraws its border in the new mark colour.
                _panelClickeado.Invalidate();
            }
        }

        /// <summary>
        /// Ajusta el área de los casos al tamaño de la ventana y estira el gráfico de cada caso.
        /// </summary>
        private void AjustarTamanios()
        {
            // Width keeps the same margin on both sides as the panel's Left offset; height runs to
            // the bottom minus MARGEN_PANELES.
            panContenido.Width = this.ClientSize.Width - (panContenido.Left * 2);
            panContenido.Height = this.ClientSize.Height - panContenido.Top - MARGEN_PANELES;
            panSeleccionParaComparar.Width = panContenido.Width;
            foreach (Control panelCaso in panContenido.Controls)
            {
                // Each row gets the same width formula as in AgregarCasoAComparacion, scrollbar
                // room included.
                panelCaso.Width = panContenido.ClientSize.Width - (MARGEN_PANELES * 2) - SystemInformation.VerticalScrollBarWidth;
            }
            ActualizarGraficos();
        }

        /// <summary>
        /// Lleva el gráfico de todos los casos a la misma posición horizontal.
        /// </summary>
        private void PosicionarScrollGraficos(int scrollPos)
        {
            // AutoScrollPosition reads back as a negative offset but is set with a positive one,
            // so a read of -150 becomes new Point(150, 0) here.
            if (this.listaCasos == null)
            {
                return;
            }
            foreach (Caso caso in this.listaCasos)
            {
                var panelesGrafico = this.Controls.Find("panelGrafico_" + caso.Id.ToString(), true);
                if (panelesGrafico != null && panelesGrafico.Length > 0)
                {
                    var panGrafico = (Panel)panelesGrafico.FirstOrDefault();
                    panGrafico.AutoScrollPosition = new Point(-scrollPos, 0);
                    // Invalidate makes each chart repaint with the new offset, which
                    // panelGrafico_Paint passes on in phase mode.
                    panGrafico.Invalidate();
                }
            }
        }
        #endregion
    }
}
