/*
 * Code-behind for a WPF window whose constructor only loads its XAML-defined layout.
 */
using System.Windows;

namespace wpf_project.Forms
{
	public partial class StaffDictionaryView : Window
	{
		public StaffDictionaryView()
		{
			this.InitializeComponent();
		}
	}
}
