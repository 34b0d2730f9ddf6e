using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace wpf_project.Controls.behaviors
{
    /// <summary>
    /// A text column whose cells show their text as a tooltip too.
    /// </summary>
    public class DataGridToolTipTextColumn : DataGridTextColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            if (Binding != null)
                element.SetBinding(FrameworkElement.ToolTipProperty, Binding);
            return element;
        }
    }

    /// <summary>
    /// DataGrid.Columns is not bindable: BindableColumns="{Binding Columns}" keeps the grid's
    /// columns equal to a view model's collection.
    /// </summary>
    public static class DataGridColumnsBehavior
    {
        public static readonly DependencyProperty BindableColumnsProperty =
            DependencyProperty.RegisterAttached("BindableColumns", typeof(ObservableCollection<DataGridColumn>),
            typeof(DataGridColumnsBehavior), new UIPropertyMetadata(null, BindableColumnsChanged));

        public static void SetBindableColumns(DependencyObject element, ObservableCollection<DataGridColumn> value)
        {
            element.SetValue(BindableColumnsProperty, value);
        }

        public static ObservableCollection<DataGridColumn> GetBindableColumns(DependencyObject element)
        {
            return (ObservableCollection<DataGridColumn>)element.GetValue(BindableColumnsProperty);
        }

        private static void BindableColumnsChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            DataGrid grid = source as DataGrid;
            if (grid == null) return;
            var columns = e.NewValue as ObservableCollection<DataGridColumn>;
            grid.Columns.Clear();
            if (columns == null) return;
            foreach (DataGridColumn c in columns) grid.Columns.Add(c);
            columns.CollectionChanged += (sender, args) =>
            {
                if (args.Action == NotifyCollectionChangedAction.Reset) grid.Columns.Clear();
                if (args.OldItems != null)
                    foreach (DataGridColumn c in args.OldItems) grid.Columns.Remove(c);
                if (args.NewItems != null)
                    foreach (DataGridColumn c in args.NewItems) grid.Columns.Add(c);
            };
        }
    }
}
