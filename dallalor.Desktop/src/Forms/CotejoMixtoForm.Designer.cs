using dallalor.Desktop.UserControls;

namespace dallalor.Desktop.Forms
{
    partial class CotejoMixtoForm
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CotejoMixtoForm));
            this.lblZoomLevel = new System.Windows.Forms.Label();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.gbAnalisisGrafo = new System.Windows.Forms.GroupBox();
            this.btnReglaHorizontalGrafo = new System.Windows.Forms.Button();
            this.btnLimpiarGrafo = new System.Windows.Forms.Button();
            this.btnReglaGrafo = new System.Windows.Forms.Button();
            this.btnMedicionGradosGrafo = new System.Windows.Forms.Button();
            this.grpAN_Ver = new System.Windows.Forms.GroupBox();
            this.btnVerSoloFisicoGrafo = new System.Windows.Forms.Button();
            this.btnVerSoloAereoGrafo = new System.Windows.Forms.Button();
            this.lblCasoVidrio1 = new System.Windows.Forms.Label();
            this.lblCasoPapel2 = new System.Windows.Forms.Label();
            this.panGrafoImagen = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.panelReprod = new dallalor.Desktop.UserControls.PanelUnScrollable();
            this.gbAnalisisGrafoImagen = new System.Windows.Forms.GroupBox();
            this.btnReglaHorizontalGrafoImagen = new System.Windows.Forms.Button();
            this.btnAbrirArchivoGrafoImagen = new System.Windows.Forms.Button();
            this.btnLimpiarGrafoImagen = new System.Windows.Forms.Button();
            this.btnReglaGrafoImagen = new System.Windows.Forms.Button();
            this.btnMedicionGradosGrafoImagen = new System.Windows.Forms.Button();
            this.gbAnalisisGrafo.SuspendLayout();
            this.grpAN_Ver.SuspendLayout();
            this.gbAnalisisGrafoImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblZoomLevel
            // 
            this.lblZoomLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZoomLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblZoomLevel.Location = new System.Drawing.Point(387, 79);
            this.lblZoomLevel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.Size = new System.Drawing.Size(54, 23);
            this.lblZoomLevel.TabIndex = 48;
            this.lblZoomLevel.Text = "1x";
            this.lblZoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomIn.Image")));
            this.btnZoomIn.Location = new System.Drawing.Point(445, 70);
            this.btnZoomIn.Margin = new System.Windows.Forms.Padding(2);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(36, 41);
            this.btnZoomIn.TabIndex = 47;
            this.btnZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomOut.Enabled = false;
            this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
            this.btnZoomOut.Location = new System.Drawing.Point(486, 70);
            this.btnZoomOut.Margin = new System.Windows.Forms.Padding(2);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(36, 41);
            this.btnZoomOut.TabIndex = 46;
            this.btnZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // gbAnalisisGrafo
            // 
            this.gbAnalisisGrafo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbAnalisisGrafo.Controls.Add(this.btnReglaHorizontalGrafo);
            this.gbAnalisisGrafo.Controls.Add(this.btnLimpiarGrafo);
            this.gbAnalisisGrafo.Controls.Add(this.btnReglaGrafo);
            this.gbAnalisisGrafo.Controls.Add(this.btnMedicionGradosGrafo);
            this.gbAnalisisGrafo.Controls.Add(this.grpAN_Ver);
            this.gbAnalisisGrafo.Controls.Add(this.lblZoomLevel);
            this.gbAnalisisGrafo.Controls.Add(this.btnZoomIn);
            this.gbAnalisisGrafo.Controls.Add(this.btnZoomOut);
            this.gbAnalisisGrafo.Location = new System.Drawing.Point(9, 362);
            this.gbAnalisisGrafo.Name = "gbAnalisisGrafo";
            this.gbAnalisisGrafo.Size = new System.Drawing.Size(527, 116);
            this.gbAnalisisGrafo.TabIndex = 56;
            this.gbAnalisisGrafo.TabStop = false;
            // 
            // btnReglaHorizontalGrafo
            // 
            this.btnReglaHorizontalGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReglaHorizontalGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReglaHorizontalGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnReglaHorizontalGrafo.FlatAppearance.BorderSize = 0;
            this.btnReglaHorizontalGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnReglaHorizontalGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnReglaHorizontalGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReglaHorizontalGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnReglaHorizontalGrafo.Image")));
            this.btnReglaHorizontalGrafo.Location = new System.Drawing.Point(255, 65);
            this.btnReglaHorizontalGrafo.Name = "btnReglaHorizontalGrafo";
            this.btnReglaHorizontalGrafo.Size = new System.Drawing.Size(94, 44);
            this.btnReglaHorizontalGrafo.TabIndex = 53;
            this.btnReglaHorizontalGrafo.Text = "Regla Horizontal";
            this.btnReglaHorizontalGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReglaHorizontalGrafo.UseVisualStyleBackColor = false;
            this.btnReglaHorizontalGrafo.Click += new System.EventHandler(this.btnReglaHorizontalGrafo_Click);
            // 
            // btnLimpiarGrafo
            // 
            this.btnLimpiarGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLimpiarGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLimpiarGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnLimpiarGrafo.FlatAppearance.BorderSize = 0;
            this.btnLimpiarGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnLimpiarGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnLimpiarGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimpiarGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpiarGrafo.Image")));
            this.btnLimpiarGrafo.Location = new System.Drawing.Point(355, 17);
            this.btnLimpiarGrafo.Name = "btnLimpiarGrafo";
            this.btnLimpiarGrafo.Size = new System.Drawing.Size(81, 44);
            this.btnLimpiarGrafo.TabIndex = 52;
            this.btnLimpiarGrafo.Text = "Limpiar";
            this.btnLimpiarGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLimpiarGrafo.UseVisualStyleBackColor = false;
            this.btnLimpiarGrafo.Click += new System.EventHandler(this.btnLimpiarGrafo_Click);
            // 
            // btnReglaGrafo
            // 
            this.btnReglaGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReglaGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReglaGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnReglaGrafo.FlatAppearance.BorderSize = 0;
            this.btnReglaGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnReglaGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnReglaGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReglaGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnReglaGrafo.Image")));
            this.btnReglaGrafo.Location = new System.Drawing.Point(255, 17);
            this.btnReglaGrafo.Name = "btnReglaGrafo";
            this.btnReglaGrafo.Size = new System.Drawing.Size(94, 44);
            this.btnReglaGrafo.TabIndex = 51;
            this.btnReglaGrafo.Text = "Regla Libre";
            this.btnReglaGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReglaGrafo.UseVisualStyleBackColor = false;
            this.btnReglaGrafo.Click += new System.EventHandler(this.btnReglaGrafo_Click);
            // 
            // btnMedicionGradosGrafo
            // 
            this.btnMedicionGradosGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMedicionGradosGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMedicionGradosGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnMedicionGradosGrafo.FlatAppearance.BorderSize = 0;
            this.btnMedicionGradosGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnMedicionGradosGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnMedicionGradosGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMedicionGradosGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnMedicionGradosGrafo.Image")));
            this.btnMedicionGradosGrafo.Location = new System.Drawing.Point(151, 17);
            this.btnMedicionGradosGrafo.Name = "btnMedicionGradosGrafo";
            this.btnMedicionGradosGrafo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMedicionGradosGrafo.Size = new System.Drawing.Size(98, 44);
            this.btnMedicionGradosGrafo.TabIndex = 50;
            this.btnMedicionGradosGrafo.Text = "Medición\r\nen Grados";
            this.btnMedicionGradosGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMedicionGradosGrafo.UseVisualStyleBackColor = false;
            this.btnMedicionGradosGrafo.Click += new System.EventHandler(this.btnMedicionGradosGrafo_Click);
            // 
            // grpAN_Ver
            // 
            this.grpAN_Ver.Controls.Add(this.btnVerSoloFisicoGrafo);
            this.grpAN_Ver.Controls.Add(this.btnVerSoloAereoGrafo);
            this.grpAN_Ver.Location = new System.Drawing.Point(6, 12);
            this.grpAN_Ver.Name = "grpAN_Ver";
            this.grpAN_Ver.Size = new System.Drawing.Size(135, 97);
            this.grpAN_Ver.TabIndex = 49;
            this.grpAN_Ver.TabStop = false;
            this.grpAN_Ver.Text = "Ver";
            // 
            // btnVerSoloFisicoGrafo
            // 
            this.btnVerSoloFisicoGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnVerSoloFisicoGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerSoloFisicoGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerSoloFisicoGrafo.FlatAppearance.BorderSize = 0;
            this.btnVerSoloFisicoGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerSoloFisicoGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerSoloFisicoGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerSoloFisicoGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnVerSoloFisicoGrafo.Image")));
            this.btnVerSoloFisicoGrafo.Location = new System.Drawing.Point(13, 17);
            this.btnVerSoloFisicoGrafo.Name = "btnVerSoloFisicoGrafo";
            this.btnVerSoloFisicoGrafo.Size = new System.Drawing.Size(108, 32);
            this.btnVerSoloFisicoGrafo.TabIndex = 19;
            this.btnVerSoloFisicoGrafo.Text = "Solo Físico";
            this.btnVerSoloFisicoGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerSoloFisicoGrafo.UseVisualStyleBackColor = false;
            this.btnVerSoloFisicoGrafo.Click += new System.EventHandler(this.btnVerSoloFisicoGrafo_Click);
            // 
            // btnVerSoloAereoGrafo
            // 
            this.btnVerSoloAereoGrafo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnVerSoloAereoGrafo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerSoloAereoGrafo.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnVerSoloAereoGrafo.FlatAppearance.BorderSize = 0;
            this.btnVerSoloAereoGrafo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnVerSoloAereoGrafo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnVerSoloAereoGrafo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerSoloAereoGrafo.Image = ((System.Drawing.Image)(resources.GetObject("btnVerSoloAereoGrafo.Image")));
            this.btnVerSoloAereoGrafo.Location = new System.Drawing.Point(13, 55);
            this.btnVerSoloAereoGrafo.Name = "btnVerSoloAereoGrafo";
            this.btnVerSoloAereoGrafo.Size = new System.Drawing.Size(108, 32);
            this.btnVerSoloAereoGrafo.TabIndex = 18;
            this.btnVerSoloAereoGrafo.Text = "Solo Aéreo";
            this.btnVerSoloAereoGrafo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerSoloAereoGrafo.UseVisualStyleBackColor = false;
            this.btnVerSoloAereoGrafo.Click += new System.EventHandler(this.btnVerSoloAereoGrafo_Click);
            // 
            // lblCasoVidrio1
            // 
            this.lblCasoVidrio1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCasoVidrio1.Location = new System.Drawing.Point(7, -2);
            this.lblCasoVidrio1.Name = "lblCasoVidrio1";
            this.lblCasoVidrio1.Size = new System.Drawing.Size(529, 41);
            this.lblCasoVidrio1.TabIndex = 58;
            this.lblCasoVidrio1.Text = "lblCasoVidrio1";
            this.lblCasoVidrio1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCasoPapel2
            // 
            this.lblCasoPapel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCasoPapel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCasoPapel2.Location = new System.Drawing.Point(542, -2);
            this.lblCasoPapel2.Name = "lblCasoPapel2";
            this.lblCasoPapel2.Size = new System.Drawing.Size(524, 41);
            this.lblCasoPapel2.TabIndex = 59;
            this.lblCasoPapel2.Text = "lblCasoPapel2";
            this.lblCasoPapel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panGrafoImagen
            // 
            this.panGrafoImagen.BackColor = System.Drawing.Color.White;
            this.panGrafoImagen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panGrafoImagen.Location = new System.Drawing.Point(542, 41);
            this.panGrafoImagen.Name = "panGrafoImagen";
            this.panGrafoImagen.ScrollDisabled = true;
            this.panGrafoImagen.Size = new System.Drawing.Size(527, 318);
            this.panGrafoImagen.TabIndex = 61;
            // 
            // panelReprod
            // 
            this.panelReprod.AutoScroll = true;
            this.panelReprod.BackColor = System.Drawing.Color.White;
            this.panelReprod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelReprod.Location = new System.Drawing.Point(9, 41);
            this.panelReprod.Name = "panelReprod";
            this.panelReprod.ScrollDisabled = true;
            this.panelReprod.Size = new System.Drawing.Size(527, 318);
            this.panelReprod.TabIndex = 60;
            // 
            // gbAnalisisGrafoImagen
            // 
            this.gbAnalisisGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAnalisisGrafoImagen.Controls.Add(this.btnReglaHorizontalGrafoImagen);
            this.gbAnalisisGrafoImagen.Controls.Add(this.btnAbrirArchivoGrafoImagen);
            this.gbAnalisisGrafoImagen.Controls.Add(this.btnLimpiarGrafoImagen);
            this.gbAnalisisGrafoImagen.Controls.Add(this.btnReglaGrafoImagen);
            this.gbAnalisisGrafoImagen.Controls.Add(this.btnMedicionGradosGrafoImagen);
            this.gbAnalisisGrafoImagen.Location = new System.Drawing.Point(542, 362);
            this.gbAnalisisGrafoImagen.Name = "gbAnalisisGrafoImagen";
            this.gbAnalisisGrafoImagen.Size = new System.Drawing.Size(527, 116);
            this.gbAnalisisGrafoImagen.TabIndex = 62;
            this.gbAnalisisGrafoImagen.TabStop = false;
            // 
            // btnReglaHorizontalGrafoImagen
            // 
            this.btnReglaHorizontalGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReglaHorizontalGrafoImagen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReglaHorizontalGrafoImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReglaHorizontalGrafoImagen.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnReglaHorizontalGrafoImagen.FlatAppearance.BorderSize = 0;
            this.btnReglaHorizontalGrafoImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnReglaHorizontalGrafoImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnReglaHorizontalGrafoImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReglaHorizontalGrafoImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnReglaHorizontalGrafoImagen.Image")));
            this.btnReglaHorizontalGrafoImagen.Location = new System.Drawing.Point(345, 66);
            this.btnReglaHorizontalGrafoImagen.Name = "btnReglaHorizontalGrafoImagen";
            this.btnReglaHorizontalGrafoImagen.Size = new System.Drawing.Size(91, 44);
            this.btnReglaHorizontalGrafoImagen.TabIndex = 54;
            this.btnReglaHorizontalGrafoImagen.Text = "Regla Horizontal";
            this.btnReglaHorizontalGrafoImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReglaHorizontalGrafoImagen.UseVisualStyleBackColor = false;
            this.btnReglaHorizontalGrafoImagen.Click += new System.EventHandler(this.btnReglaHorizontalGrafoImagen_Click);
            // 
            // btnAbrirArchivoGrafoImagen
            // 
            this.btnAbrirArchivoGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbrirArchivoGrafoImagen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAbrirArchivoGrafoImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbrirArchivoGrafoImagen.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAbrirArchivoGrafoImagen.FlatAppearance.BorderSize = 0;
            this.btnAbrirArchivoGrafoImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnAbrirArchivoGrafoImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnAbrirArchivoGrafoImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbrirArchivoGrafoImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnAbrirArchivoGrafoImagen.Image")));
            this.btnAbrirArchivoGrafoImagen.Location = new System.Drawing.Point(159, 19);
            this.btnAbrirArchivoGrafoImagen.Name = "btnAbrirArchivoGrafoImagen";
            this.btnAbrirArchivoGrafoImagen.Size = new System.Drawing.Size(79, 44);
            this.btnAbrirArchivoGrafoImagen.TabIndex = 53;
            this.btnAbrirArchivoGrafoImagen.Text = "Abrir";
            this.btnAbrirArchivoGrafoImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbrirArchivoGrafoImagen.UseVisualStyleBackColor = false;
            this.btnAbrirArchivoGrafoImagen.Click += new System.EventHandler(this.btnAbrirArchivoGrafoImagen_Click);
            // 
            // btnLimpiarGrafoImagen
            // 
            this.btnLimpiarGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpiarGrafoImagen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLimpiarGrafoImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLimpiarGrafoImagen.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnLimpiarGrafoImagen.FlatAppearance.BorderSize = 0;
            this.btnLimpiarGrafoImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnLimpiarGrafoImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnLimpiarGrafoImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimpiarGrafoImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpiarGrafoImagen.Image")));
            this.btnLimpiarGrafoImagen.Location = new System.Drawing.Point(442, 19);
            this.btnLimpiarGrafoImagen.Name = "btnLimpiarGrafoImagen";
            this.btnLimpiarGrafoImagen.Size = new System.Drawing.Size(79, 44);
            this.btnLimpiarGrafoImagen.TabIndex = 52;
            this.btnLimpiarGrafoImagen.Text = "Limpiar";
            this.btnLimpiarGrafoImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLimpiarGrafoImagen.UseVisualStyleBackColor = false;
            this.btnLimpiarGrafoImagen.Click += new System.EventHandler(this.btnLimpiarGrafoImagen_Click);
            // 
            // btnReglaGrafoImagen
            // 
            this.btnReglaGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReglaGrafoImagen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReglaGrafoImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReglaGrafoImagen.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnReglaGrafoImagen.FlatAppearance.BorderSize = 0;
            this.btnReglaGrafoImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnReglaGrafoImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnReglaGrafoImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReglaGrafoImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnReglaGrafoImagen.Image")));
            this.btnReglaGrafoImagen.Location = new System.Drawing.Point(345, 19);
            this.btnReglaGrafoImagen.Name = "btnReglaGrafoImagen";
            this.btnReglaGrafoImagen.Size = new System.Drawing.Size(91, 44);
            this.btnReglaGrafoImagen.TabIndex = 51;
            this.btnReglaGrafoImagen.Text = "Regla Libre";
            this.btnReglaGrafoImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReglaGrafoImagen.UseVisualStyleBackColor = false;
            this.btnReglaGrafoImagen.Click += new System.EventHandler(this.btnReglaGrafoImagen_Click);
            // 
            // btnMedicionGradosGrafoImagen
            // 
            this.btnMedicionGradosGrafoImagen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMedicionGradosGrafoImagen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMedicionGradosGrafoImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMedicionGradosGrafoImagen.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnMedicionGradosGrafoImagen.FlatAppearance.BorderSize = 0;
            this.btnMedicionGradosGrafoImagen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.btnMedicionGradosGrafoImagen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnMedicionGradosGrafoImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMedicionGradosGrafoImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnMedicionGradosGrafoImagen.Image")));
            this.btnMedicionGradosGrafoImagen.Location = new System.Drawing.Point(244, 19);
            this.btnMedicionGradosGrafoImagen.Name = "btnMedicionGradosGrafoImagen";
            this.btnMedicionGradosGrafoImagen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMedicionGradosGrafoImagen.Size = new System.Drawing.Size(95, 44);
            this.btnMedicionGradosGrafoImagen.TabIndex = 50;
            this.btnMedicionGradosGrafoImagen.Text = "Medición\r\nen Grados";
            this.btnMedicionGradosGrafoImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMedicionGradosGrafoImagen.UseVisualStyleBackColor = false;
            this.btnMedicionGradosGrafoImagen.Click += new System.EventHandler(this.btnMedicionGradosGrafoImagen_Click);
            // 
            // CotejoMixtoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1078, 484);
            this.Controls.Add(this.panelReprod);
            this.Controls.Add(this.panGrafoImagen);
            this.Controls.Add(this.lblCasoPapel2);
            this.Controls.Add(this.lblCasoVidrio1);
            this.Controls.Add(this.gbAnalisisGrafoImagen);
            this.Controls.Add(this.gbAnalisisGrafo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "CotejoMixtoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cotejo Mixto - e-Graphing (con el soporte de Microsoft y Sync Fusion)";
            this.Load += new System.EventHandler(this.CotejoMixtoForm_Load);
            this.gbAnalisisGrafo.ResumeLayout(false);
            this.grpAN_Ver.ResumeLayout(false);
            this.gbAnalisisGrafoImagen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblZoomLevel;
        private System.Windows.Forms.Button btnZoomIn;
        private System.Windows.Forms.Button btnZoomOut;
        private System.Windows.Forms.GroupBox gbAnalisisGrafo;
        private System.Windows.Forms.Button btnAbrirArchivoGrafoImagen;
        private System.Windows.Forms.Button btnReglaGrafo;
        private System.Windows.Forms.Button btnMedicionGradosGrafo;
        private System.Windows.Forms.GroupBox grpAN_Ver;
        private System.Windows.Forms.Button btnVerSoloFisicoGrafo;
        private System.Windows.Forms.Button btnVerSoloAereoGrafo;
        private System.Windows.Forms.Label lblCasoVidrio1;
        private System.Windows.Forms.Label lblCasoPapel2;
        private PanelUnScrollable panGrafoImagen;
        private PanelUnScrollable panelReprod;
        private System.Windows.Forms.GroupBox gbAnalisisGrafoImagen;
        private System.Windows.Forms.Button btnReglaGrafoImagen;
        private System.Windows.Forms.Button btnMedicionGradosGrafoImagen;
        private System.Windows.Forms.Button btnLimpiarGrafoImagen;
        private System.Windows.Forms.Button btnLimpiarGrafo;
        private System.Windows.Forms.Button btnReglaHorizontalGrafoImagen;
        private System.Windows.Forms.Button btnReglaHorizontalGrafo;
    }
}
