/*
 * Code-behind for the car brand window: after the XAML is built, a new CarBrandDictionaryViewModel
 * becomes the DataContext that its bindings resolve against.
 */
using System.Windows;
using System.Windows.Controls;
using wpf_project.ViewModels;

namespace wpf_project.Forms
{
    /// <summary>
    /// Interaction logic for CarBrandDictionaryView.xaml
    /// </summary>
    public partial class CarBrandDictionaryView : Window
    {
        private CarBrandDictionaryViewModel _viewModel = null;

        public CarBrandDictionaryView()
        {
            InitializeComponent();

            _viewModel = new CarBrandDictionaryViewModel();
            base.DataContext = _viewModel;
        }
    }
}
