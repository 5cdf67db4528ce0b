namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Clase que devuelve información sobre el dibujo del grafo
    /// </summary>
    public class GrafoDibujoConfigResponse
    {
        /// <summary>
        /// Both maxima stay at 0 until the drawing code fills them in.
        /// </summary>
        public GrafoDibujoConfigResponse()
        {
        }

        /// <summary>
        /// Valor de la X que ocupa todo el dibujo en el panel
        /// </summary>
        public float MaxPointXDibujado { get; set; }

        /// <summary>
        /// Valor de la Y que ocupa todo el dibujo del grafo en el panel
        /// </summary>
        public float MaxPointYDibujado { get; set; }
    }
}
