/*
 * Code-behind for a user control; its constructor does nothing beyond loading the XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// CallOfficePropertiesView.xaml の相互作用ロジック
    /// </summary>
    public partial class CallOfficePropertiesView : UserControl {
        public CallOfficePropertiesView() {
            InitializeComponent();
        }
    }
}
