using System;

namespace wpf_project.core.interfaces
{
    /// <summary>
    /// Model of the properties panel: holds the entity of the current row.
    /// </summary>
    public interface IDictionaryPropertiesModel
    {
        void SetEntity(object entity);
    }

    /// <summary>
    /// View model of the properties panel, refreshed when the current row changes.
    /// </summary>
    public interface IDictionaryPropertiesViewModel
    {
        void SetupChangeProperty(bool isOn);
        void UpdateProperties();
    }

    /// <summary>
    /// Events the properties panel raises to the editor (it is the panel's Tag).
    /// </summary>
    public interface IDictionaryPropertiesEvents
    {
        event Action<object, bool> ButtonSaveEnabled;
        event Action<object, bool> ButtonCancelEnabled;
        event Action<object> ActionNew;
        event Action<object> ActionDelete;
        event Action UpdateRows;
    }
}
