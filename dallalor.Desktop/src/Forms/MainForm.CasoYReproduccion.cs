/*
 * Opens a case from a demo key or a file, makes it the active case and shows it: the case fields,
 * the graph drawn into a bitmap that the playback panel paints, the speed and pressure chart, and
 * a grid with one row per captured point. The entry path is AbrirArchivo, then MostrarCasoAbierto,
 * then CargarDatosCasoActivo, then AjustarFormSize, which ends in ActualizarGraficos; that method
 * calls DibujarGrafoAsync and ActualizarGraficosVelocidadPresionAsync. The methods share the
 * form's state: casoActivo, the bitmaps _graficoGrafo and _graficoVelocidadPresion, the playback
 * step numPuntoPasoAPaso, _zoom and the cancellation token sources that let a newer drawing or
 * playback stop an older one. Playback adds or erases one segment per step on both the graph and
 * the chart. The area tool and the point marks repaint the graph bitmap first and then draw their
 * overlay straight onto the panel.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {

        /// <summary>
        /// Maps a drawn point back to its captured point through PuntoIndex. An index outside
        /// casoActivo.Grafo.Puntos throws.
        /// </summary>
        Core.Models.Punto ObtenerPuntoDeDibujado(GrafoDibujadoPunto s)
        {
            return casoActivo.Grafo.Puntos[s.PuntoIndex];
        }

        /// <summary>
        /// One-based number of the captured point that has the same time as s. A zero-based index
        /// of 4 is shown as 5.
        /// </summary>
        int ObtenerNumeroPunto(Core.Models.Punto s)
        {
            return Core.Models.Punto.GetPuntoIndex(casoActivo.Grafo.Puntos, s.Tiempo) + 1;
        }

        /// <summary>
        /// Looks up the localized text keyed by the Id as a string, then removes its accents with
        /// EliminarAcentos.
        /// </summary>
        string ObtenerTextoSinAcentos(IdValor s)
        {
            return EliminarAcentos(ResourceLocalize.ObtenerRecurso(s.Id.ToString()));
        }

        /// <summary>
        /// The button's Tag picks the grid drawn inside the box that holds every point with
        /// pressure. The box is labelled with its area in cm². All lines are drawn straight onto
        /// the panel rather than into _graficoGrafo. Any exception, including the localized ones
        /// thrown below, is shown through MostrarMensaje.
        /// </summary>
        private async void Area_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo == null || casoActivo.Grafo == null)
                {
                    // No hay un caso abierto
                    return;
                }

                // The area conversion below receives casoActivo.DatosTableta, so a case whose
                // tablet brand is unknown is refused before anything is drawn.
                if (casoActivo.DatosTableta.Marca == MarcaTableta.DESCONOCIDA)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida"));

                // Clears the active graph tool, so no toolbar button stays marked while the box is
                // on screen.
                util = GrafoUtilidades.NINGUNA;
                MarcarBotonHerramientaSeleccionada(null);

                // Only points with pressure count, so air strokes never widen the box.
                List<GrafoDibujadoPunto> puntosGrafoFisico = casoActivo.Grafo.GrafoDibujado.Puntos.Where(f => f != null && f.Presion > 0).ToList();

                // With no point on the paper there is no box, so the localized error ends the
                // method.
                if (puntosGrafoFisico == null || puntosGrafoFisico.Count == 0)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgSinPuntosFisicosParaCalculoArea"));

                // The box comes from four extreme drawn points: leftmost (smallest X), topmost
                // (smallest Y, since screen Y grows downward), rightmost and lowest. On ties, the
                // minimum takes the first in list order and the maximum takes the last.
                GrafoDibujadoPunto ptIzquierdoGrafo = puntosGrafoFisico.OrderBy(o => o.X).FirstOrDefault();
                GrafoDibujadoPunto ptSuperiorGrafo = puntosGrafoFisico.OrderBy(o => o.Y).FirstOrDefault();
                GrafoDibujadoPunto ptDerechoGrafo = puntosGrafoFisico.OrderBy(o => o.X).LastOrDefault();
                GrafoDibujadoPunto ptInferiorGrafo = puntosGrafoFisico.OrderBy(o => o.Y).LastOrDefault();

                // The area comes from the captured tablet coordinates of the four extreme points,
                // found through PuntoIndex, not from their on-screen positions. It is then
                // converted from tablet units to cm². For example, a 200 by 50 unit box gives
                // 10000 before conversion. Math.Abs keeps the result positive whatever the sign of
                // either difference.
                string areaTotal = ConversorMedidas
                    .ConvertirValorLongitud(
                        Math.Abs(
                            (casoActivo.Grafo.Puntos[ptDerechoGrafo.PuntoIndex].X - casoActivo.Grafo.Puntos[ptIzquierdoGrafo.PuntoIndex].X) *
                            (casoActivo.Grafo.Puntos[ptInferiorGrafo.PuntoIndex].Y - casoActivo.Grafo.Puntos[ptSuperiorGrafo.PuntoIndex].Y)
                            ),
                        PuntosUnidadMedida.PUNTOS_WATCOM,
                        PuntosUnidadMedida.CM, casoActivo.DatosTableta, true)
                    .ToString("N2");

                // Drawn coordinates are moved by AutoScrollPosition, which is zero or negative
                // when the panel is scrolled, so the box follows the visible part. For example, X
                // 300 with AutoScrollPosition.X at -120 is drawn at 180.
                float xIzq = (float)ptIzquierdoGrafo.X + panReprod.AutoScrollPosition.X;
                float yTop = (float)ptSuperiorGrafo.Y + panReprod.AutoScrollPosition.Y;
                float xDer = (float)ptDerechoGrafo.X + panReprod.AutoScrollPosition.X;
                float yBott = (float)ptInferiorGrafo.Y + panReprod.AutoScrollPosition.Y;

                // The shared pen keeps these settings after this method returns.
                _lapiz.Width = 1;
                _lapiz.Color = Color.Brown;
                _lapiz.DashStyle = DashStyle.Solid;


                // Painting the graph image first wipes any box or grid left by an earlier click.
                using (Graphics ch = panReprod.CreateGraphics())
                {
                    if (_graficoGrafo != null)
                        ch.DrawImage(_graficoGrafo, 0, 0);


                    ch.DrawLine(_lapiz, xIzq, yTop, xDer, yTop); //Horizontal superior (más al norte)
                    ch.DrawLine(_lapiz, xDer, yTop, xDer, yBott); //Vertical derecha
                    ch.DrawLine(_lapiz, xDer, yBott, xIzq, yBott); // Horizontal inferior
                    ch.DrawLine(_lapiz, xIzq, yBott, xIzq, yTop); // Vertical izquierda

                    // Tag 1 to 5 picks a grid. Any other number draws only the box. A sender that
                    // is not a Button throws, and the error is shown.
                    int opcion = Convert.ToInt32(((Button)sender).Tag);
                    switch (opcion)
                    {
                        // Two verticals at one and two thirds of the width, plus one horizontal at
                        // half the height. For a box 90 wide and 40 tall starting at 0, the
                        // verticals are at 30 and 60 and the horizontal is at 20.
                        case 1: //Offset 10-80-10
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) / 3), yTop, (xIzq + (xDer - xIzq) / 3), yBott);
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) * 2 / 3), yTop, (xIzq + (xDer - xIzq) * 2 / 3), yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 2, xDer, yTop + (yBott - yTop) / 2);
                            break;
                        // A three by three grid: verticals and horizontals at one and two thirds
                        // of each side.
                        case 2: //Centro
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) / 3), yTop, (xIzq + (xDer - xIzq) / 3), yBott);
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) * 2 / 3), yTop, (xIzq + (xDer - xIzq) * 2 / 3), yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 3, xDer, yTop + (yBott - yTop) / 3);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 2 / 3, xDer, yTop + (yBott - yTop) * 2 / 3);
                            break;
                        // A four by four grid, with lines at each quarter. For a width of 80
                        // starting at 0, the verticals are at 20, 40 and 60.
                        case 3: //Cuadrado (80-80)
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) / 4, yTop, xIzq + (xDer - xIzq) / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) * 2 / 4, yTop, xIzq + (xDer - xIzq) * 2 / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) * 3 / 4, yTop, xIzq + (xDer - xIzq) * 3 / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 4, xDer, yTop + (yBott - yTop) / 4);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 2 / 4, xDer, yTop + (yBott - yTop) * 2 / 4);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 3 / 4, xDer, yTop + (yBott - yTop) * 3 / 4);
                            break;
                        // The two diagonals of the box.
                        case 4: //X
                            ch.DrawLine(_lapiz, xIzq, yTop, xDer, yBott);
                            ch.DrawLine(_lapiz, xIzq, yBott, xDer, yTop);
                            break;
                        // An inner rectangle inset on every side by 10% of the shorter side. A 200
                        // by 50 box gives min(20, 5) = 5. Its corners are rounded to whole pixels.
                        case 5: //Eje de cuadro
                            double zSeparacion = (Math.Min(0.2 * (xDer - xIzq) / 2, 0.2 * (yBott - yTop) / 2));
                            ch.DrawLine(_lapiz, Convert.ToInt32(xIzq + zSeparacion), Convert.ToInt32(yTop + zSeparacion),
                                                 Convert.ToInt32(xDer - zSeparacion), Convert.ToInt32(yTop + zSeparacion));
                            ch.DrawLine(_lapiz, Convert.ToInt32(xDer - zSeparacion), Convert.ToInt32(yTop + zSeparacion),
                                                 Convert.ToInt32(xDer - zSeparacion), Convert.ToInt32(yBott - zSeparacion));
                            ch.DrawLine(_lapiz, Convert.ToInt32(xDer - zSeparacion), Convert.ToInt32(yBott - zSeparacion),
                                                 Convert.ToInt32(xIzq + zSeparacion), Convert.ToInt32(yBott - zSeparacion));
                            ch.DrawLine(_lapiz, Convert.ToInt32(xIzq + zSeparacion), Convert.ToInt32(yBott - zSeparacion),
                                                 Convert.ToInt32(xIzq + zSeparacion), Convert.ToInt32(yTop + zSeparacion));
                            break;
                        default:
                            break;
                    }

                    // The area label sits at the lower right corner of the box. Within 30 px of
                    // the right edge it moves to Width - 70, and within 10 px of the bottom it
                    // moves to Height - 16, so it stays on the panel. It takes the pen's colour.
                    ch.DrawString(areaTotal + ResourceLocalize.ObtenerRecurso("UnidadAreaParaMostrar"), new Font("Arial", 8, FontStyle.Bold), new SolidBrush(_lapiz.Color),
                                            (xDer > panReprod.Width - 30) ? panReprod.Width - 70 : xDer,
                                            (yBott > panReprod.Height - 10) ? panReprod.Height - 16 : yBott);
                }
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }


        /// <summary>
        /// Rebuilds the whole speed and pressure chart on a pool thread, one segment per pair of
        /// neighbouring points. The panel is hidden meanwhile and shown again afterwards. A
        /// cancellation thrown inside the loop ends at the inner catch, so the half-drawn bitmap is
        /// never assigned and the previous chart stays.
        /// </summary>
        private async Task GenerarDatosGraficoVelocidadPresionAsync(bool limpiarPanel)
        {
            try
            {
                // With no case or no points, nothing changes, and the panel keeps its visibility.
                if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.Puntos == null ||
                    casoActivo.Grafo.Puntos.Count == 0)
                    return;

                panGraficoVelPres.Visible = false;

                // The token, graph and filters are copied to locals first, so the background task
                // keeps using the values it started with even if the fields change during the run.
                var cancellationToken = _cancellationToken;
                var grafo = casoActivo.Grafo;
                var verTrazosFisicos = _verTrazosFisicos;
                var verTrazosAereos = _verTrazosAereos;
                var verTrazosPerifericos = _verTrazosPerifericos;

                // Escalas para graficar
                var escalaValores = CalcularEscalaGraficoVelocidadPresion(grafo);

                // The drawing runs off the form's thread. Only the Invalidate and Visible calls
                // are sent back to it.
                await Task.Run(async () =>
                {
                    try
                    {
                        // Crear un nuevo bitmap donde vamos a dibujar todo
                        var bmp = new Bitmap(panGraficoVelPres.Width, panGraficoVelPres.Height);
                        using (var g = Graphics.FromImage(bmp))
                        {
                            // When limpiarPanel is false, the new bitmap is left as created and
                            // the lines are drawn without antialiasing.
                            if (limpiarPanel)
                            {
                                g.Clear(panGraficoVelPres.BackColor);
                                g.SmoothingMode = SmoothingMode.AntiAlias;
                            }

                            // Guide lines go down first, so the data lines are drawn over them.
                            DibujarLineasHorizontalesGuia(g);

                            // Dibujar líneas del gráfico
                            for (int i = 1; i < grafo.CantPuntos; i++)
                            {
                                // Checked once per segment, so a newer rebuild stops this one
                                // within one segment.
                                if (cancellationToken.IsCancellationRequested)
                                    cancellationToken.ThrowIfCancellationRequested();

                                // Segment from point i - 1 to point i. Starting the loop at 1
                                // draws each of the CantPuntos - 1 segments once. The three scale
                                // values are passed through unchanged.
                                await ActualizarPuntoGraficoVelocidadPresion(g,
                                                                             grafo.Puntos[i],
                                                                             grafo.Puntos[i - 1],
                                                                             escalaValores.Item1,
                                                                             escalaValores.Item2,
                                                                             escalaValores.Item3,
                                                                             verTrazosFisicos,
                                                                             verTrazosAereos,
                                                                             verTrazosPerifericos,
                                                                             false);
                            }
                        }

                        // Assigned only after every segment is drawn, so the panel never paints a
                        // partial chart.
                        _graficoVelocidadPresion = bmp;

                        // Inside Task.Run this normally runs on a pool thread, so the repaint
                        // request is sent to the control's thread.
                        if (panGraficoVelPres.InvokeRequired)
                            panGraficoVelPres.Invoke(new MethodInvoker(() => panGraficoVelPres.Invalidate()));
                        else
                            panGraficoVelPres.Invalidate();
                    }
                    catch
                    {
                    }
                });

                // Runs after the task, whether it finished or stopped early.
                if (panGraficoVelPres.InvokeRequired)
                    panGraficoVelPres.Invoke(new MethodInvoker(() => panGraficoVelPres.Visible = true));
                else
                    panGraficoVelPres.Visible = true;
            }
            catch (Exception)
            {
                // Only exceptions raised outside the background task reach this catch.
                // Cancellation inside the task ends at its own catch.
                Debug.WriteLine("Se detuvo la generacion");
            }
        }

        /// <summary>
        /// Fills the file data grid with one row per non-null captured point, each row's text
        /// coloured by the type of its phase. SelectionChanged is unhooked while rows are added and
        /// cleared, so the handler does not run for each row. When there are no points, this method
        /// does not hook the handler again.
        /// </summary>
        private async Task CargarGrillaDatosArchivo()
        {
            dgvDatosArchivo.SelectionChanged -= DgvDatosArchivo_SelectionChanged;
            dgvDatosArchivo.Rows.Clear();
            // Assumes casoActivo and its Grafo are set, and reads only the point list.
            if (casoActivo.Grafo.Puntos != null)
            {
                var puntosGrafo = casoActivo.Grafo.Puntos.Where(f => f != null);
                if (puntosGrafo != null && puntosGrafo.Any())
                {
                    int idFila = 1;
                    // Replaces the default cell style on every fill.
                    dgvDatosArchivo.DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter,
                        WrapMode = DataGridViewTriState.True,
                        BackColor = Color.White,
                        SelectionForeColor = SystemColors.ControlText,
                        SelectionBackColor = ColorTranslator.FromHtml("#DAD9D9"),
                        Padding = new Padding(0),
                        Font = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular, GraphicsUnit.Point)
                    };
                    // Columns are created on the first fill only, so a refill keeps the existing
                    // ones.
                    if (dgvDatosArchivo.Columns == null || dgvDatosArchivo.Columns.Count == 0)
                    {
                        CargarTabDatosArchivo();
                    }

                    foreach (var punto in puntosGrafo)
                    {
                        if (punto != null)
                        {
                            // idFila - 1 is the zero-based count of rows already added, and it is
                            // used as the point index for the phase lookup. A point outside every
                            // phase falls into the last phase. With no phases, fase stays null and
                            // the text stays black.
                            Fase fase = null;
                            if (casoActivo.Grafo.CantFases > 0)
                            {
                                var faseIndex = Core.Models.Fase.GetFaseIndexByPuntoIndex(casoActivo.Grafo.Fases, idFila - 1);
                                if (faseIndex >= 0)
                                {
                                    fase = casoActivo.Grafo.Fases[faseIndex];
                                }
                                else
                                {
                                    fase = casoActivo.Grafo.Fases[casoActivo.Grafo.CantFases - 1];
                                }
                            }

                            Color colorLetra = Color.Black;

                            // A null phase or an unlisted type keeps black text.
                            switch (fase?.Tipo)
                            {
                                case enTipoTrazo.AEREO:
                                    colorLetra = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                                    break;
                                case enTipoTrazo.PERIFERICO:
                                    colorLetra = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                                    break;
                                case enTipoTrazo.FISICO:
                                    colorLetra = Colores.ColorPara(Colores.Para.TRAZO_FISICO);
                                    break;
                                default:
                                    break;
                            }

                            var indexPunto = -1;
                            // With a debugger attached, each row gets two extra values: the drawn
                            // X and Y of the drawn point with the same Id, or 0 when none is
                            // found. Values are passed by position, so their order follows the
                            // grid's columns.
                            if (Debugger.IsAttached)
                            {
                                indexPunto = dgvDatosArchivo.Rows.Add(
                                        idFila,
                                        punto.Tiempo,
                                        fase?.Numero,
                                        float.Parse(Formato.coordenadaParaMostrar(casoActivo.Grafo.GrafoDibujado?.Puntos?.FirstOrDefault(f => f.Id == punto.Id)?.X ?? 0)),
                                        float.Parse(Formato.coordenadaParaMostrar(casoActivo.Grafo.GrafoDibujado?.Puntos?.FirstOrDefault(f => f.Id == punto.Id)?.Y ?? 0)),
                                        float.Parse(Formato.coordenadaParaMostrar(punto.ValorX)),
                                        float.Parse(Formato.coordenadaParaMostrar(punto.ValorY)),
                                        long.Parse(Formato.presionParaMostrar(punto.Presion)),
                                        double.Parse(Formato.velocidadParaMostrar(punto.Velocidad)),
                                        double.Parse(Formato.aceleracionParaMostrar(punto.Aceleracion)),
                                        double.Parse(Formato.distanciaParaMostrar(punto.Hilo)),
                                        ResourceLocalize.ObtenerRecurso(punto.VieneDePeriferia ? "msgSi" : "msgNo"),
                                        ResourceLocalize.ObtenerRecurso(punto.EsNiv ? "msgSi" : "msgNo"),
                                        ResourceLocalize.ObtenerRecurso(punto.EsNip ? "msgSi" : "msgNo")
                                    );
                            }
                            else
                            {
                                // Each value is formatted for display and then parsed back, so the
                                // cell holds a number rounded the way Formato shows it.
                                indexPunto = dgvDatosArchivo.Rows.Add(
                                        idFila,
                                        punto.Tiempo,
                                        fase?.Numero,
                                        float.Parse(Formato.coordenadaParaMostrar(punto.ValorX)),
                                        float.Parse(Formato.coordenadaParaMostrar(punto.ValorY)),
                                        long.Parse(Formato.presionParaMostrar(punto.Presion)),
                                        double.Parse(Formato.velocidadParaMostrar(punto.Velocidad)),
                                        double.Parse(Formato.aceleracionParaMostrar(punto.Aceleracion)),
                                        double.Parse(Formato.distanciaParaMostrar(punto.Hilo)),
                                        ResourceLocalize.ObtenerRecurso(punto.VieneDePeriferia ? "msgSi" : "msgNo"),
                                        ResourceLocalize.ObtenerRecurso(punto.EsNiv ? "msgSi" : "msgNo"),
                                        ResourceLocalize.ObtenerRecurso(punto.EsNip ? "msgSi" : "msgNo")
                                    );
                            }

                            // Every cell of the new row takes the phase colour.
                            foreach (var celda in dgvDatosArchivo.Rows[indexPunto].Cells)
                            {
                                ((DataGridViewCell)celda).Style.ForeColor = colorLetra;
                            }

                            idFila++;
                        }
                    }

                    dgvDatosArchivo.ClearSelection();
                    // The first column holds only the row number, so it is kept narrow.
                    dgvDatosArchivo.Columns[0].Width = 40;
                    dgvDatosArchivo.SelectionChanged += DgvDatosArchivo_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// Token and stroke filters read by GenerarDatosGraficoVelocidadPresionAsync. They are set
        /// by ActualizarGraficosVelocidadPresionAsync before each rebuild of the chart.
        /// </summary>
        private CancellationToken _cancellationToken;
        /// <summary>
        /// All three start true, so a chart built before any filter is set shows every stroke type.
        /// </summary>
        private bool _verTrazosFisicos = true;
        private bool _verTrazosAereos = true;
        private bool _verTrazosPerifericos = true;

        /// <summary>
        /// Opens a demo case by its key, or a case file by its path, processes its strokes with the
        /// pre and post filters of the view and makes it the active case. A demo key wins over the
        /// path, so a demo case reloads from its demo lines.
        /// </summary>
        private async Task AbrirArchivo(string parPathArchivo = null, int? parKeyDemo = null)
        {
            try
            {
                // The loading screen comes first, and the finally block below always hides it.
                // Errors are not caught here, so they reach the caller.
                MostrarPantallaCargando(true);
                ActualizarProgressBar(1);

                // A key of zero or less, or no key at all, falls back to the file path.
                var resultado = parKeyDemo.HasValue && parKeyDemo.Value > 0
                    ? _casoService.CargarBaseDesdeDemo(parKeyDemo)
                    : _casoService.CargarBaseDesdeArchivo(parPathArchivo);

                // A null result, an error flag or an empty point list all fail. The service's
                // message is used when it has text, otherwise msgSinDatos. A null resultado also
                // ends with msgSinDatos.
                if (resultado == null || resultado.HayError || resultado.Caso?.Grafo?.Puntos == null || !resultado.Caso.Grafo.Puntos.Any())
                {
                    throw new Exception(string.IsNullOrWhiteSpace(resultado?.MensajeError) ? ResourceLocalize.ObtenerRecurso("msgSinDatos") : resultado.MensajeError);
                }

                await MostrarCasoAbierto(resultado.Caso);
            }
            finally
            {
                MostrarPantallaCargando(false);
            }
        }

        /// <summary>
        /// Makes a case just read the active one: its strokes processed with the inmaterial
        /// toggles as they stand, the view cleared and the case shown.
        /// </summary>
        private async Task MostrarCasoAbierto(Caso caso)
        {
            // The toggles are copied into the case before processing, so the case records the
            // settings its strokes were processed with.
            ActualizarProgressBar(50);
            caso.InmaterialesPre = tsVerInmaterialesPre.Checked;
            caso.InmaterialesPost = tsVerInmaterialesPost.Checked;
            // The processed graph replaces the one just read.
            caso.Grafo = _casoService.ProcesarTrazosGrafo(caso.Grafo, tsVerInmaterialesPre.Checked, tsVerInmaterialesPost.Checked);

            // The view is cleared before the new case becomes casoActivo.
            await LimpiarVista();
            casoActivo = caso;
            await CargarDatosCasoActivo();
            ActualizarProgressBar(100);
        }

        /// <summary>
        /// Shows the active case: its data in the case tab, the graph fitted to the panel at zoom
        /// 1, the speed and pressure chart, the phase lists and the file data grid. The view and
        /// file actions hidden by CerrarArchivo are shown again.
        /// </summary>
        private async Task CargarDatosCasoActivo()
        {
            if (casoActivo == null || casoActivo.Grafo == null)
                return;

            txtCA_Nombre.Text = casoActivo.Nombre;
            txtCA_NroInstitucion.Text = casoActivo.NroInstitucion;
            txtCA_Caso.Text = casoActivo.DescripcionCaso;
            txtCA_Informe.Text = casoActivo.TextoInforme;
            // Uses the invariant culture, so the capture date always reads day/month/year with
            // slashes.
            txtFechaCaptura.Text = casoActivo.Fecha.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            txtCA_Edad.Text = casoActivo.Edad;
            // A case without a birth date keeps the age it carries; otherwise the age is computed
            // again from both dates, which also sets EdadEnDias.
            if (casoActivo.FechaNacimiento > dtpFechaNacimiento.MinDate && casoActivo.FechaNacimiento < dtpFechaNacimiento.MaxDate)
            {
                dtpFechaNacimiento.Value = casoActivo.FechaNacimiento;
                // The handler is called directly because ValueChanged does not fire when the
                // picker already holds that date.
                dtpFechaNacimiento_ValueChanged(dtpFechaNacimiento, EventArgs.Empty);
            }

            // These are the view and file actions hidden by CerrarArchivo, shown again for the
            // loaded case.
            panReprod.Visible = true;
            panGraficoVelPres.Visible = true;
            tabSolapas.Visible = true;
            tsRecargar.Visible = true;
            tsGuardar.Visible = true;
            tsExportar.Visible = true;
            tsCompararMixto.Visible = true;

            CargarTabFases();
            CargarTabReproduccion();

            // A new case starts unzoomed, with the whole recording drawn.
            _zoom = 1f;
            lblZoomLevel.Text = _zoom.ToString() + "x";
            btnZoomIn.Enabled = true;
            btnZoomOut.Enabled = false;
            panReprod.AutoScrollMinSize = Size.Empty;
            // Setting the step to the last point marks the graph as fully drawn. A later playback
            // then starts from the beginning, and VerificarGraficosPaneles treats the graph as
            // complete.
            numPuntoPasoAPaso = casoActivo.Grafo.CantPuntos - 1;

            // Resizing also fits the drawn points and redraws both graphics, so it must run before
            // the grids are loaded.
            await AjustarFormSize();
            await CargarGrillasCasoActivo();
        }

        /// <summary>
        /// Draws the whole graph of the active case into a bitmap that the panel paints. A newer
        /// request cancels one still running, and a cancelled drawing is dropped.
        /// </summary>
        private async Task DibujarGrafoAsync(GrafoDibujoConfigRequest config)
        {
            if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.GrafoDibujado == null)
                return;

            // Cancels the drawing still running before starting a new one, so only the latest
            // request updates _graficoGrafo.
            if (cancelTokenGrafo != null)
                cancelTokenGrafo.Cancel();
            cancelTokenGrafo = new CancellationTokenSource();
            var cancellationToken = cancelTokenGrafo.Token;

            GrafoDibujoConfigResponse response;
            try
            {
                response = await _grafoHelper.DibujarGrafoAsync(cancellationToken, panReprod, casoActivo, config);
            }
            catch (Exception) when (cancellationToken.IsCancellationRequested)
            {
                // The newer request may already be replacing the drawn points this one walks.
                return;
            }

            // A late cancel or an empty response leaves the previous image and bounds in place.
            if (cancellationToken.IsCancellationRequested || response == null || response.ImagenGrafo == null)
                return;

            // The largest drawn coordinates are kept for the code that sizes the scroll area.
            maxDrawPointX = response.MaxPointXDibujado;
            maxDrawPointY = response.MaxPointYDibujado;
            _graficoGrafo = response.ImagenGrafo;
            // The image is also stored on the case's drawn graph.
            casoActivo.Grafo.GrafoDibujado.Imagen = _graficoGrafo;
            panReprod.Invalidate();
        }

        /// <summary>
        /// Draws the graph again as the view shows it (zoom, background, stroke filters and the
        /// dotted tool in use) and rebuilds the speed and pressure chart. The scroll timer calls
        /// this from a pool thread, so the work is moved to the form's thread.
        /// </summary>
        private async Task ActualizarGraficos()
        {
            if (InvokeRequired)
            {
                // Invoke runs the method on the form's thread and returns its Task, which is
                // awaited here so the caller waits for the redraw.
                await (Task)Invoke(new Func<Task>(ActualizarGraficos));
                return;
            }

            if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.GrafoDibujado == null)
                return;

            // The zoom, filters and dotted tool come from the current view state, so calling this
            // again after any of them changes shows the change.
            await DibujarGrafoAsync(new GrafoDibujoConfigRequest()
            {
                ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                LimpiarPanel = true,
                Zoom = _zoom,
                VerTrazoFisico = verSoloFasesFisicas,
                VerTrazoAereo = verSoloFasesAereas,
                VerTrazoPeriferico = verSoloFasesAereas,
                VerPunteadoVelocidad = util == GrafoUtilidades.PUNTOS_VELOCIDAD,
                VerPunteadoAceleracion = util == GrafoUtilidades.PUNTOS_ACELERACION,
                VerPunteadoNip = util == GrafoUtilidades.PUNTOS_NIP,
                IntervaloPunteado = (int)nudIntervaloPuntos.Value
            });

            // The chart is rebuilt with the same filters as the graph.
            await ActualizarGraficosVelocidadPresionAsync(casoActivo.Grafo, verSoloFasesFisicas, verSoloFasesAereas, verSoloFasesAereas);
        }

        /// <summary>
        /// Stops the graph drawing, the playback and the chart rebuild that are still running.
        /// </summary>
        private void CancelarDibujadoPantalla()
        {
            // Only requests cancellation. The sources stay assigned, and DibujarGrafoAsync
            // replaces its own on the next call.
            if (cancelTokenGrafo != null)
                cancelTokenGrafo.Cancel();

            if (cancelTokenReproduccion != null)
                cancelTokenReproduccion.Cancel();

            if (cancelTokenGraficoVelocidadPresion != null)
                cancelTokenGraficoVelocidadPresion.Cancel();
        }

        /// <summary>
        /// When the form comes back to the front, a case whose whole graph should be shown but has
        /// no drawn image is drawn again. A playback in progress is left as it is.
        /// </summary>
        private async void VerificarGraficosPaneles()
        {
            try
            {
                if (casoActivo?.Grafo?.GrafoDibujado == null)
                    return;

                // Redraws when the graph image is missing while the step is at or past the last
                // point, or when the chart bitmap is missing. With 100 points, step 99 counts as
                // the whole graph. Errors here are ignored.
                if ((_graficoGrafo == null && numPuntoPasoAPaso >= casoActivo.Grafo.CantPuntos - 1) || _graficoVelocidadPresion == null)
                {
                    await ActualizarGraficos();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Lays the window out again: the speed and pressure chart runs along the bottom edge, and
        /// the playback panel takes the room left of the tabs, cut to the tablet's width to height
        /// ratio. The drawn points are then fitted to the new panel and everything is redrawn.
        /// </summary>
        private async Task AjustarFormSize()
        {
            // Pins the chart to the bottom of the window and stretches it to the right margin.
            panGraficoVelPres.Location = new Point(panGraficoVelPres.Location.X, ClientSize.Height - panGraficoVelPres.Height - MARGEN_CONTROLES);
            panGraficoVelPres.Width = ClientSize.Width - panGraficoVelPres.Location.X - MARGEN_CONTROLES;

            // The playback panel may use the room between its own position, the tabs on the right
            // and the chart below. For example, tabs at X 900, a margin of 10 and the panel at X
            // 20 give a maxWidth of 870.
            var maxWidth = tabSolapas.Location.X - MARGEN_CONTROLES - panReprod.Location.X;
            var maxHeight = panGraficoVelPres.Location.Y - MARGEN_CONTROLES - panReprod.Location.Y;
            // A window too small to hold the panel leaves the layout as it was.
            if (maxWidth <= 0 || maxHeight <= 0)
                return;

            panReprod.Size = _grafoHelper.AjustarPanelSize(casoActivo, new Size(maxWidth, maxHeight), maxWidth, maxHeight);

            // Without a case or points, the panel is resized but nothing is drawn.
            if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.CantPuntos == 0)
                return;

            // The previous graph bitmap is disposed and cleared after a resize.
            if (_grafoPrevio != null)
                _grafoPrevio.Dispose();
            _grafoPrevio = null;

            // The chart is rebuilt at the new width.
            _graficoVelocidadPresion = null;

            // Drawn coordinates are computed again for the new panel size and the current zoom
            // before redrawing.
            casoActivo.Grafo.GrafoDibujado = _grafoHelper.RecalcularPuntosCoordenadasSegunPanel(panReprod, casoActivo, _zoom, true);
            // A zoomed view gets a scroll area of the zoomed size plus 20 px. A 600 px wide panel
            // at zoom 2 scrolls over 1220 px. At zoom 1 the scroll area is removed.
            panReprod.AutoScrollMinSize = (_zoom != 1f) ? new Size((int)(panReprod.Width * _zoom) + 20, (int)(panReprod.Height * _zoom) + 20) : Size.Empty;

            await ActualizarGraficos();
        }

        /// <summary>
        /// Shows the loading panel with its progress bar over the view, or hides it.
        /// </summary>
        private void MostrarPantallaCargando(bool show = true)
        {
            if (show)
            {
                // Each showing starts the bar from zero.
                progressBar.Value = 0;
                panelLoader.BringToFront();
            }
            panelLoader.Visible = show;
            // Refresh paints the loader at once, since the work that follows can keep the form's
            // thread busy.
            panelLoader.Refresh();
        }

        private void ActualizarProgressBar(int valor)
        {
            // Clamps the value to 0..100, so 150 shows as 100 and -5 as 0.
            progressBar.Value = Math.Max(0, Math.Min(100, valor));
            progressBar.Refresh();
        }

        /// <summary>
        /// A case is saved only with a name and a description. A missing one is marked on its box
        /// and the case tab is brought to the front.
        /// </summary>
        private bool ValidarDatosCaso()
        {
            var valido = true;

            // Previous marks are cleared first, so a field fixed since the last try loses its
            // mark.
            errorProvider.SetError(txtCA_Nombre, "");
            errorProvider.SetError(txtCA_Caso, "");

            if (string.IsNullOrWhiteSpace(txtCA_Nombre.Text))
            {
                errorProvider.SetError(txtCA_Nombre, ResourceLocalize.ObtenerRecurso("msgDebeCompletarNombre"));
                valido = false;
            }

            // Both checks always run, so both fields can be marked at once.
            if (string.IsNullOrWhiteSpace(txtCA_Caso.Text))
            {
                errorProvider.SetError(txtCA_Caso, ResourceLocalize.ObtenerRecurso("msgDebeCompletarDescripcionCaso"));
                valido = false;
            }

            if (!valido)
            {
                tabSolapas.SelectedTab = tcIdentificacion;
            }

            return valido;
        }

        /// <summary>
        /// Copies the case tab's fields into the case and returns it.
        /// </summary>
        private Caso ActualizarDatosAlCaso(Caso caso)
        {
            caso.Nombre = txtCA_Nombre.Text;
            caso.NroInstitucion = txtCA_NroInstitucion.Text;
            caso.DescripcionCaso = txtCA_Caso.Text;
            caso.TextoInforme = txtCA_Informe.Text;
            // The birth date is always taken from the picker. Fecha and the graph are not touched.
            caso.FechaNacimiento = dtpFechaNacimiento.Value;
            caso.Edad = txtCA_Edad.Text;

            return caso;
        }

        /// <summary>
        /// Plays the recording point by point from the current step, or from the start when the
        /// last point was reached. The wait between points is the recorded time between them,
        /// divided by MULTIPLICADOR_SLIDE raised to the speed slider's value, so each slider step
        /// doubles or halves the speed. Pause and the step buttons cancel the token.
        /// </summary>
        private async Task IniciarReproduccion(object sender, CancellationToken cancellationToken)
        {
            if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.CantPuntos < 2)
                return;

            // A step of 0, or one at or past the last point, restarts: the view is reset by the
            // start button's handler and the step goes back to 0.
            if (numPuntoPasoAPaso < 1 || numPuntoPasoAPaso >= casoActivo.Grafo.CantPuntos - 1)
            {
                btnRE_Comienzo_Click(sender, EventArgs.Empty);
                // The cleared panel is painted before the first segment is drawn on it.
                panReprod.Update();
                numPuntoPasoAPaso = 0;
            }

            // Both flags are cleared, so an earlier pause or exit does not stop the new playback.
            flgSalir = false;
            flgPausa = false;

            while (numPuntoPasoAPaso < casoActivo.Grafo.CantPuntos - 1)
            {
                // Checked before each point, so pausing stops at the next step.
                if (cancellationToken.IsCancellationRequested || flgPausa || flgSalir)
                    return;

                // The step is advanced before the wait, so the wait is the recorded gap leading to
                // the new point.
                numPuntoPasoAPaso++;

                // The gap between the two points' times, in milliseconds, is scaled by the slider.
                // Times 1000 and 1040 with the slider at 0 give 40 / 1 = 40 ms. A slider value of
                // 1 divides the 40 ms by MULTIPLICADOR_SLIDE.
                var espera = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo - casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo) / Math.Pow(MULTIPLICADOR_SLIDE, slideVelocidad.Value);
                // A zero or negative gap draws the point without waiting.
                if (espera > 0)
                {
                    try
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(espera), cancellationToken);
                    }
                    catch (TaskCanceledException)
                    {
                        // Going back one step means the point not yet drawn is drawn when playback
                        // resumes.
                        numPuntoPasoAPaso--;
                        return;
                    }
                }

                // The panel is not cleared, so each call adds one segment to what is already
                // shown.
                await EjecutarPasoReproduccionGrafoAsync(new GrafoDibujoConfigRequest()
                {
                    ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
                    LimpiarPanel = false,
                    EstaReproduciendoGrafo = true,
                    EstaReproduciendoHaciaAdelante = true,
                    Zoom = _zoom,
                    VerTrazoFisico = verSoloFasesFisicas,
                    VerTrazoAereo = verSoloFasesAereas,
                    VerTrazoPeriferico = verSoloFasesAereas
                });
                await EjecutarPasoReproduccionGraficoVelocidadPresionAsync(numPuntoPasoAPaso, false);

                lblRE_ValOrden.Text = numPuntoPasoAPaso.ToString();
                // Shows the time gap to the previous point, not the absolute time.
                lblRE_ValTiempo.Text = (casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Tiempo - casoActivo.Grafo.Puntos[numPuntoPasoAPaso - 1].Tiempo).ToString();
                lblRE_ValPresion.Text = getPress(casoActivo.Grafo.Puntos[numPuntoPasoAPaso].Presion).ToString();
            }
        }

        /// <summary>
        /// Draws on the panel the segment that ends at the current step, or, going back, paints
        /// over the segment that leaves it.
        /// </summary>
        private async Task EjecutarPasoReproduccionGrafoAsync(GrafoDibujoConfigRequest config)
        {
            if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.GrafoDibujado == null)
                return;

            // Going forward, the segment ends at the current step. Going back, it is the one from
            // the step to step + 1. Stepping back from 10 works on the segment from 10 to 11.
            var puntoIndex = config.EstaReproduciendoHaciaAdelante ? numPuntoPasoAPaso : numPuntoPasoAPaso + 1;
            // Index 0 has no segment before it, and indexes past the drawn points are ignored.
            if (puntoIndex < 1 || puntoIndex >= casoActivo.Grafo.GrafoDibujado.Puntos.Count)
                return;

            // Not cancellable, so a step always finishes once started.
            var response = await _grafoHelper.EjecutarPasoReproduccionGrafoAsync(CancellationToken.None, panReprod, casoActivo, puntoIndex, config);
            if (response != null)
            {
                // The bounds only grow during playback.
                maxDrawPointX = Math.Max(maxDrawPointX, response.MaxPointXDibujado);
                maxDrawPointY = Math.Max(maxDrawPointY, response.MaxPointYDibujado);
            }
        }

        /// <summary>
        /// Adds to the speed and pressure chart the segment that ends at the point, or, going back,
        /// paints over the segment that leaves it.
        /// </summary>
        private async Task EjecutarPasoReproduccionGraficoVelocidadPresionAsync(int puntoIndex, bool esRetrocesoPunto)
        {
            var grafo = casoActivo?.Grafo;
            if (grafo == null || grafo.CantPuntos < 2)
                return;

            // Picks the segment the same way as the graph step, so both graphics stay in step.
            var indexFinal = esRetrocesoPunto ? puntoIndex + 1 : puntoIndex;
            if (indexFinal < 1 || indexFinal >= grafo.CantPuntos)
                return;

            // If the chart has not been built yet, the step draws on a new blank bitmap.
            if (_graficoVelocidadPresion == null)
                _graficoVelocidadPresion = new Bitmap(panGraficoVelPres.Width, panGraficoVelPres.Height);

            // The scales are computed again for each step from the whole graph, so each step uses
            // the same scale as the full chart.
            var escalaValores = CalcularEscalaGraficoVelocidadPresion(grafo);
            using (var g = Graphics.FromImage(_graficoVelocidadPresion))
            {
                await ActualizarPuntoGraficoVelocidadPresion(g, grafo.Puntos[indexFinal], grafo.Puntos[indexFinal - 1],
                                                             escalaValores.Item1, escalaValores.Item2, escalaValores.Item3,
                                                             verSoloFasesFisicas, verSoloFasesAereas, verSoloFasesAereas, esRetrocesoPunto);
            }

            panGraficoVelPres.Invalidate();
        }

        /// <summary>
        /// Pressure as the playback labels show it.
        /// </summary>
        private string getPress(long presion)
        {
            return Formato.presionParaMostrar(presion);
        }

        /// <summary>
        /// Speed counterpart of DibujarPuntoGraficoPresion. Speed grows upward from the bottom edge
        /// of the panel, so the fastest point reaches its top.
        /// </summary>
        private void DibujarPuntoGraficoVelocidad(Graphics graph1, Punto punto, Punto puntoAnterior, float escalaHoriz, float escalaVert, bool verTrazosFisicos = true, bool verTrazosAereos = true, bool verTrazosPerifericos = true, bool esRetrocesoPunto = false)
        {
            // A missing point on either end draws nothing.
            if (punto == null || puntoAnterior == null) return;

            bool verLinea = true;

            // A segment counts as physical when either end has pressure. Otherwise it is
            // peripheral when the later point comes from the periphery, and aerial in any other
            // case.
            if (punto.Presion > 0L || puntoAnterior.Presion > 0L)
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

            using (Pen p = new Pen(Color.Black, 2f))
            {
                p.StartCap = LineCap.Round;
                p.EndCap = LineCap.Round;
                p.LineJoin = LineJoin.Round;
                // A hidden stroke type, or a step back, is drawn in the panel's background colour,
                // which paints over the segment.
                p.Color = verLinea && !esRetrocesoPunto ? Colores.ColorPara(Colores.Para.GRAFICO_LINEA_VELOCIDAD) : panGraficoVelPres.BackColor;

                // Y is flipped so a higher speed sits higher. With a panel 101 px tall, a speed of
                // 5 and a vertical scale of 10, y = 100 - 50 = 50. X is the point's time times the
                // horizontal scale.
                float alto = panGraficoVelPres.Height - 1;
                float lastX = puntoAnterior.Tiempo * escalaHoriz;
                float lastY = alto - (float)puntoAnterior.Velocidad * escalaVert;
                float newX = punto.Tiempo * escalaHoriz;
                float newY = alto - (float)punto.Velocidad * escalaVert;
                graph1.DrawLine(p, lastX, lastY, newX, newY);
            }
        }

        /// <summary>
        /// Marks one point of the graph with a dot and its text. The graph image is painted first,
        /// so an earlier mark goes away.
        /// </summary>
        private void MarcarPuntoGrafo(int puntoIndex, string texto, Brush pincelPunto, Brush pincelTexto)
        {
            // Finds the drawn point by its captured index. When the point was not drawn, nothing
            // is marked.
            var puntoDibujado = casoActivo?.Grafo?.GrafoDibujado?.Puntos?.FirstOrDefault(f => f != null && f.PuntoIndex == puntoIndex);
            if (puntoDibujado == null)
                return;

            float x = puntoDibujado.X + panReprod.AutoScrollPosition.X;
            float y = puntoDibujado.Y + panReprod.AutoScrollPosition.Y;
            // The dot grows slightly with zoom: 8.64 px at zoom 1 and 9.28 px at zoom 2.
            float tamanio = 8 * (1 + (_zoom * 8 / 100));

            using (Graphics g = panReprod.CreateGraphics())
            {
                if (_graficoGrafo != null)
                    g.DrawImage(_graficoGrafo, 0, 0);

                g.FillEllipse(pincelPunto, x - tamanio / 2, y - tamanio / 2, tamanio, tamanio);
                // The text is placed to the right of the dot and above it.
                g.DrawString(texto, new Font("Arial", 8, FontStyle.Bold), pincelTexto, x + tamanio / 2, y - tamanio);
            }
        }
    }
}
