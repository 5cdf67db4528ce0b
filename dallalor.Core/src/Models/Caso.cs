using System;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;

namespace dallalor.Core.Models
{
    /// <summary>
    /// A capture case that owns its graph of points and phases along with patient and tablet
    /// metadata.
    /// </summary>
    public class Caso : ICloneable
    {

        private string archivo;

        private int? demoKey;
        private Tableta datosTableta;
        private AppImportacionEnum appImportacion;

        private int id;
        private string nombre;
        private string nroInstitucion;
        /// <summary>
        /// Defaults to the moment of construction, so a case that never gets a date assigned
        /// carries its creation time.
        /// </summary>
        private DateTime fecha = DateTime.Now;
        private string descripcionCaso;
        private string textoInforme;
        private string edad;
        private DateTime fechaNacimiento;
        private string extraData;
        private bool inmaterialesPre;
        private bool inmaterialesPost;

        private Grafo grafo;

        private string modeloTablet;
        private string nombreArchivo;

        /// <summary>
        /// Public field kept alongside EsRelativo, so writes through either one change the same
        /// value.
        /// </summary>
        public bool esRelativo;

        private PuntosUnidadMedida unidadMedidaPunto;
        private TabletaUbicacionCoordenadaInicial tabletaUbicacionCoordenadaInicial;

        /// <summary>
        /// Public field mirrored by HashSeguridad, and Clone does not copy it.
        /// </summary>
        public string hashSeguridad;
        /// <summary>
        /// Public field mirrored by HashEstado, and Clone does not copy it.
        /// </summary>
        public FileIntegrityCheckerEnum hashEstado;

        private bool? esSospechosa;

        public Caso()
        {
            // Starts with an empty graph so Grafo is non-null for a fresh case, though the setter
            // can still replace it with null.
            grafo = new Grafo();
        }

        public string Archivo
        {
            get { return archivo; }
            set { archivo = value; }
        }

        public int? DemoKey
        {
            get { return demoKey; }
            set { demoKey = value; }
        }

        public Tableta DatosTableta
        {
            get { return datosTableta; }
            set { datosTableta = value; }
        }

        public AppImportacionEnum AppImportacion
        {
            get { return appImportacion; }
            set { appImportacion = value; }
        }

        /// <summary>
        /// Obtiene o establece el identificador del caso
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Obtiene o establece el nombre del paciente
        /// </summary>
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        /// <summary>
        /// Obtiene o establece el número de institución
        /// </summary>
        public string NroInstitucion
        {
            get { return nroInstitucion; }
            set { nroInstitucion = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha del caso
        /// </summary>
        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }

        /// <summary>
        /// Obtiene o establece la descripcion del caso
        /// </summary>
        public string DescripcionCaso
        {
            get { return descripcionCaso; }
            set { descripcionCaso = value; }
        }

        public string TextoInforme
        {
            get { return textoInforme; }
            set { textoInforme = value; }
        }

        /// <summary>
        /// Obtiene o establece la edad del paciente al momento del caso
        /// </summary>
        public string Edad
        {
            get { return edad; }
            set { edad = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha de nacimiento del paciente
        /// </summary>
        public DateTime FechaNacimiento
        {
            get { return fechaNacimiento; }
            set { fechaNacimiento = value; }
        }

        /// <summary>
        /// Información adicional del caso
        /// </summary>
        public string ExtraData
        {
            get { return extraData; }
            set { extraData = value; }
        }

        /// <summary>
        /// Indica si tiene inmateriales (al principio)
        /// </summary>
        public bool InmaterialesPre
        {
            get { return inmaterialesPre; }
            set { inmaterialesPre = value; }
        }

        /// <summary>
        /// Indica si tiene inmateriales (al final)
        /// </summary>
        public bool InmaterialesPost
        {
            get { return inmaterialesPost; }
            set { inmaterialesPost = value; }
        }

        public Grafo Grafo
        {
            get { return grafo; }
            set { grafo = value; }
        }

        /// <summary>
        /// Modelo de la tableta con la que se hizo la grafologia
        /// </summary>
        public string ModeloTablet
        {
            get { return modeloTablet; }
            set { modeloTablet = value; }
        }

        /// <summary>
        /// El nombre del archivo donde se guardo la info. Solo es usado para feedback.
        /// </summary>
        public string NombreArchivo
        {
            get { return nombreArchivo; }
            set { nombreArchivo = value; }
        }

        /// <summary>
        /// Produces a copy whose graph is cloned in depth, so edits to the copy's points or phases
        /// leave the source untouched.
        /// </summary>
        public object Clone()
        {
            // DemoKey, HashSeguridad and HashEstado are not carried over, so the copy starts with
            // their default values.
            return new Caso
                {
                    Archivo = this.archivo,
                    Id = this.id,
                    Nombre = this.nombre,
                    NroInstitucion = this.nroInstitucion,
                    Fecha = this.fecha,
                    DescripcionCaso = this.descripcionCaso,
                    textoInforme = this.textoInforme,
                    Edad = this.edad,
                    FechaNacimiento = this.fechaNacimiento,
                    ExtraData = this.extraData,
                    InmaterialesPre = this.inmaterialesPre,
                    InmaterialesPost = this.inmaterialesPost,
                    ModeloTablet = this.modeloTablet,
                    NombreArchivo = this.nombreArchivo,
                    EsRelativo = this.esRelativo,
                    UnidadMedidaPunto = this.unidadMedidaPunto,
                    TabletaUbicacionCoordenadaInicial = this.TabletaUbicacionCoordenadaInicial,
                    DatosTableta = this.datosTableta == null ? null : new Tableta(this.datosTableta.Marca),
                    AppImportacion = this.appImportacion,
                    EsSospechosa = this.esSospechosa,
                    Grafo = (Grafo)this.grafo.Clone(),
                };
        }

        /// <summary>
        /// Establece si el caso fue origen de coordenadas relativas (true) o absolutas (false) de la tablet
        /// </summary>
        public bool EsRelativo
        {
            get { return esRelativo; }
            set { esRelativo = value; }
        }

        /// <summary>
        /// Indica la unidad de medida de los puntos que se guardaron en bd
        /// </summary>
        public PuntosUnidadMedida UnidadMedidaPunto
        {
            get { return unidadMedidaPunto; }
            set { unidadMedidaPunto = value; }
        }

        public TabletaUbicacionCoordenadaInicial TabletaUbicacionCoordenadaInicial
        {
            get { return tabletaUbicacionCoordenadaInicial; }
            set { tabletaUbicacionCoordenadaInicial = value; }
        }

        public string HashSeguridad
        {
            get { return hashSeguridad; }
            set { hashSeguridad = value; }
        }

        public FileIntegrityCheckerEnum HashEstado
        {
            get { return hashEstado; }
            set { hashEstado = value; }
        }

        public bool? EsSospechosa
        {
            get { return esSospechosa; }
            set { esSospechosa = value; }
        }
    }
}
