/*
 * Builds a ConfigLecturaCampos from a modal dialog that runs in one of two modes chosen at
 * construction. In import mode each ImportacionDatos field gets a positive column position in a
 * grid; in export mode ExportacionDatos fields are moved between two lists to set their output
 * order. Load fills the grid or lists and the enum combo boxes by reflection, removes the tabs the
 * mode does not use, and localizes texts. On the automatic import tab, Accept first lets a preset
 * chosen in cbSeleccionApp overwrite the grid and settings. Accept then validates, writes
 * Configuracion and sets DialogResult to OK; any exception is shown through MostrarMensaje and
 * keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using dallalor.Core.Dto;
using System.Reflection;
using dallalor.Core.Resources;
using dallalor.Core.Enums;

namespace dallalor.Desktop.Forms
{
    /// <summary>
    /// Dialog that builds a ConfigLecturaCampos for reading (import) or writing (export) delimited
    /// capture files. In import mode the field positions come from a grid or an app preset; in
    /// export mode they come from a two-list picker.
    /// </summary>
    public class ConfigLecturaCamposForm : BaseForm
    {
        #region Campos
        private System.ComponentModel.IContainer components;
        private Button btnAgregarTodos;
        private ListBox listCamposResultado;
        private Button btnAgregarUno;
        private Button btnQuitarUno;
        private Button btnQuitarTodos;
        private Button btnAceptar;
        private Button btnCancelar;
        private ListBox listCamposDisponibles;
        private Label lblImportacionAutomaticaTitulo;
        private Label lblNumeroFila;
        private GroupBox gbConfiguraciones;
        private NumericUpDown numFilaInicial;
        private TextBox txtCaracterSeparador;
        private Label lblCaracterSeparador;
        private CheckBox chkTieneCabecera;
        private GroupBox gbExportacion;
        private GroupBox gbImportacion;
        /// <summary>
        /// Has three columns built in CargarListaCamposDisponibles: index 0 is the hidden Id
        /// string, 1 the localized name and 2 the editable position. btnAceptar_Click and
        /// ImportarDesdeApp read and write cells by these indexes.
        /// </summary>
        private DataGridView dgvImpoCampos;
        private CheckBox chkEsRelativo;
        private ComboBox cbUnidadMedidaPuntos;
        private Label lblUnidadMedidaPuntos;
        private ComboBox cbOrigenCaptura;
        private Label lblOrigenCaptura;
        private ComboBox cbUnidadMedidaPresion;
        private Label lblUnidadMedidaPresion;
        /// <summary>
        /// Range 0 to 10000 with two decimals. OnUnidadMedidaPresionSelected shows it for any
        /// parsed pressure unit other than NIVELES_TABLETA, but btnAceptar_Click stores its value
        /// only when the unit is OTRO.
        /// </summary>
        private NumericUpDown numPresionTransformacion;
        private Label lblPresionTransformacion;
        /// <summary>
        /// Lists the AppImportacionEnum members with no default selection. ImportarDesdeApp reads
        /// its selection to pick a preset.
        /// </summary>
        private ComboBox cbSeleccionApp;
        private GroupBox gbSeleccionApp;
        private ComboBox cbUnidadMedidaTiempo;
        private Label lblUnidadMedidaTiempo;
        private CheckBox chkReiniciarTiempo;
        private ComboBox cbUbicacionEjeInicial;
        private Label lblUbicacionEjeInicial;
        /// <summary>
        /// Starts with three pages and SelectedIndex 0. Load removes either the export page or both
        /// import pages. btnAceptar_Click compares the selected page's Name to decide whether to
        /// apply a preset first.
        /// </summary>
        private TabControl tcConfiguracion;
        private TabPage tabPageImportacionAutomatica;
        private TabPage tabPageImportacionManual;
        private TabPage tabPageExportacion;
        private Label lblImportacionManualTitulo;
        private Label lblExportacionTitulo;
        /// <summary>
        /// Hidden in the designer. Load shows it only while a debugger is attached.
        /// </summary>
        private Button btnImportarDesdeApp;
        #endregion

        /// <summary>
        /// Replaced on every Load and filled by btnAceptar_Click. OrdenCampos ends sorted by
        /// position on import and in result-list order on export. ImportarDesdeApp writes
        /// AppImportacion into it as soon as a preset is applied, even if a later check in Accept
        /// rejects the rest.
        /// </summary>
        public ConfigLecturaCampos Configuracion { get; set; }
        /// <summary>
        /// Set only in the constructor. Load, the list loaders and btnAceptar_Click all branch on
        /// it.
        /// </summary>
        private bool esImportacion { get; set; }

        #region Contructor
        /// <summary>
        /// esImportacion decides which tabs survive Load and which controls are filled.
        /// </summary>
        public ConfigLecturaCamposForm(bool esImportacion)
        {
            // InitializeComponent only builds the controls and wires the handlers. All
            // mode-dependent filling waits for Load, which runs after the flag below is set.
            InitializeComponent();
            this.esImportacion = esImportacion;
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Runs when the form is first shown. The order is: a fresh Configuracion, the loaders
        /// (which also pick default combo entries), removing the unused tabs, the mode's titles,
        /// Idioma, and then the window title.
        /// </summary>
        private void ConfigLecturaCamposForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A fresh Configuracion is made on every Load; the caller reads it after
                // DialogResult.OK.
                Configuracion = new ConfigLecturaCampos();
                // The preset button appears only with a debugger attached. Otherwise a preset is
                // applied only through Accept on the automatic tab.
                btnImportarDesdeApp.Visible = System.Diagnostics.Debugger.IsAttached;
                // Each loader hides its controls and skips filling them when esImportacion is
                // false.
                CargarListaCamposDisponibles(esImportacion);
                // Fills the point-unit combo in import mode and hides it and its label otherwise.
                CargarListaUnidadesMedidaPuntos(esImportacion);
                // Fills the time-unit combo with MILISEGUNDOS as its default, which is also the
                // value every preset picks.
                CargarListaUnidadesMedidaTiempo(esImportacion);
                // Selecting the NIVELES_TABLETA default inside this loader also runs
                // OnUnidadMedidaPresionSelected, so the transform field starts hidden.
                CargarListaUnidadesMedidaPresion(esImportacion);
                // Fills the capture-origin combo with GENERICO as its default. Every preset
                // selects GENERICO as well.
                CargarListaMarcaTableta(esImportacion);
                // Fills cbUbicacionEjeInicial and selects ARRIBA_IZQUIERDA, the same value every
                // preset sets.
                CargarListaTabletaUbicacionCoordenadaInicial(esImportacion);
                if (esImportacion)
                {
                    // The import pages keep their designer order. The automatic page stays at
                    // index 0 and stays selected, so a first Accept on the default page needs an
                    // app chosen in cbSeleccionApp.
                    tcConfiguracion.TabPages.Remove(tabPageExportacion);
                    lblImportacionManualTitulo.Text = ResourceLocalize.ObtenerRecurso("lblOrdenDatosTitulo");
                    lblImportacionAutomaticaTitulo.Text = ResourceLocalize.ObtenerRecurso("lblOrdenDatosTituloSeleccionApp");
                    // Only import mode fills the preset combo. In export mode its page is removed,
                    // so the empty combo is never seen.
                    CargarListaSeleccionApp();
                }
                else
                {
                    // The export page is selected before the others go: under Mono the page left
                    // after removing the selected one stays hidden.
                    tcConfiguracion.SelectedTab = tabPageExportacion;
                    tcConfiguracion.TabPages.Remove(tabPageImportacionAutomatica);
                    tcConfiguracion.TabPages.Remove(tabPageImportacionManual);
                    tabPageExportacion.Text = ResourceLocalize.ObtenerRecurso("tsExportarArchivo");
                    lblExportacionTitulo.Text = ResourceLocalize.ObtenerRecurso("lblOrdenDatosTituloExpo");
                }
                Idioma(this);
                // The resource named after the form holds a format string whose placeholder
                // receives ProductVersion.
                Text = string.Format(ResourceLocalize.ObtenerRecurso(Name), ProductVersion);
            }
            catch (Exception ex)
            {
                // A failure here is shown but does not close the form. The dialog then opens with
                // whatever was filled before the exception.
                MostrarMensaje(ex);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. Configuracion keeps whatever Load and
            // any preset already put in it, so it is meaningful only when the result is OK.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Order matters here: an optional preset, the checks shared by both modes, the field
        /// order, the import-only enum parsing, and finally the shared settings. Any throw skips
        /// the rest, so DialogResult stays unset and the dialog stays open.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // On the automatic tab, Accept first applies the chosen preset to the manual grid
                // and controls, so the checks below validate the preset's values. In export mode
                // this tab is removed, so the test never matches.
                if (tcConfiguracion.SelectedTab != null && tcConfiguracion.SelectedTab.Name == tabPageImportacionAutomatica.Name)
                {
                    // Throws when no app is selected. The catch at the end shows that message and
                    // Accept goes no further.
                    ImportarDesdeApp();
                }

                #region Validaciones
                // numFilaInicial has a minimum of 1, so this only fires if that limit is lowered.
                if (numFilaInicial.Value <= 0)
                {
                    // numFilaInicial keeps its default decimal places of 0, so the value is always
                    // a whole number.
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgNumFilaInicialNoSeteada"));
                }
                // Only the empty text is rejected. A space or tab typed into the one-character box
                // passes and becomes the separator.
                if (string.IsNullOrEmpty(txtCaracterSeparador.Text))
                {
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgCaracterSeparadorNoSeteado"));
                }
                #endregion

                #region Campos
                // Cleared first, so a second Accept after a failed one does not append to the
                // entries left by the earlier attempt.
                Configuracion.OrdenCampos.Clear();
                if (esImportacion)
                {

                    #region Validaciones
                    // This runs before the grid loop, so a missing point unit is reported before
                    // any position error. The later check on the same combo therefore never meets
                    // a negative index.
                    if (cbUnidadMedidaPuntos.SelectedIndex < 0)
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaPuntosNoSeteado"));
                    }
                    #endregion
                    //Recorro la grilla de campos para recuperar el Id y el Orden de cada campo
                    var camposValidados = new List<IdValor>();
                    // Rows follow the order of the reflected ImportacionDatos constants, not the
                    // order of the positions. Sorting happens only after the loop.
                    foreach (DataGridViewRow row in dgvImpoCampos.Rows)
                    {
                        // Cells are addressed by column index: 0 is the hidden Id, 1 the field
                        // name, 2 the position. When the user reorders columns only DisplayIndex
                        // changes, not these indexes. A blank position means the field is not read
                        // from the file.
                        if (!string.IsNullOrWhiteSpace(row.Cells[2].Value?.ToString()))
                        {
                            //Validacion de numerico positivo de columna Orden
                            var esOrdenOK = int.TryParse(row.Cells[2].Value?.ToString(), out var orden);
                            // int.TryParse with default settings allows surrounding whitespace and
                            // a leading sign. " +3 " parses as 3, "-1" parses and fails the next
                            // check, and "2.5" or "x" fail here. Preset values are stored as int
                            // and come back as digits through ToString.
                            if (!esOrdenOK)
                            {
                                throw new Exception(string.Format(ResourceLocalize.ObtenerRecurso("msgColumnaOrdenNoValido"), row.Cells[1].Value?.ToString()));
                            }else if (orden <= 0)
                            {
                                // Zero or negative positions are rejected. The message names the
                                // field by the text in cell 1.
                                throw new Exception(string.Format(ResourceLocalize.ObtenerRecurso("msgColumnaOrdenCero"), row.Cells[1].Value?.ToString()));
                            }else if (camposValidados.Any(f => f.Orden == orden))
                            {
                                // Duplicates are checked only against rows already accepted. If X
                                // and Y both have 4 and Y's row comes later, the message names Y.
                                throw new Exception(string.Format(ResourceLocalize.ObtenerRecurso("msgColumnaOrdenRepetido"), row.Cells[1].Value?.ToString()));
                            }
                            // Cells[0] is never null here because AllowUserToAddRows is false, so
                            // every row came from CargarListaCamposDisponibles with an Id.
                            camposValidados.Add(new IdValor() { Id = row.Cells[0].Value.ToString(), Nombre = row.Cells[1].Value.ToString(), Orden = orden });
                        }
                    }
                    // Sorted ascending by position, with gaps allowed. Positions 2, 4 and 6 give
                    // three entries in that order, and nothing is read for columns 1, 3 or 5.
                    Configuracion.OrdenCampos.AddRange(camposValidados?.OrderBy(o => o.Orden));
                }
                else
                {
                    // Export writes fields in the order they appear in the result list.
                    foreach (IdValor campo in listCamposResultado.Items)
                    {
                        // The same IdValor objects shown in the result list are added, so each Id
                        // is the constant value taken from ExportacionDatos.
                        Configuracion.OrdenCampos.Add(campo);
                    }
                }


                //Validaciones
                if (Configuracion.OrdenCampos == null || Configuracion.OrdenCampos.Count == 0)
                {
                    // Reached in import mode when every position is blank, and in export mode when
                    // the result list is empty.
                    throw new Exception(ResourceLocalize.ObtenerRecurso("msgOrdenCamposVacios"));
                }
                #endregion

                //Information Fields
                if (esImportacion)
                {
                    #region Origen de captura
                    // From here to the end of the import branch, each combo is parsed in turn. The
                    // first missing or invalid one throws, and the values parsed before it stay in
                    // Configuracion.
                    if (cbOrigenCaptura.SelectedIndex >= 0)
                    {
                        // Id holds the boxed enum value, so ToString yields the member name and
                        // TryParse maps it back by that name.
                        var esValido = System.Enum.TryParse(((IdValor)cbOrigenCaptura.Items[cbOrigenCaptura.SelectedIndex]).Id.ToString(), out MarcaTableta marca);
                        if (esValido)
                        {
                            // Enum.TryParse also accepts a numeric string, so Id text such as "0"
                            // would still map to a member.
                            Configuracion.OrigenCaptura = marca;
                        }
                        else
                        {
                            // Reached only when the Id's text is neither a MarcaTableta member
                            // name nor a number.
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgOrigenCapturaNoValido"));
                        }
                    }
                    else
                    {
                        // The combo is a DropDownList, so the user cannot clear its selection.
                        // This fires only when no entry matched GENERICO during Load and no preset
                        // picked one.
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgOrigenCapturaNoSeleccionado"));
                    }
                    #endregion
                    #region Unidad de medida - Puntos
                    // Same parsing pattern as the capture origin, with PuntosUnidadMedida as the
                    // target type.
                    if (cbUnidadMedidaPuntos.SelectedIndex >= 0)
                    {
                        var esValido = System.Enum.TryParse(((IdValor)cbUnidadMedidaPuntos.Items[cbUnidadMedidaPuntos.SelectedIndex]).Id.ToString(), out PuntosUnidadMedida unidad);
                        if (esValido)
                        {
                            Configuracion.UnidadMedidaPunto = unidad;
                        }
                        else
                        {
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaPuntosNoValido"));
                        }
                    }
                    else
                    {
                        // Not reachable in practice, because the check above the grid loop rejects
                        // the same state first with its own message.
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaPuntosNoSeleccionado"));
                    }
                    #endregion
                    #region Unidad de medida - Tiempo
                    // Parses the time unit the same way. Load and every preset select
                    // MILISEGUNDOS.
                    if (cbUnidadMedidaTiempo.SelectedIndex >= 0)
                    {
                        var esValido = System.Enum.TryParse(((IdValor)cbUnidadMedidaTiempo.Items[cbUnidadMedidaTiempo.SelectedIndex]).Id.ToString(), out TiempoUnidadMedida unidad);
                        if (esValido)
                        {
                            Configuracion.UnidadMedidaTiempo = unidad;
                        }
                        else
                        {
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaTiempoNoValido"));
                        }
                    }
                    else
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaTiempoNoSeleccionado"));
                    }
                    #endregion
                    #region Unidad de medida - Presion
                    // The stored pressure unit decides both the zero check below and whether the
                    // transform value is saved at the end.
                    if (cbUnidadMedidaPresion.SelectedIndex >= 0)
                    {
                        var esValido = System.Enum.TryParse(((IdValor)cbUnidadMedidaPresion.Items[cbUnidadMedidaPresion.SelectedIndex]).Id.ToString(), out PresionUnidadMedida unidad);
                        if (esValido)
                        {
                            Configuracion.UnidadMedidaPresion = unidad;
                        }
                        else
                        {
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaPresionNoValido"));
                        }
                    }
                    else
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgUnidadMedidaPresionNoSeleccionado"));
                    }
                    // Checked after the unit is stored, because PorcentajeMaximo needs a non-zero
                    // transform value and the field's minimum is 0.
                    if (Configuracion.UnidadMedidaPresion == PresionUnidadMedida.OTRO &&
                        numPresionTransformacion.Value == 0)
                    {
                        // Example: OTRO with 0.00 stops here, while OTRO with 0.01 passes and
                        // stores 0.01.
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgValorTransformacionPresionNoSeleccionado"));
                    }
                    #endregion
                    #region Ubicacion eje inicial - 0;0
                    // Parses the origin of the axes the same way as the other combos.
                    if (cbUbicacionEjeInicial.SelectedIndex >= 0)
                    {
                        var esValido = System.Enum.TryParse(((IdValor)cbUbicacionEjeInicial.Items[cbUbicacionEjeInicial.SelectedIndex]).Id.ToString(), out TabletaUbicacionCoordenadaInicial ubicacion);
                        if (esValido)
                        {
                            Configuracion.TabletaUbicacionCoordenadaInicial = ubicacion;
                        }
                        else
                        {
                            throw new Exception(ResourceLocalize.ObtenerRecurso("msgUbicacionEjeInicialNoValido"));
                        }
                    }
                    else
                    {
                        throw new Exception(ResourceLocalize.ObtenerRecurso("msgUbicacionEjeInicialNoSeleccionado"));
                    }
                    #endregion                   
                }
                else
                {
                    // Export always writes points in millimetres. The other unit settings keep
                    // their ConfigLecturaCampos defaults.
                    Configuracion.UnidadMedidaPunto = PuntosUnidadMedida.MM;
                }
                // In export mode the whole settings group sits on the removed manual tab. These
                // values are then the designer defaults: row 1, separator ";", and all check boxes
                // unchecked. The default Maximum of 100 caps the row number.
                Configuracion.FilaInicial = (int)numFilaInicial.Value;
                // MaxLength is 1 and the empty case was rejected above, so index 0 is the whole
                // separator.
                Configuracion.CaracterSeparador = txtCaracterSeparador.Text[0];
                // The three check boxes are copied in both modes without any check.
                Configuracion.IncluirCabecera = chkTieneCabecera.Checked;
                Configuracion.EsRelativo = chkEsRelativo.Checked;
                Configuracion.ReiniciarTiempo = chkReiniciarTiempo.Checked;
                // The transform value is stored only for PorcentajeMaximo, although the field is
                // shown for every unit other than Directo.
                if (Configuracion.UnidadMedidaPresion == PresionUnidadMedida.OTRO)
                {
                    // For any other unit, PresionValorTransformacion keeps the value
                    // ConfigLecturaCampos starts with.
                    Configuracion.PresionValorTransformacion = numPresionTransformacion.Value;
                }

                // Setting DialogResult closes the modal dialog. Any exception above leaves it open
                // and shows the message instead.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Moves the selected available field to the end of the result list. That end position is
        /// its place in the export order.
        /// </summary>
        private void btnAgregarUno_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the cast yields null, and AgregarItem ignores it, so the
                // click does nothing.
                AgregarItem(this.listCamposResultado, (IdValor)listCamposDisponibles?.SelectedItem);
                // The add runs before the remove because both read SelectedItem. Removing first
                // would change the selection, and the add would then get a different item or null.
                QuitarItem(this.listCamposDisponibles, (IdValor)listCamposDisponibles?.SelectedItem);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Appends every available field in its current order. That is the name order from Load,
        /// followed by any fields returned later, which sit at the end.
        /// </summary>
        private void btnAgregarTodos_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var item in listCamposDisponibles.Items)
                {
                    AgregarItem(this.listCamposResultado, (IdValor)item);
                }
                // Items are cleared after the loop rather than removed inside it, because changing
                // a ListBox item collection while enumerating it throws InvalidOperationException.
                listCamposDisponibles.Items.Clear();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// A returned field is appended to the end of the available list, not put back at its
        /// sorted place.
        /// </summary>
        private void btnQuitarUno_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected in the result list the cast yields null, and both helpers
                // ignore it.
                AgregarItem(this.listCamposDisponibles, (IdValor)listCamposResultado?.SelectedItem);
                // Same order as when adding: the item goes back to the available list before it
                // leaves the result list, since the removal changes SelectedItem.
                QuitarItem(this.listCamposResultado, (IdValor)listCamposResultado?.SelectedItem);
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Returns all chosen fields to the available list in their export order, after the fields
        /// already there.
        /// </summary>
        private void btnQuitarTodos_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var item in listCamposResultado.Items)
                {
                    AgregarItem(this.listCamposDisponibles, (IdValor)item);
                }
                // Cleared after the loop for the same reason as in btnAgregarTodos_Click.
                listCamposResultado.Items.Clear();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Lets a developer apply a preset and review it on the manual tab without validating or
        /// closing.
        /// </summary>
        private void btnImportarDesdeApp_Click(object sender, EventArgs e)
        {
            try
            {
                ImportarDesdeApp();
                // Once the preset fills the grid, the manual tab is shown so the values can be
                // reviewed. Accept from there does not reapply the preset.
                tcConfiguracion.SelectedTab = tabPageImportacionManual;
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Subscribed to the list's DoubleClick event in InitializeComponent. Exceptions from the
        /// add path are already caught inside btnAgregarUno_Click.
        /// </summary>
        private void listCamposDisponibles_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Routed through the button so a double-click shares its add logic and error
                // handling.
                btnAgregarUno.PerformClick();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Subscribed to DoubleClick. It sends the selected chosen field back to the available list
        /// through btnQuitarUno_Click.
        /// </summary>
        private void listCamposResultado_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Routed through the button so a double-click shares its remove logic and error
                // handling.
                btnQuitarUno.PerformClick();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }

        /// <summary>
        /// Fires both on user selection and when code sets SelectedIndex, including the presets in
        /// ImportarDesdeApp.
        /// </summary>
        private void cbUnidadMedidaPresion_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnUnidadMedidaPresionSelected();
            }
            catch (Exception ex)
            {
                MostrarMensaje(ex);
            }
        }
        #endregion

        #region Metodos

        /// <summary>
        /// In import mode it rebuilds the grid, with one row per constant and blank positions. In
        /// export mode it fills only the available list, sorted by localized name, and leaves the
        /// result list empty. fields is a deferred query, so each enumeration reruns the reflection
        /// and ObtenerRecurso. For static fields, GetValue ignores its argument.
        /// </summary>
        private void CargarListaCamposDisponibles(bool esImportacion)
        {
            // The public const fields of the type form the field list. Each constant's value
            // serves both as the resource key for its display name and as the Id.
            var fields = (esImportacion ? typeof(ImportacionDatos) : typeof(ExportacionDatos)).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                      .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                      .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) });

            // Columns are cleared before being added, so a repeated call does not duplicate them.
            if (esImportacion)
            {
                //Configuracion
                dgvImpoCampos.Columns.Clear();
                // Set on the grid's own styles, which keep their font and colours (Mono paints
                // no header or cell whose style has no font).
                dgvImpoCampos.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvImpoCampos.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvImpoCampos.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                dgvImpoCampos.ColumnHeadersDefaultCellStyle.Padding = new Padding(0);

                // Hidden, but it keeps each row's constant value for btnAceptar_Click and for the
                // string matches in ImportarDesdeApp.
                dgvImpoCampos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "ID", Name = "Id", ReadOnly = true, Visible = false });
                dgvImpoCampos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Campo", Name = "Campo", ReadOnly = true });
                // Only this column accepts edits. Typed values arrive as strings and preset values
                // as int, and Accept handles both through ToString.
                dgvImpoCampos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Posición", Name = "Posicion", ReadOnly = false, Width = 20 });
                dgvImpoCampos.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvImpoCampos.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvImpoCampos.DefaultCellStyle.Padding = new Padding(0);
                
                //Datos
                foreach (var item in fields)
                {
                    // The Id is stored as a string so ImportarDesdeApp can match rows by constant
                    // value. The position starts blank, so no field is read until it is given one.
                    dgvImpoCampos.Rows.Add(new object[] { item.Id.ToString(), item.Nombre, "" });
                }

            }
            else
            {
                // Clearing also drops the placeholder items set in InitializeComponent.
                listCamposDisponibles.Items.Clear();
                if (fields != null && fields.Any())
                {
                    // Sorted by localized name, so the order of the list depends on the active
                    // language.
                    listCamposDisponibles.Items.AddRange(fields.OrderBy(o => o.Nombre).ToArray());
                }
                // With these members set, each IdValor shows its Nombre. The result list gets the
                // same settings so that moved items look the same in both lists.
                listCamposDisponibles.ValueMember = "Id";
                listCamposResultado.ValueMember = "Id";
                listCamposDisponibles.DisplayMember = "Nombre";
                listCamposResultado.DisplayMember = "Nombre";
            }
        }

        /// <summary>
        /// In export mode it only hides the point-unit combo and its label. In import mode it fills
        /// the combo sorted by localized name and selects the member compared below by Id.
        /// </summary>
        private void CargarListaUnidadesMedidaPuntos(bool esImportacion)
        {
            cbUnidadMedidaPuntos.Visible = esImportacion;
            lblUnidadMedidaPuntos.Visible = esImportacion;

            if (esImportacion)
            {
                var fields = typeof(PuntosUnidadMedida).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
                .OrderBy(o => o.Nombre);

                // Clearing first keeps a repeated call from duplicating entries.
                cbUnidadMedidaPuntos.Items.Clear();
                cbUnidadMedidaPuntos.DisplayMember = "Nombre";
                cbUnidadMedidaPuntos.ValueMember = "Id";

                foreach (var item in fields)
                {
                    cbUnidadMedidaPuntos.Items.Add(item);
                    // Unboxing item.Id with (int) only works while the enum's underlying type is
                    // int; any other underlying type throws InvalidCastException. The same holds
                    // for every enum list below and for the presets.
                    if ((int)item.Id == ((int)PuntosUnidadMedida.PUNTOS_WATCOM))
                    {
                        // The default is picked by Id because the list is sorted by localized
                        // name, so its index changes with the language. If no member matches,
                        // nothing is selected and Accept stops on the missing unit.
                        cbUnidadMedidaPuntos.SelectedIndex = cbUnidadMedidaPuntos.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the point-unit loader: it hides the controls in export mode, otherwise
        /// sorts by localized name and selects MILISEGUNDOS by Id.
        /// </summary>
        private void CargarListaUnidadesMedidaTiempo(bool esImportacion)
        {
            cbUnidadMedidaTiempo.Visible = esImportacion;
            lblUnidadMedidaTiempo.Visible = esImportacion;

            if (esImportacion)
            {
                var fields = typeof(TiempoUnidadMedida).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
                .OrderBy(o => o.Nombre);

                cbUnidadMedidaTiempo.Items.Clear();
                cbUnidadMedidaTiempo.DisplayMember = "Nombre";
                cbUnidadMedidaTiempo.ValueMember = "Id";

                foreach (var item in fields)
                {
                    cbUnidadMedidaTiempo.Items.Add(item);
                    if ((int)item.Id == ((int)TiempoUnidadMedida.MILISEGUNDOS))
                    {
                        cbUnidadMedidaTiempo.SelectedIndex = cbUnidadMedidaTiempo.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for pressure units, with NIVELES_TABLETA as the default. That default keeps
        /// the transform field hidden.
        /// </summary>
        private void CargarListaUnidadesMedidaPresion(bool esImportacion)
        {
            cbUnidadMedidaPresion.Visible = esImportacion;
            lblUnidadMedidaPresion.Visible = esImportacion;

            if (esImportacion)
            {
                var fields = typeof(PresionUnidadMedida).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
                .OrderBy(o => o.Nombre);

                cbUnidadMedidaPresion.Items.Clear();
                cbUnidadMedidaPresion.DisplayMember = "Nombre";
                cbUnidadMedidaPresion.ValueMember = "Id";

                foreach (var item in fields)
                {
                    cbUnidadMedidaPresion.Items.Add(item);
                    if ((int)item.Id == ((int)PresionUnidadMedida.NIVELES_TABLETA))
                    {
                        cbUnidadMedidaPresion.SelectedIndex = cbUnidadMedidaPresion.Items.Count - 1;
                        // The SelectedIndex change on the line above already raises
                        // SelectedIndexChanged, which makes this same call. The visibility is
                        // computed twice with the same result.
                        OnUnidadMedidaPresionSelected();
                    }
                }
            }
        }

        /// <summary>
        /// Fills cbUbicacionEjeInicial sorted by localized name and selects ARRIBA_IZQUIERDA by Id.
        /// Its visibility lines target the pressure-unit controls with the same flag the pressure
        /// loader used.
        /// </summary>
        private void CargarListaTabletaUbicacionCoordenadaInicial(bool esImportacion)
        {
            cbUnidadMedidaPresion.Visible = esImportacion;
            lblUnidadMedidaPresion.Visible = esImportacion;

            if (esImportacion)
            {
                var fields = typeof(TabletaUbicacionCoordenadaInicial).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
                .OrderBy(o => o.Nombre);

                cbUbicacionEjeInicial.Items.Clear();
                cbUbicacionEjeInicial.DisplayMember = "Nombre";
                cbUbicacionEjeInicial.ValueMember = "Id";

                foreach (var item in fields)
                {
                    cbUbicacionEjeInicial.Items.Add(item);
                    if ((int)item.Id == ((int)TabletaUbicacionCoordenadaInicial.ARRIBA_IZQUIERDA))
                    {
                        cbUbicacionEjeInicial.SelectedIndex = cbUbicacionEjeInicial.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Fills cbOrigenCaptura sorted by localized name and selects GENERICO by Id. In export
        /// mode it only hides the combo and its label.
        /// </summary>
        private void CargarListaMarcaTableta(bool esImportacion)
        {
            cbOrigenCaptura.Visible = esImportacion;
            lblOrigenCaptura.Visible = esImportacion;

            if (esImportacion)
            {
                var fields = typeof(MarcaTableta).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
                .OrderBy(o => o.Nombre);

                cbOrigenCaptura.Items.Clear();
                cbOrigenCaptura.DisplayMember = "Nombre";
                cbOrigenCaptura.ValueMember = "Id";

                foreach (var item in fields)
                {
                    cbOrigenCaptura.Items.Add(item);
                    if ((int)item.Id == ((int)MarcaTableta.GENERICO))
                    {
                        cbOrigenCaptura.SelectedIndex = cbOrigenCaptura.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Import only. No default is selected, so Accept on the automatic tab needs an explicit
        /// choice.
        /// </summary>
        private void CargarListaSeleccionApp()
        {
            // The reflection and localization pattern is the same as the other loaders, applied to
            // AppImportacionEnum.
            var fields = typeof(AppImportacionEnum).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
            .Select(s => new IdValor() { Nombre = ResourceLocalize.ObtenerRecurso(s.GetValue(s).ToString()), Id = s.GetValue(s) })
            .OrderBy(o => o.Nombre);

            cbSeleccionApp.Items.Clear();
            cbSeleccionApp.DisplayMember = "Nombre";
            cbSeleccionApp.ValueMember = "Id";

            // Sorts again by name. The result matches the order already produced above.
            foreach (var item in fields.OrderBy(o => o.Nombre))
            {
                cbSeleccionApp.Items.Add(item);
            }
        }
        
        /// <summary>
        /// Appends item at the end of list unless item is null or the list already holds an entry
        /// equal to item.Id. The null check covers clicks with nothing selected.
        /// </summary>
        private void AgregarItem(ListBox list, IdValor item)
        {
            if (item != null && !list.Items.Contains(item.Id))
            {
                list?.Items?.Add(item);
            }
        }

        /// <summary>
        /// ListBox.Items.Remove drops the first entry equal to item. Because callers pass the
        /// object taken from SelectedItem, the selected entry is the one removed.
        /// </summary>
        private void QuitarItem(ListBox list, object item)
        {
            // A null selection is ignored, so clicking with nothing selected does nothing.
            if (item != null)
            {
                list.Items.Remove(item);
            }
        }

        /// <summary>
        /// Only toggles the visibility of the transform label and field. It never changes
        /// numPresionTransformacion.Value, so a value set by a preset survives a change of unit.
        /// </summary>
        private void OnUnidadMedidaPresionSelected()
        {
            var tieneValorTransformacion = false;
            var esValido = false;
            if (cbUnidadMedidaPresion.SelectedIndex >= 0)
            {
                esValido = System.Enum.TryParse(
                    ((IdValor)cbUnidadMedidaPresion.Items[cbUnidadMedidaPresion.SelectedIndex]).Id.ToString(),
                    out PresionUnidadMedida unidad);
                // The transform field is needed for every unit except Directo; an unparsable Id
                // hides it.
                tieneValorTransformacion = esValido && unidad != PresionUnidadMedida.NIVELES_TABLETA;
            }
            lblPresionTransformacion.Visible = tieneValorTransformacion;
            numPresionTransformacion.Visible = tieneValorTransformacion;
        }

        /// <summary>
        /// Copies a fixed preset for the selected AppImportacionEnum into the grid positions and
        /// every settings control, without validating. btnAceptar_Click validates the result
        /// afterwards, as it would for manual input.
        /// </summary>
        private void ImportarDesdeApp()
        {
            // Throws instead of returning, so Accept on the automatic tab stops with a message
            // when no app is chosen.
            if (cbSeleccionApp.SelectedIndex < 0)
            {
                throw new Exception(ResourceLocalize.ObtenerRecurso("msgImportacionAppNoSeleccionada"));
            }

            // Id is the boxed AppImportacionEnum from CargarListaSeleccionApp, so it casts back
            // directly.
            var apps = (AppImportacionEnum)((IdValor)cbSeleccionApp.Items[cbSeleccionApp.SelectedIndex]).Id;
            switch (apps)
            {
                // Worked example: Tiempo 2, Contacto 3, X 4, Y 5, Presion 6 and Periferia blank.
                // After sorting, OrdenCampos reads Tiempo, Contacto, X, Y, Presion, and column 1
                // of the file is never read.
                case AppImportacionEnum.ALAN_FORENSIC:
                    foreach (DataGridViewRow row in dgvImpoCampos.Rows)
                    {
                        // Rows are matched by the string Id stored from the ImportacionDatos
                        // constants. If a constant is renamed, its row is left unchanged without
                        // any error. Rows not listed here keep whatever position they already had.
                        switch (row.Cells[0].Value as string)
                        {
                            case "Impo_Coordenada_X": row.Cells[2].Value = 4; break;
                            case "Impo_Coordenada_Y": row.Cells[2].Value = 5; break;
                            case "Impo_Presion": row.Cells[2].Value = 6; break;
                            // A null position counts as blank in Accept, so this field is skipped.
                            case "Impo_Periferia": row.Cells[2].Value = null; break;
                            case "Impo_Contacto": row.Cells[2].Value = 3; break;
                            case "Impo_Tiempo": row.Cells[2].Value = 2; break;
                        }
                    }
                    // With the header flag on and row 1 as the start, the stored configuration
                    // carries both values.
                    chkTieneCabecera.Checked = true;
                    numFilaInicial.Value = 1;
                    txtCaracterSeparador.Text = ",";
                    chkEsRelativo.Checked = true;
                    // The transform field takes 0 to 10000 with two decimals in steps of 0.01, so
                    // 400 is in range. A preset value above 10000 would throw
                    // ArgumentOutOfRangeException.
                    numPresionTransformacion.Value = 400;
                    // Presets also search by Id instead of index, since every combo is sorted by
                    // localized name.
                    for (int optionI = 0; optionI < cbOrigenCaptura.Items.Count; optionI++)
                    {
                        // If no entry matches, the loop ends without a break and the combo keeps
                        // its previous selection.
                        if ((int)((IdValor)cbOrigenCaptura.Items[optionI]).Id == ((int)MarcaTableta.GENERICO))
                        {
                            cbOrigenCaptura.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaPuntos.Items.Count; optionI++)
                    {
                        // PIXEL replaces the default point unit chosen in Load.
                        if ((int)((IdValor)cbUnidadMedidaPuntos.Items[optionI]).Id == ((int)PuntosUnidadMedida.PIXEL))
                        {
                            cbUnidadMedidaPuntos.SelectedIndex = optionI; break;
                        }
                    }

                    // MILISEGUNDOS is the same value Load selects, so this changes nothing unless
                    // the user picked another unit.
                    for (int optionI = 0; optionI < cbUnidadMedidaTiempo.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaTiempo.Items[optionI]).Id == ((int)TiempoUnidadMedida.MILISEGUNDOS))
                        {
                            cbUnidadMedidaTiempo.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaPresion.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaPresion.Items[optionI]).Id == ((int)PresionUnidadMedida.OTRO))
                        {
                            // Selecting PorcentajeMaximo raises SelectedIndexChanged, which shows
                            // the transform field holding the value set above.
                            cbUnidadMedidaPresion.SelectedIndex = optionI; break;
                        }
                    }

                    // ARRIBA_IZQUIERDA is selected in every preset and by Load.
                    for (int optionI = 0; optionI < cbUbicacionEjeInicial.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUbicacionEjeInicial.Items[optionI]).Id == ((int)TabletaUbicacionCoordenadaInicial.ARRIBA_IZQUIERDA))
                        {
                            cbUbicacionEjeInicial.SelectedIndex = optionI; break;
                        }
                    }
                    // Ends this case, so the AppImportacion assignment after the switch runs next.
                    break;
                default:
                    // Any app other than Flex and Monodigi clears every position. Accept after
                    // this preset therefore stops at the empty field order until positions are
                    // entered by hand.
                    foreach (DataGridViewRow row in dgvImpoCampos.Rows)
                    {
                        // Every row is blanked, including fields that the named cases never list.
                        row.Cells[2].Value = null;
                    }
                    // These values match the designer defaults: header off, row 1, separator ";"
                    // and transform value 10.
                    chkTieneCabecera.Checked = false;
                    numFilaInicial.Value = 1;
                    txtCaracterSeparador.Text = ";";
                    chkEsRelativo.Checked = false;
                    numPresionTransformacion.Value = 10;
                    for (int optionI = 0; optionI < cbOrigenCaptura.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbOrigenCaptura.Items[optionI]).Id == ((int)MarcaTableta.GENERICO))
                        {
                            cbOrigenCaptura.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaPuntos.Items.Count; optionI++)
                    {
                        // MICROMETRO is picked here, unlike the named cases, which both pick
                        // PIXEL.
                        if ((int)((IdValor)cbUnidadMedidaPuntos.Items[optionI]).Id == ((int)PuntosUnidadMedida.MICROMETRO))
                        {
                            cbUnidadMedidaPuntos.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaTiempo.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaTiempo.Items[optionI]).Id == ((int)TiempoUnidadMedida.MILISEGUNDOS))
                        {
                            cbUnidadMedidaTiempo.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaPresion.Items.Count; optionI++)
                    {
                        // Selecting NIVELES_TABLETA raises SelectedIndexChanged, which hides the
                        // transform field. The 10 set above is then not stored by Accept.
                        if ((int)((IdValor)cbUnidadMedidaPresion.Items[optionI]).Id == ((int)PresionUnidadMedida.NIVELES_TABLETA))
                        {
                            cbUnidadMedidaPresion.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUbicacionEjeInicial.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUbicacionEjeInicial.Items[optionI]).Id == ((int)TabletaUbicacionCoordenadaInicial.ARRIBA_IZQUIERDA))
                        {
                            cbUbicacionEjeInicial.SelectedIndex = optionI; break;
                        }
                    }
                    break;
                // It sits after default in the switch, but C# matches case labels by value, not by
                // order, so this case is still reached. Worked example: Periferia 2, X 4, Y 5,
                // Tiempo 6, Presion 7 and Contacto blank. OrdenCampos becomes Periferia, X, Y,
                // Tiempo, Presion, and columns 1 and 3 are unread.
                case AppImportacionEnum.WACOM_SIGNATURE:
                    foreach (DataGridViewRow row in dgvImpoCampos.Rows)
                    {
                        switch (row.Cells[0].Value as string)
                        {
                            case "Impo_Coordenada_X": row.Cells[2].Value = 4; break;
                            case "Impo_Coordenada_Y": row.Cells[2].Value = 5; break;
                            case "Impo_Presion": row.Cells[2].Value = 7; break;
                            case "Impo_Periferia": row.Cells[2].Value = 2; break;
                            case "Impo_Contacto": row.Cells[2].Value = null; break;
                            case "Impo_Tiempo": row.Cells[2].Value = 6; break;
                        }
                    }
                    chkTieneCabecera.Checked = true;
                    // Monodigi data starts on row 2. This is the only preset that sets
                    // chkReiniciarTiempo; the others leave it as it was.
                    numFilaInicial.Value = 2;
                    txtCaracterSeparador.Text = ",";
                    chkEsRelativo.Checked = false;
                    // OTRO is selected below, so this 1 passes Accept's zero check and is stored
                    // as PresionValorTransformacion.
                    numPresionTransformacion.Value = 1;
                    chkReiniciarTiempo.Checked = true;
                    for (int optionI = 0; optionI < cbOrigenCaptura.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbOrigenCaptura.Items[optionI]).Id == ((int)MarcaTableta.GENERICO))
                        {
                            cbOrigenCaptura.SelectedIndex = optionI; break;
                        }
                    }

                    // PIXEL, as in the other named case.
                    for (int optionI = 0; optionI < cbUnidadMedidaPuntos.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaPuntos.Items[optionI]).Id == ((int)PuntosUnidadMedida.PIXEL))
                        {
                            cbUnidadMedidaPuntos.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaTiempo.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaTiempo.Items[optionI]).Id == ((int)TiempoUnidadMedida.MILISEGUNDOS))
                        {
                            cbUnidadMedidaTiempo.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUnidadMedidaPresion.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUnidadMedidaPresion.Items[optionI]).Id == ((int)PresionUnidadMedida.OTRO))
                        {
                            // Selecting OTRO raises SelectedIndexChanged, which shows the
                            // transform field holding 1.
                            cbUnidadMedidaPresion.SelectedIndex = optionI; break;
                        }
                    }

                    for (int optionI = 0; optionI < cbUbicacionEjeInicial.Items.Count; optionI++)
                    {
                        if ((int)((IdValor)cbUbicacionEjeInicial.Items[optionI]).Id == ((int)TabletaUbicacionCoordenadaInicial.ARRIBA_IZQUIERDA))
                        {
                            cbUbicacionEjeInicial.SelectedIndex = optionI; break;
                        }
                    }
                    // Ends the last case and reaches the AppImportacion assignment.
                    break;
            }

            // Recorded only after a preset was applied. With no app selected the method throws
            // earlier and AppImportacion is left untouched.
            Configuracion.AppImportacion = apps;
        }
        #endregion

        #region Diseño
        /// <summary>
        /// components is disposed only when it is non-null. base.Dispose disposes the controls
        /// still in the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets the designer texts, and wires the handlers that the methods
        /// above rely on. The SuspendLayout/ResumeLayout pairs postpone layout until all properties
        /// are set. The decimal constructors take lo, mid and hi words plus a flags word whose bits
        /// 16 to 23 hold the scale, so {1, 0, 0, 131072} is 1 with scale 2, and {10000, 0, 0, 0} is
        /// 10000.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigLecturaCamposForm));
            this.btnAgregarTodos = new Button();
            this.listCamposResultado = new ListBox();
            this.btnAgregarUno = new Button();
            this.btnQuitarUno = new Button();
            this.btnQuitarTodos = new Button();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.listCamposDisponibles = new ListBox();
            this.lblImportacionAutomaticaTitulo = new Label();
            this.lblNumeroFila = new Label();
            this.gbConfiguraciones = new GroupBox();
            this.cbUbicacionEjeInicial = new ComboBox();
            this.lblUbicacionEjeInicial = new Label();
            this.chkReiniciarTiempo = new CheckBox();
            this.cbUnidadMedidaTiempo = new ComboBox();
            this.lblUnidadMedidaTiempo = new Label();
            this.numPresionTransformacion = new NumericUpDown();
            this.lblPresionTransformacion = new Label();
            this.cbOrigenCaptura = new ComboBox();
            this.lblOrigenCaptura = new Label();
            this.cbUnidadMedidaPresion = new ComboBox();
            this.lblUnidadMedidaPresion = new Label();
            this.cbUnidadMedidaPuntos = new ComboBox();
            this.lblUnidadMedidaPuntos = new Label();
            this.chkEsRelativo = new CheckBox();
            this.chkTieneCabecera = new CheckBox();
            this.txtCaracterSeparador = new TextBox();
            this.lblCaracterSeparador = new Label();
            this.numFilaInicial = new NumericUpDown();
            this.gbExportacion = new GroupBox();
            this.gbImportacion = new GroupBox();
            this.dgvImpoCampos = new DataGridView();
            this.cbSeleccionApp = new ComboBox();
            this.gbSeleccionApp = new GroupBox();
            this.tcConfiguracion = new TabControl();
            this.tabPageImportacionAutomatica = new TabPage();
            this.tabPageImportacionManual = new TabPage();
            this.lblImportacionManualTitulo = new Label();
            this.tabPageExportacion = new TabPage();
            this.lblExportacionTitulo = new Label();
            this.btnImportarDesdeApp = new Button();
            this.gbConfiguraciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPresionTransformacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFilaInicial)).BeginInit();
            this.gbExportacion.SuspendLayout();
            this.gbImportacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImpoCampos)).BeginInit();
            this.gbSeleccionApp.SuspendLayout();
            this.tcConfiguracion.SuspendLayout();
            this.tabPageImportacionAutomatica.SuspendLayout();
            this.tabPageImportacionManual.SuspendLayout();
            this.tabPageExportacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAgregarTodos
            // 
            this.btnAgregarTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAgregarTodos.Cursor = Cursors.Hand;
            this.btnAgregarTodos.Location = new System.Drawing.Point(193, 22);
            this.btnAgregarTodos.Name = "btnAgregarTodos";
            this.btnAgregarTodos.Size = new System.Drawing.Size(74, 29);
            this.btnAgregarTodos.TabIndex = 0;
            this.btnAgregarTodos.Text = ">>";
            this.btnAgregarTodos.UseVisualStyleBackColor = true;
            this.btnAgregarTodos.Click += new EventHandler(this.btnAgregarTodos_Click);
            // 
            // listCamposResultado
            // 
            this.listCamposResultado.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.listCamposResultado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listCamposResultado.FormattingEnabled = true;
            this.listCamposResultado.ItemHeight = 15;
            this.listCamposResultado.Location = new System.Drawing.Point(273, 22);
            this.listCamposResultado.Name = "listCamposResultado";
            this.listCamposResultado.Size = new System.Drawing.Size(178, 244);
            this.listCamposResultado.TabIndex = 3;
            this.listCamposResultado.DoubleClick += new EventHandler(this.listCamposResultado_MouseDoubleClick);
            // 
            // btnAgregarUno
            // 
            this.btnAgregarUno.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAgregarUno.Cursor = Cursors.Hand;
            this.btnAgregarUno.Location = new System.Drawing.Point(193, 57);
            this.btnAgregarUno.Name = "btnAgregarUno";
            this.btnAgregarUno.Size = new System.Drawing.Size(74, 29);
            this.btnAgregarUno.TabIndex = 4;
            this.btnAgregarUno.Text = ">";
            this.btnAgregarUno.UseVisualStyleBackColor = true;
            this.btnAgregarUno.Click += new EventHandler(this.btnAgregarUno_Click);
            // 
            // btnQuitarUno
            // 
            this.btnQuitarUno.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnQuitarUno.Cursor = Cursors.Hand;
            this.btnQuitarUno.Location = new System.Drawing.Point(193, 92);
            this.btnQuitarUno.Name = "btnQuitarUno";
            this.btnQuitarUno.Size = new System.Drawing.Size(74, 29);
            this.btnQuitarUno.TabIndex = 5;
            this.btnQuitarUno.Text = "<";
            this.btnQuitarUno.UseVisualStyleBackColor = true;
            this.btnQuitarUno.Click += new EventHandler(this.btnQuitarUno_Click);
            // 
            // btnQuitarTodos
            // 
            this.btnQuitarTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnQuitarTodos.Cursor = Cursors.Hand;
            this.btnQuitarTodos.Location = new System.Drawing.Point(193, 127);
            this.btnQuitarTodos.Name = "btnQuitarTodos";
            this.btnQuitarTodos.Size = new System.Drawing.Size(74, 29);
            this.btnQuitarTodos.TabIndex = 6;
            this.btnQuitarTodos.Text = "<<";
            this.btnQuitarTodos.UseVisualStyleBackColor = true;
            this.btnQuitarTodos.Click += new EventHandler(this.btnQuitarTodos_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.Cursor = Cursors.Hand;
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnAceptar.Location = new System.Drawing.Point(157, 677);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(87, 45);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.Cursor = Cursors.Hand;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnCancelar.Location = new System.Drawing.Point(254, 677);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(87, 45);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // listCamposDisponibles
            // 
            this.listCamposDisponibles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listCamposDisponibles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listCamposDisponibles.FormattingEnabled = true;
            this.listCamposDisponibles.ItemHeight = 15;
            this.listCamposDisponibles.Items.AddRange(new object[] {
            "Coordenada X",
            "Coordenada Y",
            "Presion",
            "Tiempo",
            "Velocidad XY",
            "Velocidad X",
            "Velocidad Y",
            "Aceleracion XY",
            "Aceleracion X",
            "Aceleracion Y",
            "Altitud",
            "Azimuth",
            "Periferia"});
            this.listCamposDisponibles.Location = new System.Drawing.Point(9, 22);
            this.listCamposDisponibles.Name = "listCamposDisponibles";
            this.listCamposDisponibles.Size = new System.Drawing.Size(178, 244);
            this.listCamposDisponibles.TabIndex = 10;
            this.listCamposDisponibles.DoubleClick += new EventHandler(this.listCamposDisponibles_MouseDoubleClick);
            // 
            // lblImportacionAutomaticaTitulo
            // 
            this.lblImportacionAutomaticaTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblImportacionAutomaticaTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblImportacionAutomaticaTitulo.Location = new System.Drawing.Point(6, 11);
            this.lblImportacionAutomaticaTitulo.Name = "lblImportacionAutomaticaTitulo";
            this.lblImportacionAutomaticaTitulo.Size = new System.Drawing.Size(440, 42);
            this.lblImportacionAutomaticaTitulo.TabIndex = 11;
            this.lblImportacionAutomaticaTitulo.Text = "Establezca el orden en que se leerán alguno de los siguientes campos desde el archivo que desea importar:";
            // 
            // lblNumeroFila
            // 
            this.lblNumeroFila.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblNumeroFila.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblNumeroFila.Location = new System.Drawing.Point(6, 41);
            this.lblNumeroFila.Name = "lblNumeroFila";
            this.lblNumeroFila.Size = new System.Drawing.Size(278, 22);
            this.lblNumeroFila.TabIndex = 12;
            this.lblNumeroFila.Text = "Nro. Fila Inicial:";
            // 
            // gbConfiguraciones
            // 
            this.gbConfiguraciones.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbConfiguraciones.Controls.Add(this.cbUbicacionEjeInicial);
            this.gbConfiguraciones.Controls.Add(this.lblUbicacionEjeInicial);
            this.gbConfiguraciones.Controls.Add(this.chkReiniciarTiempo);
            this.gbConfiguraciones.Controls.Add(this.cbUnidadMedidaTiempo);
            this.gbConfiguraciones.Controls.Add(this.lblUnidadMedidaTiempo);
            this.gbConfiguraciones.Controls.Add(this.numPresionTransformacion);
            this.gbConfiguraciones.Controls.Add(this.lblPresionTransformacion);
            this.gbConfiguraciones.Controls.Add(this.cbOrigenCaptura);
            this.gbConfiguraciones.Controls.Add(this.lblOrigenCaptura);
            this.gbConfiguraciones.Controls.Add(this.cbUnidadMedidaPresion);
            this.gbConfiguraciones.Controls.Add(this.lblUnidadMedidaPresion);
            this.gbConfiguraciones.Controls.Add(this.cbUnidadMedidaPuntos);
            this.gbConfiguraciones.Controls.Add(this.lblUnidadMedidaPuntos);
            this.gbConfiguraciones.Controls.Add(this.chkEsRelativo);
            this.gbConfiguraciones.Controls.Add(this.chkTieneCabecera);
            this.gbConfiguraciones.Controls.Add(this.txtCaracterSeparador);
            this.gbConfiguraciones.Controls.Add(this.lblCaracterSeparador);
            this.gbConfiguraciones.Controls.Add(this.numFilaInicial);
            this.gbConfiguraciones.Controls.Add(this.lblNumeroFila);
            this.gbConfiguraciones.Location = new System.Drawing.Point(4, 294);
            this.gbConfiguraciones.Name = "gbConfiguraciones";
            this.gbConfiguraciones.Size = new System.Drawing.Size(458, 338);
            this.gbConfiguraciones.TabIndex = 13;
            this.gbConfiguraciones.TabStop = false;
            // 
            // cbUbicacionEjeInicial
            // 
            this.cbUbicacionEjeInicial.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbUbicacionEjeInicial.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUbicacionEjeInicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUbicacionEjeInicial.FormattingEnabled = true;
            this.cbUbicacionEjeInicial.Location = new System.Drawing.Point(290, 308);
            this.cbUbicacionEjeInicial.Name = "cbUbicacionEjeInicial";
            this.cbUbicacionEjeInicial.Size = new System.Drawing.Size(159, 23);
            this.cbUbicacionEjeInicial.TabIndex = 30;
            // 
            // lblUbicacionEjeInicial
            // 
            this.lblUbicacionEjeInicial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUbicacionEjeInicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblUbicacionEjeInicial.Location = new System.Drawing.Point(6, 310);
            this.lblUbicacionEjeInicial.Name = "lblUbicacionEjeInicial";
            this.lblUbicacionEjeInicial.Size = new System.Drawing.Size(278, 21);
            this.lblUbicacionEjeInicial.TabIndex = 29;
            this.lblUbicacionEjeInicial.Text = "Ubicación del eje 0;0";
            // 
            // chkReiniciarTiempo
            // 
            this.chkReiniciarTiempo.AccessibleDescription = "";
            this.chkReiniciarTiempo.AccessibleName = "";
            this.chkReiniciarTiempo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkReiniciarTiempo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReiniciarTiempo.Cursor = Cursors.Hand;
            this.chkReiniciarTiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkReiniciarTiempo.Location = new System.Drawing.Point(5, 275);
            this.chkReiniciarTiempo.Name = "chkReiniciarTiempo";
            this.chkReiniciarTiempo.Size = new System.Drawing.Size(302, 29);
            this.chkReiniciarTiempo.TabIndex = 28;
            this.chkReiniciarTiempo.Text = "Reiniciar los valores de tiempo";
            this.chkReiniciarTiempo.UseVisualStyleBackColor = true;
            // 
            // cbUnidadMedidaTiempo
            // 
            this.cbUnidadMedidaTiempo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbUnidadMedidaTiempo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnidadMedidaTiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadMedidaTiempo.FormattingEnabled = true;
            this.cbUnidadMedidaTiempo.Location = new System.Drawing.Point(290, 186);
            this.cbUnidadMedidaTiempo.Name = "cbUnidadMedidaTiempo";
            this.cbUnidadMedidaTiempo.Size = new System.Drawing.Size(159, 23);
            this.cbUnidadMedidaTiempo.TabIndex = 27;
            // 
            // lblUnidadMedidaTiempo
            // 
            this.lblUnidadMedidaTiempo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUnidadMedidaTiempo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblUnidadMedidaTiempo.Location = new System.Drawing.Point(6, 189);
            this.lblUnidadMedidaTiempo.Name = "lblUnidadMedidaTiempo";
            this.lblUnidadMedidaTiempo.Size = new System.Drawing.Size(278, 21);
            this.lblUnidadMedidaTiempo.TabIndex = 26;
            this.lblUnidadMedidaTiempo.Text = "Unid. medida de tiempo:";
            // 
            // numPresionTransformacion
            // 
            this.numPresionTransformacion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numPresionTransformacion.DecimalPlaces = 2;
            this.numPresionTransformacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numPresionTransformacion.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numPresionTransformacion.Location = new System.Drawing.Point(291, 250);
            this.numPresionTransformacion.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numPresionTransformacion.Name = "numPresionTransformacion";
            this.numPresionTransformacion.Size = new System.Drawing.Size(158, 21);
            this.numPresionTransformacion.TabIndex = 25;
            this.numPresionTransformacion.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numPresionTransformacion.Visible = false;
            // 
            // lblPresionTransformacion
            // 
            this.lblPresionTransformacion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPresionTransformacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblPresionTransformacion.Location = new System.Drawing.Point(7, 252);
            this.lblPresionTransformacion.Name = "lblPresionTransformacion";
            this.lblPresionTransformacion.Size = new System.Drawing.Size(278, 22);
            this.lblPresionTransformacion.TabIndex = 24;
            this.lblPresionTransformacion.Text = "Valor tansformación de presión:";
            this.lblPresionTransformacion.Visible = false;
            // 
            // cbOrigenCaptura
            // 
            this.cbOrigenCaptura.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbOrigenCaptura.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOrigenCaptura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOrigenCaptura.FormattingEnabled = true;
            this.cbOrigenCaptura.Location = new System.Drawing.Point(290, 122);
            this.cbOrigenCaptura.Name = "cbOrigenCaptura";
            this.cbOrigenCaptura.Size = new System.Drawing.Size(159, 23);
            this.cbOrigenCaptura.TabIndex = 23;
            // 
            // lblOrigenCaptura
            // 
            this.lblOrigenCaptura.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblOrigenCaptura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblOrigenCaptura.Location = new System.Drawing.Point(7, 125);
            this.lblOrigenCaptura.Name = "lblOrigenCaptura";
            this.lblOrigenCaptura.Size = new System.Drawing.Size(278, 21);
            this.lblOrigenCaptura.TabIndex = 22;
            this.lblOrigenCaptura.Text = "Tableta origen:";
            // 
            // cbUnidadMedidaPresion
            // 
            this.cbUnidadMedidaPresion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbUnidadMedidaPresion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnidadMedidaPresion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadMedidaPresion.FormattingEnabled = true;
            this.cbUnidadMedidaPresion.Location = new System.Drawing.Point(290, 218);
            this.cbUnidadMedidaPresion.Name = "cbUnidadMedidaPresion";
            this.cbUnidadMedidaPresion.Size = new System.Drawing.Size(159, 23);
            this.cbUnidadMedidaPresion.TabIndex = 21;
            this.cbUnidadMedidaPresion.SelectedIndexChanged += new EventHandler(this.cbUnidadMedidaPresion_SelectedIndexChanged);
            // 
            // lblUnidadMedidaPresion
            // 
            this.lblUnidadMedidaPresion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUnidadMedidaPresion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblUnidadMedidaPresion.Location = new System.Drawing.Point(6, 220);
            this.lblUnidadMedidaPresion.Name = "lblUnidadMedidaPresion";
            this.lblUnidadMedidaPresion.Size = new System.Drawing.Size(278, 21);
            this.lblUnidadMedidaPresion.TabIndex = 20;
            this.lblUnidadMedidaPresion.Text = "Unid. medida de presión:";
            // 
            // cbUnidadMedidaPuntos
            // 
            this.cbUnidadMedidaPuntos.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbUnidadMedidaPuntos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnidadMedidaPuntos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadMedidaPuntos.FormattingEnabled = true;
            this.cbUnidadMedidaPuntos.Location = new System.Drawing.Point(290, 154);
            this.cbUnidadMedidaPuntos.Name = "cbUnidadMedidaPuntos";
            this.cbUnidadMedidaPuntos.Size = new System.Drawing.Size(159, 23);
            this.cbUnidadMedidaPuntos.TabIndex = 19;
            // 
            // lblUnidadMedidaPuntos
            // 
            this.lblUnidadMedidaPuntos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUnidadMedidaPuntos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblUnidadMedidaPuntos.Location = new System.Drawing.Point(6, 157);
            this.lblUnidadMedidaPuntos.Name = "lblUnidadMedidaPuntos";
            this.lblUnidadMedidaPuntos.Size = new System.Drawing.Size(278, 21);
            this.lblUnidadMedidaPuntos.TabIndex = 18;
            this.lblUnidadMedidaPuntos.Text = "Unid. medida de puntos:";
            // 
            // chkEsRelativo
            // 
            this.chkEsRelativo.AccessibleDescription = "";
            this.chkEsRelativo.AccessibleName = "";
            this.chkEsRelativo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkEsRelativo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEsRelativo.Cursor = Cursors.Hand;
            this.chkEsRelativo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkEsRelativo.Location = new System.Drawing.Point(6, 92);
            this.chkEsRelativo.Name = "chkEsRelativo";
            this.chkEsRelativo.Size = new System.Drawing.Size(302, 29);
            this.chkEsRelativo.TabIndex = 17;
            this.chkEsRelativo.Text = "Tiene valores relativos";
            this.chkEsRelativo.UseVisualStyleBackColor = true;
            // 
            // chkTieneCabecera
            // 
            this.chkTieneCabecera.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkTieneCabecera.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTieneCabecera.Cursor = Cursors.Hand;
            this.chkTieneCabecera.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkTieneCabecera.Location = new System.Drawing.Point(5, 6);
            this.chkTieneCabecera.Name = "chkTieneCabecera";
            this.chkTieneCabecera.Size = new System.Drawing.Size(303, 29);
            this.chkTieneCabecera.TabIndex = 16;
            this.chkTieneCabecera.Text = "Primera fila tiene cabecera";
            this.chkTieneCabecera.UseVisualStyleBackColor = true;
            // 
            // txtCaracterSeparador
            // 
            this.txtCaracterSeparador.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtCaracterSeparador.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCaracterSeparador.Location = new System.Drawing.Point(290, 66);
            this.txtCaracterSeparador.MaxLength = 1;
            this.txtCaracterSeparador.Name = "txtCaracterSeparador";
            this.txtCaracterSeparador.Size = new System.Drawing.Size(158, 23);
            this.txtCaracterSeparador.TabIndex = 15;
            this.txtCaracterSeparador.Text = ";";
            // 
            // lblCaracterSeparador
            // 
            this.lblCaracterSeparador.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblCaracterSeparador.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblCaracterSeparador.Location = new System.Drawing.Point(6, 68);
            this.lblCaracterSeparador.Name = "lblCaracterSeparador";
            this.lblCaracterSeparador.Size = new System.Drawing.Size(278, 21);
            this.lblCaracterSeparador.TabIndex = 14;
            this.lblCaracterSeparador.Text = "Caracter Separador:";
            // 
            // numFilaInicial
            // 
            this.numFilaInicial.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numFilaInicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numFilaInicial.Location = new System.Drawing.Point(290, 39);
            this.numFilaInicial.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFilaInicial.Name = "numFilaInicial";
            this.numFilaInicial.Size = new System.Drawing.Size(158, 21);
            this.numFilaInicial.TabIndex = 13;
            this.numFilaInicial.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // gbExportacion
            // 
            this.gbExportacion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbExportacion.Controls.Add(this.listCamposDisponibles);
            this.gbExportacion.Controls.Add(this.btnAgregarTodos);
            this.gbExportacion.Controls.Add(this.listCamposResultado);
            this.gbExportacion.Controls.Add(this.btnAgregarUno);
            this.gbExportacion.Controls.Add(this.btnQuitarUno);
            this.gbExportacion.Controls.Add(this.btnQuitarTodos);
            this.gbExportacion.Location = new System.Drawing.Point(6, 42);
            this.gbExportacion.Name = "gbExportacion";
            this.gbExportacion.Size = new System.Drawing.Size(458, 277);
            this.gbExportacion.TabIndex = 14;
            this.gbExportacion.TabStop = false;
            // 
            // gbImportacion
            // 
            this.gbImportacion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbImportacion.Controls.Add(this.dgvImpoCampos);
            this.gbImportacion.Location = new System.Drawing.Point(4, 37);
            this.gbImportacion.Name = "gbImportacion";
            this.gbImportacion.Size = new System.Drawing.Size(458, 260);
            this.gbImportacion.TabIndex = 15;
            this.gbImportacion.TabStop = false;
            // 
            // dgvImpoCampos
            // 
            this.dgvImpoCampos.AllowUserToAddRows = false;
            this.dgvImpoCampos.AllowUserToDeleteRows = false;
            this.dgvImpoCampos.AllowUserToOrderColumns = true;
            this.dgvImpoCampos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvImpoCampos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvImpoCampos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvImpoCampos.Location = new System.Drawing.Point(6, 17);
            this.dgvImpoCampos.MultiSelect = false;
            this.dgvImpoCampos.Name = "dgvImpoCampos";
            this.dgvImpoCampos.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvImpoCampos.RowHeadersVisible = false;
            this.dgvImpoCampos.RowHeadersWidth = 51;
            this.dgvImpoCampos.RowTemplate.Height = 24;
            this.dgvImpoCampos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvImpoCampos.Size = new System.Drawing.Size(443, 237);
            this.dgvImpoCampos.TabIndex = 0;
            // 
            // cbSeleccionApp
            // 
            this.cbSeleccionApp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbSeleccionApp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSeleccionApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSeleccionApp.FormattingEnabled = true;
            this.cbSeleccionApp.Location = new System.Drawing.Point(6, 56);
            this.cbSeleccionApp.Name = "cbSeleccionApp";
            this.cbSeleccionApp.Size = new System.Drawing.Size(440, 23);
            this.cbSeleccionApp.TabIndex = 24;
            // 
            // gbSeleccionApp
            // 
            this.gbSeleccionApp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbSeleccionApp.Controls.Add(this.btnImportarDesdeApp);
            this.gbSeleccionApp.Controls.Add(this.cbSeleccionApp);
            this.gbSeleccionApp.Controls.Add(this.lblImportacionAutomaticaTitulo);
            this.gbSeleccionApp.Location = new System.Drawing.Point(6, 3);
            this.gbSeleccionApp.Name = "gbSeleccionApp";
            this.gbSeleccionApp.Size = new System.Drawing.Size(455, 126);
            this.gbSeleccionApp.TabIndex = 27;
            this.gbSeleccionApp.TabStop = false;
            // 
            // tcConfiguracion
            // 
            this.tcConfiguracion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tcConfiguracion.Controls.Add(this.tabPageImportacionAutomatica);
            this.tcConfiguracion.Controls.Add(this.tabPageImportacionManual);
            this.tcConfiguracion.Controls.Add(this.tabPageExportacion);
            this.tcConfiguracion.Location = new System.Drawing.Point(12, 12);
            this.tcConfiguracion.Name = "tcConfiguracion";
            this.tcConfiguracion.SelectedIndex = 0;
            this.tcConfiguracion.Size = new System.Drawing.Size(475, 663);
            this.tcConfiguracion.TabIndex = 28;
            // 
            // tabPageImportacionAutomatica
            // 
            this.tabPageImportacionAutomatica.Controls.Add(this.gbSeleccionApp);
            this.tabPageImportacionAutomatica.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportacionAutomatica.Name = "tabPageImportacionAutomatica";
            this.tabPageImportacionAutomatica.Padding = new Padding(3);
            this.tabPageImportacionAutomatica.Size = new System.Drawing.Size(467, 637);
            this.tabPageImportacionAutomatica.TabIndex = 0;
            this.tabPageImportacionAutomatica.Text = "Importación Automática";
            this.tabPageImportacionAutomatica.UseVisualStyleBackColor = true;
            // 
            // tabPageImportacionManual
            // 
            this.tabPageImportacionManual.Controls.Add(this.gbImportacion);
            this.tabPageImportacionManual.Controls.Add(this.gbConfiguraciones);
            this.tabPageImportacionManual.Controls.Add(this.lblImportacionManualTitulo);
            this.tabPageImportacionManual.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportacionManual.Name = "tabPageImportacionManual";
            this.tabPageImportacionManual.Padding = new Padding(3);
            this.tabPageImportacionManual.Size = new System.Drawing.Size(467, 637);
            this.tabPageImportacionManual.TabIndex = 1;
            this.tabPageImportacionManual.Text = "Importación Manual";
            this.tabPageImportacionManual.UseVisualStyleBackColor = true;
            // 
            // lblImportacionManualTitulo
            // 
            this.lblImportacionManualTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblImportacionManualTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblImportacionManualTitulo.Location = new System.Drawing.Point(4, 4);
            this.lblImportacionManualTitulo.Name = "lblImportacionManualTitulo";
            this.lblImportacionManualTitulo.Size = new System.Drawing.Size(458, 42);
            this.lblImportacionManualTitulo.TabIndex = 16;
            this.lblImportacionManualTitulo.Text = "Establezca el orden en que se leerán alguno de los siguientes campos desde el archivo que desea importar:";
            // 
            // tabPageExportacion
            // 
            this.tabPageExportacion.Controls.Add(this.gbExportacion);
            this.tabPageExportacion.Controls.Add(this.lblExportacionTitulo);
            this.tabPageExportacion.Location = new System.Drawing.Point(4, 22);
            this.tabPageExportacion.Name = "tabPageExportacion";
            this.tabPageExportacion.Padding = new Padding(3);
            this.tabPageExportacion.Size = new System.Drawing.Size(467, 637);
            this.tabPageExportacion.TabIndex = 2;
            this.tabPageExportacion.Text = "Exportación";
            this.tabPageExportacion.UseVisualStyleBackColor = true;
            // 
            // lblExportacionTitulo
            // 
            this.lblExportacionTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblExportacionTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblExportacionTitulo.Location = new System.Drawing.Point(6, 5);
            this.lblExportacionTitulo.Name = "lblExportacionTitulo";
            this.lblExportacionTitulo.Size = new System.Drawing.Size(458, 42);
            this.lblExportacionTitulo.TabIndex = 17;
            this.lblExportacionTitulo.Text = "Establezca el orden en que se leerán alguno de los siguientes campos desde el archivo que desea importar:";
            // 
            // btnImportarDesdeApp
            // 
            this.btnImportarDesdeApp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnImportarDesdeApp.Cursor = Cursors.Hand;
            this.btnImportarDesdeApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnImportarDesdeApp.Location = new System.Drawing.Point(359, 85);
            this.btnImportarDesdeApp.Name = "btnImportarDesdeApp";
            this.btnImportarDesdeApp.Size = new System.Drawing.Size(87, 35);
            this.btnImportarDesdeApp.TabIndex = 28;
            this.btnImportarDesdeApp.Text = "Aceptar";
            this.btnImportarDesdeApp.UseVisualStyleBackColor = true;
            this.btnImportarDesdeApp.Visible = false;
            this.btnImportarDesdeApp.Click += new EventHandler(this.btnImportarDesdeApp_Click);
            // 
            // ConfigLecturaCamposForm
            // 
            this.ClientSize = new System.Drawing.Size(499, 725);
            this.Controls.Add(this.tcConfiguracion);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigLecturaCamposForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ConfigLecturaCamposForm_Load);
            this.gbConfiguraciones.ResumeLayout(false);
            this.gbConfiguraciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPresionTransformacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFilaInicial)).EndInit();
            this.gbExportacion.ResumeLayout(false);
            this.gbImportacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvImpoCampos)).EndInit();
            this.gbSeleccionApp.ResumeLayout(false);
            this.tcConfiguracion.ResumeLayout(false);
            this.tabPageImportacionAutomatica.ResumeLayout(false);
            this.tabPageImportacionManual.ResumeLayout(false);
            this.tabPageExportacion.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
