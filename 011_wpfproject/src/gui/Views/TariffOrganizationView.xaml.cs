/*
 * Code-behind for a WPF user control; its constructor only loads the content declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.gui.Views
{
    /// <summary>
    /// Interaction logic for TariffOrganizationView.xaml
    /// </summary>
    public partial class TariffOrganizationView : UserControl
    {
        public TariffOrganizationView()
        {
            // Named elements from the XAML are only set after this call.
            InitializeComponent();
        }
    }
}
