using System.Windows;
using System.Windows.Controls;

namespace wpf_project.gui.Views
{
    /// <summary>
    /// Interaction logic for AreaTariffView.xaml
    /// </summary>
    public partial class AreaTariffView : UserControl
    {
        public AreaTariffView()
        {
            // Builds the view from its markup; named elements stay null before this call.
            InitializeComponent();
        }
    }
}
