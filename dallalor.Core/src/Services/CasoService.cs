/*
 * Reads case files into an AbrirCasoDto whose Caso holds header data and the sampled points of
 * Caso.Grafo, derives per-point and per-phase measures from those points, and writes a case back
 * in .egp layout. The .egp, demo and PDF loaders run the same steps: ProcesarCabecera on the first
 * line, an optional "{{" ... "}}" block through ProcesarComentarios, then ProcesarLineasDeDatos on
 * the remaining non-blank lines. ImportarArchivo picks a reader by extension, and .wg3 and
 * configured generic files have their own readers. ProcesarTrazosGrafo trims the points with
 * ProcesarPuntos, then fills speed, acceleration and phase data before ProcesarTotalizadores.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace dallalor.Core.Services
{
    public partial class CasoService
    {
        /// <summary>
        /// Lists the extensions that ImportarArchivo sends to a dedicated reader; a path with any
        /// other extension goes to the generic importer there. It is a public static list, so any
        /// caller can change its contents.
        /// </summary>
        public static List<string> KnownFileExtensions = new List<string>() { ".wg3", ".egp", ".pdf" };

        /// <summary>
        /// Loads a case from a path, parsing it here only when the extension is .egp, compared
        /// case-insensitively. Any other extension is handed to ImportarArchivo without a
        /// configuration, so an extension other than .wg3 or .pdf reaches the generic importer,
        /// whose exception for the missing configuration is caught below and returned as
        /// MensajeError.
        /// </summary>
        public AbrirCasoDto CargarBaseDesdeArchivo(string archivo)
        {
            // The result starts with no error and an empty Caso; each failure path below sets
            // HayError and MensajeError and still returns this object, possibly with some header
            // fields already filled.
            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            try
            {
                var ext = System.IO.Path.GetExtension(archivo);
                if (!String.Equals(ext, ".egp", StringComparison.OrdinalIgnoreCase))
                {
                    // LEGACY
                    return ImportarArchivo(archivo);
                }

                // Archivo must be set before ProcesarCabecera runs, since that method derives
                // NombreArchivo from it.
                result.Caso.Archivo = archivo;
                result.Caso.DatosTableta = new Tableta(MarcaTableta.WACOM);
                // The integrity state is read before parsing; a NotFound result is acted on only
                // after every line has been parsed without an exception.
                result.Caso.HashEstado = FileIntegrityCheckerHelper.CheckFileSecurity(archivo);

                // LECTURA DE LAS LINEAS DEL ARCHIVO
                List<string> archivoList = File.ReadAllLines(archivo)?.ToList();
                // An empty file is an error; a file with only a header line loads with no points
                // and no error.
                if (archivoList == null || archivoList.Count == 0)
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en el archivo seleccionado";
                    return result;
                }

                // PROCESAR CABECERA
                string linea = archivoList[0];
                // Missing trailing header fields leave their Caso properties as constructed.
                this.ProcesarCabecera(result, linea);

                // PROCESAR CONFIGURACION
                List<string> comentarios = new List<string>();
                List<string> datos = new List<string>();

                int lineaConfiguracion = 1;
                if (lineaConfiguracion < archivoList.Count && archivoList[lineaConfiguracion].Trim() == "{{")
                {
                    lineaConfiguracion++;
                    while (lineaConfiguracion < archivoList.Count && archivoList[lineaConfiguracion].Trim() != "}}")
                    {
                        comentarios.Add(archivoList[lineaConfiguracion]);
                        lineaConfiguracion++;
                    }

                    // Reaching the end of the lines without a "}}" is an error, and no point is
                    // loaded.
                    if (lineaConfiguracion >= archivoList.Count || archivoList[lineaConfiguracion].Trim() != "}}")
                    {
                        result.HayError = true;
                        result.MensajeError = "Error leyendo los comentarios del archivo";
                        return result;
                    }

                    // Saltar "}}"
                    lineaConfiguracion++;
                }

                // Every remaining line is data; blank or whitespace-only lines are dropped here,
                // so ProcesarLineasDeDatos never receives them.
                while (lineaConfiguracion < archivoList.Count)
                {
                    if (!String.IsNullOrWhiteSpace(archivoList[lineaConfiguracion]))
                        datos.Add(archivoList[lineaConfiguracion]);

                    lineaConfiguracion++;
                }

                // PROCESAR COMENTARIOS
                this.ProcesarComentarios(result, comentarios);

                // PROCESAR PUNTOS
                this.ProcesarLineasDeDatos(result, datos);

                // A file with no stored integrity record gets one written now and its state
                // re-read, so a first open both records the hash and reports the state computed
                // from it.
                if (result.Caso.HashEstado == FileIntegrityCheckerEnum.NotFound)
                {
                    // Si el archivo no tiene hash, lo guardo
                    FileIntegrityCheckerHelper.SaveFileIntegrity(archivo);
                    result.Caso.HashEstado = FileIntegrityCheckerHelper.CheckFileSecurity(archivo);
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading or parsing, including a malformed point line, ends
                // the load here; its message becomes MensajeError and the partly filled Caso is
                // returned.
                result.HayError = true;
                result.MensajeError = ex.Message;
            }

            return (result);
        }

        /// <summary>
        /// Loads a built-in demo case from CasosDemo.Casos by key, running the same header, comment
        /// and data steps as the .egp loader on those lines. A null or non-positive key returns an
        /// empty Caso with no error set.
        /// </summary>
        public AbrirCasoDto CargarBaseDesdeDemo(int? keyDemo)
        {
            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            try
            {
                if (!keyDemo.HasValue || keyDemo.Value <= 0)
                    return result;

                result.Caso.DemoKey = keyDemo;
                // ProcesarCabecera later sets NombreArchivo from Archivo with Path.GetFileName,
                // which returns the same text here: key 3 gives demo-3.egp for both.
                result.Caso.Archivo = $"demo-{keyDemo}.egp";
                result.Caso.NombreArchivo = $"demo-{keyDemo}.egp";
                result.Caso.DatosTableta = new Tableta(MarcaTableta.WACOM);
                // Demo lines are not checked against an integrity record; their state is set to
                // Valid directly and no hash is saved.
                result.Caso.HashEstado = FileIntegrityCheckerEnum.Valid;

                // LECTURA DE LAS LINEAS DEL ARCHIVO
                // =========================================
                var lineas = CasosDemo.Casos[keyDemo.Value];
                List<string> lineasList = lineas;
                // A key whose entry is null or empty is reported as an error.
                if (lineasList == null || lineasList.Count == 0)
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en las líneas provistas";
                    return result;
                }

                // PROCESAR CABECERA
                string linea = lineasList[0];
                this.ProcesarCabecera(result, linea);

                // PROCESAR CONFIGURACION
                List<string> comentarios = new List<string>();
                List<string> datos = new List<string>();

                // The comment block and data split below follow the same rules as in
                // CargarBaseDesdeArchivo.
                int lineaConfiguracion = 1;
                if (lineaConfiguracion < lineasList.Count && lineasList[lineaConfiguracion].Trim() == "{{")
                {
                    lineaConfiguracion++;
                    while (lineaConfiguracion < lineasList.Count && lineasList[lineaConfiguracion].Trim() != "}}")
                    {
                        comentarios.Add(lineasList[lineaConfiguracion]);
                        lineaConfiguracion++;
                    }

                    if (lineaConfiguracion >= lineasList.Count || lineasList[lineaConfiguracion].Trim() != "}}")
                    {
                        result.HayError = true;
                        result.MensajeError = "Error leyendo los comentarios del archivo";
                        return result;
                    }

                    // Saltar "}}"
                    lineaConfiguracion++;
                }

                while (lineaConfiguracion < lineasList.Count)
                {
                    if (!String.IsNullOrWhiteSpace(lineasList[lineaConfiguracion]))
                        datos.Add(lineasList[lineaConfiguracion]);

                    lineaConfiguracion++;
                }

                // PROCESAR COMENTARIOS
                this.ProcesarComentarios(result, comentarios);

                // PROCESAR PUNTOS
                this.ProcesarLineasDeDatos(result, datos);
            }
            catch (Exception ex)
            {
                result.HayError = true;
                result.MensajeError = ex.Message;
            }

            return (result);
        }



        /// <summary>
        /// Reads the ';'-separated header by position: 0 Nombre, 1 NroInstitucion, 2 Fecha, 3
        /// FechaNacimiento, 4 Edad, 5 ModeloTablet, 6 DescripcionCaso, 7 maximum pressure, 8
        /// '|'-separated flags, 9 tablet brand. A field beyond the end of the line leaves its
        /// property untouched, so a short header such as "name;12" sets only the first two.
        /// </summary>
        private void ProcesarCabecera(AbrirCasoDto result, string linea)
        {
            string[] arrayLinea = linea.Split(';');
            if (arrayLinea == null)
                return;

            if (arrayLinea.Length != 0)
                result.Caso.Nombre = arrayLinea[0].Trim();

            if (arrayLinea.Length > 1)
                result.Caso.NroInstitucion = arrayLinea[1].Trim();

            if (arrayLinea.Length > 2)
                result.Caso.Fecha = dallalor.Core.Helpers.Formato.fechaDesdeArchivo(arrayLinea[2].Trim());

            if (arrayLinea.Length > 3 )
                result.Caso.FechaNacimiento = dallalor.Core.Helpers.Formato.fechaDesdeArchivo(arrayLinea[3].Trim());

            if (arrayLinea.Length > 4)
                result.Caso.Edad = arrayLinea[4].Trim();

            if (arrayLinea.Length > 5)
                result.Caso.ModeloTablet = arrayLinea[5].Trim();

            if (arrayLinea.Length > 6)
                result.Caso.DescripcionCaso = arrayLinea[6].Trim();

            // A Caso without a Tableta gets one here so the brand initialization below has a
            // target.
            if (result.Caso.DatosTableta == null)
                result.Caso.DatosTableta = new Tableta(MarcaTableta.WACOM);

            MarcaTableta marcaTableta = MarcaTableta.WACOM;
            // Field 9 is parsed with Enum.TryParse, which accepts a member name or a number; an
            // empty, missing or unrecognized value keeps the default brand.
            if (arrayLinea.Length > 9 && Enum.TryParse(arrayLinea[9].Trim(), out MarcaTableta marcaLeida))
                marcaTableta = marcaLeida;

            // The tablet is initialized before field 7 is applied, so a valid maximum pressure
            // from the file is the last value written to MaxPresion; a non-numeric field 7 leaves
            // whatever initialization set.
            result.Caso.DatosTableta.InicializarTableta(marcaTableta);

            if (arrayLinea.Length > 7 && long.TryParse(arrayLinea[7].Trim(), out var maxPresion))
                result.Caso.DatosTableta.MaxPresion = maxPresion;

            if (arrayLinea.Length > 8 && !String.IsNullOrWhiteSpace(arrayLinea[8].Trim()))
            {
                // Field 8 holds flags separated by '|', matched after upper-casing and trimming:
                // "ai|AF" sets both InmaterialesPre and InmaterialesPost, while "AF" sets the
                // second and clears the first. An empty field 8 leaves both flags as they were.
                var inmaterialesArray = arrayLinea[8].Trim().Split('|');
                result.Caso.InmaterialesPre = inmaterialesArray.Any(f => f.ToUpper().Trim() == "AI");
                result.Caso.InmaterialesPost = inmaterialesArray.Any(f => f.ToUpper().Trim() == "AF");
            }

            // With a null Archivo, Path.GetFileName returns null, so callers set Archivo before
            // calling this method.
            result.Caso.NombreArchivo = Path.GetFileName(result.Caso.Archivo);
        }

        /// <summary>
        /// Comment lines are joined with the platform newline into TextoInforme; an empty list
        /// leaves TextoInforme unchanged rather than clearing it.
        /// </summary>
        private void ProcesarComentarios(AbrirCasoDto result, List<string> comentarios)
        {
            if (comentarios != null && comentarios.Count > 0)
            {
                result.Caso.TextoInforme = String.Join(Environment.NewLine, comentarios);
            }
        }

        /// <summary>
        /// Turns each data line into a Punto appended to Caso.Grafo.Puntos with ids from 1, except
        /// a line starting with FileIntegrityCheckerHelper.PATTERN, which is stored as
        /// HashSeguridad with the pattern text removed and uses no id. Time values stay increasing
        /// across a negative clock reading through the offset below.
        /// </summary>
        private void ProcesarLineasDeDatos(AbrirCasoDto result, List<string> datos)
        {
            if ((datos == null) || (!datos.Any()))
            {
                return;
            }

            long oldTime = 0;
            long timeOffset = 0;
            long idPunto = 1;

            foreach (var linea in datos)
            {
                if (linea.StartsWith(FileIntegrityCheckerHelper.PATTERN))
                {
                    result.Caso.HashSeguridad = linea.Replace(FileIntegrityCheckerHelper.PATTERN, "");
                }
                else
                {
                    // Point lines are x;y;pressure;periphery;time. Coordinates use float.Parse
                    // with the current culture; a missing field or unparsable number throws, which
                    // the calling loader catches. Periphery is true only for the exact text "1".
                    var lineaArray = linea.Split(';');
                    float x = float.Parse(lineaArray[0]);
                    float y = float.Parse(lineaArray[1]);
                    var presion = long.Parse(lineaArray[2]);
                    var vienePeriferia = (lineaArray[3] == "1");
                    var tiempo = long.Parse(lineaArray[4]);

                    // The first negative time sets an offset that places it 5 units past the
                    // previous raw time, and the same offset is then added to every later point.
                    // Example: raw times 100, 200, -50, -40 give 100, 200, 205, 215, since the
                    // offset is 200 - (-50) + 5 = 255. Once the offset is non-zero, later negative
                    // times are not re-examined.
                    if ((tiempo < 0) && (timeOffset == 0))
                    {
                        timeOffset = oldTime - tiempo + 5;
                    }
                    oldTime = tiempo;
                    tiempo += timeOffset;

                    // Each point is stored with its parsed coordinates passed twice and the unit
                    // PUNTOS_WATCOM; the remaining numeric and boolean arguments start at zero,
                    // false or -1.
                    result.Caso.Grafo.Puntos.Add(new Punto(idPunto++, x, y, presion, vienePeriferia, tiempo, 0, 0, -1, false, x, y, PuntosUnidadMedida.PUNTOS_WATCOM, 0, 0, 0, false, false));
                }
            }
        }

        /// <summary>
        /// Sorts points by time and keeps those between a start and an end time. With
        /// inmaterialesPre false the start moves to the first point with pressure above zero; with
        /// inmaterialesPost false the end moves to the last such point. When the start is above
        /// zero, kept points are renumbered from 1 and shifted so the first is at time 0. Example:
        /// times 0, 10, 20, 30 with pressures 0, 5, 7, 0 and both flags false keep the points at 10
        /// and 20, which become ids 1 and 2 at times 0 and 10.
        /// </summary>
        public List<Punto> ProcesarPuntos(List<Punto> puntosList, bool inmaterialesPre, bool inmaterialesPost)
        {
            // Guardo los datos recibidos
            // ---------------------------
            if (puntosList == null || puntosList.Count == 0)
            {
                // A null or empty list is returned as is.
                return  puntosList;
            }

            // Primero ordeno por el tiempo.
            puntosList = puntosList.OrderBy(o => o.Tiempo).ToList();

            // Without trimming, the window spans the whole sorted list.
            long tiempoInicial = puntosList.FirstOrDefault().Tiempo;
            long tiempoFinal = puntosList.LastOrDefault().Tiempo;

            // Asigno el tiempo inicial real al primer punto con presión mayor a cero.
            if (!inmaterialesPre)
            {
                var firstWithLocking = puntosList?.FirstOrDefault(f => f != null && f.Presion > 0)?.Tiempo;

                if (firstWithLocking.HasValue)
                {
                    tiempoInicial = firstWithLocking.Value;
                }
                else
                {
                    if (!inmaterialesPost)
                    {
                        // With neither flag set and no pressured point, the window becomes -1 to 0
                        // (the end is set to 0 below), so only points at time -1 or 0 survive. If
                        // only inmaterialesPost is set, the start stays at the first time and
                        // every point is kept.
                        tiempoInicial = -1;
                    }
                }
            }

            // Asigno el tiempo final real al último punto con presión mayor a cero.
            if (!inmaterialesPost)
            {
                var lastWithLocking = puntosList?.LastOrDefault(f => f != null && f.Presion > 0)?.Tiempo;

                if (lastWithLocking.HasValue)
                {
                    tiempoFinal = lastWithLocking.Value;
                }
                else
                {
                    if (!inmaterialesPre)
                    {
                        tiempoFinal = 0;
                    }
                }
            }

            // Selecciono solo los puntos que están entre los tiempos inicial y final
            var puntosListFiltered = puntosList?.Where(f => f != null && f.Tiempo >= tiempoInicial && f.Tiempo <= tiempoFinal).ToList();

            // Si hay inmateriales, los elimino del gráfico y ajusto todos los tiempos
            if (tiempoInicial > 0 && puntosListFiltered != null)
            {
                // Reasigno número y tiempo a todos los puntos
                int idPunto = 1;
                // Renumbering and the time shift happen only when the start is positive; a window
                // starting at 0 or below keeps the original ids and times.
                foreach(Punto punto in puntosListFiltered)
                {
                    punto.Id = idPunto;
                    punto.Tiempo = punto.Tiempo - tiempoInicial;
                    idPunto++;
                }
            }

            return puntosListFiltered;
        }

        /// <summary>
        /// Trims the graph's points through ProcesarPuntos, fills Hilo, Velocidad, Aceleracion,
        /// EsNiv and EsNip for each point after the first from its predecessor, splits the points
        /// into Fase runs of the same trace type, and, when there are points, ends with
        /// ProcesarTotalizadores. The same Grafo instance is changed and returned; a null graph
        /// returns null.
        /// </summary>
        public Grafo ProcesarTrazosGrafo(Grafo grafo, bool inmaterialesPre, bool inmaterialesPost)
        {
            if (grafo == null)
            {
                return null;
            }
            // Puntos is replaced before anything else, so every index below refers to the trimmed,
            // time-ordered, possibly renumbered points.
            grafo.Puntos = this.ProcesarPuntos(grafo.Puntos, inmaterialesPre, inmaterialesPost);

            int numeroNiv;
            int numeroNip = 0;

            // lastSigno holds the pressure trend used for EsNip: 0 after a point without pressure,
            // 1 while pressure is expected to keep rising, -1 while it is expected to keep
            // falling.
            int lastSigno = 0;
            Punto faseDespuesPunto;

            int contadorFase = 1;

            double lineMax, lineTotal, lapsoTotal, velPromAnt, velPromKey, velPromCur;
            long presCur, presTotal;

            double velocidadMax = 0;
            double maxAceleracion = 0;

            int nipCambios = 0;
            int nivCambios = 0;

            double maxLineaVel = 0;
            double maxPresion = 0;

            double maxVelocidad = 0;
            double maxDist = 0;

            int nivMaximo = 0;
            int MaximoNip = 0;

            bool viene1erPuntoDePeriferia = false;

            // Fases is rebuilt on every call, so phases from an earlier call are discarded.
            grafo.Fases = new List<Fase>();
            if (grafo.CantPuntos > 0)
            {

                // Measures start at index 1 because each is taken against the previous point;
                // point 0 keeps whatever values it already had.
                for (int i = 1; i < grafo.CantPuntos; i++)
                {
                    if (grafo.Puntos[i].VieneDePeriferia)
                    {
                        viene1erPuntoDePeriferia = true;
                    }
                    else
                    {
                        if (i < grafo.CantPuntos - 1)
                        {
                            if (grafo.Puntos[i + 1].VieneDePeriferia)
                            {
                                viene1erPuntoDePeriferia = true;
                            }
                        }
                    }

                    if (viene1erPuntoDePeriferia)
                        viene1erPuntoDePeriferia = false;

                    // Hilo is the straight-line distance to the previous point, rounded to 2
                    // decimals: from (0,0) to (3,4) it is 5. Velocidad divides it by the time gap,
                    // so 5 over 10 units gives 0.5; a zero gap gives 0 instead of a division by
                    // zero.
                    double len = Math.Sqrt(Math.Pow(grafo.Puntos[i].X - grafo.Puntos[i - 1].X, 2) + Math.Pow(grafo.Puntos[i].Y - grafo.Puntos[i - 1].Y, 2));
                    grafo.Puntos[i].Hilo = (float)Math.Round(len, 2);

                    long lap = (grafo.Puntos[i].Tiempo - grafo.Puntos[i - 1].Tiempo);
                    grafo.Puntos[i].Velocidad = Math.Round((lap != 0 ? (grafo.Puntos[i].Hilo / lap) : 0), 2);

                    // A point flagged VieneDePeriferia gets zero acceleration and neither flag,
                    // and leaves lastSigno unchanged.
                    if (grafo.Puntos[i].VieneDePeriferia)
                    {
                        grafo.Puntos[i].Aceleracion = 0;
                        grafo.Puntos[i].EsNiv = false;
                        grafo.Puntos[i].EsNip = false;
                    }
                    else
                    {
                        // Acceleration is the change in speed over the same gap, rounded to 3
                        // decimals: 0.5 to 0.8 over 10 units gives 0.03. EsNiv marks a change of
                        // sign between consecutive accelerations, and Math.Sign gives 0 its own
                        // sign, so going from 0.03 to 0 also counts.
                        grafo.Puntos[i].Aceleracion = Math.Round((lap != 0 ? ((grafo.Puntos[i].Velocidad - grafo.Puntos[i - 1].Velocidad) / lap) : 0), 3);
                        grafo.Puntos[i].EsNiv = (Math.Sign(grafo.Puntos[i - 1].Aceleracion) != Math.Sign(grafo.Puntos[i].Aceleracion));

                        grafo.Puntos[i].EsNip = false;
                        // EsNip marks turns in pressure. Example pressures 0, 3, 5, 4, 6 from
                        // index 0: at i=1 the trend is unset, so point 0 is flagged (point i on
                        // later starts) and lastSigno becomes 1; at i=2 pressure rises, no flag;
                        // at i=3 it drops while rising, so point 3 is flagged and the trend flips
                        // to -1; at i=4 it rises while falling, so point 4 is flagged. The flag
                        // lands on the point after the peak or valley.
                        if (grafo.Puntos[i].Presion > 0)
                        {
                            if (lastSigno == 0)
                            {
                                if (i == 1)
                                {
                                    grafo.Puntos[i - 1].EsNip = true;
                                }
                                else
                                {
                                    grafo.Puntos[i].EsNip = true;
                                }
                                lastSigno = 1;
                            }
                            else
                            {
                                grafo.Puntos[i].EsNip = (lastSigno > 0 && grafo.Puntos[i - 1].Presion > grafo.Puntos[i].Presion) || (lastSigno < 0 && grafo.Puntos[i - 1].Presion < grafo.Puntos[i].Presion);
                                if (grafo.Puntos[i].EsNip)
                                {
                                    lastSigno = lastSigno * -1;
                                }
                            }
                        }
                        else
                        {
                            // A point without pressure resets the trend, so the next pressured
                            // point starts a new sequence and is flagged.
                            lastSigno = 0;
                        }
                    }

                    // Math.Max propagates NaN, so a NaN maximum is reset to 0 before the next
                    // comparison.
                    velocidadMax = Math.Max(velocidadMax, grafo.Puntos[i].Velocidad);
                    maxAceleracion = Math.Max(maxAceleracion, grafo.Puntos[i].Aceleracion);

                    if (double.IsNaN(velocidadMax))
                        velocidadMax = 0;

                    if (double.IsNaN(maxAceleracion))
                        maxAceleracion = 0;

                    maxPresion = Math.Max(maxPresion, grafo.Puntos[i].Presion);
                }

                // Phases follow Global.DeterminaTipoTrazoPunto. When inmaterialesPre is set and
                // the first point is not FISICO, segmentation starts at point 0 with numeroNiv 0;
                // otherwise it starts at the first FISICO point, or at point 0 if there is none,
                // with numeroNiv 1, and points before that start get no phase.
                var tipoTrazoActual = Global.DeterminaTipoTrazoPunto(grafo.Puntos[0]);
                bool empiezaConInmateriales = inmaterialesPre && tipoTrazoActual != enTipoTrazo.FISICO;

                numeroNiv = (empiezaConInmateriales ? 0 : 1);

                int ini = 0;
                int fin = 0;
                if (!empiezaConInmateriales)
                {
                    var indexFirstFisico = grafo.Puntos.FindIndex(f => Global.DeterminaTipoTrazoPunto(f) == enTipoTrazo.FISICO);
                    if (indexFirstFisico >= 0)
                    {
                        ini = indexFirstFisico;
                        fin = indexFirstFisico;
                    }
                }

                // Each pass takes the type of point ini and scans forward until a point of another
                // type appears at fin; points ini to fin-1 then become one Fase, ini moves to fin,
                // and the pass ends. The scan stops before the last index, which the tail block
                // below handles.
                while (ini < grafo.CantPuntos - 1 && fin < grafo.CantPuntos - 1)
                {
                    Punto f_pi = grafo.Puntos[ini];
                    var f_tipo = Global.DeterminaTipoTrazoPunto(f_pi);
                    fin = ini;
                    for (; fin < grafo.CantPuntos - 1; fin++)
                    {
                        var faseCurrentPunto = grafo.Puntos[fin];
                        var faseCurrentPuntoTipoTrazo = Global.DeterminaTipoTrazoPunto(faseCurrentPunto);
                        // Example with types F, F, F, P, P, F, F (F for FISICO): the first pass
                        // closes phase 1 over 0-2 with numeroNiv 1; the second closes phase 2 over
                        // 3-4 and, since the next run is FISICO, raises numeroNiv to 2; the third
                        // pass reaches the end, and the tail block builds phase 3 over 5-6 when a
                        // point still has FaseIndex -1.
                        if (f_tipo != faseCurrentPuntoTipoTrazo)
                        {
                            presTotal = 0;
                            lineTotal = 0;
                            velPromAnt = 0;
                            velPromKey = 0;
                            nivCambios = 0;
                            nipCambios = 0;
                            for (int i = ini; i < fin; i++)
                            {
                                presTotal += grafo.Puntos[i].Presion;
                                lineTotal += grafo.Puntos[i].Hilo;
                                nivCambios += (grafo.Puntos[i].EsNiv == true ? 1 : 0);
                                nipCambios += (grafo.Puntos[i].EsNip == true ? 1 : 0);
                                if (i == ini)
                                {
                                    velPromAnt += grafo.Puntos[i].Velocidad;
                                }
                                if (i >= fin - 1)
                                {
                                    velPromKey += grafo.Puntos[i].Velocidad;
                                }
                            }

                            // Sums run over ini to fin-1, but the time span runs from point ini to
                            // point fin, the first point of the next run, so adjacent phases share
                            // a boundary time. presCur is the integer average pressure: 3, 5 and 7
                            // give 5. velPromCur is the speed of the phase's last point minus that
                            // of its first, over the span, and stays 0 for PERIFERICO phases.
                            presCur = (fin - ini) != 0 ? (int)(presTotal / (fin - ini)) : 0;

                            lapsoTotal = faseCurrentPunto.Tiempo - f_pi.Tiempo;
                            lineMax = 0;
                            velPromCur = 0;

                            if (lapsoTotal != 0)
                            {
                                lineMax = lineTotal / lapsoTotal;
                                if (f_tipo != enTipoTrazo.PERIFERICO)
                                {
                                    velPromCur = (velPromKey - velPromAnt) / lapsoTotal;
                                }
                            }

                            // Fase numbers start at 1 through contadorFase while point FaseIndex
                            // values start at 0 through numeroNip; both advance once per phase, so
                            // phase k's points carry FaseIndex k-1.
                            grafo.Fases.Add(new Fase(contadorFase, numeroNiv, ini, fin - 1, presCur, lineTotal, lapsoTotal, lineMax, velPromCur,
                               nivCambios, nipCambios, f_tipo));
                            contadorFase++;

                            for (int i = ini; i < fin && i < grafo.CantPuntos; i++)
                            {
                                if (grafo.Puntos[i] != null)
                                    grafo.Puntos[i].FaseIndex = numeroNip;
                            }
                            numeroNip++;

                            maxLineaVel = Math.Max(maxLineaVel, lineMax);
                            maxVelocidad = Math.Max(maxVelocidad, velPromCur);

                            maxDist = Math.Max(maxDist, (double)presCur);

                            nivMaximo = Math.Max(nivMaximo, nivCambios);
                            MaximoNip = Math.Max(nivMaximo, nipCambios);

                            // The next pass starts at the point whose type ended this run;
                            // numeroNiv grows only when that new run is FISICO, so it counts
                            // physical runs.
                            ini = fin;

                            if (faseCurrentPuntoTipoTrazo != enTipoTrazo.FISICO)
                            {
                                break;
                            }
                            else
                            {
                                numeroNiv++;
                            }
                            break;
                        }
                    }

                    // Esto es lo último que queda sin procesar
                    // ---------------------------------
                    if (fin >= grafo.CantPuntos - 1)
                    {
                        // Reached when the scan hits the last index. The remaining run from ini
                        // through the last point becomes one phase only if some point still has
                        // FaseIndex -1, and it includes the last point without checking its type.
                        if (grafo.Puntos.Any(f => f.FaseIndex == -1))
                        {
                            presTotal = 0;
                            lineTotal = 0;
                            velPromAnt = 0;
                            velPromKey = 0;
                            nivCambios = 0;
                            nipCambios = 0;
                            for (int i = ini; i < grafo.CantPuntos; i++)
                            {
                                presTotal += grafo.Puntos[i].Presion;
                                lineTotal += grafo.Puntos[i].Hilo;
                                nivCambios += (grafo.Puntos[i].EsNiv == true ? 1 : 0);
                                nipCambios += (grafo.Puntos[i].EsNip == true ? 1 : 0);
                                if (i == ini)
                                {
                                    velPromAnt += grafo.Puntos[i].Velocidad;
                                }
                                if (i >= grafo.CantPuntos - 1)
                                {
                                    velPromKey += grafo.Puntos[i].Velocidad;
                                }
                            }

                            presCur = (int)(presTotal / (fin - ini));

                            // The span runs from the first to the last point of this run, and the
                            // speed term compares the last point's speed with the first's, as in
                            // the loop above.
                            lapsoTotal = grafo.Puntos[fin].Tiempo - f_pi.Tiempo;

                            if (lapsoTotal != 0)
                            {
                                lineMax = lineTotal / lapsoTotal;
                                velPromCur = (velPromKey - velPromAnt) / lapsoTotal;
                            }
                            else
                            {
                                lineMax = 0;
                                velPromCur = 0;
                            }

                            grafo.Fases.Add(new Fase(contadorFase, numeroNiv, ini, fin, presCur, lineTotal, lapsoTotal, lineMax, velPromCur,
                               nivCambios, nipCambios, f_tipo));
                            contadorFase++;

                            // Unlike the loop above, this range includes fin, so the last point is
                            // assigned here.
                            for (int i = ini; i <= fin; i++)
                            {
                                grafo.Puntos[i].FaseIndex = numeroNip;
                            }
                            numeroNip++;

                            maxLineaVel = Math.Max(maxLineaVel, lineMax);
                            maxVelocidad = Math.Max(maxVelocidad, velPromCur);

                            maxDist = Math.Max(maxDist, (double)presCur);

                            nivMaximo = Math.Max(nivMaximo, nivCambios);
                            MaximoNip = Math.Max(nivMaximo, nipCambios);
                        }

                        // The last point is then compared with the type of the run that ini
                        // started; if they match, segmentation ends. If they differ, the last
                        // point also gets a one-point phase over [fin, fin], timed from the
                        // previous point, and its FaseIndex is overwritten with that new phase's
                        // index.
                        faseDespuesPunto = grafo.Puntos[fin];
                        var faseDespuesPuntoTipoTrazo = Global.DeterminaTipoTrazoPunto(faseDespuesPunto);
                        if (f_tipo == faseDespuesPuntoTipoTrazo)
                            break;

                        // For this single point both speed terms are 0, so velPromCur comes out 0;
                        // lineMax is its Hilo over the gap from the previous point.
                        presTotal = faseDespuesPunto.Presion;
                        lineTotal = faseDespuesPunto.Hilo;
                        velPromAnt = 0;
                        velPromKey = 0;
                        nivCambios = 0;
                        nipCambios = 0;
                        presCur = presTotal;

                        lapsoTotal = faseDespuesPunto.Tiempo - grafo.Puntos[fin - 1].Tiempo;

                        nivCambios += (faseDespuesPunto.EsNiv == true ? 1 : 0);
                        nipCambios += (faseDespuesPunto.EsNip == true ? 1 : 0);

                        if (lapsoTotal != 0)
                        {
                            lineMax = lineTotal / lapsoTotal;
                            velPromCur = (velPromKey - velPromAnt) / lapsoTotal;
                        }
                        else
                        {
                            lineMax = 0;
                            velPromCur = 0;
                        }

                        // numeroNiv is raised before this phase is created, so a FISICO last point
                        // carries a new physical run number.
                        if (faseDespuesPuntoTipoTrazo == enTipoTrazo.FISICO)
                        {
                            numeroNiv++;
                        }

                        grafo.Fases.Add(new Fase(contadorFase, numeroNiv, fin, fin, presCur, lineTotal, lapsoTotal, lineMax, velPromCur,
                               nivCambios, nipCambios, faseDespuesPuntoTipoTrazo));
                        contadorFase++;

                        faseDespuesPunto.FaseIndex = numeroNip;
                        numeroNip++;

                        maxLineaVel = Math.Max(maxLineaVel, lineMax);
                        maxVelocidad = Math.Max(maxVelocidad, velPromCur);

                        maxDist = Math.Max(maxDist, (double)presCur);

                        nivMaximo = Math.Max(nivMaximo, nivCambios);
                        MaximoNip = Math.Max(MaximoNip, nipCambios);

                        break;
                    }
                }

                // Cálculo de los totalizadores
                // -------------------------------
                this.ProcesarTotalizadores(grafo, inmaterialesPre, inmaterialesPost);
            }

            return grafo;
        }

        /// <summary>
        /// Chooses a reader by the trimmed, lower-cased extension: .wg3, .egp and .pdf have
        /// dedicated readers, and every other extension, including an empty one, goes to the
        /// generic importer, which requires config. Nothing here catches exceptions, so a generic
        /// import without config throws to the caller.
        /// </summary>
        public AbrirCasoDto ImportarArchivo(string archivo, ConfigLecturaCampos config = null)
        {
            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            var extFile = System.IO.Path.GetExtension(archivo)?.Trim()?.ToLower();
            switch(extFile)
            {
                case ".wg3":
                    result = this.ImportarWG3(archivo);
                    break;
                case ".egp":
                    result = this.CargarBaseDesdeArchivo(archivo);
                    break;
                case ".pdf":
                    result = this.ImportarPDF(archivo);
                    break;
                default:
                    // Archivos externos ("generic")
                    result = this.ImportarArchivoGenerico(archivo, config);
                    break;

            }

            // Datos por defecto
            if (result?.Caso != null)
            {
                // Dates still at DateTime.MinValue are replaced by the current time, for the birth
                // date as well as the case date. A .egp opened directly through
                // CargarBaseDesdeArchivo does not go through this step.
                if (result.Caso.Fecha == DateTime.MinValue)
                {
                    result.Caso.Fecha = DateTime.Now;
                }
                if (result.Caso.FechaNacimiento == DateTime.MinValue)
                {
                    result.Caso.FechaNacimiento = DateTime.Now;
                }
            }

                return result;
        }


        /// <summary>
        /// Reads the .wg3 layout: a ';' header whose fields 0 to 4 match .egp but whose field 5 is
        /// TextoInforme, followed by one point per line, with no comment block and no integrity
        /// check. Points are whole numbers, numbered from 0.
        /// </summary>
        private AbrirCasoDto ImportarWG3(string archivo)
        {
            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            try
            {
                result.Caso.Archivo = archivo;
                result.Caso.DatosTableta = new Tableta(MarcaTableta.WACOM);

                // LECTURA DE LAS LINEAS DEL ARCHIVO
                // =========================================
                StreamReader file = new StreamReader(archivo);
                // An empty first line is an error; an empty file gives a null line, and the
                // resulting exception is returned through the catch below.
                string linea = file.ReadLine();

                //Cabecera
                if (linea.Length > 0)
                {
                    string[] lineaArray;
                    lineaArray = linea.Split(';');
                    if (lineaArray.Count() > 0)
                    {
                        result.Caso.Nombre = lineaArray[0].Trim();
                    }
                    if (lineaArray.Count() > 1)
                    {
                        result.Caso.NroInstitucion = lineaArray[1].Trim();
                    }
                    if (lineaArray.Count() > 2)
                    {
                        result.Caso.Fecha = dallalor.Core.Helpers.Formato.fechaDesdeArchivo(lineaArray[2].Trim());
                    }
                    if (lineaArray.Count() > 3)
                    {
                        result.Caso.FechaNacimiento = dallalor.Core.Helpers.Formato.fechaDesdeArchivo(lineaArray[3].Trim());
                    }
                    if (lineaArray.Count() > 4)
                    {
                        result.Caso.Edad = lineaArray[4].Trim();
                    }
                    if (lineaArray.Count() > 5)
                    {
                        result.Caso.TextoInforme = lineaArray[5].Trim();
                    }

                    //Puntos
                    var idPonto = 0;
                    // Every following line must be a point, x;y;pressure;periphery;time read with
                    // Convert.ToInt64, so a blank line or a decimal value throws and ends the
                    // import.
                    while ((linea = file.ReadLine()) != null)
                    {
                        lineaArray = linea.Split(';');
                        Int64 x = Convert.ToInt64(lineaArray[0]);
                        Int64 y = Convert.ToInt64(lineaArray[1]);
                        Int64 presion = Convert.ToInt64(lineaArray[2]);
                        Boolean vienePeriferia = (lineaArray[3] == "1") ? true : false;
                        Int64 tiempo = Convert.ToInt64(lineaArray[4]);
                        float niv = (float)0.0;
                        float hilo = 0;
                        double aceleracion = 0;

                        result.Caso.Grafo.Puntos.Add(new Punto(idPonto, x, y, presion, vienePeriferia, tiempo, niv, aceleracion, -1, false, x, y, PuntosUnidadMedida.PUNTOS_WATCOM,hilo, 0,0 , false, false));

                        idPonto++;
                    }
                    file.Close();
                }
                else
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en el archivo";
                    return (result);
                }

            }
            catch (Exception e)
            {
                result.HayError = true;
                result.MensajeError = e.GetBaseException().Message;
                return (result);
            }
            return (result);
        }

        /// <summary>
        /// Reads a case carried inside a PDF: the bytes from
        /// PdfAdjuntoSeguro.ExtraerAdjuntoYDescifrar are decoded as UTF-8 and then go through the
        /// same header, comment and data steps as .egp. Unlike the .egp reader, the integrity state
        /// is checked against the decoded lines, and no record is saved when none is found.
        /// </summary>
        private AbrirCasoDto ImportarPDF(string archivo)
        {
            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            try
            {
                var data = PdfAdjuntoSeguro.ExtraerAdjuntoYDescifrar(archivo);

                if (data == null || data.Length == 0)
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en el archivo seleccionado";
                    return result;
                }

                var content = System.Text.Encoding.UTF8.GetString(data);

                if (String.IsNullOrWhiteSpace(content))
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en el archivo seleccionado";
                    return result;
                }

                // Archivo holds the PDF path, so NombreArchivo becomes the PDF's file name.
                result.Caso.Archivo = archivo;
                result.Caso.DatosTableta = new Tableta(MarcaTableta.WACOM);

                // Dividir el contenido en líneas usando un split 
                List<string> archivoList = content.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n').ToList();

                // La ultima línea es blanca
                if (archivoList != null && string.IsNullOrWhiteSpace(archivoList.LastOrDefault()))
                {
                    // Line endings are normalized to a single '\n' before splitting, so text
                    // ending in a newline leaves one empty last entry, removed here: "a\r\nb\r\n"
                    // becomes ["a", "b"]. Only that single trailing entry is removed; blank data
                    // lines are dropped later.
                    archivoList.RemoveAt(archivoList.Count-1);
                }

                if (archivoList == null || archivoList.Count == 0)
                {
                    result.HayError = true;
                    result.MensajeError = "No se encontraron datos en el archivo seleccionado";
                    return result;
                }
  

                // The check receives the lines rather than a path, after the trailing blank entry
                // has been removed.
                result.Caso.HashEstado = FileIntegrityCheckerHelper.CheckFileSecurity(archivoList?.ToArray());

                // PROCESAR CABECERA
                // ====================
                string linea = archivoList[0];
                this.ProcesarCabecera(result, linea);

                // PROCESAR CONFIGURACION
                // ====================
                List<string> comentarios = new List<string>();
                List<string> datos = new List<string>();

                int lineaConfiguracion = 1;
                if (lineaConfiguracion < archivoList.Count && archivoList[lineaConfiguracion].Trim() == "{{")
                {
                    lineaConfiguracion++;
                    while (lineaConfiguracion < archivoList.Count && archivoList[lineaConfiguracion].Trim() != "}}")
                    {
                        comentarios.Add(archivoList[lineaConfiguracion]);
                        lineaConfiguracion++;
                    }

                    if(lineaConfiguracion >= archivoList.Count || archivoList[lineaConfiguracion].Trim() != "}}")
                    {
                        result.HayError = true;
                        result.MensajeError = "Error leyendo los comentarios del archivo";
                        return result;
                    }

                    // Saltar "}}"
                    lineaConfiguracion++;
                }

                while (lineaConfiguracion < archivoList.Count)
                {
                    if (!String.IsNullOrWhiteSpace(archivoList[lineaConfiguracion]))
                        datos.Add(archivoList[lineaConfiguracion]);

                    lineaConfiguracion++;
                }

                // PROCESAR COMENTARIOS
                this.ProcesarComentarios(result, comentarios);

                // PROCESAR PUNTOS
                this.ProcesarLineasDeDatos(result, datos);
            }
            catch (Exception e)
            {
                result.HayError = true;
                result.MensajeError = e.GetBaseException().Message;
                return (result);
            }
            return (result);
        }

        /// <summary>
        /// Imports a delimited text file described by config: CaracterSeparador splits each line,
        /// OrdenCampos maps field ids to 1-based column positions, and the unit settings convert
        /// the values. Coordinates end up in pixels, moved so the smallest value on each axis is
        /// zero, and time in milliseconds. A null config throws before any reading, and an open
        /// failure is rethrown, so neither becomes HayError.
        /// </summary>
        private AbrirCasoDto ImportarArchivoGenerico(string archivo, ConfigLecturaCampos config)
        {
            if (config == null)
            {
                throw new Exception("Configuración de importación no informada");
            }

            AbrirCasoDto result = new AbrirCasoDto
            {
                MensajeError = null,
                HayError = false,
                Caso = new Caso()
            };

            // LECTURA DE LAS LINEAS DEL ARCHIVO
            // =========================================
            String linea;
            string[] lineaArray;
            long lineNumber = 0;
            long p_tiempo = 0;
            float p_xc = 0;
            float p_yc = 0;
            bool p_viene_de_periferia = false;
            long p_presion = 0;
            long p_tiempo_tmp = 0;
            long idPunto = 1;

            StreamReader file = null;
            try
            {
                result.Caso.Archivo = archivo;
                file = new StreamReader(archivo);
            }
            catch (Exception e)
            {
                if (file != null)
                {
                    file.Close();
                }
                throw e;
            }

            // PROCESAR CABECERA
            try
            {
                // Cabecera

                result.Caso.NombreArchivo = Path.GetFileName(archivo);
                // With no header parsed from the file, the file name serves as both Nombre and
                // NombreArchivo.
                result.Caso.Nombre = Path.GetFileName(archivo);
                result.Caso.DescripcionCaso = "Importación del archivo " + Path.GetFileName(archivo);

                result.Caso.EsRelativo = config.EsRelativo;
                result.Caso.UnidadMedidaPunto = config.UnidadMedidaPunto;

                // The tablet is set up before reading because each point's unit conversion uses
                // it.
                result.Caso.DatosTableta = new Tableta(config.OrigenCaptura);

                result.Caso.AppImportacion = config.AppImportacion;
                result.Caso.TabletaUbicacionCoordenadaInicial = config.TabletaUbicacionCoordenadaInicial;

                // With IncluirCabecera the first line is read and discarded before counting, so
                // FilaInicial counts from the line after it.
                if(config.IncluirCabecera)
                {
                    linea = file.ReadLine();
                }

                //Puntos
                while ((linea = file.ReadLine()) != null)
                {
                    if(lineNumber+1 >= config.FilaInicial)
                    {
                        lineaArray = linea.Split(config.CaracterSeparador);
                        // Values are reset on each line, so a field absent from OrdenCampos stays
                        // 0 or false for every point.
                        p_viene_de_periferia = false;
                        p_xc = 0;
                        p_yc = 0;
                        p_presion = 0;
                        p_tiempo = 0;
                        foreach (IdValor f in config.OrdenCampos)
                        {
                            switch (f.Id)
                            {
                                case "Impo_Coordenada_X":
                                    // The point is swapped for a comma, and the number is read
                                    // as es-AR writes it (comma decimals), whatever the machine's
                                    // culture.
                                    p_xc = (float)Convert.ToDecimal(lineaArray[f.Orden - 1].Trim().Replace(".", ","), new System.Globalization.CultureInfo("es-AR"));
                                    break;
                                case "Impo_Coordenada_Y":
                                    // Y uses the same conversion as X.
                                    p_yc = (float)Convert.ToDecimal(lineaArray[f.Orden - 1].Trim().Replace(".", ","), new System.Globalization.CultureInfo("es-AR"));
                                    break;
                                case "Impo_Presion":
                                    Int64 plocal = 0;
                                    // NIVELES_TABLETA values are taken as whole numbers; any other
                                    // pressure unit is read as an es-AR decimal, multiplied by
                                    // PresionValorTransformacion (1 when null) and rounded with
                                    // decimal.Round's default half-to-even rule: "0.5" with a
                                    // factor of 1024 gives 512, and 2.5 with factor 1 gives 2.
                                    if (config.UnidadMedidaPresion == PresionUnidadMedida.NIVELES_TABLETA)
                                    {
                                        plocal = Convert.ToInt64(lineaArray[f.Orden - 1].Trim().Replace(".", ","));
                                    }
                                    else
                                    {
                                        plocal = Convert.ToInt64(decimal.Round(Convert.ToDecimal(lineaArray[f.Orden - 1].Trim().Replace(".", ","), new System.Globalization.CultureInfo("es-AR")) * (config.PresionValorTransformacion ?? 1)));
                                    }
                                    p_presion = plocal;
                                    break;
                                case "Impo_Periferia":
                                    // Periphery is true for exactly "1" or, ignoring case and
                                    // surrounding spaces, "true".
                                    p_viene_de_periferia = (lineaArray[f.Orden - 1] == "1" || lineaArray[f.Orden - 1].Trim().ToLower() == "true");
                                    break;
                                case "Impo_Tiempo":
                                    p_tiempo = Convert.ToInt64(lineaArray[f.Orden - 1].Trim());

                                    // With ReiniciarTiempo the first stored point's time becomes
                                    // the base: raw 1000, 1016, 1033 give 0, 16, 33. The base is
                                    // subtracted in the file's own time unit, before the
                                    // conversion to milliseconds.
                                    if (!config.ReiniciarTiempo)
                                        break;

                                    // Reiniciar el tiempo
                                    if (result.Caso.Grafo.Puntos.Any())
                                    {
                                        p_tiempo = (p_tiempo - p_tiempo_tmp);
                                    }
                                    else
                                    {
                                        p_tiempo_tmp = p_tiempo;
                                        p_tiempo = 0;
                                    }

                                    break;
                            }
                        }

                        // The unconverted coordinates are kept and passed to the Punto along with
                        // config.UnidadMedidaPunto, while X and Y are converted to pixels through
                        // the case's tablet.
                        var p_xini = p_xc;
                        var p_yini = p_yc;

                        float p_xf_converted = ConversorMedidas.ConvertirValorLongitud(p_xc, config.UnidadMedidaPunto, PuntosUnidadMedida.PIXEL, result.Caso.DatosTableta, false);
                        float p_yf_converted = ConversorMedidas.ConvertirValorLongitud(p_yc, config.UnidadMedidaPunto, PuntosUnidadMedida.PIXEL, result.Caso.DatosTableta, false);

                        // Each accepted line adds one point, with ids from 1, time converted to
                        // milliseconds and EsRelativo taken from config.
                        result.Caso.Grafo.Puntos.Add(new Punto(
                            idPunto,
                            p_xf_converted,
                            p_yf_converted,
                            p_presion,
                            p_viene_de_periferia,
                            ConversorMedidas.ConvertirValorTiempo(p_tiempo, config.UnidadMedidaTiempo, TiempoUnidadMedida.MILISEGUNDOS, result.Caso.DatosTableta),
                            0, 0, -1, config.EsRelativo, p_xini, p_yini, config.UnidadMedidaPunto, 0, 0, 0, false, false)
                        );

                        idPunto++;
                    }
                    lineNumber++;
                }

                // Definir la ubicación del eje inicial
                result.Caso.Grafo.Puntos = ProcesarPuntosParaUbicacionEjeInicial(result.Caso.TabletaUbicacionCoordenadaInicial, result.Caso.Grafo.Puntos);


                // Solo si es un trazo no proveniente de una tableta gráfica se calcula el tamaño de la tableta
                if (config.OrigenCaptura == MarcaTableta.GENERICO)
                {
                    // Calculo de la tableta
                    float minx = result.Caso.Grafo.Puntos.Min(m => m.X);
                    // For GENERICO capture the tablet size comes from the bounding box of the
                    // already shifted points, passing the Y range and then the X range; with no
                    // points, Min throws and the error is returned through the catch.
                    float miny = result.Caso.Grafo.Puntos.Min(m => m.Y);
                    float maxx = result.Caso.Grafo.Puntos.Max(m => m.X);
                    float maxy = result.Caso.Grafo.Puntos.Max(m => m.Y);

                    result.Caso.DatosTableta.InicializarTableta(config.OrigenCaptura, maxy - miny, maxx - minx);
                }
            }
            catch (Exception e)
            {
                result.HayError = true;
                result.MensajeError = e.GetBaseException().Message;
            }
            finally
            {
                // The reader is closed after success and after any error caught above.
                file.Close();
            }

            return (result);
        }

        /// <summary>
        /// Rewrites coordinates as if recorded from the ARRIBA_IZQUIERDA corner. Right-hand corners
        /// mirror X against the largest X, bottom corners mirror Y against the largest Y, and then
        /// both axes are shifted by their minimum. Example for ARRIBA_DERECHA with X values 2, 5
        /// and 9: maxX 9 turns them into 7, 4 and 0, the minimum is then 0, and Y is untouched.
        /// </summary>
        private List<Punto> ProcesarPuntosParaUbicacionEjeInicial(TabletaUbicacionCoordenadaInicial ubicacionCoordenadaInicial, List<Punto> puntosList)
        {
            if(puntosList != null && puntosList.Any())
            {
                // Calculo del ancho del cuadro
                float maxX = puntosList.Max(m => m.X);
                // The maximums are taken before mirroring, so the point holding the maximum ends
                // at 0.
                float maxY = puntosList.Max(m => m.Y);

                // Ajusto los puntos en base a la ubicación de la guarda
                if (ubicacionCoordenadaInicial != TabletaUbicacionCoordenadaInicial.ARRIBA_IZQUIERDA)
                {
                    for (int i=0; i<puntosList.Count; i++)
                    {
                        if (ubicacionCoordenadaInicial == TabletaUbicacionCoordenadaInicial.ARRIBA_DERECHA || ubicacionCoordenadaInicial == TabletaUbicacionCoordenadaInicial.ABAJO_DERECHA)
                        {
                            puntosList[i].X = maxX - puntosList[i].X;
                        }
                        if (ubicacionCoordenadaInicial == TabletaUbicacionCoordenadaInicial.ABAJO_IZQUIERDA || ubicacionCoordenadaInicial == TabletaUbicacionCoordenadaInicial.ABAJO_DERECHA)
                        {
                            puntosList[i].Y = maxY - puntosList[i].Y;
                        }
                    }
                }

                // Calculo los márgenes del cuadro para mover los puntos al margen
                float minX = puntosList.Min(m => m.X);
                float minY = puntosList.Min(m => m.Y);
                // The shift runs only when at least one minimum is positive, and then each axis
                // subtracts its own minimum: with minimums 2 and 0, X values 2 and 5 become 0 and
                // 3 and Y stays as is. When both minimums are 0 or below, nothing moves.
                if (minX > 0 || minY > 0)
                {
                    for(int i = 0; i < puntosList.Count; i++)
                    {
                        puntosList[i].X = puntosList[i].X - minX;
                        puntosList[i].Y = puntosList[i].Y - minY;
                    }
                }

            }

            return puntosList;
        }

        /// <summary>
        /// Writes a case in .egp layout: the header fields in the order ProcesarCabecera reads
        /// them, ExtraData in field 8, then a "{{" / "}}" comment block that is always written,
        /// then one point per line in pixels, then a new integrity record. Only a case that had no
        /// file before is marked Valid by it.
        /// </summary>
        public bool GuardarArchivo(string nombreArchivo, Caso caso)
        {
            // isNew is taken before Archivo is overwritten near the end. A null TextoInforme still
            // writes an empty line between the braces, which reloads as an empty TextoInforme;
            // semicolons in TextoInforme are written as commas.
            bool isNew = (String.IsNullOrWhiteSpace(caso.Archivo));

                // ========================================
                // Guardo el archivo
                // ========================================
                StreamWriter file = new StreamWriter(@nombreArchivo);
                // CABECERA ===========================
                file.WriteLine(caso.Nombre + ";" + caso.NroInstitucion + ";" + dallalor.Core.Helpers.Formato.fechaParaArchivo(caso.Fecha) + ";" + dallalor.Core.Helpers.Formato.fechaParaArchivo(caso.FechaNacimiento) + ";" + caso.Edad + ";" + caso.ModeloTablet +
                    ";" + caso.DescripcionCaso + ";" + caso.DatosTableta.MaxPresion.ToString() + ";" + caso.ExtraData + ";" + caso.DatosTableta.Marca.ToString() +
                    Environment.NewLine + "{{" + Environment.NewLine +
                    caso.TextoInforme?.Replace(";", ",") + Environment.NewLine + "}}");
                // ====================================

                // PUNTOS ============================
                for (int i = 0; i < caso.Grafo.CantPuntos; i++)
                {
                    // Null entries are skipped, so a reload numbers the remaining points
                    // consecutively from 1.
                    Punto p = caso.Grafo.Puntos[i];
                    if (p != null)
                    {
                        // El formato lo guarda en pixeles
                        var x = ConversorMedidas.ConvertirValorLongitud(p.X, p.UnidadMedida, PuntosUnidadMedida.PIXEL, caso.DatosTableta, false);
                        // Each point is converted from its own UnidadMedida, so points imported in
                        // different units are written in the same unit.
                        var y = ConversorMedidas.ConvertirValorLongitud(p.Y, p.UnidadMedida, PuntosUnidadMedida.PIXEL, caso.DatosTableta, false);

                        // Numbers are written with ToString under the current culture, the same
                        // culture float.Parse uses when ProcesarLineasDeDatos reads the
                        // coordinates back.
                        file.WriteLine(x.ToString() + ";" +
                                       y.ToString() + ";" +
                                       p.Presion.ToString() + ";" +
                                       (p.VieneDePeriferia ? "1" : "0") + ";" +
                                       p.Tiempo.ToString());
                    }
                }
                // ===================================

                file.Close();

                // From here on the case refers to the written file; since isNew was captured
                // earlier, a later save of the same case is not treated as new.
                caso.Archivo = nombreArchivo;

                // The file was written anew without its hash, so every save writes one. Only a new
                // case takes the Valid state from it.
                FileIntegrityCheckerHelper.SaveFileIntegrity(nombreArchivo);
                if (isNew)
                {
                    caso.HashEstado = FileIntegrityCheckerEnum.Valid;
                }

                // The method returns true whenever it gets here; an exception while writing
                // propagates to the caller instead of returning false.
                return true;
        }

    }
}
