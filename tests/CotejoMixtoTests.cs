/*
 * Drives CotejoMixtoForm through its private handlers and fields, opening it on a demo case and
 * waiting until the graph bitmap exists before any test acts. Each test builds the form with
 * AbrirCotejo, fires clicks and synthetic mouse events, then checks field values and pixels
 * captured from the screen. Ruler and angle points are read back from fields such as pt1X and
 * pt2X, where -1 marks a measure that has finished and been reset. The scanned-image test writes
 * its own PNG to a fresh temp folder and answers the open dialog with that path.
 */
using dallalor.Core.Enums;
using dallalor.Core.Helpers;
using dallalor.Core.Models;
using dallalor.Desktop.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static dallalor.Tests.AnalisisGraficoTests;
using static dallalor.Tests.MainFormTests;

namespace dallalor.Tests
{
    /// <summary>
    /// Cotejo mixto: a demo case's tablet graph beside a scanned signature image, with zoom,
    /// stroke filters, rulers, angle and marks.
    /// </summary>
    public class CotejoMixtoTests
    {
        /// <summary>
        /// Opens the form on demo case 0 and pumps messages until _casoGrafo is set, so no test
        /// acts before the graph bitmap exists.
        /// </summary>
        private static CotejoMixtoForm AbrirCotejo()
        {
            var form = new CotejoMixtoForm(CasoDemo(0), "CotejoMixtoForm-1");
            form.Show();
            EsperarHasta(() => Campo<Bitmap>(form, "_casoGrafo") != null);
            return form;
        }

        /// <summary>
        /// Builds a one-click mouse event at panel coordinates with zero wheel delta. The button
        /// defaults to left, and the context-menu test passes the right button.
        /// </summary>
        private static MouseEventArgs Raton(int x, int y, MouseButtons boton = MouseButtons.Left)
        {
            return new MouseEventArgs(boton, 1, x, y, 0);
        }

        [Fact]
        public void GrafoDeLaTabletaSeMuestra()
        {
            using (var form = AbrirCotejo())
            {
                var panel = Campo<Panel>(form, "panelReprod");
                var grafo = Campo<Bitmap>(form, "_casoGrafo");
                // The graph bitmap is sized to the panel's width.
                Assert.Equal(panel.Width, grafo.Width);
                // Some stroke was drawn on the white panel.
                Assert.Contains(Enumerable.Range(0, grafo.Width).SelectMany(x => Enumerable.Range(0, grafo.Height).Select(y => grafo.GetPixel(x, y).ToArgb())), c => c != Color.White.ToArgb());
            }
        }

        [Fact]
        public void ZoomAcercaYAlejaEntreUnoYTres()
        {
            using (var form = AbrirCotejo())
            {
                // Zoom steps by 0.5, as the drop from 3 to 2.5 below shows, so five clicks from 1
                // would reach 3.5. Waiting for exactly 3 and then finding zoom-in disabled checks
                // the cap.
                for (int i = 0; i < 5; i++) { Click(form, "btnZoomIn_Click"); }
                EsperarHasta(() => Campo<float>(form, "zoom") == 3);
                Assert.Equal("3x", Campo<Label>(form, "lblZoomLevel").Text);
                Assert.False(Campo<Button>(form, "btnZoomIn").Enabled);
                // At 3x the panel's scroll area is wider than the panel, so the zoomed graph can
                // be scrolled.
                Assert.True(Campo<Panel>(form, "panelReprod").AutoScrollMinSize.Width > Campo<Panel>(form, "panelReprod").Width);

                // One zoom-out step goes from 3 to 2.5, and the label shows that value followed by
                // an x.
                Click(form, "btnZoomOut_Click");
                EsperarHasta(() => Campo<float>(form, "zoom") == 2.5f);
                Assert.Equal("2.5x", Campo<Label>(form, "lblZoomLevel").Text);
            }
        }

        [Fact]
        public void SoloFisicosSoloAereosYLimpiar()
        {
            using (var form = AbrirCotejo())
            {
                // The button is passed as the sender, and its border turns orange to mark the
                // active filter.
                Click(form, "btnVerSoloFisicoGrafo_Click", Campo<Button>(form, "btnVerSoloFisicoGrafo"));
                Assert.True(Campo<bool>(form, "_verSoloFisicos"));
                Assert.False(Campo<bool>(form, "_verSoloAereos"));
                Assert.Equal(Color.Orange, Campo<Button>(form, "btnVerSoloFisicoGrafo").FlatAppearance.BorderColor);

                // Choosing aerial only clears the physical-only flag, so the two filters exclude
                // each other.
                Click(form, "btnVerSoloAereoGrafo_Click", Campo<Button>(form, "btnVerSoloAereoGrafo"));
                Assert.False(Campo<bool>(form, "_verSoloFisicos"));
                Assert.True(Campo<bool>(form, "_verSoloAereos"));

                // A ruler is chosen first, so Limpiar is checked to reset the tool as well as both
                // filters. Both filters end up true, which shows every stroke.
                Click(form, "btnReglaGrafo_Click");
                Click(form, "btnLimpiarGrafo_Click");
                Assert.True(Campo<bool>(form, "_verSoloFisicos") && Campo<bool>(form, "_verSoloAereos"));
                Assert.Equal(GrafoUtilidades.NINGUNA, Campo<GrafoUtilidades>(form, "_utilGrafo"));
            }
        }

