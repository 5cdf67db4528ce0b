/*
 * Builds a multi-page A4 PDF report with iTextSharp from text fields, chart images and stroke
 * statistics. Callers fill the text with the set methods, and each chart setter saves its bitmap
 * at once as a JPEG in the user's temp folder under a fixed name. generarInforme then reads those
 * files back by name, placing each one that exists at an absolute position, and writes tables from
 * the InformacionGrafo. The temp folder is the only link between the chart setters and the report,
 * so charts must be set before generarInforme runs. After the PDF is written the optional chart
 * files are deleted, but the main graph file is kept.
 */
namespace dallalor.Desktop.Services
{
    using System;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Models;

    public class InformePDF
    {

        /// <summary>
        /// Path.GetTempPath returns a path ending in a directory separator, so file names are
        /// appended by plain concatenation.
        /// </summary>
        private string tempPath;

        /// <summary>
        /// Destination of the PDF; it is opened with FileMode.Create, so an existing file at that
        /// path is overwritten.
        /// </summary>
        private string filename;
        /// <summary>
        /// Stays null until setDallalorVersion runs; it only feeds the creator metadata.
        /// </summary>
        private string version;
        private string nombre;
        private string institucion;
        private string fecha_nac;
        private string edad;
        private string caso;
        private string textoInforme;
        /// <summary>
        /// Printed as given on the "Fecha" line; this class applies no date formatting to it.
        /// </summary>
        private string fecha_informe;

        /// <summary>
        /// Must be set before generarInforme, which reads its totals without a null check; the
        /// nullable Pre and Post totals decide which extra tables appear.
        /// </summary>
        private InformacionGrafo infoTrazos;

        /// <summary>
        /// Captures the temp folder once; every chart setter and generarInforme on this instance
        /// build their file paths from it.
        /// </summary>
        public InformePDF(String filename)
        {
            this.filename = filename;
            this.tempPath = Path.GetTempPath();
        }

        public void setDallalorVersion()
        {
            this.version = "";

            Version app_version = new Version(Application.ProductVersion);

            if (app_version != null)
            {
                this.version = "e-graphing PLUS v" + app_version.Major.ToString() + "." + app_version.Minor.ToString() + "." + app_version.Build.ToString() + "." + app_version.Revision.ToString();
            }
        }

        /// <summary>
        /// The text setters only store values; nothing is rendered until generarInforme.
        /// </summary>
        public void setCaso(String txt)
        {
            this.caso = txt;
        }
        public void setTextoInforme(String txt)
        {
            this.textoInforme = txt;
        }
        public void setInstitucion(String txt)
        {
            this.institucion = txt;
        }
        public void setNombre(String txt)
        {
            this.nombre = txt;
        }
        public void setEdad(String txt)
        {
            this.edad = txt;
        }
        public void setFechaNac(String txt)
        {
            this.fecha_nac = txt;
        }
        public void setFechaInforme(String txt)
        {
            this.fecha_informe = txt;
        }

        /// <summary>
        /// Main graph for page two; each call overwrites the same temp JPEG. That file is not
        /// deleted after the report, so a later report reuses it when setGrafo is skipped.
        /// </summary>
        public void setGrafo(System.Drawing.Bitmap imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp.jpg", ImageFormat.Jpeg);
        }

        /// <summary>
        /// Writes to the same file as the Bitmap overload; it is chosen when the caller's static
        /// type is Image.
        /// </summary>
        public void setGrafo(System.Drawing.Image imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp.jpg", ImageFormat.Jpeg);
        }

