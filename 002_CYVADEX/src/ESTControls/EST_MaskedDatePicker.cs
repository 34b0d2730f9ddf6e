using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Date typed into a mask made from CustomFormat (default "dd.MM.yyyy": "00.00.0000").
    /// Value is DateTime.MinValue while the date is empty or not complete. Enter reports the
    /// choice (evChoiceComplete with whether the text is a date); Escape reverts the edit.
    /// </summary>
    public class EST_MaskedDatePicker : MaskedTextBox, _I_EST_Control
    {
        private string sCustomFormat;
        private string sTextOnEnter = "";

        public event _EH_ControlChoiceComplete evChoiceComplete;

        public EST_MaskedDatePicker()
        {
            // the screens lay it on their panels with a transparent back colour
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            CustomFormat = "dd.MM.yyyy";
        }

        public string TextHint { get; set; } = "";

        // the patterns the form hands over, as to EST_TextBox; the mask itself follows CustomFormat
        public System.Collections.Generic.List<cyvadex.core.Data.PhoneNumberPattern> PhList { get; set; }

        public int MaxTextCount
        {
            get { return MaxLength; }
            set { MaxLength = value; }
        }

        public string CustomFormat
        {
            get { return sCustomFormat; }
            set
            {
                DateTime dtValue = Value;
                sCustomFormat = string.IsNullOrEmpty(value) ? "dd.MM.yyyy" : value;
                var sbMask = new StringBuilder();
                foreach (char c in sCustomFormat)
                    sbMask.Append(char.IsLetter(c) ? '0' : c == '.' || c == ':' || c == '/' ? '\\' + c.ToString() : c.ToString());
                Mask = sbMask.ToString();
                Value = dtValue;
            }
        }

        public DateTime Value
        {
            get
            {
                DateTime dt;
                if (sCustomFormat != null && MaskCompleted &&
                    DateTime.TryParseExact(Text, sCustomFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    return dt;
                return DateTime.MinValue;
            }
            set
            {
                Text = value == DateTime.MinValue ? "" : value.ToString(sCustomFormat, CultureInfo.InvariantCulture);
            }
        }

        public bool IsChanged
        {
            get { return Text != sTextOnEnter; }
        }

        public void Cancel()
        {
            Text = sTextOnEnter;
        }

        /// <summary>
        /// Opens a calendar under the field; the day chosen there becomes the value (its time of
        /// day kept).
        /// </summary>
        public void _DropDown()
        {
            var dtOld = Value;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (dtOld != DateTime.MinValue) calendar.SetDate(dtOld);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            calendar.DateSelected += (s, e) =>
            {
                Value = e.Start.Date + (dtOld == DateTime.MinValue ? TimeSpan.Zero : dtOld.TimeOfDay);
                dropDown.Close();
                Focus();
            };
            dropDown.Show(this, new System.Drawing.Point(0, Height));
        }

        protected override void OnEnter(EventArgs e)
        {
            sTextOnEnter = Text;
            base.OnEnter(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                evChoiceComplete?.Invoke(this, Value != DateTime.MinValue || MaskedTextProvider.AssignedEditPositionCount == 0);
            }
            else if (e.KeyCode == Keys.Escape && IsChanged)
            {
                Cancel();
                e.Handled = true;
            }
        }
    }
}
