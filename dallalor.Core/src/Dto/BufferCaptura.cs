/*
 * Holds one capture record in public mutable fields (tiempo, x, y, presion and the periferico
 * flag), each copied from the matching constructor argument.
 */
namespace dallalor.Core.Dto
{
    public class BufferCaptura
    {
        public double tiempo;
        public int x;
        public int y;
        public int presion;
        public bool periferico;
        public BufferCaptura(double tiempo, int x, int y, int presion, bool periferico)
        {
            this.tiempo = tiempo;
            this.x = x;
            this.y = y;
            this.presion = presion;
            this.periferico = periferico;
        }
    }
}
