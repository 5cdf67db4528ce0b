/*
 * Maps named drawing elements to System.Drawing colours for traces and charts. The Para enum names
 * each element, and ColorPara turns one Para into a fixed colour through a switch. BarraFase picks
 * a Para from a data kind and a trace kind, asks ColorPara for its colour, and can make the result
 * translucent for comparisons. No state is kept, so the same arguments always give the same
 * colour. Several Para members share a colour, so a colour alone does not tell which element it
 * came from.
 */
using System.Drawing;
using dallalor.Core.Enums;

namespace dallalor.Core.Dto
{
    public static class Colores
    {
        /// <summary>
        /// Values form numeric blocks: 0-7 traces, 10-15 chart lines, 20-22 velocity, 30 pressure,
        /// 40-42 acceleration, 50-52 time, 54 and 56-59 single entries, 60-71 NIV/NIP, 72-79
        /// totals. Declaration order does not follow value order. A new member needs an unused
        /// value, because two members with the same value would give ColorPara duplicate case
        /// labels, which does not compile.
        /// </summary>
        public enum Para
        {
            TRAZO_FISICO,
            TRAZO_FISICO_SUPERPUESTO, // Hilo fisico superpuesto
            TRAZO_AEREO,
            TRAZO_AEREO_FINO, // Hilo aereo cuando hay hilo fisico superpuesto
            TRAZO_AEREO_SUPERPUESTO,
            TRAZO_PERIFERICO,
            TRAZO_PERIFERICO_FINO,
            TRAZO_PERIFERICO_SUPERPUESTO,

            /// <summary>
            /// The chart-line block restarts at 10, leaving 8 and 9 unused.
            /// </summary>
            GRAFICO_LINEA_VELOCIDAD = 10,
            GRAFICO_LINEA_PRESION,
            GRAFICO_LINEA_VELOCIDAD_COMPARADA,
            GRAFICO_LINEA_PRESION_COMPARADA,
            GRAFICO_LINEA_ACELERACION,
            GRAFICO_LINEA_ACELERACION_COMPARADA,

            VELOCIDAD_FISICO = 20,
            VELOCIDAD_AEREO,
            VELOCIDAD_PERIFERICO,

