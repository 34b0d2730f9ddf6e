/*
 * Main screen that binds to itself so its markup can reach the shared display settings. Its
 * buttons hand a newly built view to its host by raising SelectedViewEvent.
 */
using rentenix.UI.Model;
using rentenix.UI.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace rentenix.UI.View {
	/// <summary>
	/// Логика взаимодействия для MainView.xaml
	/// </summary>
	public partial class MainView : UserControl {
		public DisplaySettingsModel DisplaySettings { get; } = DisplaySettingsModel.Instance;

		public MainView() {
			InitializeComponent();
			DataContext = this;
		}

		#region События кнопок
		private void btnCreateWitoutPhone_Click(object sender, RoutedEventArgs e) {
			// The new view is passed as the event sender, and its view model gets null.
			SelectedViewEvent?.Invoke(new OrderTakeView { DataContext = new OrderTakeViewModel(null) }, null);
		}

		private void btnCreateWithPhone_Click(object sender, RoutedEventArgs e) {
			MessageBox.Show("Пока не готово");
		}

		private void BtnOpenSettings_Click(object sender, RoutedEventArgs e) {
			// The event arguments are null, so handlers must take the view from the sender.
			SelectedViewEvent?.Invoke(new DisplaySettingsView(), null);
		}
		#endregion

		public event EventHandler SelectedViewEvent;
	}
}
