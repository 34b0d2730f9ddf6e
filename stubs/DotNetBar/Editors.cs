// Stand-in for DevComponents Editors: input buttons, combo items, the integer input and the date/time input.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>Settings of one of an input control's buttons; when tied to a real button it shows them.</summary>
    public class InputButtonSettings
    {
        private readonly Button button;
        private string text;
        private Image image;
        private bool visible;
        private bool enabled = true;

        public InputButtonSettings() { }
        internal InputButtonSettings(Button button) { this.button = button; }

        public int DisplayPosition { get; set; }
        public eShortcut Shortcut { get; set; }
        public string Text { get { return text; } set { text = value; if (button != null) button.Text = value; } }
        public Image Image { get { return image; } set { image = value; if (button != null) button.Image = value; } }
        public bool Visible { get { return visible; } set { visible = value; if (button != null) button.Visible = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; if (button != null) button.Enabled = value; } }
    }

    /// <summary>An item of a combo box: shown by its <see cref="Text"/>.</summary>
    public class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }

        public string Text { get; set; }
        public FontStyle FontStyle { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text ?? ""; }
    }

    /// <summary>
    /// An integer input: <see cref="Value"/> is an int between <see cref="MinValue"/> and <see cref="MaxValue"/>;
    /// <see cref="ValueObject"/> is null while the box is empty.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        private bool empty;

        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            DecimalPlaces = 0;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool AutoOverwrite { get; set; }
        public bool ShowUpDown { get; set; } = true;

        public event EventHandler ValueObjectChanged;

        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }

        public new int Value
        {
            get { return empty ? 0 : (int)base.Value; }
            set { empty = false; base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); UpdateEditText(); }
        }

        public object ValueObject
        {
            get { return empty ? null : (object)(int)base.Value; }
            set
            {
                if (value == null) { empty = true; Text = ""; ValueObjectChanged?.Invoke(this, EventArgs.Empty); }
                else Value = Convert.ToInt32(value);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            empty = false;
            base.OnValueChanged(e);
            ValueObjectChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Text.Trim().Length == 0 && !empty) { empty = true; ValueObjectChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void UpdateEditText()
        {
            if (!empty) base.UpdateEditText();
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    /// <summary>The calendar of a <see cref="DateTimeInput"/>: display settings only.</summary>
    public class MonthCalendarItem
    {
        public DateTime[] AnnuallyMarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MonthlyMarkedDates { get; set; } = new DateTime[0];
        public DayOfWeek[] WeeklyMarkedDays { get; set; } = new DayOfWeek[0];
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public string Category { get; set; }
        public object CommandParameter { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public string Tooltip { get; set; }
        public object Tag { get; set; }
        public string[] DayNames { get; set; }
        public DateTime DisplayMonth { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
    }

    /// <summary>
    /// A date/time input, empty until a date is given. <see cref="ValueObject"/> is the date, or null while the input is empty (emptied by
    /// setting null, or by unticking its check box); <see cref="Value"/> is the date itself.
    /// </summary>
    public class DateTimeInput : DateTimePicker, System.ComponentModel.ISupportInitialize
    {
        private bool empty = true;
        private bool allowEmptyState = true;
        private eDateTimePickerFormat format = eDateTimePickerFormat.Short;
        private string customFormat;

        public DateTimeInput()
        {
            ApplyFormat();
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public eDotNetBarStyle Style { get; set; }
        /// <summary>An input that may not be empty shows its date from the start.</summary>
        public bool AllowEmptyState
        {
            get { return allowEmptyState; }
            set { allowEmptyState = value; if (!value && empty) { empty = false; ApplyFormat(); } }
        }
        public bool AutoSelectDate { get; set; }
        public string SelectNextInputCharacters { get; set; }
        public string WatermarkText { get; set; }

        public event EventHandler ValueObjectChanged;
        public event EventHandler LockUpdateChanged;

        public new eDateTimePickerFormat Format
        {
            get { return format; }
            set { format = value; ApplyFormat(); }
        }

        public new string CustomFormat
        {
            get { return customFormat; }
            set { customFormat = value; ApplyFormat(); }
        }

        private DateTime minDate = DateTimePicker.MinimumDateTime;
        private DateTime maxDate = DateTimePicker.MaximumDateTime;

        /// <summary>The earliest date; the picker underneath keeps to the range it can show.</summary>
        public new DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; base.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value > base.MaxDate ? base.MaxDate : value; }
        }

        /// <summary>The latest date; the picker underneath keeps to the range it can show.</summary>
        public new DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; base.MaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value < base.MinDate ? base.MinDate : value; }
        }

        /// <summary>The tick of the check box shown by <see cref="DateTimePicker.ShowCheckBox"/>.</summary>
        public bool LockUpdateChecked
        {
            get { return Checked; }
            set { Checked = value; CheckLockChange(); }
        }

        public bool IsEmpty { get { return empty || (ShowCheckBox && !Checked); } }

        public new DateTime Value
        {
            get { return base.Value; }
            set
            {
                bool was = empty;
                empty = false;
                base.Value = value < base.MinDate ? base.MinDate : value > base.MaxDate ? base.MaxDate : value;
                if (was) { ApplyFormat(); ValueObjectChanged?.Invoke(this, EventArgs.Empty); }
            }
        }

        /// <summary>An empty text empties the input (as AllowEmptyState lets it), other text is read as a date.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrWhiteSpace(value) && AllowEmptyState) ValueObject = null;
                else base.Text = value;
            }
        }

        public object ValueObject
        {
            get { return IsEmpty ? null : (object)base.Value; }
            set
            {
                if (value == null)
                {
                    if (!AllowEmptyState) return;
                    empty = true;
                    ApplyFormat();
                    ValueObjectChanged?.Invoke(this, EventArgs.Empty);
                }
                else Value = (DateTime)value;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Moves the caret to the next part of the date (as the right arrow key does).</summary>
        public void SelectNextInputField()
        {
            OnKeyDown(new KeyEventArgs(Keys.Right));
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            bool was = empty;
            empty = false;
            if (was) ApplyFormat();
            base.OnValueChanged(eventargs);
            ValueObjectChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (AllowEmptyState && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && e.Modifiers == Keys.None && format != eDateTimePickerFormat.Custom)
            {
                ValueObject = null;
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        private void ApplyFormat()
        {
            if (empty)
            {
                base.Format = DateTimePickerFormat.Custom;
                base.CustomFormat = " ";
                return;
            }
            switch (format)
            {
                case eDateTimePickerFormat.Long:
                case eDateTimePickerFormat.LongDate:
                    base.Format = DateTimePickerFormat.Long; break;
                case eDateTimePickerFormat.ShortTime:
                case eDateTimePickerFormat.LongTime:
                    base.Format = DateTimePickerFormat.Time; break;
                // a custom format without a pattern shows the short date (as .NET's picker does; mono's shows nothing)
                case eDateTimePickerFormat.Custom when !string.IsNullOrEmpty(customFormat):
                    base.Format = DateTimePickerFormat.Custom;
                    base.CustomFormat = customFormat;
                    break;
                default:
                    base.Format = DateTimePickerFormat.Short; break;
            }
        }

        /// <summary>Raised when the check box's tick changes.</summary>
        protected virtual void OnLockUpdateChanged(EventArgs e) { LockUpdateChanged?.Invoke(this, e); }

        private bool lastChecked = true;

        protected override void OnValidated(EventArgs e) { base.OnValidated(e); CheckLockChange(); }
        protected override void OnMouseUp(MouseEventArgs mevent) { base.OnMouseUp(mevent); CheckLockChange(); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); CheckLockChange(); }

        private void CheckLockChange()
        {
            if (!ShowCheckBox || Checked == lastChecked) return;
            lastChecked = Checked;
            OnLockUpdateChanged(EventArgs.Empty);
            ValueObjectChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
