/*
 * Code-behind for the display settings control: it loads its markup, then binds to a newly created
 * settings view model.
 */
using System.Windows.Controls;
using rentenix.UI.ViewModel;

namespace rentenix.UI.View {
	/// <summary>
	/// Логика взаимодействия для DisplaySettingsView.xaml
	/// </summary>
	public partial class DisplaySettingsView : UserControl {
		public DisplaySettingsView() {
			InitializeComponent();
			DataContext = new DisplaySettingsViewModel();
		}
	}
}
