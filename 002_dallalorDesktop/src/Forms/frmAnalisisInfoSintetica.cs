using System.Collections.Generic;
using System.Windows.Forms;
using dallalor.Core.Models;
using dallalor.Core.Services.DatabaseServices;
using dallalor.Core.Services;
using dallalor.Core.Resources;
using dallalor.Core;
using Syncfusion.Windows.Forms.Chart;


namespace dallalor.Desktop.Forms
{
    public partial class frmAnalisisInfoSintetica : BaseForm
    {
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
            dgvDatosVelocidad.CellPainting += DataGridView_CellPainting;
            dgvDatosAceleracion.CellPainting += DataGridView_CellPainting;
            dgvDatosNiv.CellPainting += DataGridView_CellPainting;
            dgvDatosNivLongitud.CellPainting += DataGridView_CellPainting;
            dgvDatosTiempo.CellPainting += DataGridView_CellPainting;
            dgvDatosPresion.CellPainting += DataGridView_CellPainting;
            dgvDatosNip.CellPainting += DataGridView_CellPainting;
            dgvDatosNipLongitud.CellPainting += DataGridView_CellPainting;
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
            dgvResumenVerificacion.CellEndEdit += DataGridView_CellEndEdit;
        }
        #endregion
    }
}
