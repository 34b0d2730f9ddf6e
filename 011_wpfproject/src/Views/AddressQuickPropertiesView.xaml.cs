/*
 * Code-behind for a user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// AddressQuickPropertiesView.xaml の相互作用ロジック
    /// </summary>
    public partial class AddressQuickPropertiesView : UserControl {
        public AddressQuickPropertiesView() {
            InitializeComponent();
        }
    }
}
