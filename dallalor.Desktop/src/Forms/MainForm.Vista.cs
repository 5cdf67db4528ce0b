/*
 * Fills the main form's phase list views with per-phase rows and totals taken from the active
 * case's graph, and drives the velocity/pressure chart. The air-only and physical-only views first
 * reset the replay labels, step counter and pause/exit flags. They then dispose the cached
 * previous bitmap, redraw the graph through DibujarGrafoAsync, and restart the chart with matching
 * trace-type filters. ActualizarGraficosVelocidadPresionAsync cancels any earlier chart run
 * through the shared CancellationTokenSource, stores the new token and filters in fields, and
 * hands off to GenerarDatosGraficoVelocidadPresionAsync. ActualizarGraficosVelocidadPresion walks
 * the points on a background task and draws each segment into the _graficoVelocidadPresion bitmap,
 * skipping segments while flgPausa or flgSalir is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using dallalor.Core.Models;

using dallalor.Core.Resources;
using dallalor.Core.Enums;
using dallalor.Core.Dto;
using dallalor.Core.Helpers;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {		
        /// <summary>
        /// Rebuilds three list views from casoActivo.Grafo. lvFases gets one row per phase plus a
        /// total row, lvTotalFases one row per trace type with a positive count plus a total, and
        /// lvFasesPrePost the pre/post rows. Subitems are appended in a fixed order (point columns,
        /// then distance, time, velocity, acceleration, niv per length, pressure, nip per length),
        /// so that order must match the list views' columns.
        /// </summary>
        private void CargarGrillaFases()
        {
            // Clearing first lets the method be called repeatedly without duplicating rows.
            this.lvFases.Items.Clear();
            var item = new ListViewItem();
            // The loop bound is CantFases while rows read Fases[i], so Fases must hold at least
            // CantFases entries or indexing throws.
            for (int i = 0; i < casoActivo.Grafo.CantFases; i++)
            {
                var numero = casoActivo.Grafo.Fases[i].Numero.ToString();

                // Marks an aerial phase that directly follows a peripheral one, e.g. phase 3
                // peripheral then phase 4 aerial shows "4*"; the i > 0 check keeps index i - 1
                // from going negative.
                if (i > 0 && casoActivo.Grafo.Fases[i - 1].Tipo == enTipoTrazo.PERIFERICO && casoActivo.Grafo.Fases[i].Tipo == enTipoTrazo.AEREO)
                {
                    numero = numero + "*";
                }

                // Items.Add returns the new row, so the following subitems land on this phase's
                // row.
                item = lvFases.Items.Add(numero);
                item.SubItems.Add(casoActivo.Grafo.Fases[i].NumPuntoInicio.ToString());
                item.SubItems.Add(casoActivo.Grafo.Fases[i].NumPuntoFin.ToString());
                item.SubItems.Add(Formato.distanciaParaMostrar(casoActivo.Grafo.Fases[i].LongitudHiloTotal));
                item.SubItems.Add(Formato.tiempoParaMostrar(casoActivo.Grafo.Fases[i].DuracionTotal));
                item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Fases[i].VelocidadPromedio));
                item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Fases[i].AceleracionPromedio));
                item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Fases[i].NivPorCmTotal));
                item.SubItems.Add(Formato.presionParaMostrar(casoActivo.Grafo.Fases[i].Presion));
                item.SubItems.Add(Formato.nipLongitudParaMostrar(casoActivo.Grafo.Fases[i].NipPorCmTotal));
                
                // Text colour follows the trace type; a type outside these three cases keeps the
                // default colour.
                switch (casoActivo.Grafo.Fases[i].Tipo)
                {                    
                    case enTipoTrazo.FISICO:
                        item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_FISICO);
                        break;
                    case enTipoTrazo.AEREO:
                        item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                        break;
                    case enTipoTrazo.PERIFERICO:
                        item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                        break;                    
                }
            }

            // The Any guard matters because Average throws on an empty sequence. Length and
            // duration are summed, but velocity and acceleration are unweighted means of the
            // per-phase averages: phases at 10 and 20 average to 15 whatever their durations.
            if (casoActivo.Grafo.Fases != null && casoActivo.Grafo.Fases.Any())
            {
                item = this.lvFases.Items.Add(ResourceLocalize.ObtenerRecurso("msgTotal"));
                // First start point and last end point give the span of the whole trace.
                item.SubItems.Add(casoActivo.Grafo.Fases.FirstOrDefault().NumPuntoInicio.ToString());
                item.SubItems.Add(casoActivo.Grafo.Fases.LastOrDefault().NumPuntoFin.ToString());
                item.SubItems.Add(Formato.distanciaParaMostrar(casoActivo.Grafo.Fases.Sum(s => s.LongitudHiloTotal)));
                item.SubItems.Add(Formato.tiempoParaMostrar(casoActivo.Grafo.Fases.Sum(s => s.DuracionTotal)));
                item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Fases.Average(s => s.VelocidadPromedio)));
                item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Fases.Average(s => s.AceleracionPromedio)));
                // Niv, pressure and nip are not derived from the rows above but read from
                // precomputed Informacion; the pressure column uses the physical-only average.
                item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Informacion.nivLongitudPromedioTotal));
                item.SubItems.Add(Formato.presionParaMostrar(casoActivo.Grafo.Informacion.presionPromedioHilosFisicos));
                item.SubItems.Add(Formato.nipLongitudParaMostrar(casoActivo.Grafo.Informacion.nipLongitudPromedioTotal));
            }

            // Accumulators start at 0 so a trace type with no phases adds nothing to the sums in
            // the total row further down.
            double longitudHilosFisicos = 0;
            double longitudHilosAereos = 0;
            double longitudHilosPerifericos = 0;

            double duracionHilosFisicos = 0;
            double duracionHilosAereos = 0;
            double duracionHilosPerifericos = 0;
            
            double velocidadPromedioHilosFisicos = 0;
            double velocidadPromedioHilosAereos = 0;
            double velocidadPromedioHilosPerifericos = 0;
            
            double aceleracionPromedioHilosFisicos = 0;
            double aceleracionPromedioHilosAereos = 0;
            double aceleracionPromedioHilosPerifericos = 0;

            double nivLongitudPromedioHilosFisicos = 0;
            double nivLongitudPromedioHilosAereos = 0;
            double nivLongitudPromedioHilosPerifericos = 0;
            
            // Only physical traces keep a nip value; the aerial and peripheral rows write a
            // literal "0" for pressure and nip.
            double nipLongitudPromedioHilosFisicos = 0;

            this.lvTotalFases.Items.Clear();
            // Each per-type row appears only when Informacion reports a positive phase count for
            // that type.
            if (casoActivo.Grafo.Informacion.cantidadTotalFasesFisicas > 0)
            {
                longitudHilosFisicos = casoActivo.Grafo.Informacion.longitudTotalHilosFisicos;
                duracionHilosFisicos = casoActivo.Grafo.Informacion.duracionTotalHilosFisicos;

                velocidadPromedioHilosFisicos = casoActivo.Grafo.Informacion.velocidadPromedioHilosFisicos;
                aceleracionPromedioHilosFisicos = casoActivo.Grafo.Informacion.aceleracionPromedioHilosFisicos;

                nivLongitudPromedioHilosFisicos = casoActivo.Grafo.Informacion.nivLongitudPromedioHilosFisicos;

                nipLongitudPromedioHilosFisicos = casoActivo.Grafo.Informacion.nipLongitudPromedioHilosFisicos;

                item = this.lvTotalFases.Items.Add(ResourceLocalize.ObtenerRecurso("msgFisicas"));
                item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_FISICO);
                item.SubItems.Add(Formato.distanciaParaMostrar(longitudHilosFisicos));
                item.SubItems.Add(Formato.tiempoParaMostrar(duracionHilosFisicos));
                item.SubItems.Add(Formato.velocidadParaMostrar(velocidadPromedioHilosFisicos));
                item.SubItems.Add(Formato.aceleracionParaMostrar(aceleracionPromedioHilosFisicos));
                item.SubItems.Add(Formato.nivLongitudParaMostrar(nivLongitudPromedioHilosFisicos));
                item.SubItems.Add(Formato.presionParaMostrar(casoActivo.Grafo.Informacion.presionPromedioHilosFisicos));
                item.SubItems.Add(Formato.nipLongitudParaMostrar(nipLongitudPromedioHilosFisicos));
            }

            // The aerial row repeats the physical pattern, but the last two columns are fixed at
            // "0".
            if (casoActivo.Grafo.Informacion.cantidadTotalFasesAereas > 0)
            {
                longitudHilosAereos = casoActivo.Grafo.Informacion.longitudTotalHilosAereos;
                duracionHilosAereos = casoActivo.Grafo.Informacion.duracionTotalHilosAereos;

                velocidadPromedioHilosAereos = casoActivo.Grafo.Informacion.velocidadPromedioHilosAereos;
                aceleracionPromedioHilosAereos = casoActivo.Grafo.Informacion.aceleracionPromedioHilosAereos;

                nivLongitudPromedioHilosAereos = casoActivo.Grafo.Informacion.nivLongitudPromedioHilosAereos;


                item = this.lvTotalFases.Items.Add(ResourceLocalize.ObtenerRecurso("msgAereos"));
                item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                item.SubItems.Add(Formato.distanciaParaMostrar(longitudHilosAereos));
                item.SubItems.Add(Formato.tiempoParaMostrar(duracionHilosAereos));
                item.SubItems.Add(Formato.velocidadParaMostrar(velocidadPromedioHilosAereos));
                item.SubItems.Add(Formato.aceleracionParaMostrar(aceleracionPromedioHilosAereos));
                item.SubItems.Add(Formato.nivLongitudParaMostrar(nivLongitudPromedioHilosAereos));
                item.SubItems.Add("0");
                item.SubItems.Add("0");
            }

            // The peripheral row follows the same pattern as the aerial one, again with "0" in the
            // last two columns.
            if (casoActivo.Grafo.Informacion.cantidadTotalFasesPerifericas > 0)
            {
                longitudHilosPerifericos = casoActivo.Grafo.Informacion.longitudTotalHilosPerifericos;
                duracionHilosPerifericos = casoActivo.Grafo.Informacion.duracionTotalHilosPerifericos;

                velocidadPromedioHilosPerifericos = casoActivo.Grafo.Informacion.velocidadPromedioHilosPerifericos;
                aceleracionPromedioHilosPerifericos = casoActivo.Grafo.Informacion.aceleracionPromedioHilosPerifericos;

                nivLongitudPromedioHilosPerifericos = casoActivo.Grafo.Informacion.nivLongitudPromedioHilosPerifericos;

                item = this.lvTotalFases.Items.Add(ResourceLocalize.ObtenerRecurso("msgPerifericas"));
                item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                item.SubItems.Add(Formato.distanciaParaMostrar(longitudHilosPerifericos));
                item.SubItems.Add(Formato.tiempoParaMostrar(duracionHilosPerifericos));
                item.SubItems.Add(Formato.velocidadParaMostrar(velocidadPromedioHilosPerifericos));
                item.SubItems.Add(Formato.aceleracionParaMostrar(aceleracionPromedioHilosPerifericos));
                item.SubItems.Add(Formato.nivLongitudParaMostrar(nivLongitudPromedioHilosPerifericos));
                item.SubItems.Add("0");
                item.SubItems.Add("0");
            }

            // Length and duration are the sums of the three accumulators, e.g. physical 120 +
            // aerial 30 + peripheral 0 (no peripheral phases) = 150. Niv and nip per length are
            // recomputed from the overall averages and that combined length rather than read
            // directly.
            if (casoActivo.Grafo.Fases != null && casoActivo.Grafo.Fases.Any())
            {
                item = this.lvTotalFases.Items.Add(ResourceLocalize.ObtenerRecurso("msgTotal").ToUpper());
                // Black separates the total row from the coloured per-type rows.
                item.ForeColor = System.Drawing.Color.Black;
                item.SubItems.Add(Formato.distanciaParaMostrar(longitudHilosFisicos + longitudHilosAereos + longitudHilosPerifericos));
                item.SubItems.Add(Formato.tiempoParaMostrar(duracionHilosFisicos + duracionHilosAereos + duracionHilosPerifericos));
                item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadMediasPromedioTotal));
                item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionMediasPromedioTotal));
                item.SubItems.Add(Formato.nivLongitudParaMostrar(Fase.CalculateNivPorLongitud(casoActivo.Grafo.Informacion.nivPromedioHilosMedios, longitudHilosFisicos + longitudHilosAereos + longitudHilosPerifericos)));
                item.SubItems.Add(Formato.presionParaMostrar(casoActivo.Grafo.Informacion.presionPromedioHilosFisicos));
                item.SubItems.Add(Formato.nipLongitudParaMostrar(Fase.CalculateNipPorLongitud(casoActivo.Grafo.Informacion.nipPromedioHilosMedios, longitudHilosFisicos + longitudHilosAereos + longitudHilosPerifericos)));
            }

            // This table is cleared on every call and refilled only when the case has the pre
            // and/or post flags set.
            this.lvFasesPrePost.Items.Clear();
            if (casoActivo.InmaterialesPre)
            {
                // Pre/post counts are nullable, so a row needs both a value and a count above
                // zero; the other nullable fields use GetValueOrDefault, so a missing value shows
                // as 0.
                if (casoActivo.Grafo.Informacion.cantidadTotalFasesAereasPre.HasValue && casoActivo.Grafo.Informacion.cantidadTotalFasesAereasPre.Value > 0)
                {
                    item = this.lvFasesPrePost.Items.Add(ResourceLocalize.ObtenerRecurso("msgAereosPre"));
                    item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                    item.SubItems.Add(Formato.distanciaParaMostrar((casoActivo.Grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault())));
                    item.SubItems.Add(Formato.tiempoParaMostrar((casoActivo.Grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault())));
                    item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Informacion.nivLongitudPromedioHilosAereosPre.GetValueOrDefault()));
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                }

                // Same pattern for peripheral traces before the main trace, with "0" in the
                // pressure and nip columns.
                if (casoActivo.Grafo.Informacion.cantidadTotalFasesPerifericasPre.HasValue && casoActivo.Grafo.Informacion.cantidadTotalFasesPerifericasPre.Value > 0)
                {
                    item = this.lvFasesPrePost.Items.Add(ResourceLocalize.ObtenerRecurso("msgPerifericosPre"));
                    item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                    item.SubItems.Add(Formato.distanciaParaMostrar(casoActivo.Grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.tiempoParaMostrar(casoActivo.Grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault()));
                    item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPre.GetValueOrDefault()));
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                }
            }

            // Post rows mirror the pre rows, read from the ...Post fields of Informacion.
            if (casoActivo.InmaterialesPost)
            {
                if (casoActivo.Grafo.Informacion.cantidadTotalFasesAereasPost.HasValue && casoActivo.Grafo.Informacion.cantidadTotalFasesAereasPost.Value > 0)
                {
                    item = this.lvFasesPrePost.Items.Add(ResourceLocalize.ObtenerRecurso("msgAereosPost"));
                    item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                    item.SubItems.Add(Formato.distanciaParaMostrar((casoActivo.Grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault())));
                    item.SubItems.Add(Formato.tiempoParaMostrar((casoActivo.Grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault())));
                    item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Informacion.nivLongitudPromedioHilosAereosPost.GetValueOrDefault()));
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                }

                // Peripheral post row, built like the aerial post row above it.
                if (casoActivo.Grafo.Informacion.cantidadTotalFasesPerifericasPost.HasValue && casoActivo.Grafo.Informacion.cantidadTotalFasesPerifericasPost.Value > 0)
                {
                    item = this.lvFasesPrePost.Items.Add(ResourceLocalize.ObtenerRecurso("msgPerifericosPost"));
                    item.ForeColor = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                    item.SubItems.Add(Formato.distanciaParaMostrar(casoActivo.Grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.tiempoParaMostrar(casoActivo.Grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault()));
                    item.SubItems.Add(Formato.nivLongitudParaMostrar(casoActivo.Grafo.Informacion.nivLongitudPromedioHilosPerifericosPost.GetValueOrDefault()));
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                }
            }

            // The total row is added whenever either flag is set, even if neither of its rows
            // passed the count check.
            if (casoActivo.InmaterialesPre || casoActivo.InmaterialesPost)
            {
                item = this.lvFasesPrePost.Items.Add(ResourceLocalize.ObtenerRecurso("msgTotal").ToUpper());
                item.ForeColor = System.Drawing.Color.Black;
                item.SubItems.Add(Formato.distanciaParaMostrar(casoActivo.Grafo.Informacion.longitudTotalHilosPrePost.GetValueOrDefault()));
                item.SubItems.Add(Formato.tiempoParaMostrar(casoActivo.Grafo.Informacion.duracionTotalHilosPrePost.GetValueOrDefault()));
                item.SubItems.Add(Formato.velocidadParaMostrar(casoActivo.Grafo.Informacion.velocidadPrePostPromedioTotal.GetValueOrDefault()));
                item.SubItems.Add(Formato.aceleracionParaMostrar(casoActivo.Grafo.Informacion.aceleracionPrePostPromedioTotal.GetValueOrDefault()));
                // Niv per length is recomputed from the pre/post niv average and the pre/post
                // total length, the same way as the main total row.
                item.SubItems.Add(Formato.nivLongitudParaMostrar(Fase.CalculateNivPorLongitud(casoActivo.Grafo.Informacion.nivPromedioHilosPrePost.GetValueOrDefault(), casoActivo.Grafo.Informacion.longitudTotalHilosPrePost.GetValueOrDefault())));
                item.SubItems.Add("0");
                item.SubItems.Add("0");
            }
        }		

        /// <summary>
        /// Switches to the air-only view. It resets the replay labels and step counter, clears
        /// pause and exit, and sets the view flags. It then redraws the graph over its background
        /// image with aerial and peripheral strokes visible, and restarts the chart with physical
        /// segments hidden. The chart restart is awaited after the graph redraw completes.
        /// </summary>
        private async Task MostrarSoloTrazosAereos()
        {
            this.lblRE_ValOrden.Text = "";
            this.lblRE_ValTiempo.Text = "";
            this.lblRE_ValPresion.Text = "";
            this.numPuntoPasoAPaso = 1;
            this.flgPausa = false;
            this.flgSalir = false;
            this.verSoloFasesAereas = true;
            this.verSoloFasesFisicas = false;

            //Inicializar la bitmap previa
            if (_grafoPrevio != null)
            {
                // The old bitmap is disposed before the reference is dropped so its GDI resources
                // are released; nulling it keeps a disposed bitmap from being reused.
                _grafoPrevio.Dispose();
            }            
            _grafoPrevio = null;

            // Aerial and peripheral traces are both shown here, matching the chart call below,
            // which also enables both.
            var dibujoRequest = new GrafoDibujoConfigRequest()
            {
                ImagenInicial = this.casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = true,
                VerTrazoAereo = true,
                VerTrazoPeriferico = true,
                VerTrazoFisico = false,
                Zoom = this._zoom
            };

            await DibujarGrafoAsync(dibujoRequest);
            await this.ActualizarGraficosVelocidadPresionAsync(this.casoActivo.Grafo, false, true, true);
        }

        /// <summary>
        /// Mirror of MostrarSoloTrazosAereos: only physical strokes are drawn, on both the graph
        /// and the chart.
        /// </summary>
        private async Task MostrarSoloTrazosFisicos()
        {
            this.lblRE_ValOrden.Text = "";
            this.lblRE_ValTiempo.Text = "";
            this.lblRE_ValPresion.Text = "";
            this.numPuntoPasoAPaso = 1;
            this.flgPausa = false;
            this.flgSalir = false;
            this.verSoloFasesAereas = false;
            this.verSoloFasesFisicas = true;

            //Inicializar la bitmap previa
            if (_grafoPrevio != null)
            {
                // Same disposal step as in the aerial view, so switching views never leaves the
                // previous bitmap alive.
                _grafoPrevio.Dispose();
            }            
            _grafoPrevio = null;

            var dibujoRequest = new GrafoDibujoConfigRequest()
            {
                ImagenInicial = this.casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = true,
                VerTrazoAereo = false,
                VerTrazoPeriferico = false,
                VerTrazoFisico = true,
                Zoom = this._zoom
            };

            await DibujarGrafoAsync(dibujoRequest);
            // Physical on, aerial and peripheral off, matching the drawing request above.
            await this.ActualizarGraficosVelocidadPresionAsync(this.casoActivo.Grafo, true, false, false);
        }

        /// <summary>
        /// Styles the six analysis tool buttons so only the one whose Name matches boton looks
        /// selected. Passing null, as LimpiarVista does, styles all six as unselected.
        /// </summary>
        private void MarcarBotonHerramientaSeleccionada(Button boton)
        {
            ControlSeleccion(this.btnVerPuntosAceleracion, boton);
            ControlSeleccion(this.btnVerPuntosVelocidad, boton);
            ControlSeleccion(this.btnVerPuntosNip, boton);
            ControlSeleccion(this.btnAN_SoloFisico, boton);
            ControlSeleccion(this.btnAN_SoloAereo, boton);
            ControlSeleccion(this.btnAN_MedGrados, boton);

        }

        /// <summary>
        /// Selection is decided by comparing Name, not references. The selected button gets an
        /// orange border and a white background; the others get a control-coloured border and a
        /// transparent background.
        /// </summary>
        private void ControlSeleccion(Button botonControl, Button botonSeleccionado)
        {
            System.Drawing.Color color = System.Drawing.Color.White;
            botonControl.FlatAppearance.BorderSize = botonControl.Name == botonSeleccionado?.Name ? 1 : 1;
            botonControl.FlatAppearance.BorderColor = botonControl.Name == botonSeleccionado?.Name ? System.Drawing.Color.Orange : System.Drawing.SystemColors.Control;
            botonControl.BackColor = botonControl.Name == botonSeleccionado?.Name ? color : System.Drawing.Color.Transparent;
            if (botonControl.Name == botonSeleccionado?.Name)
            {
                // Raising the selected button in z-order means that, where buttons overlap, its
                // orange border is drawn on top.
                botonControl.BringToFront();
            }
        }

        /// <summary>
        /// Returns the view to its neutral state. It deselects every tool, drops the cached bitmap,
        /// clears the measurement points, labels, flags and list/grid selections. If a graph is
        /// loaded, it redraws the graph without a background image and restarts the chart with all
        /// trace types shown.
        /// </summary>
        private async Task LimpiarVista()
        {
            this.MarcarBotonHerramientaSeleccionada(null);

            //Inicializar la bitmap previa
            if (_grafoPrevio != null)
            {
                _grafoPrevio.Dispose();
            }            
            _grafoPrevio = null;

            // The three measurement points are reset to -1, a value no on-panel pixel coordinate
            // takes.
            this.util = GrafoUtilidades.NINGUNA;
            this.pt1X = -1;
            this.pt1Y = -1;
            this.pt2X = -1;
            this.pt2Y = -1;
            this.pt3X = -1;
            this.pt3Y = -1;

            this.lblRE_ValOrden.Text = "";
            this.lblRE_ValTiempo.Text = "";
            this.lblRE_ValPresion.Text = "";
            // Both filter flags true means all trace types are shown again.
            this.verSoloFasesAereas = true;
            this.verSoloFasesFisicas = true;
            this.flgPausa = false;
            this.flgSalir = false;

            if (this.lvFases.SelectedItems != null)
            {
                this.lvFases.SelectedItems.Clear();
            }

            this.dgvDatosArchivo.ClearSelection();

            if (this.casoActivo?.Grafo != null)
            {
                // Sets the step counter to the last point index, e.g. 250 points gives 249.
                this.numPuntoPasoAPaso = this.casoActivo.Grafo.CantPuntos - 1;
                if (this.casoActivo.Grafo.GrafoDibujado != null)
                {
                    // Clearing ImagenFondo makes the following redraw start from an empty panel,
                    // unlike the view methods, which pass the background image in.
                    this.casoActivo.Grafo.GrafoDibujado.ImagenFondo = null;
                }

                await this.DibujarGrafoAsync(new GrafoDibujoConfigRequest() { LimpiarPanel = true, Zoom = this._zoom });

                await this.ActualizarGraficosVelocidadPresionAsync(this.casoActivo.Grafo, true, true, true);
            }
        }

        /// <summary>
        /// Cancels the previous chart run before starting a new one, so two runs do not draw into
        /// the shared bitmap at once. The new token and the three filter flags are stored in
        /// fields, where GenerarDatosGraficoVelocidadPresionAsync picks them up. Nothing happens
        /// when no graph is loaded.
        /// </summary>
        private async Task ActualizarGraficosVelocidadPresionAsync(Grafo grafo, bool verTrazosFisicos = true, bool verTrazosAereos = true, bool verTrazosPerifericos = true)
        {
            //Cancelar el proceso previo...
            if (this.casoActivo != null && this.casoActivo.Grafo != null)
            {
                if (this.cancelTokenGraficoVelocidadPresion != null)
                {
                    // Cancel only signals: a running loop stops at its next token check, not
                    // immediately.
                    this.cancelTokenGraficoVelocidadPresion.Cancel();
                }

                this.cancelTokenGraficoVelocidadPresion = new CancellationTokenSource();
                this._cancellationToken = this.cancelTokenGraficoVelocidadPresion.Token;
                this._verTrazosFisicos = verTrazosFisicos;
                this._verTrazosAereos = verTrazosAereos;
                this._verTrazosPerifericos = verTrazosPerifericos;
                await this.GenerarDatosGraficoVelocidadPresionAsync(true);
            }
        }

        /// <summary>
        /// Returns pixels per unit for time (x), velocity (y) and pressure (y). Width 800 with
        /// duration 4000 gives 0.2, so time 1000 maps to x = 200. Velocity uses height - 2, keeping
        /// two pixels spare at the top. The divisions are done in double, so a zero divisor yields
        /// infinity rather than an exception.
        /// </summary>
        private Tuple<float, float, float> CalcularEscalaGraficoVelocidadPresion(Grafo grafo)
        {
            float escalaHoriz = (float)(Convert.ToDouble(panGraficoVelPres.Width) / Convert.ToDouble(grafo.Informacion.duracionTotal));
            float escalaVert = (float)(Convert.ToDouble(panGraficoVelPres.Height - 2) / grafo.Informacion.velocidadMaxima);
            float escalaPresion = (float)(Convert.ToDouble(panGraficoVelPres.Height) / casoActivo.DatosTableta.MaxPresion);

            return new Tuple<float, float, float>(escalaHoriz, escalaVert, escalaPresion);
        }

        /// <summary>
        /// Draws the chart segment by segment on a background task. The panel is made visible
        /// through Invoke when called off the UI thread, and scales are computed once before the
        /// loop. A graph without points draws nothing.
        /// </summary>
        private async Task ActualizarGraficosVelocidadPresion(CancellationToken cancellationToken, Grafo grafo, bool verTrazosFisicos = true, bool verTrazosAereos = true, bool verTrazosPerifericos = true, bool limpiarPanel = true)
        {
            if (grafo != null && grafo.Puntos != null && grafo.Puntos.Count() > 0)
            {
                if (panGraficoVelPres.InvokeRequired)
                {
                    panGraficoVelPres.Invoke((MethodInvoker)(() => { panGraficoVelPres.Visible = true; }));
                }
                else
                {
                    panGraficoVelPres.Visible = true;
                }

                var escalaValores = CalcularEscalaGraficoVelocidadPresion(grafo);

                // The token passed to Task.Run only stops a task that has not started yet; the
                // loop's own check handles cancellation mid-run.
                await Task.Run(async () =>
                {
                    // numPuntoPasoAPaso is a shared field; this loop restarts it at 0 and
                    // increments it per point drawn.
                    this.numPuntoPasoAPaso = 0;

                    Punto puntoAnterior = null;
                    // Iterates a new list holding the same point objects, so later changes to
                    // grafo.Puntos do not disturb this enumeration.
                    var grafosClonados = grafo.Puntos.Select(s => s).ToList();
                    foreach (var punto in grafosClonados)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        // The 10 ms pause per point paces the animation: 500 points take at least
                        // about 5 seconds.
                        Thread.Sleep(10);
                        // The first point is always taken, even without Orden. After that, points
                        // lacking Orden are skipped and do not become puntoAnterior, so the next
                        // segment joins the last ordered point to the next one.
                        if (this.numPuntoPasoAPaso > 0 && !punto.Orden.HasValue)
                        {
                            continue;
                        }

                        this.numPuntoPasoAPaso++;


                        // Drawing goes into the _graficoVelocidadPresion bitmap, not directly onto
                        // the panel. A new Graphics object is created and disposed for each segment.
                        using (var graph1 = Graphics.FromImage(_graficoVelocidadPresion))
                        {
                            // Awaited inside the using block so the Graphics object stays alive
                            // until the segment is drawn.
                            await this.ActualizarPuntoGraficoVelocidadPresion(graph1, punto, puntoAnterior, escalaValores.Item1, escalaValores.Item2, escalaValores.Item3, verTrazosFisicos, verTrazosAereos, verTrazosPerifericos);
                        }

                        puntoAnterior = punto;
                    }
                }, cancellationToken);
            }
        }

        /// <summary>
        /// Draws one segment from punto2 to punto1 on the enabled curves. Nothing is drawn for the
        /// first point, where punto2 is null, or while flgSalir or flgPausa is set. Those skipped
        /// segments are not drawn again later.
        /// </summary>
        private async Task ActualizarPuntoGraficoVelocidadPresion(Graphics graph1, Punto punto1, Punto punto2, float escalaHoriz, float escalaVert, float escalaPresion, bool verTrazosFisicos = true, bool verTrazosAereos = true, bool verTrazosPerifericos = true, bool esRetrocesoPunto = false)
        {
            if (punto1 != null && punto2 != null && !this.flgSalir && !this.flgPausa)
            {
                if (tsVerCurvasPresion.Checked)
                {
                    DibujarPuntoGraficoPresion(graph1, punto1, punto2, escalaHoriz, escalaPresion, verTrazosFisicos, verTrazosAereos, verTrazosPerifericos, esRetrocesoPunto);
                }

                if (tsVerCurvasVelocidad.Checked)
                {
                    DibujarPuntoGraficoVelocidad(graph1, punto1, punto2, escalaHoriz, escalaVert, verTrazosFisicos, verTrazosAereos, verTrazosPerifericos, esRetrocesoPunto);
                }
            }
        }

        /// <summary>
        /// Draws four dashed guide lines at fifths of the panel height, e.g. height 200 gives y =
        /// 40, 80, 120 and 160.
        /// </summary>
        private void DibujarLineasHorizontalesGuia(Graphics g)
        {
            int alto = panGraficoVelPres.Height;
            int ancho = panGraficoVelPres.Width;
            using (Pen pen = new Pen(Color.LightGray, 1))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                for (int i = 1; i <= 4; i++)
                {
                    float y = alto * i / 5f;
                    g.DrawLine(pen, 0, y, ancho, y);
                }
            }
        }

        /// <summary>
        /// Classifies the segment before drawing it. Pressure on both ends, or on just one end (pen
        /// down or lift), counts as physical. Zero on both ends counts as peripheral when
        /// punto.VieneDePeriferia is set, otherwise aerial.
        /// </summary>
        private void DibujarPuntoGraficoPresion(Graphics graph1, Punto punto, Punto puntoAnterior, float escalaHoriz, float escalaPresion, bool verTrazosFisicos = true, bool verTrazosAereos = true, bool verTrazosPerifericos = true, bool esRetrocesoPunto = false)
        {
            if (punto == null || puntoAnterior == null) return;

            bool verLinea = true;

            // Línea física (debe existir y presión > 0)
            if (punto.Presion > 0L && puntoAnterior.Presion > 0L)
            {
                verLinea = verTrazosFisicos;
            }
            else if (
                (punto.Presion > 0L && puntoAnterior.Presion == 0L) ||
                (punto.Presion == 0L && puntoAnterior.Presion > 0L)
            )
            {
                verLinea = verTrazosFisicos;
            }
            else if (punto.VieneDePeriferia)
            {
                verLinea = verTrazosPerifericos;
            }
            else
            {
                verLinea = verTrazosAereos;
            }


            // A hidden trace type or a step back is drawn in the panel's background colour,
            // painting over any line already at that spot instead of adding one.
            Pen p = new Pen(Color.Black, 2f);
            p.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            p.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            p.Color = verLinea && !esRetrocesoPunto ? Colores.ColorPara(Colores.Para.GRAFICO_LINEA_PRESION) : panGraficoVelPres.BackColor;

            float lastX = puntoAnterior.Tiempo * escalaHoriz;
            // Y grows downward in GDI, so higher pressure lands lower on the panel. With height
            // 200 and MaxPresion 1000 the scale is 0.2, so pressure 500 gives y = 100.
            float lastY = puntoAnterior.Presion * escalaPresion;
            float newX = punto.Tiempo * escalaHoriz;
            float newY = punto.Presion * escalaPresion;
            graph1.DrawLine(p, lastX, lastY, newX, newY);
        }
    }
}
