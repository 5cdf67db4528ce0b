/*
 * Hosts the main window, which replays a recorded case graph point by point on panReprod next to a
 * velocity/pressure chart, and provides measuring tools over the drawn trace. Load localizes the
 * form, prepares a rounded pen and a 200 ms timer, fills the tabs, and only then attaches the
 * paint and mouse handlers. Tool buttons set `util` and reset the pt1X… fields to -1. The playback
 * handlers share `numPuntoPasoAPaso`, `flgPausa`, `flgSalir` and `cancelTokenReproduccion`, and
 * each one that starts drawing cancels the running token first. The cached bitmaps `_grafoPrevio`,
 * `_graficoGrafo` and `_graficoVelocidadPresion` hold rendered images between paints; restart and
 * closing dispose them.
 */
#region Using Directives

using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Desktop.UserControls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

#endregion Using Directives

namespace dallalor.Desktop.Forms {
    /// <summary>
    /// Formulario principal del sistema
    /// </summary>
    public partial class MainForm : BaseForm {
        #region Private Fields

        private const int MARGEN_CONTROLES = 12;
        private const int MULTIPLICADOR_SLIDE = 2;

        private GrafoHelper _grafoHelper = new GrafoHelper();
        /// <summary>
        /// Caso activo en reproduccion de pasos
        /// </summary>
        private Caso casoActivo;
        private bool verSoloFasesFisicas = true;
        private bool verSoloFasesAereas = true;

        /// <summary>
        /// Each kind of background work (graph drawing, velocity/pressure chart, playback, export)
        /// has its own cancellation source, so each can be cancelled separately. Pause, Play and
        /// both step buttons cancel the playback source before any new drawing starts.
        /// </summary>
        private CancellationTokenSource cancelTokenGrafo;
        private CancellationTokenSource cancelTokenGraficoVelocidadPresion;
        private CancellationTokenSource cancelTokenReproduccion;
        private CancellationTokenSource cancelTokenExportacion;

        /// <summary>
        /// Index into casoActivo.Grafo.Puntos for step-by-step playback. The step buttons keep it
        /// within 0..CantPuntos-1, and stepping forward raises it to at least 1. Restart sets it to
        /// 1, and instant replay sets it to the last index.
        /// </summary>
        private int numPuntoPasoAPaso;

        /// <summary>
        /// Scale factor passed as Zoom in every GrafoDibujoConfigRequest built here. Load shows it
        /// in lblZoomLevel with an "x" suffix, for example "1x".
        /// </summary>
        private float _zoom = (float)1.0;

        /// <summary>
        /// Utilidad seleccionada en el panel de reproduccion de grafo
        /// </summary>
        private GrafoUtilidades util;

        /// <summary>
        /// Shared pen, created in Load with round caps and joins. The Wittgenstein tool changes its
        /// colour and width in place, so later users of the pen get green at width 2 unless they
        /// set their own values.
        /// </summary>
        private Pen _lapiz;

        /// <summary>
        /// Window-state memory for MainForm_Resize. It lets a restore from maximized or minimized
        /// trigger a refit, while an edge drag in normal state does not.
        /// </summary>
        private bool cambioTamanio;
        private bool maximizado;
        private bool minimizado;
        /// <summary>
        /// Coordinates of up to three clicked points used by the measuring tools. A pt1X of -1
        /// means no first point has been taken yet. Every tool button resets it.
        /// </summary>
        private long pt1X;
        private long pt1Y;
        private long pt2X;
        private long pt2Y;
        private long pt3X;
        private long pt3Y;
        /// <summary>
        /// flgPausa is set true by Pause and after every single step, and false when Play or a step
        /// begins. flgSalir is cleared by both step buttons and by instant replay.
        /// </summary>
        private bool flgSalir;
        private bool flgPausa;
        private bool _isScrolling;
        private float maxDrawPointX;
        private float maxDrawPointY;
        /// <summary>
        /// System.Timers.Timer without a SynchronizingObject raises Elapsed on a thread-pool
        /// thread. Any control access from PanelReprodTimer_Elapsed therefore has to be marshalled
        /// to the UI thread. The timer is created disabled in Load.
        /// </summary>
        private System.Timers.Timer panelReprodTimer;
        /// <summary>
        /// Cleared whenever a measuring tool is selected, so a click made before the selection does
        /// not count toward the new tool.
        /// </summary>
        private bool clickEnPanelReprod;

