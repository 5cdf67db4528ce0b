// Stand-in for the device side of the Wacom STU SDK (the wgssSTU COM library: UsbDevices,
// IUsbDevice, Tablet), which needs the Wacom driver and an STU tablet on USB. Its classes implement
// the SDK interfaces that Core's src/wgssSTU/WacomSDK.cs declares (ICapability, IInformation,
// IPenDataTimeCountSequence): that file is built into this project with it.
// No tablet is attached until one is plugged in with TabletaSimulada.Enchufar(); the pen samples
// it delivers are only those fed to it with Lapiz(...): nothing is canned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace wgssSTU
{
    public interface IUsbDevice
    {
        ushort idVendor { get; }
        ushort idProduct { get; }
        string fileName { get; }
    }

    public interface IErrorCode
    {
        int value { get; }
        string message { get; }
    }

    public delegate void ITabletEvents2_onPenDataEventHandler(IPenData penData);
    public delegate void ITabletEvents2_onPenDataTimeCountSequenceEventHandler(IPenDataTimeCountSequence penDataTimeCountSequence);

    /// <summary>
    /// The STU tablets attached over USB when the list is created.
    /// </summary>
    public class UsbDevices
    {
        private readonly List<IUsbDevice> dispositivos;

        public UsbDevices()
        {
            dispositivos = TabletaSimulada.Enchufadas.Cast<IUsbDevice>().ToList();
        }

        public int Count => dispositivos.Count;

        public IUsbDevice this[int index] => dispositivos[index];
    }

    /// <summary>
    /// A connection to one STU tablet: its capability and information, its modes, its screen,
    /// and the pen reports it sends.
    /// </summary>
    public class Tablet
    {
        private TabletaSimulada dispositivo;

        public event ITabletEvents2_onPenDataEventHandler onPenData;
        public event ITabletEvents2_onPenDataTimeCountSequenceEventHandler onPenDataTimeCountSequence;

        public IErrorCode usbConnect(IUsbDevice usbDevice, bool exclusiveLock)
        {
            var tableta = usbDevice as TabletaSimulada;
            if (tableta == null || !TabletaSimulada.Enchufadas.Contains(tableta))
                return new CodigoError(1, "Device not found");
            if (tableta.Conexion != null && tableta.Conexion != this)
                return new CodigoError(2, "Device in use");

            dispositivo = tableta;
            tableta.Conexion = this;
            return new CodigoError(0, "");
        }

        public void disconnect()
        {
            if (dispositivo != null && dispositivo.Conexion == this)
                dispositivo.Conexion = null;
            dispositivo = null;
        }

        public bool isConnected() => dispositivo != null;

        public ICapability getCapability() => Conectado().Capacidad;

        public IInformation getInformation() => Conectado().Informacion;

        public void setPenDataOptionMode(byte penDataOptionMode) => Conectado().ModoDatosLapiz = penDataOptionMode;

        public void setInkingMode(byte inkingMode) => Conectado().ModoTinta = inkingMode;

        public void setClearScreen() => Conectado().Pantalla = null;

        /// <summary>
        /// encodingMode 4 is 24-bit colour: screenWidth x screenHeight pixels, three bytes each.
        /// </summary>
        public void writeImage(byte encodingMode, byte[] imageData)
        {
            var tableta = Conectado();
            if (imageData == null || imageData.Length != tableta.Capacidad.screenWidth * tableta.Capacidad.screenHeight * 3)
                throw new ArgumentException("Image data does not match the screen size");
            tableta.Pantalla = imageData;
        }

        internal void Entregar(DatosLapiz datos)
        {
            // With the time count and sequence option mode the tablet sends its timed reports;
            // otherwise the plain pen data reports.
            if (dispositivo.ModoDatosLapiz == 3)
                onPenDataTimeCountSequence?.Invoke(datos);
            else
                onPenData?.Invoke(datos);
        }

        private TabletaSimulada Conectado()
        {
            if (dispositivo == null)
                throw new InvalidOperationException("Tablet not connected");
            return dispositivo;
        }
    }

    /// <summary>
    /// A simulated STU tablet on USB. Plug it in, then feed it pen samples: each goes to the
    /// connected Tablet as the real device's report would.
    /// </summary>
    public class TabletaSimulada : IUsbDevice
    {
        internal static readonly List<TabletaSimulada> Enchufadas = new List<TabletaSimulada>();

        internal Tablet Conexion;
        internal byte ModoDatosLapiz;
        internal byte ModoTinta;
        internal ushort Tiempo;
        internal ushort Secuencia;

        public CapacidadSimulada Capacidad { get; }
        public InformacionSimulada Informacion { get; }

        /// <summary>
        /// The last image written to the tablet screen (24-bit), null when cleared.
        /// </summary>
        public byte[] Pantalla { get; internal set; }

        public bool Conectada => Conexion != null;

        public ushort idVendor => 0x056a;
        public ushort idProduct => 0x00a5;
        public string fileName => "\\\\?\\usb#vid_056a&pid_00a5#simulada";

        private TabletaSimulada(string modelo, ushort maxX, ushort maxY, ushort maxPresion, ushort anchoPantalla, ushort altoPantalla)
        {
            Informacion = new InformacionSimulada(modelo);
            Capacidad = new CapacidadSimulada(maxX, maxY, maxPresion, anchoPantalla, altoPantalla);
        }

        /// <summary>
        /// Plugs in a tablet; the defaults are those of an STU-530.
        /// </summary>
        public static TabletaSimulada Enchufar(string modelo = "STU-530", ushort maxX = 10800, ushort maxY = 6480, ushort maxPresion = 1023,
                                               ushort anchoPantalla = 800, ushort altoPantalla = 480)
        {
            var tableta = new TabletaSimulada(modelo, maxX, maxY, maxPresion, anchoPantalla, altoPantalla);
            Enchufadas.Add(tableta);
            return tableta;
        }

        public void Desenchufar()
        {
            Conexion?.disconnect();
            Enchufadas.Remove(this);
        }

        /// <summary>
        /// One pen report: position in tablet units, pressure (0 while hovering), whether the pen
        /// is within range, and the milliseconds since the previous report (the STU reports every
        /// 5 ms). Reports reach the host only while a Tablet is connected.
        /// </summary>
        public void Lapiz(ushort x, ushort y, ushort presion, bool enRango = true, ushort milisegundos = 5)
        {
            Tiempo = (ushort)(Tiempo + milisegundos);
            Secuencia = (ushort)(Secuencia + 1);
            Conexion?.Entregar(new DatosLapiz(enRango, (byte)(presion > 0 ? 1 : 0), presion, x, y, Tiempo, Secuencia));
        }
    }

    public class CapacidadSimulada : ICapability
    {
        public CapacidadSimulada(ushort maxX, ushort maxY, ushort maxPresion, ushort anchoPantalla, ushort altoPantalla)
        {
            tabletMaxX = maxX;
            tabletMaxY = maxY;
            tabletMaxPressure = maxPresion;
            screenWidth = anchoPantalla;
            screenHeight = altoPantalla;
        }

        public ushort tabletMaxX { get; }
        public ushort tabletMaxY { get; }
        public ushort tabletMaxPressure { get; }
        public ushort screenWidth { get; }
        public ushort screenHeight { get; }
    }

    public class InformacionSimulada : IInformation
    {
        public InformacionSimulada(string modelo) { modelName = modelo; }

        public string modelName { get; }
    }

    public class DatosLapiz : IPenDataTimeCountSequence
    {
        public DatosLapiz(bool rdy, byte sw, ushort pressure, ushort x, ushort y, ushort timeCount, ushort sequence)
        {
            this.rdy = rdy;
            this.sw = sw;
            this.pressure = pressure;
            this.x = x;
            this.y = y;
            this.timeCount = timeCount;
            this.sequence = sequence;
        }

        public bool rdy { get; }
        public byte sw { get; }
        public ushort pressure { get; }
        public ushort x { get; }
        public ushort y { get; }
        public ushort timeCount { get; }
        public ushort sequence { get; }
    }

    internal class CodigoError : IErrorCode
    {
        public CodigoError(int valor, string mensaje) { value = valor; message = mensaje; }

        public int value { get; }
        public string message { get; }
    }
}
