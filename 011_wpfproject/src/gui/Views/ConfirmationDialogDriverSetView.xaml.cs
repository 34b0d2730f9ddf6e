/*
 * Confirmation control that gives its Yes button keyboard focus after loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.gui.Views
{
	public partial class ConfirmationDialogDriverSetView : UserControl
	{
		public ConfirmationDialogDriverSetView()
		{
			InitializeComponent();
			btnYes.Focus();
		}
	}
}
