/*
 * Carries every option one drawing request needs: zoom, highlighted and marked points with
 * optional text, dotted-line choices, which trace types to show, playback and export state,
 * background colour, panel size, scroll offsets and an optional starting image. The constructor
 * sets the listed defaults. Properties it does not set keep their type default, such as
 * PanelHeight 0 and a null TextoPuntoMarcado and VerColorSospecha. Clone returns a copy whose
 * points and image are new objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace dallalor.Core.Models
{
    /// <summary>
    /// Define toda la configuración de cómo dibujar un grafo (o parte de él).
    /// </summary>
    public class GrafoDibujoConfigRequest : ICloneable
    {
        // Configuración de Zoom y Posición
        public float Zoom { get; set; }

        public bool LimpiarPanel { get; set; }
        public bool MostrarSuperpuesto { get; set; }

        // Resaltados y Marcas
        public Punto PuntoResaltadoInicio { get; set; }

        public Punto PuntoResaltadoFinal { get; set; }
        /// <summary>
        /// Null by default. Clone turns an empty list into null, so code reading a cloned request
        /// sees either null or a non-empty list.
        /// </summary>
        public List<Punto> PuntosMarcados { get; set; }
        public bool MostrarTextoPuntoMarcado { get; set; }
        public string TextoPuntoMarcado { get; set; }

        // Estilos de Línea
        public bool VerPunteadoVelocidad { get; set; }

        public bool VerPunteadoAceleracion { get; set; }
        public bool VerPunteadoNip { get; set; }
        public bool DibujarPunteado { get; set; }
        /// <summary>
        /// Defaults to 10 with DibujarPunteado on; nothing here checks the value.
        /// </summary>
        public int IntervaloPunteado { get; set; }

        // Filtros Visuales
        public bool VerTrazoFisico { get; set; }

        public bool VerTrazoAereo { get; set; }
        public bool VerTrazoPeriferico { get; set; }

        // Contexto de Reproducción/Exportación
        public bool EsUltimoPuntoGrafo { get; set; }

        /// <summary>
        /// Playback, export and last-point flags all start off.
        /// </summary>
        public bool EstaReproduciendoGrafo { get; set; }
        public bool EstaReproduciendoHaciaAdelante { get; set; }
        public bool EstaExportando { get; set; }

        // Color de la palabra RayaSospecha en informe
        public bool? VerColorSospecha { get; set; }

        // Contexto de Dibujado
        public Color ColorFondo { get; set; }

        public int PanelWidth { get; set; }
        public int PanelHeight { get; set; }
        public int AutoScrollX { get; set; }
        public int AutoScrollY { get; set; }

        // Para recortar el grafo desde el punto Seleccionado en la izquierda
        public Image ImagenInicial { get; set; }

        /// <summary>
        /// Defaults to zoom 1, all three trace types visible, dotted lines drawn every 10 with the
        /// speed, acceleration and VerPunteadoNip variants off, and a white background.
        /// </summary>
        public GrafoDibujoConfigRequest()
        {
            // Valores por defecto
            Zoom = 1.0f;
            LimpiarPanel = true;
            MostrarSuperpuesto = false;
            PuntoResaltadoInicio = null;
            PuntoResaltadoFinal = null;
            PuntosMarcados = null;
            MostrarTextoPuntoMarcado = false;
            VerPunteadoVelocidad = false;
            VerPunteadoAceleracion = false;
            VerPunteadoNip = false;
            DibujarPunteado = true;
            IntervaloPunteado = 10;
            VerTrazoFisico = true;
            VerTrazoAereo = true;
            VerTrazoPeriferico = true;
            EsUltimoPuntoGrafo = false;
            EstaReproduciendoGrafo = false;
            // Playback direction defaults to forward even while playback itself is off.
            EstaReproduciendoHaciaAdelante = true;
            EstaExportando = false;
            ColorFondo = Color.White;
            PanelWidth = 1;
        }

        /// <summary>
        /// Copies every property. The two highlighted points and each marked point are copied
        /// through Punto.Clone, and a null stays null.
        /// </summary>
        public object Clone()
        {
            var masClone = new GrafoDibujoConfigRequest();
            masClone.Zoom = this.Zoom;
            masClone.LimpiarPanel = this.LimpiarPanel;
            masClone.MostrarSuperpuesto = this.MostrarSuperpuesto;
            if (this.PuntoResaltadoInicio != null)
                masClone.PuntoResaltadoInicio = (Punto)this.PuntoResaltadoInicio.Clone();

            if (this.PuntoResaltadoFinal != null)
                masClone.PuntoResaltadoFinal = (Punto)this.PuntoResaltadoFinal.Clone();

            // Any() guards the empty case, which leaves the clone's list at the constructor's
            // null.
            if (this.PuntosMarcados != null && this.PuntosMarcados.Any())
                masClone.PuntosMarcados = this.PuntosMarcados.Select(s => (Punto)s.Clone()).ToList();
            masClone.MostrarTextoPuntoMarcado = this.MostrarTextoPuntoMarcado;
            masClone.TextoPuntoMarcado = this.TextoPuntoMarcado;
            masClone.VerPunteadoVelocidad = this.VerPunteadoVelocidad;
            masClone.VerPunteadoAceleracion = this.VerPunteadoAceleracion;
            masClone.VerPunteadoNip = this.VerPunteadoNip;
            masClone.DibujarPunteado = this.DibujarPunteado;
            masClone.IntervaloPunteado = this.IntervaloPunteado;
            masClone.VerTrazoFisico = this.VerTrazoFisico;
            masClone.VerTrazoAereo = this.VerTrazoAereo;
            masClone.VerTrazoPeriferico = this.VerTrazoPeriferico;
            masClone.EsUltimoPuntoGrafo = this.EsUltimoPuntoGrafo;
            masClone.EstaReproduciendoGrafo = this.EstaReproduciendoGrafo;
            masClone.EstaReproduciendoHaciaAdelante = this.EstaReproduciendoHaciaAdelante;
            masClone.EstaExportando = this.EstaExportando;
            masClone.VerColorSospecha = this.VerColorSospecha;
            masClone.ColorFondo = this.ColorFondo;
            masClone.PanelWidth = this.PanelWidth;
            masClone.PanelHeight = this.PanelHeight;
            masClone.AutoScrollX = this.AutoScrollX;
            masClone.AutoScrollY = this.AutoScrollY;
            // The starting image is redrawn onto a new bitmap of equal size. Unlike
            // GrafoDibujado.Clone, nothing catches a failure here, so it propagates to the caller.
            if (this.ImagenInicial != null)
            {
                Bitmap cloned = new Bitmap(this.ImagenInicial.Width, this.ImagenInicial.Height);
                // Disposing the Graphics ends the drawing before the bitmap is handed to the
                // clone, which then owns it.
                using (Graphics gCloned = Graphics.FromImage(cloned))
                {
                    gCloned.DrawImage(this.ImagenInicial, 0, 0);
                }
                masClone.ImagenInicial = cloned;
            }
            return masClone;
        }
    }
}
