using dallalor.Desktop.Forms;

namespace dallalor.Desktop.Forms
{
    partial class frmComparacion
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComparacion));
            this.panContenido = new System.Windows.Forms.Panel();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsAgregar = new System.Windows.Forms.ToolStripButton();
            this.tsTablaDatosSintetica = new System.Windows.Forms.ToolStripButton();
            this.tsExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsExportarComparado = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExpotarSintetico = new System.Windows.Forms.ToolStripMenuItem();
            this.tsElegirFondo = new System.Windows.Forms.ToolStripButton();
            this.tsQuitarFondo = new System.Windows.Forms.ToolStripButton();
            this.btnGrafLineaVel = new System.Windows.Forms.Button();
            this.btnGrafLineaPres = new System.Windows.Forms.Button();
            this.btnGrafBarraVel = new System.Windows.Forms.Button();
            this.btnGrafBarraPres = new System.Windows.Forms.Button();
            this.btnGrafBarraHilo = new System.Windows.Forms.Button();
            this.btnGrafBarraTiempo = new System.Windows.Forms.Button();
            this.lblSeleccionComparar = new System.Windows.Forms.Label();
            this.btnVerFasesSoloAereas = new System.Windows.Forms.Button();
            this.btnCancelarSeleccion = new System.Windows.Forms.Button();
            this.btnVerFasesTodas = new System.Windows.Forms.Button();
            this.btnVerFasesSoloFisicas = new System.Windows.Forms.Button();
            this.panSeleccionParaComparar = new System.Windows.Forms.Panel();
            this.btnGrafBarraNivLongitud = new System.Windows.Forms.Button();
            this.btnGrafBarraNipLongitud = new System.Windows.Forms.Button();
            this.btnGrafLineaAcel = new System.Windows.Forms.Button();
            this.btnGrafBarraCantidadFases = new System.Windows.Forms.Button();
            this.tsMenu.SuspendLayout();
            this.panSeleccionParaComparar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panContenido
            // 
            this.panContenido.AutoScroll = true;
            this.panContenido.Location = new System.Drawing.Point(5, 143);
            this.panContenido.Name = "panContenido";
            this.panContenido.Size = new System.Drawing.Size(984, 379);
            this.panContenido.TabIndex = 3;
            // 
            // tsMenu
            // 
            this.tsMenu.BackColor = System.Drawing.SystemColors.Control;
            this.tsMenu.Font = new System.Drawing.Font("Segoe UI Semilight", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAgregar,
            this.tsTablaDatosSintetica,
            this.tsExportar,
            this.tsElegirFondo,
            this.tsQuitarFondo});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(1001, 31);
            this.tsMenu.TabIndex = 20;
            // 
            // tsAgregar
            // 
            this.tsAgregar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsAgregar.Image = ((System.Drawing.Image)(resources.GetObject("tsAgregar.Image")));
            this.tsAgregar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAgregar.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.tsAgregar.Name = "tsAgregar";
            this.tsAgregar.Size = new System.Drawing.Size(132, 28);
            this.tsAgregar.Text = "Agregar archivos...";
            this.tsAgregar.Click += new System.EventHandler(this.tsAgregar_Click);
            // 
            // tsTablaDatosSintetica
            // 
            this.tsTablaDatosSintetica.Image = ((System.Drawing.Image)(resources.GetObject("tsTablaDatosSintetica.Image")));
            this.tsTablaDatosSintetica.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTablaDatosSintetica.Name = "tsTablaDatosSintetica";
            this.tsTablaDatosSintetica.Size = new System.Drawing.Size(137, 28);
            this.tsTablaDatosSintetica.Text = "Verificación Sintética";
            this.tsTablaDatosSintetica.Click += new System.EventHandler(this.tsTablaDatosSintetica_Click);
            // 
            // tsExportar
            // 
            this.tsExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsExportarComparado,
            this.tsExpotarSintetico});
            this.tsExportar.Image = ((System.Drawing.Image)(resources.GetObject("tsExportar.Image")));
            this.tsExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExportar.Name = "tsExportar";
            this.tsExportar.Size = new System.Drawing.Size(83, 28);
            this.tsExportar.Text = "Exportar";
            // 
            // tsExportarComparado
            // 
            this.tsExportarComparado.Name = "tsExportarComparado";
            this.tsExportarComparado.Size = new System.Drawing.Size(181, 22);
            this.tsExportarComparado.Text = "Exportar Comparado";
            this.tsExportarComparado.Click += new System.EventHandler(this.tsExportarComparado_Click);
            // 
            // tsExpotarSintetico
            // 
            this.tsExpotarSintetico.Name = "tsExpotarSintetico";
            this.tsExpotarSintetico.Size = new System.Drawing.Size(181, 22);
            this.tsExpotarSintetico.Text = "Exportar Sintético";
            this.tsExpotarSintetico.Click += new System.EventHandler(this.tsExpotarSintetico_Click);
            // 
            // tsElegirFondo
            // 
            this.tsElegirFondo.Image = ((System.Drawing.Image)(resources.GetObject("tsElegirFondo.Image")));
            this.tsElegirFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsElegirFondo.Name = "tsElegirFondo";
            this.tsElegirFondo.Size = new System.Drawing.Size(104, 28);
            this.tsElegirFondo.Text = "Fondo común";
            this.tsElegirFondo.Click += new System.EventHandler(this.tsElegirFondo_Click);
            // 
            // tsQuitarFondo
            // 
            this.tsQuitarFondo.Image = ((System.Drawing.Image)(resources.GetObject("tsQuitarFondo.Image")));
            this.tsQuitarFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsQuitarFondo.Name = "tsQuitarFondo";
            this.tsQuitarFondo.Size = new System.Drawing.Size(99, 28);
            this.tsQuitarFondo.Text = "Quitar fondo";
            this.tsQuitarFondo.Click += new System.EventHandler(this.tsQuitarFondo_Click);
            // 
            // btnGrafLineaVel
            // 
            this.btnGrafLineaVel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaVel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaVel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafLineaVel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafLineaVel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaVel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaVel.Image")));
            this.btnGrafLineaVel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaVel.Location = new System.Drawing.Point(5, 44);
            this.btnGrafLineaVel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafLineaVel.Name = "btnGrafLineaVel";
            this.btnGrafLineaVel.Size = new System.Drawing.Size(75, 93);
            this.btnGrafLineaVel.TabIndex = 23;
            this.btnGrafLineaVel.Tag = "0";
            this.btnGrafLineaVel.Text = "Línea de\r\nVelocidad";
            this.btnGrafLineaVel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaVel.UseVisualStyleBackColor = true;
            this.btnGrafLineaVel.Click += new System.EventHandler(this.btnGrafLineaVel_Click);
            // 
            // btnGrafLineaPres
            // 
            this.btnGrafLineaPres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaPres.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaPres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafLineaPres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafLineaPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaPres.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaPres.Image")));
            this.btnGrafLineaPres.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaPres.Location = new System.Drawing.Point(175, 44);
            this.btnGrafLineaPres.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafLineaPres.Name = "btnGrafLineaPres";
            this.btnGrafLineaPres.Size = new System.Drawing.Size(75, 93);
            this.btnGrafLineaPres.TabIndex = 23;
            this.btnGrafLineaPres.Tag = "0";
            this.btnGrafLineaPres.Text = "Línea de\r\nPresión";
            this.btnGrafLineaPres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaPres.UseVisualStyleBackColor = true;
            this.btnGrafLineaPres.Click += new System.EventHandler(this.btnGrafLineaPres_Click);
            // 
            // btnGrafBarraVel
            // 
            this.btnGrafBarraVel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraVel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraVel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafBarraVel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafBarraVel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraVel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraVel.Image")));
            this.btnGrafBarraVel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraVel.Location = new System.Drawing.Point(256, 44);
            this.btnGrafBarraVel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraVel.Name = "btnGrafBarraVel";
            this.btnGrafBarraVel.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraVel.TabIndex = 23;
            this.btnGrafBarraVel.Tag = "0";
            this.btnGrafBarraVel.Text = "Velocidad \r\npor fase";
            this.btnGrafBarraVel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraVel.UseVisualStyleBackColor = true;
            this.btnGrafBarraVel.Click += new System.EventHandler(this.btnGrafBarraVel_Click);
            // 
            // btnGrafBarraPres
            // 
            this.btnGrafBarraPres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraPres.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraPres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafBarraPres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafBarraPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraPres.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraPres.Image")));
            this.btnGrafBarraPres.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraPres.Location = new System.Drawing.Point(417, 44);
            this.btnGrafBarraPres.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraPres.Name = "btnGrafBarraPres";
            this.btnGrafBarraPres.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraPres.TabIndex = 23;
            this.btnGrafBarraPres.Tag = "0";
            this.btnGrafBarraPres.Text = "Presión \r\npor fase";
            this.btnGrafBarraPres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraPres.UseVisualStyleBackColor = true;
            this.btnGrafBarraPres.Click += new System.EventHandler(this.btnGrafBarraPres_Click);
            // 
            // btnGrafBarraHilo
            // 
            this.btnGrafBarraHilo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraHilo.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraHilo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafBarraHilo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafBarraHilo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraHilo.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraHilo.Image")));
            this.btnGrafBarraHilo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraHilo.Location = new System.Drawing.Point(578, 44);
            this.btnGrafBarraHilo.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraHilo.Name = "btnGrafBarraHilo";
            this.btnGrafBarraHilo.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraHilo.TabIndex = 23;
            this.btnGrafBarraHilo.Tag = "0";
            this.btnGrafBarraHilo.Text = "Longitud\r\npor fase";
            this.btnGrafBarraHilo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraHilo.UseVisualStyleBackColor = true;
            this.btnGrafBarraHilo.Click += new System.EventHandler(this.btnGrafBarraHilo_Click);
            // 
            // btnGrafBarraTiempo
            // 
            this.btnGrafBarraTiempo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraTiempo.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraTiempo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafBarraTiempo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafBarraTiempo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraTiempo.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraTiempo.Image")));
            this.btnGrafBarraTiempo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraTiempo.Location = new System.Drawing.Point(658, 44);
            this.btnGrafBarraTiempo.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraTiempo.Name = "btnGrafBarraTiempo";
            this.btnGrafBarraTiempo.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraTiempo.TabIndex = 23;
            this.btnGrafBarraTiempo.Tag = "0";
            this.btnGrafBarraTiempo.Text = "Tiempo\r\npor fase";
            this.btnGrafBarraTiempo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraTiempo.UseVisualStyleBackColor = true;
            this.btnGrafBarraTiempo.Click += new System.EventHandler(this.btnGrafBarraTiempo_Click);
            // 
            // lblSeleccionComparar
            // 
            this.lblSeleccionComparar.AutoSize = true;
            this.lblSeleccionComparar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeleccionComparar.Location = new System.Drawing.Point(176, 45);
            this.lblSeleccionComparar.Name = "lblSeleccionComparar";
            this.lblSeleccionComparar.Size = new System.Drawing.Size(443, 16);
            this.lblSeleccionComparar.TabIndex = 0;
            this.lblSeleccionComparar.Text = "Seleccione el caso con el que desea comparar o haga click en";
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
            this.btnVerFasesSoloAereas.Location = new System.Drawing.Point(833, 76);
            this.btnVerFasesSoloAereas.Name = "btnVerFasesSoloAereas";
            this.btnVerFasesSoloAereas.Size = new System.Drawing.Size(150, 26);
            this.btnVerFasesSoloAereas.TabIndex = 24;
            this.btnVerFasesSoloAereas.Text = "Solo fases aéreas";
            this.btnVerFasesSoloAereas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerFasesSoloAereas.UseVisualStyleBackColor = false;
            this.btnVerFasesSoloAereas.Click += new System.EventHandler(this.btnVerFasesSoloAereas_Click);
            // 
            // btnCancelarSeleccion
            // 
            this.btnCancelarSeleccion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnCancelarSeleccion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnCancelarSeleccion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarSeleccion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelarSeleccion.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelarSeleccion.Image")));
            this.btnCancelarSeleccion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelarSeleccion.Location = new System.Drawing.Point(630, 37);
            this.btnCancelarSeleccion.Name = "btnCancelarSeleccion";
            this.btnCancelarSeleccion.Size = new System.Drawing.Size(99, 32);
            this.btnCancelarSeleccion.TabIndex = 29;
            this.btnCancelarSeleccion.Text = "Cancelar";
            this.btnCancelarSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelarSeleccion.UseVisualStyleBackColor = true;
            this.btnCancelarSeleccion.Click += new System.EventHandler(this.btnCancelarSeleccion_Click);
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
            this.btnVerFasesTodas.Location = new System.Drawing.Point(833, 109);
            this.btnVerFasesTodas.Name = "btnVerFasesTodas";
            this.btnVerFasesTodas.Size = new System.Drawing.Size(150, 26);
            this.btnVerFasesTodas.TabIndex = 24;
            this.btnVerFasesTodas.Text = "Todas las fases";
            this.btnVerFasesTodas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerFasesTodas.UseVisualStyleBackColor = false;
            this.btnVerFasesTodas.Click += new System.EventHandler(this.btnVerFasesTodas_Click);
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
            this.btnVerFasesSoloFisicas.Location = new System.Drawing.Point(833, 43);
            this.btnVerFasesSoloFisicas.Name = "btnVerFasesSoloFisicas";
            this.btnVerFasesSoloFisicas.Size = new System.Drawing.Size(150, 26);
            this.btnVerFasesSoloFisicas.TabIndex = 25;
            this.btnVerFasesSoloFisicas.Text = "Solo fases físicas";
            this.btnVerFasesSoloFisicas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerFasesSoloFisicas.UseVisualStyleBackColor = false;
            this.btnVerFasesSoloFisicas.Click += new System.EventHandler(this.btnVerFasesSoloFisicas_Click);
            // 
            // panSeleccionParaComparar
            // 
            this.panSeleccionParaComparar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panSeleccionParaComparar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSeleccionParaComparar.Controls.Add(this.btnCancelarSeleccion);
            this.panSeleccionParaComparar.Controls.Add(this.lblSeleccionComparar);
            this.panSeleccionParaComparar.Location = new System.Drawing.Point(5, 37);
            this.panSeleccionParaComparar.Name = "panSeleccionParaComparar";
            this.panSeleccionParaComparar.Size = new System.Drawing.Size(984, 103);
            this.panSeleccionParaComparar.TabIndex = 22;
            this.panSeleccionParaComparar.Visible = false;
            // 
            // btnGrafBarraNivLongitud
            // 
            this.btnGrafBarraNivLongitud.BackColor = System.Drawing.SystemColors.Control;
            this.btnGrafBarraNivLongitud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraNivLongitud.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraNivLongitud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafBarraNivLongitud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafBarraNivLongitud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraNivLongitud.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraNivLongitud.Image")));
            this.btnGrafBarraNivLongitud.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraNivLongitud.Location = new System.Drawing.Point(336, 44);
            this.btnGrafBarraNivLongitud.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraNivLongitud.Name = "btnGrafBarraNivLongitud";
            this.btnGrafBarraNivLongitud.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraNivLongitud.TabIndex = 95;
            this.btnGrafBarraNivLongitud.Tag = "0";
            this.btnGrafBarraNivLongitud.Text = "NIV por \r\ncm";
            this.btnGrafBarraNivLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraNivLongitud.UseVisualStyleBackColor = false;
            this.btnGrafBarraNivLongitud.Click += new System.EventHandler(this.btnGrafBarraNivLongitud_Click);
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
            this.btnGrafBarraNipLongitud.Location = new System.Drawing.Point(498, 44);
            this.btnGrafBarraNipLongitud.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraNipLongitud.Name = "btnGrafBarraNipLongitud";
            this.btnGrafBarraNipLongitud.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraNipLongitud.TabIndex = 94;
            this.btnGrafBarraNipLongitud.Tag = "0";
            this.btnGrafBarraNipLongitud.Text = "NIP por \r\ncm";
            this.btnGrafBarraNipLongitud.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraNipLongitud.UseVisualStyleBackColor = true;
            this.btnGrafBarraNipLongitud.Click += new System.EventHandler(this.btnGrafBarraNipLongitud_Click);
            // 
            // btnGrafLineaAcel
            // 
            this.btnGrafLineaAcel.BackColor = System.Drawing.SystemColors.Control;
            this.btnGrafLineaAcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafLineaAcel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafLineaAcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnGrafLineaAcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafLineaAcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafLineaAcel.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafLineaAcel.Image")));
            this.btnGrafLineaAcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafLineaAcel.Location = new System.Drawing.Point(87, 44);
            this.btnGrafLineaAcel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafLineaAcel.Name = "btnGrafLineaAcel";
            this.btnGrafLineaAcel.Size = new System.Drawing.Size(82, 93);
            this.btnGrafLineaAcel.TabIndex = 93;
            this.btnGrafLineaAcel.Tag = "0";
            this.btnGrafLineaAcel.Text = "Línea de Aceleración";
            this.btnGrafLineaAcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafLineaAcel.UseVisualStyleBackColor = true;
            this.btnGrafLineaAcel.Click += new System.EventHandler(this.btnGrafLineaAcel_Click);
            // 
            // btnGrafBarraCantidadFases
            // 
            this.btnGrafBarraCantidadFases.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafBarraCantidadFases.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnGrafBarraCantidadFases.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnGrafBarraCantidadFases.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnGrafBarraCantidadFases.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafBarraCantidadFases.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafBarraCantidadFases.Image")));
            this.btnGrafBarraCantidadFases.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGrafBarraCantidadFases.Location = new System.Drawing.Point(740, 44);
            this.btnGrafBarraCantidadFases.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnGrafBarraCantidadFases.Name = "btnGrafBarraCantidadFases";
            this.btnGrafBarraCantidadFases.Size = new System.Drawing.Size(75, 93);
            this.btnGrafBarraCantidadFases.TabIndex = 96;
            this.btnGrafBarraCantidadFases.Tag = "0";
            this.btnGrafBarraCantidadFases.Text = "Número\r\nde fases";
            this.btnGrafBarraCantidadFases.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGrafBarraCantidadFases.UseVisualStyleBackColor = true;
            this.btnGrafBarraCantidadFases.Click += new System.EventHandler(this.btnGrafBarraCantidadFases_Click);
            // 
            // frmComparacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1001, 534);
            this.Controls.Add(this.btnGrafBarraCantidadFases);
            this.Controls.Add(this.btnVerFasesSoloFisicas);
            this.Controls.Add(this.btnGrafBarraTiempo);
            this.Controls.Add(this.btnVerFasesTodas);
            this.Controls.Add(this.btnGrafBarraHilo);
            this.Controls.Add(this.btnGrafBarraPres);
            this.Controls.Add(this.btnGrafBarraNipLongitud);
            this.Controls.Add(this.btnGrafBarraNivLongitud);
            this.Controls.Add(this.btnGrafBarraVel);
            this.Controls.Add(this.btnVerFasesSoloAereas);
            this.Controls.Add(this.btnGrafLineaPres);
            this.Controls.Add(this.btnGrafLineaAcel);
            this.Controls.Add(this.tsMenu);
            this.Controls.Add(this.panContenido);
            this.Controls.Add(this.btnGrafLineaVel);
            this.Controls.Add(this.panSeleccionParaComparar);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmComparacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comparación múltiple";
            this.Activated += new System.EventHandler(this.frmComparacion_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmComparacion_FormClosed);
            this.Load += new System.EventHandler(this.frmComparacion_Load);
            this.ResizeEnd += new System.EventHandler(this.frmComparacion_ResizeEnd);
            this.Resize += new System.EventHandler(this.frmComparacion_Resize);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.panSeleccionParaComparar.ResumeLayout(false);
            this.panSeleccionParaComparar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
