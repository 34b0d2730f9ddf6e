/*
 * Edits one contractor phone record through name boxes, a number box, an SMS opt-out check box and
 * a birth-date picker. InitProperties fills these controls from a ContractorPhone with
 * bSmartChange set, so filling them does not write back. After that, each user edit goes through
 * _onPropertyChange, which writes the value into the object, recolours the control through
 * _Validating and SetControlColors, and raises OnChanged. The key handlers turn Enter, Up and Down
 * into focus moves through SelectNextControl, which asks the host through OnComplete whether to
 * save at the end of the tabs. Handlers read stContractorPhone, so InitProperties has to run
 * before edits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.Core.Interfaces;
using CYVADEX.App;


namespace CYVADEX.UserControls
{
    public partial class UC_PhoneProperty : UserControl, IProperty
    {
        /// <summary>
        /// The constructor replaces this initial value: _InitDefaultSettings calls
        /// _InitROControls(true), and InitProperties later sets it from its argument.
        /// </summary>
        private bool _isReadOnly = !cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.CONTRACTOR_UPDATE);
        private bool _isValidate = true;
        /// <summary>
        /// While true, _onPropertyChange returns at once, so filling controls in code neither
        /// changes the object nor raises OnChanged.
        /// </summary>
        private bool bSmartChange = false;
        /// <summary>
        /// Records the direction of the last keyboard move: false when Shift was held, true
        /// otherwise.
        /// </summary>
        private bool bForward = true;

        /// <summary>
        /// The record being edited; it stays null until InitProperties receives an object.
        /// </summary>
        cyvadex.core.Data.ContractorPhone stContractorPhone;
        /// <summary>
        /// InitializeComponent has to create the controls before _InitDefaultSettings tags them and
        /// attaches handlers.
        /// </summary>
        public UC_PhoneProperty()
        {
            InitializeComponent();
            InitDefaultColors();
            _InitDefaultSettings();
            Init();
        }

        public void Init()
        {
        }

        /// <summary>
        /// Prefixes the class name so log lines from this control can be told apart.
        /// </summary>
        private void Debug(int iDebugLevel, string sText)
        {
            App._T_Log._MessageDebug(iDebugLevel, "class UC_PhoneProperty:" + sText);
        }

        /// <summary>
        /// Raised after each user edit with two values for the whole object: whether it is modified
        /// and whether it is correct.
        /// </summary>
        public event cyvadex.core.Data.EH_ObjectProperty_OnChange OnChanged;

        /// <summary>
        /// The host receives an StCompleted and fills IsCorrect; the key handlers then call it a
        /// second time with the save flags set.
        /// </summary>
        public event cyvadex.core.Data.EH_Complete OnComplete;

        public event KeyEventHandler KeyUpEventHandler;

        /// <summary>
        /// Receives key presses that _OnPropertyKeyDown did not mark as handled, plus a synthetic
        /// Left from the Right-arrow case.
        /// </summary>
        public event KeyEventHandler KeyDownEventHandler;

        /// <summary>
        /// Each editor's Tag holds its EnumPhoneProperties value, which is how the shared handlers
        /// know which property to read or write. Only the three name boxes get _KeyPress
        /// capitalisation. The method ends by locking every editor until InitProperties loads a
        /// record.
        /// </summary>
        private void _InitDefaultSettings()
        {
            tB_LastName.Tag = cyvadex.core.Enums.EnumPhoneProperties.LastName;
            tB_LastName.TextChanged += new EventHandler(_onPropertyChange);
            tB_LastName.Enter += new EventHandler(_onEnter);
            tB_LastName.Leave += new EventHandler(_onLeave);
            tB_LastName.Validating += new CancelEventHandler(_Validating);
            tB_LastName.KeyPress += new KeyPressEventHandler(_KeyPress);

            tB_FirstName.Tag = cyvadex.core.Enums.EnumPhoneProperties.FirstName;
            tB_FirstName.TextChanged += new EventHandler(_onPropertyChange);
            tB_FirstName.Enter += new EventHandler(_onEnter);
            tB_FirstName.Leave += new EventHandler(_onLeave);
            tB_FirstName.Validating += new CancelEventHandler(_Validating);
            tB_FirstName.KeyPress += new KeyPressEventHandler(_KeyPress);

            tB_MiddleName.Tag = cyvadex.core.Enums.EnumPhoneProperties.MiddleName;
            tB_MiddleName.TextChanged += new EventHandler(_onPropertyChange);
            tB_MiddleName.Enter += new EventHandler(_onEnter);
            tB_MiddleName.Leave += new EventHandler(_onLeave);
            tB_MiddleName.Validating += new CancelEventHandler(_Validating);
            tB_MiddleName.KeyPress += new KeyPressEventHandler(_KeyPress);

            EST_TB_Number.Tag = cyvadex.core.Enums.EnumPhoneProperties.Number;
            EST_TB_Number.TextChanged += new EventHandler(_onPropertyChange);
            EST_TB_Number.Enter += new EventHandler(_onEnter);
            EST_TB_Number.Leave += new EventHandler(_onLeave);
            EST_TB_Number.Validating += new CancelEventHandler(_Validating);
            
            checkBox_NoSendSMS.Tag = cyvadex.core.Enums.EnumPhoneProperties.NoSendSMS;
            // A check box has no text to change, so CheckedChanged feeds the same handler.
            checkBox_NoSendSMS.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_NoSendSMS.Enter += new EventHandler(_onEnter);
            checkBox_NoSendSMS.Leave += new EventHandler(_onLeave);
            checkBox_NoSendSMS.Validating += new CancelEventHandler(_Validating);

            EST_MDP_BirthDate.Tag = cyvadex.core.Enums.EnumPhoneProperties.BirthDate;
            EST_MDP_BirthDate.TextChanged += new EventHandler(_onPropertyChange);
            EST_MDP_BirthDate.Enter += new EventHandler(_onEnter);
            EST_MDP_BirthDate.Leave += new EventHandler(_onLeave);
            EST_MDP_BirthDate.Validating += new CancelEventHandler(_Validating);

            _InitROControls(true);
        }

        public void InitDefaultColors()
        { }

        /// <summary>
        /// Text boxes become ReadOnly and stay focusable; the check box and date picker are
        /// disabled instead.
        /// </summary>
        private void _InitROControls(bool _bReadOnly)
        {
            _isReadOnly = _bReadOnly;

            tB_LastName.ReadOnly = _isReadOnly;
            tB_FirstName.ReadOnly = _isReadOnly;
            tB_MiddleName.ReadOnly = _isReadOnly;
            EST_TB_Number.ReadOnly = _isReadOnly;
            checkBox_NoSendSMS.Enabled = !_isReadOnly;
            EST_MDP_BirthDate.Enabled = !_isReadOnly;
        }

        public void InitProperties(cyvadex.core.Data.EST_BASE estObject, bool isReadOnly)
        {
            // Raised for the whole fill so the Text and Checked assignments below are not treated
            // as user edits.
            bSmartChange = true;

            Debug(5, "exec InitProperties begin");
            
            // A null estObject passes the cast; an object of another class makes the cast throw.
            stContractorPhone = (cyvadex.core.Data.ContractorPhone)estObject;

            // With no record, every control is cleared and locked. The method returns without
            // resetting bSmartChange, so control changes are ignored until a non-null object is
            // loaded.
            if (stContractorPhone == null)
            {
                tB_LastName.Text = "";

                tB_FirstName.Text = "";

                tB_MiddleName.Text = "";

                EST_TB_Number.Text = "";

                tB_Lock.Text = "";

                checkBox_NoSendSMS.Checked = false;

                EST_MDP_BirthDate.Value = DateTime.MinValue;
                _InitROControls(true);
                return;
            }
            
            _InitROControls(isReadOnly);
            
            // Обновление объекта из БД
            stContractorPhone.Refresh();

            // The check runs after Refresh, so it tests the reloaded object.
            if (stContractorPhone.Type != cyvadex.core.Enums.EnumDBObjectType.ContractorPhone)
                throw (new Exception("Invalid type UC_PhoneProperty::InitProperties"));


            tB_LastName.Text = stContractorPhone.LastName;
            // isModify is false during loading, so every control starts in a regular font and only
            // its correct or incorrect background shows.
            SetControlColors(tB_LastName, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)tB_LastName.Tag), false);

            tB_FirstName.Text = stContractorPhone.FirstName;
            SetControlColors(tB_FirstName, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)tB_FirstName.Tag), false);

            tB_MiddleName.Text = stContractorPhone.MiddleName;
            SetControlColors(tB_MiddleName, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)tB_MiddleName.Tag), false);

            // The number patterns come from the organization's town and city and are sorted before
            // Text is assigned, so the box has its list when the number arrives.
            EST_TB_Number.PhList = cyvadex.core.Storages.ListPhoneNumberPattern.getList(stContractorPhone.Contractor.Organization.TownId, stContractorPhone.Contractor.Organization.CityId);
            EST_TB_Number.PhList.Sort(new cyvadex.core.Data.PhonePatternComparer());
            // The box shows NumberFrendly. _onPropertyChange converts the edited text back with
            // convert_PatternToDB before storing it in Number.
            EST_TB_Number.Text = stContractorPhone.NumberFrendly; 
            SetControlColors(EST_TB_Number, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)EST_TB_Number.Tag), false);
            checkBox_NoSendSMS.Checked = stContractorPhone.NoSendSMS_();
            SetControlColors(checkBox_NoSendSMS, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)checkBox_NoSendSMS.Tag), false);

            if (string.IsNullOrEmpty(cyvadex.core.Helpers.SmsDisabledHelper.GetDisabledInfo(labelNoSendSms,
                stContractorPhone.Contractor.OrganizationId, "12", null, null)))
            {
                labelNoSendSms.Visible = false;
            }
            else
            {
                checkBox_NoSendSMS.Enabled = false;
                labelNoSendSms.Visible = true;
            }

            // A null birth date is shown as DateTime.MinValue; _onPropertyChange maps MinValue
            // back to null, so the round trip keeps it empty.
            if (stContractorPhone.BirthDate == null)
                EST_MDP_BirthDate.Value = DateTime.MinValue;
            else
                EST_MDP_BirthDate.Value = stContractorPhone.BirthDate.Value;
            SetControlColors(EST_MDP_BirthDate, cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                (cyvadex.core.Enums.EnumPhoneProperties)EST_MDP_BirthDate.Tag), false);

            InitDefaultColors();

            // Filling is done, so later changes count as edits. tB_Lock is set after this, but it
            // has no change handler attached.
            bSmartChange = false;

            tB_Lock.Text = stContractorPhone.LockInfo;

            Debug(5, "exec InitProperties end");
        }

        /// <summary>
        /// Only the combination of firstTab and isSelectFirstControl does anything: it focuses the
        /// number box. isSecondTab is ignored, and every other combination leaves focus unchanged.
        /// </summary>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            if (firstTab)
            {
                if (isSelectFirstControl)
                {
                    EST_TB_Number.Select();
                }
            }
        }

        public void _BeginEdit() { }

        /// <summary>
        /// Loads the record as editable.
        /// </summary>
        public void InitProperties(cyvadex.core.Data.EST_BASE estObject)
        {
            InitProperties(estObject, false);
        }

        /// <summary>
        /// Sets the background first: correct controls get the option's correct colour, except the
        /// three check-box types, which become transparent; incorrect controls of any type get the
        /// incorrect colour. Then, for types other than combo, list, grid, BralaFen and the check
        /// boxes, the font turns bold when modified, if the family supports bold, and regular
        /// otherwise. Types are compared exactly, so subclasses are not matched. Example: a
        /// modified, correct tB_LastName gets the correct colour and a bold font.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
             // Correct/Incorrect
            if (isCorrect)
            {
                if ((sender.GetType() != typeof(System.Windows.Forms.CheckBox))
                    && (sender.GetType() != typeof(ESTControls.EST_CheckBox))
                    && (sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)))
                    (sender as Control).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                else
                    (sender as Control).BackColor = Color.Transparent;
            }
            else
                (sender as Control).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;

            // Modification
            if ((sender.GetType() != typeof(System.Windows.Forms.ComboBox))
                && (sender.GetType() != typeof(System.Windows.Forms.ListBox))
                && (sender.GetType() != typeof(System.Windows.Forms.DataGridView))
                && (sender.GetType() != typeof(ESTControls.BralaFen))
                && (sender.GetType() != typeof(System.Windows.Forms.CheckBox))
                && (sender.GetType() != typeof(ESTControls.EST_CheckBox))
                && (sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)))
                if (isModify)
                {
                    if ((sender as Control).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                        (sender as Control).Font = new Font((sender as Control).Font,
                            FontStyle.Bold);
                }
                else
                    (sender as Control).Font = new Font((sender as Control).Font,
                        FontStyle.Regular);
        }

        /// <summary>
        /// Delegates to the storage's IsNeedUpdate for the current record.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return cyvadex.core.Storages.ListContractorPhone.IsNeedUpdate(stContractorPhone);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        public string Caption
        {
            get { return App._T_Options.PR_CN_PHONE_CAPTION; }
        }

        /// <summary>
        /// When set to false, _Validating does nothing, so controls keep their current colours.
        /// </summary>
        public bool IsValidate
        {
            get
            {
                return _isValidate;
            }
            set
            {
                _isValidate = value;
            }
        }

        /// <summary>
        /// Uses the sender's Tag to pick the property and copies the control's value into it. The
        /// number is converted to the stored form using the organization's city id, or "" when the
        /// contractor or organization is null. A MinValue birth date is stored as null. The control
        /// is then revalidated, and OnChanged is raised.
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange)
                return;

            cyvadex.core.Enums.EnumPhoneProperties ptProperty = (cyvadex.core.Enums.EnumPhoneProperties)(sender as Control).Tag;

            switch (ptProperty)
            {
                case cyvadex.core.Enums.EnumPhoneProperties.LastName:
                    stContractorPhone.LastName = (sender as TextBox).Text;
                    break;
                case cyvadex.core.Enums.EnumPhoneProperties.FirstName:
                    stContractorPhone.FirstName = (sender as TextBox).Text;
                    break;
                case cyvadex.core.Enums.EnumPhoneProperties.MiddleName:
                    stContractorPhone.MiddleName = (sender as TextBox).Text;
                    break;
                case cyvadex.core.Enums.EnumPhoneProperties.Number:
                    stContractorPhone.Number = cyvadex.core.Storages.ListPhoneNumberPattern.convert_PatternToDB((sender as ESTControls.EST_TextBox).Text,
                         stContractorPhone.Contractor == null || stContractorPhone.Contractor.Organization == null ? "" : stContractorPhone.Contractor.Organization.CityId, stContractorPhone.Contractor == null ? null : stContractorPhone.Contractor.Organization);
                    break;
                case cyvadex.core.Enums.EnumPhoneProperties.NoSendSMS:
                    stContractorPhone.NoSendSMS = (sender as CheckBox).Checked;
                    break;
                case cyvadex.core.Enums.EnumPhoneProperties.BirthDate:
                    if ((sender as ESTControls.EST_MaskedDatePicker).Value == DateTime.MinValue)
                        stContractorPhone.BirthDate = null;
                    else
                        stContractorPhone.BirthDate = (sender as ESTControls.EST_MaskedDatePicker).Value;
                    break;
                default:
                    break;
            }

            // Validating
            _Validating(sender, new CancelEventArgs());

            // OnChanged event support
            bool bIsModify = cyvadex.core.Storages.ListContractorPhone.IsModifyProperty(stContractorPhone,
                                                                                    ptProperty);

            // The modified flag is true if either this property or any part of the record is
            // modified; correctness is checked for the whole record.
            if (OnChanged != null)
                OnChanged(bIsModify || cyvadex.core.Storages.ListContractorPhone.IsModifyProperty(stContractorPhone),
                            cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone));
        }

        private void _onEnter(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(sender);    // Отображение рамки, в зависимости от положения фокуса

            // Runs the option's shared selection logic with both numeric arguments set to 0 each
            // time a tagged control gets focus.
            App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        private void _onLeave(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(null);      // Отображение рамки, в зависимости от положения фокуса
        }

        /// <summary>
        /// Ctrl suppresses the move. The arguments to SelectNextControl are tabStopOnly, nested and
        /// no wrap, so at the end of a page the call returns false instead of looping. A false
        /// result on the TabControl triggers either completion or a tab change.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                bForward = !e.Shift;
                Control activeControlOld = ActiveControl;

                // When the move lands on the same control name, the loop below tries up to 10 more
                // times.
                bool isOK = (sender as Control).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);

                // Проверка зацикливания перехода от контрола к контролу без видимых изменений (например из-за того что контрола visible=false)
                for (int i = 0; isOK && activeControlOld.Name == this.ActiveControl.Name && i < 10; isOK = (sender as Control).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false), i++) ;

                if (!isOK && sender.GetType() == typeof(TabControl))
                {
                    int iSelected = (sender as TabControl).SelectedIndex;

                    // A forward move past the last tab, or a backward move before the first, asks
                    // the host to complete. Example with TabCount 2: moving forward on index 1
                    // completes, while moving forward on index 0 goes to tab 1.
                    if (iSelected == (sender as TabControl).TabCount - 1 && !e.Shift ||
                        iSelected == 0 && e.Shift)
                    {
                        if (OnComplete != null)
                        {
                            // Check ForwardClosing
                            cyvadex.core.Data.StCompleted stAction = new cyvadex.core.Data.StCompleted();
                            // The first call only asks whether the record is correct. A correct
                            // record gets a second call that saves, closes and returns to the
                            // first tab; an incorrect one has its faulty control selected.
                            OnComplete(stAction);

                            if (stAction.IsCorrect)
                            {
                                e.Handled = true;

                                stAction.IsSave = true;
                                stAction.IsAutoClose = true;
                                stAction.IsFirstTab = true;
                                OnComplete(stAction);
                                return;
                            }
                            else
                            {
                                App._T_Options.SelectIncorrectControl(this, cyvadex.core.Enums.EnumDBObjectType.ContractorPhone, stContractorPhone);
                                return;
                            }
                        }
                    }
                    // This is also reached at a boundary when no OnComplete handler is attached.
                    // Shift wraps tab 0 to the last tab, and a forward move wraps the last tab to
                    // 0.
                    if (e.Shift)
                        (sender as TabControl).SelectTab(iSelected == 0 ? (sender as TabControl).TabCount - 1 : iSelected - 1);
                    else
                        (sender as TabControl).SelectTab(iSelected == (sender as TabControl).TabCount - 1 ? 0 : iSelected + 1);
                    // Starting the search from the TabControl itself focuses the first tab stop of
                    // the newly selected page.
                    isOK = ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                }
            }
        }

        /// <summary>
        /// Return is handled on key-up because the key-down handler suppresses it. Before moving, a
        /// date picker holding an incorrect value opens its calendar instead. A combo box or
        /// BralaFen with more than one item that is closed and has no selection, empty text or an
        /// incorrect value is opened instead. The Tag casts assume the active control carries an
        /// EnumPhoneProperties value.
        /// </summary>
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ActiveControl.GetType() == typeof(ESTControls.EST_MaskedDatePicker) && !cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                            (cyvadex.core.Enums.EnumPhoneProperties)ActiveControl.Tag))
                {
                    e.Handled = true;
                    ((ESTControls.EST_MaskedDatePicker)ActiveControl)._DropDown();
                    return;
                }
                if (ActiveControl.GetType() == typeof(ComboBox) && !((ComboBox)ActiveControl).DroppedDown && ((ComboBox)ActiveControl).Items.Count > 1)
                {
                    if (((ComboBox)ActiveControl).SelectedIndex == -1 || ActiveControl.Text.Length == 0 || !cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                            (cyvadex.core.Enums.EnumPhoneProperties)ActiveControl.Tag))
                    {
                        (ActiveControl as ComboBox).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }
                if (ActiveControl.GetType() == typeof(ESTControls.BralaFen) && !((ESTControls.BralaFen)ActiveControl).DroppedDown && ((ESTControls.BralaFen)ActiveControl).Items.Count > 1)
                {
                    if (((ESTControls.BralaFen)ActiveControl).SelectedIndex == -1 || ActiveControl.Text.Length == 0 || !cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                            (cyvadex.core.Enums.EnumPhoneProperties)ActiveControl.Tag))
                    {
                        (ActiveControl as ESTControls.BralaFen).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }

                // BralaFen and the date picker are left unhandled so they still see the key.
                if (ActiveControl.GetType() != typeof(ESTControls.BralaFen) && ActiveControl.GetType() != typeof(ESTControls.EST_MaskedDatePicker))
                    e.Handled = true;

                if (ActiveControl.GetType() == typeof(ESTControls.EST_MaskedDatePicker) && !cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone,
                                            (cyvadex.core.Enums.EnumPhoneProperties)ActiveControl.Tag))
                {
                    e.Handled = true;
                    return;
                }

                SelectNextControl(sender, e);
            }
        }

        /// <summary>
        /// Up and Down move focus backward and forward unless an open dropdown is focused or Alt is
        /// held. The synthetic Enter|Shift makes e.Shift true, which sets the direction.
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if(!(ActiveControl.GetType() == typeof(System.Windows.Forms.ComboBox) && ((System.Windows.Forms.ComboBox)ActiveControl).DroppedDown) && !(ActiveControl.GetType() == typeof(ESTControls.BralaFen) && ((ESTControls.BralaFen)ActiveControl).DroppedDown) && !e.Alt)
                    {
                        e.Handled = true;
                        SelectNextControl(sender, new KeyEventArgs(Keys.Enter | Keys.Shift));
                    }
                    break;
                case Keys.Down:
                    if (!(ActiveControl.GetType() == typeof(System.Windows.Forms.ComboBox) && ((System.Windows.Forms.ComboBox)ActiveControl).DroppedDown) && !(ActiveControl.GetType() == typeof(ESTControls.BralaFen) && ((ESTControls.BralaFen)ActiveControl).DroppedDown) && !e.Alt)
                    {
                        e.Handled = true;
                        SelectNextControl(sender, new KeyEventArgs(Keys.Enter));
                    }
                    break;
                // Enter is swallowed here so that only _OnPropertyKeyUp acts on it.
                case Keys.Enter:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Left:
                    // Left on the TabControl itself, at index 0 or 1 with a host listener, selects
                    // tab 0 and falls through to forwarding. Otherwise the method returns and the
                    // key is not forwarded.
                    if (sender.GetType() == typeof(TabControl))
                    {
                        if ((sender as TabControl).SelectedIndex <= 1 && KeyDownEventHandler != null && ActiveControl == sender)
                        {
                            (sender as TabControl).SelectedIndex = 0;
                        }
                        else
                            return;
                    }
                    break;
                case Keys.Right:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // Right on the last tab goes back to tab 0 and tells the host Left, which
                        // passes the move outward.
                        if ((sender as TabControl).SelectedIndex + 1 == (sender as TabControl).TabCount && KeyDownEventHandler != null && ActiveControl == sender)
                        {
                            e.Handled = true;
                            (sender as TabControl).SelectedIndex = 0;
                            KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        }
                        else
                            return;
                    }
                    break;
                // F9 saves in two steps, like the tab-boundary completion, but does not set
                // auto-close or the first tab.
                case Keys.F9:
                    {
                        if (OnComplete != null)
                        {
                            cyvadex.core.Data.StCompleted stComplated = new cyvadex.core.Data.StCompleted();
                            OnComplete(stComplated);

                            if (stComplated.IsCorrect)
                            {
                                stComplated.IsSave = true;
                                OnComplete(stComplated);
                            }
                            else
                                App._T_Options.SelectIncorrectControl(this, cyvadex.core.Enums.EnumDBObjectType.ContractorPhone, stContractorPhone);
                        }
                    }
                    break;

            }

            // Keys not handled here go to the host.
            if (!e.Handled && KeyDownEventHandler != null)
            {
                KeyDownEventHandler(sender, e);
            }

        }

        /// <summary>
        /// Runs from the Validating events and from _onPropertyChange with a fresh CancelEventArgs,
        /// and never sets Cancel, so focus is never held. The colours come from this property's own
        /// correct and modified flags.
        /// </summary>
        private void _Validating(object sender, CancelEventArgs e)
        {
            if (_isValidate && stContractorPhone != null)
            {
                cyvadex.core.Enums.EnumPhoneProperties ptProperty = (cyvadex.core.Enums.EnumPhoneProperties)((Control)sender).Tag;
                bool bIsCorrect = cyvadex.core.Storages.ListContractorPhone.IsCorrectProperty(stContractorPhone, ptProperty);
                bool bIsModify = cyvadex.core.Storages.ListContractorPhone.IsModifyProperty(stContractorPhone, ptProperty);

                SetControlColors(sender, bIsCorrect, bIsModify);

                // Only a modified, incorrect value draws the border around the control.
                if (bIsModify && !bIsCorrect)
                {
                    _T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        /// <summary>
        /// Replaces the selection with the typed Cyrillic or Latin letter. The letter is
        /// upper-cased at position 0 and lower-cased elsewhere, and the caret is placed after it.
        /// Example: "Iva" with the caret at 3 plus 'A' gives "Ivaa"; selecting all and typing 'p'
        /// gives "P". Other characters pass through unchanged.
        /// </summary>
        private void _KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as TextBox).ReadOnly)
                return;
            if (e.KeyChar >= 'а' && e.KeyChar <= 'я' ||
                e.KeyChar >= 'А' && e.KeyChar <= 'Я' ||
                e.KeyChar >= 'a' && e.KeyChar <= 'z' ||
                e.KeyChar >= 'A' && e.KeyChar <= 'Z')
            {
                string prop = (sender as TextBox).Text;
                int selStart = (sender as TextBox).SelectionStart;

                // Setting Text raises TextChanged, so _onPropertyChange stores the new value just
                // as it does for normal typing.
                prop = prop.Substring(0, (sender as TextBox).SelectionStart) + (selStart == 0 ? e.KeyChar.ToString().ToUpper() : e.KeyChar.ToString().ToLower()) + prop.Substring((sender as TextBox).SelectionStart + (sender as TextBox).SelectionLength);

                (sender as TextBox).Text = prop;

                (sender as TextBox).SelectionStart = selStart + 1;
                (sender as TextBox).SelectionLength = 0;

                // Marking the key handled stops the box from inserting the original character a
                // second time.
                e.Handled = true;
            }
        }
    }
}
