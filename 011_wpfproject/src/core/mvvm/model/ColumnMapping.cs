/*
 * Column description that adds a caption, row and column field names, a tooltip field, a type
 * string and WPF DataGrid sizing to the colouring flags of ColumnDataBase.
 */
using System.Windows.Controls;

namespace wpf_project.core.mvvm.model
{
    public class ColumnMapping : ColumnDataBase
    {
        public string Caption { get; set; }
        public string NameFieldColumn { get; set; }
        public string NameFieldRow { get; set; }

        public string ToolTipField { get; set; }
        public string Type { get; set; }
        public DataGridLength Width { get; set; }
        public double MinWidth { get; set; }
    }
}
