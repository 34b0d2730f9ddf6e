using System;
using System.Drawing;
using System.Windows.Forms;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Locks a client's phone (UC_ContractorProperty): the lock's end date, if any, and its reason.
    /// OK confirms; the caller sends the lock (ListContractorPhone.Lock).
    /// </summary>
    public class FLockContractor : Form
    {
        private CheckBox checkBox_DateLock;
        private DateTimePicker dateTimePicker_DateLock;
        private TextBox tB_LockDescription;
        private Button b_OK;
        private Button b_Cancel;

        public FLockContractor()
        {
            InitializeComponent();
            dateTimePicker_DateLock.Value = DateTime.Today.AddDays(1);
        }

        /// <summary>
        /// The date the lock ends; null locks with no end.
        /// </summary>
        public DateTime? prpDateLock
        {
            get { return checkBox_DateLock.Checked ? dateTimePicker_DateLock.Value : (DateTime?)null; }
        }

        public string prpDescription
        {
            get { return tB_LockDescription.Text.Trim(); }
        }

        private void checkBox_DateLock_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker_DateLock.Enabled = checkBox_DateLock.Checked;
        }

        private void InitializeComponent()
        {
            checkBox_DateLock = new CheckBox();
            dateTimePicker_DateLock = new DateTimePicker();
            tB_LockDescription = new TextBox();
            b_OK = new Button();
            b_Cancel = new Button();
            SuspendLayout();
            checkBox_DateLock.Location = new Point(12, 12);
            checkBox_DateLock.Size = new Size(150, 20);
            checkBox_DateLock.Text = CommonStrings.PHONE_LOCK;
            checkBox_DateLock.TabIndex = 0;
            checkBox_DateLock.CheckedChanged += checkBox_DateLock_CheckedChanged;
            dateTimePicker_DateLock.Location = new Point(168, 12);
            dateTimePicker_DateLock.Size = new Size(204, 20);
            dateTimePicker_DateLock.Format = DateTimePickerFormat.Short;
            dateTimePicker_DateLock.Enabled = false;
            dateTimePicker_DateLock.TabIndex = 1;
            Label label_Description = new Label { Location = new Point(12, 42), Size = new Size(360, 16), Text = CommonStrings.COMMENT };
            tB_LockDescription.Location = new Point(12, 62);
            tB_LockDescription.Size = new Size(360, 60);
            tB_LockDescription.Multiline = true;
            tB_LockDescription.TabIndex = 2;
            b_OK.Location = new Point(216, 132);
            b_OK.Size = new Size(75, 23);
            b_OK.Text = CommonStrings.YES;
            b_OK.DialogResult = DialogResult.OK;
            b_OK.TabIndex = 3;
            b_Cancel.Location = new Point(297, 132);
            b_Cancel.Size = new Size(75, 23);
            b_Cancel.Text = CommonStrings.CANCEL;
            b_Cancel.DialogResult = DialogResult.Cancel;
            b_Cancel.TabIndex = 4;
            ClientSize = new Size(384, 167);
            Controls.AddRange(new Control[] { checkBox_DateLock, dateTimePicker_DateLock, label_Description, tB_LockDescription, b_OK, b_Cancel });
            Text = CommonStrings.PHONE_LOCK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = b_OK;
            CancelButton = b_Cancel;
            ResumeLayout(false);
        }
    }
}
