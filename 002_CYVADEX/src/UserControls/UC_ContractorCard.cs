using System;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Data;
using CYVADEX.Core.Interfaces;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// A client's card in FObjectProperty (EnumDBObjectType.OT_CONTRACTOR_CARD): the card number
    /// and its owner, edited on the card object FObjectProperty hands in and saves
    /// (ListContractorCard.Update). A changed field is shown bold; a card needs its number.
    /// </summary>
    public class UC_ContractorCard : UserControl, IProperty
    {
        public event EH_ObjectProperty_OnChange OnChanged;
        public event EH_Complete OnComplete;
        public event KeyEventHandler KeyDownEventHandler;
        public event KeyEventHandler KeyUpEventHandler;

        private TextBox textBox_CardNum;
        private TextBox textBox_LastName;
        private TextBox textBox_FirstName;
        private TextBox textBox_MiddleName;
        private TextBox textBox_BirthDate;
        private bool bSmartChange;
        private bool _isReadOnly = true;
        private ContractorCard stCard;
        private ContractorCard stCardOrig;

        public UC_ContractorCard()
        {
            InitializeComponent();
            foreach (TextBox textBox in new[] { textBox_CardNum, textBox_LastName, textBox_FirstName, textBox_MiddleName, textBox_BirthDate })
            {
                textBox.TextChanged += _onPropertyChange;
                textBox.KeyDown += _OnPropertyKeyDown;
                textBox.KeyUp += (sender, e) => { if (KeyUpEventHandler != null) KeyUpEventHandler(sender, e); };
            }
        }

        public void Init()
        {
        }

        public string Caption
        {
            get { return App._T_Options.CN_CONTRACTOR_CARD_NUMBER.Name; }
        }

        public bool IsChanged
        {
            get { return stCard != null && (stCard.CardNum != stCardOrig.CardNum || stCard.OwnerLastName != stCardOrig.OwnerLastName
                || stCard.OwnerFirstName != stCardOrig.OwnerFirstName || stCard.OwnerMiddleName != stCardOrig.OwnerMiddleName
                || stCard.OwnerBDFormatted != stCardOrig.OwnerBDFormatted); }
        }

        private bool IsCorrect
        {
            get { return stCard != null && (!string.IsNullOrEmpty(stCard.Id) || stCard.CardNum.Trim().Length > 0); }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public bool IsValidate { get; set; } = true;

        public void InitProperties(EST_BASE cyvadexObject)
        {
            InitProperties(cyvadexObject, false);
        }

        public void InitProperties(EST_BASE cyvadexObject, bool isReadOnly)
        {
            bSmartChange = true;
            stCard = cyvadexObject as ContractorCard;
            stCardOrig = stCard == null ? null : (ContractorCard)stCard.CopyOf();
            _isReadOnly = isReadOnly || stCard == null;
            textBox_CardNum.Text = stCard == null ? "" : stCard.CardNum;
            textBox_LastName.Text = stCard == null ? "" : stCard.OwnerLastName;
            textBox_FirstName.Text = stCard == null ? "" : stCard.OwnerFirstName;
            textBox_MiddleName.Text = stCard == null ? "" : stCard.OwnerMiddleName;
            textBox_BirthDate.Text = stCard == null ? "" : stCard.OwnerBDFormatted;
            // A saved card keeps its number (the server does not take a new one).
            textBox_CardNum.ReadOnly = _isReadOnly || (stCard != null && !string.IsNullOrEmpty(stCard.Id));
            textBox_LastName.ReadOnly = textBox_FirstName.ReadOnly = textBox_MiddleName.ReadOnly = textBox_BirthDate.ReadOnly = _isReadOnly;
            InitDefaultColors();
            bSmartChange = false;
        }

        public void InitDefaultColors()
        {
            foreach (Control control in Controls)
                if (control is TextBox)
                    SetControlColors(control, control != textBox_CardNum || IsCorrect || stCard == null, false);
        }

        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            Control control = (Control)sender;
            control.BackColor = isCorrect ? App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT : App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            control.Font = new Font(control.Font, isModify ? FontStyle.Bold : FontStyle.Regular);
        }

        public void SetFocus(bool isFirstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            TextBox first = textBox_CardNum.ReadOnly ? textBox_LastName : textBox_CardNum;
            first.Focus();
            if (isSelectFirstControl)
                first.SelectAll();
        }

        private void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange || stCard == null)
                return;
            TextBox textBox = (TextBox)sender;
            string orig;
            if (textBox == textBox_CardNum) { stCard.CardNum = textBox.Text; orig = stCardOrig.CardNum; }
            else if (textBox == textBox_LastName) { stCard.OwnerLastName = textBox.Text; orig = stCardOrig.OwnerLastName; }
            else if (textBox == textBox_FirstName) { stCard.OwnerFirstName = textBox.Text; orig = stCardOrig.OwnerFirstName; }
            else if (textBox == textBox_MiddleName) { stCard.OwnerMiddleName = textBox.Text; orig = stCardOrig.OwnerMiddleName; }
            else { stCard.OwnerBDFormatted = textBox.Text; orig = stCardOrig.OwnerBDFormatted; }
            if (IsValidate)
                SetControlColors(textBox, textBox != textBox_CardNum || IsCorrect, textBox.Text != orig);
            if (OnChanged != null)
                OnChanged(IsChanged, IsCorrect);
        }

        /// <summary>
        /// Enter moves to the next field; F9 saves when the card is correct, as in the other
        /// property panels.
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
            }
            else if (e.KeyCode == Keys.F9 && OnComplete != null)
            {
                StCompleted stCompleted = new StCompleted();
                OnComplete(stCompleted);
                if (stCompleted.IsCorrect)
                {
                    stCompleted.IsSave = true;
                    OnComplete(stCompleted);
                }
            }
            if (!e.Handled && KeyDownEventHandler != null)
                KeyDownEventHandler(sender, e);
        }

        private void InitializeComponent()
        {
            textBox_CardNum = new TextBox();
            textBox_LastName = new TextBox();
            textBox_FirstName = new TextBox();
            textBox_MiddleName = new TextBox();
            textBox_BirthDate = new TextBox();
            SuspendLayout();
            Control[] fields = { textBox_CardNum, textBox_LastName, textBox_FirstName, textBox_MiddleName, textBox_BirthDate };
            string[] captions = { "Card", "Last name", "First name", "Middle name", "Birth date" };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(8, 11 + i * 28), Size = new Size(110, 16) });
                fields[i].Location = new Point(120, 8 + i * 28);
                fields[i].Size = new Size(220, 20);
                fields[i].TabIndex = i;
                Controls.Add(fields[i]);
            }
            Size = new Size(350, 150);
            ResumeLayout(false);
        }
    }
}