        /// <summary>
        /// A type and data pair with no mapping yields an empty name, and then nothing is saved.
        /// Example: FASES with ACELERACION saves nothing, while TIEMPO with any data writes the
        /// same file as setGraficoVelocidadYPresion.
        /// </summary>
        public void setGrafico(enTipoBaseGrafico tipo, enTipoDato dato, System.Drawing.Bitmap imagen)
        {
            String nombreArchivo = this.getNombreArchivoGrafico(tipo, dato);
            
            if (nombreArchivo != "")
            {
                imagen.Save(this.tempPath + nombreArchivo + ".jpg", ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Saves each bitmap under a numbered name (stem_1.jpg, stem_2.jpg, ...). generarInforme
        /// only looks for unnumbered names and does not delete these files. With an unmapped pair
        /// the stem is empty, which gives names such as _1.jpg.
        /// </summary>
        public void setGraficoMultiple(enTipoBaseGrafico tipo, enTipoDato dato, System.Collections.Generic.List<System.Drawing.Bitmap> imagenes)
        {
            String nombreArchivo = this.getNombreArchivoGrafico(tipo, dato);

            int c = 0;
            System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            encoderParameters.Param[0] =
                new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

            foreach (System.Drawing.Bitmap imagen in imagenes)
            {
                // The counter is incremented before saving, so numbering starts at 1.
                c++;
                imagen.Save(this.tempPath + nombreArchivo + "_" + c + ".jpg", ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Maps a chart base and a data kind to a temp file stem; the stems must match the names
        /// that generarInforme checks and deletes. TIEMPO ignores dato, FASES covers HILO, PRESION,
        /// TIEMPO, VELOCIDAD and NIV, PORCENTAJE covers HILO and TIEMPO, and any other combination
        /// returns "".
        /// </summary>
        private String getNombreArchivoGrafico(enTipoBaseGrafico tipo, enTipoDato dato)
        {
            String nombreArchivo = "";

            switch (tipo)
            {
                case enTipoBaseGrafico.FASES:
                    switch (dato)
                    {
                        case enTipoDato.HILO:
                            nombreArchivo = "graf_pdf_tmp_fisico_aereo";
                            break;
                        case enTipoDato.PRESION:
                            nombreArchivo = "graf_pdf_tmp_presion_promedio";
                            break;
                        case enTipoDato.TIEMPO:
                            nombreArchivo = "graf_pdf_tmp_tiempo_fases";
                            break;
                        case enTipoDato.VELOCIDAD:
                            nombreArchivo = "graf_pdf_tmp_velocidad_por_fase";
                            break;
                        case enTipoDato.NIV:
                            nombreArchivo = "graf_pdf_tmp_niv_por_fase";
                            break;
                    }
                    break;
                case enTipoBaseGrafico.TIEMPO:
                    nombreArchivo = "graf_pdf_tmp_velocidad_y_presion";
                    break;
                case enTipoBaseGrafico.PORCENTAJE:
                    switch (dato)
                    {
                        case enTipoDato.HILO:
                            nombreArchivo = "graf_pdf_tmp_porcentaje_fisico_aereo";
                            break;
                        case enTipoDato.TIEMPO:
                            nombreArchivo = "graf_pdf_tmp_porcentaje_tiempo_tipo_trazo";
                            break;
                    }
                    break;
            }

            return nombreArchivo;
        }

        /// <summary>
        /// Optional chart: generarInforme places it only if the file exists and deletes it
        /// afterwards. The same holds for the aerial-only and physical-only setters.
        /// </summary>
        public void setGraficoVelocidadYPresion(System.Drawing.Bitmap imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_velocidad_y_presion.jpg", ImageFormat.Jpeg);
        }

        public void setGraficoVelocidadYPresion(System.Drawing.Image imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_velocidad_y_presion.jpg", ImageFormat.Jpeg);
        }

        public void setGrafoSoloAereo(System.Drawing.Bitmap imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_solo_aereo.jpg", ImageFormat.Jpeg);
        }

        public void setGrafoSoloAereo(System.Drawing.Image imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_solo_aereo.jpg", ImageFormat.Jpeg);
        }

        public void setGrafoSoloFisico(System.Drawing.Bitmap imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_solo_fisico.jpg", ImageFormat.Jpeg);
        }

        public void setGrafoSoloFisico(System.Drawing.Image imagenGraf)
        {
            imagenGraf.Save(this.tempPath + "graf_pdf_tmp_solo_fisico.jpg", ImageFormat.Jpeg);
        }

        public void setInfoTrazos(InformacionGrafo t)
        {
            this.infoTrazos = t;
        }

        /// <summary>
        /// Page 1 holds the text fields and the signature line, page 2 the main graph with the
        /// speed/pressure and aerial/physical charts, page 3 the phase charts, and page 4 the
        /// percentage charts and statistics tables. Images are placed at absolute positions
        /// measured from the top of the page and take no flow space. The runs of blank paragraphs
        /// push the flowing titles below those images, so changing either the blank paragraphs or
        /// the image offsets shifts the layout.
        /// </summary>
        public void generarInforme()
        {
            var now = DateTime.Now;
            var culture = new CultureInfo("en-GB");
            var fecha = this.fecha_informe;

            // Inicio
            FileStream fs = new FileStream(this.filename, FileMode.Create, FileAccess.Write, FileShare.None);
            // A4 page with margins of 36 pt on the left, right and bottom and 45 pt at the top, in
            // iText's left, right, top, bottom order.
            Document doc = new Document(new Rectangle(iTextSharp.text.PageSize.A4), 36, 36, 45, 36);
            // The writer is bound to the stream before Open so that content added to the document
            // is written to the file.
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.AddTitle("E-graphing: Informe");
            doc.AddSubject("Informe de registro");
            doc.AddCreator("E-graphing - " + this.version);
            doc.AddAuthor("E-graphing");

            // The header image is looked up next to the executable; if it is absent, every header
            // placement is skipped.
            string header = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\pdf_header.jpg";

            if (File.Exists(header))
            {
                // An offset of 10 puts the top of the header 10 pt below the top edge of the page.
                centerImage(doc, header, 10);
            }

            text(doc, "\n");
            title(doc, "Datos:");
            text(doc, "\n");
            text(doc, "Nombre: " + this.nombre);
            text(doc, "\n");
            text(doc, "Institución: " + this.institucion);
            text(doc, "\n");
            text(doc, "Fecha: " + fecha);
            text(doc, "\n");
            text(doc, "Fecha Nacimiento: " + this.fecha_nac);
            text(doc, "\n");
            text(doc, "Edad: " + this.edad);
            text(doc, "\n");
            text(doc, "Caso:");
            text(doc, this.caso);
            text(doc, "\n");
            text(doc, "Detalle:");
            text(doc, this.textoInforme);
            
            // Drawn at fixed coordinates on the direct content, so it lands near the bottom of
            // whichever page is current after the text above.
            firma(doc, writer, "Firma y sello del Profesional interviniente");

            doc.NewPage();

            if (File.Exists(header))
            {
                centerImage(doc, header, 10);
            }

            text(doc, "\n");
            title(doc, "Gráfico:");
            // Placed without an existence check, so graf_pdf_tmp.jpg must already be in the temp
            // folder, either from setGrafo or from an earlier run.
            centerImage(doc, this.tempPath + "graf_pdf_tmp.jpg", 90);

            // These 18 blank paragraphs move the next title below the absolutely placed main
            // graph.
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            title(doc, "Gráfico de Velocidad y Presión:");

            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");
            text(doc, "\n");

            if (File.Exists(this.tempPath + "graf_pdf_tmp_velocidad_y_presion.jpg"))
            {
                // 440 is the distance from the top of the page to the image's top edge;
                // centerImage converts it to iText's bottom-left origin.
                centerImage(doc, this.tempPath + "graf_pdf_tmp_velocidad_y_presion.jpg", (float)440.00);
            }

            // The spaces in the string place the two labels roughly over the left and right
            // images.
            title(doc, "Aéreo                                                                               Físico");

            if (File.Exists(this.tempPath + "graf_pdf_tmp_solo_aereo.jpg"))
            {
                // leftImage and rightImage prepend tempPath themselves, so they receive bare file
                // names, unlike centerImage.
                leftImage(doc, "graf_pdf_tmp_solo_aereo.jpg", (float)600.00);
            }

            if (File.Exists(this.tempPath + "graf_pdf_tmp_solo_fisico.jpg"))
            {
                rightImage(doc, "graf_pdf_tmp_solo_fisico.jpg", (float)600.00);
            }

            doc.NewPage();

            if (File.Exists(header))
            {
                centerImage(doc, header, 10);
            }

            text(doc, "\n");
            title(doc, "Sección Gráficos:");
            // Phase charts stack at 100, 230, 360, 490 and 620 pt from the top, 130 pt apart;
            // images are scaled by width only, so a taller one overlaps the next.
            if (File.Exists(this.tempPath + "graf_pdf_tmp_fisico_aereo.jpg"))
            {
                centerImage(doc, this.tempPath + "graf_pdf_tmp_fisico_aereo.jpg", (float)100.00);
            }
            if (File.Exists(this.tempPath + "graf_pdf_tmp_presion_promedio.jpg"))
            {
                centerImage(doc, this.tempPath + "graf_pdf_tmp_presion_promedio.jpg", (float)230.00);
            }
            if (File.Exists(this.tempPath + "graf_pdf_tmp_velocidad_por_fase.jpg"))
            {
                centerImage(doc, this.tempPath + "graf_pdf_tmp_velocidad_por_fase.jpg", (float)360.00);
            }
            if (File.Exists(this.tempPath + "graf_pdf_tmp_niv_por_fase.jpg"))
            {
                centerImage(doc, this.tempPath + "graf_pdf_tmp_niv_por_fase.jpg", (float)490.00);
            }
            if (File.Exists(this.tempPath + "graf_pdf_tmp_tiempo_fases.jpg"))
            {
                centerImage(doc, this.tempPath + "graf_pdf_tmp_tiempo_fases.jpg", (float)620.00);
            }

            doc.NewPage();

            // Both percentage charts sit side by side, 70 pt from the top of page 4.
            if (File.Exists(this.tempPath + "graf_pdf_tmp_porcentaje_fisico_aereo.jpg"))
            {
                leftImage(doc, "graf_pdf_tmp_porcentaje_fisico_aereo.jpg", (float)70.00);
            }

            if (File.Exists(this.tempPath + "graf_pdf_tmp_porcentaje_tiempo_tipo_trazo.jpg"))
            {
                rightImage(doc, "graf_pdf_tmp_porcentaje_tiempo_tipo_trazo.jpg", (float)70.00);
            }

            // Eight blank lines push the next text past the percentage charts.
            text(doc, "\n"); 
            text(doc, "\n");
            text(doc, "\n"); 
            text(doc, "\n");
            text(doc, "\n"); 
            text(doc, "\n");
            text(doc, "\n"); 
            text(doc, "\n");

            // This header also goes to the top of page 4 even though it is added after the charts,
            // because its placement is absolute.
            if (File.Exists(header))
            {
                centerImage(doc, header, 10);
            }

            text(doc, "\n");
            title(doc, "Fases:");
            text(doc, "\n");
            text(doc, "\n");

            // Three columns filled row by row: label, physical value, aerial value. Each row needs
            // exactly three AddCell calls, or later cells shift into the wrong columns; pressure
            // has no aerial value, so an empty cell fills that slot.
            PdfPTable table = new PdfPTable(3);
            table.AddCell("");
            table.AddCell("Trazos Físicos");
            table.AddCell("Trazos Aéreos");
            table.AddCell("Hilo");
            table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosFisicos));
            table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosAereos));
            table.AddCell("Tiempo");
            table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosFisicos));
            table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosAereos));
            table.AddCell("Vel.Prom");
            table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosFisicos));
            table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosAereos));
            table.AddCell("Acel.Prom");
            table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosFisicos));
            table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosAereos));
            table.AddCell("NIV");
            table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosFisicos));
            table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosAereos));
            table.AddCell("Pres.Prom");
            table.AddCell(Formato.presionParaMostrar(this.infoTrazos.presionPromedioHilosFisicos));
            table.AddCell("");
            table.AddCell("Fases");
            table.AddCell(this.infoTrazos.cantidadTotalFasesFisicas.ToString());
            table.AddCell(this.infoTrazos.cantidadTotalFasesAereas.ToString());
            doc.Add(table);

            // Each Pre or Post table appears only when its length total is non-null. The other
            // totals in that block are then read with .Value, so they must also be non-null or an
            // InvalidOperationException is thrown.
            if (this.infoTrazos.longitudTotalHilosPerifericosPre != null)
            {
                text(doc, "\n");
                title(doc, "Perifericos Pre:");
                text(doc, "\n");
                text(doc, "\n");
                // Two columns: label and value. Pressure is shown as "-" because this block has no
                // pressure total.
                table = new PdfPTable(2);
                table.AddCell("");
                table.AddCell("Trazos Perifericos Pre");
                table.AddCell("Hilo");
                table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosPerifericosPre.Value));
                table.AddCell("Tiempo");
                table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosPerifericosPre.Value));
                table.AddCell("Vel.Prom");
                table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosPerifericosPre.Value));
                table.AddCell("Acel.Prom");
                table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosPerifericosPre.Value));
                table.AddCell("NIV");
                table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosPerifericosPre.Value));
                table.AddCell("Pres.Prom");
                table.AddCell("-");
                doc.Add(table);
            }

            // Same two-column layout; it depends on the aerial pre total.
            if (this.infoTrazos.longitudTotalHilosAereosPre != null)
            {
                text(doc, "\n");
                title(doc, "Aereos Pre:");
                text(doc, "\n");
                text(doc, "\n");
                table = new PdfPTable(2);
                table.AddCell("");
                table.AddCell("Trazos Aereos Pre");
                table.AddCell("Hilo");
                table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosAereosPre.Value));
                table.AddCell("Tiempo");
                table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosAereosPre.Value));
                table.AddCell("Vel.Prom");
                table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosAereosPre.Value));
                table.AddCell("Acel.Prom");
                table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosAereosPre.Value));
                table.AddCell("NIV");
                table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosAereosPre.Value));
                table.AddCell("Pres.Prom");
                table.AddCell("-");
                doc.Add(table);
            }

            // Same layout; it depends on the aerial post total.
            if (this.infoTrazos.longitudTotalHilosAereosPost != null)
            {
                text(doc, "\n");
                title(doc, "Aereos Post:");
                text(doc, "\n");
                text(doc, "\n");
                table = new PdfPTable(2);
                table.AddCell("");
                table.AddCell("Trazos Aereos Post");
                table.AddCell("Hilo");
                table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosAereosPost.Value));
                table.AddCell("Tiempo");
                table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosAereosPost.Value));
                table.AddCell("Vel.Prom");
                table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosAereosPost.Value));
                table.AddCell("Acel.Prom");
                table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosAereosPost.Value));
                table.AddCell("NIV");
                table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosAereosPost.Value));
                table.AddCell("Pres.Prom");
                table.AddCell("-");
                doc.Add(table);
            }

            // Same layout; it depends on the peripheral post total.
            if (this.infoTrazos.longitudTotalHilosPerifericosPost != null)
            {
                text(doc, "\n");
                title(doc, "Perifericos Post:");
                text(doc, "\n");
                text(doc, "\n");
                table = new PdfPTable(2);
                table.AddCell("");
                table.AddCell("Trazos Perifericos Post");
                table.AddCell("Hilo");
                table.AddCell(Formato.distanciaParaMostrar(this.infoTrazos.longitudTotalHilosPerifericosPost.Value));
                table.AddCell("Tiempo");
                table.AddCell(Formato.tiempoParaMostrar(this.infoTrazos.duracionTotalHilosPerifericosPost.Value));
                table.AddCell("Vel.Prom");
                table.AddCell(Formato.velocidadParaMostrar(this.infoTrazos.velocidadPromedioHilosPerifericosPost.Value));
                table.AddCell("Acel.Prom");
                table.AddCell(Formato.aceleracionParaMostrar(this.infoTrazos.aceleracionPromedioHilosPerifericosPost.Value));
                table.AddCell("NIV");
                table.AddCell(Formato.nivParaMostrar(this.infoTrazos.nivPromedioHilosPerifericosPost.Value));
                table.AddCell("Pres.Prom");
                table.AddCell("-");
                doc.Add(table);
            }

            // Fin
            doc.Close();
            writer.Close();

            // Optional charts are cleared so a later report only shows the charts set for it.
            foreach (String tmp in new String[] { "graf_pdf_tmp_velocidad_y_presion", "graf_pdf_tmp_solo_aereo", "graf_pdf_tmp_solo_fisico", "graf_pdf_tmp_fisico_aereo", "graf_pdf_tmp_presion_promedio", "graf_pdf_tmp_velocidad_por_fase", "graf_pdf_tmp_niv_por_fase", "graf_pdf_tmp_tiempo_fases", "graf_pdf_tmp_porcentaje_fisico_aereo", "graf_pdf_tmp_porcentaje_tiempo_tipo_trazo" })
            {
                // File.Delete does nothing for a file that does not exist, so charts that were
                // never set cause no error. graf_pdf_tmp.jpg and the numbered files from
                // setGraficoMultiple are not in this list and stay.
                File.Delete(this.tempPath + tmp + ".jpg");
            }
        }

        /// <summary>
        /// Fits an image into the left half of the page: if it is wider than half the page it is
        /// scaled to just under half (1 point of percentage less), then centred horizontally in
        /// that half.
        /// </summary>
        private void leftImage(Document doc, String ruta, float Y_pixels)
        {
            // ruta is a bare file name; tempPath is prepended here.
            Image img = Image.GetInstance(this.tempPath + ruta);
            float posiMargenIzquierda;
            float iancho = img.Width, ialto = img.Height;

            // Reduzco si es mas ancha que media pagina
            if (doc.PageSize.Width / 2 < iancho)
            {
                // Example: A4 is 595 pt wide, so half is 297.5; a 400 pt image gets
                // 297.5/400*100-1 = 73.375%, about 293.5 pt wide. Width is the unscaled size, so
                // the scaled size is computed by hand.
                float percentage = doc.PageSize.Width / 2 / img.Width * 100 - 1;
                img.ScalePercent(percentage);
                iancho = img.Width * (percentage / 100);
                ialto = img.Height * (percentage / 100);
            }

            // Continuing the example, x = (297.5 - 293.5) / 2 = 2 pt. Absolute placement ignores
            // the document margins.
            posiMargenIzquierda = (doc.PageSize.Width / 2 - iancho) / 2;
            // Ubico la imagen centrada en la mitad izquierda, y arriba
            img.SetAbsolutePosition(posiMargenIzquierda, doc.PageSize.Height - (Y_pixels + ialto));
            doc.Add(img);
        }

        /// <summary>
        /// Mirror of leftImage for the right half: the same scaling, with x shifted by half the
        /// page width.
        /// </summary>
        private void rightImage(Document doc, String ruta, float Y_pixels)
        {
            Image img = Image.GetInstance(this.tempPath + ruta);
            float posiMargenDerecha;
            float iancho = img.Width, ialto = img.Height;

            // Reduzco si es mas ancha que media pagina
            if (doc.PageSize.Width / 2 < iancho)
            {
                float percentage = doc.PageSize.Width / 2 / img.Width * 100 - 1;
                img.ScalePercent(percentage);
                iancho = img.Width * (percentage / 100);
                ialto = img.Height * (percentage / 100);
            }

            // With the same 293.5 pt image, x = 2 + 297.5 = 299.5 pt.
            posiMargenDerecha = (doc.PageSize.Width / 2 - iancho) / 2 + (doc.PageSize.Width / 2);
            // Ubico la imagen centrada en la mitad derecha, y arriba
            img.SetAbsolutePosition(posiMargenDerecha, doc.PageSize.Height - (Y_pixels + ialto));
            doc.Add(img);
        }

        /// <summary>
        /// Takes a full path, unlike leftImage and rightImage, and scales to just under the full
        /// page width only when the image is wider than the page.
        /// </summary>
        private void centerImage(Document doc, String ruta, float Y_pixels)
        {
            Image img = Image.GetInstance(ruta);
            float posiMargen;
            float iancho = img.Width, ialto = img.Height;

            // Reduzco si es mas ancha que la pagina
            if (doc.PageSize.Width < iancho)
            {
                // Example: an 800 pt image gets 595/800*100-1 = 73.375%, which makes it 587 pt
                // wide.
                float percentage = doc.PageSize.Width / img.Width * 100 - 1;
                img.ScalePercent(percentage);
                iancho = img.Width * (percentage / 100);
                ialto = img.Height * (percentage / 100);
            }

            // That gives x = (595 - 587) / 2 = 4. For y, offset 440 and height 200 put the bottom
            // edge at 842 - 640 = 202, since A4 is 842 pt tall.
            posiMargen = (doc.PageSize.Width - iancho) / 2;
            // Ubico la imagen centrada horizontalmente, y arriba
            img.SetAbsolutePosition(posiMargen, doc.PageSize.Height - (Y_pixels + ialto));
            doc.Add(img);
        }

        /// <summary>
        /// Regular 12 pt Helvetica paragraph; a "\n" argument acts as a blank spacer line.
        /// </summary>
        private void text(Document doc, String text)
        {
            Font tahoma8 = FontFactory.GetFont("Helvetica", 12);
            Paragraph p = new Paragraph(text, tahoma8);
            p.Alignment = Element.ALIGN_LEFT;
            doc.Add(p);
        }

        private void title(Document doc, String text)
        {
            Font tahoma8 = FontFactory.GetFont("Helvetica-Bold", 12);
            Paragraph p = new Paragraph(text, tahoma8);
            p.Alignment = Element.ALIGN_LEFT;
            doc.Add(p);
        }

        /// <summary>
        /// Bold 10 pt variant of title.
        /// </summary>
        private void subtitle(Document doc, String text)
        {
            Font tahoma8 = FontFactory.GetFont("Helvetica-Bold", 10);
            Paragraph p = new Paragraph(text, tahoma8);
            p.Alignment = Element.ALIGN_LEFT;
            doc.Add(p);
        }

        /// <summary>
        /// Writes the text straight onto the current page's content layer, outside the normal flow.
        /// The font comes from a fixed system font path with CP1252 encoding and is not embedded,
        /// so characters outside that code page do not render.
        /// </summary>
        private void firma(Document doc, PdfWriter writer, String text)
        {
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            BaseFont bf = BaseFont.CreateFont(@"c:\windows\fonts\calibri.ttf", BaseFont.CP1252, false);
            cb.SetFontAndSize(bf, 12);
            // The baseline at y 35 sits just inside the 36 pt bottom margin, below where flowing
            // text stops, so body text does not overlap it.
            cb.SetTextMatrix(350, 35);
            cb.ShowText(text);
            cb.EndText();
        }
    }
}
