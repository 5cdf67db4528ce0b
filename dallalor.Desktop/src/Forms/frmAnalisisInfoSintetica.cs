/*
 * Builds a screen that checks one flagged case against the other, reference cases across nine
 * trait grids and a summary grid. On load, each grid is first filled by its CargarDatos* routine
 * with one column per case. The rows are read back as text and the grid is emptied; then
 * CargarColumnasDatos gives every grid the same five columns. CargarFilasVerificacion rewrites
 * each row as reference range, tolerance, suspect value and an accepted or rejected result. The
 * summary grid mirrors one chosen row per grid through filasResumen, and every tolerance change,
 * whether from a NumericUpDown or typed into a cell, ends in VerificarFila followed by
 * ActualizarResumenSintetico. The grids can be exported as a PNG capture of the window or as a
 * semicolon-separated CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using static dallalor.Core.Services.InformePDF;
using dallalor.Core.Resources;
using dallalor.Core;
using Syncfusion.Windows.Forms.Chart;


namespace dallalor.Desktop.Forms
{
    public partial class frmAnalisisInfoSintetica : BaseForm
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it was created.
        /// </summary>
        private IContainer components = null;
        private ToolStrip tsMenu;
        private ToolStripDropDownButton tsExportar;
        private ToolStripMenuItem tsExportarImagen;
        private ToolStripMenuItem tsExportarTabla;
        private DataGridView dgvDatosHilos;
        private DataGridView dgvDatosVelocidad;
        private DataGridView dgvDatosTiempo;
        private DataGridView dgvDatosPresion;
        private DataGridView dgvDatosAceleracion;
        /// <summary>
        /// Changing tab clears the selection of every grid through tabControl_SelectedIndexChanged.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabPageDatosHilos;
        private GroupBox gbAplicarPorcentajeLongitud;
        private Label lblPorcentajeToleranciaLongitud;
        /// <summary>
        /// Holds the tolerance for dgvDatosHilos. The pairing is fixed both in GrillasVerificacion
        /// and in numPorcentajeToleranciaLongitud_ValueChanged, so both must change together.
        /// </summary>
        private NumericUpDown numPorcentajeToleranciaLongitud;
        private TabPage tabPageDatosVelocidad;
        private GroupBox gbAplicarPorcentajeVelocidad;
        private Label lblPorcentajeToleranciaVelocidad;
        private NumericUpDown numPorcentajeToleranciaVelocidad;
        private TabPage tabPageDatosAceleracion;
        private GroupBox gbAplicarPorcentajeAceleracion;
        private Label lblPorcentajeToleranciaAceleracion;
        private NumericUpDown numPorcentajeToleranciaAceleracion;
        private TabPage tabPageDatosNIV;
        private GroupBox gbAplicarPorcentajeNiv;
        private Label lblPorcentajeToleranciaNiv;
        private NumericUpDown numPorcentajeToleranciaNiv;
        private DataGridView dgvDatosNiv;
        private TabPage tabPageDatosNIVLongitud;
        private GroupBox gbAplicarPorcentajeNivLongitud;
        private Label lblPorcentajeToleranciaNivLongitud;
        private NumericUpDown numPorcentajeToleranciaNivLongitud;
        private DataGridView dgvDatosNivLongitud;
        private TabPage tabPageDatosTiempo;
        private GroupBox gbAplicarPorcentajeTiempo;
        private Label lblPorcentajeToleranciaTiempo;
        private NumericUpDown numPorcentajeToleranciaTiempo;
        private TabPage tabPageDatosPresion;
        private GroupBox gbAplicarPorcentajePresion;
        private Label lblPorcentajeToleranciaPresion;
        private NumericUpDown numPorcentajeToleranciaPresion;
        private TabPage tabPageDatosNIP;
        private GroupBox gbAplicarPorcentajeNip;
        private Label lblPorcentajeToleranciaNip;
        private NumericUpDown numPorcentajeToleranciaNip;
        private DataGridView dgvDatosNip;
        private TabPage tabPageDatosNIPLongitud;
        private GroupBox gbAplicarPorcentajeNipLongitud;
        private Label lblPorcentajeToleranciaNipLongitud;
        private NumericUpDown numPorcentajeToleranciaNipLongitud;
        private DataGridView dgvDatosNipLongitud;
        /// <summary>
        /// Its Text is used as the title line of the summary block in the CSV export.
        /// </summary>
        private GroupBox gbVerificacion;
        /// <summary>
        /// One row per grid that names a summary row. It has the same five columns as the trait
        /// grids, so cells can be copied across by index.
        /// </summary>
        private DataGridView dgvResumenVerificacion;

        /// <summary>
        /// Casos de referencia (los no marcados como sospechosos; los sin marca cuentan) y el caso
        /// sospechoso que se verifica contra ellos.
        /// </summary>
        private List<Caso> casosReferencia;
        /// <summary>
        /// The first case flagged as suspect, or null when none is flagged or the list is null. Any
        /// further flagged case is in neither this field nor casosReferencia.
        /// </summary>
        private Caso casoSospechoso;
        /// <summary>
        /// Right-aligned copy of the grids' default style. It becomes the DefaultCellStyle of each
        /// grid once that grid is refilled.
        /// </summary>
        private DataGridViewCellStyle rowValueCellStyle;
        /// <summary>
        /// Left-aligned copy, set on column 0 of each row so the labels line up left while the
        /// figures line up right.
        /// </summary>
        private DataGridViewCellStyle rowTextCellStyle;
        /// <summary>
        /// Por cada fila del resumen, la fila de la grilla de la que sale y el control de tolerancia
        /// de esa grilla.
        /// </summary>
        private List<Tuple<DataGridViewRow, NumericUpDown>> filasResumen = new List<Tuple<DataGridViewRow, NumericUpDown>>();

        /// <summary>
        /// Only splits the list; the grids are built later, in the Load handler.
        /// </summary>
        public frmAnalisisInfoSintetica(List<Caso> listaCasos)
        {
            // Must run first, because the two styles below copy dgvDatosHilos.DefaultCellStyle,
            // which exists only after the designer code has run.
            InitializeComponent();
            // Estilos de valores y de etiquetas, sobre el estilo (letra, colores) de las grillas
            rowValueCellStyle = new DataGridViewCellStyle(dgvDatosHilos.DefaultCellStyle) { Alignment = DataGridViewContentAlignment.MiddleRight };
            // Both styles start from the same font and colours and differ only in alignment.
            rowTextCellStyle = new DataGridViewCellStyle(dgvDatosHilos.DefaultCellStyle) { Alignment = DataGridViewContentAlignment.MiddleLeft };
            // FirstOrDefault keeps only one suspect; a null list leaves both fields null.
            this.casoSospechoso = listaCasos?.FirstOrDefault(f => f.EsSospechosa.HasValue && f.EsSospechosa.Value);
            // A case is a reference unless EsSospechosa is true, so a case with no flag at all
            // also counts.
            this.casosReferencia = listaCasos?.Where(f => !f.EsSospechosa.HasValue || !f.EsSospechosa.Value).ToList();
        }

        /// <summary>
        /// Standard form disposal: the designer container is released, then the base form disposes
        /// its controls.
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
        /// Cada grilla con la carga de sus cifras, su control de tolerancia, la clave de su título y
        /// la clave de la fila que pasa al resumen (null: la grilla no va al resumen).
        /// </summary>
        private List<Tuple<DataGridView, Action<List<Caso>>, NumericUpDown, string, string>> GrillasVerificacion()
        {
            // Builds a new list on each call. Its order sets the order of the CSV blocks and of
            // the summary rows. Item4 is the title key and Item5 the label key of the row taken
            // into the summary. Niv and Nip have no summary row.
            return new List<Tuple<DataGridView, Action<List<Caso>>, NumericUpDown, string, string>>
            {
                Tuple.Create(dgvDatosHilos, (Action<List<Caso>>)CargarDatosHilos, numPorcentajeToleranciaLongitud, ResourceKeys.lblHilo_Titulo, "lblTotal"),
                Tuple.Create(dgvDatosVelocidad, (Action<List<Caso>>)CargarDatosVelocidad, numPorcentajeToleranciaVelocidad, ResourceKeys.lblIndVelo, "lblTotal"),
                Tuple.Create(dgvDatosAceleracion, (Action<List<Caso>>)CargarDatosAceleracion, numPorcentajeToleranciaAceleracion, ResourceKeys.lblIndAcel, "lblTotal"),
                Tuple.Create(dgvDatosNiv, (Action<List<Caso>>)CargarDatosNiv, numPorcentajeToleranciaNiv, ResourceKeys.lblIndNiv, (string)null),
                Tuple.Create(dgvDatosNivLongitud, (Action<List<Caso>>)CargarDatosNivLongitud, numPorcentajeToleranciaNivLongitud, ResourceKeys.lblIndNivLongitud, "lblTotal"),
                Tuple.Create(dgvDatosTiempo, (Action<List<Caso>>)CargarDatosTiempos, numPorcentajeToleranciaTiempo, ResourceKeys.lblTiempoTotal, "lblTotal"),
                Tuple.Create(dgvDatosPresion, (Action<List<Caso>>)CargarDatosPresion, numPorcentajeToleranciaPresion, ResourceKeys.lblTituloPresion, "lblPresionMax"),
                Tuple.Create(dgvDatosNip, (Action<List<Caso>>)CargarDatosNip, numPorcentajeToleranciaNip, ResourceKeys.lblIndNip, (string)null),
                Tuple.Create(dgvDatosNipLongitud, (Action<List<Caso>>)CargarDatosNipLongitud, numPorcentajeToleranciaNipLongitud, ResourceKeys.lblIndNipLongitud, "lblTotal"),
            };
        }

        /// <summary>
        /// Runs the whole build in a fixed order. The figures are read first, then the columns are
        /// built, then the rows are filled, then the summary, then the selection is cleared. Any
        /// exception is shown to the user and leaves the grids as far as they had got.
        /// </summary>
        private void frmAnalisisInfoSintetica_Load(object sender, EventArgs e)
        {
            try
            {
                // Localises the form's own controls before any grid text is set.
                Idioma(this);
                // Las cifras de cada caso salen de los CargarDatos* (una columna por caso, el
                // sospechoso al final); luego cada grilla pasa a las columnas de la verificación.
                List<Caso> casos = this.casosReferencia.Concat(new[] { this.casoSospechoso }).ToList();
                // The suspect goes last, so in each row of figures the suspect's value is the
                // final element. CargarFilasVerificacion relies on that position.
                var grillas = GrillasVerificacion();
                // All grids are read before CargarColumnasDatos runs. ObtenerCifrasCasos removes
                // every column it adds, which leaves the grids empty for the five-column layout.
                var cifras = grillas.Select(g => ObtenerCifrasCasos(g.Item1, g.Item2, casos)).ToList();
                // The list passed here always holds at least the appended suspect entry, so the
                // five columns are added. CargarFilasVerificacion then adds five values per row,
                // which needs these columns in place.
                CargarColumnasDatos(casos);
                // Las grillas solo se desplazan en vertical: las cinco columnas llenan su ancho.
                dgvResumenVerificacion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Index i lines up grillas and cifras, because both lists come from the same
                // GrillasVerificacion order.
                for (int i = 0; i < grillas.Count; i++)
                {
                    // Fill mode spreads the five columns over the grid width, so only vertical
                    // scrolling is needed.
                    grillas[i].Item1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    // The tolerance cell of each row starts with the current value of the grid's
                    // NumericUpDown.
                    CargarFilasVerificacion(grillas[i].Item1, cifras[i], grillas[i].Item3);
                }
                // Must follow the loop, because it looks for the total rows in the already-filled
                // grids.
                CargarResumenSintetico();
                // Removes the selection the grids give their first cell after being filled, so no
                // row looks highlighted on load.
                LimpiarSeleccionGrillas();
            }
            catch (Exception ex)
            {
                // Shows the error instead of letting it close the form.
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Carga las cifras de los casos en la grilla (una columna por caso y una para la variación)
        /// y devuelve cada fila como texto: la etiqueta y el valor de cada caso.
        /// </summary>
        private List<string[]> ObtenerCifrasCasos(DataGridView grilla, Action<List<Caso>> cargarDatos, List<Caso> casos)
        {
            // Starts from no columns, so any earlier layout cannot shift the case columns.
            grilla.Columns.Clear();
            // Count + 2 columns hold the label, one value per case and the variation column that
            // the loaders add when there are exactly two cases. For example, 3 references plus the
            // suspect give 4 cases and 6 columns.
            for (int i = 0; i < casos.Count + 2; i++)
            {
                grilla.Columns.Add("colCaso" + i.ToString(), string.Empty);
            }
            // The loader writes label and case values by position into these temporary columns.
            cargarDatos(casos);
            // Take(Count + 1) keeps the label and the case values and drops the variation column.
            // With 4 cases, each array has 5 entries: label, three references, suspect.
            List<string[]> filas = grilla.Rows.Cast<DataGridViewRow>()
                .Select(f => f.Cells.Cast<DataGridViewCell>().Take(casos.Count + 1).Select(c => Convert.ToString(c.Value)).ToArray())
                .ToList();
            // Rows and columns are both removed here, so the grid is empty when
            // CargarColumnasDatos adds the verification layout.
            grilla.Rows.Clear();
            grilla.Columns.Clear();
            // Each array holds text, as the loader formatted it; numbers are parsed again in
            // CargarFilasVerificacion.
            return filas;
        }

        /// <summary>
        /// Una fila por cifra: etiqueta, máximo / mínimo de los casos de referencia, tolerancia,
        /// valor del sospechoso y resultado. El Tag de la fila guarda mínimo, máximo y sospechoso.
        /// </summary>
        private void CargarFilasVerificacion(DataGridView grilla, List<string[]> cifras, NumericUpDown numTolerancia)
        {
            // Clears old rows so each build starts empty.
            grilla.Rows.Clear();
            // Sets the right-aligned style for all figures in this grid; column 0 is overridden
            // per row below.
            grilla.DefaultCellStyle = rowValueCellStyle;
            // Each array runs label, reference values, suspect value; it comes from
            // ObtenerCifrasCasos.
            foreach (string[] cifra in cifras)
            {
                // Skips the label and the last entry (the suspect). Texts that do not parse as a
                // number in the current culture are dropped, so they do not affect the range.
                var referencias = cifra.Skip(1).Take(cifra.Length - 2).Select(ObtenerValor).Where(v => v.HasValue).Select(v => v.Value).ToList();
                // The suspect's text is shown as it came from the loader; its parsed value is in
                // valores[2].
                string textoSospechoso = cifra[cifra.Length - 1];
                // Stays empty when no reference value parses, and then valores[0] and valores[1]
                // stay null.
                string textoMinMax = string.Empty;
                // Slot order is minimum, maximum, suspect. VerificarFila reads the slots in this
                // order from the row's Tag.
                double?[] valores = new double?[] { null, null, ObtenerValor(textoSospechoso) };
                // Minimum and maximum are set together, so a row has either both or neither.
                if (referencias.Any())
                {
                    valores[0] = referencias.Min();
                    valores[1] = referencias.Max();
                    // Shows the original texts, maximum first. For references "10" and "12" the
                    // cell reads "12 / 10". When values tie, the first matching cell is used, and
                    // reference cells come before the suspect cell.
                    textoMinMax = cifra.Skip(1).First(t => ObtenerValor(t) == valores[1]) + " / " + cifra.Skip(1).First(t => ObtenerValor(t) == valores[0]);
                }
                // The five values follow the column order: label, range, tolerance, suspect,
                // result. The result starts empty and VerificarFila fills it.
                int indice = grilla.Rows.Add(cifra[0], textoMinMax, numTolerancia.Value.ToString(), textoSospechoso, string.Empty);
                // The Tag keeps the parsed numbers, so a later tolerance change does not have to
                // read the texts again.
                grilla.Rows[indice].Tag = valores;
                // Left-aligns the label only, over the grid's right-aligned default.
                grilla.Rows[indice].Cells[0].Style = rowTextCellStyle;
                // Gives the row its first result with the tolerance it was just given.
                VerificarFila(grilla.Rows[indice]);
            }
        }

        /// <summary>
        /// Parses with the current culture and returns null instead of throwing. An empty cell, or
        /// a text such as one carrying a unit, gives null.
        /// </summary>
        private static double? ObtenerValor(string texto)
        {
            return double.TryParse(texto, out double valor) ? valor : (double?)null;
        }

        /// <summary>
        /// Aceptado cuando el valor del sospechoso cae entre el mínimo y el máximo de las referencias,
        /// abiertos en el porcentaje de tolerancia de la fila; si no, rechazado.
        /// </summary>
        private void VerificarFila(DataGridViewRow fila)
        {
            // Reads the minimum, maximum and suspect slots written by CargarFilasVerificacion.
            double?[] valores = fila.Tag as double?[];
            // The result is left blank when there is no reference value, no suspect value or no
            // readable tolerance. Only valores[0] is checked, because the maximum is always set
            // together with it.
            if (valores == null || !valores[0].HasValue || !valores[2].HasValue || !decimal.TryParse(Convert.ToString(fila.Cells["PorcTolerancia"].Value), out decimal tolerancia))
            {
                // An empty result is coloured red by DataGridView_CellFormatting but shows no
                // text.
                fila.Cells["ResultadoVerificacion"].Value = string.Empty;
                return;
            }
            // The tolerance is a percentage: 5 gives a margin of 0.05.
            double margen = (double)tolerancia / 100;
            // Math.Abs widens the range outward even for negative values. A minimum of -10 at 5 %
            // becomes -10.5, not -9.5.
            double minimo = valores[0].Value - Math.Abs(valores[0].Value) * margen;
            // With a minimum of 10, a maximum of 12 and a tolerance of 5, the accepted range is
            // 9.5 to 12.6.
            double maximo = valores[1].Value + Math.Abs(valores[1].Value) * margen;
            // Both ends are inclusive, so in that example 12.6 is accepted and 12.7 is rejected.
            bool isInRange = valores[2].Value >= minimo && valores[2].Value <= maximo;
            // The stored text is the localised message. DataGridView_CellFormatting compares it
            // with msgAceptado to choose the colour.
            fila.Cells["ResultadoVerificacion"].Value = isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado");
        }

        /// <summary>
        /// El resumen toma de cada grilla la fila del total (de presión, la máxima), con el título de
        /// la grilla.
        /// </summary>
        private void CargarResumenSintetico()
        {
            // The summary is rebuilt from scratch, together with filasResumen, so row i of the
            // grid and entry i of the list always match.
            dgvResumenVerificacion.Rows.Clear();
            dgvResumenVerificacion.DefaultCellStyle = rowValueCellStyle;
            filasResumen.Clear();
            // Grids with no summary key (Niv and Nip) are skipped.
            foreach (var grilla in GrillasVerificacion().Where(g => g.Item5 != null))
            {
                // The row is found by comparing its label with the localised key, for example the
                // total row or, for pressure, the maximum row. If the loader did not produce that
                // row, the grid gets no summary line.
                DataGridViewRow filaGrilla = grilla.Item1.Rows.Cast<DataGridViewRow>().FirstOrDefault(f => Convert.ToString(f.Cells[0].Value) == ResourceLocalize.ObtenerRecurso(grilla.Item5));
                if (filaGrilla != null)
                {
                    // Only the title is written here; the other four cells are copied from the
                    // source row by ActualizarResumenSintetico.
                    int indice = dgvResumenVerificacion.Rows.Add(ResourceLocalize.ObtenerRecurso(grilla.Item4));
                    dgvResumenVerificacion.Rows[indice].Cells[0].Style = rowTextCellStyle;
                    // Keeps the source row and its grid's tolerance control, so a tolerance typed
                    // into the summary can be sent back to that control.
                    filasResumen.Add(Tuple.Create(filaGrilla, grilla.Item3));
                }
            }
            // Fills the new summary rows at once.
            ActualizarResumenSintetico();
        }

        private void ActualizarResumenSintetico()
        {
            // Both bounds are checked, so a mismatch between the list and the grid cannot index
            // past either one.
            for (int i = 0; i < filasResumen.Count && i < dgvResumenVerificacion.Rows.Count; i++)
            {
                // Column 0 keeps the grid title; columns 1 to 4 come from the source row, which
                // relies on both grids having the same column order.
                for (int columna = 1; columna < dgvResumenVerificacion.Columns.Count; columna++)
                {
                    // Copies range, tolerance, suspect value and result, so the summary shows
                    // whatever tolerance and result the source row holds.
                    dgvResumenVerificacion.Rows[i].Cells[columna].Value = filasResumen[i].Item1.Cells[columna].Value;
                }
            }
        }

        /// <summary>
        /// Pasa el porcentaje del control a todas las filas de la grilla y rehace sus resultados.
        /// </summary>
        private void AplicarTolerancia(DataGridView grilla, NumericUpDown numTolerancia)
        {
            // Returns without changes while the grid has no tolerance column, as before
            // CargarColumnasDatos has run or when it was given no cases.
            if (!grilla.Columns.Contains("PorcTolerancia"))
            {
                return;
            }
            // Every row gets the control's value, which replaces any tolerance typed into a single
            // row.
            foreach (DataGridViewRow fila in grilla.Rows)
            {
                // Stored as text, like typed values, so VerificarFila parses both the same way.
                fila.Cells["PorcTolerancia"].Value = numTolerancia.Value.ToString();
                // Recomputes the result with the new tolerance and the minimum, maximum and
                // suspect kept in the row's Tag.
                VerificarFila(fila);
            }
            // Refreshes the summary, which may mirror a row of this grid.
            ActualizarResumenSintetico();
        }

        private void LimpiarSeleccionGrillas()
        {
            // Covers the nine trait grids; the summary is cleared separately because it is not in
            // that list.
            foreach (var grilla in GrillasVerificacion())
            {
                grilla.Item1.ClearSelection();
            }
            dgvResumenVerificacion.ClearSelection();
        }

        /// <summary>
        /// Filas de longitud por fase, como las de velocidad: una columna por caso y, con dos casos,
        /// la variación del primero al segundo. Las filas pre/post van si algún caso las tiene.
        /// </summary>
        private void CargarDatosHilos(List<Caso> casosList)
        {
            // Any earlier rows are removed, even when the list turns out to be empty.
            dgvDatosHilos.Rows.Clear();
            // A null or empty list leaves the grid with no rows.
            if (casosList == null || casosList.Count == 0)
                return;

            // Sets right alignment for the figures; labels are set back to left at the end.
            dgvDatosHilos.DefaultCellStyle = rowValueCellStyle;
            // Each entry pairs a label key with a reader of one figure from a case's graph
            // information; the row order follows the list order.
            var filas = new List<Tuple<string, Func<InformacionGrafo, double?>>>
            {
                Tuple.Create("lblFaseFisica", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosFisicos)),
                Tuple.Create("lblFasePerifericaPre", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosPerifericosPre)),
                Tuple.Create("lblFaseAreaPre", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosAereosPre)),
                Tuple.Create("lblFaseAreaPost", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosAereosPost)),
                Tuple.Create("lblFasePerifericaPost", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosPerifericosPost)),
                Tuple.Create("lblFaseArea", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosAereos)),
                Tuple.Create("lblFasesPeri", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosPerifericos)),
                Tuple.Create("lblTotal", (Func<InformacionGrafo, double?>)(i => i.longitudTotalHilosFisicos + i.longitudTotalHilosPrePost.GetValueOrDefault() + i.longitudTotalHilosAereos + i.longitudTotalHilosPerifericos)),
            };
            // Each row holds the label, one formatted value per case and, with two cases, the
            // variation.
            foreach (var fila in filas)
            {
                // A row is skipped only when no case has the figure. The total row's key is also
                // what CargarResumenSintetico searches for.
                if (casosList.All(s => fila.Item2(s.Grafo.Informacion) == null))
                    continue;
                // The label is localised here, so it matches ResourceLocalize.ObtenerRecurso
                // output in the summary lookup.
                List<object> celdas = new List<object> { ResourceLocalize.ObtenerRecurso(fila.Item1) };
                // A case without the figure is shown as the formatted value of 0.
                celdas.AddRange(casosList.Select(s => Formato.distanciaParaMostrar(fila.Item2(s.Grafo.Informacion).GetValueOrDefault())));
                // Only with exactly two cases is a variation cell added. In this form's load that
                // happens when there is a single reference, and ObtenerCifrasCasos then drops that
                // cell.
                if (casosList.Count == 2)
                    celdas.Add(TextoVariacionPorcentual(fila.Item2(casosList[0].Grafo.Informacion), fila.Item2(casosList[1].Grafo.Informacion)));
                // Fewer values than columns is allowed; the remaining cells stay empty.
                dgvDatosHilos.Rows.Add(celdas.ToArray());
            }

            // Left-aligns the labels after all rows exist, over the grid's right-aligned default.
            for (int i = 0; i < dgvDatosHilos.Rows.Count; i++)
                dgvDatosHilos.Rows[i].Cells[0].Style = rowTextCellStyle;
        }

        #region Eventos
        /// <summary>
        /// Clears any leftover selection in every grid when the user changes tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            LimpiarSeleccionGrillas();
        }

        /// <summary>
        /// Each ValueChanged handler below pairs one control with one grid, the same pairs
        /// GrillasVerificacion lists. A change rewrites the tolerance of every row in that grid.
        /// </summary>
        private void numPorcentajeToleranciaLongitud_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosHilos, numPorcentajeToleranciaLongitud);
        }

        private void numPorcentajeToleranciaVelocidad_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosVelocidad, numPorcentajeToleranciaVelocidad);
        }

        private void numPorcentajeToleranciaAceleracion_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosAceleracion, numPorcentajeToleranciaAceleracion);
        }

        private void numPorcentajeToleranciaNiv_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosNiv, numPorcentajeToleranciaNiv);
        }

        private void numPorcentajeToleranciaNivLongitud_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosNivLongitud, numPorcentajeToleranciaNivLongitud);
        }

        private void numPorcentajeToleranciaTiempo_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosTiempo, numPorcentajeToleranciaTiempo);
        }

        private void numPorcentajeToleranciaPresion_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosPresion, numPorcentajeToleranciaPresion);
        }

        private void numPorcentajeToleranciaNip_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosNip, numPorcentajeToleranciaNip);
        }

        private void numPorcentajeToleranciaNipLongitud_ValueChanged(object sender, EventArgs e)
        {
            AplicarTolerancia(dgvDatosNipLongitud, numPorcentajeToleranciaNipLongitud);
        }

        /// <summary>
        /// La columna de tolerancia, la única editable, se pinta de otro fondo.
        /// </summary>
        private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Shared by all ten grids, so the grid is taken from the sender.
            var grilla = (DataGridView)sender;
            // Negative indices are the header cells, which are left as they are.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && grilla.Columns[e.ColumnIndex].Name == "PorcTolerancia")
            {
                // Only the colour used for this paint changes. The handler leaves e.Handled false,
                // so the grid paints the cell itself with it.
                e.CellStyle.BackColor = Color.LightYellow;
            }
        }

        /// <summary>
        /// El resultado se ve verde si es aceptado y rojo si es rechazado.
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shared by all ten grids; the summary result column has the same name, so it is
            // coloured too.
            var grilla = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && grilla.Columns[e.ColumnIndex].Name == "ResultadoVerificacion")
            {
                // Any text other than the localised msgAceptado, including an empty cell, gets the
                // red colour.
                e.CellStyle.ForeColor = Convert.ToString(e.Value) == ResourceLocalize.ObtenerRecurso("msgAceptado") ? Color.Green : Color.IndianRed;
                // Keeps the same colour when the cell is selected, so the result stays readable.
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
        }

        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the tolerance column is editable, so any TextBox editor shown here belongs to a
            // tolerance cell.
            if (e.Control is TextBox txtTolerancia)
            {
                // The grid reuses its editing control between edits; removing before adding keeps
                // exactly one KeyPress subscription.
                txtTolerancia.KeyPress -= txtTolerancia_KeyPress;
                txtTolerancia.KeyPress += txtTolerancia_KeyPress;
            }
        }

        /// <summary>
        /// En la tolerancia solo se escriben dígitos y el separador decimal.
        /// </summary>
        private void txtTolerancia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled discards the key. Control keys such as backspace pass, as do digits
            // and the current culture's decimal separator. The minus sign is blocked, so a
            // negative tolerance cannot be typed.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// La tolerancia escrita en una fila rehace su resultado; en el resumen pasa al control de
        /// tolerancia de su grilla. Un texto que no es número vuelve al valor del control.
        /// </summary>
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Shared by all ten grids; the sender tells which grid ended the edit.
            var grilla = (DataGridView)sender;
            // Only tolerance edits are handled; no other column can be edited.
            if (e.RowIndex < 0 || grilla.Columns[e.ColumnIndex].Name != "PorcTolerancia")
            {
                return;
            }
            DataGridViewCell celda = grilla.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Parsed in the current culture, the same way VerificarFila reads it.
            bool esNumero = decimal.TryParse(Convert.ToString(celda.Value), out decimal tolerancia);
            // An edit in the summary goes to the grid's control instead of a single row.
            if (grilla == dgvResumenVerificacion)
            {
                // filasResumen has the same order as the summary rows, so the row index finds the
                // matching control.
                NumericUpDown numTolerancia = filasResumen[e.RowIndex].Item2;
                if (esNumero)
                {
                    // Clamped to the control's range, because setting Value outside Minimum and
                    // Maximum throws. Setting Value raises ValueChanged only when the value
                    // differs; with the handlers above, that rewrites every row of the source
                    // grid.
                    numTolerancia.Value = Math.Max(numTolerancia.Minimum, Math.Min(numTolerancia.Maximum, tolerancia));
                }
                // Copies the source row back over the summary row. The typed text is then replaced
                // by the source row's tolerance, and a text that was not a number disappears here.
                ActualizarResumenSintetico();
                // The summary's own result is not computed; it always comes from the source row.
                return;
            }
            // A text that is not a number is replaced with the grid's current control value before
            // the row is checked again.
            if (!esNumero)
            {
                // First finds the grid among the nine; the sender is one of them because the
                // summary case returned above.
                NumericUpDown numTolerancia = GrillasVerificacion().First(g => g.Item1 == grilla).Item3;
                celda.Value = numTolerancia.Value.ToString();
            }
            // Only this row is checked again, so it can keep its own tolerance until the control
            // next changes.
            VerificarFila(grilla.Rows[e.RowIndex]);
            // The summary may mirror this row, so it is refreshed.
            ActualizarResumenSintetico();
        }

        /// <summary>
        /// Guarda la pantalla de verificación como imagen.
        /// </summary>
        private void tsExportarImagen_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name starts with the current time, so repeated exports get different
                // default names.
                SaveFileDialog dialogo = new SaveFileDialog();
                dialogo.DefaultExt = ".png";
                dialogo.Filter = "PNG | *" + dialogo.DefaultExt;
                dialogo.FileName = DateTime.Now.ToString("yyyy-MM-dd--hh-mm-ss") + "-" + ResourceLocalize.ObtenerRecurso("nombreArchivoAnalisisVerificacionExportar") + dialogo.DefaultExt;
                // Nothing is written when the dialog is cancelled or returns an empty name.
                if (dialogo.ShowDialog() == DialogResult.OK && dialogo.FileName.Length > 0)
                {
                    // The window is repainted where the dialog was before the screen is copied.
                    Application.DoEvents();
                    // ScreenHelper.CaptureWindow gets the form's handle. The using block disposes
                    // the image after it is saved.
                    using (Image imagen = ScreenHelper.CaptureWindow(this.Handle))
                    {
                        imagen.Save(dialogo.FileName, ImageFormat.Png);
                    }
                    // The confirmation appears only after the file has been saved; errors go to
                    // the catch below.
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", false);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Escribe en un CSV (separado por ";") cada grilla con su título y encabezados, y al final
        /// el resumen de la verificación.
        /// </summary>
        private void tsExportarTabla_Click(object sender, EventArgs e)
        {
            try
            {
                // Same default naming as the image export, with a .csv extension.
                SaveFileDialog dialogo = new SaveFileDialog();
                dialogo.DefaultExt = ".csv";
                dialogo.Filter = "CSV file | *" + dialogo.DefaultExt;
                dialogo.FileName = DateTime.Now.ToString("yyyy-MM-dd--hh-mm-ss") + "-" + ResourceLocalize.ObtenerRecurso("nombreArchivoAnalisisVerificacionExportar") + dialogo.DefaultExt;
                if (dialogo.ShowDialog() == DialogResult.OK && dialogo.FileName.Length > 0)
                {
                    // Overwrites any existing file. Encoding.UTF8 writes a byte order mark at the
                    // start.
                    using (StreamWriter sw = new StreamWriter(dialogo.FileName, false, Encoding.UTF8))
                    {
                        // Each grid is paired with its localised title, in GrillasVerificacion
                        // order.
                        var grillas = GrillasVerificacion().Select(g => Tuple.Create(g.Item1, ResourceLocalize.ObtenerRecurso(g.Item4))).ToList();
                        // The summary is not in GrillasVerificacion, so it is added last, with the
                        // group box caption as its title.
                        grillas.Add(Tuple.Create(dgvResumenVerificacion, gbVerificacion.Text));
                        foreach (var grilla in grillas)
                        {
                            // Each block is the title line, the header line, one line per row and
                            // a blank line.
                            sw.WriteLine(grilla.Item2);
                            sw.WriteLine(string.Join(";", grilla.Item1.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
                            foreach (DataGridViewRow fila in grilla.Item1.Rows)
                            {
                                // Writes cell texts as shown, including the localised result, with
                                // no quoting.
                                sw.WriteLine(string.Join(";", fila.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))));
                            }
                            sw.WriteLine();
                        }
                    }
                    // Shown after the writer is closed, so the message appears only once the file
                    // is complete.
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", false);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion
        #region Set dgvDatos
        /// <summary>
        /// Builds the column layout for the nine trait tables and the summary table. Each table
        /// gets five columns in the same order: trait label, reference range "ValorMinMax",
        /// editable "PorcTolerancia", the suspect case's value, and "ResultadoVerificacion". Code
        /// that writes cells by index depends on this order, so a new column has to go in the same
        /// position on every table.
        /// </summary>
        private void CargarColumnasDatos(List<Caso> casosList)
        {
            // The handlers are attached with += and nothing here detaches them. If this method
            // runs more than once on the same form, each handler is subscribed again and then
            // fires once per subscription for every cell. A reload path must detach the handlers
            // first or call this method only once.
            dgvDatosHilos.CellPainting += DataGridView_CellPainting;
            // The grids share one painting handler, which reads the grid from its sender.
            dgvDatosVelocidad.CellPainting += DataGridView_CellPainting;
            dgvDatosAceleracion.CellPainting += DataGridView_CellPainting;
            dgvDatosNiv.CellPainting += DataGridView_CellPainting;
            dgvDatosNivLongitud.CellPainting += DataGridView_CellPainting;
            dgvDatosTiempo.CellPainting += DataGridView_CellPainting;
            dgvDatosPresion.CellPainting += DataGridView_CellPainting;
            dgvDatosNip.CellPainting += DataGridView_CellPainting;
            dgvDatosNipLongitud.CellPainting += DataGridView_CellPainting;
            // The summary gets the same painting, so its tolerance column is tinted like the
            // others.
            dgvResumenVerificacion.CellPainting += DataGridView_CellPainting;

            // Formatting is attached to the summary table as well as the trait tables. The shared
            // handler therefore has to cope with the summary table's rows as well as the trait
            // rows.
            dgvDatosHilos.CellFormatting += DataGridView_CellFormatting;
            dgvDatosVelocidad.CellFormatting += DataGridView_CellFormatting;
            dgvDatosAceleracion.CellFormatting += DataGridView_CellFormatting;
            dgvDatosNiv.CellFormatting += DataGridView_CellFormatting;
            dgvDatosNivLongitud.CellFormatting += DataGridView_CellFormatting;
            dgvDatosTiempo.CellFormatting += DataGridView_CellFormatting;
            dgvDatosPresion.CellFormatting += DataGridView_CellFormatting;
            dgvDatosNip.CellFormatting += DataGridView_CellFormatting;
            dgvDatosNipLongitud.CellFormatting += DataGridView_CellFormatting;
            dgvResumenVerificacion.CellFormatting += DataGridView_CellFormatting;

            // The 18-pixel height only affects rows created after this point. For that reason it
            // is set before any rows are added to these tables.
            dgvDatosHilos.RowTemplate.Height = 18;
            dgvDatosVelocidad.RowTemplate.Height = 18;
            dgvDatosAceleracion.RowTemplate.Height = 18;
            dgvDatosNiv.RowTemplate.Height = 18;
            dgvDatosNivLongitud.RowTemplate.Height = 18;
            dgvDatosTiempo.RowTemplate.Height = 18;
            dgvDatosPresion.RowTemplate.Height = 18;
            dgvDatosNip.RowTemplate.Height = 18;
            dgvDatosNipLongitud.RowTemplate.Height = 18;
            dgvResumenVerificacion.RowTemplate.Height = 18;


            // The event wiring above and below this check runs even when the list is null or
            // empty. In that case the tables keep their handlers but get no columns and the tabs
            // keep their designer titles. The handlers must therefore tolerate a table with zero
            // columns.
            if (casosList != null && casosList.Count > 0)
            {
                // Each tab title reuses the same resource key as the first column header of its
                // table. The tab and the column always show the same localized text, and changing
                // one key changes both.
                tabPageDatosHilos.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblHilo_Titulo));
                // These titles are what the user sees on the tabs. The CSV titles come instead
                // from the Item4 keys in GrillasVerificacion.
                tabPageDatosVelocidad.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndVelo));
                tabPageDatosAceleracion.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndAcel));

                tabPageDatosNIV.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNiv));
                tabPageDatosNIVLongitud.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNivLongitud));
                tabPageDatosTiempo.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblTiempoTotal));
                tabPageDatosPresion.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblTituloPresion));
                tabPageDatosNIP.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNip));
                tabPageDatosNIPLongitud.Text = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNipLongitud));

                // The first column holds the trait label for each row. It has no Name, so later
                // code can only reach it by position, which is index 0.
                dgvDatosHilos.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblHilo_Titulo)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosVelocidad.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndVelo)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosAceleracion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndAcel)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNiv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNiv)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNivLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNivLongitud)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosTiempo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblTiempoTotal)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                dgvDatosPresion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblTituloPresion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                dgvDatosNip.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNip)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNipLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblIndNipLongitud)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                // The summary table's first column uses a key of its own instead of one of the
                // trait titles. Apart from that, the summary table follows the same five-column
                // layout as the trait tables.
                dgvResumenVerificacion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.dgvResumenVerificacionVariables)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                // "ValorMinMax" is the same name on every table. A handler shared by all the
                // tables can therefore look the column up by name, whichever table raised the
                // event.
                dgvDatosHilos.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosVelocidad.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosAceleracion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                dgvDatosNiv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNivLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosTiempo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosPresion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNip.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNipLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                // The summary table also gets the range, tolerance and result columns. This keeps
                // its layout the same as the trait tables, so the shared handlers can address it
                // the same way.
                dgvResumenVerificacion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ValorMinMax",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblMinMax)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                //Columnas Tolerancia
                dgvDatosHilos.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosVelocidad.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosAceleracion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                dgvDatosNiv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNivLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosTiempo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosPresion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNip.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNipLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                // This is the only column on any of these tables with ReadOnly set to false, and
                // on the summary table it is editable too. Every other column is read-only, so all
                // editing, and every edit event wired below, comes from a "PorcTolerancia" cell.
                dgvResumenVerificacion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "PorcTolerancia",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblPorcentajeTolerancia)),
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                //Columnas Caso Sospechoso
                dgvDatosHilos.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                // The suspect column has no Name. CargarFilasVerificacion fills it by position, as
                // the fourth value of each row.
                dgvDatosVelocidad.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosAceleracion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                dgvDatosNiv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNivLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosTiempo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosPresion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNip.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNipLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                // On the summary grid, this column shows the source row's suspect value, copied by
                // ActualizarResumenSintetico.
                dgvResumenVerificacion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = casoSospechoso.DescripcionCaso,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                //Columnas Resultado
                dgvDatosHilos.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosVelocidad.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosAceleracion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNiv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNivLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosTiempo.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosPresion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNip.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                dgvDatosNipLongitud.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
                // The summary's result column has the same name as the others, so
                // DataGridView_CellFormatting colours it as well.
                dgvResumenVerificacion.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = "ResultadoVerificacion",
                    HeaderText = ResourceLocalize.ObtenerRecurso(nameof(ResourceKeys.lblVerificacion)),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
            }

            // EditingControlShowing is raised each time a cell enters edit mode, and it supplies
            // the editing control. Because tolerance is the only editable column, this is where
            // the tolerance editor can be set up. This wiring, like the CellEndEdit wiring below,
            // sits outside the casosList check, so it also runs when the tables have no columns.
            dgvDatosHilos.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosVelocidad.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosAceleracion.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosNiv.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosNivLongitud.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosTiempo.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosPresion.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosNip.EditingControlShowing += DataGridView_EditingControlShowing;
            dgvDatosNipLongitud.EditingControlShowing += DataGridView_EditingControlShowing;
            // On the summary grid the same keystroke filter applies to its tolerance cells.
            dgvResumenVerificacion.EditingControlShowing += DataGridView_EditingControlShowing;

            // CellEndEdit is raised after a tolerance edit is committed or cancelled. One handler
            // serves all ten tables, so it has to work out which table raised the event from the
            // sender.
            dgvDatosHilos.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosVelocidad.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosAceleracion.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosNiv.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosNivLongitud.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosTiempo.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosPresion.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosNip.CellEndEdit += DataGridView_CellEndEdit;
            dgvDatosNipLongitud.CellEndEdit += DataGridView_CellEndEdit;
            // The summary grid's edits take the branch in DataGridView_CellEndEdit that sends the
            // value to the grid's control through filasResumen.
            dgvResumenVerificacion.CellEndEdit += DataGridView_CellEndEdit;
        }
        #endregion
    }
}
