using System.Collections.Generic;

namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Configuración en base a la lectura de campo del fichero de importación
    /// </summary>
    public class ConfigLecturaCampos
    {
        /// <summary>
        /// Defaults describe a semicolon-separated file read from row 1 with no header, absolute
        /// coordinates in centimetres, pressure in tablet levels and an unknown capture origin.
        /// </summary>
        public ConfigLecturaCampos()
        {
            // The list starts empty rather than null so callers can add fields directly; each
            // item's position gives the input column it maps to.
            this.OrdenCampos = new List<IdValor>();
            this.FilaInicial = 1;
            this.CaracterSeparador = ';';
            this.IncluirCabecera = false;
            this.EsRelativo = false;
            this.UnidadMedidaPunto = PuntosUnidadMedida.CM;
            this.UnidadMedidaPresion = PresionUnidadMedida.NIVELES_TABLETA;
            // PresionValorTransformacion keeps its null default, meaning no paper pressure
            // threshold is set.
            this.OrigenCaptura = MarcaTableta.DESCONOCIDA;
        }

        /// <summary>
        /// Propiedad que indica el orden de los campos en las posiciones de entrada (item 1 posición 1, etc...)
        /// </summary>
        public List<IdValor> OrdenCampos { get; set; }

        /// <summary>
        /// Propiedad que indica la fila de inicio donde leer los campos definidos por el orden de campos
        /// indicados por la propiedad <see cref="OrdenCampos"/>
        /// </summary>
        public int FilaInicial { get; set; }

        /// <summary>
        /// Propiedad que indica el valor del caracter que contendrá los campos leídos en el fichero.
        /// </summary>
        public char CaracterSeparador { get; set; }

        /// <summary>
        /// Propiedad que indica si debe incluir la cabecera del fichero o no.
        /// </summary>
        public bool IncluirCabecera { get; set; }

        /// <summary>
        /// Propiedad que indica si el grafo es relativo o absoluto
        /// </summary>
        public bool EsRelativo { get; set; }

        /// <summary>
        /// Fondo donde se capturó el grafo que estamos leyendo (tableta, papel, ...)
        /// </summary>
        public MarcaTableta OrigenCaptura { get; set; }

        /// <summary>
        /// Unidad de medida empleada para guardar el X e Y
        /// </summary>
        public PuntosUnidadMedida UnidadMedidaPunto { get; set; }

        /// <summary>
        /// Unidad de medida para guardar los encaminamientos
        /// </summary>
        public PresionUnidadMedida UnidadMedidaPresion { get; set; }

        /// <summary>
        /// Valor en el que la presión es PEN_DOWN en caso de que el origen del grafo sea un PAPEL
        /// </summary>
        public int? PresionValorTransformacion { get; set; }
    }
}
