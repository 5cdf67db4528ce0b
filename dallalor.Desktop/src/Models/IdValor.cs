namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Clase que guarda un id/valor.
    /// Se emplea cuando tenemos que enviar como parámetro un id/valor a un método
    /// y no sabemos qué tipo de id/valor va a ser
    /// </summary>
    public class IdValor
    {
        /// <summary>
        /// Id is typed as object, so comparing two instances compares references unless the caller
        /// unboxes or casts Id first.
        /// </summary>
        public IdValor()
        {
        }

        /// <summary>
        /// Id del dato (puede ser cualquier tipo)
        /// </summary>
        public object Id { get; set; }

        /// <summary>
        /// Nombre que le damos para mostrar en pantalla o guardar en informe el Id
        /// </summary>
        public string Nombre { get; set; }

        /// <summary>
        /// Posición en que debe de devolver la consulta en caso de tener este elemento
        /// </summary>
        public int Orden { get; set; }
    }
}
