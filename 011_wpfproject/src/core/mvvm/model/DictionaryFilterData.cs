using System;
using System.Collections.ObjectModel;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// One filter of the dictionary editor: Type "Dictionary" (a list), "Text" or "Bool". A list
    /// filter with KeyParent is refilled through RefreshFilterByParentFilter when its parent changes.
    /// </summary>
    public class DictionaryFilterData
    {
        public string Key { get; set; }
        public string Type { get; set; }
        public string KeyParent { get; set; }
        public int Width { get; set; }
        public string Text { get; set; }
        public ObservableCollection<DictionaryFilterItem> Items { get; set; }
        public DictionaryFilterItem SelectedItem { get; set; }
        public Func<string, ObservableCollection<DictionaryFilterItem>> RefreshFilterByParentFilter { get; set; }

        public DictionaryFilterData()
        {
            Items = new ObservableCollection<DictionaryFilterItem>();
        }
    }

    /// <summary>
    /// An item of a list filter or of a list on a properties panel.
    /// </summary>
    public class DictionaryFilterItem
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A filter's value sent to FilteringRows: the selected Id of a list, or IsChecked of a check box.
    /// </summary>
    public class DictionaryFilterParam
    {
        public string Key { get; set; }
        public string Id { get; set; }
        public bool IsChecked { get; set; }
    }

    public class DictionaryStreetItem : DictionaryFilterItem
    {
    }

    public class DictionaryHouseItem : DictionaryFilterItem
    {
        public string StreetId { get; set; }
        public string DistrictId { get; set; }
        public string StandId { get; set; }
    }
}
