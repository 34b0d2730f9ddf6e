using System;
using wpf_project.core.interfaces;
using wpf_project.core.utils;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// Common part of a properties panel's view model: while change tracking is on, a changed
    /// property enables Save and Cancel; the editor hears of new, deleted and changed rows.
    /// </summary>
    public abstract class DictionaryPropertiesViewModel : NotifyPropertyChangedImpl, IDictionaryPropertiesViewModel, IDictionaryPropertiesEvents
    {
        private bool _isChangeProperty;

        public event Action<object, bool> ButtonSaveEnabled;
        public event Action<object, bool> ButtonCancelEnabled;
        public event Action<object> ActionNew;
        public event Action<object> ActionDelete;
        public event Action UpdateRows;

        public void SetupChangeProperty(bool isOn)
        {
            _isChangeProperty = isOn;
        }

        /// <summary>Re-reads every property from the model and disables Save and Cancel.</summary>
        public virtual void UpdateProperties()
        {
            foreach (var property in GetType().GetProperties())
                RaisePropertyChanged(property.Name);
            SetButtonSaveEnabled(false);
            SetButtonCancelEnabled(false);
        }

        /// <summary>Called by a property setter after it changed the model.</summary>
        protected void PropertyChangedByUser(string name)
        {
            RaisePropertyChanged(name);
            if (!_isChangeProperty) return;
            SetButtonSaveEnabled(IsChanged());
            SetButtonCancelEnabled(true);
        }

        protected abstract bool IsChanged();

        public void SetButtonSaveEnabled(bool isEnabled)
        {
            if (ButtonSaveEnabled != null) ButtonSaveEnabled(this, isEnabled);
        }

        public void SetButtonCancelEnabled(bool isEnabled)
        {
            if (ButtonCancelEnabled != null) ButtonCancelEnabled(this, isEnabled);
        }

        public void GenerateEventActionNew()
        {
            if (ActionNew != null) ActionNew(this);
        }

        public void GenerateEventActionDelete()
        {
            if (ActionDelete != null) ActionDelete(this);
        }

        public void GenerateEventUpdateRows()
        {
            if (UpdateRows != null) UpdateRows();
        }
    }
}