            ACELERACION_FISICO = 40,
            ACELERACION_AEREO,
            ACELERACION_PERIFERICO,
            /// <summary>
            /// NIV_FISICO starts at 60 and the next eleven members count up implicitly to 71.
            /// Inserting one implicit member inside this run would push NIP_LONGITUD_PERIFERICO
            /// from 71 to 72, which is already TOTAL_LINEA_LONGITUD's value.
            /// </summary>
            NIV_FISICO = 60,
            NIV_AEREO,
            NIV_PERIFERICO,
            NIV_LONGITUD_FISICO,
            NIV_LONGITUD_AEREO,
            NIV_LONGITUD_PERIFERICO,
            NIP_FISICO,
            NIP_AEREO,
            NIP_PERIFERICO,
            NIP_LONGITUD_FISICO,
            NIP_LONGITUD_AEREO,
            NIP_LONGITUD_PERIFERICO,
            /// <summary>
            /// Declared after the NIP run but valued 30, so by value it sits between the velocity
            /// and acceleration blocks.
            /// </summary>
            PRESION_FISICO=30,
            TIEMPO_FISICO=50,
            TIEMPO_AEREO,
            TIEMPO_PERIFERICO,
            /// <summary>
            /// These explicit values fill gaps next to the time block; 53 and 55 stay unused.
            /// </summary>
            TRAZO_GRISADO=54,
            NO_SOSPECHOSO=56, 
            SOSPECHOSO=57,
            GRAFICO_FASE_FASES_FISICO = 58, 
            GRAFICO_FASE_FASES_AEREO = 59,
            TOTAL_LINEA_LONGITUD = 72,
            TOTAL_LINEA_ACELERACION = 73,
            TOTAL_LINEA_VELOCIDAD = 74,
            TOTAL_LINEA_PRESION = 75,
            TOTAL_LINEA_NIV = 76,
            TOTAL_LINEA_NIP = 77,
            TOTAL_LINEA_TIEMPO = 78,
            TRAZO_LONGITUD_PERIFERICA = 79,

        }
        /// <summary>
        /// Every Para member has its own case, so the default Black is reached only for an integer
        /// cast to Para that names no member. Colours repeat across members; for example,
        /// TRAZO_AEREO, GRAFICO_LINEA_ACELERACION and TOTAL_LINEA_ACELERACION all return Red.
        /// </summary>
        public static Color ColorPara(Para elemento)
        {
            switch (elemento)
            {
                case Para.TRAZO_FISICO:
                    return Color.Blue;
				case Para.TRAZO_FISICO_SUPERPUESTO:
                    // ColorTranslator.FromHtml parses the #RRGGBB string into an opaque Color each
                    // time this case runs.
                    return ColorTranslator.FromHtml("#77bad1");
                case Para.TRAZO_AEREO:
                    return Color.Red;
                case Para.TRAZO_AEREO_FINO:
                    return Color.Pink;
				case Para.TRAZO_AEREO_SUPERPUESTO:
                    return Color.LightPink;
                case Para.TRAZO_PERIFERICO:
                    return Color.Green;
                case Para.TRAZO_PERIFERICO_FINO:
                    return Color.LightGreen;
                case Para.TRAZO_PERIFERICO_SUPERPUESTO:
                    return Color.GreenYellow;

                // Each chart line and its comparada partner get different colours: for example,
                // velocity is Green and its comparada variant is LawnGreen.
                case Para.GRAFICO_LINEA_VELOCIDAD:
                    return Color.Green;
                case Para.GRAFICO_LINEA_VELOCIDAD_COMPARADA:
                    return Color.LawnGreen;
                case Para.GRAFICO_LINEA_ACELERACION:
                    return Color.Red;
                case Para.GRAFICO_LINEA_ACELERACION_COMPARADA:
                    return ColorTranslator.FromHtml("#fa8c8c");
                case Para.GRAFICO_LINEA_PRESION:
                    return ColorTranslator.FromHtml("#000FFF");
                case Para.GRAFICO_LINEA_PRESION_COMPARADA:
                    return Color.Gray;

                case Para.ACELERACION_FISICO:
                    return Color.Black;
                case Para.ACELERACION_AEREO:
                    return Color.Gray;
                
                //2022-02-24 Nuevos colores para los tipos de datos
                case Para.NIV_FISICO:
                case Para.NIP_FISICO:
                    return Color.Black;
                // NIV and NIP of the same trace kind share one colour through stacked case labels:
                // FISICO is Black, AEREO Gray and PERIFERICO LightGray. Only their LONGITUD
                // variants get separate hex colours.
                case Para.NIV_AEREO:
                case Para.NIP_AEREO:
                    return Color.Gray;
                case Para.NIV_PERIFERICO:
                case Para.NIP_PERIFERICO:
                    return Color.LightGray;
                case Para.NIV_LONGITUD_FISICO:
                    return ColorTranslator.FromHtml("#b4764f");
                case Para.NIV_LONGITUD_AEREO:
                    return ColorTranslator.FromHtml("#E8AA7A");
                case Para.NIV_LONGITUD_PERIFERICO:
                    return ColorTranslator.FromHtml("#FCC899");
                case Para.NIP_LONGITUD_FISICO:
                    return ColorTranslator.FromHtml("#FF66FF");
                case Para.NIP_LONGITUD_AEREO:
                    return ColorTranslator.FromHtml("#FFB3FF");
				case Para.NIP_LONGITUD_PERIFERICO:
                    return ColorTranslator.FromHtml("#FDDEFF");

                // Resolves to the same LightGray as NIV_PERIFERICO, NIP_PERIFERICO and
                // TRAZO_GRISADO.
                case Para.ACELERACION_PERIFERICO:
                    return Color.LightGray;
                
                case Para.VELOCIDAD_FISICO:
                    return Color.Green;
                case Para.VELOCIDAD_AEREO:
                    return Color.LimeGreen;
                case Para.VELOCIDAD_PERIFERICO:
                    return Color.GreenYellow;

                case Para.PRESION_FISICO:
                    return Color.MediumVioletRed;
                    
                case Para.TIEMPO_FISICO:
                    return Color.Coral;
                case Para.TIEMPO_AEREO:
                    return Color.Orange;
                case Para.TIEMPO_PERIFERICO:
                    return Color.Bisque;
                case Para.TRAZO_GRISADO:
                    return Color.LightGray;
				case Para.NO_SOSPECHOSO:
                    return Color.Green;                
				case Para.SOSPECHOSO:
                    return Color.IndianRed;
				case Para.GRAFICO_FASE_FASES_FISICO:
                    return Color.Black;
				case Para.GRAFICO_FASE_FASES_AEREO:
                    return Color.Gray;
				case Para.TOTAL_LINEA_LONGITUD:
                    return Color.Blue;
				case Para.TOTAL_LINEA_ACELERACION:
                    return Color.Red;
				case Para.TOTAL_LINEA_VELOCIDAD:
                    return Color.Green;
				case Para.TOTAL_LINEA_PRESION:
                    return Color.Violet;
				case Para.TOTAL_LINEA_NIV:
                    return Color.Brown;
				case Para.TOTAL_LINEA_NIP:
                    return Color.Lavender;
				case Para.TOTAL_LINEA_TIEMPO:
                    return Color.Orange;
				case Para.TRAZO_LONGITUD_PERIFERICA:
                    return Color.DeepPink;
				default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Chooses first by data kind, then by trace kind, and takes every colour from ColorPara;
        /// any pair with no matching case keeps the initial Black. For example, VELOCIDAD with
        /// AEREO gives LimeGreen, and with esComparacion true it gives LimeGreen at alpha 120.
        /// </summary>
        public static Color BarraFase(enTipoTrazo tipo, enTipoDato dato, bool esComparacion = false)
        {
            // Black stays for pairs the switches do not handle: PRESION with AEREO or PERIFERICO,
            // and the AREA and SUP_POLIGONAL data kinds, which have no case at all.
            var resultado = Color.Black;

            switch (dato)
            {
                case enTipoDato.VELOCIDAD:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.VELOCIDAD_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.VELOCIDAD_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.VELOCIDAD_PERIFERICO);
                            break;
                        // For velocity, acceleration, NIV and NIP kinds, RELLENO reuses the FISICO
                        // colour of the same kind.
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.VELOCIDAD_FISICO);
                            break;
                    }

                    break;


                case enTipoDato.ACELERACION:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.ACELERACION_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.ACELERACION_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.ACELERACION_PERIFERICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.ACELERACION_FISICO);
                            break;
                    }

