// Stand-in for PdfiumViewer (not available here), used by Desktop PdfRectFormWithSignature:
// only Load, PageCount and Render. Pages are rendered by pdfium through NuGet Docnet.Core.
using Docnet.Core;
using Docnet.Core.Models;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PdfiumViewer
{
    public class PdfDocument
    {
        private readonly string ruta;

        private PdfDocument(string ruta)
        {
            this.ruta = ruta;
            // Unlike PdfiumViewer, which keeps the loaded file open until the document is
            // disposed, this stub only counts pages here, reopens the path on every Render and has
            // no Dispose.
            using (var doc = DocLib.Instance.GetDocReader(ruta, new PageDimensions(1d)))
                PageCount = doc.GetPageCount();
        }

        public static PdfDocument Load(string path) => new PdfDocument(path);

        public int PageCount { get; }

        /// <summary>
        /// Like PdfiumViewer, the page fills a bitmap of exactly width x height, on white.
        /// </summary>
        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            var resultado = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            resultado.SetResolution(dpiX, dpiY);
            using (var doc = DocLib.Instance.GetDocReader(ruta, new PageDimensions(Math.Min(width, height), Math.Max(width, height))))
            using (var pagina = doc.GetPageReader(page))
            using (var g = Graphics.FromImage(resultado))
            {
                int w = pagina.GetPageWidth(), h = pagina.GetPageHeight();
                byte[] bgra = pagina.GetImage(forPrinting ? RenderFlags.RenderForPrinting : 0);
                using (var imagen = new Bitmap(w, h, PixelFormat.Format32bppArgb))
                {
                    var datos = imagen.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < h; y++)
                        Marshal.Copy(bgra, y * w * 4, datos.Scan0 + y * datos.Stride, w * 4);
                    imagen.UnlockBits(datos);
                    g.Clear(Color.White);
                    g.DrawImage(imagen, new Rectangle(0, 0, width, height));
                }
            }
            return resultado;
        }
    }
}