        [Fact]
        public void ReglasYAnguloPorClicsEnElGrafo()
        {
            using (var form = AbrirCotejo())
            {
                var panel = Campo<Panel>(form, "panelReprod");
                var caso = Campo<Caso>(form, "_caso1");
                // Counts red pixels of the graph on screen before any measure. This is the
                // baseline for the later checks that measures leave the graph visible.
                var tinta = PixelesDeColor(CapturaPantalla(panel), Color.Red);
                Assert.True(tinta > 0);

                // Free ruler: press, drag, release; the points are left ready for the next one.
                Click(form, "btnReglaGrafo_Click");
                // Press at (10,10), drag to (30,40), release at (40,50). The release ends the
                // ruler, and pt1X back at -1 shows that the start point was cleared.
                Llamar(form, "PanelReprod_MouseDown", panel, Raton(10, 10));
                Llamar(form, "PanelReprod_MouseMove", panel, Raton(30, 40));
                Llamar(form, "PanelReprod_MouseUp", panel, Raton(40, 50));
                Assert.Equal(-1, Campo<long>(form, "pt1X"));
                // A repaint after the ruler still shows the graph.
                panel.Refresh();
                // At least nine tenths of the baseline red must remain, which leaves room for the
                // ruler's own line and text to cover some of it.
                Assert.True(PixelesDeColor(CapturaPantalla(panel), Color.Red) > tinta * 9 / 10);

                // The length shown: 50 px over the panel height in tablet units, in mm.
                var mm = ConversorMedidas.ConvertirValorLongitud(50f * caso.DatosTableta.AltoHIMMETRIC / panel.Height, PuntosUnidadMedida.PUNTOS_WATCOM, PuntosUnidadMedida.MM, caso.DatosTableta);
                // The expected millimetres are the tablet units divided by 100, to three decimals.
                // For example, with a 400 px panel and AltoHIMMETRIC of 20000, 50 px gives 2500
                // units and 25 mm.
                Assert.Equal(50f * caso.DatosTableta.AltoHIMMETRIC / panel.Height / 100f, mm, 3);

                // Horizontal ruler keeps the end on the starting row.
                Click(form, "btnReglaHorizontalGrafo_Click");
                // The horizontal ruler pins the end's Y to the press row: dragging to (60,80)
                // leaves pt2Y at 20.
                Llamar(form, "PanelReprod_MouseDown", panel, Raton(10, 20));
                Llamar(form, "PanelReprod_MouseMove", panel, Raton(60, 80));
                Assert.Equal(20, Campo<long>(form, "pt2Y"));
                Llamar(form, "PanelReprod_MouseUp", panel, Raton(60, 80));

                // Angle: first arm by press and release, second arm by the next release.
                Click(form, "btnMedicionGradosGrafo_Click", Campo<Button>(form, "btnMedicionGradosGrafo"));
                // In angle mode, pressing at (110,20) and releasing at (20,20) sets the first arm,
                // which ends at the vertex. After the release, pt2X holds 20.
                Llamar(form, "PanelReprod_MouseDown", panel, Raton(110, 20));
                Llamar(form, "PanelReprod_MouseUp", panel, Raton(20, 20));
                Assert.Equal(20, Campo<long>(form, "pt2X"));
                // The second drag goes from the vertex down to (20,110) and closes the angle, and
                // pt2X returns to -1 as the points reset.
                Llamar(form, "PanelReprod_MouseDown", panel, Raton(20, 20));
                Llamar(form, "PanelReprod_MouseMove", panel, Raton(20, 110));
                Llamar(form, "PanelReprod_MouseUp", panel, Raton(20, 110));
                Assert.Equal(-1, Campo<long>(form, "pt2X"));
                // With the vertex as the middle point, one arm is horizontal and the other
                // vertical, so CalcularAngulo must give 90 to three decimals.
                Assert.Equal(90f, (float)Llamar(form, "CalcularAngulo", new Point(110, 20), new Point(20, 20), new Point(20, 110)), 3);

                // The graph and the first arm stay under the measures.
                using (var pantalla = CapturaPantalla(panel))
                using (var brazo = pantalla.Clone(new Rectangle(80, 15, 25, 10), pantalla.PixelFormat))
                {
                    Assert.True(PixelesDeColor(pantalla, Color.Red) > tinta * 9 / 10);
                    Assert.True(PixelesDeColor(brazo, Color.Brown) > 0);
                }
            }
        }

