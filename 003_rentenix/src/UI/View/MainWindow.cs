using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using rentenix.Data.Entity;
using rentenix.UI.Model;
using rentenix.UI.Objects;

namespace rentenix.UI.View
{
    /// <summary>
    /// The program's window: shows MainView, swaps in the view MainView selects, and goes back to
    /// MainView when that view's model closes. The bottom line shows the connection to the server.
    /// </summary>
    public class MainWindow : Window
    {
        private readonly MainView _mainView = new MainView();
        private readonly ContentControl _content = new ContentControl();
        private readonly ConnectModel _connectModel = new ConnectModel();

        public MainWindow()
        {
            Title = "rentenix";
            Width = 800;
            Height = 600;

            var state = new StackPanel { Orientation = Orientation.Horizontal, DataContext = _connectModel };
            var light = new Ellipse { Width = 12, Height = 12, Margin = new Thickness(4) };
            light.SetBinding(Shape.FillProperty, "ConnectionStateColor");
            var tip = new TextBlock { Margin = new Thickness(4) };
            tip.SetBinding(TextBlock.TextProperty, "ConnectionStateTip");
            var error = new TextBlock { Margin = new Thickness(4) };
            error.SetBinding(TextBlock.TextProperty, "Error");
            state.Children.Add(light);
            state.Children.Add(tip);
            state.Children.Add(error);

            var panel = new DockPanel();
            DockPanel.SetDock(state, Dock.Bottom);
            panel.Children.Add(state);
            panel.Children.Add(_content);
            Content = panel;

            _mainView.SelectedViewEvent += MainView_SelectedViewEvent;
            _content.Content = _mainView;
        }

        public void Connect(AlleRixDispatcherOffice office)
        {
            _connectModel.TryConnectToServer(office);
        }

        private void MainView_SelectedViewEvent(object sender, EventArgs e)
        {
            var view = sender as FrameworkElement;
            if (view == null) return;
            var viewModel = view.DataContext as BaseViewModel;
            if (viewModel != null)
                viewModel.CloseEvent += (s, args) => _content.Content = _mainView;
            _content.Content = view;
        }
    }
}
