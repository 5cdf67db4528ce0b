/*
 * Holds summary statistics for one graph as public fields grouped by length, duration, speed,
 * acceleration, the two level measures, pressure and phase counts. It computes nothing: outside
 * code assigns every value, and a new instance starts with 0 in each non-nullable field and null
 * in each nullable one. The nullable fields let an unassigned value stay distinct from a real 0.
 * Clone copies every field into a new instance.
 */
using System;

namespace dallalor.Core.Models
{
    /// <summary>
    /// Clone returns object, as ICloneable requires, so callers cast it back. Any field added here
    /// must also be added to Clone, or copies will silently carry 0 or null for it.
    /// </summary>
    public class InformacionGrafo : ICloneable
    {
        #region Longitud

        /// <summary>
        /// The three plain totals start at 0; nothing here relates them to each other or to
        /// longitudFaseMaxima, so their consistency depends on the code that fills them.
        /// </summary>
        public double longitudTotalHilosFisicos;

        public double longitudTotalHilosAereos;

        public double longitudTotalHilosPerifericos;

        /// <summary>
        /// Nullable: null means no value was assigned and survives Clone, while 0 is an assigned
        /// value. This PrePost total is a single field, unlike the separate Pre and Post halves
        /// below.
        /// </summary>
        public double? longitudTotalHilosPrePost;

        /// <summary>
        /// Aereos and Perifericos each have a Pre half and a Post half, both nullable and
        /// independent; either may be null while the other holds a value.
        /// </summary>
        public double? longitudTotalHilosAereosPre;

        public double? longitudTotalHilosAereosPost;

        public double? longitudTotalHilosPerifericosPre;

        public double? longitudTotalHilosPerifericosPost;

        public double longitudFaseMaxima; // Longitud máxima de la fase dentro del grafo

        #endregion Longitud

        #region Duracion

        /// <summary>
        /// The duration totals are doubles, unlike duracionTotal further down, which is a
        /// whole-number long.
        /// </summary>
        public double duracionTotalHilosFisicos;

        public double duracionTotalHilosAereos;

        public double duracionTotalHilosPerifericos;

        /// <summary>
        /// Nullable like its longitud counterpart, so null and 0 stay distinct through Clone.
        /// </summary>
        public double? duracionTotalHilosPrePost;

        public double? duracionTotalHilosAereosPre;

        public double? duracionTotalHilosAereosPost;

        public double? duracionTotalHilosPerifericosPre;

        public double? duracionTotalHilosPerifericosPost;

        public double duracionFaseMaxima; // Duración máxima de la fase dentro del grafo

        /// <summary>
        /// As a long it holds whole milliseconds only; a fractional value must be rounded or cast
        /// when it is assigned.
        /// </summary>
        public long duracionTotal; // Duración total de mediciones dentro del Grafo en milisegundos

        #endregion Duracion

        #region Velocidad

        /// <summary>
        /// The per-kind average speeds are stored independently, and this class does not derive
        /// velocidadPromedioTotal from them.
        /// </summary>
        public double velocidadPromedioHilosFisicos;

        public double velocidadPromedioHilosAereos;

        public double velocidadPromedioHilosPerifericos;

        /// <summary>
        /// Speed has Pre and Post halves only for Aereos and Perifericos; there is no per-kind
        /// PrePost speed, only the combined velocidadPrePostPromedioTotal.
        /// </summary>
        public double? velocidadPromedioHilosAereosPre;

        public double? velocidadPromedioHilosAereosPost;

        public double? velocidadPromedioHilosPerifericosPre;

        public double? velocidadPromedioHilosPerifericosPost;

        /// <summary>
        /// Two separate overall averages are kept, velocidadPromedioTotal and
        /// velocidadMediasPromedioTotal; this class computes neither and only stores what is
        /// assigned.
        /// </summary>
        public double velocidadPromedioTotal;

        public double velocidadMediasPromedioTotal;

