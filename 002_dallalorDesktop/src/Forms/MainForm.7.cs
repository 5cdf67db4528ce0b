using dallalor.Core.Builders;
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Extensions;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Desktop.Controls;
using dallalor.Desktop.Utilities;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public partial class MainForm : BaseForm
    {

        Core.Models.Punto ObtenerPuntoDeDibujado(GrafoDibujadoPunto s)
        {
            return casoActivo.Grafo.Puntos[s.PuntoIndex];
        }

        /// <summary>
        /// The lookup by time gives a 0-based index. Adding 1 makes it match the 1-based row
        /// numbers shown in the grid.
        /// </summary>
        int ObtenerNumeroPunto(Core.Models.Punto s)
        {
            return Core.Models.Punto.GetPuntoIndex(casoActivo.Grafo.Puntos, s.Tiempo) + 1;
        }

        string ObtenerTextoSinAcentos(IdValor s)
        {
            return EliminarAcentos(ResourceLocalize.ObtenerRecurso(s.Id.ToString()));
        }

        private async void DrawArea_Click(object sender, EventArgs e)
        {
            try
            {
                if (casoActivo == null || casoActivo.Grafo == null)
                {
                    // No hay un caso abierto
                    return;
                }

                if (casoActivo.DatosTableta.Marca == MarcaTableta.Desconocida)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorMedicionTabletaDesconocida"));

                util = GrafoUtilidades.Ninguna;
                MarcarBotonHerramientaSeleccionada(null);

                // Only pen-down points (pressure above zero) define the bounding box, so air
                // movement never widens the measured area.
                List<GrafoDibujadoPunto> puntosGrafoFisico = casoActivo.Grafo.GrafoDibujado.Puntos.Where(f => f != null && f.Presion > 0).ToList();

                if (puntosGrafoFisico == null || puntosGrafoFisico.Count == 0)
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgSinPuntosFisicosParaCalculoArea"));

                // Each extreme is picked on its own axis, so one point can supply two sides of the
                // box. The list is known to be non-empty here, so none of the four is null.
                GrafoDibujadoPunto ptIzquierdoGrafo = puntosGrafoFisico.OrderBy(o => o.X).FirstOrDefault();
                GrafoDibujadoPunto ptSuperiorGrafo = puntosGrafoFisico.OrderBy(o => o.Y).FirstOrDefault();
                GrafoDibujadoPunto ptDerechoGrafo = puntosGrafoFisico.OrderBy(o => o.X).LastOrDefault();
                GrafoDibujadoPunto ptInferiorGrafo = puntosGrafoFisico.OrderBy(o => o.Y).LastOrDefault();

                // The area comes from the captured tablet coordinates of the four extreme points,
                // found through PuntoIndex, not from their on-screen positions. It is then
                // converted from tablet units to pixels. For example, a 200 by 50 unit box gives
                // 10000 before conversion. Math.Abs keeps the result positive whatever the sign of
                // either difference.
                string areaTotal = ConversorMedidas
                    .ConvertirValorLongitud(
                        Math.Abs(
                            (casoActivo.Grafo.Puntos[ptDerechoGrafo.PuntoIndex].X - casoActivo.Grafo.Puntos[ptIzquierdoGrafo.PuntoIndex].X) *
                            (casoActivo.Grafo.Puntos[ptInferiorGrafo.PuntoIndex].Y - casoActivo.Grafo.Puntos[ptSuperiorGrafo.PuntoIndex].Y)
                            ),
                        PuntosUnidadMedida.Tablet,
                        PuntosUnidadMedida.Pixeles, casoActivo.DatosTableta, true)
                    .ToString("N2");

                // AutoScrollPosition is zero or negative once the panel is scrolled. Adding it
                // moves the drawn-trace coordinates into the panel's visible client area.
                float xIzq = (float)ptIzquierdoGrafo.X + panReprod.AutoScrollPosition.X;
                float yTop = (float)ptSuperiorGrafo.Y + panReprod.AutoScrollPosition.Y;
                float xDer = (float)ptDerechoGrafo.X + panReprod.AutoScrollPosition.X;
                float yBott = (float)ptInferiorGrafo.Y + panReprod.AutoScrollPosition.Y;

                _lapiz.Width = 1;
                _lapiz.Color = Color.Brown;
                _lapiz.DashStyle = DashStyle.Solid;


                // These guides are painted straight onto the panel surface, so they last only
                // until the panel next repaints.
                using (Graphics ch = panReprod.CreateGraphics())
                {
                    // The cached trace image is redrawn first. It covers any guides left by an
                    // earlier click, so only the chosen layout remains.
                    if (_graficoGrafo != null)
                        ch.DrawImage(_graficoGrafo, 0, 0);


                    ch.DrawLine(_lapiz, xIzq, yTop, xDer, yTop); //Horizontal superior (más al norte)
                    ch.DrawLine(_lapiz, xDer, yTop, xDer, yBott); //Vertical derecha
                    ch.DrawLine(_lapiz, xDer, yBott, xIzq, yBott); // Horizontal inferior
                    ch.DrawLine(_lapiz, xIzq, yBott, xIzq, yTop); // Vertical izquierda

                    // The clicked button's Tag picks the guide layout. A null Tag converts to 0
                    // and falls to default, which leaves just the outer box. A non-numeric Tag
                    // throws and is reported through MostrarMensaje.
                    int opcion = Convert.ToInt32(((Button)sender).Tag);
                    switch (opcion)
                    {
                        // Vertical lines at one and two thirds of the width, plus one horizontal
                        // line at half the height. A 90 px wide box gets verticals at +30 and +60.
                        case 1: //Offset 10-80-10
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) / 3), yTop, (xIzq + (xDer - xIzq) / 3), yBott);
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) * 2 / 3), yTop, (xIzq + (xDer - xIzq) * 2 / 3), yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 2, xDer, yTop + (yBott - yTop) / 2);
                            break;
                        // Thirds on both axes give a 3 by 3 grid. A 90 by 60 box gets lines at x
                        // +30, +60 and y +20, +40.
                        case 2: //Centro
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) / 3), yTop, (xIzq + (xDer - xIzq) / 3), yBott);
                            ch.DrawLine(_lapiz, (xIzq + (xDer - xIzq) * 2 / 3), yTop, (xIzq + (xDer - xIzq) * 2 / 3), yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 3, xDer, yTop + (yBott - yTop) / 3);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 2 / 3, xDer, yTop + (yBott - yTop) * 2 / 3);
                            break;
                        // Quarters on both axes give a 4 by 4 grid. A 200 px wide box gets
                        // verticals at +50, +100 and +150.
                        case 3: //Cuadrado (80-80)
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) / 4, yTop, xIzq + (xDer - xIzq) / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) * 2 / 4, yTop, xIzq + (xDer - xIzq) * 2 / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq + (xDer - xIzq) * 3 / 4, yTop, xIzq + (xDer - xIzq) * 3 / 4, yBott);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) / 4, xDer, yTop + (yBott - yTop) / 4);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 2 / 4, xDer, yTop + (yBott - yTop) * 2 / 4);
                            ch.DrawLine(_lapiz, xIzq, yTop + (yBott - yTop) * 3 / 4, xDer, yTop + (yBott - yTop) * 3 / 4);
                            break;
                        case 4: //X
                            ch.DrawLine(_lapiz, xIzq, yTop, xDer, yBott);
                            ch.DrawLine(_lapiz, xIzq, yBott, xDer, yTop);
                            break;
                        // Inner rectangle inset on all sides by 10% of the smaller of width and
                        // height. A 200 by 100 box gives min(20, 10) = 10, so the inner box runs
                        // from +10 to -10 on every edge.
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

                    // The label sits at the bottom-right corner of the box. If that corner is
                    // within 30 px of the right edge it moves to width - 70, and within 10 px of
                    // the bottom it moves to height - 16, so the text stays on the panel.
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


        private async Task GenerarDatosGraficoVelocidadPresionAsync(bool limpiarPanel)
        {
            try
            {
                if (casoActivo == null || casoActivo.Grafo == null || casoActivo.Grafo.Puntos == null ||
                    casoActivo.Grafo.Puntos.Count == 0)
                    return;

                // The chart panel stays hidden while the bitmap is rebuilt and is shown again once
                // the background work finishes, cancelled or not.
                panGraficoVelPres.Visible = false;

                // The token, case and visibility flags are copied into locals before Task.Run. The
                // background loop then works from the values as they were at the start, even if
                // the fields change during rendering.
                var cancellationToken = _cancellationToken;
                var grafo = casoActivo.Grafo;
                var verTrazosFisicos = _verTrazosFisicos;
                var verTrazosAereos = _verTrazosAereos;
                var verTrazosPerifericos = _verTrazosPerifericos;

                // Escalas para graficar
                var escalaValores = Core.Models.Grafo.ObtenerMaximaEscalaVelocidadPresion(grafo);

                await Task.Run(async () =>
                {
                    try
                    {
                        // Crear un nuevo bitmap donde vamos a dibujar todo
                        var bmp = new Bitmap(panGraficoVelPres.Width, panGraficoVelPres.Height);
                        using (var g = Graphics.FromImage(bmp))
                        {
                            if (limpiarPanel)
                            {
                                g.Clear(panGraficoVelPres.BackColor);
                                g.SmoothingMode = SmoothingMode.AntiAlias;
                            }

                            DibujarLineasHorizontalesGuia(g);

                            // Dibujar líneas del gráfico
                            for (int i = 1; i < grafo.CantPuntos; i++)
                            {
                                // Cancellation is checked before every segment. The exception
                                // lands in the inner catch, so a cancelled run skips the
                                // assignment below and keeps the previous chart bitmap.
                                if (cancellationToken.IsCancellationRequested)
                                    cancellationToken.ThrowIfCancellationRequested();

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

                        // The new bitmap replaces the shown one only after every segment has been
                        // drawn, so the paint code never sees a half-drawn chart.
                        _graficoVelocidadPresion = bmp;

                        // This runs on a pool thread, so Invalidate is marshalled to the UI thread
                        // when needed.
                        if (panGraficoVelPres.InvokeRequired)
                            panGraficoVelPres.Invoke(new MethodInvoker(() => panGraficoVelPres.Invalidate()));
                        else
                            panGraficoVelPres.Invalidate();
                    }
                    catch
                    {
                    }
                });

                if (panGraficoVelPres.InvokeRequired)
                    panGraficoVelPres.Invoke(new MethodInvoker(() => panGraficoVelPres.Visible = true));
                else
                    panGraficoVelPres.Visible = true;
            }
            catch (Exception)
            {
                Debug.WriteLine("Se detuvo la generacion");
            }
        }

        private async Task CargarTabDatosArchivo()
        {
            // The selection handler is detached while rows are cleared and added, so filling the
            // grid does not fire it for every row. It is reattached after ClearSelection at the
            // end.
            dgvDatosArchivo.SelectionChanged -= DgvDatosArchivo_SelectionChanged;
            dgvDatosArchivo.Rows.Clear();
            if (casoActivo.Grafo.Puntos != null)
            {
                var puntosGrafo = casoActivo.Grafo.Puntos.Where(f => f != null);
                if (puntosGrafo != null && puntosGrafo.Any())
                {
                    // Row numbers are 1-based and count only non-null points. idFila - 1 is used
                    // as the point index when looking up the phase.
                    int idFila = 1;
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
                    if (dgvDatosArchivo.Columns == null || dgvDatosArchivo.Columns.Count == 0)
                    {
                        CargarTabDatosArchivo();
                    }

                    foreach (var punto in puntosGrafo)
                    {
                        if (punto != null)
                        {
                            Fase fase = null;
                            if (casoActivo.Grafo.CantFases > 0)
                            {
                                // A point with no matching phase is given the last phase, so its
                                // row still gets a phase number and colour.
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

                            // Text colour follows the phase's stroke type. Rows with no phase, or
                            // an unlisted type, stay black.
                            switch (fase?.Tipo)
                            {
                                case enTipoTrazo.Aereo:
                                    colorLetra = Colores.ColorPara(Colores.Para.TrazoAereo);
                                    break;
                                case enTipoTrazo.Periferico:
                                    colorLetra = Colores.ColorPara(Colores.Para.TrazoPeriferico);
                                    break;
                                case enTipoTrazo.Fisico:
                                    colorLetra = Colores.ColorPara(Colores.Para.TrazoFisico);
                                    break;
                                default:
                                    break;
                            }

                            var indexPunto = -1;
                            // With a debugger attached, each row carries two extra columns with
                            // the drawn X and Y. They are matched by point Id and fall back to 0
                            // when absent. The grid's columns must match whichever layout is used.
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

                            // The colour is set on every cell of the row, not on the row style, so
                            // it applies to each column individually.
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
    }
}
