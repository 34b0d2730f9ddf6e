/*
 * Code-behind for a user control whose constructor only loads the layout described in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// StaffPropertiesView.xaml の相互作用ロジック
    /// </summary>
    public partial class StaffPropertiesView : UserControl {
        public StaffPropertiesView() {
            InitializeComponent();
        }
    }
}
