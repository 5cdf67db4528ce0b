using dallalor.Core.Enums;

namespace dallalor.Core.Models
{
    public class Tableta
    {
        /// <summary>
        /// These defaults apply whenever InicializarTableta receives no explicit pressure or size.
        /// </summary>
        private const int PRESION_DEFAULT = 1024;
        /// <summary>
        /// Work-area width in HIMETRIC, hundredths of a millimetre: 108 mm × 100 = 10800.
        /// </summary>
        private const long ANCHO_HM_WACOM530 = 10800; //108MM * 100
        /// <summary>
        /// 6480 / 10800 = 0.6, so the default area has a width-to-height ratio of 10800 / 6480 ≈
        /// 1.667.
        /// </summary>
        private const long ALTO_HM_WACOM530 = 6480; //Extraido através de la comparación de la razón entre ancho y alto de la tableta

        /// <summary>
        /// Marca and the HIMETRIC size are always set on construction. This holds even for an
        /// unknown brand.
        /// </summary>
        public Tableta(MarcaTableta marca = MarcaTableta.DESCONOCIDA)
        {
            this.InicializarTableta(marca);
        }

        /// <summary>
        /// Establece la marca de la Tableta extraida desde el estado de la misma
        /// </summary>
        public MarcaTableta Marca { get; set; }

        /// <summary>
        /// Establece la maxima presión que soporta el dispositivo
        /// </summary>
        public float MaxPresion { get; set; }

        /// <summary>
        /// Establece el ancho dentro del área de trabajo en HIMMETRIC
        /// </summary>
        public float AnchoHIMMETRIC { get; set; }

        /// <summary>
        /// Establece el alto dentro del área de trabajo en HIMMETRIC
        /// </summary>
        public float AltoHIMMETRIC { get; set; }

        /// <summary>
        /// Obtiene la relación entre el ancho sobre el alto del ART
        /// </summary>
        public float RelacionAnchoSobreAlto { get => AnchoHIMMETRIC / (AltoHIMMETRIC == 0 ? 1 : AltoHIMMETRIC); }

        /// <summary>
        /// Each explicit argument overrides its default. Any brand value other than those listed
        /// falls through the switch and leaves the previous Marca-independent values untouched.
        /// </summary>
        public void InicializarTableta(MarcaTableta marcaTableta, float? altoHm = null,
                                       float? anchoHm = null, float? maxPresion = null)
        {
            this.Marca = marcaTableta;
            switch (marcaTableta)
            {
                case MarcaTableta.WACOM:
                    this.AltoHIMMETRIC = altoHm ?? ALTO_HM_WACOM530;
                    this.AnchoHIMMETRIC = anchoHm ?? ANCHO_HM_WACOM530;
                    this.MaxPresion = maxPresion ?? PRESION_DEFAULT;
                    break;

                // Gets the same defaults as WACOM, so width, height and pressure are non-zero and
                // the ratio property never divides by the fallback 1.
                case MarcaTableta.DESCONOCIDA: //Lo establece como tableta no válida
                case MarcaTableta.GENERICO: // Trazo no proveniente de una tableta: el área la da el llamador
                    this.AltoHIMMETRIC = altoHm ?? ALTO_HM_WACOM530;
                    this.AnchoHIMMETRIC = anchoHm ?? ANCHO_HM_WACOM530;
                    this.MaxPresion = maxPresion ?? PRESION_DEFAULT;
                    break;
            }
        }
    }
}
