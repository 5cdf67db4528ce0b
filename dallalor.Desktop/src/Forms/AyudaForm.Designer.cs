namespace dallalor.Desktop.Forms
{
    partial class AyudaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AyudaForm));
            this.panAcercaDe = new System.Windows.Forms.Panel();
            this.picZBLogo = new System.Windows.Forms.PictureBox();
            this.lblAyudaMailContacto = new System.Windows.Forms.Label();
            this.lblAyudaCopyright2 = new System.Windows.Forms.Label();
            this.picLogoDallaLor = new System.Windows.Forms.PictureBox();
            this.btnAcercaDeOK = new System.Windows.Forms.Button();
            this.lblFechaSoftware = new System.Windows.Forms.Label();
            this.lblAyudaCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAyudaCopyright3 = new System.Windows.Forms.Label();
            this.panAcercaDe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZBLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoDallaLor)).BeginInit();
            this.SuspendLayout();
            // 
            // panAcercaDe
            // 
            this.panAcercaDe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panAcercaDe.BackColor = System.Drawing.Color.White;
            this.panAcercaDe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panAcercaDe.Controls.Add(this.lblAyudaCopyright3);
            this.panAcercaDe.Controls.Add(this.picZBLogo);
            this.panAcercaDe.Controls.Add(this.lblAyudaMailContacto);
            this.panAcercaDe.Controls.Add(this.lblAyudaCopyright2);
            this.panAcercaDe.Controls.Add(this.picLogoDallaLor);
            this.panAcercaDe.Controls.Add(this.btnAcercaDeOK);
            this.panAcercaDe.Controls.Add(this.lblFechaSoftware);
            this.panAcercaDe.Controls.Add(this.lblAyudaCopyright);
            this.panAcercaDe.Controls.Add(this.lblVersion);
            this.panAcercaDe.Location = new System.Drawing.Point(12, 12);
            this.panAcercaDe.Name = "panAcercaDe";
            this.panAcercaDe.Size = new System.Drawing.Size(552, 384);
            this.panAcercaDe.TabIndex = 24;
            // 
            // picZBLogo
            // 
            this.picZBLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picZBLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picZBLogo.Image = ((System.Drawing.Image)(resources.GetObject("picZBLogo.Image")));
            this.picZBLogo.Location = new System.Drawing.Point(173, 225);
            this.picZBLogo.Name = "picZBLogo";
            this.picZBLogo.Size = new System.Drawing.Size(196, 33);
            this.picZBLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picZBLogo.TabIndex = 9;
            this.picZBLogo.TabStop = false;
            this.picZBLogo.Click += new System.EventHandler(this.picZBLogo_Click);
            // 
            // lblAyudaMailContacto
            // 
            this.lblAyudaMailContacto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAyudaMailContacto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAyudaMailContacto.Location = new System.Drawing.Point(49, 280);
            this.lblAyudaMailContacto.Name = "lblAyudaMailContacto";
            this.lblAyudaMailContacto.Size = new System.Drawing.Size(458, 24);
            this.lblAyudaMailContacto.TabIndex = 8;
            this.lblAyudaMailContacto.Text = "info@contacto.example";
            this.lblAyudaMailContacto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAyudaCopyright2
            // 
            this.lblAyudaCopyright2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAyudaCopyright2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAyudaCopyright2.Location = new System.Drawing.Point(49, 198);
            this.lblAyudaCopyright2.Name = "lblAyudaCopyright2";
            this.lblAyudaCopyright2.Size = new System.Drawing.Size(458, 24);
            this.lblAyudaCopyright2.TabIndex = 7;
            this.lblAyudaCopyright2.Text = "con desarrollo de";
            this.lblAyudaCopyright2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLogoDallaLor
            // 
            this.picLogoDallaLor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogoDallaLor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogoDallaLor.Image = global::dallalor.Desktop.Properties.Resources.e_graphing;
            this.picLogoDallaLor.Location = new System.Drawing.Point(53, 8);
            this.picLogoDallaLor.Name = "picLogoDallaLor";
            this.picLogoDallaLor.Size = new System.Drawing.Size(454, 91);
            this.picLogoDallaLor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogoDallaLor.TabIndex = 6;
            this.picLogoDallaLor.TabStop = false;
            this.picLogoDallaLor.Click += new System.EventHandler(this.picLogoDallaLor_Click);
            // 
            // btnAcercaDeOK
            // 
            this.btnAcercaDeOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAcercaDeOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAcercaDeOK.Location = new System.Drawing.Point(235, 344);
            this.btnAcercaDeOK.Name = "btnAcercaDeOK";
            this.btnAcercaDeOK.Size = new System.Drawing.Size(87, 32);
            this.btnAcercaDeOK.TabIndex = 5;
            this.btnAcercaDeOK.Text = "Ok";
            this.btnAcercaDeOK.UseVisualStyleBackColor = true;
            this.btnAcercaDeOK.Click += new System.EventHandler(this.btnAcercaDeOK_Click);
            // 
            // lblFechaSoftware
            // 
            this.lblFechaSoftware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFechaSoftware.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaSoftware.Location = new System.Drawing.Point(58, 304);
            this.lblFechaSoftware.Name = "lblFechaSoftware";
            this.lblFechaSoftware.Size = new System.Drawing.Size(449, 37);
            this.lblFechaSoftware.TabIndex = 4;
            this.lblFechaSoftware.Text = "2010 - Buenos Aires - Argentina";
            this.lblFechaSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAyudaCopyright
            // 
            this.lblAyudaCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAyudaCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAyudaCopyright.Location = new System.Drawing.Point(49, 132);
            this.lblAyudaCopyright.Name = "lblAyudaCopyright";
            this.lblAyudaCopyright.Size = new System.Drawing.Size(458, 31);
            this.lblAyudaCopyright.TabIndex = 3;
            this.lblAyudaCopyright.Text = "El software es un desarrollo de";
            this.lblAyudaCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(53, 107);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(454, 21);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Versión...";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAyudaCopyright3
            // 
            this.lblAyudaCopyright3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAyudaCopyright3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAyudaCopyright3.Location = new System.Drawing.Point(49, 163);
            this.lblAyudaCopyright3.Name = "lblAyudaCopyright3";
            this.lblAyudaCopyright3.Size = new System.Drawing.Size(458, 31);
            this.lblAyudaCopyright3.TabIndex = 10;
            this.lblAyudaCopyright3.Text = "Laura Fernández";
            this.lblAyudaCopyright3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AyudaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 408);
            this.Controls.Add(this.panAcercaDe);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AyudaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Acerca de";
            this.Deactivate += new System.EventHandler(this.AyudaForm_Deactivate);
            this.Load += new System.EventHandler(this.AyudaForm_Load);
            this.panAcercaDe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picZBLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoDallaLor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panAcercaDe;
        private System.Windows.Forms.PictureBox picLogoDallaLor;
        private System.Windows.Forms.Button btnAcercaDeOK;
        private System.Windows.Forms.Label lblFechaSoftware;
        private System.Windows.Forms.Label lblAyudaCopyright;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAyudaMailContacto;
        private System.Windows.Forms.Label lblAyudaCopyright2;
        private System.Windows.Forms.PictureBox picZBLogo;
        private System.Windows.Forms.Label lblAyudaCopyright3;
    }
}
