/*
 * Code-behind for a user control whose only work is loading its XAML layout on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// OfficePropertiesView.xaml の相互作用ロジック
    /// </summary>
    public partial class OfficePropertiesView : UserControl {
        public OfficePropertiesView() {
            InitializeComponent();
        }
    }
}
