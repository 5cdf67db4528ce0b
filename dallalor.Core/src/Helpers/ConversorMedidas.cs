using System;
using System.Windows.Forms;
using dallalor.Core.Enums;
using dallalor.Core.Models;

namespace dallalor.Core.Helpers
{
    /// <summary>
    /// Para convertir puntos e aunidades del sistema a otras
    /// </summary>
    public static class ConversorMedidas
    {
        /// <summary>
        /// Convierte una medida de una unidad a otra
        /// </summary>
        public static float ConvertirValorLongitud(float md, PuntosUnidadMedida desde,
                                           PuntosUnidadMedida hasta, Tableta datosTb, bool esParaCalculoArea = false)
        {
            float valor = md;
            PuntosUnidadMedida unidadEntrada = desde;
            PuntosUnidadMedida unidadSalida = hasta;
            // The conversion runs in two steps: the input is first brought to centimetres, then
            // taken from centimetres to the output unit. Any unit pair goes through cm.
            float valorConvertidoCm = 0f;
            // Starts at 0 on every call, so the screen resolution is read at most once per call
            // and only for non-Wacom pixel or point conversions.
            float ppi = 0f;

            switch (unidadEntrada)
            {
                case PuntosUnidadMedida.CM:
                    {
                        valorConvertidoCm = valor;
                        break;
                    }
                case PuntosUnidadMedida.DM:
                    {
                        valorConvertidoCm = valor * (float)(esParaCalculoArea ? Math.Pow(10, 2) : 10);
                        break;
                    }
                case PuntosUnidadMedida.MM:
                    {
                        // Millimetres are divided by 10 for lengths and by 100 for areas. For
                        // example, 250 mm² becomes 2.5 cm².
                        valorConvertidoCm = valor / (float)(esParaCalculoArea ? Math.Pow(10, 2) : 10);
                        break;
                    }
                case PuntosUnidadMedida.METRO:
                    {
                        valorConvertidoCm = valor * (float)(esParaCalculoArea ? Math.Pow(100, 2) : 100);
                        break;
                    }
                case PuntosUnidadMedida.MICROMETRO:
                    {
                        valorConvertidoCm = valor / (float)(esParaCalculoArea ? Math.Pow(10000, 2) : 10000);
                        break;
                    }
                // Pixels and tablet points share one branch. Which scale applies depends on the
                // brand of the Tableta passed in, not on the unit passed in.
                case PuntosUnidadMedida.PIXEL:
                case PuntosUnidadMedida.PUNTOS_WATCOM:
                    {
                        if (datosTb?.Marca == MarcaTableta.WACOM)
                        {
                            // With a Wacom tablet, 1000 points make 1 cm, or 1,000,000 points per
                            // cm² for areas. For example, 2540 points become 2.54 cm.
                            valorConvertidoCm = valor / (float)(esParaCalculoArea ? Math.Pow(1000, 2) : 1000);
                        }
                        else
                        {
                            if (ppi <= 0)
                            {
                                ppi = ObtenerPPI();
                            }
                            // Screen pixels become inches by dividing by the PPI, then centimetres
                            // by multiplying by 2.54. For example, 192 px at 96 PPI gives 2 in,
                            // which is 5.08 cm.
                            valorConvertidoCm = esParaCalculoArea
                                ? (valor / (ppi * ppi)) * (float)Math.Pow(2.54f, 2)
                                : (valor / ppi) * 2.54f;
                        }
                        break;
                    }
                case PuntosUnidadMedida.PULGADA:
                    {
                        valorConvertidoCm = valor * (float)(esParaCalculoArea ? Math.Pow(2.54f, 2) : 2.54f);
                        break;
                    }
                default:
                    {
                        // Only the units listed above are accepted. Any other enum value throws
                        // before the output step runs.
                        throw new ArgumentException("Unidad de medida no soportada: " + unidadEntrada.ToString());
                    }
            }

            switch (unidadSalida)
            {
                case PuntosUnidadMedida.CM:
                    {
                        return valorConvertidoCm;
                    }
                case PuntosUnidadMedida.DM:
                    {
                        // The area flag squares the factor here, so 1 cm² becomes 0.01 dm².
                        return valorConvertidoCm / (float)(esParaCalculoArea ? Math.Pow(10, 2) : 10);
                    }
                case PuntosUnidadMedida.MM:
                    {
                        return valorConvertidoCm * (float)(esParaCalculoArea ? Math.Pow(10, 2) : 10);
                    }
                case PuntosUnidadMedida.METRO:
                    {
                        return valorConvertidoCm / (float)(esParaCalculoArea ? Math.Pow(100, 2) : 100);
                    }
                case PuntosUnidadMedida.MICROMETRO:
                    {
                        return valorConvertidoCm * (float)(esParaCalculoArea ? Math.Pow(10000, 2) : 10000);
                    }
                case PuntosUnidadMedida.PIXEL:
                case PuntosUnidadMedida.PUNTOS_WATCOM:
                    {
                        if (datosTb?.Marca == MarcaTableta.WACOM)
                        {
                            return valorConvertidoCm * (float)(esParaCalculoArea ? Math.Pow(1000, 2) : 1000);
                        }
                        else
                        {
                            if (ppi <= 0)
                            {
                                ppi = ObtenerPPI();
                            }
                            // For areas the divisor is 2.54² and the PPI is applied squared.
                            return (valorConvertidoCm / (float)(esParaCalculoArea ? Math.Pow(2.54f, 2) : 2.54f)) * (esParaCalculoArea ? ppi * ppi : ppi);
                        }
                    }
                case PuntosUnidadMedida.PULGADA:
                    {
                        return valorConvertidoCm / (float)(esParaCalculoArea ? Math.Pow(2.54f, 2) : 2.54f);
                    }
                default:
                    {
                        throw new ArgumentException("Unidad de medida no soportada: " + unidadSalida.ToString());
                    }
            }
        }