        [Fact]
        public void ImagenEscaneadaSeAbreYSeMide()
        {
            // A unique temp folder per run keeps the PNG apart from other tests and earlier runs.
            var carpeta = Path.Combine(Path.GetTempPath(), "cotejo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            var archivo = Path.Combine(carpeta, "firma.png");
            using (var bmp = new Bitmap(400, 200))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // A 3 px blue diagonal on white gives a stroke whose blue pixels can be
                    // counted once it is shown.
                    g.DrawLine(new Pen(Color.Blue, 3), 20, 150, 380, 40);
                }
                bmp.Save(archivo, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (var form = AbrirCotejo())
            {
                var panel = Campo<Panel>(form, "panGrafoImagen");
                // The dialog timer answers the open-file dialog with the PNG path while the
                // handler runs.
                using (ResponderDialogos(archivo, new List<string>()))
                {
                    Click(form, "btnAbrirArchivoGrafoImagen_Click");
                    // Waits for both the loaded original and more than 100 blue pixels on screen,
                    // since loading and painting may complete only after the click returns.
                    EsperarHasta(() => Campo<Bitmap>(form, "_grafoImagenOriginal") != null && PixelesDeColor(CapturaPantalla(panel), Color.Blue) > 100);
                }
                // The original is stored at the panel's size.
                Assert.Equal(panel.Size, Campo<Bitmap>(form, "_grafoImagenOriginal").Size);
                Assert.EndsWith(Path.GetFileName(archivo), Campo<Label>(form, "lblCasoPapel2").Text);

                Click(form, "btnReglaGrafoImagen_Click");
                Assert.Equal(GrafoUtilidades.REGLA, Campo<GrafoUtilidades>(form, "_utilGrafoImagen"));
                // This ruler goes from (10,10) to (100,10) with no move event. pt11X at -1 shows
                // that the image panel resets its start point after the release.
                Llamar(form, "PanelGrafoImagen_MouseDown", panel, Raton(10, 10));
                Llamar(form, "PanelGrafoImagen_MouseUp", panel, Raton(100, 10));
                Assert.Equal(-1, Campo<long>(form, "pt11X"));
                // A second ruler leaves the image on screen, also after a repaint.
                Llamar(form, "PanelGrafoImagen_MouseDown", panel, Raton(10, 30));
                Llamar(form, "PanelGrafoImagen_MouseMove", panel, Raton(100, 30));
                Llamar(form, "PanelGrafoImagen_MouseUp", panel, Raton(100, 30));
                panel.Refresh();
                using (var pantalla = CapturaPantalla(panel))
                {
                    Assert.True(PixelesDeColor(pantalla, Color.Blue) > 100);
                }

                // On the image, press at (50,10) and release at the vertex (10,10). A second
                // release at (10,50), with no press, then closes the angle, and pt22X returns to
                // -1.
                Click(form, "btnMedicionGradosGrafoImagen_Click", Campo<Button>(form, "btnMedicionGradosGrafoImagen"));
                Llamar(form, "PanelGrafoImagen_MouseDown", panel, Raton(50, 10));
                Llamar(form, "PanelGrafoImagen_MouseUp", panel, Raton(10, 10));
                Llamar(form, "PanelGrafoImagen_MouseUp", panel, Raton(10, 50));
                Assert.Equal(-1, Campo<long>(form, "pt22X"));

                // Clear drops the measures and goes back to the loaded image.
                Click(form, "btnLimpiarGrafoImagen_Click");
                // After Limpiar, the shown image is the very same object as the original, not a
                // copy with measures drawn on it.
                Assert.Same(Campo<Bitmap>(form, "_grafoImagenOriginal"), Campo<Bitmap>(form, "_grafoImagen"));
            }
        }

        [Fact]
        public void ClicDerechoMarcaCadaPanel()
        {
            using (var form = AbrirCotejo())
            {
                var panelGrafo = Campo<Panel>(form, "panelReprod");
                var panelImagen = Campo<Panel>(form, "panGrafoImagen");
                // One menu serves both panels and acts on whichever panel opened it. Here item 1
                // sets the case's EsSospechosa to true, item 0 sets the image flag to false, and
                // item 2 clears the case's mark to null.
                var menu = Campo<ContextMenuStrip>(form, "_cmsPanel");

                // A right click at (5,5) on the graph panel is enough to show the menu.
                Llamar(form, "PanelReprod_MouseClick", panelGrafo, Raton(5, 5, MouseButtons.Right));
                Assert.True(menu.Visible);
                menu.Items[1].PerformClick();
                Assert.True(Campo<Caso>(form, "_caso1").EsSospechosa);

                Llamar(form, "PanelGrafoImagen_MouseClick", panelImagen, Raton(5, 5, MouseButtons.Right));
                menu.Items[0].PerformClick();
                Assert.False(Campo<bool?>(form, "_grafoImagenEsSospechosa"));

                Llamar(form, "PanelReprod_MouseClick", panelGrafo, Raton(5, 5, MouseButtons.Right));
                menu.Items[2].PerformClick();
                Assert.Null(Campo<Caso>(form, "_caso1").EsSospechosa);
                // Closes the menu before the form is disposed.
                menu.Close();
            }
        }
    }
}
