namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Clase que guarda la configuración de la tableta cuando hay que hacer un cambio de configuración
    /// </summary>
    public class TabletCapturaConfig
    {
        /// <summary>
        /// Defaults to a Wacom tablet and to capturing immaterial points both before the first
        /// pen-down and after the last pen-up.
        /// </summary>
        public TabletCapturaConfig()
        {
            // Tableta.Marca is what decides the pixel and point scale in ConversorMedidas, so this
            // brand matters only once it is applied there.
            this.MarcaTableta = MarcaTableta.WACOM;
            // Set both of these to false to keep only the points between the first pen-down and
            // the last pen-up.
            this.CapturarInmaterialesPre = true;
            this.CapturarInmaterialesPost = true;
        }

        /// <summary>
        /// Propiedad que indica si hay múltiples registros para guardar (tanto de grafo como de encaminamientos)
        /// o solo hay que guardar los del ejercicio actual de captura de los alumnos
        /// </summary>
        public bool EsMultiple { get; set; }

        /// <summary>
        /// Propiedad que indica el color del validador de la tableta
        /// </summary>
        public System.Drawing.Color? FondoColor { get; set; }

        /// <summary>
        /// Propiedad que indica la imagen que estará por debajo del grafo captado en pantalla
        /// </summary>
        public System.Drawing.Image FondoImagen { get; set; }

        /// <summary>
        /// Propiedad que indica si hay fondo de imagen o no
        /// </summary>
        public bool FondoEsImagen { get; set; }

        /// <summary>
        /// Propiedad que indica si se deben o no calcular los puntos inmateriales hasta definirse el primer ePC_Down para los materiales captados
        /// </summary>
        public bool CapturarInmaterialesPre { get; set; }

        /// <summary>
        /// Propiedad que indica si se deben o no calcular los puntos inmateriales después definirse el último ePC_Up para los materiales captados
        /// </summary>
        public bool CapturarInmaterialesPost { get; set; }

        /// <summary>
        /// Propiedad que indica la marca de la tableta a utilizar en el proceso de captura.
        /// </summary>
        public MarcaTableta MarcaTableta { get; set; }
    }
}
