/*
 * Groups capture options: multiple mode, a background colour or image chosen by FondoEsImagen,
 * button drawing, and pre and post capture flags.
 */
using dallalor.Core.Enums;
using System.Drawing;

namespace dallalor.Core.Dto
{
    public class TabletCapturaConfig
    {
        public bool EsMultiple { get; set; }
        public Color? FondoColor { get; set; }
        public Image FondoImagen { get; set; }
        public bool FondoEsImagen { get; set; }
        public bool DibujarBotones { get; set; }
        public bool CapturarInmaterialesPre { get; set; }
        public bool CapturarInmaterialesPost { get; set; }
        public MarcaTableta MarcaTableta { get; set; }

        /// <summary>
        /// FondoColor and FondoImagen start null, and EsMultiple and FondoEsImagen start false.
        /// </summary>
        public TabletCapturaConfig()
        {
            MarcaTableta = MarcaTableta.WACOM;
            CapturarInmaterialesPre = true;
            CapturarInmaterialesPost = true;
            DibujarBotones = false;
        }
    }
}
