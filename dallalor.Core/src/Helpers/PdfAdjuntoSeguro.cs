/*
 * Copies a PDF while embedding one file as the attachment named "DatosFirma", and reads that
 * attachment back. With encryption on, the bytes go through AES-256-CBC with PKCS7 padding under
 * the fixed key constant, and the random IV is stored base64 in the document info under
 * Adjunto_IV. On reading, a non-empty IV entry is the only signal to decrypt; otherwise the stored
 * bytes come back unchanged. Both directions must agree on the attachment name, the metadata key
 * and the key.
 */
using dallalor.Core.Resources;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Filespec;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace dallalor.Core.Helpers
{
    public static class PdfAdjuntoSeguro
    {
        /// <summary>
        /// Document-info key that holds the base64 IV; ExtraerAdjuntoYDescifrar treats a non-empty
        /// value here as the sign that the attachment is encrypted.
        /// </summary>
        private const string META_IV = "Adjunto_IV";

        /// <summary>
        /// Its UTF-8 bytes are used directly as the AES key, so it must encode to exactly 32 bytes;
        /// changing it makes attachments encrypted earlier undecryptable.
        /// </summary>
        private const string CLAVE_AES_256 = "CLAVE_AES_256_PLACEHOLDER_000000";

        /// <summary>
        /// Writes to pdfSalida + ".tmp" and replaces pdfSalida only after the new PDF is written
        /// and closed; the reader is closed by then too, so pdfSalida may name the same file as
        /// pdfOriginal.
        /// </summary>
        public static void CrearPdfConAdjuntoSeguro(string pdfOriginal, string pdfSalida, string archivoAdjunto, bool cifrarAdjunto)
        {
            string tempOutput = pdfSalida + ".tmp";
            if (File.Exists(tempOutput))
                File.Delete(tempOutput);

            using (PdfReader reader = new PdfReader(pdfOriginal))
            using (PdfWriter writer = new PdfWriter(tempOutput))
            using (PdfDocument pdfDoc = new PdfDocument(reader, writer))
            {
                // The whole attachment is loaded into memory, and a missing file throws here
                // before anything is embedded.
                byte[] dataAdjunta = File.ReadAllBytes(archivoAdjunto);
                byte[] contenidoFinal;
                string metaIV = null;

                if (cifrarAdjunto)
                {
                    (contenidoFinal, metaIV) = CifrarAES(dataAdjunta, CLAVE_AES_256);
                    // Guardar IV como metadata del PDF
                    pdfDoc.GetDocumentInfo().SetMoreInfo(META_IV, metaIV);
                }
                else
                {
                    contenidoFinal = dataAdjunta;
                }

                // For example, "datos.json" is shown as "datos.enc" when encrypted and as
                // "datos.json" otherwise.
                string nombreVisible = cifrarAdjunto
                    ? Path.GetFileNameWithoutExtension(archivoAdjunto) + ".enc"
                    : Path.GetFileName(archivoAdjunto);

                // The MIME subtype is text/plain whether the content is encrypted or not; the
                // description text comes from the localized resources.
                PdfFileSpec embeddedFileSpec = PdfFileSpec.CreateEmbeddedFileSpec(pdfDoc, contenidoFinal, ResourceLocalize.ObtenerRecurso("msgDescripcionAdjuntoPdf"), nombreVisible, new PdfName("text/plain"), null, null);

                // Añade el adjunto al catálogo de archivos embebidos
                pdfDoc.AddFileAttachment("DatosFirma", embeddedFileSpec);
            }

            // File.Move throws if the destination exists, so any older output is deleted first;
            // between the delete and the move there is no file at pdfSalida.
            if (File.Exists(pdfSalida))
                File.Delete(pdfSalida);

            File.Move(tempOutput, pdfSalida);
        }

        /// <summary>
        /// Reads only the embedded file named "DatosFirma". Any others are ignored. Each missing PDF structure
        /// raises an exception with its own message.
        /// </summary>
        public static byte[] ExtraerAdjuntoYDescifrar(string pdfPath)
        {
            using (var reader = new PdfReader(pdfPath))
            using (var doc = new PdfDocument(reader))
            {
                var info = doc.GetDocumentInfo();
                // A missing or empty IV entry means the bytes are returned as stored, without
                // decryption.
                string metaIV = info.GetMoreInfo(META_IV);
                bool fueCifrado = !string.IsNullOrEmpty(metaIV);

                var catalog = doc.GetCatalog();
                var names = catalog.GetPdfObject().GetAsDictionary(PdfName.Names);

                if (names == null)
                    throw new Exception("El PDF no contiene sección Names.");

                var embeddedFiles = names.GetAsDictionary(PdfName.EmbeddedFiles);
                if (embeddedFiles == null)
                    throw new Exception("El PDF no contiene archivos adjuntos.");

                // Only the flat Names array at the root of the EmbeddedFiles name tree is
                // searched; a tree that keeps its entries under Kids yields null here and throws.
                var goodNames = embeddedFiles.GetAsArray(PdfName.Names);
                if (goodNames == null || goodNames.Size() == 0)
                    throw new Exception("No hay adjuntos en la sección EmbeddedFiles.");

                // Solo tomamos el adjunto "DatosFirma": pares [nombre][FileSpec]
                PdfDictionary fileEntry = null;
                // Entries alternate name and file spec; stepping by two with i + 1 < Size skips a
                // trailing unpaired name, so a size of 5 checks only indices 0 and 2. The first
                // "DatosFirma" match wins.
                for (int i = 0; i + 1 < goodNames.Size(); i += 2)
                {
                    var clave = goodNames.GetAsString(i);
                    if (clave != null && clave.ToUnicodeString() == "DatosFirma")
                    {
                        fileEntry = goodNames.GetAsDictionary(i + 1);
                        break;
                    }
                }

                // Also reached when no entry is named "DatosFirma" or when its value is not a
                // dictionary.
                if (fileEntry == null)
                    throw new Exception("FileSpec inválido.");

                var efDict = fileEntry.GetAsDictionary(PdfName.EF);
                if (efDict == null)
                    throw new Exception("El FileSpec no contiene EF.");

                var fileStream = efDict.GetAsStream(PdfName.F);
                if (fileStream == null)
                    throw new Exception("No se pudo obtener el stream del adjunto.");

                // GetBytes returns the stream's decoded bytes, so any stream filter is undone
                // before decryption.
                byte[] contenidoCifradoOCrudo = fileStream.GetBytes();

                // The file spec's F entry is the visible name, such as "datos.enc"; it is only
                // printed and plays no part in decryption.
                var nombreAdjunto = fileEntry.GetAsString(PdfName.F);
                Console.WriteLine("Adjunto encontrado: " + nombreAdjunto);

                if (!fueCifrado)
                    return contenidoCifradoOCrudo;

                return DescifrarAES(contenidoCifradoOCrudo, CLAVE_AES_256, metaIV);
            }
        }

        /// <summary>
        /// A fresh random IV is generated on each call, so encrypting the same data twice gives
        /// different output. PKCS7 pads to the next 16-byte block: 20 input bytes become 32, and 32
        /// become 48. The 16-byte IV is returned as 24 base64 characters.
        /// </summary>
        private static (byte[] Cifrado, string IV) CifrarAES(byte[] data, string password)
        {
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                // Assigning Key replaces KeySize with the key's own length; a password that does
                // not encode to 16, 24 or 32 bytes makes this setter throw.
                aes.Key = Encoding.UTF8.GetBytes(password);
                aes.GenerateIV();
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] cifrado = enc.TransformFinalBlock(data, 0, data.Length);
                    string ivBase64 = Convert.ToBase64String(aes.IV);
                    return (cifrado, ivBase64);
                }
            }
        }

        /// <summary>
        /// Mirrors CifrarAES. ivBase64 must decode to 16 bytes, and a wrong key or altered data
        /// usually fails the padding check and throws CryptographicException.
        /// </summary>
        private static byte[] DescifrarAES(byte[] dataCifrada, string password, string ivBase64)
        {
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = Encoding.UTF8.GetBytes(password);
                aes.IV = Convert.FromBase64String(ivBase64);
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return dec.TransformFinalBlock(dataCifrada, 0, dataCifrada.Length);
                }
            }
        }
    }
}
