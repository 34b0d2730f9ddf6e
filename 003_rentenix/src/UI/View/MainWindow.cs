using System;
using System.Windows;
using System.Windows.Controls;
using rentenix.UI.Objects;

namespace rentenix.UI.View
{
    /// <summary>
    /// The program's window: shows MainView, swaps in the view MainView selects, and goes back to
    /// MainView when that view's model closes.
    /// </summary>
    public class MainWindow : Window
    {
        private readonly MainView _mainView = new MainView();

        public MainWindow()
        {
            Title = "rentenix";
            Width = 800;
            Height = 600;
            _mainView.SelectedViewEvent += MainView_SelectedViewEvent;
            Content = _mainView;
        }

        private void MainView_SelectedViewEvent(object sender, EventArgs e)
        {
            var view = sender as FrameworkElement;
            if (view == null) return;
            var viewModel = view.DataContext as BaseViewModel;
            if (viewModel != null)
                viewModel.CloseEvent += (s, args) => Content = _mainView;
            Content = view;
        }
    }
}
