/*
 * Fills the form's comparison grids from a list of cases: phase times, pressure, nip, nip per
 * length, and a pass/fail verification summary. Each loader clears its grid and returns early when
 * there are no cases. It then adds one row per metric: a localized label, one formatted cell per
 * case, and a percentage-variation cell from TextoVariacionPorcentual when exactly two cases are
 * given. The summary loader needs two cases and checks each variation against a tolerance read
 * from the form's numeric controls. All loaders share rowValueCellStyle for the value cells and
 * rowTextCellStyle for the label column.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using static dallalor.Core.Services.InformePDF;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
  public partial class frmAnalisisInfoSintetica : BaseForm
  {
    /// <summary>
    /// Builds the time grid. It always has rows for the physical, aerial and peripheral phases and
    /// the total, plus optional pre/post rows that appear only when at least one case carries that
    /// value. With three cases, each row holds a label and three time cells and no variation cell.
    /// With two cases, each row holds a label, two time cells and the variation, so it also has
    /// four cells.
    /// </summary>
    private void CargarDatosTiempos(List<Caso> casosList)
    {
      // Rows are cleared before the empty check, so a null or empty list leaves the grid blank
      // instead of keeping the previous cases on screen.
      dgvDatosTiempo.Rows.Clear();
      if (casosList == null || casosList.Count == 0)
      {
        return;
      }

      List<Object> rowValues = null;
      // The default style applies to every cell; the loop at the end replaces it on the label
      // column only.
      dgvDatosTiempo.DefaultCellStyle = rowValueCellStyle;

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
      rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosFisicos)));
      // This call passes the formatted time texts from tiempoParaMostrar, not the raw durations,
      // unlike the pressure and nip grids, which pass raw values.
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(
          Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosFisicos),
          Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosFisicos)));
      }
      // ToArray supplies the cells as an object array, one value per column in order, starting
      // with the label.
      dgvDatosTiempo.Rows.Add(rowValues.ToArray());

      // A pre/post row is added only if at least one case has the value. Cases without it show the
      // type's default through GetValueOrDefault, so they appear as a zero time rather than a
      // blank cell.
      var casosConFasePre = casosList.Any(f => f.Grafo.Informacion.duracionTotalHilosPerifericosPre.HasValue);
      if(casosConFasePre)
      {
        rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPre") };
        rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault())));
        if (casosList.Count == 2)
        {
          rowValues.Add(TextoVariacionPorcentual(
            Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault()),
            Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault())));
        }
        dgvDatosTiempo.Rows.Add(rowValues.ToArray());
      }
      
      // The same flag variable is reused for each remaining optional row; every assignment
      // replaces the earlier result, so each check stands on its own.
      casosConFasePre = casosList.Any(f => f.Grafo.Informacion.duracionTotalHilosAereosPre.HasValue);
      if (casosConFasePre)
      {
        rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPre") };
        rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault())));
        if (casosList.Count == 2)
        {
          rowValues.Add(TextoVariacionPorcentual(
            Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault()),
            Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault())));
        }
        dgvDatosTiempo.Rows.Add(rowValues.ToArray());
      }
      
      casosConFasePre = casosList.Any(f => f.Grafo.Informacion.duracionTotalHilosAereosPost.HasValue);
      if (casosConFasePre)
      {
        rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseAreaPost") };
        rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault())));
        if (casosList.Count == 2)
        {
          rowValues.Add(TextoVariacionPorcentual(
            Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault()),
            Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault())));
        }
        dgvDatosTiempo.Rows.Add(rowValues.ToArray());
      }

      // Rows appear on screen in the order of these blocks: physical, peripheral pre, aerial pre,
      // aerial post, peripheral post, aerial, peripheral, total.
      casosConFasePre = casosList.Any(f => f.Grafo.Informacion.duracionTotalHilosPerifericosPost.HasValue);
      if (casosConFasePre)
      {
        rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasePerifericaPost") };
        rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault())));
        if (casosList.Count == 2)
        {
          rowValues.Add(TextoVariacionPorcentual(
            Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault()),
            Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault())));
        }
        dgvDatosTiempo.Rows.Add(rowValues.ToArray());
      }

      // The aerial and peripheral rows are always added, whether or not any pre/post rows were
      // shown above.
      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseArea") };
      rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosAereos)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(
          Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosAereos),
          Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosAereos)));
      }
      dgvDatosTiempo.Rows.Add(rowValues.ToArray());

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFasesPeri") };
      rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(s.Grafo.Informacion.duracionTotalHilosPerifericos)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(
          Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotalHilosPerifericos),
          Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotalHilosPerifericos)));
      }
      dgvDatosTiempo.Rows.Add(rowValues.ToArray());

      // Each case's total cell sums five durations: physical, aerial pre, aerial, aerial post and
      // peripheral. The peripheral pre and post durations are not part of this sum, and missing
      // aerial pre/post values add zero through GetValueOrDefault.
      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblTotal") };
      rowValues.AddRange(casosList.Select(s => Formato.tiempoParaMostrar(
        s.Grafo.Informacion.duracionTotalHilosFisicos + 
        s.Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault() + 
        s.Grafo.Informacion.duracionTotalHilosAereos +
        s.Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault() +
        s.Grafo.Informacion.duracionTotalHilosPerifericos)));
      // The variation cell compares each case's duracionTotal field, not the sums shown in the
      // cells of this row.
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(
          Formato.tiempoParaMostrar(casosList[0].Grafo.Informacion.duracionTotal),
          Formato.tiempoParaMostrar(casosList[1].Grafo.Informacion.duracionTotal)));
      }
      dgvDatosTiempo.Rows.Add(rowValues.ToArray());

      // This runs after every row exists, so optional rows also get the label style; Cells[0] is
      // the label column.
      for (var i = 0; i < dgvDatosTiempo.Rows.Count; i++)
      {
        dgvDatosTiempo.Rows[i].Cells[0].Style = rowTextCellStyle;
      }
    }

    /// <summary>
    /// Builds the pressure grid with two rows: the physical-phase average and the maximum. Here the
    /// variation is computed from the raw pressure values rather than from formatted text.
    /// </summary>
    private void CargarDatosPresion(List<Caso> casosList)
    {
      dgvDatosPresion.Rows.Clear();
      if (casosList == null || casosList.Count == 0)
      {
        return;
      }

      dgvDatosPresion.Rows.Clear();
      if (casosList == null || casosList.Count == 0)
      {
        return;
      }

      List<Object> rowValues = null;
      dgvDatosPresion.DefaultCellStyle = rowValueCellStyle;

      // The label resource is the same one used for the first row of the time grid.
      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
      rowValues.AddRange(casosList.Select(s => Formato.presionParaMostrar(s.Grafo.Informacion.presionPromedioHilosFisicos)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.presionPromedioHilosFisicos, casosList[1].Grafo.Informacion.presionPromedioHilosFisicos));
      }
      dgvDatosPresion.Rows.Add(rowValues.ToArray());

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblPresionMax") };
      rowValues.AddRange(casosList.Select(s => Formato.presionParaMostrar(s.Grafo.Informacion.presionMaxima)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.presionMaxima, casosList[1].Grafo.Informacion.presionMaxima));
      }
      dgvDatosPresion.Rows.Add(rowValues.ToArray());

      for (var i = 0; i < dgvDatosPresion.Rows.Count; i++)
      {
        dgvDatosPresion.Rows[i].Cells[0].Style = rowTextCellStyle;
      }
    }

    /// <summary>
    /// Builds the nip grid with the physical-phase average and the maximum, using the same row
    /// layout and raw-value variation as the pressure grid.
    /// </summary>
    private void CargarDatosNip(List<Caso> casosList)
    {
      dgvDatosNip.Rows.Clear();
      if (casosList == null || casosList.Count == 0)
      {
        return;
      }

      List<Object> rowValues = null;
      dgvDatosNip.DefaultCellStyle = rowValueCellStyle;

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
      rowValues.AddRange(casosList.Select(s => Formato.nipParaMostrar(s.Grafo.Informacion.nipPromedioHilosFisicos)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nipPromedioHilosFisicos, casosList[1].Grafo.Informacion.nipPromedioHilosFisicos));
      }
      dgvDatosNip.Rows.Add(rowValues.ToArray());

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblPtoMax") };
      rowValues.AddRange(casosList.Select(s => Formato.nipParaMostrar(s.Grafo.Informacion.nipMaxima)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nipMaxima, casosList[1].Grafo.Informacion.nipMaxima));
      }
      dgvDatosNip.Rows.Add(rowValues.ToArray());

      for (var i = 0; i < dgvDatosNip.Rows.Count; i++)
      {
        dgvDatosNip.Rows[i].Cells[0].Style = rowTextCellStyle;
      }
    }

    /// <summary>
    /// Builds the nip-per-length grid with the physical-phase average and the overall average,
    /// again passing raw values to TextoVariacionPorcentual.
    /// </summary>
    private void CargarDatosNipLongitud(List<Caso> casosList)
    {
      dgvDatosNipLongitud.Rows.Clear();
      if (casosList == null || casosList.Count == 0)
      {
        return;
      }

      List<Object> rowValues = null;
      dgvDatosNipLongitud.DefaultCellStyle = rowValueCellStyle;

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblFaseFisica") };
      rowValues.AddRange(casosList.Select(s => Formato.nipLongitudParaMostrar(s.Grafo.Informacion.nipLongitudPromedioHilosFisicos)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nipLongitudPromedioHilosFisicos, casosList[1].Grafo.Informacion.nipLongitudPromedioHilosFisicos));
      }
      dgvDatosNipLongitud.Rows.Add(rowValues.ToArray());

      rowValues = new List<Object> { ResourceLocalize.ObtenerRecurso("lblTotal") };
      rowValues.AddRange(casosList.Select(s => Formato.nipLongitudParaMostrar(s.Grafo.Informacion.nipLongitudPromedioTotal)));
      if (casosList.Count == 2)
      {
        rowValues.Add(TextoVariacionPorcentual(casosList[0].Grafo.Informacion.nipLongitudPromedioTotal, casosList[1].Grafo.Informacion.nipLongitudPromedioTotal));
      }
      dgvDatosNipLongitud.Rows.Add(rowValues.ToArray());

      for (var i = 0; i < dgvDatosNipLongitud.Rows.Count; i++)
      {
        dgvDatosNipLongitud.Rows[i].Cells[0].Style = rowTextCellStyle;
      }
    }

    /// <summary>
    /// Builds the verification summary, which compares only the first two cases; any further cases
    /// are ignored. Each of the seven rows holds a label, the value for each case, the variation
    /// text, the tolerance with a " %" suffix, and an accepted or rejected message.
    /// </summary>
    private void CargarDatosResumenVerificacion(List<Caso> casosList)
    {
      dgvResumenVerificacion.Rows.Clear();
      // Unlike the other loaders, this one returns when there is a single case, because every row
      // compares the first case with the second.
      if (casosList == null || casosList.Count < 2)
      {
        return;
      }


      dgvResumenVerificacion.DefaultCellStyle = rowValueCellStyle;

      var info1 = casosList[0].Grafo.Informacion;
      // This reads the second case, so the summary expects at least two cases.
      // With fewer cases, the check above leaves the grid empty.
      var info2 = casosList[1].Grafo.Informacion;

      String variacion = String.Empty;
      Boolean isInRange = false;

      // The compared length for each case is the sum of four totals: physical, pre/post (zero when
      // absent), aerial and peripheral. The same sums are computed again below for the two
      // displayed cells.
      variacion = TextoVariacionPorcentual(
        info1.longitudTotalHilosFisicos + info1.longitudTotalHilosPrePost.GetValueOrDefault() + info1.longitudTotalHilosAereos + info1.longitudTotalHilosPerifericos,
        info2.longitudTotalHilosFisicos + info2.longitudTotalHilosPrePost.GetValueOrDefault() + info2.longitudTotalHilosAereos + info2.longitudTotalHilosPerifericos);
      // The variation text is turned back into a number. The percent sign and commas are removed,
      // the dot becomes a comma, and decimal.Parse reads the result with the current culture. For
      // example, "-3.25 %" becomes "-3,25", which a comma-decimal culture reads as -3.25; its
      // absolute value 3.25 passes against a tolerance of 5. The test is strict, so a variation
      // equal to the tolerance is rejected. If the text is still not a number, decimal.Parse
      // throws and no later rows are added.
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaLongitud.Value;
      // The same tolerance control feeds both the check above and the tolerance text shown in this
      // row, so the displayed limit matches the one applied.
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblHilo_Titulo"),
        Formato.distanciaParaMostrar(info1.longitudTotalHilosFisicos + info1.longitudTotalHilosPrePost.GetValueOrDefault() + info1.longitudTotalHilosAereos + info1.longitudTotalHilosPerifericos), 
        Formato.distanciaParaMostrar(info2.longitudTotalHilosFisicos + info2.longitudTotalHilosPrePost.GetValueOrDefault() + info2.longitudTotalHilosAereos + info2.longitudTotalHilosPerifericos),
        variacion,
        numPorcentajeToleranciaLongitud.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      // The velocity, acceleration, nivLongitud, pressure and nip-per-length rows pass raw values
      // for the variation, each checked against its own tolerance control.
      variacion = TextoVariacionPorcentual(info1.velocidadPromedioTotal, info2.velocidadPromedioTotal);
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaVelocidad.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblIndVelo"),
        Formato.velocidadParaMostrar(info1.velocidadPromedioTotal), 
        Formato.velocidadParaMostrar(info2.velocidadPromedioTotal),
        variacion,
        numPorcentajeToleranciaVelocidad.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      variacion = TextoVariacionPorcentual(info1.aceleracionPromedioTotal, info2.aceleracionPromedioTotal);
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaAceleracion.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblIndAcel"),
        Formato.aceleracionParaMostrar(info1.aceleracionPromedioTotal), 
        Formato.aceleracionParaMostrar(info2.aceleracionPromedioTotal),
        variacion,
        numPorcentajeToleranciaAceleracion.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      variacion = TextoVariacionPorcentual(info1.nivLongitudPromedioTotal, info2.nivLongitudPromedioTotal);
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaNivLongitud.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblIndNivLongitud"),
        Formato.nivLongitudParaMostrar(info1.nivLongitudPromedioTotal), 
        Formato.nivLongitudParaMostrar(info2.nivLongitudPromedioTotal),
        variacion,
        numPorcentajeToleranciaNivLongitud.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      // Like the time grid, the time row passes formatted duration texts to
      // TextoVariacionPorcentual, then parses the result the same way as the other rows.
      variacion = TextoVariacionPorcentual(Formato.tiempoParaMostrar(info1.duracionTotal), Formato.tiempoParaMostrar(info2.duracionTotal));
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaTiempo.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblTiempoTotal"),
        Formato.tiempoParaMostrar(info1.duracionTotal),
        Formato.tiempoParaMostrar(info2.duracionTotal),
        variacion,
        numPorcentajeToleranciaTiempo.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      // Only the maximum pressure is verified here, not the physical-phase average shown in the
      // pressure grid.
      variacion = TextoVariacionPorcentual(info1.presionMaxima, info2.presionMaxima);
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaPresion.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblTituloPresion"),
        Formato.presionParaMostrar(info1.presionMaxima),
        Formato.presionParaMostrar(info2.presionMaxima),
        variacion,
        numPorcentajeToleranciaPresion.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      variacion = TextoVariacionPorcentual(info1.nipLongitudPromedioTotal, info2.nipLongitudPromedioTotal);
      isInRange = Math.Abs(decimal.Parse(variacion.Replace("%", "").Replace(",", "").Replace(".", ",").Trim())) < numPorcentajeToleranciaNipLongitud.Value;
      dgvResumenVerificacion.Rows.Add(new object[]{
        ResourceLocalize.ObtenerRecurso("lblIndNipLongitud"),
        Formato.nipLongitudParaMostrar(info1.nipLongitudPromedioTotal),
        Formato.nipLongitudParaMostrar(info2.nipLongitudPromedioTotal),
        variacion,
        numPorcentajeToleranciaNipLongitud.Value.ToString() + " %",
        isInRange ? ResourceLocalize.ObtenerRecurso("msgAceptado") : ResourceLocalize.ObtenerRecurso("msgRechazado")});

      for (var i = 0; i < dgvResumenVerificacion.Rows.Count; i++)
      {
        dgvResumenVerificacion.Rows[i].Cells[0].Style = rowTextCellStyle;
        // The color is chosen by comparing the cell text with the localized accepted message. Both
        // texts come from the same resource lookup, so accepted rows turn green and every other
        // result turns IndianRed.
        dgvResumenVerificacion.Rows[i].Cells["ResultadoVerificacion"].Style.ForeColor =
          dgvResumenVerificacion.Rows[i].Cells["ResultadoVerificacion"].Value.ToString() == ResourceLocalize.ObtenerRecurso("msgAceptado") ?
          Color.Green : Color.IndianRed;
      }

      // This call runs last, once every row has been added and colored.
      LimpiarSeleccionGrillas();
    }
  }
}
