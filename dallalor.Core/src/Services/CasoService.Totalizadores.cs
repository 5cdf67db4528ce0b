/*
 * Computes a graph's summary figures and writes them into grafo.Informacion: counts, averages,
 * sums and maxima of acceleration, velocity, length, duration, niv, nip and pressure. Phases are
 * split by trace type (physical, aerial, peripheral). Aerial and peripheral phases are also split
 * by phase number into a leading group (number 0), a middle group and a trailing group (the
 * highest physical phase number). The two flags decide whether the leading and trailing groups get
 * their own figures; with a flag off, the matching sums become null and the matching averages are
 * not written. Later steps read fields written earlier in the same call, so the order of
 * assignments matters.
 */
using dallalor.Core.Enums;
using dallalor.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace dallalor.Core.Services
{
    public partial class CasoService
    {
        /// <summary>
        /// Expects grafo.Fases and grafo.Puntos to hold at least one non-null entry, because
        /// Average and Max over all phases and points throw InvalidOperationException on an empty
        /// sequence. When inmaterialesPost is set, there must also be a physical phase.
        /// </summary>
        public void ProcesarTotalizadores(Grafo grafo, bool inmaterialesPre, bool inmaterialesPost)
        {
            #region CALCULOS TOTALIZADORES

            // Null entries are dropped here, so every later count, sum and maximum covers only
            // non-null phases and points.
            var puntosList = grafo.Puntos?.Where(f => f != null)?.ToList();

            var fasesList = grafo.Fases?.Where(f => f != null)?.ToList();

            IEnumerable<Punto> puntosPreList = Enumerable.Empty<Punto>();
            if (inmaterialesPre)
            {
                // A point is matched to its phase by position: FaseIndex is used as an index into
                // fasesList after the nulls were removed, so it has to line up with that filtered
                // order. Leading points are those whose phase is number 0 and aerial or
                // peripheral.
                puntosPreList = puntosList?.Where(f => (fasesList.ElementAt(f.FaseIndex).Numero == 0
                && (fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.AEREO
                || fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.PERIFERICO)));
            }

            // While inmaterialesPost is off, 99999 serves as the trailing phase number. The middle
            // filters below then take every aerial and peripheral phase numbered 1 to 99998, and
            // the trailing filters take only a phase numbered exactly 99999.
            long numeroFasePost = 99999;
            IEnumerable<Punto> puntosPostList = Enumerable.Empty<Punto>();
            if (inmaterialesPost)
            {
                // The trailing group is the highest Numero among physical phases. For example,
                // physical phases 1 to 5 make an aerial or peripheral phase numbered 5 trailing
                // and those numbered 1 to 4 middle.
                numeroFasePost = fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Max(s => s.Numero);
                // If that highest number is 0, numeroFasePost stays 0. The middle filters (Numero
                // above 0 and below 0) then match nothing, and the trailing filters match the
                // number-0 phases, the same ones as the leading group.
                if (numeroFasePost > 0)
                {
                    puntosPostList = puntosList?.Where(f => (fasesList.ElementAt(f.FaseIndex).Numero == numeroFasePost)
                        && (fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.AEREO
                        || fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.PERIFERICO));
                }
            }

            // These are deferred LINQ queries over fasesList, evaluated again at each Count, Sum
            // or Average. Physical phases are not split by number, and aerial or peripheral phases
            // above numeroFasePost fall in no group. Number-0 phases never enter the middle group,
            // even with inmaterialesPre off.
            IEnumerable<Fase> fasesTrazoFisico = fasesList.Where(_ => _.Tipo == enTipoTrazo.FISICO);
            IEnumerable<Fase> fasesTrazoAereoPre = fasesList.Where(_ => (_.Numero == 0 && _.Tipo == enTipoTrazo.AEREO));
            IEnumerable<Fase> fasesTrazoAereoMed = fasesList.Where(_ => (_.Numero > 0 && _.Numero < numeroFasePost && _.Tipo == enTipoTrazo.AEREO));
            IEnumerable<Fase> fasesTrazoAereoPost = fasesList.Where(_ => (_.Numero == numeroFasePost && _.Tipo == enTipoTrazo.AEREO));
            IEnumerable<Fase> fasesTrazoPerifericoPre = fasesList.Where(_ => _.Numero == 0 && _.Tipo == enTipoTrazo.PERIFERICO);
            IEnumerable<Fase> fasesTrazoPerifericoMed = fasesList.Where(_ => (_.Numero > 0 && _.Numero < numeroFasePost && _.Tipo == enTipoTrazo.PERIFERICO));
            IEnumerable<Fase> fasesTrazoPerifericoPost = fasesList.Where(_ => (_.Numero == numeroFasePost && _.Tipo == enTipoTrazo.PERIFERICO));


            // These three counts cover every phase of the type, leading and trailing included,
            // whatever the flags.
            grafo.Informacion.cantidadTotalFasesAereas = fasesList.Where(f => f.Tipo == enTipoTrazo.AEREO).Count();
            grafo.Informacion.cantidadTotalFasesFisicas = fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Count();
            grafo.Informacion.cantidadTotalFasesPerifericas = fasesList.Where(f => f.Tipo == enTipoTrazo.PERIFERICO).Count();
            // Leading and trailing counts are written only when their flag is on; otherwise the
            // fields keep whatever they held.
            if (inmaterialesPre)
            {
                grafo.Informacion.cantidadTotalFasesAereasPre = fasesTrazoAereoPre.Count();
                grafo.Informacion.cantidadTotalFasesPerifericasPre = fasesTrazoPerifericoPre.Count();
            }

            if (inmaterialesPost)
            {
                grafo.Informacion.cantidadTotalFasesAereasPost = fasesTrazoAereoPost.Count();
                grafo.Informacion.cantidadTotalFasesPerifericasPost = fasesTrazoPerifericoPost.Count();
            }

            // Aceleraciones medias-------
            if (inmaterialesPre)
            {
                // Set to 0 first, so an empty leading group yields 0 rather than an earlier value;
                // the Any check keeps Average off an empty sequence.
                grafo.Informacion.aceleracionPromedioHilosAereosPre = 0;
                if (fasesTrazoAereoPre != null && fasesTrazoAereoPre.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosAereosPre = fasesTrazoAereoPre.Average(s => s.AceleracionPromedio);
                }
            }
            // Middle and physical averages have no reset: with an empty group the field is left
            // unchanged.
            if (fasesTrazoAereoMed != null && fasesTrazoAereoMed.Any())
            {
                grafo.Informacion.aceleracionPromedioHilosAereos = fasesTrazoAereoMed.Average(f => f.AceleracionPromedio);
            }
            if (inmaterialesPost)
            {
                grafo.Informacion.aceleracionPromedioHilosAereosPost = 0;
                if (fasesTrazoAereoPost != null && fasesTrazoAereoPost.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosAereosPost = fasesTrazoAereoPost.Average(s => s.AceleracionPromedio);
                }
            }
            if (fasesTrazoFisico != null && fasesTrazoFisico.Any())
            {
                grafo.Informacion.aceleracionPromedioHilosFisicos = fasesTrazoFisico.Average(f => f.AceleracionPromedio);
            }

            if (inmaterialesPre)
            {
                grafo.Informacion.aceleracionPromedioHilosPerifericosPre = 0;
                if (fasesTrazoPerifericoPre != null && fasesTrazoPerifericoPre.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosPerifericosPre = fasesTrazoPerifericoPre.Average(s => s.AceleracionPromedio);
                }
            }
            if (fasesTrazoPerifericoMed != null && fasesTrazoPerifericoMed.Any())
            {
                grafo.Informacion.aceleracionPromedioHilosPerifericos = fasesTrazoPerifericoMed.Average(f => f.AceleracionPromedio);
            }
            if (inmaterialesPost)
            {
                grafo.Informacion.aceleracionPromedioHilosPerifericosPost = 0;
                if (fasesTrazoPerifericoPost != null && fasesTrazoPerifericoPost.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosPerifericosPost = fasesTrazoPerifericoPost.Average(s => s.AceleracionPromedio);
                }
            }

            // Mean of the three per-type averages, counting only types with at least one phase.
            // For example, aerial 2, physical 4 and no peripheral phases give (2 + 4 + 0) / 2 = 3.
            // The aerial and peripheral terms are middle-group averages, while the divisor counts
            // every phase of the type.
            grafo.Informacion.aceleracionMediasPromedioTotal = (grafo.Informacion.aceleracionPromedioHilosAereos + grafo.Informacion.aceleracionPromedioHilosFisicos
                + grafo.Informacion.aceleracionPromedioHilosPerifericos)
                / ((grafo.Informacion.cantidadTotalFasesFisicas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesAereas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesPerifericas > 0 ? 1 : 0));

            // Plain mean over all phases, so each type is weighted by its phase count: three
            // aerial phases at 2 and one physical phase at 4 give 2.5 here but 3 above.
            grafo.Informacion.aceleracionPromedioTotal = fasesList.Average(s => s.AceleracionPromedio);

            // This is the peak over single points, whereas the next line takes the highest
            // per-phase average.
            grafo.Informacion.aceleracionMaxima = puntosList.Max(s => s.Aceleracion);
            grafo.Informacion.aceleracionPromedioFaseMaxima = fasesList.Max(s => s.AceleracionPromedio);

            // Longitud Hilos--------
            grafo.Informacion.longitudTotalHilosAereosPre = inmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.LongitudHiloTotal) : (double?)null;
            // Leading and trailing sums are null when their flag is off, so they read as not
            // computed rather than 0. Middle and physical sums are always set, and an empty group
            // gives 0.
            grafo.Informacion.longitudTotalHilosAereos = fasesTrazoAereoMed.Sum(f => f.LongitudHiloTotal);
            grafo.Informacion.longitudTotalHilosAereosPost = inmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.LongitudHiloTotal) : (double?)null;

            grafo.Informacion.longitudTotalHilosFisicos = fasesTrazoFisico.Sum(f => f.LongitudHiloTotal);

            grafo.Informacion.longitudTotalHilosPerifericosPre = inmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.LongitudHiloTotal) : (double?)null;
            grafo.Informacion.longitudTotalHilosPerifericos = fasesTrazoPerifericoMed.Sum(f => f.LongitudHiloTotal);
            grafo.Informacion.longitudTotalHilosPerifericosPost = inmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.LongitudHiloTotal) : (double?)null;

            grafo.Informacion.longitudFaseMaxima = fasesList.Max(s => s.LongitudHiloTotal);

            // Duración Hilos--------------
            grafo.Informacion.duracionTotalHilosAereosPre = inmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.DuracionTotal) : (double?)null;
            grafo.Informacion.duracionTotalHilosAereos = fasesTrazoAereoMed.Sum(f => f.DuracionTotal);
            grafo.Informacion.duracionTotalHilosAereosPost = inmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.DuracionTotal) : (double?)null;

            grafo.Informacion.duracionTotalHilosFisicos = fasesTrazoFisico.Sum(f => f.DuracionTotal);

            grafo.Informacion.duracionTotalHilosPerifericosPre = inmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.DuracionTotal) : (double?)null;
            // With numeroFasePost at 0, the middle peripheral set is already empty, and the guard
            // gives that same 0 directly.
            grafo.Informacion.duracionTotalHilosPerifericos = numeroFasePost > 0 ? fasesTrazoPerifericoMed.Sum(s => s.DuracionTotal) : 0;
            grafo.Informacion.duracionTotalHilosPerifericosPost = inmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.DuracionTotal) : (double?)null;

            // Total duration is the largest Tiempo of any point, not the sum of phase durations.
            grafo.Informacion.duracionTotal = puntosList.Max(s => s.Tiempo);
            grafo.Informacion.duracionFaseMaxima = fasesList.Max(s => s.DuracionTotal);

            // Velocidades Medias -------
            if (inmaterialesPre)
            {
                // Velocity averages follow the acceleration pattern: leading and trailing ones are
                // reset to 0 first, and middle and physical ones are written only when their group
                // is non-empty.
                grafo.Informacion.velocidadPromedioHilosAereosPre = 0;
                if (fasesTrazoAereoPre != null && fasesTrazoAereoPre.Any())
                {
                    grafo.Informacion.velocidadPromedioHilosAereosPre = fasesTrazoAereoPre.Average(s => s.VelocidadPromedio);
                }
            }
            if (fasesTrazoAereoMed != null && fasesTrazoAereoMed.Any())
            {
                grafo.Informacion.velocidadPromedioHilosAereos = fasesTrazoAereoMed.Average(f => f.VelocidadPromedio);
            }
            if (inmaterialesPost)
            {
                grafo.Informacion.velocidadPromedioHilosAereosPost = 0;
                if (fasesTrazoAereoPost != null && fasesTrazoAereoPost.Any())
                {
                    grafo.Informacion.velocidadPromedioHilosAereosPost = fasesTrazoAereoPost.Average(s => s.VelocidadPromedio);
                }
            }
            if (fasesTrazoFisico != null && fasesTrazoFisico.Any())
            {
                grafo.Informacion.velocidadPromedioHilosFisicos = fasesTrazoFisico.Average(f => f.VelocidadPromedio);
            }

            if (inmaterialesPre)
            {
                grafo.Informacion.velocidadPromedioHilosPerifericosPre = 0;
                if (fasesTrazoPerifericoPre != null && fasesTrazoPerifericoPre.Any())
                {
                    grafo.Informacion.velocidadPromedioHilosPerifericosPre = fasesTrazoPerifericoPre.Average(s => s.VelocidadPromedio);
                }
            }
            if (fasesTrazoPerifericoMed != null && fasesTrazoPerifericoMed.Any())
            {
                grafo.Informacion.velocidadPromedioHilosPerifericos = fasesTrazoPerifericoMed.Average(f => f.VelocidadPromedio);
            }
            if (inmaterialesPost)
            {
                grafo.Informacion.velocidadPromedioHilosPerifericosPost = 0;
                if (fasesTrazoPerifericoPost != null && fasesTrazoPerifericoPost.Any())
                {
                    grafo.Informacion.velocidadPromedioHilosPerifericosPost = fasesTrazoPerifericoPost.Average(s => s.VelocidadPromedio);
                }
            }

            // Same per-type mean as for acceleration, divided by the number of trace types
            // present.
            grafo.Informacion.velocidadMediasPromedioTotal = (grafo.Informacion.velocidadPromedioHilosAereos + grafo.Informacion.velocidadPromedioHilosFisicos
                + grafo.Informacion.velocidadPromedioHilosPerifericos)
                / ((grafo.Informacion.cantidadTotalFasesFisicas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesAereas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesPerifericas > 0 ? 1 : 0));

            grafo.Informacion.velocidadPromedioTotal = fasesList.Average(s => s.VelocidadPromedio);

            grafo.Informacion.velocidadMaxima = puntosList.Max(s => s.Velocidad);
            grafo.Informacion.velocidadPromedioFaseMaxima = fasesList.Max(s => s.VelocidadPromedio);

            // Niv Medias -------
            grafo.Informacion.nivPromedioHilosAereosPre = inmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.NivTotal) : (int?)null;
            // Niv values are sums of NivTotal per group, not means; the leading and trailing ones
            // are null with their flag off.
            grafo.Informacion.nivPromedioHilosAereos = fasesTrazoAereoMed.Sum(f => f.NivTotal);
            grafo.Informacion.nivPromedioHilosAereosPost = inmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.NivTotal) : (int?)null;

            grafo.Informacion.nivPromedioHilosFisicos = fasesTrazoFisico.Sum(f => f.NivTotal);

            grafo.Informacion.nivPromedioHilosPerifericosPre = inmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.NivTotal) : (int?)null;
            grafo.Informacion.nivPromedioHilosPerifericos = fasesTrazoPerifericoMed.Sum(f => f.NivTotal);
            grafo.Informacion.nivPromedioHilosPerifericosPost = inmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.NivTotal) : (int?)null;

            // The middle total adds middle aerial, all physical and middle peripheral niv, while
            // nivPromedioTotal below adds every phase. For example, middle aerial 3, physical 5,
            // no peripheral and leading aerial 2 give 8 here and 10 there.
            grafo.Informacion.nivPromedioHilosMedios = grafo.Informacion.nivPromedioHilosAereos + grafo.Informacion.nivPromedioHilosFisicos + grafo.Informacion.nivPromedioHilosPerifericos;
            grafo.Informacion.nivMaxima = fasesList.Max(s => s.NivTotal);
            grafo.Informacion.nivPromedioTotal = fasesList.Sum(s => s.NivTotal);

            // presion Media-------
            grafo.Informacion.presionMaxima = puntosList.Max(s => s.Presion);
            // Average pressure is taken over physical phases only, and is 0 when there are none;
            // the maximum below spans all phases.
            grafo.Informacion.presionPromedioHilosFisicos = fasesList.Any(f => f.Tipo == enTipoTrazo.FISICO) ? fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.Presion) : 0;
            grafo.Informacion.presionPromedioFaseMaxima = fasesList.Max(s => s.Presion);


            // Totales Global Pre y Post ////////////////

            if (inmaterialesPre || inmaterialesPost)
            {
                // GetValueOrDefault turns a disabled side's null into 0, so with only
                // inmaterialesPre on, these totals hold the leading values alone.
                grafo.Informacion.longitudTotalHilosPrePost = grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault() + grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault();

                grafo.Informacion.duracionTotalHilosPrePost = grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault() + grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault();

                grafo.Informacion.nivPromedioHilosPrePost = grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault() + grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault();

                // Number of leading and trailing groups with at least one phase, from 0 to 4;
                // velocity and acceleration are averaged over these groups. For example, if only
                // leading aerial and trailing peripheral phases exist, this is 2 and velocity is
                // (leading aerial + trailing peripheral) / 2.
                int cantFasesMetricas = (grafo.Informacion.cantidadTotalFasesAereasPre > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesAereasPost > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesPerifericasPre > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesPerifericasPost > 0 ? 1 : 0);

                // Preset to 0, so that with no populated group the division is skipped and the
                // result stays 0.
                grafo.Informacion.velocidadPrePostPromedioTotal = 0;
                grafo.Informacion.aceleracionPrePostPromedioTotal = 0;

                if (cantFasesMetricas != 0)
                {
                    grafo.Informacion.velocidadPrePostPromedioTotal = (grafo.Informacion.velocidadPromedioHilosAereosPre.GetValueOrDefault() + grafo.Informacion.velocidadPromedioHilosAereosPost.GetValueOrDefault()
                                                                      + grafo.Informacion.velocidadPromedioHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.velocidadPromedioHilosPerifericosPost.GetValueOrDefault())
                                                                      / (cantFasesMetricas);

                    grafo.Informacion.aceleracionPrePostPromedioTotal = (grafo.Informacion.aceleracionPromedioHilosAereosPre.GetValueOrDefault() + grafo.Informacion.aceleracionPromedioHilosAereosPost.GetValueOrDefault()
                                                                     + grafo.Informacion.aceleracionPromedioHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.aceleracionPromedioHilosPerifericosPost.GetValueOrDefault())
                                                                     / (cantFasesMetricas);
                }
            }

            // Fases aéreas y periféricas medias (sin las pre y post) ------
            grafo.Informacion.cantidadFasesAereasMedias = fasesTrazoAereoMed.Count();
            // Together with the line above, these counts take only middle phases, unlike the
            // cantidadTotal fields, which include leading and trailing ones.
            grafo.Informacion.cantidadFasesPerifericasMedias = fasesTrazoPerifericoMed.Count();

            // Niv por longitud: niv de cada grupo sobre la longitud de sus hilos, como en Fase.NivPorCmTotal -------
            grafo.Informacion.nivLongitudPromedioHilosAereosPre = inmaterialesPre ? Fase.CalculateNivPorLongitud(fasesTrazoAereoPre.Sum(s => s.NivTotal), fasesTrazoAereoPre.Sum(s => s.LongitudHiloTotal)) : (double?)null;
            // Leading and trailing ratios are rebuilt from the phase sets rather than from the
            // nullable sum fields, while middle and physical ones reuse the sums stored above.
            grafo.Informacion.nivLongitudPromedioHilosAereos = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioHilosAereos, grafo.Informacion.longitudTotalHilosAereos);
            grafo.Informacion.nivLongitudPromedioHilosAereosPost = inmaterialesPost ? Fase.CalculateNivPorLongitud(fasesTrazoAereoPost.Sum(s => s.NivTotal), fasesTrazoAereoPost.Sum(s => s.LongitudHiloTotal)) : (double?)null;

            grafo.Informacion.nivLongitudPromedioHilosFisicos = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioHilosFisicos, grafo.Informacion.longitudTotalHilosFisicos);

            grafo.Informacion.nivLongitudPromedioHilosPerifericosPre = inmaterialesPre ? Fase.CalculateNivPorLongitud(fasesTrazoPerifericoPre.Sum(s => s.NivTotal), fasesTrazoPerifericoPre.Sum(s => s.LongitudHiloTotal)) : (double?)null;
            grafo.Informacion.nivLongitudPromedioHilosPerifericos = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioHilosPerifericos, grafo.Informacion.longitudTotalHilosPerifericos);
            grafo.Informacion.nivLongitudPromedioHilosPerifericosPost = inmaterialesPost ? Fase.CalculateNivPorLongitud(fasesTrazoPerifericoPost.Sum(s => s.NivTotal), fasesTrazoPerifericoPost.Sum(s => s.LongitudHiloTotal)) : (double?)null;

            // Middle niv is divided by the combined middle aerial, physical and middle peripheral
            // lengths, the same groups nivPromedioHilosMedios summed.
            grafo.Informacion.nivLongitudPromedioHilosMedios = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioHilosMedios,
                grafo.Informacion.longitudTotalHilosAereos + grafo.Informacion.longitudTotalHilosFisicos + grafo.Informacion.longitudTotalHilosPerifericos);
            grafo.Informacion.nivLongitudPromedioTotal = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioTotal, fasesList.Sum(s => s.LongitudHiloTotal));
            // This is the largest NivPorCmTotal of any single phase, not the largest niv divided
            // by the largest length.
            grafo.Informacion.nivLongitudMaxima = fasesList.Max(s => s.NivPorCmTotal);

            // Nip -------
            grafo.Informacion.nipPromedioHilosAereosPre = inmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.NipTotal) : (double?)null;
            // Nip values are per-group sums of NipTotal built like the niv sums, with null leading
            // and trailing values when their flag is off.
            grafo.Informacion.nipPromedioHilosAereos = fasesTrazoAereoMed.Sum(f => f.NipTotal);
            grafo.Informacion.nipPromedioHilosAereosPost = inmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.NipTotal) : (double?)null;

            grafo.Informacion.nipPromedioHilosFisicos = fasesTrazoFisico.Sum(f => f.NipTotal);

            grafo.Informacion.nipPromedioHilosPerifericosPre = inmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.NipTotal) : (double?)null;
            grafo.Informacion.nipPromedioHilosPerifericos = fasesTrazoPerifericoMed.Sum(f => f.NipTotal);
            grafo.Informacion.nipPromedioHilosPerifericosPost = inmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.NipTotal) : (double?)null;

            // The middle total leaves out leading and trailing phases; nipPromedioTotal two lines
            // down includes every phase.
            grafo.Informacion.nipPromedioHilosMedios = grafo.Informacion.nipPromedioHilosAereos + grafo.Informacion.nipPromedioHilosFisicos + grafo.Informacion.nipPromedioHilosPerifericos;
            grafo.Informacion.nipMaxima = fasesList.Max(s => s.NipTotal);
            grafo.Informacion.nipPromedioTotal = fasesList.Sum(s => s.NipTotal);

            // Nip por longitud -------
            grafo.Informacion.nipLongitudPromedioHilosAereosPre = inmaterialesPre ? Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosAereosPre.Value, grafo.Informacion.longitudTotalHilosAereosPre) : (double?)null;
            // Each .Value read on a leading or trailing nip sum sits behind the same flag that
            // made that sum non-null above, so it always finds a number.
            grafo.Informacion.nipLongitudPromedioHilosAereos = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosAereos, grafo.Informacion.longitudTotalHilosAereos);
            grafo.Informacion.nipLongitudPromedioHilosAereosPost = inmaterialesPost ? Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosAereosPost.Value, grafo.Informacion.longitudTotalHilosAereosPost) : (double?)null;

            grafo.Informacion.nipLongitudPromedioHilosFisicos = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosFisicos, grafo.Informacion.longitudTotalHilosFisicos);

            grafo.Informacion.nipLongitudPromedioHilosPerifericosPre = inmaterialesPre ? Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosPerifericosPre.Value, grafo.Informacion.longitudTotalHilosPerifericosPre) : (double?)null;
            grafo.Informacion.nipLongitudPromedioHilosPerifericos = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosPerifericos, grafo.Informacion.longitudTotalHilosPerifericos);
            grafo.Informacion.nipLongitudPromedioHilosPerifericosPost = inmaterialesPost ? Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosPerifericosPost.Value, grafo.Informacion.longitudTotalHilosPerifericosPost) : (double?)null;

            grafo.Informacion.nipLongitudPromedioHilosMedios = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosMedios,
                grafo.Informacion.longitudTotalHilosAereos + grafo.Informacion.longitudTotalHilosFisicos + grafo.Informacion.longitudTotalHilosPerifericos);
            grafo.Informacion.nipLongitudPromedioTotal = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioTotal, fasesList.Sum(s => s.LongitudHiloTotal));
            // This is the largest NipPorCmTotal of any single phase.
            grafo.Informacion.nipLongitudMaxima = fasesList.Max(s => s.NipPorCmTotal);

            if (inmaterialesPre || inmaterialesPost)
            {
                // Uses the combined leading and trailing niv and length from the Pre/Post block
                // above, which ran under the same condition.
                grafo.Informacion.nivLongitudPromedioHilosPrePost = Fase.CalculateNivPorLongitud(grafo.Informacion.nivPromedioHilosPrePost.GetValueOrDefault(), grafo.Informacion.longitudTotalHilosPrePost);

                grafo.Informacion.nipPromedioHilosPrePost = grafo.Informacion.nipPromedioHilosAereosPre.GetValueOrDefault() + grafo.Informacion.nipPromedioHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.nipPromedioHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.nipPromedioHilosPerifericosPost.GetValueOrDefault();
                // .Value always finds a number here, because the line above has just assigned the
                // sum.
                grafo.Informacion.nipLongitudPromedioHilosPrePost = Fase.CalculateNipPorLongitud(grafo.Informacion.nipPromedioHilosPrePost.Value, grafo.Informacion.longitudTotalHilosPrePost);
            }

            #endregion CALCULOS TOTALIZADORES
        }
    }
}
