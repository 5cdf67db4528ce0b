/*
 * Draws a handwriting graph (a sequence of timed, pressure-tagged points) onto a WinForms panel or
 * an off-screen bitmap, one line segment between each pair of consecutive points. The public entry
 * points first compute panel-to-source scale factors and store them in static fields, then reset
 * the shared pen, and then pass each segment to DibujarTrazo. DibujarTrazo decides visibility,
 * colour and width per segment and maps points through GetPanelXY. GetPanelXY depends on those
 * static scale factors, so an entry point must run before it. Replay draws a single segment per
 * call, while DibujarGrafo and ExportarGrafo draw every segment in order.
 */
using dallalor.Desktop.Models;
using dallalor.Desktop.UserControls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace dallalor.Desktop.Services
{
  /// <summary>
  /// All state is static, so concurrent drawing on two panels shares the same pen and scale
  /// factors.
  /// </summary>
  public static class GrafoHelper
  {
    /// <summary>
    /// Shared pen; each entry point recreates it with round caps and joins, and DibujarTrazo then
    /// changes its colour, width and dash style for every segment.
    /// </summary>
    private static Pen _lapiz = new Pen(Color.Black);

    /// <summary>
    /// Horizontal factor applied by GetPanelXY; each entry point sets it to the panel/source ratio
    /// capped at 1, so drawings are shrunk to fit but never enlarged. For example, a panel 800 wide
    /// over a source extent of 20000 gives 0.04, while a source narrower than the panel gives 1.
    /// </summary>
    private static float _calcularRelacionEscalaPanelTabletaX = 1;
    private static float _calcularRelacionEscalaPanelTabletaY = 1;

    public static GrafoDibujoConfigResponse EjecutarPasoReproduccionGrafo(Panel panelDibujo, Caso caso, long puntoIndex, GrafoDibujoConfigRequest? config = null)
    {
      // Unwraps the case's graph and delegates to the Grafo overload.
      return EjecutarPasoReproduccionGrafo(panelDibujo, caso.Grafo, puntoIndex, config);
    }

    public static GrafoDibujoConfigResponse EjecutarPasoReproduccionGrafo(Panel panelDibujo, Grafo grafo, long puntoIndex, GrafoDibujoConfigRequest? config = null)
    {
      if (config == null)
        config = new GrafoDibujoConfigRequest();

      // Queremos controlar que el color en lo que se va pasando el tiempo no es siempre TRAZO_FISICO con distintas intensidades.
      config.EstaReproduciendoGrafo = true;

      GrafoDibujoConfigResponse r = new();
      (float relacionEscalaPanelTabletaX, float relacionEscalaPanelTabletaY) = CalcularRelacionEscalaPanelTableta(panelDibujo, grafo);
      _calcularRelacionEscalaPanelTabletaX = relacionEscalaPanelTabletaX > 1 ? 1 : relacionEscalaPanelTabletaX;
      _calcularRelacionEscalaPanelTabletaY = relacionEscalaPanelTabletaY > 1 ? 1 : relacionEscalaPanelTabletaY;

      //Refrescar panel
      if (config.LimpiarPanel)
        panelDibujo.Refresh();

      // Point 0 has no predecessor, so there is no segment; the panel may still have been cleared
      // above.
      if (puntoIndex == 0)
        return r;

      //Configuración del lápiz
      _lapiz = new Pen(Color.Black, 1);
      _lapiz.StartCap = LineCap.Round;
      _lapiz.EndCap = LineCap.Round;
      _lapiz.LineJoin = LineJoin.Round;

      // Lets DibujarTrazo also match the marked point against the segment's end point when this is
      // the final segment.
      config.EsUltimoPuntoGrafo = puntoIndex == grafo.CantPuntos - 1;
      config.DibujarPunteado = false;

      // Only the segment ending at puntoIndex is drawn, so puntoIndex must lie between 1 and
      // CantPuntos - 1.
      GrafoDibujoConfigResponse tresponse = DibujarTrazo(panelDibujo, grafo.Puntos[puntoIndex - 1], grafo.Puntos[puntoIndex], config);

      r.MaxPointXDibujado = Math.Max(tresponse.MaxPointXDibujado, r.MaxPointXDibujado);
      r.MaxPointYDibujado = Math.Max(tresponse.MaxPointYDibujado, r.MaxPointYDibujado);

      return r;
    }

    public static GrafoDibujoConfigResponse DibujarGrafo(Panel panelDibujo, Caso caso, GrafoDibujoConfigRequest? config = null)
    {
      if (config == null)
        config = new GrafoDibujoConfigRequest();

      return DibujarGrafo(panelDibujo, caso.Grafo, config);
    }

    public static GrafoDibujoConfigResponse DibujarGrafo(Panel panelDibujo, Grafo grafo, GrafoDibujoConfigRequest? config = null)
    {
      if (config == null)
        config = new GrafoDibujoConfigRequest();

      //Configuración del lápiz
      _lapiz = new Pen(Color.Black, 1);
      _lapiz.StartCap = LineCap.Round;
      _lapiz.EndCap = LineCap.Round;
      _lapiz.LineJoin = LineJoin.Round;

      GrafoDibujoConfigResponse r = new();

      // Pen and scale are set before the loop because DibujarTrazo and GetPanelXY read them for
      // every segment.
      Conversion.RelacionEscalaPanelTableta = Tableta.AltoHIMMETRIC / panelDibujo.Height;
      (float relacionEscalaPanelTabletaX, float relacionEscalaPanelTabletaY) = CalcularRelacionEscalaPanelTableta(panelDibujo, grafo);
      _calcularRelacionEscalaPanelTabletaX = relacionEscalaPanelTabletaX > 1 ? 1 : relacionEscalaPanelTabletaX;
      _calcularRelacionEscalaPanelTabletaY = relacionEscalaPanelTabletaY > 1 ? 1 : relacionEscalaPanelTabletaY;

      //Refrescar panel
      if (config.LimpiarPanel)
        panelDibujo.Refresh();

      config.DibujarPunteado = false;
      long lastDot = 0;
      // Starting at 1 pairs each point with its predecessor; a graph with fewer than two points
      // draws nothing.
      for (int i = 1; i < grafo.CantPuntos; i++)
      {
        config.EsUltimoPuntoGrafo = i == grafo.CantPuntos - 1;
        config.DibujarPunteado = false;
        if (config.VerPunteadoVelocidad)
        {
          // Velocity dots are placed at fixed time spacing. With IntervaloPunteado 50 and point
          // times 0, 30, 60, 90, 120, dots fall at i=1 (t=30) and i=3 (t=90), because 60-30 and
          // 120-90 are both under 50.
          if (i == 1 || (grafo.Puntos[i].Tiempo - lastDot) >= config.IntervaloPunteado)
          {
            config.DibujarPunteado = true;
            lastDot = grafo.Puntos[i].Tiempo;
          }
        }

        // Acceleration dots mark only points flagged EsNiv and share lastDot with velocity dots,
        // so the same minimum interval applies across both kinds.
        if (config.VerPunteadoAceleracion && grafo.Puntos[i].EsNiv && (grafo.Puntos[i].Tiempo - lastDot) >= config.IntervaloPunteado)
        {
          config.DibujarPunteado = true;
          lastDot = grafo.Puntos[i].Tiempo;
        }

        GrafoDibujoConfigResponse tresponse = DibujarTrazo(panelDibujo, grafo.Puntos[i - 1], grafo.Puntos[i], config);

        r.MaxPointXDibujado = Math.Max(tresponse.MaxPointXDibujado, r.MaxPointXDibujado);
        r.MaxPointYDibujado = Math.Max(tresponse.MaxPointYDibujado, r.MaxPointYDibujado);
      }

      return r;
    }

    private static GrafoDibujoConfigResponse DibujarTrazo(Panel panelDibujo, Punto punto1, Punto punto2, GrafoDibujoConfigRequest config)
    {
      GrafoDibujoConfigResponse r = new();
      // Null entries in Puntos are skipped, and the segment then reports zero maxima.
      if (punto1 == null || punto2 == null)
        return r;

      // A fresh Graphics is created and disposed for each segment.
      using (Graphics graphDibujo = panelDibujo.CreateGraphics())
      {
        r = DibujarTrazo(panelDibujo, graphDibujo, punto1, punto2, config);
      }

      return r;
    }

    private static GrafoDibujoConfigResponse DibujarTrazo(Panel panelDibujo, Graphics graphDibujo1, Punto punto1, Punto punto2, GrafoDibujoConfigRequest config)
    {
      GrafoDibujoConfigResponse r = new();
      //Si se puede ver según configuración
      bool verTrazo = true;
      // A segment counts as non-contact if either end has zero pressure; the end point's
      // VieneDePeriferia flag then picks the peripheral or aerial visibility setting.
      if (punto2.Presion == 0 || punto1.Presion == 0)
      {
        if (punto2.VieneDePeriferia)
        {
          verTrazo = config.VerTrazoPeriferico;
        }
        else
        {
          verTrazo = config.VerTrazoAereo;
        }
      }
      else
      {
        verTrazo = config.VerTrazoFisico;
      }

      if (!verTrazo)
      {
        // Hidden segments contribute nothing to the reported maxima.
        return new();
      }

      //Carga del máximo valor de presión
      float maxPresion = Tableta.MaxPresion;

      _lapiz.DashStyle = DashStyle.Solid;
      _lapiz.Color = SetColorLapiz(punto1, punto2, maxPresion, config, panelDibujo.BackColor);

      // Dotted previews use a thin fixed line so the dots stay visible.
      if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion)
        _lapiz.Width = 1;
      else if (punto2.Presion == 0 || punto1.Presion == 0)
      {
        // Non-contact strokes have a fixed width, ten times wider when exporting to the large
        // bitmap.
        _lapiz.Width = 1.6f * (config.EstaExportando ? 10 : 1);
      }
      else
      {
        // Guards the division below.
        if (maxPresion <= 0)
          throw new Exception("Parametrización de valor máximo de presión no válido (" + maxPresion.ToString() + ")");

        // Width follows the start point's pressure. Panel Width is an int, so Width / 100 is
        // integer division: pressure 512 of 1024 on an 850-wide panel gives 0.5 * 8 = 4.
        _lapiz.Width = punto1.Presion / maxPresion * (panelDibujo.Width / 100);
      }

      PointF point1 = GetPanelXY(panelDibujo, punto1);
      PointF point2 = GetPanelXY(panelDibujo, punto2);

      // The zoom is applied to the Graphics before drawing, so it scales the already mapped panel
      // coordinates.
      graphDibujo1.ScaleTransform(config.Zoom, config.Zoom);
      graphDibujo1.SmoothingMode = SmoothingMode.AntiAlias;
      graphDibujo1.DrawLine(_lapiz, point1, point2);

      // Maxima are in panel coordinates before zoom, which the entry points report back to the
      // caller.
      r.MaxPointXDibujado = Math.Max(point1.X, point2.X);
      r.MaxPointYDibujado = Math.Max(point1.Y, point2.Y);

      if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion)
      {
        if (config.DibujarPunteado)
        {
          int tamPunteado = 4;
          // The dot is centred on the segment's start point; 4 / 2 is integer 2.
          graphDibujo1.FillEllipse(new SolidBrush(_lapiz.Color), point1.X - (tamPunteado / 2), point1.Y - (tamPunteado / 2), tamPunteado, tamPunteado);
        }
      }

      if (config.PuntoMarcado != null)
      {
        // The marker normally sits on a segment's start point; the final segment also checks its
        // end point, since no later segment starts there.
        if (config.PuntoMarcado.Tiempo == punto1.Tiempo || (config.EsUltimoPuntoGrafo && config.PuntoMarcado.Tiempo == punto2.Tiempo))
        {
          SolidBrush solidBrush = new SolidBrush(Color.DarkOrange);
          // Orange marks a point with pressure, violet a peripheral point, and blue an aerial one.
          if (config.PuntoMarcado.Presion > 0)
            solidBrush = new SolidBrush(Color.DarkOrange);
          // Violeta: punto de trazo de periferia
          else if (config.PuntoMarcado.VieneDePeriferia)
            solidBrush = new SolidBrush(Color.Violet);
          // Azul: punto de trazo aéreo
          else
            solidBrush = new SolidBrush(Color.Blue);

          int size = 8;
          graphDibujo1.FillEllipse(solidBrush, point1.X - (size / 2), point1.Y - (size / 2), size, size);

          Font f = new Font("Arial", 10, FontStyle.Bold);

          if (config.MostrarTextoPuntoMarcado && !string.IsNullOrWhiteSpace(config.TextoPuntoMarcado))
          {
            SolidBrush sb = new SolidBrush(Color.Black);
            graphDibujo1.DrawString(config.TextoPuntoMarcado, f, sb, point1.X, point1.Y - 6);
          }
        }
      }

      return r;
    }

    public static PointF GetPanelXY(Panel panelDibujo, Punto punto)
    {
      return GetPanelXY(panelDibujo, punto.X, punto.Y, punto.UnidadMedida);
    }

    /// <summary>
    /// Devuelve el punto (X,Y) del panel que corresponde al recibido por parámetro cuya X,Y está dada en unidadMedida
    /// </summary>
    /// <param name="panelDibujo">Panel seleccionado</param>
    /// <param name="x">Coordenada X del punto</param>
    /// <param name="y">Coordenada Y del punto</param>
    /// <param name="unidadMedida">Unidad de medida correspondiente al punto</param>
    /// <returns></returns>
    public static PointF GetPanelXY(Panel panelDibujo, float x, float y, PuntosUnidadMedida unidadMedida)
    {
      // Units not listed here, such as pixels, pass through unscaled. For example, 2.5 in CM
      // becomes 2500 before the factor is applied.
      switch (unidadMedida)
      {
        case PuntosUnidadMedida.MM:
          x = x * 1000 * 10;
          y = y * 1000 * 10;
          break;
        case PuntosUnidadMedida.CM:
          x = x * 1000;
          y = y * 1000;
          break;
        case PuntosUnidadMedida.DM:
          x = x * 1000 / 10;
          y = y * 1000 / 10;
          break;
        case PuntosUnidadMedida.METRO:
          x = x * 1000 / 100;
          y = y * 1000 / 100;
          break;
        case PuntosUnidadMedida.PULGADA:
          x = x * 2.54f * 1000;
          y = y * 2.54f * 1000;
          break;
      }

      // AutoScrollPosition is zero or negative when the panel is scrolled, so adding it keeps
      // points aligned with the scrolled content.
      return new PointF((x * _calcularRelacionEscalaPanelTabletaX) + panelDibujo.AutoScrollPosition.X, (y * _calcularRelacionEscalaPanelTabletaY) + panelDibujo.AutoScrollPosition.Y);
    }

    private static (float relacionEscalaPanelTabletaX, float relacionEscalaPanelTabletaY) CalcularRelacionEscalaPanelTableta(Panel panelDibujo, Grafo grafo)
    {
      // Wacom tablets are scaled by the tablet's fixed extent; any other source is scaled by the
      // largest X and Y actually present in the graph, converted to pixels.
      if (Tableta.Marca == MarcaTableta.WACOM)
      {
        // These static values are side effects that other code reads; ExportarGrafo uses
        // RelacionAnchoSobreAlto to size its panel.
        Conversion.RelacionEscalaPanelTableta = Tableta.AltoHIMMETRIC / panelDibujo.Height;
        Tableta.RelacionAnchoSobreAlto = Tableta.AnchoHIMMETRIC / Tableta.AltoHIMMETRIC;

        return (panelDibujo.Width / Tableta.AnchoHIMMETRIC, panelDibujo.Height / Tableta.AltoHIMMETRIC);
      }
      else
      {
        // Max throws on an empty sequence, so this branch needs at least one non-null point.
        float maxX = grafo.Puntos.Where(f => f != null).Max(s => s.X);
        float maxY = grafo.Puntos.Where(f => f != null).Max(s => s.Y);

        float maxWidthPx = ConversorMedidas.ConvertirValor(maxX, grafo.Puntos.FirstOrDefault().UnidadMedida, PuntosUnidadMedida.PIXEL, false);
        float maxHeightPx = ConversorMedidas.ConvertirValor(maxY, grafo.Puntos.FirstOrDefault().UnidadMedida, PuntosUnidadMedida.PIXEL, false);
        // The unit is taken from the first point, so all points are treated as sharing it.
        Conversion.RelacionEscalaPanelTableta = maxHeightPx / panelDibujo.Height;
        Tableta.RelacionAnchoSobreAlto = maxWidthPx / maxHeightPx;
        return (panelDibujo.Width / maxWidthPx, panelDibujo.Height / maxHeightPx);
      }
    }

    /// <summary>
    /// Picks the segment colour from replay direction, highlight range, contact type and pressure;
    /// the first matching rule wins.
    /// </summary>
    private static Color SetColorLapiz(Punto punto1, Punto punto2, float maxPresion, GrafoDibujoConfigRequest config, Color panelBackColor)
    {
      Color color = Color.Black;

      // opciones setiadas en 'true' por el "ReproducirGrafo()"
      if (config.EstaReproduciendoGrafo)
      {
        // al reproducir hacia atrás solo debe mostrar (y borrar) el azul bebé de "config.PuntoMarcado"
        if (!config.EstaReproduciendoHaciaAdelante)
          return panelBackColor;
      }

      // la idea de 'PuntoResaltado' es mostrar que el movimiento bonificable se realizó correctamente, sin resaltar el movimiento es poco legible
      if (config.PuntoResaltadoInicio != null && config.PuntoResaltadoFinal != null)
      {
        // si los puntos no están dentro del rango de puntos resaltados, se oculta
        if (config.PuntoResaltadoInicio.Tiempo > punto1.Tiempo || config.PuntoResaltadoFinal.Tiempo < punto2.Tiempo)
        {
          // Segments outside the highlighted time range are greyed rather than hidden so the
          // context stays readable.
          return Color.LightGray;
        }
      }

      if ((punto2.Presion == 0) || (punto1.Presion == 0))
      {
        if (punto2.VieneDePeriferia)
        {
          if (!config.VerTrazoPeriferico)
            color = panelBackColor;
          else if (config.MostrarSuperpuesto)
            color = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO_SUPERPUESTO);
          else
            color = Colores.ColorPara(Colores.Para.TRAZO_PERIFERICO);
        }
        else
        {
          if (!config.VerTrazoAereo)
            color = panelBackColor;
          else if (config.MostrarSuperpuesto)
            color = Colores.ColorPara(Colores.Para.TRAZO_AEREO_SUPERPUESTO);
          else
            color = Colores.ColorPara(Colores.Para.TRAZO_AEREO);
        }
      }
      else
      {
        if (!config.VerTrazoFisico)
        {
          color = panelBackColor;
        }
        else
        {
          // Higher pressure gives a darker blue. Pressure 512 of 1024 gives Convert.ToInt32(127.5)
          // = 128 (round half to even), so the intensity is 255 - 128 = 127.
          int fIntensidad = 255 - Convert.ToInt32((punto1.Presion / maxPresion) * 255);
          // Clamping covers pressures above the maximum or below zero.
          if (fIntensidad > 255)
            fIntensidad = 255;
          if (fIntensidad < 0)
            fIntensidad = 0;

          // no uso negro para poder distinguirlos

          // está previsualizando un movimiento seleccionado entre varios mostrados y superpuestos
          if (config.MostrarSuperpuesto)
            color = Color.FromArgb(0, 100, fIntensidad); // azul oscuro
                                                         // está previsualizando una bonificación individual
          else if (config.VerPunteadoVelocidad || config.VerPunteadoAceleracion)
            color = Colores.ColorPara(Colores.Para.TRAZO_FISICO);
          else
            color = Color.FromArgb(0, 0, fIntensidad); // Azul claro
        }
      }

      return color;
    }

    /// <summary>
    /// Renders the whole graph into a new bitmap that the caller owns and must dispose.
    /// </summary>
    public static Bitmap ExportarGrafo(Caso caso, GrafoDibujoConfigRequest? config = null)
    {
      if (config == null)
        config = new GrafoDibujoConfigRequest();

      // Makes non-contact strokes ten times wider to suit the large bitmap.
      config.EstaExportando = true;

      // The panel is never shown; it only supplies size, background colour and scroll offset to
      // the drawing helpers, while the lines go to the bitmap.
      PanelUnScrollable panel = new();
      panel.AutoScroll = true;
      panel.BackColor = Color.White;
      panel.BackgroundImageLayout = ImageLayout.None;
      panel.BorderStyle = BorderStyle.FixedSingle;

      panel.ScrollDisabled = true;

      float width = Tableta.AnchoHIMMETRIC;
      float height = Tableta.AltoHIMMETRIC;
      // Fits the tablet extent to the aspect ratio left by the last scale computation. For an
      // extent of 20000x15000 with ratio 1.0, the width becomes 15000; with ratio 2.0, 20000/15000
      // < 2, so the height becomes 10000.
      if ((width / height) >= Tableta.RelacionAnchoSobreAlto)
      {
        width = Tableta.RelacionAnchoSobreAlto * height;
      }
      else
      {
        height = width / Tableta.RelacionAnchoSobreAlto;
      }

      panel.Height = (int)height;
      panel.Width = (int)width;
      Bitmap fig_bmp = new Bitmap(panel.Width, panel.Height);

      // Scale factors must be set before drawing because GetPanelXY reads them for each point.
      Conversion.RelacionEscalaPanelTableta = Tableta.AltoHIMMETRIC / panel.Height;
      (float relacionEscalaPanelTabletaX, float relacionEscalaPanelTabletaY) = CalcularRelacionEscalaPanelTableta(panel, caso.Grafo);
      _calcularRelacionEscalaPanelTabletaX = relacionEscalaPanelTabletaX > 1 ? 1 : relacionEscalaPanelTabletaX;
      _calcularRelacionEscalaPanelTabletaY = relacionEscalaPanelTabletaY > 1 ? 1 : relacionEscalaPanelTabletaY;

      config.DibujarPunteado = false;
      using (Graphics graphics = Graphics.FromImage(fig_bmp))
      {
        // Clearing fills the bitmap with white, matching the panel colour that hidden or erased
        // segments are painted in.
        graphics.Clear(Color.White);
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        // A single Graphics is reused across all segments, unlike panel drawing, and dot flags are
        // not computed, so no speed dots appear.
        for (int i = 1; i < caso.Grafo.CantPuntos; i++)
        {
          config.EsUltimoPuntoGrafo = i == caso.Grafo.CantPuntos - 1;
          DibujarTrazo(panel, graphics, caso.Grafo.Puntos[i - 1], caso.Grafo.Puntos[i], config);
        }
      }

      // The temporary panel is disposed once drawing ends, before the bitmap is returned.
      panel.Dispose();

      return fig_bmp;
    }
  }
}