        /// <summary>
        /// The only nullable overall speed; null marks that no value was assigned, which differs
        /// from 0.
        /// </summary>
        public double? velocidadPrePostPromedioTotal;

        public double velocidadPromedioFaseMaxima; // Velocidad promedio de la fase dentro del grafo

        /// <summary>
        /// Stored apart from velocidadPromedioFaseMaxima; nothing here keeps the maximum at or
        /// above any average.
        /// </summary>
        public double velocidadMaxima; // Velocidad máxima de la fase dentro del grafo

        #endregion Velocidad

        #region Aceleracion

        /// <summary>
        /// The acceleration fields mirror the speed group one for one: three per-kind averages,
        /// four nullable Pre/Post halves, two overall averages, one nullable PrePost total, a phase
        /// average and a maximum.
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

        /// <summary>
        /// Nullable, so an unassigned PrePost acceleration stays null rather than reading as 0.
        /// </summary>
        public double? aceleracionPrePostPromedioTotal;

        public double aceleracionPromedioFaseMaxima; // Aceleración promedio de la fase dentro del grafo

        public double aceleracionMaxima; // Aceleración máxima de las mediciones

        #endregion Aceleracion

        #region NivelPluma

        /// <summary>
        /// The Nivel Pluma averages are ints, so a computed average such as 2.6 must be converted
        /// when stored: an explicit (int) cast gives 2, and (int)Math.Round gives 3.
        /// </summary>
        public int nivPromedioHilosFisicos;

        public int nivPromedioHilosAereos;

        public int nivPromedioHilosPerifericos;

        /// <summary>
        /// HilosMedios fields appear only in the two level groups; longitud, duracion, velocidad
        /// and aceleracion have no HilosMedios field.
        /// </summary>
        public int nivPromedioHilosMedios;

        /// <summary>
        /// Nullable ints: null and 0 stay distinct, and Clone copies null as null.
        /// </summary>
        public int? nivPromedioHilosPrePost;

        public int? nivPromedioHilosAereosPre;

        public int? nivPromedioHilosAereosPost;

        public int? nivPromedioHilosPerifericosPre;

        public int? nivPromedioHilosPerifericosPost;

        public int nivPromedioTotal;

        /// <summary>
        /// An int like the averages, so the maximum is also a whole number.
        /// </summary>
        public int nivMaxima;

        /// <summary>
        /// The nivLongitud fields repeat the niv layout as doubles, so they keep fractions that the
        /// int niv averages cannot.
        /// </summary>
        public double nivLongitudPromedioHilosFisicos;

        public double nivLongitudPromedioHilosAereos;

        public double nivLongitudPromedioHilosPerifericos;

        public double nivLongitudPromedioHilosMedios;

        public double? nivLongitudPromedioHilosPrePost;

        public double? nivLongitudPromedioHilosAereosPre;

        public double? nivLongitudPromedioHilosAereosPost;

        public double? nivLongitudPromedioHilosPerifericosPre;

        public double? nivLongitudPromedioHilosPerifericosPost;

        public double nivLongitudPromedioTotal;

        public double nivLongitudMaxima;

        #endregion NivelPluma

        #region NivelLapiz

        /// <summary>
        /// The Nivel Lapiz averages are doubles, unlike the int Nivel Pluma averages above, so
        /// values cannot move between the two groups without conversion.
        /// </summary>
        public double nipPromedioHilosFisicos;

        public double nipPromedioHilosAereos;

        public double nipPromedioHilosPerifericos;

        public double nipPromedioHilosMedios;

        /// <summary>
        /// Nullable doubles; null means unassigned, which Clone preserves.
        /// </summary>
        public double? nipPromedioHilosPrePost;

        public double? nipPromedioHilosAereosPre;

        public double? nipPromedioHilosAereosPost;

        public double? nipPromedioHilosPerifericosPre;

        public double? nipPromedioHilosPerifericosPost;

