using System;
using System.ComponentModel;
using rentenix.UI.Model;

namespace rentenix.UI.Objects
{
    /// <summary>
    /// Base of the view models shown in the main window: property change notification, the shared
    /// display settings, and Close, which asks the window to go back to the main view.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler CloseEvent;

        public DisplaySettingsModel DisplaySettings
        {
            get { return DisplaySettingsModel.Instance; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void Close()
        {
            CloseEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
