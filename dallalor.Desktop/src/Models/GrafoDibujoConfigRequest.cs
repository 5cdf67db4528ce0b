namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Clase que envia configuración a la hora de redibujar un grafo en un panel
    /// </summary>
    public class GrafoDibujoConfigRequest
    {
        public GrafoDibujoConfigRequest()
        {
            // Defaults give a full clean redraw at zoom 1, with all three stroke kinds visible and
            // no highlighted or marked point.
            this.Zoom = 1;
            this.LimpiarPanel = true;
            this.MostrarSuperpuesto = false;
            // A null highlight or marked point means nothing is highlighted or marked.
            this.PuntoResaltadoInicio = null;
            this.PuntoResaltadoFinal = null;
            this.PuntoMarcado = null;
            this.MostrarTextoPuntoMarcado = false;
            this.VerPunteadoVelocidad = false;
            this.VerPunteadoAceleracion = false;
            // Dotting is on by default, but speed and acceleration dots still stay hidden until
            // their own flags are set.
            this.DibujarPunteado = true;
            // Interval between the drawn speed or acceleration dots. For example, 10 means one dot
            // is drawn every 10 points.
            this.IntervaloPunteado = 10;
            this.VerTrazoFisico = true;
            this.VerTrazoAereo = true;
            this.VerTrazoPeriferico = true;
            // Playback is off by default, but its direction starts as forward so that starting
            // playback needs no extra setup.
            this.EsUltimoPuntoGrafo = false;
            this.EstaReproduciendoGrafo = false;
            this.EstaReproduciendoHaciaAdelante = true;
            // TextoPuntoMarcado is not set here and stays null until a caller assigns it.
            this.EstaExportando = false;
        }

        /// <summary>
        /// Zoom de dibujo
        /// </summary>
        public float Zoom { get; set; }

        /// <summary>
        /// Indica si se debe limpiar el panel antes de volver a dibujar ó dejarlo tal y como está y añadir a lo que ya había
        /// </summary>
        public bool LimpiarPanel { get; set; }

        /// <summary>
        /// Indica si se debe de mostrar el dibujo superpuesto con su grafo previo
        /// </summary>
        public bool MostrarSuperpuesto { get; set; }

        /// <summary>
        /// Punto que se debe de resaltar en el dibujo (punto inicial del segmento seleccionado en análisis de baremo)
        /// </summary>
        public Punto PuntoResaltadoInicio { get; set; }

        /// <summary>
        /// Punto que se debe de resaltar en el dibujo (punto final del segmento seleccionado en análisis de baremo)
        /// </summary>
        public Punto PuntoResaltadoFinal { get; set; }

        /// <summary>
        /// Punto en el que hay marcado un texto (refero a los puntos de localización)
        /// </summary>
        public Punto PuntoMarcado { get; set; }

        /// <summary>
        /// Propiedad que indica si se muestra o no el texto del <see cref="PuntoMarcado"/>
        /// </summary>
        public bool MostrarTextoPuntoMarcado { get; set; }

        /// <summary>
        /// Propiedad en el que se dice el contenido del texto a mostrar por encima del punto <see cref="PuntoMarcado"/>
        /// </summary>
        public string TextoPuntoMarcado { get; set; }

        /// <summary>
        /// Propiedad que indica si se desea dibujar los puntos de velocidad.
        /// </summary>
        public bool VerPunteadoVelocidad { get; set; }

        /// <summary>
        /// Propiedad que indica si se desea dibujar los puntos de aceleración.
        /// </summary>
        public bool VerPunteadoAceleracion { get; set; }

        /// <summary>
        /// En el caso de graficar la línea inteligente, esta propiedad indica si se debe dibujar entre
        /// puntos la líneal base para indicar al usuario los puntos que se están compactando por optimizar la línea
        /// </summary>
        public bool DibujarPunteado { get; set; }

        /// <summary>
        /// Propiedad que indica cada cuando se debe de dibujar un punto de velocidad o aceleración
        /// </summary>
        public int IntervaloPunteado { get; set; }


        /// <summary>
        /// Propiedad que indica si se desea dibujar los puntos del trazo físico
        /// </summary>
        public bool VerTrazoFisico { get; set; }

        /// <summary>
        /// Propiedad que indica si se desea dibujar los puntos del trazo aéreo
        /// </summary>
        public bool VerTrazoAereo { get; set; }

        /// <summary>
        /// Propiedad que indica si se desea dibujar los puntos del trazo periférico
        /// </summary>
        public bool VerTrazoPeriferico { get; set; }

        /// <summary>
        /// Indica si el usuario está o no empleando la barra de desplazamiento del panel de grafo
        /// </summary>
        public bool EsUltimoPuntoGrafo { get; set; }

        /// <summary>
        /// Indica si el grafo está siendo reproducido en modo video
        /// </summary>
        public bool EstaReproduciendoGrafo { get; set; }

        /// <summary>
        /// Indica si el grafo está siendo reproducido hacia adelante o hacia atrás
        /// </summary>
        public bool EstaReproduciendoHaciaAdelante { get; set; }

        /// <summary>
        /// Indica si se está actualmente exportando el grafo a la otra versión del mismo (por defecto las imágenes generadas salen con 300 DPIS)
        /// </summary>
        public bool EstaExportando { get; set; }
    }
}
