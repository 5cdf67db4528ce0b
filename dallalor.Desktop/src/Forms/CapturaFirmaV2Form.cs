/*
 * A Windows Forms window that records a handwritten signature from a Wacom STU tablet through
 * WacomTabletService and turns the pen samples into a Caso. Load prepares a panel Graphics and ink
 * pen, then IniciarCaptura may open the multiple-capture dialog before ConectarTableta attaches
 * the first USB device and builds the background. Each PenTimeData event draws one segment on the
 * panel and forwards the sample to an open DetalleCapturaForm. Stop or Agregar run
 * ProcesarBufferCapturaComoCasoActivo to build casoGenerado.Grafo from the service's PenTimeData.
 * Agregar also saves a numbered .egp file and then either reconnects for the next capture or
 * closes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Logs;
using dallalor.Core.Models;
using dallalor.Core.Services;
using dallalor.Core.Wacom;
using System.Collections.Generic;
using wgssSTU;
using System.Threading.Tasks;
using System.Diagnostics;
using dallalor.Desktop.Forms;
using dallalor.Core.Resources;
using dallalor.Core.Wacom.WgssHandling;

namespace dallalor.Desktop.Forms
{
    public class CapturaFirmaV2Form : BaseForm
    {
        #region "Variables Internas"

        /// <summary>
        /// Besides being zeroed when a capture starts, it is the running id given to each Punto in
        /// ProcesarBufferCapturaComoCasoActivo, starting at 1 and increased once per kept sample.
        /// </summary>
        long bufferCantPuntos = 0;                // Contador temporal de eventos PenTimeData
        /// <summary>
        /// Rebuilt by SetearConfiguracionesPantallaTableta on every connection: the configured
        /// image itself, a solid-colour bitmap, or null, in which case ConectarTableta fills a
        /// white one of panel size. The same bitmap is sent to the tablet and painted on the panel,
        /// and it is disposed on closing.
        /// </summary>
        Bitmap bitmapFondo = null;                          // Fondo cacheado (evita regenerar rectángulos)
        List<Punto> bufferPuntos = new List<Punto>();       // Lista cruda de puntos del lápiz
        /// <summary>
        /// 1-based number of the current capture in multiple mode. It feeds the file suffix, the
        /// case description and the labels, and grows only when the user chooses to continue after
        /// a save.
        /// </summary>
        long contadorCapturaMultiple = 1;
        /// <summary>
        /// Folder plus file name without extension from the multiple-capture dialog;
        /// GuardarArchivoCaso appends "_N.egp". If the dialog returns a blank name it keeps its
        /// previous value, initially empty, so the saved name becomes just "_1.egp".
        /// </summary>
        string nombreBaseArchivoCapturaMultiple = "";

        /// <summary>
        /// Text from the dialog, appended after " - " to each capture's DescripcionCaso.
        /// </summary>
        string textoBaseDescripcionCapturaMultiple = "";

        #endregion

        #region "Declaraciones"

        /// <summary>
        /// Result of the last processed capture. In multiple mode the same object is reused for
        /// every capture, and only its Grafo, date and description are replaced each time.
        /// </summary>
        public Caso casoGenerado = null;
        /// <summary>
        /// Built in the constructor with only the brand. ConectarTableta fills it from the tablet
        /// capability, and it then overwrites the DatosTableta set by IniciarCapturaMultiple.
        /// </summary>
        public Tableta _datosTableta = null;
        public TabletCapturaConfig capturaConfig = null;
        /// <summary>
        /// Created with CreateGraphics, so ink drawn through it is not kept by the panel: any
        /// repaint runs panEscritura_Paint, which clears to white and erases the strokes. Agregar
        /// disposes it, and ContinuarCapturaMultiple recreates it.
        /// </summary>
        private Graphics graphPanelEscrit = null;
        private Pen m_penInk = null;
        /// <summary>
        /// Last screen point received. PointF.Empty means there is no previous point, so no segment
        /// is drawn for the first sample; the tablet's Cancel button resets it.
        /// </summary>
        private PointF WacomCapturaUltimoPunto;
        /// <summary>
        /// True when the current sample's rdy flag is off, that is, the pen is out of range.
        /// </summary>
        private bool wacomCapturaLapizAlejado = false;

        private CasoService _casoService = null; //servicios de caso procesado
        private WacomTabletService _svc = null; //servicio de conexión con la tableta

        #endregion

        #region "Constructor"

        /// <summary>
        /// Dereferences _capturaConfig at once, so a null config throws here. The service handlers
        /// are subscribed before Load, which starts the capture.
        /// </summary>
        public CapturaFirmaV2Form(TabletCapturaConfig _capturaConfig)
        {
            _casoService = new CasoService();
            InitializeComponent();

            this.capturaConfig = _capturaConfig;
            _datosTableta = new Tableta(_capturaConfig.MarcaTableta); 

            #region "Inicializar Tablet Wacom"

            _svc = new dallalor.Core.Wacom.WacomTabletService();
            _svc.PenTimeDataReceived += Svc_OnPenTimeData;
            _svc.PenDataReceived += Svc_OnPenData; // Para procesamiento en segundo plano
            // Any error raised by the service shows the exception and disconnects the tablet, but
            // leaves the form open.
            _svc.ReportError += (s, ex) => { this.MostrarMensaje(ex); this.DesconectarTableta(); };

            #endregion
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// The Graphics and ink pen must exist before IniciarCaptura connects, because pen events
        /// draw through them. Any failure, including the key or demo checks that IniciarCaptura
        /// throws outside its own try, closes the form.
        /// </summary>
        private void CapturaFirmaV2Form_Load(object sender, EventArgs e)
        {
            try
            {
                Idioma(this); //Traducir
                graphPanelEscrit = panEscritura.CreateGraphics();
                graphPanelEscrit.CompositingQuality = CompositingQuality.HighQuality;
                graphPanelEscrit.InterpolationMode = InterpolationMode.High;
                graphPanelEscrit.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphPanelEscrit.SmoothingMode = SmoothingMode.HighQuality;
                m_penInk = new Pen(Color.DarkBlue, 1)
                {
                    StartCap = LineCap.Round,
                    EndCap = LineCap.Round,
                    LineJoin = LineJoin.Round
                };
                IniciarCaptura(capturaConfig.EsMultiple);
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
                this.Close();
            }
        }

        /// <summary>
        /// Graphics and pen are released before disconnecting, and every exception is swallowed so
        /// that closing always goes ahead.
        /// </summary>
        private void CapturaFirmaV2Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                graphPanelEscrit?.Dispose();
                m_penInk?.Dispose();

                DesconectarTableta();

                bitmapFondo?.Dispose();
                bitmapFondo = null;
            }
            catch { }
        }

        /// <summary>
        /// Closes without processing the drawing. Because the designer sets DialogResult.Cancel on
        /// this button, it is also the form's Escape target.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// FinalizarCapturaSimple processes the strokes into casoGenerado first, then the form
        /// closes. With no samples it only disconnects, so the form still closes but casoGenerado
        /// is left unchanged.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                FinalizarCapturaSimple();
                this.Close();
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Saving must happen first, while the service still holds PenTimeData. If processing
        /// throws because there are no points, the catch runs before the Graphics is disposed, so
        /// the tablet stays connected and drawing can go on.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            try
            {
                // 1. Guardamos el archivo actual y procesamos el .egp
                bool guardadoExitoso = GuardarArchivoCaso();

                // 2. Cerramos recursos gráficos temporales del panel
                graphPanelEscrit?.Dispose();
                // Runs whether or not the save succeeded, so a failed save returns with the tablet
                // already disconnected.
                DesconectarTableta(); // Desconectamos para liberar periféricos y forzar reinicio limpio

                if (!guardadoExitoso)
                    return;

                // Pluralises both localized words: a counter of 1 gives "", and 3 gives "s".
                string pluralS = contadorCapturaMultiple > 1 ? "s" : "";

                // 3. Preguntamos si desea continuar o finalizar
                DialogResult opcion = MessageBox.Show($"{contadorCapturaMultiple} {ResourceLocalize.ObtenerRecurso("msgCaptura") + pluralS} {ResourceLocalize.ObtenerRecurso("msgGuardada") + pluralS}" +
                                                      $"{Environment.NewLine}{Environment.NewLine}{ResourceLocalize.ObtenerRecurso("msgContinuarCapturas")}",
                                                      ResourceLocalize.ObtenerRecurso("msgCapturaMultiple"),
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question);
                if (opcion == DialogResult.Yes)
                {
                    // Increased before reconnecting so that the label and the next file name use
                    // the new number.
                    contadorCapturaMultiple++;
                    ContinuarCapturaMultiple();
                }
                else
                {
                    FinalizarCapturaMultiple();
                }
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Runs the whole start sequence again, including the multiple-capture dialog when
        /// EsMultiple is set.
        /// </summary>
        private void btnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                IniciarCaptura(capturaConfig.EsMultiple);
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Looks the window up by its Name in Application.OpenForms, the same lookup
        /// Svc_OnPenTimeData uses to feed it samples. If a window with that name is already open,
        /// nothing happens.
        /// </summary>
        private void btnAbrirDetallePuntos_Click(object sender, EventArgs e)
        {
            try
            {
                var frm = Application.OpenForms["DetalleCapturaForm"] as DetalleCapturaForm;
                if (frm == null)
                {
                    DetalleCapturaForm detalleForm = new DetalleCapturaForm();
                    detalleForm.Show(); // Abre el formulario como renderer independiente 
                }
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(ex);
            }
        }

        #endregion

        #region "Metodos"

        /// <summary>
        /// Only WACOM is supported; any other brand throws instead of returning. Returns false,
        /// after showing a message and logging, when no device is found or when connecting fails;
        /// otherwise it returns true.
        /// </summary>
        private bool ConectarTableta()
        {
            if (capturaConfig.MarcaTableta == MarcaTableta.WACOM)
            {
                // Only the first device found is used.
                UsbDevices wacomTabletDevices = new wgssSTU.UsbDevices();

                if (wacomTabletDevices != null && wacomTabletDevices.Count > 0)
                {
                    try
                    {
                        lblTabletaModelo.Text = ResourceLocalize.ObtenerRecurso("msgConectando");

                        // Repaints at once so the "connecting" text is visible before the connect
                        // call runs on the UI thread.
                        this.Refresh(); // Forzar repaint
                        IUsbDevice usbDevice = (IUsbDevice)wacomTabletDevices[0];
                        // Rebuilds bitmapFondo from the configuration before the connect call on
                        // each connection.
                        SetearConfiguracionesPantallaTableta();
                        _svc.ConectarTableta(usbDevice, realTimeInkDraw: true, dibujarbotones: capturaConfig.DibujarBotones);

                        #region "Fondo de la tableta"

                        // Crear un fondo en blanco del tamaño del panel
                        if (bitmapFondo == null)
                        {
                            bitmapFondo = new Bitmap(panEscritura.Width, panEscritura.Height);
                            using (Graphics g = Graphics.FromImage(bitmapFondo))
                            {
                                g.Clear(Color.White);
                            }
                        }
                        // When buttons are enabled, the service receives the same bitmap the panel
                        // paints.
                        _svc.SetBackground(bitmapFondo, capturaConfig.DibujarBotones);

                        if (capturaConfig.DibujarBotones)
                        {
                            // Registrar evento de clic (solo en modo tiempo real).
                            _svc.BotonPresionado += OnBotonPresionado;
                        }
                        #endregion

                        #region Asignar método de repintado al panel

                        // Painting is hooked here, so panEscritura_Paint only takes part once a
                        // connection has been attempted.
                        panEscritura.Paint += panEscritura_Paint;
                        panEscritura.Invalidate(); // Forzar repintado con el fondo y botones

                        #endregion
                        #region "Inicializar datos de la tablet"

                        // When Capability is null, _datosTableta keeps its constructor values and
                        // Svc_OnPenTimeData ignores every sample.
                        if (_svc.Capability != null)
                        {
                            #region "Obtener datos de la  tablet"


                            /*
                                "La resolución horizontal, tabletMaxX, se define como el número de
                                puntos del dispositivo que componen una pulgada en el eje x, aproximado.Un valor
                                de 0 significa que no se dispone de este dato"
                                Documentación STU-SDK
                                Asegúrese de que la interpolación sea NearestNeighbor cuando redimensione los puntos.
                                Utilice la tableroMaxX y las propiedades tableroMaxY de la Capacidad del dispositivo de firma 
                                para calcular el factor de relación entre la resolución alta de la 
                                firma del panel en el que desea mostrar...Utilice la pantallaHeight 
                                y las propiedades del ancho de la pantalla de la capacidad del dispositivo de firma                          
                            */

                            _datosTableta.InicializarTableta(marcaTableta: capturaConfig.MarcaTableta,
                                                            altoHm: _svc.Capability.tabletMaxY,
                                                            anchoHm: _svc.Capability.tabletMaxX,
                                                            maxPresion: _svc.Capability.tabletMaxPressure);

                            /* Información de la tableta */
                            if (_svc.Information != null)
                            {
                                string modelo = _svc.Information.modelName;
                                lblTabletaModelo.Text = $"{ResourceLocalize.ObtenerRecurso("msgTabletaModelo")}: {modelo}";
                            }
                            #endregion
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // The message and the base exception message are logged separately, each
                        // with the full exception text.
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorInitWacom") + Environment.NewLine + ex.Message, ResourceLocalize.ObtenerRecurso("Error"), true);
                        Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.CPT, ex.Message, ex.ToString());
                        Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.CPT, ex.GetBaseException().Message, ex.ToString());
                        // Clears the "connecting" text set above.
                        lblTabletaModelo.Text = "";
                        this.Refresh();
                        return false;
                    }
                }
                else
                {
                    // Reached when the device list is null or empty.
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorNoHayDispositivoWacom"), ResourceLocalize.ObtenerRecurso("Error"), true);
                    Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.CPT, "Continuar capt. mult.", "No se detecta tablet");
                    return false;
                }
            }
            else
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMarcaTabletaInvalida"));

            return true;
        }

        /// <summary>
        /// Guarded by Conectada, so the repeated calls from Agregar, the finish methods and
        /// FormClosing only reach the service while it reports a connection.
        /// </summary>
        private void DesconectarTableta()
        {
            if (_svc != null && _svc.Conectada)
            {
                _svc.DesconectarTableta();
            }
        }

        /// <summary>
        /// Precedence: the image when FondoEsImagen is set, otherwise a solid fill when FondoColor
        /// has a value, otherwise null. The cast throws if FondoImagen is not a Bitmap.
        /// </summary>
        private void SetearConfiguracionesPantallaTableta()
        {
            //Seteo del color de fondo de pantall
            bitmapFondo = null;
            // The points-detail button is shown only while a debugger is attached.
            btnAbrirDetallePuntos.Visible = Debugger.IsAttached; //desababilitar cuando se depure la app. en Release
            if (capturaConfig.FondoEsImagen)
            {
                bitmapFondo = (Bitmap)capturaConfig.FondoImagen;
            }
            else
            {
                if (capturaConfig.FondoColor != null)
                {
                    //Crear fondo solido
                    Bitmap bmpFondo = new Bitmap(panEscritura.Width, panEscritura.Height);
                    using (Graphics g = Graphics.FromImage(bmpFondo))
                    using (SolidBrush sb = new SolidBrush(capturaConfig.FondoColor.Value))
                    {
                        g.FillRectangle(sb, 0, 0, bmpFondo.Width, bmpFondo.Height);
                    }
                    bitmapFondo = bmpFondo;
                }
            }

        }

        /// <summary>
        /// CheckLlave and the demo check run outside the try, so their exceptions reach the caller.
        /// Inside, any failure is reported as "no device", with the exception text added only under
        /// a debugger. A cancelled multiple dialog closes the form.
        /// </summary>
        private void IniciarCaptura(bool multiple = false)
        {
            CheckLlave(); //Verificar llaves

            if (EsVersionDemo)
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgDemoFuncionNoDisponible"));

            try
            {
                btnAgregar.Visible = multiple;
                btnStop.Visible = !multiple;

                DialogResult resDialog = DialogResult.OK;
                if (multiple)
                    resDialog = IniciarCapturaMultiple();

                if (resDialog == DialogResult.OK)
                {
                    //conexion con la tableta
                    if (!ConectarTableta())
                        return;

                    bufferCantPuntos = 0;

                    // The label shows the capture number, for example "1" on the first capture,
                    // followed by the waiting text.
                    if (capturaConfig.EsMultiple)
                        lblDetalleCaptura.Text =
                            string.Format(ResourceLocalize.ObtenerRecurso("DescripcionCasoDefaultMultiple"), (contadorCapturaMultiple))
                            + Environment.NewLine
                            + ResourceLocalize.ObtenerRecurso("CapturaFirmaTextoEspera");
                    else
                        lblDetalleCaptura.Text = ResourceLocalize.ObtenerRecurso("CapturaFirmaTextoEspera");
                }
                else this.Close();
            }
            catch (Exception ex)
            {
                this.MostrarMensaje(
                    ResourceLocalize.ObtenerRecurso("msgErrorNoHayDispositivoWacom") +
                    (Debugger.IsAttached ? Environment.NewLine + ex.Message : ""), ResourceLocalize.ObtenerRecurso("Error"), true);
                Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.CPT, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Abre el diálogo de datos de la captura múltiple e inicializa el caso con los datos ingresados.
        /// </summary>
        private DialogResult IniciarCapturaMultiple()
        {
            #region "abrir dialogo"

            Logger.Escribir(Logger.enTipo.INF, Logger.enProceso.CPT, "Iniciar captura multiple");

            frmDatosCapturaMultiple frmDatosCapMult = new frmDatosCapturaMultiple();
            DialogResult resDialog = frmDatosCapMult.ShowDialog();

            if (resDialog == DialogResult.OK)
            {

                // A blank name leaves the previous base name in place.
                if (!string.IsNullOrWhiteSpace(frmDatosCapMult.NombreArchivo))
                    nombreBaseArchivoCapturaMultiple = Path.Combine(frmDatosCapMult.CarpetaSeleccionada, Path.GetFileNameWithoutExtension(frmDatosCapMult.NombreArchivo));

                textoBaseDescripcionCapturaMultiple = frmDatosCapMult.DescripcionCaso;
                // Replaces any earlier case. Its DatosTableta is later overwritten with
                // _datosTableta, and its Fecha is overwritten with the processing time.
                casoGenerado = new Caso();
                casoGenerado.DatosTableta = new Tableta(capturaConfig.MarcaTableta);
                casoGenerado.Nombre = frmDatosCapMult.Nombre;
                casoGenerado.NroInstitucion = frmDatosCapMult.Institucion;
                casoGenerado.Fecha = frmDatosCapMult.Fecha;
                casoGenerado.FechaNacimiento = frmDatosCapMult.FechaNacimiento;
                casoGenerado.TextoInforme = "";
                (long edad, string textoEdad) = TextoEdad(frmDatosCapMult.FechaNacimiento, frmDatosCapMult.Fecha);
                casoGenerado.Edad = textoEdad;
            }

            #endregion

            return resDialog;
        }

        /// <summary>
        /// Prepara la interfaz y la conexión para una nueva captura manteniendo la instancia del lápiz de dibujo.
        /// </summary>
        private void ContinuarCapturaMultiple()
        {
            //conexion con la tableta
            if (!ConectarTableta())
                return;

            // Forces an immediate repaint through panEscritura_Paint, which clears the panel and
            // redraws the background, erasing the previous capture's ink.
            panEscritura.Refresh();          // <- objetivo: el área de dibujo
            bufferCantPuntos = 0;

            // A fresh Graphics is required because Agregar disposed the previous one; m_penInk is
            // reused.
            graphPanelEscrit = panEscritura.CreateGraphics();
            graphPanelEscrit.CompositingQuality = CompositingQuality.HighQuality;
            graphPanelEscrit.InterpolationMode = InterpolationMode.High;
            graphPanelEscrit.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphPanelEscrit.SmoothingMode = SmoothingMode.HighQuality;

            if (capturaConfig.EsMultiple)
                lblDetalleCaptura.Text =
                    string.Format(ResourceLocalize.ObtenerRecurso("DescripcionCasoDefaultMultiple"), (contadorCapturaMultiple))
                    + Environment.NewLine
                    + ResourceLocalize.ObtenerRecurso("CapturaFirmaTextoEspera");
            else
                lblDetalleCaptura.Text = ResourceLocalize.ObtenerRecurso("CapturaFirmaTextoEspera");

        }

        /// <summary>
        /// Captura parcial del dibujo, no cierra la conexión con la tableta.
        /// </summary>
        private void FinalizarCapturaSimple()
        {
            // Stops further on-panel drawing through this Graphics before the samples are read.
            graphPanelEscrit?.Dispose();

            // With no samples the case is left untouched and the tablet is only disconnected.
            var datos = _svc?.PenTimeData;
            if (datos == null || datos.Count == 0)
            {
                DesconectarTableta();
                return;
            }

            ProcesarBufferCapturaComoCasoActivo();

            DesconectarTableta();
            // The key check runs only after a capture has been processed and the tablet
            // disconnected.
            CheckLlave(); //Verificar llaves

            // Otorgar un respiro al S.O. para la liberación de recursos
            System.Threading.Thread.Sleep(400);
        }

        /// <summary>
        /// Does not process anything: it runs after Agregar has already saved and disconnected. It
        /// disposes again, waits 400 ms on the UI thread, ignores errors and closes.
        /// </summary>
        private void FinalizarCapturaMultiple()
        {

            #region "Cerrar Tablet"

            try
            {
                graphPanelEscrit?.Dispose();
                DesconectarTableta();
                System.Threading.Thread.Sleep(400);
            }
            catch { }

            //Cerrar el CapturaFirmaForm
            this.Close();

            #endregion

        }

        /// <summary>
        /// Ids 1 to 3 come from the tablet's on-screen buttons; any other id is ignored. Ids 1 and
        /// 3 defer the matching form button by 150 ms on a pool thread, then marshal the click back
        /// with Invoke.
        /// </summary>
        private void OnBotonPresionado(object sender, int botonId)
        {
            switch (botonId)
            {
                case 1: // Finalizar
                    // Dejar que el evento retorne para evitar bloqueos del SDK
                    Task.Run(async () =>
                    {
                        await Task.Delay(150);
                        // Invoke runs the click on the UI thread, so Stop's processing and closing
                        // happen there.
                        this.Invoke(new Action(() => btnStop.PerformClick()));
                    });
                    break;

                case 2: // Cancelar
                        // 1. Limpiar el panel y redibujar solo el fondo
                    _svc.SetBackground(bitmapFondo, capturaConfig.DibujarBotones);
                    panEscritura.Invalidate();

                    // 2. Limpiar datos del lápiz
                    _svc.ClearPenData();
                    // Together with ClearPenData above, this drops the wiped strokes from the case
                    // and stops the next stroke from joining the old last point.
                    WacomCapturaUltimoPunto = PointF.Empty;
                    break;

                case 3: // Salir
                    Task.Run(async () =>
                    {
                        await Task.Delay(150);
                        this.Invoke(new Action(() => btnCancelar.PerformClick()));
                    });
                    break;
            }
        }

        /// <summary>
        /// Sets the bitmap as BackgroundImage and also draws it scaled, with the buttons on top,
        /// after clearing to white. Any ink drawn through graphPanelEscrit is lost on each repaint.
        /// </summary>
        private void panEscritura_Paint(object sender, PaintEventArgs e)
        {
            if (bitmapFondo != null)
            {
                panEscritura.BackgroundImage = bitmapFondo;
                DibujarImagenEnPanel(e.Graphics, bitmapFondo, panEscritura.Size);
            }
        }

        #region Svc WGSS event handlers

        /// <summary>
        /// Subscribed in the constructor but intentionally empty; all drawing and recording use the
        /// PenTimeData event.
        /// </summary>
        private void Svc_OnPenData(object sender, PenDataEventArgs e)
        {
            // Los datos del lápiz llegan en tiempo real a través de este evento
            // No se necesita almacenar nada aquí ya que WgssPenData.Values se actualiza internamente
            // Solo se utiliza para procesamiento de eventos en segundo plano si es necesario
        }

        /// <summary>
        /// Samples are ignored until the service has a Capability. Coordinates are converted to the
        /// panel's current size on every sample.
        /// </summary>
        private void Svc_OnPenTimeData(object sender, PenTimeDataEventArgs penData)
        {
            if (_svc?.Capability == null) return;
            // Convertir coordenadas de tableta a coordenadas de pantalla
            PointF Pt = _svc.TabletToScreen(penData.X, penData.Y, panEscritura.Width, panEscritura.Height);

            // Once the service holds any sample, the matching finish button is shown and the label
            // drops the waiting text; in single mode it becomes empty.
            if ((_svc.PenTimeData != null) && (_svc.PenTimeData.Count > 0))
            {
                btnAgregar.Visible = capturaConfig.EsMultiple;
                btnStop.Visible = !capturaConfig.EsMultiple;
                lblDetalleCaptura.Text = (capturaConfig.EsMultiple ? string.Format(ResourceLocalize.ObtenerRecurso("DescripcionCasoDefaultMultiple"), (contadorCapturaMultiple)) : "");
            }

            // Dibujar la línea (aquí sí el Graphics seguirá válido)
            if (penData.IsDown && (WacomCapturaUltimoPunto != PointF.Empty))
            {
                graphPanelEscrit?.DrawLine(m_penInk, WacomCapturaUltimoPunto, Pt);
            }
            // Updated for every sample, hover included, so when the pen touches down, a segment
            // from the last hover position is drawn.
            WacomCapturaUltimoPunto = Pt;

            // Cada muestra recibida se lista en el detalle de captura, si está abierto.
            wacomCapturaLapizAlejado = !penData.Datos.rdy;
            (Application.OpenForms["DetalleCapturaForm"] as DetalleCapturaForm)?.AgregarPuntoCapturado(penData.Datos, wacomCapturaLapizAlejado);
        }

        #endregion

        /// <summary>
        /// Toma los datos de presión y coordenadas registrados por la tableta,
        /// descarta los inmateriales según la configuración
        /// y asigna los puntos resultantes al caso generado.
        /// </summary>
        /// <exception cref="Exception">En caso negativo (no existen coordenadas),
        /// se lanza una excepción mostrando el error.</exception>
        private void ProcesarBufferCapturaComoCasoActivo()
        {
            //obtengo los cálculos de presion y coordenadas del tablet
            List<wgssSTU.IPenDataTimeCountSequence> datosLapiz = _svc?.PenTimeData?.ToList();

            // Processing reads the service's PenTimeData directly, so it must run before
            // disconnecting.
            if (datosLapiz == null || datosLapiz.Count == 0) throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorCapturaSinPuntos"));

            if (casoGenerado == null)
                casoGenerado = new Caso();

            // Replaces any date set from the multiple-capture dialog with the processing time.
            casoGenerado.Fecha = DateTime.Now;
            casoGenerado.DatosTableta = _datosTableta;
            casoGenerado.InmaterialesPre = capturaConfig.CapturarInmaterialesPre;
            casoGenerado.InmaterialesPost = capturaConfig.CapturarInmaterialesPost;

            if (capturaConfig.EsMultiple)
                casoGenerado.DescripcionCaso =
                          string.Format(ResourceLocalize.ObtenerRecurso("DescripcionCasoDefaultMultiple"), (contadorCapturaMultiple)) + " - " +
                          textoBaseDescripcionCapturaMultiple;

            // Each call builds a new Grafo, so earlier points are never mixed in.
            casoGenerado.Grafo = new Grafo();
            // vieneDePeriferia marks the next kept point as the first after a pen lift;
            // finCapDePeriferia makes the loop skip the sample right after a lift.
            bool vieneDePeriferia = false;
            bool finCapDePeriferia = false;
            bool tiempoMalCapturado = false;
            bufferPuntos = new List<Punto>();
            // Ids start at 1 for every processed capture.
            bufferCantPuntos = 1;

            // obtener el timestamp base
            int tsBase = datosLapiz[0].timeCount;
            // Times are relative to the first sample: timeCounts of 5000 and 5007 become 0 and 7.
            foreach (var l in datosLapiz)
            {
                // The first sample earlier than the base stops the loop. Points gathered so far
                // are kept, and the error is reported after the loop.
                if (l.timeCount < tsBase)
                {
                    tiempoMalCapturado = true;
                    break;
                }

                // For rdy samples T,T,F,T,T: ids 1 and 2 are added, the F marks id 2 as
                // VieneDePeriferia, the next T is skipped, and the last T becomes id 3 with
                // VieneDePeriferia set.
                if (finCapDePeriferia)
                    finCapDePeriferia = false;
                else
                    if (l.rdy) //al apretar o estar sobre la tableta
                    {
                        long timeMilisec = l.timeCount - tsBase;
                        if ((l.timeCount < tsBase) && (bufferPuntos.Count > 0))
                            timeMilisec = bufferPuntos.LastOrDefault().Tiempo + 2;
                        // Coordinates stay in raw tablet units (PUNTOS_WATCOM), not panel pixels;
                        // speed, acceleration, angles and phase are left at defaults.
                        bufferPuntos.Add(new Punto(id: bufferCantPuntos,
                                                    x: l.x,
                                                    y: l.y,
                                                    presion: l.pressure,
                                                    vieneDePeriferia: vieneDePeriferia,
                                                    tiempo: timeMilisec,
                                                    hilo: 0,
                                                    velocidad: 0,
                                                    faseIndex: -1,
                                                    esRelativo: false,
                                                    valorX: l.x,
                                                    valorY: l.y,
                                                    unidadMedida: PuntosUnidadMedida.PUNTOS_WATCOM,
                                                    aceleracion: 0, altitud: 0, azimuth: 0,
                                                    esNiv: false,
                                                    esNip: false));
                        bufferCantPuntos += 1;
                        // Only the first point after a lift carries the flag.
                        vieneDePeriferia = false; //reseteo flag

                    }
                    else //al despegar
                    {
                        // A lift with fewer than two kept points, such as leading out-of-range
                        // samples, changes nothing.
                        if ((bufferPuntos != null) && (bufferPuntos.Count > 1)) //si habia punto anterior
                        {
                            vieneDePeriferia = true; //rotulo siguiente punto como fin de captura de periferia
                            finCapDePeriferia = true;  //pero si ahora estoy finalizando es la misma captura
                            if (bufferPuntos.Any())
                                bufferPuntos.LastOrDefault().VieneDePeriferia = true; //rotulo ultimo punto como fin de captura de periferia
                        }
                    }
            }

            // The error is shown and logged, but processing continues with the partial buffer.
            if (tiempoMalCapturado)
            {
                this.MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorProcesarInfo") + Environment.NewLine +
                                    ResourceLocalize.ObtenerRecurso("msgNoSePudoInterpretarCaptura") +
                                    ResourceLocalize.ObtenerRecurso("msgErrorProcesarCaptura"),
                                   ResourceLocalize.ObtenerRecurso("Error"),
                                   true);
                Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.CPT, "Procesar buffer");

            }

            //eliminar inmateriales pre y post
            if (!casoGenerado.InmaterialesPre)
            {
                // When the first point is flagged, every point sharing its Tiempo is removed.
                Punto primero = bufferPuntos.FirstOrDefault(f => f != null);
                if ((primero != null) && primero.VieneDePeriferia)
                    bufferPuntos = bufferPuntos.Where(f => f != null && f.Tiempo != primero.Tiempo).ToList();
            }

            if (!casoGenerado.InmaterialesPost)
            {
                // When the last point closes a stroke (flagged by a lift with nothing kept after
                // it), every point sharing its Tiempo is removed.
                Punto ultimo = bufferPuntos.LastOrDefault(f => f != null);
                if ((ultimo != null) && ultimo.VieneDePeriferia)
                    bufferPuntos = bufferPuntos.Where(f => f != null && f.Tiempo != ultimo.Tiempo).ToList();
            }
            else
            {
                //eliminar inmateriales de pre inclluidos en el post
                Punto ultimoAereo = bufferPuntos.LastOrDefault(f => f != null && f.Presion == 0 && !f.VieneDePeriferia);
                // Zero pressure marks a hovering point. Points up to the last such unflagged point
                // are kept, and after it only unflagged points survive.
                if (ultimoAereo != null)
                    bufferPuntos = bufferPuntos.Where(f => f.Tiempo <= ultimoAereo.Tiempo || (f.Tiempo > ultimoAereo.Tiempo && !f.VieneDePeriferia)).ToList();

            }

            // Replaces the case's point list with the filtered one.
            casoGenerado.Grafo.Puntos = bufferPuntos;
        }

        /// <summary>
        /// Tras procesar la información, se genera y almacena en memoria el objeto de tipo Caso resultante de la captura.
        /// </summary>
        /// <returns>Devuelve TRUE si se generó, guardó y procesó el arhivo de forma exitosa.</returns>
        private bool GuardarArchivoCaso()
        {
            // An empty capture throws here and reaches btnAgregar_Click's catch before anything is
            // saved.
            ProcesarBufferCapturaComoCasoActivo();

            // A base ending in "firma" with counter 2 gives "firma_2.egp".
            string nombreArchivo = $"{nombreBaseArchivoCapturaMultiple}_{contadorCapturaMultiple}.egp";
            // The user is told about success or failure here, and the same result is returned
            // either way.
            bool guadoExitoso = _casoService.GuardarArchivo(nombreArchivo, casoGenerado);

            if (guadoExitoso)
            {
                MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgArchivoGuardado"), "", false);
                return guadoExitoso;
            }
            else
            {
                MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorGuardarArchivo"), ResourceLocalize.ObtenerRecurso("Error"), true);
                return guadoExitoso;
            }
        }

        /// <summary>
        /// Scales the service's button rectangles from tablet screen pixels to the panel size.
        /// Returns at once when buttons are disabled or there is no Graphics.
        /// </summary>
        private void DibujarBotonesEnPanel(Graphics gfx, Size panelSize)
        {
            if (gfx == null || !capturaConfig.DibujarBotones)
                return;

            // Factor de conversión de coordenadas de la tableta a la panel
            float scaleX = (float)panelSize.Width / _svc.Capability.screenWidth;
            float scaleY = (float)panelSize.Height / _svc.Capability.screenHeight;

            using (Font font = new Font("Segoe UI", 11, FontStyle.Bold))
            using (Pen borderPen = new Pen(Color.Black, 2))
            using (SolidBrush fillBrush = new SolidBrush(Color.LightGray))
            using (SolidBrush textBrush = new SolidBrush(Color.Black))
            {
                foreach (var btn in _svc.Botones)
                {
                    // Convertir coordenadas del botón al panel
                    Rectangle rect = new Rectangle(
                        (int)(btn.Bounds.X * scaleX),
                        (int)(btn.Bounds.Y * scaleY),
                        (int)(btn.Bounds.Width * scaleX),
                        (int)(btn.Bounds.Height * scaleY)
                    );

                    gfx.FillRectangle(fillBrush, rect);
                    gfx.DrawRectangle(borderPen, rect);

                    // The label is centred by measuring the string and offsetting by half the
                    // leftover space on each axis.
                    SizeF textSize = gfx.MeasureString(btn.Text, font);
                    gfx.DrawString(btn.Text, font, textBrush,
                        rect.X + (rect.Width - textSize.Width) / 2,
                        rect.Y + (rect.Height - textSize.Height) / 2);
                }
            }
        }

        /// <summary>
        /// Letterboxes the image while keeping its aspect ratio. A 774x368 panel (ratio 2.10) and
        /// an 800x480 image (1.67) fit by height: width 613 and x offset 80.
        /// </summary>
        private void DibujarImagenEnPanel(Graphics gfx, Bitmap imagen, Size panelSize)
        {
            if (gfx == null || imagen == null)
                return;

            // Limpiar fondo del panel
            gfx.Clear(Color.White);

            // Relaciones de aspecto
            float panelRatio = (float)panelSize.Width / panelSize.Height;
            float imageRatio = (float)imagen.Width / imagen.Height;

            Rectangle destRect;
            if (panelRatio > imageRatio)
            {
                // El panel es más ancho → ajustar por altura
                int newHeight = panelSize.Height;
                int newWidth = (int)(newHeight * imageRatio);
                int x = (panelSize.Width - newWidth) / 2;
                destRect = new Rectangle(x, 0, newWidth, newHeight);
            }
            else
            {
                // El panel es más alto → ajustar por ancho
                int newWidth = panelSize.Width;
                int newHeight = (int)(newWidth / imageRatio);
                int y = (panelSize.Height - newHeight) / 2;
                destRect = new Rectangle(0, y, newWidth, newHeight);
            }

            // Dibujar imagen escalada
            gfx.DrawImage(imagen, destRect);

            // Dibujar botones
            DibujarBotonesEnPanel(gfx, panEscritura.Size);
        }

        #endregion

        #region "Diseñador"

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Drawing surface; the background bitmap takes its size at connect time.
        /// </summary>
        private Panel panEscritura;
        private Button btnAgregar;
        private Button btnCancelar;
        private Button btnStop;
        private Button btnConectar;
        private Label lblDetalleCaptura;
        private Button btnAbrirDetallePuntos;
        private Label lblTabletaModelo;

        /// <summary>
        /// Releases only the designer container; the capture Graphics, pen and bitmap are released
        /// in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnAgregar and btnStop share one position and both start hidden; IniciarCaptura shows
        /// the one that fits the mode. btnCancelar is the CancelButton, and the form opens
        /// maximised with the anchored panel stretching.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CapturaFirmaV2Form));
            this.panEscritura = new Panel();
            this.btnAgregar = new Button();
            this.btnCancelar = new Button();
            this.btnStop = new Button();
            this.btnConectar = new Button();
            this.lblDetalleCaptura = new Label();
            this.btnAbrirDetallePuntos = new Button();
            this.lblTabletaModelo = new Label();
            this.SuspendLayout();
            // 
            // panEscritura
            // 
            this.panEscritura.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panEscritura.AutoSize = true;
            this.panEscritura.BackColor = Color.White;
            this.panEscritura.BackgroundImageLayout = ImageLayout.None;
            this.panEscritura.Location = new Point(9, 10);
            this.panEscritura.Margin = new Padding(2);
            this.panEscritura.Name = "panEscritura";
            this.panEscritura.Size = new Size(774, 368);
            this.panEscritura.TabIndex = 30;
            // 
            // btnAgregar
            // 
            this.btnAgregar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAgregar.Cursor = Cursors.Hand;
            this.btnAgregar.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
            this.btnAgregar.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.btnAgregar.FlatStyle = FlatStyle.Flat;
            this.btnAgregar.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = ((Image)(resources.GetObject("btnAgregar.Image")));
            this.btnAgregar.Location = new Point(576, 389);
            this.btnAgregar.Margin = new Padding(2);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new Size(98, 31);
            this.btnAgregar.TabIndex = 34;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Visible = false;
            this.btnAgregar.Click += new EventHandler(this.btnAgregar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.Cursor = Cursors.Hand;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = ((Image)(resources.GetObject("btnCancelar.Image")));
            this.btnCancelar.Location = new Point(679, 389);
            this.btnCancelar.Margin = new Padding(2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(104, 31);
            this.btnCancelar.TabIndex = 33;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStop.Cursor = Cursors.Hand;
            this.btnStop.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
            this.btnStop.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.btnStop.FlatStyle = FlatStyle.Flat;
            this.btnStop.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Image = ((Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new Point(576, 389);
            this.btnStop.Margin = new Padding(2);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(98, 31);
            this.btnStop.TabIndex = 32;
            this.btnStop.Text = "Stop";
            this.btnStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // btnConectar
            // 
            this.btnConectar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConectar.Cursor = Cursors.Hand;
            this.btnConectar.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
            this.btnConectar.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.btnConectar.FlatStyle = FlatStyle.Flat;
            this.btnConectar.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnConectar.Image = ((Image)(resources.GetObject("btnConectar.Image")));
            this.btnConectar.Location = new Point(469, 389);
            this.btnConectar.Margin = new Padding(2);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new Size(103, 31);
            this.btnConectar.TabIndex = 35;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Visible = false;
            this.btnConectar.Click += new EventHandler(this.btnConectar_Click);
            // 
            // lblDetalleCaptura
            // 
            this.lblDetalleCaptura.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDetalleCaptura.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDetalleCaptura.Location = new Point(7, 389);
            this.lblDetalleCaptura.Margin = new Padding(2, 0, 2, 0);
            this.lblDetalleCaptura.Name = "lblDetalleCaptura";
            this.lblDetalleCaptura.Size = new Size(457, 33);
            this.lblDetalleCaptura.TabIndex = 36;
            // 
            // btnAbrirDetallePuntos
            // 
            this.btnAbrirDetallePuntos.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAbrirDetallePuntos.Cursor = Cursors.Hand;
            this.btnAbrirDetallePuntos.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
            this.btnAbrirDetallePuntos.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.btnAbrirDetallePuntos.FlatStyle = FlatStyle.Flat;
            this.btnAbrirDetallePuntos.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAbrirDetallePuntos.Image = ((Image)(resources.GetObject("btnAbrirDetallePuntos.Image")));
            this.btnAbrirDetallePuntos.Location = new Point(537, 389);
            this.btnAbrirDetallePuntos.Margin = new Padding(2);
            this.btnAbrirDetallePuntos.Name = "btnAbrirDetallePuntos";
            this.btnAbrirDetallePuntos.Size = new Size(34, 31);
            this.btnAbrirDetallePuntos.TabIndex = 37;
            this.btnAbrirDetallePuntos.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAbrirDetallePuntos.UseVisualStyleBackColor = true;
            this.btnAbrirDetallePuntos.Visible = false;
            this.btnAbrirDetallePuntos.Click += new EventHandler(this.btnAbrirDetallePuntos_Click);
            // 
            // lblTabletaModelo
            // 
            this.lblTabletaModelo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTabletaModelo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTabletaModelo.Location = new Point(6, 389);
            this.lblTabletaModelo.Name = "lblTabletaModelo";
            this.lblTabletaModelo.Size = new Size(458, 31);
            this.lblTabletaModelo.TabIndex = 38;
            this.lblTabletaModelo.Text = "label1";
            this.lblTabletaModelo.TextAlign = ContentAlignment.BottomLeft;
            // 
            // CapturaFirmaV2Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(792, 430);
            this.Controls.Add(this.lblTabletaModelo);
            this.Controls.Add(this.btnAbrirDetallePuntos);
            this.Controls.Add(this.lblDetalleCaptura);
            this.Controls.Add(this.btnConectar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.panEscritura);
            this.Controls.Add(this.btnAgregar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.Name = "CapturaFirmaV2Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Captura de Firma";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.CapturaFirmaV2Form_FormClosing);
            this.Load += new EventHandler(this.CapturaFirmaV2Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
