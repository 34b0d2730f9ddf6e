/*
 * Code-behind for a WPF user control whose content and layout come entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace wpf_project.gui.Views
{
    /// <summary>
    /// Interaction logic for ConfirmationDialogOrganizationView.xaml
    /// </summary>
    public partial class ConfirmationDialogOrganizationView : UserControl
    {
        public ConfirmationDialogOrganizationView()
        {
            // Loads the XAML so the elements it declares exist.
            InitializeComponent();
        }
    }
}
