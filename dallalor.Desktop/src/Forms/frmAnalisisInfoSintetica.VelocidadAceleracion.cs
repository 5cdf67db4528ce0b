/*
 * Fills two grids on the case-comparison form, one with average and peak speed figures and one
 * with the matching acceleration figures, taken from each case's Grafo.Informacion. Both methods
 * follow the same sequence: clear the grid, stop on a null or empty list, set the value cell
 * style, and add rows in a fixed order. That order is physical phase, up to four optional pre/post
 * phase rows, aerial, peripheral, total and maximum. Each row has a label cell, then one formatted
 * value per case, and a percentage variation cell only when exactly two cases are compared. Both
 * methods share the rowValueCellStyle and rowTextCellStyle fields, and they restyle the label
 * column only after every row has been added.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using static dallalor.Core.Services.InformePDF;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class frmAnalisisInfoSintetica : BaseForm
    {
        /// <summary>
        /// Builds between five and nine rows, five fixed plus one for each optional phase that any
        /// case carries. Example: with two cases where only the second has an aerial pre value, the
        /// grid gets six rows of four cells each: label, case one, case two and variation.
        /// </summary>
        private void CargarDatosVelocidad(List<Caso> casosList)
        {
            // Clearing comes before the null or empty check, so an empty call still removes rows
            // left over from a previous load instead of showing stale figures.
            dgvDatosVelocidad.Rows.Clear();

            if (casosList == null || casosList.Count == 0)
                return;

            // Each row is built in a fresh list before being turned into the array passed to
            // Rows.Add, so no two rows share a list.
            List<object> fila = null;

            // The default style is applied to every cell first, and the label column is overridden
            // at the end; reversing these steps would leave labels in the value style.
            dgvDatosVelocidad.DefaultCellStyle = rowValueCellStyle;


            // Velocidad
            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFaseFisica")
            };
            // Values are projected in list order, so the cell after the label belongs to
            // casosList[0], the next to casosList[1], and so on.
            fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosFisicos)));
            // With one case, or with three or more, no variation cell is added and rows end after
            // the last case's value.
            if (casosList.Count == 2)
            {
                // Both averages are passed in list order, first case then second, so reordering
                // the list changes which case the variation is measured against.
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosFisicos, casosList[1].Grafo.Informacion.velocidadPromedioHilosFisicos));
            }
            dgvDatosVelocidad.Rows.Add(fila.ToArray());

            // The optional row appears as soon as one case has a value. Example: if the first case
            // has a peripheral pre value and the second has null, the row is added and the second
            // cell shows the formatted default of zero from GetValueOrDefault.
            if (casosList.Any(f => f.Grafo.Informacion.velocidadPromedioHilosPerifericosPre != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre")
                };
                fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    // The nullable values go to TextoVariacionPorcentual as they are, not
                    // defaulted, so how a missing side appears in the variation cell is decided
                    // there, not here.
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosPerifericosPre, casosList[1].Grafo.Informacion.velocidadPromedioHilosPerifericosPre));
                }
                dgvDatosVelocidad.Rows.Add(fila.ToArray());
            }

            // The optional rows are checked separately and keep this order: peripheral pre, aerial
            // pre, aerial post, peripheral post. Any subset can appear.
            if (casosList.Any(f => f.Grafo.Informacion.velocidadPromedioHilosAereosPre != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFaseAreaPre")
                };
                fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosAereosPre, casosList[1].Grafo.Informacion.velocidadPromedioHilosAereosPre));
                }
                dgvDatosVelocidad.Rows.Add(fila.ToArray());
            }

            // The aerial post row is added only when at least one case has a value; cases without
            // one show the formatted default.
            if (casosList.Any(f => f.Grafo.Informacion.velocidadPromedioHilosAereosPost != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFaseAreaPost")
                };
                fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosAereosPost, casosList[1].Grafo.Informacion.velocidadPromedioHilosAereosPost));
                }
                dgvDatosVelocidad.Rows.Add(fila.ToArray());
            }

            // The peripheral post row is the last optional row, so it always sits just before the
            // fixed aerial row when it is present.
            if (casosList.Any(f => f.Grafo.Informacion.velocidadPromedioHilosPerifericosPost != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost")
                };
                fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosPerifericosPost, casosList[1].Grafo.Informacion.velocidadPromedioHilosPerifericosPost));
                }
                dgvDatosVelocidad.Rows.Add(fila.ToArray());
            }

            // From here on, the rows read non-nullable values and are always added, whatever
            // phases the cases contain.
            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFaseArea")
            };
            fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosAereos)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosAereos, casosList[1].Grafo.Informacion.velocidadPromedioHilosAereos));
            }
            dgvDatosVelocidad.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFasesPeri")
            };
            fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioHilosPerifericos)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioHilosPerifericos, casosList[1].Grafo.Informacion.velocidadPromedioHilosPerifericos));
            }
            dgvDatosVelocidad.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblTotal")
            };
            // Total and maximum always close the grid, so they are the last two rows in every
            // layout.
            fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadPromedioTotal)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadPromedioTotal, casosList[1].Grafo.Informacion.velocidadPromedioTotal));
            }
            dgvDatosVelocidad.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblPtoMax")
            };
            fila.AddRange(casosList.Select(s => Formato.velocidadParaMostrar(s.Grafo.Informacion.velocidadMaxima)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.velocidadMaxima, casosList[1].Grafo.Informacion.velocidadMaxima));
            }
            dgvDatosVelocidad.Rows.Add(fila.ToArray());

            // This loop styles only rows that already exist. Any row added after it would keep the
            // value style in its label cell, which is why it runs last.
            for (int i = 0; i < dgvDatosVelocidad.Rows.Count; i++)
            {
                dgvDatosVelocidad.Rows[i].Cells[0].Style = rowTextCellStyle;
            }
        }

        /// <summary>
        /// Mirrors the speed grid row for row, with the same labels, optional-row rules and
        /// variation column. It reads the acceleration fields and formats them with
        /// Formato.aceleracionParaMostrar, so both tables line up when shown side by side.
        /// </summary>
        private void CargarDatosAceleracion(List<Caso> casosList)
        {
            // As in the speed grid, clearing first means a null or empty list leaves this grid
            // blank rather than holding rows from earlier cases.
            dgvDatosAceleracion.Rows.Clear();

            if (casosList == null || casosList.Count == 0)
                return;

            List<object> fila = null;

            dgvDatosAceleracion.DefaultCellStyle = rowValueCellStyle;


            // Aceleracion
            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFaseFisica")
            };
            // There is one acceleration cell per case, in list order, so each column matches the
            // column of the same case in the speed grid.
            fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosFisicos)));
            if (casosList.Count == 2)
            {
                // The variation uses the raw acceleration averages, not the formatted text, so
                // rounding for display does not change the percentage.
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosFisicos, casosList[1].Grafo.Informacion.aceleracionPromedioHilosFisicos));
            }
            dgvDatosAceleracion.Rows.Add(fila.ToArray());

            // The row shows when any case has a peripheral pre acceleration; cases lacking it
            // display the formatted zero from GetValueOrDefault.
            if (casosList.Any(f => f.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre")
                };
                fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    // The nullable values are passed on unchanged, so a case without this phase
                    // reaches TextoVariacionPorcentual as null instead of zero.
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosPerifericosPre, casosList[1].Grafo.Informacion.aceleracionPromedioHilosPerifericosPre));
                }
                dgvDatosAceleracion.Rows.Add(fila.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.aceleracionPromedioHilosAereosPre != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFaseAreaPre")
                };
                fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosAereosPre, casosList[1].Grafo.Informacion.aceleracionPromedioHilosAereosPre));
                }
                dgvDatosAceleracion.Rows.Add(fila.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.aceleracionPromedioHilosAereosPost != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFaseAreaPost")
                };
                fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosAereosPost, casosList[1].Grafo.Informacion.aceleracionPromedioHilosAereosPost));
                }
                dgvDatosAceleracion.Rows.Add(fila.ToArray());
            }

            if (casosList.Any(f => f.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost != null))
            {
                fila = new List<object>
                {
                    ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost")
                };
                fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault())));
                if (casosList.Count == 2)
                {
                    fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosPerifericosPost, casosList[1].Grafo.Informacion.aceleracionPromedioHilosPerifericosPost));
                }
                dgvDatosAceleracion.Rows.Add(fila.ToArray());
            }

            // The fixed aerial row follows whichever optional rows were added, keeping the same
            // position as in the speed grid.
            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFaseArea")
            };
            fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosAereos)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosAereos, casosList[1].Grafo.Informacion.aceleracionPromedioHilosAereos));
            }
            dgvDatosAceleracion.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblFasesPeri")
            };
            fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioHilosPerifericos)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioHilosPerifericos, casosList[1].Grafo.Informacion.aceleracionPromedioHilosPerifericos));
            }
            dgvDatosAceleracion.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblTotal")
            };
            fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionPromedioTotal)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionPromedioTotal, casosList[1].Grafo.Informacion.aceleracionPromedioTotal));
            }
            dgvDatosAceleracion.Rows.Add(fila.ToArray());

            fila = new List<object>
            {
                ResourceLocalize.ObtenerRecurso("lblPtoMax")
            };
            fila.AddRange(casosList.Select(s => Formato.aceleracionParaMostrar(s.Grafo.Informacion.aceleracionMaxima)));
            if (casosList.Count == 2)
            {
                fila.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.aceleracionMaxima, casosList[1].Grafo.Informacion.aceleracionMaxima));
            }
            dgvDatosAceleracion.Rows.Add(fila.ToArray());

            // Runs after the final Rows.Add so that every label cell, including those of optional
            // rows, gets the text style.
            for (int i = 0; i < dgvDatosAceleracion.Rows.Count; i++)
            {
                dgvDatosAceleracion.Rows[i].Cells[0].Style = rowTextCellStyle;
            }
        }
    }
}
