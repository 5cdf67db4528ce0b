using System;

namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Contiene la informacion del area de la tableta adquirida. 
    /// Nombre de la marca de la tableta e informacion del modelo. 
    /// Y tambien la presion maxima que puede registrar la tableta.
    /// </summary>
    public static class Tableta
    {
        /// <summary>
        /// This is the fallback maximum pressure used when none is passed to InicializarTableta.
        /// </summary>
        private const int PRESION_DEFAULT = 1024;

        /// <summary>
        /// These are the default active-area dimensions in HIMETRIC units, which are hundredths of
        /// a millimetre, so 10800 by 6480 is 108 mm by 64.8 mm.
        /// </summary>
        private const long ANCHO_HM_WACOM530 = 10800;
        private const long ALTO_HM_WACOM530 = 6480;

        /// <summary>
        /// Enum que describe la marca de la tableta.
        /// </summary>
        private static MarcaTableta _marca;

        /// <summary>
        /// Texto que describe el modelo de la tableta.
        /// </summary>
        private static string _nombreModelo;

        /// <summary>
        /// Presion maxima que puede ofrecer la tableta.
        /// </summary>
        private static float _maxPresion;


        /// <summary>
        /// Alto y ancho en unidades HIMMETRIC.
        /// </summary>
        private static float _altoHM;
        private static float _anchoHM;
        /// <summary>
        /// All tablet state is static and process-wide, so only one tablet can be configured at a
        /// time.
        /// </summary>
        private static float _relacionAnchoSobreAlto;
        private static float _coefTransfX;
        private static float _coefTransfY;
        

        /// <summary>
        /// Enum que describe la marca de la tableta.
        /// </summary>

        public static MarcaTableta Marca
        {
            get { return _marca; }
            set { _marca = value; }
        }


        /// <summary>
        /// Texto que describe el modelo de la tableta.
        /// </summary>
        public static string NombreModelo
        {
            get { return _nombreModelo; }
            set { _nombreModelo = value; }
        }


        /// <summary>
        /// Presion maxima que puede ofrecer la tableta.
        /// </summary>
        public static float MaxPresion
        {
            get { return _maxPresion; }
            set { _maxPresion = value; }
        }

        public static float AnchoHIMMETRIC
        {
            get { return _anchoHM; }
            set { _anchoHM = value; }
        }

        public static float AltoHIMMETRIC
        {
            get { return _altoHM; }
            set { _altoHM = value; }
        }

        public static float CoefTransfX
        {
            get { return _coefTransfX; }
            set { _coefTransfX = value; }
        }

        public static float CoefTransfY
        {
            get { return _coefTransfY; }
            set { _coefTransfY = value; }
        }

        public static float RelacionAnchoSobreAlto
        {
            get { return _relacionAnchoSobreAlto; }
            set { _relacionAnchoSobreAlto = value; }
        }

        /// <summary>
        /// Inicializa la tableta segun la marca seleccionada.
        /// Si el modelo seleccionado posee los valores por defecto, no hace falta pasar los valores por parametros. 
        /// Por defecto si los parametros no son pasados se toman los de la tableta WACOM.
        /// </summary>
        /// <param name="marcaTableta">Enum que describe la marca de la tableta que se va a inicializar.</param>
        /// <param name="altoHm">Alto en HIMMETRIC de la tableta a informar. Valor asignado por defecto en caso de no ser informado.</param>
        /// <param name="anchoHm">Ancho en HIMMETRIC de la tableta a informar. Valor asignado por defecto en caso de no ser informado.</param>
        /// <param name="maxPresion">Maxima presion de la tableta a informar. Valor asignado por defecto en caso de no ser informado.</param>
        public static void InicializarTableta(MarcaTableta marcaTableta, float? altoHm = null, float? anchoHm = null, float? maxPresion = null)
        {
            // Every brand handled here uses the same defaults. Omitted arguments fall back to the
            // default dimensions and PRESION_DEFAULT.
            _marca = marcaTableta;

            switch (marcaTableta)
            {
                case MarcaTableta.WACOM:
                    _altoHM = altoHm ?? ALTO_HM_WACOM530;
                    _anchoHM = anchoHm ?? ANCHO_HM_WACOM530;
                    _maxPresion = maxPresion ?? PRESION_DEFAULT;
                    break;

                // This label matches the enum's zero value. If WACOM were that zero value, the two
                // labels would be duplicates and the code would not compile.
                case default(MarcaTableta):
                    _altoHM = altoHm ?? ALTO_HM_WACOM530;
                    _anchoHM = anchoHm ?? ANCHO_HM_WACOM530;
                    _maxPresion = maxPresion ?? PRESION_DEFAULT;
                    break;
            }

            // Guards against division by zero: with a height of 0, the ratio becomes the raw
            // width. With the defaults, 10800 divided by 6480 is about 1.667.
            _relacionAnchoSobreAlto = _anchoHM / (_altoHM != 0 ? _altoHM : 1);
        }

        public static string getFileExtensionPorTablet()
        {
            // The saved-file extension depends on the brand; every brand other than WACOM uses
            // ".EG2".
            if (_marca == MarcaTableta.WACOM)
            {
                return ".egp";
            }

            return ".EG2";
        }
    }
}