        public double nipPromedioTotal;

        /// <summary>
        /// nipMaxima is an int even though the nip averages are doubles; assigning a double maximum
        /// needs an explicit cast, which drops the fraction.
        /// </summary>
        public int nipMaxima;

        /// <summary>
        /// The nipLongitud fields match the nivLongitud layout field for field, all as doubles.
        /// </summary>
        public double nipLongitudPromedioHilosFisicos;

        public double nipLongitudPromedioHilosAereos;

        public double nipLongitudPromedioHilosPerifericos;

        public double nipLongitudPromedioHilosMedios;

        public double? nipLongitudPromedioHilosPrePost;

        public double? nipLongitudPromedioHilosAereosPre;

        public double? nipLongitudPromedioHilosAereosPost;

        public double? nipLongitudPromedioHilosPerifericosPre;

        public double? nipLongitudPromedioHilosPerifericosPost;

        public double nipLongitudPromedioTotal;

        public double nipLongitudMaxima;

        #endregion NivelLapiz

        #region Presion

        /// <summary>
        /// Pressure has no Aereos or Perifericos breakdown: there is only the Fisicos average, a
        /// phase average and a maximum.
        /// </summary>
        public double presionPromedioHilosFisicos;
        public double presionPromedioFaseMaxima; // Presión promedio de la fase dentro del grafo
        /// <summary>
        /// A long, matching Punto.Presion, which is also a long; the pressure averages above are
        /// doubles and can hold fractions.
        /// </summary>
        public long presionMaxima; // Presión máxima de las mediciones

        #endregion Presion

        #region Fase

        /// <summary>
        /// Phase counts are longs that start at 0; the totals here are non-nullable, while the Pre
        /// and Post counts below are nullable.
        /// </summary>
        public long cantidadTotalFasesFisicas;
        public long cantidadTotalFasesAereas;
        public long cantidadTotalFasesPerifericas;
        /// <summary>
        /// The Medias counts exist only for aereas and perifericas, with no fisicas counterpart.
        /// </summary>
        public long cantidadFasesAereasMedias;
        public long cantidadFasesPerifericasMedias;
        /// <summary>
        /// Null here means no count was assigned, which is different from a count of zero.
        /// </summary>
        public long? cantidadTotalFasesAereasPre;
        public long? cantidadTotalFasesPerifericasPre;
        public long? cantidadTotalFasesAereasPost;
        public long? cantidadTotalFasesPerifericasPost;

        #endregion Fase

        #region Clone

