/*
 * Wraps one DictionaryFilterData for the editor's filter bar: the Type string selects a combo box,
 * text box or check box, and a "Dictionary" filter holds its items and selected Id. Choosing an
 * item that exists in the list raises SelectedItemEvent, and setting the check state raises
 * CheckedEvent. The editor answers both by refiltering rows, and answers item choices by calling
 * RefreshItems and SelectFirstValueDictionary on dependent filters. The combo box is enabled only
 * while more than one item is available.
 */
using System;
using System.Collections.ObjectModel;
using wpf_project.core.utils;
using wpf_project.core.mvvm.model;
using System.Collections.Generic;
using System.Linq;
using wpf_project.core.interfaces;

namespace wpf_project.gui.ViewModels {
    public class DictionaryFilterElemViewModel : NotifyPropertyChangedImpl {
        private DictionaryFilterData _filterData;
        /// <summary>
        /// Delegate from the filter data that returns the item list for a given parent Id;
        /// RefreshItems calls it.
        /// </summary>
        private Func<string, ObservableCollection<DictionaryFilterItem>> RefreshFilterByParentFilter;
        private bool _checkBoxIsChecked;
        private string _contentText;
        private bool _textBoxIsShow;
        private bool _checkBoxIsShow;
        private bool _comboBoxIsShow;
        private bool _comboBoxIsEnabled;
        private string _selectedValueDictionary;

        public event Action<object, DictionaryFilterItem> SelectedItemEvent;
        public event Action<string, bool> CheckedEvent;

        public string Key { get; set; }
        public string Type { get; set; }
        public string KeyParent { get; set; }

        public int Width { get; set; }

        private ObservableCollection<DictionaryFilterItem> _dictionaryItems = new ObservableCollection<DictionaryFilterItem>();

        public DictionaryFilterElemViewModel(DictionaryFilterData filterData) {
            _filterData = filterData;
            Key = filterData.Key;
            Type = filterData.Type;
            KeyParent = filterData.KeyParent;
            Width = filterData.Width;
            ContentText = filterData.Text;
            this.RefreshFilterByParentFilter = filterData.RefreshFilterByParentFilter;

            // Unknown Type strings run no initializer, so all three show flags stay false and no
            // item list is loaded.
            Dictionary<string, Action<DictionaryFilterData>> controlTypes = new Dictionary<string, Action<DictionaryFilterData>>();
            controlTypes.Add("Dictionary", InitDictionaryControl);
            controlTypes.Add("Text", InitTextControl);
            controlTypes.Add("Bool", InitBoolControl);
            if (controlTypes.ContainsKey(filterData.Type)) {
                controlTypes[filterData.Type].Invoke(filterData);
            }
        }

        private void InitDictionaryControl(DictionaryFilterData filterData) {
            InitFilterItems(filterData);
            ComboBoxIsShow = true;
            TextBoxIsShow = false;
            CheckBoxIsShow = false;
        }

        private void InitTextControl(DictionaryFilterData filterData) {
            ComboBoxIsShow = false;
            TextBoxIsShow = true;
            CheckBoxIsShow = false;
        }
        private void InitBoolControl(DictionaryFilterData filterData) {
            ComboBoxIsShow = false;
            TextBoxIsShow = false;
            CheckBoxIsShow = true;
        }

        /// <summary>
        /// Copies the initial items into the existing collection, then derives the combo's enabled
        /// state from the count.
        /// </summary>
        private void InitFilterItems(DictionaryFilterData filterData) {
            _dictionaryItems.Clear();
            foreach (DictionaryFilterItem item in filterData.Items) {
                _dictionaryItems.Add(item);
            }
            this.RaisePropertyChanged("DictionaryItems");
            SetDictionaryEnabled();
        }

        /// <summary>
        /// Replaces the collection with the one the delegate returns for the parent Id instead of
        /// refilling the old one, so the DictionaryItems notification makes the view bind the new
        /// list; without a delegate the items stay as they are.
        /// </summary>
        public void RefreshItems(string IdParent) {
            if (RefreshFilterByParentFilter != null) {
                _dictionaryItems = this.RefreshFilterByParentFilter(IdParent);
                this.RaisePropertyChanged("DictionaryItems");                
                SetDictionaryEnabled();
            }
        }
        

