/*
 * Bundles settings for reading separated fields: an ordered column list, first row, separator,
 * unit enums, tablet origin and corner, and an optional pressure transformation value.
 */
using dallalor.Core.Enums;
using System.Collections.Generic;

namespace dallalor.Core.Dto
{
    public class ConfigLecturaCampos
    {
        public List<IdValor> OrdenCampos { get; set; }
        public int FilaInicial { get; set; }
        public char CaracterSeparador { get; set; }
        public bool ReiniciarTiempo { get; set; }
        public bool IncluirCabecera { get; set; }
        public bool EsRelativo { get; set; }
        public MarcaTableta OrigenCaptura { get; set; }
        public AppImportacionEnum AppImportacion { get; set; }
        public PuntosUnidadMedida UnidadMedidaPunto { get; set; }
        public TiempoUnidadMedida UnidadMedidaTiempo { get; set; }
        public PresionUnidadMedida UnidadMedidaPresion { get; set; }
        public TabletaUbicacionCoordenadaInicial TabletaUbicacionCoordenadaInicial { get; set; }
        public decimal? PresionValorTransformacion { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public ConfigLecturaCampos()
        {
            // Only some properties get values here. UnidadMedidaTiempo and AppImportacion stay at
            // 0, which matches no member of their enums. TabletaUbicacionCoordenadaInicial is
            // ARRIBA_IZQUIERDA and PresionValorTransformacion is null.
            OrdenCampos = new List<IdValor>();
            FilaInicial = 1;
            CaracterSeparador = ';';
            IncluirCabecera = false;
            EsRelativo = false;
            UnidadMedidaPunto = PuntosUnidadMedida.CM;
            UnidadMedidaPresion = PresionUnidadMedida.NIVELES_TABLETA;
            OrigenCaptura = MarcaTableta.DESCONOCIDA;
        }
    }
}
