using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Ventana de análisis de gráficos comparados.
    /// </summary>
    partial class AnalisisGraficoComparacionForm
    {
        /// <summary>
        /// Inicializa los datos de la forma.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalisisGraficoComparacionForm));
            Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem graficoComparacionChartSaveItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem graficoComparacionChartCopyItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem graficoComparacionChartPrintItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem graficoComparacionChartPrintPreviewItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter graficoComparacionChartSplitter = new Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter();
            Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem graficoComparacionPaletteItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem graficoComparacionStyleItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem graficoComparacionTypeItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem graficoComparacionSeries3DItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem();
            Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem graficoComparacionShowLegendItem = new Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem();
            this.lblTituloGrafico1 = new System.Windows.Forms.Label();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsExportarImagen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportar1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportar2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarComparado = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarTodo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarInforme = new System.Windows.Forms.ToolStripMenuItem();
            this.tsVerInfo = new System.Windows.Forms.ToolStripButton();
            this.tsReprodSimult = new System.Windows.Forms.ToolStripButton();
            this.tsVerGrafo = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsVerGrafo1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsVerGrafo2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAnalizarGrafos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsElegirFondo = new System.Windows.Forms.ToolStripButton();
            this.tsQuitarFondo = new System.Windows.Forms.ToolStripButton();
            this.btnVerFasesSoloFisicas = new System.Windows.Forms.Button();
            this.btnVerFasesTodas = new System.Windows.Forms.Button();
            this.btnVerFasesSoloAereas = new System.Windows.Forms.Button();
            this.btnGrafBarraTiempo = new System.Windows.Forms.Button();
            this.btnGrafBarraHilo = new System.Windows.Forms.Button();
            this.btnGrafBarraPres = new System.Windows.Forms.Button();
            this.btnGrafBarraVel = new System.Windows.Forms.Button();
            this.btnGrafLineaPres = new System.Windows.Forms.Button();
            this.btnGrafLineaVel = new System.Windows.Forms.Button();
            this.btnTortaTrazos = new System.Windows.Forms.Button();
            this.btnTortaTiempoTrazos = new System.Windows.Forms.Button();
            this.graficoComparacionChartControl = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.btnResetEscala = new System.Windows.Forms.Button();
            this.lblEscalaX = new System.Windows.Forms.Label();
            this.lblEscalaY = new System.Windows.Forms.Label();
            this.btnAplicaEscala = new System.Windows.Forms.Button();
            this.gbEscaladoManual = new System.Windows.Forms.GroupBox();
            this.txtXManualZoom = new System.Windows.Forms.NumericUpDown();
            this.txtYManualZoom = new System.Windows.Forms.NumericUpDown();
            this.btnZoomMoveLeft = new System.Windows.Forms.Button();
            this.btnZoomMoveRight = new System.Windows.Forms.Button();
            this.btnZoomMoveDown = new System.Windows.Forms.Button();
            this.btnZoomMoveUp = new System.Windows.Forms.Button();
            this.btnZoomMoveLeft2 = new System.Windows.Forms.Button();
            this.btnZoomMoveRight2 = new System.Windows.Forms.Button();
            this.btnZoomMoveUp2 = new System.Windows.Forms.Button();
            this.btnZoomMoveDown2 = new System.Windows.Forms.Button();
            this.btnGrafLineaAcel = new System.Windows.Forms.Button();
            this.btnGrafBarraNipLongitud = new System.Windows.Forms.Button();
            this.lblChartName1 = new System.Windows.Forms.Label();
            this.grafico1ChartControl = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.lblChartName2 = new System.Windows.Forms.Label();
            this.grafico2ChartControl = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this.lblChartComparacion = new System.Windows.Forms.Label();
            this.panelLoader = new Panel();
            this.progressBar = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.panReprodGrafo1 = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.panReprodGrafo2 = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.panReprodGrafoComparacion = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.btnGrafBarraNivLongitud = new System.Windows.Forms.Button();
            this.tsMenu.SuspendLayout();
            this.gbEscaladoManual.SuspendLayout();
            ((ISupportInitialize)(this.txtXManualZoom)).BeginInit();
            ((ISupportInitialize)(this.txtYManualZoom)).BeginInit();
            this.panelLoader.SuspendLayout();
            ((ISupportInitialize)(this.progressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTituloGrafico1
            // 
            this.lblTituloGrafico1.AutoSize = true;
            this.lblTituloGrafico1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloGrafico1.Location = new System.Drawing.Point(2, 145);
            this.lblTituloGrafico1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTituloGrafico1.Name = "lblTituloGrafico1";
            this.lblTituloGrafico1.Size = new System.Drawing.Size(124, 20);
            this.lblTituloGrafico1.TabIndex = 40;
            this.lblTituloGrafico1.Text = "Título del gráfico";
            // 
            // tsMenu
            // 
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportar,
            this.tsVerInfo,
            this.tsReprodSimult,
            this.tsVerGrafo,
            this.tsElegirFondo,
            this.tsQuitarFondo});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(1211, 31);
            this.tsMenu.TabIndex = 50;
            // 
            // tsExportar
            // 
            this.tsExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportarImagen,
            this.tsExportarInforme});
            this.tsExportar.Image = ((System.Drawing.Image)(resources.GetObject("tsExportar.Image")));
            this.tsExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExportar.Name = "tsExportar";
            this.tsExportar.Size = new System.Drawing.Size(87, 28);
            this.tsExportar.Text = "Exportar";
            // 
            // tsExportarImagen
            // 
            this.tsExportarImagen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportar1,
            this.tsExportar2,
            this.tsExportarComparado,
            this.tsExportarTodo});
            this.tsExportarImagen.Name = "tsExportarImagen";
            this.tsExportarImagen.Size = new System.Drawing.Size(116, 22);
            this.tsExportarImagen.Text = "Imagen";
            // 
            // tsExportar1
            // 
            this.tsExportar1.Name = "tsExportar1";
            this.tsExportar1.Size = new System.Drawing.Size(161, 22);
            this.tsExportar1.Text = "Solo grafico 1";
            this.tsExportar1.Click += new System.EventHandler(this.tsExportar1_Click);
            // 
            // tsExportar2
            // 
            this.tsExportar2.Name = "tsExportar2";
            this.tsExportar2.Size = new System.Drawing.Size(161, 22);
            this.tsExportar2.Text = "Solo grafico 2";
            this.tsExportar2.Click += new System.EventHandler(this.tsExportar2_Click);
            // 
            // tsExportarComparado
            // 
            this.tsExportarComparado.Name = "tsExportarComparado";
            this.tsExportarComparado.Size = new System.Drawing.Size(161, 22);
            this.tsExportarComparado.Text = "Solo comparado";
            this.tsExportarComparado.Click += new System.EventHandler(this.tsExportarComparado_Click);
            // 
            // tsExportarTodo
            // 
            this.tsExportarTodo.Name = "tsExportarTodo";
            this.tsExportarTodo.Size = new System.Drawing.Size(161, 22);
            this.tsExportarTodo.Text = "Todos";
            this.tsExportarTodo.Click += new System.EventHandler(this.tsExportarTodo_Click);
            // 
            // tsExportarInforme
            // 
            this.tsExportarInforme.Name = "tsExportarInforme";
            this.tsExportarInforme.Size = new System.Drawing.Size(116, 22);
            this.tsExportarInforme.Text = "Informe";
            this.tsExportarInforme.Click += new System.EventHandler(this.tsExportarInforme_Click);
            // 
            // tsVerInfo
            // 
            this.tsVerInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsVerInfo.Image")));
            this.tsVerInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVerInfo.Name = "tsVerInfo";
            this.tsVerInfo.Size = new System.Drawing.Size(105, 28);
            this.tsVerInfo.Text = "Tabla de datos";
            this.tsVerInfo.Click += new System.EventHandler(this.VerInfoToolStripButton_Click);
            // 
            // tsReprodSimult
            // 
            this.tsReprodSimult.Image = ((System.Drawing.Image)(resources.GetObject("tsReprodSimult.Image")));
            this.tsReprodSimult.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsReprodSimult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsReprodSimult.Name = "tsReprodSimult";
            this.tsReprodSimult.Size = new System.Drawing.Size(171, 28);
            this.tsReprodSimult.Text = "Reproducción Simultánea";
            this.tsReprodSimult.Click += new System.EventHandler(this.ReprodSimultToolStripButton_Click);
            // 
            // tsVerGrafo
            // 
            this.tsVerGrafo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsVerGrafo1,
            this.tsVerGrafo2,
            this.tsAnalizarGrafos});
            this.tsVerGrafo.Image = ((System.Drawing.Image)(resources.GetObject("tsVerGrafo.Image")));
            this.tsVerGrafo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVerGrafo.Name = "tsVerGrafo";
            this.tsVerGrafo.Size = new System.Drawing.Size(86, 28);
            this.tsVerGrafo.Text = "Ver Grafo";
            // 
            // tsVerGrafo1
            // 
            this.tsVerGrafo1.Name = "tsVerGrafo1";
            this.tsVerGrafo1.Size = new System.Drawing.Size(153, 22);
            this.tsVerGrafo1.Text = "Caso 1";
            this.tsVerGrafo1.Click += new System.EventHandler(this.tsVerGrafo1_Click);
            // 
            // tsVerGrafo2
            // 
            this.tsVerGrafo2.Name = "tsVerGrafo2";
            this.tsVerGrafo2.Size = new System.Drawing.Size(153, 22);
            this.tsVerGrafo2.Text = "Caso 2";
            this.tsVerGrafo2.Click += new System.EventHandler(this.tsVerGrafo2_Click);
            // 
            // tsAnalizarGrafos
            // 
            this.tsAnalizarGrafos.Name = "tsAnalizarGrafos";
            this.tsAnalizarGrafos.Size = new System.Drawing.Size(153, 22);
            this.tsAnalizarGrafos.Text = "Analizar Grafos";
            this.tsAnalizarGrafos.Click += new System.EventHandler(this.tsAnalizarGrafos_Click);
            // 
            // tsElegirFondo
            // 
            this.tsElegirFondo.Image = ((System.Drawing.Image)(resources.GetObject("tsElegirFondo.Image")));
            this.tsElegirFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsElegirFondo.Name = "tsElegirFondo";
            this.tsElegirFondo.Size = new System.Drawing.Size(93, 28);
            this.tsElegirFondo.Text = "Elegir fondo";
            this.tsElegirFondo.Click += new System.EventHandler(this.tsElegirFondo_Click);
            // 
            // tsQuitarFondo
            // 
            this.tsQuitarFondo.Image = ((System.Drawing.Image)(resources.GetObject("tsQuitarFondo.Image")));
            this.tsQuitarFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsQuitarFondo.Name = "tsQuitarFondo";
            this.tsQuitarFondo.Size = new System.Drawing.Size(97, 28);
            this.tsQuitarFondo.Text = "Quitar fondo";
            this.tsQuitarFondo.Click += new System.EventHandler(this.tsQuitarFondo_Click);
            // 
            // btnVerFasesSoloFisicas
            // 
            this.btnVerFasesSoloFisicas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerFasesSoloFisicas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerFasesSoloFisicas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerFasesSoloFisicas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerFasesSoloFisicas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerFasesSoloFisicas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerFasesSoloFisicas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerFasesSoloFisicas.Image")));
            this.btnVerFasesSoloFisicas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesSoloFisicas.Location = new System.Drawing.Point(1052, 42);
            this.btnVerFasesSoloFisicas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerFasesSoloFisicas.Name = "btnVerFasesSoloFisicas";
            this.btnVerFasesSoloFisicas.Size = new System.Drawing.Size(142, 32);
            this.btnVerFasesSoloFisicas.TabIndex = 60;
            this.btnVerFasesSoloFisicas.Text = "Solo físicas";
            this.btnVerFasesSoloFisicas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesSoloFisicas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerFasesSoloFisicas.UseVisualStyleBackColor = false;
            this.btnVerFasesSoloFisicas.Visible = false;
            this.btnVerFasesSoloFisicas.Click += new System.EventHandler(this.VerFasesSoloFisicasButton_Click);
            // 
            // btnVerFasesTodas
            // 
            this.btnVerFasesTodas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerFasesTodas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerFasesTodas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerFasesTodas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerFasesTodas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerFasesTodas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerFasesTodas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerFasesTodas.Image")));
            this.btnVerFasesTodas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesTodas.Location = new System.Drawing.Point(1052, 116);
            this.btnVerFasesTodas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerFasesTodas.Name = "btnVerFasesTodas";
            this.btnVerFasesTodas.Size = new System.Drawing.Size(143, 32);
            this.btnVerFasesTodas.TabIndex = 58;
            this.btnVerFasesTodas.Text = "Todas las fases";
            this.btnVerFasesTodas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesTodas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerFasesTodas.UseVisualStyleBackColor = false;
            this.btnVerFasesTodas.Visible = false;
            this.btnVerFasesTodas.Click += new System.EventHandler(this.VerFasesTodasButton_Click);
            // 
            // btnVerFasesSoloAereas
            // 
            this.btnVerFasesSoloAereas.BackColor = System.Drawing.Color.Transparent;
            this.btnVerFasesSoloAereas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerFasesSoloAereas.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerFasesSoloAereas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerFasesSoloAereas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerFasesSoloAereas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerFasesSoloAereas.Image = ((System.Drawing.Image)(resources.GetObject("btnVerFasesSoloAereas.Image")));
            this.btnVerFasesSoloAereas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesSoloAereas.Location = new System.Drawing.Point(1051, 79);
            this.btnVerFasesSoloAereas.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerFasesSoloAereas.Name = "btnVerFasesSoloAereas";
            this.btnVerFasesSoloAereas.Size = new System.Drawing.Size(143, 32);
            this.btnVerFasesSoloAereas.TabIndex = 59;
            this.btnVerFasesSoloAereas.Text = "Solo aéreas";
            this.btnVerFasesSoloAereas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerFasesSoloAereas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerFasesSoloAereas.UseVisualStyleBackColor = false;
            this.btnVerFasesSoloAereas.Visible = false;
            this.btnVerFasesSoloAereas.Click += new System.EventHandler(this.VerFasesSoloAereasButton_Click);
            // 
            // btnGrafBarraTiempo
            // 
            this.btnGrafBarraTiempo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraTiempo.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraTiempo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraTiempo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraTiempo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraTiempo.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraTiempo.Image")));
            this.btnGrafBarraTiempo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraTiempo.Location = new System.Drawing.Point(763, 42);
            this.btnGrafBarraTiempo.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraTiempo.Name = "btnGrafBarraTiempo";
            this.btnGrafBarraTiempo.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraTiempo.TabIndex = 52;
            this.btnGrafBarraTiempo.Tag = "0";
            this.btnGrafBarraTiempo.Text = "Tiempo por fase";
            this.btnGrafBarraTiempo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraTiempo.UseVisualStyleBackColor = true;
            this.btnGrafBarraTiempo.Click += new System.EventHandler(this.GrafBarraTiempoButton_Click);
            // 
            // btnGrafBarraHilo
            // 
            this.btnGrafBarraHilo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraHilo.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraHilo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraHilo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraHilo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraHilo.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraHilo.Image")));
            this.btnGrafBarraHilo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraHilo.Location = new System.Drawing.Point(668, 42);
            this.btnGrafBarraHilo.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraHilo.Name = "btnGrafBarraHilo";
            this.btnGrafBarraHilo.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraHilo.TabIndex = 53;
            this.btnGrafBarraHilo.Tag = "0";
            this.btnGrafBarraHilo.Text = "Hilos por\r\nfase";
            this.btnGrafBarraHilo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraHilo.UseVisualStyleBackColor = true;
            this.btnGrafBarraHilo.Click += new System.EventHandler(this.GrafBarraHiloButton_Click);
            // 
            // btnGrafBarraPres
            // 
            this.btnGrafBarraPres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraPres.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraPres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraPres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraPres.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraPres.Image")));
            this.btnGrafBarraPres.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraPres.Location = new System.Drawing.Point(481, 42);
            this.btnGrafBarraPres.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraPres.Name = "btnGrafBarraPres";
            this.btnGrafBarraPres.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraPres.TabIndex = 54;
            this.btnGrafBarraPres.Tag = "0";
            this.btnGrafBarraPres.Text = "Presión por\r\nfase";
            this.btnGrafBarraPres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraPres.UseVisualStyleBackColor = true;
            this.btnGrafBarraPres.Click += new System.EventHandler(this.GrafBarraPresButton_Click);
            // 
            // btnGrafBarraVel
            // 
            this.btnGrafBarraVel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraVel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraVel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraVel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraVel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraVel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraVel.Image")));
            this.btnGrafBarraVel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraVel.Location = new System.Drawing.Point(293, 42);
            this.btnGrafBarraVel.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraVel.Name = "btnGrafBarraVel";
            this.btnGrafBarraVel.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraVel.TabIndex = 55;
            this.btnGrafBarraVel.Tag = "0";
            this.btnGrafBarraVel.Text = "Velocidad por fase";
            this.btnGrafBarraVel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraVel.UseVisualStyleBackColor = true;
            this.btnGrafBarraVel.Click += new System.EventHandler(this.GrafBarraVelButton_Click);
            // 
            // btnGrafLineaPres
            // 
            this.btnGrafLineaPres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaPres.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaPres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaPres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaPres.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaPres.Image")));
            this.btnGrafLineaPres.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaPres.Location = new System.Drawing.Point(198, 42);
            this.btnGrafLineaPres.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaPres.Name = "btnGrafLineaPres";
            this.btnGrafLineaPres.Size = new System.Drawing.Size(90, 97);
            this.btnGrafLineaPres.TabIndex = 56;
            this.btnGrafLineaPres.Tag = "0";
            this.btnGrafLineaPres.Text = "Línea de Presión";
            this.btnGrafLineaPres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaPres.UseVisualStyleBackColor = true;
            this.btnGrafLineaPres.Click += new System.EventHandler(this.GrafLineaPresButton_Click);
            // 
            // btnGrafLineaVel
            // 
            this.btnGrafLineaVel.BackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaVel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaVel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaVel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaVel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaVel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaVel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaVel.Image")));
            this.btnGrafLineaVel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaVel.Location = new System.Drawing.Point(7, 42);
            this.btnGrafLineaVel.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaVel.Name = "btnGrafLineaVel";
            this.btnGrafLineaVel.Size = new System.Drawing.Size(90, 97);
            this.btnGrafLineaVel.TabIndex = 57;
            this.btnGrafLineaVel.Tag = "0";
            this.btnGrafLineaVel.Text = "Línea de Velocidad";
            this.btnGrafLineaVel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaVel.UseVisualStyleBackColor = true;
            this.btnGrafLineaVel.Click += new System.EventHandler(this.GrafLineaVelButton_Click);
            // 
            // btnTortaTrazos
            // 
            this.btnTortaTrazos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTortaTrazos.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnTortaTrazos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnTortaTrazos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTortaTrazos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTortaTrazos.Image = ((System.Drawing.Image)(resources.GetObject("btnTortaTrazos.Image")));
            this.btnTortaTrazos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTortaTrazos.Location = new System.Drawing.Point(858, 42);
            this.btnTortaTrazos.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnTortaTrazos.Name = "btnTortaTrazos";
            this.btnTortaTrazos.Size = new System.Drawing.Size(90, 97);
            this.btnTortaTrazos.TabIndex = 52;
            this.btnTortaTrazos.Tag = "0";
            this.btnTortaTrazos.Text = "Hilos por tipo de trazo";
            this.btnTortaTrazos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTortaTrazos.UseVisualStyleBackColor = true;
            this.btnTortaTrazos.Click += new System.EventHandler(this.TortaTrazosButton_Click);
            // 
            // btnTortaTiempoTrazos
            // 
            this.btnTortaTiempoTrazos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTortaTiempoTrazos.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnTortaTiempoTrazos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnTortaTiempoTrazos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTortaTiempoTrazos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTortaTiempoTrazos.Image = ((System.Drawing.Image)(resources.GetObject("btnTortaTiempoTrazos.Image")));
            this.btnTortaTiempoTrazos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTortaTiempoTrazos.Location = new System.Drawing.Point(953, 42);
            this.btnTortaTiempoTrazos.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnTortaTiempoTrazos.Name = "btnTortaTiempoTrazos";
            this.btnTortaTiempoTrazos.Size = new System.Drawing.Size(90, 97);
            this.btnTortaTiempoTrazos.TabIndex = 61;
            this.btnTortaTiempoTrazos.Tag = "0";
            this.btnTortaTiempoTrazos.Text = "Tiempo por tipo de trazo";
            this.btnTortaTiempoTrazos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTortaTiempoTrazos.UseVisualStyleBackColor = true;
            this.btnTortaTiempoTrazos.Click += new System.EventHandler(this.TortaTiemposTrazosButton_Click);
            // 
            // graficoComparacionChartControl
            // 
            this.graficoComparacionChartControl.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            this.graficoComparacionChartControl.CalcRegions = false;
            this.graficoComparacionChartControl.ChartArea.AutoScale = true;
            this.graficoComparacionChartControl.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.graficoComparacionChartControl.ChartArea.CursorLocation = new System.Drawing.Point(0, 0);
            this.graficoComparacionChartControl.ChartArea.CursorReDraw = false;
            this.graficoComparacionChartControl.DataSourceName = "[none]";
            this.graficoComparacionChartControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graficoComparacionChartControl.IsWindowLess = false;
            this.graficoComparacionChartControl.KeyZoom = true;
            this.graficoComparacionChartControl.Legend.Location = new System.Drawing.Point(1052, 39);
            this.graficoComparacionChartControl.Legend.Margin = new System.Windows.Forms.Padding(4);
            this.graficoComparacionChartControl.Legend.Visible = false;
            this.graficoComparacionChartControl.Localize = null;
            this.graficoComparacionChartControl.Location = new System.Drawing.Point(354, 523);
            this.graficoComparacionChartControl.Margin = new System.Windows.Forms.Padding(4);
            this.graficoComparacionChartControl.Name = "graficoComparacionChartControl";
            this.graficoComparacionChartControl.PrimaryXAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.graficoComparacionChartControl.PrimaryXAxis.Margin = true;
            this.graficoComparacionChartControl.PrimaryXAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.graficoComparacionChartControl.PrimaryYAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.graficoComparacionChartControl.PrimaryYAxis.Margin = true;
            this.graficoComparacionChartControl.PrimaryYAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.graficoComparacionChartControl.ScrollPrecision = 1;
            this.graficoComparacionChartControl.Size = new System.Drawing.Size(842, 176);
            this.graficoComparacionChartControl.TabIndex = 65;
            this.graficoComparacionChartControl.Title.Name = "Default";
            this.graficoComparacionChartControl.ToolBar.EnableDefaultItems = false;
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionChartSaveItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionChartCopyItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionChartPrintItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionChartPrintPreviewItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionChartSplitter);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionPaletteItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionStyleItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionTypeItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionSeries3DItem);
            this.graficoComparacionChartControl.ToolBar.Items.Add(graficoComparacionShowLegendItem);
            this.graficoComparacionChartControl.VisualTheme = "";
            this.graficoComparacionChartControl.ChartFormatAxisLabel += new Syncfusion.Windows.Forms.Chart.ChartFormatAxisLabelEventHandler(this.Grafico3ChartControl_ChartFormatAxisLabel);
            this.graficoComparacionChartControl.ChartRegionMouseDown += new Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventHandler(this.Grafico3ChartControl_ChartRegionMouseDown);
            // 
            // btnResetEscala
            // 
            this.btnResetEscala.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetEscala.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetEscala.Location = new System.Drawing.Point(344, 14);
            this.btnResetEscala.Margin = new System.Windows.Forms.Padding(4);
            this.btnResetEscala.Name = "btnResetEscala";
            this.btnResetEscala.Size = new System.Drawing.Size(107, 29);
            this.btnResetEscala.TabIndex = 67;
            this.btnResetEscala.Text = "Reset";
            this.btnResetEscala.UseVisualStyleBackColor = true;
            this.btnResetEscala.Click += new System.EventHandler(this.btnResetEscala_Click);
            // 
            // lblEscalaX
            // 
            this.lblEscalaX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEscalaX.Location = new System.Drawing.Point(12, 21);
            this.lblEscalaX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEscalaX.Name = "lblEscalaX";
            this.lblEscalaX.Size = new System.Drawing.Size(33, 16);
            this.lblEscalaX.TabIndex = 77;
            this.lblEscalaX.Text = "X";
            this.lblEscalaX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEscalaY
            // 
            this.lblEscalaY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEscalaY.Location = new System.Drawing.Point(117, 21);
            this.lblEscalaY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEscalaY.Name = "lblEscalaY";
            this.lblEscalaY.Size = new System.Drawing.Size(36, 16);
            this.lblEscalaY.TabIndex = 78;
            this.lblEscalaY.Text = "Y";
            this.lblEscalaY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAplicaEscala
            // 
            this.btnAplicaEscala.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAplicaEscala.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAplicaEscala.Location = new System.Drawing.Point(229, 14);
            this.btnAplicaEscala.Margin = new System.Windows.Forms.Padding(4);
            this.btnAplicaEscala.Name = "btnAplicaEscala";
            this.btnAplicaEscala.Size = new System.Drawing.Size(107, 29);
            this.btnAplicaEscala.TabIndex = 81;
            this.btnAplicaEscala.Text = "Aplicar";
            this.btnAplicaEscala.UseVisualStyleBackColor = true;
            this.btnAplicaEscala.Click += new System.EventHandler(this.btnAplicaEscala_Click);
            // 
            // gbEscaladoManual
            // 
            this.gbEscaladoManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEscaladoManual.Controls.Add(this.txtXManualZoom);
            this.gbEscaladoManual.Controls.Add(this.btnAplicaEscala);
            this.gbEscaladoManual.Controls.Add(this.btnResetEscala);
            this.gbEscaladoManual.Controls.Add(this.txtYManualZoom);
            this.gbEscaladoManual.Controls.Add(this.lblEscalaX);
            this.gbEscaladoManual.Controls.Add(this.lblEscalaY);
            this.gbEscaladoManual.Location = new System.Drawing.Point(53, 705);
            this.gbEscaladoManual.Margin = new System.Windows.Forms.Padding(2);
            this.gbEscaladoManual.Name = "gbEscaladoManual";
            this.gbEscaladoManual.Padding = new System.Windows.Forms.Padding(2);
            this.gbEscaladoManual.Size = new System.Drawing.Size(531, 47);
            this.gbEscaladoManual.TabIndex = 82;
            this.gbEscaladoManual.TabStop = false;
            this.gbEscaladoManual.Text = "Escalado Manual";
            // 
            // txtXManualZoom
            // 
            this.txtXManualZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtXManualZoom.Location = new System.Drawing.Point(52, 18);
            this.txtXManualZoom.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.txtXManualZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtXManualZoom.Name = "txtXManualZoom";
            this.txtXManualZoom.Size = new System.Drawing.Size(62, 20);
            this.txtXManualZoom.TabIndex = 83;
            this.txtXManualZoom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtXManualZoom.ThousandsSeparator = true;
            this.txtXManualZoom.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // txtYManualZoom
            // 
            this.txtYManualZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtYManualZoom.Location = new System.Drawing.Point(160, 18);
            this.txtYManualZoom.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.txtYManualZoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtYManualZoom.Name = "txtYManualZoom";
            this.txtYManualZoom.Size = new System.Drawing.Size(62, 20);
            this.txtYManualZoom.TabIndex = 84;
            this.txtYManualZoom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtYManualZoom.ThousandsSeparator = true;
            this.txtYManualZoom.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // btnZoomMoveLeft
            // 
            this.btnZoomMoveLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomMoveLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveLeft.Location = new System.Drawing.Point(1048, 709);
            this.btnZoomMoveLeft.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveLeft.Name = "btnZoomMoveLeft";
            this.btnZoomMoveLeft.Size = new System.Drawing.Size(44, 38);
            this.btnZoomMoveLeft.TabIndex = 83;
            this.btnZoomMoveLeft.Text = "⭠";
            this.btnZoomMoveLeft.UseVisualStyleBackColor = true;
            this.btnZoomMoveLeft.Click += new System.EventHandler(this.btnZoomMoveLeft_Click);
            // 
            // btnZoomMoveRight
            // 
            this.btnZoomMoveRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomMoveRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveRight.Location = new System.Drawing.Point(1100, 709);
            this.btnZoomMoveRight.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveRight.Name = "btnZoomMoveRight";
            this.btnZoomMoveRight.Size = new System.Drawing.Size(44, 38);
            this.btnZoomMoveRight.TabIndex = 84;
            this.btnZoomMoveRight.Text = "⭢";
            this.btnZoomMoveRight.UseVisualStyleBackColor = true;
            this.btnZoomMoveRight.Click += new System.EventHandler(this.btnZoomMoveRight_Click);
            // 
            // btnZoomMoveDown
            // 
            this.btnZoomMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveDown.Location = new System.Drawing.Point(7, 280);
            this.btnZoomMoveDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveDown.Name = "btnZoomMoveDown";
            this.btnZoomMoveDown.Size = new System.Drawing.Size(38, 44);
            this.btnZoomMoveDown.TabIndex = 85;
            this.btnZoomMoveDown.Text = "⭣";
            this.btnZoomMoveDown.UseVisualStyleBackColor = true;
            this.btnZoomMoveDown.Click += new System.EventHandler(this.btnZoomMoveDown_Click);
            // 
            // btnZoomMoveUp
            // 
            this.btnZoomMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveUp.Location = new System.Drawing.Point(7, 228);
            this.btnZoomMoveUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveUp.Name = "btnZoomMoveUp";
            this.btnZoomMoveUp.Size = new System.Drawing.Size(38, 44);
            this.btnZoomMoveUp.TabIndex = 86;
            this.btnZoomMoveUp.Text = "⭡";
            this.btnZoomMoveUp.UseVisualStyleBackColor = true;
            this.btnZoomMoveUp.Click += new System.EventHandler(this.btnZoomMoveUp_Click);
            // 
            // btnZoomMoveLeft2
            // 
            this.btnZoomMoveLeft2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomMoveLeft2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveLeft2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveLeft2.Location = new System.Drawing.Point(996, 709);
            this.btnZoomMoveLeft2.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveLeft2.Name = "btnZoomMoveLeft2";
            this.btnZoomMoveLeft2.Size = new System.Drawing.Size(44, 38);
            this.btnZoomMoveLeft2.TabIndex = 87;
            this.btnZoomMoveLeft2.Text = "⇇";
            this.btnZoomMoveLeft2.UseVisualStyleBackColor = true;
            this.btnZoomMoveLeft2.Click += new System.EventHandler(this.btnZoomMoveLeft2_Click);
            // 
            // btnZoomMoveRight2
            // 
            this.btnZoomMoveRight2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomMoveRight2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveRight2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveRight2.Location = new System.Drawing.Point(1152, 709);
            this.btnZoomMoveRight2.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveRight2.Name = "btnZoomMoveRight2";
            this.btnZoomMoveRight2.Size = new System.Drawing.Size(44, 38);
            this.btnZoomMoveRight2.TabIndex = 88;
            this.btnZoomMoveRight2.Text = "⇉";
            this.btnZoomMoveRight2.UseVisualStyleBackColor = true;
            this.btnZoomMoveRight2.Click += new System.EventHandler(this.btnZoomMoveRight2_Click);
            // 
            // btnZoomMoveUp2
            // 
            this.btnZoomMoveUp2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveUp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveUp2.Location = new System.Drawing.Point(7, 176);
            this.btnZoomMoveUp2.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveUp2.Name = "btnZoomMoveUp2";
            this.btnZoomMoveUp2.Size = new System.Drawing.Size(38, 44);
            this.btnZoomMoveUp2.TabIndex = 90;
            this.btnZoomMoveUp2.Text = "⇈";
            this.btnZoomMoveUp2.UseVisualStyleBackColor = true;
            this.btnZoomMoveUp2.Click += new System.EventHandler(this.btnZoomMoveUp2_Click);
            // 
            // btnZoomMoveDown2
            // 
            this.btnZoomMoveDown2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomMoveDown2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomMoveDown2.Location = new System.Drawing.Point(7, 332);
            this.btnZoomMoveDown2.Margin = new System.Windows.Forms.Padding(4);
            this.btnZoomMoveDown2.Name = "btnZoomMoveDown2";
            this.btnZoomMoveDown2.Size = new System.Drawing.Size(38, 44);
            this.btnZoomMoveDown2.TabIndex = 89;
            this.btnZoomMoveDown2.Text = "⇊";
            this.btnZoomMoveDown2.UseVisualStyleBackColor = true;
            this.btnZoomMoveDown2.Click += new System.EventHandler(this.btnZoomMoveDown2_Click);
            // 
            // btnGrafLineaAcel
            // 
            this.btnGrafLineaAcel.BackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaAcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaAcel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaAcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaAcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaAcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaAcel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaAcel.Image")));
            this.btnGrafLineaAcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaAcel.Location = new System.Drawing.Point(102, 42);
            this.btnGrafLineaAcel.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafLineaAcel.Name = "btnGrafLineaAcel";
            this.btnGrafLineaAcel.Size = new System.Drawing.Size(90, 97);
            this.btnGrafLineaAcel.TabIndex = 91;
            this.btnGrafLineaAcel.Tag = "0";
            this.btnGrafLineaAcel.Text = "Línea de Aceleración";
            this.btnGrafLineaAcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaAcel.UseVisualStyleBackColor = true;
            this.btnGrafLineaAcel.Click += new System.EventHandler(this.btnGrafLineaAcel_Click);
            // 
            // btnGrafBarraNipLongitud
            // 
            this.btnGrafBarraNipLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraNipLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraNipLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraNipLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraNipLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraNipLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraNipLongitud.Image")));
            this.btnGrafBarraNipLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraNipLongitud.Location = new System.Drawing.Point(575, 42);
            this.btnGrafBarraNipLongitud.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraNipLongitud.Name = "btnGrafBarraNipLongitud";
            this.btnGrafBarraNipLongitud.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraNipLongitud.TabIndex = 92;
            this.btnGrafBarraNipLongitud.Tag = "0";
            this.btnGrafBarraNipLongitud.Text = "NIP por \r\ncm";
            this.btnGrafBarraNipLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraNipLongitud.UseVisualStyleBackColor = true;
            this.btnGrafBarraNipLongitud.Click += new System.EventHandler(this.btnGrafBarraNipLongitud_Click);
            // 
            // lblChartName1
            // 
            this.lblChartName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChartName1.BackColor = System.Drawing.Color.White;
            this.lblChartName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChartName1.Location = new System.Drawing.Point(354, 322);
            this.lblChartName1.Name = "lblChartName1";
            this.lblChartName1.Size = new System.Drawing.Size(334, 18);
            this.lblChartName1.TabIndex = 94;
            this.lblChartName1.Text = "Titulo grafico 1";
            this.lblChartName1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // grafico1ChartControl
            // 
            this.grafico1ChartControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grafico1ChartControl.CalcRegions = false;
            this.grafico1ChartControl.ChartArea.AutoScale = true;
            this.grafico1ChartControl.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.grafico1ChartControl.ChartArea.CursorLocation = new System.Drawing.Point(0, 0);
            this.grafico1ChartControl.ChartArea.CursorReDraw = false;
            this.grafico1ChartControl.DataSourceName = "[none]";
            this.grafico1ChartControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grafico1ChartControl.IsWindowLess = false;
            this.grafico1ChartControl.KeyZoom = true;
            this.grafico1ChartControl.Legend.Location = new System.Drawing.Point(1052, 39);
            this.grafico1ChartControl.Legend.Margin = new System.Windows.Forms.Padding(4);
            this.grafico1ChartControl.Legend.Visible = false;
            this.grafico1ChartControl.Localize = null;
            this.grafico1ChartControl.Location = new System.Drawing.Point(354, 176);
            this.grafico1ChartControl.Margin = new System.Windows.Forms.Padding(4);
            this.grafico1ChartControl.Name = "grafico1ChartControl";
            this.grafico1ChartControl.PrimaryXAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico1ChartControl.PrimaryXAxis.Margin = true;
            this.grafico1ChartControl.PrimaryXAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico1ChartControl.PrimaryYAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico1ChartControl.PrimaryYAxis.Margin = true;
            this.grafico1ChartControl.PrimaryYAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico1ChartControl.ScrollPrecision = 1;
            this.grafico1ChartControl.Size = new System.Drawing.Size(842, 168);
            this.grafico1ChartControl.TabIndex = 65;
            this.grafico1ChartControl.Title.Name = "Default";
            this.grafico1ChartControl.ToolBar.EnableDefaultItems = false;
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionChartSaveItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionChartCopyItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionChartPrintItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionChartPrintPreviewItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionChartSplitter);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionPaletteItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionStyleItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionTypeItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionSeries3DItem);
            this.grafico1ChartControl.ToolBar.Items.Add(graficoComparacionShowLegendItem);
            this.grafico1ChartControl.VisualTheme = "";
            this.grafico1ChartControl.ChartFormatAxisLabel += new Syncfusion.Windows.Forms.Chart.ChartFormatAxisLabelEventHandler(this.GraficoChartControl_ChartFormatAxisLabel);
            this.grafico1ChartControl.ChartRegionMouseDown += new Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventHandler(this.GraficoChartControl_ChartRegionMouseDown);
            // 
            // lblChartName2
            // 
            this.lblChartName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChartName2.BackColor = System.Drawing.Color.White;
            this.lblChartName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChartName2.Location = new System.Drawing.Point(354, 491);
            this.lblChartName2.Name = "lblChartName2";
            this.lblChartName2.Size = new System.Drawing.Size(331, 22);
            this.lblChartName2.TabIndex = 95;
            this.lblChartName2.Text = "Titulo grafico 2";
            this.lblChartName2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // grafico2ChartControl
            // 
            this.grafico2ChartControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grafico2ChartControl.CalcRegions = false;
            this.grafico2ChartControl.ChartArea.AutoScale = true;
            this.grafico2ChartControl.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.grafico2ChartControl.ChartArea.CursorLocation = new System.Drawing.Point(0, 0);
            this.grafico2ChartControl.ChartArea.CursorReDraw = false;
            this.grafico2ChartControl.DataSourceName = "[none]";
            this.grafico2ChartControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grafico2ChartControl.IsWindowLess = false;
            this.grafico2ChartControl.KeyZoom = true;
            this.grafico2ChartControl.Legend.Location = new System.Drawing.Point(1052, 39);
            this.grafico2ChartControl.Legend.Margin = new System.Windows.Forms.Padding(4);
            this.grafico2ChartControl.Legend.Visible = false;
            this.grafico2ChartControl.Localize = null;
            this.grafico2ChartControl.Location = new System.Drawing.Point(355, 353);
            this.grafico2ChartControl.Margin = new System.Windows.Forms.Padding(4);
            this.grafico2ChartControl.Name = "grafico2ChartControl";
            this.grafico2ChartControl.PrimaryXAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico2ChartControl.PrimaryXAxis.Margin = true;
            this.grafico2ChartControl.PrimaryXAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico2ChartControl.PrimaryYAxis.LogLabelsDisplayMode = Syncfusion.Windows.Forms.Chart.LogLabelsDisplayMode.Default;
            this.grafico2ChartControl.PrimaryYAxis.Margin = true;
            this.grafico2ChartControl.PrimaryYAxis.TitleColor = System.Drawing.SystemColors.ControlText;
            this.grafico2ChartControl.ScrollPrecision = 1;
            this.grafico2ChartControl.Size = new System.Drawing.Size(842, 162);
            this.grafico2ChartControl.TabIndex = 65;
            this.grafico2ChartControl.Title.Name = "Default";
            this.grafico2ChartControl.ToolBar.EnableDefaultItems = false;
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionChartSaveItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionChartCopyItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionChartPrintItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionChartPrintPreviewItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionChartSplitter);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionPaletteItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionStyleItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionTypeItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionSeries3DItem);
            this.grafico2ChartControl.ToolBar.Items.Add(graficoComparacionShowLegendItem);
            this.grafico2ChartControl.VisualTheme = "";
            this.grafico2ChartControl.ChartFormatAxisLabel += new Syncfusion.Windows.Forms.Chart.ChartFormatAxisLabelEventHandler(this.Grafico2ChartControl_ChartFormatAxisLabel);
            this.grafico2ChartControl.ChartRegionMouseDown += new Syncfusion.Windows.Forms.Chart.ChartRegionMouseEventHandler(this.Grafico2ChartControl_ChartRegionMouseDown);
            // 
            // lblChartComparacion
            // 
            this.lblChartComparacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChartComparacion.BackColor = System.Drawing.Color.White;
            this.lblChartComparacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChartComparacion.Location = new System.Drawing.Point(360, 677);
            this.lblChartComparacion.Name = "lblChartComparacion";
            this.lblChartComparacion.Size = new System.Drawing.Size(482, 19);
            this.lblChartComparacion.TabIndex = 96;
            this.lblChartComparacion.Text = "Comparación (%)";
            this.lblChartComparacion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelLoader
            // 
            this.panelLoader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLoader.Controls.Add(this.progressBar);
            this.panelLoader.Location = new System.Drawing.Point(7, 176);
            this.panelLoader.Name = "panelLoader";
            this.panelLoader.Size = new System.Drawing.Size(1189, 571);
            this.panelLoader.TabIndex = 95;
            this.panelLoader.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackMultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.BackSegments = false;
            this.progressBar.CustomText = null;
            this.progressBar.CustomWaitingRender = false;
            this.progressBar.ForegroundImage = null;
            this.progressBar.Location = new System.Drawing.Point(244, 259);
            this.progressBar.MultipleColors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            this.progressBar.Name = "progressBar";
            this.progressBar.SegmentWidth = 12;
            this.progressBar.Size = new System.Drawing.Size(708, 35);
            this.progressBar.TabIndex = 93;
            this.progressBar.WaitingGradientWidth = 400;
            // 
            // panReprodGrafo1
            // 
            this.panReprodGrafo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panReprodGrafo1.AutoScroll = true;
            this.panReprodGrafo1.BackColor = System.Drawing.Color.White;
            this.panReprodGrafo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panReprodGrafo1.Location = new System.Drawing.Point(53, 176);
            this.panReprodGrafo1.Margin = new System.Windows.Forms.Padding(4);
            this.panReprodGrafo1.Name = "panReprodGrafo1";
            this.panReprodGrafo1.ScrollDisabled = true;
            this.panReprodGrafo1.Size = new System.Drawing.Size(294, 168);
            this.panReprodGrafo1.TabIndex = 97;
            // 
            // panReprodGrafo2
            // 
            this.panReprodGrafo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panReprodGrafo2.AutoScroll = true;
            this.panReprodGrafo2.BackColor = System.Drawing.Color.White;
            this.panReprodGrafo2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panReprodGrafo2.Location = new System.Drawing.Point(53, 352);
            this.panReprodGrafo2.Margin = new System.Windows.Forms.Padding(4);
            this.panReprodGrafo2.Name = "panReprodGrafo2";
            this.panReprodGrafo2.ScrollDisabled = true;
            this.panReprodGrafo2.Size = new System.Drawing.Size(294, 163);
            this.panReprodGrafo2.TabIndex = 98;
            // 
            // panReprodGrafoComparacion
            // 
            this.panReprodGrafoComparacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panReprodGrafoComparacion.AutoScroll = true;
            this.panReprodGrafoComparacion.BackColor = System.Drawing.Color.White;
            this.panReprodGrafoComparacion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panReprodGrafoComparacion.Location = new System.Drawing.Point(53, 523);
            this.panReprodGrafoComparacion.Margin = new System.Windows.Forms.Padding(4);
            this.panReprodGrafoComparacion.Name = "panReprodGrafoComparacion";
            this.panReprodGrafoComparacion.ScrollDisabled = true;
            this.panReprodGrafoComparacion.Size = new System.Drawing.Size(294, 176);
            this.panReprodGrafoComparacion.TabIndex = 98;
            // 
            // btnGrafBarraNivLongitud
            // 
            this.btnGrafBarraNivLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraNivLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraNivLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraNivLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraNivLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraNivLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraNivLongitud.Image")));
            this.btnGrafBarraNivLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraNivLongitud.Location = new System.Drawing.Point(387, 42);
            this.btnGrafBarraNivLongitud.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.btnGrafBarraNivLongitud.Name = "btnGrafBarraNivLongitud";
            this.btnGrafBarraNivLongitud.Size = new System.Drawing.Size(90, 97);
            this.btnGrafBarraNivLongitud.TabIndex = 99;
            this.btnGrafBarraNivLongitud.Tag = "0";
            this.btnGrafBarraNivLongitud.Text = "NIV por \r\ncm";
            this.btnGrafBarraNivLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraNivLongitud.UseVisualStyleBackColor = true;
            this.btnGrafBarraNivLongitud.Click += new System.EventHandler(this.btnGrafBarraNivLongitud_Click);
            // 
            // AnalisisGraficoComparacionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1211, 756);
            this.Controls.Add(this.btnGrafBarraNivLongitud);
            this.Controls.Add(this.lblChartName1);
            this.Controls.Add(this.panReprodGrafo2);
            this.Controls.Add(this.panReprodGrafoComparacion);
            this.Controls.Add(this.panReprodGrafo1);
            this.Controls.Add(this.lblChartName2);
            this.Controls.Add(this.btnGrafBarraNipLongitud);
            this.Controls.Add(this.btnGrafLineaAcel);
            this.Controls.Add(this.grafico2ChartControl);
            this.Controls.Add(this.btnZoomMoveUp2);
            this.Controls.Add(this.lblChartComparacion);
            this.Controls.Add(this.btnZoomMoveDown2);
            this.Controls.Add(this.grafico1ChartControl);
            this.Controls.Add(this.btnZoomMoveLeft2);
            this.Controls.Add(this.btnZoomMoveRight2);
            this.Controls.Add(this.graficoComparacionChartControl);
            this.Controls.Add(this.btnZoomMoveLeft);
            this.Controls.Add(this.btnZoomMoveUp);
            this.Controls.Add(this.btnZoomMoveRight);
            this.Controls.Add(this.btnZoomMoveDown);
            this.Controls.Add(this.gbEscaladoManual);
            this.Controls.Add(this.btnTortaTiempoTrazos);
            this.Controls.Add(this.btnVerFasesSoloFisicas);
            this.Controls.Add(this.btnVerFasesTodas);
            this.Controls.Add(this.btnVerFasesSoloAereas);
            this.Controls.Add(this.btnTortaTrazos);
            this.Controls.Add(this.btnGrafBarraTiempo);
            this.Controls.Add(this.btnGrafBarraHilo);
            this.Controls.Add(this.btnGrafBarraPres);
            this.Controls.Add(this.btnGrafBarraVel);
            this.Controls.Add(this.btnGrafLineaPres);
            this.Controls.Add(this.btnGrafLineaVel);
            this.Controls.Add(this.tsMenu);
            this.Controls.Add(this.lblTituloGrafico1);
            this.Controls.Add(this.panelLoader);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(50, 50);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1200, 700);
            this.Name = "AnalisisGraficoComparacionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gráficos de Análisis (*) - e-Graphing (con el soporte de Microsoft y Sync Fusion)";
            this.Load += new System.EventHandler(this.AnalisisGraficoComparacionForm_Load);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.gbEscaladoManual.ResumeLayout(false);
            ((ISupportInitialize)(this.txtXManualZoom)).EndInit();
            ((ISupportInitialize)(this.txtYManualZoom)).EndInit();
            this.panelLoader.ResumeLayout(false);
            ((ISupportInitialize)(this.progressBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTituloGrafico1;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripDropDownButton tsExportar;
        private System.Windows.Forms.ToolStripMenuItem tsExportarImagen;
        private System.Windows.Forms.ToolStripMenuItem tsExportar1;
        private System.Windows.Forms.ToolStripMenuItem tsExportar2;
        private System.Windows.Forms.ToolStripMenuItem tsExportarComparado;
        private System.Windows.Forms.ToolStripMenuItem tsExportarTodo;
        private System.Windows.Forms.ToolStripMenuItem tsExportarInforme;
        private System.Windows.Forms.ToolStripButton tsVerInfo;
        private System.Windows.Forms.ToolStripButton tsReprodSimult;
        private System.Windows.Forms.ToolStripDropDownButton tsVerGrafo;
        private System.Windows.Forms.ToolStripMenuItem tsVerGrafo1;
        private System.Windows.Forms.ToolStripMenuItem tsVerGrafo2;
        private System.Windows.Forms.ToolStripMenuItem tsAnalizarGrafos;
        private System.Windows.Forms.ToolStripButton tsElegirFondo;
        private System.Windows.Forms.ToolStripButton tsQuitarFondo;
        private System.Windows.Forms.Button btnVerFasesSoloFisicas;
        private System.Windows.Forms.Button btnVerFasesTodas;
        private System.Windows.Forms.Button btnVerFasesSoloAereas;
        private System.Windows.Forms.Button btnGrafBarraTiempo;
        private System.Windows.Forms.Button btnGrafBarraHilo;
        private System.Windows.Forms.Button btnGrafBarraPres;
        private System.Windows.Forms.Button btnGrafBarraVel;
        private System.Windows.Forms.Button btnGrafLineaPres;
        private System.Windows.Forms.Button btnGrafLineaVel;
        private System.Windows.Forms.Button btnTortaTrazos;
        private System.Windows.Forms.Button btnTortaTiempoTrazos;
        private Syncfusion.Windows.Forms.Chart.ChartControl graficoComparacionChartControl;
        private System.Windows.Forms.Button btnResetEscala;
        private System.Windows.Forms.Label lblEscalaX;
        private System.Windows.Forms.Label lblEscalaY;
        private System.Windows.Forms.Button btnAplicaEscala;
        private System.Windows.Forms.GroupBox gbEscaladoManual;
        private System.Windows.Forms.NumericUpDown txtXManualZoom;
        private System.Windows.Forms.NumericUpDown txtYManualZoom;
        private System.Windows.Forms.Button btnZoomMoveLeft;
        private System.Windows.Forms.Button btnZoomMoveRight;
        private System.Windows.Forms.Button btnZoomMoveDown;
        private System.Windows.Forms.Button btnZoomMoveUp;
        private System.Windows.Forms.Button btnZoomMoveLeft2;
        private System.Windows.Forms.Button btnZoomMoveRight2;
        private System.Windows.Forms.Button btnZoomMoveUp2;
        private System.Windows.Forms.Button btnZoomMoveDown2;
        private System.Windows.Forms.Button btnGrafLineaAcel;
        private System.Windows.Forms.Button btnGrafBarraNipLongitud;
        private System.Windows.Forms.Label lblChartName1;
        private Syncfusion.Windows.Forms.Chart.ChartControl grafico1ChartControl;
        private System.Windows.Forms.Label lblChartName2;
        private Syncfusion.Windows.Forms.Chart.ChartControl grafico2ChartControl;
        private System.Windows.Forms.Label lblChartComparacion;
        private System.Windows.Forms.Panel panelLoader;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBar;
        private dallalor.Desktop.UserControls.PanelUnScrollable panReprodGrafo1;
        private dallalor.Desktop.UserControls.PanelUnScrollable panReprodGrafo2;
        private dallalor.Desktop.UserControls.PanelUnScrollable panReprodGrafoComparacion;
        private System.Windows.Forms.Button btnGrafBarraNivLongitud;
    }
}