                    break;

                case enTipoDato.NIV:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.NIV_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.NIV_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.NIV_PERIFERICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.NIV_FISICO);
                            break;
                    }

                    break;

                case enTipoDato.NIV_LONGITUD:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.NIV_LONGITUD_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.NIV_LONGITUD_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.NIV_LONGITUD_PERIFERICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.NIV_LONGITUD_FISICO);
                            break;
                    }

                    break;


                case enTipoDato.NIP:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.NIP_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.NIP_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.NIP_PERIFERICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.NIP_FISICO);
                            break;
                    }

                    break;
                case enTipoDato.NIP_LONGITUD:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.NIP_LONGITUD_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.NIP_LONGITUD_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.NIP_LONGITUD_PERIFERICO);
                            break;
                       case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.NIP_LONGITUD_FISICO);
                            break;
                    }

                    break;

				// Pressure handles only FISICO and RELLENO, and RELLENO takes VELOCIDAD_FISICO
				// (Green) rather than PRESION_FISICO.
				case enTipoDato.PRESION:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.PRESION_FISICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.VELOCIDAD_FISICO);
                            break;
                    }

                    break;
                case enTipoDato.HILO:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.TRAZO_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.TRAZO_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.TRAZO_PERIFERICO);
                            break;
                        // As with PRESION and TIEMPO, RELLENO here yields VELOCIDAD_FISICO (Green)
                        // instead of this kind's FISICO colour, which is Blue.
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.VELOCIDAD_FISICO);
                            break;
                    }

                    break;

                case enTipoDato.TIEMPO:
                    switch (tipo)
                    {
                        case enTipoTrazo.FISICO:
                            resultado = ColorPara(Para.TIEMPO_FISICO);
                            break;
                        case enTipoTrazo.AEREO:
                            resultado = ColorPara(Para.TIEMPO_AEREO);
                            break;
                        case enTipoTrazo.PERIFERICO:
                            resultado = ColorPara(Para.TIEMPO_PERIFERICO);
                            break;
                        case enTipoTrazo.RELLENO:
                            resultado = ColorPara(Para.VELOCIDAD_FISICO);
                            break;
                    }
                    break;

                case enTipoDato.FASES:
                    // Only FISICO gets the FISICO phase colour; AEREO, PERIFERICO and RELLENO all
                    // fall to GRAFICO_FASE_FASES_AEREO (Gray).
                    resultado = tipo == enTipoTrazo.FISICO ? ColorPara(Para.GRAFICO_FASE_FASES_FISICO) : ColorPara(Para.GRAFICO_FASE_FASES_AEREO);
                    break;
            }

            if (esComparacion)
            {
                // FromArgb(alpha, baseColor) keeps the RGB channels and sets alpha to 120 out of
                // 255, about 47% opacity. This also applies to the Black fallback and to colours
                // parsed from hex.
                resultado = Color.FromArgb(120, resultado);
            }

            return resultado;
        }

    }
}
