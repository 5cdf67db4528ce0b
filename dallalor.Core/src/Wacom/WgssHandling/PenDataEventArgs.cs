using System;
using wgssSTU;

namespace dallalor.Core.Wacom.WgssHandling
{
    /// <summary>
    /// Una muestra simple del lápiz recibida de la tableta (coordenadas de la tableta).
    /// </summary>
    public class PenDataEventArgs : EventArgs
    {
        public PenDataEventArgs(IPenData datos)
        {
            Datos = datos;
        }

        public IPenData Datos { get; }
        public ushort X => Datos.x;
        public ushort Y => Datos.y;
        public bool IsDown => Datos.sw != 0;
    }

    /// <summary>
    /// Una muestra del lápiz con marca de tiempo y secuencia (coordenadas de la tableta).
    /// </summary>
    public class PenTimeDataEventArgs : EventArgs
    {
        public PenTimeDataEventArgs(IPenDataTimeCountSequence datos)
        {
            Datos = datos;
        }

        public IPenDataTimeCountSequence Datos { get; }
        public ushort X => Datos.x;
        public ushort Y => Datos.y;
        public bool IsDown => Datos.sw != 0;
    }
}
