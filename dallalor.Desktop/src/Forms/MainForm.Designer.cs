using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.AccessControl;
using System.Windows.Forms;
using dallalor.Desktop.UserControls;
using dallalor.Core.Resources;
using Syncfusion.Drawing;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Designer layout; every control is suspended before property setup and resumed only after
        /// all are added, so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panReprod = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsAbrir = new System.Windows.Forms.ToolStripButton();
            this.tsRecargar = new System.Windows.Forms.ToolStripButton();
            this.tsGuardar = new System.Windows.Forms.ToolStripButton();
            this.tsExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsInformeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarImagenSoloGrafo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarImagenPantallaCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarTabla = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarArchivo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsVerCurvas = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsVerCurvasPresion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsVerCurvasVelocidad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsVerInmaterialesPre = new System.Windows.Forms.ToolStripMenuItem();
            this.tsVerInmaterialesPost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCapturar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsCaptura_Basica = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCaptura_Especial = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsComparar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsCompararVidrio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCompararMixto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsIdioma = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsEspanol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRussian = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFrench = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItalian = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAyuda = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsManualDeUso = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAcercaDe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSalir = new System.Windows.Forms.ToolStripButton();
            this.tsManualDeUsoImp = new System.Windows.Forms.ToolStripMenuItem();
            this.panGraficoVelPres = new System.Windows.Forms.Panel();
            this.txtCA_Edad = new System.Windows.Forms.TextBox();
            this.txtCA_Informe = new System.Windows.Forms.TextBox();
            this.tabSolapas = new System.Windows.Forms.TabControl();
            this.tcIdentificacion = new System.Windows.Forms.TabPage();
            this.txtFechaCaptura = new System.Windows.Forms.TextBox();
            this.dtpFechaNacimiento = new System.Windows.Forms.DateTimePicker();
            this.lblCA_FecNac = new System.Windows.Forms.Label();
            this.txtCA_Caso = new System.Windows.Forms.TextBox();
            this.txtCA_NroInstitucion = new System.Windows.Forms.TextBox();
            this.txtCA_Nombre = new System.Windows.Forms.TextBox();
            this.lblCA_FecCaptura = new System.Windows.Forms.Label();
            this.lblCA_Edad = new System.Windows.Forms.Label();
            this.lblCA_Informe = new System.Windows.Forms.Label();
            this.lblCA_Caso = new System.Windows.Forms.Label();
            this.lblCA_Institucion = new System.Windows.Forms.Label();
            this.lblCA_Nombre = new System.Windows.Forms.Label();
            this.tcFases = new System.Windows.Forms.TabPage();
            this.lvFases = new System.Windows.Forms.ListView();
            this.lvFasesPrePost = new System.Windows.Forms.ListView();
            this.lvTotalFases = new System.Windows.Forms.ListView();
            this.lblTotalesInmaterialesPrePost = new System.Windows.Forms.Label();
            this.lblTotales = new System.Windows.Forms.Label();
            this.tcReproduccion = new System.Windows.Forms.TabPage();
            this.gbRecorte = new System.Windows.Forms.GroupBox();
            this.cbTipoRecorte = new System.Windows.Forms.ComboBox();
            this.btnGuardarRecorte = new System.Windows.Forms.Button();
            this.gbRecorteFases = new System.Windows.Forms.GroupBox();
            this.cbRecorteFaseFinal = new System.Windows.Forms.ComboBox();
            this.cbRecorteFaseInicial = new System.Windows.Forms.ComboBox();
            this.btnRecorteFaseInicio = new System.Windows.Forms.Button();
            this.btnRecorteFaseFin = new System.Windows.Forms.Button();
            this.lblRecorteMarcaFaseFin = new System.Windows.Forms.Label();
            this.lblRecorteMarcaFaseInicio = new System.Windows.Forms.Label();
            this.gbRecorteGrafo = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lblOrdenGrafoInicioRecorte = new System.Windows.Forms.Label();
            this.lblRecorteMarcaGrafoFin = new System.Windows.Forms.Label();
            this.lblOrdenGrafoFinRecorte = new System.Windows.Forms.Label();
            this.lblRecorteMarcaGrafoInicio = new System.Windows.Forms.Label();
            this.gbRecortePuntos = new System.Windows.Forms.GroupBox();
            this.lblOrdenPuntoInicioRecorte = new System.Windows.Forms.Label();
            this.btnRecortePuntoInicio = new System.Windows.Forms.Button();
            this.btnRecortePuntoFin = new System.Windows.Forms.Button();
            this.lblRecorteMarcaPuntoFin = new System.Windows.Forms.Label();
            this.lblOrdenPuntoFinRecorte = new System.Windows.Forms.Label();
            this.lblRecorteMarcaPuntoInicio = new System.Windows.Forms.Label();
            this.grpRE_Datos = new System.Windows.Forms.GroupBox();
            this.lblRE_ValOrden = new System.Windows.Forms.Label();
            this.lblRE_Orden = new System.Windows.Forms.Label();
            this.lblRE_ValPresion = new System.Windows.Forms.Label();
            this.lblRE_ValTiempo = new System.Windows.Forms.Label();
            this.lblRE_Tiempo = new System.Windows.Forms.Label();
            this.lblRE_Presion = new System.Windows.Forms.Label();
            this.grpRE_Control = new System.Windows.Forms.GroupBox();
            this.btnRE_RepInstant = new System.Windows.Forms.Button();
            this.btnRE_Comienzo = new System.Windows.Forms.Button();
            this.btnRE_Reproducir = new System.Windows.Forms.Button();
            this.btnRE_Avanzar = new System.Windows.Forms.Button();
            this.btnRE_Pausa = new System.Windows.Forms.Button();
            this.btnRE_Retroceder = new System.Windows.Forms.Button();
            this.grpRE_VelocidadReprod = new System.Windows.Forms.GroupBox();
            this.lblRE_Vel_Acelerado = new System.Windows.Forms.Label();
            this.lblRE_Vel_Lento = new System.Windows.Forms.Label();
            this.lblRE_Vel_Normal = new System.Windows.Forms.Label();
            this.slideVelocidad = new System.Windows.Forms.TrackBar();
            this.tcAnalisis = new System.Windows.Forms.TabPage();
            this.grpAN_CalcArea = new System.Windows.Forms.GroupBox();
            this.btnAN_AreaRect = new System.Windows.Forms.Button();
            this.btnAN_AreaCruz = new System.Windows.Forms.Button();
            this.btnAN_AreaX4 = new System.Windows.Forms.Button();
            this.btnAN_AreaX3 = new System.Windows.Forms.Button();
            this.btnAN_AreaX2 = new System.Windows.Forms.Button();
            this.btnAN_Area = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAN_ReglaHorizontal = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnSeleccionarImagenFondo = new System.Windows.Forms.Button();
            this.lblZoomLevel = new System.Windows.Forms.Label();
            this.btnAN_Limpiar = new System.Windows.Forms.Button();
            this.btnAN_Regla = new System.Windows.Forms.Button();
            this.btnAN_MedGrados = new System.Windows.Forms.Button();
            this.gbVerPuntos = new System.Windows.Forms.GroupBox();
            this.lblIntervaloAceleracion = new System.Windows.Forms.Label();
            this.nudIntervaloPuntos = new System.Windows.Forms.NumericUpDown();
            this.btnVerPuntosNip = new System.Windows.Forms.Button();
            this.btnVerPuntosAceleracion = new System.Windows.Forms.Button();
            this.btnVerPuntosVelocidad = new System.Windows.Forms.Button();
            this.grpAN_Ver = new System.Windows.Forms.GroupBox();
            this.btnAN_SoloFisico = new System.Windows.Forms.Button();
            this.btnAN_SoloAereo = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGraficos = new System.Windows.Forms.Button();
            this.btnAN_Wittgenstein = new System.Windows.Forms.Button();
            this.tcDatosArchivo = new System.Windows.Forms.TabPage();
            this.btnActualizarGrillaDatosArchivo = new System.Windows.Forms.Button();
            this.dgvDatosArchivo = new System.Windows.Forms.DataGridView();
            this.btnExportarGrillaDatosArchivo = new System.Windows.Forms.Button();
            this.tcDatosDev = new System.Windows.Forms.TabPage();
            this.lblPanelScrollPosition = new System.Windows.Forms.Label();
            this.lblInfoAdicional = new System.Windows.Forms.Label();
            this.lblMousePanelClick = new System.Windows.Forms.Label();
            this.lblMousePanelLocation = new System.Windows.Forms.Label();
            this.lblPanelSizeGrillaDatosArchivo = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelLoader = new System.Windows.Forms.Panel();
            this.progressBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.tsPortuguese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu.SuspendLayout();
            this.tabSolapas.SuspendLayout();
            this.tcIdentificacion.SuspendLayout();
            this.tcFases.SuspendLayout();
            this.tcReproduccion.SuspendLayout();
            this.gbRecorte.SuspendLayout();
            this.gbRecorteFases.SuspendLayout();
            this.gbRecorteGrafo.SuspendLayout();
            this.gbRecortePuntos.SuspendLayout();
            this.grpRE_Datos.SuspendLayout();
            this.grpRE_Control.SuspendLayout();
            this.grpRE_VelocidadReprod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideVelocidad)).BeginInit();
            this.tcAnalisis.SuspendLayout();
            this.grpAN_CalcArea.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbVerPuntos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervaloPuntos)).BeginInit();
            this.grpAN_Ver.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tcDatosArchivo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosArchivo)).BeginInit();
            this.tcDatosDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelLoader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // panReprod
            // 
            this.panReprod.AutoScroll = true;
            this.panReprod.BackColor = System.Drawing.Color.White;
            this.panReprod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panReprod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panReprod.Location = new System.Drawing.Point(MARGEN_CONTROLES, 40);
            this.panReprod.Name = "panReprod";
            this.panReprod.ScrollDisabled = true;
            this.panReprod.Size = new System.Drawing.Size(578, 350);
            this.panReprod.TabIndex = 14;
            this.panReprod.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PanReprod_Scroll);
            // 
            // tsMenu
            // 
            this.tsMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsMenu.Font = new System.Drawing.Font("Segoe UI Semilight", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAbrir,
            this.tsRecargar,
            this.tsGuardar,
            this.tsExportar,
            this.tsImportar,
            this.toolStripButton3,
            this.tsVerCurvas,
            this.toolStripSeparator1,
            this.tsCapturar,
            this.toolStripButton1,
            this.tsComparar,
            this.toolStripSeparator2,
            this.tsIdioma,
            this.tsAyuda,
            this.tsSalir});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(1017, 31);
            this.tsMenu.TabIndex = 18;
            // 
            // tsAbrir
            // 
            this.tsAbrir.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsAbrir.Image = ((System.Drawing.Image)(resources.GetObject("tsAbrir.Image")));
            this.tsAbrir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAbrir.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.tsAbrir.Name = "tsAbrir";
            this.tsAbrir.Size = new System.Drawing.Size(61, 28);
            this.tsAbrir.Text = "Abrir";
            this.tsAbrir.Click += new System.EventHandler(this.tsAbrir_Click);
            // 
            // tsRecargar
            // 
            this.tsRecargar.Image = ((System.Drawing.Image)(resources.GetObject("tsRecargar.Image")));
            this.tsRecargar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsRecargar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRecargar.Name = "tsRecargar";
            this.tsRecargar.Size = new System.Drawing.Size(80, 28);
            this.tsRecargar.Text = "Recargar";
            this.tsRecargar.Click += new System.EventHandler(this.tsRecargar_Click);
            // 
            // tsGuardar
            // 
            this.tsGuardar.Image = ((System.Drawing.Image)(resources.GetObject("tsGuardar.Image")));
            this.tsGuardar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsGuardar.Name = "tsGuardar";
            this.tsGuardar.Size = new System.Drawing.Size(77, 28);
            this.tsGuardar.Text = "Guardar";
            this.tsGuardar.Click += new System.EventHandler(this.tsGuardar_Click);
            // 
            // tsExportar
            // 
            this.tsExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsInformeToolStripMenuItem,
            this.imagenToolStripMenuItem,
            this.tsExportarTabla,
            this.tsExportarArchivo});
            this.tsExportar.Image = ((System.Drawing.Image)(resources.GetObject("tsExportar.Image")));
            this.tsExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExportar.Name = "tsExportar";
            this.tsExportar.Size = new System.Drawing.Size(87, 28);
            this.tsExportar.Text = "Exportar";
            // 
            // tsInformeToolStripMenuItem
            // 
            this.tsInformeToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsInformeToolStripMenuItem.Name = "tsInformeToolStripMenuItem";
            this.tsInformeToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.tsInformeToolStripMenuItem.Text = "Informe";
            this.tsInformeToolStripMenuItem.Click += new System.EventHandler(this.tsExportarInformePdf_Click);
            // 
            // imagenToolStripMenuItem
            // 
            this.imagenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportarImagenSoloGrafo,
            this.tsExportarImagenPantallaCompleta});
            this.imagenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.imagenToolStripMenuItem.Name = "imagenToolStripMenuItem";
            this.imagenToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.imagenToolStripMenuItem.Text = "Imagen";
            // 
            // tsExportarImagenSoloGrafo
            // 
            this.tsExportarImagenSoloGrafo.Name = "tsExportarImagenSoloGrafo";
            this.tsExportarImagenSoloGrafo.Size = new System.Drawing.Size(167, 22);
            this.tsExportarImagenSoloGrafo.Text = "Solo grafo";
            this.tsExportarImagenSoloGrafo.Click += new System.EventHandler(this.tsExportarImagenSoloGrafo_Click);
            // 
            // tsExportarImagenPantallaCompleta
            // 
            this.tsExportarImagenPantallaCompleta.Name = "tsExportarImagenPantallaCompleta";
            this.tsExportarImagenPantallaCompleta.Size = new System.Drawing.Size(167, 22);
            this.tsExportarImagenPantallaCompleta.Text = "Pantalla completa";
            this.tsExportarImagenPantallaCompleta.Click += new System.EventHandler(this.tsExportarImagenPantallaCompleta_Click);
            // 
            // tsExportarTabla
            // 
            this.tsExportarTabla.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportarTabla.Name = "tsExportarTabla";
            this.tsExportarTabla.Size = new System.Drawing.Size(149, 22);
            this.tsExportarTabla.Text = "Tabla de datos";
            this.tsExportarTabla.Click += new System.EventHandler(this.tsExportarTablaDatos_Click);
            // 
            // tsExportarArchivo
            // 
            this.tsExportarArchivo.Name = "tsExportarArchivo";
            this.tsExportarArchivo.Size = new System.Drawing.Size(149, 22);
            this.tsExportarArchivo.Text = "Archivo";
            this.tsExportarArchivo.Click += new System.EventHandler(this.tsExportarArchivo_Click);
            // 
            // tsImportar
            // 
            this.tsImportar.Image = ((System.Drawing.Image)(resources.GetObject("tsImportar.Image")));
            this.tsImportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsImportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsImportar.Name = "tsImportar";
            this.tsImportar.Size = new System.Drawing.Size(80, 28);
            this.tsImportar.Text = "Importar";
            this.tsImportar.Click += new System.EventHandler(this.tsImportar_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsVerCurvas
            // 
            this.tsVerCurvas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsVerCurvasPresion,
            this.tsVerCurvasVelocidad,
            this.toolStripSeparator3,
            this.tsVerInmaterialesPre,
            this.tsVerInmaterialesPost});
            this.tsVerCurvas.Image = ((System.Drawing.Image)(resources.GetObject("tsVerCurvas.Image")));
            this.tsVerCurvas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVerCurvas.Name = "tsVerCurvas";
            this.tsVerCurvas.Size = new System.Drawing.Size(92, 28);
            this.tsVerCurvas.Text = "Ver curvas";
            // 
            // tsVerCurvasPresion
            // 
            this.tsVerCurvasPresion.Checked = true;
            this.tsVerCurvasPresion.CheckOnClick = true;
            this.tsVerCurvasPresion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsVerCurvasPresion.Name = "tsVerCurvasPresion";
            this.tsVerCurvasPresion.Size = new System.Drawing.Size(182, 22);
            this.tsVerCurvasPresion.Text = "Presión";
            this.tsVerCurvasPresion.Click += new System.EventHandler(this.tsVerCurvasPresion_Click);
            // 
            // tsVerCurvasVelocidad
            // 
            this.tsVerCurvasVelocidad.Checked = true;
            this.tsVerCurvasVelocidad.CheckOnClick = true;
            this.tsVerCurvasVelocidad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsVerCurvasVelocidad.Name = "tsVerCurvasVelocidad";
            this.tsVerCurvasVelocidad.Size = new System.Drawing.Size(182, 22);
            this.tsVerCurvasVelocidad.Text = "Velocidad";
            this.tsVerCurvasVelocidad.Click += new System.EventHandler(this.tsVerCurvasVelocidad_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
            // 
            // tsVerInmaterialesPre
            // 
            this.tsVerInmaterialesPre.CheckOnClick = true;
            this.tsVerInmaterialesPre.Name = "tsVerInmaterialesPre";
            this.tsVerInmaterialesPre.Size = new System.Drawing.Size(182, 22);
            this.tsVerInmaterialesPre.Text = "Ver Inmateriales Pre";
            this.tsVerInmaterialesPre.Click += new System.EventHandler(this.tsVerInmaterialesPre_Click);
            // 
            // tsVerInmaterialesPost
            // 
            this.tsVerInmaterialesPost.CheckOnClick = true;
            this.tsVerInmaterialesPost.Name = "tsVerInmaterialesPost";
            this.tsVerInmaterialesPost.Size = new System.Drawing.Size(182, 22);
            this.tsVerInmaterialesPost.Text = "Ver Inmateriales Post";
            this.tsVerInmaterialesPost.Click += new System.EventHandler(this.tsVerInmaterialesPost_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsCapturar
            // 
            this.tsCapturar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCaptura_Basica,
            this.tsCaptura_Especial});
            this.tsCapturar.Image = ((System.Drawing.Image)(resources.GetObject("tsCapturar.Image")));
            this.tsCapturar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsCapturar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCapturar.Name = "tsCapturar";
            this.tsCapturar.Size = new System.Drawing.Size(118, 28);
            this.tsCapturar.Text = "Tomar captura";
            // 
            // tsCaptura_Basica
            // 
            this.tsCaptura_Basica.Name = "tsCaptura_Basica";
            this.tsCaptura_Basica.Size = new System.Drawing.Size(124, 22);
            this.tsCaptura_Basica.Text = "Básica";
            this.tsCaptura_Basica.Click += new System.EventHandler(this.tsCapturaBasica_Click);
            // 
            // tsCaptura_Especial
            // 
            this.tsCaptura_Especial.Name = "tsCaptura_Especial";
            this.tsCaptura_Especial.Size = new System.Drawing.Size(124, 22);
            this.tsCaptura_Especial.Text = "Especial...";
            this.tsCaptura_Especial.Click += new System.EventHandler(this.tsCapturaEspecial_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsComparar
            // 
            this.tsComparar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCompararVidrio,
            this.tsCompararMixto});
            this.tsComparar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsComparar.Image = ((System.Drawing.Image)(resources.GetObject("tsComparar.Image")));
            this.tsComparar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsComparar.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.tsComparar.Name = "tsComparar";
            this.tsComparar.Size = new System.Drawing.Size(95, 28);
            this.tsComparar.Text = "Comparar";
            // 
            // tsCompararVidrio
            // 
            this.tsCompararVidrio.Name = "tsCompararVidrio";
            this.tsCompararVidrio.Size = new System.Drawing.Size(142, 22);
            this.tsCompararVidrio.Text = "Cotejo Vidrio";
            this.tsCompararVidrio.Click += new System.EventHandler(this.tsCompararVidrio_Click);
            // 
            // tsCompararMixto
            // 
            this.tsCompararMixto.Name = "tsCompararMixto";
            this.tsCompararMixto.Size = new System.Drawing.Size(142, 22);
            this.tsCompararMixto.Text = "Cotejo Mixto";
            this.tsCompararMixto.Click += new System.EventHandler(this.tsCompararMixto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsIdioma
            // 
            this.tsIdioma.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEspanol,
            this.tsRussian,
            this.tsEnglish,
            this.tsFrench,
            this.tsItalian,
            this.tsPortuguese});
            this.tsIdioma.Image = ((System.Drawing.Image)(resources.GetObject("tsIdioma.Image")));
            this.tsIdioma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsIdioma.Name = "tsIdioma";
            this.tsIdioma.Size = new System.Drawing.Size(76, 28);
            this.tsIdioma.Text = "Idioma";
            // 
            // tsEspanol
            // 
            this.tsEspanol.Name = "tsEspanol";
            this.tsEspanol.Size = new System.Drawing.Size(180, 22);
            this.tsEspanol.Text = "Español";
            this.tsEspanol.Click += new System.EventHandler(this.tsEspanol_Click);
            // 
            // tsRussian
            // 
            this.tsRussian.Name = "tsRussian";
            this.tsRussian.Size = new System.Drawing.Size(180, 22);
            this.tsRussian.Text = "Russian";
            this.tsRussian.Click += new System.EventHandler(this.tsRussian_Click);
            // 
            // tsEnglish
            // 
            this.tsEnglish.Name = "tsEnglish";
            this.tsEnglish.Size = new System.Drawing.Size(180, 22);
            this.tsEnglish.Text = "English";
            this.tsEnglish.Click += new System.EventHandler(this.tsEnglish_Click);
            // 
            // tsFrench
            // 
            this.tsFrench.Name = "tsFrench";
            this.tsFrench.Size = new System.Drawing.Size(180, 22);
            this.tsFrench.Text = "Francés";
            this.tsFrench.Click += new System.EventHandler(this.tsFrench_Click);
            // 
            // tsItalian
            // 
            this.tsItalian.Name = "tsItalian";
            this.tsItalian.Size = new System.Drawing.Size(180, 22);
            this.tsItalian.Text = "Italiano";
            this.tsItalian.Click += new System.EventHandler(this.tsItalian_Click);
            // 
            // tsAyuda
            // 
            this.tsAyuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsManualDeUso,
            this.tsAcercaDe});
            this.tsAyuda.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsAyuda.Image = ((System.Drawing.Image)(resources.GetObject("tsAyuda.Image")));
            this.tsAyuda.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAyuda.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.tsAyuda.Name = "tsAyuda";
            this.tsAyuda.Size = new System.Drawing.Size(78, 28);
            this.tsAyuda.Text = "Ayuda";
            // 
            // tsManualDeUso
            // 
            this.tsManualDeUso.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsManualDeUso.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsManualDeUso.Name = "tsManualDeUso";
            this.tsManualDeUso.Size = new System.Drawing.Size(152, 22);
            this.tsManualDeUso.Text = "Manual de Uso";
            this.tsManualDeUso.Click += new System.EventHandler(this.tsManualUso_Click);
            // 
            // tsAcercaDe
            // 
            this.tsAcercaDe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsAcercaDe.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsAcercaDe.Name = "tsAcercaDe";
            this.tsAcercaDe.Size = new System.Drawing.Size(152, 22);
            this.tsAcercaDe.Text = "Acerca De";
            this.tsAcercaDe.Click += new System.EventHandler(this.tsAcercaDe_Click);
            // 
            // tsSalir
            // 
            this.tsSalir.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tsSalir.Image = ((System.Drawing.Image)(resources.GetObject("tsSalir.Image")));
            this.tsSalir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSalir.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.tsSalir.Name = "tsSalir";
            this.tsSalir.Size = new System.Drawing.Size(57, 28);
            this.tsSalir.Text = "Salir";
            this.tsSalir.Click += new System.EventHandler(this.tsSalir_Click);
            // 
            // tsManualDeUsoImp
            // 
            this.tsManualDeUsoImp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.tsManualDeUsoImp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tsManualDeUsoImp.Name = "tsManualDeUsoImp";
            this.tsManualDeUsoImp.Size = new System.Drawing.Size(264, 22);
            this.tsManualDeUsoImp.Text = "Manual de Uso (Versión Imprimible)";
            // 
            // panGraficoVelPres
            // 
            this.panGraficoVelPres.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panGraficoVelPres.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panGraficoVelPres.Location = new System.Drawing.Point(17, 499);
            this.panGraficoVelPres.Name = "panGraficoVelPres";
            this.panGraficoVelPres.Size = new System.Drawing.Size(984, 80);
            this.panGraficoVelPres.TabIndex = 21;
            this.panGraficoVelPres.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PanGraficoVelPres_MouseClick);
            // 
            // txtCA_Edad
            // 
            this.txtCA_Edad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCA_Edad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCA_Edad.Enabled = false;
            this.txtCA_Edad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.txtCA_Edad.Location = new System.Drawing.Point(289, 146);
            this.txtCA_Edad.Name = "txtCA_Edad";
            this.txtCA_Edad.Size = new System.Drawing.Size(101, 15);
            this.txtCA_Edad.TabIndex = 5;
            this.txtCA_Edad.TabStop = false;
            // 
            // txtCA_Informe
            // 
            this.txtCA_Informe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCA_Informe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtCA_Informe.Location = new System.Drawing.Point(6, 242);
            this.txtCA_Informe.MaxLength = 32000;
            this.txtCA_Informe.Multiline = true;
            this.txtCA_Informe.Name = "txtCA_Informe";
            this.txtCA_Informe.Size = new System.Drawing.Size(384, 97);
            this.txtCA_Informe.TabIndex = 6;
            // 
            // tabSolapas
            // 
            this.tabSolapas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSolapas.Controls.Add(this.tcIdentificacion);
            this.tabSolapas.Controls.Add(this.tcFases);
            this.tabSolapas.Controls.Add(this.tcReproduccion);
            this.tabSolapas.Controls.Add(this.tcAnalisis);
            this.tabSolapas.Controls.Add(this.tcDatosArchivo);
            this.tabSolapas.Controls.Add(this.tcDatosDev);
            this.tabSolapas.Location = new System.Drawing.Point(601, 40);
            this.tabSolapas.Name = "tabSolapas";
            this.tabSolapas.SelectedIndex = 0;
            this.tabSolapas.Size = new System.Drawing.Size(404, 457);
            this.tabSolapas.TabIndex = 26;
            // 
            // tcIdentificacion
            // 
            this.tcIdentificacion.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tcIdentificacion.Controls.Add(this.txtFechaCaptura);
            this.tcIdentificacion.Controls.Add(this.dtpFechaNacimiento);
            this.tcIdentificacion.Controls.Add(this.lblCA_FecNac);
            this.tcIdentificacion.Controls.Add(this.txtCA_Informe);
            this.tcIdentificacion.Controls.Add(this.txtCA_Caso);
            this.tcIdentificacion.Controls.Add(this.txtCA_NroInstitucion);
            this.tcIdentificacion.Controls.Add(this.txtCA_Edad);
            this.tcIdentificacion.Controls.Add(this.txtCA_Nombre);
            this.tcIdentificacion.Controls.Add(this.lblCA_FecCaptura);
            this.tcIdentificacion.Controls.Add(this.lblCA_Edad);
            this.tcIdentificacion.Controls.Add(this.lblCA_Informe);
            this.tcIdentificacion.Controls.Add(this.lblCA_Caso);
            this.tcIdentificacion.Controls.Add(this.lblCA_Institucion);
            this.tcIdentificacion.Controls.Add(this.lblCA_Nombre);
            this.tcIdentificacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcIdentificacion.Location = new System.Drawing.Point(4, 25);
            this.tcIdentificacion.Name = "tcIdentificacion";
            this.tcIdentificacion.Padding = new System.Windows.Forms.Padding(3);
            this.tcIdentificacion.Size = new System.Drawing.Size(396, 428);
            this.tcIdentificacion.TabIndex = 3;
            this.tcIdentificacion.Text = "Caso";
            // 
            // txtFechaCaptura
            // 
            this.txtFechaCaptura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFechaCaptura.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFechaCaptura.Enabled = false;
            this.txtFechaCaptura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.txtFechaCaptura.Location = new System.Drawing.Point(110, 119);
            this.txtFechaCaptura.Name = "txtFechaCaptura";
            this.txtFechaCaptura.Size = new System.Drawing.Size(122, 15);
            this.txtFechaCaptura.TabIndex = 14;
            this.txtFechaCaptura.TabStop = false;
            // 
            // dtpFechaNacimiento
            // 
            this.dtpFechaNacimiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpFechaNacimiento.CustomFormat = "dd/MM/yyyy";
            this.dtpFechaNacimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dtpFechaNacimiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFechaNacimiento.Location = new System.Drawing.Point(110, 144);
            this.dtpFechaNacimiento.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpFechaNacimiento.Name = "dtpFechaNacimiento";
            this.dtpFechaNacimiento.Size = new System.Drawing.Size(122, 22);
            this.dtpFechaNacimiento.TabIndex = 4;
            this.dtpFechaNacimiento.ValueChanged += new System.EventHandler(this.dtpFechaNacimiento_ValueChanged);
            // 
            // lblCA_FecNac
            // 
            this.lblCA_FecNac.AutoSize = true;
            this.lblCA_FecNac.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_FecNac.Location = new System.Drawing.Point(6, 146);
            this.lblCA_FecNac.Name = "lblCA_FecNac";
            this.lblCA_FecNac.Size = new System.Drawing.Size(83, 15);
            this.lblCA_FecNac.TabIndex = 13;
            this.lblCA_FecNac.Text = "Fecha Nacim.";
            // 
            // txtCA_Caso
            // 
            this.txtCA_Caso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCA_Caso.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.txtCA_Caso.Location = new System.Drawing.Point(6, 194);
            this.txtCA_Caso.MaxLength = 40;
            this.txtCA_Caso.Name = "txtCA_Caso";
            this.txtCA_Caso.Size = new System.Drawing.Size(384, 22);
            this.txtCA_Caso.TabIndex = 5;
            // 
            // txtCA_NroInstitucion
            // 
            this.txtCA_NroInstitucion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCA_NroInstitucion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.txtCA_NroInstitucion.Location = new System.Drawing.Point(6, 79);
            this.txtCA_NroInstitucion.Name = "txtCA_NroInstitucion";
            this.txtCA_NroInstitucion.Size = new System.Drawing.Size(384, 22);
            this.txtCA_NroInstitucion.TabIndex = 2;
            // 
            // txtCA_Nombre
            // 
            this.txtCA_Nombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCA_Nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.txtCA_Nombre.Location = new System.Drawing.Point(6, 26);
            this.txtCA_Nombre.Name = "txtCA_Nombre";
            this.txtCA_Nombre.Size = new System.Drawing.Size(384, 22);
            this.txtCA_Nombre.TabIndex = 1;
            // 
            // lblCA_FecCaptura
            // 
            this.lblCA_FecCaptura.AutoSize = true;
            this.lblCA_FecCaptura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_FecCaptura.Location = new System.Drawing.Point(6, 118);
            this.lblCA_FecCaptura.Name = "lblCA_FecCaptura";
            this.lblCA_FecCaptura.Size = new System.Drawing.Size(77, 15);
            this.lblCA_FecCaptura.TabIndex = 9;
            this.lblCA_FecCaptura.Text = "Fecha Actual";
            // 
            // lblCA_Edad
            // 
            this.lblCA_Edad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCA_Edad.AutoSize = true;
            this.lblCA_Edad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_Edad.Location = new System.Drawing.Point(245, 146);
            this.lblCA_Edad.Name = "lblCA_Edad";
            this.lblCA_Edad.Size = new System.Drawing.Size(36, 15);
            this.lblCA_Edad.TabIndex = 8;
            this.lblCA_Edad.Text = "Edad";
            // 
            // lblCA_Informe
            // 
            this.lblCA_Informe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCA_Informe.AutoSize = true;
            this.lblCA_Informe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_Informe.Location = new System.Drawing.Point(6, 223);
            this.lblCA_Informe.Name = "lblCA_Informe";
            this.lblCA_Informe.Size = new System.Drawing.Size(191, 15);
            this.lblCA_Informe.TabIndex = 7;
            this.lblCA_Informe.Text = "Informe (hasta 32.000 caracteres)";
            // 
            // lblCA_Caso
            // 
            this.lblCA_Caso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCA_Caso.AutoSize = true;
            this.lblCA_Caso.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_Caso.Location = new System.Drawing.Point(6, 174);
            this.lblCA_Caso.Name = "lblCA_Caso";
            this.lblCA_Caso.Size = new System.Drawing.Size(153, 15);
            this.lblCA_Caso.TabIndex = 7;
            this.lblCA_Caso.Text = "Caso (hasta 40 caracteres)";
            // 
            // lblCA_Institucion
            // 
            this.lblCA_Institucion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCA_Institucion.AutoSize = true;
            this.lblCA_Institucion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_Institucion.Location = new System.Drawing.Point(6, 59);
            this.lblCA_Institucion.Name = "lblCA_Institucion";
            this.lblCA_Institucion.Size = new System.Drawing.Size(85, 15);
            this.lblCA_Institucion.TabIndex = 6;
            this.lblCA_Institucion.Text = "Institución - Nº";
            // 
            // lblCA_Nombre
            // 
            this.lblCA_Nombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCA_Nombre.AutoSize = true;
            this.lblCA_Nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCA_Nombre.Location = new System.Drawing.Point(6, 6);
            this.lblCA_Nombre.Name = "lblCA_Nombre";
            this.lblCA_Nombre.Size = new System.Drawing.Size(52, 15);
            this.lblCA_Nombre.TabIndex = 5;
            this.lblCA_Nombre.Text = "Nombre";
            // 
            // tcFases
            // 
            this.tcFases.AutoScroll = true;
            this.tcFases.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tcFases.Controls.Add(this.lvFases);
            this.tcFases.Controls.Add(this.lvFasesPrePost);
            this.tcFases.Controls.Add(this.lvTotalFases);
            this.tcFases.Controls.Add(this.lblTotalesInmaterialesPrePost);
            this.tcFases.Controls.Add(this.lblTotales);
            this.tcFases.Location = new System.Drawing.Point(4, 25);
            this.tcFases.Name = "tcFases";
            this.tcFases.Padding = new System.Windows.Forms.Padding(3);
            this.tcFases.Size = new System.Drawing.Size(396, 428);
            this.tcFases.TabIndex = 0;
            this.tcFases.Text = "Fases";
            // 
            // lvFases
            // 
            this.lvFases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvFases.BackColor = System.Drawing.Color.White;
            this.lvFases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFases.HideSelection = false;
            this.lvFases.Location = new System.Drawing.Point(5, 7);
            this.lvFases.Name = "lvFases";
            this.lvFases.Size = new System.Drawing.Size(385, 116);
            this.lvFases.TabIndex = 23;
            this.lvFases.UseCompatibleStateImageBehavior = false;
            this.lvFases.SelectedIndexChanged += new System.EventHandler(this.lvFases_SelectedIndexChanged);
            // 
            // lvFasesPrePost
            // 
            this.lvFasesPrePost.AllowColumnReorder = true;
            this.lvFasesPrePost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvFasesPrePost.BackColor = System.Drawing.Color.White;
            this.lvFasesPrePost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFasesPrePost.HideSelection = false;
            this.lvFasesPrePost.Location = new System.Drawing.Point(5, 142);
            this.lvFasesPrePost.MultiSelect = false;
            this.lvFasesPrePost.Name = "lvFasesPrePost";
            this.lvFasesPrePost.Size = new System.Drawing.Size(384, 133);
            this.lvFasesPrePost.TabIndex = 35;
            this.lvFasesPrePost.UseCompatibleStateImageBehavior = false;
            // 
            // lvTotalFases
            // 
            this.lvTotalFases.AllowColumnReorder = true;
            this.lvTotalFases.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTotalFases.BackColor = System.Drawing.Color.White;
            this.lvTotalFases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvTotalFases.HideSelection = false;
            this.lvTotalFases.Location = new System.Drawing.Point(5, 296);
            this.lvTotalFases.MultiSelect = false;
            this.lvTotalFases.Name = "lvTotalFases";
            this.lvTotalFases.Size = new System.Drawing.Size(385, 124);
            this.lvTotalFases.TabIndex = 23;
            this.lvTotalFases.UseCompatibleStateImageBehavior = false;
            // 
            // lblTotalesInmaterialesPrePost
            // 
            this.lblTotalesInmaterialesPrePost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalesInmaterialesPrePost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalesInmaterialesPrePost.Location = new System.Drawing.Point(6, 123);
            this.lblTotalesInmaterialesPrePost.Name = "lblTotalesInmaterialesPrePost";
            this.lblTotalesInmaterialesPrePost.Size = new System.Drawing.Size(384, 21);
            this.lblTotalesInmaterialesPrePost.TabIndex = 36;
            this.lblTotalesInmaterialesPrePost.Text = "Totales Aéreos Pre y Post";
            // 
            // lblTotales
            // 
            this.lblTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotales.Location = new System.Drawing.Point(8, 276);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new System.Drawing.Size(382, 29);
            this.lblTotales.TabIndex = 34;
            this.lblTotales.Text = "Totales por tipo de fase (sin pre y post)";
            // 
            // tcReproduccion
            // 
            this.tcReproduccion.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tcReproduccion.Controls.Add(this.gbRecorte);
            this.tcReproduccion.Controls.Add(this.grpRE_Datos);
            this.tcReproduccion.Controls.Add(this.grpRE_Control);
            this.tcReproduccion.Controls.Add(this.grpRE_VelocidadReprod);
            this.tcReproduccion.Location = new System.Drawing.Point(4, 25);
            this.tcReproduccion.Name = "tcReproduccion";
            this.tcReproduccion.Padding = new System.Windows.Forms.Padding(3);
            this.tcReproduccion.Size = new System.Drawing.Size(396, 428);
            this.tcReproduccion.TabIndex = 1;
            this.tcReproduccion.Text = "Reproducción";
            // 
            // gbRecorte
            // 
            this.gbRecorte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRecorte.Controls.Add(this.cbTipoRecorte);
            this.gbRecorte.Controls.Add(this.btnGuardarRecorte);
            this.gbRecorte.Controls.Add(this.gbRecorteFases);
            this.gbRecorte.Controls.Add(this.gbRecorteGrafo);
            this.gbRecorte.Controls.Add(this.gbRecortePuntos);
            this.gbRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRecorte.Location = new System.Drawing.Point(6, 122);
            this.gbRecorte.Name = "gbRecorte";
            this.gbRecorte.Size = new System.Drawing.Size(383, 199);
            this.gbRecorte.TabIndex = 8;
            this.gbRecorte.TabStop = false;
            this.gbRecorte.Text = "Seleccione el tipo de recorte";
            // 
            // cbTipoRecorte
            // 
            this.cbTipoRecorte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoRecorte.FormattingEnabled = true;
            this.cbTipoRecorte.Location = new System.Drawing.Point(6, 23);
            this.cbTipoRecorte.Name = "cbTipoRecorte";
            this.cbTipoRecorte.Size = new System.Drawing.Size(371, 23);
            this.cbTipoRecorte.TabIndex = 44;
            this.cbTipoRecorte.SelectedIndexChanged += new System.EventHandler(this.cbTipoRecorte_SelectedIndexChanged);
            // 
            // btnGuardarRecorte
            // 
            this.btnGuardarRecorte.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGuardarRecorte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGuardarRecorte.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnGuardarRecorte.FlatAppearance.BorderSize = 0;
            this.btnGuardarRecorte.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGuardarRecorte.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGuardarRecorte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardarRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardarRecorte.Image = ((System.Drawing.Image)(resources.GetObject("btnGuardarRecorte.Image")));
            this.btnGuardarRecorte.Location = new System.Drawing.Point(240, 153);
            this.btnGuardarRecorte.Name = "btnGuardarRecorte";
            this.btnGuardarRecorte.Size = new System.Drawing.Size(137, 40);
            this.btnGuardarRecorte.TabIndex = 43;
            this.btnGuardarRecorte.Text = "Guardar recorte";
            this.btnGuardarRecorte.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGuardarRecorte.UseVisualStyleBackColor = false;
            this.btnGuardarRecorte.Click += new System.EventHandler(this.btnGuardarRecorte_Click);
            // 
            // gbRecorteFases
            // 
            this.gbRecorteFases.Controls.Add(this.cbRecorteFaseFinal);
            this.gbRecorteFases.Controls.Add(this.cbRecorteFaseInicial);
            this.gbRecorteFases.Controls.Add(this.btnRecorteFaseInicio);
            this.gbRecorteFases.Controls.Add(this.btnRecorteFaseFin);
            this.gbRecorteFases.Controls.Add(this.lblRecorteMarcaFaseFin);
            this.gbRecorteFases.Controls.Add(this.lblRecorteMarcaFaseInicio);
            this.gbRecorteFases.Location = new System.Drawing.Point(6, 54);
            this.gbRecorteFases.Name = "gbRecorteFases";
            this.gbRecorteFases.Size = new System.Drawing.Size(371, 95);
            this.gbRecorteFases.TabIndex = 46;
            this.gbRecorteFases.TabStop = false;
            // 
            // cbRecorteFaseFinal
            // 
            this.cbRecorteFaseFinal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRecorteFaseFinal.FormattingEnabled = true;
            this.cbRecorteFaseFinal.Location = new System.Drawing.Point(243, 37);
            this.cbRecorteFaseFinal.Name = "cbRecorteFaseFinal";
            this.cbRecorteFaseFinal.Size = new System.Drawing.Size(122, 23);
            this.cbRecorteFaseFinal.TabIndex = 44;
            // 
            // cbRecorteFaseInicial
            // 
            this.cbRecorteFaseInicial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRecorteFaseInicial.FormattingEnabled = true;
            this.cbRecorteFaseInicial.Location = new System.Drawing.Point(53, 37);
            this.cbRecorteFaseInicial.Name = "cbRecorteFaseInicial";
            this.cbRecorteFaseInicial.Size = new System.Drawing.Size(129, 23);
            this.cbRecorteFaseInicial.TabIndex = 43;
            // 
            // btnRecorteFaseInicio
            // 
            this.btnRecorteFaseInicio.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRecorteFaseInicio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRecorteFaseInicio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecorteFaseInicio.Image = ((System.Drawing.Image)(resources.GetObject("btnRecorteFaseInicio.Image")));
            this.btnRecorteFaseInicio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecorteFaseInicio.Location = new System.Drawing.Point(7, 37);
            this.btnRecorteFaseInicio.Name = "btnRecorteFaseInicio";
            this.btnRecorteFaseInicio.Size = new System.Drawing.Size(40, 26);
            this.btnRecorteFaseInicio.TabIndex = 32;
            this.btnRecorteFaseInicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecorteFaseInicio.UseVisualStyleBackColor = true;
            // 
            // btnRecorteFaseFin
            // 
            this.btnRecorteFaseFin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRecorteFaseFin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRecorteFaseFin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecorteFaseFin.Image = ((System.Drawing.Image)(resources.GetObject("btnRecorteFaseFin.Image")));
            this.btnRecorteFaseFin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecorteFaseFin.Location = new System.Drawing.Point(197, 37);
            this.btnRecorteFaseFin.Name = "btnRecorteFaseFin";
            this.btnRecorteFaseFin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnRecorteFaseFin.Size = new System.Drawing.Size(40, 26);
            this.btnRecorteFaseFin.TabIndex = 33;
            this.btnRecorteFaseFin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecorteFaseFin.UseVisualStyleBackColor = true;
            // 
            // lblRecorteMarcaFaseFin
            // 
            this.lblRecorteMarcaFaseFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaFaseFin.Location = new System.Drawing.Point(197, 17);
            this.lblRecorteMarcaFaseFin.Name = "lblRecorteMarcaFaseFin";
            this.lblRecorteMarcaFaseFin.Size = new System.Drawing.Size(165, 20);
            this.lblRecorteMarcaFaseFin.TabIndex = 42;
            this.lblRecorteMarcaFaseFin.Text = "Marcar fase fin";
            this.lblRecorteMarcaFaseFin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecorteMarcaFaseInicio
            // 
            this.lblRecorteMarcaFaseInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaFaseInicio.Location = new System.Drawing.Point(6, 17);
            this.lblRecorteMarcaFaseInicio.Name = "lblRecorteMarcaFaseInicio";
            this.lblRecorteMarcaFaseInicio.Size = new System.Drawing.Size(176, 20);
            this.lblRecorteMarcaFaseInicio.TabIndex = 41;
            this.lblRecorteMarcaFaseInicio.Text = "Marcar fase inicio";
            this.lblRecorteMarcaFaseInicio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbRecorteGrafo
            // 
            this.gbRecorteGrafo.Controls.Add(this.button1);
            this.gbRecorteGrafo.Controls.Add(this.button2);
            this.gbRecorteGrafo.Controls.Add(this.lblOrdenGrafoInicioRecorte);
            this.gbRecorteGrafo.Controls.Add(this.lblRecorteMarcaGrafoFin);
            this.gbRecorteGrafo.Controls.Add(this.lblOrdenGrafoFinRecorte);
            this.gbRecorteGrafo.Controls.Add(this.lblRecorteMarcaGrafoInicio);
            this.gbRecorteGrafo.Location = new System.Drawing.Point(6, 54);
            this.gbRecorteGrafo.Name = "gbRecorteGrafo";
            this.gbRecorteGrafo.Size = new System.Drawing.Size(371, 95);
            this.gbRecorteGrafo.TabIndex = 47;
            this.gbRecorteGrafo.TabStop = false;
            // 
            // button1
            // 
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(10, 37);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 23);
            this.button1.TabIndex = 43;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(173, 37);
            this.button2.Name = "button2";
            this.button2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button2.Size = new System.Drawing.Size(40, 23);
            this.button2.TabIndex = 44;
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // lblOrdenGrafoInicioRecorte
            // 
            this.lblOrdenGrafoInicioRecorte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrdenGrafoInicioRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdenGrafoInicioRecorte.Location = new System.Drawing.Point(56, 37);
            this.lblOrdenGrafoInicioRecorte.Name = "lblOrdenGrafoInicioRecorte";
            this.lblOrdenGrafoInicioRecorte.Size = new System.Drawing.Size(88, 23);
            this.lblOrdenGrafoInicioRecorte.TabIndex = 40;
            this.lblOrdenGrafoInicioRecorte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecorteMarcaGrafoFin
            // 
            this.lblRecorteMarcaGrafoFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaGrafoFin.Location = new System.Drawing.Point(167, 17);
            this.lblRecorteMarcaGrafoFin.Name = "lblRecorteMarcaGrafoFin";
            this.lblRecorteMarcaGrafoFin.Size = new System.Drawing.Size(165, 20);
            this.lblRecorteMarcaGrafoFin.TabIndex = 42;
            this.lblRecorteMarcaGrafoFin.Text = "Selección fin en grafo";
            this.lblRecorteMarcaGrafoFin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrdenGrafoFinRecorte
            // 
            this.lblOrdenGrafoFinRecorte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrdenGrafoFinRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdenGrafoFinRecorte.Location = new System.Drawing.Point(219, 37);
            this.lblOrdenGrafoFinRecorte.Name = "lblOrdenGrafoFinRecorte";
            this.lblOrdenGrafoFinRecorte.Size = new System.Drawing.Size(77, 23);
            this.lblOrdenGrafoFinRecorte.TabIndex = 39;
            this.lblOrdenGrafoFinRecorte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecorteMarcaGrafoInicio
            // 
            this.lblRecorteMarcaGrafoInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaGrafoInicio.Location = new System.Drawing.Point(6, 17);
            this.lblRecorteMarcaGrafoInicio.Name = "lblRecorteMarcaGrafoInicio";
            this.lblRecorteMarcaGrafoInicio.Size = new System.Drawing.Size(158, 20);
            this.lblRecorteMarcaGrafoInicio.TabIndex = 41;
            this.lblRecorteMarcaGrafoInicio.Text = "Selección inicio en grafo";
            this.lblRecorteMarcaGrafoInicio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbRecortePuntos
            // 
            this.gbRecortePuntos.Controls.Add(this.lblOrdenPuntoInicioRecorte);
            this.gbRecortePuntos.Controls.Add(this.btnRecortePuntoInicio);
            this.gbRecortePuntos.Controls.Add(this.btnRecortePuntoFin);
            this.gbRecortePuntos.Controls.Add(this.lblRecorteMarcaPuntoFin);
            this.gbRecortePuntos.Controls.Add(this.lblOrdenPuntoFinRecorte);
            this.gbRecortePuntos.Controls.Add(this.lblRecorteMarcaPuntoInicio);
            this.gbRecortePuntos.Location = new System.Drawing.Point(6, 55);
            this.gbRecortePuntos.Name = "gbRecortePuntos";
            this.gbRecortePuntos.Size = new System.Drawing.Size(371, 95);
            this.gbRecortePuntos.TabIndex = 45;
            this.gbRecortePuntos.TabStop = false;
            // 
            // lblOrdenPuntoInicioRecorte
            // 
            this.lblOrdenPuntoInicioRecorte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrdenPuntoInicioRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdenPuntoInicioRecorte.Location = new System.Drawing.Point(53, 37);
            this.lblOrdenPuntoInicioRecorte.Name = "lblOrdenPuntoInicioRecorte";
            this.lblOrdenPuntoInicioRecorte.Size = new System.Drawing.Size(80, 23);
            this.lblOrdenPuntoInicioRecorte.TabIndex = 40;
            this.lblOrdenPuntoInicioRecorte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRecortePuntoInicio
            // 
            this.btnRecortePuntoInicio.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRecortePuntoInicio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRecortePuntoInicio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecortePuntoInicio.Image = ((System.Drawing.Image)(resources.GetObject("btnRecortePuntoInicio.Image")));
            this.btnRecortePuntoInicio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecortePuntoInicio.Location = new System.Drawing.Point(7, 37);
            this.btnRecortePuntoInicio.Name = "btnRecortePuntoInicio";
            this.btnRecortePuntoInicio.Size = new System.Drawing.Size(40, 23);
            this.btnRecortePuntoInicio.TabIndex = 32;
            this.btnRecortePuntoInicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecortePuntoInicio.UseVisualStyleBackColor = true;
            this.btnRecortePuntoInicio.Click += new System.EventHandler(this.btnRecortePuntoInicio_Click);
            // 
            // btnRecortePuntoFin
            // 
            this.btnRecortePuntoFin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRecortePuntoFin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRecortePuntoFin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecortePuntoFin.Image = ((System.Drawing.Image)(resources.GetObject("btnRecortePuntoFin.Image")));
            this.btnRecortePuntoFin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecortePuntoFin.Location = new System.Drawing.Point(170, 37);
            this.btnRecortePuntoFin.Name = "btnRecortePuntoFin";
            this.btnRecortePuntoFin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnRecortePuntoFin.Size = new System.Drawing.Size(40, 23);
            this.btnRecortePuntoFin.TabIndex = 33;
            this.btnRecortePuntoFin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecortePuntoFin.UseVisualStyleBackColor = true;
            this.btnRecortePuntoFin.Click += new System.EventHandler(this.btnRecortePuntoFin_Click);
            // 
            // lblRecorteMarcaPuntoFin
            // 
            this.lblRecorteMarcaPuntoFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaPuntoFin.Location = new System.Drawing.Point(167, 17);
            this.lblRecorteMarcaPuntoFin.Name = "lblRecorteMarcaPuntoFin";
            this.lblRecorteMarcaPuntoFin.Size = new System.Drawing.Size(165, 20);
            this.lblRecorteMarcaPuntoFin.TabIndex = 42;
            this.lblRecorteMarcaPuntoFin.Text = "Marcar punto fin";
            this.lblRecorteMarcaPuntoFin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrdenPuntoFinRecorte
            // 
            this.lblOrdenPuntoFinRecorte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrdenPuntoFinRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdenPuntoFinRecorte.Location = new System.Drawing.Point(216, 37);
            this.lblOrdenPuntoFinRecorte.Name = "lblOrdenPuntoFinRecorte";
            this.lblOrdenPuntoFinRecorte.Size = new System.Drawing.Size(80, 23);
            this.lblOrdenPuntoFinRecorte.TabIndex = 39;
            this.lblOrdenPuntoFinRecorte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecorteMarcaPuntoInicio
            // 
            this.lblRecorteMarcaPuntoInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecorteMarcaPuntoInicio.Location = new System.Drawing.Point(6, 17);
            this.lblRecorteMarcaPuntoInicio.Name = "lblRecorteMarcaPuntoInicio";
            this.lblRecorteMarcaPuntoInicio.Size = new System.Drawing.Size(158, 20);
            this.lblRecorteMarcaPuntoInicio.TabIndex = 41;
            this.lblRecorteMarcaPuntoInicio.Text = "Marcar punto inicio";
            this.lblRecorteMarcaPuntoInicio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpRE_Datos
            // 
            this.grpRE_Datos.Controls.Add(this.lblRE_ValOrden);
            this.grpRE_Datos.Controls.Add(this.lblRE_Orden);
            this.grpRE_Datos.Controls.Add(this.lblRE_ValPresion);
            this.grpRE_Datos.Controls.Add(this.lblRE_ValTiempo);
            this.grpRE_Datos.Controls.Add(this.lblRE_Tiempo);
            this.grpRE_Datos.Controls.Add(this.lblRE_Presion);
            this.grpRE_Datos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRE_Datos.Location = new System.Drawing.Point(205, 6);
            this.grpRE_Datos.Name = "grpRE_Datos";
            this.grpRE_Datos.Size = new System.Drawing.Size(184, 110);
            this.grpRE_Datos.TabIndex = 34;
            this.grpRE_Datos.TabStop = false;
            this.grpRE_Datos.Text = "Datos";
            // 
            // lblRE_ValOrden
            // 
            this.lblRE_ValOrden.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRE_ValOrden.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_ValOrden.Location = new System.Drawing.Point(112, 18);
            this.lblRE_ValOrden.Name = "lblRE_ValOrden";
            this.lblRE_ValOrden.Size = new System.Drawing.Size(66, 23);
            this.lblRE_ValOrden.TabIndex = 38;
            this.lblRE_ValOrden.Text = "9999";
            this.lblRE_ValOrden.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRE_Orden
            // 
            this.lblRE_Orden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Orden.Location = new System.Drawing.Point(9, 21);
            this.lblRE_Orden.Name = "lblRE_Orden";
            this.lblRE_Orden.Size = new System.Drawing.Size(97, 20);
            this.lblRE_Orden.TabIndex = 37;
            this.lblRE_Orden.Text = "Orden:";
            this.lblRE_Orden.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRE_ValPresion
            // 
            this.lblRE_ValPresion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRE_ValPresion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_ValPresion.Location = new System.Drawing.Point(112, 73);
            this.lblRE_ValPresion.Name = "lblRE_ValPresion";
            this.lblRE_ValPresion.Size = new System.Drawing.Size(66, 23);
            this.lblRE_ValPresion.TabIndex = 36;
            this.lblRE_ValPresion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRE_ValTiempo
            // 
            this.lblRE_ValTiempo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRE_ValTiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_ValTiempo.Location = new System.Drawing.Point(112, 46);
            this.lblRE_ValTiempo.Name = "lblRE_ValTiempo";
            this.lblRE_ValTiempo.Size = new System.Drawing.Size(66, 23);
            this.lblRE_ValTiempo.TabIndex = 35;
            this.lblRE_ValTiempo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRE_ValTiempo.Visible = false;
            // 
            // lblRE_Tiempo
            // 
            this.lblRE_Tiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Tiempo.Location = new System.Drawing.Point(9, 49);
            this.lblRE_Tiempo.Name = "lblRE_Tiempo";
            this.lblRE_Tiempo.Size = new System.Drawing.Size(97, 20);
            this.lblRE_Tiempo.TabIndex = 34;
            this.lblRE_Tiempo.Text = "Tiempo (ms):";
            this.lblRE_Tiempo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRE_Tiempo.Visible = false;
            // 
            // lblRE_Presion
            // 
            this.lblRE_Presion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Presion.Location = new System.Drawing.Point(9, 76);
            this.lblRE_Presion.Name = "lblRE_Presion";
            this.lblRE_Presion.Size = new System.Drawing.Size(96, 20);
            this.lblRE_Presion.TabIndex = 33;
            this.lblRE_Presion.Text = "Presión:";
            this.lblRE_Presion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpRE_Control
            // 
            this.grpRE_Control.Controls.Add(this.btnRE_RepInstant);
            this.grpRE_Control.Controls.Add(this.btnRE_Comienzo);
            this.grpRE_Control.Controls.Add(this.btnRE_Reproducir);
            this.grpRE_Control.Controls.Add(this.btnRE_Avanzar);
            this.grpRE_Control.Controls.Add(this.btnRE_Pausa);
            this.grpRE_Control.Controls.Add(this.btnRE_Retroceder);
            this.grpRE_Control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRE_Control.Location = new System.Drawing.Point(6, 6);
            this.grpRE_Control.Name = "grpRE_Control";
            this.grpRE_Control.Size = new System.Drawing.Size(194, 110);
            this.grpRE_Control.TabIndex = 33;
            this.grpRE_Control.TabStop = false;
            this.grpRE_Control.Text = "Control de reproducción";
            // 
            // btnRE_RepInstant
            // 
            this.btnRE_RepInstant.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_RepInstant.FlatAppearance.BorderSize = 0;
            this.btnRE_RepInstant.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_RepInstant.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_RepInstant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_RepInstant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnRE_RepInstant.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_RepInstant.Image")));
            this.btnRE_RepInstant.Location = new System.Drawing.Point(6, 59);
            this.btnRE_RepInstant.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.btnRE_RepInstant.Name = "btnRE_RepInstant";
            this.btnRE_RepInstant.Size = new System.Drawing.Size(182, 44);
            this.btnRE_RepInstant.TabIndex = 11;
            this.btnRE_RepInstant.Text = "Reproducción\r\nInstantánea";
            this.btnRE_RepInstant.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRE_RepInstant.UseVisualStyleBackColor = false;
            this.btnRE_RepInstant.Click += new System.EventHandler(this.btnRE_RepInstant_Click);
            // 
            // btnRE_Comienzo
            // 
            this.btnRE_Comienzo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_Comienzo.FlatAppearance.BorderSize = 0;
            this.btnRE_Comienzo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_Comienzo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_Comienzo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_Comienzo.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_Comienzo.Image")));
            this.btnRE_Comienzo.Location = new System.Drawing.Point(4, 22);
            this.btnRE_Comienzo.Name = "btnRE_Comienzo";
            this.btnRE_Comienzo.Size = new System.Drawing.Size(33, 35);
            this.btnRE_Comienzo.TabIndex = 10;
            this.btnRE_Comienzo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRE_Comienzo.UseVisualStyleBackColor = false;
            this.btnRE_Comienzo.Click += new System.EventHandler(this.btnRE_Comienzo_Click);
            // 
            // btnRE_Reproducir
            // 
            this.btnRE_Reproducir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_Reproducir.FlatAppearance.BorderSize = 0;
            this.btnRE_Reproducir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_Reproducir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_Reproducir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_Reproducir.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_Reproducir.Image")));
            this.btnRE_Reproducir.Location = new System.Drawing.Point(79, 22);
            this.btnRE_Reproducir.Name = "btnRE_Reproducir";
            this.btnRE_Reproducir.Size = new System.Drawing.Size(33, 35);
            this.btnRE_Reproducir.TabIndex = 9;
            this.btnRE_Reproducir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRE_Reproducir.UseVisualStyleBackColor = false;
            this.btnRE_Reproducir.Click += new System.EventHandler(this.btnRE_Reproducir_Click);
            // 
            // btnRE_Avanzar
            // 
            this.btnRE_Avanzar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_Avanzar.FlatAppearance.BorderSize = 0;
            this.btnRE_Avanzar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_Avanzar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_Avanzar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_Avanzar.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_Avanzar.Image")));
            this.btnRE_Avanzar.Location = new System.Drawing.Point(155, 22);
            this.btnRE_Avanzar.Name = "btnRE_Avanzar";
            this.btnRE_Avanzar.Size = new System.Drawing.Size(33, 35);
            this.btnRE_Avanzar.TabIndex = 7;
            this.btnRE_Avanzar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRE_Avanzar.UseVisualStyleBackColor = false;
            this.btnRE_Avanzar.Click += new System.EventHandler(this.btnRE_Avanzar_Punto_Click);
            // 
            // btnRE_Pausa
            // 
            this.btnRE_Pausa.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_Pausa.FlatAppearance.BorderSize = 0;
            this.btnRE_Pausa.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_Pausa.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_Pausa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_Pausa.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_Pausa.Image")));
            this.btnRE_Pausa.Location = new System.Drawing.Point(117, 22);
            this.btnRE_Pausa.Name = "btnRE_Pausa";
            this.btnRE_Pausa.Size = new System.Drawing.Size(33, 35);
            this.btnRE_Pausa.TabIndex = 8;
            this.btnRE_Pausa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRE_Pausa.UseVisualStyleBackColor = false;
            this.btnRE_Pausa.Click += new System.EventHandler(this.btnRE_Pausa_Click);
            // 
            // btnRE_Retroceder
            // 
            this.btnRE_Retroceder.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRE_Retroceder.FlatAppearance.BorderSize = 0;
            this.btnRE_Retroceder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnRE_Retroceder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnRE_Retroceder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRE_Retroceder.Image = ((System.Drawing.Image)(resources.GetObject("btnRE_Retroceder.Image")));
            this.btnRE_Retroceder.Location = new System.Drawing.Point(41, 22);
            this.btnRE_Retroceder.Name = "btnRE_Retroceder";
            this.btnRE_Retroceder.Size = new System.Drawing.Size(33, 35);
            this.btnRE_Retroceder.TabIndex = 6;
            this.btnRE_Retroceder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRE_Retroceder.UseVisualStyleBackColor = false;
            this.btnRE_Retroceder.Click += new System.EventHandler(this.btnRE_Retroceder_Punto_Click);
            // 
            // grpRE_VelocidadReprod
            // 
            this.grpRE_VelocidadReprod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRE_VelocidadReprod.Controls.Add(this.lblRE_Vel_Acelerado);
            this.grpRE_VelocidadReprod.Controls.Add(this.lblRE_Vel_Lento);
            this.grpRE_VelocidadReprod.Controls.Add(this.lblRE_Vel_Normal);
            this.grpRE_VelocidadReprod.Controls.Add(this.slideVelocidad);
            this.grpRE_VelocidadReprod.Location = new System.Drawing.Point(6, 327);
            this.grpRE_VelocidadReprod.Name = "grpRE_VelocidadReprod";
            this.grpRE_VelocidadReprod.Size = new System.Drawing.Size(384, 85);
            this.grpRE_VelocidadReprod.TabIndex = 27;
            this.grpRE_VelocidadReprod.TabStop = false;
            this.grpRE_VelocidadReprod.Text = "Velocidad de Reproducción";
            // 
            // lblRE_Vel_Acelerado
            // 
            this.lblRE_Vel_Acelerado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRE_Vel_Acelerado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Vel_Acelerado.Location = new System.Drawing.Point(324, 34);
            this.lblRE_Vel_Acelerado.Name = "lblRE_Vel_Acelerado";
            this.lblRE_Vel_Acelerado.Size = new System.Drawing.Size(59, 18);
            this.lblRE_Vel_Acelerado.TabIndex = 17;
            this.lblRE_Vel_Acelerado.Text = "Acelerado";
            this.lblRE_Vel_Acelerado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRE_Vel_Lento
            // 
            this.lblRE_Vel_Lento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Vel_Lento.Location = new System.Drawing.Point(8, 33);
            this.lblRE_Vel_Lento.Name = "lblRE_Vel_Lento";
            this.lblRE_Vel_Lento.Size = new System.Drawing.Size(51, 19);
            this.lblRE_Vel_Lento.TabIndex = 16;
            this.lblRE_Vel_Lento.Text = "Lento";
            this.lblRE_Vel_Lento.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRE_Vel_Normal
            // 
            this.lblRE_Vel_Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRE_Vel_Normal.Location = new System.Drawing.Point(157, 63);
            this.lblRE_Vel_Normal.Name = "lblRE_Vel_Normal";
            this.lblRE_Vel_Normal.Size = new System.Drawing.Size(61, 18);
            this.lblRE_Vel_Normal.TabIndex = 15;
            this.lblRE_Vel_Normal.Text = "Normal";
            this.lblRE_Vel_Normal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // slideVelocidad
            // 
            this.slideVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.slideVelocidad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.slideVelocidad.LargeChange = 4;
            this.slideVelocidad.Location = new System.Drawing.Point(58, 23);
            this.slideVelocidad.Maximum = 4;
            this.slideVelocidad.Minimum = -4;
            this.slideVelocidad.Name = "slideVelocidad";
            this.slideVelocidad.Size = new System.Drawing.Size(262, 45);
            this.slideVelocidad.TabIndex = 4;
            this.slideVelocidad.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // tcAnalisis
            // 
            this.tcAnalisis.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tcAnalisis.Controls.Add(this.grpAN_CalcArea);
            this.tcAnalisis.Controls.Add(this.groupBox3);
            this.tcAnalisis.Controls.Add(this.gbVerPuntos);
            this.tcAnalisis.Controls.Add(this.grpAN_Ver);
            this.tcAnalisis.Controls.Add(this.groupBox1);
            this.tcAnalisis.Location = new System.Drawing.Point(4, 25);
            this.tcAnalisis.Name = "tcAnalisis";
            this.tcAnalisis.Size = new System.Drawing.Size(396, 428);
            this.tcAnalisis.TabIndex = 2;
            this.tcAnalisis.Text = "Análisis";
            // 
            // grpAN_CalcArea
            // 
            this.grpAN_CalcArea.Controls.Add(this.btnAN_AreaRect);
            this.grpAN_CalcArea.Controls.Add(this.btnAN_AreaCruz);
            this.grpAN_CalcArea.Controls.Add(this.btnAN_AreaX4);
            this.grpAN_CalcArea.Controls.Add(this.btnAN_AreaX3);
            this.grpAN_CalcArea.Controls.Add(this.btnAN_AreaX2);
            this.grpAN_CalcArea.Controls.Add(this.btnAN_Area);
            this.grpAN_CalcArea.Location = new System.Drawing.Point(3, 3);
            this.grpAN_CalcArea.Name = "grpAN_CalcArea";
            this.grpAN_CalcArea.Size = new System.Drawing.Size(390, 70);
            this.grpAN_CalcArea.TabIndex = 15;
            this.grpAN_CalcArea.TabStop = false;
            this.grpAN_CalcArea.Text = "Cálculo de Área";
            // 
            // btnAN_AreaRect
            // 
            this.btnAN_AreaRect.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_AreaRect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_AreaRect.FlatAppearance.BorderSize = 0;
            this.btnAN_AreaRect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_AreaRect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_AreaRect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_AreaRect.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_AreaRect.Image")));
            this.btnAN_AreaRect.Location = new System.Drawing.Point(326, 22);
            this.btnAN_AreaRect.Name = "btnAN_AreaRect";
            this.btnAN_AreaRect.Size = new System.Drawing.Size(46, 42);
            this.btnAN_AreaRect.TabIndex = 8;
            this.btnAN_AreaRect.Tag = "5";
            this.btnAN_AreaRect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_AreaRect.UseVisualStyleBackColor = false;
            this.btnAN_AreaRect.Click += new System.EventHandler(this.Area_Click);
            // 
            // btnAN_AreaCruz
            // 
            this.btnAN_AreaCruz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_AreaCruz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_AreaCruz.FlatAppearance.BorderSize = 0;
            this.btnAN_AreaCruz.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_AreaCruz.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_AreaCruz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_AreaCruz.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_AreaCruz.Image")));
            this.btnAN_AreaCruz.Location = new System.Drawing.Point(264, 22);
            this.btnAN_AreaCruz.Name = "btnAN_AreaCruz";
            this.btnAN_AreaCruz.Size = new System.Drawing.Size(46, 42);
            this.btnAN_AreaCruz.TabIndex = 7;
            this.btnAN_AreaCruz.Tag = "4";
            this.btnAN_AreaCruz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_AreaCruz.UseVisualStyleBackColor = false;
            this.btnAN_AreaCruz.Click += new System.EventHandler(this.Area_Click);
            // 
            // btnAN_AreaX4
            // 
            this.btnAN_AreaX4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_AreaX4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_AreaX4.FlatAppearance.BorderSize = 0;
            this.btnAN_AreaX4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_AreaX4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_AreaX4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_AreaX4.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_AreaX4.Image")));
            this.btnAN_AreaX4.Location = new System.Drawing.Point(202, 22);
            this.btnAN_AreaX4.Name = "btnAN_AreaX4";
            this.btnAN_AreaX4.Size = new System.Drawing.Size(46, 42);
            this.btnAN_AreaX4.TabIndex = 6;
            this.btnAN_AreaX4.Tag = "3";
            this.btnAN_AreaX4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_AreaX4.UseVisualStyleBackColor = false;
            this.btnAN_AreaX4.Click += new System.EventHandler(this.Area_Click);
            // 
            // btnAN_AreaX3
            // 
            this.btnAN_AreaX3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_AreaX3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_AreaX3.FlatAppearance.BorderSize = 0;
            this.btnAN_AreaX3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_AreaX3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_AreaX3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_AreaX3.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_AreaX3.Image")));
            this.btnAN_AreaX3.Location = new System.Drawing.Point(140, 22);
            this.btnAN_AreaX3.Name = "btnAN_AreaX3";
            this.btnAN_AreaX3.Size = new System.Drawing.Size(46, 42);
            this.btnAN_AreaX3.TabIndex = 5;
            this.btnAN_AreaX3.Tag = "2";
            this.btnAN_AreaX3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_AreaX3.UseVisualStyleBackColor = false;
            this.btnAN_AreaX3.Click += new System.EventHandler(this.Area_Click);
            // 
            // btnAN_AreaX2
            // 
            this.btnAN_AreaX2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_AreaX2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_AreaX2.FlatAppearance.BorderSize = 0;
            this.btnAN_AreaX2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_AreaX2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_AreaX2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_AreaX2.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_AreaX2.Image")));
            this.btnAN_AreaX2.Location = new System.Drawing.Point(78, 22);
            this.btnAN_AreaX2.Name = "btnAN_AreaX2";
            this.btnAN_AreaX2.Size = new System.Drawing.Size(46, 42);
            this.btnAN_AreaX2.TabIndex = 4;
            this.btnAN_AreaX2.Tag = "1";
            this.btnAN_AreaX2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_AreaX2.UseVisualStyleBackColor = false;
            this.btnAN_AreaX2.Click += new System.EventHandler(this.Area_Click);
            // 
            // btnAN_Area
            // 
            this.btnAN_Area.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_Area.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_Area.FlatAppearance.BorderSize = 0;
            this.btnAN_Area.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_Area.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_Area.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_Area.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_Area.Image")));
            this.btnAN_Area.Location = new System.Drawing.Point(16, 22);
            this.btnAN_Area.Name = "btnAN_Area";
            this.btnAN_Area.Size = new System.Drawing.Size(46, 42);
            this.btnAN_Area.TabIndex = 3;
            this.btnAN_Area.Tag = "0";
            this.btnAN_Area.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_Area.UseVisualStyleBackColor = false;
            this.btnAN_Area.Click += new System.EventHandler(this.Area_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnAN_ReglaHorizontal);
            this.groupBox3.Controls.Add(this.btnZoomIn);
            this.groupBox3.Controls.Add(this.btnZoomOut);
            this.groupBox3.Controls.Add(this.btnSeleccionarImagenFondo);
            this.groupBox3.Controls.Add(this.lblZoomLevel);
            this.groupBox3.Controls.Add(this.btnAN_Limpiar);
            this.groupBox3.Controls.Add(this.btnAN_Regla);
            this.groupBox3.Controls.Add(this.btnAN_MedGrados);
            this.groupBox3.Location = new System.Drawing.Point(3, 67);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(390, 160);
            this.groupBox3.TabIndex = 50;
            this.groupBox3.TabStop = false;
            // 
            // btnAN_ReglaHorizontal
            // 
            this.btnAN_ReglaHorizontal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_ReglaHorizontal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_ReglaHorizontal.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_ReglaHorizontal.FlatAppearance.BorderSize = 0;
            this.btnAN_ReglaHorizontal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_ReglaHorizontal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_ReglaHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_ReglaHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_ReglaHorizontal.Image")));
            this.btnAN_ReglaHorizontal.Location = new System.Drawing.Point(270, 14);
            this.btnAN_ReglaHorizontal.Name = "btnAN_ReglaHorizontal";
            this.btnAN_ReglaHorizontal.Size = new System.Drawing.Size(116, 44);
            this.btnAN_ReglaHorizontal.TabIndex = 46;
            this.btnAN_ReglaHorizontal.Text = "Regla Horizontal";
            this.btnAN_ReglaHorizontal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAN_ReglaHorizontal.UseVisualStyleBackColor = false;
            this.btnAN_ReglaHorizontal.Click += new System.EventHandler(this.btnAN_ReglaHorizontal_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomIn.Image")));
            this.btnZoomIn.Location = new System.Drawing.Point(57, 114);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(38, 38);
            this.btnZoomIn.TabIndex = 44;
            this.btnZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomOut.Enabled = false;
            this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
            this.btnZoomOut.Location = new System.Drawing.Point(101, 114);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(38, 38);
            this.btnZoomOut.TabIndex = 43;
            this.btnZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnSeleccionarImagenFondo
            // 
            this.btnSeleccionarImagenFondo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSeleccionarImagenFondo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionarImagenFondo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnSeleccionarImagenFondo.FlatAppearance.BorderSize = 0;
            this.btnSeleccionarImagenFondo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnSeleccionarImagenFondo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnSeleccionarImagenFondo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionarImagenFondo.Image = ((System.Drawing.Image)(resources.GetObject("btnSeleccionarImagenFondo.Image")));
            this.btnSeleccionarImagenFondo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionarImagenFondo.Location = new System.Drawing.Point(154, 111);
            this.btnSeleccionarImagenFondo.Name = "btnSeleccionarImagenFondo";
            this.btnSeleccionarImagenFondo.Size = new System.Drawing.Size(126, 44);
            this.btnSeleccionarImagenFondo.TabIndex = MARGEN_CONTROLES;
            this.btnSeleccionarImagenFondo.Text = "Elegir Imagen Fondo";
            this.btnSeleccionarImagenFondo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSeleccionarImagenFondo.UseVisualStyleBackColor = false;
            this.btnSeleccionarImagenFondo.Click += new System.EventHandler(this.btnSeleccionarImagenFondo_Click);
            // 
            // lblZoomLevel
            // 
            this.lblZoomLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblZoomLevel.Location = new System.Drawing.Point(11, 119);
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.Size = new System.Drawing.Size(38, 28);
            this.lblZoomLevel.TabIndex = 45;
            this.lblZoomLevel.Text = "1x";
            this.lblZoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAN_Limpiar
            // 
            this.btnAN_Limpiar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_Limpiar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_Limpiar.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_Limpiar.FlatAppearance.BorderSize = 0;
            this.btnAN_Limpiar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_Limpiar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_Limpiar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_Limpiar.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_Limpiar.Image")));
            this.btnAN_Limpiar.Location = new System.Drawing.Point(286, 110);
            this.btnAN_Limpiar.Name = "btnAN_Limpiar";
            this.btnAN_Limpiar.Size = new System.Drawing.Size(98, 44);
            this.btnAN_Limpiar.TabIndex = 11;
            this.btnAN_Limpiar.Text = "Limpiar";
            this.btnAN_Limpiar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAN_Limpiar.UseVisualStyleBackColor = false;
            this.btnAN_Limpiar.Click += new System.EventHandler(this.btnAN_Limpiar_Click);
            // 
            // btnAN_Regla
            // 
            this.btnAN_Regla.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_Regla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_Regla.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_Regla.FlatAppearance.BorderSize = 0;
            this.btnAN_Regla.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_Regla.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_Regla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_Regla.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_Regla.Image")));
            this.btnAN_Regla.Location = new System.Drawing.Point(143, 14);
            this.btnAN_Regla.Name = "btnAN_Regla";
            this.btnAN_Regla.Size = new System.Drawing.Size(121, 44);
            this.btnAN_Regla.TabIndex = 2;
            this.btnAN_Regla.Text = "Regla Libre";
            this.btnAN_Regla.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAN_Regla.UseVisualStyleBackColor = false;
            this.btnAN_Regla.Click += new System.EventHandler(this.btnAN_Regla_Click);
            // 
            // btnAN_MedGrados
            // 
            this.btnAN_MedGrados.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_MedGrados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_MedGrados.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_MedGrados.FlatAppearance.BorderSize = 0;
            this.btnAN_MedGrados.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_MedGrados.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_MedGrados.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_MedGrados.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_MedGrados.Image")));
            this.btnAN_MedGrados.Location = new System.Drawing.Point(9, 14);
            this.btnAN_MedGrados.Name = "btnAN_MedGrados";
            this.btnAN_MedGrados.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAN_MedGrados.Size = new System.Drawing.Size(122, 44);
            this.btnAN_MedGrados.TabIndex = 1;
            this.btnAN_MedGrados.Text = "Medición\r\nen Grados";
            this.btnAN_MedGrados.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAN_MedGrados.UseVisualStyleBackColor = false;
            this.btnAN_MedGrados.Click += new System.EventHandler(this.btnAN_MedGrados_Click);
            // 
            // gbVerPuntos
            // 
            this.gbVerPuntos.Controls.Add(this.lblIntervaloAceleracion);
            this.gbVerPuntos.Controls.Add(this.nudIntervaloPuntos);
            this.gbVerPuntos.Controls.Add(this.btnVerPuntosNip);
            this.gbVerPuntos.Controls.Add(this.btnVerPuntosAceleracion);
            this.gbVerPuntos.Controls.Add(this.btnVerPuntosVelocidad);
            this.gbVerPuntos.Location = new System.Drawing.Point(175, 233);
            this.gbVerPuntos.Name = "gbVerPuntos";
            this.gbVerPuntos.Size = new System.Drawing.Size(218, 133);
            this.gbVerPuntos.TabIndex = 48;
            this.gbVerPuntos.TabStop = false;
            // 
            // lblIntervaloAceleracion
            // 
            this.lblIntervaloAceleracion.AutoSize = true;
            this.lblIntervaloAceleracion.Location = new System.Drawing.Point(33, 106);
            this.lblIntervaloAceleracion.Name = "lblIntervaloAceleracion";
            this.lblIntervaloAceleracion.Size = new System.Drawing.Size(47, 17);
            this.lblIntervaloAceleracion.TabIndex = 24;
            this.lblIntervaloAceleracion.Text = "Lapso";
            // 
            // nudIntervaloPuntos
            // 
            this.nudIntervaloPuntos.Location = new System.Drawing.Point(106, 104);
            this.nudIntervaloPuntos.Name = "nudIntervaloPuntos";
            this.nudIntervaloPuntos.Size = new System.Drawing.Size(63, 23);
            this.nudIntervaloPuntos.TabIndex = 23;
            this.nudIntervaloPuntos.ValueChanged += new System.EventHandler(this.nudIntervaloPuntos_ValueChanged);
            // 
            // btnVerPuntosNip
            // 
            this.btnVerPuntosNip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerPuntosNip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerPuntosNip.FlatAppearance.BorderSize = 0;
            this.btnVerPuntosNip.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerPuntosNip.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerPuntosNip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerPuntosNip.Image = ((System.Drawing.Image)(resources.GetObject("btnVerPuntosNip.Image")));
            this.btnVerPuntosNip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerPuntosNip.Location = new System.Drawing.Point(4, 40);
            this.btnVerPuntosNip.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnVerPuntosNip.Name = "btnVerPuntosNip";
            this.btnVerPuntosNip.Size = new System.Drawing.Size(210, 32);
            this.btnVerPuntosNip.TabIndex = 47;
            this.btnVerPuntosNip.Tag = "0";
            this.btnVerPuntosNip.Text = "Puntos NIP";
            this.btnVerPuntosNip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerPuntosNip.UseVisualStyleBackColor = true;
            this.btnVerPuntosNip.Click += new System.EventHandler(this.btnVerPuntosNip_Click);
            // 
            // btnVerPuntosAceleracion
            // 
            this.btnVerPuntosAceleracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerPuntosAceleracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerPuntosAceleracion.FlatAppearance.BorderSize = 0;
            this.btnVerPuntosAceleracion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerPuntosAceleracion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerPuntosAceleracion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerPuntosAceleracion.Image = ((System.Drawing.Image)(resources.GetObject("btnVerPuntosAceleracion.Image")));
            this.btnVerPuntosAceleracion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerPuntosAceleracion.Location = new System.Drawing.Point(4, 11);
            this.btnVerPuntosAceleracion.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnVerPuntosAceleracion.Name = "btnVerPuntosAceleracion";
            this.btnVerPuntosAceleracion.Size = new System.Drawing.Size(210, 31);
            this.btnVerPuntosAceleracion.TabIndex = 46;
            this.btnVerPuntosAceleracion.Tag = "0";
            this.btnVerPuntosAceleracion.Text = "Puntos NIV";
            this.btnVerPuntosAceleracion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerPuntosAceleracion.UseVisualStyleBackColor = true;
            this.btnVerPuntosAceleracion.Click += new System.EventHandler(this.btnVerPuntosAceleracion_Click);
            // 
            // btnVerPuntosVelocidad
            // 
            this.btnVerPuntosVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerPuntosVelocidad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerPuntosVelocidad.FlatAppearance.BorderSize = 0;
            this.btnVerPuntosVelocidad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerPuntosVelocidad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerPuntosVelocidad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerPuntosVelocidad.Image = ((System.Drawing.Image)(resources.GetObject("btnVerPuntosVelocidad.Image")));
            this.btnVerPuntosVelocidad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerPuntosVelocidad.Location = new System.Drawing.Point(4, 70);
            this.btnVerPuntosVelocidad.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnVerPuntosVelocidad.Name = "btnVerPuntosVelocidad";
            this.btnVerPuntosVelocidad.Size = new System.Drawing.Size(210, 32);
            this.btnVerPuntosVelocidad.TabIndex = 22;
            this.btnVerPuntosVelocidad.Tag = "0";
            this.btnVerPuntosVelocidad.Text = "Puntos Velocidad";
            this.btnVerPuntosVelocidad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerPuntosVelocidad.UseVisualStyleBackColor = true;
            this.btnVerPuntosVelocidad.Click += new System.EventHandler(this.btnVerPuntosVelocidad_Click);
            // 
            // grpAN_Ver
            // 
            this.grpAN_Ver.Controls.Add(this.btnAN_SoloFisico);
            this.grpAN_Ver.Controls.Add(this.btnAN_SoloAereo);
            this.grpAN_Ver.Location = new System.Drawing.Point(3, 233);
            this.grpAN_Ver.Name = "grpAN_Ver";
            this.grpAN_Ver.Size = new System.Drawing.Size(163, 133);
            this.grpAN_Ver.TabIndex = 21;
            this.grpAN_Ver.TabStop = false;
            this.grpAN_Ver.Text = "Ver";
            // 
            // btnAN_SoloFisico
            // 
            this.btnAN_SoloFisico.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_SoloFisico.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_SoloFisico.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_SoloFisico.FlatAppearance.BorderSize = 0;
            this.btnAN_SoloFisico.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_SoloFisico.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_SoloFisico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_SoloFisico.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_SoloFisico.Image")));
            this.btnAN_SoloFisico.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAN_SoloFisico.Location = new System.Drawing.Point(14, 25);
            this.btnAN_SoloFisico.Name = "btnAN_SoloFisico";
            this.btnAN_SoloFisico.Size = new System.Drawing.Size(122, 32);
            this.btnAN_SoloFisico.TabIndex = 19;
            this.btnAN_SoloFisico.Text = "Solo Físico";
            this.btnAN_SoloFisico.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_SoloFisico.UseVisualStyleBackColor = false;
            this.btnAN_SoloFisico.Click += new System.EventHandler(this.btnAN_SoloFisico_Click);
            // 
            // btnAN_SoloAereo
            // 
            this.btnAN_SoloAereo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_SoloAereo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_SoloAereo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_SoloAereo.FlatAppearance.BorderSize = 0;
            this.btnAN_SoloAereo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_SoloAereo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_SoloAereo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_SoloAereo.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_SoloAereo.Image")));
            this.btnAN_SoloAereo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAN_SoloAereo.Location = new System.Drawing.Point(14, 63);
            this.btnAN_SoloAereo.Name = "btnAN_SoloAereo";
            this.btnAN_SoloAereo.Size = new System.Drawing.Size(122, 32);
            this.btnAN_SoloAereo.TabIndex = 18;
            this.btnAN_SoloAereo.Text = "Solo Aéreo";
            this.btnAN_SoloAereo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_SoloAereo.UseVisualStyleBackColor = false;
            this.btnAN_SoloAereo.Click += new System.EventHandler(this.btnAN_SoloAereo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGraficos);
            this.groupBox1.Controls.Add(this.btnAN_Wittgenstein);
            this.groupBox1.Location = new System.Drawing.Point(4, 361);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 64);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            // 
            // btnGraficos
            // 
            this.btnGraficos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGraficos.FlatAppearance.BorderSize = 0;
            this.btnGraficos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGraficos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGraficos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraficos.Image = ((System.Drawing.Image)(resources.GetObject("btnGraficos.Image")));
            this.btnGraficos.Location = new System.Drawing.Point(277, 17);
            this.btnGraficos.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGraficos.Name = "btnGraficos";
            this.btnGraficos.Size = new System.Drawing.Size(106, 43);
            this.btnGraficos.TabIndex = 22;
            this.btnGraficos.Tag = "0";
            this.btnGraficos.Text = "Gráficos";
            this.btnGraficos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGraficos.UseVisualStyleBackColor = true;
            this.btnGraficos.Click += new System.EventHandler(this.btnGraficos_Click);
            // 
            // btnAN_Wittgenstein
            // 
            this.btnAN_Wittgenstein.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAN_Wittgenstein.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAN_Wittgenstein.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAN_Wittgenstein.FlatAppearance.BorderSize = 0;
            this.btnAN_Wittgenstein.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAN_Wittgenstein.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAN_Wittgenstein.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAN_Wittgenstein.Image = ((System.Drawing.Image)(resources.GetObject("btnAN_Wittgenstein.Image")));
            this.btnAN_Wittgenstein.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAN_Wittgenstein.Location = new System.Drawing.Point(7, MARGEN_CONTROLES);
            this.btnAN_Wittgenstein.Name = "btnAN_Wittgenstein";
            this.btnAN_Wittgenstein.Size = new System.Drawing.Size(122, 48);
            this.btnAN_Wittgenstein.TabIndex = 10;
            this.btnAN_Wittgenstein.Text = "Indice de\r\nWittgenstein";
            this.btnAN_Wittgenstein.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAN_Wittgenstein.UseVisualStyleBackColor = false;
            this.btnAN_Wittgenstein.Click += new System.EventHandler(this.btnAN_Wittgenstein_Click);
            // 
            // tcDatosArchivo
            // 
            this.tcDatosArchivo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tcDatosArchivo.Controls.Add(this.btnActualizarGrillaDatosArchivo);
            this.tcDatosArchivo.Controls.Add(this.dgvDatosArchivo);
            this.tcDatosArchivo.Controls.Add(this.btnExportarGrillaDatosArchivo);
            this.tcDatosArchivo.Location = new System.Drawing.Point(4, 25);
            this.tcDatosArchivo.Name = "tcDatosArchivo";
            this.tcDatosArchivo.Size = new System.Drawing.Size(396, 428);
            this.tcDatosArchivo.TabIndex = 4;
            this.tcDatosArchivo.Text = "Archivo Base";
            // 
            // btnActualizarGrillaDatosArchivo
            // 
            this.btnActualizarGrillaDatosArchivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizarGrillaDatosArchivo.Location = new System.Drawing.Point(171, 5);
            this.btnActualizarGrillaDatosArchivo.Name = "btnActualizarGrillaDatosArchivo";
            this.btnActualizarGrillaDatosArchivo.Size = new System.Drawing.Size(105, 31);
            this.btnActualizarGrillaDatosArchivo.TabIndex = 27;
            this.btnActualizarGrillaDatosArchivo.Text = "Actualizar";
            this.btnActualizarGrillaDatosArchivo.UseVisualStyleBackColor = true;
            this.btnActualizarGrillaDatosArchivo.Visible = false;
            this.btnActualizarGrillaDatosArchivo.Click += new System.EventHandler(this.btnActualizarGrillaDatosArchivo_Click);
            // 
            // dgvDatosArchivo
            // 
            this.dgvDatosArchivo.AllowUserToAddRows = false;
            this.dgvDatosArchivo.AllowUserToDeleteRows = false;
            this.dgvDatosArchivo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDatosArchivo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosArchivo.ColumnHeadersHeight = 29;
            this.dgvDatosArchivo.Location = new System.Drawing.Point(9, 41);
            this.dgvDatosArchivo.Name = "dgvDatosArchivo";
            this.dgvDatosArchivo.RowHeadersVisible = false;
            this.dgvDatosArchivo.RowHeadersWidth = 51;
            this.dgvDatosArchivo.RowTemplate.Height = 24;
            this.dgvDatosArchivo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosArchivo.ShowCellErrors = false;
            this.dgvDatosArchivo.ShowCellToolTips = false;
            this.dgvDatosArchivo.ShowEditingIcon = false;
            this.dgvDatosArchivo.ShowRowErrors = false;
            this.dgvDatosArchivo.Size = new System.Drawing.Size(380, 378);
            this.dgvDatosArchivo.TabIndex = 26;
            this.dgvDatosArchivo.TabStop = false;
            // 
            // btnExportarGrillaDatosArchivo
            // 
            this.btnExportarGrillaDatosArchivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportarGrillaDatosArchivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportarGrillaDatosArchivo.FlatAppearance.BorderSize = 0;
            this.btnExportarGrillaDatosArchivo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnExportarGrillaDatosArchivo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnExportarGrillaDatosArchivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportarGrillaDatosArchivo.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarGrillaDatosArchivo.Image")));
            this.btnExportarGrillaDatosArchivo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportarGrillaDatosArchivo.Location = new System.Drawing.Point(282, 5);
            this.btnExportarGrillaDatosArchivo.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnExportarGrillaDatosArchivo.Name = "btnExportarGrillaDatosArchivo";
            this.btnExportarGrillaDatosArchivo.Size = new System.Drawing.Size(107, 32);
            this.btnExportarGrillaDatosArchivo.TabIndex = 25;
            this.btnExportarGrillaDatosArchivo.Tag = "0";
            this.btnExportarGrillaDatosArchivo.Text = "Exportar";
            this.btnExportarGrillaDatosArchivo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportarGrillaDatosArchivo.UseVisualStyleBackColor = true;
            this.btnExportarGrillaDatosArchivo.Click += new System.EventHandler(this.btnExportarGrillaDatosArchivo_Click);
            // 
            // tcDatosDev
            // 
            this.tcDatosDev.Controls.Add(this.lblPanelScrollPosition);
            this.tcDatosDev.Controls.Add(this.lblInfoAdicional);
            this.tcDatosDev.Controls.Add(this.lblMousePanelClick);
            this.tcDatosDev.Controls.Add(this.lblMousePanelLocation);
            this.tcDatosDev.Controls.Add(this.lblPanelSizeGrillaDatosArchivo);
            this.tcDatosDev.Location = new System.Drawing.Point(4, 25);
            this.tcDatosDev.Name = "tcDatosDev";
            this.tcDatosDev.Padding = new System.Windows.Forms.Padding(3);
            this.tcDatosDev.Size = new System.Drawing.Size(396, 428);
            this.tcDatosDev.TabIndex = 5;
            this.tcDatosDev.Text = "Dev";
            this.tcDatosDev.UseVisualStyleBackColor = true;
            // 
            // lblPanelScrollPosition
            // 
            this.lblPanelScrollPosition.Location = new System.Drawing.Point(3, 94);
            this.lblPanelScrollPosition.Name = "lblPanelScrollPosition";
            this.lblPanelScrollPosition.Size = new System.Drawing.Size(387, 20);
            this.lblPanelScrollPosition.TabIndex = 34;
            this.lblPanelScrollPosition.Text = "Panel AutoScrollPosition: (X;Y)";
            // 
            // lblInfoAdicional
            // 
            this.lblInfoAdicional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoAdicional.Location = new System.Drawing.Point(3, 128);
            this.lblInfoAdicional.Name = "lblInfoAdicional";
            this.lblInfoAdicional.Size = new System.Drawing.Size(387, 286);
            this.lblInfoAdicional.TabIndex = 33;
            this.lblInfoAdicional.Text = "Extras";
            // 
            // lblMousePanelClick
            // 
            this.lblMousePanelClick.Location = new System.Drawing.Point(3, 66);
            this.lblMousePanelClick.Name = "lblMousePanelClick";
            this.lblMousePanelClick.Size = new System.Drawing.Size(387, 20);
            this.lblMousePanelClick.TabIndex = 32;
            this.lblMousePanelClick.Text = "Mouse Panel Click: (X;Y)";
            // 
            // lblMousePanelLocation
            // 
            this.lblMousePanelLocation.Location = new System.Drawing.Point(3, 37);
            this.lblMousePanelLocation.Name = "lblMousePanelLocation";
            this.lblMousePanelLocation.Size = new System.Drawing.Size(387, 20);
            this.lblMousePanelLocation.TabIndex = 31;
            this.lblMousePanelLocation.Text = "Mouse Panel Location: (X;Y)";
            // 
            // lblPanelSizeGrillaDatosArchivo
            // 
            this.lblPanelSizeGrillaDatosArchivo.Location = new System.Drawing.Point(3, 9);
            this.lblPanelSizeGrillaDatosArchivo.Name = "lblPanelSizeGrillaDatosArchivo";
            this.lblPanelSizeGrillaDatosArchivo.Size = new System.Drawing.Size(387, 20);
            this.lblPanelSizeGrillaDatosArchivo.TabIndex = 29;
            this.lblPanelSizeGrillaDatosArchivo.Text = "Panel Size: (X;Y)";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // panelLoader
            // 
            this.panelLoader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLoader.Controls.Add(this.progressBar);
            this.panelLoader.Location = new System.Drawing.Point(MARGEN_CONTROLES, 40);
            this.panelLoader.Name = "panelLoader";
            this.panelLoader.Size = new System.Drawing.Size(993, 539);
            this.panelLoader.TabIndex = 95;
            this.panelLoader.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackMultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.BackSegments = false;
            this.progressBar.CustomText = null;
            this.progressBar.CustomWaitingRender = false;
            this.progressBar.ForegroundImage = null;
            this.progressBar.Location = new System.Drawing.Point(331, 223);
            this.progressBar.MultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.Name = "progressBar";
            this.progressBar.SegmentWidth = MARGEN_CONTROLES;
            this.progressBar.Size = new System.Drawing.Size(384, 35);
            this.progressBar.TabIndex = 93;
            this.progressBar.WaitingGradientWidth = 400;
            // 
            // tsPortuguese
            // 
            this.tsPortuguese.Name = "tsPortuguese";
            this.tsPortuguese.Size = new System.Drawing.Size(180, 22);
            this.tsPortuguese.Text = "Portugues";
            this.tsPortuguese.Click += new System.EventHandler(this.tsPortuguese_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1017, 595);
            this.Controls.Add(this.tabSolapas);
            this.Controls.Add(this.panReprod);
            this.Controls.Add(this.tsMenu);
            this.Controls.Add(this.panGraficoVelPres);
            this.Controls.Add(this.panelLoader);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "e-Graphing (con el soporte de Microsoft y SyncFusion)";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.tabSolapas.ResumeLayout(false);
            this.tcIdentificacion.ResumeLayout(false);
            this.tcIdentificacion.PerformLayout();
            this.tcFases.ResumeLayout(false);
            this.tcReproduccion.ResumeLayout(false);
            this.gbRecorte.ResumeLayout(false);
            this.gbRecorteFases.ResumeLayout(false);
            this.gbRecorteGrafo.ResumeLayout(false);
            this.gbRecortePuntos.ResumeLayout(false);
            this.grpRE_Datos.ResumeLayout(false);
            this.grpRE_Control.ResumeLayout(false);
            this.grpRE_VelocidadReprod.ResumeLayout(false);
            this.grpRE_VelocidadReprod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideVelocidad)).EndInit();
            this.tcAnalisis.ResumeLayout(false);
            this.grpAN_CalcArea.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.gbVerPuntos.ResumeLayout(false);
            this.gbVerPuntos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervaloPuntos)).EndInit();
            this.grpAN_Ver.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tcDatosArchivo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosArchivo)).EndInit();
            this.tcDatosDev.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelLoader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
