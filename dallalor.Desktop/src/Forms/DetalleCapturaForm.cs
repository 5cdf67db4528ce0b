/*
 * Shows pen capture samples in a details list, one row per point. The load handler builds the
 * list's eight columns. AgregarPuntoCapturado adds a row for each non-null sample and scrolls it
 * into view. The clear button empties the list, and row numbers then start again at 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using wgssSTU;

namespace dallalor.Desktop.Forms
{
	public class DetalleCapturaForm : BaseForm
	{
		public List<IPenDataTimeCountSequence> wacomCaptura;

		private IContainer components = null;

		private ListView lvPuntosCaptura;

		private Button btnLimpiarLista;

		public DetalleCapturaForm()
		{
			InitializeComponent();
		}

		private void DetalleCapturaForm_Load(object sender, EventArgs e)
		{
			lvPuntosCaptura.FullRowSelect = true;
			lvPuntosCaptura.GridLines = true;
			lvPuntosCaptura.View = View.Details;
			// Clearing the columns first leaves exactly these eight, one for each of the eight
			// values every added row holds.
			lvPuntosCaptura.Columns.Clear();
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Identificador", "#", 40, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Tiempo", "Tiempo", 75, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_X", "X", 75, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Y", "Y", 50, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Presion", "Presion", 50, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Rdy", "Rdy?", 70, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Hilo", "SW", 70, HorizontalAlignment.Center, (string)null);
			lvPuntosCaptura.Columns.Add("lvPuntosCaptura_Periferia", "Periferia?", 70, HorizontalAlignment.Center, (string)null);
		}

		public void AgregarPuntoCapturado(IPenDataTimeCountSequence puntoCapturado, bool wacomCapturaLapizAlejado)
		{
			if (puntoCapturado == null)
			{
				return;
			}
			// The row label is the current row count plus one, so with 3 rows already listed the
			// new row is labeled "4".
			ListViewItem item = lvPuntosCaptura.Items.Add((lvPuntosCaptura.Items.Count + 1).ToString());
			item.SubItems.Add(puntoCapturado.timeCount.ToString());
			item.SubItems.Add(puntoCapturado.x.ToString());
			item.SubItems.Add(puntoCapturado.y.ToString());
			item.SubItems.Add(puntoCapturado.pressure.ToString());
			item.SubItems.Add(puntoCapturado.rdy.ToString());
			item.SubItems.Add(puntoCapturado.sw.ToString());
			// The last column shows the flag passed in by the caller, not a value taken from the
			// sample.
			item.SubItems.Add((!wacomCapturaLapizAlejado) ? "false" : "true");
			if (lvPuntosCaptura.Items.Count > 0)
			{
				// Scrolls the newest row into view so the list follows the capture as points
				// arrive.
				lvPuntosCaptura.Items[lvPuntosCaptura.Items.Count - 1].EnsureVisible();
			}
		}

		private void btnLimpiarLista_Click(object sender, EventArgs e)
		{
			try
			{
				// Because labels come from the row count, the next point added after clearing is
				// labeled "1".
				lvPuntosCaptura.Items.Clear();
			}
			catch (Exception ex)
			{
				MostrarMensaje(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DetalleCapturaForm));
			lvPuntosCaptura = new System.Windows.Forms.ListView();
			btnLimpiarLista = new System.Windows.Forms.Button();
			SuspendLayout();
			lvPuntosCaptura.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvPuntosCaptura.BackColor = Color.White;
			lvPuntosCaptura.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			lvPuntosCaptura.HideSelection = false;
			lvPuntosCaptura.Location = new Point(12, 12);
			lvPuntosCaptura.Name = "lvPuntosCaptura";
			lvPuntosCaptura.Size = new Size(776, 443);
			lvPuntosCaptura.TabIndex = 25;
			lvPuntosCaptura.UseCompatibleStateImageBehavior = false;
			btnLimpiarLista.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnLimpiarLista.Cursor = Cursors.Hand;
			btnLimpiarLista.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnLimpiarLista.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 192, 128);
			btnLimpiarLista.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
			btnLimpiarLista.FlatStyle = FlatStyle.Flat;
			btnLimpiarLista.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			btnLimpiarLista.Image = (Image)componentResourceManager.GetObject("btnLimpiarLista.Image");
			btnLimpiarLista.Location = new Point(649, 461);
			btnLimpiarLista.Name = "btnLimpiarLista";
			btnLimpiarLista.Size = new Size(139, 38);
			btnLimpiarLista.TabIndex = 34;
			btnLimpiarLista.Text = "Limpiar";
			btnLimpiarLista.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnLimpiarLista.UseVisualStyleBackColor = true;
			btnLimpiarLista.Click += new EventHandler(btnLimpiarLista_Click);
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(800, 510);
			Controls.Add(btnLimpiarLista);
			Controls.Add(lvPuntosCaptura);
			Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			Name = "DetalleCapturaForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Detalle de Captura";
			Load += new EventHandler(DetalleCapturaForm_Load);
			ResumeLayout(false);
		}
	}
}