        public ObservableCollection<DictionaryFilterItem> DictionaryItems {
            get { return _dictionaryItems; }
        }

        /// <summary>
        /// Enabled only with two or more items, since 0 or 1 item leaves nothing to choose; the
        /// setter runs only when the state actually changes, which avoids repeated notifications.
        /// </summary>
        private void SetDictionaryEnabled() {
            if (_dictionaryItems.Count > 1) {
                if (!this.ComboBoxIsEnabled) {
                    this.ComboBoxIsEnabled = true;
                }
            } else {                
                if (this.ComboBoxIsEnabled) {
                    this.ComboBoxIsEnabled = false;
                }
            }
        }


        /// <summary>
        /// Every set raises CheckedEvent with this filter's Key, even when the value is unchanged;
        /// the editor refilters rows in response.
        /// </summary>
        public bool CheckBoxIsChecked {
            get { return _checkBoxIsChecked; }
            set {
                _checkBoxIsChecked = value;
                GenerateCheckedEvent(this.Key, value);                
            }
        }

        public string ContentText {
            get { return _contentText; }
            set {
                _contentText = value;
              
            }
        }

        public bool TextBoxIsShow {
            get { return _textBoxIsShow; }
            set {
                _textBoxIsShow = value;
                RaisePropertyChanged("TextBoxIsShow");
            }
        }

        public bool CheckBoxIsShow {
            get { return _checkBoxIsShow; }
            set {
                _checkBoxIsShow = value;
                RaisePropertyChanged("CheckBoxIsShow");
            }
        }

        public bool ComboBoxIsShow {
            get { return _comboBoxIsShow; }
            set {
                _comboBoxIsShow = value;
                RaisePropertyChanged("ComboBoxIsShow");
            }
        }

        public bool ComboBoxIsEnabled {
            get { return _comboBoxIsEnabled; }
            set {
                _comboBoxIsEnabled = value;
                RaisePropertyChanged("ComboBoxIsEnabled");
            }
        }

        /// <summary>
        /// Prefers the Id of the filter data's preselected item and otherwise the first item; with
        /// no preselection and no items, nothing is selected.
        /// </summary>
        public void SelectDefaultValueDictionary() {
            if (this._filterData.SelectedItem != null) {
                this.SelectedValueDictionary = this._filterData.SelectedItem.Id;
            } else {
                SelectFirstValueDictionary();
            }
        }

        public void SelectFirstValueDictionary() {
            DictionaryFilterItem firstItem = _dictionaryItems.FirstOrDefault();
            if (firstItem != null) {
                this.SelectedValueDictionary = firstItem.Id;
            }
        }

        /// <summary>
        /// The Id is stored before the event so handlers reading SelectedValueDictionary see the
        /// new value, and a null Id returns before any notification. An Id found in DictionaryItems
        /// raises SelectedItemEvent before PropertyChanged, while an unknown Id is stored and only
        /// notified.
        /// </summary>
        public string SelectedValueDictionary {
            get { return _selectedValueDictionary; }
            set {
                _selectedValueDictionary = value;

                if (value == null)
                    return;

                DictionaryFilterItem itemSelected = DictionaryItems.Where(p => p.Id == value).FirstOrDefault();
                if (itemSelected != null) {
                    GenerateSelectedItemEvent(itemSelected);
                }
                RaisePropertyChanged("SelectedValueDictionary");
            }
        }

        /// <summary>
        /// Raises nothing when no handler is attached, as is the case before the editor wires the
        /// events.
        /// </summary>
        private void GenerateSelectedItemEvent(DictionaryFilterItem itemSelected) {
            if (SelectedItemEvent != null) {
                this.SelectedItemEvent(this, itemSelected);
            }
        }

        private void GenerateCheckedEvent(string key, bool value) {
            if (this.CheckedEvent != null) {
                this.CheckedEvent(key, value);
            }
        }

    }
}
