using dallalor.Core.Resources;
using dallalor.Core.Wacom.WgssHandling;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using wgssSTU;

namespace dallalor.Core.Wacom
{
    /// <summary>
    /// Conexión con una tableta Wacom STU. Guarda las muestras con tiempo que envía el lápiz,
    /// avisa de cada una a la pantalla de captura y, si se dibujan botones en la tableta, avisa
    /// del botón pulsado en lugar de guardar la muestra.
    /// </summary>
    public class WacomTabletService
    {
        private const byte INKING_MODE_OFF = 0;
        private const byte INKING_MODE_ON = 1;
        private const byte ENCODING_MODE_24BIT = 4;

        private Tablet tablet = null;
        private readonly List<IPenDataTimeCountSequence> penTimeData = new List<IPenDataTimeCountSequence>();
        private bool lapizSobreBoton = false;

        public event EventHandler<PenTimeDataEventArgs> PenTimeDataReceived;
        public event EventHandler<PenDataEventArgs> PenDataReceived;
        public event EventHandler<Exception> ReportError;
        public event EventHandler<int> BotonPresionado;

        public bool Conectada => tablet != null && tablet.isConnected();

        public ICapability Capability { get; private set; }

        public IInformation Information { get; private set; }

        /// <summary>
        /// Muestras recibidas desde la conexión o desde el último ClearPenData, en orden de llegada.
        /// </summary>
        public List<IPenDataTimeCountSequence> PenTimeData => penTimeData;

        public List<BotonTableta> Botones { get; } = new List<BotonTableta>();

        /// <summary>
        /// Conecta la tableta y pide las muestras con tiempo y secuencia. Con realTimeInkDraw la
        /// tableta dibuja la tinta en su pantalla mientras se escribe.
        /// </summary>
        public void ConectarTableta(IUsbDevice usbDevice, bool realTimeInkDraw = false, bool dibujarbotones = false)
        {
            DesconectarTableta();

            var nuevaTablet = new Tablet();
            IErrorCode ec = nuevaTablet.usbConnect(usbDevice, true);
            if (ec.value != 0)
                throw new Exception(ec.message);

            tablet = nuevaTablet;
            Capability = tablet.getCapability();
            Information = tablet.getInformation();
            ClearPenData();
            lapizSobreBoton = false;

            tablet.setPenDataOptionMode((byte)WacomPenDataOptionModeEnum.TimeCountSequence);
            tablet.setInkingMode(realTimeInkDraw ? INKING_MODE_ON : INKING_MODE_OFF);
            tablet.onPenData += Tablet_onPenData;
            tablet.onPenDataTimeCountSequence += Tablet_onPenDataTimeCountSequence;

            Botones.Clear();
            if (dibujarbotones)
            {
                // Tres botones a lo ancho de la franja inferior de la pantalla de la tableta
                int ancho = Capability.screenWidth / 3;
                int alto = Capability.screenHeight / 8;
                int y = Capability.screenHeight - alto;
                Botones.Add(new BotonTableta(1, new Rectangle(0, y, ancho, alto), ResourceLocalize.ObtenerRecurso("TabletaButtonOK")));
                Botones.Add(new BotonTableta(2, new Rectangle(ancho, y, ancho, alto), ResourceLocalize.ObtenerRecurso("TabletaButtonClean")));
                Botones.Add(new BotonTableta(3, new Rectangle(ancho * 2, y, ancho, alto), ResourceLocalize.ObtenerRecurso("TabletaButtonCancel")));
            }
        }

        /// <summary>
        /// Las muestras recibidas se conservan hasta la próxima conexión.
        /// </summary>
        public void DesconectarTableta()
        {
            if (tablet == null)
                return;

            tablet.onPenData -= Tablet_onPenData;
            tablet.onPenDataTimeCountSequence -= Tablet_onPenDataTimeCountSequence;
            if (tablet.isConnected())
            {
                tablet.setInkingMode(INKING_MODE_OFF);
                tablet.setClearScreen();
                tablet.disconnect();
            }
            tablet = null;
        }

