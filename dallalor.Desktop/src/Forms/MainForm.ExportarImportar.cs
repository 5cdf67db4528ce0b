/*
 * Moves the active case in and out of the main form and runs the mouse tools of the playback
 * panel. Exports write the graph's points to a delimited file in a field order the user picks, a
 * PDF report, a PNG capture of the screen or the tables of the phases tab; all but the points
 * export get their path from ElegirArchivoExportacion. Imports pass through ImportarArchivo, which
 * asks for a reading layout only for unknown extensions before the overload reads the file and
 * shows the case. The mouse handlers share the pt1–pt3 coordinates, _grafoPrevio and util:
 * MouseDown records a tool's start point, MouseUp measures and draws, and MouseClick picks points
 * or reads the age line.
 */
using dallalor.Core.Dto;
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Core.Resources;
using dallalor.Desktop.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace dallalor.Desktop.Forms
{
	public partial class MainForm : BaseForm
	{
		#region EXPORTACIÓN CSV

		/// <summary>
		/// Writes one line per point of the active case's graph, with the fields and order chosen
		/// in ConfigLecturaCamposForm opened in export mode (false). It throws when there is no
		/// case or graph, and returns quietly when either dialog is canceled.
		/// </summary>
		private async System.Threading.Tasks.Task ExportarPuntosArchivo()
		{
			if (casoActivo == null || casoActivo.Grafo == null)
			{
				throw new Exception(ResourceLocalize.ObtenerRecurso("msgNoHayCasoActivo"));
			}

			var formConfigExport = new ConfigLecturaCamposForm(false);
			var dr = formConfigExport.ShowDialog();
			if (dr == DialogResult.OK)
			{
				var sfdCsv = new SaveFileDialog()
				{
					InitialDirectory = Settings.Default.carpetaFirmas,
					OverwritePrompt = true,
					FileName = ResourceLocalize.ObtenerRecurso("tsExportarArchivo") + " - " + Global.GenerarNombreArchivo(casoActivo.Nombre, casoActivo.DescripcionCaso) + ".csv"
				};

				dr = sfdCsv.ShowDialog();
				if (dr == DialogResult.OK)
				{
					if (string.IsNullOrWhiteSpace(sfdCsv.FileName))
					{
						MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), true);
						return;
					}

					try
					{
						MostrarPantallaCargando(true);
						ActualizarProgressBar(1);
						var streamW = new StreamWriter(sfdCsv.FileName);
						for (int i = 1; i < formConfigExport.Configuracion.FilaInicial; i++)
						{
							streamW.WriteLine("");
						}

						if (formConfigExport.Configuracion.IncluirCabecera)
						{
							// Header cells are the localized names of the field ids with accents
							// removed, joined by the chosen separator.
							streamW.WriteLine(string.Join(formConfigExport.Configuracion.CaracterSeparador.ToString(), formConfigExport.Configuracion.OrdenCampos.Select(s => EliminarAcentos(ResourceLocalize.ObtenerRecurso(s.Id.ToString())))));
						}

						ActualizarProgressBar(2);
						for (var i = 0; i < casoActivo.Grafo.CantPuntos; i++)
						{
							var lstCampos = new List<string>();
							foreach (IdValor campo in formConfigExport.Configuracion.OrdenCampos)
							{
								// Ids not listed here add no cell, so an unknown field shifts the
								// later columns left rather than leaving an empty cell.
								switch (campo.Id as string)
								{
									case "Expo_Coordenada_X":
										// ToString follows the current culture, so the decimal
										// mark is forced away from the separator: with a comma
										// separator "12,35" becomes "12.35"; with any other
										// separator "12.35" becomes "12,35".
										var punto = Math.Round(casoActivo.Grafo.Puntos[i].X, 2).ToString();
										if (formConfigExport.Configuracion.CaracterSeparador == ',')
										{
											punto = punto.Replace(",", ".");
										}
										else
										{
											punto = punto.Replace(".", ",");
										}
										lstCampos.Add(punto);
										break;
									case "Expo_Coordenada_Y":
										punto = Math.Round(casoActivo.Grafo.Puntos[i].Y, 2).ToString();
										if (formConfigExport.Configuracion.CaracterSeparador == ',')
										{
											punto = punto.Replace(",", ".");
										}
										else
										{
											punto = punto.Replace(".", ",");
										}
										lstCampos.Add(punto);
										break;
									case "Expo_Presion":
										punto = casoActivo.Grafo.Puntos[i].Presion.ToString();
										if (formConfigExport.Configuracion.CaracterSeparador == ',')
										{
											punto = punto.Replace(",", ".");
										}
										else
										{
											punto = punto.Replace(".", ",");
										}
										lstCampos.Add(punto);
										break;
									case "Expo_Periferia":
										// Flag fields are written as 1 or 0.
										lstCampos.Add(casoActivo.Grafo.Puntos[i].VieneDePeriferia ? "1" : "0");
										break;
									case "Expo_Contacto":
										// Contact is derived from pressure: any pressure above
										// zero counts as touching.
										lstCampos.Add(casoActivo.Grafo.Puntos[i].Presion > 0 ? "1" : "0");
										break;
									case "Expo_Tiempo":
										// Time is written as is, with no rounding or change of
										// decimal mark.
										lstCampos.Add(casoActivo.Grafo.Puntos[i].Tiempo.ToString());
										break;
									case "Expo_Velocidad_XY":
										var velXY = Math.Round(casoActivo.Grafo.Puntos[i].Velocidad, 2).ToString();
										if (formConfigExport.Configuracion.CaracterSeparador == ',')
										{
											velXY = velXY.Replace(",", ".");
										}
										else
										{
											velXY = velXY.Replace(".", ",");
										}
										lstCampos.Add(velXY);
										break;
									case "Expo_Aceleracion_XY":
										var acelXY = Math.Round(casoActivo.Grafo.Puntos[i].Aceleracion, 2).ToString();
										if (formConfigExport.Configuracion.CaracterSeparador == ',')
										{
											acelXY = acelXY.Replace(",", ".");
										}
										else
										{
											acelXY = acelXY.Replace(".", ",");
										}
										lstCampos.Add(acelXY);
										break;
									default:
										break;
								}
							}

							streamW.WriteLine(string.Join(formConfigExport.Configuracion.CaracterSeparador.ToString(), lstCampos));
							// Progress is updated on every fifth point and scaled to 0–99, so 100
							// is only reached after the file is closed: point 50 of 200 gives 50 *
							// 99 / 200 = 24.
							if (i % 5 == 0)
							{
								ActualizarProgressBar(i * 99 / casoActivo.Grafo.CantPuntos);
							}
						}

						// The file is closed before the final progress and the message, so the
						// data is flushed by the time the user is told it is done.
						streamW.Close();
						formConfigExport.Dispose();
						ActualizarProgressBar(100);
						MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", false);
					}
					catch (Exception)
					{
						throw;
					}
					finally
					{
						// The loading screen is hidden whether or not writing failed; exceptions
						// still reach the caller.
						MostrarPantallaCargando(false);
					}
				}
			}
		}
		#endregion

		#region EXPORTACIÓN INFORME, IMAGEN Y TABLA

		private async System.Threading.Tasks.Task ExportarInformePdf()
		{
			// The report shows the identification fields as they are on screen, so they are
			// copied into the case first, as when saving.
			if (casoActivo != null)
			{
				casoActivo = ActualizarDatosAlCaso(casoActivo);
			}

			// The report is offered in the signatures folder; the chosen folder is not saved back
			// to the settings.
			var archivo = ElegirArchivoExportacion(Settings.Default.carpetaFirmas, ".pdf", "PDF files | *.pdf", "tsInformeToolStripMenuItem");
			if (archivo != null)
			{
				// The success message only follows a completed report; an exception from
				// GenerarInformePdf skips it.
				await GenerarInformePdf(archivo);
				MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgInformeGenerado"), "", false);
			}
		}

		/// <summary>
		/// Asks where to write an export of the active case; null when the user cancels or gives
		/// no name.
		/// </summary>
		private string ElegirArchivoExportacion(string carpeta, string extension, string filtro, string clavePrefijo)
		{
			if (casoActivo == null || casoActivo.Grafo == null)
			{
				throw new Exception(ResourceLocalize.ObtenerRecurso("msgNoHayCasoActivo"));
			}

			// The default name joins the localized text of clavePrefijo, a name built from the
			// case name and description, and the extension.
			var dialogo = new SaveFileDialog()
			{
				InitialDirectory = carpeta,
				OverwritePrompt = true,
				DefaultExt = extension,
				Filter = filtro,
				FileName = ResourceLocalize.ObtenerRecurso(clavePrefijo) + " - " + Global.GenerarNombreArchivo(casoActivo.Nombre, casoActivo.DescripcionCaso) + extension
			};

			if (dialogo.ShowDialog() != DialogResult.OK)
			{
				return null;
			}

			if (string.IsNullOrWhiteSpace(dialogo.FileName))
			{
				MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenPathError"), ResourceLocalize.ObtenerRecurso("Error"), true);
				return null;
			}

			return dialogo.FileName;
		}

		/// <summary>
		/// Writes the single-case report of the active case. The report draws its own graphs of
		/// the case at the size of the playback panel.
		/// </summary>
		private async System.Threading.Tasks.Task GenerarInformePdf(string archivo)
		{
			try
			{
				MostrarPantallaCargando(true);
				// A new token source replaces the one in cancelTokenExportacion on each report,
				// and its token is passed to the report generator.
				cancelTokenExportacion = new System.Threading.CancellationTokenSource();
				await new dallalor.Core.Services.InformePDF().GenerarInforme(new GenerarInformeDto()
				{
					ArchivoResultado = archivo,
					Caso1 = casoActivo,
					ImagenAncho = panReprod.Width,
					ImagenAlto = panReprod.Height
				}, cancelTokenExportacion.Token);
			}
			catch (Exception ex)
			{
				// The failure is rethrown with a localized prefix and the original message,
				// keeping the original as the inner exception.
				throw new Exception(ResourceLocalize.ObtenerRecurso("msgErrorGenerarInformePDF") + ": " + ex.Message, ex);
			}
			finally
			{
				MostrarPantallaCargando(false);
			}
		}

		private void ExportarImagenPantalla(bool soloGrafo)
		{
			// soloGrafo chooses both the default file-name prefix and, later, which window is
			// captured.
			var archivo = ElegirArchivoExportacion(Settings.Default.carpetaImagenes, ".png", "PNG files | *.png", soloGrafo ? "tsExportarImagenSoloGrafo" : "tsExportarImagenPantallaCompleta");
			if (archivo != null)
			{
				// The chosen folder is remembered as the next starting folder for images.
				Settings.Default.carpetaImagenes = Path.GetDirectoryName(archivo);
				Settings.Default.Save();

				// The window is repainted where the dialog was before the screen is copied.
				Application.DoEvents();
				GuardarImagenPantalla(soloGrafo, archivo);
				MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgImagenGuardada"), "", false);
			}
		}

		/// <summary>
		/// Saves as PNG what is on screen: only the playback panel with the graph, or the whole
		/// window.
		/// </summary>
		private void GuardarImagenPantalla(bool soloGrafo, string archivo)
		{
			using (var imagen = ScreenHelper.CaptureWindow(soloGrafo ? panReprod.Handle : this.Handle))
			{
				// The captured bitmap is disposed once it has been written.
				imagen.Save(archivo, System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		private async System.Threading.Tasks.Task ExportarTablaDatosCsv()
		{
			// The tables go to the signatures folder, with a default name taken from the phases
			// tab caption key.
			var archivo = ElegirArchivoExportacion(Settings.Default.carpetaFirmas, ".csv", "CSV files | *.csv", "tcFases");
			if (archivo != null)
			{
				EscribirTablasFasesCsv(archivo);
				MostrarMensaje(ResourceLocalize.ObtenerRecurso("msgExportacionTerminada"), "", false);
			}
		}

		/// <summary>
		/// Writes the tables of the phases tab one under the other, separated by a blank line:
		/// the phases, the totals by stroke type and, when shown, the pre and post movements.
		/// Cells are written as the tables show them, separated by semicolons.
		/// </summary>
		private void EscribirTablasFasesCsv(string archivo)
		{
			using (var streamW = new StreamWriter(archivo, false, System.Text.Encoding.UTF8))
			{
				// Each table is a row of column titles followed by one row per item; the label
				// line before the second and third tables works as a section title.
				EscribirListaCsv(streamW, lvFases);
				streamW.WriteLine("");
				streamW.WriteLine(lblTotales.Text);
				EscribirListaCsv(streamW, lvTotalFases);
				// The pre and post block, with its blank line and title, is left out completely
				// when that list has no rows.
				if (lvFasesPrePost.Items.Count > 0)
				{
					streamW.WriteLine("");
					streamW.WriteLine(lblTotalesInmaterialesPrePost.Text);
					EscribirListaCsv(streamW, lvFasesPrePost);
				}
			}
		}

		private void EscribirListaCsv(StreamWriter streamW, ListView lista)
		{
			// Columns are written in the ListView's column order, and each row's sub-items in
			// their order, the first sub-item being the item's own text.
			streamW.WriteLine(string.Join(";", lista.Columns.Cast<ColumnHeader>().Select(s => s.Text)));
			foreach (ListViewItem item in lista.Items)
			{
				streamW.WriteLine(string.Join(";", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
			}
		}
		#endregion

		#region IMPORTACIÓN

		/// <summary>
		/// Own formats (.wg3, .egp, .pdf) carry their layout; any other file is read with the
		/// field order, separator and units the user sets in ConfigLecturaCamposForm.
		/// </summary>
		private async System.Threading.Tasks.Task ImportarArchivo(string archivo)
		{
			ConfigLecturaCampos config = null;
			// The extension is trimmed and lower-cased before the check, so "CASO.WG3" counts as a
			// known format.
			if (!dallalor.Core.Services.CasoService.KnownFileExtensions.Contains(Path.GetExtension(archivo)?.Trim()?.ToLower()))
			{
				var formConfigImport = new ConfigLecturaCamposForm(true);
				// Canceling the reading setup ends the import without touching the current case;
				// the form is disposed on both paths.
				if (formConfigImport.ShowDialog() != DialogResult.OK)
				{
					formConfigImport.Dispose();
					return;
				}
				config = formConfigImport.Configuracion;
				formConfigImport.Dispose();
			}

			// config stays null for the own formats.
			await ImportarArchivo(archivo, config);
		}

		/// <summary>
		/// Reads the file into a new case, processes its strokes with the pre and post movement
		/// filters of the view, and makes it the active case.
		/// </summary>
		private async System.Threading.Tasks.Task ImportarArchivo(string archivo, ConfigLecturaCampos config)
		{
			try
			{
				MostrarPantallaCargando(true);
				ActualizarProgressBar(1);
				var resultado = _casoService.ImportarArchivo(archivo, config);
				// An empty point list counts as a failure just like an error reported by the
				// service; the service's message, when present, is appended on a new line.
				if (resultado == null || resultado.HayError || resultado.Caso?.Grafo?.Puntos == null || !resultado.Caso.Grafo.Puntos.Any())
				{
					throw new Exception(ResourceLocalize.ObtenerRecurso("msgArchivoImportadoError") + (string.IsNullOrWhiteSpace(resultado?.MensajeError) ? "" : Environment.NewLine + resultado.MensajeError));
				}

				// The active case is only handed to MostrarCasoAbierto after every check has
				// passed.
				await MostrarCasoAbierto(resultado.Caso);
			}
			finally
			{
				MostrarPantallaCargando(false);
			}
		}
		#endregion

		/// <summary>
		/// Clicks on the playback panel do nothing until the case has drawn points.
		/// </summary>
		private async void Pb_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				if (casoActivo?.Grafo?.GrafoDibujado?.Puntos != null && casoActivo?.Grafo?.GrafoDibujado.Puntos.Count != 0)
				{
					if (Debugger.IsAttached)
					{
						// With a debugger attached, the click position in panel client coordinates
						// is shown in a label.
						System.Drawing.PointF pointOnPanel = this.panReprod.PointToClient(Control.MousePosition);
						lblMousePanelClick.Text = string.Format("Mouse Panel Click: {0};{1}", pointOnPanel.X, pointOnPanel.Y);
					}

					if (_isScrolling)
					{
						return; //Si hay un scroll no se hace nada.
					}

					if (util == GrafoUtilidades.NINGUNA ||
						util == GrafoUtilidades.RECORTE_SELECCION_GRAFO)
					{
						var wPoint = this.panReprod.PointToClient(Control.MousePosition);
						// AutoScrollPosition is zero or negative, so subtracting it turns a client
						// point into a point on the panel content: scrolled 100 down, Y is -100
						// and a click at y 20 becomes 120.
						System.Drawing.PointF panelCoord = new System.Drawing.PointF(wPoint.X - this.panReprod.AutoScrollPosition.X, wPoint.Y - this.panReprod.AutoScrollPosition.Y);
						dgvDatosArchivo.ClearSelection();
						var distanceThreshold = 0;

						//El umbral no supera los 70 * _zoom pixels
						IEnumerable<Punto> punto = null;
						// The search radius grows from 0 in steps of (int)(2 * _zoom) until some
						// drawn point intersects or the radius passes 70 * _zoom; at zoom 1 the
						// radii 0, 2, … 70 are tried, so the closest ring of points wins.
						while ((punto == null || punto.Any() == false) && distanceThreshold <= (70 * _zoom))
						{
							punto = casoActivo.Grafo.GrafoDibujado.Puntos
								?.Where(w => w.Intersects(panelCoord, distanceThreshold))
								?.Select(s => s.PuntoReal);

							distanceThreshold += (int)(2 * _zoom);
						}

						if (punto != null && punto.Any())
						{
							// Orders below zero are dropped; the rest are used as indexes into
							// Grafo.Puntos.
							var ordenPuntosEncontrados = punto.Select(s => s.Orden).Where(w => w >= 0);
							if (ordenPuntosEncontrados != null && ordenPuntosEncontrados.Any())
							{
								if (util == GrafoUtilidades.RECORTE_SELECCION_GRAFO)
								{
									// The saved panel image is released before the graph is
									// redrawn with the marked points.
									_grafoPrevio?.Dispose();
									_grafoPrevio = null;
									var dibujoConfig = new GrafoDibujoConfigRequest()
									{
										ImagenInicial = casoActivo.Grafo.GrafoDibujado.ImagenFondo,
										LimpiarPanel = true,
										Zoom = _zoom,
										PuntosMarcados = new List<Punto>()
									};

									// Crop selection alternates: the first click, or a click after
									// both ends are set, starts a new range and marks one point;
									// the next click sets the end and marks both. The labels hold
									// the orders as text and are parsed back into indexes.
									if (string.IsNullOrWhiteSpace(lblOrdenGrafoInicioRecorte.Text) ||
										!string.IsNullOrWhiteSpace(lblOrdenGrafoFinRecorte.Text))
									{
										lblOrdenGrafoInicioRecorte.Text = ordenPuntosEncontrados.FirstOrDefault().ToString();
										lblOrdenGrafoFinRecorte.Text = "";
										dibujoConfig.PuntosMarcados.Add(casoActivo.Grafo.Puntos[int.Parse(lblOrdenGrafoInicioRecorte.Text)]);
									}
									else
									{
										lblOrdenGrafoFinRecorte.Text = ordenPuntosEncontrados.FirstOrDefault().ToString();
										dibujoConfig.PuntosMarcados.Add(casoActivo.Grafo.Puntos[int.Parse(lblOrdenGrafoInicioRecorte.Text)]);
										dibujoConfig.PuntosMarcados.Add(casoActivo.Grafo.Puntos[int.Parse(lblOrdenGrafoFinRecorte.Text)]);
									}

									await DibujarGrafoAsync(dibujoConfig);
								}
								else
								{
									// Outside the crop tool, the data tab is shown and the row of
									// each found point is selected.
									tabSolapas.SelectedTab = tcDatosArchivo;
									foreach (var itemFilaTabla in ordenPuntosEncontrados)
									{
										for (var i = 0; i < dgvDatosArchivo.Rows.Count; i++)
										{
											// Rows are matched by the text of the first cell,
											// the 1-based row number, against the point order
											// plus one. Each matched row is added to the
											// selection, and the selection is not cleared
											// between points.
											if (dgvDatosArchivo.Rows[i].Cells[0].Value?.ToString() == (itemFilaTabla + 1).ToString())
											{
												dgvDatosArchivo.Rows[i].Selected = true;
												break;
											}
										}
									}

									if (dgvDatosArchivo.SelectedRows != null && dgvDatosArchivo.SelectedRows.Count > 0)
									{
										// Scrolls the grid so the last selected row is the first
										// one shown.
										dgvDatosArchivo.FirstDisplayedScrollingRowIndex = dgvDatosArchivo.SelectedRows[dgvDatosArchivo.SelectedRows.Count - 1].Index;
									}

									dgvDatosArchivo.Select();
								}
							}
						}
					}
					else
					{
						// With the age tool, a click between the line's start and end X, shifted
						// by the scroll, draws a vertical marker and the age at that fraction of
						// the line.
						if (util == GrafoUtilidades.WITTGENSTEIN)
						{
							pt1X = Convert.ToInt64(witt1X);
							pt1Y = Convert.ToInt64(witt1Y);
							pt2X = Convert.ToInt64(witt2X);
							pt2Y = Convert.ToInt64(witt2Y);
							if ((pt1X + this.panReprod.AutoScrollPosition.X) <= e.X && e.X <= (pt2X) + this.panReprod.AutoScrollPosition.X)
							{
								_lapiz.Color = Color.Green;
								_lapiz.Width = 2;
								double distanciaTotal = Math.Sqrt(Math.Pow((pt2X - pt1X), 2) + Math.Pow((pt2Y - pt1Y), 2));
								pt2X = e.X;
								double distanciaActual = Math.Sqrt(Math.Pow((pt2X - pt1X), 2) + Math.Pow((pt2Y - pt1Y), 2));
								using (var panReprodGraphics = this.panReprod.CreateGraphics())
								{
									panReprodGraphics.DrawLine(_lapiz, e.X, e.Y + 10, e.X, pt1Y + this.panReprod.AutoScrollPosition.Y + 10);
									// The age in days scales with the distance to the click over
									// the full line length: a 200 px line clicked 50 px along with
									// EdadEnDias 3650 gives 912 days, shown as years, months and
									// days from the birth date.
									long diasEdad = (long)(Convert.ToDouble(EdadEnDias) * distanciaActual / distanciaTotal);
									if (diasEdad > 0)
									{
										TimeSpanToDate(dtpFechaNacimiento.Value.AddDays(diasEdad), dtpFechaNacimiento.Value, out int year, out int months, out int days);
										panReprodGraphics.DrawString(year + "a " + months + "m " + days + "d", new Font("Arial", 8, FontStyle.Bold), new SolidBrush(Color.Green), pt2X, e.Y + 4);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MostrarMensaje(ex);
			}
		}

		/// <summary>
		/// Only acts on the analysis tab, where it records the start of a measurement for the
		/// current tool and sets clickEnPanelReprod.
		/// </summary>
		private async void Pb_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (_isScrolling)
				{
					return; //Si hay un scroll no se hace nada.
				}

				if (tabSolapas.SelectedTab.Name == tcAnalisis.Name)
				{
					MarcarBotonHerramientaSeleccionada(null);
					switch (util)
					{
						case GrafoUtilidades.REGLA:
						case GrafoUtilidades.REGLA_HORIZONTAL:
							// A copy of the panel as it is shown is kept in _grafoPrevio before
							// the tool draws on it.
							_grafoPrevio = new Bitmap(ScreenHelper.CaptureWindow(this.panReprod.Handle));
							pt1X = e.X;
							pt1Y = e.Y;
							pt2X = -1;
							pt2Y = -1;
							break;
						case GrafoUtilidades.COMPAS:
							_grafoPrevio = new Bitmap(ScreenHelper.CaptureWindow(this.panReprod.Handle));
							// The compass keeps its first point across presses; only a press made
							// while pt1 is reset to -1 starts a new angle.
							if (pt1X == -1 && pt1Y == -1)
							{
								pt1X = e.X;
								pt1Y = e.Y;
							}
							break;
						case GrafoUtilidades.AREA:
							pt2X = -1;
							pt2Y = -1;
							break;
						case GrafoUtilidades.WITTGENSTEIN:
							_grafoPrevio = new Bitmap(ScreenHelper.CaptureWindow(this.panReprod.Handle));
							pt1X = e.X;
							pt1Y = e.Y;
							pt2X = -1;
							pt2Y = -1;
							break;
					}
					this.clickEnPanelReprod = true;
				}
			}
			catch (Exception ex)
			{
				MostrarMensaje(ex);
			}
		}

		/// <summary>
		/// Finishes the measurement on the analysis tab by drawing straight onto the panel surface
		/// through CreateGraphics, so the marks stay until the panel repaints.
		/// </summary>
		private async void Pb_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (_isScrolling)
				{
					return; //Si hay un scroll no se hace nada.
				}

				if (tabSolapas.SelectedTab.Name == tcAnalisis.Name && util != GrafoUtilidades.WITTGENSTEIN)
				{
					using var panReprodGraphics = this.panReprod.CreateGraphics();
					_lapiz.Width = 1;

					this.clickEnPanelReprod = false;
					switch (util)
					{
						case GrafoUtilidades.REGLA:
						case GrafoUtilidades.REGLA_HORIZONTAL:
							pt2X = e.X;
							if (util == GrafoUtilidades.REGLA_HORIZONTAL)
							{
								// The horizontal ruler keeps the start Y, so only the horizontal
								// distance counts.
								pt2Y = pt1Y;
							}
							else
							{
								pt2Y = e.Y;
							}
							double distance = Math.Sqrt(
								Math.Pow((pt2X - pt1X), 2) +
								Math.Pow((pt2Y - pt1Y), 2));

							if (distance > 0)
							{
								_lapiz.Width = .5f;
								_lapiz.Color = Color.Magenta;
								panReprodGraphics.DrawLine(_lapiz, pt1X, pt1Y, pt2X, pt2Y);

								// The pixel distance is scaled by the tablet height in HIMETRIC
								// over the panel height, then divided by zoom and converted to
								// millimetres: 100 px on a 500 px panel with a height of 15000
								// gives 3000, or 1500 at zoom 2.
								distance = distance * (casoActivo.DatosTableta.AltoHIMMETRIC / (float)this.panReprod.Height);
								var distanceMilimeters = ConversorMedidas.ConvertirValorLongitud((float)distance / _zoom, PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.MM, casoActivo.DatosTableta);

								//Dibujo texto distancia
								panReprodGraphics.DrawString(distanceMilimeters.ToString("N2"), new Font("Arial", 10, FontStyle.Bold), new SolidBrush(Color.Magenta), pt2X > (panReprod.Width - 30) ? panReprod.Width - 70 : pt2X, pt2Y > (panReprod.Height - 10) ? (panReprod.Height - 15) : pt2Y);
							}
							// Resetting the points lets the next press start a new ruler.
							pt1X = pt2X = -1;
							_grafoPrevio = null;
							break;
						case GrafoUtilidades.AREA:
							pt1X = -1;
							pt2X = -1;
							_grafoPrevio = null;
							break;
						case GrafoUtilidades.COMPAS:
							_lapiz.Color = Color.Brown;
							// The angle takes two releases: pt1 comes from MouseDown, the first
							// release sets pt2 and draws one arm, and the second sets pt3, draws
							// the other arm, measures the angle at pt2 and resets every point.
							if (pt2X >= 0 && pt2Y >= 0)
							{
								pt3X = e.X;
								pt3Y = e.Y;

								panReprodGraphics.DrawLine(_lapiz, pt2X, pt2Y, pt3X, pt3Y);

								var angle = CalcularAngulo(new Point((int)pt1X, (int)pt1Y), new Point((int)pt2X, (int)pt2Y), new Point((int)pt3X, (int)pt3Y));

								// The label sits right of pt2 when pt2 is the rightmost of the
								// three points and 28 px left of it otherwise, switching sides
								// when it would leave the panel.
								var textPositionX = pt2X > pt1X && pt2X > pt3X ? pt2X + 20 > panReprod.Width ? pt2X - 28 : pt2X : pt2X - 28 < 0 ? pt2X + 5 : pt2X - 28;
								var textPositionY = (pt2Y > pt1Y && pt2Y > pt3Y ? pt2Y + 8 > panReprod.Height ? pt2Y - 15 : pt2Y : pt2Y - 15 < 0 ? pt2Y + 5 : pt2Y - 15);
								var measureText = TextRenderer.MeasureText($"{angle.ToString("N2")}°", new Font("Arial", 10, FontStyle.Bold));
								panReprodGraphics.FillRegion(new SolidBrush(Color.FromArgb(210, Color.White)), new Region(new Rectangle(new Point((int)textPositionX, (int)textPositionY), measureText)));
								panReprodGraphics.DrawString($"{angle.ToString("N2")}°", new Font("Arial", 10, FontStyle.Bold), new SolidBrush(_lapiz.Color), textPositionX, textPositionY);
								pt1X = pt1Y = pt2X = pt2Y = pt3Y = pt3X = -1;
							}
							else
							{
								pt2X = e.X;
								pt2Y = e.Y;

								panReprodGraphics.DrawLine(_lapiz, pt1X, pt1Y, pt2X, pt2Y);
							}
							// The panel is captured again after each arm is drawn.
							_grafoPrevio = new Bitmap(ScreenHelper.CaptureWindow(this.panReprod.Handle));
							break;
						case GrafoUtilidades.WITTGENSTEIN:
							pt1X = -1;
							pt2X = -1;
							break;
						case GrafoUtilidades.DESARROLLO_POLIGONAL:
							break;
						default:
							// Other tools erase their last line by drawing over it in the panel's
							// background colour, then reset the points.
							panReprodGraphics.DrawLine(new Pen(this.panReprod.BackColor, 1), pt1X, pt1Y, pt2X, pt2Y);
							pt2X = e.X;
							pt2Y = e.Y;
							pt1X = pt2X = -1;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				MostrarMensaje(ex);
			}
		}
	}
}
