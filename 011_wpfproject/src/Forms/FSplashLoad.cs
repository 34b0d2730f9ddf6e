using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace wpf_project.Forms
{
    /// <summary>
    /// A small borderless "loading" window laid over a part of a WinForms screen while that part
    /// waits for the server (FormDriverCard: 1 accounts, 2 photo, 3 tables). The caller places it
    /// in screen coordinates (GetControlAbsoluteLocation) and shows and hides it.
    /// </summary>
    public class FSplashLoad : Window
    {
        public int Kind { get; private set; }

        public FSplashLoad(int kind)
        {
            Kind = kind;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            WindowStartupLocation = WindowStartupLocation.Manual;
            Content = new ProgressBar { IsIndeterminate = true, Minimum = 0, Maximum = 1, Opacity = 0.8 };
        }

        /// <summary>
        /// The control's top-left corner in screen coordinates.
        /// </summary>
        public static System.Drawing.Point GetControlAbsoluteLocation(System.Windows.Forms.Control control)
        {
            return control.PointToScreen(System.Drawing.Point.Empty);
        }
    }
}
