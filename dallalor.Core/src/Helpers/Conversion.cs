/*
 * Converts distances between tablet units and screen units through one static scale,
 * escalaPanelTableta, which RelacionEscalaPanelTableta sets and both directions read, so the scale
 * must be set before converting.
 */
using System;

namespace dallalor.Core.Helpers
{
    public static class Conversion
    {
        private static double escalaPanelTableta;
        public static int distanciaTabletaAPantalla(double distanciaTableta)
        {

            // Example: with a scale of 2.5, a tablet distance of 100 gives 40; Convert.ToInt32
            // rounds halves to the even integer.
            int ret = Convert.ToInt32(distanciaTableta / escalaPanelTableta);
            return ret;
        }

        public static double distanciaPantallaATableta(double distanciaPanel)
        {
            if (escalaPanelTableta > 0)
            {
                return distanciaPanel * escalaPanelTableta;
            }
            else
            {
                return 0;
            }
        }

        public static double RelacionEscalaPanelTableta
        {
            get
            {
                return escalaPanelTableta;
            }
            set
            {
                escalaPanelTableta = value;
            }
        }
    }
}
