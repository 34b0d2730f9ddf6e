/*
 * Modal dialog that collects a signed amount and an optional date for a contractor balance
 * correction, which the caller reads through Sum and Date after the dialog closes with OK. The
 * date picker starts at the date part of Clock.DBDateTimeLast and is disabled whenever the now
 * checkbox is ticked. OK only closes the dialog once the amount text parses as a number.
 */
using cyvadex.core.Utils;
using System;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public partial class FormContractorCorrectBalance : DevComponents.DotNetBar.Office2007Form
    {
        public FormContractorCorrectBalance()
        {
            InitializeComponent();

            InitControls();
        }

        private void InitControls()
        {
            // Без текста-подсказки в поле даты
            dateTimeInput_Date.WatermarkText = "";

            // Текущая дата
            DateTime b = Clock.DBDateTimeLast;
            b = b.Date;
            // The time of day is dropped first, so the initial value is midnight of that day.
            dateTimeInput_Date.ValueObject = b;
            // Текущая дата отключена по умолчанию
            checkBoxX_Now.Checked = false;

            textBoxX_Sum.KeyPress += new KeyPressEventHandler(textBoxX_Sum_KeyPress);
        }

        private void textBoxX_Sum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Anything other than minus, a digit, the provider's decimal separator or backspace is
            // swallowed. This only filters typed keys, so text such as 1-2 can still be entered,
            // and Sum then rejects it.
            if ("-0123456789".Contains(e.KeyChar.ToString()) == false)
            {
                if (e.KeyChar.ToString() != Global.Provider.NumberDecimalSeparator)
                {
                    if (e.KeyChar.ToString() != "\b")
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
        }
        
        private void button_OK_Click(object sender, EventArgs e)
        {
            // A missing or unparsable amount keeps the dialog open and returns focus to the amount
            // box.
            if (Sum.HasValue == false)
            {
                textBoxX_Sum.Focus();
                return;
            }

            // Setting DialogResult closes the modal dialog. Cancel needs no handler because the
            // designer makes buttonX_Cancel the CancelButton.
            DialogResult = DialogResult.OK;
        }

        private void checkBoxX_Now_CheckedChanged(object sender, EventArgs e)
        {
            dateTimeInput_Date.Enabled = !checkBoxX_Now.Checked;
        }

        public DateTime? Date
        {
            get
            {
                // Returns null while the checkbox is ticked, otherwise the picker's value, so
                // callers must handle both cases.
                return (checkBoxX_Now.Checked) ? null : ((DateTime?)dateTimeInput_Date.ValueObject);
            }
        }

        public double? Sum
        {
            get
            {
                double v;
                if (double.TryParse(textBoxX_Sum.Text, out v))
                {
                    return v;
                }
                return null;
            }
        }

        private void FormContractorCorrectBalance_Shown(object sender, EventArgs e)
        {
            dateTimeInput_Date.Focus();
        }        
    }
}