        /// <summary>
        /// Convierte un tiempo de una unidad a otra (milisegundos o microsegundos)
        /// </summary>
        public static long ConvertirValorTiempo(long valor, TiempoUnidadMedida desde,
                                                TiempoUnidadMedida hasta, Tableta datosTb)
        {
            // Se lleva primero a microsegundos y de ahí a la unidad de salida.
            long valorMicrosegundos;
            switch (desde)
            {
                case TiempoUnidadMedida.MILISEGUNDOS:
                    valorMicrosegundos = valor * 1000;
                    break;
                case TiempoUnidadMedida.MICROSEGUNDOS:
                    valorMicrosegundos = valor;
                    break;
                default:
                    throw new ArgumentException("Unidad de tiempo no soportada: " + desde.ToString());
            }

            switch (hasta)
            {
                case TiempoUnidadMedida.MILISEGUNDOS:
                    return valorMicrosegundos / 1000;
                case TiempoUnidadMedida.MICROSEGUNDOS:
                    return valorMicrosegundos;
                default:
                    throw new ArgumentException("Unidad de tiempo no soportada: " + hasta.ToString());
            }
        }

        // Método para obtener el PPI
        private static float ObtenerPPI()
        {
            // Obtener el punto actual del cursor
            Screen pantallaActual = Screen.FromPoint(System.Windows.Forms.Cursor.Position);

            // Falls back to the primary screen so that Bounds below always has a screen to read.
            if (pantallaActual == null)
            {
                pantallaActual = Screen.PrimaryScreen;
            }

            // Obtener dimensiones en píxeles
            int ppiY; // PPI vertical
            // Graphics.FromHwnd with IntPtr.Zero gives a desktop device context; its DpiY is the
            // LOGPIXELSY value of that context (gdi32's GetDeviceCaps is not there under Mono).
            using (var graficos = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                ppiY = (int)graficos.DpiY;
            }

            // Calcular PPI
            // Diagonal en píxeles
            var resolucionDiagonal = (float)Math.Sqrt(pantallaActual.Bounds.Width * pantallaActual.Bounds.Width +
                                                      pantallaActual.Bounds.Height * pantallaActual.Bounds.Height);

            // El tamaño en pulgadas se calcula empleando el DPI de la pantalla
            var resolucionPulgadasDiagonal = resolucionDiagonal / ppiY;

            // Diagonal en píxeles dividida por la diagonal en pulgadas
            var ppi = resolucionDiagonal / resolucionPulgadasDiagonal;

            // The diagonal divided by (diagonal / ppiY) reduces to ppiY. For example, a 1920×1080
            // screen at 96 gives a diagonal of about 2203 px, about 22.9 in, and a result of 96.
            return (float)ppi;
        }
    }
}
