/*
 * Base window for the desktop forms. On load it checks the hardware key through HardKeyHelper,
 * sets the demo flag and builds the window title from a resource keyed by the form's Name. Idioma
 * applies the saved culture, then walks all nested controls and sets their texts from
 * ResourceLocalize by control name. It recurses through tool strip drop-downs and resolves a
 * %%key%% placeholder in list and grid column headers. The remaining members are helpers for
 * derived forms: message boxes with error logging, the angle at a vertex, an age split into years,
 * months and days, accent stripping, the per-user working folder and saving the signature folder
 * setting.
 */
using dallalor.Core.Helpers;
using dallalor.Core.Logs;
using dallalor.Core.Resources;
using dallalor.Desktop.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace dallalor.Desktop.Forms
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Starts as true and is overwritten by CheckLlave during OnLoad. It stays true when the
        /// key check throws, and OnLoad reads it to add the demo prefix to the title.
        /// </summary>
        public bool EsVersionDemo = true;

        /// <summary>
        /// Phase filter shared by the chart screens: both on shows every phase.
        /// </summary>
        public bool VerFasesFisicas { get; set; } = true;
        public bool VerFasesAereas { get; set; } = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The key check runs before the title is built, because the title prefix depends on
            // the EsVersionDemo value that CheckLlave sets.
            CheckLlave();

            // The resource named after the form is used as a format string, with ProductVersion
            // filling {0}. A missing resource becomes an empty format, so the title is left as it
            // was.
            var titulo = string.Format(ResourceLocalize.ObtenerRecurso(Name) ?? "", ProductVersion);

            if (!string.IsNullOrEmpty(titulo))
            {
                Text = (EsVersionDemo ? $"{ResourceLocalize.ObtenerRecurso("msgVersionDemo") } - " : "") + titulo;
            }
        }

        public void Idioma(Control control)
        {
            // The resource culture is set first, so every ObtenerRecurso call below resolves in
            // the selected language.
            ResourceLocalize.SetearCultura(Settings.Default.idiomaSel);

            if (string.IsNullOrEmpty(Settings.Default.idiomaSel))
                Thread.CurrentThread.CurrentUICulture.ClearCachedData();
            else
            {
                // CreateSpecificCulture turns a neutral name into a region-specific culture, so
                // number and date formatting on the threads has a concrete region.
                var cultura = new CultureInfo(Settings.Default.idiomaSel);
                Application.CurrentCulture = cultura;
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(cultura.Name);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(cultura.Name);
            }

            // This holds the flattened tree of all nested controls. Tool strips, list views and
            // grids are set aside, because their visible texts live in items or columns, not in
            // the control's own Text.
            var master = GetAllControls(this).OrderBy(x => x.Name);

            var listaToolStrip = new List<ToolStrip>();
            var listaListview = new List<ListView>();
            var listaDataGridView = new List<DataGridView>();

            foreach (var c in master)
            {
                // The else-if order means a control matches only the first branch it fits. Every
                // control that is not one of these three types gets its Text straight from the
                // resource named after it, with no null check.
                if (c is ToolStrip)
                    listaToolStrip.Add(c as ToolStrip);
                else if (c is ListView)
                    listaListview.Add(c as ListView);
                else if (c is DataGridView)
                    listaDataGridView.Add(c as DataGridView);
                else
                    c.Text = ResourceLocalize.ObtenerRecurso(c.Name);
            }

            if (listaToolStrip != null && listaToolStrip.Any())
            {
                foreach (var item in listaToolStrip)
                {
                    for (int i = 0; i < item.Items.Count; i++)
                    {
                        var texto = ResourceLocalize.ObtenerRecurso(item.Items[i].Name);

                        // Types are compared by their exact runtime name, so a subclass of these
                        // menu types is not recursed into.
                        if (item.Items[i].GetType().Name == "ToolStripDropDownButton")
                        {
                            var toolStripDropDownButton = (ToolStripDropDownButton)item.Items[i];
                            toolStripDropDownButton = TraducirComboMenu(toolStripDropDownButton);
                        }

                        if (item.Items[i].GetType().Name == "ToolStripMenuItem")
                        {
                            var toolStripDropDownButton = (ToolStripMenuItem)item.Items[i];
                            toolStripDropDownButton = TraducirComboMenu(toolStripDropDownButton);
                        }

                        // Only a found resource replaces the item's text, so designer texts stay
                        // when no key exists.
                        if (texto != null)
                            item.Items[i].Text = texto;
                    }
                }
            }

            if (listaListview != null && listaListview.Any())
            {
                foreach (var item in listaListview)
                {
                    foreach (var col in item.Columns)
                    {
                        // List view headers are keyed by the column's Name, and a missing key
                        // shows as "???".
                        var texto = ResourceLocalize.ObtenerRecurso((col as ColumnHeader).Name);

                        (col as ColumnHeader).Text = TraducirSubcadena(texto);
                    }
                }
            }

            if (listaDataGridView != null && listaDataGridView.Any())
            {
                foreach (var item in listaDataGridView)
                {
                    foreach (DataGridViewColumn c in item.Columns)
                    {
                        // Grid headers use the key "gridName_columnName", so columns with the same
                        // name in different grids can have different texts.
                        string nombre = item.Name + "_" + c.Name;
                        var texto = ResourceLocalize.ObtenerRecurso(nombre);

                        (c as DataGridViewColumn).HeaderText = TraducirSubcadena(texto);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves one embedded key. The span runs from the first "%%" to the last one, so the
        /// whole span is looked up as a single key. Example: "Peso %%kg%%" gives inicio 5,
        /// LastIndexOf 9, longitud 9-5+2 = 6 and span "%%kg%%". Key "kg" is looked up and its text
        /// replaces the span, or the span is removed when the key is missing.
        /// </summary>
        private string TraducirSubcadena(string texto)
        {
            if (texto == null)
                return "???";

            if (texto.Contains("%%"))
            {
                var inicio = texto.IndexOf("%%");
                var longitud = texto.LastIndexOf("%%") - texto.IndexOf("%%") + 2;
                var subcadena = texto.Substring(inicio, longitud);
                var subtraduccion = ResourceLocalize.ObtenerRecurso(subcadena?.Replace("%%", "")) ?? "";
                return texto.Replace(subcadena, subtraduccion);
            }
            else
                return texto;
        }

        /// <summary>
        /// Recursively sets drop-down entry texts by item Name, one nested level per call. Unlike
        /// the top level, it also skips empty resource strings, not just null ones.
        /// </summary>
        private ToolStripDropDownButton TraducirComboMenu(ToolStripDropDownButton toolStripDropDownButton)
        {
            if (toolStripDropDownButton.DropDownItems != null)
            {
                for (int i = 0; i < toolStripDropDownButton.DropDownItems.Count; i++)
                {
                    var texto = ResourceLocalize.ObtenerRecurso(toolStripDropDownButton.DropDownItems[i].Name);

                    if (toolStripDropDownButton.DropDownItems[i].GetType().Name == "ToolStripDropDownButton")
                    {
                        var toolStripDropDownButtonChild = (ToolStripDropDownButton)toolStripDropDownButton.DropDownItems[i];
                        toolStripDropDownButtonChild = TraducirComboMenu(toolStripDropDownButtonChild);
                    }

                    if (toolStripDropDownButton.DropDownItems[i].GetType().Name == "ToolStripMenuItem")
                    {
                        var toolStripDropDownButtonChild = (ToolStripMenuItem)toolStripDropDownButton.DropDownItems[i];
                        toolStripDropDownButtonChild = TraducirComboMenu(toolStripDropDownButtonChild);
                    }

                    if (!string.IsNullOrEmpty(texto))
                        toolStripDropDownButton.DropDownItems[i].Text = texto;
                }
            }

            return toolStripDropDownButton;
        }

        /// <summary>
        /// Same walk as the overload above, for menu items that carry their own drop-down list.
        /// </summary>
        private ToolStripMenuItem TraducirComboMenu(ToolStripMenuItem toolStripDropDownButton)
        {
            if (toolStripDropDownButton.DropDownItems != null)
            {
                for (int i = 0; i < toolStripDropDownButton.DropDownItems.Count; i++)
                {
                    var texto = ResourceLocalize.ObtenerRecurso(toolStripDropDownButton.DropDownItems[i].Name);

                    if (toolStripDropDownButton.DropDownItems[i].GetType().Name == "ToolStripDropDownButton")
                    {
                        var toolStripDropDownButtonChild = (ToolStripDropDownButton)toolStripDropDownButton.DropDownItems[i];
                        toolStripDropDownButtonChild = TraducirComboMenu(toolStripDropDownButtonChild);
                    }

                    if (toolStripDropDownButton.DropDownItems[i].GetType().Name == "ToolStripMenuItem")
                    {
                        var toolStripDropDownButtonChild = (ToolStripMenuItem)toolStripDropDownButton.DropDownItems[i];
                        toolStripDropDownButtonChild = TraducirComboMenu(toolStripDropDownButtonChild);
                    }

                    if (!string.IsNullOrEmpty(texto))
                        toolStripDropDownButton.DropDownItems[i].Text = texto;
                }
            }

            return toolStripDropDownButton;
        }

        /// <summary>
        /// Depth-first flattening: each child's descendants come before the direct children. For
        /// example, a form with a panel holding a button yields [button, panel]. ToList
        /// materializes the result once.
        /// </summary>
        private IEnumerable<Control> GetAllControls(Control control)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAllControls(ctrl)).Concat(controls).ToList();
        }

        /// <summary>
        /// Same walk, but keeps only controls whose runtime type equals the given type exactly, not
        /// derived types.
        /// </summary>
        private IEnumerable<Control> GetAllControls(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAllControls(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type).ToList();
        }

        public void MostrarMensaje(Exception ex)
        {
            // The user sees only the top-level message. The log gets the innermost exception's
            // message plus the full ToString with the stack trace.
            MostrarMensaje(ex.Message, ResourceLocalize.ObtenerRecurso("Error"), true);
            Logger.Escribir(Logger.enTipo.ERR, Logger.enProceso.GRL, ex.GetBaseException().Message, ex.ToString());
        }

        public void MostrarMensaje(string mensaje, string titulo, bool esError = false)
        {
            // A blank title falls back to a fixed caption. esError picks the error icon instead of
            // the information icon.
            MessageBox.Show(mensaje, string.IsNullOrWhiteSpace(titulo) ? "e-Graphing" : titulo, MessageBoxButtons.OK, esError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        public void CheckLlave()
        {
            try
            {
                // Only -1 and 2 are accepted. Any other value shows the key error and asks the
                // application to exit. Execution still continues to the assignment below, and -1
                // is the value that marks demo mode.
                int valor = HardKeyHelper.chkLlave();

                if (!new List<int> { -1, 2 }.Contains(valor))
                {
                    MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgLLaveVersionError"), ResourceLocalize.ObtenerRecurso("Error"), true);
                    Application.Exit();
                }

                EsVersionDemo = valor == -1;
            }
            catch (Exception)
            {
                // A failing key check does not stop the form. It just falls back to demo mode.
                EsVersionDemo = true;
            }
        }

        /// <summary>
        /// Calcula el ángulo de la medición
        /// </summary>
        protected float CalcularAngulo(Point p1, Point p2, Point p3)
        {
            // Both vectors point away from p2, so the result is the angle at the vertex p2,
            // between 0 and 180 degrees. Example: p1 (1,0), p2 (0,0), p3 (0,1) give dot 0, acos 0
            // and a result of 90.
            double[] v1 = { p1.X - p2.X, p1.Y - p2.Y };
            double[] v2 = { p3.X - p2.X, p3.Y - p2.Y };
            double dot = v1[0] * v2[0] + v1[1] * v2[1];
            double mag1 = Math.Sqrt(v1[0] * v1[0] + v1[1] * v1[1]), mag2 = Math.Sqrt(v2[0] * v2[0] + v2[1] * v2[1]);

            // A point that coincides with the vertex would divide by zero, so 0 is returned
            // instead.
            if (mag1 == 0 || mag2 == 0) return 0;

            return (float)(Math.Acos(dot / (mag1 * mag2)) * (180.0 / Math.PI));
        }

        public (long, string) TextoEdad(DateTime fechaNacimiento, DateTime fechaActual)
        {
            // The first value is the whole number of days between the dates, used for comparisons.
            // The second value is the display text.
            var edad = fechaActual.Subtract(fechaNacimiento).Days;

            // The arguments are passed later date first, though TimeSpanToDate swaps them anyway
            // if reversed.
            TimeSpanToDate(fechaActual, fechaNacimiento, out int anios, out int meses, out int dias);
            return (edad, $"{anios.ToString()}a {meses.ToString()}m {dias.ToString()}d");
        }

        /// <summary>
        /// Month difference with a borrow. Example: earlier date day 20 of a 31-day month 3, later
        /// date day 5 of month 6 a year on. That gives months 12+3 = 15, and because 5 &lt; 20,
        /// months 14 and days 31-20+5 = 16. The result is 1 year, 2 months, 16 days. Borrowed days
        /// use the length of the earlier date's month.
        /// </summary>
        public void TimeSpanToDate(DateTime d1, DateTime d2, out int years, out int months, out int days)
        {
            // Correção de data invertida
            if (d1 < d2)
            {
                DateTime d3 = d2;
                d2 = d1;
                d1 = d3;
            }

            // Obtenção de meses
            months = 12 * (d1.Year - d2.Year) + (d1.Month - d2.Month);
            if (d1.Day < d2.Day)
            {
                months--;

                // Obtenção de dias
                days = DateTime.DaysInMonth(d2.Year, d2.Month) - d2.Day + d1.Day;
            }
            else
            {
                // Obtenção de dias
                days = d1.Day - d2.Day;
            }

            // Obtenção de anos e meses
            years = months / 12;
            // The remainder after whole years, always 0 to 11.
            months = months - (years * 12);
        }

        public string EliminarAcentos(string texto)
        {
            // Null input returns null. Only the listed accented vowels are replaced, and every
            // other character passes through unchanged.
            return texto?.Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ì", "i").Replace("ó", "o").Replace("ú", "u")
                .Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U");
        }

        public string ObtenerCarpetaEjecucion()
        {
            // The working folder lives under the user's roaming application data; anything from
            // the last "bin" folder onward is cut off before the folder is created if absent.
            var carpetaTrabajo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dallalor");

            //Si la aplicacion se encuentra ejecutando en el folder bin durante desarrollo
            var indiceBin = carpetaTrabajo.LastIndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar);
            // The cut keeps the separator before "bin", so the returned path ends with a separator
            // in that case.
            if (indiceBin >= 0)
                carpetaTrabajo = carpetaTrabajo.Substring(0, indiceBin + 1);

            // CreateDirectory also creates any missing parent folders, so callers can write into
            // the returned path at once.
            if (!Directory.Exists(carpetaTrabajo))
                Directory.CreateDirectory(carpetaTrabajo);

            return carpetaTrabajo;
        }

        public void UpdateCarpetaFirmaSetting(string value)
        {
            Settings.Default.carpetaFirmas = value;
            // Save persists the value right away, so the new folder survives a restart even if the
            // app closes abnormally.
            Settings.Default.Save();
        }
    }
}
