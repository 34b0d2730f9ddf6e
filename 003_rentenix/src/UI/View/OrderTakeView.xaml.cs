using System.Windows.Controls;

namespace rentenix.UI.View
{
    /// <summary>
    /// Taking a new order (its view model is set by MainView).
    /// </summary>
    public partial class OrderTakeView : UserControl
    {
        public OrderTakeView()
        {
            InitializeComponent();
        }
    }
}
