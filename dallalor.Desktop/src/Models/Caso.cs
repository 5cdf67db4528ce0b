/*
 * Loads a case (header data, a report block and timed tablet points) into a Caso and its Grafo,
 * turns those points into phases and totals, and writes the case back to disk.
 * CargarBaseDesdeArchivo, ImportarWG3 and ImportarOrdenPersonalizado each fill grafo.Puntos up to
 * the array's fixed length and set grafo.CantPuntos, and ProcesarTrazosGrafo is meant to run after
 * one of them. That method trims and re-times the points through ProcesarPuntos and may shift
 * relative coordinates through ProcesarPuntosRelativos. It then derives per-point distance, speed
 * and acceleration, splits the points into consecutive phases of one trace type inside
 * grafo.Fases, and hands the result to ProcesarTotalizadores, which fills grafo.Informacion. The
 * InmaterialesPre and InmaterialesPost flags come from the header's extra data and decide whether
 * non-physical points before and after the physical strokes are kept and reported as separate
 * groups.
 */
using dallalor.Core.Dto;
using dallalor.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace dallalor.Desktop.Models
{
    /// <summary>
    /// Clase que representa los datos de un caso
    /// </summary>
    public class Caso : ICloneable
    {
        /// <summary>
        /// Number of decimals kept when the distance between two consecutive points is stored as
        /// Hilo in ProcesarTrazosGrafo, so a distance of 3.14159 is stored as 3.14.
        /// </summary>
        private const int DECIMALES_PRECISION_LARGO_HILO = 2;
        /// <summary>
        /// Path of the file last loaded, imported through ImportarOrdenPersonalizado, or
        /// successfully saved by GuardarArchivo.
        /// </summary>
        private string archivo;
        private MarcaTableta marcaTableta;
        private int id;
        private string nombre;
        private string nroInstitucion;
        /// <summary>
        /// Starts at the creation time, so a case whose header has fewer than three fields keeps
        /// this value instead of a date read from the file.
        /// </summary>
        private DateTime fecha = DateTime.Now;
        private string descripcionCaso;
        private string textoInforme;
        private string edad;
        private DateTime fechaNacimiento;
        private string extraData;
        /// <summary>
        /// Set only by evalExtraData when the header's extra data holds the token "AI". When true,
        /// ProcesarPuntos keeps the points before the first pressured point, and the totals report
        /// a separate leading group.
        /// </summary>
        private bool inmaterialesPre;
        /// <summary>
        /// Set only by evalExtraData when the extra data holds "AF". When true, the trailing
        /// non-physical points are kept and the totals report a separate group for the last
        /// physical number.
        /// </summary>
        private bool inmaterialesPost;
        private Grafo grafo;
        private string modeloTablet;
        /// <summary>
        /// Starts from Tableta.MaxPresion in the constructor. It is replaced by header field 7 when
        /// that field is present, and becomes 0 if the field does not parse as a whole number.
        /// </summary>
        private float maxPresion;
        private string nombreArchivo;        
        /// <summary>
        /// When true, ProcesarTrazosGrafo also passes the trimmed points through
        /// ProcesarPuntosRelativos. ImportarOrdenPersonalizado copies it from its
        /// ConfigLecturaCampos.
        /// </summary>
        public bool esRelativo;
        private PuntosUnidadMedida unidadMedidaPunto;
        /// <summary>
        /// Result of the integrity check made while loading a case file. It also stays at the first
        /// result when writing the hash into the file fails.
        /// </summary>
        public FileIntegrityCheckerEnum hashEstado;

        /// <summary>
        /// Same backing field as the private archivo, which the loaders and GuardarArchivo
        /// overwrite.
        /// </summary>
        public string Archivo { get => archivo; set => archivo = value; }
        public MarcaTableta MarcaTableta { get => marcaTableta; set => marcaTableta = value; }
        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Nombre
        {
            get
            {
                return nombre;
            }

            set
            {
                nombre = value;
            }
        }
        public string NroInstitucion
        {
            get
            {
                return nroInstitucion;
            }

            set
            {
                nroInstitucion = value;
            }
        }
        public DateTime Fecha
        {
            get
            {
                return fecha;
            }

            set
            {
                fecha = value;
            }
        }

        public string DescripcionCaso
        {
            get
            {
                return descripcionCaso;
            }

            set
            {
                descripcionCaso = value;
            }
        }

        public string TextoInforme
        {
            get
            {
                return textoInforme;
            }

            set
            {
                textoInforme = value;
            }
        }

        public string Edad
        {
            get
            {
                return edad;
            }

            set
            {
                edad = value;
            }
        }

        public DateTime FechaNacimiento
        {
            get
            {
                return fechaNacimiento;
            }

            set
            {
                fechaNacimiento = value;
            }
        }

        public string ExtraData
        {
            get
            {
                return extraData;
            }

            set
            {
                extraData = value;
            }
        }

        public bool InmaterialesPre
        {
            get
            {
                return inmaterialesPre;
            }

            set
            {
                inmaterialesPre = value;
            }
        }

        public bool InmaterialesPost
        {
            get
            {
                return inmaterialesPost;
            }

            set
            {
                inmaterialesPost = value;
            }
        }

        public Grafo Grafo { get => grafo; set => grafo = value; }
        public string ModeloTablet { get => modeloTablet; set => modeloTablet = value; }
        public float MaxPresion { get => maxPresion; set => maxPresion = value; }
        public string NombreArchivo
        {
            get => nombreArchivo;
            set
            {
                nombreArchivo = value;
            }
        }
        /// <summary>
        /// Exposes the public esRelativo field, so both names read and write the same value.
        /// </summary>
        public bool EsRelativo { get => esRelativo; set => esRelativo = value; }
        public PuntosUnidadMedida UnidadMedidaPunto { get => unidadMedidaPunto; set => unidadMedidaPunto = value; }
        public FileIntegrityCheckerEnum HashEstado { get => hashEstado; set => hashEstado = value; }

        /// <summary>
        /// The Grafo created here brings the fixed-size Puntos and Fases arrays whose lengths cap
        /// how many points the loaders store and how many phases ProcesarTrazosGrafo records.
        /// </summary>
        public Caso()
        {
            this.grafo = new Grafo();
            this.maxPresion = Tableta.MaxPresion;
        }

        /// <summary>
        /// Builds a new Caso through its constructor and assigns the header fields one by one. The
        /// graph goes through Grafo.Clone instead of being assigned by reference.
        /// </summary>
        public object Clone()
        {
            return new Caso
            {
                Archivo = this.archivo,
                Id = this.id,
                Nombre = this.nombre,
                NroInstitucion = this.nroInstitucion,
                Fecha = this.fecha,
                DescripcionCaso = this.descripcionCaso,
                textoInforme = this.textoInforme,
                Edad = this.edad,
                FechaNacimiento = this.fechaNacimiento,
                ExtraData = this.extraData,
                InmaterialesPre = this.inmaterialesPre,
                InmaterialesPost = this.inmaterialesPost,
                ModeloTablet = this.modeloTablet,
                MaxPresion = this.MaxPresion,
                NombreArchivo = this.nombreArchivo,
                EsRelativo = esRelativo,
                UnidadMedidaPunto = unidadMedidaPunto,
                Grafo = (Grafo)this.grafo.Clone()
            };
        }

        /// <summary>
        /// Reads the native case format: one ';'-separated header line, then a report block between
        /// "{{" and "}}" lines, then one point per line. Problems are returned in the AbrirCasoDto
        /// through HayError and MensajeError instead of being thrown.
        /// </summary>
        public AbrirCasoDto CargarBaseDesdeArchivo(string archivo)
        {
            // The response starts as a success, and each check below can switch it to an error
            // with a message.
            AbrirCasoDto response = new AbrirCasoDto();
            response.MensajeError = null;
            response.HayError = false;

            string linea;
            string textoValidacion = "";
            string[] linea_header;
            StreamReader fi = null;
            bool eval;
            long cantPuntos = 0;
            long numLinea = 0;
            float x, y;
            long p, tiempoPunto, tiempoPuntoAnterior = 0, valorTransformacion = 0;
            float aceleracion = 0f;
            float velocidad = 0f;
            float presion = 0f;

            try
            {
                // The path and the WACOM brand are recorded before anything is read, so they stay
                // set even when loading fails later.
                this.archivo = archivo;
                this.marcaTableta = MarcaTableta.WACOM;
                // The integrity state is computed before the reader opens, because the block below
                // may write a hash into the same file.
                HashEstado = FileIntegrityCheckerHelper.CheckFileSecurity(archivo); // Comprobar si tiene hash válido en el archivo                
                try
                {
                    // Only a file with no integrity data (File_no_privacy) gets a hash written and
                    // is checked again. Any exception from writing is swallowed, so loading goes
                    // on with the state from the first check.
                    if (HashEstado == FileIntegrityCheckerEnum.File_no_privacy)
                    {
                        FileIntegrityCheckerHelper.SaveFileIntegrity(archivo); // Si no tiene hash, intentar guardar en él el hash
                        HashEstado = FileIntegrityCheckerHelper.CheckFileSecurity(archivo); // Comprobar de nuevo si se guardó valido el hash
                    }
                }
                catch (Exception)
                {
                }

                // The reader is opened after any hash was written, so the point loop below meets
                // those added lines and skips them by their prefix.
                fi = new StreamReader(archivo);
                // Procesamiento datos del caso
                linea = fi.ReadLine();
                // An empty file (ReadLine returns null) or an empty first line is reported as "No
                // se encontraron datos", and no field of the case changes except the path, brand
                // and hash state.
                if (linea != null && linea.Length > 0)
                {
                    this.nombreArchivo = Path.GetFileName(archivo);
                    // Header fields by position: 0 name, 1 institution number, 2 date, 3 birth
                    // date, 4 age, 5 tablet model, 6 description, 7 maximum pressure and 8 extra
                    // data. Each field is read only if the line has enough parts, so a five-field
                    // line leaves model, description, pressure and extra flags untouched.
                    linea_header = linea.Split(';');
                    if (linea_header != null)
                    {
                        if (linea_header.Count() > 0)
                        {
                            this.nombre = linea_header[0].Trim();
                        }
                        if (linea_header.Count() > 1)
                        {
                            this.nroInstitucion = linea_header[1].Trim();
                        }
                        if (linea_header.Count() > 2)
                        {
                            // Dates go through Formato.fechaDesdeArchivo, the counterpart of the
                            // Formato.fechaParaArchivo call that GuardarArchivo uses when writing.
                            this.fecha = Formato.fechaDesdeArchivo(linea_header[2].Trim());
                        }
                        if (linea_header.Count() > 3)
                        {
                            this.fechaNacimiento = Formato.fechaDesdeArchivo(linea_header[3].Trim());
                        }
                        if (linea_header.Count() > 4)
                        {
                            this.edad = linea_header[4].Trim();
                        }
                        // Verificar Tableta
                        if (linea_header.Count() > 5)
                        {
                            this.modeloTablet = linea_header[5].Trim();
                        }
                        if (linea_header.Count() > 6)
                        {
                            this.descripcionCaso = linea_header[6].Trim();
                        }
                        // Presión maxima
                        if (linea_header.Count() > 7)
                        {
                            // Parsed as a whole number, so "1023" gives 1023, while "1023.5" or an
                            // empty field gives 0 instead of keeping the constructor's value.
                            if (long.TryParse(linea_header[7].Trim(), out long presMax))
                            {
                                this.maxPresion = presMax;
                            }
                            else
                            {
                                this.maxPresion = 0;
                            }
                        }
                        if (linea_header.Count() > 8)
                        {
                            // An invalid extra-data token marks the response as failed but does
                            // not stop reading the report block. The early return further down
                            // then skips the points.
                            eval = this.evalExtraData(linea_header[8].Trim());
                            if (!eval)
                            {
                                response.MensajeError = "Sección de Datos Adicionales no válido";
                                response.HayError = true;
                            }
                        }
                    }

                    // Procesamiento del informe
                    linea = fi.ReadLine();
                    // The line right after the header must be exactly "{{". Otherwise the report
                    // is not read and the case fails with a comments error.
                    if (linea == "{{")
                    {
                        linea = fi.ReadLine();
                        while (linea != null && linea != "}}")
                        {
                            // Each report line is appended followed by Environment.NewLine, so the
                            // lines "a" and "b" become "a", newline, "b", newline. Without a
                            // closing "}}" every remaining line, points included, ends up in the
                            // report.
                            textoValidacion = textoValidacion + linea + Environment.NewLine;
                            linea = fi.ReadLine();
                        }
                        this.textoInforme = textoValidacion;
                    }
                    else
                    {
                        // HayError is set before MensajeError here. This message replaces any
                        // extra-data message set earlier.
                        response.HayError = true;
                        response.MensajeError = "Error leyendo los comentarios del archivo";
                    }


                    // Any header or report error stops the load before points are read. The
                    // finally block still closes the reader.
                    if (response.HayError)
                    {
                        return response;
                    }

                    //Procesamiento puntos
                    numLinea = 0;

                    // Each point line holds x;y;pressure;periphery flag;time. numLinea counts
                    // every line read, including skipped hash lines, while cantPuntos counts only
                    // stored points.
                    while ((linea = fi.ReadLine()) != null)
                    {
                        // Lines that begin with the integrity helper's PATTERN belong to the hash
                        // written into the file and are not points.
                        if (!linea.StartsWith(dallalor.Core.Helpers.FileIntegrityCheckerHelper.PATTERN)) // Evitate read hash part
                        {
                            linea_header = linea.Split(';');
                            // Coordinates are parsed with Convert.ToDecimal under the current
                            // culture, unlike ImportarOrdenPersonalizado, which forces the
                            // invariant culture. A line with fewer than five fields throws and
                            // ends the load through the outer catch.
                            x = (float)Convert.ToDecimal(linea_header[0]);
                            y = (float)Convert.ToDecimal(linea_header[1]);
                            p = Convert.ToInt64(linea_header[2]);

                            // Only the exact text "1" marks a point as coming from the periphery.
                            // "true", "01" or anything else counts as false.
                            eval = (linea_header[3] == "1") ? true : false;
                            tiempoPunto = Convert.ToInt64(linea_header[4]);
                            aceleracion = 0; velocidad = 0; presion = 0;
                            // The first negative raw time fixes a single offset that is added to
                            // it and to every later time. If the previous raw time was 1000 and
                            // this one is -20, the offset is 1000 - (-20) + 5 = 1025, so this
                            // point gets 1005, five units after its predecessor.
                            if (tiempoPunto < 0 && valorTransformacion == 0)
                            {
                                valorTransformacion = tiempoPuntoAnterior - tiempoPunto + 5; // 5 para puntos vinieron de periferia terminando en 0
                            }
                            // The previous time is kept in its raw form, before the offset,
                            // because the offset formula above compares raw values.
                            tiempoPuntoAnterior = tiempoPunto;
                            tiempoPunto = tiempoPunto + valorTransformacion;
                            // The capacity check uses numLinea, which is never smaller than
                            // cantPuntos, so the write below cannot go past the array. Points
                            // beyond capacity are dropped and LlegoLimitePuntos is raised.
                            if (numLinea >= this.grafo.Puntos.Length)
                            {
                                this.grafo.LlegoLimitePuntos = true;
                                break;
                            }
                            // Speed, acceleration and pressure-related values start at zero and
                            // are filled in later by ProcesarTrazosGrafo. The raw x and y are
                            // passed a second time along with the PUNTOS_WATCOM unit.
                            this.grafo.Puntos[cantPuntos] = new Punto((float)x, (float)y, (long)p, (bool)eval, tiempoPunto, velocidad, aceleracion, -1, false,
                                (float)x, (float)y, PuntosUnidadMedida.PUNTOS_WATCOM,
                                presion, 0, 0);
                            cantPuntos++;
                        }
                        numLinea++;
                    }
                    // The count comes from the non-null slots of the array, not from cantPuntos.
                    this.grafo.CantPuntos = this.grafo.Puntos.Where(f => f != null).Count();
                }
                else
                {
                    response.HayError = true;
                    response.MensajeError = "No se encontraron datos en el archivo seleccionado";
                }
            }
            catch (Exception ex)
            {
                // Any parsing exception, such as a non-numeric field or a short point line, ends
                // the load with the exception's text. Points stored before the failure stay in the
                // array, but CantPuntos is not updated for them.
                response.HayError = true;
                response.MensajeError = ex.Message;
            }
            finally
            {
                // Runs on every path, including the early return after a header or report error,
                // so the reader is closed once opened.
                if (fi != null)
                {
                    fi.Close();
                }
            }

            return response;
        }

        /// <summary>
        /// Validates the extra-data header field and sets the Inmateriales flags from it.
        /// </summary>
        private bool evalExtraData(string data)
        {
            // An empty field is valid and sets no flag.
            if (data == "")
            {
                return true;
            }
            // Tokens are separated by '|': "AI|AF" sets both flags, and "AF" alone sets only
            // inmaterialesPost.
            string[] datas = data.Split('|');
            foreach (var item in datas)
            {
                switch (item)
                {
                    case "AI":
                        this.inmaterialesPre = true;
                        break;
                    case "AF":
                        this.inmaterialesPost = true;
                        break;
                    // Any other token, including the empty token left by a trailing '|', makes the
                    // whole field invalid. Flags set by earlier tokens stay set, so "AI|X" leaves
                    // inmaterialesPre true and returns false.
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Drops null slots, orders the points by time, keeps only the time window chosen by the
        /// Inmateriales flags, and shifts the kept times so the window starts at 0. The returned
        /// array holds exactly the kept points, so it is usually shorter than the array passed in.
        /// </summary>
        private Punto[] ProcesarPuntos(Punto[] puntosList)
        {
            // Procesar punto inicial y punto final
            puntosList = puntosList?.Where(f => f != null).OrderBy(o => o.Tiempo).ToArray();
            // Both ends start at the first and last times, which is where they stay for a flag
            // that is set. An input with no non-null point fails here because FirstOrDefault
            // returns null.
            long tiempoInicial = puntosList.FirstOrDefault().Tiempo;
            long tiempoFinal = puntosList.LastOrDefault().Tiempo;
            if (!this.InmaterialesPre || !this.InmaterialesPre)
            {
                // With InmaterialesPre false, the window starts at the first point with pressure,
                // or at 99999 when no point has pressure.
                long tpPuntoPresionInicio = puntosList?.FirstOrDefault(f => f != null && f.Presion > 0)?.Tiempo ?? 99999;
                if (!this.InmaterialesPre)
                {
                    tiempoInicial = tpPuntoPresionInicio;

                }
                else
                {
                    long tpPuntoEspFisInicio = puntosList?.FirstOrDefault(f => f != null && f.Presion == 0 && !f.VieneDePeriferia)?.Tiempo ?? 99999;

                    if (!this.InmaterialesPre)
                    {
                        tiempoInicial = Math.Min(tpPuntoEspFisInicio, tpPuntoPresionInicio);
                    }
                }
            }

            if (!this.InmaterialesPost || !this.InmaterialesPost)
            {
                // With InmaterialesPost false, the window ends at the last point with pressure, or
                // at -1 when none has pressure, which leaves the window empty.
                long tpPuntoPresionFin = puntosList?.LastOrDefault(f => f != null && f.Presion > 0)?.Tiempo ?? -1;
                if (!this.InmaterialesPost)
                {
                    tiempoFinal = tpPuntoPresionFin;


                }
                else
                {
                    long tpPuntoEspFisFin = puntosList?.LastOrDefault(f => f != null && f.Presion == 0 && !f.VieneDePeriferia)?.Tiempo ?? -1;
                    if (this.InmaterialesPost)
                    {
                        tiempoFinal = puntosList?.LastOrDefault(f => f != null)?.Tiempo ?? -1;
                    }
                    else
                    {
                        tiempoFinal = Math.Max(tpPuntoEspFisFin, tpPuntoPresionFin);
                    }
                }
            }

            // The window is inclusive at both ends. With times 0, 10, 20 and 30, pressure only at
            // 10 and 20, and both flags off, the points at 10 and 20 are kept.
            Punto[] newpuntosList = puntosList?.Where(f => (f != null && f.Tiempo >= tiempoInicial && f.Tiempo <= tiempoFinal)).ToArray();
            // The shift moves the window start to 0, so the example above becomes times 0 and 10.
            // It changes the Punto objects themselves, not copies.
            if (tiempoInicial > 0)
            {
                for (int i = 0; i < newpuntosList.Count(); i++)
                {
                    newpuntosList[i].Tiempo = newpuntosList[i].Tiempo - tiempoInicial;
                }
            }
            return newpuntosList;
        }

        /// <summary>
        /// Procesar cálculos y datos totalizadores de los trazos
        /// </summary>      
        public void ProcesarTrazosGrafo()
        {
            // Order matters here. Trimming comes first, the relative shift works on the trimmed
            // set, and the count and every later index rely on the final array.
            this.grafo.Puntos = this.ProcesarPuntos(this.grafo.Puntos);
            if (esRelativo)
            {
                this.grafo.Puntos = this.ProcesarPuntosRelativos(this.grafo.Puntos);
            }
            // After ProcesarPuntos the array has no null slots, so this equals its length.
            this.grafo.CantPuntos = this.grafo.Puntos.Where(f => f != null).Count();
            // valorTransformacion holds the index of the first point of the phase being built.
            // fasePuntoActual is the scan index, and fasePosicionEnLaPila is the next free slot in
            // grafo.Fases.
            long valorTransformacion = 0;
            long fasePuntoActual = 0;
            long fasePosicionEnLaPila = 0;
            long presion1;
            long presionMediaFaseActual;
            double proMED;
            double tiempoPunto;
            double velocidadFasePuntoAnterior;
            double velocidadFasePuntoActual;
            double velocidadMaxima;
            double aceleracionMaxima;
            int niventeroFaseActual;

            enTipoTrazo tipoTrazoPunto, tipoTrazoAnterior;
            Punto puntoActual, puntoAnterior;

            double distancia;
            // When trimming leaves no points (no pressured point with both flags off), nothing
            // below runs, and Fases and Informacion keep their previous contents.
            if (this.grafo.CantPuntos > 0)
            {
                // Procesamiento de puntos para calculos de pendientes
                for (long i = 1; i < this.grafo.CantPuntos; i++)
                {
                    // Hilo of a point is the straight-line distance from the previous point,
                    // rounded to two decimals, so (0,0) to (3,4) gives 5. The first point keeps
                    // the Hilo it was built with.
                    distancia = Math.Sqrt(Math.Pow(this.grafo.Puntos[i].X - this.grafo.Puntos[i - 1].X, 2) + Math.Pow(this.grafo.Puntos[i].Y - this.grafo.Puntos[i - 1].Y, 2));
                    this.grafo.Puntos[i].Hilo = (float)Math.Round(distancia, DECIMALES_PRECISION_LARGO_HILO);

                    // Speed is the step distance divided by the elapsed time, rounded to two
                    // decimals: 5 over 10 time units gives 0.5. Two points with equal times get
                    // speed 0 instead of a division by zero.
                    var tiempoTranscurridoPunto = this.grafo.Puntos[i].Tiempo - grafo.Puntos[i - 1].Tiempo;
                    this.grafo.Puntos[i].Velocidad = Math.Round(tiempoTranscurridoPunto != 0 ? (this.grafo.Puntos[i].Hilo / tiempoTranscurridoPunto) : 0, 2);

                    // Acceleration is the change in speed over the same elapsed time, rounded to
                    // three decimals: going from 0.3 to 0.5 over 10 gives 0.02. Periphery points
                    // get 0.
                    this.grafo.Puntos[i].Aceleracion = this.grafo.Puntos[i].VieneDePeriferia ?
                        0 : Math.Round(tiempoTranscurridoPunto != 0 ? (this.grafo.Puntos[i].Velocidad - this.grafo.Puntos[i - 1].Velocidad) / tiempoTranscurridoPunto : 0, 3);

                    // EsNiv marks a change of sign in acceleration from the previous point.
                    // Because Math.Sign(0) is 0, going from a positive value to zero also counts.
                    // Periphery points are never marked, and the first point is never evaluated.
                    this.grafo.Puntos[i].EsNiv = this.grafo.Puntos[i].VieneDePeriferia ? false : (Math.Sign(this.grafo.Puntos[i - 1].Aceleracion) != Math.Sign(this.grafo.Puntos[i].Aceleracion));
                }

                //Cálculos totalizadores de que tipo de trazo es el primer punto
                tipoTrazoPunto = Global.DeterminaTipoTrazoPunto(this.grafo.Puntos[0]);
                // The leading non-physical run is kept as its own group only when the flag is on
                // and the first point really is not FISICO.
                bool hasPreInmateriales = this.InmaterialesPre && tipoTrazoPunto != enTipoTrazo.FISICO;

                // Group counter handed to each Fase. It starts at 0 when a leading group exists
                // and at 1 otherwise, and it grows by one whenever a FISICO phase begins. Without
                // a leading group the sequence F, A, F, P gets the numbers 1, 1, 2, 2, so every
                // non-physical phase shares the number of the physical phase before it.
                long cantSigPuntosTrazoPre = hasPreInmateriales ? 0 : 1;

                // Without a leading group, scanning starts at the first FISICO point, and earlier
                // points get no phase index. If no point is FISICO, FindIndex gives -1 and
                // scanning starts at 0.
                if (!hasPreInmateriales)
                {
                    //Se busca el inicio de la parte física del trazo
                    int pos = this.grafo.Puntos.ToList().FindIndex(f => Global.DeterminaTipoTrazoPunto(f) == enTipoTrazo.FISICO);
                    if (pos >= 0)
                    {
                        valorTransformacion = pos;
                        fasePuntoActual = pos;
                    }
                }

                //Se recorren los puntos del gráfico
                while (valorTransformacion < this.grafo.CantPuntos - 1 && fasePuntoActual < this.grafo.CantPuntos - 1)
                {
                    //puntoActual = punto en el que se inicia la fase
                    puntoActual = this.grafo.Puntos[valorTransformacion];
                    // A phase takes the trace type of its first point and extends until a point of
                    // another type appears.
                    tipoTrazoAnterior = Global.DeterminaTipoTrazoPunto(puntoActual);

                    //Desde el punto inicial de la fase se recorren los puntos hasta que cambia el tipo de trazo
                    for (fasePuntoActual = valorTransformacion; fasePuntoActual < this.grafo.CantPuntos - 1; fasePuntoActual++)
                    {
                        // The last point (index CantPuntos - 1) is never examined by this loop.
                        // The closing block further down handles it.
                        puntoAnterior = this.grafo.Puntos[fasePuntoActual];
                        
                        //Devuelve si el tipo de trazo puede ser: físico, aereo o periférico
                        tipoTrazoPunto = Global.DeterminaTipoTrazoPunto(puntoAnterior);

                        //Si el tipo de trazo del punto no es igual al del inicio de la fase, la fase termina
                        if (tipoTrazoAnterior != tipoTrazoPunto)
                        {
                            // A change of type at index f closes the phase as points start to f -
                            // 1. The sums below cover exactly those points, and f becomes the
                            // start of the next phase.
                            presion1 = 0;
                            proMED = 0;
                            velocidadFasePuntoAnterior = 0;
                            velocidadFasePuntoActual = 0;
                            niventeroFaseActual = 0;

                            // Hilo measures the step arriving at each point, so the summed length
                            // includes the step into the phase's first point and leaves out the
                            // step into f.
                            for (long k = valorTransformacion; k < fasePuntoActual; k++)
                            {
                                presion1 = presion1 + this.grafo.Puntos[k].Presion;
                                proMED = proMED + this.grafo.Puntos[k].Hilo;

                                if (this.grafo.Puntos[k].EsNiv)
                                {
                                    niventeroFaseActual++;
                                }

                                // Only the speed of the phase's first point is taken as the
                                // starting speed.
                                if (k == valorTransformacion)
                                {
                                    velocidadFasePuntoAnterior = velocidadFasePuntoAnterior + this.grafo.Puntos[k].Velocidad;
                                }

                                // Only k = f - 1 satisfies this, so the ending speed is the speed
                                // of the phase's last point.
                                if (k >= (fasePuntoActual - 1))
                                {
                                    velocidadFasePuntoActual = velocidadFasePuntoActual + this.grafo.Puntos[k].Velocidad;
                                }
                            }

                            //Devuelve la presión media del hilo
                            if (fasePuntoActual - valorTransformacion != 0)
                            {
                                // Mean pressure uses whole-number division: a total of 301 over 4
                                // points gives 75.
                                presionMediaFaseActual = (int)(presion1 / (fasePuntoActual - valorTransformacion));
                            }
                            else
                            {
                                presionMediaFaseActual = 0;
                            }

                            //Cálculo entre el punto en el que se inicia y el punto final conseguir el total del tiempo
                            tiempoPunto = this.grafo.Puntos[fasePuntoActual].Tiempo - puntoActual.Tiempo;
                            //Devuelve en ms el valor de acel y la velocidad.
                            velocidadMaxima = 0;
                            aceleracionMaxima = 0;


                            // Duration runs from the phase's first point to the first point of the
                            // next phase. A length of 12 over 40 time units gives speed 0.3, and
                            // acceleration is the ending speed minus the starting speed over that
                            // same duration.
                            if ((tiempoPunto) != 0)
                            {
                                //Devuelve en ms el valor de velocidad del hilo analizado
                                velocidadMaxima = proMED / tiempoPunto;

                                // Peripheral phases keep an acceleration of 0.
                                if (tipoTrazoAnterior != enTipoTrazo.PERIFERICO)
                                {
                                    aceleracionMaxima = (velocidadFasePuntoActual - velocidadFasePuntoAnterior) / tiempoPunto;
                                }
                            }

                            //Metodo que inserta los datos del hilo en toda la pila de hilos
                            if (fasePosicionEnLaPila >= this.grafo.Fases.Length)
                            {
                                // With grafo.Fases full, the flag is raised and the scan stops.
                                // The check after this loop then ends the outer loop as well.
                                this.grafo.LlegoLimiteFases = true;
                                break;
                            }

                            // The stored end index is f - 1, the last point that shares the
                            // phase's type.
                            this.grafo.Fases[fasePosicionEnLaPila] = new Fase(cantSigPuntosTrazoPre, valorTransformacion, fasePuntoActual - 1, presionMediaFaseActual, proMED,
                                tiempoPunto, velocidadMaxima, aceleracionMaxima, niventeroFaseActual, tipoTrazoAnterior);

                            //establecer en los puntos el índice de la fase
                            for (long fasePos = valorTransformacion; fasePos < fasePuntoActual && fasePos < this.grafo.CantPuntos; fasePos++)
                            {
                                // FaseIndex is the phase's position in grafo.Fases.
                                // ProcesarTotalizadores uses it to look up the phase of each
                                // point.
                                if (this.grafo.Puntos[fasePos] != null)
                                {
                                    this.grafo.Puntos[fasePos].FaseIndex = fasePosicionEnLaPila;
                                }
                            }


                            fasePosicionEnLaPila++;

                            // The point that changed type starts the next phase.
                            valorTransformacion = fasePuntoActual;

                            // The counter is raised when the new phase is FISICO, so that physical
                            // phase and the non-physical phases after it share the new number.
                            if (tipoTrazoPunto == enTipoTrazo.FISICO)
                            {
                                cantSigPuntosTrazoPre++;
                            }
                            // Leaving the for loop restarts the outer while loop from the new
                            // phase start.
                            break;
                        }
                    }

                    // Also catches the case where the inner loop broke because grafo.Fases was
                    // full.
                    if (fasePosicionEnLaPila >= this.grafo.Fases.Length)
                    {
                        this.grafo.LlegoLimiteFases = true;
                        break;
                    }


                    //Si se llegó al último punto se cierra la última fase y se termina el recorrido
                    if (fasePuntoActual >= this.grafo.CantPuntos - 1)
                    {
                        // The scan reached the last point. If that point has no pressure and
                        // InmaterialesPost is off, the open run is not stored as a phase, and
                        // CantPuntos is cut to the end index of the last stored phase, read
                        // through NumPuntoFin.
                        if (this.grafo.Puntos[fasePuntoActual].Presion == 0 && InmaterialesPost == false)
                        {
                            // Number of non-null phases minus one, which is the slot of the last
                            // stored phase because phases fill the array from slot 0 without gaps.
                            int countFases = this.grafo.Fases.Where(f => f != null).Count() - 1;
                            this.grafo.CantPuntos = this.grafo.Fases[countFases].NumPuntoFin;
                        }
                        else
                        {
                            // Otherwise the open run becomes the final phase. Its sums cover the
                            // points from the start up to the one before last, while its stored
                            // end index and FaseIndex reach the last point.
                            presion1 = 0;
                            proMED = 0;
                            velocidadFasePuntoAnterior = 0;
                            velocidadFasePuntoActual = 0;
                            niventeroFaseActual = 0;

                            // The last point is left out of these sums because its Hilo, speed and
                            // pressure may belong to a different type, which the block further
                            // down handles.
                            for (long k = valorTransformacion; k < this.grafo.CantPuntos - 1; k++)
                            {
                                presion1 = presion1 + this.grafo.Puntos[k].Presion;
                                proMED = proMED + this.grafo.Puntos[k].Hilo;

                                if (this.grafo.Puntos[k].EsNiv)
                                {
                                    niventeroFaseActual = niventeroFaseActual + 1;
                                }

                                if (k == valorTransformacion)
                                {
                                    velocidadFasePuntoAnterior = velocidadFasePuntoAnterior + this.grafo.Puntos[k].Velocidad;
                                }

                                // Only k = CantPuntos - 2 contributes, so the ending speed is that
                                // of the point before last.
                                if (k >= (this.grafo.CantPuntos - 2))
                                {
                                    velocidadFasePuntoActual = velocidadFasePuntoActual + this.grafo.Puntos[k].Velocidad;
                                }
                            }

                            // The divisor is at least 1, because this block is reached only after
                            // scanning from a start below the last index up to the last index.
                            presionMediaFaseActual = (int)(presion1 / (fasePuntoActual - valorTransformacion));
                            // Duration here ends at the point before last, matching the range of
                            // the sums above.
                            tiempoPunto = this.grafo.Puntos[fasePuntoActual - 1].Tiempo - puntoActual.Tiempo;
                            if ((tiempoPunto) != 0)
                            {
                                velocidadMaxima = proMED / tiempoPunto;
                                aceleracionMaxima = (velocidadFasePuntoActual - velocidadFasePuntoAnterior) / tiempoPunto;
                            }
                            else
                            {
                                velocidadMaxima = 0;
                                aceleracionMaxima = 0;
                            }
                            if (fasePosicionEnLaPila >= this.grafo.Fases.Length)
                            {
                                this.grafo.LlegoLimiteFases = true;
                                break;
                            }

                            this.grafo.Fases[fasePosicionEnLaPila] = new Fase(cantSigPuntosTrazoPre, valorTransformacion, fasePuntoActual, presionMediaFaseActual, proMED,
                                tiempoPunto, velocidadMaxima, aceleracionMaxima, niventeroFaseActual, tipoTrazoAnterior);

                            // The loop bounds are inclusive, so the last point is assigned to this
                            // phase too. It is reassigned below if its own type differs.
                            for (long i = valorTransformacion; i <= fasePuntoActual; i++)
                            {
                                this.grafo.Puntos[i].FaseIndex = fasePosicionEnLaPila;
                            }

                            fasePosicionEnLaPila++;
                        }


                        //Si el último punto es de otro tipo de trazo se crea una fase con ese punto
                        puntoActual = this.grafo.Puntos[fasePuntoActual];
                        // The last point is never compared inside the scan loop, so when its type
                        // differs from the run before it, it gets a one-point phase of its own.
                        tipoTrazoPunto = Global.DeterminaTipoTrazoPunto(puntoActual);
                        if (tipoTrazoAnterior != tipoTrazoPunto)
                        {
                            // A one-point phase uses that point's own pressure as the mean and its
                            // own Hilo as the length.
                            presion1 = puntoActual.Presion;
                            proMED = puntoActual.Hilo;
                            velocidadFasePuntoAnterior = 0;
                            velocidadFasePuntoActual = 0;
                            niventeroFaseActual = 0;
                            presionMediaFaseActual = presion1;
                            // Duration is the gap from the previous point, so the phase's speed
                            // equals the point's Hilo over that gap. Acceleration comes out 0
                            // because both speed sums stay 0.
                            tiempoPunto = puntoActual.Tiempo - this.grafo.Puntos[fasePuntoActual - 1].Tiempo;

                            niventeroFaseActual = niventeroFaseActual + (puntoActual.EsNiv ? 1 : 0);

                            // Equal times for the last two points give speed and acceleration 0
                            // instead of a division by zero.
                            if (tiempoPunto != 0)
                            {
                                velocidadMaxima = proMED / tiempoPunto;
                                aceleracionMaxima = (velocidadFasePuntoActual - velocidadFasePuntoAnterior) / tiempoPunto;
                            }
                            else
                            {
                                velocidadMaxima = 0;
                                aceleracionMaxima = 0;
                            }
                            if (fasePosicionEnLaPila >= this.grafo.Fases.Length)
                            {
                                this.grafo.LlegoLimiteFases = true;
                                break;
                            }

                            // Here the counter is raised before the phase is built. A final FISICO
                            // point therefore opens a new number, the same way a FISICO phase does
                            // inside the loop.
                            if (tipoTrazoPunto == enTipoTrazo.FISICO)
                            {
                                cantSigPuntosTrazoPre++;
                            }

                            // Start and end index are both the last point, and the type is the
                            // point's own type, not the type of the run before it.
                            this.grafo.Fases[fasePosicionEnLaPila] = new Fase(cantSigPuntosTrazoPre, fasePuntoActual, fasePuntoActual, presionMediaFaseActual, proMED,
                                tiempoPunto, velocidadMaxima, aceleracionMaxima, niventeroFaseActual, tipoTrazoPunto);

                            for (long i = fasePuntoActual; i <= fasePuntoActual && i < this.grafo.CantPuntos; i++)
                            {
                                if (this.grafo.Puntos[i] != null)
                                {
                                    this.grafo.Puntos[i].FaseIndex = fasePosicionEnLaPila;
                                }
                            }
                            // Counted here so CantFases below includes this one-point phase.
                            fasePosicionEnLaPila++;
                        }
                        // The last point has been handled, so the outer loop ends.
                        break;
                    }
                }
                // Number of phases actually stored. This can be lower than the number of type
                // changes when grafo.Fases filled up.
                this.grafo.CantFases = fasePosicionEnLaPila;
                // Totals are computed only when at least one point survived trimming.
                // ProcesarTotalizadores needs at least one stored phase, because its Average and
                // Max calls over all phases throw on an empty sequence.
                this.ProcesarTotalizadores(this.grafo);
            }
        }

        /// <summary>
        /// Splits the phases into a leading group (Numero 0), a middle group and a trailing group
        /// (the highest physical Numero), each by trace type. It writes counts, sums, averages and
        /// maxima into grafo.Informacion.
        /// </summary>
        private void ProcesarTotalizadores(dallalor.Desktop.Models.Grafo grafo)
        {
            #region CALCULOS TOTALIZADORES

            // Only non-null entries are kept. Phases fill grafo.Fases from slot 0 without gaps, so
            // positions in fasesList still match the FaseIndex stored in each point.
            var puntosList = grafo.Puntos?.Where(f => f != null)?.ToList();

            var fasesList = grafo.Fases?.Where(f => f != null)?.ToList();

            IEnumerable<Punto> puntosPreList = Enumerable.Empty<Punto>();
            if (this.InmaterialesPre)
            {
                // FaseIndex is used directly as a position in fasesList. Points with no assigned
                // phase would not match a valid position.
                puntosPreList = puntosList?.Where(f => (fasesList.ElementAt(f.FaseIndex).Numero == 0
                && (fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.AEREO
                || fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.PERIFERICO)));
            }

            // Without InmaterialesPost this stays at 99999, which no phase number reaches in
            // practice. The trailing groups then stay empty and every phase numbered above 0
            // counts as middle.
            long numeroFasePost = 99999;
            IEnumerable<Punto> puntosPostList = Enumerable.Empty<Punto>();
            if (this.InmaterialesPost)
            {
                // With InmaterialesPost, the trailing group is the highest number carried by a
                // FISICO phase. Max throws when there is no physical phase at all.
                numeroFasePost = fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Max(s => s.Numero);
                if (numeroFasePost > 0)
                {
                    puntosPostList = puntosList?.Where(f => (fasesList.ElementAt(f.FaseIndex).Numero == numeroFasePost)
                        && (fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.AEREO
                        || fasesList.ElementAt(f.FaseIndex).Tipo == enTipoTrazo.PERIFERICO));
                }
            }

            // The physical group spans every number, because physical phases are never split into
            // leading or trailing parts.
            IEnumerable<Fase> fasesTrazoFisico = fasesList.Where(_ => _.Tipo == enTipoTrazo.FISICO);
            // Numero 0 exists only when ProcesarTrazosGrafo kept a leading non-physical run, so
            // without one the leading groups are empty.
            IEnumerable<Fase> fasesTrazoAereoPre = fasesList.Where(_ => (_.Numero == 0 && _.Tipo == enTipoTrazo.AEREO));
            // With phases A0, F1, A1, F2, A2 and InmaterialesPost on, numeroFasePost is 2. The
            // middle aerial group is then just A1, the leading group A0 and the trailing group A2.
            IEnumerable<Fase> fasesTrazoAereoMed = fasesList.Where(_ => (_.Numero > 0 && _.Numero < numeroFasePost && _.Tipo == enTipoTrazo.AEREO));
            // These are lazy queries, so each use of Count, Sum or Average below runs the filter
            // again over fasesList.
            IEnumerable<Fase> fasesTrazoAereoPost = fasesList.Where(_ => (_.Numero == numeroFasePost && _.Tipo == enTipoTrazo.AEREO));
            IEnumerable<Fase> fasesTrazoPerifericoPre = fasesList.Where(_ => _.Numero == 0 && _.Tipo == enTipoTrazo.PERIFERICO);
            IEnumerable<Fase> fasesTrazoPerifericoMed = fasesList.Where(_ => (_.Numero > 0 && _.Numero < numeroFasePost && _.Tipo == enTipoTrazo.PERIFERICO));
            IEnumerable<Fase> fasesTrazoPerifericoPost = fasesList.Where(_ => (_.Numero == numeroFasePost && _.Tipo == enTipoTrazo.PERIFERICO));


            // Totals by type count every phase, whatever its group.
            grafo.Informacion.cantidadTotalFasesAereas = fasesList.Where(f => f.Tipo == enTipoTrazo.AEREO).Count();
            grafo.Informacion.cantidadTotalFasesFisicas = fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Count();
            grafo.Informacion.cantidadTotalFasesPerifericas = fasesList.Where(f => f.Tipo == enTipoTrazo.PERIFERICO).Count();
            // Leading and trailing counts are written only when their flag is on. Otherwise
            // Informacion keeps whatever value it already had.
            if (InmaterialesPre)
            {
                grafo.Informacion.cantidadTotalFasesAereasPre = fasesTrazoAereoPre.Count();
                grafo.Informacion.cantidadTotalFasesPerifericasPre = fasesTrazoPerifericoPre.Count();
            }

            if (InmaterialesPost)
            {
                grafo.Informacion.cantidadTotalFasesAereasPost = fasesTrazoAereoPost.Count();
                grafo.Informacion.cantidadTotalFasesPerifericasPost = fasesTrazoPerifericoPost.Count();
            }

            // Aceleraciones medias-------
            if (InmaterialesPre)
            {
                // Leading and trailing averages are reset to 0 before averaging, so an empty group
                // reports 0. Middle and physical averages are written only when their group has
                // phases and are otherwise left as they were.
                grafo.Informacion.aceleracionPromedioHilosAereosPre = 0;
                if (fasesTrazoAereoPre != null && fasesTrazoAereoPre.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosAereosPre = fasesTrazoAereoPre.Average(s => s.AceleracionPromedio);
                }
            }
            if (fasesTrazoAereoMed != null && fasesTrazoAereoMed.Any())
            {
                grafo.Informacion.aceleracionPromedioHilosAereos = fasesTrazoAereoMed.Average(f => f.AceleracionPromedio);
            }
            if (InmaterialesPost)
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

            if (InmaterialesPre)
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
            if (InmaterialesPost)
            {
                grafo.Informacion.aceleracionPromedioHilosPerifericosPost = 0;
                if (fasesTrazoPerifericoPost != null && fasesTrazoPerifericoPost.Any())
                {
                    grafo.Informacion.aceleracionPromedioHilosPerifericosPost = fasesTrazoPerifericoPost.Average(s => s.AceleracionPromedio);
                }
            }

            // Adds the middle aerial, physical and middle peripheral averages and divides by the
            // number of types that have any phase. Aerial 0.2, physical 0.4 and no peripheral
            // phase give (0.2 + 0.4 + 0) / 2 = 0.3.
            grafo.Informacion.aceleracionMediasPromedioTotal = (grafo.Informacion.aceleracionPromedioHilosAereos + grafo.Informacion.aceleracionPromedioHilosFisicos
                + grafo.Informacion.aceleracionPromedioHilosPerifericos)
                / ((grafo.Informacion.cantidadTotalFasesFisicas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesAereas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesPerifericas > 0 ? 1 : 0));

            // Average and maximum over every phase and every point, with no split by group.
            grafo.Informacion.aceleracionPromedioTotal = fasesList.Average(s => s.AceleracionPromedio);

            grafo.Informacion.aceleracionMaxima = puntosList.Max(s => s.Aceleracion);
            grafo.Informacion.aceleracionPromedioFaseMaxima = fasesList.Max(s => s.AceleracionPromedio);

            // Longitud Hilos--------
            grafo.Informacion.longitudTotalHilosAereosPre = InmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.LongitudHiloTotal) : (double?)null;
            // Leading and trailing lengths are null when their flag is off, which keeps "not
            // applicable" apart from a real 0. Middle and physical lengths are plain sums and give
            // 0 for an empty group.
            grafo.Informacion.longitudTotalHilosAereos = fasesTrazoAereoMed.Sum(f => f.LongitudHiloTotal);
            grafo.Informacion.longitudTotalHilosAereosPost = InmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.LongitudHiloTotal) : (double?)null;

            grafo.Informacion.longitudTotalHilosFisicos = fasesTrazoFisico.Sum(f => f.LongitudHiloTotal);

            grafo.Informacion.longitudTotalHilosPerifericosPre = InmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.LongitudHiloTotal) : (double?)null;
            grafo.Informacion.longitudTotalHilosPerifericos = fasesTrazoPerifericoMed.Sum(f => f.LongitudHiloTotal);
            grafo.Informacion.longitudTotalHilosPerifericosPost = InmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.LongitudHiloTotal) : (double?)null;

            // The longest single phase by summed step length.
            grafo.Informacion.longitudFaseMaxima = fasesList.Max(s => s.LongitudHiloTotal);

            // Duración Hilos--------------
            grafo.Informacion.duracionTotalHilosAereosPre = InmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.DuracionTotal) : (double?)null;
            grafo.Informacion.duracionTotalHilosAereos = fasesTrazoAereoMed.Sum(f => f.DuracionTotal);
            grafo.Informacion.duracionTotalHilosAereosPost = InmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.DuracionTotal) : (double?)null;

            grafo.Informacion.duracionTotalHilosFisicos = fasesTrazoFisico.Sum(f => f.DuracionTotal);

            grafo.Informacion.duracionTotalHilosPerifericosPre = InmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.DuracionTotal) : (double?)null;
            // The guard is on numeroFasePost. It is positive whenever ProcesarTotalizadores gets
            // this far, since it is either 99999 or the number of a physical phase, and physical
            // numbers start at 1.
            grafo.Informacion.duracionTotalHilosPerifericos = numeroFasePost > 0 ? fasesTrazoPerifericoMed.Sum(s => s.DuracionTotal) : 0;
            grafo.Informacion.duracionTotalHilosPerifericosPost = InmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.DuracionTotal) : (double?)null;

            // Latest point time. Because ProcesarPuntos shifts a positive window start to 0, this
            // is the span of the kept points.
            grafo.Informacion.duracionTotal = puntosList.Max(s => s.Tiempo);
            // Longest single phase by duration, measured as each phase was built.
            grafo.Informacion.duracionFaseMaxima = fasesList.Max(s => s.DuracionTotal);

            // Velocidades Medias -------
            if (InmaterialesPre)
            {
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
            if (InmaterialesPost)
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

            if (InmaterialesPre)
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
            if (InmaterialesPost)
            {
                grafo.Informacion.velocidadPromedioHilosPerifericosPost = 0;
                if (fasesTrazoPerifericoPost != null && fasesTrazoPerifericoPost.Any())
                {
                    grafo.Informacion.velocidadPromedioHilosPerifericosPost = fasesTrazoPerifericoPost.Average(s => s.VelocidadPromedio);
                }
            }

            // Same combination as the acceleration figure above: the three averages added and
            // divided by the number of trace types present.
            grafo.Informacion.velocidadMediasPromedioTotal = (grafo.Informacion.velocidadPromedioHilosAereos + grafo.Informacion.velocidadPromedioHilosFisicos
                + grafo.Informacion.velocidadPromedioHilosPerifericos)
                / ((grafo.Informacion.cantidadTotalFasesFisicas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesAereas > 0 ? 1 : 0) + (grafo.Informacion.cantidadTotalFasesPerifericas > 0 ? 1 : 0));

            grafo.Informacion.velocidadPromedioTotal = fasesList.Average(s => s.VelocidadPromedio);

            grafo.Informacion.velocidadMaxima = puntosList.Max(s => s.Velocidad);
            grafo.Informacion.velocidadPromedioFaseMaxima = fasesList.Max(s => s.VelocidadPromedio);

            // Niv Medias -------
            grafo.Informacion.nivPromedioHilosAereosPre = InmaterialesPre ? fasesTrazoAereoPre.Sum(s => s.NivTotal) : (int?)null;
            // These niv figures are sums of each group's NivTotal counts, not averages, and the
            // leading and trailing ones are null when their flag is off.
            grafo.Informacion.nivPromedioHilosAereos = fasesTrazoAereoMed.Sum(f => f.NivTotal);
            grafo.Informacion.nivPromedioHilosAereosPost = InmaterialesPost ? fasesTrazoAereoPost.Sum(s => s.NivTotal) : (int?)null;

            grafo.Informacion.nivPromedioHilosFisicos = fasesTrazoFisico.Sum(f => f.NivTotal);

            grafo.Informacion.nivPromedioHilosPerifericosPre = InmaterialesPre ? fasesTrazoPerifericoPre.Sum(s => s.NivTotal) : (int?)null;
            grafo.Informacion.nivPromedioHilosPerifericos = fasesTrazoPerifericoMed.Sum(f => f.NivTotal);
            grafo.Informacion.nivPromedioHilosPerifericosPost = InmaterialesPost ? fasesTrazoPerifericoPost.Sum(s => s.NivTotal) : (int?)null;

            // Adds the middle aerial, physical and middle peripheral niv sums. Leading and
            // trailing groups are left out.
            grafo.Informacion.nivPromedioHilosMedios = grafo.Informacion.nivPromedioHilosAereos + grafo.Informacion.nivPromedioHilosFisicos + grafo.Informacion.nivPromedioHilosPerifericos;
            grafo.Informacion.nivMaxima = fasesList.Max(s => s.NivTotal);
            grafo.Informacion.nivPromedioTotal = fasesList.Sum(s => s.NivTotal);

            // presion Media-------
            grafo.Informacion.presionMaxima = puntosList.Max(s => s.Presion);
            // Mean of the physical phases' mean pressures, or 0 when there is no physical phase.
            grafo.Informacion.presionPromedioHilosFisicos = fasesList.Any(f => f.Tipo == enTipoTrazo.FISICO) ? fasesList.Where(f => f.Tipo == enTipoTrazo.FISICO).Average(s => s.Presion) : 0;
            grafo.Informacion.presionPromedioFaseMaxima = fasesList.Max(s => s.Presion);


            // Totales Global Pre y Post ////////////////

            if (InmaterialesPre || InmaterialesPost)
            {
                // Only when at least one flag is on. GetValueOrDefault turns the null of a
                // disabled side into 0, so with only InmaterialesPre on, these totals are just the
                // leading aerial and peripheral values.
                grafo.Informacion.longitudTotalHilosPrePost = grafo.Informacion.longitudTotalHilosAereosPre.GetValueOrDefault() + grafo.Informacion.longitudTotalHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.longitudTotalHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.longitudTotalHilosPerifericosPost.GetValueOrDefault();

                grafo.Informacion.duracionTotalHilosPrePost = grafo.Informacion.duracionTotalHilosAereosPre.GetValueOrDefault() + grafo.Informacion.duracionTotalHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.duracionTotalHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.duracionTotalHilosPerifericosPost.GetValueOrDefault();

                grafo.Informacion.nivPromedioHilosPrePost = grafo.Informacion.nivPromedioHilosAereosPre.GetValueOrDefault() + grafo.Informacion.nivPromedioHilosAereosPost.GetValueOrDefault()
                                                              + grafo.Informacion.nivPromedioHilosPerifericosPre.GetValueOrDefault() + grafo.Informacion.nivPromedioHilosPerifericosPost.GetValueOrDefault();

                // Counts the leading and trailing groups that hold any phase, so the averages
                // below divide only by groups that exist. Leading aerial speed 0.4 and trailing
                // peripheral speed 0.2, with two groups present, give 0.3.
                int cantFasesMetricas = (grafo.Informacion.cantidadTotalFasesAereasPre > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesAereasPost > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesPerifericasPre > 0 ? 1 : 0)
                                        + (grafo.Informacion.cantidadTotalFasesPerifericasPost > 0 ? 1 : 0);

                grafo.Informacion.velocidadPrePostPromedioTotal = 0;
                grafo.Informacion.aceleracionPrePostPromedioTotal = 0;

                // Both averages stay 0 when no leading or trailing group has phases, which avoids
                // dividing by zero.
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

            #endregion CALCULOS TOTALIZADORES
        }

        /// <summary>
        /// Imports a simpler format: one header line without tablet model, maximum pressure or
        /// extra data, with the report text in field 5, followed by x;y;pressure;periphery
        /// flag;time lines. It returns false instead of throwing.
        /// </summary>
        public bool ImportarWG3(string archivo)
        {
            try
            {
                string linea;
                string[] linea_header;
                long x, y, presion, tl;
                bool vienePeriferia;

                // This reader is closed only on the normal path. The path, file name and tablet
                // brand of the case are not changed by this import.
                StreamReader fi = new StreamReader(archivo);
                // Procesamiento línea de cabecera
                linea = fi.ReadLine();
                // An empty first line returns false. An empty file makes ReadLine return null, so
                // Length throws, and the catch below also returns false.
                if (linea.Length > 0)
                {
                    linea_header = linea.Split(';');
                    if (linea_header.Count() > 0)
                    {
                        this.nombre = linea_header[0].Trim();
                    }
                    if (linea_header.Count() > 1)
                    {
                        this.nroInstitucion = linea_header[1].Trim();
                    }
                    if (linea_header.Count() > 2)
                    {
                        this.fecha = Formato.fechaDesdeArchivo(linea_header[2].Trim());
                    }
                    if (linea_header.Count() > 3)
                    {
                        this.fechaNacimiento = Formato.fechaDesdeArchivo(linea_header[3].Trim());
                    }
                    if (linea_header.Count() > 4)
                    {
                        this.edad = linea_header[4].Trim();
                    }
                    if (linea_header.Count() > 5)
                    {
                        // Here the report text is a single header field, not a "{{" ... "}}"
                        // block.
                        this.textoInforme = linea_header[5].Trim();
                    }

                    // Puntos
                    long cantPuntos = 0;
                    while ((linea = fi.ReadLine()) != null)
                    {
                        linea_header = linea.Split(';');
                        // Coordinates and time must be whole numbers. A decimal value throws, so
                        // the whole import returns false.
                        x = Convert.ToInt64(linea_header[0]);
                        y = Convert.ToInt64(linea_header[1]);
                        presion = Convert.ToInt64(linea_header[2]);
                        // As in the native format, only "1" marks a periphery point.
                        vienePeriferia = linea_header[3] == "1" ? true : false;
                        tl = Convert.ToInt64(linea_header[4]);
                        float velocidad = 0;
                        float aceleracion = 0;
                        float presions = 0;

                        // Capacity is checked against stored points. Lines beyond capacity are
                        // dropped and LlegoLimitePuntos is raised.
                        if (cantPuntos >= this.grafo.Puntos.Length)
                        {
                            this.grafo.LlegoLimitePuntos = true;
                            break;
                        }
                        this.grafo.Puntos[cantPuntos] = new Punto(x, y, presion, (bool)vienePeriferia, tl, aceleracion, velocidad, -1, false,
                                x, y, PuntosUnidadMedida.PUNTOS_WATCOM,
                                presions, 0, 0);
                        cantPuntos++;
                    }

                    fi.Close();

                    // Set from the loop counter, so it also counts only the points stored by this
                    // import.
                    this.grafo.CantPuntos = cantPuntos;
                    return true;
                }
                else
                {
                    // Reached only for an empty first line, before any point is read.
                    return false;
                }
            }
            catch (Exception)
            {
                // Any parsing or I/O failure collapses to false with no message.
                return false;
            }
        }

        /// <summary>
        /// Imports a delimited text file whose column order, separator, start row, units and
        /// pressure scale come from a ConfigLecturaCampos. Failure to open the file is rethrown to
        /// the caller, while any later failure returns false.
        /// </summary>
        public bool ImportarOrdenPersonalizado(string archivo, ConfigLecturaCampos config)
        {
            string linea;            
            string[] linea_header;
            long lineaNumero = 0;
            float x = 0, y = 0;
            long presion = 0;
            bool vienePeriferia = false;
            long tl = 0;
            long cantPuntos = 0;
            StreamReader fi = null;

            // Opening is in its own block so that opening errors reach the caller and are not
            // turned into false below.
            try
            {
                this.archivo = archivo;
                // The path is recorded before opening, so it is set even when opening throws.
                fi = new StreamReader(archivo);                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                // The file name serves both as the case name and as the stored file name, since
                // this format carries no header data.
                this.nombreArchivo = Path.GetFileName(archivo);
                this.nombre = Path.GetFileName(archivo);
                this.descripcionCaso = "Importacion del archivo " + Path.GetFileName(archivo);
                // These settings drive later steps: EsRelativo enables ProcesarPuntosRelativos,
                // and the unit decides how coordinates are converted below.
                this.esRelativo = config.EsRelativo;
                this.unidadMedidaPunto = config.UnidadMedidaPunto;
                // The tablet brand comes from the configuration instead of the fixed WACOM used by
                // CargarBaseDesdeArchivo.
                this.marcaTableta = config.OrigenCaptura;

                // Procesamiento línea de cabecera
                if (config.IncluirCabecera)
                {
                    // When the file has a header row it is read and discarded, so lineaNumero
                    // below counts only data rows.
                    linea = fi.ReadLine();
                }

                // Puntos
                lineaNumero = 0;
                // lineaNumero counts every data row from 0, whether or not the row is taken.
                while ((linea = fi.ReadLine()) != null)
                {
                    // FilaInicial is 1-based over data rows: 1 takes every row, while 3 skips the
                    // first two, since row index 2 gives 2 + 1 >= 3.
                    if (lineaNumero + 1 >= config.FilaInicial) // +1 Porque se salta la cabecera cuando no viene en el archivo
                    {
                        // Fields of a row that the configuration does not list stay at 0 or false,
                        // because they are reset just below.
                        linea_header = linea.Split(config.CaracterSeparador);
                        vienePeriferia = false;
                        x = 0; y = 0; presion = 0; tl = 0;
                        // Each configured field names its column by a 1-based Orden, so Orden 3
                        // reads the third value (index 2). A column number beyond the row's length
                        // throws and ends the import with false.
                        foreach (var campo in config.OrdenCampos)
                        {
                            switch (campo.Id as string)
                            {
                                case "Impo_Coordenada_X":
                                    // A comma is replaced by a dot and parsed with the invariant
                                    // culture, so either separator reads as a decimal point.
                                    x = (float)Convert.ToDecimal(linea_header[campo.Orden - 1].Replace(',', '.'), CultureInfo.InvariantCulture);
                                    break;
                                case "Impo_Coordenada_Y":
                                    y = (float)Convert.ToDecimal(linea_header[campo.Orden - 1].Replace(',', '.'), CultureInfo.InvariantCulture);
                                    break;
                                case "Impo_Presion":
                                    // With NIVELES_TABLETA, pressure must already be a whole
                                    // number and is parsed under the current culture.
                                    if (config.UnidadMedidaPresion == PresionUnidadMedida.NIVELES_TABLETA)
                                    {
                                        // The dot is swapped for a comma before the whole-number
                                        // parse.
                                        presion = (long)Convert.ToInt64(linea_header[campo.Orden - 1].Replace('.', ','));
                                    }
                                    else
                                    {
                                        // Other units are parsed as decimals, multiplied by
                                        // PresionValorTransformacion (1 when that is null) and
                                        // rounded. Decimal rounding goes to even on ties, so 0.25
                                        // with a factor of 10 gives 2 and 0.35 gives 4.
                                        presion = (long)Convert.ToInt64(Math.Round(Convert.ToDecimal(linea_header[campo.Orden - 1].Replace(',', '.'), CultureInfo.InvariantCulture) * (config.PresionValorTransformacion ?? 1)));
                                    }
                                    break;
                                case "Impo_Periferia":
                                    // Periphery accepts "1" or "true" in any letter case.
                                    // Everything else is false.
                                    vienePeriferia = linea_header[campo.Orden - 1] == "1" || linea_header[campo.Orden - 1]?.ToLower() == "true";
                                    break;
                                case "Impo_Tiempo":
                                    // Time must be a whole number.
                                    tl = Convert.ToInt64(linea_header[campo.Orden - 1]);
                                    break;
                            }
                        }

                        float aceleracion = 0;
                        float velocidad = 0;
                        float presions = 0;

                        // The capacity check compares the row counter, which includes skipped
                        // rows, with the array length, so import stops once that counter reaches
                        // capacity even if fewer points were stored.
                        if (lineaNumero >= this.grafo.Puntos.Length)
                        {
                            this.grafo.LlegoLimitePuntos = true;
                            break;
                        }

                        // Coordinates are stored converted from the configured unit to PIXEL, and
                        // the unit passed with the point is PIXEL. The unconverted x and y are
                        // passed as well.
                        this.grafo.Puntos[cantPuntos] = new Punto(ConversorMedidas.ConvertirValor(x, config.UnidadMedidaPunto, PuntosUnidadMedida.PIXEL, false),
                            ConversorMedidas.ConvertirValor(y, config.UnidadMedidaPunto, PuntosUnidadMedida.PIXEL, false),
                            presion, vienePeriferia, tl, aceleracion, velocidad, -1, config.EsRelativo,
                            x, y, PuntosUnidadMedida.PIXEL,
                            presions, 0, 0);
                        cantPuntos++;
                    }

                    lineaNumero++;
                }

                // The count comes from the non-null slots, the same way as in
                // CargarBaseDesdeArchivo.
                this.grafo.CantPuntos = this.grafo.Puntos.Where(f => f != null).Count();
                return true;

            }
            catch (Exception)
            {
                // Error al recibir el archivo
                return false;
            }
            finally
            {
                // Closes the reader on success and on failure. Opening failures never reach this
                // block because they were rethrown earlier.
                if (fi != null)
                {
                    fi.Close();
                }
            }
        }

        /// <summary>
        /// Writes the case in the format CargarBaseDesdeArchivo reads and returns "" on success or
        /// the exception's message on failure.
        /// </summary>
        public string GuardarArchivo(string nombreArchivo)
        {
            try
            {
                // The header follows the same field order the loader reads. Extra data is appended
                // whenever it is not "". A null value therefore writes a trailing ";" and an empty
                // field 8, which evalExtraData accepts.
                StreamWriter sw = new StreamWriter(nombreArchivo);
                // Datos caso
                sw.WriteLine(this.nombre + ";" + this.nroInstitucion + ";" +
                    Formato.fechaParaArchivo(this.fecha) + ";" + Formato.fechaParaArchivo(this.fechaNacimiento) + ";" + this.edad + ";" + this.modeloTablet + ";" + this.descripcionCaso + ";" + this.maxPresion.ToString() + (this.extraData != "" ? ";" + this.extraData : "")

                    + Environment.NewLine + "{{" + Environment.NewLine + this.textoInforme?.Replace(";", ",") +
                    Environment.NewLine + "}}"
                    );

                // Puntos
                for (int i = 0; i < this.Grafo.CantPuntos; i++)
                {
                    // Only the first CantPuntos slots are written, and null slots among them are
                    // skipped.
                    Punto punto = this.Grafo.Puntos[i];
                    if (punto != null)
                    {
                        // Coordinates are converted from each point's own unit to PIXEL, so points
                        // imported in other units are saved in pixels.
                        float xActual = ConversorMedidas.ConvertirValor(punto.X, punto.UnidadMedida, PuntosUnidadMedida.PIXEL, false);
                        float yActual = ConversorMedidas.ConvertirValor(punto.Y, punto.UnidadMedida, PuntosUnidadMedida.PIXEL, false);
                        // Numbers are written with ToString under the current culture. The loader
                        // also parses them with the current culture, so files round-trip on
                        // machines that share it.
                        sw.WriteLine(xActual.ToString() + ";" +
                                yActual.ToString() + ";" +
                                punto.Presion.ToString() + ";" +
                                (punto.VieneDePeriferia ? "1" : "0") + ";" +
                                punto.Tiempo.ToString()
                                );
                    }
                }
                // The writer is closed before the hash is added, so the hash is computed over the
                // complete file.
                sw.Close();
                // The stored path changes only after the content was written. A failed save leaves
                // the previous path.
                archivo = nombreArchivo;
                // The file was written anew without its hash, so the hash is written on every save.
                FileIntegrityCheckerHelper.SaveFileIntegrity(nombreArchivo);
                return "";
            }
            catch (Exception ex)
            {
                // The message is returned instead of thrown, and archivo keeps its previous value.
                return ex.Message;
            }
        }

        /// <summary>
        /// Shifts relative coordinates into a non-negative range, but only when the first point is
        /// marked relative and at least one X is negative. Otherwise the array comes back
        /// unchanged, Y values included.
        /// </summary>
        private Punto[] ProcesarPuntosRelativos(Punto[] puntosList)
        {
            // Only the first point's EsRelativo flag decides for the whole set.
            if (puntosList != null && puntosList.Count() > 0 && puntosList[0].EsRelativo)
            {
                var puntosNotNullList = puntosList.Where(f => f != null).ToList();
                float minX = puntosNotNullList.Min(m => m.X);
                float maxY = puntosNotNullList.Max(m => m.Y);

                // With minX = -5 and maxY = 20, the point (-5, 20) becomes (0, 0) and (3, 5)
                // becomes (8, 15).
                if (minX < 0)
                {
                    for (int i = 0; i < puntosNotNullList.Count; i++)
                    {
                        if (minX < 0)
                        {
                            // Adding the absolute value of the smallest X moves the leftmost point
                            // to 0. The loop indexes the original array by the non-null count,
                            // which matches here because ProcesarPuntos already removed the null
                            // slots.
                            puntosList[i].X += Math.Abs(minX);
                        }
                        // Each Y is measured as its distance from the largest Y, which flips the
                        // vertical axis so the highest point lands on 0.
                        puntosList[i].Y = Math.Abs(puntosList[i].Y - Math.Abs(maxY));
                    }
                }
            }
            // The same array instance is returned, with its points changed in place.
            return puntosList;
        }
    }
}
