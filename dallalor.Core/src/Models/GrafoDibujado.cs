/*
 * Keeps a graph in drawn form: screen points, bounds, a center, a zoom and two images. A new
 * instance starts with Zoom 1 and an empty point list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace dallalor.Core.Models
{
    public class GrafoDibujado : ICloneable
    {
        public List<GrafoDibujadoPunto> Puntos { get; set; }

        public float MinX { get; set; }
        public float MinY { get; set; }
        public float MaxX { get; set; }
        public float MaxY { get; set; }

        public PointF PuntoCentral { get; set; }

        public float Zoom { get; set; }

        public Image Imagen { get; set; }
        public Image ImagenFondo { get; set; }

        public GrafoDibujado()
        {
            Zoom = 1.0f;
            Puntos = new List<GrafoDibujadoPunto>();
        }

        /// <summary>
        /// Copies only the points, Zoom and the two images. MinX, MinY, MaxX, MaxY and PuntoCentral
        /// keep their defaults in the clone, and each cloned point still refers to the same
        /// PuntoReal.
        /// </summary>
        public object Clone()
        {
            var masClone = new GrafoDibujado();
            foreach (GrafoDibujadoPunto p in Puntos)
            {
                masClone.Puntos.Add((GrafoDibujadoPunto)p.Clone());
            }

            masClone.Zoom = Zoom;

            if (Imagen != null)
            {
                try
                {
                    var clonedImg = (Image)Imagen.Clone();
                    // Graphics.FromImage throws on images it cannot draw on, such as indexed
                    // formats. The throw skips the assignment, so the clone's Imagen stays null.
                    using (var dummy = Graphics.FromImage(clonedImg))
                    {
                    }

                    masClone.Imagen = clonedImg;
                }
                catch
                {
                }
            }

            if (ImagenFondo != null)
            {
                try
                {
                    // The background is redrawn onto a new bitmap of the same size rather than
                    // cloned. Any failure leaves the clone's ImagenFondo null.
                    var clonedBmp = new Bitmap(ImagenFondo.Width, ImagenFondo.Height);
                    using (Graphics g = Graphics.FromImage(clonedBmp))
                    {
                        g.DrawImage(ImagenFondo, 0, 0);
                    }

                    masClone.ImagenFondo = clonedBmp;
                }
                catch
                {
                }
            }

            return masClone;
        }
    }
}
