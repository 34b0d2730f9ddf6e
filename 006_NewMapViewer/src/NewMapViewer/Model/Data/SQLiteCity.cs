/*
 * Plain city record; its id, name and type are all strings.
 */
using System;

namespace NewMapViewer.Model.Data
{
    public class SQLiteCity
    {
        public string Id { get; set; }

        public string Name { get; set; }
        public string Type { get; set; }
    }
}
