/*
 * Appends one line per call to a daily log file in a "logs" folder under the user's roaming
 * application data. The folders are created as needed, and the file is opened and closed on each
 * call.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dallalor.Core.Logs
{
    public static class Logger
    {
        public enum enProceso
        {
            GRL, // General
            CPT, // CaptacionController
            GRF, //GraphController
            INF, //Informe
            ARC, //Archivo
            EXP,//Exportador
            TBT, //Tablet
        }

        public enum enTipo
        {
            INF,
            WRN,
            ERR
        }

        public static void Escribir(enTipo tipo, enProceso proceso, string detalle, string infoAdicional = "")
        {
            // ProductVersion must parse as a Version, or this throws before anything is written; a
            // two-part value leaves Build and Revision at -1, giving Major.Minor.-1.-1.
            Version v = new Version(System.Windows.Forms.Application.ProductVersion);
            string version = v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision;
            string casaPath = ObtenerCarpetaEjecucion();
            string folder = Path.Combine(casaPath, "logs");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // The file name uses the local date, so a new file starts at each local midnight;
            // passing true appends to the file instead of overwriting it.
            using (StreamWriter sw = new StreamWriter(Path.Combine(folder, "dallalor_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), true))
            {
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss") + ";v" + version + ";" + detalle + ";" + infoAdicional);
            }
        }

        private static string ObtenerCarpetaEjecucion()
        {
            // Returns the "dallalor" folder under the user's roaming application data and creates
            // it if absent. The path is cut at the last "bin" folder if one occurs.
            string codeBase = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dallalor");
            // For example, a path containing \x\bin\y\dallalor is cut to \x\ with its trailing
            // separator kept, because Substring takes pos + 1 characters.
            int pos = codeBase.LastIndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                codeBase = codeBase.Substring(0, pos + 1);
            }
            if (!Directory.Exists(codeBase))
            {
                Directory.CreateDirectory(codeBase);
            }
            return codeBase;
        }
    }
}
