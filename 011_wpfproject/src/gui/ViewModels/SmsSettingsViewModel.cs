using wpf_project.core.mvvm.model;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// Data context of SmsSettingsView: the SMS settings of the organisations, read from the lists
    /// SmsDisabledForm puts into Global.Storage.
    /// </summary>
    public class SmsSettingsViewModel
    {
        public SmsSettingsModel Settings { get; private set; }

        public SmsSettingsViewModel()
        {
            Settings = new SmsSettingsModel();
        }
    }
}
