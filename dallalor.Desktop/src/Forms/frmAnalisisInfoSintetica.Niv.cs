/*
 * Fills two grids that compare one or more cases side by side: one with the averages for each
 * phase (CargarDatosNiv) and one with the length averages (CargarDatosNivLongitud). Both methods
 * follow the same pattern. Each row starts with a localized phase label, then holds one formatted
 * value per case, and then a variation cell only when exactly two cases are compared. Four rows
 * are always written, and four Pre/Post rows appear only when at least one case has a value for
 * them, so a grid ends up with four to eight rows. Both methods rely on the form's shared
 * rowValueCellStyle and rowTextCellStyle fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using static dallalor.Core.Services.InformePDF;
using Syncfusion.Windows.Forms.Chart;

namespace dallalor.Desktop.Forms
{
    public partial class frmAnalisisInfoSintetica : BaseForm
    {
        #region "Tablas"
        /// <summary>
        /// Builds the rows of dgvDatosNiv from each case's Grafo.Informacion in a fixed order:
        /// physical, peripheral Pre, aerial Pre, aerial Post, peripheral Post, aerial, peripheral,
        /// total. Column i+1 holds casosList[i], so the grid's columns must match the list's order
        /// and size.
        /// </summary>
        private void CargarDatosNiv(List<Caso> casosList)
        {
            // The grid is cleared before the null/empty check, so a null or empty list leaves the
            // grid blank instead of showing rows from a previous load.
            dgvDatosNiv.Rows.Clear();

            if (casosList == null || casosList.Count == 0)
                return;

            List<Object> celdas = null;
            // Every value cell takes the value style by default, and the label column is switched
            // to the text style after all rows exist.
            dgvDatosNiv.DefaultCellStyle = rowValueCellStyle;

            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
            celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosFisicos)));
            // The variation cell is added only for exactly two cases and compares casosList[0]
            // with casosList[1]. With one case or three cases, rows have no extra cell.
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivPromedioHilosFisicos, casosList[1].Grafo.Informacion.nivPromedioHilosFisicos));
            dgvDatosNiv.Rows.Add(celdas.ToArray());

            // The optional Pre/Post rows are shown when any case, not every case, has the value.
            // For example, if only the second of two cases has this average, the row still
            // appears.
            if (casosList.Any(f => f.Grafo.Informacion.nivPromedioHilosPerifericosPre.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") };
                // GetValueOrDefault shows the type's default (zero for a number) for a case
                // without a value. In the example of one case with no value and one case with 1.2,
                // the first column shows the formatted default.
                celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault())));
                // Unlike the display cells, the variation gets the raw nullable values. It
                // receives null for a case that lacks the value, not the default shown in that
                // case's column.
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivPromedioHilosPerifericosPre,
                            casosList[1].Grafo.Informacion.nivPromedioHilosPerifericosPre
                        )
                    );
                dgvDatosNiv.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivPromedioHilosAereosPre.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") };
                celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivPromedioHilosAereosPre,
                            casosList[1].Grafo.Informacion.nivPromedioHilosAereosPre
                        )
                    );
                dgvDatosNiv.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivPromedioHilosAereosPost.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") };
                celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivPromedioHilosAereosPost,
                            casosList[1].Grafo.Informacion.nivPromedioHilosAereosPost
                        )
                    );
                dgvDatosNiv.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivPromedioHilosPerifericosPost.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") };
                celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivPromedioHilosPerifericosPost,
                            casosList[1].Grafo.Informacion.nivPromedioHilosPerifericosPost
                        )
                    );
                dgvDatosNiv.Rows.Add(celdas.ToArray());
            }


            // The aerial, peripheral and total rows are non-nullable values and are always added,
            // after any optional rows, so the total row is always last.
            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseArea") };
            celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosAereos)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivPromedioHilosAereos, casosList[1].Grafo.Informacion.nivPromedioHilosAereos));
            dgvDatosNiv.Rows.Add(celdas.ToArray());

            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasesPeri") };
            celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioHilosPerifericos)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivPromedioHilosPerifericos, casosList[1].Grafo.Informacion.nivPromedioHilosPerifericos));
            dgvDatosNiv.Rows.Add(celdas.ToArray());

            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblTotal") };
            celdas.AddRange(casosList.Select(s => Formato.nivParaMostrar(s.Grafo.Informacion.nivPromedioTotal)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivPromedioTotal, casosList[1].Grafo.Informacion.nivPromedioTotal));
            dgvDatosNiv.Rows.Add(celdas.ToArray());

            // The loop covers every row present, so it styles however many optional rows were
            // added (four to eight in total). It has to run after all Rows.Add calls, or rows
            // added later would keep the value style in their label cell.
            for (int i = 0; i < dgvDatosNiv.Rows.Count; i++)
                dgvDatosNiv.Rows[i].Cells[0].Style = rowTextCellStyle;
        }

        /// <summary>
        /// Same layout and rules as CargarDatosNiv, but it fills dgvDatosNivLongitud from the
        /// nivLongitud* averages and formats them with nivLongitudParaMostrar. A change to the row
        /// order or to the optional-row conditions in one method should be mirrored here to keep
        /// the two grids aligned row for row.
        /// </summary>
        private void CargarDatosNivLongitud(List<Caso> casosList)
        {
            // Cleared first so that a null or empty list empties the grid rather than leaving
            // stale rows.
            dgvDatosNivLongitud.Rows.Clear();

            if (casosList == null || casosList.Count == 0)
                return;

            List<Object> celdas = null;
            // The value style becomes the grid's default, and the first cell of each row is
            // overridden at the end.
            dgvDatosNivLongitud.DefaultCellStyle = rowValueCellStyle;

            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
            celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosFisicos)));
            // The comparison column exists only for exactly two cases, taking casosList[0] then
            // casosList[1] as its two operands.
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivLongitudPromedioHilosFisicos, casosList[1].Grafo.Informacion.nivLongitudPromedioHilosFisicos));
            dgvDatosNivLongitud.Rows.Add(celdas.ToArray());

            // A Pre/Post length row is added when at least one case has the value, so its presence
            // can differ from the matching row in dgvDatosNiv if the two nullable fields are
            // filled differently.
            if (casosList.Any(f => f.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") };
                // A case lacking this length shows the formatted default of the underlying type
                // rather than an empty cell.
                celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault())));
                // The nullable values go into the variation unchanged, so a missing value reaches
                // it as null while its column displays the default.
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre,
                            casosList[1].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre
                        )
                    );
                dgvDatosNivLongitud.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivLongitudPromedioHilosAereosPre.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") };
                celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosAereosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivLongitudPromedioHilosAereosPre,
                            casosList[1].Grafo.Informacion.nivLongitudPromedioHilosAereosPre
                        )
                    );
                dgvDatosNivLongitud.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivLongitudPromedioHilosAereosPost.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") };
                celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosAereosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivLongitudPromedioHilosAereosPost,
                            casosList[1].Grafo.Informacion.nivLongitudPromedioHilosAereosPost
                        )
                    );
                dgvDatosNivLongitud.Rows.Add(celdas.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.HasValue))
            {
                celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") };
                celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                    celdas.Add(
                        TextoVariacionPorcentual(
                            casosList[0].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost,
                            casosList[1].Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost
                        )
                    );
                dgvDatosNivLongitud.Rows.Add(celdas.ToArray());
            }

            // The last three rows use non-nullable fields and are always present, whatever
            // optional rows came before them.
            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseArea") };
            celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosAereos)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivLongitudPromedioHilosAereos, casosList[1].Grafo.Informacion.nivLongitudPromedioHilosAereos));
            dgvDatosNivLongitud.Rows.Add(celdas.ToArray());

            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasesPeri") };
            celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioHilosPerifericos)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivLongitudPromedioHilosPerifericos, casosList[1].Grafo.Informacion.nivLongitudPromedioHilosPerifericos));
            dgvDatosNivLongitud.Rows.Add(celdas.ToArray());

            // The total row is added last, so it stays at the bottom of the grid.
            celdas = new List<Object> { ResourceLocalize.ObtenerRecurso("lblTotal") };
            celdas.AddRange(casosList.Select(s => Formato.nivLongitudParaMostrar(s.Grafo.Informacion.nivLongitudPromedioTotal)));
            if (casosList.Count == 2)
                celdas.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nivLongitudPromedioTotal, casosList[1].Grafo.Informacion.nivLongitudPromedioTotal));
            dgvDatosNivLongitud.Rows.Add(celdas.ToArray());

            // Runs after all rows are added so that every label cell, including those in optional
            // rows, gets the text style over the grid's default value style.
            for (int i = 0; i < dgvDatosNivLongitud.Rows.Count; i++)
                dgvDatosNivLongitud.Rows[i].Cells[0].Style = rowTextCellStyle;
        }
        #endregion
    }
}
