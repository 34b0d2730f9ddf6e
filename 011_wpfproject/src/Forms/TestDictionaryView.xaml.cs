/*
 * Code-behind for the test dictionary window: after InitializeComponent it sets a new
 * TestDictionaryViewModel as the DataContext for the XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;
using wpf_project.ViewModels;

namespace wpf_project.Forms
{
    /// <summary>
    /// Interaction logic for TestDictionaryView.xaml
    /// </summary>
    public partial class TestDictionaryView : Window
    {
        private TestDictionaryViewModel _vm = null;

        public TestDictionaryView()
        {
            InitializeComponent();

            _vm = new TestDictionaryViewModel();
            base.DataContext = _vm;
        }
    }
}
