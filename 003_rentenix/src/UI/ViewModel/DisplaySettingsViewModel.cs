/*
 * View model for the settings screen. It edits its own settings model, built from a settings file
 * name, through a font size that is kept in range. Save writes that model, refreshes the shared
 * settings and closes.
 */
using System;
using rentenix.Service;
using rentenix.UI.Model;
using rentenix.UI.Objects;
using cyvadex.core.Enums;

namespace rentenix.UI.ViewModel {
	class DisplaySettingsViewModel : BaseViewModel {
		private RelayCommand _saveCommand;

		public DisplaySettingsModel NewDisplaySettings { get; set; } = new DisplaySettingsModel("Call-exchange.settings");

		public int FontSize {
			get { return (int)NewDisplaySettings.FontSize; }
			set {
				if ( value == (int)NewDisplaySettings.FontSize ) return;
				// Out-of-range values are clamped, so 25 is stored as 20 and 8 as 12.
				if ( value < 12 ) value = 12;
				if ( value > 20 ) value = 20;
				NewDisplaySettings.FontSize = value;
				OnPropertyChanged("FontSize");
			}
		}

		public RelayCommand SaveCommand => _saveCommand ?? ( _saveCommand =
			new RelayCommand(delegate {
				Save();
			}, o => !NewDisplaySettings.Equals(DisplaySettings) ));

		private void Save() {
			try {
				NewDisplaySettings.Save(null);
				DisplaySettingsModel.Refresh();
				Close();
			} catch ( Exception exception ) {
				AlleRixLogger.Instance.MessageException(EnumLogType.Error, exception);
				// Failures are logged and then rethrown, so the screen is not closed.
				throw;
			}
		}
	}
}
