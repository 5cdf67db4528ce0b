/*
 * Maps each drawing element of the app to a System.Drawing.Color. ColorPara turns a Para value
 * into a fixed color through one switch. BarraFase picks a Para from a data kind and a stroke
 * kind, asks ColorPara for its color, and can make that color semi-transparent for comparison
 * views. Both methods are static and keep no state, so they can be called in any order.
 */
namespace dallalor.Desktop.Models
{
    public static class Colores
    {
        public enum Para
        {
            TRAZO_FISICO,//0
            TRAZO_FISICO_SUPERPUESTO,//1

            TRAZO_AEREO,//2
            TRAZO_AEREO_FINO,//3
            TRAZO_AEREO_SUPERPUESTO,//4

            TRAZO_PERIFERICO,//5
            TRAZO_PERIFERICO_FINO,//6
            TRAZO_PERIFERICO_SUPERPUESTO,//7

            GRAFICO_LINEA_VELOCIDAD = 10,//10
            GRAFICO_LINEA_PRESION,//11
            GRAFICO_LINEA_VELOCIDAD_COMPARADA,//12
            GRAFICO_LINEA_PRESION_COMPARADA,//13
            GRAFICO_LINEA_ACELERACION,//14
            GRAFICO_LINEA_ACELERACION_COMPARADA,//15

            VELOCIDAD_FISICO = 20,//20
            VELOCIDAD_AEREO,//21
            VELOCIDAD_PERIFERICO,//22

            ACELERACION_FISICO = 40,//40
            ACELERACION_AEREO,//41
            ACELERACION_PERIFERICO,//42

            NIV_FISICO = 60,
            NIV_AEREO,
            NIV_PERIFERICO,

