using System.Windows.Controls;

namespace wpf_project.Views
{
    /// <summary>
    /// SMS settings of the organisations (hosted by SmsDisabledForm).
    /// </summary>
    public partial class SmsSettingsView : UserControl
    {
        public SmsSettingsView()
        {
            InitializeComponent();
        }
    }
}
