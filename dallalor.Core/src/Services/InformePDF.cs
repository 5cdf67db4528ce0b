/*
 * Writes A4 PDF reports with iTextSharp, either for one case or for two cases compared side by
 * side. Each public generator checks the request, creates the output file, and then adds pages in
 * a fixed order. Each page starts with the header image placed by CenterImage, followed by one or
 * more section tables. The section builders combine titles from CrearTitulo, chart grids from
 * CrearGraficos, trace images from GrafoHelper.ExportarGrafo and value tables from
 * CrearTablaDatos. Several of them add tables and start pages on the document themselves before
 * returning their last table. In the comparison, the three full traces are exported once and their
 * bytes are passed down to every chart grid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using dallalor.Core.Enums;
using dallalor.Core.Dto;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace dallalor.Core.Services
{
    /// <summary>
    /// Builds one PDF report per call, for a single case or for two cases side by side. The field
    /// below carries the header image from the generating method into the section builders, so each
    /// call reloads it and one instance should not run two reports at the same time.
    /// </summary>
    public class InformePDF
    {
        #region Public
        /// <summary>
        /// Read by CenterImage on every page, including the pages that the length, time, speed and
        /// NIV sections open mid-section. Those sections reach the header only through this field,
        /// because they are not given the bitmap as a parameter. A null value leaves every header
        /// out and nothing else in the layout changes.
        /// </summary>
        private Bitmap _imageHeaderPdf;

        /// <summary>
        /// Takes no arguments and sets nothing up. All state the report needs comes from the
        /// GenerarInformeDto passed to each generate call.
        /// </summary>
        public InformePDF()
        {
        }

        #region Private

        /// <summary>
        /// Builds the product label for the creator metadata from the application's product version
        /// string. The Version constructor throws on text it cannot parse. With a two- or
        /// three-part version, the missing Build or Revision reads as -1 and appears that way in
        /// the label.
        /// </summary>
        private string GetDallalorVersion()
        {
            System.Version version = new System.Version(System.Windows.Forms.Application.ProductVersion);
            if (version != null)
            {
                return $"e-graphing PLUS v{version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
            }
            return "";
        }

        /// <summary>
        /// Report for one case. Caso1 must be set and both image dimensions must be above zero, or
        /// the call throws before the output file is created. Cancellation is checked only between
        /// the first pages, so a request made later still lets the whole report finish.
        /// </summary>
        public async Task GenerarInforme(GenerarInformeDto model, CancellationToken cancellationToken)
        {
            // A null request or a missing first case fails before the FileStream is opened, so an
            // existing file at ArchivoResultado is left as it was. The message is looked up
            // through ResourceLocalize, so its text follows the active language.
            if (model == null || model.Caso1 == null)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgInformePDFGenerarInformeSeleccionarInforme"));
            }
            // Both values are later used as PanelHeight and PanelWidth for every trace export in
            // this report. Zero or a negative size is rejected here, before any drawing and before
            // the file exists.
            if (model.ImagenAncho <= 0 || model.ImagenAlto <= 0)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgInformePDFGenerarInformeEspecificarTamanioGrafos"));
            }
            // The page is A4 with margins of 36 points, except 45 at the top. Every table below
            // locks its width to 480 points so that it fits between the side margins.
            iTextSharp.text.Rectangle documentRectangle = new iTextSharp.text.Rectangle(PageSize.A4);
            // FileMode.Create truncates an existing file, so a cancelled run leaves a partial or
            // empty file behind.
            using (var fs = new FileStream(model.ArchivoResultado, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The margins are, in order, left, right, top and bottom. A4 is 595 by 842 points,
                // so the usable text width is 595 - 36 - 36 = 523 points. A centred 480 point
                // table leaves (523 - 480) / 2 = 21.5 points on each side.
                Document doc = new Document(documentRectangle, 36, 36, 45, 36);
                // Binds the document to the open file stream. The writer must be obtained before
                // doc.Open, because iTextSharp needs a listener attached when the document opens.
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);

                // The header image is looked up next to the executable. Under a debugger it is
                // read from an Assets folder under the base directory instead. When the file is
                // missing the header is skipped, because CenterImage returns on null.
                var LogoImagePath = $"{Path.GetDirectoryName(Application.ExecutablePath)}\\{"pdf_header.jpg"}";
                if (Debugger.IsAttached == true)
                {
                    LogoImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $@"Assets\{"pdf_header.jpg"}");
                }
                // Cleared before the lookup, so that a bitmap loaded by an earlier call on this
                // instance is not reused when the file is missing now.
                _imageHeaderPdf = null;
                if (File.Exists(LogoImagePath))
                {
                    // Loaded once per report. CenterImage converts it again into an iTextSharp
                    // image for every page that calls it.
                    _imageHeaderPdf = new Bitmap(LogoImagePath);
                }

                // The metadata calls come after Open because iTextSharp writes the info dictionary
                // once the document is open.
                doc.Open();
                doc.AddTitle(ResourceLocalize.ObtenerRecurso("informePDFTituloInformeSimple"));
                doc.AddSubject(ResourceLocalize.ObtenerRecurso("informePDFSubjectInformeSimple"));
                doc.AddCreator("E-Graphing - " + GetDallalorVersion());
                doc.AddAuthor("E-Graphing");

                // Returning here skips doc.Close, but the using block still disposes the stream,
                // so the file is left incomplete.
                if (cancellationToken.IsCancellationRequested == true) return;
                //Primera página -> Datos del caso
                CenterImage(doc, _imageHeaderPdf, 10);
                // CrearSeccionDatosCaso takes caso2 as null here, which gives the single-case
                // layout with wider padding and no second block.
                doc.Add(CrearSeccionDatosCaso(model.Caso1));
                // The signature label is drawn on page one at fixed coordinates through the
                // writer's direct content. It does not depend on how far down the case data table
                // reached.
                AddFirma(doc, writer, ResourceLocalize.ObtenerRecurso("informePDFFirmaProfesional"));

                // Second checkpoint. A cancellation seen here leaves only page one in the file.
                if (cancellationToken.IsCancellationRequested == true) return; 
                //Segunda página -> Grafos
                doc.NewPage();
                // CenterImage must run after NewPage. Its absolute position is applied to whatever
                // page is current, so calling it earlier would draw the header on the previous
                // page.
                CenterImage(doc, _imageHeaderPdf, 10);
                // The title comes back as its own small table with a 10 point spacer row under it,
                // and the trace tables are added below that.
                doc.Add(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFGrafosTitulo")));
                // The first call draws the full trace in one framed cell. The second draws two
                // cells, one showing only the aerial and peripheral strokes and one showing only
                // the physical strokes.
                doc.Add(await CrearSeccionGrafo(model.Caso1, model.ImagenAlto, model.ImagenAncho, true));
                doc.Add(await CrearSeccionGrafo(model.Caso1, model.ImagenAlto, model.ImagenAncho, false));

                // Last cancellation check in the single-case report. From the phase and area page
                // onward, the report runs to doc.Close whatever the token says.
                if (cancellationToken.IsCancellationRequested == true) return;
                //tercera pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // caso2 keeps its default of null in both calls, so the phase count and area
                // tables use the two-column layout of label and value.
                doc.Add(CrearSeccionCantidadFases(doc, model.Caso1));
                // The area value is computed by CalcularAreaFirma inside CrearTablaDatos, not
                // taken from Grafo.Informacion.
                doc.Add(CrearSeccionArea(doc, model.Caso1));
                // The polygonal surface table is added only when there are polygon points. In the
                // comparison report it is always left out.
                if (model.Caso1.Grafo.PuntosDesarrolloPoligonal.Any())
                {
                    // The polygonal surface comes from CalcularAreaPoligono through the
                    // SUP_POLIGONAL branch of CrearTablaDatos. It is placed on the same page as
                    // phases and area.
                    doc.Add(CrearSeccionSupPoligonal(doc, model.Caso1));
                }

                //cuarta pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // Several sections add their own tables, page breaks and headers to doc before
                // returning their last table, so one comment such as "cuarta pagina" may cover
                // more than one physical page.
                doc.Add(CrearSeccionLongitud(doc, model.Caso1));

                //quinta pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // With one case, CrearSeccionTiempo adds a table to doc holding the overall,
                // physical and aerial phase charts and the time data table. It then starts a new
                // page with the header and returns the proportion chart, which this line adds.
                doc.Add(CrearSeccionTiempo(doc, model.Caso1));

                //sexta pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // With one case, the speed section adds the timeline, all-phase, physical and
                // aerial charts together. It then starts a new page with the header and returns
                // only the speed data table.
                doc.Add(CrearSeccionVelocidad(doc, model.Caso1));

                //septima pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The acceleration section breaks no pages inside. Its timeline chart and data
                // table come back in one table.
                doc.Add(CrearSeccionAceleracion(doc, model.Caso1));

                //octava pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // default(Caso) is null, so CrearSeccionNIV lays out a single case. The three null
                // byte arrays are read only when caso2 is present.
                doc.Add(await CrearSeccionNIV(doc, model.Caso1, default(Caso), null, null, null, model.ImagenAlto, model.ImagenAncho));

                //novena pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The pressure section returns a single table: the timeline chart, the per-phase
                // chart for physical strokes only, and a data table holding just the physical
                // average row and the maximum row.
                doc.Add(CrearSeccionPresion(doc, model.Caso1));

                //decima pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // With no second case, the NIP section shows the physical NIP chart, one dotted
                // NIP trace for caso1, and the NIP length table.
                doc.Add(await CrearSeccionNIP(doc, model.Caso1, default(Caso), null, null, null, model.ImagenAlto, model.ImagenAncho));

                // Closing the document writes the last page and finishes the PDF structure. This
                // must happen inside the using block, before the file stream is disposed.
                doc.Close();
                writer.Close();
            }
        }
        /// <summary>
        /// Comparison report. It needs both cases and positive image dimensions. The page order
        /// follows GenerarInforme, with extra pages for the second case's traces and for the
        /// overlaid trace.
        /// </summary>
        public async Task GenerarInformeComparativa(GenerarInformeDto model, CancellationToken cancellationToken)
        {
            // The same first check as the single-case report. Nothing is written before all three
            // checks pass.
            if (model == null || model.Caso1 == null)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgInformePDFGenerarInformeSeleccionarInforme"));
            }
            // A missing second case has its own message key, separate from the missing-first-case
            // message.
            if (model.Caso2 == null)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgInformePDFGenerarInformeSeleccionarInforme2"));
            }
            // The dimensions are shared by both cases. Each trace in the comparison is drawn at
            // the same panel size, whichever case it belongs to.
            if (model.ImagenAncho <= 0 || model.ImagenAlto <= 0)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgInformePDFGenerarInformeEspecificarTamanioGrafos"));
            }
            // These instances serve only the three full-trace exports below. CrearSeccionGrafo and
            // CrearSeccionGrafoPunteado create their own helper and converter on each call.
            GrafoHelper _grafoHelper = new GrafoHelper();
            var _converter = new ImageConverter();
            iTextSharp.text.Rectangle documentRectangle = new iTextSharp.text.Rectangle(PageSize.A4);
            using (var fs = new FileStream(model.ArchivoResultado, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // Same page geometry as the single-case report, so every 480 point section table
                // fits the same way in both.
                Document doc = new Document(documentRectangle, 36, 36, 45, 36);
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);

                var LogoImagePath = $"{Path.GetDirectoryName(Application.ExecutablePath)}\\{"pdf_header.jpg"}";
                if (Debugger.IsAttached == true)
                {
                    LogoImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $@"Assets\{"pdf_header.jpg"}");
                }
                // Reset for the same reason as in GenerarInforme: an earlier call on this instance
                // must not leave its header behind.
                _imageHeaderPdf = null;
                if (File.Exists(LogoImagePath))
                {
                    _imageHeaderPdf = new Bitmap(LogoImagePath);
                }

                doc.Open();
                doc.AddTitle(ResourceLocalize.ObtenerRecurso("informePDFTituloInformeSimple"));
                doc.AddSubject(ResourceLocalize.ObtenerRecurso("informePDFSubjectInformeSimple"));
                doc.AddCreator("E-Graphing - " + GetDallalorVersion());
                doc.AddAuthor("E-Graphing");

                // Cancellation is checked before pages one to four. Once the three shared traces
                // start exporting, the report runs to the end.
                if (cancellationToken.IsCancellationRequested == true) return;
                //Primera página -> Datos del caso
                CenterImage(doc, _imageHeaderPdf, 10);
                // Passing caso2 makes the first page hold both case blocks, numbered " 1" and "
                // 2", with the tighter 8 point padding.
                doc.Add(CrearSeccionDatosCaso(model.Caso1, model.Caso2));
                AddFirma(doc, writer, ResourceLocalize.ObtenerRecurso("informePDFFirmaProfesional"));

                if (cancellationToken.IsCancellationRequested == true) return;
                //Segunda página -> Grafo1
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The case 1 trace page uses its own title key, so its heading differs from the
                // single-case "Grafos" title.
                doc.Add(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFGrafos1Titulo")));
                doc.Add(await CrearSeccionGrafo(model.Caso1, model.ImagenAlto, model.ImagenAncho, true));
                doc.Add(await CrearSeccionGrafo(model.Caso1, model.ImagenAlto, model.ImagenAncho, false));

                if (cancellationToken.IsCancellationRequested == true) return;
                //Tercera página -> Grafos2
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // Case 2 gets a page of its own with the same layout: the framed full trace, then
                // the aerial and physical pair.
                doc.Add(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFGrafos2Titulo")));
                doc.Add(await CrearSeccionGrafo(model.Caso2, model.ImagenAlto, model.ImagenAncho, true));
                doc.Add(await CrearSeccionGrafo(model.Caso2, model.ImagenAlto, model.ImagenAncho, false));

                if (cancellationToken.IsCancellationRequested == true) return;
                //Cuarta página -> Grafos comparado
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The traces of both cases and the combined trace are drawn once here. Their bytes
                // are reused in every chart section, which saves drawing them again for each
                // chart.
                var _bitmapGrafo1 = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, model.Caso1, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    ColorFondo = Color.White,
                    PanelHeight = model.ImagenAlto,
                    PanelWidth = model.ImagenAncho
                });
                // Only the encoded bytes are passed down. Each chart grid builds a fresh
                // iTextSharp image from them, so one export serves every chart section of the
                // report.
                byte[] grafo1Bytes = (byte[])_converter.ConvertTo(_bitmapGrafo1, typeof(byte[]));
                // Each export here gets the token of a new CancellationTokenSource that is never
                // cancelled. The cancellationToken parameter therefore does not reach these
                // drawings.
                var _bitmapGrafo2 = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, model.Caso2, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    ColorFondo = Color.White,
                    PanelHeight = model.ImagenAlto,
                    PanelWidth = model.ImagenAncho
                });
                byte[] grafo2Bytes = (byte[])_converter.ConvertTo(_bitmapGrafo2, typeof(byte[]));
                // The same export called with model.Caso2 as the last argument gives the
                // comparison image, so the order Caso1 then Caso2 matters.
                var _bitmapGrafoComparado = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, model.Caso1, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    ColorFondo = Color.White,
                    PanelHeight = model.ImagenAlto,
                    PanelWidth = model.ImagenAncho
                }, model.Caso2);
                // These bytes fill the thumbnail in the third, overlay row of every two-case
                // TIEMPO or FASES chart grid.
                byte[] grafoComparadoBytes = (byte[])_converter.ConvertTo(_bitmapGrafoComparado, typeof(byte[]));
                // Page four goes straight from the header to the phase count and area tables. Both
                // use four columns: label, case 1, case 2 and difference.
                doc.Add(CrearSeccionCantidadFases(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));
                doc.Add(CrearSeccionArea(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //quinta pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // With caso2, CrearSeccionLongitud adds two tables and breaks the page twice on
                // its own, so this single call covers at least three pages. Only the last page,
                // with the proportion chart, is added here.
                doc.Add(CrearSeccionLongitud(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //sexta pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The time section follows the same three-page split as the length section. Its
                // middle page also gets the header image.
                doc.Add(CrearSeccionTiempo(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //septima pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // In the comparison, the speed section splits after the all-phase chart and again
                // before the data table, so the table ends up alone on its last page.
                doc.Add(CrearSeccionVelocidad(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //octava pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // Acceleration has no inner page break in either layout. Its timeline and table
                // are added in one step.
                doc.Add(CrearSeccionAceleracion(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //novena pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The comparison NIV section draws dotted traces for both cases. Their four images
                // sit on the page opened mid-section, and the data table follows on a page of its
                // own.
                doc.Add(await CrearSeccionNIV(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes, model.ImagenAlto, model.ImagenAncho));

                //decima pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // The pressure section takes the shared thumbnails for its two charts but breaks
                // no pages itself.
                doc.Add(CrearSeccionPresion(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes));

                //decima primera pagina
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                // NIP adds one dotted NIP trace per case below the physical chart, then the NIP
                // length table, all in one returned table.
                doc.Add(await CrearSeccionNIP(doc, model.Caso1, model.Caso2, grafo1Bytes, grafo2Bytes, grafoComparadoBytes, model.ImagenAlto, model.ImagenAncho));

                // The same closing order as the single-case report, and it must also come before
                // the using block ends.
                doc.Close();
                writer.Close();
            }
        }

        /// <summary>
        /// Draws the header image at an absolute position, centred horizontally, with its top
        /// Y_pixels points below the page's top edge. Absolute positioning ignores the flow of
        /// text, so the top margin of 45 has to leave room for the image.
        /// </summary>
        private void CenterImage(Document doc, Bitmap imagen, float Y_pixels)
        {
            // Without a header file, pages still keep their 45 point top margin. The space is
            // simply left blank.
            if (imagen == null)
            {
                return;
            }
            // A new converter per call. The header bitmap is encoded again each time a page draws
            // it.
            var _converter = new ImageConverter();
            // Width and Height below are the image's size as iTextSharp reads it, before any
            // scaling.
            iTextSharp.text.Image Logo = iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(imagen, typeof(byte[])));
            var Width = Logo.Width;
            var Height = Logo.Height;
            // Only an image wider than the page is scaled. A narrower one keeps its size and is
            // only centred.
            if (doc.PageSize.Width < Logo.Width)
            {
                // An image wider than the page is scaled to fit with one percentage point less, so
                // it never touches the edges. For example, a 700 point wide logo on a 595 point A4
                // page gives 595/700*100-1 = 84, so it is drawn at 84 percent, 588 points wide.
                var percent = doc.PageSize.Width / Logo.Width * 100 - 1;
                Logo.ScalePercent(percent);
                // Logo.Width stays at the unscaled size after ScalePercent, so the scaled size is
                // worked out here and used for centring and vertical placement.
                Width = Logo.Width * (percent / 100);
                Height = Logo.Height * (percent / 100);
            }
            // Centring example: a 300 point wide logo on a 595 point page starts at (595 - 300) /
            // 2 = 147.5.
            float startX = (doc.PageSize.Width - Width) / 2;
            // PDF y runs upward from the bottom, so the lower-left corner sits at the page height
            // minus the offset minus the image height. For A4 (842 high), Y_pixels 10 and an 80
            // point logo, y = 842 - 90 = 752, so the top edge is 10 points below the page top.
            Logo.SetAbsolutePosition(startX, doc.PageSize.Height - (Y_pixels + Height));
            doc.Add(Logo);
        }
        /// <summary>
        /// Writes the text at a fixed point, x 350 and y 35, near the bottom right of the current
        /// page. doc is not used.
        /// </summary>
        private void AddFirma(Document doc, PdfWriter writer, string text)
        {

            // Direct content draws over the page outside the flow of tables. The text is placed by
            // coordinates only and does not move or wrap any flowed content.
            PdfContentByte cb = writer.DirectContent;
            // BeginText and EndText bracket the font, matrix and show calls that follow, which
            // make one text object.
            cb.BeginText();
            // Calibri from the system fonts folder, or where it is missing its metric-compatible
            // Carlito (Debian fonts-crosextra-carlito). It is not embedded.
            string rutaFuente = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "calibri.ttf");
            if (!File.Exists(rutaFuente))
                rutaFuente = "/usr/share/fonts/truetype/crosextra/Carlito-Regular.ttf";
            // CP1252 covers Western European letters such as the Spanish accents in localized
            // labels. When neither font path exists, CreateFont fails and the report stops on page
            // one.
            BaseFont baseFont = BaseFont.CreateFont(rutaFuente, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            cb.SetFontAndSize(baseFont, 12);
            // Coordinates are in points from the bottom-left corner. The baseline starts at x 350
            // of 595 and y 35, next to the 36 point bottom margin. The text runs rightward from
            // there with no wrapping or clipping.
            cb.SetTextMatrix(350, 35);
            cb.ShowText(text);
            cb.EndText();
        }

        /// <summary>
        /// Returns the relative change from valor1 to valor2 as a signed percentage. Both values
        /// are first rounded to roundDigits. For example, 2.004 and 2.5 become 2.00 and 2.50,
        /// giving "+25.00%". A null or zero valor1 gives "0.00%". A null valor2 counts as 0, which
        /// gives "-100.00%". A positive result gets an explicit "+"; a negative one already carries
        /// its own sign from the "P2" format.
        /// </summary>
        public static string TextoVariacionPorcentual(double? valor1, double? valor2, int roundDigits = 2)
        {
            // cambio stays 0 when valor1 is null or exactly zero, which keeps the division below
            // from running with a zero divisor.
            double cambio = 0;
            if (valor1 != null && valor1 != 0)
            {
                // Example: 4 and 3 give 3 / 4 - 1 = -0.25, a 25 percent drop. A nonzero valor1
                // that rounds to zero, such as 0.004 at 2 digits, passes the check above but
                // divides by 0.00, which gives an infinite quotient, or NaN when valor2 also
                // rounds to zero.
                cambio = Math.Round(valor2 ?? 0, roundDigits) / Math.Round(valor1 ?? 0, roundDigits) - 1;
            }
            // P2 multiplies by 100, keeps two decimals and adds the invariant culture's percent
            // sign. The decimal separator is therefore a dot whatever the user's culture, unlike
            // the numbers in the value cells.
            var result = $"{(cambio > 0 ? "+" : "")}{cambio.ToString("P2", CultureInfo.InvariantCulture)}";
            return result;
        }
        /// <summary>
        /// Parses the formatted cell texts back to numbers with the current culture. Text that
        /// cannot be parsed, such as a value with a unit suffix, counts as null, so a valor1 that
        /// fails to parse gives "0.00%".
        /// </summary>
        public static string TextoVariacionPorcentual(string valor1, string valor2, int roundDigits = 2)
        {
            double? dValor1 = null;
            double? dValor2 = null;
            // TryParse with no culture argument uses the current culture and allows thousands
            // separators. A text whose separators do not match may parse as a different number
            // instead of failing: under a culture that uses a dot for grouping, "1.5" reads as 15.
            if (!string.IsNullOrWhiteSpace(valor1) && double.TryParse(valor1, out double v1)) dValor1 = v1;
            if (!string.IsNullOrWhiteSpace(valor2) && double.TryParse(valor2, out double v2)) dValor2 = v2;
            // Both parsed values, or nulls, go to the numeric overload, so the rounding and the
            // rules for zero and null are the same for text and numbers.
            return TextoVariacionPorcentual(dValor1, dValor2, roundDigits);
        }

        /// <summary>
        /// Builds the first page as a one-column table with no borders. With caso2 set, the padding
        /// shrinks from 15 to 8 so that both case blocks fit, and the title gets the suffix " 1".
        /// </summary>
        private PdfPTable CrearSeccionDatosCaso(Caso caso1, Caso caso2 = null)
        {
            PdfPCell cell;
            // The fonts are looked up by name each call. An unregistered "arial" falls back to
            // iTextSharp's default font at the same size and style.
            iTextSharp.text.Font fontTitle = FontFactory.GetFont("arial", 14, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font fontContenido = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.NORMAL);

            // Example: one case gives 15 points on every side of each row, 30 points of vertical
            // padding per row. Two cases give 8, 16 per row, which nearly halves the height of
            // each block so both fit.
            var padding = caso2 != null ? 8f : 15f;
            // One column, so every AddCell below fills a whole row, and the rows appear in the
            // order they are added.
            PdfPTable tableDatosCaso = new PdfPTable(1);
            tableDatosCaso.HorizontalAlignment = Element.ALIGN_CENTER;
            tableDatosCaso.TotalWidth = 480;
            // LockedWidth makes TotalWidth an absolute 480 points. Without it, iTextSharp sizes
            // the table by a percentage of the text width instead.
            tableDatosCaso.LockedWidth = true;

            // With caso2 the title reads with " 1" after it, matching the " 2" title of the second
            // block.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoTitulo") + (caso2 != null ? " 1" : ""), fontTitle));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // String fields are concatenated as they are. A null Nombre, NroInstitucion or Edad
            // prints as nothing after the colon rather than failing.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoNombre") + ": " + caso1.Nombre, fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoInstitucion") + ": " + caso1.NroInstitucion, fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // Dates are shown only when later than DateTime.MinValue, so a default date shows as
            // an empty field. The format is fixed to day/month/year.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoFechaCaso") + ": " + (caso1?.Fecha > DateTime.MinValue ? caso1?.Fecha.ToString("dd/MM/yyyy") : ""), fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // A new Caso leaves FechaNacimiento at DateTime.MinValue, so this field stays blank
            // until it is set. Fecha starts as the construction time and so is shown even when
            // never assigned.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoFechaNacimiento") + ": " + (caso1?.FechaNacimiento > DateTime.MinValue ? caso1?.FechaNacimiento.ToString("dd/MM/yyyy") : ""), fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // Edad is a string and is printed as stored. No age is computed from the birth date.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoEdad") + ": " + caso1.Edad, fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);

            // The label has a bottom padding of 3 and the description below it has a top padding
            // of 0, which keeps the two close together as one block.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoCaso") + ":", fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = 3f;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // A null description becomes an empty row, which still takes its padding and so keeps
            // the gap below the label.
            var sDescripcion = caso1.DescripcionCaso ?? "";
            cell = new PdfPCell(new Phrase(sDescripcion, fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = 0;
            tableDatosCaso.AddCell(cell);

            // ToString on the brand gives its name, never null, so the " - " fallback does not
            // apply here.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoMarcaTablet") + ": " + (caso1.DatosTableta.Marca.ToString() ?? " - "), fontContenido));
            // The brand row above reads caso1.DatosTableta.Marca directly, so a case whose
            // DatosTableta is null throws while page one is being built.
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // A null or empty model is shown as " - ", so the row is never left bare.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoModeloTablet") + ": " + (!string.IsNullOrEmpty(caso1.ModeloTablet) ? caso1.ModeloTablet : " - "), fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);

            // The report text label keeps its full bottom padding, unlike the description label,
            // so a gap separates it from the text below.
            cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoDetalle") + ":", fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = padding;
            tableDatosCaso.AddCell(cell);
            // A null TextoInforme becomes an empty row, as with the description.
            var sTextoInforme = caso1.TextoInforme ?? "";
            cell = new PdfPCell(new Phrase(sTextoInforme, fontContenido));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Border = 0;
            cell.PaddingBottom = padding;
            cell.PaddingLeft = padding;
            cell.PaddingRight = padding;
            cell.PaddingTop = 0;
            tableDatosCaso.AddCell(cell);

            // The block for the second case leaves out the tablet brand and model rows that the
            // first block has.
            if (caso2 != null)
            {
                // The second block repeats the first one's rows for caso2, from the numbered title
                // down, minus the tablet rows.
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoTitulo") + " 2", fontTitle));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoNombre") + ": " + caso2.Nombre, fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoInstitucion") + ": " + caso2.NroInstitucion, fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoFechaCaso") + ": " + (caso2?.Fecha > DateTime.MinValue ? caso2?.Fecha.ToString("dd/MM/yyyy") : ""), fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoFechaNacimiento") + ": " + (caso2?.FechaNacimiento > DateTime.MinValue ? caso2?.FechaNacimiento.ToString("dd/MM/yyyy") : ""), fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoEdad") + ": " + caso2.Edad, fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);

                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoCaso") + ":", fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = 3f;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                var sDescripcion2 = caso2.DescripcionCaso ?? "";
                cell = new PdfPCell(new Phrase(sDescripcion2, fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = 0;
                tableDatosCaso.AddCell(cell);

                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFCasoDetalle") + ":", fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = padding;
                tableDatosCaso.AddCell(cell);
                var sTextoInforme2 = caso2.TextoInforme ?? "";
                cell = new PdfPCell(new Phrase(sTextoInforme2, fontContenido));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.PaddingBottom = padding;
                cell.PaddingLeft = padding;
                cell.PaddingRight = padding;
                cell.PaddingTop = 0;
                tableDatosCaso.AddCell(cell);
            }


            // This method only builds the table. The caller adds it to doc, and nothing here
            // touches the document.
            return tableDatosCaso;
        }
        /// <summary>
        /// With mostrarCompleto, draws one 480 wide framed cell with every stroke type. Otherwise
        /// it draws a two-column table whose header row comes first: aerial on the left, physical
        /// on the right. The two images must then be added in that same order.
        /// </summary>
        private async Task<PdfPTable> CrearSeccionGrafo(Caso caso, int imagenAlto, int imagenAncho, bool mostrarCompleto)
        {
            // A fresh helper per call. The exports below are awaited one after another, so a split
            // section draws its two images in turn.
            GrafoHelper _grafoHelper = new GrafoHelper();
            var _converter = new ImageConverter();
            PdfPCell cell;
            iTextSharp.text.Font fontTitle = FontFactory.GetFont("arial", 14, iTextSharp.text.Font.BOLD);

            var totalColumns = mostrarCompleto ? 1 : 2;
            var columnsWidth = mostrarCompleto ? new float[] { 480 } : new float[] { 240, 240 };
            PdfPTable tblTablaGrafo1 = new PdfPTable(totalColumns);
            tblTablaGrafo1.HorizontalAlignment = Element.ALIGN_CENTER;
            tblTablaGrafo1.TotalWidth = 480;
            tblTablaGrafo1.LockedWidth = true;
            // SetWidths takes relative widths. Under the locked 480 total, {240, 240} gives two
            // equal halves and {480} the full width.
            tblTablaGrafo1.SetWidths(columnsWidth);

            //Columna1 (Grafo 1)
            if (mostrarCompleto == true)
            {
                // Every stroke type on a white background at the requested panel size. The token
                // comes from a new source that nothing cancels.
                var bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                // The true argument makes the cell scale the image to fit its width while keeping
                // the aspect ratio, so any requested panel size fits the 480 point column.
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                // A border value of 15 turns on all four sides. The frame colour marks the case:
                // IndianRed when it is marked suspect, Green when it is marked not suspect, and
                // Black when unknown.
                cell.Border = 15;
                cell.BorderWidth = 2;
                cell.BorderColor = new BaseColor(caso.EsSospechosa != null ? (caso.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.Black);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                // The bitmap can be disposed here because the PNG bytes have already been copied
                // into the iTextSharp image.
                bitmap?.Dispose();
            }
            else
            {
                // PaddingTop 30 puts space between the framed full trace above and these headers.
                // The two header cells fill the table's first row.
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFTextoAereo"), fontTitle));
                cell.Border = 0;
                cell.PaddingTop = 30f;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFTextoFisico"), fontTitle));
                cell.Border = 0;
                cell.PaddingTop = 30f;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);

                // Aerial and peripheral strokes only. The physical trace is turned off for the
                // left image.
                var bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = false,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                // Border 0: unlike the framed full trace, the split images have no frame in the
                // suspect colour.
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                bitmap?.Dispose();

                // The variable is reused for the physical-only export once the first bitmap has
                // been disposed.
                bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = false,
                    VerTrazoPeriferico = false,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 0;
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                bitmap?.Dispose();
            }
            // With mostrarCompleto the table holds one row. Otherwise it holds two rows: headers,
            // then images.
            return tblTablaGrafo1;
        }
        /// <summary>
        /// doc and the three byte arrays are unused. The shared signature lets every section be
        /// called the same way.
        /// </summary>
        private PdfPTable CrearSeccionCantidadFases(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaLongitud = new PdfPTable(1);
            tblTablaLongitud.TotalWidth = 480;
            // AddCell with a table wraps it in a copy of DefaultCell, so Border 0 there keeps the
            // nested title and data tables from being framed.
            tblTablaLongitud.DefaultCell.Border = 0;
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTotalFasesTablaDatosTitulo")));
            // FASES rows: physical total, mean aerial and mean peripheral counts, and the pre and
            // post rows when either case has them. There is no total or maximum row.
            tblTablaLongitud.AddCell(CrearTablaDatos(enTipoDato.FASES, caso1, caso2));
            return tblTablaLongitud;
        }
        private PdfPTable CrearSeccionArea(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaArea = new PdfPTable(1);
            tblTablaArea.TotalWidth = 480;
            tblTablaArea.DefaultCell.Border = 0;
            tblTablaArea.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFAreaTablaDatosTitulo")));
            // AREA returns early from CrearTablaDatos with only the header row and one value row.
            tblTablaArea.AddCell(CrearTablaDatos(enTipoDato.AREA, caso1, caso2));
            return tblTablaArea;
        }
        private PdfPTable CrearSeccionSupPoligonal(Document doc, Caso caso1)
        {
            PdfPTable tblTablaLongitud = new PdfPTable(1);
            tblTablaLongitud.TotalWidth = 480;
            tblTablaLongitud.DefaultCell.Border = 0;
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFSuperficiePoligonalTablaDatosTitulo")));
            // Only a single-case form exists. default(Caso) makes the surface table two columns:
            // label and value.
            tblTablaLongitud.AddCell(CrearTablaDatos(enTipoDato.SUP_POLIGONAL, caso1, default(Caso)));
            return tblTablaLongitud;
        }
        /// <summary>
        /// Length section. With two cases the charts are taller, so the table is flushed and a new
        /// page started after the physical chart. Unlike the other sections, no header image is
        /// drawn on that page. The proportion chart always goes on a fresh page, and that table is
        /// returned for the caller to add.
        /// </summary>
        private PdfPTable CrearSeccionLongitud(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaLongitud = new PdfPTable(1);
            tblTablaLongitud.TotalWidth = 480;
            tblTablaLongitud.DefaultCell.Border = 0;
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFLongitudFase")));
            // FASES base with HILO data gives phase lengths per phase. verFisicos and verAereos
            // together select every phase type.
            tblTablaLongitud.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.HILO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFLongitudFaseFisicos")));
            // The same chart limited to physical phases. In the two-case layout its limits come
            // from the physical phase counts only.
            tblTablaLongitud.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.HILO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            // The table is added to doc before the page break. Calling NewPage first would leave
            // the table to appear on the wrong page.
            if (caso2 != null)
            {
                doc.Add(tblTablaLongitud);
                doc.NewPage();
                // A fresh table for the remaining charts, because the previous one has already
                // been given to doc.
                tblTablaLongitud = new PdfPTable(1);
                tblTablaLongitud.TotalWidth = 480;
                tblTablaLongitud.DefaultCell.Border = 0;
            }
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFLongitudFaseAereos")));
            tblTablaLongitud.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.HILO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: false, verAereos: true));
            // paddingTop 20 separates the data table's title from the aerial chart above it.
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFLongitudTablaDatosTitulo"), 20f));
            tblTablaLongitud.AddCell(CrearTablaDatos(enTipoDato.HILO, caso1, caso2));
            // In both layouts the aerial chart and data table are written here. The proportion
            // chart then starts on a page of its own.
            doc.Add(tblTablaLongitud);
            doc.NewPage();
            // Unlike the mid-section break above, this page break is followed by the header image.
            CenterImage(doc, _imageHeaderPdf, 10);
            tblTablaLongitud = new PdfPTable(1);
            tblTablaLongitud.TotalWidth = 480;
            tblTablaLongitud.DefaultCell.Border = 0;
            tblTablaLongitud.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFLongitudProporcionTitulo"), 20f));
            // PORCENTAJE base: with two cases it is two 240 point charts side by side with no
            // thumbnails. With one case it is a single full-width chart.
            tblTablaLongitud.AddCell(CrearGraficos(enTipoBaseGrafico.PORCENTAJE, enTipoDato.HILO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            return tblTablaLongitud;
        }
        private PdfPTable CrearSeccionTiempo(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaTiempo = new PdfPTable(1);
            tblTablaTiempo.TotalWidth = 480;
            tblTablaTiempo.DefaultCell.Border = 0;
            tblTablaTiempo.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTiempoFase")));
            // FASES base with TIEMPO data gives durations per phase. The comparison limits take
            // the larger maximum of the two cases.
            tblTablaTiempo.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.TIEMPO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            tblTablaTiempo.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTiempoFaseFisicos")));
            tblTablaTiempo.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.TIEMPO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            if (caso2 != null)
            {
                doc.Add(tblTablaTiempo);
                doc.NewPage();
                // The time section draws the header on its mid-section page, which the length
                // section does not.
                CenterImage(doc, _imageHeaderPdf, 10);
                tblTablaTiempo = new PdfPTable(1);
                tblTablaTiempo.TotalWidth = 480;
                tblTablaTiempo.DefaultCell.Border = 0;
            }
            tblTablaTiempo.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTiempoFaseAereos")));
            // Aerial-only durations. In the two-case layout this starts the second page, and the
            // data table follows on the same page.
            tblTablaTiempo.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.TIEMPO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: false, verAereos: true));
            tblTablaTiempo.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTiempoTablaDatosTitulo"), 20f));
            // TIEMPO rows use duracionTotal for the total row instead of adding up the per-type
            // durations.
            tblTablaTiempo.AddCell(CrearTablaDatos(enTipoDato.TIEMPO, caso1, caso2));
            doc.Add(tblTablaTiempo);
            doc.NewPage();
            CenterImage(doc, _imageHeaderPdf, 10);
            tblTablaTiempo = new PdfPTable(1);
            tblTablaTiempo.TotalWidth = 480;
            tblTablaTiempo.DefaultCell.Border = 0;
            tblTablaTiempo.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTiempoProporcionTitulo"), 20f));
            // The proportion of time per stroke type, returned for the caller to add on the page
            // opened just above.
            tblTablaTiempo.AddCell(CrearGraficos(enTipoBaseGrafico.PORCENTAJE, enTipoDato.TIEMPO, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            return tblTablaTiempo;
        }
        private PdfPTable CrearSeccionVelocidad(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaVelocidad = new PdfPTable(1);
            tblTablaVelocidad.TotalWidth = 480;
            tblTablaVelocidad.DefaultCell.Border = 0;
            tblTablaVelocidad.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFVelocidadLineaTiempoTitulo")));
            // TIEMPO base: speed over time. With two cases both charts share maxTiempo, the longer
            // of the two total durations, so the time axes match.
            tblTablaVelocidad.AddCell(CrearGraficos(enTipoBaseGrafico.TIEMPO, enTipoDato.VELOCIDAD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            tblTablaVelocidad.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFVelocidadFase"), 20f));
            // paddingTop 20 under the timeline separates it from the per-phase speed chart.
            tblTablaVelocidad.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            if (caso2 != null)
            {
                doc.Add(tblTablaVelocidad);
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                tblTablaVelocidad = new PdfPTable(1);
                tblTablaVelocidad.TotalWidth = 480;
                tblTablaVelocidad.DefaultCell.Border = 0;
            }
            tblTablaVelocidad.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFVelocidadFaseFisicos")));
            // Physical-phase speeds. In the two-case layout this opens the second page of the
            // section.
            tblTablaVelocidad.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            tblTablaVelocidad.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFVelocidadFaseAereos")));
            tblTablaVelocidad.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.VELOCIDAD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: false, verAereos: true));
            doc.Add(tblTablaVelocidad);
            doc.NewPage();
            CenterImage(doc, _imageHeaderPdf, 10);
            tblTablaVelocidad = new PdfPTable(1);
            tblTablaVelocidad.TotalWidth = 480;
            tblTablaVelocidad.DefaultCell.Border = 0;
            // The speed data table always ends up alone on the last page of the section, in both
            // layouts.
            tblTablaVelocidad.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFTablaDatosVelocidad"), 20f));
            // VELOCIDAD rows: physical, aerial, peripheral, the pre and post rows when present,
            // the total average, and the maximum speed.
            tblTablaVelocidad.AddCell(CrearTablaDatos(enTipoDato.VELOCIDAD, caso1, caso2));
            return tblTablaVelocidad;
        }
        private PdfPTable CrearSeccionAceleracion(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaAceleracion = new PdfPTable(1);
            tblTablaAceleracion.TotalWidth = 480;
            tblTablaAceleracion.DefaultCell.Border = 0;
            tblTablaAceleracion.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFAceleracionLineaTiempoTitulo")));
            // Acceleration over time across all strokes, with the same shared time limit as the
            // speed timeline when there are two cases.
            tblTablaAceleracion.AddCell(CrearGraficos(enTipoBaseGrafico.TIEMPO, enTipoDato.ACELERACION, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            tblTablaAceleracion.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFAceleracionTablaDatosTitulo"), 20f));
            // ACELERACION rows compare their values rounded to 3 digits. For example, texts
            // "0.004" and "0.005" give 0.005 / 0.004 - 1, a 25 percent rise.
            tblTablaAceleracion.AddCell(CrearTablaDatos(enTipoDato.ACELERACION, caso1, caso2));
            return tblTablaAceleracion;
        }
        /// <summary>
        /// NIV section. The page split with two cases follows CrearSeccionLongitud. Dotted trace
        /// images are drawn for each case, and the data table goes on its own page at the end.
        /// </summary>
        private async Task<PdfPTable> CrearSeccionNIV(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null, int imagenAlto = 0, int imagenAncho = 0)
        {
            PdfPTable tblTablaDatosDetalles = new PdfPTable(1);
            tblTablaDatosDetalles.TotalWidth = 480;
            tblTablaDatosDetalles.DefaultCell.Border = 0;
            // The named paddingTop of 20 adds space above the first NIV title, below the header
            // image area.
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudFase"), paddingTop: 20f));
            // NIV_LONGITUD over phases, first with every phase type, then physical only, then
            // aerial only.
            tblTablaDatosDetalles.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudFaseFisicos")));
            tblTablaDatosDetalles.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            if (caso2 != null)
            {
                doc.Add(tblTablaDatosDetalles);
                doc.NewPage();
                CenterImage(doc, _imageHeaderPdf, 10);
                tblTablaDatosDetalles = new PdfPTable(1);
                tblTablaDatosDetalles.TotalWidth = 480;
                tblTablaDatosDetalles.DefaultCell.Border = 0;
            }
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudFaseAereos")));
            tblTablaDatosDetalles.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.NIV_LONGITUD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: false, verAereos: true));
            // enTipoDato.NIV makes CrearSeccionGrafoPunteado lay out physical and aerial images
            // side by side with acceleration dots.
            tblTablaDatosDetalles.AddCell(await CrearSeccionGrafoPunteado(caso1, enTipoDato.NIV, imagenAlto, imagenAncho));
            if (caso2 != null)
            {
                // In the comparison the second case's dotted pair follows directly, on the same
                // page as the aerial chart.
                tblTablaDatosDetalles.AddCell(await CrearSeccionGrafoPunteado(caso2, enTipoDato.NIV, imagenAlto, imagenAncho));
            }
            doc.Add(tblTablaDatosDetalles);
            doc.NewPage();
            CenterImage(doc, _imageHeaderPdf, 10);
            tblTablaDatosDetalles = new PdfPTable(1);
            tblTablaDatosDetalles.TotalWidth = 480;
            tblTablaDatosDetalles.DefaultCell.Border = 0;
            // The NIV length data table starts its own page, under the header, in both layouts.
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudTablaDatosTitulo"), paddingTop: 20f));
            // NIV_LONGITUD rows: physical, aerial, peripheral, the pre and post rows when present,
            // and the total. There is no maximum row.
            tblTablaDatosDetalles.AddCell(CrearTablaDatos(enTipoDato.NIV_LONGITUD, caso1, caso2));
            return tblTablaDatosDetalles;
        }
        private PdfPTable CrearSeccionPresion(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null)
        {
            PdfPTable tblTablaPresion = new PdfPTable(1);
            tblTablaPresion.TotalWidth = 480;
            tblTablaPresion.DefaultCell.Border = 0;
            tblTablaPresion.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFPresionLineaTiempoTitulo")));
            // Pressure over time across all strokes. In the two-case layout the charts share the
            // larger maximum value and duration.
            tblTablaPresion.AddCell(CrearGraficos(enTipoBaseGrafico.TIEMPO, enTipoDato.PRESION, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: true));
            // paddingTop 5 keeps a smaller gap than the 20 used before the data tables of other
            // sections.
            tblTablaPresion.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFPresionFase"), 5f));
            tblTablaPresion.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.PRESION, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            tblTablaPresion.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFPresionTablaDatosTitulo"), 5f));
            // PRESION gives two data rows: the physical average and the maximum. The aerial,
            // peripheral, pre, post and total rows are all turned off for pressure.
            tblTablaPresion.AddCell(CrearTablaDatos(enTipoDato.PRESION, caso1, caso2));
            return tblTablaPresion;
        }
        /// <summary>
        /// NIP section. It has only a physical-stroke chart and one dotted image per case, with no
        /// page breaks inside.
        /// </summary>
        private async Task<PdfPTable> CrearSeccionNIP(Document doc, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null, int imagenAlto = 0, int imagenAncho = 0)
        {
            PdfPTable tblTablaDatosDetalles = new PdfPTable(1);
            tblTablaDatosDetalles.TotalWidth = 480;
            tblTablaDatosDetalles.DefaultCell.Border = 0;
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNipLongitudFase"), paddingTop: 20f));
            // Only physical phases are charted for NIP, because verAereos is false.
            tblTablaDatosDetalles.AddCell(CrearGraficos(enTipoBaseGrafico.FASES, enTipoDato.NIP_LONGITUD, caso1, caso2, grafo1, grafo2, grafoComparado, verFisicos: true, verAereos: false));
            // The dotted NIP trace is a single full-width image framed in the case's suspect
            // colour.
            tblTablaDatosDetalles.AddCell(await CrearSeccionGrafoPunteado(caso1, enTipoDato.NIP, imagenAlto, imagenAncho));
            if (caso2 != null)
            {
                tblTablaDatosDetalles.AddCell(await CrearSeccionGrafoPunteado(caso2, enTipoDato.NIP, imagenAlto, imagenAncho));
            }
            tblTablaDatosDetalles.AddCell(CrearTitulo(ResourceLocalize.ObtenerRecurso("informePDFNipLongitudTablaDatosTitulo"), paddingTop: 20f));
            // NIP_LONGITUD gives two data rows: the physical average and the total.
            tblTablaDatosDetalles.AddCell(CrearTablaDatos(enTipoDato.NIP_LONGITUD, caso1, caso2));
            return tblTablaDatosDetalles;
        }
        /// <summary>
        /// A title row followed by an empty 10 point spacer row. paddingTop adds space above the
        /// title.
        /// </summary>
        private PdfPTable CrearTitulo(string texto, float paddingTop = 0)
        {
            PdfPCell cell;
            iTextSharp.text.Font fontTitle = FontFactory.GetFont("arial", 14, iTextSharp.text.Font.BOLD);
            // Locked at 480 and centred, so the title's left edge lines up with the left edge of
            // the section tables below it.
            PdfPTable tblTabla = new PdfPTable(1) { HorizontalAlignment = Element.ALIGN_CENTER, TotalWidth = 480, LockedWidth = true };
            cell = new PdfPCell(new Phrase(texto, fontTitle));
            cell.Border = 0;
            cell.PaddingTop = paddingTop;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            tblTabla.AddCell(cell);
            // An empty spacer cell. FixedHeight 10 sets its height whatever the font size.
            cell = new PdfPCell(new Phrase("", fontTitle));
            cell.FixedHeight = 10f;
            cell.Border = 0;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            tblTabla.AddCell(cell);
            // Every section adds titles through this, so the spacer always separates a title from
            // the content under it.
            return tblTabla;
        }
        /// <summary>
        /// Builds the data table for one measure. The layout is label | case 1 value, or with caso2
        /// label | case 1 | case 2 | difference. AREA and SUP_POLIGONAL return early with a single
        /// value row. Other measures add the rows from physical down to maximum, each shown only
        /// where mostrarDato is set for that measure. Every row must add exactly totalColumns
        /// cells, or the grid shifts.
        /// </summary>
        private PdfPTable CrearTablaDatos(enTipoDato tipoDato, Caso caso1, Caso caso2 = null)
        {
            // The helper is used only by the AREA and SUP_POLIGONAL branches, which compute the
            // areas directly from the case.
            GrafoHelper _grafoHelper = new GrafoHelper();

            // Area gets a table of its own: a header row and a single value row, with no physical
            // or aerial breakdown.
            if (tipoDato == enTipoDato.AREA)
            {
                PdfPCell celda;
                iTextSharp.text.Font fontTitulo = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.BOLD);
                // White bold text sits on the grey and coloured header cells. Body cells use black
                // normal text.
                fontTitulo.Color = BaseColor.White;
                iTextSharp.text.Font fontCelda = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.NORMAL);
                fontCelda.Color = BaseColor.Black;

                var columnas = caso2 != null ? 4 : 2;
                // The widths add up to the locked 480: 240 + 80 + 80 + 80 with a difference
                // column, or 350 + 130 for one case.
                var anchosColumnas = caso2 != null ? new float[] { 240, 80, 80, 80 } : new float[] { 350, 130 };

                PdfPTable tblTabla = new PdfPTable(columnas);
                tblTabla.HorizontalAlignment = Element.ALIGN_CENTER;
                tblTabla.TotalWidth = 480;
                tblTabla.LockedWidth = true;
                tblTabla.SetWidths(anchosColumnas);

                //Fila 1
                celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblArea"), fontTitulo));
                celda.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
                tblTabla.AddCell(celda);
                // Each case column is headed by its description. The cell colour follows
                // EsSospechosa: IndianRed when true, Green when false, grey when unset.
                celda = new PdfPCell(new Phrase(caso1.DescripcionCaso, fontTitulo));
                celda.BackgroundColor = new BaseColor(caso1.EsSospechosa != null ? (caso1.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
                tblTabla.AddCell(celda);
                if (caso2 != null)
                {
                    celda = new PdfPCell(new Phrase(caso2.DescripcionCaso, fontTitulo));
                    celda.BackgroundColor = new BaseColor(caso2.EsSospechosa != null ? (caso2.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
                    tblTabla.AddCell(celda);
                    celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblTotDif"), fontTitulo));
                    celda.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
                    tblTabla.AddCell(celda);
                }

                var sUnidadParaMostrar = ResourceLocalize.ObtenerRecurso("UnidadAreaParaMostrar");
                // Areas are computed here from the case data, not read from Grafo.Informacion. The
                // difference uses the doubles directly, so no parsing of text is involved.
                var dValor1 = _grafoHelper.CalcularAreaFirma(caso1);
                // Stays 0 for a single case. It is only read when caso2 is present.
                double dValor2 = 0;
                if (caso2 != null)
                {
                    dValor2 = _grafoHelper.CalcularAreaFirma(caso2);
                }
                // N2 uses the current culture, so 1234.5 becomes "1,234.50" under en-US, followed
                // by the unit text. The difference uses the doubles, not this text.
                var sValor1 = dValor1.ToString("N2") + " " + sUnidadParaMostrar;
                var sValor2 = caso2 != null ? dValor2.ToString("N2") + " " + sUnidadParaMostrar : "";

                //Fila valores
                celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblArea"), fontCelda));
                tblTabla.AddCell(celda);
                celda = new PdfPCell(new Phrase(sValor1, fontCelda));
                celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT; ;
                tblTabla.AddCell(celda);
                if (caso2 != null)
                {
                    celda = new PdfPCell(new Phrase(sValor2, fontCelda));
                    celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT; ;
                    tblTabla.AddCell(celda);
                    // Example: areas 10 and 12.5 give 12.5 / 10 - 1 = 0.25, shown with a leading
                    // plus.
                    celda = new PdfPCell(new Phrase(TextoVariacionPorcentual(dValor1, dValor2), fontCelda));
                    celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    tblTabla.AddCell(celda);
                }

                // The early return skips the row switches below, which read Grafo.Informacion.
                return tblTabla;
            }
            // Same layout as AREA, with the polygonal surface label and CalcularAreaPoligono.
            if (tipoDato == enTipoDato.SUP_POLIGONAL)
            {
                PdfPCell celda;
                iTextSharp.text.Font fontTitulo = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.BOLD);
                fontTitulo.Color = BaseColor.White;
                iTextSharp.text.Font fontCelda = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.NORMAL);
                fontCelda.Color = BaseColor.Black;

                var columnas = caso2 != null ? 4 : 2;
                var anchosColumnas = caso2 != null ? new float[] { 240, 80, 80, 80 } : new float[] { 350, 130 };

                PdfPTable tblTabla = new PdfPTable(columnas);
                tblTabla.HorizontalAlignment = Element.ALIGN_CENTER;
                tblTabla.TotalWidth = 480;
                tblTabla.LockedWidth = true;
                tblTabla.SetWidths(anchosColumnas);

                //Fila 1
                celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblSupPoligonal"), fontTitulo));
                celda.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
                tblTabla.AddCell(celda);
                celda = new PdfPCell(new Phrase(caso1.DescripcionCaso, fontTitulo));
                celda.BackgroundColor = new BaseColor(caso1.EsSospechosa != null ? (caso1.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
                tblTabla.AddCell(celda);
                if (caso2 != null)
                {
                    celda = new PdfPCell(new Phrase(caso2.DescripcionCaso, fontTitulo));
                    celda.BackgroundColor = new BaseColor(caso2.EsSospechosa != null ? (caso2.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
                    tblTabla.AddCell(celda);
                    celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblTotDif"), fontTitulo));
                    celda.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
                    tblTabla.AddCell(celda);
                }

                var sUnidadParaMostrar = ResourceLocalize.ObtenerRecurso("UnidadAreaParaMostrar");
                // Polygon area from the case. Only the single-case call reaches this branch in the
                // shown callers.
                var dValor1 = _grafoHelper.CalcularAreaPoligono(caso1);
                double dValor2 = 0;
                if (caso2 != null)
                {
                    dValor2 = _grafoHelper.CalcularAreaPoligono(caso2);
                }
                var sValor1 = dValor1.ToString("N2") + " " + sUnidadParaMostrar;
                var sValor2 = caso2 != null ? dValor2.ToString("N2") + " " + sUnidadParaMostrar : "";

                //Fila valores
                celda = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblSupPoligonal"), fontCelda));
                tblTabla.AddCell(celda);
                celda = new PdfPCell(new Phrase(sValor1, fontCelda));
                celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT; ;
                tblTabla.AddCell(celda);
                if (caso2 != null)
                {
                    celda = new PdfPCell(new Phrase(sValor2, fontCelda));
                    celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT; ;
                    tblTabla.AddCell(celda);
                    celda = new PdfPCell(new Phrase(TextoVariacionPorcentual(dValor1, dValor2), fontCelda));
                    celda.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    tblTabla.AddCell(celda);
                }

                // Returns before the generic rows, like the AREA branch.
                return tblTabla;
            }

            // sTexto1 first holds the header label and later the row values. sTexto2 is not reset
            // between rows, but every case that shows a row sets it again when caso2 is present.
            string sTexto1 = "";
            // Holds case 2's text for the current row. It is only read in the four-column layout.
            string sTexto2 = "";
            // columna 1: Tipo de Dato
            bool mostrarDato = true;

            // This switch only picks the column-one header label. Every row switch below sets
            // mostrarDato again for its own row.
            switch (tipoDato)
            {
                // columna1:Fila1
                case enTipoDato.HILO:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblHilo_Titulo");
                    break;
                case enTipoDato.TIEMPO:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblTiempoTotal");
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndVelo");
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndAcel");
                    break;
                case enTipoDato.NIV:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndNiv");
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndNivLongitud");
                    break;
                case enTipoDato.NIP:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndNip");
                    break;
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblIndNipLongitud");
                    break;
                case enTipoDato.PRESION:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblTituloPresion");
                    break;
                case enTipoDato.FASES:
                    mostrarDato = true;
                    sTexto1 = ResourceLocalize.ObtenerRecurso("lblTotalFases");
                    break;
            }

            PdfPCell cell;
            iTextSharp.text.Font fontTituloBlanco = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.BOLD);
            fontTituloBlanco.Color = BaseColor.White;
            iTextSharp.text.Font fontCeldaNegro = FontFactory.GetFont("arial", 12, iTextSharp.text.Font.NORMAL);
            fontCeldaNegro.Color = BaseColor.Black;

            var totalColumns = caso2 != null ? 4 : 2;
            // The same widths as the area tables, so every data table has one grid: 240 + 80 + 80
            // + 80, or 350 + 130.
            var columnsWidth = caso2 != null ? new float[] { 240, 80, 80, 80 } : new float[] { 350, 130 };

            PdfPTable tblTablaGrafo1 = new PdfPTable(totalColumns);
            tblTablaGrafo1.HorizontalAlignment = Element.ALIGN_CENTER;
            tblTablaGrafo1.TotalWidth = 480;
            tblTablaGrafo1.LockedWidth = true;
            tblTablaGrafo1.SetWidths(columnsWidth);

            //Fila 1
            cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontTituloBlanco));
            // The header row: the measure name, each case's description, and with caso2 the
            // difference heading.
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
            tblTablaGrafo1.AddCell(cell);
            // ?? "" keeps a null description from reaching the Phrase.
            cell = new PdfPCell(new Phrase(caso1.DescripcionCaso ?? "", fontTituloBlanco));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            // The same suspect colouring as the area tables. A case with EsSospechosa unset gets
            // the neutral grey.
            cell.BackgroundColor = new BaseColor(caso1.EsSospechosa != null ? (caso1.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
            tblTablaGrafo1.AddCell(cell);
            if (caso2 != null)
            {
                cell = new PdfPCell(new Phrase(caso2.DescripcionCaso ?? "", fontTituloBlanco));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.BackgroundColor = new BaseColor(caso2.EsSospechosa != null ? (caso2.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : ColorTranslator.FromHtml("#9C9B9B"));
                tblTablaGrafo1.AddCell(cell);
                // The fourth heading appears only with caso2, which keeps the header at exactly
                // four cells.
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblTotDif"), fontTituloBlanco));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.BackgroundColor = new BaseColor(ColorTranslator.FromHtml("#9C9B9B"));
                tblTablaGrafo1.AddCell(cell);
            }

            // Each block below follows one pattern. A switch sets the row's texts and mostrarDato,
            // then an if adds the label and case 1 cells, plus case 2 and the difference in the
            // four-column layout.
            switch (tipoDato)
            {

                //columna1:Fila2-> Fase Fisica
                case enTipoDato.HILO:
                    mostrarDato = true;
                    // Formato turns the raw Informacion value into display text. The same text is
                    // parsed back later for the difference column.
                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosFisicos);
                    }
                    break;
                case enTipoDato.TIEMPO:
                    mostrarDato = true;
                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosFisicos);
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    // The physical row shows the average speed of the physical strokes, not a sum.
                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = true;
                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.NIP:
                    mostrarDato = true;
                    sTexto1 = Formato.nipParaMostrar(caso1.Grafo.Informacion.nipPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nipParaMostrar(caso2.Grafo.Informacion.nipPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nipLongitudParaMostrar(caso1.Grafo.Informacion.nipLongitudPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nipLongitudParaMostrar(caso2.Grafo.Informacion.nipLongitudPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.PRESION:
                    mostrarDato = true;
                    sTexto1 = Formato.presionParaMostrar(caso1.Grafo.Informacion.presionPromedioHilosFisicos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.presionParaMostrar(caso2.Grafo.Informacion.presionPromedioHilosFisicos);
                    }
                    break;
                case enTipoDato.FASES:
                    mostrarDato = true;
                    // For FASES the physical row is a plain integer count, which parses back
                    // cleanly for the percentage.
                    sTexto1 = caso1.Grafo.Informacion.cantidadTotalFasesFisicas.ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadTotalFasesFisicas.ToString();
                    }
                    break;

            }
            // With one case this adds two cells per row for two columns, and with caso2 four cells
            // for four.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFaseFisica"), fontCeldaNegro));
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    // The change is computed from the display strings. Acceleration rounds to 3
                    // digits, so small values do not round to 0. For other measures, a value that
                    // does not parse shows as 0.00%.
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // Aerial row. For FASES it switches to cantidadFasesAereasMedias, a different field
            // from the physical total above.
            switch (tipoDato)
            {
                //Columna1:Fila3-> Fase Aérea
                case enTipoDato.HILO:
                    mostrarDato = true;
                    // Total aerial length of case 1, formatted like the physical total so both
                    // parse the same way.
                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosAereos);
                    }
                    break;

                case enTipoDato.TIEMPO:
                    mostrarDato = true;
                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosAereos);
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosAereos);
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosAereos);
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = true;
                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosAereos);
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosAereos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosAereos);
                    }
                    break;
                case enTipoDato.FASES:
                    mostrarDato = true;
                    sTexto1 = caso1.Grafo.Informacion.cantidadFasesAereasMedias.ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadFasesAereasMedias.ToString();
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    // Pressure and NIP measures have no aerial row. The texts are cleared so no
                    // stale value carries over.
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFaseArea"), fontCeldaNegro));
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // Peripheral row. It follows the aerial block, with the Perifericos fields and the
            // "lblFasesPeri" label.
            switch (tipoDato)
            {
                //Columna1:Fila4->Fases Periféricas
                case enTipoDato.HILO:
                    mostrarDato = true;
                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosPerifericos);
                    }
                    break;

                case enTipoDato.TIEMPO:
                    mostrarDato = true;
                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosPerifericos);
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosPerifericos);
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosPerifericos);
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = true;
                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosPerifericos);
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosPerifericos);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosPerifericos);
                    }
                    break;
                case enTipoDato.FASES:
                    mostrarDato = true;
                    // FASES again reads the mean peripheral count, like the aerial row.
                    sTexto1 = caso1.Grafo.Informacion.cantidadFasesPerifericasMedias.ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadFasesPerifericasMedias.ToString();
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            // The row is added only when the peripheral switch left mostrarDato true.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFasesPeri"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            switch (tipoDato)
            {
                //Columna1:Fila5 -> Pre-Fase Periférica
                case enTipoDato.HILO:
                    // From here on, the pre and post rows appear when either case has the value. A
                    // missing value is then shown as 0 by GetValueOrDefault.
                    mostrarDato = caso1.Grafo.Informacion.longitudTotalHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.longitudTotalHilosPerifericosPre != null;
                    // The formatting runs only when the row will show. A value missing in one case
                    // is then formatted as 0.
                    if (mostrarDato == true)
                    {
                        // Example: when only caso2 has a pre-peripheral length and caso1's
                        // formatted 0 parses to 0, the difference cell reads 0.00 percent, because
                        // a zero first value yields no change.
                        sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;

                case enTipoDato.TIEMPO:
                    // Here both texts are formatted before mostrarDato is checked. Whether the row
                    // is added still depends only on the if after the switch.
                    mostrarDato = caso1.Grafo.Informacion.duracionTotalHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.duracionTotalHilosPerifericosPre != null;
                    {
                        sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = caso1.Grafo.Informacion.velocidadPromedioHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.velocidadPromedioHilosPerifericosPre != null;
                    if (mostrarDato == true)
                    {
                        sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = caso1.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre != null;
                    if (mostrarDato == true)
                    {
                        sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = caso1.Grafo.Informacion.nivPromedioHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.nivPromedioHilosPerifericosPre != null;
                    if (mostrarDato == true)
                    {
                        sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = caso1.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre != null || caso2 != null && caso2.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre != null;
                    if (mostrarDato == true)
                    {
                        sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault());
                        if (caso2 != null)
                        {
                            sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault());
                        }
                    }
                    break;
                case enTipoDato.FASES:
                    // FASES pre-peripheral uses cantidadTotalFasesPerifericasPre, a total, rather
                    // than a mean.
                    mostrarDato = caso1.Grafo.Informacion.cantidadTotalFasesPerifericasPre != null || caso2 != null && caso2.Grafo.Informacion.cantidadTotalFasesPerifericasPre != null;
                    if (mostrarDato == true)
                    {
                        // An integer count, formatted with the current culture and parsed back the
                        // same way.
                        sTexto1 = caso1.Grafo.Informacion.cantidadTotalFasesPerifericasPre.GetValueOrDefault().ToString();
                        if (caso2 != null)
                        {
                            sTexto2 = caso2.Grafo.Informacion.cantidadTotalFasesPerifericasPre.GetValueOrDefault().ToString();
                        }
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            // Pre-peripheral row, shown when either case has the value.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // Pre-aerial row. In this block and the two after it, the texts are formatted first,
            // and the if that follows the switch alone decides whether the row appears.
            switch (tipoDato)
            {
                //Columna1:Fila6 -> Pre-Fase Aérea
                case enTipoDato.HILO:
                    // True when either case has a pre-aerial length. A single case needs its own
                    // value to show the row.
                    mostrarDato = caso1.Grafo.Informacion.longitudTotalHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.longitudTotalHilosAereosPre != null;

                    // GetValueOrDefault turns a missing value into 0 before formatting, so the
                    // cell shows a formatted zero instead of staying blank.
                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault());
                    }
                    break;

                case enTipoDato.TIEMPO:
                    mostrarDato = caso1.Grafo.Informacion.duracionTotalHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.duracionTotalHilosAereosPre != null;

                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = caso1.Grafo.Informacion.velocidadPromedioHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.velocidadPromedioHilosAereosPre != null;

                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = caso1.Grafo.Informacion.aceleracionPromedioHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.aceleracionPromedioHilosAereosPre != null;

                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = caso1.Grafo.Informacion.nivPromedioHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.nivPromedioHilosAereosPre != null;

                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = caso1.Grafo.Informacion.nivLongitudPromedioHilosAereosPre != null || caso2 != null && caso2.Grafo.Informacion.nivLongitudPromedioHilosAereosPre != null;

                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosAereosPre.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosAereosPre.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.FASES:
                    // FASES pre-aerial count. It is formatted as an integer below even when it is
                    // missing, through GetValueOrDefault.
                    mostrarDato = caso1.Grafo.Informacion.cantidadTotalFasesAereasPre != null || caso2 != null && caso2.Grafo.Informacion.cantidadTotalFasesAereasPre != null;

                    sTexto1 = caso1.Grafo.Informacion.cantidadTotalFasesAereasPre.GetValueOrDefault().ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadTotalFasesAereasPre.GetValueOrDefault().ToString();
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            // The label comes from "lblFaseAreaPre", distinct from the plain aerial row label.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFaseAreaPre"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // Post-aerial row, built from the ...Post fields in the same way as the pre rows.
            switch (tipoDato)
            {
                //Columna1:Fila7->Post-Fase aérea
                case enTipoDato.HILO:
                    // Either case having a post-aerial length is enough to show the row for both
                    // columns.
                    mostrarDato = caso1.Grafo.Informacion.longitudTotalHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.longitudTotalHilosAereosPost != null;

                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault());
                    }
                    break;

                case enTipoDato.TIEMPO:
                    mostrarDato = caso1.Grafo.Informacion.duracionTotalHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.duracionTotalHilosAereosPost != null;

                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = caso1.Grafo.Informacion.velocidadPromedioHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.velocidadPromedioHilosAereosPost != null;

                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = caso1.Grafo.Informacion.aceleracionPromedioHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.aceleracionPromedioHilosAereosPost != null;

                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = caso1.Grafo.Informacion.nivPromedioHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.nivPromedioHilosAereosPost != null;

                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = caso1.Grafo.Informacion.nivLongitudPromedioHilosAereosPost != null || caso2 != null && caso2.Grafo.Informacion.nivLongitudPromedioHilosAereosPost != null;

                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosAereosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosAereosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.FASES:
                    // FASES post-aerial count: a total, with the same visibility rule as the other
                    // pre and post counts.
                    mostrarDato = caso1.Grafo.Informacion.cantidadTotalFasesAereasPost != null || caso2 != null && caso2.Grafo.Informacion.cantidadTotalFasesAereasPost != null;

                    sTexto1 = caso1.Grafo.Informacion.cantidadTotalFasesAereasPost.GetValueOrDefault().ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadTotalFasesAereasPost.GetValueOrDefault().ToString();
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFaseAreaPost"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // Post-peripheral row. It is the last of the four optional pre and post rows.
            switch (tipoDato)
            {
                //Columna1:Fila8 -> Post-Fase Periférica
                case enTipoDato.HILO:
                    // The same either-case visibility rule as the other pre and post rows.
                    mostrarDato = caso1.Grafo.Informacion.longitudTotalHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.longitudTotalHilosPerifericosPost != null;

                    sTexto1 = Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;

                case enTipoDato.TIEMPO:
                    mostrarDato = caso1.Grafo.Informacion.duracionTotalHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.duracionTotalHilosPerifericosPost != null;

                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = caso1.Grafo.Informacion.velocidadPromedioHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.velocidadPromedioHilosPerifericosPost != null;

                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = caso1.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost != null;

                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = caso1.Grafo.Informacion.nivPromedioHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.nivPromedioHilosPerifericosPost != null;

                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = caso1.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost != null || caso2 != null && caso2.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost != null;

                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault());
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault());
                    }
                    break;
                case enTipoDato.FASES:
                    // FASES post-peripheral count. This is the last FASES row, because FASES has
                    // no total or maximum.
                    mostrarDato = caso1.Grafo.Informacion.cantidadTotalFasesPerifericasPost != null || caso2 != null && caso2.Grafo.Informacion.cantidadTotalFasesPerifericasPost != null;

                    sTexto1 = caso1.Grafo.Informacion.cantidadTotalFasesPerifericasPost.GetValueOrDefault().ToString();
                    if (caso2 != null)
                    {
                        sTexto2 = caso2.Grafo.Informacion.cantidadTotalFasesPerifericasPost.GetValueOrDefault().ToString();
                    }
                    break;
                case enTipoDato.PRESION:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // The total row exists for every measure except PRESION and FASES.
            switch (tipoDato)
            {
                //Columna1:Fila9->Total
                case enTipoDato.HILO:
                    mostrarDato = true;
                    // The total length adds up physical, pre/post, aerial and peripheral lengths.
                    // It is formatted and then parsed back as a double, so any non-numeric text
                    // from the formatter makes double.Parse throw. The result also loses the
                    // formatter's own layout.
                    sTexto1 = double.Parse(Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosFisicos + caso1.Grafo.Informacion.longitudTotalHilosPrePost.GetValueOrDefault() + caso1.Grafo.Informacion.longitudTotalHilosAereos + caso1.Grafo.Informacion.longitudTotalHilosPerifericos)).ToString();
                    // caso2's total is built the same way, so both columns hold the output of
                    // double.ToString in the current culture before the difference is computed.
                    if (caso2 != null)
                    {
                        sTexto2 = double.Parse(Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosFisicos + caso2.Grafo.Informacion.longitudTotalHilosPrePost.GetValueOrDefault() + caso2.Grafo.Informacion.longitudTotalHilosAereos + caso2.Grafo.Informacion.longitudTotalHilosPerifericos)).ToString();
                    }
                    break;
                case enTipoDato.TIEMPO:
                    mostrarDato = true;
                    // The time total uses duracionTotal directly, while the length total adds up
                    // its parts.
                    sTexto1 = Formato.tiempoParaMostrar(caso1.Grafo.Informacion.duracionTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.tiempoParaMostrar(caso2.Grafo.Informacion.duracionTotal);
                    }
                    break;
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    // The speed total is the overall average across all strokes, not a sum of the
                    // averages per type.
                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadPromedioTotal);
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionPromedioTotal);
                    }
                    break;
                case enTipoDato.NIV:
                    mostrarDato = true;
                    sTexto1 = Formato.nivParaMostrar(caso1.Grafo.Informacion.nivPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivParaMostrar(caso2.Grafo.Informacion.nivPromedioTotal);
                    }
                    break;
                case enTipoDato.NIV_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nivLongitudParaMostrar(caso1.Grafo.Informacion.nivLongitudPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nivLongitudParaMostrar(caso2.Grafo.Informacion.nivLongitudPromedioTotal);
                    }
                    break;
                case enTipoDato.NIP:
                    mostrarDato = true;
                    sTexto1 = Formato.nipParaMostrar(caso1.Grafo.Informacion.nipPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nipParaMostrar(caso2.Grafo.Informacion.nipPromedioTotal);
                    }
                    break;
                case enTipoDato.NIP_LONGITUD:
                    mostrarDato = true;
                    sTexto1 = Formato.nipLongitudParaMostrar(caso1.Grafo.Informacion.nipLongitudPromedioTotal);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.nipLongitudParaMostrar(caso2.Grafo.Informacion.nipLongitudPromedioTotal);
                    }
                    break;
                // For these two the total row is turned off. Pressure goes straight to its maximum
                // row and the phase table ends here.
                case enTipoDato.PRESION:
                case enTipoDato.FASES:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
            }
            // The total row uses the "msgTotal" label, unlike the lbl keys of the rows above.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("msgTotal"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    // The 3-digit rounding for acceleration applies to the total row as well, so
                    // small averages keep a meaningful ratio.
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }

            // A maximum value row exists only for speed, acceleration and pressure.
            switch (tipoDato)
            {
                //columna 1: Fila 10 -> PUNTO MAXIMO
                case enTipoDato.HILO:
                case enTipoDato.TIEMPO:
                case enTipoDato.NIV:
                case enTipoDato.NIV_LONGITUD:
                case enTipoDato.NIP:
                case enTipoDato.NIP_LONGITUD:
                case enTipoDato.FASES:
                    mostrarDato = false;
                    sTexto1 = "";
                    sTexto2 = "";
                    break;
                // Speed, acceleration and pressure add a row with their maximum values.
                case enTipoDato.VELOCIDAD:
                    mostrarDato = true;
                    sTexto1 = Formato.velocidadParaMostrar(caso1.Grafo.Informacion.velocidadMaxima);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.velocidadParaMostrar(caso2.Grafo.Informacion.velocidadMaxima);
                    }
                    break;
                case enTipoDato.ACELERACION:
                    mostrarDato = true;
                    // The acceleration maximum is formatted and compared with 3-digit rounding,
                    // like the other acceleration rows.
                    sTexto1 = Formato.aceleracionParaMostrar(caso1.Grafo.Informacion.aceleracionMaxima);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.aceleracionParaMostrar(caso2.Grafo.Informacion.aceleracionMaxima);
                    }
                    break;
                case enTipoDato.PRESION:
                    mostrarDato = true;
                    // Maximum pressure, formatted by presionParaMostrar, with the default 2-digit
                    // rounding for the difference.
                    sTexto1 = Formato.presionParaMostrar(caso1.Grafo.Informacion.presionMaxima);
                    if (caso2 != null)
                    {
                        sTexto2 = Formato.presionParaMostrar(caso2.Grafo.Informacion.presionMaxima);
                    }
                    break;
            }
            // The label cell comes from "lblPtoMax". This row is the last one added to the table.
            if (mostrarDato == true)
            {
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("lblPtoMax"), fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(sTexto1 ?? "", fontCeldaNegro));
                cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                if (caso2 != null)
                {
                    cell = new PdfPCell(new Phrase(sTexto2 ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                    cell = new PdfPCell(new Phrase(TextoVariacionPorcentual(sTexto1, sTexto2, tipoDato == enTipoDato.ACELERACION ? 3 : 2) ?? "", fontCeldaNegro));
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    tblTablaGrafo1.AddCell(cell);
                }
            }
            // The returned table is nested into a section table by the caller, inside an invisible
            // DefaultCell.
            return tblTablaGrafo1;
        }
        /// <summary>
        /// Builds one chart block. For one case it is a single 480 column. For two cases with
        /// TIEMPO or FASES it is a grid of 100 plus 380: each row pairs a trace thumbnail from the
        /// bytes passed in with its chart. The rows are case 1, case 2 and the overlay, with 2
        /// point spacer rows spanning both columns between them. For two cases with PORCENTAJE it
        /// is two 240 charts side by side with no thumbnails. In the two-case layouts the byte
        /// arrays must not be null.
        /// </summary>
        private PdfPTable CrearGraficos(enTipoBaseGrafico tipoGrafico, enTipoDato tipoDato, Caso caso1, Caso caso2 = null, byte[] grafo1 = null, byte[] grafo2 = null, byte[] grafoComparado = null, bool verFisicos = true, bool verAereos = true)
        {
            PdfPCell cell;
            ImageConverter _converter = new ImageConverter();

            // There are two columns whenever a second case is present. What the columns hold
            // depends on tipoGrafico.
            var totalColumns = caso2 != null ? 2 : 1;
            // These limits stay null for single-case charts and for PORCENTAJE comparisons. They
            // are passed to Graficador.ExportarGrafico as they are.
            double? maxValor = null;
            long? maxTiempo = null;
            long? maxNEF = null;
            PdfPTable tblGrafo = new PdfPTable(totalColumns);
            tblGrafo.HorizontalAlignment = Element.ALIGN_CENTER;
            tblGrafo.TotalWidth = 480;
            tblGrafo.LockedWidth = true;
            if (caso2 != null)
            {
                if (tipoGrafico == enTipoBaseGrafico.PORCENTAJE)
                {
                    // Two equal 240 point columns: case 1 chart on the left, case 2 chart on the
                    // right.
                    tblGrafo.SetWidths(new float[] { 240, 240 });
                }
                else
                {
                    // A narrow 100 point thumbnail column and a wide 380 point chart column for
                    // each row.
                    tblGrafo.SetWidths(new float[] { 100, 380 });
                }
            }
            else
            {
                tblGrafo.SetWidths(new float[] { 480 });
            }

            // The thumbnail layout applies to the TIEMPO and FASES bases with two cases.
            // PORCENTAJE skips both the thumbnails and the shared limits.
            if (caso2 != null && tipoGrafico != enTipoBaseGrafico.PORCENTAJE)
            {
                //Columna1 - Fila1(Grafo1)
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance(grafo1)), true);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Padding = 2f;
                // Border 1 is only the top side bit. The four BorderWidth setters after it each
                // turn on their side because the width is above zero, which gives a full 1 point
                // frame.
                cell.Border = 1;
                cell.BorderWidthBottom = 1f;
                cell.BorderWidthLeft = 1f;
                cell.BorderWidthRight = 1f;
                cell.BorderWidthTop = 1f;
                // Thumbnails use a white frame when the suspect flag is unset, while the trace
                // pages use black for that case.
                cell.BorderColor = new BaseColor(caso1.EsSospechosa != null ? (caso1.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.White);
                tblGrafo.AddCell(cell);

                // Both cases share the same axis limits, so their charts can be compared by eye.
                // The maximum value, duration or phase count is the larger of the two cases.
                maxValor = Math.Max(Graficador.CalcularMaxValor(caso1.Grafo, tipoGrafico, tipoDato, true, true), Graficador.CalcularMaxValor(caso2.Grafo, tipoGrafico, tipoDato, true, true));
                // maxValor above takes the larger of the two cases' maxima. For a TIEMPO base the
                // time axis is shared as well.
                if (tipoGrafico == enTipoBaseGrafico.TIEMPO)
                {
                    // Example: durations 4200 and 3900 make 4200 the time limit for both charts.
                    maxTiempo = Math.Max(caso1.Grafo.Informacion.duracionTotal, caso2.Grafo.Informacion.duracionTotal);
                }
                else if (tipoDato == enTipoDato.FASES)
                {
                    if (verFisicos == true && verAereos == true)
                    {
                        // The phase count is taken as distinct phase numbers in the stroke types
                        // that are shown. Any other combination, such as both false, leaves maxNEF
                        // null.
                        maxNEF = Math.Max(caso1.Grafo.Fases.Select(s => s.Numero).Distinct().Count(),
                            caso2.Grafo.Fases.Select(s => s.Numero).Distinct().Count());
                    }
                    else if (verFisicos == true && verAereos == false)
                    {
                        // Physical phases only, counted by distinct Numero, so several FISICO
                        // phases that share a number count once.
                        maxNEF = Math.Max(caso1.Grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count(),
                            caso2.Grafo.Fases.Where(f => f.Tipo == enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count());
                    }
                    else if (verFisicos == false && verAereos == true)
                    {
                        // Every Tipo other than FISICO is counted here, with the same distinct
                        // numbering.
                        maxNEF = Math.Max(caso1.Grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count(),
                            caso2.Grafo.Fases.Where(f => f.Tipo != enTipoTrazo.FISICO).Select(s => s.Numero).Distinct().Count());
                    }
                }
                else
                {
                    // For other data over FASES the limit is the larger CantFases of the two
                    // graphs.
                    maxNEF = Math.Max(caso1.Grafo.CantFases, caso2.Grafo.CantFases);
                }
            }

            //Col.1 grafo caso1
            var bitmapG1 = Graficador.ExportarGrafico(caso1, tipoGrafico, tipoDato, null, maxValor, maxTiempo, maxNEF, verFisicos, verAereos);
            // The chart is drawn, encoded into the cell's image and then disposed. Each call
            // exports a new bitmap.
            cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmapG1, typeof(byte[])))), true);
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_CENTER;
            cell.Padding = 3f;
            if (tipoGrafico == enTipoBaseGrafico.TIEMPO)
            {
                cell.PaddingBottom = 2f;
                cell.Border = 1;
                cell.BorderWidthBottom = 1f;
                // Setting left, right and top to 0 turns those sides off again, so TIEMPO charts
                // show only a 1 point black line along the bottom.
                cell.BorderWidthLeft = 0f;
                cell.BorderWidthRight = 0f;
                cell.BorderWidthTop = 0f;
                cell.BorderColor = BaseColor.Black;
            }
            else
            {
                cell.Border = 0;
            }
            tblGrafo.AddCell(cell);
            // The bitmap can go once its bytes have been copied into the iTextSharp image.
            bitmapG1?.Dispose();

            if (caso2 != null)
            {
                if (tipoGrafico != enTipoBaseGrafico.PORCENTAJE)
                {
                    // A 2 point spacer spanning both columns separates case 1's row from case 2's.
                    cell = new PdfPCell();
                    cell.FixedHeight = 2f;
                    cell.Colspan = 2;
                    cell.Border = 0;
                    tblGrafo.AddCell(cell);
                    //Columna2 - Fila1(Grafo2)
                    cell = new PdfPCell((iTextSharp.text.Image.GetInstance(grafo2)), true);
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.Padding = 2f;
                    cell.Border = 1;
                    cell.BorderWidthBottom = 1f;
                    cell.BorderWidthLeft = 1f;
                    cell.BorderWidthRight = 1f;
                    cell.BorderWidthTop = 1f;
                    // Case 2's thumbnail frame follows the same rule: IndianRed when suspect,
                    // Green when not, white when unset.
                    cell.BorderColor = new BaseColor(caso2.EsSospechosa != null ? (caso2.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.White);
                    tblGrafo.AddCell(cell);
                }
                //Columna2 - Fila2(Grafo2)
                var bitmapG2 = Graficador.ExportarGrafico(caso2, tipoGrafico, tipoDato, null, maxValor, maxTiempo, maxNEF, verFisicos, verAereos);
                // Case 2's chart with the same limits. In PORCENTAJE mode it lands in the
                // right-hand 240 column beside case 1's chart.
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmapG2, typeof(byte[])))), true);
                cell.Border = 0;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Padding = 3f;
                if (tipoGrafico == enTipoBaseGrafico.TIEMPO)
                {
                    cell.PaddingBottom = 2f;
                    cell.Border = 1;
                    cell.BorderWidthBottom = 1f;
                    cell.BorderWidthLeft = 0f;
                    cell.BorderWidthRight = 0f;
                    cell.BorderWidthTop = 0f;
                    cell.BorderColor = BaseColor.Black;
                }
                else
                {
                    cell.Border = 0;
                }
                tblGrafo.AddCell(cell);
                // The same disposal order as for case 1: the bytes are in the cell before the
                // bitmap goes.
                bitmapG2?.Dispose();

                if (tipoGrafico != enTipoBaseGrafico.PORCENTAJE)
                {
                    // A second spacer before the overlay row. Both spacers are skipped for
                    // PORCENTAJE, which keeps that grid to one row.
                    cell = new PdfPCell();
                    cell.FixedHeight = 2f;
                    cell.Colspan = 2;
                    cell.Border = 0;
                    tblGrafo.AddCell(cell);
                    //Columna1 - Fila4 (Columna1-Fila3 es Grafo1)
                    cell = new PdfPCell((iTextSharp.text.Image.GetInstance(grafoComparado)), true);
                    // The overlay thumbnail uses the bytes of the combined trace drawn with Caso1
                    // and Caso2 together.
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.Padding = 2f;
                    cell.Border = 1;
                    cell.BorderWidthBottom = 1f;
                    cell.BorderWidthLeft = 1f;
                    cell.BorderWidthRight = 1f;
                    cell.BorderWidthTop = 1f;
                    // The overlay frame is black when caso2 has a suspect flag, whatever its
                    // value, and white when it has none.
                    cell.BorderColor = new BaseColor(caso2.EsSospechosa != null ? (Color.Black) : Color.White);
                    // The row is added to fill the thumbnail column, and the overlay chart follows
                    // in the chart column.
                    tblGrafo.AddCell(cell);
                    //Columna2 - Fila4 (Columna2-Fila3 es Grafo2)
                    var bitmapGC = Graficador.ExportarGrafico(caso1, tipoGrafico, tipoDato, caso2, maxValor, maxTiempo, maxNEF, verFisicos, verAereos);
                    // The overlay chart is exported with caso1 and caso2 together and the same
                    // shared limits.
                    cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmapGC, typeof(byte[])))), true);
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.Padding = 3f;
                    if (tipoGrafico == enTipoBaseGrafico.TIEMPO)
                    {
                        cell.PaddingBottom = 2f;
                        cell.Border = 1;
                        cell.BorderWidthBottom = 1f;
                        cell.BorderWidthLeft = 0f;
                        cell.BorderWidthRight = 0f;
                        cell.BorderWidthTop = 0f;
                        cell.BorderColor = BaseColor.Black;
                    }
                    else
                    {
                        cell.Border = 0;
                    }
                    tblGrafo.AddCell(cell);
                    bitmapGC?.Dispose();
                }
            }
            // The row count is 1 for one case, 1 for PORCENTAJE, and 5 with spacers for the
            // thumbnail layout.
            return tblGrafo;
        }
        /// <summary>
        /// Dotted trace images for one case. NIP gives a single physical-stroke image with NIP
        /// dots. Any other measure gives physical and aerial/peripheral images with acceleration
        /// dots, placed side by side under their own headers. The dot interval is 10 for both.
        /// </summary>
        private async Task<PdfPTable> CrearSeccionGrafoPunteado(Caso caso, enTipoDato tipoDato, int imagenAlto, int imagenAncho)
        {
            GrafoHelper _grafoHelper = new GrafoHelper();
            var _converter = new ImageConverter();
            PdfPCell cell;
            iTextSharp.text.Font fontTitle = FontFactory.GetFont("arial", 14, iTextSharp.text.Font.BOLD);
            // NIP uses one full-width column. Any other tipoDato uses two 240 point columns for
            // the physical and aerial images.
            int totalColumns = tipoDato == enTipoDato.NIP ? 1 : 2;
            var columnsWidth = tipoDato == enTipoDato.NIP ? new float[] { 480 } : new float[] { 240, 240 };
            PdfPTable tblTablaGrafo1 = new PdfPTable(totalColumns);
            tblTablaGrafo1.HorizontalAlignment = Element.ALIGN_CENTER;
            tblTablaGrafo1.TotalWidth = 480;
            tblTablaGrafo1.LockedWidth = true;
            tblTablaGrafo1.SetWidths(columnsWidth);

            //Columna1 (Grafo 1)
            if (tipoDato == enTipoDato.NIP)
            {
                // The NIP header reuses the physical NIP length label. PaddingTop 30 sets it apart
                // from the chart above.
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFNipLongitudFaseFisicos"), fontTitle));
                cell.Border = 0;
                cell.PaddingTop = 30f;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                // The physical strokes only, dotted every 10, with only the NIP dots turned on.
                var bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = false,
                    VerTrazoPeriferico = false,
                    DibujarPunteado = true,
                    IntervaloPunteado = 10,
                    VerPunteadoNip = true,
                    VerPunteadoAceleracion = false,
                    VerPunteadoVelocidad = false,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                // Framed on all four sides in the suspect colour, like the full trace on the trace
                // pages.
                cell.Border = 15;
                cell.BorderWidth = 2;
                cell.BorderColor = new BaseColor(caso.EsSospechosa != null ? (caso.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.Black);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                bitmap?.Dispose();
            }
            else
            {
                // These labels reuse the NIV length keys, whatever non-NIP tipoDato was passed.
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudFaseFisicos"), fontTitle));
                cell.Border = 0;
                cell.PaddingTop = 30f;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);
                cell = new PdfPCell(new Phrase(ResourceLocalize.ObtenerRecurso("informePDFNivLongitudFaseAereos"), fontTitle));
                cell.Border = 0;
                cell.PaddingTop = 30f;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                tblTablaGrafo1.AddCell(cell);

                // Physical strokes with acceleration dots every 10. It goes under the left header.
                var bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = true,
                    VerTrazoAereo = false,
                    VerTrazoPeriferico = false,
                    DibujarPunteado = true,
                    IntervaloPunteado = 10,
                    VerPunteadoNip = false,
                    VerPunteadoAceleracion = true,
                    VerPunteadoVelocidad = false,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 15;
                cell.BorderWidth = 2;
                cell.BorderColor = new BaseColor(caso.EsSospechosa != null ? (caso.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.Black);
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                bitmap?.Dispose();

                // Aerial and peripheral strokes with the same acceleration dots. It goes under the
                // right header, completing the image row.
                bitmap = await _grafoHelper.ExportarGrafo(new CancellationTokenSource().Token, caso, new GrafoDibujoConfigRequest()
                {
                    VerTrazoFisico = false,
                    VerTrazoAereo = true,
                    VerTrazoPeriferico = true,
                    DibujarPunteado = true,
                    IntervaloPunteado = 10,
                    VerPunteadoNip = false,
                    VerPunteadoAceleracion = true,
                    VerPunteadoVelocidad = false,
                    ColorFondo = Color.White,
                    PanelHeight = imagenAlto,
                    PanelWidth = imagenAncho
                });
                cell = new PdfPCell((iTextSharp.text.Image.GetInstance((byte[])_converter.ConvertTo(bitmap, typeof(byte[])))), true);
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_CENTER;
                cell.Border = 15;
                cell.BorderWidth = 2;
                cell.BorderColor = new BaseColor(caso.EsSospechosa != null ? (caso.EsSospechosa.Value == true ? Color.IndianRed : Color.Green) : Color.Black);
                cell.Padding = 2f;
                tblTablaGrafo1.AddCell(cell);
                bitmap?.Dispose();

            }
            // The caller adds this table as one cell of its section table, under the NIV or NIP
            // charts.
            return tblTablaGrafo1;
        }
        #endregion
        #endregion

    }
}
