using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.Core.Interfaces;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// The office's card in FObjectProperty (EnumDBObjectType.OT_OFFICE): name, short name, city,
    /// phone prefix and local phone, edited on the office object FObjectProperty hands in and
    /// saves; each change is reported through OnChanged (changed, correct), as in the other
    /// property panels.
    /// </summary>
    public class UC_OfficeProperty : UserControl, IProperty
    {
        public event EH_ObjectProperty_OnChange OnChanged;
        public event EH_Complete OnComplete;
        public event KeyEventHandler KeyDownEventHandler;
        public event KeyEventHandler KeyUpEventHandler;

        private TextBox textBox_Name;
        private TextBox textBox_ShortName;
        private ComboBox comboBox_City;
        private TextBox textBox_PhonePrefix;
        private TextBox textBox_LocalPhone;
        private bool bSmartChange;
        private bool _isReadOnly = true;
        private Office stOffice;

        public UC_OfficeProperty()
        {
            InitializeComponent();
            textBox_Name.Tag = EnumOfficeProperties.Name;
            textBox_ShortName.Tag = EnumOfficeProperties.ShortName;
            comboBox_City.Tag = EnumOfficeProperties.CityId;
            textBox_PhonePrefix.Tag = EnumOfficeProperties.PhonePrefix;
            textBox_LocalPhone.Tag = EnumOfficeProperties.LocalPhone;
            foreach (Control control in new Control[] { textBox_Name, textBox_ShortName, comboBox_City, textBox_PhonePrefix, textBox_LocalPhone })
            {
                control.KeyDown += _OnPropertyKeyDown;
                control.KeyUp += (sender, e) => { if (KeyUpEventHandler != null) KeyUpEventHandler(sender, e); };
            }
            textBox_Name.TextChanged += _onPropertyChange;
            textBox_ShortName.TextChanged += _onPropertyChange;
            comboBox_City.SelectedIndexChanged += _onPropertyChange;
            textBox_PhonePrefix.TextChanged += _onPropertyChange;
            textBox_LocalPhone.TextChanged += _onPropertyChange;
            Init();
        }

        public void Init()
        {
            comboBox_City.Items.Clear();
            foreach (City city in ListAllowableCity.Get().OrderBy(c => c.ToString()))
                comboBox_City.Items.Add(city);
        }

        public string Caption
        {
            get { return App._T_Options.PR_CN_OFFICE_CAPTION; }
        }

        public bool IsChanged
        {
            get { return stOffice != null && ListOffice.IsModifyProperty(stOffice); }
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
            stOffice = cyvadexObject as Office;
            _isReadOnly = isReadOnly || stOffice == null;
            textBox_Name.Text = stOffice == null ? "" : stOffice.Name;
            textBox_ShortName.Text = stOffice == null ? "" : stOffice.ShortName;
            comboBox_City.SelectedItem = stOffice == null ? null : comboBox_City.Items.OfType<City>().FirstOrDefault(c => c.Id == stOffice.CityId);
            textBox_PhonePrefix.Text = stOffice == null ? "" : stOffice.PhonePrefix;
            textBox_LocalPhone.Text = stOffice == null ? "" : stOffice.LocalPhone;
            foreach (Control control in Controls)
                if (control is TextBox)
                    ((TextBox)control).ReadOnly = _isReadOnly;
            comboBox_City.Enabled = !_isReadOnly;
            InitDefaultColors();
            bSmartChange = false;
        }

        public void InitDefaultColors()
        {
            foreach (Control control in Controls)
                if (control.Tag is EnumOfficeProperties)
                    SetControlColors(control, stOffice == null || ListOffice.IsCorrectProperty(stOffice, (EnumOfficeProperties)control.Tag),
                        stOffice != null && ListOffice.IsModifyProperty(stOffice, (EnumOfficeProperties)control.Tag));
        }

        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            Control control = (Control)sender;
            control.BackColor = isCorrect ? App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT : App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            control.Font = new Font(control.Font, isModify ? FontStyle.Bold : FontStyle.Regular);
        }

        public void SetFocus(bool isFirstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            textBox_Name.Focus();
            if (isSelectFirstControl)
                textBox_Name.SelectAll();
        }

        private void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange || stOffice == null)
                return;
            switch ((EnumOfficeProperties)((Control)sender).Tag)
            {
                case EnumOfficeProperties.Name: stOffice.Name = textBox_Name.Text; break;
                case EnumOfficeProperties.ShortName: stOffice.ShortName = textBox_ShortName.Text; break;
                case EnumOfficeProperties.CityId: stOffice.CityId = comboBox_City.SelectedItem is City ? ((City)comboBox_City.SelectedItem).Id : ""; break;
                case EnumOfficeProperties.PhonePrefix: stOffice.PhonePrefix = textBox_PhonePrefix.Text; break;
                case EnumOfficeProperties.LocalPhone: stOffice.LocalPhone = textBox_LocalPhone.Text; break;
            }
            if (IsValidate)
                SetControlColors(sender, ListOffice.IsCorrectProperty(stOffice, (EnumOfficeProperties)((Control)sender).Tag),
                    ListOffice.IsModifyProperty(stOffice, (EnumOfficeProperties)((Control)sender).Tag));
            if (OnChanged != null)
                OnChanged(ListOffice.IsModifyProperty(stOffice), ListOffice.IsCorrectProperty(stOffice));
        }

        /// <summary>
        /// Enter moves to the next field; F9 saves when the office is correct, as in the other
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
            textBox_Name = new TextBox();
            textBox_ShortName = new TextBox();
            comboBox_City = new ComboBox();
            textBox_PhonePrefix = new TextBox();
            textBox_LocalPhone = new TextBox();
            SuspendLayout();
            Control[] fields = { textBox_Name, textBox_ShortName, comboBox_City, textBox_PhonePrefix, textBox_LocalPhone };
            string[] captions = { "Name", "Short name", "City", "Phone prefix", "Local phone" };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(8, 11 + i * 28), Size = new Size(110, 16) });
                fields[i].Location = new Point(120, 8 + i * 28);
                fields[i].Size = new Size(220, 20);
                fields[i].TabIndex = i;
                Controls.Add(fields[i]);
            }
            comboBox_City.DropDownStyle = ComboBoxStyle.DropDownList;
            Size = new Size(350, 150);
            ResumeLayout(false);
        }
    }
}