        /// <summary>
        /// Determina si se esta haciendo la captura bitmap de determinada area visible en pantalla
        /// </summary>
        private bool enCaptura;

        private CasoService _casoService = new CasoService();

        /// <summary>
        /// Cached renders. Deactivate stores a screen capture of panReprod in _grafoPrevio. Restart
        /// and FormClosing dispose these bitmaps and set the fields to null.
        /// </summary>
        private Bitmap _grafoPrevio;
        private Bitmap _graficoGrafo;
        private Bitmap _graficoVelocidadPresion;

        /// <summary>
        /// End points of the Wittgenstein line in graph coordinates, before the panel's scroll
        /// offset is added.
        /// </summary>
        private float witt1X;
        private float witt1Y;
        private float witt2X;
        private float witt2Y;
        private long EdadEnDias;
        #endregion Private Fields

        #region Controls

        private System.ComponentModel.IContainer components;
        private PanelUnScrollable panReprod;
        private TextBox txtCA_Edad;
        private TextBox txtCA_Informe;
        private ToolStrip tsMenu;
        private ToolStripMenuItem tsManualDeUsoImp;
        private Panel panGraficoVelPres;
        private TabControl tabSolapas;
        private TabPage tcFases;
        private TabPage tcReproduccion;
        private ListView lvFases;
        private TabPage tcAnalisis;
        private Button btnAN_AreaX3;
        private Button btnAN_AreaX2;
        private Button btnAN_Area;
        private Button btnAN_Regla;
        private Button btnAN_MedGrados;
        private TabPage tcIdentificacion;
        private TextBox txtCA_NroInstitucion;
        private TextBox txtCA_Nombre;
        private Label lblCA_FecCaptura;
        private Label lblCA_Edad;
        private Label lblCA_Caso;
        private Label lblCA_Institucion;
        private Label lblCA_Nombre;
        private TrackBar slideVelocidad;
        private Label lblRE_Vel_Lento;
        private Label lblRE_Vel_Normal;
        private GroupBox grpRE_VelocidadReprod;
        private ToolStripSeparator toolStripSeparator1;
        private Button btnAN_Limpiar;
        private Label lblCA_FecNac;
        private Button btnAN_AreaRect;
        private Button btnAN_AreaCruz;
        private Button btnAN_AreaX4;
        private GroupBox grpAN_CalcArea;
        private Button btnAN_Wittgenstein;
        private Label lblRE_Vel_Acelerado;
        private Button btnAN_SoloFisico;
        private Button btnAN_SoloAereo;
        private GroupBox grpRE_Datos;
        private Label lblRE_ValOrden;
        private Label lblRE_Orden;
        private Label lblRE_ValPresion;
        private Label lblRE_ValTiempo;
        private Label lblRE_Tiempo;
        private Label lblRE_Presion;
        private GroupBox grpRE_Control;
        private Button btnRE_Comienzo;
        private Button btnRE_RepInstant;
        private Button btnRE_Reproducir;
        private Button btnRE_Avanzar;
        private Button btnRE_Pausa;
        private Button btnRE_Retroceder;
        private GroupBox grpAN_Ver;
        private DateTimePicker dtpFechaNacimiento;
        private ListView lvTotalFases;
        private Label lblTotales;
        private Button btnGraficos;
        private Button btnVerPuntosVelocidad;
        private Label lblIntervaloAceleracion;
        private NumericUpDown nudIntervaloPuntos;
        private Label lblCA_Informe;
        private TextBox txtCA_Caso;
        private GroupBox gbRecorte;
        private Button btnRecortePuntoFin;
        private Button btnRecortePuntoInicio;
        private Label lblOrdenPuntoFinRecorte;
        private Button btnGuardarRecorte;
        private Label lblRecorteMarcaPuntoFin;
        private Label lblRecorteMarcaPuntoInicio;
        private Label lblOrdenPuntoInicioRecorte;
        private TabPage tcDatosArchivo;
        private ToolStripDropDownButton tsAyuda;
        private ToolStripMenuItem tsManualDeUso;
        private ToolStripMenuItem tsAcercaDe;
        private ToolStripButton tsAbrir;
        private ToolStripButton tsSalir;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsGuardar;
        private ToolStripDropDownButton tsExportar;
        private ToolStripMenuItem tsInformeToolStripMenuItem;
        private ToolStripMenuItem imagenToolStripMenuItem;
        private ToolStripMenuItem tsExportarImagenSoloGrafo;
        private ToolStripMenuItem tsExportarImagenPantallaCompleta;
        private ToolStripMenuItem tsExportarTabla;
        private ToolStripSeparator toolStripButton1;
        private ToolStripButton tsRecargar;
        private ToolStripButton tsImportar;
        private ToolStripSeparator toolStripButton3;
        private ToolStripDropDownButton tsVerCurvas;
        private ToolStripMenuItem tsVerCurvasPresion;
        private ToolStripMenuItem tsVerCurvasVelocidad;
        private ToolStripDropDownButton tsCapturar;
        private ToolStripMenuItem tsCaptura_Basica;
        private ToolStripMenuItem tsCaptura_Especial;
        private ToolStripDropDownButton tsIdioma;
        private ToolStripMenuItem tsEspanol;
        private ToolStripMenuItem tsRussian;
        private ToolStripMenuItem tsVerMovimientoPrePost;
        private ToolStripMenuItem tsVerInmaterialesPre;
        private ToolStripMenuItem tsVerInmaterialesPost;
        private Label lblTotalesInmaterialesPrePost;
        private ListView lvFasesPrePost;
        private ToolStripMenuItem tsCapturaBasica;
        private ToolStripMenuItem tsCapturaEspecial;
        private ErrorProvider errorProvider;
        private ToolStripSeparator toolStripSeparator3;
        private Button btnZoomIn;
        private Button btnZoomOut;
        private Label lblZoomLevel;
        private ToolStripMenuItem tsExportarArchivo;
        private Button btnExportarGrillaDatosArchivo;
        private Button btnVerPuntosAceleracion;
        private TextBox txtFechaCaptura;
        private ComboBox cbTipoRecorte;
        private GroupBox gbRecortePuntos;
        private GroupBox gbRecorteFases;
        private Button btnRecorteFaseInicio;
        private Button btnRecorteFaseFin;
        private Label lblRecorteMarcaFaseFin;
        private Label lblRecorteMarcaFaseInicio;
        private ComboBox cbRecorteFaseFinal;
        private ComboBox cbRecorteFaseInicial;
        private DataGridView dgvDatosArchivo;
        private Panel panelLoader;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBar;
        private Button btnActualizarGrillaDatosArchivo;
        /// <summary>
        /// Developer tab. Load removes it from tabSolapas unless a debugger is attached.
        /// </summary>
        private TabPage tcDatosDev;
        private Label lblPanelSizeGrillaDatosArchivo;
        private Label lblMousePanelLocation;
        private Label lblMousePanelClick;
        private Label lblInfoAdicional;
        private Label lblPanelScrollPosition;
        private GroupBox gbVerPuntos;
        private GroupBox groupBox3;
        private Button btnSeleccionarImagenFondo;
        private GroupBox groupBox1;
        private Button btnVerPuntosNip;
        private ToolStripDropDownButton tsComparar;
        private ToolStripMenuItem tsCompararVidrio;
        private ToolStripMenuItem tsCompararMixto;
        private Button btnAN_ReglaHorizontal;
        private GroupBox gbRecorteGrafo;
        private Label lblOrdenGrafoInicioRecorte;
        private Label lblRecorteMarcaGrafoFin;
        private Label lblOrdenGrafoFinRecorte;
        private Label lblRecorteMarcaGrafoInicio;
        private Button button1;
        private Button button2;
        private ToolStripMenuItem tsEnglish;
        private ToolStripMenuItem tsFrench;
        private ToolStripMenuItem tsItalian;
        private ToolStripMenuItem tsPortuguese;

