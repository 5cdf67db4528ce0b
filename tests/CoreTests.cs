/*
 * Exercises the core services directly, with no forms involved. CasoService opens cases from .egp
 * files, from the built-in demos and from a generic delimited text import. Its phase processing
 * and totals are checked against hand-built data with worked numbers. Other tests cover unit
 * conversions, the integrity hash line kept at the end of a case file, and the chart bitmap
 * exported by Graficador.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Services;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace dallalor.Tests
{
    /// <summary>
    /// Core: opening cases (.egp file, demo, generic import), the totals, the unit conversions,
    /// the integrity check and the report chart.
    /// </summary>
    public class CoreTests
    {
        private static string ArchivoTemporal(string ext, IEnumerable<string> lineas)
        {
            // A random name under the temp folder keeps the extension the loader expects, .egp or
            // .txt.
            var ruta = Path.Combine(Path.GetTempPath(), "core_" + Path.GetRandomFileName() + ext);
            File.WriteAllLines(ruta, lineas);
            return ruta;
        }

        [Fact]
        public void AbrirArchivoEgp_LeeCabeceraComentariosYPuntos_YGuardaElHash()
        {
            // The demo lines are written out unchanged, so the file starts without a hash line.
            var ruta = ArchivoTemporal(".egp", CasosDemo.Casos[1]);
            var service = new CasoService();

            var result = service.CargarBaseDesdeArchivo(ruta);

            Assert.False(result.HayError, result.MensajeError);
            Assert.Equal("Firma demo 1", result.Caso.Nombre);
            Assert.Equal("Firma indubitada", result.Caso.DescripcionCaso);
            Assert.False(string.IsNullOrEmpty(result.Caso.TextoInforme));
            // Four of the demo lines are not points, so the point count is the line count minus
            // four.
            Assert.Equal(CasosDemo.Casos[1].Count - 4, result.Caso.Grafo.CantPuntos);
            // The file had no hash: it gets one on first open.
            Assert.Equal(FileIntegrityCheckerEnum.Valid, result.Caso.HashEstado);
            // The hash is written as the file's last line, beginning with the helper's PATTERN.
            Assert.StartsWith(FileIntegrityCheckerHelper.PATTERN, File.ReadAllLines(ruta).Last());
            File.Delete(ruta);
        }

        [Fact]
        public void CasosDemo_SeAbrenYSeProcesanEnFases()
        {
            var service = new CasoService();
            // Every demo must load without error and yield at least four physical phases, two
            // aerial phases and a total duration above 1000.
            foreach (var key in CasosDemo.Casos.Keys)
            {
                var caso = service.CargarBaseDesdeDemo(key);
                Assert.False(caso.HayError, caso.MensajeError);
                var grafo = service.ProcesarTrazosGrafo(caso.Caso.Grafo, caso.Caso.InmaterialesPre, caso.Caso.InmaterialesPost);
                Assert.True(grafo.Informacion.cantidadTotalFasesFisicas >= 4);
                Assert.True(grafo.Informacion.cantidadTotalFasesAereas >= 2);
                Assert.True(grafo.Informacion.duracionTotal > 1000);
            }

            // Demo 2 keeps the aerial lead-in and lead-out (AI|AF); demo 3 leaves the periphery.
            var demo2 = service.CargarBaseDesdeDemo(2).Caso;
            Assert.True(demo2.InmaterialesPre && demo2.InmaterialesPost);
            // With both lead flags on, demo 2 has one aerial lead-in phase and non-zero aerial
            // lengths before and after.
            var info2 = service.ProcesarTrazosGrafo(demo2.Grafo, true, true).Informacion;
            Assert.Equal(1, info2.cantidadTotalFasesAereasPre);
            Assert.True(info2.longitudTotalHilosAereosPre > 0 && info2.longitudTotalHilosAereosPost > 0);

            var demo3 = service.CargarBaseDesdeDemo(3).Caso;
            Assert.True(service.ProcesarTrazosGrafo(demo3.Grafo, false, false).Informacion.cantidadTotalFasesPerifericas > 0);

            // A pen-down last point after the aerial lead-out is a one-point phase of its own.
            var grafo2 = service.CargarBaseDesdeDemo(2).Caso.Grafo;
            var ultimo = grafo2.Puntos[grafo2.CantPuntos - 1];
            // Pressure 100 turns the last point into a pen-down point before the graph is
            // reprocessed.
            ultimo.Presion = 100;
            service.ProcesarTrazosGrafo(grafo2, true, true);
            Assert.Equal(grafo2.Fases.Count - 1, ultimo.FaseIndex);
            // The point before it stays in the previous phase.
            Assert.Equal(grafo2.Fases.Count - 2, grafo2.Puntos[grafo2.CantPuntos - 2].FaseIndex);
        }

        [Fact]
        public void ProcesarTotalizadores_GrafoHechoAMano()
        {
            var grafo = new Grafo();
            // Four phases alternate aerial and physical, with lengths 800, 1000, 500 and 3000.
            grafo.Fases.Add(new Fase(1, 0, 0, 1, 0, 800, 40, 20, 0.2, 2, 0, enTipoTrazo.AEREO));
            grafo.Fases.Add(new Fase(2, 1, 2, 3, 200, 1000, 100, 10, 0.5, 4, 2, enTipoTrazo.FISICO));
            grafo.Fases.Add(new Fase(3, 1, 4, 5, 0, 500, 50, 10, 0.1, 2, 0, enTipoTrazo.AEREO));
            grafo.Fases.Add(new Fase(4, 2, 6, 7, 400, 3000, 200, 15, 0.3, 6, 3, enTipoTrazo.FISICO));
            for (int i = 0; i < 8; i++)
            {
                // Points 0-1 and 4-5 have zero pressure and the others 100 times their index, so
                // the highest pressure is 700 at point 7.
                grafo.Puntos.Add(new Punto(i + 1, i * 10, 0, i < 2 || i == 4 || i == 5 ? 0 : 100 * i, false, i * 50, 0, 0, i / 2, false, i * 10, 0, PuntosUnidadMedida.PUNTOS_WATCOM, 0, 0, 0, false, false));
                // Velocidad equals the index, so the maximum speed is 7.
                grafo.Puntos[i].Velocidad = i;
            }

            // With the first flag on and the second off, the first aerial phase is reported as the
            // lead-in and the lead-out length stays null.
            new CasoService().ProcesarTotalizadores(grafo, true, false);
            var info = grafo.Informacion;

            Assert.Equal(2, info.cantidadTotalFasesFisicas);
            Assert.Equal(2, info.cantidadTotalFasesAereas);
            Assert.Equal(1L, info.cantidadTotalFasesAereasPre);
            Assert.Equal(1, info.cantidadFasesAereasMedias);
            // Physical lengths add 1000 + 3000 = 4000; the aerial total of 500 leaves out the 800
            // lead-in, which is reported on its own.
            Assert.Equal(4000, info.longitudTotalHilosFisicos);
            Assert.Equal(500, info.longitudTotalHilosAereos);
            Assert.Equal(800d, info.longitudTotalHilosAereosPre);
            Assert.Null(info.longitudTotalHilosAereosPost);
            Assert.Equal(300, info.duracionTotalHilosFisicos);
            Assert.Equal(350, info.duracionTotal);
            Assert.Equal(12.5, info.velocidadPromedioHilosFisicos);
            Assert.Equal(7, info.velocidadMaxima);
            Assert.Equal(300, info.presionPromedioHilosFisicos);
            Assert.Equal(700, info.presionMaxima);
            Assert.Equal(10, info.nivPromedioHilosFisicos);
            Assert.Equal(14, info.nivPromedioTotal);
            // Niv and nip per length: 10 over 4.00 and 5 over 4.00 (lengths shown in thousands).
            Assert.Equal(2.5, info.nivLongitudPromedioHilosFisicos, 6);
            Assert.Equal(2.5, info.nivLongitudPromedioHilosAereosPre.Value, 6);
            Assert.Equal(5, info.nipPromedioHilosFisicos);
            Assert.Equal(3, info.nipMaxima);
            Assert.Equal(1.25, info.nipLongitudPromedioHilosFisicos, 6);
            // The overall niv per length divides 14 by 5.3, the four lengths 800 + 1000 + 500 +
            // 3000 in thousands.
            Assert.Equal(14.0 / 5.3, info.nivLongitudPromedioTotal, 6);
        }

        [Fact]
        public void ConversorMedidas_LongitudYTiempo()
        {
            var wacom = new Tableta(MarcaTableta.WACOM);

            // Each expected value carries its own precision, 4 decimals for small results and
            // fewer for large ones.
            Assert.Equal(2.54f, ConversorMedidas.ConvertirValorLongitud(2540, PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.CM, wacom), 4);
            Assert.Equal(25.4f, ConversorMedidas.ConvertirValorLongitud(2540, PuntosUnidadMedida.PIXEL, PuntosUnidadMedida.MM, wacom), 3);
            Assert.Equal(2.5f, ConversorMedidas.ConvertirValorLongitud(250, PuntosUnidadMedida.MM, PuntosUnidadMedida.CM, wacom, true), 4);
            Assert.Equal(1500f, ConversorMedidas.ConvertirValorLongitud(1.5f, PuntosUnidadMedida.MM, PuntosUnidadMedida.MICROMETRO, wacom), 2);
            Assert.Equal(2f, ConversorMedidas.ConvertirValorLongitud(2000, PuntosUnidadMedida.MM, PuntosUnidadMedida.METRO, wacom), 4);
            Assert.Equal(1f, ConversorMedidas.ConvertirValorLongitud(2.54f, PuntosUnidadMedida.CM, PuntosUnidadMedida.PULGADA, wacom), 4);

            // Times scale by 1000 between milliseconds and microseconds in both directions.
            Assert.Equal(5000, ConversorMedidas.ConvertirValorTiempo(5, TiempoUnidadMedida.MILISEGUNDOS, TiempoUnidadMedida.MICROSEGUNDOS, wacom));
            Assert.Equal(12, ConversorMedidas.ConvertirValorTiempo(12000, TiempoUnidadMedida.MICROSEGUNDOS, TiempoUnidadMedida.MILISEGUNDOS, wacom));
        }

        [Fact]
        public void ImportarArchivoGenerico_ConvierteUnidadesYTomaElAreaDeLosPuntos()
        {
            // Each line holds x; y; pressure; periphery flag; time in microseconds, in the order
            // listed below.
            var ruta = ArchivoTemporal(".txt", new[] { "10;20;300;0;1000000", "30;20;400;0;1005000", "50;60;0;1;1010000" });
            var config = new ConfigLecturaCampos
            {
                UnidadMedidaPunto = PuntosUnidadMedida.PUNTOS_WATCOM,
                UnidadMedidaTiempo = TiempoUnidadMedida.MICROSEGUNDOS,
                OrigenCaptura = MarcaTableta.GENERICO,
                ReiniciarTiempo = true,
            };
            var campos = new[] { "Impo_Coordenada_X", "Impo_Coordenada_Y", "Impo_Presion", "Impo_Periferia", "Impo_Tiempo" };
            // Orden is the 1-based column position of each field.
            config.OrdenCampos.AddRange(campos.Select((c, i) => new IdValor { Id = c, Orden = i + 1 }));

            var result = new CasoService().ImportarArchivo(ruta, config);

            Assert.False(result.HayError, result.MensajeError);
            // With ReiniciarTiempo, 1000000, 1005000 and 1010000 µs restart at zero and become 0,
            // 5 and 10 ms.
            Assert.Equal(new long[] { 0, 5, 10 }, result.Caso.Grafo.Puntos.Select(p => p.Tiempo));
            // The third line's periphery flag of 1 marks that point.
            Assert.True(result.Caso.Grafo.Puntos[2].VieneDePeriferia);
            // A generic source gets the points' bounding box as its area and the default pressure.
            Assert.Equal(MarcaTableta.GENERICO, result.Caso.DatosTableta.Marca);
            // The area width equals the largest X among the imported points.
            Assert.Equal(result.Caso.Grafo.Puntos.Max(p => p.X), result.Caso.DatosTableta.AnchoHIMMETRIC);
            Assert.Equal(1024, result.Caso.DatosTableta.MaxPresion);
            File.Delete(ruta);
        }

        [Fact]
        public void FileIntegrityChecker_ValidoAlteradoYSinHash()
        {
            var ruta = ArchivoTemporal(".egp", CasosDemo.Casos[4]);
            // A file without a hash line reports NotFound.
            Assert.Equal(FileIntegrityCheckerEnum.NotFound, FileIntegrityCheckerHelper.CheckFileSecurity(ruta));

            FileIntegrityCheckerHelper.SaveFileIntegrity(ruta);
            Assert.Equal(FileIntegrityCheckerEnum.Valid, FileIntegrityCheckerHelper.CheckFileSecurity(ruta));

            var lineas = File.ReadAllLines(ruta);
            // Changing one ";0;" field to ";1;" on a data line is enough for the stored hash to
            // stop matching.
            lineas[10] = lineas[10].Replace(";0;", ";1;");
            File.WriteAllLines(ruta, lineas);
            Assert.Equal(FileIntegrityCheckerEnum.Invalid, FileIntegrityCheckerHelper.CheckFileSecurity(ruta));
            File.Delete(ruta);
        }

        [Fact]
        public void Graficador_ExportarGrafico_DibujaLaSerie()
        {
            var service = new CasoService();
            var caso = service.CargarBaseDesdeDemo(1).Caso;
            service.ProcesarTrazosGrafo(caso.Grafo, false, false);

            foreach (var tipoGrafico in new[] { enTipoBaseGrafico.TIEMPO, enTipoBaseGrafico.FASES })
            {
                // Speed is drawn over both the time base and the phase base.
                using (var bitmap = Graficador.ExportarGrafico(caso, tipoGrafico, enTipoDato.VELOCIDAD, null, null, null, null, true, true))
                {
                    var colores = new HashSet<int>();
                    // Every fourth pixel is sampled; more than three distinct colors separates a
                    // drawn series from a blank chart.
                    for (int x = 0; x < bitmap.Width; x += 4)
                        for (int y = 0; y < bitmap.Height; y += 4)
                            colores.Add(bitmap.GetPixel(x, y).ToArgb());
                    Assert.True(colores.Count > 3, tipoGrafico + ": blank chart");
                }
            }
        }
    }
}