            PRESION_FISICO = 30,
            TIEMPO_FISICO = 50,
            TIEMPO_AEREO = 51,
            TIEMPO_PERIFERICO = 52,
            TRAZO_GRISADO = 54
        }
        /// <summary>
        /// Returns the fixed color for one element. Several elements share a color:
        /// TRAZO_PERIFERICO, GRAFICO_LINEA_VELOCIDAD and VELOCIDAD_FISICO all give Green, and
        /// PRESION_FISICO matches GRAFICO_LINEA_PRESION. Changing one case does not change the
        /// others.
        /// </summary>
        public static System.Drawing.Color ColorPara(Para elemento)
        {
            System.Drawing.Color ret;
            switch (elemento)
            {
                case Para.TRAZO_FISICO:
                    ret = System.Drawing.Color.Blue;
                    break;
                case Para.TRAZO_FISICO_SUPERPUESTO:
                    ret = System.Drawing.Color.LightBlue;
                    break;

                case Para.TRAZO_AEREO:
                    ret = System.Drawing.Color.Red;
                    break;
                case Para.TRAZO_AEREO_FINO:
                    ret = System.Drawing.Color.Pink;
                    break;
                case Para.TRAZO_AEREO_SUPERPUESTO:
                    ret = System.Drawing.Color.LightPink;
                    break;

                case Para.TRAZO_PERIFERICO:
                    ret = System.Drawing.Color.Green;
                    break;
                case Para.TRAZO_PERIFERICO_FINO:
                    ret = System.Drawing.Color.LightGreen;
                    break;
                case Para.TRAZO_PERIFERICO_SUPERPUESTO:
                    ret = System.Drawing.Color.GreenYellow;
                    break;

                case Para.GRAFICO_LINEA_VELOCIDAD:
                    ret = System.Drawing.Color.Green;
                    break;
                case Para.GRAFICO_LINEA_ACELERACION:
                    ret = System.Drawing.Color.Red;
                    break;
                case Para.GRAFICO_LINEA_PRESION:
                    ret = System.Drawing.Color.MediumVioletRed;
                    break;

                case Para.GRAFICO_LINEA_VELOCIDAD_COMPARADA:
                    ret = System.Drawing.Color.LawnGreen;
                    break;
                case Para.GRAFICO_LINEA_ACELERACION_COMPARADA:
                    // This case parses an HTML hex string instead of using a named color; FromHtml
                    // returns an opaque color.
                    ret = System.Drawing.ColorTranslator.FromHtml("#fa8c8c");
                    break;
                case Para.GRAFICO_LINEA_PRESION_COMPARADA:
                    ret = System.Drawing.Color.Gray;
                    break;

                case Para.ACELERACION_FISICO:
                    ret = System.Drawing.Color.Black;
                    break;
                case Para.ACELERACION_AEREO:
                    ret = System.Drawing.Color.Gray;
                    break;
                case Para.ACELERACION_PERIFERICO:
                    ret = System.Drawing.Color.LightGray;
                    break;
                case Para.NIV_FISICO:
                    ret = System.Drawing.Color.Black;
                    break;
                case Para.NIV_AEREO:
                    ret = System.Drawing.Color.Gray;
                    break;
                case Para.NIV_PERIFERICO:
                    ret = System.Drawing.Color.LightGray;
                    break;

                case Para.VELOCIDAD_FISICO:
                    ret = System.Drawing.Color.Green;
                    break;
                case Para.VELOCIDAD_AEREO:
                    ret = System.Drawing.Color.LimeGreen;
                    break;
                case Para.VELOCIDAD_PERIFERICO:
                    ret = System.Drawing.Color.GreenYellow;
                    break;
                case Para.PRESION_FISICO:
                    ret = System.Drawing.Color.MediumVioletRed;
                    break;
                case Para.TIEMPO_FISICO:
                    ret = System.Drawing.Color.Coral;
                    break;
                case Para.TIEMPO_AEREO:
                    ret = System.Drawing.Color.Orange;
                    break;
                case Para.TIEMPO_PERIFERICO:
                    ret = System.Drawing.Color.Bisque;
                    break;
                case Para.TRAZO_GRISADO:
                    ret = System.Drawing.Color.LightGray;
                    break;
                // Reached only by values outside the named members, such as an integer cast to
                // Para like (Para)8, since every named member has a case above.
                default:
                    ret = System.Drawing.Color.Black;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Picks the bar color for a phase. The outer switch chooses the data kind and the inner
        /// switch the stroke kind; the pair is mapped to a Para and resolved through ColorPara.
        /// </summary>
        public static System.Drawing.Color BarraFase(enTipoTrazo tipo, enTipoDato dato, bool esComparacion =false)
        {
            // Black is the fallback for any data kind, or any stroke kind within it, that has no
            // case below.
            System.Drawing.Color ret = System.Drawing.Color.Black;
            switch (dato)
            {
                case enTipoDato.VELOCIDAD:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.VELOCIDAD_FISICO); break;
                        case enTipoTrazo.AEREO: ret = Colores.ColorPara(Para.VELOCIDAD_AEREO); break;
                        case enTipoTrazo.PERIFERICO: ret = Colores.ColorPara(Para.VELOCIDAD_PERIFERICO); break;
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.VELOCIDAD_FISICO); break;
                    }
                    break;

                case enTipoDato.ACELERACION:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.ACELERACION_FISICO); break;
                        case enTipoTrazo.AEREO: ret = Colores.ColorPara(Para.ACELERACION_AEREO); break;
                        case enTipoTrazo.PERIFERICO: ret = Colores.ColorPara(Para.ACELERACION_PERIFERICO); break;
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.ACELERACION_FISICO); break;
                    }
                    break;

                case enTipoDato.NIV:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.NIV_FISICO); break;
                        case enTipoTrazo.AEREO: ret = Colores.ColorPara(Para.NIV_AEREO); break;
                        case enTipoTrazo.PERIFERICO: ret = Colores.ColorPara(Para.NIV_PERIFERICO); break;
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.NIV_FISICO); break;
                    }
                    break;

                case enTipoDato.PRESION:
                    // Only FISICO and RELLENO are mapped for pressure, so AEREO and PERIFERICO
                    // keep Black.
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.PRESION_FISICO); break;
                        // Under PRESION, HILO and TIEMPO, RELLENO takes the speed color
                        // VELOCIDAD_FISICO (Green) rather than the color of that data kind. Under
                        // VELOCIDAD, ACELERACION and NIV it takes that kind's own physical color.
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.VELOCIDAD_FISICO); break;

                    }
                    break;

                // HILO reuses the TRAZO_* stroke colors, so these bars match the drawn strokes:
                // Blue, Red and Green.
                case enTipoDato.HILO:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.TRAZO_FISICO); break;
                        case enTipoTrazo.AEREO: ret = Colores.ColorPara(Para.TRAZO_AEREO); break;
                        case enTipoTrazo.PERIFERICO: ret = Colores.ColorPara(Para.TRAZO_PERIFERICO); break;
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.VELOCIDAD_FISICO); break;
                    }
                    break;

                case enTipoDato.TIEMPO:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO: ret = Colores.ColorPara(Para.TIEMPO_FISICO); break;
                        case enTipoTrazo.AEREO: ret = Colores.ColorPara(Para.TIEMPO_AEREO); break;
                        case enTipoTrazo.PERIFERICO: ret = Colores.ColorPara(Para.TIEMPO_PERIFERICO); break;
                        case enTipoTrazo.RELLENO: ret = Colores.ColorPara(Para.VELOCIDAD_FISICO); break;
                    }
                    break;
            }

            // Keeps the RGB of the chosen color and only sets alpha to 120 out of 255, about 47%
            // opaque; for example, Green (0,128,0) becomes (120,0,128,0).
            if (esComparacion)
            {
                ret = System.Drawing.Color.FromArgb(120, ret);
            }

            return ret;

        }
    }
}
