// Stand-in for iText 7 (iText.Kernel.Pdf, iText.Kernel.Pdf.Filespec), which is not available here.
// Only the members Core PdfAdjuntoSeguro calls; the work is done by iTextSharp.LGPLv2.Core:
// a document opened with a writer is stamped (PdfStamper: MoreInfo, AddFileAttachment),
// one opened to read only exposes the reader's Info and Catalog.
using System;
using System.IO;
using System.util;
using S = iTextSharp.text.pdf;

namespace iText.Kernel.Pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly S.PdfReader Lector;

        public PdfReader(string ruta) { Lector = new S.PdfReader(ruta); }

        public void Dispose() { Lector.Close(); }
    }

    public class PdfWriter : IDisposable
    {
        internal readonly Stream Salida;

        public PdfWriter(string ruta) { Salida = new FileStream(ruta, FileMode.Create, FileAccess.Write); }

        public void Dispose() { Salida.Dispose(); }
    }

    public class PdfDocument : IDisposable
    {
        private readonly S.PdfReader lector;
        internal readonly S.PdfStamper Estampador;
        private readonly PdfDocumentInfo info;

        public PdfDocument(PdfReader reader) : this(reader, null) { }

        public PdfDocument(PdfReader reader, PdfWriter writer)
        {
            lector = reader.Lector;
            if (writer != null)
                Estampador = new S.PdfStamper(lector, writer.Salida);
            info = new PdfDocumentInfo(lector.Info);
        }

        public PdfDocumentInfo GetDocumentInfo() => info;

        public PdfCatalog GetCatalog() => new PdfCatalog(new PdfDictionary(lector.Catalog));

        // iTextSharp names the entry in the EmbeddedFiles tree by its first argument (and sets it as /Desc).
        public void AddFileAttachment(string key, Filespec.PdfFileSpec fs) => Estampador.AddFileAttachment(key, fs.Especificacion);

        /// <summary>
        /// A document opened only to read does nothing here and leaves its PdfReader open. In iText
        /// 7, closing a PdfDocument also closes its reader and writer. The writer's file stream is
        /// likewise left for PdfWriter.Dispose.
        /// </summary>
        public void Dispose()
        {
            if (Estampador == null)
                return;
            Estampador.MoreInfo = info.Nuevos;
            Estampador.Close();
        }
    }

    public class PdfDocumentInfo
    {
        private readonly INullValueDictionary<string, string> existentes;
        internal readonly INullValueDictionary<string, string> Nuevos = new NullValueDictionary<string, string>();

        internal PdfDocumentInfo(INullValueDictionary<string, string> info) { existentes = info; }

        public PdfDocumentInfo SetMoreInfo(string key, string value)
        {
            Nuevos[key] = value;
            return this;
        }

        public string GetMoreInfo(string key)
        {
            if (Nuevos.TryGetValue(key, out string valor) || (existentes != null && existentes.TryGetValue(key, out valor)))
                return valor;
            return null;
        }
    }

    public class PdfCatalog
    {
        private readonly PdfDictionary objeto;

        internal PdfCatalog(PdfDictionary objeto) { this.objeto = objeto; }

        public PdfDictionary GetPdfObject() => objeto;
    }

    public class PdfName
    {
        public static readonly PdfName Names = new PdfName(S.PdfName.Names);
        public static readonly PdfName EmbeddedFiles = new PdfName(S.PdfName.Embeddedfiles);
        public static readonly PdfName EF = new PdfName(S.PdfName.EF);
        public static readonly PdfName F = new PdfName(S.PdfName.F);

        internal readonly S.PdfName Nombre;
        internal readonly string Valor;

        public PdfName(string name)
        {
            Nombre = new S.PdfName(name);
            Valor = name;
        }

        /// <summary>
        /// Names built from the library constants keep Valor as null, so only a PdfName made from a
        /// string carries a MIME type into CreateEmbeddedFileSpec.
        /// </summary>
        private PdfName(S.PdfName nombre) { Nombre = nombre; }
    }

    public class PdfDictionary
    {
        internal readonly S.PdfDictionary Objeto;

        internal PdfDictionary(S.PdfDictionary objeto) { Objeto = objeto; }

        public PdfDictionary GetAsDictionary(PdfName key) => Crear(Objeto.GetAsDict(key.Nombre));

        public PdfArray GetAsArray(PdfName key)
        {
            var arr = Objeto.GetAsArray(key.Nombre);
            return arr == null ? null : new PdfArray(arr);
        }

        public PdfStream GetAsStream(PdfName key)
        {
            var stream = Objeto.GetAsStream(key.Nombre);
            return stream == null ? null : new PdfStream(stream);
        }

        public PdfString GetAsString(PdfName key)
        {
            var str = Objeto.GetAsString(key.Nombre);
            return str == null ? null : new PdfString(str.ToUnicodeString());
        }

        internal static PdfDictionary Crear(S.PdfDictionary objeto) => objeto == null ? null : new PdfDictionary(objeto);
    }

    public class PdfArray
    {
        private readonly S.PdfArray arr;

        internal PdfArray(S.PdfArray arr) { this.arr = arr; }

        public int Size() => arr.Size;

        public PdfDictionary GetAsDictionary(int index) => PdfDictionary.Crear(arr.GetAsDict(index));

        public PdfString GetAsString(int index)
        {
            var str = arr.GetAsString(index);
            return str == null ? null : new PdfString(str.ToUnicodeString());
        }
    }

    public class PdfStream
    {
        private readonly S.PdfStream stream;

        internal PdfStream(S.PdfStream stream) { this.stream = stream; }

        // Decoded bytes (the embedded file is stored compressed).
        public byte[] GetBytes() => S.PdfReader.GetStreamBytes((S.PrStream)stream);
    }

    public class PdfString
    {
        private readonly string valor;

        internal PdfString(string valor) { this.valor = valor; }

        public override string ToString() => valor;

        public string ToUnicodeString() => valor;
    }
}

namespace iText.Kernel.Pdf.Filespec
{
    public class PdfFileSpec
    {
        internal readonly iTextSharp.text.pdf.PdfFileSpecification Especificacion;

        private PdfFileSpec(iTextSharp.text.pdf.PdfFileSpecification especificacion) { Especificacion = especificacion; }

        /// <summary>
        /// afRelationshipValue is ignored, where iText 7 stores it as the spec's AFRelationship
        /// entry. The document must have been opened with a writer, since the spec is built on its
        /// stamper's writer.
        /// </summary>
        public static PdfFileSpec CreateEmbeddedFileSpec(PdfDocument doc, byte[] fileStore, string description, string fileDisplay, PdfName mimeType, PdfDictionary fileParameter, PdfName afRelationshipValue)
        {
            var fs = iTextSharp.text.pdf.PdfFileSpecification.FileEmbedded(doc.Estampador.Writer, fileDisplay, fileDisplay, fileStore, true, mimeType?.Valor, fileParameter?.Objeto);
            fs.AddDescription(description, true);
            return new PdfFileSpec(fs);
        }
    }
}
