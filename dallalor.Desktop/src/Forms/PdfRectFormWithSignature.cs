/*
 * Shows a form for choosing signature areas on a PDF, capturing a handwritten signature from a
 * Wacom tablet and writing a signed copy of the PDF. The constructor first connects to the tablet
 * and asks for the PDF file; if either step fails, it queues a Close for when the form loads. The
 * user places rectangles per page, either by dragging in free mode or by picking a fixed size from
 * a menu, and can move them by dragging. Applying the signature opens the capture form and stamps
 * the captured strokes into each rectangle. It then saves the case as an .egp file, embeds it
 * encrypted in the output PDF and deletes the .egp.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using dallalor.Core.Wacom;
using dallalor.Desktop.Properties;
using iTextSharp.text.pdf;
using PdfiumViewer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wgssSTU;
using Color = System.Drawing.Color;
using Image = iTextSharp.text.Image;
using PdfDocument = PdfiumViewer.PdfDocument;

namespace dallalor.Desktop.Forms
{
    public class PdfRectFormWithSignature : BaseForm
    {
        /// <summary>
        /// Case produced by the capture form; its Grafo and DatosTableta supply the strokes and the
        /// tablet range used when stamping.
        /// </summary>
        public Caso casoActivo;
        /// <summary>
        /// Tablet description filled from the connected device's capability in ConectarTableta.
        /// </summary>
        public Tableta _datosTableta;
        private readonly PdfDocument pdfDocument;
        private readonly PictureBox pictureBox;
        private readonly Button btnPrev, btnNext;
        private int currentPage = 0;

        private bool drawing = false;
        private Point startPoint;
        private Rectangle currentRect;
        /// <summary>
        /// Zero-based page index mapped to rectangles in picture box control coordinates. A page
        /// key exists only once a rectangle has been added to that page, and the per-page clean
        /// button removes the key.
        /// </summary>
        private readonly Dictionary<int, List<Rectangle>> selectedRects;

        private readonly Button btnApplySignature, btnCleanRectangles, btnCleanAllRectangles;
        private readonly string inputPdfPath;
        private readonly string inputPdfFileName;
        private readonly Label lblPageInfo;

        /// <summary>
        /// Width over height of the tablet; every placed rectangle is reshaped to it. It stays 1
        /// when the device reports no capability.
        /// </summary>
        private float _tabletAspectRatio = 1f;
        private bool _tabletConectada;
        private bool isDragging = false;
        private Point dragOffset;
        /// <summary>
        /// Index into the current page's list of the rectangle being dragged, or -1 when no drag is
        /// in progress.
        /// </summary>
        private int selectedRectIndex = -1;

        /// <summary>
        /// When set, a left drag on empty space draws a new rectangle; the flag stays on after each
        /// drawing, so several can be drawn in a row.
        /// </summary>
        private bool modoLibreActivo = false;

        private CasoService _casoService;
        private WacomTabletService _wacomService;

        /// <summary>
        /// Each key serves twice, as the resource key for the menu label and as the lookup for the
        /// rectangle size in control pixels.
        /// </summary>
        private readonly Dictionary<string, Size> fixedSizes = new Dictionary<string, Size>
        {
            ["msgTamanio1"] = new Size(100, 60),
            ["msgTamanio2"] = new Size(200, 100),
            ["msgTamanio3"] = new Size(300, 150)
        };

        private System.ComponentModel.IContainer components;

        public PdfRectFormWithSignature()
        {
            selectedRects = new Dictionary<int, List<Rectangle>>();
            _wacomService = new WacomTabletService();
            _tabletAspectRatio = 1f;
            selectedRectIndex = -1;
            _casoService = new CasoService();

            _datosTableta = new Tableta(MarcaTableta.WACOM);
            // Without a tablet the constructor stops here, before any control is built.
            // ConectarTableta has already queued Close on Load, so the form closes as soon as it
            // is shown.
            if (!ConectarTableta()) return;

            Name = "PdfRectFormWithSignature";
            Width = 700;
            Height = 750;

            // ================= TOP PANEL =================
            var panelTop = new Panel
            {
                Dock = DockStyle.Top,
                Height = 40
            };

            btnApplySignature = new Button
            {
                Text = ResourceLocalize.ObtenerRecurso("msgBtnAplicarFirma"),
                AutoSize = true,
                Location = new Point(10, 5),                
                Cursor = Cursors.Hand
            };
            btnApplySignature.Click += BtnApplySignature_Click;

            btnCleanRectangles = new Button
            {
                Text = ResourceLocalize.ObtenerRecurso("msgBtnLimpiar"),
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Cursor = Cursors.Hand
            };
            // Removing the page key, rather than emptying its list, keeps the rule that a key
            // means at least one rectangle.
            btnCleanRectangles.Click += (s, e) => { selectedRects.Remove(currentPage); pictureBox.Invalidate(); };

            var btnCleanAllRectangles = new Button
            {
                Text = ResourceLocalize.ObtenerRecurso("msgBtnLimpiarTodos"),
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Cursor = Cursors.Hand
            };
            // This variable is local; its handler clears rectangles on every page, not just the
            // current one.
            btnCleanAllRectangles.Click += (s, e) => { selectedRects.Clear(); pictureBox.Invalidate(); };

            // Right-aligns the two clean buttons on each resize, 10 px from the edge with a 5 px
            // gap. For example, a 700 px panel and an 80 px button give X = 610.
            panelTop.Resize += (s, e) =>
            {
                int cleanAllX = panelTop.Width - btnCleanAllRectangles.Width - 10;
                btnCleanAllRectangles.Location = new Point(cleanAllX, 5);
                int cleanX = btnCleanAllRectangles.Left - btnCleanRectangles.Width - 5;
                btnCleanRectangles.Location = new Point(cleanX, 5);
            };

            // ------------------
            // Panel central solo para paginación
            // ------------------
            var panelCenter = new FlowLayoutPanel
            {
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight,
                Anchor = AnchorStyles.Top
            };

            btnPrev = new Button
            {
                Text = "< " + ResourceLocalize.ObtenerRecurso("msgBtnAnterior"),
                AutoSize = true,
                Cursor = Cursors.Hand
            };
            // Previous and next stay enabled whenever there is more than one page, so the bounds
            // checks here and in btnNext keep currentPage inside 0..PageCount-1.
            btnPrev.Click += (s, e) =>
            {
                if (currentPage > 0)
                {
                    currentPage--;
                    RenderPage();
                }
            };

            // Placeholder text until RenderPage writes the real page count.
            lblPageInfo = new Label
            {
                Text = ResourceLocalize.ObtenerRecurso("msgPagina") + " 1 " + ResourceLocalize.ObtenerRecurso("msgDe") + " 1",
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter,
                Padding = new Padding(10, 7, 10, 0)
            };

            btnNext = new Button
            {
                Text = ResourceLocalize.ObtenerRecurso("msgBtnSiguiente") + " >",
                AutoSize = true,
                Cursor = Cursors.Hand
            };
            btnNext.Click += (s, e) =>
            {
                if (currentPage < pdfDocument.PageCount - 1)
                {
                    currentPage++;
                    RenderPage();
                }
            };

            panelCenter.Controls.Add(btnPrev);
            panelCenter.Controls.Add(lblPageInfo);
            panelCenter.Controls.Add(btnNext);

            // Añadir todo al panel top
            panelTop.Controls.Add(btnApplySignature);         
            panelTop.Controls.Add(btnCleanRectangles);
            panelTop.Controls.Add(btnCleanAllRectangles);
            panelTop.Controls.Add(panelCenter);

            // A second Resize handler keeps the pagination group horizontally centred.
            panelTop.Resize += (s, e) =>
            {
                panelCenter.Left = (panelTop.Width - panelCenter.Width) / 2;
                panelCenter.Top = 5;
            };

            Controls.Add(panelTop);

            // ------------------
            // PictureBox para mostrar PDF
            // ------------------
            pictureBox = new PictureBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, 40),
                Size = new Size(ClientSize.Width, ClientSize.Height - 40),
                SizeMode = PictureBoxSizeMode.Zoom
            };
            // The mouse handlers share the drawing, isDragging and selectedRectIndex state. Down
            // starts a drag or a drawing, move updates it, and up commits it and resets it.
            pictureBox.MouseDown += PictureBox_MouseDown;
            pictureBox.MouseMove += PictureBox_MouseMove;
            pictureBox.MouseUp += PictureBox_MouseUp;
            pictureBox.Paint += PictureBox_Paint;
            Controls.Add(pictureBox);

            Icon = Resources.icono_dallalor;

            // ------------------
            // Menú fijo para capturar rectángulo
            // ------------------
            var menuTamanios = new ContextMenuStrip();

            // Free mode only sets the flag; no rectangle appears until the user drags on an empty
            // area.
            var itemLibre = new ToolStripMenuItem(ResourceLocalize.ObtenerRecurso("msgTamanioLibre"));
            itemLibre.Click += (s, e) => modoLibreActivo = true;
            menuTamanios.Items.Add(itemLibre);

            // Each fixed size turns free mode off and immediately adds a centred rectangle.
            foreach (var tamanoKvp in fixedSizes)
            {
                var item = new ToolStripMenuItem(ResourceLocalize.ObtenerRecurso(tamanoKvp.Key));
                // Each menu item's handler captures its own size, so each item adds the size that
                // matches its label.
                var tamanoAsignado = tamanoKvp.Value;
                item.Click += (s, e) =>
                {
                    modoLibreActivo = false;
                    AgregarRectanguloFijo(tamanoAsignado);
                };
                menuTamanios.Items.Add(item);
            }

            // Botón principal de captura
            var btnAddRectangulo = new Button
            {
                Text = ResourceLocalize.ObtenerRecurso("msgBtnAniadirFirma"),
                AutoSize = true,
                Location = new Point(btnApplySignature.Right + 10, 5),
                Cursor = Cursors.Hand
            };
            btnAddRectangulo.Click += (s, e) =>
            {
                menuTamanios.Show(btnAddRectangulo, new Point(0, btnAddRectangulo.Height));
            };
            panelTop.Controls.Add(btnAddRectangulo);

            // Cancelling the picker leaves pdfDocument, inputPdfPath and inputPdfFileName unset.
            // The form is then closed on Load, and the later setup lines never run.
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = ResourceLocalize.ObtenerRecurso("msgPDFFile") + " (*.pdf)|*.pdf";
                ofd.Title = ResourceLocalize.ObtenerRecurso("msgElegirPDF");
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    Load += (s, e) => Close();
                    return;
                }

                inputPdfPath = ofd.FileName;
                inputPdfFileName = Path.GetFileName(ofd.FileName);
                pdfDocument = PdfDocument.Load(ofd.FileName);
                RenderPage();
            }

            // Rectangles are stored in control pixels, so this handler discards them when the
            // window size changes.
            Resize += PdfRectFormWithSignature_Resize;
            StartPosition = FormStartPosition.CenterScreen;
            CenterToScreen();
        }

        /// <summary>
        /// Renders the current page into a fixed 800 by 1000 pixel bitmap at 96 dpi. The picture
        /// box shows it in Zoom mode, and ConvertRectFromPictureBoxToPdf assumes that mode.
        /// </summary>
        private void RenderPage()
        {
            int renderWidth = 800;
            int renderHeight = 1000;

            // The final true argument is PdfiumViewer's forPrinting flag.
            var renderedPage = (Bitmap)pdfDocument.Render(currentPage, renderWidth, renderHeight, 96f, 96f, true);
            pictureBox.Image = renderedPage;
            Text = (inputPdfFileName ?? "");

            lblPageInfo.Text = $"{ResourceLocalize.ObtenerRecurso("msgPagina")} {currentPage + 1} {ResourceLocalize.ObtenerRecurso("msgDe")} {pdfDocument.PageCount}";
            btnPrev.Enabled = pdfDocument.PageCount > 1;
            btnNext.Enabled = pdfDocument.PageCount > 1;
        }

        /// <summary>
        /// A resize changes the Zoom scale and offset that map control pixels onto the page, so
        /// rectangles kept after a resize would land elsewhere on the PDF.
        /// </summary>
        private void PdfRectFormWithSignature_Resize(object sender, EventArgs e)
        {
            if (selectedRects != null && selectedRects.Any())
            {
                selectedRects.Clear();
            }
        }

        /// <summary>
        /// Hit-tests the current page's rectangles from last to first, so when rectangles overlap,
        /// the one added last, and painted on top, is grabbed.
        /// </summary>
        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (selectedRects.ContainsKey(currentPage))
            {
                var pageRects = selectedRects[currentPage];
                for (int i = pageRects.Count - 1; i >= 0; i--)
                {
                    if (pageRects[i].Contains(e.Location))
                    {
                        isDragging = true;
                        selectedRectIndex = i;
                        // Stores where inside the rectangle the click fell, so the rectangle moves
                        // with the cursor without jumping its corner to it.
                        dragOffset = new Point(e.X - pageRects[i].X, e.Y - pageRects[i].Y);
                        return;
                    }
                }
            }

            // Drawing starts only in free mode and only when the click missed every existing
            // rectangle, because a hit returns early above.
            if (modoLibreActivo)
            {
                drawing = true;
                startPoint = e.Location;
                currentRect = Rectangle.Empty;
                pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Dragging takes priority over drawing. With neither in progress, the handler only
        /// switches the cursor to SizeAll over a rectangle.
        /// </summary>
        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging && selectedRectIndex != -1)
            {
                // Rectangle is a struct, so the moved copy must be written back into the list.
                Rectangle orig = selectedRects[currentPage][selectedRectIndex];
                int newX = e.X - dragOffset.X;
                int newY = e.Y - dragOffset.Y;
                // Clamps the rectangle inside the picture box. For example, with a 700 px wide
                // box, a 100 px rectangle and newX 650, X becomes min(650, 600) = 600; a negative
                // X becomes 0.
                newX = Math.Max(0, Math.Min(newX, pictureBox.Width - orig.Width));
                newY = Math.Max(0, Math.Min(newY, pictureBox.Height - orig.Height));
                selectedRects[currentPage][selectedRectIndex] =
                    new Rectangle(newX, newY, orig.Width, orig.Height);
                pictureBox.Invalidate();
                return;
            }

            // Normalises the rectangle so dragging up or left from the start point still gives a
            // positive width and height.
            if (drawing)
            {
                currentRect = new Rectangle(
                    Math.Min(startPoint.X, e.X),
                    Math.Min(startPoint.Y, e.Y),
                    Math.Abs(startPoint.X - e.X),
                    Math.Abs(startPoint.Y - e.Y));
                pictureBox.Invalidate();
                return;
            }

            bool overRect = selectedRects.ContainsKey(currentPage) &&
                            selectedRects[currentPage].Any(r => r.Contains(e.Location));
            pictureBox.Cursor = overRect ? Cursors.SizeAll : Cursors.Default;
        }

        /// <summary>
        /// Ends either action on left button release. A drawn rectangle is kept only if it has
        /// nonzero width and height.
        /// </summary>
        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (drawing)
                {
                    drawing = false;
                    if (currentRect.Width > 0 && currentRect.Height > 0)
                    {
                        // The stored rectangle keeps the drawn top-left corner but takes the
                        // tablet aspect ratio. It can only shrink on one side, never grow.
                        Rectangle rectAjustado = CalcularRectanguloProporcional(currentRect);

                        if (!selectedRects.ContainsKey(currentPage))
                        {
                            selectedRects[currentPage] = new List<Rectangle>();
                        }
                        selectedRects[currentPage].Add(rectAjustado);
                    }
                }

                // Always resets drag and preview state, so a red preview never outlives the mouse
                // release.
                isDragging = false;
                selectedRectIndex = -1;
                currentRect = Rectangle.Empty;
                pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Paints committed rectangles in blue with a translucent fill, then the in-progress free
        /// rectangle in red on top.
        /// </summary>
        private void PictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (selectedRects.ContainsKey(currentPage))
            {
                foreach (var rect in selectedRects[currentPage])
                {
                    using (var pen = new Pen(Color.Blue, 2))
                    using (var brush = new SolidBrush(Color.FromArgb(40, Color.Blue)))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                        e.Graphics.DrawRectangle(pen, rect);
                    }
                }
            }

            // currentRect is non-empty only while a free drawing is in progress.
            if (currentRect.Width > 0 && currentRect.Height > 0)
            {
                using (var pen = new Pen(Color.Red, 2))
                using (var brush = new SolidBrush(Color.FromArgb(50, Color.Red)))
                {
                    e.Graphics.FillRectangle(brush, currentRect);
                    e.Graphics.DrawRectangle(pen, currentRect);
                }
            }
        }

        /// <summary>
        /// Validates the selection, runs the capture, then asks for the output path. It stamps the
        /// PDF, saves the case, embeds it and reports the result. Any exception goes to
        /// MostrarMensaje.
        /// </summary>
        private void BtnApplySignature_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes if any page has a rectangle; the current page need not have one.
                if (selectedRects == null || !selectedRects.Any())
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgPdfSeccionFirmaNoSeleccionadaError"));

                // Releases this form's connection to the tablet before the capture form opens.
                _wacomService.DesconectarTableta();
                AbrirCapturaForm(new TabletCapturaConfig()
                {
                    EsMultiple = false,
                    CapturarInmaterialesPre = true,
                    CapturarInmaterialesPost = true
                });
                // If the capture produced no strokes, the method returns without a message and the
                // form stays open.
                if (casoActivo?.Grafo == null || casoActivo?.Grafo.Puntos == null) return;

                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = ResourceLocalize.ObtenerRecurso("msgPDFFile") + "(*.pdf)|*.pdf";
                    sfd.Title = ResourceLocalize.ObtenerRecurso("msgGuardarPDFFirmado");
                    sfd.FileName = Path.GetFileNameWithoutExtension(inputPdfFileName) + "_" + ResourceLocalize.ObtenerRecurso("msgFirmado") + ".pdf";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string outputPdf = sfd.FileName;

                        // Fills empty case fields so the case file name and metadata are never
                        // blank. Unset dates, which read as DateTime.MinValue, become the current
                        // time.
                        if (string.IsNullOrWhiteSpace(casoActivo.Nombre))
                            casoActivo.Nombre = ResourceLocalize.ObtenerRecurso("msgCasoNombreDefaultPdf") + " " + Path.GetFileNameWithoutExtension(outputPdf);

                        if (string.IsNullOrWhiteSpace(casoActivo.DescripcionCaso))
                            casoActivo.DescripcionCaso = ResourceLocalize.ObtenerRecurso("msgCasoNombreDefaultPdf") + " " + Path.GetFileNameWithoutExtension(outputPdf);

                        if (casoActivo.Fecha == DateTime.MinValue)
                            casoActivo.Fecha = DateTime.Now;

                        if (casoActivo.FechaNacimiento == DateTime.MinValue)
                            casoActivo.FechaNacimiento = DateTime.Now;

                        // Stamping must come first, because the steps below rewrite this same
                        // output file.
                        AplicarFirmaConGrafo(inputPdfPath, outputPdf, selectedRects);

                        // The .egp is written next to the output PDF, named from the case name and
                        // description.
                        string egpPath = Path.Combine(Path.GetDirectoryName(outputPdf), Global.GenerarNombreArchivo(casoActivo.Nombre, casoActivo.DescripcionCaso) + ".egp");
                        bool guardado = _casoService.GuardarArchivo(egpPath, casoActivo);

                        if (guardado)
                        {
                            // Uses the stamped PDF as both input and output, adding the case file
                            // as an encrypted attachment.
                            PdfAdjuntoSeguro.CrearPdfConAdjuntoSeguro(
                                pdfOriginal: outputPdf,
                                pdfSalida: outputPdf,
                                archivoAdjunto: egpPath,
                                cifrarAdjunto: true);

                            // The loose .egp is deleted once it is embedded, so only the PDF
                            // remains.
                            if (File.Exists(egpPath)) System.IO.File.Delete(egpPath);

                            MostrarMensaje(string.Format(ResourceLocalize.ObtenerRecurso("msgArchivoGuardadoEn"), outputPdf), Name, false);
                        }
                        else
                        {
                            MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgErrorGuardarArchivo"), ResourceLocalize.ObtenerRecurso("Error"), true);
                        }

                        // Reached whether or not the case was saved, so the dialog closes with OK
                        // in both branches once a save path was chosen.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        #region METODOS HEREDAOS DEL FORM ANTIGUO
        /// <summary>
        /// Opens the capture form modally unless one named CapturaFirmaV2Form is already open, in
        /// which case nothing happens and casoActivo is unchanged.
        /// </summary>
        private void AbrirCapturaForm(TabletCapturaConfig capturaConfig)
        {
            // OpenForms is looked up by form Name; an instance found under that name is the only
            // thing that blocks a new capture.
            if (!(System.Windows.Forms.Application.OpenForms["CapturaFirmaV2Form"] is CapturaFirmaV2Form))
            {
                capturaConfig.DibujarBotones = true;
                CapturaFirmaV2Form captura = new CapturaFirmaV2Form(capturaConfig);
                captura.ShowDialog();

                if (captura.casoGenerado != null)
                {
                    // For a single capture, the file name and path are cleared.
                    // BtnApplySignature_Click then names the case from the output PDF.
                    if (capturaConfig == null || !capturaConfig.EsMultiple)
                    {
                        captura.casoGenerado.NombreArchivo = "";
                        captura.casoGenerado.Archivo = "";
                    }
                    casoActivo = captura.casoGenerado;
                }
                captura.Dispose();
            }
        }

        /// <summary>
        /// Draws the strokes as black 2 px lines on a white bitmap. Each point is scaled from the
        /// tablet range to the bitmap, so the full tablet area fills the whole image.
        /// </summary>
        private Bitmap RenderGrafoToBitmap(Grafo grafo, int width = 400, int height = 200, float tabletMaxX = ushort.MaxValue, float tabletMaxY = 34751f)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // Needs at least two points to form a segment; otherwise the bitmap stays blank
                // white.
                if (grafo.Puntos.Count > 1)
                {
                    using (System.Drawing.Pen strikePen = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
                    {
                        for (int i = 1; i < grafo.Puntos.Count; i++)
                        {
                            Punto p1 = grafo.Puntos[i - 1];
                            Punto p2 = grafo.Puntos[i];
                            // A segment is drawn only when both ends have pressure, so the pen
                            // lifted between strokes leaves gaps instead of connecting lines.
                            if (p1.Presion != 0 && p2.Presion != 0)
                            {
                                // Normalises to 0..1 of the tablet range, then multiplies by the
                                // bitmap size. For example, X = 32767 with a max of 65535 and a
                                // width of 600 gives about 300.
                                float x1 = p1.X / tabletMaxX * width;
                                float y1 = p1.Y / tabletMaxY * height;
                                float x2 = p2.X / tabletMaxX * width;
                                float y2 = p2.Y / tabletMaxY * height;
                                g.DrawLine(strikePen, x1, y1, x2, y2);
                            }
                        }
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Convierte el rectángulo dibujado en PictureBox (coordenadas de control)
        /// a coordenadas de iTextSharp (origen abajo izquierda), teniendo en cuenta
        /// el modo Zoom y la imagen renderizada (renderWidth x renderHeight).
        /// </summary>
        private RectangleF ConvertRectFromPictureBoxToPdf(PictureBox pb, System.Drawing.Image renderedPdfImage, System.Drawing.RectangleF rectOnPictureBox, float pdfWidth, float pdfHeight)
        {
            // 1) Calcular factor y offset (modo Zoom)
            float imgW = renderedPdfImage.Width;
            // Zoom fits the image by the tighter dimension. For example, with an 800x1000 image
            // (ratio 0.8) in a 700x710 box (ratio about 0.99), the else branch applies: scale =
            // 0.71, used width 568, offsetX = 66.
            float imgH = renderedPdfImage.Height;
            float boxW = pb.Width;
            float boxH = pb.Height;

            float imgRatio = imgW / imgH;
            float boxRatio = boxW / boxH;

            float scale;      // factor de escala aplicado desde la imagen a la caja (image px -> box px)
            float offsetX = 0; // desplazamiento horizontal en la caja en px
            float offsetY = 0; // desplazamiento vertical en la caja en px

            if (imgRatio > boxRatio)
            {
                // La imagen se ajusta al ancho del PictureBox
                scale = boxW / imgW;
                // Alto usado en la caja
                float usedH = imgH * scale;
                offsetX = 0;
                offsetY = (boxH - usedH) / 2f;
            }
            else
            {
                // La imagen se ajusta al alto del PictureBox
                scale = boxH / imgH;
                float usedW = imgW * scale;
                offsetX = (boxW - usedW) / 2f;
                offsetY = 0;
            }

            // 2) Convertir coordenadas del rectángulo dibujado en el PictureBox a píxeles de la imagen
            // Primero quitar offset
            float relX = rectOnPictureBox.X - offsetX;
            // Continuing the example, a rectangle at box X = 166 gives relX 100 and imgX about
            // 140.8 image pixels.
            float relY = rectOnPictureBox.Y - offsetY;

            // Convertir a px de la imagen renderizada
            float imgX = relX * (imgW / (imgW * scale));   // equivale a relX / scale
            float imgY = relY * (imgH / (imgH * scale));   // equivale a relY / scale
            float imgW_px = rectOnPictureBox.Width * (imgW / (imgW * scale));
            float imgH_px = rectOnPictureBox.Height * (imgH / (imgH * scale));

            // 3) Convertir de coordenadas de imagen (pixeles en renderedPdfImage) a coordenadas del PDF (puntos)
            float factorXpdf = pdfWidth / imgW;
            float factorYpdf = pdfHeight / imgH;

            // Each axis has its own factor, so a page whose aspect ratio differs from the bitmap
            // still maps correctly. For example, a 595 pt wide page gives a factor of 595/800 =
            // 0.74375, so imgX 140.8 becomes about 104.7 pt.
            float pdfX = imgX * factorXpdf;
            // En Windows Forms la Y crece hacia abajo; en PDF la Y empieza abajo.
            float pdfY = pdfHeight - ((imgY + imgH_px) * factorYpdf);

            float pdfW = imgW_px * factorXpdf;
            float pdfH = imgH_px * factorYpdf;

            return new RectangleF(pdfX, pdfY, pdfW, pdfH);
        }

        /// <summary>
        /// Opens the original PDF and writes a stamped copy to outputPdf. The captured signature
        /// image is placed over every selected rectangle on its page.
        /// </summary>
        private void AplicarFirmaConGrafo(string inputPdf, string outputPdf, Dictionary<int, List<Rectangle>> selectedRects)
        {
            using (var reader = new PdfReader(inputPdf))
            using (var fs = new FileStream(outputPdf, FileMode.Create, FileAccess.Write))
            using (var stamper = new PdfStamper(reader, fs))
            {
                foreach (var pageRects in selectedRects)
                {
                    // Dictionary keys are zero-based, but iTextSharp numbers pages from 1.
                    int pageNum = pageRects.Key + 1;
                    PdfContentByte cb = stamper.GetOverContent(pageNum);
                    float pdfW = reader.GetPageSize(pageNum).Width;
                    float pdfH = reader.GetPageSize(pageNum).Height;

                    // obtener imagen que se muestra en el PictureBox (la PDF renderizada)
                    var renderedImg = pictureBox.Image;
                    // Every page's rectangles are converted against the bitmap currently shown in
                    // the picture box, whichever page is on screen.
                    if (renderedImg == null) continue;

                    foreach (var rectUI in pageRects.Value)
                    {
                        // convertir rect UI -> coordenadas del PDF (proporcional)
                        RectangleF pdfRect = ConvertRectFromPictureBoxToPdf(pictureBox, renderedImg, rectUI, pdfW, pdfH);

                        // ajustar el ancho en píxeles para render del grafo
                        int bmpWidth = (int)(pdfRect.Width * 6);
                        // Renders at six pixels per PDF point. For example, a 100x50 pt area gets
                        // a 600x300 bitmap, which ScaleAbsolute then fits back into the 100x50 pt
                        // area.
                        int bmpHeight = (int)(pdfRect.Height * 6);

                        // renderear el grafo con los parámetros de tabla de la tableta
                        using (var bmp = RenderGrafoToBitmap(casoActivo.Grafo, width: bmpWidth, height: bmpHeight, tabletMaxX: casoActivo.DatosTableta.AnchoHIMMETRIC, tabletMaxY: casoActivo.DatosTableta.AltoHIMMETRIC))
                        using (var ms = new MemoryStream())
                        {
                            bmp.Save(ms, ImageFormat.Png);
                            var img = Image.GetInstance(ms.ToArray());
                            // The DPI is set before scaling; ScaleAbsolute below sets the printed
                            // size directly.
                            img.SetDpi(300, 300);
                            img.ScaleAbsolute(pdfRect.Width, pdfRect.Height);
                            img.SetAbsolutePosition(pdfRect.X, pdfRect.Y);
                            cb.AddImage(img);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Connects to the first Wacom STU device found and records its range and pressure. It
        /// returns false after showing an error and queuing Close, both when no device is found and
        /// when connecting throws.
        /// </summary>
        private bool ConectarTableta()
        {
            try
            {
                // Only the first listed device is used; any others are ignored.
                UsbDevices usbDevices = new wgssSTU.UsbDevices();
                if (usbDevices.Count > 0)
                {
                    _wacomService.ConectarTableta(usbDevices[0]);

                    // Without a capability report, the tablet still counts as connected, but the
                    // aspect ratio stays 1 and _datosTableta keeps its defaults.
                    if (_wacomService.Capability != null)
                    {
                        _datosTableta.InicializarTableta(
                               MarcaTableta.WACOM,
                               _wacomService.Capability.tabletMaxY,
                               _wacomService.Capability.tabletMaxX,
                               _wacomService.Capability.tabletMaxPressure);

                        // Taken from the tablet object after initialisation, so placed rectangles
                        // match the signing surface's shape.
                        _tabletAspectRatio = _datosTableta.RelacionAnchoSobreAlto;
                    }
                    _tabletConectada = true;
                    return true;
                }
                else
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorNoHayDispositivoWacom"));
            }
            catch (Exception exc)
            {
                string msg = ResourceLocalize.ObtenerRecurso("msgErrorNoHayDispositivoWacom");
                if (Debugger.IsAttached)
                    msg += Environment.NewLine + exc.Message;
                MessageBox.Show(msg, ResourceLocalize.ObtenerRecurso("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Close is deferred to Load rather than called, because this runs while the
                // constructor is still executing.
                Load += (s, e) => Close();
                return false;
            }
        }

        /// <summary>
        /// Keeps the original width and derives the height from the tablet ratio. If that height
        /// does not fit, it uses the original height and derives the width instead. The top-left
        /// corner never moves.
        /// </summary>
        private Rectangle CalcularRectanguloProporcional(Rectangle original)
        {
            float relacionTableta = _tabletAspectRatio;

            int newWidth = original.Width;
            // For example, with ratio 2 and a 300x100 rectangle, the height 150 exceeds 100, so
            // the result is 200x100. With ratio 1 and a 100x60 preset, the result is 60x60.
            int newHeight = (int)(original.Width / relacionTableta);

            if (newHeight > original.Height)
            {
                newHeight = original.Height;
                newWidth = (int)(newHeight * relacionTableta);
            }

            return new Rectangle(original.X, original.Y, newWidth, newHeight);
        }

        /// <summary>
        /// Centres the preset in the picture box, reshapes it to the tablet ratio and adds it to
        /// the current page. Because the reshape keeps the top-left corner, the result is no longer
        /// exactly centred when it shrinks.
        /// </summary>
        private void AgregarRectanguloFijo(Size tamanioBase)
        {
            // For a box smaller than the preset, these values go negative and the rectangle starts
            // off the top-left edge.
            int xCentro = (pictureBox.Width - tamanioBase.Width) / 2;
            int yCentro = (pictureBox.Height - tamanioBase.Height) / 2;

            Rectangle rectBase = new Rectangle(
                xCentro,
                yCentro,
                tamanioBase.Width,
                tamanioBase.Height);

            Rectangle rectAjustado = CalcularRectanguloProporcional(rectBase);

            if (!selectedRects.ContainsKey(currentPage))
                selectedRects[currentPage] = new List<Rectangle>();
            
            selectedRects[currentPage].Add(rectAjustado);
            pictureBox.Invalidate();
        }

        #endregion

        #region INICIALIZAR COMPONENTES PDF   

        /// <summary>
        /// Disposes only the components container, when one exists, before the base form cleanup.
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
        /// Sets designer defaults: an 800x450 client size, an icon from the form's resource file,
        /// centred start and the title "Documento".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PdfRectFormWithSignature));
            this.SuspendLayout();
            // 
            // PdfRectFormWithSignature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PdfRectFormWithSignature";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documento";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
