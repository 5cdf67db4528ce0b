/*
 * Holds graph-wide summary numbers as public mutable fields: totals, averages, maxima and counts,
 * grouped by the Fisicos, Aereos and Perifericos kinds of hilos, some with Pre and Post variants.
 * No code here computes or checks any of these values; other code fills them, and Clone makes an
 * independent copy. Since every field is a value type or a nullable value type, the copy shares no
 * state with the source, and no call order is required.
 */
using System;

namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Summary results for a whole graph. The nullable fields are left null when a split before or
    /// after the writing does not apply.
    /// </summary>
    public class InformacionGrafo : ICloneable
    {
        /// <summary>
        /// Non-nullable fields start at 0 on a new instance, so a total that was never filled in
        /// cannot be told apart from a real total of zero.
        /// </summary>
        public double longitudTotalHilosFisicos;
        public double longitudTotalHilosAereos;
        public double longitudTotalHilosPerifericos;
        /// <summary>
        /// Nullable, unlike the three totals above. Code that reads it must handle null, for
        /// example with GetValueOrDefault() or a HasValue check, before doing arithmetic.
        /// </summary>
        public double? longitudTotalHilosPrePost;

        /// <summary>
        /// Pre and Post come in pairs for each measure. Nothing here keeps a pair consistent: one
        /// half can be null while the other holds a value, and neither is checked against the
        /// matching non-split total.
        /// </summary>
        public double? longitudTotalHilosAereosPre;
        public double? longitudTotalHilosAereosPost;

        public double? longitudTotalHilosPerifericosPre;
        public double? longitudTotalHilosPerifericosPost;
        /// <summary>
        /// Stands alone beside the per-kind totals. Nothing here links it to them or bounds it by
        /// them.
        /// </summary>
        public double longitudFaseMaxima;

        /// <summary>
        /// The duration fields follow the same layout as the length fields: three plain totals, a
        /// nullable PrePost total, and nullable Pre and Post pairs.
        /// </summary>
        public double duracionTotalHilosFisicos;
        public double duracionTotalHilosAereos;
        public double duracionTotalHilosPerifericos;
        public double? duracionTotalHilosPrePost;

        public double? duracionTotalHilosAereosPre;
        public double? duracionTotalHilosAereosPost;

        public double? duracionTotalHilosPerifericosPre;
        public double? duracionTotalHilosPerifericosPost;

        public double duracionFaseMaxima;
        /// <summary>
        /// Declared as long, while every other duration is a double. A fractional value has to be
        /// converted before it is stored here, and mixing it with the double durations promotes the
        /// result to double.
        /// </summary>
        public long duracionTotal;

        /// <summary>
        /// Average speeds per kind. The Pre and Post averages below are nullable, like their
        /// lengths and durations.
        /// </summary>
        public double velocidadPromedioHilosFisicos;
        public double velocidadPromedioHilosAereos;
        public double velocidadPromedioHilosPerifericos;

        public double? velocidadPromedioHilosAereosPre;
        public double? velocidadPromedioHilosAereosPost;

        public double? velocidadPromedioHilosPerifericosPre;
        public double? velocidadPromedioHilosPerifericosPost;
        public double velocidadPromedioTotal;
        /// <summary>
        /// A separate value from velocidadPromedioTotal. Nothing here derives one from the other,
        /// so each must be set on its own.
        /// </summary>
        public double velocidadMediasPromedioTotal;
        public double? velocidadPrePostPromedioTotal;


        /// <summary>
        /// Both the phase-level average and the maximum are non-nullable, so 0 is what a reader
        /// sees when they were never set.
        /// </summary>
        public double velocidadPromedioFaseMaxima;
        public double velocidadMaxima;

        /// <summary>
        /// The acceleration fields mirror the velocity group one for one, including the Medias and
        /// PrePost totals and the phase-level and maximum values.
        /// </summary>
        public double aceleracionPromedioHilosFisicos;
        public double aceleracionPromedioHilosAereos;
        public double aceleracionPromedioHilosPerifericos;

        public double? aceleracionPromedioHilosAereosPre;
        public double? aceleracionPromedioHilosAereosPost;

        public double? aceleracionPromedioHilosPerifericosPre;
        public double? aceleracionPromedioHilosPerifericosPost;
        public double aceleracionPromedioTotal;
        public double aceleracionMediasPromedioTotal;
        public double? aceleracionPrePostPromedioTotal;

        public double aceleracionPromedioFaseMaxima;
        public double aceleracionMaxima;

        /// <summary>
        /// The niv fields are int, not double. Any average stored here has no fractional part; an
        /// average of 2.7 has to be rounded or truncated to 2 or 3 before assignment.
        /// </summary>
        public int nivPromedioHilosFisicos;
        public int nivPromedioHilosAereos;
        public int nivPromedioHilosPerifericos;
        /// <summary>
        /// Only niv has a Medios entry. It is not nullable, unlike the PrePost entry that follows
        /// it.
        /// </summary>
        public int nivPromedioHilosMedios;
        public int? nivPromedioHilosPrePost;

        public int? nivPromedioHilosAereosPre;
        public int? nivPromedioHilosAereosPost;

        public int? nivPromedioHilosPerifericosPre;
        public int? nivPromedioHilosPerifericosPost;
        public int nivPromedioTotal;
        public int nivMaxima;

        /// <summary>
        /// Pressure has no Aereos, Perifericos or Pre/Post variants. Only the Fisicos average, the
        /// phase average and a maximum are kept.
        /// </summary>
        public double presionPromedioHilosFisicos;
        public double presionPromedioFaseMaxima;
        /// <summary>
        /// Stored as long while the pressure averages are double, so a fractional maximum cannot be
        /// held as is.
        /// </summary>
        public long presionMaxima;

        /// <summary>
        /// Counts are long. The three plain counts start at 0, and the Pre and Post counts start at
        /// null.
        /// </summary>
        public long cantidadTotalFasesFisicas;
        public long cantidadTotalFasesAereas;
        public long cantidadTotalFasesPerifericas;
        /// <summary>
        /// The declaration order here (AereasPre, PerifericasPre, AereasPost, PerifericasPost)
        /// differs from the Aereos-then-Perifericos pairing used above. Match names carefully when
        /// adding or reading fields.
        /// </summary>
        public long? cantidadTotalFasesAereasPre;
        public long? cantidadTotalFasesPerifericasPre;
        public long? cantidadTotalFasesAereasPost;
        public long? cantidadTotalFasesPerifericasPost;

        #region ICloneable
        /// <summary>
        /// Every field is copied. A field added to the class must also be added here, or it is lost whenever a Grafo
        /// is cloned.
        /// </summary>
        public object Clone()
        {
            // Copies through an object initializer. Assignment order does not matter because each
            // line reads only from this. A nullable field copies as null, not 0, so the clone
            // keeps the not-applicable state. Callers receive object and must cast back to
            // InformacionGrafo. A future reference-type field would need its own copy here, or
            // both instances would share it.
            return new InformacionGrafo()
            {
                longitudTotalHilosFisicos = this.longitudTotalHilosFisicos,
                longitudTotalHilosAereos = this.longitudTotalHilosAereos,
                longitudTotalHilosPerifericos = this.longitudTotalHilosPerifericos,
                longitudFaseMaxima = this.longitudFaseMaxima,
                longitudTotalHilosAereosPre = this.longitudTotalHilosAereosPre,
                longitudTotalHilosAereosPost = this.longitudTotalHilosAereosPost,
                longitudTotalHilosPrePost = this.longitudTotalHilosPrePost,
                longitudTotalHilosPerifericosPre = this.longitudTotalHilosPerifericosPre,
                longitudTotalHilosPerifericosPost = this.longitudTotalHilosPerifericosPost,
                duracionTotalHilosFisicos = this.duracionTotalHilosFisicos,
                duracionTotalHilosAereos = this.duracionTotalHilosAereos,
                duracionTotalHilosPerifericos = this.duracionTotalHilosPerifericos,
                duracionFaseMaxima = this.duracionFaseMaxima,
                duracionTotal = this.duracionTotal,
                duracionTotalHilosPrePost = this.duracionTotalHilosPrePost,
                duracionTotalHilosAereosPre = this.duracionTotalHilosAereosPre,
                duracionTotalHilosAereosPost = this.duracionTotalHilosAereosPost,
                duracionTotalHilosPerifericosPre = this.duracionTotalHilosPerifericosPre,
                duracionTotalHilosPerifericosPost = this.duracionTotalHilosPerifericosPost,
                velocidadPromedioHilosFisicos = this.velocidadPromedioHilosFisicos,
                velocidadPromedioHilosAereos = this.velocidadPromedioHilosAereos,
                velocidadPromedioHilosPerifericos = this.velocidadPromedioHilosPerifericos,
                velocidadPromedioTotal = this.velocidadPromedioTotal,
                velocidadPromedioFaseMaxima = this.velocidadPromedioFaseMaxima,
                velocidadMaxima = this.velocidadMaxima,
                velocidadPromedioHilosAereosPre = this.velocidadPromedioHilosAereosPre,
                velocidadPromedioHilosAereosPost = this.velocidadPromedioHilosAereosPost,
                velocidadPromedioHilosPerifericosPre = this.velocidadPromedioHilosPerifericosPre,
                velocidadPromedioHilosPerifericosPost = this.velocidadPromedioHilosPerifericosPost,
                aceleracionPromedioHilosFisicos = this.aceleracionPromedioHilosFisicos,
                aceleracionPromedioHilosAereos = this.aceleracionPromedioHilosAereos,
                aceleracionPromedioHilosPerifericos = this.aceleracionPromedioHilosPerifericos,
                aceleracionPromedioTotal = this.aceleracionPromedioTotal,
                aceleracionPromedioFaseMaxima = this.aceleracionPromedioFaseMaxima,
                aceleracionMaxima = this.aceleracionMaxima,
                aceleracionPromedioHilosAereosPre = this.aceleracionPromedioHilosAereosPre,
                aceleracionPromedioHilosAereosPost = this.aceleracionPromedioHilosAereosPost,
                aceleracionPromedioHilosPerifericosPre = this.aceleracionPromedioHilosPerifericosPre,
                aceleracionPromedioHilosPerifericosPost = this.aceleracionPromedioHilosPerifericosPost,
                nivPromedioHilosFisicos = this.nivPromedioHilosFisicos,
                nivPromedioHilosAereos = this.nivPromedioHilosAereos,
                nivPromedioHilosPerifericos = this.nivPromedioHilosPerifericos,
                nivPromedioTotal = this.nivPromedioTotal,
                nivMaxima = this.nivMaxima,
                nivPromedioHilosAereosPre = this.nivPromedioHilosAereosPre,
                nivPromedioHilosAereosPost = this.nivPromedioHilosAereosPost,
                nivPromedioHilosPerifericosPre = this.nivPromedioHilosPerifericosPre,
                nivPromedioHilosPerifericosPost = this.nivPromedioHilosPerifericosPost,
                presionPromedioHilosFisicos = this.presionPromedioHilosFisicos,
                presionPromedioFaseMaxima = this.presionPromedioFaseMaxima,
                presionMaxima = this.presionMaxima,
                cantidadTotalFasesFisicas = this.cantidadTotalFasesFisicas,
                cantidadTotalFasesAereas = this.cantidadTotalFasesAereas,
                cantidadTotalFasesPerifericas = this.cantidadTotalFasesPerifericas,
                velocidadMediasPromedioTotal = this.velocidadMediasPromedioTotal,
                velocidadPrePostPromedioTotal = this.velocidadPrePostPromedioTotal,
                aceleracionMediasPromedioTotal = this.aceleracionMediasPromedioTotal,
                aceleracionPrePostPromedioTotal = this.aceleracionPrePostPromedioTotal,
                nivPromedioHilosMedios = this.nivPromedioHilosMedios,
                nivPromedioHilosPrePost = this.nivPromedioHilosPrePost,
                cantidadTotalFasesAereasPre = this.cantidadTotalFasesAereasPre,
                cantidadTotalFasesPerifericasPre = this.cantidadTotalFasesPerifericasPre,
                cantidadTotalFasesAereasPost = this.cantidadTotalFasesAereasPost,
                cantidadTotalFasesPerifericasPost = this.cantidadTotalFasesPerifericasPost,
            };
        }
        #endregion
    }
}
