/*
 * Exposes the property names of the internal Resource class as public string constants, so code
 * outside the assembly can look entries up by name; nameof makes each constant equal its own
 * property name and stops compiling if that property is renamed or removed.
 */
using dallalor.Core.Resources;

namespace dallalor.Core
{
    /// <summary>
    /// Nombres de las claves de Resource que usan las pantallas fuera de Core (Resource es interno).
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Each value is the key string itself, e.g. lblHilo_Titulo holds "lblHilo_Titulo".
        /// </summary>
        public const string lblHilo_Titulo = nameof(Resource.lblHilo_Titulo);
        public const string lblIndVelo = nameof(Resource.lblIndVelo);
        public const string lblIndAcel = nameof(Resource.lblIndAcel);
        public const string lblIndNiv = nameof(Resource.lblIndNiv);
        public const string lblIndNivLongitud = nameof(Resource.lblIndNivLongitud);
        public const string lblTiempoTotal = nameof(Resource.lblTiempoTotal);
        public const string lblTituloPresion = nameof(Resource.lblTituloPresion);
        public const string lblIndNip = nameof(Resource.lblIndNip);
        public const string lblIndNipLongitud = nameof(Resource.lblIndNipLongitud);
        public const string dgvResumenVerificacionVariables = nameof(Resource.dgvResumenVerificacionVariables);
        public const string lblMinMax = nameof(Resource.lblMinMax);
        public const string lblPorcentajeTolerancia = nameof(Resource.lblPorcentajeTolerancia);
        public const string lblVerificacion = nameof(Resource.lblVerificacion);
    }
}
