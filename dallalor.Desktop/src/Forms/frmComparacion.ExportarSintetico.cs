/*
 * Writes a semicolon-separated comparison table for the cases in listaCasos to a file the user
 * picks, then shows either a completion message or the caught exception. The click handler works
 * in one pass. It builds a header row, then grows one string per metric by appending each case's
 * display-formatted value followed by ';'. It then parses each string back to append that row's
 * maximum and minimum, and finally writes the strings as labelled rows. Rows for the Pre and Post
 * phases appear only when at least one case sets InmaterialesPre or InmaterialesPost. That choice
 * is made once for the whole list, so every written row has the same number of columns. Labels
 * come from ResourceLocalize, and numbers are shaped by the Formato helpers before anything is
 * parsed or compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dallalor.Core.Models;
using dallalor.Core.Helpers;
using dallalor.Core.Resources;

namespace dallalor.Desktop.Forms
{
    public partial class frmComparacion : BaseForm
    {
        #region Control
        /// <summary>Exporta la comparación sintética de los casos a un archivo CSV.</summary>
        private void tsExpotarSintetico_Click(object sender, EventArgs e)
        {
            // Any exception from the dialog, the file writer, the formatting helpers or the
            // decimal and double parsing below lands in the single catch at the end. The handler
            // never rethrows; the user sees the failure through MostrarMensaje instead.
            try
            {
                // With a null or empty case list the handler does nothing at all: no dialog opens
                // and no message is shown. The non-empty check also matters further down, because
                // Enumerable.Max and Min throw InvalidOperationException on an empty sequence, and
                // the per-case loop is what puts values into each metric string.
                if (listaCasos != null && listaCasos.Count > 0)
                {
                    // The dialog is used only to obtain a path in FileName; the writing itself
                    // goes through a StreamWriter opened on that path once the user confirms.
                    SaveFileDialog sfdCaso = new SaveFileDialog();
                    sfdCaso.DefaultExt = ".csv";
                    // The filter string pairs a display text with a pattern, separated by '|',
                    // which is the format WinForms file dialogs expect.
                    sfdCaso.Filter = "CSV file | *" + sfdCaso.DefaultExt;
                    // The suggested name joins a timestamp in the yyyy-MM-dd--hh-mm-ss pattern,
                    // two dashes, the number of cases, one dash, a localized suffix and the
                    // extension. With three cases it reads '<timestamp>--3-<suffix>.csv'. In .NET
                    // custom formats 'hh' is the 12-hour clock hour (01 to 12), and this pattern
                    // carries no AM/PM marker.
                    sfdCaso.FileName = DateTime.Now.ToString("yyyy-MM-dd--hh-mm-ss") + "--" + listaCasos.Count.ToString() + "-" + ResourceLocalize.ObtenerRecurso("nombreArchivoExportarSintetica") + ".csv";

                    // ShowDialog blocks until the user confirms or cancels. OverwritePrompt is
                    // left at its default of true, so choosing an existing file asks before
                    // replacing it.
                    DialogResult result = sfdCaso.ShowDialog();

                    // FileName is pre-filled above, so its length alone says nothing about the
                    // user's choice. The DialogResult.OK test is what separates a confirmed path
                    // from a cancel, and a cancel leaves the handler without writing anything or
                    // showing a message.
                    if (sfdCaso.FileName.Length > 0 && result == DialogResult.OK)
                    {
                        // The second argument, false, makes StreamWriter truncate an existing file
                        // instead of appending to it, so exporting again to the same path replaces
                        // the old table. Encoding.UTF8 writes a byte-order mark at the start,
                        // which marks the file as UTF-8 for readers that check it.
                        StreamWriter sw = new StreamWriter(sfdCaso.FileName, false, System.Text.Encoding.UTF8);

                        // tm gathers the header's column titles, each prefixed with ';'. It
                        // therefore starts with a separator and can be appended directly after the
                        // first-column title.
                        string tm = "";
                        // The loop counts from 1 so the titles read 1 to N. The data loop walks
                        // listaCasos from index 0 in the same order, so the column titled with
                        // number k+1 holds listaCasos[k].
                        for (int i = 1; i <= listaCasos.Count; i++)
                        {
                            // Each title is the localized CASO text, a space and the 1-based
                            // number, so the second case is titled CASO 2 in terms of the resource
                            // key.
                            tm = tm + ";" + ResourceLocalize.ObtenerRecurso("CASO") + " " + i.ToString();
                        }
                        // Two more titles follow the case columns because every data row ends with
                        // its maximum and then its minimum. With three cases, and written with the
                        // resource keys in place of their texts, the header reads msgDato;CASO
                        // 1;CASO 2;CASO 3;msgMax;msgMin.
                        tm = tm + ";" + ResourceLocalize.ObtenerRecurso("msgMax") + ";" + ResourceLocalize.ObtenerRecurso("msgMin");
                        // The header is the first line written. Every data row written later has
                        // the same shape: one label, then N case values, then max and min, for N +
                        // 3 fields in total.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("msgDato") + tm);

                        // Each of these strings becomes one output row. During the case loop it
                        // grows as 'v1;v2;...;vN;' with a trailing separator, which lets the max
                        // and min stage append its two values without adding another ';' first.
                        string valorHilo_LongitudTotalHilosFisicos = "";
                        string valorHilo_LongitudTotalHilosPerifericosPre = "";
                        string valorHilo_LongitudTotalHilosAereosPre = "";
                        string valorHilo_LongitudTotalHilosAereos = "";
                        string valorHilo_LongitudTotalHilosPerifericosPost = "";
                        string valorHilo_LongitudTotalHilosAereosPost = "";
                        string valorHilo_LongitudTotalHilosPerifericos = "";
                        string valorHilo_LongitudTotal = "";
                        string valorIndices_VelocidadPromedioHilosFisicos = "";
                        string valorIndices_VelocidadPromedioHilosPerifericosPre = "";
                        string valorIndices_VelocidadPromedioHilosAereosPre = "";
                        string valorIndices_VelocidadPromedioHilosAereos = "";
                        string valorIndices_VelocidadPromedioHilosPerifericosPost = "";
                        string valorIndices_VelocidadPromedioHilosAereosPost = "";
                        string valorIndices_VelocidadPromedioHilosPerifericos = "";
                        string valorIndices_VelocidadPromedioTotal = "";
                        string valorIndices_VelocidadMaxima = "";
                        string valorIndices_AceleracionPromedioHilosFisicos = "";
                        string valorIndices_AceleracionPromedioHilosPerifericosPre = "";
                        string valorIndices_AceleracionPromedioHilosAereosPre = "";
                        string valorIndices_AceleracionPromedioHilosAereos = "";
                        string valorIndices_AceleracionPromedioHilosPerifericosPost = "";
                        string valorIndices_AceleracionPromedioHilosAereosPost = "";
                        string valorIndices_AceleracionPromedioHilosPerifericos = "";
                        string valorIndices_AceleracionPromedioTotal = "";
                        string valorIndices_AceleracionMaxima = "";
                        string valorIndices_NivLongitudPromedioHilosFisicos = "";
                        string valorIndices_NivLongitudPromedioHilosPerifericosPre = "";
                        string valorIndices_NivLongitudPromedioHilosAereosPre = "";
                        string valorIndices_NivLongitudPromedioHilosAereos = "";
                        string valorIndices_NivLongitudPromedioHilosPerifericosPost = "";
                        string valorIndices_NivLongitudPromedioHilosAereosPost = "";
                        string valorIndices_NivLongitudPromedioHilosPerifericos = "";
                        string valorIndices_NivLongitudPromedioTotal = "";
                        string ValorTiempo_DuracionTotalHilosFisicos = "";
                        string ValorTiempo_DuracionTotalHilosPerifericosPre = "";
                        string ValorTiempo_DuracionTotalHilosAereosPre = "";
                        string ValorTiempo_DuracionTotalHilosAereos = "";
                        string ValorTiempo_DuracionTotalHilosPerifericosPost = "";
                        string ValorTiempo_DuracionTotalHilosAereosPost = "";
                        string ValorTiempo_DuracionTotalHilosPerifericos = "";
                        string ValorTiempo_DuracionTotal = "";
                        string ValorPresion_PresionPromedioHilosFisicos = "";
                        string ValorPresion_PresionMaxima = "";
                        // The two Nip strings are filled before the time strings in the loop but
                        // are written as the last two rows. Row order in the file is set only by
                        // the WriteLine sequence at the end, not by the order of declaration or
                        // computation.
                        string valorIndices_NipLongitudPromedioHilosFisicos = "";
                        string valorIndices_NipLongitudMaxima = "";

                        // terminoPre is true when at least one case has InmaterialesPre set. It is
                        // decided once for the whole list. When it holds, every case gets a Pre
                        // value, including cases whose Pre measurement is null and becomes 0. When
                        // it is false, the Pre strings stay empty and their rows are never
                        // written.
                        bool terminoPre = listaCasos.Any(f => f.InmaterialesPre);
                        // terminoPost follows the same rule for the Post rows, and the two flags
                        // are independent. With neither flag set, 26 data rows are written. Each
                        // flag adds 10 more, two rows in each of the five groups that have phase
                        // rows (length, velocity, acceleration, Niv and time), for 46 rows with
                        // both.
                        bool terminoPost = listaCasos.Any(f => f.InmaterialesPost);

                        // One pass over the cases appends to every metric string at once, so index
                        // i fills the same column position in every row. Appending a case to one
                        // string but not to another would shift that row's values under the wrong
                        // case title.
                        for (int i = 0; i < listaCasos.Count; i++)
                        {
                            // Values go through the Formato display helpers before they are
                            // stored, so the file holds the text those helpers produce. The later
                            // max and min stage parses that text, not the raw numbers.
                            valorHilo_LongitudTotalHilosFisicos = valorHilo_LongitudTotalHilosFisicos + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosFisicos) + ";";
                            // The Pre branch depends on the list-wide flag, not on this case's own
                            // InmaterialesPre. That is why a case without Pre data still gets a
                            // column in these rows.
                            if (terminoPre)
                            {
                                // The Pre and Post measurements are nullable, and '?? 0' turns a
                                // missing value into 0 before formatting. A case without that
                                // phase shows the helper's text for zero and takes part in the
                                // row's max and min like any other value, so 0 can become the row
                                // minimum.
                                valorHilo_LongitudTotalHilosPerifericosPre = valorHilo_LongitudTotalHilosPerifericosPre + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPre ?? 0) + ";";
                                valorHilo_LongitudTotalHilosAereosPre = valorHilo_LongitudTotalHilosAereosPre + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPre ?? 0) + ";";
                            }
                            valorHilo_LongitudTotalHilosAereos = valorHilo_LongitudTotalHilosAereos + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereos) + ";";
                            if (terminoPost)
                            {
                                // Post values are handled exactly like the Pre ones: the flag
                                // applies to the whole list, and a null becomes 0 before
                                // formatting.
                                valorHilo_LongitudTotalHilosPerifericosPost = valorHilo_LongitudTotalHilosPerifericosPost + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPost ?? 0) + ";";
                                valorHilo_LongitudTotalHilosAereosPost = valorHilo_LongitudTotalHilosAereosPost + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPost ?? 0) + ";";
                            }
                            // The peripheral length, written later under the lblFasesPeri label,
                            // is appended for every case whatever the two flags say.
                            valorHilo_LongitudTotalHilosPerifericos = valorHilo_LongitudTotalHilosPerifericos + dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericos) + ";";
                            // The total length is rebuilt from the seven display strings rather
                            // than from the raw values: each is parsed back with double.Parse and
                            // added. For example, shown values 12.5, 0, 0, 3.25, 0, 0 and 4 give
                            // 19.75. The Pre and Post terms are added even when their rows are not
                            // written, with null counted as 0. double.Parse uses the current
                            // culture, so text it cannot read raises FormatException and the
                            // export ends in the catch block.
                            double sumaLongitudTotalHilos =
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosFisicos)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPre ?? 0)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPre ?? 0)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereos)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPost ?? 0)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPost ?? 0)) +
                                double.Parse(dallalor.Core.Helpers.Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericos));
                            // The sum is converted with plain double.ToString() in the current
                            // culture, not with distanciaParaMostrar, so its digits are not shaped
                            // by the display helper. The max and min stage later parses this text
                            // as decimal, like every other row.
                            valorHilo_LongitudTotal = valorHilo_LongitudTotal + sumaLongitudTotalHilos.ToString() + ";";

                            // Velocity rows use velocidadParaMostrar and follow the same phase
                            // pattern as the length rows: physical, the optional Pre pair, aerial,
                            // the optional Post pair, peripheral, then total.
                            valorIndices_VelocidadPromedioHilosFisicos = valorIndices_VelocidadPromedioHilosFisicos + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosFisicos) + ";";
                            if (terminoPre)
                            {
                                valorIndices_VelocidadPromedioHilosPerifericosPre = valorIndices_VelocidadPromedioHilosPerifericosPre + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericosPre ?? 0) + ";";
                                valorIndices_VelocidadPromedioHilosAereosPre = valorIndices_VelocidadPromedioHilosAereosPre + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereosPre ?? 0) + ";";
                            }
                            valorIndices_VelocidadPromedioHilosAereos = valorIndices_VelocidadPromedioHilosAereos + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereos) + ";";
                            if (terminoPost)
                            {
                                valorIndices_VelocidadPromedioHilosPerifericosPost = valorIndices_VelocidadPromedioHilosPerifericosPost + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericosPost ?? 0) + ";";
                                valorIndices_VelocidadPromedioHilosAereosPost = valorIndices_VelocidadPromedioHilosAereosPost + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereosPost ?? 0) + ";";
                            }
                            valorIndices_VelocidadPromedioHilosPerifericos = valorIndices_VelocidadPromedioHilosPerifericos + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericos) + ";";
                            // Unlike the length total, the velocity total is read as stored in
                            // velocidadPromedioTotal on the case; it is not summed here.
                            valorIndices_VelocidadPromedioTotal = valorIndices_VelocidadPromedioTotal + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioTotal) + ";";
                            // velocidadMaxima gives the velocity group one extra row, written
                            // under the lblPtoMax label, and that row also gets its own max and
                            // min across cases.
                            valorIndices_VelocidadMaxima = valorIndices_VelocidadMaxima + dallalor.Core.Helpers.Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadMaxima) + ";";

                            // Acceleration follows the velocity group exactly, including a stored
                            // total and a maximum row, but is formatted with
                            // aceleracionParaMostrar.
                            valorIndices_AceleracionPromedioHilosFisicos = valorIndices_AceleracionPromedioHilosFisicos + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosFisicos) + ";";
                            if (terminoPre)
                            {
                                valorIndices_AceleracionPromedioHilosPerifericosPre = valorIndices_AceleracionPromedioHilosPerifericosPre + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericosPre ?? 0) + ";";
                                valorIndices_AceleracionPromedioHilosAereosPre = valorIndices_AceleracionPromedioHilosAereosPre + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereosPre ?? 0) + ";";
                            }
                            valorIndices_AceleracionPromedioHilosAereos = valorIndices_AceleracionPromedioHilosAereos + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereos) + ";";
                            if (terminoPost)
                            {
                                valorIndices_AceleracionPromedioHilosPerifericosPost = valorIndices_AceleracionPromedioHilosPerifericosPost + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericosPost ?? 0) + ";";
                                valorIndices_AceleracionPromedioHilosAereosPost = valorIndices_AceleracionPromedioHilosAereosPost + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereosPost ?? 0) + ";";
                            }
                            valorIndices_AceleracionPromedioHilosPerifericos = valorIndices_AceleracionPromedioHilosPerifericos + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericos) + ";";
                            valorIndices_AceleracionPromedioTotal = valorIndices_AceleracionPromedioTotal + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioTotal) + ";";
                            valorIndices_AceleracionMaxima = valorIndices_AceleracionMaxima + dallalor.Core.Helpers.Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionMaxima) + ";";

                            // The Niv group has the phase rows and a stored total, but no maximum
                            // row.
                            valorIndices_NivLongitudPromedioHilosFisicos = valorIndices_NivLongitudPromedioHilosFisicos + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosFisicos) + ";";
                            if (terminoPre)
                            {
                                valorIndices_NivLongitudPromedioHilosPerifericosPre = valorIndices_NivLongitudPromedioHilosPerifericosPre + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre ?? 0) + ";";
                                valorIndices_NivLongitudPromedioHilosAereosPre = valorIndices_NivLongitudPromedioHilosAereosPre + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereosPre ?? 0) + ";";
                            }
                            valorIndices_NivLongitudPromedioHilosAereos = valorIndices_NivLongitudPromedioHilosAereos + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereos) + ";";
                            if (terminoPost)
                            {
                                valorIndices_NivLongitudPromedioHilosPerifericosPost = valorIndices_NivLongitudPromedioHilosPerifericosPost + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost ?? 0) + ";";
                                valorIndices_NivLongitudPromedioHilosAereosPost = valorIndices_NivLongitudPromedioHilosAereosPost + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereosPost ?? 0) + ";";
                            }
                            valorIndices_NivLongitudPromedioHilosPerifericos = valorIndices_NivLongitudPromedioHilosPerifericos + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericos) + ";";
                            valorIndices_NivLongitudPromedioTotal = valorIndices_NivLongitudPromedioTotal + dallalor.Core.Helpers.Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioTotal) + ";";

                            // The Nip group has only two values per case, the physical-phase
                            // average and a maximum. It has no Pre or Post entries, so neither
                            // flag affects it.
                            valorIndices_NipLongitudPromedioHilosFisicos = valorIndices_NipLongitudPromedioHilosFisicos + dallalor.Core.Helpers.Formato.nipLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nipLongitudPromedioHilosFisicos) + ";";
                            valorIndices_NipLongitudMaxima = valorIndices_NipLongitudMaxima + dallalor.Core.Helpers.Formato.nipLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nipLongitudMaxima) + ";";

                            // Durations use tiempoParaMostrar. As with the velocity total,
                            // duracionTotal is taken as stored on the case and is not added up
                            // from the phases.
                            ValorTiempo_DuracionTotalHilosFisicos = ValorTiempo_DuracionTotalHilosFisicos + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosFisicos) + ";";
                            if (terminoPre)
                            {
                                ValorTiempo_DuracionTotalHilosPerifericosPre = ValorTiempo_DuracionTotalHilosPerifericosPre + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericosPre ?? 0) + ";";
                                ValorTiempo_DuracionTotalHilosAereosPre = ValorTiempo_DuracionTotalHilosAereosPre + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereosPre ?? 0) + ";";
                            }
                            ValorTiempo_DuracionTotalHilosAereos = ValorTiempo_DuracionTotalHilosAereos + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereos) + ";";
                            if (terminoPost)
                            {
                                ValorTiempo_DuracionTotalHilosPerifericosPost = ValorTiempo_DuracionTotalHilosPerifericosPost + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericosPost ?? 0) + ";";
                                ValorTiempo_DuracionTotalHilosAereosPost = ValorTiempo_DuracionTotalHilosAereosPost + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereosPost ?? 0) + ";";
                            }
                            ValorTiempo_DuracionTotalHilosPerifericos = ValorTiempo_DuracionTotalHilosPerifericos + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericos) + ";";
                            ValorTiempo_DuracionTotal = ValorTiempo_DuracionTotal + dallalor.Core.Helpers.Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotal) + ";";

                            // Pressure also has just two values per case, the physical-phase
                            // average and the maximum, and neither flag changes them.
                            ValorPresion_PresionPromedioHilosFisicos = ValorPresion_PresionPromedioHilosFisicos + dallalor.Core.Helpers.Formato.presionParaMostrar(listaCasos[i].Grafo.Informacion.presionPromedioHilosFisicos) + ";";
                            ValorPresion_PresionMaxima = ValorPresion_PresionMaxima + dallalor.Core.Helpers.Formato.presionParaMostrar(listaCasos[i].Grafo.Informacion.presionMaxima) + ";";
                        }


                        // Split(';') runs at once on the current string. It returns an array that
                        // ends with an empty element from the trailing ';', and IsNullOrWhiteSpace
                        // drops that element before decimal.Parse. The Where and Select steps are
                        // deferred, so Max and Min each go through the array and parse it again.
                        // For 'v1;v2;v3;' this yields three decimals, and the assignment turns the
                        // string into 'v1;v2;v3;max;min'.
                        IEnumerable<decimal> listaValoresMaximos = valorHilo_LongitudTotalHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        // Max and Min are both evaluated before the assignment, so they see only
                        // the case values and never the appended ones. decimal keeps the scale of
                        // the text it parsed, so a winning value of '3.10' is written back as
                        // '3.10' in the current culture, the same as in its case column.
                        valorHilo_LongitudTotalHilosFisicos = valorHilo_LongitudTotalHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // The Pre and Post strings are processed only under the same flags that
                        // filled them. With a flag off they are empty, and Max would throw on the
                        // empty sequence, so these checks must match the checks in the loop.
                        if (terminoPre)
                        {
                            // Both Pre strings are processed together, just as the loop filled
                            // them as a pair. Their max and min include any zeros that replaced
                            // null values.
                            listaValoresMaximos = valorHilo_LongitudTotalHilosPerifericosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorHilo_LongitudTotalHilosPerifericosPre = valorHilo_LongitudTotalHilosPerifericosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorHilo_LongitudTotalHilosAereosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorHilo_LongitudTotalHilosAereosPre = valorHilo_LongitudTotalHilosAereosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        // Every row uses the same two steps: parse the case values, then append
                        // max and min. listaValoresMaximos is reused across all rows, but each
                        // reassignment builds a new query over a new array, so no row sees another
                        // row's values.
                        listaValoresMaximos = valorHilo_LongitudTotalHilosAereos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorHilo_LongitudTotalHilosAereos = valorHilo_LongitudTotalHilosAereos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPost)
                        {
                            listaValoresMaximos = valorHilo_LongitudTotalHilosPerifericosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorHilo_LongitudTotalHilosPerifericosPost = valorHilo_LongitudTotalHilosPerifericosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorHilo_LongitudTotalHilosAereosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorHilo_LongitudTotalHilosAereosPost = valorHilo_LongitudTotalHilosAereosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        // If a case value does not parse as decimal in the current culture,
                        // decimal.Parse throws FormatException at one of these steps. Control goes
                        // to the catch, and none of the data rows below are written.
                        listaValoresMaximos = valorHilo_LongitudTotalHilosPerifericos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorHilo_LongitudTotalHilosPerifericos = valorHilo_LongitudTotalHilosPerifericos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // The total-length row is parsed as decimal even though it was built from
                        // a double. The values are compared as numbers, not as strings, so '9'
                        // ranks below '19.75'.
                        listaValoresMaximos = valorHilo_LongitudTotal.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorHilo_LongitudTotal = valorHilo_LongitudTotal + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // The velocity rows use the same steps. The minimum is appended after the
                        // maximum, matching the msgMax;msgMin order of the header.
                        listaValoresMaximos = valorIndices_VelocidadPromedioHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_VelocidadPromedioHilosFisicos = valorIndices_VelocidadPromedioHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPre)
                        {
                            listaValoresMaximos = valorIndices_VelocidadPromedioHilosPerifericosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_VelocidadPromedioHilosPerifericosPre = valorIndices_VelocidadPromedioHilosPerifericosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_VelocidadPromedioHilosAereosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_VelocidadPromedioHilosAereosPre = valorIndices_VelocidadPromedioHilosAereosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = valorIndices_VelocidadPromedioHilosAereos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_VelocidadPromedioHilosAereos = valorIndices_VelocidadPromedioHilosAereos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPost)
                        {
                            listaValoresMaximos = valorIndices_VelocidadPromedioHilosPerifericosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_VelocidadPromedioHilosPerifericosPost = valorIndices_VelocidadPromedioHilosPerifericosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_VelocidadPromedioHilosAereosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_VelocidadPromedioHilosAereosPost = valorIndices_VelocidadPromedioHilosAereosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        // The peripheral velocity row is processed whatever the two flags say,
                        // like its length counterpart.
                        listaValoresMaximos = valorIndices_VelocidadPromedioHilosPerifericos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_VelocidadPromedioHilosPerifericos = valorIndices_VelocidadPromedioHilosPerifericos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = valorIndices_VelocidadPromedioTotal.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_VelocidadPromedioTotal = valorIndices_VelocidadPromedioTotal + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // The maximum-velocity row gets its own max and min too. Its msgMax column
                        // holds the highest per-case maximum, and its msgMin column holds the
                        // lowest per-case maximum.
                        listaValoresMaximos = valorIndices_VelocidadMaxima.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_VelocidadMaxima = valorIndices_VelocidadMaxima + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // Values are compared as signed decimals, so if the helper produces
                        // negative accelerations, Min picks the most negative one, not the one
                        // closest to zero.
                        listaValoresMaximos = valorIndices_AceleracionPromedioHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_AceleracionPromedioHilosFisicos = valorIndices_AceleracionPromedioHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPre)
                        {
                            listaValoresMaximos = valorIndices_AceleracionPromedioHilosPerifericosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_AceleracionPromedioHilosPerifericosPre = valorIndices_AceleracionPromedioHilosPerifericosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_AceleracionPromedioHilosAereosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_AceleracionPromedioHilosAereosPre = valorIndices_AceleracionPromedioHilosAereosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = valorIndices_AceleracionPromedioHilosAereos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_AceleracionPromedioHilosAereos = valorIndices_AceleracionPromedioHilosAereos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPost)
                        {
                            listaValoresMaximos = valorIndices_AceleracionPromedioHilosPerifericosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_AceleracionPromedioHilosPerifericosPost = valorIndices_AceleracionPromedioHilosPerifericosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_AceleracionPromedioHilosAereosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_AceleracionPromedioHilosAereosPost = valorIndices_AceleracionPromedioHilosAereosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = valorIndices_AceleracionPromedioHilosPerifericos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_AceleracionPromedioHilosPerifericos = valorIndices_AceleracionPromedioHilosPerifericos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // Stored totals also get a max and min across cases. The msgMax column of
                        // a total row holds the largest total, which need not come from the same
                        // case as the largest phase value.
                        listaValoresMaximos = valorIndices_AceleracionPromedioTotal.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_AceleracionPromedioTotal = valorIndices_AceleracionPromedioTotal + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = valorIndices_AceleracionMaxima.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_AceleracionMaxima = valorIndices_AceleracionMaxima + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = valorIndices_NivLongitudPromedioHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NivLongitudPromedioHilosFisicos = valorIndices_NivLongitudPromedioHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPre)
                        {
                            listaValoresMaximos = valorIndices_NivLongitudPromedioHilosPerifericosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_NivLongitudPromedioHilosPerifericosPre = valorIndices_NivLongitudPromedioHilosPerifericosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_NivLongitudPromedioHilosAereosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_NivLongitudPromedioHilosAereosPre = valorIndices_NivLongitudPromedioHilosAereosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = valorIndices_NivLongitudPromedioHilosAereos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NivLongitudPromedioHilosAereos = valorIndices_NivLongitudPromedioHilosAereos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPost)
                        {
                            listaValoresMaximos = valorIndices_NivLongitudPromedioHilosPerifericosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_NivLongitudPromedioHilosPerifericosPost = valorIndices_NivLongitudPromedioHilosPerifericosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = valorIndices_NivLongitudPromedioHilosAereosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            valorIndices_NivLongitudPromedioHilosAereosPost = valorIndices_NivLongitudPromedioHilosAereosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = valorIndices_NivLongitudPromedioHilosPerifericos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NivLongitudPromedioHilosPerifericos = valorIndices_NivLongitudPromedioHilosPerifericos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = valorIndices_NivLongitudPromedioTotal.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NivLongitudPromedioTotal = valorIndices_NivLongitudPromedioTotal + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // This stage requires that tiempoParaMostrar yields text that
                        // decimal.Parse accepts. The max and min are written as plain decimal text
                        // and are not formatted again by the helper.
                        listaValoresMaximos = ValorTiempo_DuracionTotalHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorTiempo_DuracionTotalHilosFisicos = ValorTiempo_DuracionTotalHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPre)
                        {
                            listaValoresMaximos = ValorTiempo_DuracionTotalHilosPerifericosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            ValorTiempo_DuracionTotalHilosPerifericosPre = ValorTiempo_DuracionTotalHilosPerifericosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = ValorTiempo_DuracionTotalHilosAereosPre.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            ValorTiempo_DuracionTotalHilosAereosPre = ValorTiempo_DuracionTotalHilosAereosPre + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = ValorTiempo_DuracionTotalHilosAereos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorTiempo_DuracionTotalHilosAereos = ValorTiempo_DuracionTotalHilosAereos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        if (terminoPost)
                        {
                            listaValoresMaximos = ValorTiempo_DuracionTotalHilosPerifericosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            ValorTiempo_DuracionTotalHilosPerifericosPost = ValorTiempo_DuracionTotalHilosPerifericosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                            listaValoresMaximos = ValorTiempo_DuracionTotalHilosAereosPost.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                            ValorTiempo_DuracionTotalHilosAereosPost = ValorTiempo_DuracionTotalHilosAereosPost + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();
                        }

                        listaValoresMaximos = ValorTiempo_DuracionTotalHilosPerifericos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorTiempo_DuracionTotalHilosPerifericos = ValorTiempo_DuracionTotalHilosPerifericos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = ValorTiempo_DuracionTotal.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorTiempo_DuracionTotal = ValorTiempo_DuracionTotal + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = ValorPresion_PresionPromedioHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorPresion_PresionPromedioHilosFisicos = ValorPresion_PresionPromedioHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // Maximum pressure and the Nip rows below use the same steps, and the
                        // flags apply to none of them.
                        listaValoresMaximos = ValorPresion_PresionMaxima.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        ValorPresion_PresionMaxima = ValorPresion_PresionMaxima + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // The Nip rows are the last to get their max and min. After this, every
                        // included string has the form 'v1;...;vN;max;min' and is ready to be
                        // written.
                        listaValoresMaximos = valorIndices_NipLongitudPromedioHilosFisicos.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NipLongitudPromedioHilosFisicos = valorIndices_NipLongitudPromedioHilosFisicos + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        listaValoresMaximos = valorIndices_NipLongitudMaxima.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)).Select(s => decimal.Parse(s));
                        valorIndices_NipLongitudMaxima = valorIndices_NipLongitudMaxima + listaValoresMaximos.Max(s => s).ToString() + ";" + listaValoresMaximos.Min(s => s).ToString();

                        // Each row is written as '<group label> - <phase label>;' followed by its
                        // value string. The first field therefore combines two localized
                        // resources, and the remaining N + 2 fields line up under the header. No
                        // field is quoted, so a ';' inside any resource text or formatted value
                        // would split it into extra columns.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + valorHilo_LongitudTotalHilosFisicos);
                        // These writes use the same flags as the loop and the max and min stage.
                        // Writing a Pre row with the flag off would produce a label with no values
                        // after it.
                        if (terminoPre)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + valorHilo_LongitudTotalHilosPerifericosPre);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + valorHilo_LongitudTotalHilosAereosPre);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + valorHilo_LongitudTotalHilosAereos);
                        if (terminoPost)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + valorHilo_LongitudTotalHilosPerifericosPost);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + valorHilo_LongitudTotalHilosAereosPost);
                        }
                        // The lblFasesPeri row carries the longitudTotalHilosPerifericos values
                        // and is always written.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + valorHilo_LongitudTotalHilosPerifericos);

                        // The total row carries the sums built in the loop from all seven phase
                        // lengths, which include Pre and Post even when their own rows are absent.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + valorHilo_LongitudTotal);

                        // The velocity group writes the same phase rows, then its stored total and
                        // the lblPtoMax row with velocidadMaxima. That is nine rows when both
                        // flags are set and five when neither is.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + valorIndices_VelocidadPromedioHilosFisicos);
                        if (terminoPre)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + valorIndices_VelocidadPromedioHilosPerifericosPre);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + valorIndices_VelocidadPromedioHilosAereosPre);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + valorIndices_VelocidadPromedioHilosAereos);
                        if (terminoPost)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + valorIndices_VelocidadPromedioHilosPerifericosPost);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + valorIndices_VelocidadPromedioHilosAereosPost);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + valorIndices_VelocidadPromedioHilosPerifericos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + valorIndices_VelocidadPromedioTotal);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + valorIndices_VelocidadMaxima);

                        // The acceleration rows have the same layout and row counts as the
                        // velocity rows.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + valorIndices_AceleracionPromedioHilosFisicos);
                        if (terminoPre)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + valorIndices_AceleracionPromedioHilosPerifericosPre);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + valorIndices_AceleracionPromedioHilosAereosPre);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + valorIndices_AceleracionPromedioHilosAereos);
                        if (terminoPost)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + valorIndices_AceleracionPromedioHilosPerifericosPost);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + valorIndices_AceleracionPromedioHilosAereosPost);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + valorIndices_AceleracionPromedioHilosPerifericos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + valorIndices_AceleracionPromedioTotal);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + valorIndices_AceleracionMaxima);

                        // The Niv rows stop at the total: eight rows with both flags set and four
                        // with neither.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + valorIndices_NivLongitudPromedioHilosFisicos);
                        if (terminoPre)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + valorIndices_NivLongitudPromedioHilosPerifericosPre);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + valorIndices_NivLongitudPromedioHilosAereosPre);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + valorIndices_NivLongitudPromedioHilosAereos);
                        if (terminoPost)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + valorIndices_NivLongitudPromedioHilosPerifericosPost);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + valorIndices_NivLongitudPromedioHilosAereosPost);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + valorIndices_NivLongitudPromedioHilosPerifericos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNiv") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + valorIndices_NivLongitudPromedioTotal);

                        // The time rows have the same layout as the length and Niv rows, eight
                        // rows or four depending on the flags.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + ValorTiempo_DuracionTotalHilosFisicos);
                        if (terminoPre)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + ValorTiempo_DuracionTotalHilosPerifericosPre);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + ValorTiempo_DuracionTotalHilosAereosPre);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + ValorTiempo_DuracionTotalHilosAereos);
                        if (terminoPost)
                        {
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + ValorTiempo_DuracionTotalHilosPerifericosPost);
                            sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + ValorTiempo_DuracionTotalHilosAereosPost);
                        }
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + ValorTiempo_DuracionTotalHilosPerifericos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + ValorTiempo_DuracionTotal);

                        // The pressure group writes the presionPromedioHilosFisicos values under
                        // the lblTotal label and the presionMaxima values under lblPtoMax; neither
                        // flag changes these two rows.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTituloPresion") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + ValorPresion_PresionPromedioHilosFisicos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblTituloPresion") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + ValorPresion_PresionMaxima);

                        // The Nip pair ends the table, with the physical-phase label on the
                        // average row and lblPtoMax on the maximum row.
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNip") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + valorIndices_NipLongitudPromedioHilosFisicos);
                        sw.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNip") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + valorIndices_NipLongitudMaxima);


                        // Close flushes the buffered text and releases the file. Until this call
                        // the data may still sit in the writer's buffer, which is why the success
                        // message comes only after it.
                        sw.Close();

                        // The completion message appears only after a confirmed save. A cancelled
                        // dialog or an empty case list produces no message.
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), string.Empty, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure reaches the user through the MostrarMensaje overload that takes
                // the exception. The event handler then returns normally and does not rethrow.
                MostrarMensaje(ex);
            }
        }
        #endregion
    }
}
