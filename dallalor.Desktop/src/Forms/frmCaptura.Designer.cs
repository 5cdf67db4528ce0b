namespace dallalor.Desktop.Forms
{
    partial class frmCaptura
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCaptura));
            this.btnIniciar = new System.Windows.Forms.Button();
            this.pnlCantidad = new System.Windows.Forms.GroupBox();
            this.rbCant_Multiple = new System.Windows.Forms.RadioButton();
            this.rbCant_Simple = new System.Windows.Forms.RadioButton();
            this.pnlFondo = new System.Windows.Forms.GroupBox();
            this.btnSelArchivo = new System.Windows.Forms.Button();
            this.btnSelColor = new System.Windows.Forms.Button();
            this.rbFondo_Imagen = new System.Windows.Forms.RadioButton();
            this.rbFondo_Color = new System.Windows.Forms.RadioButton();
            this.rbFondo_Tinta = new System.Windows.Forms.RadioButton();
            this.rbFondo_Ninguno = new System.Windows.Forms.RadioButton();
            this.picPantalla = new System.Windows.Forms.PictureBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnGuardarArchivos = new System.Windows.Forms.Button();
            this.pnlCantidad.SuspendLayout();
            this.pnlFondo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPantalla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnIniciar
            // 
            this.btnIniciar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIniciar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnIniciar.Location = new System.Drawing.Point(505, 372);
            this.btnIniciar.Margin = new System.Windows.Forms.Padding(4);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new System.Drawing.Size(112, 42);
            this.btnIniciar.TabIndex = 0;
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            // 
            // pnlCantidad
            // 
            this.pnlCantidad.Controls.Add(this.rbCant_Multiple);
            this.pnlCantidad.Controls.Add(this.rbCant_Simple);
            this.pnlCantidad.Location = new System.Drawing.Point(331, 15);
            this.pnlCantidad.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCantidad.Name = "pnlCantidad";
            this.pnlCantidad.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCantidad.Size = new System.Drawing.Size(287, 75);
            this.pnlCantidad.TabIndex = 2;
            this.pnlCantidad.TabStop = false;
            this.pnlCantidad.Text = "Cantidad";
            // 
            // rbCant_Multiple
            // 
            this.rbCant_Multiple.AutoSize = true;
            this.rbCant_Multiple.Location = new System.Drawing.Point(164, 31);
            this.rbCant_Multiple.Margin = new System.Windows.Forms.Padding(4);
            this.rbCant_Multiple.Name = "rbCant_Multiple";
            this.rbCant_Multiple.Size = new System.Drawing.Size(74, 20);
            this.rbCant_Multiple.TabIndex = 4;
            this.rbCant_Multiple.TabStop = true;
            this.rbCant_Multiple.Text = "Múltiple";
            this.rbCant_Multiple.UseVisualStyleBackColor = true;
            // 
            // rbCant_Simple
            // 
            this.rbCant_Simple.AutoSize = true;
            this.rbCant_Simple.Checked = true;
            this.rbCant_Simple.Location = new System.Drawing.Point(40, 31);
            this.rbCant_Simple.Margin = new System.Windows.Forms.Padding(4);
            this.rbCant_Simple.Name = "rbCant_Simple";
            this.rbCant_Simple.Size = new System.Drawing.Size(70, 20);
            this.rbCant_Simple.TabIndex = 3;
            this.rbCant_Simple.TabStop = true;
            this.rbCant_Simple.Text = "Simple";
            this.rbCant_Simple.UseVisualStyleBackColor = true;
            // 
            // pnlFondo
            // 
            this.pnlFondo.Controls.Add(this.btnGuardarArchivos);
            this.pnlFondo.Controls.Add(this.btnSelArchivo);
            this.pnlFondo.Controls.Add(this.btnSelColor);
            this.pnlFondo.Controls.Add(this.rbFondo_Imagen);
            this.pnlFondo.Controls.Add(this.rbFondo_Color);
            this.pnlFondo.Controls.Add(this.rbFondo_Tinta);
            this.pnlFondo.Controls.Add(this.rbFondo_Ninguno);
            this.pnlFondo.Location = new System.Drawing.Point(16, 15);
            this.pnlFondo.Margin = new System.Windows.Forms.Padding(4);
            this.pnlFondo.Name = "pnlFondo";
            this.pnlFondo.Padding = new System.Windows.Forms.Padding(4);
            this.pnlFondo.Size = new System.Drawing.Size(307, 259);
            this.pnlFondo.TabIndex = 3;
            this.pnlFondo.TabStop = false;
            this.pnlFondo.Text = "Fondo";
            // 
            // btnSelArchivo
            // 
            this.btnSelArchivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelArchivo.Enabled = false;
            this.btnSelArchivo.Location = new System.Drawing.Point(96, 212);
            this.btnSelArchivo.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelArchivo.Name = "btnSelArchivo";
            this.btnSelArchivo.Size = new System.Drawing.Size(133, 28);
            this.btnSelArchivo.TabIndex = 12;
            this.btnSelArchivo.Text = "Seleccionar...";
            this.btnSelArchivo.UseVisualStyleBackColor = true;
            this.btnSelArchivo.Click += new System.EventHandler(this.btnSelArchivo_Click);
            // 
            // btnSelColor
            // 
            this.btnSelColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelColor.Enabled = false;
            this.btnSelColor.Location = new System.Drawing.Point(96, 149);
            this.btnSelColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelColor.Name = "btnSelColor";
            this.btnSelColor.Size = new System.Drawing.Size(133, 28);
            this.btnSelColor.TabIndex = 9;
            this.btnSelColor.Text = "Seleccionar...";
            this.btnSelColor.UseVisualStyleBackColor = true;
            this.btnSelColor.Click += new System.EventHandler(this.btnSelColor_Click);
            // 
            // rbFondo_Imagen
            // 
            this.rbFondo_Imagen.AutoSize = true;
            this.rbFondo_Imagen.Location = new System.Drawing.Point(8, 215);
            this.rbFondo_Imagen.Margin = new System.Windows.Forms.Padding(4);
            this.rbFondo_Imagen.Name = "rbFondo_Imagen";
            this.rbFondo_Imagen.Size = new System.Drawing.Size(73, 20);
            this.rbFondo_Imagen.TabIndex = 8;
            this.rbFondo_Imagen.Text = "Imagen";
            this.rbFondo_Imagen.UseVisualStyleBackColor = true;
            this.rbFondo_Imagen.CheckedChanged += new System.EventHandler(this.rbFondo_Imagen_CheckedChanged);
            // 
            // rbFondo_Color
            // 
            this.rbFondo_Color.AutoSize = true;
            this.rbFondo_Color.Location = new System.Drawing.Point(8, 153);
            this.rbFondo_Color.Margin = new System.Windows.Forms.Padding(4);
            this.rbFondo_Color.Name = "rbFondo_Color";
            this.rbFondo_Color.Size = new System.Drawing.Size(60, 20);
            this.rbFondo_Color.TabIndex = 7;
            this.rbFondo_Color.Text = "Color";
            this.rbFondo_Color.UseVisualStyleBackColor = true;
            this.rbFondo_Color.CheckedChanged += new System.EventHandler(this.rbFondo_Color_CheckedChanged);
            // 
            // rbFondo_Tinta
            // 
            this.rbFondo_Tinta.AutoSize = true;
            this.rbFondo_Tinta.Location = new System.Drawing.Point(8, 90);
            this.rbFondo_Tinta.Margin = new System.Windows.Forms.Padding(4);
            this.rbFondo_Tinta.Name = "rbFondo_Tinta";
            this.rbFondo_Tinta.Size = new System.Drawing.Size(166, 20);
            this.rbFondo_Tinta.TabIndex = 6;
            this.rbFondo_Tinta.Text = "Negro (trazo no visible)";
            this.rbFondo_Tinta.UseVisualStyleBackColor = true;
            this.rbFondo_Tinta.CheckedChanged += new System.EventHandler(this.rbFondo_Tinta_CheckedChanged);
            // 
            // rbFondo_Ninguno
            // 
            this.rbFondo_Ninguno.AutoSize = true;
            this.rbFondo_Ninguno.Checked = true;
            this.rbFondo_Ninguno.Location = new System.Drawing.Point(8, 30);
            this.rbFondo_Ninguno.Margin = new System.Windows.Forms.Padding(4);
            this.rbFondo_Ninguno.Name = "rbFondo_Ninguno";
            this.rbFondo_Ninguno.Size = new System.Drawing.Size(121, 20);
            this.rbFondo_Ninguno.TabIndex = 5;
            this.rbFondo_Ninguno.TabStop = true;
            this.rbFondo_Ninguno.Text = "Blanco (default)";
            this.rbFondo_Ninguno.UseVisualStyleBackColor = true;
            this.rbFondo_Ninguno.CheckedChanged += new System.EventHandler(this.rbFondo_Ninguno_CheckedChanged);
            // 
            // picPantalla
            // 
            this.picPantalla.BackColor = System.Drawing.Color.WhiteSmoke;
            this.picPantalla.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPantalla.Location = new System.Drawing.Point(391, 162);
            this.picPantalla.Margin = new System.Windows.Forms.Padding(4);
            this.picPantalla.Name = "picPantalla";
            this.picPantalla.Size = new System.Drawing.Size(169, 87);
            this.picPantalla.TabIndex = 13;
            this.picPantalla.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(331, 97);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(287, 267);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // btnGuardarArchivos
            // 
            this.btnGuardarArchivos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardarArchivos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGuardarArchivos.Enabled = false;
            this.btnGuardarArchivos.Image = ((System.Drawing.Image)(resources.GetObject("btnGuardarArchivos.Image")));
            this.btnGuardarArchivos.Location = new System.Drawing.Point(234, 212);
            this.btnGuardarArchivos.Margin = new System.Windows.Forms.Padding(4);
            this.btnGuardarArchivos.Name = "btnGuardarArchivos";
            this.btnGuardarArchivos.Size = new System.Drawing.Size(65, 28);
            this.btnGuardarArchivos.TabIndex = 15;
            this.btnGuardarArchivos.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnGuardarArchivos.UseVisualStyleBackColor = true;
            this.btnGuardarArchivos.Click += new System.EventHandler(this.btnGuardarArchivos_Click);
            // 
            // frmCaptura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 423);
            this.Controls.Add(this.picPantalla);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pnlFondo);
            this.Controls.Add(this.pnlCantidad);
            this.Controls.Add(this.btnIniciar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCaptura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tomar captura...";
            this.Load += new System.EventHandler(this.frmCaptura_Load);
            this.pnlCantidad.ResumeLayout(false);
            this.pnlCantidad.PerformLayout();
            this.pnlFondo.ResumeLayout(false);
            this.pnlFondo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPantalla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnIniciar;
        private System.Windows.Forms.GroupBox pnlCantidad;
        private System.Windows.Forms.RadioButton rbCant_Multiple;
        private System.Windows.Forms.RadioButton rbCant_Simple;
        private System.Windows.Forms.GroupBox pnlFondo;
        private System.Windows.Forms.Button btnSelColor;
        private System.Windows.Forms.RadioButton rbFondo_Imagen;
        private System.Windows.Forms.RadioButton rbFondo_Color;
        private System.Windows.Forms.RadioButton rbFondo_Tinta;
        private System.Windows.Forms.RadioButton rbFondo_Ninguno;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.PictureBox picPantalla;
        private System.Windows.Forms.Button btnSelArchivo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnGuardarArchivos;
    }
}
