using System;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The caller's line prefix and number that the call emulation (FMain, Scroll Lock in a test
    /// build) rings with; OK keeps what was typed.
    /// </summary>
    public class InputPhoneForm : Form
    {
        public static string prefix = "";
        public static string phone = "";

        private readonly TextBox tB_Prefix = new TextBox { Left = 90, Top = 12, Width = 150 };
        private readonly TextBox tB_Phone = new TextBox { Left = 90, Top = 40, Width = 150 };

        public InputPhoneForm()
        {
            Text = "Phone";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(252, 104);
            Button bOK = new Button { Text = "OK", Left = 84, Top = 70, DialogResult = DialogResult.OK };
            Button bCancel = new Button { Text = "Cancel", Left = 165, Top = 70, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Prefix", Left = 12, Top = 15, Width = 75 }, tB_Prefix,
                new Label { Text = "Phone", Left = 12, Top = 43, Width = 75 }, tB_Phone, bOK, bCancel
            });
            AcceptButton = bOK;
            CancelButton = bCancel;
            tB_Prefix.Text = prefix;
            tB_Phone.Text = phone;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                prefix = tB_Prefix.Text.Trim();
                phone = tB_Phone.Text.Trim();
            }
            base.OnFormClosed(e);
        }
    }
}
