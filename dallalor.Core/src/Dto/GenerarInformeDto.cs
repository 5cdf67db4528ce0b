/*
 * Carries report inputs as plain properties: dates and age as preformatted strings, report text,
 * tablet brand and model, image width and height, and two Caso references.
 */
using dallalor.Core.Models;

namespace dallalor.Core.Dto
{
    public class GenerarInformeDto
    {
        public string ArchivoResultado { get; set; }
        public string NombreCaso { get; set; }
        public string Institucion { get; set; }
        public string FechaInforme { get; set; }
        public string FechaNacimiento { get; set; }
        public string Edad { get; set; }
        public string TextoInforme { get; set; }
        public string MarcaTablet { get; set; }
        public string ModeloTablet { get; set; }
        public int ImagenAncho { get; set; }
        public int ImagenAlto { get; set; }
        public Caso Caso1 { get; set; }
        public Caso Caso2 { get; set; }
    }
}
