/*
 * Exports the cases loaded in the comparison form to a semicolon-separated CSV file that the user
 * picks in a save dialog. The click handler first builds a header with one value column per case
 * plus percentage columns. It then walks listaCasos once and keeps one string per metric row. For
 * each case it appends the formatted value and, from the second case on, the comparison
 * percentages returned by CalcularPorcentajeComparacion. Whether Pre and Post phase rows appear
 * depends on two flags computed once from all cases. After the loop the strings are written row by
 * row under localized labels, the stream is closed and a completion message is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using dallalor.Core.Models;
using dallalor.Core.Helpers;
using dallalor.Core.Enums;
using dallalor.Core.Resources;
using System.IO;
using System.Text;

namespace dallalor.Desktop.Forms {
    public partial class frmComparacion : BaseForm {

        #region Eventos generales
        #region Exportar

        /// <summary>
        /// Writes one semicolon-separated CSV row per metric and phase, with one column block per
        /// case. Nothing happens when there are no cases or the dialog is cancelled. Any exception
        /// is reported through MostrarMensaje rather than rethrown.
        /// </summary>
        private void tsExportarComparado_Click(object sender, EventArgs e) {
            // The whole export runs inside this try, including the dialog, the header and every
            // data row. A failure at any step skips the remaining rows and the completion message
            // and goes straight to the catch at the end.
            try {
                // The Count check also guarantees that listaCasos[0] exists when the loop later
                // reads the first case as a comparison reference. With a single case the loop
                // never enters its comparison branch, so the file holds only one value column per
                // row.
                if (listaCasos != null && listaCasos.Count > 0) {
                    // A new dialog object is created on each click, and its properties are set
                    // before ShowDialog so that the suggested name and the filter are in place
                    // when the dialog opens.
                    SaveFileDialog frm = new SaveFileDialog();
                    frm.DefaultExt = ".csv";
                    // The filter text is built from DefaultExt as read back from the dialog, so it
                    // follows the value set on the line above. The suggested FileName below
                    // appends its own literal ".csv" instead, so both must be changed if the
                    // format changes.
                    frm.Filter = "CSV file | *" + frm.DefaultExt;
                    // The default name is the timestamp, the case count and a localized suffix.
                    // "hh" is the 12-hour clock, so morning and evening exports at the same clock
                    // time get the same suggested name.
                    frm.FileName = DateTime.Now.ToString("yyyy-MM-dd--hh-mm-ss") + "--" + listaCasos.Count.ToString() + "-" + ResourceLocalize.ObtenerRecurso("nombreArchivoExportarComparado") + ".csv";
                    // ShowDialog is modal, so the rest of the export runs only after the user
                    // closes the dialog. The chosen path is then read back from frm.FileName.
                    System.Windows.Forms.DialogResult dr = frm.ShowDialog();
                    // An empty FileName is also rejected, although the dialog returned OK.
                    if (frm.FileName.Length > 0 && dr == System.Windows.Forms.DialogResult.OK) {
                        // The file is overwritten (append is false). Encoding.UTF8 writes a
                        // byte-order mark, which lets spreadsheet programs detect accented labels.
                        StreamWriter myStream = new StreamWriter(frm.FileName, false, Encoding.UTF8);
                        // titulo collects every header cell after the first label. It is built
                        // completely before any data is read, so the header line is the first line
                        // written to the file.
                        string titulo = "";
                        // Header columns per case, counted from 1: the case value, then from case
                        // 3 on "% 1 y i", then from case 2 on "% (i-1) y i". For three cases this
                        // gives Caso 1; Caso 2; %1y2; Caso 3; %1y3; %2y3. The data loop below must
                        // append values in exactly this order, or percentages land under the wrong
                        // heading.
                        for (int i = 1; i <= listaCasos.Count; i++) {
                            // Every case adds this value heading, so the header has exactly one
                            // value column per case, numbered from 1 in list order.
                            titulo += string.Format(";{0} {1}", ResourceLocalize.ObtenerRecurso("CASO"), i);
                            // The first case has nothing to compare with, so percentage headings
                            // start at the second case. This mirrors the i >= 1 test on the
                            // zero-based index in the data loop below.
                            if (i >= 2) {
                                // Case 2 gets no "1 y i" column because its previous case is case
                                // 1, so that comparison would repeat the "(i-1) y i" column.
                                if (i - 1 > 1) {
                                    // For i = 3 this adds a heading that compares case 1 with case
                                    // 3. It is placed before the heading that compares case 2 with
                                    // case 3, and the data loop appends the first-case percentage
                                    // first for the same reason.
                                    titulo += string.Format(";% {0} 1 y {1}", ResourceLocalize.ObtenerRecurso("msgComparativa"), i);
                                }
                                // This heading is added for every case from the second on. For i =
                                // 2 it compares case 1 with case 2, and it is that case's only
                                // percentage column. In total, n cases give n + (n - 1) + (n - 2)
                                // columns when n is two or more. For four cases that is 4 + 3 + 2
                                // = 9.
                                titulo += string.Format(";% {0} {1} y {2}", ResourceLocalize.ObtenerRecurso("msgComparativa"), i - 1, i);
                            }
                        }
                        // The first header cell is the row-label column. titulo already begins
                        // with ";" for the first case.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("msgDato") + titulo);
                        // Length accumulators: eight strings, four of them guarded by the Pre or
                        // Post flags. Each starts empty and receives one ";"-terminated cell per
                        // header column while the loop runs, so its final content is the whole row
                        // after its label.
                        string _lonTotalHilosFisicos = "";
                        string _lonTotalHilosPerifericosPre = "";
                        string _lonTotalHilosAereosPre = "";
                        string _lonTotalHilosAereos = "";
                        string _lonTotalHilosPerifericosPost = "";
                        string _lonTotalHilosAereosPost = "";
                        string _lonTotalHilosPerifericos = "";
                        // longitudTotal is the only length row whose values are computed in the
                        // loop instead of being read from a single field of the case data.
                        string longitudTotal = "";
                        // Speed accumulators: nine strings, four of them phase-dependent. Unlike
                        // the length group, this group includes a maximum row.
                        string _velPromTotalHilosFisicos = "";
                        string _velPromTotalHilosPerifericosPre = "";
                        string _velPromTotalHilosAereosPre = "";
                        string _velPromTotalHilosAereos = "";
                        string _velPromTotalHilosPerifericosPost = "";
                        string _velPromTotalHilosAereosPost = "";
                        string _velPromTotalHilosPerifericosPromedio = "";
                        string _velPromTotal = "";
                        string _velMaxTotal = "";
                        // Acceleration accumulators follow the same nine-string layout as speed,
                        // including a maximum row.
                        string _aceTotalHilosFisicos = "";
                        string _aceTotalHilosPerifericosPre = "";
                        string _aceTotalHilosAereosPre = "";
                        string _aceTotalHilosAereos = "";
                        string _aceTotalHilosPerifericosPost = "";
                        string _aceTotalHilosAereosPost = "";
                        string _aceTotalHilosPerifericosPromedio = "";
                        string _aceTotal = "";
                        string _aceMaxTotal = "";
                        // nivPromedio accumulators: eight strings, filled in the loop with the
                        // same phase pattern as the groups above.
                        string _nvPromTotalHilosFisicos = "";
                        string _nvPromTotalHilosPerifericosPre = "";
                        string _nvPromTotalHilosAereosPre = "";
                        string _nvPromTotalHilosAereos = "";
                        string _nvPromTotalHilosPerifericosPost = "";
                        string _nvPromTotalHilosAereosPost = "";
                        string _nvPromHilosPerifericosPromedio = "";
                        string _nvPromTotal = "";
                        // nivLongitud accumulators: eight strings. Their values are formatted by
                        // nivLongitudParaMostrar and compared with the NIV_LONGITUD kind.
                        string _nvLongitudTotalHilosFisicos = "";
                        string _nvLongitudTotalHilosPerifericosPre = "";
                        string _nvLongitudTotalHilosAereosPre = "";
                        string _nvLongitudTotalHilosAereos = "";
                        string _nvLongitudTotalHilosPerifericosPost = "";
                        string _nvLongitudTotalHilosAereosPost = "";
                        string _nvLongitudTotalHilosPerifericosPromedio = "";
                        string _nvLongitudTotal = "";
                        // Duration accumulators: eight strings, formatted by tiempoParaMostrar and
                        // compared with the TIEMPO kind.
                        string _duracionTotalHilosFisicos = "";
                        string _duracionTotalHilosPerifericosPre = "";
                        string _duracionTotalHilosAereosPre = "";
                        string _duracionTotalHilosAereos = "";
                        string _duracionTotalHilosPerifericosPost = "";
                        string _duracionTotalHilosAereosPost = "";
                        string _duracionTotalHilosPerifericos = "";
                        string _duracionTotalHilos = "";
                        // The average pressure string is filled from the physical-thread average
                        // field, and the maximum string below is filled from presionMaxima.
                        string _presionTotalMedia = "";
                        string _presionTotalMaxima = "";
                        string nipHilosFisicosPromedio = "";
                        string nipVelocidadMaxima = "";
                        string nipListaLongitudPromedio = "";
                        string nipListaLongitudMaxima = "";
                        // Pre and Post phase rows are emitted for all cases if any single case has
                        // that phase. This keeps every row the same width.
                        bool vieneList = listaCasos.Any(f => f.InmaterialesPre);
                        // This flag is computed separately from the Pre flag, so a comparison can
                        // show Pre rows without Post rows or the reverse, depending on which
                        // phases the cases carry.
                        bool vieneListaPost = listaCasos.Any(f => f.InmaterialesPost);
                        // Every accumulated string receives the same number of ";"-terminated
                        // cells per case, in the header's order. Each row therefore ends with a
                        // trailing separator, and each metric row lines up with the header.
                        for (int i = 0; i < listaCasos.Count; i++) {
                            // For each string, case i's value cell is appended first and its
                            // percentage cells later in the same iteration, before case i + 1 is
                            // reached. Each string therefore follows the header order Caso i, "% 1
                            // y i", "% (i-1) y i", Caso i + 1.
                            _lonTotalHilosFisicos += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosFisicos) + ";";
                            // Cases without Pre data fall back to GetValueOrDefault, so they show
                            // the formatted zero value. They also enter the percentage comparisons
                            // as zero.
                            if (vieneList) {
                                _lonTotalHilosPerifericosPre += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault()) + ";"; ;
                                // The peripheral and aerial Pre strings are filled together under
                                // one flag, so they always end up with the same number of cells.
                                _lonTotalHilosAereosPre += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            // Aerial length is not nullable and is appended for every case,
                            // whatever the phase flags say.
                            _lonTotalHilosAereos += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereos) + ";";
                            // Same rule as for Pre: the rows appear if any case has Post data, and
                            // cases lacking it contribute zero.
                            if (vieneListaPost) {
                                // Post values are read with GetValueOrDefault exactly like the Pre
                                // values, so a null Post length is formatted the same way as a
                                // zero.
                                _lonTotalHilosPerifericosPost += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault()) + ";"; ;
                                _lonTotalHilosAereosPost += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault()) + ";";
                            }
                            // The peripheral length total is one of the three addends of _ltotal
                            // below, together with the physical and aerial totals.
                            _lonTotalHilosPerifericos += Formato.distanciaParaMostrar(listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericos) + ";";
                            // Total length is the sum of the physical, aerial and peripheral
                            // totals, for example 10 + 2 + 3 = 15. The Pre and Post lengths are
                            // not added here.
                            double _ltotal = listaCasos[i].Grafo.Informacion.longitudTotalHilosFisicos + listaCasos[i].Grafo.Informacion.longitudTotalHilosAereos + listaCasos[i].Grafo.Informacion.longitudTotalHilosPerifericos;
                            // _ltotal stays in scope for the comparison branch later in this
                            // iteration, where it is the current case's side of both total-length
                            // percentages. It must be computed before that branch runs.
                            longitudTotal += Formato.distanciaParaMostrar(_ltotal) + ";";
                            // Speed rows start here. Every speed value goes through
                            // velocidadParaMostrar, and the matching percentages later pass
                            // enTipoDato.VELOCIDAD.
                            _velPromTotalHilosFisicos += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosFisicos) + ";";
                            if (vieneList) {
                                _velPromTotalHilosPerifericosPre += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault()) + ";";
                                _velPromTotalHilosAereosPre += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            _velPromTotalHilosAereos += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereos) + ";";
                            if (vieneListaPost) {
                                _velPromTotalHilosPerifericosPost += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault()) + ";";
                                _velPromTotalHilosAereosPost += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault()) + ";";
                            }
                            // The peripheral speed average is later written under the lblFasesPeri
                            // label of the speed group.
                            _velPromTotalHilosPerifericosPromedio += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioHilosPerifericos) + ";";
                            // The overall average speed is read directly from the case data. It is
                            // not built from the phase values the way the length total is.
                            _velPromTotal += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadPromedioTotal) + ";";
                            // The maximum speed becomes the speed group's lblPtoMax row, a row
                            // that the length group does not have.
                            _velMaxTotal += Formato.velocidadParaMostrar(listaCasos[i].Grafo.Informacion.velocidadMaxima) + ";";

                            // Acceleration follows the same phase order as speed: physical, Pre,
                            // aerial, Post, peripheral average, total and maximum.
                            _aceTotalHilosFisicos += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosFisicos) + ";";
                            if (vieneList) {
                                _aceTotalHilosPerifericosPre += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault()) + ";";
                                _aceTotalHilosAereosPre += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            _aceTotalHilosAereos += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereos) + ";";
                            if (vieneListaPost) {
                                _aceTotalHilosPerifericosPost += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault()) + ";";
                                _aceTotalHilosAereosPost += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault()) + ";";
                            }
                            _aceTotalHilosPerifericosPromedio += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioHilosPerifericos) + ";";
                            _aceTotal += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionPromedioTotal) + ";";
                            // The maximum acceleration is the last acceleration cell for this
                            // case, and it feeds the lblPtoMax row of the acceleration group.
                            _aceMaxTotal += Formato.aceleracionParaMostrar(listaCasos[i].Grafo.Informacion.aceleracionMaxima) + ";";
                            // The explicit double casts make the value match the formatter's
                            // double parameter.
                            _nvPromTotalHilosFisicos += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosFisicos) + ";";
                            if (vieneList) {
                                _nvPromTotalHilosPerifericosPre += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault()) + ";";
                                _nvPromTotalHilosAereosPre += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            _nvPromTotalHilosAereos += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosAereos) + ";";
                            if (vieneListaPost) {
                                _nvPromTotalHilosPerifericosPost += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault()) + ";";
                                _nvPromTotalHilosAereosPost += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault()) + ";";
                            }
                            _nvPromHilosPerifericosPromedio += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioHilosPerifericos) + ";";
                            _nvPromTotal += Formato.nivParaMostrar((double)listaCasos[i].Grafo.Informacion.nivPromedioTotal) + ";";
                            // The nivLongitud group feeds the lblIndNivLongitud rows. Its values
                            // are passed without the double cast used for the nivPromedio group
                            // just above.
                            _nvLongitudTotalHilosFisicos += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosFisicos) + ";";
                            if (vieneList) {
                                _nvLongitudTotalHilosPerifericosPre += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault()) + ";";
                                _nvLongitudTotalHilosAereosPre += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            _nvLongitudTotalHilosAereos += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereos) + ";";
                            if (vieneListaPost) {
                                // In this Post block the aerial cell is appended before the
                                // peripheral one. Each string still receives exactly one cell, so
                                // the order of these two statements does not change the output.
                                _nvLongitudTotalHilosAereosPost += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosAereosPost.GetValueOrDefault()) + ";";
                                _nvLongitudTotalHilosPerifericosPost += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault()) + ";";
                            }
                            _nvLongitudTotalHilosPerifericosPromedio += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioHilosPerifericos) + ";";
                            _nvLongitudTotal += Formato.nivLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nivLongitudPromedioTotal) + ";";
                            // Durations use tiempoParaMostrar. The physical, aerial and peripheral
                            // durations are passed as they are, while duracionTotal is cast to
                            // double first.
                            _duracionTotalHilosFisicos += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosFisicos) + ";";
                            if (vieneList) {
                                _duracionTotalHilosPerifericosPre += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault()) + ";";
                                _duracionTotalHilosAereosPre += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault()) + ";";
                            }
                            _duracionTotalHilosAereos += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereos) + ";";
                            if (vieneListaPost) {
                                _duracionTotalHilosPerifericosPost += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault()) + ";";
                                _duracionTotalHilosAereosPost += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault()) + ";";
                            }
                            _duracionTotalHilosPerifericos += Formato.tiempoParaMostrar(listaCasos[i].Grafo.Informacion.duracionTotalHilosPerifericos) + ";";
                            _duracionTotalHilos += Formato.tiempoParaMostrar((double)listaCasos[i].Grafo.Informacion.duracionTotal) + ";";
                            // The "total" pressure row takes its values from the physical-thread
                            // average.
                            _presionTotalMedia += Formato.presionParaMostrar(listaCasos[i].Grafo.Informacion.presionPromedioHilosFisicos) + ";";
                            // presionMaxima is cast to double before formatting, and the
                            // percentage calls later pass the same field without a cast.
                            _presionTotalMaxima += Formato.presionParaMostrar((double)listaCasos[i].Grafo.Informacion.presionMaxima) + ";";
                            // The nip values are appended for every case like the other metrics,
                            // so these strings keep the same width as the header.
                            nipHilosFisicosPromedio += Formato.nipParaMostrar(listaCasos[i].Grafo.Informacion.nipPromedioHilosFisicos) + ";";
                            nipVelocidadMaxima += Formato.nipParaMostrar(listaCasos[i].Grafo.Informacion.nipLongitudMaxima) + ";";
                            // Formatted with nipLongitudParaMostrar, these two values feed the
                            // lblIndNipLongitud rows at the end of the file.
                            nipListaLongitudPromedio += Formato.nipLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nipLongitudPromedioHilosFisicos) + ";";
                            nipListaLongitudMaxima += Formato.nipLongitudParaMostrar(listaCasos[i].Grafo.Informacion.nipLongitudMaxima) + ";";
                            //valores para calcular
                            if (i >= 1) {
                                // Despite its name, this holds the current case's data. It is the
                                // second argument of every CalcularPorcentajeComparacion call
                                // below, and the first argument is the reference case.
                                InformacionGrafo grafoAnteriorUnoParaCalcular = listaCasos[i].Grafo.Informacion;
                                // Only from the third case (index 2) on is there a separate
                                // "against the first case" column. This matches the i - 1 > 1 test
                                // in the header, which uses 1-based numbering.
                                if (i - 1 > 0) {
                                    // From index 2 on, the first case is read on every iteration.
                                    // It is the first argument, the reference, of every call in
                                    // this block, and the current case is always the second
                                    // argument.
                                    InformacionGrafo grafoPrimeroParaCalcular = listaCasos[0].Grafo.Informacion;
                                    // Each metric gets its first-case percentage cell here, before
                                    // the previous-case cell appended further down, matching the
                                    // header order of "% 1 y i" followed by "% (i-1) y i".
                                    _lonTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosFisicos, grafoAnteriorUnoParaCalcular.longitudTotalHilosFisicos, enTipoDato.HILO) + ";";
                                    if (vieneList) {
                                        // These calls sit under the same vieneList check as the
                                        // value cells. Pre strings therefore get percentage cells
                                        // exactly when they got value cells, and stay aligned with
                                        // the header.
                                        _lonTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericosPre.GetValueOrDefault(), enTipoDato.HILO) + ";"; ;
                                        _lonTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosAereosPre.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                    }
                                    _lonTotalHilosAereos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosAereos, grafoAnteriorUnoParaCalcular.longitudTotalHilosAereos, enTipoDato.HILO) + ";";
                                    if (vieneListaPost) {
                                        _lonTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericosPost.GetValueOrDefault(), enTipoDato.HILO) + ";"; ;
                                        _lonTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosAereosPost.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                    }
                                    // The peripheral percentage is appended on every pass through
                                    // this block, whatever the phase flags say, like the physical
                                    // and aerial ones.
                                    _lonTotalHilosPerifericos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.longitudTotalHilosPerifericos, grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericos, enTipoDato.HILO) + ";";
                                    // This rebuilds the first case's total the same way as
                                    // _ltotal, so that the percentage compares like with like.
                                    double _ltotalPrimero = grafoPrimeroParaCalcular.longitudTotalHilosFisicos + grafoPrimeroParaCalcular.longitudTotalHilosAereos + grafoPrimeroParaCalcular.longitudTotalHilosPerifericos;
                                    // _ltotal is still the current case's sum from earlier in this
                                    // iteration.
                                    longitudTotal += CalcularPorcentajeComparacion(_ltotalPrimero, _ltotal, enTipoDato.HILO) + ";";
                                    // Speed percentages pass enTipoDato.VELOCIDAD, which tells
                                    // CalcularPorcentajeComparacion what kind of metric it is
                                    // comparing. Each metric group below passes its own kind.
                                    _velPromTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosFisicos, enTipoDato.VELOCIDAD) + ";";
                                    if (vieneList) {
                                        _velPromTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                        _velPromTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                    }
                                    _velPromTotalHilosAereos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosAereos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereos, enTipoDato.VELOCIDAD) + ";";
                                    if (vieneListaPost) {
                                        _velPromTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                        _velPromTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                    }
                                    _velPromTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioHilosPerifericos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericos, enTipoDato.VELOCIDAD) + ";";
                                    _velPromTotal += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadPromedioTotal, grafoAnteriorUnoParaCalcular.velocidadPromedioTotal, enTipoDato.VELOCIDAD) + ";";
                                    // The maximum-speed percentage completes the first-case cells
                                    // of the speed group, so all nine speed strings gain one cell
                                    // each here.
                                    _velMaxTotal += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.velocidadMaxima, grafoAnteriorUnoParaCalcular.velocidadMaxima, enTipoDato.VELOCIDAD) + ";";
                                    _aceTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosFisicos, enTipoDato.ACELERACION) + ";";
                                    if (vieneList) {
                                        _aceTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                        _aceTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                    }
                                    _aceTotalHilosAereos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosAereos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereos, enTipoDato.ACELERACION) + ";";
                                    if (vieneListaPost) {
                                        _aceTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                        _aceTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                    }
                                    _aceTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioHilosPerifericos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericos, enTipoDato.ACELERACION) + ";";
                                    _aceTotal += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionPromedioTotal, grafoAnteriorUnoParaCalcular.aceleracionPromedioTotal, enTipoDato.ACELERACION) + ";";
                                    // The acceleration group uses ACELERACION for all nine of its
                                    // percentages, matching the aceleracionParaMostrar formatting
                                    // of its values.
                                    _aceMaxTotal += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.aceleracionMaxima, grafoAnteriorUnoParaCalcular.aceleracionMaxima, enTipoDato.ACELERACION) + ";";
                                    _nvPromTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nivPromedioHilosFisicos, enTipoDato.NIV) + ";";
                                    if (vieneList) {
                                        _nvPromTotalHilosPerifericosPre += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosPerifericosPre.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                        _nvPromTotalHilosAereosPre += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosAereosPre.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                    }
                                    _nvPromTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosAereos, (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereos, enTipoDato.NIV) + ";";
                                    if (vieneListaPost) {
                                        _nvPromTotalHilosPerifericosPost += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosPerifericosPost.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                        _nvPromTotalHilosAereosPost += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosAereosPost.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                    } _nvPromHilosPerifericosPromedio += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericos, enTipoDato.NIV) + ";";
                                    _nvPromTotal += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivPromedioTotal, (double)grafoAnteriorUnoParaCalcular.nivPromedioTotal, enTipoDato.NIV) + ";";
                                    // NIV_LONGITUD is passed for the nivLongitud group, a
                                    // different kind from the NIV used for the nivPromedio group
                                    // just above.
                                    _nvLongitudTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivLongitudPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosFisicos, enTipoDato.NIV_LONGITUD) + ";";
                                    if (vieneList) {
                                        _nvLongitudTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                        _nvLongitudTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivLongitudPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                    }
                                    _nvLongitudTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivLongitudPromedioHilosAereos, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereos, enTipoDato.NIV_LONGITUD) + ";";
                                    if (vieneListaPost) {
                                        _nvLongitudTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                        _nvLongitudTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nivLongitudPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                    }
                                    _nvLongitudTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivLongitudPromedioHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericos, enTipoDato.NIV_LONGITUD) + ";";
                                    _nvLongitudTotal += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.nivLongitudPromedioTotal, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioTotal, enTipoDato.NIV_LONGITUD) + ";";
                                    // TIEMPO is passed for all duration percentages, including the
                                    // physical, aerial, peripheral and total ones.
                                    _duracionTotalHilosFisicos += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.duracionTotalHilosFisicos, grafoAnteriorUnoParaCalcular.duracionTotalHilosFisicos, enTipoDato.TIEMPO) + ";";
                                    if (vieneList) {
                                        _duracionTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.duracionTotalHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericosPre.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                        _duracionTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.duracionTotalHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosAereosPre.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                    }
                                    _duracionTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.duracionTotalHilosAereos, (double)grafoAnteriorUnoParaCalcular.duracionTotalHilosAereos, enTipoDato.TIEMPO) + ";";
                                    if (vieneListaPost) {
                                        _duracionTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.duracionTotalHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericosPost.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                        _duracionTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.duracionTotalHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosAereosPost.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                    }
                                    _duracionTotalHilosPerifericos += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.duracionTotalHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericos, enTipoDato.TIEMPO) + ";";
                                    _duracionTotalHilos += CalcularPorcentajeComparacion((double)grafoPrimeroParaCalcular.duracionTotal, (double)grafoAnteriorUnoParaCalcular.duracionTotal, enTipoDato.TIEMPO) + ";";
                                    // Pressure compares the physical-thread average and the
                                    // maximum, the same two fields that supplied the value cells.
                                    _presionTotalMedia += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.presionPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.presionPromedioHilosFisicos, enTipoDato.PRESION) + ";";
                                    _presionTotalMaxima += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.presionMaxima, grafoAnteriorUnoParaCalcular.presionMaxima, enTipoDato.PRESION) + ";";
                                    // NIP is passed for the two nip value percentages and
                                    // NIP_LONGITUD for the two nip length ones.
                                    nipHilosFisicosPromedio += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nipPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nipPromedioHilosFisicos, enTipoDato.NIP) + ";";
                                    nipVelocidadMaxima += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nipMaxima, grafoAnteriorUnoParaCalcular.nipMaxima, enTipoDato.NIP) + ";";
                                    nipListaLongitudPromedio += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nipLongitudPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nipLongitudPromedioHilosFisicos, enTipoDato.NIP_LONGITUD) + ";";
                                    nipListaLongitudMaxima += CalcularPorcentajeComparacion(grafoPrimeroParaCalcular.nipLongitudMaxima, grafoAnteriorUnoParaCalcular.nipLongitudMaxima, enTipoDato.NIP_LONGITUD) + ";";
                                }
                                // This holds the immediately preceding case, the reference for the
                                // "(i-1) y i" column. Its cell is appended after the "1 y i" cell,
                                // as the header orders them.
                                InformacionGrafo grafoAnteriorUnoParaCalcular2 = listaCasos[i - 1].Grafo.Informacion;

                                // Previous-case percentages begin here and are appended for every
                                // case from index 1 on. For the second case this is the only
                                // percentage cell in each row. The current case stays the second
                                // argument, so only the reference changes between the two blocks.
                                _lonTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosFisicos, grafoAnteriorUnoParaCalcular.longitudTotalHilosFisicos, enTipoDato.HILO) + ";";
                                if (vieneList) {
                                    // The Pre percentages against the previous case stay under the
                                    // Pre flag for the same alignment reason as in the first-case
                                    // block.
                                    _lonTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericosPre.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                    _lonTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosAereosPre.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                }
                                _lonTotalHilosAereos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosAereos, grafoAnteriorUnoParaCalcular.longitudTotalHilosAereos, enTipoDato.HILO) + ";";
                                if (vieneListaPost) {
                                    _lonTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericosPost.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                    _lonTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.longitudTotalHilosAereosPost.GetValueOrDefault(), enTipoDato.HILO) + ";";
                                }
                                // The peripheral comparison with the previous case is appended on
                                // every pass, matching the unconditional peripheral value cell.
                                _lonTotalHilosPerifericos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.longitudTotalHilosPerifericos, grafoAnteriorUnoParaCalcular.longitudTotalHilosPerifericos, enTipoDato.HILO) + ";";
                                // This is the previous case's total, built from the same three
                                // components as _ltotal.
                                double _ltotalPrimero2 = grafoAnteriorUnoParaCalcular2.longitudTotalHilosFisicos + grafoAnteriorUnoParaCalcular2.longitudTotalHilosAereos + grafoAnteriorUnoParaCalcular2.longitudTotalHilosPerifericos;
                                // For example, a previous case of 10 + 2 + 3 = 15 and a current
                                // case of 12 + 2 + 4 = 18 pass 15 as the reference and 18 as the
                                // compared value.
                                longitudTotal += CalcularPorcentajeComparacion(_ltotalPrimero2, _ltotal, enTipoDato.HILO) + ";";
                                // The speed group now gets its previous-case cells in the same
                                // order as its first-case cells: physical, Pre, aerial, Post,
                                // peripheral, total and maximum.
                                _velPromTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosFisicos, enTipoDato.VELOCIDAD) + ";";
                                if (vieneList) {
                                    _velPromTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                    _velPromTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                }
                                _velPromTotalHilosAereos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosAereos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereos, enTipoDato.VELOCIDAD) + ";";
                                if (vieneListaPost) {
                                    _velPromTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                    _velPromTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.velocidadPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.VELOCIDAD) + ";";
                                }
                                _velPromTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioHilosPerifericos, grafoAnteriorUnoParaCalcular.velocidadPromedioHilosPerifericos, enTipoDato.VELOCIDAD) + ";";
                                // The overall average speed is compared field to field; it is
                                // never recomputed from the phase values.
                                _velPromTotal += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadPromedioTotal, grafoAnteriorUnoParaCalcular.velocidadPromedioTotal, enTipoDato.VELOCIDAD) + ";";
                                _velMaxTotal += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.velocidadMaxima, grafoAnteriorUnoParaCalcular.velocidadMaxima, enTipoDato.VELOCIDAD) + ";";
                                _aceTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosFisicos, enTipoDato.ACELERACION) + ";";
                                if (vieneList) {
                                    _aceTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                    _aceTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                }
                                _aceTotalHilosAereos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosAereos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereos, enTipoDato.ACELERACION) + ";";
                                if (vieneListaPost) {
                                    _aceTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                    _aceTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.ACELERACION) + ";";
                                }
                                _aceTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioHilosPerifericos, grafoAnteriorUnoParaCalcular.aceleracionPromedioHilosPerifericos, enTipoDato.ACELERACION) + ";";
                                _aceTotal += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionPromedioTotal, grafoAnteriorUnoParaCalcular.aceleracionPromedioTotal, enTipoDato.ACELERACION) + ";";
                                // The maximum-acceleration comparison closes the previous-case
                                // cells for the acceleration group.
                                _aceMaxTotal += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.aceleracionMaxima, grafoAnteriorUnoParaCalcular.aceleracionMaxima, enTipoDato.ACELERACION) + ";";
                                _nvPromTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nivPromedioHilosFisicos, enTipoDato.NIV) + ";";
                                if (vieneList) {
                                    _nvPromTotalHilosPerifericosPre += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosPerifericosPre.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                    _nvPromTotalHilosAereosPre += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosAereosPre.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                }
                                _nvPromTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosAereos, (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereos, enTipoDato.NIV) + ";";
                                if (vieneListaPost) {
                                    _nvPromTotalHilosPerifericosPost += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosPerifericosPost.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                    _nvPromTotalHilosAereosPost += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosAereosPost.GetValueOrDefault(), (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.NIV) + ";";
                                }
                                _nvPromHilosPerifericosPromedio += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.nivPromedioHilosPerifericos, enTipoDato.NIV) + ";";
                                // The nivPromedio values are cast to double on both sides, as in
                                // the first-case block, so both blocks hand
                                // CalcularPorcentajeComparacion the same kind of argument.
                                _nvPromTotal += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivPromedioTotal, (double)grafoAnteriorUnoParaCalcular.nivPromedioTotal, enTipoDato.NIV) + ";";
                                _nvLongitudTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosFisicos, enTipoDato.NIV_LONGITUD) + ";";
                                if (vieneList) {
                                    _nvLongitudTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                    _nvLongitudTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereosPre.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                }
                                _nvLongitudTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosAereos, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereos, enTipoDato.NIV_LONGITUD) + ";";
                                if (vieneListaPost) {
                                    _nvLongitudTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                    _nvLongitudTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosAereosPost.GetValueOrDefault(), enTipoDato.NIV_LONGITUD) + ";";
                                }
                                _nvLongitudTotalHilosPerifericosPromedio += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivLongitudPromedioHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioHilosPerifericos, enTipoDato.NIV_LONGITUD) + ";";
                                // The total nivLongitud comparison is the last cell of that group
                                // for this case.
                                _nvLongitudTotal += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.nivLongitudPromedioTotal, (double)grafoAnteriorUnoParaCalcular.nivLongitudPromedioTotal, enTipoDato.NIV_LONGITUD) + ";";
                                _duracionTotalHilosFisicos += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.duracionTotalHilosFisicos, grafoAnteriorUnoParaCalcular.duracionTotalHilosFisicos, enTipoDato.TIEMPO) + ";";
                                if (vieneList) {
                                    _duracionTotalHilosPerifericosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.duracionTotalHilosPerifericosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericosPre.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                    _duracionTotalHilosAereosPre += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.duracionTotalHilosAereosPre.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosAereosPre.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                }
                                _duracionTotalHilosAereos += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.duracionTotalHilosAereos, (double)grafoAnteriorUnoParaCalcular.duracionTotalHilosAereos, enTipoDato.TIEMPO) + ";";
                                if (vieneListaPost) {
                                    _duracionTotalHilosPerifericosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.duracionTotalHilosPerifericosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericosPost.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                    _duracionTotalHilosAereosPost += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.duracionTotalHilosAereosPost.GetValueOrDefault(), grafoAnteriorUnoParaCalcular.duracionTotalHilosAereosPost.GetValueOrDefault(), enTipoDato.TIEMPO) + ";";
                                }
                                _duracionTotalHilosPerifericos += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.duracionTotalHilosPerifericos, (double)grafoAnteriorUnoParaCalcular.duracionTotalHilosPerifericos, enTipoDato.TIEMPO) + ";";
                                // duracionTotal is cast to double on both sides, as it is when
                                // formatted.
                                _duracionTotalHilos += CalcularPorcentajeComparacion((double)grafoAnteriorUnoParaCalcular2.duracionTotal, (double)grafoAnteriorUnoParaCalcular.duracionTotal, enTipoDato.TIEMPO) + ";";
                                _presionTotalMedia += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.presionPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.presionPromedioHilosFisicos, enTipoDato.PRESION) + ";";
                                // The maximum-pressure comparison uses presionMaxima without a
                                // cast, as in the first-case block.
                                _presionTotalMaxima += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.presionMaxima, grafoAnteriorUnoParaCalcular.presionMaxima, enTipoDato.PRESION) + ";";
                                nipHilosFisicosPromedio += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nipPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nipPromedioHilosFisicos, enTipoDato.NIP) + ";";
                                nipVelocidadMaxima += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nipMaxima, grafoAnteriorUnoParaCalcular.nipMaxima, enTipoDato.NIP) + ";";
                                nipListaLongitudPromedio += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nipLongitudPromedioHilosFisicos, grafoAnteriorUnoParaCalcular.nipLongitudPromedioHilosFisicos, enTipoDato.NIP_LONGITUD) + ";";
                                // This is the last cell for case i. The loop then moves on, and
                                // the next case's value cells are appended after it in every
                                // string.
                                nipListaLongitudMaxima += CalcularPorcentajeComparacion(grafoAnteriorUnoParaCalcular2.nipLongitudMaxima, grafoAnteriorUnoParaCalcular.nipLongitudMaxima, enTipoDato.NIP_LONGITUD) + ";";
                            }
                        }
                        // Each row label is "metric - phase", followed by the accumulated cells.
                        // The row order is fixed: length, speed, acceleration, normalized length,
                        // duration, pressure, then the nip length rows.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + _lonTotalHilosFisicos);
                        // These rows are written under the same flags used while accumulating.
                        // Writing them without the flag check would output empty rows.
                        if (vieneList) {
                            // Pre rows are written as a peripheral then aerial pair, right after
                            // the physical row. Every phase group repeats this order.
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + _lonTotalHilosPerifericosPre);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + _lonTotalHilosAereosPre);
                        }
                        // The aerial row is written unconditionally, between the Pre pair and the
                        // Post pair.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + _lonTotalHilosAereos);
                        if (vieneListaPost) {
                            // The Post pair follows the aerial row, again peripheral first and
                            // aerial second.
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + _lonTotalHilosPerifericosPost);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + _lonTotalHilosAereosPost);
                        }
                        // The lblFasesPeri rows hold the peripheral value of each group: a total
                        // for length and duration, an average for the rate groups.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + _lonTotalHilosPerifericos);
                        // The total length row carries the sum computed in the loop, not a single
                        // field of the case data.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblHilo_Titulo") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + longitudTotal);

                        // The speed group ends with a lblPtoMax row that the length group lacks.
                        // It therefore has five fixed rows plus four phase rows.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + _velPromTotalHilosFisicos);
                        if (vieneList) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + _velPromTotalHilosPerifericosPre);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + _velPromTotalHilosAereosPre);
                        }
                        // As in the length group, the aerial speed row sits between the Pre and
                        // Post pairs whatever the flags say.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + _velPromTotalHilosAereos);
                        if (vieneListaPost) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + _velPromTotalHilosPerifericosPost);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + _velPromTotalHilosAereosPost);
                        }
                        // The peripheral average speed row uses the lblFasesPeri label shared by
                        // all phase groups.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + _velPromTotalHilosPerifericosPromedio);
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + _velPromTotal);
                        // The maximum speed row closes the speed group.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndVelo") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + _velMaxTotal);

                        // The acceleration rows mirror the speed group exactly, including the
                        // final lblPtoMax row.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + _aceTotalHilosFisicos);
                        if (vieneList) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + _aceTotalHilosPerifericosPre);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + _aceTotalHilosAereosPre);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + _aceTotalHilosAereos);
                        if (vieneListaPost) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + _aceTotalHilosPerifericosPost);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + _aceTotalHilosAereosPost);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + _aceTotalHilosPerifericosPromedio);
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + _aceTotal);
                        // The maximum acceleration row closes the acceleration group.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndAcel") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + _aceMaxTotal);

                        // The nivLongitud group is written after acceleration. Like length, it has
                        // no lblPtoMax row.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + _nvLongitudTotalHilosFisicos);
                        if (vieneList) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + _nvLongitudTotalHilosPerifericosPre);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + _nvLongitudTotalHilosAereosPre);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + _nvLongitudTotalHilosAereos);
                        if (vieneListaPost) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + _nvLongitudTotalHilosPerifericosPost);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + _nvLongitudTotalHilosAereosPost);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + _nvLongitudTotalHilosPerifericosPromedio);
                        // The total nivLongitud row closes that group.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNivLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + _nvLongitudTotal);

                        // The duration group, labelled lblTiempoTotal, is the last phase-based
                        // group. Like length and nivLongitud, it has four fixed rows.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + _duracionTotalHilosFisicos);
                        if (vieneList) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") + ";" + _duracionTotalHilosPerifericosPre);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") + ";" + _duracionTotalHilosAereosPre);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseArea") + ";" + _duracionTotalHilosAereos);
                        if (vieneListaPost) {
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") + ";" + _duracionTotalHilosPerifericosPost);
                            myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") + ";" + _duracionTotalHilosAereosPost);
                        }
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblFasesPeri") + ";" + _duracionTotalHilosPerifericos);
                        // With neither Pre nor Post data there are 26 data rows after the header.
                        // Each flag adds ten more, two in each of the five phase groups, so there
                        // are 46 rows when both flags are set.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTiempoTotal") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + _duracionTotalHilos);

                        // Pressure only has total and maximum rows. It has no per-phase breakdown.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTituloPresion") + " - " + ResourceLocalize.ObtenerRecurso("lblTotal") + ";" + _presionTotalMedia);
                        // The maximum pressure row uses the lblPtoMax label shared with speed and
                        // acceleration.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblTituloPresion") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + _presionTotalMaxima);

                        // Only the two nip length rows are written to the file.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNipLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblFaseFisica") + ";" + nipListaLongitudPromedio);
                        // This is the last data row; nothing else is written before the stream is
                        // closed.
                        myStream.WriteLine(ResourceLocalize.ObtenerRecurso("lblIndNipLongitud") + " - " + ResourceLocalize.ObtenerRecurso("lblPtoMax") + ";" + nipListaLongitudMaxima);

                        // The stream is closed before the completion message, so the file is
                        // complete by the time the user is told the export is done.
                        myStream.Close();
                        // The completion message is shown only after the whole file has been
                        // written and closed. Any failure before this point goes to the
                        // MostrarMensaje overload that takes the exception.
                        MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", false);
                    }
                }
            } catch (Exception ex) {
                // Errors from file access or from missing case data end up here and are shown to
                // the user. Rows already written stay in the file.
                MostrarMensaje(ex);
            }
        }
        #endregion Exportar
        #endregion Eventos generales
    }
}
