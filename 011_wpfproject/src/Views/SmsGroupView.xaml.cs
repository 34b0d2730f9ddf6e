/*
 * Code-behind for a user control that only initializes its XAML-defined content when created.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Views {
    /// <summary>
    /// SmsGroupView.xaml の相互作用ロジック
    /// </summary>
    public partial class SmsGroupView : UserControl {
        public SmsGroupView() {
            InitializeComponent();
        }
    }
}
