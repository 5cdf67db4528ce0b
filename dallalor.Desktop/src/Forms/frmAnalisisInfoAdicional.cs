/*
 * Builds a read-only grid that compares the analysis values of a list of cases. On Load,
 * CargarDatos rebuilds the grid from scratch. It adds a label column, one column per case in list
 * order, and a variation column only when there are exactly two cases. Each AgregarFila call then
 * adds one row, reading the value from each case's Grafo.Informacion and formatting it with the
 * Formato function for that measure.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Core.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Data table of the cases: one row per measure, one column per case and, for two cases, the
    /// variation of the second against the first.
    /// </summary>
    public class frmAnalisisInfoAdicional : BaseForm
    {
        /// <summary>
        /// A null list given to the constructor becomes an empty one, so the grid then shows only
        /// the label column with the measure names.
        /// </summary>
        private List<Caso> _casosList;

        private readonly DataGridView dgvDatos = new DataGridView
        {
            Name = "dgvDatos",
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            BackgroundColor = Color.White,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public frmAnalisisInfoAdicional(List<Caso> casosList)
        {
            _casosList = casosList ?? new List<Caso>();
            Name = "frmAnalisisInfoAdicional";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 420);
            Icon = Properties.Resources.icono_dallalor;
            Controls.Add(dgvDatos);
            Load += (s, e) => CargarDatos();
        }

        private void CargarDatos()
        {
            // Clearing first lets CargarDatos run again without doubling the columns or rows.
            dgvDatos.Columns.Clear();
            dgvDatos.Rows.Clear();

            dgvDatos.Columns.Add("Dato", ResourceLocalize.ObtenerRecurso("msgDato"));
            for (int i = 0; i < _casosList.Count; i++)
            {
                // Cases are numbered from 1, so the third case gets the column name "Caso3" and a
                // header built from the CASO resource, " 3: " and its description.
                dgvDatos.Columns.Add("Caso" + (i + 1), ResourceLocalize.ObtenerRecurso("CASO") + " " + (i + 1) + ": " + _casosList[i].DescripcionCaso);
            }
            // The variation needs a base case and one other case, so with one case, or with three
            // or more, the column is left out.
            if (_casosList.Count == 2)
            {
                dgvDatos.Columns.Add("Variacion", "% " + ResourceLocalize.ObtenerRecurso("msgComparativa"));
            }

            // Thirteen rows in this fixed order. A new measure needs a selector on
            // InformacionGrafo and a formatter.
            AgregarFila("informePDFLongitudFaseFisicos", i => i.longitudTotalHilosFisicos, Formato.distanciaParaMostrar);
            AgregarFila("informePDFLongitudFaseAereos", i => i.longitudTotalHilosAereos, Formato.distanciaParaMostrar);
            AgregarFila("informePDFTiempoTablaDatosTitulo", i => i.duracionTotal, Formato.tiempoParaMostrar);
            AgregarFila("informePDFVelocidadFaseFisicos", i => i.velocidadPromedioHilosFisicos, Formato.velocidadParaMostrar);
            AgregarFila("informePDFVelocidadFaseAereos", i => i.velocidadPromedioHilosAereos, Formato.velocidadParaMostrar);
            AgregarFila("informePDFAceleracionTablaDatosTitulo", i => i.aceleracionPromedioTotal, Formato.aceleracionParaMostrar);
            AgregarFila("informePDFPresionFase", i => i.presionPromedioHilosFisicos, Formato.presionParaMostrar);
            AgregarFila("lblIndNiv", i => i.nivPromedioTotal, Formato.nivParaMostrar);
            AgregarFila("informePDFNivLongitudTablaDatosTitulo", i => i.nivLongitudPromedioTotal, Formato.nivLongitudParaMostrar);
            AgregarFila("lblIndNip", i => i.nipPromedioTotal, Formato.nipParaMostrar);
            AgregarFila("informePDFNipLongitudTablaDatosTitulo", i => i.nipLongitudPromedioTotal, Formato.nipLongitudParaMostrar);
            // Phase counts use N0, so a value of 1234 shows as 1,234 under an English culture,
            // with no decimals.
            AgregarFila("informePDFNumeroFasesFisicos", i => i.cantidadTotalFasesFisicas, v => v.ToString("N0"));
            AgregarFila("informePDFNumeroFasesAereos", i => i.cantidadTotalFasesAereas, v => v.ToString("N0"));
        }

        /// <summary>
        /// One row: the label, each case's value as shown elsewhere, and for two cases the change
        /// from case 1 to case 2, as the PDF reports give it.
        /// </summary>
        private void AgregarFila(string recurso, Func<InformacionGrafo, double> valor, Func<double, string> formato)
        {
            // Cells must follow the column order: the label, one value per case, then the
            // variation.
            var fila = new List<object> { ResourceLocalize.ObtenerRecurso(recurso) };
            fila.AddRange(_casosList.Select(s => formato(valor(s.Grafo.Informacion))));
            if (_casosList.Count == 2)
            {
                // Case 1 is passed first as the base and case 2 second.
                fila.Add(InformePDF.TextoVariacionPorcentual(valor(_casosList[0].Grafo.Informacion), valor(_casosList[1].Grafo.Informacion)));
            }
            dgvDatos.Rows.Add(fila.ToArray());
        }
    }
}
