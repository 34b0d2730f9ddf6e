/*
 * Column description types for grids. ColumnDataBase holds the cell colouring flag and style, and
 * GridViewColumnData and ColumnDataSetup extend it with caption, field names, type and DataGrid
 * width limits.
 */
using System.Windows.Controls;

namespace wpf_project.core.mvvm.model
{
    public class ColumnDataBase
    {
        public bool IsColorCellStyle { get; set; }
        public string ColorCellStyle { get; set; }
    }

    public class GridViewColumnData : ColumnDataBase
    {
        public string Caption { get; set; }
        public string NameFieldColumn { get; set; }
        public string NameFieldRow { get; set; }
        public string Type { get; set; }
        public DataGridLength Width { get; set; }
        public double MinWidth { get; set; }

        public GridViewColumnData()
        {
            // Object initializers run after the constructor, so a Type set in an initializer
            // replaces this "string" default.
            Type = "string";
        }
    }

    /// <summary>
    /// This setup variant has no NameFieldColumn; cells are located by NameFieldRow alone, as in
    /// the call office columns.
    /// </summary>
    public class ColumnDataSetup : ColumnDataBase
    {
        public string Caption { get; set; }
        public string NameFieldRow { get; set; }
        public string Type { get; set; }
        public DataGridLength Width { get; set; }
        public double MinWidth { get; set; }

        public ColumnDataSetup()
        {
            Type = "string";
        }
    }
}