        #endregion Controls

        #region Constructor
        public MainForm() {
            // Only builds the designer controls. All runtime setup happens in MainForm_Load.
            InitializeComponent();
        }

        #endregion Constructor

        #region Main Load

        private void MainForm_Load(object sender, EventArgs e) {
            try {
                // Runs before anything else in Load. If it throws, the catch shows the message and
                // none of the following setup, handler wiring included, takes place.
                CheckLlave();

                // Demo mode hides the capture menu, the separator next to it, and import.
                if (EsVersionDemo) {
                    tsCapturar.Visible = false;
                    toolStripButton1.Visible = false;
                    tsImportar.Visible = false;
                }

                // Localizes the controls. The title is then read from the resource named after the
                // form and formatted with ProductVersion as its {0} argument.
                Idioma(this);
                this.Text = string.Format(ResourceLocalize.ObtenerRecurso(this.Name), ProductVersion);

                // A blank signatures-folder setting defaults to the user's desktop path.
                if (string.IsNullOrWhiteSpace(Properties.Settings.Default.carpetaFirmas)) {
                    UpdateCarpetaFirmaSetting(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                }
                // Starts with no case open, so every panel begins in its empty state.
                CerrarArchivo();

                // The refresh button for the file-data grid appears only under a debugger.
                // Otherwise the developer tab is removed entirely.
                if (Debugger.IsAttached) btnActualizarGrillaDatosArchivo.Visible = true;
                else tabSolapas.TabPages.Remove(tcDatosDev);

                FormClosing += MainForm_FormClosing;

                // The point-interval selector starts at 10 and is disabled together with its
                // label.
                nudIntervaloPuntos.Value = 10;
                nudIntervaloPuntos.Enabled = false;
                lblIntervaloAceleracion.Enabled = false;

                tsVerInmaterialesPre.Checked = true;
                tsVerInmaterialesPost.Checked = true;

                tsVerCurvasPresion.Checked = true;
                tsVerCurvasVelocidad.Checked = true;

                _lapiz = new Pen(Color.Black, 1);
                _lapiz.StartCap = LineCap.Round;
                _lapiz.EndCap = LineCap.Round;
                _lapiz.LineJoin = LineJoin.Round;

                panelReprodTimer = new System.Timers.Timer() { Enabled = false, Interval = 200 };
                panelReprodTimer.Elapsed += PanelReprodTimer_Elapsed;

                CargarTabFases();
                CargarTabDatosArchivo();

                // Resets capture and playback flags. A pt1X and pt2X of -1 mean no measuring
                // points are taken yet.
                enCaptura = false;
                flgSalir = false;
                flgPausa = false;
                pt1X = -1;
                pt2X = -1;
                lblZoomLevel.Text = _zoom.ToString() + "x";

                // These handlers are attached last. If anything earlier in Load throws, the tab
                // change, panel mouse and paint handlers are never attached.
                tabSolapas.SelectedIndexChanged += tabSolapas_SelectedIndexChanged;

                panReprod.MouseClick += Pb_MouseClick;
                panReprod.MouseMove += Pb_MouseMove;
                panReprod.MouseDoubleClick += PanReprod_MouseDoubleClick;

                panReprod.Paint += PanReprod_Paint;
                panGraficoVelPres.Paint += PanGraficoVelPres_Paint;
            } catch (Exception exception) {
                MostrarMensaje(exception);
            }
        }

        private void MainForm_Activated(object sender, EventArgs e) {
            try {
                // Exceptions are swallowed here, so a failed panel check on activation shows no
                // message.
                VerificarGraficosPaneles();
            } catch (Exception) { }
        }

        private void MainForm_Deactivate(object sender, EventArgs e) {
            try {
                // Snapshots the visible panReprod pixels into _grafoPrevio when focus leaves. This
                // happens only if a graph image exists and either the Analysis tab has a tool
                // selected or the file-data tab is showing.
                if (casoActivo?.Grafo?.GrafoDibujado?.Imagen != null) {
                    if ((tabSolapas.SelectedTab.Name == tcAnalisis.Name && util != GrafoUtilidades.NINGUNA) || tabSolapas.SelectedTab.Name == tcDatosArchivo.Name) {
                        _grafoPrevio = new Bitmap(ScreenHelper.CaptureWindow(panReprod.Handle));
                    }
                }
            } catch (Exception) { }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Releases the cached bitmap memory on close and nulls the fields. Errors are
                // ignored so closing always proceeds.
                if (_grafoPrevio != null) _grafoPrevio.Dispose();
                if (_graficoGrafo != null) _graficoGrafo.Dispose();
                if (_graficoVelocidadPresion != null) _graficoVelocidadPresion.Dispose();
                _grafoPrevio = null;
                _graficoGrafo = null;
                _graficoVelocidadPresion = null;
            } catch (Exception) { }
        }

