/*
 * Code-behind for a user control; construction just loads the visual tree declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// OrganizationPropertiesView.xaml の相互作用ロジック
    /// </summary>
    public partial class OrganizationPropertiesView : UserControl {
        public OrganizationPropertiesView() {
            InitializeComponent();
        }
    }
}
