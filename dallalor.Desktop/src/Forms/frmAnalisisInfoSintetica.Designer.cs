namespace dallalor.Desktop.Forms
{
    partial class frmAnalisisInfoSintetica
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnalisisInfoSintetica));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsExportarImagen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportarTabla = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvDatosHilos = new System.Windows.Forms.DataGridView();
            this.dgvDatosVelocidad = new System.Windows.Forms.DataGridView();
            this.dgvDatosTiempo = new System.Windows.Forms.DataGridView();
            this.dgvDatosPresion = new System.Windows.Forms.DataGridView();
            this.dgvDatosAceleracion = new System.Windows.Forms.DataGridView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageDatosHilos = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeLongitud = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaLongitud = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaLongitud = new System.Windows.Forms.NumericUpDown();
            this.tabPageDatosVelocidad = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeVelocidad = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaVelocidad = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaVelocidad = new System.Windows.Forms.NumericUpDown();
            this.tabPageDatosAceleracion = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeAceleracion = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaAceleracion = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaAceleracion = new System.Windows.Forms.NumericUpDown();
            this.tabPageDatosNIV = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeNiv = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaNiv = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaNiv = new System.Windows.Forms.NumericUpDown();
            this.dgvDatosNiv = new System.Windows.Forms.DataGridView();
            this.tabPageDatosNIVLongitud = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeNivLongitud = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaNivLongitud = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaNivLongitud = new System.Windows.Forms.NumericUpDown();
            this.dgvDatosNivLongitud = new System.Windows.Forms.DataGridView();
            this.tabPageDatosTiempo = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeTiempo = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaTiempo = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaTiempo = new System.Windows.Forms.NumericUpDown();
            this.tabPageDatosPresion = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajePresion = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaPresion = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaPresion = new System.Windows.Forms.NumericUpDown();
            this.tabPageDatosNIP = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeNip = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaNip = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaNip = new System.Windows.Forms.NumericUpDown();
            this.dgvDatosNip = new System.Windows.Forms.DataGridView();
            this.tabPageDatosNIPLongitud = new System.Windows.Forms.TabPage();
            this.gbAplicarPorcentajeNipLongitud = new System.Windows.Forms.GroupBox();
            this.lblPorcentajeToleranciaNipLongitud = new System.Windows.Forms.Label();
            this.numPorcentajeToleranciaNipLongitud = new System.Windows.Forms.NumericUpDown();
            this.dgvDatosNipLongitud = new System.Windows.Forms.DataGridView();
            this.gbVerificacion = new System.Windows.Forms.GroupBox();
            this.dgvResumenVerificacion = new System.Windows.Forms.DataGridView();
            this.tsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosHilos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosVelocidad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosTiempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosPresion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosAceleracion)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageDatosHilos.SuspendLayout();
            this.gbAplicarPorcentajeLongitud.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaLongitud)).BeginInit();
            this.tabPageDatosVelocidad.SuspendLayout();
            this.gbAplicarPorcentajeVelocidad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaVelocidad)).BeginInit();
            this.tabPageDatosAceleracion.SuspendLayout();
            this.gbAplicarPorcentajeAceleracion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaAceleracion)).BeginInit();
            this.tabPageDatosNIV.SuspendLayout();
            this.gbAplicarPorcentajeNiv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNiv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNiv)).BeginInit();
            this.tabPageDatosNIVLongitud.SuspendLayout();
            this.gbAplicarPorcentajeNivLongitud.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNivLongitud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNivLongitud)).BeginInit();
            this.tabPageDatosTiempo.SuspendLayout();
            this.gbAplicarPorcentajeTiempo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaTiempo)).BeginInit();
            this.tabPageDatosPresion.SuspendLayout();
            this.gbAplicarPorcentajePresion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaPresion)).BeginInit();
            this.tabPageDatosNIP.SuspendLayout();
            this.gbAplicarPorcentajeNip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNip)).BeginInit();
            this.tabPageDatosNIPLongitud.SuspendLayout();
            this.gbAplicarPorcentajeNipLongitud.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNipLongitud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNipLongitud)).BeginInit();
            this.gbVerificacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResumenVerificacion)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMenu
            // 
            this.tsMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsMenu.Font = new System.Drawing.Font("Segoe UI Semilight", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportar});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(370, 31);
            this.tsMenu.TabIndex = 50;
            // 
            // tsExportar
            // 
            this.tsExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportarImagen,
            this.tsExportarTabla});
            this.tsExportar.Image = ((System.Drawing.Image)(resources.GetObject("tsExportar.Image")));
            this.tsExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExportar.Name = "tsExportar";
            this.tsExportar.Size = new System.Drawing.Size(87, 28);
            this.tsExportar.Text = "Exportar";
            // 
            // tsExportarImagen
            // 
            this.tsExportarImagen.Image = ((System.Drawing.Image)(resources.GetObject("tsExportarImagen.Image")));
            this.tsExportarImagen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportarImagen.Name = "tsExportarImagen";
            this.tsExportarImagen.Size = new System.Drawing.Size(157, 30);
            this.tsExportarImagen.Text = "Imagen";
            this.tsExportarImagen.Click += new System.EventHandler(this.tsExportarImagen_Click);
            // 
            // tsExportarTabla
            // 
            this.tsExportarTabla.Image = ((System.Drawing.Image)(resources.GetObject("tsExportarTabla.Image")));
            this.tsExportarTabla.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsExportarTabla.Name = "tsExportarTabla";
            this.tsExportarTabla.Size = new System.Drawing.Size(157, 30);
            this.tsExportarTabla.Text = "Tabla de datos";
            this.tsExportarTabla.Click += new System.EventHandler(this.tsExportarTabla_Click);
            // 
            // dgvDatosHilos
            // 
            this.dgvDatosHilos.AllowUserToAddRows = false;
            this.dgvDatosHilos.AllowUserToDeleteRows = false;
            this.dgvDatosHilos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosHilos.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosHilos.ColumnHeadersHeight = 29;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosHilos.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDatosHilos.Location = new System.Drawing.Point(4, 5);
            this.dgvDatosHilos.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosHilos.Name = "dgvDatosHilos";
            this.dgvDatosHilos.RowHeadersVisible = false;
            this.dgvDatosHilos.RowHeadersWidth = 51;
            this.dgvDatosHilos.RowTemplate.Height = 24;
            this.dgvDatosHilos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosHilos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosHilos.ShowCellErrors = false;
            this.dgvDatosHilos.ShowCellToolTips = false;
            this.dgvDatosHilos.ShowEditingIcon = false;
            this.dgvDatosHilos.ShowRowErrors = false;
            this.dgvDatosHilos.Size = new System.Drawing.Size(336, 202);
            this.dgvDatosHilos.TabIndex = 57;
            // 
            // dgvDatosVelocidad
            // 
            this.dgvDatosVelocidad.AllowUserToAddRows = false;
            this.dgvDatosVelocidad.AllowUserToDeleteRows = false;
            this.dgvDatosVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosVelocidad.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosVelocidad.ColumnHeadersHeight = 29;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosVelocidad.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDatosVelocidad.Location = new System.Drawing.Point(4, 5);
            this.dgvDatosVelocidad.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosVelocidad.Name = "dgvDatosVelocidad";
            this.dgvDatosVelocidad.RowHeadersVisible = false;
            this.dgvDatosVelocidad.RowHeadersWidth = 51;
            this.dgvDatosVelocidad.RowTemplate.Height = 24;
            this.dgvDatosVelocidad.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosVelocidad.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosVelocidad.ShowCellErrors = false;
            this.dgvDatosVelocidad.ShowCellToolTips = false;
            this.dgvDatosVelocidad.ShowEditingIcon = false;
            this.dgvDatosVelocidad.ShowRowErrors = false;
            this.dgvDatosVelocidad.Size = new System.Drawing.Size(336, 254);
            this.dgvDatosVelocidad.TabIndex = 58;
            // 
            // dgvDatosTiempo
            // 
            this.dgvDatosTiempo.AllowUserToAddRows = false;
            this.dgvDatosTiempo.AllowUserToDeleteRows = false;
            this.dgvDatosTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosTiempo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosTiempo.ColumnHeadersHeight = 29;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosTiempo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDatosTiempo.Location = new System.Drawing.Point(4, 5);
            this.dgvDatosTiempo.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosTiempo.Name = "dgvDatosTiempo";
            this.dgvDatosTiempo.RowHeadersVisible = false;
            this.dgvDatosTiempo.RowHeadersWidth = 51;
            this.dgvDatosTiempo.RowTemplate.Height = 24;
            this.dgvDatosTiempo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosTiempo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosTiempo.ShowCellErrors = false;
            this.dgvDatosTiempo.ShowCellToolTips = false;
            this.dgvDatosTiempo.ShowEditingIcon = false;
            this.dgvDatosTiempo.ShowRowErrors = false;
            this.dgvDatosTiempo.Size = new System.Drawing.Size(336, 254);
            this.dgvDatosTiempo.TabIndex = 59;
            // 
            // dgvDatosPresion
            // 
            this.dgvDatosPresion.AllowUserToAddRows = false;
            this.dgvDatosPresion.AllowUserToDeleteRows = false;
            this.dgvDatosPresion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosPresion.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosPresion.ColumnHeadersHeight = 29;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosPresion.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDatosPresion.Location = new System.Drawing.Point(4, 5);
            this.dgvDatosPresion.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosPresion.Name = "dgvDatosPresion";
            this.dgvDatosPresion.RowHeadersVisible = false;
            this.dgvDatosPresion.RowHeadersWidth = 51;
            this.dgvDatosPresion.RowTemplate.Height = 24;
            this.dgvDatosPresion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosPresion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosPresion.ShowCellErrors = false;
            this.dgvDatosPresion.ShowCellToolTips = false;
            this.dgvDatosPresion.ShowEditingIcon = false;
            this.dgvDatosPresion.ShowRowErrors = false;
            this.dgvDatosPresion.Size = new System.Drawing.Size(336, 254);
            this.dgvDatosPresion.TabIndex = 60;
            // 
            // dgvDatosAceleracion
            // 
            this.dgvDatosAceleracion.AllowUserToAddRows = false;
            this.dgvDatosAceleracion.AllowUserToDeleteRows = false;
            this.dgvDatosAceleracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosAceleracion.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosAceleracion.ColumnHeadersHeight = 29;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosAceleracion.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDatosAceleracion.Location = new System.Drawing.Point(4, 5);
            this.dgvDatosAceleracion.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosAceleracion.Name = "dgvDatosAceleracion";
            this.dgvDatosAceleracion.RowHeadersVisible = false;
            this.dgvDatosAceleracion.RowHeadersWidth = 51;
            this.dgvDatosAceleracion.RowTemplate.Height = 24;
            this.dgvDatosAceleracion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosAceleracion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosAceleracion.ShowCellErrors = false;
            this.dgvDatosAceleracion.ShowCellToolTips = false;
            this.dgvDatosAceleracion.ShowEditingIcon = false;
            this.dgvDatosAceleracion.ShowRowErrors = false;
            this.dgvDatosAceleracion.Size = new System.Drawing.Size(336, 254);
            this.dgvDatosAceleracion.TabIndex = 61;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageDatosHilos);
            this.tabControl.Controls.Add(this.tabPageDatosVelocidad);
            this.tabControl.Controls.Add(this.tabPageDatosAceleracion);
            this.tabControl.Controls.Add(this.tabPageDatosNIV);
            this.tabControl.Controls.Add(this.tabPageDatosNIVLongitud);
            this.tabControl.Controls.Add(this.tabPageDatosTiempo);
            this.tabControl.Controls.Add(this.tabPageDatosPresion);
            this.tabControl.Controls.Add(this.tabPageDatosNIP);
            this.tabControl.Controls.Add(this.tabPageDatosNIPLongitud);
            this.tabControl.Location = new System.Drawing.Point(9, 31);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(352, 282);
            this.tabControl.TabIndex = 62;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageDatosHilos
            // 
            this.tabPageDatosHilos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosHilos.Controls.Add(this.gbAplicarPorcentajeLongitud);
            this.tabPageDatosHilos.Controls.Add(this.dgvDatosHilos);
            this.tabPageDatosHilos.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosHilos.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosHilos.Name = "tabPageDatosHilos";
            this.tabPageDatosHilos.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosHilos.Size = new System.Drawing.Size(344, 256);
            this.tabPageDatosHilos.TabIndex = 0;
            this.tabPageDatosHilos.Text = "tabPageDatosHilos";
            // 
            // gbAplicarPorcentajeLongitud
            // 
            this.gbAplicarPorcentajeLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeLongitud.Controls.Add(this.lblPorcentajeToleranciaLongitud);
            this.gbAplicarPorcentajeLongitud.Controls.Add(this.numPorcentajeToleranciaLongitud);
            this.gbAplicarPorcentajeLongitud.Location = new System.Drawing.Point(4, 212);
            this.gbAplicarPorcentajeLongitud.Name = "gbAplicarPorcentajeLongitud";
            this.gbAplicarPorcentajeLongitud.Size = new System.Drawing.Size(336, 38);
            this.gbAplicarPorcentajeLongitud.TabIndex = 65;
            this.gbAplicarPorcentajeLongitud.TabStop = false;
            // 
            // lblPorcentajeToleranciaLongitud
            // 
            this.lblPorcentajeToleranciaLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaLongitud.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaLongitud.Name = "lblPorcentajeToleranciaLongitud";
            this.lblPorcentajeToleranciaLongitud.Size = new System.Drawing.Size(266, 25);
            this.lblPorcentajeToleranciaLongitud.TabIndex = 2;
            this.lblPorcentajeToleranciaLongitud.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaLongitud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaLongitud
            // 
            this.numPorcentajeToleranciaLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaLongitud.Location = new System.Drawing.Point(286, 13);
            this.numPorcentajeToleranciaLongitud.Name = "numPorcentajeToleranciaLongitud";
            this.numPorcentajeToleranciaLongitud.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaLongitud.TabIndex = 1;
            this.numPorcentajeToleranciaLongitud.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaLongitud_ValueChanged);
            // 
            // tabPageDatosVelocidad
            // 
            this.tabPageDatosVelocidad.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosVelocidad.Controls.Add(this.gbAplicarPorcentajeVelocidad);
            this.tabPageDatosVelocidad.Controls.Add(this.dgvDatosVelocidad);
            this.tabPageDatosVelocidad.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosVelocidad.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosVelocidad.Name = "tabPageDatosVelocidad";
            this.tabPageDatosVelocidad.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosVelocidad.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosVelocidad.TabIndex = 1;
            this.tabPageDatosVelocidad.Text = "tabPageDatosVelocidad";
            // 
            // gbAplicarPorcentajeVelocidad
            // 
            this.gbAplicarPorcentajeVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeVelocidad.Controls.Add(this.lblPorcentajeToleranciaVelocidad);
            this.gbAplicarPorcentajeVelocidad.Controls.Add(this.numPorcentajeToleranciaVelocidad);
            this.gbAplicarPorcentajeVelocidad.Location = new System.Drawing.Point(4, 264);
            this.gbAplicarPorcentajeVelocidad.Name = "gbAplicarPorcentajeVelocidad";
            this.gbAplicarPorcentajeVelocidad.Size = new System.Drawing.Size(336, 38);
            this.gbAplicarPorcentajeVelocidad.TabIndex = 66;
            this.gbAplicarPorcentajeVelocidad.TabStop = false;
            // 
            // lblPorcentajeToleranciaVelocidad
            // 
            this.lblPorcentajeToleranciaVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaVelocidad.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaVelocidad.Name = "lblPorcentajeToleranciaVelocidad";
            this.lblPorcentajeToleranciaVelocidad.Size = new System.Drawing.Size(266, 25);
            this.lblPorcentajeToleranciaVelocidad.TabIndex = 2;
            this.lblPorcentajeToleranciaVelocidad.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaVelocidad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaVelocidad
            // 
            this.numPorcentajeToleranciaVelocidad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaVelocidad.Location = new System.Drawing.Point(286, 13);
            this.numPorcentajeToleranciaVelocidad.Name = "numPorcentajeToleranciaVelocidad";
            this.numPorcentajeToleranciaVelocidad.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaVelocidad.TabIndex = 1;
            this.numPorcentajeToleranciaVelocidad.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaVelocidad_ValueChanged);
            // 
            // tabPageDatosAceleracion
            // 
            this.tabPageDatosAceleracion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosAceleracion.Controls.Add(this.gbAplicarPorcentajeAceleracion);
            this.tabPageDatosAceleracion.Controls.Add(this.dgvDatosAceleracion);
            this.tabPageDatosAceleracion.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosAceleracion.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosAceleracion.Name = "tabPageDatosAceleracion";
            this.tabPageDatosAceleracion.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosAceleracion.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosAceleracion.TabIndex = 2;
            this.tabPageDatosAceleracion.Text = "tabPageDatosAceleracion";
            // 
            // gbAplicarPorcentajeAceleracion
            // 
            this.gbAplicarPorcentajeAceleracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeAceleracion.Controls.Add(this.lblPorcentajeToleranciaAceleracion);
            this.gbAplicarPorcentajeAceleracion.Controls.Add(this.numPorcentajeToleranciaAceleracion);
            this.gbAplicarPorcentajeAceleracion.Location = new System.Drawing.Point(4, 264);
            this.gbAplicarPorcentajeAceleracion.Name = "gbAplicarPorcentajeAceleracion";
            this.gbAplicarPorcentajeAceleracion.Size = new System.Drawing.Size(335, 38);
            this.gbAplicarPorcentajeAceleracion.TabIndex = 66;
            this.gbAplicarPorcentajeAceleracion.TabStop = false;
            // 
            // lblPorcentajeToleranciaAceleracion
            // 
            this.lblPorcentajeToleranciaAceleracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaAceleracion.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaAceleracion.Name = "lblPorcentajeToleranciaAceleracion";
            this.lblPorcentajeToleranciaAceleracion.Size = new System.Drawing.Size(265, 25);
            this.lblPorcentajeToleranciaAceleracion.TabIndex = 2;
            this.lblPorcentajeToleranciaAceleracion.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaAceleracion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaAceleracion
            // 
            this.numPorcentajeToleranciaAceleracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaAceleracion.Location = new System.Drawing.Point(285, 13);
            this.numPorcentajeToleranciaAceleracion.Name = "numPorcentajeToleranciaAceleracion";
            this.numPorcentajeToleranciaAceleracion.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaAceleracion.TabIndex = 1;
            this.numPorcentajeToleranciaAceleracion.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaAceleracion_ValueChanged);
            // 
            // tabPageDatosNIV
            // 
            this.tabPageDatosNIV.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosNIV.Controls.Add(this.gbAplicarPorcentajeNiv);
            this.tabPageDatosNIV.Controls.Add(this.dgvDatosNiv);
            this.tabPageDatosNIV.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosNIV.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosNIV.Name = "tabPageDatosNIV";
            this.tabPageDatosNIV.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosNIV.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosNIV.TabIndex = 5;
            this.tabPageDatosNIV.Text = "tabPageDatosNIV";
            // 
            // gbAplicarPorcentajeNiv
            // 
            this.gbAplicarPorcentajeNiv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeNiv.Controls.Add(this.lblPorcentajeToleranciaNiv);
            this.gbAplicarPorcentajeNiv.Controls.Add(this.numPorcentajeToleranciaNiv);
            this.gbAplicarPorcentajeNiv.Location = new System.Drawing.Point(5, 264);
            this.gbAplicarPorcentajeNiv.Name = "gbAplicarPorcentajeNiv";
            this.gbAplicarPorcentajeNiv.Size = new System.Drawing.Size(334, 38);
            this.gbAplicarPorcentajeNiv.TabIndex = 66;
            this.gbAplicarPorcentajeNiv.TabStop = false;
            // 
            // lblPorcentajeToleranciaNiv
            // 
            this.lblPorcentajeToleranciaNiv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaNiv.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaNiv.Name = "lblPorcentajeToleranciaNiv";
            this.lblPorcentajeToleranciaNiv.Size = new System.Drawing.Size(264, 25);
            this.lblPorcentajeToleranciaNiv.TabIndex = 2;
            this.lblPorcentajeToleranciaNiv.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaNiv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaNiv
            // 
            this.numPorcentajeToleranciaNiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaNiv.Location = new System.Drawing.Point(284, 13);
            this.numPorcentajeToleranciaNiv.Name = "numPorcentajeToleranciaNiv";
            this.numPorcentajeToleranciaNiv.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaNiv.TabIndex = 1;
            this.numPorcentajeToleranciaNiv.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaNiv_ValueChanged);
            // 
            // dgvDatosNiv
            // 
            this.dgvDatosNiv.AllowUserToAddRows = false;
            this.dgvDatosNiv.AllowUserToDeleteRows = false;
            this.dgvDatosNiv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosNiv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosNiv.ColumnHeadersHeight = 29;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosNiv.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDatosNiv.Location = new System.Drawing.Point(2, 5);
            this.dgvDatosNiv.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosNiv.Name = "dgvDatosNiv";
            this.dgvDatosNiv.RowHeadersVisible = false;
            this.dgvDatosNiv.RowHeadersWidth = 51;
            this.dgvDatosNiv.RowTemplate.Height = 24;
            this.dgvDatosNiv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosNiv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosNiv.ShowCellErrors = false;
            this.dgvDatosNiv.ShowCellToolTips = false;
            this.dgvDatosNiv.ShowEditingIcon = false;
            this.dgvDatosNiv.ShowRowErrors = false;
            this.dgvDatosNiv.Size = new System.Drawing.Size(338, 254);
            this.dgvDatosNiv.TabIndex = 62;
            // 
            // tabPageDatosNIVLongitud
            // 
            this.tabPageDatosNIVLongitud.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosNIVLongitud.Controls.Add(this.gbAplicarPorcentajeNivLongitud);
            this.tabPageDatosNIVLongitud.Controls.Add(this.dgvDatosNivLongitud);
            this.tabPageDatosNIVLongitud.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosNIVLongitud.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosNIVLongitud.Name = "tabPageDatosNIVLongitud";
            this.tabPageDatosNIVLongitud.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosNIVLongitud.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosNIVLongitud.TabIndex = 6;
            this.tabPageDatosNIVLongitud.Text = "tabPageDatosNIVLongitud";
            // 
            // gbAplicarPorcentajeNivLongitud
            // 
            this.gbAplicarPorcentajeNivLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeNivLongitud.Controls.Add(this.lblPorcentajeToleranciaNivLongitud);
            this.gbAplicarPorcentajeNivLongitud.Controls.Add(this.numPorcentajeToleranciaNivLongitud);
            this.gbAplicarPorcentajeNivLongitud.Location = new System.Drawing.Point(3, 264);
            this.gbAplicarPorcentajeNivLongitud.Name = "gbAplicarPorcentajeNivLongitud";
            this.gbAplicarPorcentajeNivLongitud.Size = new System.Drawing.Size(336, 38);
            this.gbAplicarPorcentajeNivLongitud.TabIndex = 66;
            this.gbAplicarPorcentajeNivLongitud.TabStop = false;
            // 
            // lblPorcentajeToleranciaNivLongitud
            // 
            this.lblPorcentajeToleranciaNivLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaNivLongitud.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaNivLongitud.Name = "lblPorcentajeToleranciaNivLongitud";
            this.lblPorcentajeToleranciaNivLongitud.Size = new System.Drawing.Size(266, 25);
            this.lblPorcentajeToleranciaNivLongitud.TabIndex = 2;
            this.lblPorcentajeToleranciaNivLongitud.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaNivLongitud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaNivLongitud
            // 
            this.numPorcentajeToleranciaNivLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaNivLongitud.Location = new System.Drawing.Point(286, 13);
            this.numPorcentajeToleranciaNivLongitud.Name = "numPorcentajeToleranciaNivLongitud";
            this.numPorcentajeToleranciaNivLongitud.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaNivLongitud.TabIndex = 1;
            this.numPorcentajeToleranciaNivLongitud.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaNivLongitud_ValueChanged);
            // 
            // dgvDatosNivLongitud
            // 
            this.dgvDatosNivLongitud.AllowUserToAddRows = false;
            this.dgvDatosNivLongitud.AllowUserToDeleteRows = false;
            this.dgvDatosNivLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosNivLongitud.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosNivLongitud.ColumnHeadersHeight = 29;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosNivLongitud.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvDatosNivLongitud.Location = new System.Drawing.Point(3, 7);
            this.dgvDatosNivLongitud.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosNivLongitud.Name = "dgvDatosNivLongitud";
            this.dgvDatosNivLongitud.RowHeadersVisible = false;
            this.dgvDatosNivLongitud.RowHeadersWidth = 51;
            this.dgvDatosNivLongitud.RowTemplate.Height = 24;
            this.dgvDatosNivLongitud.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosNivLongitud.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosNivLongitud.ShowCellErrors = false;
            this.dgvDatosNivLongitud.ShowCellToolTips = false;
            this.dgvDatosNivLongitud.ShowEditingIcon = false;
            this.dgvDatosNivLongitud.ShowRowErrors = false;
            this.dgvDatosNivLongitud.Size = new System.Drawing.Size(337, 252);
            this.dgvDatosNivLongitud.TabIndex = 63;
            // 
            // tabPageDatosTiempo
            // 
            this.tabPageDatosTiempo.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosTiempo.Controls.Add(this.gbAplicarPorcentajeTiempo);
            this.tabPageDatosTiempo.Controls.Add(this.dgvDatosTiempo);
            this.tabPageDatosTiempo.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosTiempo.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosTiempo.Name = "tabPageDatosTiempo";
            this.tabPageDatosTiempo.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosTiempo.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosTiempo.TabIndex = 4;
            this.tabPageDatosTiempo.Text = "tabPageDatosTiempo";
            // 
            // gbAplicarPorcentajeTiempo
            // 
            this.gbAplicarPorcentajeTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeTiempo.Controls.Add(this.lblPorcentajeToleranciaTiempo);
            this.gbAplicarPorcentajeTiempo.Controls.Add(this.numPorcentajeToleranciaTiempo);
            this.gbAplicarPorcentajeTiempo.Location = new System.Drawing.Point(5, 264);
            this.gbAplicarPorcentajeTiempo.Name = "gbAplicarPorcentajeTiempo";
            this.gbAplicarPorcentajeTiempo.Size = new System.Drawing.Size(335, 38);
            this.gbAplicarPorcentajeTiempo.TabIndex = 66;
            this.gbAplicarPorcentajeTiempo.TabStop = false;
            // 
            // lblPorcentajeToleranciaTiempo
            // 
            this.lblPorcentajeToleranciaTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaTiempo.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaTiempo.Name = "lblPorcentajeToleranciaTiempo";
            this.lblPorcentajeToleranciaTiempo.Size = new System.Drawing.Size(265, 25);
            this.lblPorcentajeToleranciaTiempo.TabIndex = 2;
            this.lblPorcentajeToleranciaTiempo.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaTiempo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaTiempo
            // 
            this.numPorcentajeToleranciaTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaTiempo.Location = new System.Drawing.Point(285, 13);
            this.numPorcentajeToleranciaTiempo.Name = "numPorcentajeToleranciaTiempo";
            this.numPorcentajeToleranciaTiempo.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaTiempo.TabIndex = 1;
            this.numPorcentajeToleranciaTiempo.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaTiempo_ValueChanged);
            // 
            // tabPageDatosPresion
            // 
            this.tabPageDatosPresion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosPresion.Controls.Add(this.gbAplicarPorcentajePresion);
            this.tabPageDatosPresion.Controls.Add(this.dgvDatosPresion);
            this.tabPageDatosPresion.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosPresion.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDatosPresion.Name = "tabPageDatosPresion";
            this.tabPageDatosPresion.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageDatosPresion.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosPresion.TabIndex = 3;
            this.tabPageDatosPresion.Text = "tabPageDatosPresion";
            // 
            // gbAplicarPorcentajePresion
            // 
            this.gbAplicarPorcentajePresion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajePresion.Controls.Add(this.lblPorcentajeToleranciaPresion);
            this.gbAplicarPorcentajePresion.Controls.Add(this.numPorcentajeToleranciaPresion);
            this.gbAplicarPorcentajePresion.Location = new System.Drawing.Point(4, 264);
            this.gbAplicarPorcentajePresion.Name = "gbAplicarPorcentajePresion";
            this.gbAplicarPorcentajePresion.Size = new System.Drawing.Size(335, 38);
            this.gbAplicarPorcentajePresion.TabIndex = 66;
            this.gbAplicarPorcentajePresion.TabStop = false;
            // 
            // lblPorcentajeToleranciaPresion
            // 
            this.lblPorcentajeToleranciaPresion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaPresion.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaPresion.Name = "lblPorcentajeToleranciaPresion";
            this.lblPorcentajeToleranciaPresion.Size = new System.Drawing.Size(265, 25);
            this.lblPorcentajeToleranciaPresion.TabIndex = 2;
            this.lblPorcentajeToleranciaPresion.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaPresion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaPresion
            // 
            this.numPorcentajeToleranciaPresion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaPresion.Location = new System.Drawing.Point(285, 13);
            this.numPorcentajeToleranciaPresion.Name = "numPorcentajeToleranciaPresion";
            this.numPorcentajeToleranciaPresion.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaPresion.TabIndex = 1;
            this.numPorcentajeToleranciaPresion.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaPresion_ValueChanged);
            // 
            // tabPageDatosNIP
            // 
            this.tabPageDatosNIP.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosNIP.Controls.Add(this.gbAplicarPorcentajeNip);
            this.tabPageDatosNIP.Controls.Add(this.dgvDatosNip);
            this.tabPageDatosNIP.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosNIP.Name = "tabPageDatosNIP";
            this.tabPageDatosNIP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDatosNIP.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosNIP.TabIndex = 7;
            this.tabPageDatosNIP.Text = "tabPageDatosNIP";
            // 
            // gbAplicarPorcentajeNip
            // 
            this.gbAplicarPorcentajeNip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeNip.Controls.Add(this.lblPorcentajeToleranciaNip);
            this.gbAplicarPorcentajeNip.Controls.Add(this.numPorcentajeToleranciaNip);
            this.gbAplicarPorcentajeNip.Location = new System.Drawing.Point(4, 263);
            this.gbAplicarPorcentajeNip.Name = "gbAplicarPorcentajeNip";
            this.gbAplicarPorcentajeNip.Size = new System.Drawing.Size(334, 38);
            this.gbAplicarPorcentajeNip.TabIndex = 66;
            this.gbAplicarPorcentajeNip.TabStop = false;
            // 
            // lblPorcentajeToleranciaNip
            // 
            this.lblPorcentajeToleranciaNip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaNip.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaNip.Name = "lblPorcentajeToleranciaNip";
            this.lblPorcentajeToleranciaNip.Size = new System.Drawing.Size(264, 25);
            this.lblPorcentajeToleranciaNip.TabIndex = 2;
            this.lblPorcentajeToleranciaNip.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaNip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaNip
            // 
            this.numPorcentajeToleranciaNip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaNip.Location = new System.Drawing.Point(284, 13);
            this.numPorcentajeToleranciaNip.Name = "numPorcentajeToleranciaNip";
            this.numPorcentajeToleranciaNip.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaNip.TabIndex = 1;
            this.numPorcentajeToleranciaNip.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaNip_ValueChanged);
            // 
            // dgvDatosNip
            // 
            this.dgvDatosNip.AllowUserToAddRows = false;
            this.dgvDatosNip.AllowUserToDeleteRows = false;
            this.dgvDatosNip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosNip.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosNip.ColumnHeadersHeight = 29;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosNip.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvDatosNip.Location = new System.Drawing.Point(4, 7);
            this.dgvDatosNip.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosNip.Name = "dgvDatosNip";
            this.dgvDatosNip.RowHeadersVisible = false;
            this.dgvDatosNip.RowHeadersWidth = 51;
            this.dgvDatosNip.RowTemplate.Height = 24;
            this.dgvDatosNip.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosNip.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosNip.ShowCellErrors = false;
            this.dgvDatosNip.ShowCellToolTips = false;
            this.dgvDatosNip.ShowEditingIcon = false;
            this.dgvDatosNip.ShowRowErrors = false;
            this.dgvDatosNip.Size = new System.Drawing.Size(335, 251);
            this.dgvDatosNip.TabIndex = 61;
            // 
            // tabPageDatosNIPLongitud
            // 
            this.tabPageDatosNIPLongitud.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosNIPLongitud.Controls.Add(this.gbAplicarPorcentajeNipLongitud);
            this.tabPageDatosNIPLongitud.Controls.Add(this.dgvDatosNipLongitud);
            this.tabPageDatosNIPLongitud.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatosNIPLongitud.Name = "tabPageDatosNIPLongitud";
            this.tabPageDatosNIPLongitud.Size = new System.Drawing.Size(344, 345);
            this.tabPageDatosNIPLongitud.TabIndex = 8;
            this.tabPageDatosNIPLongitud.Text = "tabPageDatosNIPLongitud";
            // 
            // gbAplicarPorcentajeNipLongitud
            // 
            this.gbAplicarPorcentajeNipLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAplicarPorcentajeNipLongitud.Controls.Add(this.lblPorcentajeToleranciaNipLongitud);
            this.gbAplicarPorcentajeNipLongitud.Controls.Add(this.numPorcentajeToleranciaNipLongitud);
            this.gbAplicarPorcentajeNipLongitud.Location = new System.Drawing.Point(4, 264);
            this.gbAplicarPorcentajeNipLongitud.Name = "gbAplicarPorcentajeNipLongitud";
            this.gbAplicarPorcentajeNipLongitud.Size = new System.Drawing.Size(336, 38);
            this.gbAplicarPorcentajeNipLongitud.TabIndex = 66;
            this.gbAplicarPorcentajeNipLongitud.TabStop = false;
            // 
            // lblPorcentajeToleranciaNipLongitud
            // 
            this.lblPorcentajeToleranciaNipLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPorcentajeToleranciaNipLongitud.Location = new System.Drawing.Point(17, 9);
            this.lblPorcentajeToleranciaNipLongitud.Name = "lblPorcentajeToleranciaNipLongitud";
            this.lblPorcentajeToleranciaNipLongitud.Size = new System.Drawing.Size(266, 25);
            this.lblPorcentajeToleranciaNipLongitud.TabIndex = 2;
            this.lblPorcentajeToleranciaNipLongitud.Text = "Aplicar % de tolerancia";
            this.lblPorcentajeToleranciaNipLongitud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPorcentajeToleranciaNipLongitud
            // 
            this.numPorcentajeToleranciaNipLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPorcentajeToleranciaNipLongitud.Location = new System.Drawing.Point(286, 13);
            this.numPorcentajeToleranciaNipLongitud.Name = "numPorcentajeToleranciaNipLongitud";
            this.numPorcentajeToleranciaNipLongitud.Size = new System.Drawing.Size(45, 20);
            this.numPorcentajeToleranciaNipLongitud.TabIndex = 1;
            this.numPorcentajeToleranciaNipLongitud.ValueChanged += new System.EventHandler(this.numPorcentajeToleranciaNipLongitud_ValueChanged);
            // 
            // dgvDatosNipLongitud
            // 
            this.dgvDatosNipLongitud.AllowUserToAddRows = false;
            this.dgvDatosNipLongitud.AllowUserToDeleteRows = false;
            this.dgvDatosNipLongitud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDatosNipLongitud.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDatosNipLongitud.ColumnHeadersHeight = 29;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDatosNipLongitud.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvDatosNipLongitud.Location = new System.Drawing.Point(4, 7);
            this.dgvDatosNipLongitud.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatosNipLongitud.Name = "dgvDatosNipLongitud";
            this.dgvDatosNipLongitud.RowHeadersVisible = false;
            this.dgvDatosNipLongitud.RowHeadersWidth = 51;
            this.dgvDatosNipLongitud.RowTemplate.Height = 24;
            this.dgvDatosNipLongitud.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDatosNipLongitud.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatosNipLongitud.ShowCellErrors = false;
            this.dgvDatosNipLongitud.ShowCellToolTips = false;
            this.dgvDatosNipLongitud.ShowEditingIcon = false;
            this.dgvDatosNipLongitud.ShowRowErrors = false;
            this.dgvDatosNipLongitud.Size = new System.Drawing.Size(338, 254);
            this.dgvDatosNipLongitud.TabIndex = 61;
            // 
            // gbVerificacion
            // 
            this.gbVerificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVerificacion.Controls.Add(this.dgvResumenVerificacion);
            this.gbVerificacion.Location = new System.Drawing.Point(9, 318);
            this.gbVerificacion.Name = "gbVerificacion";
            this.gbVerificacion.Size = new System.Drawing.Size(352, 253);
            this.gbVerificacion.TabIndex = 64;
            this.gbVerificacion.TabStop = false;
            this.gbVerificacion.Text = "Verificación";
            // 
            // dgvResumenVerificacion
            // 
            this.dgvResumenVerificacion.AllowUserToAddRows = false;
            this.dgvResumenVerificacion.AllowUserToDeleteRows = false;
            this.dgvResumenVerificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvResumenVerificacion.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvResumenVerificacion.ColumnHeadersHeight = 29;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResumenVerificacion.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvResumenVerificacion.Location = new System.Drawing.Point(5, 18);
            this.dgvResumenVerificacion.Margin = new System.Windows.Forms.Padding(2);
            this.dgvResumenVerificacion.Name = "dgvResumenVerificacion";
            this.dgvResumenVerificacion.ReadOnly = true;
            this.dgvResumenVerificacion.RowHeadersVisible = false;
            this.dgvResumenVerificacion.RowHeadersWidth = 51;
            this.dgvResumenVerificacion.RowTemplate.Height = 24;
            this.dgvResumenVerificacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvResumenVerificacion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResumenVerificacion.ShowCellErrors = false;
            this.dgvResumenVerificacion.ShowCellToolTips = false;
            this.dgvResumenVerificacion.ShowEditingIcon = false;
            this.dgvResumenVerificacion.ShowRowErrors = false;
            this.dgvResumenVerificacion.Size = new System.Drawing.Size(342, 230);
            this.dgvResumenVerificacion.TabIndex = 62;
            // 
            // frmAnalisisInfoSintetica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 571);
            this.Controls.Add(this.gbVerificacion);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.tsMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnalisisInfoSintetica";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Información adicional";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAnalisisInfoSintetica_Load);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosHilos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosVelocidad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosTiempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosPresion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosAceleracion)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageDatosHilos.ResumeLayout(false);
            this.gbAplicarPorcentajeLongitud.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaLongitud)).EndInit();
            this.tabPageDatosVelocidad.ResumeLayout(false);
            this.gbAplicarPorcentajeVelocidad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaVelocidad)).EndInit();
            this.tabPageDatosAceleracion.ResumeLayout(false);
            this.gbAplicarPorcentajeAceleracion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaAceleracion)).EndInit();
            this.tabPageDatosNIV.ResumeLayout(false);
            this.gbAplicarPorcentajeNiv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNiv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNiv)).EndInit();
            this.tabPageDatosNIVLongitud.ResumeLayout(false);
            this.gbAplicarPorcentajeNivLongitud.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNivLongitud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNivLongitud)).EndInit();
            this.tabPageDatosTiempo.ResumeLayout(false);
            this.gbAplicarPorcentajeTiempo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaTiempo)).EndInit();
            this.tabPageDatosPresion.ResumeLayout(false);
            this.gbAplicarPorcentajePresion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaPresion)).EndInit();
            this.tabPageDatosNIP.ResumeLayout(false);
            this.gbAplicarPorcentajeNip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNip)).EndInit();
            this.tabPageDatosNIPLongitud.ResumeLayout(false);
            this.gbAplicarPorcentajeNipLongitud.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentajeToleranciaNipLongitud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosNipLongitud)).EndInit();
            this.gbVerificacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResumenVerificacion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
