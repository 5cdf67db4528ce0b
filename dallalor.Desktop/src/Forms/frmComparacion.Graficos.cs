/*
 * Keeps the comparison charts of several cases on one shared scale and switches what they show.
 * Each chart-type button handler returns at once while enEspera is set. Otherwise it adjusts the
 * phase-filter buttons and stores the base (time line or phase bars) in tipoBaseGrafico and the
 * quantity in datoGraficoSeleccionado. It then calls RecalcularMaximos before ActualizarGraficos,
 * so the maxima fields reflect every case in listaCasos under the current verFasesFisicas and
 * verFasesAereas filters when the refresh runs. The other methods read those maxima back, toggle
 * the per-case selection panels, stack the case panels vertically and redraw a case's graph image
 * on a background task.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class frmComparacion : BaseForm
    {
        /// <summary>
        /// Recomputes, over all cases, the shared maxima the charts scale against and returns true
        /// when a value that matters for the current base changed. In time mode that is the longest
        /// duration or the largest value of the selected quantity; in phase mode it is the phase
        /// count or the stacked maximum of the selected quantity. Every candidate starts at 0, so a
        /// null or empty listaCasos, or only negative values, stores 0 everywhere.
        /// </summary>
        private bool RecalcularMaximos()
        {
            bool cambioMaximos = false;

            // The new maxima are gathered in temporaries first, so they can be compared with the
            // stored fields before overwriting them.
            long cantFasesTemp = 0;
            double maxValorFaseVelTemp = 0;
            double maxValorFaseAcelTemp = 0;
            double maxValorFasePresTemp = 0;
            double maxValorFaseHiloTemp = 0;
            double maxValorFaseTiempoTemp = 0;
            double maxValorFaseNivTemp = 0;
            double maxValorFaseNivLongitudTemp = 0;
            double maxValorFaseNipTemp = 0;
            double maxValorFaseNipLongitudTemp = 0;

            long maxTiempoTotalTmp = 0;
            double maxValorTiempoTmp = 0;

            if (listaCasos != null)
            {
                foreach (var caso in listaCasos)
                {
                    long cantFases = 0;
                    // The phase count is taken in both modes and depends on the physical/aerial
                    // filters and on the selected quantity.
                    cantFases = SyncfusionHelper.CalcularMaxFases(caso.Grafo, verFasesFisicas, verFasesAereas, datoGraficoSeleccionado);

                    cantFasesTemp = Math.Max(cantFasesTemp, cantFases);
                    // In time mode each case adds only its duration and the selected quantity's
                    // maximum. The continue statements skip the stacked-phase block below, so in
                    // this mode the phase maxima stay 0 and are stored as 0.
                    if (tipoBaseGrafico == enTipoBaseGrafico.TIEMPO)
                    {
                        maxTiempoTotalTmp = Math.Max(maxTiempoTotalTmp, caso.Grafo.Informacion.duracionTotal);

                        switch (datoGraficoSeleccionado)
                        {
                            case enTipoDato.VELOCIDAD:
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, caso.Grafo.Informacion.velocidadMaxima);
                                // This continue applies to the foreach, not the switch, and moves
                                // on to the next case.
                                continue;
                            case enTipoDato.ACELERACION:
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, caso.Grafo.Informacion.aceleracionMaxima);
                                continue;
                            case enTipoDato.NIV:
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, caso.Grafo.Informacion.nivMaxima);
                                continue;
                            case enTipoDato.NIV_LONGITUD:
                                // The divisor is the string from Formato.distanciaParaMostrar for
                                // the longest phase length, parsed back to double with the current
                                // culture. Example: nivMaxima 12 over a parsed length of 4 gives a
                                // candidate of 3.
                                double relacionNivFase = double.Parse(Formato.distanciaParaMostrar(caso.Grafo.Informacion.longitudFaseMaxima));
                                // A zero divisor skips the case, so no infinite or NaN ratio can
                                // enter the maximum.
                                if (relacionNivFase == 0)
                                {
                                    continue;
                                }
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, (caso.Grafo.Informacion.nivMaxima) / relacionNivFase);
                                continue;
                            case enTipoDato.NIP:
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, caso.Grafo.Informacion.nipMaxima);
                                continue;
                            case enTipoDato.NIP_LONGITUD:
                                // Same ratio as NIV_LONGITUD, with nipMaxima over the parsed
                                // length.
                                double relacionNipFase = double.Parse(Formato.distanciaParaMostrar(caso.Grafo.Informacion.longitudFaseMaxima));
                                if (relacionNipFase == 0)
                                {
                                    continue;
                                }
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, (caso.Grafo.Informacion.nipMaxima) / relacionNipFase);
                                continue;
                            case enTipoDato.PRESION:
                                maxValorTiempoTmp = Math.Max(maxValorTiempoTmp, caso.Grafo.Informacion.presionMaxima);
                                continue;
                        }
                        // Quantities without a time case above (for example HILO, TIEMPO or FASES)
                        // add nothing to maxValorTiempoTmp but still skip the phase block.
                        continue;
                    }

                    // In phase mode every quantity's stacked maximum is computed for each case,
                    // not only the selected one, so all phase fields are current after any
                    // recalculation.
                    maxValorFaseHiloTemp = Math.Max(maxValorFaseHiloTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.HILO, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseTiempoTemp = Math.Max(maxValorFaseTiempoTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.TIEMPO, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseVelTemp = Math.Max(maxValorFaseVelTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.VELOCIDAD, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseAcelTemp = Math.Max(maxValorFaseAcelTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.ACELERACION, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseNivTemp = Math.Max(maxValorFaseNivTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.NIV, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseNivLongitudTemp = Math.Max(maxValorFaseNivLongitudTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.NIV_LONGITUD, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseNipTemp = Math.Max(maxValorFaseNipTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.NIP, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFaseNipLongitudTemp = Math.Max(maxValorFaseNipLongitudTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.NIP_LONGITUD, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                    maxValorFasePresTemp = Math.Max(maxValorFasePresTemp, Graficador.calcularValorMaximoFasesApiladas(enTipoDato.PRESION, caso.Grafo, verFasesFisicas, verFasesAereas, true));
                }
            }

            // Both branches store every field; they differ only in which comparisons set the
            // return flag. In time mode the phase count is stored but not compared.
            if (tipoBaseGrafico == enTipoBaseGrafico.TIEMPO)
            {
                if (maxTiempoTotalTmp != maxTiempoTotal || maxValorTiempoTmp != maxValorTiempo)
                {
                    cambioMaximos = true;
                }

                maxTiempoTotal = maxTiempoTotalTmp;
                maxValorTiempo = maxValorTiempoTmp;
                maxCantFases = cantFasesTemp;
                maxValorFaseHilo = maxValorFaseHiloTemp;
                maxValorFaseTiempo = maxValorFaseTiempoTemp;
                maxValorFaseVel = maxValorFaseVelTemp;
                maxValorFaseAcel = maxValorFaseAcelTemp;
                maxValorFasePres = maxValorFasePresTemp;
                maxValorFaseNiv = maxValorFaseNivTemp;
                maxValorFaseNivLongitud = maxValorFaseNivLongitudTemp;
                maxValorFaseNip = maxValorFaseNipTemp;
                maxValorFaseNipLongitud = maxValorFaseNipLongitudTemp;
            }
            else
            {
                // Only the selected quantity's maximum is compared. FASES has no case here, so for
                // it only the phase count decides.
                bool cambioSeleccionado = false;

                switch (datoGraficoSeleccionado)
                {
                    case enTipoDato.VELOCIDAD:
                        if (maxValorFaseVelTemp != maxValorFaseVel) cambioSeleccionado = true;
                        break;
                    case enTipoDato.ACELERACION:
                        if (maxValorFaseAcelTemp != maxValorFaseAcel) cambioSeleccionado = true;
                        break;
                    case enTipoDato.PRESION:
                        if (maxValorFasePresTemp != maxValorFasePres) cambioSeleccionado = true;
                        break;
                    case enTipoDato.HILO:
                        if (maxValorFaseHiloTemp != maxValorFaseHilo) cambioSeleccionado = true;
                        break;
                    case enTipoDato.TIEMPO:
                        if (maxValorFaseTiempoTemp != maxValorFaseTiempo) cambioSeleccionado = true;
                        break;
                    case enTipoDato.NIV:
                        if (maxValorFaseNivTemp != maxValorFaseNiv) cambioSeleccionado = true;
                        break;
                    case enTipoDato.NIV_LONGITUD:
                        if (maxValorFaseNivLongitudTemp != maxValorFaseNivLongitud) cambioSeleccionado = true;
                        break;
                    case enTipoDato.NIP:
                        if (maxValorFaseNipTemp != maxValorFaseNip) cambioSeleccionado = true;
                        break;
                    case enTipoDato.NIP_LONGITUD:
                        if (maxValorFaseNipLongitudTemp != maxValorFaseNipLongitud) cambioSeleccionado = true;
                        break;
                }

                // Example: two cases with 5 and 8 phases against a stored count of 5 gives 8,
                // which differs, so the method returns true even if the selected maximum is
                // unchanged.
                if (cantFasesTemp != maxCantFases || cambioSeleccionado)
                {
                    cambioMaximos = true;
                }

                // In phase mode the time temporaries never left 0, so maxTiempoTotal and
                // maxValorTiempo are reset to 0 here.
                maxTiempoTotal = maxTiempoTotalTmp;
                maxValorTiempo = maxValorTiempoTmp;
                maxCantFases = cantFasesTemp;
                maxValorFaseHilo = maxValorFaseHiloTemp;
                maxValorFaseTiempo = maxValorFaseTiempoTemp;
                maxValorFaseVel = maxValorFaseVelTemp;
                maxValorFaseAcel = maxValorFaseAcelTemp;
                maxValorFasePres = maxValorFasePresTemp;
                maxValorFaseNiv = maxValorFaseNivTemp;
                maxValorFaseNivLongitud = maxValorFaseNivLongitudTemp;
                maxValorFaseNip = maxValorFaseNipTemp;
                maxValorFaseNipLongitud = maxValorFaseNipLongitudTemp;
            }
            return cambioMaximos;
        }
        /// <summary>
        /// Returns the stored stacked-phase maximum for a quantity, as last written by
        /// RecalcularMaximos. FASES and any other unmapped value give 0.
        /// </summary>
        private double GetMaxValorFasePorTipo(enTipoDato tipo)
        {
            switch (tipo)
            {
                case enTipoDato.VELOCIDAD:
                    return maxValorFaseVel;
                case enTipoDato.ACELERACION:
                    return maxValorFaseAcel;
                case enTipoDato.NIV:
                    return maxValorFaseNiv;
                case enTipoDato.NIV_LONGITUD:
                    return maxValorFaseNivLongitud;
                case enTipoDato.NIP:
                    return maxValorFaseNip;
                case enTipoDato.NIP_LONGITUD:
                    return maxValorFaseNipLongitud;
                case enTipoDato.PRESION:
                    return maxValorFasePres;
                case enTipoDato.HILO:
                    return maxValorFaseHilo;
                case enTipoDato.TIEMPO:
                    return maxValorFaseTiempo;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Leaves selection mode, the reverse of HabilitarSeleccionCaso. It hides
        /// panSeleccionParaComparar and, inside each case panel tagged Grafico, shows the Button
        /// children of PanelFasesRealizadas and hides PanelSeleccionada.
        /// </summary>
        private void DesHabilitarSeleccionCaso()
        {
            panSeleccionParaComparar.Visible = false;

            foreach (Control controlCaso in panContenido.Controls)
            {
                // Tags are read with Convert.ToInt32, which gives 0 for a null Tag but throws for
                // a non-numeric one, so every control visited here must carry a null or numeric
                // Tag.
                if (Convert.ToInt32(controlCaso.Tag) == (int)Controles.Grafico)
                {
                    foreach (Control control in controlCaso.Controls)
                    {
                        if (Convert.ToInt32(control.Tag) == (int)Controles.PanelFasesRealizadas)
                        {
                            foreach (Control panAuxFases in control.Controls)
                            {
                                // This is an exact type match, so controls derived from Button are
                                // left unchanged.
                                if (panAuxFases.GetType() == typeof(Button))
                                {
                                    panAuxFases.Visible = true;
                                }
                            }
                        }

                        if (Convert.ToInt32(control.Tag) == (int)Controles.PanelSeleccionada)
                        {
                            control.Visible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enters selection mode. It shows panSeleccionParaComparar on top, hides the Button
        /// children of each case's PanelFasesRealizadas, and shows each PanelSeleccionada with its
        /// buttons. The panel whose name ends in idExcepcion gets its buttons hidden instead.
        /// Unlike the disabling method, null, blank or non-numeric tags are tolerated: they are
        /// skipped or read as 0.
        /// </summary>
        private void HabilitarSeleccionCaso(int idExcepcion = 0)
        {
            panSeleccionParaComparar.Visible = true;
            // BringToFront keeps the selection panel above its sibling controls while it is
            // visible.
            panSeleccionParaComparar.BringToFront();

            foreach (Control controlCaso in panContenido.Controls)
            {
                if (controlCaso != null && controlCaso.Tag != null && !string.IsNullOrWhiteSpace(controlCaso.Tag.ToString()))
                {
                    int controlCasoTag = 0;
                    int.TryParse(controlCaso.Tag.ToString(), out controlCasoTag);

                    if (controlCasoTag == (int)Controles.Grafico)
                    {
                        foreach (Control control in controlCaso.Controls)
                        {
                            if (control != null && control.Tag != null && !string.IsNullOrWhiteSpace(control.Tag.ToString()))
                            {
                                int controlTag = 0;
                                int.TryParse(control.Tag.ToString(), out controlTag);

                                switch (controlTag)
                                {
                                    case (int)Controles.PanelFasesRealizadas:
                                        foreach (Control panAuxFases in control.Controls)
                                        {
                                            if (panAuxFases.GetType() == typeof(Button))
                                            {
                                                panAuxFases.Visible = false;
                                            }
                                        }
                                        break;
                                    case (int)Controles.PanelSeleccionada:
                                        control.Visible = true;
                                        control.BringToFront();
                                        // The case id is the text after the last underscore in the
                                        // panel name. Example: "panSel_7" with idExcepcion 7 has
                                        // its buttons hidden, while every other numbered panel
                                        // shows them. With the default 0, only a panel ending in
                                        // _0 hides them.
                                        if (!string.IsNullOrWhiteSpace(control.Name) && control.Name.IndexOf('_') >= 0)
                                        {
                                            string idControlStr = control.Name.Substring(control.Name.LastIndexOf('_') + 1);
                                            int idControl = 0;
                                            // A name whose suffix is blank or not a number leaves
                                            // its buttons' visibility as it was.
                                            if (!string.IsNullOrWhiteSpace(idControlStr) && int.TryParse(idControlStr, out idControl))
                                            {
                                                // The foreach casts each child to Button, so a
                                                // selection panel must contain only buttons.
                                                foreach (Button btnAux in control.Controls)
                                                {
                                                    btnAux.Visible = !(idControl == idExcepcion);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A name with no underscore carries no id, so its
                                            // buttons are always shown.
                                            foreach (Button btnAux in control.Controls)
                                            {
                                                btnAux.Visible = true;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stacks the children of panContenido top to bottom in collection order, 123 pixels apart
        /// below a 3-pixel margin. Example: the third panel (index 2) lands at 3 + 2 × 123 = 249.
        /// The foreach casts each child, so every child must be a Panel.
        /// </summary>
        private void AcomodarPanelesCasos()
        {
            int indiceControl = 0;

            foreach (Panel control in panContenido.Controls)
            {
                control.Top = 3 + (indiceControl * 123);
                indiceControl++;
            }
        }
        /// <summary>
        /// Time-based line chart of velocity, with all three phase filters offered. The enEspera
        /// guard ignores clicks while it is set. RecalcularMaximos runs before ActualizarGraficos
        /// so the maxima fields match the new selection.
        /// </summary>
        private void btnGrafLineaVel_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.TIEMPO;
            datoGraficoSeleccionado = enTipoDato.VELOCIDAD;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Same as the velocity line handler, for acceleration.
        /// </summary>
        private void btnGrafLineaAcel_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.TIEMPO;
            datoGraficoSeleccionado = enTipoDato.ACELERACION;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Time-based line chart of pressure; unlike the pressure bar handler, it keeps the
        /// aerial-only filter available.
        /// </summary>
        private void btnGrafLineaPres_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.TIEMPO;
            datoGraficoSeleccionado = enTipoDato.PRESION;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase-based bar chart of velocity, with all three phase filters shown.
        /// </summary>
        private void btnGrafBarraVel_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.VELOCIDAD;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase bars of NIV; the stacked NIV maximum decides whether RecalcularMaximos reports a
        /// change.
        /// </summary>
        private void btnGrafBarraNiv_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.NIV;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase bars of NIV_LONGITUD, with all three phase filters shown.
        /// </summary>
        private void btnGrafBarraNivLongitud_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.NIV_LONGITUD;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// NIP bars force physical phases on and hide the aerial-only button. verFasesAereas is
        /// left as it is, so an aerial-only view (false, true) becomes an all-phases view (true,
        /// true), while a physical-only view stays physical-only.
        /// </summary>
        private void btnGrafBarraNip_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            if (!verFasesFisicas)
            {
                verFasesFisicas = true;
            }

            btnVerFasesSoloAereas.Visible = false;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.NIP;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Same forcing of physical phases as the NIP bar handler, for NIP_LONGITUD.
        /// </summary>
        private void btnGrafBarraNipLongitud_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            if (!verFasesFisicas)
            {
                verFasesFisicas = true;
            }

            btnVerFasesSoloAereas.Visible = false;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.NIP_LONGITUD;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase-bar pressure follows the NIP rule: physical phases are forced on and the
        /// aerial-only option is hidden.
        /// </summary>
        private void btnGrafBarraPres_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            if (!verFasesFisicas)
            {
                verFasesFisicas = true;
            }

            btnVerFasesSoloAereas.Visible = false;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.PRESION;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase bars of HILO, with all filters offered.
        /// </summary>
        private void btnGrafBarraHilo_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.HILO;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase bars of TIEMPO; in this base RecalcularMaximos resets the time maxima
        /// (maxTiempoTotal, maxValorTiempo) to 0.
        /// </summary>
        private void btnGrafBarraTiempo_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.TIEMPO;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Phase-count bars. FASES has no stacked maximum in RecalcularMaximos, so only a change in
        /// the phase count sets its return flag.
        /// </summary>
        private void btnGrafBarraCantidadFases_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            btnVerFasesSoloAereas.Visible = true;
            btnVerFasesSoloFisicas.Visible = true;
            btnVerFasesTodas.Visible = true;

            tipoBaseGrafico = enTipoBaseGrafico.FASES;
            datoGraficoSeleccionado = enTipoDato.FASES;
            MarcarBotonTipoGraficoSeleccionado((Button)sender);
            RecalcularMaximos();
            ActualizarGraficos();
        }
        /// <summary>
        /// Redraws a case's graph image when needed and repaints the panel. A null caso or Grafo
        /// does nothing. The body never awaits, so the returned task is already complete when
        /// drawing starts, and awaiting it does not wait for the new image.
        /// </summary>
        private async Task DibujarGrafoAsync(Caso caso, Panel panel, bool cambioImagenFondo)
        {
            if (caso != null && caso.Grafo != null)
            {
                // A size mismatch forces a redraw when either width or height
                // differs. A missing image or a background change always redraws.
                if (caso.Grafo.GrafoDibujado.Imagen == null ||
                    cambioImagenFondo ||
                    caso.Grafo.GrafoDibujado.Imagen.Width != panel.Width || caso.Grafo.GrafoDibujado.Imagen.Height != panel.Height)
                {
                    // Drawing runs on a thread-pool task, using the stored background image as the
                    // starting image and leaving the panel uncleared.
                    Task.Run(async () =>
                    {
                        // An exception from drawing is discarded. The previous image, possibly
                        // null, stays in place, and the panel is still invalidated afterwards.
                        try
                        {
                            GrafoDibujoConfigResponse response = await new GrafoHelper().DibujarGrafoAsync(CancellationToken.None, panel, caso, new GrafoDibujoConfigRequest()
                            {
                                ImagenInicial = caso.Grafo.GrafoDibujado.ImagenFondo,
                                LimpiarPanel = false
                            }, null);

                            // Only a successful draw replaces the stored image, which the size
                            // check above compares against on the next call.
                            caso.Grafo.GrafoDibujado.Imagen = response.ImagenGrafo;
                        }
                        catch (Exception)
                        {
                        }
                    }).GetAwaiter().OnCompleted(() =>
                    {
                        // The completion callback may run off the UI thread, so Invalidate goes
                        // through Invoke whenever the panel requires it.
                        if (panel.InvokeRequired)
                        {
                            panel.Invoke(new MethodInvoker(delegate ()
                            {
                                panel.Invalidate();
                            }));
                        }
                        else
                        {
                            panel.Invalidate();
                        }
                    });
                }
                else
                {
                    // The image exists, matches the panel size and the background is unchanged, so
                    // only a repaint is requested.
                    panel.Invalidate();
                }
            }
        }

        /// <summary>
        /// Physical phases only. This handler refreshes the charts without calling
        /// RecalcularMaximos itself.
        /// </summary>
        private void btnVerFasesSoloFisicas_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            verFasesFisicas = true;
            verFasesAereas = false;
            ActualizarGraficos();
        }
        /// <summary>
        /// Aerial phases only, refreshed the same way without a recalculation here.
        /// </summary>
        private void btnVerFasesSoloAereas_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            verFasesFisicas = false;
            verFasesAereas = true;
            ActualizarGraficos();
        }
        /// <summary>
        /// Both phase kinds are shown, refreshed the same way without a recalculation here.
        /// </summary>
        private void btnVerFasesTodas_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (enEspera)
            {
                return;
            }
            #endregion

            verFasesFisicas = true;
            verFasesAereas = true;
            ActualizarGraficos();
        }
    }
}