        #endregion Main Load

        #region Resize Main

        private async void MainForm_Resize(object sender, EventArgs e) {
            try {
                // Skipped while enCaptura is set, so resizes during a screen capture do not
                // disturb the layout. Example: maximizing sets maximizado and refits. A later
                // restore reaches the default branch with maximizado true, refits again and clears
                // both flags. Ordinary edge drags in normal state are left to MainForm_ResizeEnd.
                if (enCaptura == false) {
                    cambioTamanio = true;
                    switch (WindowState) {
                        case FormWindowState.Maximized: maximizado = true; minimizado = false; await AjustarFormSize(); break;
                        case FormWindowState.Minimized: maximizado = false; minimizado = true; break;
                        default: {
                                if (maximizado == true || minimizado == true) await AjustarFormSize();
                                maximizado = false; minimizado = false;
                            }
                            break;
                    }
                }
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private async void MainForm_ResizeEnd(object sender, EventArgs e) {
            try {
                // Every finished drag-resize refits the form, whatever the window state.
                await AjustarFormSize();
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        #endregion Resize Main

        #region Click Button

        private void btnAN_Limpiar_Click(object sender, EventArgs e) {
            try {
                LimpiarVista();
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_Regla_Click(object sender, EventArgs e) {
            try {
                // A ruler needs a loaded case with a graph. Otherwise the click does nothing.
                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                // An unknown tablet brand throws into the local catch before util is assigned, so
                // the previously selected tool stays active and the localized message is shown.
                if (casoActivo.DatosTableta.Marca == MarcaTableta.DESCONOCIDA)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida"));

                util = GrafoUtilidades.REGLA;

                // Para medir en panReprod
                pt1X = -1;

                clickEnPanelReprod = false;
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_ReglaHorizontal_Click(object sender, EventArgs e) {
            try {
                // Same checks as the regular ruler: a graph is required and the tablet brand must
                // be known before REGLA_HORIZONTAL is selected.
                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                if (casoActivo.DatosTableta.Marca == MarcaTableta.DESCONOCIDA)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida"));

                util = GrafoUtilidades.REGLA_HORIZONTAL;

                // Para medir en panReprod
                pt1X = -1;

                clickEnPanelReprod = false;
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_MedGrados_Click(object sender, EventArgs e) {
            try {
                // The angle tool needs three points, so all six coordinates are reset. Unlike the
                // rulers, it needs neither a loaded case nor a known tablet brand.
                pt1X = -1;
                pt1Y = -1;
                pt2X = -1;
                pt2Y = -1;
                pt3X = -1;
                pt3Y = -1;
                _grafoPrevio = null;
                util = GrafoUtilidades.COMPAS;
                clickEnPanelReprod = false;
                MarcarBotonHerramientaSeleccionada(btnAN_MedGrados);
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnRE_Pausa_Click(object sender, EventArgs e) {
            try {
                // Sets the pause flag before cancelling, so playback code that reacts to the
                // cancellation can already see flgPausa as true.
                flgPausa = true;

                if (cancelTokenReproduccion != null)
                    cancelTokenReproduccion.Cancel();
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private async void btnRE_Reproducir_Click(object sender, EventArgs e) {
            try {
                // Pause is cleared even when there is no case to play.
                flgPausa = false;

                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                if (cancelTokenReproduccion != null)
                    cancelTokenReproduccion.Cancel();

                // Thread.Sleep blocks the UI thread for 50 ms between cancelling the previous run
                // and creating the new token source.
                System.Threading.Thread.Sleep(50);

                cancelTokenReproduccion = new CancellationTokenSource();
                // A fresh source is created for every run. Pause, the step buttons or another Play
                // click cancel it through cancelTokenReproduccion.
                await IniciarReproduccion(sender, cancelTokenReproduccion.Token);
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private async void btnRE_Retroceder_Punto_Click(object sender, EventArgs e) {
            try {
                flgSalir = false;
                flgPausa = false;

                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                // Nothing happens at index 0. Any running playback is cancelled, and the button is
                // disabled until the finally block re-enables it, so clicks cannot overlap while
                // the awaits are pending.
                if (numPuntoPasoAPaso > 0) {
                    if (cancelTokenReproduccion != null) cancelTokenReproduccion.Cancel();

                    btnRE_Retroceder.Enabled = false;

                    numPuntoPasoAPaso--;

                    // Keeps the index in range if it was past the end. Example: with 100 points
                    // and an index of 150, the decrement gives 149, which is clamped to 99.
                    if (numPuntoPasoAPaso > casoActivo.Grafo.CantPuntos - 1)
                        numPuntoPasoAPaso = casoActivo.Grafo.CantPuntos - 1;

                    var grafoRequest = new GrafoDibujoConfigRequest() {
                        ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                        LimpiarPanel = false,
                        EstaReproduciendoGrafo = true,
                        EstaReproduciendoHaciaAdelante = false,
                        Zoom = _zoom
                    };

                    // Draws the graph step backwards first, then the velocity/pressure chart for
                    // the same index (true marks backward). After that the form stays paused on
                    // this point.
                    await EjecutarPasoReproduccionGrafoAsync(grafoRequest);
                    await EjecutarPasoReproduccionGraficoVelocidadPresionAsync(numPuntoPasoAPaso, true);
                    flgPausa = true;

                    lblRE_ValOrden.Text = numPuntoPasoAPaso.ToString();
                    // The time label shows the interval since the previous point, for example
                    // Puntos[4].Tiempo - Puntos[3].Tiempo at index 4. Index 0 has no previous
                    // point, so it shows 0.
                    if (numPuntoPasoAPaso == 0) {
                        lblRE_ValTiempo.Text = "0";
                    } else {
                        lblRE_ValTiempo.Text = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo - casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo).ToString();
                    }

                    lblRE_ValPresion.Text = getPress(casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Presion).ToString();

                    if (numPuntoPasoAPaso == casoActivo.Grafo.CantPuntos - 1) {
                        lblRE_ValOrden.Text = numPuntoPasoAPaso.ToString();
                        lblRE_ValTiempo.Text = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo -
                                                casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo).ToString();
                        lblRE_ValPresion.Text = getPress(casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Presion).ToString();
                    }
                }
            } catch (Exception ex) {
                MostrarMensaje(ex);
            } finally {
                // Runs on every exit path, including the early return when no case is loaded, so
                // the button is never left disabled.
                btnRE_Retroceder.Enabled = true;
            }
        }

        private async void btnRE_Avanzar_Punto_Click(object sender, EventArgs e) {
            try {
                flgSalir = false;
                flgPausa = false;

                if (casoActivo == null || casoActivo.Grafo == null)
                    return;

                // Stepping stops at the last index. As with stepping back, running playback is
                // cancelled and the button is disabled until the finally block.
                if (numPuntoPasoAPaso < casoActivo.Grafo.CantPuntos - 1) {
                    if (cancelTokenReproduccion != null) cancelTokenReproduccion.Cancel();

                    btnRE_Avanzar.Enabled = false;

                    numPuntoPasoAPaso++;

                    // Forces the index to at least 1 so Puntos[numPuntoPasoAPaso - 1] below is
                    // valid. Example: an index of -1 becomes 0 after the increment and is then
                    // raised to 1.
                    if (numPuntoPasoAPaso <= 0)
                        numPuntoPasoAPaso = 1;

                    var grafoRequest = new GrafoDibujoConfigRequest() {
                        ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                        LimpiarPanel = false,
                        EstaReproduciendoGrafo = true,
                        EstaReproduciendoHaciaAdelante = true,
                        Zoom = _zoom
                    };

                    // Same order as stepping back, but drawing forward and passing false to the
                    // chart step.
                    await EjecutarPasoReproduccionGrafoAsync(grafoRequest);
                    await EjecutarPasoReproduccionGraficoVelocidadPresionAsync(numPuntoPasoAPaso, false);
                    flgPausa = true;

                    lblRE_ValOrden.Text = numPuntoPasoAPaso.ToString();
                    // The time label is the difference from the previous point's Tiempo, and the
                    // pressure label is the raw Presion converted by getPress.
                    lblRE_ValTiempo.Text = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo - casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo).ToString();
                    lblRE_ValPresion.Text = getPress(casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Presion).ToString();

                    if (numPuntoPasoAPaso == casoActivo.Grafo.CantPuntos - 1) {
                        lblRE_ValOrden.Text = numPuntoPasoAPaso.ToString();
                        lblRE_ValTiempo.Text = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo -
                                                casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo).ToString();
                        lblRE_ValPresion.Text = getPress(casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Presion).ToString();
                    }
                }
            } catch (Exception ex) {
                MostrarMensaje(ex);
            } finally {
                btnRE_Avanzar.Enabled = true;
            }
        }

        private void btnRE_Comienzo_Click(object sender, EventArgs e) {
            try {
                lblRE_ValOrden.Text = "";
                lblRE_ValTiempo.Text = "";
                lblRE_ValPresion.Text = "";
                // Restart points the stepper at index 1, the same minimum a forward step enforces.
                numPuntoPasoAPaso = 1;

                // Cached graph renders are disposed and panReprod is invalidated, so the next
                // paint starts without them.
                if (_grafoPrevio != null) _grafoPrevio.Dispose();
                _grafoPrevio = null;

                if (_graficoGrafo != null) _graficoGrafo.Dispose();
                _graficoGrafo = null;
                panReprod.Invalidate();

                //Se vuelve a dibujar el gráfico de velocidad/presión
                _graficoVelocidadPresion = new Bitmap(panGraficoVelPres.Width, panGraficoVelPres.Height);
                // The velocity/pressure cache is replaced with a new blank bitmap the size of
                // panGraficoVelPres before the chart panel is invalidated.
                panGraficoVelPres.Invalidate();
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private async void btnRE_RepInstant_Click(object sender, EventArgs e) {
            try {
                // Reads casoActivo.Grafo without a null check. With no case loaded, the resulting
                // exception is shown by the catch.
                if (casoActivo.Grafo.CantPuntos > 0) {
                    lblRE_ValOrden.Text = "";
                    lblRE_ValTiempo.Text = "";
                    lblRE_ValPresion.Text = "";
                    // Jumps the stepper to the last point. The graph is then drawn whole, with
                    // LimpiarPanel set, on top of the background image.
                    numPuntoPasoAPaso = casoActivo.Grafo.CantPuntos - 1;
                    flgPausa = false;
                    flgSalir = false;
                    await DibujarGrafoAsync(new GrafoDibujoConfigRequest() {
                        LimpiarPanel = true,
                        Zoom = _zoom,
                        ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo
                    });

                    // After the graph, the velocity/pressure chart is rebuilt for the whole graph.
                    await ActualizarGraficosVelocidadPresionAsync(casoActivo.Grafo, true, true, true);
                }
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_SoloFisico_Click(object sender, EventArgs e) {
            try {
                // Applies the physical-stroke filter and highlights the clicked button. The cast
                // requires this handler to be attached only to a Button.
                MostrarSoloTrazosFisicos();
                MarcarBotonHerramientaSeleccionada((Button)sender);
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_SoloAereo_Click(object sender, EventArgs e) {
            try {
                // Applies the aerial-stroke filter and highlights the clicked button. The same
                // Button cast applies.
                MostrarSoloTrazosAereos();
                MarcarBotonHerramientaSeleccionada((Button)sender);
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        private void btnAN_Wittgenstein_Click(object sender, EventArgs e) {
            try {
                util = GrafoUtilidades.WITTGENSTEIN;

                // Keeps only points with positive Presion. A graph with none of them throws the
                // localized message into the catch.
                var puntosFisicos = casoActivo.Grafo.GrafoDibujado.Puntos.Where(f => f != null && f.Presion > 0).ToList();

                if (puntosFisicos == null || puntosFisicos.Count == 0) {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgSinPuntosFisicosParaCalcularWittgenstein"));
                }

                // The line spans the smallest to the largest X of those points at their largest Y.
                // In screen coordinates Y grows downward, so this is the lowest drawn point.
                witt1X = puntosFisicos.Min(m => m.X);
                witt2X = puntosFisicos.Max(m => m.X);
                witt2Y = puntosFisicos.Max(m => m.Y);
                witt1Y = witt2Y;

                // Adding AutoScrollPosition, which is zero or negative, converts graph coordinates
                // to visible panel coordinates.
                var x = witt1X + panReprod.AutoScrollPosition.X;
                var y = witt1Y + panReprod.AutoScrollPosition.Y;
                var x1 = witt2X + panReprod.AutoScrollPosition.X;
                var y1 = witt2Y + panReprod.AutoScrollPosition.Y;
                _lapiz.Color = Color.Green;
                _lapiz.Width = 2;

                // The line sits 10 px below the trace, with y capped at panel height minus 20. The
                // age label goes 20 px left of the line's midpoint and 15 px below the unshifted
                // y. Example: X from 100 to 300 at Y 200 with no scroll gives a line at y 210 and
                // text at (180, 215).
                var y_1 = (y + 10) > panReprod.Height - 20 ? panReprod.Height - 20 : (y + 10);
                var y1_1 = (y1 + 10) > panReprod.Height - 20 ? panReprod.Height - 20 : (y1 + 10);
                var x_1 = (x + (x1 - x) / 2) - 20;
                var y_2 = y1 + 15;

                // Drawn with CreateGraphics, not in the Paint handler, so the next repaint of
                // panReprod erases the line and the label.
                using (Graphics grfx = panReprod.CreateGraphics()) {
                    grfx.DrawLine(_lapiz, x, y_1, x1, y1_1);

                    //Establece el color y la fuente del texto
                    var brush = new SolidBrush(Color.Green);
                    var font = new Font("Arial", 10, FontStyle.Bold);
                    grfx.DrawString(txtCA_Edad.Text, font, brush,
                        x_1 > panReprod.Width - 30 ? panReprod.Width - 70 : x_1,
                        y_2 > panReprod.Height - 10 ? panReprod.Height - 15 : y_2);
                }
                // Resets the first measuring point after drawing, as the other tools do on
                // selection.
                pt1X = -1;
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        #endregion Click Button

        #region Click Menu

        // **************** Click Gráficos ****************
        private void btnGraficos_Click(object sender, EventArgs e) {
            // Checks the key again, then opens a non-modal AnalisisGraficoForm with
            // casoActivo.Clone() cast to Caso. The `as` cast yields null if Clone returns some
            // other type. With no case loaded, the resulting exception is shown by the catch.
            try {
                CheckLlave();

                var caso = new Caso();

                var form = new AnalisisGraficoForm(casoActivo.Clone() as Caso);
                form.Show();
            } catch (Exception ex) {
                MostrarMensaje(ex);
            }
        }

        #endregion Click Menu
    }
}
