/*
 * Holds a graph's captured points and phases, its information object, an optional drawn rendering,
 * a list of integer points and two limit flags. The constructor creates every member except
 * GrafoDibujado, which stays null until it is assigned. Clone builds a deep copy by cloning each
 * element through that element's own Clone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace dallalor.Core.Models
{
    public class Grafo : ICloneable
    {
        private List<Punto> puntos;
        private List<Fase> fases;

        private InformacionGrafo informacion;
        private GrafoDibujado grafoDibujado;

        private List<Point> puntosDesarrolloPoligonal;

        public Grafo()
        {
            puntos = new List<Punto>();
            fases = new List<Fase>();
            informacion = new InformacionGrafo();
            puntosDesarrolloPoligonal = new List<Point>();
        }

        public List<Punto> Puntos
        {
            get { return puntos; }
            set { puntos = value; }
        }

        public List<Fase> Fases
        {
            get { return fases; }
            set { fases = value; }
        }

        /// <summary>
        /// The setters accept null, so both counts fall back to 0 on a null list instead of
        /// throwing.
        /// </summary>
        public int CantPuntos
        {
            get
            {
                if (puntos == null)
                    return 0;
                return puntos.Count();
            }
        }

        public int CantFases
        {
            get
            {
                if (fases == null)
                    return 0;
                return fases.Count();
            }
        }

        public InformacionGrafo Informacion
        {
            get { return informacion; }
            set { informacion = value; }
        }

        public GrafoDibujado GrafoDibujado
        {
            get { return grafoDibujado; }
            set { grafoDibujado = value; }
        }

        public List<Point> PuntosDesarrolloPoligonal
        {
            get { return puntosDesarrolloPoligonal; }
            set { puntosDesarrolloPoligonal = value; }
        }

        /// <summary>
        /// Needs puntos, fases and informacion to be non-null, or the loops or the Informacion
        /// clone throw. A null PuntosDesarrolloPoligonal becomes an empty list, and a null
        /// GrafoDibujado stays null.
        /// </summary>
        public object Clone()
        {
            Grafo masClone = new Grafo();

            foreach (var p in this.puntos)
            {
                masClone.Puntos.Add((Punto)p.Clone());
            }

            foreach (var f in this.fases)
            {
                masClone.Fases.Add((Fase)f.Clone());
            }

            // Point is a struct, so copying the list gives values that are independent of the
            // source.
            masClone.PuntosDesarrolloPoligonal = this.puntosDesarrolloPoligonal != null
                ? new List<Point>(this.puntosDesarrolloPoligonal)
                : new List<Point>();

            masClone.Informacion = (InformacionGrafo)this.informacion.Clone();
            masClone.GrafoDibujado = this.grafoDibujado != null
                ? (GrafoDibujado)this.grafoDibujado.Clone()
                : null;

            return masClone;
        }

        /// <summary>
        /// Clone copies neither flag, so a clone starts with both set to false.
        /// </summary>
        public bool LlegoLimiteFases { get; set; }
        public bool LlegoLimitePuntos { get; set; }
    }
}
