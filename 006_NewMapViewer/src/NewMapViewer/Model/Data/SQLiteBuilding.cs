/*
 * Plain record of a building: id, integer type and IWkShape geometry.
 */
using System;
using WellKnow;

namespace NewMapViewer.Model.Data
{
    public class SQLiteBuilding
    {
        public int Id { get; set; }

        public int Type { get; set; }
        public IWkShape Geometry { get; set; }
    }
}
