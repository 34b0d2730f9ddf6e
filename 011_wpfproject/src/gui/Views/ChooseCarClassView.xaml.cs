/*
 * Modal window for picking a car class: the optional bitmask seeds the view model, and after the
 * dialog closes with true the caller reads CarClass.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.gui.Views
{
	public partial class ChooseCarClassView : Window
{
	private ViewModels.ChooseCarClassViewModel _viewmodel;
	public ChooseCarClassView(long? CarClassBitMask)
	{
		InitializeComponent();
		_viewmodel = new ViewModels.ChooseCarClassViewModel(CarClassBitMask);
		this.DataContext = _viewmodel;
	}

	public long CarClass
	{
		get { return _viewmodel.CarClass; }
	}

	private void Button_Click_1(object sender, RoutedEventArgs e)
	{
		// Setting DialogResult closes the dialog.
		this.DialogResult = true;
	}

	private void Button_Click_2(object sender, RoutedEventArgs e)
	{
		this.DialogResult = false;
	}
}
}
