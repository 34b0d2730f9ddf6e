/*
 * Code-behind for a WPF user control whose content is declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.gui.Views
{
    /// <summary>
    /// Interaction logic for ServiceLevelSettingsView.xaml
    /// </summary>
    public partial class ServiceLevelSettingsView : UserControl
    {
        public ServiceLevelSettingsView()
        {
            // Loads that markup; without this call the control shows none of it.
            InitializeComponent();
        }
    }
}
