/*
 * Holds one capture sample as public fields: time, x and y coordinates, pressure and a periferico
 * flag, all filled by the constructor.
 */
namespace dallalor.Desktop.Models
{
    internal class BufferCaptura
    {
        public BufferCaptura(double tiempo, int x, int y, int presion, bool periferico)
        {
            this.tiempo = tiempo;
            this.x = x;
            this.y = y;
            this.presion = presion;
            this.periferico = periferico;
        }

        public double tiempo;
        public int x;
        public int y;
        public int presion;
        public bool periferico;
    }
}
