using dallalor.Core.Models;

namespace dallalor.Core.Dto
{
    /// <summary>
    /// Resultado de abrir o importar un caso: el caso leído, o el error que lo impidió.
    /// </summary>
    public class AbrirCasoDto
    {
        public string MensajeError { get; set; }
        public bool HayError { get; set; }
        public Caso Caso { get; set; }
    }
}
