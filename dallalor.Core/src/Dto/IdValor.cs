/*
 * Associates an object-typed Id with a Nombre string and an integer Orden.
 */
namespace dallalor.Core.Dto
{
    public class IdValor
    {
        public object Id { get; set; }
        public string Nombre { get; set; }
        public int Orden { get; set; }
    }
}
