using System;
using System.Drawing;
using System.Windows.Forms;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The confirmation dialogs that show what they act on and take a free-text reason
    /// (Description): Yes confirms, and the caller sends the command.
    /// </summary>
    public class FormDescriptionDialog : Form
    {
        private Label label_Info;
        private TextBox tB_Description;
        private Button b_Yes;
        private Button b_No;

        protected FormDescriptionDialog(string _sCaption, string _sInfo)
        {
            InitializeComponent();
            Text = _sCaption;
            label_Info.Text = _sInfo;
        }

        /// <summary>
        /// The reason typed, trimmed; empty when none.
        /// </summary>
        public string Description
        {
            get { return tB_Description.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            label_Info = new Label();
            tB_Description = new TextBox();
            b_Yes = new Button();
            b_No = new Button();
            SuspendLayout();
            label_Info.Location = new Point(12, 9);
            label_Info.Size = new Size(360, 36);
            label_Info.Name = "label_Info";
            Label label_Description = new Label { Location = new Point(12, 50), Size = new Size(360, 16), Text = CommonStrings.COMMENT };
            tB_Description.Location = new Point(12, 70);
            tB_Description.Size = new Size(360, 60);
            tB_Description.Multiline = true;
            tB_Description.Name = "tB_Description";
            tB_Description.TabIndex = 0;
            b_Yes.Location = new Point(216, 140);
            b_Yes.Size = new Size(75, 23);
            b_Yes.Text = CommonStrings.YES;
            b_Yes.DialogResult = DialogResult.Yes;
            b_Yes.TabIndex = 1;
            b_No.Location = new Point(297, 140);
            b_No.Size = new Size(75, 23);
            b_No.Text = CommonStrings.CANCEL;
            b_No.DialogResult = DialogResult.No;
            b_No.TabIndex = 2;
            ClientSize = new Size(384, 175);
            Controls.AddRange(new Control[] { label_Info, label_Description, tB_Description, b_Yes, b_No });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = b_Yes;
            CancelButton = b_No;
            ResumeLayout(false);
        }
    }
}
