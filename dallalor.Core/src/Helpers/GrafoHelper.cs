/*
 * Maps raw tablet points of a case into panel coordinates and renders them as pressure-sensitive
 * line segments, either into a Bitmap or, during step-by-step replay, straight onto a WinForms
 * Panel. RecalcularPuntosCoordenadasSegunPanel uses CalcularRelacionEscalaPanelTableta to fill
 * GrafoDibujado.Puntos, and DibujarGrafo walks consecutive pairs of those points. For each pair,
 * ProcesarPunto decides whether a dot marker is due and DibujarTrazo draws the segment, taking its
 * width from SetSizeLapiz and its colour from SetColorLapiz. The GrafoDibujoConfigRequest is
 * shared mutable state: panel size, scroll offset and background are copied into it before
 * drawing, and per-segment flags such as DibujarPunteado and EsUltimoPuntoGrafo are rewritten on
 * every step. Further helpers fit a panel size to the tablet aspect ratio and compute signature
 * areas in centimetres.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using System.Collections.Generic;

namespace dallalor.Core.Helpers
{
    /// <summary>
    /// Holds no fields; all state lives in the Caso objects and the config request passed in, which
    /// several methods modify in place.
    /// </summary>
    public class GrafoHelper
    {
        /// <summary>
        /// Task.Run's overload for a Func returning Task&lt;T&gt; unwraps the inner task, so
        /// awaiting this yields the step's response directly.
        /// </summary>
        public async Task<GrafoDibujoConfigResponse> EjecutarPasoReproduccionGrafoAsync(CancellationToken cancellationToken, Panel panelDibujo, Caso caso, int puntoIndex, GrafoDibujoConfigRequest config = null)
        {
            return await Task.Run(() => EjecutarPasoReproduccionGrafo(cancellationToken, panelDibujo, caso, puntoIndex, config));
        }

        /// <summary>
        /// Draws the single segment that ends at puntoIndex straight onto the panel surface, so
        /// nothing is kept in a bitmap and the response carries only the drawn extent. Setting
        /// EstaReproduciendoGrafo makes SetColorLapiz use the background colour whenever
        /// EstaReproduciendoHaciaAdelante is false, so a backward step paints over the line already
        /// drawn there.
        /// </summary>
        private async Task<GrafoDibujoConfigResponse> EjecutarPasoReproduccionGrafo(CancellationToken cancellationToken, Panel panelDibujo, Caso caso, int puntoIndex, GrafoDibujoConfigRequest config = null)
        {
            if (config == null)
                config = new GrafoDibujoConfigRequest();

            config.EstaReproduciendoGrafo = true;

            var response = new GrafoDibujoConfigResponse();
            // Verificar si el proceso ha sido cancelado
            if (cancellationToken.IsCancellationRequested)
            {
                return response;
            }

            // Each segment joins point puntoIndex-1 to puntoIndex, so index 0 has nothing to draw.
            if (puntoIndex == 0)
                return response;


            // With 10 drawn points, only index 9 is flagged as the last one.
            config.EsUltimoPuntoGrafo = puntoIndex == caso.Grafo.GrafoDibujado.Puntos.Count() - 1;

            // Replay steps never get dot markers, because DibujarTrazo draws a dot only when this
            // flag is true.
            config.DibujarPunteado = false;

            // Verificar si el proceso ha sido cancelado
            if (cancellationToken.IsCancellationRequested)
            {
                return response;
            }

            // DibujarTrazo reads size, background and scroll from config, not from the control.
            // WinForms reports AutoScrollPosition as zero or negative, so adding it moves points
            // up or left by the scrolled amount.
            config.ColorFondo = panelDibujo.BackColor;
            config.PanelWidth = panelDibujo.Width;
            config.PanelHeight = panelDibujo.Height;
            config.AutoScrollX = panelDibujo.AutoScrollPosition.X;
            config.AutoScrollY = panelDibujo.AutoScrollPosition.Y;


            GrafoDibujoConfigResponse dibujarTrazoResponse = null;

            // CreateGraphics paints on the live control, so the next repaint of the panel can
            // overwrite this segment.
            using (var g = panelDibujo.CreateGraphics())
            {
                // Activar el suavizado para mejorar la calidad del dibujo
                g.SmoothingMode = SmoothingMode.AntiAlias;

                dibujarTrazoResponse = DibujarTrazo(g, caso.DatosTableta.MaxPresion, caso.Grafo.GrafoDibujado.Puntos[puntoIndex - 1],
                        caso.Grafo.GrafoDibujado.Puntos[puntoIndex], config);
            }

            // Merges the extent reported by the segment into the response. A hidden segment
            // returns a fresh response instead of a real extent.
            response.MaxPointXDibujado = Math.Max(dibujarTrazoResponse.MaxPointXDibujado, response.MaxPointXDibujado);
            response.MaxPointYDibujado = Math.Max(dibujarTrazoResponse.MaxPointYDibujado, response.MaxPointYDibujado);
            return response;
        }


        /// <summary>
        /// Panel properties are read here, before Task.Run, so the background work touches only the
        /// config and the bitmap and never the control.
        /// </summary>
        public async Task<GrafoDibujoConfigResponse> DibujarGrafoAsync(CancellationToken cancellationToken,
                                                                     Panel panelDibujo,
                                                                     Caso caso,
                                                                     GrafoDibujoConfigRequest config = null,
                                                                     Caso caso2 = null)
        {
            if (config == null)
                config = new GrafoDibujoConfigRequest();

            config.ColorFondo = panelDibujo.BackColor;
            config.PanelWidth = panelDibujo.Width;
            config.PanelHeight = panelDibujo.Height;
            config.AutoScrollX = panelDibujo.AutoScrollPosition.X;
            config.AutoScrollY = panelDibujo.AutoScrollPosition.Y;

            return await Task.Run(() => DibujarGrafo(cancellationToken, caso, config, caso2));
        }

        /// <summary>
        /// Renders a whole case into a new Bitmap. It draws the case's segments first, then
        /// overlays the optional second case, then the marked points. It returns a response without
        /// an image when any link from caso down to the drawn points is null. config must be
        /// non-null: both callers provide one.
        /// </summary>
        private async Task<GrafoDibujoConfigResponse> DibujarGrafo(CancellationToken cancellationToken, Caso caso, GrafoDibujoConfigRequest config = null, Caso caso2 = null)
        {
            if (caso == null || caso.Grafo == null || caso.Grafo.GrafoDibujado == null || caso.Grafo.GrafoDibujado.Puntos == null)
            {
                return new GrafoDibujoConfigResponse();
            }

            var response = new GrafoDibujoConfigResponse();
            // Seed for the time of the last dot. If the first point has time 0 and the interval is
            // 500, then 0 - (-1000) = 1000 ≥ 500, so the first eligible point already qualifies.
            long ultimoPuntoMarcado = -1000;
            // Verificar si el proceso ha sido cancelado
            if (cancellationToken.IsCancellationRequested)
            {
                return response;
            }

            config.DibujarPunteado = false;
            Bitmap imagen = null;

            if (config.ImagenInicial != null)
            {
                // Uses the same margin rule as RecalcularPuntosCoordenadasSegunPanel: 2% per side
                // with a 15 px floor. A 1000 px width gives 20 and a 500 px width gives 10, which
                // is raised to 15. This keeps the background image inside the same inset as the
                // points.
                var separacionX = Math.Max(15, (int)(config.PanelWidth * 0.02f));
                var separacionY = Math.Max(15, (int)(config.PanelHeight * 0.02f));

                // When zoomed, the bitmap and the image rectangle both scale by Zoom. The offset
                // of half the margin matches the separacion/2 added to every point.
                imagen = new Bitmap((int)(config.PanelWidth * config.Zoom), (int)(config.PanelHeight * config.Zoom));
                using (Graphics g = Graphics.FromImage(imagen))
                {
                    // An empty colour would give a transparent fill, so white is used in its
                    // place.
                    g.Clear(config.ColorFondo.IsEmpty ? Color.White : config.ColorFondo);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(config.ImagenInicial, new Rectangle(separacionX / 2, separacionY / 2,
                        (int)((config.PanelWidth - separacionX) * config.Zoom),
                        (int)(((int)(config.PanelHeight - separacionY)) * config.Zoom)));
                }
            }


            // With no background image, the bitmap keeps the panel size without zoom.
            if (imagen == null)
            {
                imagen = new Bitmap(config.PanelWidth, config.PanelHeight);
            }

            using (Graphics graphDibujo1 = Graphics.FromImage(imagen))
            {
                graphDibujo1.SmoothingMode = SmoothingMode.AntiAlias;

                // The clear runs only when no background image was drawn. Without it, a fresh
                // Bitmap starts fully transparent.
                if (config.LimpiarPanel && config.ImagenInicial == null)
                {
                    graphDibujo1.Clear(config.ColorFondo);
                }

                // Starts at 1 because each step draws from point i-1 to point i. With fewer than
                // two points, nothing is drawn.
                for (int i = 1; i < caso.Grafo.GrafoDibujado.Puntos.Count(); i++)
                {
                    config.EsUltimoPuntoGrafo = i == caso.Grafo.GrafoDibujado.Puntos.Count() - 1;
                    config.DibujarPunteado = false;
                    GrafoDibujoConfigResponse procesarPuntoResponse = null;

                    if (i < caso.Grafo.GrafoDibujado.Puntos.Count)
                    {
                        // The last-dot time is passed in and read back through the out parameter,
                        // so dot spacing carries across iterations.
                        procesarPuntoResponse = ProcesarPunto(cancellationToken, i, ultimoPuntoMarcado, caso, graphDibujo1, config, out ultimoPuntoMarcado);
                        response.MaxPointXDibujado = Math.Max(procesarPuntoResponse.MaxPointXDibujado, response.MaxPointXDibujado);
                        response.MaxPointYDibujado = Math.Max(procesarPuntoResponse.MaxPointYDibujado, response.MaxPointYDibujado);
                    }
                }

                // The second case is drawn on the same surface with its own dot timer and with
                // config2, taken from config.Clone(), which gets the overlay flag.
                if (caso2?.Grafo?.GrafoDibujado?.Puntos != null)
                {
                    long ultimoPunto2 = -1000;
                    var config2 = config.Clone() as GrafoDibujoConfigRequest;
                    for (int i = 1; i < caso2.Grafo.GrafoDibujado.Puntos.Count(); i++)
                    {
                        config2.EsUltimoPuntoGrafo = i == caso2.Grafo.GrafoDibujado.Puntos.Count() - 1;
                        config2.DibujarPunteado = false;
                        GrafoDibujoConfigResponse procesarPuntoResponse = null;

                        if (i < caso2.Grafo.GrafoDibujado.Puntos.Count)
                        {
                            config2.MostrarSuperpuesto = true;
                            // VerColorSospecha is a nullable flag and is replaced only when
                            // already set. Suspicion colouring therefore stays off for the overlay
                            // when it is off, and when it is on it follows the second case's
                            // EsSospechosa.
                            if (config2.VerColorSospecha != null)
                            {
                                config2.VerColorSospecha = caso2.EsSospechosa;
                            }
                            procesarPuntoResponse = ProcesarPunto(cancellationToken, i, ultimoPunto2, caso2, graphDibujo1, config2, out ultimoPunto2);
                            response.MaxPointXDibujado = Math.Max(procesarPuntoResponse.MaxPointXDibujado, response.MaxPointXDibujado);
                            response.MaxPointYDibujado = Math.Max(procesarPuntoResponse.MaxPointYDibujado, response.MaxPointYDibujado);
                        }
                    }
                }


                // Marcar punto seleccionado
                if (config.PuntosMarcados != null)
                {
                    // Marked points are looked up by Id only among the first case's drawn points.
                    if (config.PuntosMarcados.Any(f => f != null))
                    {
                        MarcarPunto(graphDibujo1, caso.Grafo.GrafoDibujado.Puntos, config);
                    }
                }
            }
            // The bitmap is handed to the caller inside the response and is not disposed here.
            response.ImagenGrafo = imagen;
            // Devolver la imagen del grafo
            return response;
        }

        /// <summary>
        /// Decides whether the segment ending at drawn point i gets a dot by setting
        /// config.DibujarPunteado, then draws it. Up to three rules can fire, and each later rule
        /// compares against the time already advanced by an earlier one. The caller must reset
        /// DibujarPunteado to false before each call.
        /// </summary>
        private GrafoDibujoConfigResponse ProcesarPunto(CancellationToken cancellationToken, int i, long ultimoPunto, Caso caso, Graphics graphDibujo1, GrafoDibujoConfigRequest config, out long ultimoPuntoMarcado)
        {
            ultimoPuntoMarcado = ultimoPunto;
            // PuntoIndex leads back to the raw point, which holds Tiempo and EsNiv.
            Punto punto2 = caso.Grafo.Puntos[caso.Grafo.GrafoDibujado.Puntos[i].PuntoIndex];

            if (config.VerPunteadoVelocidad)
            {
                // Velocity mode always dots the first segment, then any point at least
                // IntervaloPunteado after the last dot. With interval 100 and times 0, 50, 120,
                // 180, 230, dots fall at i=1 (50) and i=3 (180, since 180-50=130).
                if (i == 1 || punto2.Tiempo - ultimoPunto >= config.IntervaloPunteado)
                {
                    config.DibujarPunteado = true;
                    ultimoPunto = punto2.Tiempo;
                }
            }

            // Same interval rule as velocity, but only for points with EsNiv set.
            if (config.VerPunteadoAceleracion && (punto2.EsNiv && (punto2.Tiempo - ultimoPunto) >= config.IntervaloPunteado))
            {
                config.DibujarPunteado = true;
                ultimoPunto = punto2.Tiempo;
            }

            // Unlike the other rules, this one tests the previous point i-1, which must have EsNip
            // and positive pressure, and records that point's time.
            if (config.VerPunteadoNip)
            {
                Punto puntoPunteado = caso.Grafo.Puntos[caso.Grafo.GrafoDibujado.Puntos[i - 1].PuntoIndex];
                if (puntoPunteado.EsNip && puntoPunteado.Presion > 0 && puntoPunteado.Tiempo - ultimoPunto >= config.IntervaloPunteado)
                {
                    config.DibujarPunteado = true;
                    ultimoPunto = puntoPunteado.Tiempo;
                }
            }

            // Verificar si el proceso ha sido cancelado
            if (cancellationToken.IsCancellationRequested)
            {
                // On cancel, ultimoPuntoMarcado still holds the input value assigned at the top,
                // so any updates made above are dropped.
                return new GrafoDibujoConfigResponse();
            }

            ultimoPuntoMarcado = ultimoPunto;
            return DibujarTrazo(graphDibujo1, caso.DatosTableta.MaxPresion, caso.Grafo.GrafoDibujado.Puntos[i - 1],
                        caso.Grafo.GrafoDibujado.Puntos[i], config);
        }

        /// <summary>
        /// A segment counts as aerial or peripheral (decided by punto2.VieneDePeriferia) when
        /// either end has zero pressure, and as physical otherwise. A kind that is switched off
        /// returns an empty response with nothing drawn. Otherwise a round-capped line is drawn,
        /// shifted by the scroll offset.
        /// </summary>
        private GrafoDibujoConfigResponse DibujarTrazo(Graphics graphDibujo1, float maxPresion, GrafoDibujadoPunto punto1, GrafoDibujadoPunto punto2, GrafoDibujoConfigRequest config)
        {
            var response = new GrafoDibujoConfigResponse();

            // Determinar si essannillo o aereo
            bool imprimirLapiz = true;
            if (punto2.Presion == 0 || punto1.Presion == 0)
            {
                if (punto2.VieneDePeriferia)
                    imprimirLapiz = config.VerTrazoPeriferico;
                else
                    imprimirLapiz = config.VerTrazoAereo;
            }
            else
            {
                imprimirLapiz = config.VerTrazoFisico;
            }

            if (!imprimirLapiz)
            {
                return new GrafoDibujoConfigResponse();
            }

            // Crear el lápiz con un ancho y color específicos
            var lapiz = new Pen(Color.Black, SetSizeLapiz(maxPresion, punto1, punto2, config))
            {
                StartCap = System.Drawing.Drawing2D.LineCap.Round,
                EndCap = System.Drawing.Drawing2D.LineCap.Round,
                LineJoin = System.Drawing.Drawing2D.LineJoin.Round,
                DashStyle = System.Drawing.Drawing2D.DashStyle.Solid,
                Color = SetColorLapiz(punto1, punto2, maxPresion, config, config.ColorFondo)
            };

            PointF pun1 = new PointF(punto1.X + config.AutoScrollX, punto1.Y + config.AutoScrollY);
            PointF pun2 = new PointF(punto2.X + config.AutoScrollX, punto2.Y + config.AutoScrollY);

            // Activar el suavizado para mejorar la calidad del dibujo
            graphDibujo1.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                // Dibujar la línea en el panel
                graphDibujo1.DrawLine(lapiz, pun1, pun2);
                // The extent is recorded after the scroll shift, so it is in panel coordinates.
                response.MaxPointXDibujado = Math.Max(pun1.X, pun2.X);
                response.MaxPointYDibujado = Math.Max(pun1.Y, pun2.Y);

                // A dot appears only in a dotted mode with the flag set by ProcesarPunto, centred
                // on the segment's start point. Size is 7 above a panel height of 500, else 5.
                // Since 7/2 is 3 in integer division, the dot spans X-3 to X+4.
                if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion || config.VerPunteadoNip)
                {
                    if (config.DibujarPunteado)
                    {
                        var size = config.PanelHeight > 500 ? 7 : 5;
                        graphDibujo1.FillEllipse(new SolidBrush(lapiz.Color), pun1.X - (size / 2), pun1.Y - (size / 2), size, size);
                    }
                }


            }
            catch (Exception)
            {
                // Rethrows as is, so drawing failures reach the awaiting caller through the task.
                throw;
            }

            return response;
        }

        /// <summary>
        /// For each non-null marked point, finds the drawn point with the same Id and fills a
        /// circle there. The colour comes from the marked object's pressure and periphery flags,
        /// and the size comes from the drawn point's pressure and the zoom. Ids that are not found
        /// are skipped.
        /// </summary>
        private void MarcarPunto(Graphics graphDibujo1, List<GrafoDibujadoPunto> puntos, GrafoDibujoConfigRequest config)
        {
            if (config.PuntosMarcados == null || !config.PuntosMarcados.Any(f => f != null))
                return;

            SolidBrush pincelPuntoMarcado = new SolidBrush(Color.DarkOrange);
            foreach (var puntoMarcado in config.PuntosMarcados)
            {
                if (puntoMarcado != null)
                {
                    // A linear search per marked point, so the cost grows with marks × points.
                    GrafoDibujadoPunto puntoDibujado = puntos.FirstOrDefault(f => f.Id == puntoMarcado.Id);
                    if (puntoDibujado != null)
                    {
                        // Definir el color
                        if (puntoMarcado.Presion > 0)
                        {
                            pincelPuntoMarcado = new SolidBrush(Color.DarkOrange);
                        }
                        else
                        {
                            if (puntoMarcado.VieneDePeriferia)
                            {
                                pincelPuntoMarcado = new SolidBrush(Color.Violet);
                            }
                            else
                            {
                                pincelPuntoMarcado = new SolidBrush(Color.Blue);
                            }
                        }

                        PointF pun = new PointF(puntoDibujado.X + config.AutoScrollX, puntoDibujado.Y + config.AutoScrollY);
                        // At zoom 1 the base size is 8 × (1 + 8/100) = 8.64. A pressure of 300
                        // adds (300/100) × (1/3) = 1, giving 9.64.
                        float tamanhoMarcaPunto = 8 * (1 + (config.Zoom * 8 / 100));
                        if (puntoDibujado.Presion > 100)
                        {
                            tamanhoMarcaPunto += (puntoDibujado.Presion / 100) * (config.Zoom / 3);
                        }
                        graphDibujo1.FillEllipse(pincelPuntoMarcado, pun.X - tamanhoMarcaPunto / 2, pun.Y - tamanhoMarcaPunto / 2, tamanhoMarcaPunto, tamanhoMarcaPunto);
                        var fuente = new Font("Arial", 10.0f, FontStyle.Bold);

                        // Every marked point gets the same text, placed 6 px above its centre.
                        if (config.MostrarTextoPuntoMarcado && !string.IsNullOrWhiteSpace(config.TextoPuntoMarcado))
                        {
                            SolidBrush pincelTexto = new SolidBrush(Color.Black);
                            graphDibujo1.DrawString(config.TextoPuntoMarcado, fuente, pincelTexto, pun.X, pun.Y - 6);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the X and Y factors from tablet units to panel pixels and also stores a ratio in
        /// the static Conversion.RelacionEscalaPanelTableta, which affects other users of that
        /// field. WACOM tablets scale each axis by the tablet's HIMMETRIC size. Other tablets fit
        /// the points' bounding box with one uniform factor.
        /// </summary>
        public (float EscalaX, float EscalaY) CalcularRelacionEscalaPanelTableta(Size sizePanelDibujo, Caso caso)
        {
            if (caso.DatosTableta.Marca == MarcaTableta.WACOM)
            {
                // Stores tablet height per panel pixel; for example, 15000 / 750 = 20.
                Conversion.RelacionEscalaPanelTableta = caso.DatosTableta.AltoHIMMETRIC / sizePanelDibujo.Height;
                return (sizePanelDibujo.Width / caso.DatosTableta.AnchoHIMMETRIC, sizePanelDibujo.Height / caso.DatosTableta.AltoHIMMETRIC);
            }
            else
            {
                // Null points are skipped, but at least one non-null point is needed or LINQ Min
                // and Max throw.
                float minX = caso.Grafo.Puntos.Where(f => f != null).Min(s => s.X);
                float minY = caso.Grafo.Puntos.Where(f => f != null).Min(s => s.Y);
                float maxX = caso.Grafo.Puntos.Where(f => f != null).Max(s => s.X);
                float maxY = caso.Grafo.Puntos.Where(f => f != null).Max(s => s.Y);

                float anchoSignificativo = maxX - minX;
                float altoSignificativo = maxY - minY;

                float relacionAncho = sizePanelDibujo.Width / anchoSignificativo;
                float relacionAlto = sizePanelDibujo.Height / altoSignificativo;

                // The smaller factor keeps the aspect ratio and fits both axes. With X 100..1100,
                // Y 200..700 and a 500×400 panel, the factors are 0.5 and 0.8, so 0.5 is used. If
                // every point shares an X, float division makes the width factor infinite, and Min
                // picks the height factor.
                float relacion = Math.Min(relacionAncho, relacionAlto);

                Conversion.RelacionEscalaPanelTableta = relacion;

                return (relacion, relacion);
            }
        }

        /// <summary>
        /// Dotted modes use a fixed hairline of 0.5 and aerial segments use 1.5. Physical segments
        /// scale with punto1's share of the maximum pressure, times 1% of the panel width, times
        /// the zoom. Pressure 512 of 1024 on an 800 px panel at zoom 1 gives 0.5 × 8 × 1 = 4.
        /// </summary>
        private float SetSizeLapiz(float maxPresion, GrafoDibujadoPunto punto1, GrafoDibujadoPunto punto2, GrafoDibujoConfigRequest config)
        {
            if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion || config.VerPunteadoNip)
            {
                return 0.5f;
            }
            else if (punto2.Presion == 0 || punto1.Presion == 0)
            {
                return 1.5f;
            }

            // Only physical segments reach this check, so an invalid maximum pressure fails only
            // once there is a pressured segment to draw.
            if (maxPresion <= 0)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorPresionMaximaInvalida") + "(" + maxPresion.ToString() + ")");
            }

            return (punto1.Presion / maxPresion) * (config.PanelWidth / 100) * config.Zoom;
        }
        /// <summary>
        /// Colour priority: background during backward replay, then light gray outside a
        /// highlighted range, then the suspicion colour, then a colour by segment kind. With a
        /// range of Ids 10 to 20, segments 9→10 and 20→21 turn gray and 12→13 does not. When start
        /// and end share an Id, only the segment ending at that Id keeps its colour.
        /// </summary>
        private Color SetColorLapiz(GrafoDibujadoPunto punto1, GrafoDibujadoPunto punto2, float maxPresion, GrafoDibujoConfigRequest config, Color panelBackColor)
        {
            Color colorLapiz = Color.Black;

            if (config.EstaReproduciendoGrafo && !config.EstaReproduciendoHaciaAdelante)
            {
                return panelBackColor;
            }

            if (config.PuntoResaltadoInicio != null && config.PuntoResaltadoFinal != null)
            {
                if (config.PuntoResaltadoInicio.Id == config.PuntoResaltadoFinal.Id)
                {
                    if (config.PuntoResaltadoInicio.Id != punto2.Id)
                    {
                        return Color.LightGray;
                    }
                }
                else if (config.PuntoResaltadoInicio.Id > punto1.Id || config.PuntoResaltadoFinal.Id < punto2.Id)
                {
                    return Color.LightGray;
                }
            }

            if (config.VerColorSospecha != null)
            {
                return Colores.ColorPara(config.VerColorSospecha == true ? Colores.Para.SOSPECHOSO : Colores.Para.NO_SOSPECHOSO);
            }

            // Determinar si essannillo o aereo
            else if (punto2.Presion == 0 || punto1.Presion == 0)
            {
                // This unbraced if holds the whole inner if/else chain, so the final else below
                // pairs with VieneDePeriferia and covers aerial segments.
                if (punto2.VieneDePeriferia)
                    if (!config.VerTrazoPeriferico)
                    {
                        colorLapiz = panelBackColor;
                    }
                    else if (config.MostrarSuperpuesto)
                    {
                        colorLapiz = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO_SUPERPUESTO);
                    }
                    else
                    {
                        colorLapiz = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
                    }
                else
                {
                    if (!config.VerTrazoAereo)
                    {
                        colorLapiz = panelBackColor;
                    }
                    else if (config.MostrarSuperpuesto)
                    {
                        colorLapiz = Colores.ColorPara(Colores.Para.TRAZO_AEREO_SUPERPUESTO);
                    }
                    else
                    {
                        colorLapiz = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
                    }
                }
            }
            else
            {
                if (!config.VerTrazoFisico)
                {
                    colorLapiz = panelBackColor;
                }
                else if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion || config.VerPunteadoNip)
                {
                    // Dotted modes keep the plain physical colour without pressure shading, so the
                    // dots stay readable.
                    colorLapiz = Colores.ColorPara(Colores.Para.TRAZO_FISICO);
                }
                else
                {
                    var tempColor = config.MostrarSuperpuesto ? Colores.ColorPara(Colores.Para.TRAZO_FISICO_SUPERPUESTO) : Colores.ColorPara(Colores.Para.TRAZO_FISICO);

                    // Darkens blue in proportion to pressure. With base blue 255 and pressure 512
                    // of 1024, 127.5 rounds to 128 under Convert's banker's rounding, leaving 127.
                    // The result is clamped to 0..255, and FromArgb with three values gives an
                    // opaque colour.
                    int pBlue = tempColor.B - Convert.ToInt32(((float)punto1.Presion / maxPresion) * 255);
                    if (pBlue > 255) pBlue = 255;
                    if (pBlue < 0) pBlue = 0;

                    // Overlay mode ignores pressure shading and uses the overlay colour unchanged.
                    if (config.MostrarSuperpuesto)
                        colorLapiz = tempColor;
                    else
                        colorLapiz = Color.FromArgb(tempColor.R, tempColor.G, pBlue);


                }
            }

            return colorLapiz;
        }

        /// <summary>
        /// Renders a case, and an optional overlay case, to a Bitmap without a live panel. The
        /// caller must set PanelWidth, PanelHeight and ColorFondo in config, because nothing is
        /// read from a control here. caso1 and its Grafo must be non-null.
        /// </summary>
        public async Task<Bitmap> ExportarGrafo(CancellationToken cancellationToken,
            Caso caso1, GrafoDibujoConfigRequest config = null, Caso caso2 = null)
        {
            if (config == null)
                config = new GrafoDibujoConfigRequest();

            config.EstaExportando = true;

            // Drawn coordinates are rebuilt for a throwaway Panel of the requested size whenever
            // the cached Imagen is missing or its size differs from the export size.
            if (caso1.Grafo.GrafoDibujado == null || caso1.Grafo.GrafoDibujado.Imagen == null || caso1.Grafo.GrafoDibujado.Imagen.Width != config.PanelWidth || caso1.Grafo.GrafoDibujado.Imagen.Height != config.PanelHeight)
                caso1.Grafo.GrafoDibujado = RecalcularPuntosCoordenadasSegunPanel(new Panel { Width = config.PanelWidth, Height = config.PanelHeight }, caso1, config.Zoom, config.LimpiarPanel);

            if (caso2 != null && caso2.Grafo != null && (caso2.Grafo.GrafoDibujado == null || caso2.Grafo.GrafoDibujado.Imagen == null || caso2.Grafo.GrafoDibujado.Imagen.Width != config.PanelWidth || caso2.Grafo.GrafoDibujado.Imagen.Height != config.PanelHeight))
                caso2.Grafo.GrafoDibujado = RecalcularPuntosCoordenadasSegunPanel(new Panel { Width = config.PanelWidth, Height = config.PanelHeight }, caso2, config.Zoom, config.LimpiarPanel);

            // Runs on the caller's context instead of through Task.Run.
            var response = await DibujarGrafo(cancellationToken, caso1, config, caso2);
            return response.ImagenGrafo;

        }

        /// <summary>
        /// Fills or updates the case's panel-space points from its raw points, using a 2% margin,
        /// the scale from CalcularRelacionEscalaPanelTableta and the zoom. With clean set, the
        /// drawn set is discarded and rebuilt, keeping only the background image. Relative cases
        /// are normalised first, and the raw point list is replaced by the result.
        /// </summary>
        public GrafoDibujado RecalcularPuntosCoordenadasSegunPanel(Panel panel, Caso caso, float zoom = 1.0f, bool clean = false)
        {
            if (caso != null && caso.Grafo != null && caso.Grafo.Puntos != null && caso.Grafo.Puntos.Count() > 0)
            {
                // The background image is saved before a clean so the rebuilt set keeps it.
                Image imagenCopia = caso.Grafo.GrafoDibujado?.ImagenFondo;
                if (clean)
                {
                    caso.Grafo.GrafoDibujado = null;
                }

                if (caso.EsRelativo)
                {
                    caso.Grafo.Puntos = ProcesarPuntosRelativos(caso.Grafo.Puntos);
                }

                // The margin is 2% of each dimension with a 15 px floor: a 1000×600 panel gives
                // 20×15, where 12 is raised to 15.
                float porcentajeSeparacionBorde = caso.DatosTableta.Marca == MarcaTableta.WACOM ? 0.02f : 0.02f;
                int separacionX = (int)(panel.Width * porcentajeSeparacionBorde);
                int separacionY = (int)(panel.Height * porcentajeSeparacionBorde);
                if (separacionX < 15) separacionX = 15;
                if (separacionY < 15) separacionY = 15;

                (float relacionHorizontal, float relacionVertical) = CalcularRelacionEscalaPanelTableta(new Size(panel.Width - separacionX, panel.Height - separacionY), caso);

                if (caso.Grafo.GrafoDibujado == null || caso.Grafo.GrafoDibujado.Puntos == null || caso.Grafo.GrafoDibujado.Puntos.Count == 0)
                {
                    caso.Grafo.GrafoDibujado = new GrafoDibujado
                    {
                        ImagenFondo = imagenCopia,
                        Zoom = zoom,
                    };
                    for (int i = 0; i < caso.Grafo.Puntos.Count; i++)
                    {
                        Punto puntoOriginal = caso.Grafo.Puntos[i];
                        // Also writes the sequence position back into each raw point.
                        puntoOriginal.Orden = i;
                        // Raw X 1000 with factor 0.5, zoom 1 and a 20 px margin maps to 1000 × 0.5
                        // + 10 = 510. An odd margin of 15 gives an offset of 7 under integer
                        // division.
                        GrafoDibujadoPunto puntoNuevo = new GrafoDibujadoPunto
                        {
                            Id = puntoOriginal.Id,
                            Presion = puntoOriginal.Presion,
                            VieneDePeriferia = puntoOriginal.VieneDePeriferia,
                            PuntoIndex = i,
                            PuntoReal = puntoOriginal,
                            X = (puntoOriginal.X * relacionHorizontal * zoom) + (separacionX / 2),
                            Y = (puntoOriginal.Y * relacionVertical * zoom) + (separacionY / 2)
                        };

                        caso.Grafo.GrafoDibujado.Puntos.Add(puntoNuevo);
                    }
                }
                else
                {
                    // The existing list and point objects are kept. Only X, Y and Zoom change; Id,
                    // Presion and VieneDePeriferia are not refreshed from the raw points.
                    for (int i = 0; i < caso.Grafo.GrafoDibujado.Puntos.Count; i++)
                    {
                        GrafoDibujadoPunto puntoNuevo = caso.Grafo.GrafoDibujado.Puntos[i];
                        // Existing points are rebuilt from their raw points with the current
                        // ratio, zoom and margin.
                        puntoNuevo.X = (caso.Grafo.Puntos[puntoNuevo.PuntoIndex].X * relacionHorizontal * zoom) + (separacionX / 2);
                        puntoNuevo.Y = (caso.Grafo.Puntos[puntoNuevo.PuntoIndex].Y * relacionVertical * zoom) + (separacionY / 2);
                    }
                    caso.Grafo.GrafoDibujado.Zoom = zoom;
                }

                // Bounds and centre are refreshed only at a zoom of 1 or more.
                if (zoom >= 1)
                {
                    ActualizarEstadisticasGrafo(caso.Grafo.GrafoDibujado);
                }
            }

            return caso.Grafo.GrafoDibujado;

        }

        /// <summary>
        /// Applies only when the first point is relative and some X is negative. It shifts all X
        /// values so the minimum becomes 0 and flips Y against the largest Y. With minX -50 and
        /// maxY 200, (-50, 200) becomes (0, 0) and (10, 50) becomes (60, 150). The points are
        /// changed in place and the same list is returned.
        /// </summary>
        private List<Punto> ProcesarPuntosRelativos(List<Punto> puntosList)
        {
            if (puntosList != null && puntosList.Count() > 0 && puntosList[0].EsRelativo)
            {
                float minX = puntosList.Min(m => m.X);
                float maxY = puntosList.Max(m => m.Y);

                if (minX < 0)
                {
                    for (int i = 0; i < puntosList.Count; i++)
                    {
                        Punto punto = puntosList[i];
                        if (minX < 0)
                        {
                            punto.X += Math.Abs(minX);
                        }
                        punto.Y = Math.Abs(punto.Y - Math.Abs(maxY));
                    }
                }
            }

            return puntosList;
        }

        /// <summary>
        /// Stores the bounding box of the drawn points and its midpoint; X from 10 to 110 gives a
        /// centre X of 60. It needs at least one point, because LINQ Min on an empty sequence
        /// throws.
        /// </summary>
        public void ActualizarEstadisticasGrafo(GrafoDibujado grafo)
        {
            grafo.MinX = grafo.Puntos.Min(s => s.X);
            grafo.MinY = grafo.Puntos.Min(s => s.Y);
            grafo.MaxX = grafo.Puntos.Max(s => s.X);
            grafo.MaxY = grafo.Puntos.Max(s => s.Y);
            grafo.PuntoCentral = new PointF((grafo.MinX + grafo.MaxX) / 2, (grafo.MinY + grafo.MaxY) / 2);
        }

        /// <summary>
        /// Shrinks whichever side exceeds the width/height ratio, then clamps to the maxima while
        /// keeping the ratio. With ratio 1.5, a 1000×500 panel becomes 750×500; a maxWidth of 700
        /// makes it 700×466, and a maxHeight of 400 then gives 600×400. Size is a struct, so the
        /// caller's value is not changed.
        /// </summary>
        public Size AjustarPanelSize(Caso caso, Size panelSize, int maxWidth, int maxHeight)
        {

            float relacion = 1.0F;

            if (caso != null && caso.DatosTableta != null)
            {
                relacion = caso.DatosTableta.RelacionAnchoSobreAlto;
            }
            else
            {
                // Without tablet data, the default WACOM tablet's ratio is used, with its height
                // guarded against zero.
                Tableta tableta = new Tableta(MarcaTableta.WACOM);
                relacion = tableta.AnchoHIMMETRIC / (tableta.AltoHIMMETRIC == 0 ? 1 : tableta.AltoHIMMETRIC);
            }

            if ((float)panelSize.Width / panelSize.Height >= relacion)
            {
                panelSize.Width = (int)(relacion * panelSize.Height);
            }
            else
            {
                if (relacion != 0)
                    panelSize.Height = (int)(panelSize.Width / relacion);
                else
                    panelSize.Height = 0;
            }
            if (panelSize.Width > maxWidth)
            {
                panelSize.Width = maxWidth; ;
                panelSize.Height = (int)(panelSize.Width / relacion);
            }
            if (panelSize.Height > maxHeight)
            {
                panelSize.Height = maxHeight;
                panelSize.Width = (int)(relacion * panelSize.Height);
            }

            return new Size(panelSize.Width, panelSize.Height);
        }

        /// <summary>
        /// Computes the bounding-box area of the pressured points. The extreme points are chosen by
        /// drawn coordinates, but the area is measured on their raw tablet coordinates through
        /// PuntoIndex. Raw X from 100 to 600 and Y from 50 to 250 give 500 × 200 = 100000 before
        /// the pixel-to-cm conversion. It returns 0 when no point has pressure.
        /// </summary>
        public double CalcularAreaFirma(Caso caso)
        {
            // Tomar solo los puntos con presión y verificar que la lista no esté vacía
            var List = caso.Grafo.GrafoDibujado.Puntos.Where(f => f != null && f.Presion > 0).ToList();
            if (List == null || List.Count == 0)
            {
                return 0;
            }
            var puntoMinX = List.OrderBy(o => o.X).FirstOrDefault();
            var puntoMinY = List.OrderBy(o => o.Y).FirstOrDefault();
            var puntoMaxX = List.OrderBy(o => o.X).LastOrDefault();
            var puntoMaxY = List.OrderBy(o => o.Y).LastOrDefault();

            var area = Math.Abs((caso.Grafo.Puntos[puntoMaxX.PuntoIndex].X - caso.Grafo.Puntos[puntoMinX.PuntoIndex].X) * (caso.Grafo.Puntos[puntoMaxY.PuntoIndex].Y - caso.Grafo.Puntos[puntoMinY.PuntoIndex].Y));
            return ConversorMedidas.ConvertirValorLongitud(area, PuntosUnidadMedida.PIXEL, PuntosUnidadMedida.CM, caso.DatosTableta, true);
        }

        /// <summary>
        /// Shoelace formula over the closed polygon; the modulo joins the last vertex back to the
        /// first. The square (0,0), (10,0), (10,10), (0,10) sums to 200, giving 100. Abs makes the
        /// vertex order irrelevant. Fewer than three vertices give 0.
        /// </summary>
        public double CalcularAreaPoligono(Caso caso)
        {
            // Verificar si PuntosDesarrolloPoligonal está vacío o tiene menos de tres puntos
            if (!caso.Grafo.PuntosDesarrolloPoligonal.Any() || caso.Grafo.PuntosDesarrolloPoligonal.Count < 3)
            {
                return 0;
            }

            // Método de fórmula de Shoelace (Gauss)
            List<Point> puntos = caso.Grafo.PuntosDesarrolloPoligonal;
            double suma = 0;

            for (int i = 0; i < puntos.Count; i++)
            {
                Point puntoActual = puntos[i];
                Point puntoSiguiente = puntos[(i + 1) % puntos.Count];
                suma += puntoActual.X * puntoSiguiente.Y;
                suma -= puntoActual.Y * puntoSiguiente.X;
            }

            double valorPixeles = Math.Abs(suma) / 2.0;
            return ConversorMedidas.ConvertirValorLongitud((float)valorPixeles, PuntosUnidadMedida.PIXEL, PuntosUnidadMedida.CM, caso.DatosTableta, true);
        }
    }
}
