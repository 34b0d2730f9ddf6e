/*
 * Modal yes/no dialog whose message and button captions come from the constructor. Accept sets
 * DialogResult to true and decline sets it to false, then the window closes. A caller of
 * ShowDialog reads the user's choice from the return value.
 */
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.Forms
{
    /// <summary>
    /// Interaction logic for StyledConfirmationDialog.xaml
    /// </summary>
    public partial class StyledConfirmationDialog : Window
    {
        public StyledConfirmationDialog(string Message, string AcceptButtonContent, string DeclineButtonContent)
        {
            InitializeComponent();

            txtMessage.Text = Message;
            btnAccept.Content = AcceptButtonContent;
            btnDecline.Content = DeclineButtonContent;
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void btnDecline_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

    }
}
