/*
 * Plain record of an area: id, name, integer type and IWkShape geometry.
 */
using System;
using WellKnow;

namespace NewMapViewer.Model.Data
{
    public class SQLiteArea
    {
        public int Id { get; set; }

        public string Name { get; set; }
        public int Type { get; set; }
        public IWkShape Geometry { get; set; }
    }
}
