/*
 * Tests PDF report writing, a PDF attachment round trip and page rendering, using real files in
 * the temp folder. The report tests load demo cases through CasoDemo, write a PDF with InformePDF,
 * then read its text back with TextoPdf and look for each case name and its figures as Formato
 * prints them. The attachment tests build a one-page PDF with PdfSimple, give it an earlier
 * attachment, and check that PdfAdjuntoSeguro gives back the attached bytes. The rendering test
 * loads a PdfSimple file with PdfiumViewer and counts dark pixels.
 */
using dallalor.Core.Dto;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using Docnet.Core;
using Docnet.Core.Models;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace dallalor.Tests
{
    public class PdfTests
    {
        /// <summary>
        /// Fails the calling test with the service's own message if the demo case for this key
        /// cannot be loaded.
        /// </summary>
        private static Caso CasoDemo(int key)
        {
            var service = new CasoService();
            var resultado = service.CargarBaseDesdeDemo(key);
            Assert.False(resultado.HayError, resultado.MensajeError);
            // As MainForm does after opening a case: phases and totals.
            resultado.Caso.Grafo = service.ProcesarTrazosGrafo(resultado.Caso.Grafo, resultado.Caso.InmaterialesPre, resultado.Caso.InmaterialesPost);
            // A zero total would make the report checks on this figure weak, so it must be
            // positive.
            Assert.True(resultado.Caso.Grafo.Informacion.longitudTotalHilosFisicos > 0);
            return resultado.Caso;
        }

        // Text of every page, as pdfium reads it back from the file.
        private static string TextoPdf(string ruta)
        {
            var texto = new StringBuilder();
            // Each page reader is disposed before the next one is opened, and page texts are
            // separated by line breaks.
            using (var doc = DocLib.Instance.GetDocReader(ruta, new PageDimensions(1d)))
                for (int i = 0; i < doc.GetPageCount(); i++)
                    using (var pagina = doc.GetPageReader(i))
                        texto.AppendLine(pagina.GetText());
            return texto.ToString();
        }

        private static string PdfSimple(string texto)
        {
            // Each call gets its own random file, which is left on disk for the caller.
            string ruta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            using (var fs = new FileStream(ruta, FileMode.Create))
            {
                var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                // The large 40-point font gives the rendering test's dark-pixel count room above
                // its lower bound of 50.
                doc.Add(new iTextSharp.text.Paragraph(texto, iTextSharp.text.FontFactory.GetFont("arial", 40)));
                doc.Close();
            }
            return ruta;
        }

        [Fact]
        public async Task GenerarInformeEscribeNombreYCifrasDelCaso()
        {
            var caso = CasoDemo(1);
            string archivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            // The image size is passed to the report, but only its text is checked.
            await new InformePDF().GenerarInforme(new GenerarInformeDto { ArchivoResultado = archivo, Caso1 = caso, ImagenAncho = 400, ImagenAlto = 300 }, CancellationToken.None);

            string texto = TextoPdf(archivo);
            Assert.Contains(caso.Nombre, texto);
            // Figures are compared in exactly the form Formato produces.
            Assert.Contains(Formato.distanciaParaMostrar(caso.Grafo.Informacion.longitudTotalHilosFisicos), texto);
            Assert.Contains(Formato.velocidadParaMostrar(caso.Grafo.Informacion.velocidadPromedioHilosFisicos), texto);
            // Reached only when every assertion passes, so a failed test leaves its file behind.
            File.Delete(archivo);
        }

        [Fact]
        public async Task GenerarInformeComparativaEscribeAmbosCasos()
        {
            var caso1 = CasoDemo(1);
            var caso2 = CasoDemo(2);
            string archivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            await new InformePDF().GenerarInformeComparativa(new GenerarInformeDto { ArchivoResultado = archivo, Caso1 = caso1, Caso2 = caso2, ImagenAncho = 400, ImagenAlto = 300 }, CancellationToken.None);

            string texto = TextoPdf(archivo);
            Assert.Contains(caso1.Nombre, texto);
            Assert.Contains(caso2.Nombre, texto);
            // For both cases only the total length is checked, not the average speed.
            Assert.Contains(Formato.distanciaParaMostrar(caso1.Grafo.Informacion.longitudTotalHilosFisicos), texto);
            Assert.Contains(Formato.distanciaParaMostrar(caso2.Grafo.Informacion.longitudTotalHilosFisicos), texto);
            File.Delete(archivo);
        }

        [Fact]
        public void PdfAdjuntoSeguroDevuelveElAdjuntoCifrado() => IdaYVuelta(true);

        [Fact]
        public void PdfAdjuntoSeguroDevuelveElAdjuntoSinCifrar() => IdaYVuelta(false);

        private static void IdaYVuelta(bool cifrar)
        {
            string original = PdfSimple("Documento");
            string adjunto = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            File.WriteAllText(adjunto, "datos de la firma 1;2;3");
            // The output and the intermediate file take their names from the source PDF.
            string salida = original + ".firmado.pdf";
            // The document already carries an attachment of its own, whose name sorts first.
            string conAnexo = original + ".anexo.pdf";
            // The stamper writes to the new stream, and Close writes out the PDF.
            var stamper = new iTextSharp.text.pdf.PdfStamper(new iTextSharp.text.pdf.PdfReader(original), new FileStream(conAnexo, FileMode.Create));
            stamper.AddFileAttachment("Anexo", Encoding.UTF8.GetBytes("otro"), "Anexo.txt", "Anexo.txt");
            stamper.Close();

            // Starts from conAnexo, so extraction must return the added file and not Anexo.txt.
            PdfAdjuntoSeguro.CrearPdfConAdjuntoSeguro(conAnexo, salida, adjunto, cifrar);

            // The extracted bytes must match the source file byte for byte, whether or not cifrar
            // is set.
            Assert.Equal(File.ReadAllBytes(adjunto), PdfAdjuntoSeguro.ExtraerAdjuntoYDescifrar(salida));
            // The IV entry, which decides decryption, is written only when encrypting.
            var guardado = new iTextSharp.text.pdf.PdfReader(salida);
            Assert.Equal(cifrar, guardado.Info.ContainsKey("Adjunto_IV"));
            guardado.Close();
        }

        [Fact]
        public void PdfiumRenderizaLaPaginaAlTamanioPedido()
        {
            var pdf = PdfiumViewer.PdfDocument.Load(PdfSimple("Hola"));
            Assert.Equal(1, pdf.PageCount);

            // Renders page 0 at 800 by 1000 pixels and 96 DPI, with the final flag set for
            // printing.
            var pagina = (Bitmap)pdf.Render(0, 800, 1000, 96f, 96f, true);

            Assert.Equal(new Size(800, 1000), pagina.Size);
            int oscuros = 0;
            // Every second pixel in each direction is sampled, giving 400 by 500 = 200,000
            // samples.
            for (int y = 0; y < pagina.Height; y += 2)
                for (int x = 0; x < pagina.Width; x += 2)
                    if (pagina.GetPixel(x, y).GetBrightness() < 0.5f) oscuros++;
            // At least 50 dark samples shows the text was drawn. At most 800*1000/40 = 20,000, a
            // tenth of the samples, which rules out a mostly dark page.
            Assert.InRange(oscuros, 50, pagina.Width * pagina.Height / 40);
        }
    }
}
