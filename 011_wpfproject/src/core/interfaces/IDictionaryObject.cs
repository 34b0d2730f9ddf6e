using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using wpf_project.core.mvvm.model;

namespace wpf_project.core.interfaces
{
    /// <summary>
    /// A dictionary shown by the editor: its columns, rows, filters, toolbar actions, the properties
    /// control of the current row and the form's size and title.
    /// </summary>
    public interface IDictionaryObject
    {
        UserControl ControlViewObject { get; }

        event Action ChangingColumns;

        void Save();
        void Cancel();
        bool IsCorrect();
        bool IsNewItem();

        DictionaryEditorItem GetCurrentRow();
        void SetCurrentRow(DictionaryEditorItem row);

        IList<GridViewColumnData> GetColumns();
        void FilteringRows(IList<DictionaryFilterParam> filterParams);
        ObservableCollection<DictionaryEditorItem> GetRows();
        IList<IDictionaryActionData> GetActions();
        IList<DictionaryFilterData> GetFilters();

        int FormWidth { get; }
        int FormHeight { get; }
        string Title { get; }
    }
}