        public void ClearPenData()
        {
            penTimeData.Clear();
        }

        /// <summary>
        /// Escribe el fondo en la pantalla de la tableta, estirado a su tamaño, con los botones
        /// encima si se piden.
        /// </summary>
        public void SetBackground(Bitmap fondo, bool dibujarBotones)
        {
            if (!Conectada)
                return;

            int ancho = Capability.screenWidth;
            int alto = Capability.screenHeight;
            using (Bitmap pantalla = new Bitmap(ancho, alto, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(pantalla))
                {
                    g.Clear(Color.White);
                    if (fondo != null)
                        g.DrawImage(fondo, new Rectangle(0, 0, ancho, alto));

                    if (dibujarBotones)
                    {
                        using (Font font = new Font("Segoe UI", 11, FontStyle.Bold))
                        {
                            foreach (var btn in Botones)
                            {
                                g.FillRectangle(Brushes.LightGray, btn.Bounds);
                                g.DrawRectangle(Pens.Black, btn.Bounds);
                                SizeF textSize = g.MeasureString(btn.Text, font);
                                g.DrawString(btn.Text, font, Brushes.Black,
                                    btn.Bounds.X + (btn.Bounds.Width - textSize.Width) / 2,
                                    btn.Bounds.Y + (btn.Bounds.Height - textSize.Height) / 2);
                            }
                        }
                    }
                }

                // Filas de ancho * 3 bytes sin el relleno de stride del bitmap
                byte[] datos = new byte[ancho * alto * 3];
                BitmapData bits = pantalla.LockBits(new Rectangle(0, 0, ancho, alto), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    for (int fila = 0; fila < alto; fila++)
                        Marshal.Copy(bits.Scan0 + fila * bits.Stride, datos, fila * ancho * 3, ancho * 3);
                }
                finally
                {
                    pantalla.UnlockBits(bits);
                }
                tablet.writeImage(ENCODING_MODE_24BIT, datos);
            }
        }

        /// <summary>
        /// Pasa coordenadas de la tableta a un área de ancho x alto, en proporción y sin
        /// desplazamiento.
        /// </summary>
        public PointF TabletToScreen(ushort x, ushort y, int ancho, int alto)
        {
            return new PointF((float)x * ancho / Capability.tabletMaxX, (float)y * alto / Capability.tabletMaxY);
        }

        private void Tablet_onPenData(IPenData penData)
        {
            try
            {
                PenDataReceived?.Invoke(this, new PenDataEventArgs(penData));
            }
            catch (Exception ex)
            {
                ReportError?.Invoke(this, ex);
            }
        }

        private void Tablet_onPenDataTimeCountSequence(IPenDataTimeCountSequence penData)
        {
            try
            {
                // El apoyo del lápiz sobre un botón lo pulsa una sola vez; ese apoyo, hasta que se
                // levanta el lápiz, no forma parte de la captura.
                if (lapizSobreBoton)
                {
                    lapizSobreBoton = penData.sw != 0;
                    return;
                }

                if (penData.sw != 0 && Botones.Any())
                {
                    Point enPantalla = Point.Round(TabletToScreen(penData.x, penData.y, Capability.screenWidth, Capability.screenHeight));
                    BotonTableta boton = Botones.FirstOrDefault(b => b.Bounds.Contains(enPantalla));
                    if (boton != null)
                    {
                        lapizSobreBoton = true;
                        BotonPresionado?.Invoke(this, boton.Id);
                        return;
                    }
                }

                penTimeData.Add(penData);
                PenDataReceived?.Invoke(this, new PenDataEventArgs(penData));
                PenTimeDataReceived?.Invoke(this, new PenTimeDataEventArgs(penData));
            }
            catch (Exception ex)
            {
                ReportError?.Invoke(this, ex);
            }
        }
    }
}
