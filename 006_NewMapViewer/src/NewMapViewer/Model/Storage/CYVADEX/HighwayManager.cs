/*
 * Keeps a fixed table, built once in the constructor, that gives each HighwayTypes value a pen
 * colour and the largest map scale at which that type is drawn. Both lookups use the dictionary
 * indexer, so a type missing from the table throws KeyNotFoundException. RoadSegment holds one
 * shared instance and changes the width, joins and caps of the returned pens while drawing.
 */
using System;
using System.Collections.Generic;
using NewMapViewer.Model.ESM;
using System.Drawing;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class HighwayManager
    {
        /// <summary>
        /// Every pen starts 5000 units wide; several types share a colour, but each has its own Pen
        /// object.
        /// </summary>
        private Dictionary<HighwayTypes, Pen> pens = new Dictionary<HighwayTypes, Pen>();
        private Dictionary<HighwayTypes, float> scales = new Dictionary<HighwayTypes, float>();
        public HighwayManager()
        {
            this.pens.Add(HighwayTypes.Taurus, new Pen(Color.FromArgb(128, 155, 192), 5000));
            this.pens.Add(HighwayTypes.Pegas, new Pen(Color.FromArgb(128, 155, 192), 5000));
            this.pens.Add(HighwayTypes.Undefined, new Pen(Color.FromArgb(127, 201, 127), 5000));
            this.pens.Add(HighwayTypes.UndefinedRiver, new Pen(Color.FromArgb(168, 218, 168), 5000));
            this.pens.Add(HighwayTypes.Jupiter, new Pen(Color.FromArgb(228, 109, 113), 5000));
            this.pens.Add(HighwayTypes.SubTaurus, new Pen(Color.FromArgb(228, 109, 113), 5000));
            this.pens.Add(HighwayTypes.SaturnSunPlus, new Pen(Color.FromArgb(253, 191, 111), 5000));
            this.pens.Add(HighwayTypes.SubPegas, new Pen(Color.FromArgb(253, 191, 111), 5000));
            this.pens.Add(HighwayTypes.SaturnSun, new Pen(Color.FromArgb(252, 250, 116), 5000));
            this.pens.Add(HighwayTypes.SubUpper, new Pen(Color.FromArgb(252, 250, 116), 5000));
            this.pens.Add(HighwayTypes.CategoryNotDefined, new Pen(Color.FromArgb(219, 219, 219), 5000));
            this.pens.Add(HighwayTypes.Lane, new Pen(Color.FromArgb(219, 219, 219), 5000));
            this.pens.Add(HighwayTypes.ForestRoad, new Pen(Color.FromArgb(219, 219, 219), 5000));
            this.pens.Add(HighwayTypes.StreetSpecial, new Pen(Color.FromArgb(219, 219, 219), 5000));
            this.pens.Add(HighwayTypes.StreetGlobal, new Pen(Color.FromArgb(219, 219, 219), 5000));
            this.pens.Add(HighwayTypes.Street, new Pen(Color.FromArgb(195, 195, 195), 5000));

            // Single.MaxValue leaves a type visible at any scale. RoadSegment adds 30000 to these
            // limits, so Jupiter's 130000 becomes a cut-off of 160000, and Street's 2000-limited
            // neighbours become 32000.
            this.scales.Add(HighwayTypes.Taurus, Single.MaxValue);
            this.scales.Add(HighwayTypes.Pegas, Single.MaxValue);
            this.scales.Add(HighwayTypes.Undefined, Single.MaxValue);
            this.scales.Add(HighwayTypes.UndefinedRiver, Single.MaxValue);
            this.scales.Add(HighwayTypes.Jupiter, 130000);
            this.scales.Add(HighwayTypes.SubTaurus, 10000);
            this.scales.Add(HighwayTypes.SaturnSunPlus, 40000);
            this.scales.Add(HighwayTypes.SubPegas, 10000);
            this.scales.Add(HighwayTypes.SaturnSun, 8000);
            this.scales.Add(HighwayTypes.SubUpper, 10000);
            this.scales.Add(HighwayTypes.CategoryNotDefined, 5000);
            this.scales.Add(HighwayTypes.Lane, 5000);
            this.scales.Add(HighwayTypes.ForestRoad, 5000);
            this.scales.Add(HighwayTypes.StreetSpecial, 2000);
            this.scales.Add(HighwayTypes.StreetGlobal, 2000);
            this.scales.Add(HighwayTypes.Street, Single.MaxValue);
        }

        public Single GetMaxVisibleScale(HighwayTypes type)
        {
            return this.scales[type];
        }

        public Pen GetPen(HighwayTypes type)
        {
            return this.pens[type];
        }
    }
}
