using System;
using System.Collections.ObjectModel;
using wpf_project.core.mvvm.model;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// Properties panel of a quick address: name, note, street (looked up by the typed text) and
    /// house (looked up for the chosen street) through the editor's lookups.
    /// </summary>
    public class AddressQuickPropertiesViewModel : DictionaryPropertiesViewModel
    {
        private readonly AddressQuickPropertiesModel _model;
        private bool _addOrUpdateIsEnabled;

        public event Func<string, ObservableCollection<DictionaryStreetItem>> ActionLoadStreets;
        public event Func<string, string, ObservableCollection<DictionaryHouseItem>> ActionLoadHouses;

        public AddressQuickPropertiesViewModel(AddressQuickPropertiesModel model)
        {
            _model = model;
        }

        /// <summary>False for rows of another organization: the form is then read-only.</summary>
        public bool AddOrUpdateIsEnabled
        {
            get { return _addOrUpdateIsEnabled; }
            set { _addOrUpdateIsEnabled = value; RaisePropertyChanged("AddOrUpdateIsEnabled"); }
        }

        public string Name
        {
            get { return _model.Name; }
            set { _model.Name = value; PropertyChangedByUser("Name"); }
        }

        public string Info
        {
            get { return _model.Info; }
            set { _model.Info = value; PropertyChangedByUser("Info"); }
        }

        public string Street
        {
            get { return _model.Street; }
            set
            {
                _model.Street = value;
                PropertyChangedByUser("Street");
                RaisePropertyChanged("Streets");
            }
        }

        public ObservableCollection<DictionaryStreetItem> Streets
        {
            get { return ActionLoadStreets == null ? new ObservableCollection<DictionaryStreetItem>() : ActionLoadStreets(_model.Street); }
        }

        public DictionaryStreetItem SelectedStreet
        {
            get { return null; }
            set
            {
                if (value == null) return;
                _model.StreetId = value.Id;
                _model.Street = value.Name;
                PropertyChangedByUser("Street");
                RaisePropertyChanged("Houses");
            }
        }

        public ObservableCollection<DictionaryHouseItem> Houses
        {
            get { return ActionLoadHouses == null ? new ObservableCollection<DictionaryHouseItem>() : ActionLoadHouses(_model.StreetId, _model.House); }
        }

        public string House
        {
            get { return _model.House; }
            set { _model.House = value; PropertyChangedByUser("House"); }
        }

        protected override bool IsChanged()
        {
            return _model.IsNotEqualsEditablePropertiesAndEntity();
        }
    }
}