        /// <summary>
        /// Copies all 99 fields by plain assignment in declaration order. None is a reference type,
        /// so the copy shares no state, and later changes to either object leave the other
        /// untouched.
        /// </summary>
        public object Clone()
        {
            // Nullable fields are copied as they are, so a null in the source stays null in the
            // copy.
            return new InformacionGrafo()
            {
                // Longitud
                longitudTotalHilosFisicos = this.longitudTotalHilosFisicos,
                longitudTotalHilosAereos = this.longitudTotalHilosAereos,
                longitudTotalHilosPerifericos = this.longitudTotalHilosPerifericos,
                longitudTotalHilosPrePost = this.longitudTotalHilosPrePost,
                longitudTotalHilosAereosPre = this.longitudTotalHilosAereosPre,
                longitudTotalHilosAereosPost = this.longitudTotalHilosAereosPost,
                longitudTotalHilosPerifericosPre = this.longitudTotalHilosPerifericosPre,
                longitudTotalHilosPerifericosPost = this.longitudTotalHilosPerifericosPost,
                longitudFaseMaxima = this.longitudFaseMaxima,

                // Duracion
                duracionTotalHilosFisicos = this.duracionTotalHilosFisicos,
                duracionTotalHilosAereos = this.duracionTotalHilosAereos,
                duracionTotalHilosPerifericos = this.duracionTotalHilosPerifericos,
                duracionTotalHilosPrePost = this.duracionTotalHilosPrePost,
                duracionTotalHilosAereosPre = this.duracionTotalHilosAereosPre,
                duracionTotalHilosAereosPost = this.duracionTotalHilosAereosPost,
                duracionTotalHilosPerifericosPre = this.duracionTotalHilosPerifericosPre,
                duracionTotalHilosPerifericosPost = this.duracionTotalHilosPerifericosPost,
                duracionFaseMaxima = this.duracionFaseMaxima,
                duracionTotal = this.duracionTotal,

                // Velocidad
                velocidadPromedioHilosFisicos = this.velocidadPromedioHilosFisicos,
                velocidadPromedioHilosAereos = this.velocidadPromedioHilosAereos,
                velocidadPromedioHilosPerifericos = this.velocidadPromedioHilosPerifericos,
                velocidadPromedioHilosAereosPre = this.velocidadPromedioHilosAereosPre,
                velocidadPromedioHilosAereosPost = this.velocidadPromedioHilosAereosPost,
                velocidadPromedioHilosPerifericosPre = this.velocidadPromedioHilosPerifericosPre,
                velocidadPromedioHilosPerifericosPost = this.velocidadPromedioHilosPerifericosPost,
                velocidadPromedioTotal = this.velocidadPromedioTotal,
                velocidadMediasPromedioTotal = this.velocidadMediasPromedioTotal,
                velocidadPrePostPromedioTotal = this.velocidadPrePostPromedioTotal,
                velocidadPromedioFaseMaxima = this.velocidadPromedioFaseMaxima,
                velocidadMaxima = this.velocidadMaxima,

                // Aceleracion
                aceleracionPromedioHilosFisicos = this.aceleracionPromedioHilosFisicos,
                aceleracionPromedioHilosAereos = this.aceleracionPromedioHilosAereos,
                aceleracionPromedioHilosPerifericos = this.aceleracionPromedioHilosPerifericos,
                aceleracionPromedioHilosAereosPre = this.aceleracionPromedioHilosAereosPre,
                aceleracionPromedioHilosAereosPost = this.aceleracionPromedioHilosAereosPost,
                aceleracionPromedioHilosPerifericosPre = this.aceleracionPromedioHilosPerifericosPre,
                aceleracionPromedioHilosPerifericosPost = this.aceleracionPromedioHilosPerifericosPost,
                aceleracionPromedioTotal = this.aceleracionPromedioTotal,
                aceleracionMediasPromedioTotal = this.aceleracionMediasPromedioTotal,
                aceleracionPrePostPromedioTotal = this.aceleracionPrePostPromedioTotal,
                aceleracionPromedioFaseMaxima = this.aceleracionPromedioFaseMaxima,
                aceleracionMaxima = this.aceleracionMaxima,

                // Nivel Pluma
                nivPromedioHilosFisicos = this.nivPromedioHilosFisicos,
                nivPromedioHilosAereos = this.nivPromedioHilosAereos,
                nivPromedioHilosPerifericos = this.nivPromedioHilosPerifericos,
                nivPromedioHilosMedios = this.nivPromedioHilosMedios,
                nivPromedioHilosPrePost = this.nivPromedioHilosPrePost,
                nivPromedioHilosAereosPre = this.nivPromedioHilosAereosPre,
                nivPromedioHilosAereosPost = this.nivPromedioHilosAereosPost,
                nivPromedioHilosPerifericosPre = this.nivPromedioHilosPerifericosPre,
                nivPromedioHilosPerifericosPost = this.nivPromedioHilosPerifericosPost,
                nivPromedioTotal = this.nivPromedioTotal,
                nivMaxima = this.nivMaxima,

                nivLongitudPromedioHilosFisicos = this.nivLongitudPromedioHilosFisicos,
                nivLongitudPromedioHilosAereos = this.nivLongitudPromedioHilosAereos,
                nivLongitudPromedioHilosPerifericos = this.nivLongitudPromedioHilosPerifericos,
                nivLongitudPromedioHilosMedios = this.nivLongitudPromedioHilosMedios,
                nivLongitudPromedioHilosPrePost = this.nivLongitudPromedioHilosPrePost,
                nivLongitudPromedioHilosAereosPre = this.nivLongitudPromedioHilosAereosPre,
                nivLongitudPromedioHilosAereosPost = this.nivLongitudPromedioHilosAereosPost,
                nivLongitudPromedioHilosPerifericosPre = this.nivLongitudPromedioHilosPerifericosPre,
                nivLongitudPromedioHilosPerifericosPost = this.nivLongitudPromedioHilosPerifericosPost,
                nivLongitudPromedioTotal = this.nivLongitudPromedioTotal,
                nivLongitudMaxima = this.nivLongitudMaxima,

                // Nivel Lapiz

                nipPromedioHilosFisicos = this.nipPromedioHilosFisicos,
                nipPromedioHilosAereos = this.nipPromedioHilosAereos,
                nipPromedioHilosPerifericos = this.nipPromedioHilosPerifericos,
                nipPromedioHilosMedios = this.nipPromedioHilosMedios,
                nipPromedioHilosPrePost = this.nipPromedioHilosPrePost,
                nipPromedioHilosAereosPre = this.nipPromedioHilosAereosPre,
                nipPromedioHilosAereosPost = this.nipPromedioHilosAereosPost,
                nipPromedioHilosPerifericosPre = this.nipPromedioHilosPerifericosPre,
                nipPromedioHilosPerifericosPost = this.nipPromedioHilosPerifericosPost,
                nipPromedioTotal = this.nipPromedioTotal,
                nipMaxima = this.nipMaxima,

                nipLongitudPromedioHilosFisicos = this.nipLongitudPromedioHilosFisicos,
                nipLongitudPromedioHilosAereos = this.nipLongitudPromedioHilosAereos,
                nipLongitudPromedioHilosPerifericos = this.nipLongitudPromedioHilosPerifericos,
                nipLongitudPromedioHilosMedios = this.nipLongitudPromedioHilosMedios,
                nipLongitudPromedioHilosPrePost = this.nipLongitudPromedioHilosPrePost,
                nipLongitudPromedioHilosAereosPre = this.nipLongitudPromedioHilosAereosPre,
                nipLongitudPromedioHilosAereosPost = this.nipLongitudPromedioHilosAereosPost,
                nipLongitudPromedioHilosPerifericosPre = this.nipLongitudPromedioHilosPerifericosPre,
                nipLongitudPromedioHilosPerifericosPost = this.nipLongitudPromedioHilosPerifericosPost,
                nipLongitudPromedioTotal = this.nipLongitudPromedioTotal,
                nipLongitudMaxima = this.nipLongitudMaxima,

                // Presión
                presionPromedioHilosFisicos = this.presionPromedioHilosFisicos,
                presionPromedioFaseMaxima = this.presionPromedioFaseMaxima,
                presionMaxima = this.presionMaxima,

                // Fase
                cantidadTotalFasesFisicas = this.cantidadTotalFasesFisicas,
                cantidadTotalFasesAereas = this.cantidadTotalFasesAereas,
                cantidadTotalFasesPerifericas = this.cantidadTotalFasesPerifericas,
                cantidadFasesAereasMedias = this.cantidadFasesAereasMedias,
                cantidadFasesPerifericasMedias = this.cantidadFasesPerifericasMedias,
                cantidadTotalFasesAereasPre = this.cantidadTotalFasesAereasPre,
                cantidadTotalFasesPerifericasPre = this.cantidadTotalFasesPerifericasPre,
                cantidadTotalFasesAereasPost = this.cantidadTotalFasesAereasPost,
                cantidadTotalFasesPerifericasPost = this.cantidadTotalFasesPerifericasPost
            };
        }

        #endregion Clone
    }
}
