/*
 * Shows a modal dialog where the user either picks a date and time or ticks the "now" box, in
 * which case Date returns null. Each constructor sets the caption and optional limits or format,
 * then InitControls seeds the editor with the day after Clock.DBDateTimeLast, raised to MinDate if
 * needed, and evaluates the OK button. Check_buttonX_OK runs at start-up, when the box toggles and
 * on every digit typed. When a maximum is set and the picked day equals the maximum's day, it also
 * moves the editor's input segment forward.
 */
using System;
using System.Windows.Forms;
using cyvadex.core.Utils;
using DevComponents.DotNetBar;

namespace CYVADEX.Forms
{
    public partial class FormChooseDate : Office2007Form
    {
        /// <summary>
        /// Flips on each digit typed while the selected day equals the day of MaxDate, and is reset
        /// to true on any other day or when Date is null.
        /// </summary>
        private bool _isFirstSymbol = true;
        private DateTime lastDate = DateTime.MinValue; //задаётся пустышкой, чтобы в первый раз не вызывалась анимация

        /// <summary>
        /// Null means the "now" box is checked; otherwise this is the editor's current ValueObject.
        /// </summary>
        public DateTime? Date
        {
            get
            {
                if (checkBoxX_Now.Checked) return null;
                return (DateTime?)dateTimeInput_Date.ValueObject;
            }
        }

        public FormChooseDate(string sCaption)
        {
            InitializeComponent();
            Text = sCaption;

            InitControls();
        }

        public FormChooseDate(string sCaption, bool bNowVisible, DateTime dtMinDate, string _sCustomFormat)
        {
            InitializeComponent();
            Text = sCaption;
            checkBoxX_Now.Visible = bNowVisible;
            dateTimeInput_Date.MinDate = dtMinDate;
            dateTimeInput_Date.CustomFormat = _sCustomFormat;

            InitControls();
        }

        public FormChooseDate(string sCaption, bool bNowVisible, DateTime dtMinDate, DateTime dtMaxDate, string sCustomFormat = null)
        {
            InitializeComponent();
            Text = sCaption;
            checkBoxX_Now.Visible = bNowVisible;
            lastDate = dtMinDate;
            dateTimeInput_Date.MinDate = dtMinDate;
            // MaxDate is set one minute before the limit passed in, so a limit of 18:00 lets the
            // user pick at most 17:59 on that day.
            dateTimeInput_Date.MaxDate = dtMaxDate.Subtract(new TimeSpan(0, 1, 0));
            // Without a format argument, the format loaded from the designer resources stays in
            // place.
            if (!string.IsNullOrEmpty(sCustomFormat)) dateTimeInput_Date.CustomFormat = sCustomFormat;

            InitControls();
        }

        private void InitControls()
        {
            dateTimeInput_Date.WatermarkText = "";

            // Starts from midnight of the day after the last database time: a last time of 15:30
            // gives 00:00 of the next day.
            var dt = Clock.DBDateTimeLast.AddDays(1).Date;
            if (dt < dateTimeInput_Date.MinDate) dt = dateTimeInput_Date.MinDate;

            dateTimeInput_Date.ValueObject = dt;
            Check_buttonX_OK();
        }

        #region Events

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; Cancel closes through the DialogResult
            // assigned to it in the designer.
            DialogResult = DialogResult.OK;
        }

        private void checkBoxX_Now_CheckedChanged(object sender, EventArgs e)
        {
            // While the box is checked Date is null, and both branches of Check_buttonX_OK then
            // enable OK.
            dateTimeInput_Date.Enabled = !checkBoxX_Now.Checked;
            Check_buttonX_OK();
        }

        private void FormChooseDate_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


        #endregion

        private void Check_buttonX_OK()
        {
            // With no upper limit, OK requires a value strictly later than the last database time,
            // and no segment jumping is done.
            if (dateTimeInput_Date.MaxDate == DateTime.MaxValue) //не обрабатывем, если нет лимита на максимальную дату
            {
                buttonX_OK.Enabled = !Date.HasValue || Date.Value > Clock.DBDateTimeLast;
                return;
            }

            if (Date.HasValue)
            {
                // Only the calendar day is compared here; the hour and minute checks below decide
                // the jumps.
                if (Date.Value.Date == dateTimeInput_Date.MaxDate.Date)//если выбранная дата равна максимально допустимой дате.
                {
                    //проверяем первый символ
                    if (!_isFirstSymbol || dateTimeInput_Date.MaxDate.Hour < 10 && dateTimeInput_Date.MaxDate.Hour != Date.Value.TimeOfDay.Hours)//для того, чтобы при вводе первого символа не переключался сегмент
                    {
                        dateTimeInput_Date.Visible = false; //этот вызов, потому что после вычиления обработчиком _isFirstSymbol фокус почему-то куда-то перемещается
                        dateTimeInput_Date.Visible = true;
                        dateTimeInput_Date.Focus();         //поэтому, чтобы фокус вернулся везде, и вызывается этот метод и фокус.
                        dateTimeInput_Date.SelectNextInputField();//после первого символа фокус не перемещается дальше, поэтому программно.
                        dateTimeInput_Date.SelectNextInputField();
                        dateTimeInput_Date.SelectNextInputField();//пропускаем сегмент :
                        dateTimeInput_Date.SelectNextInputField();
                    }

                    //проверяем второй символ.
                    if (!_isFirstSymbol || dateTimeInput_Date.MaxDate.Hour == Date.Value.TimeOfDay.Hours && dateTimeInput_Date.MaxDate.Minute < 10)
                    {
                        // Runs when MaxDate's hour equals the selected hour and its minute is
                        // below 10, or on any digit typed while _isFirstSymbol is false.
                        dateTimeInput_Date.Visible = false;
                        dateTimeInput_Date.Visible = true;
                        dateTimeInput_Date.Focus();
                        dateTimeInput_Date.SelectNextInputField();
                        dateTimeInput_Date.SelectNextInputField();
                        dateTimeInput_Date.SelectNextInputField();
                        dateTimeInput_Date.SelectNextInputField();
                    }

                    // When _isFirstSymbol is false, both blocks above run no matter what the hours
                    // and minutes are.
                    _isFirstSymbol = !_isFirstSymbol;
                }
                else
                    _isFirstSymbol = true;
            }
            else
                _isFirstSymbol = true;
           

            // With a limit set, OK stays enabled for null or for any value up to MaxDate,
            // including its last minute.
            buttonX_OK.Enabled = !Date.HasValue || Date.Value <= dateTimeInput_Date.MaxDate;
        }

        private void dateTimeInput_Date_ValueChanged(object sender, EventArgs e)
        {
            if (Date.HasValue)
            {
                if (Date.Value.Date != lastDate.Date) //запускаем анимацию только в том случае если пользователь поменял календарную дату
                {
                    dateTimeInput_Date.Visible = false;
                    dateTimeInput_Date.Visible = true;
                    dateTimeInput_Date.Focus();
                    // The whole value is stored, but only its day is compared on the next change.
                    lastDate = Date.Value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void dateTimeInput_Date_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits re-run the check, so other keys leave _isFirstSymbol and the OK button
            // unchanged.
            if (char.IsNumber(e.KeyChar))
                Check_buttonX_OK();
        }
    }
}
