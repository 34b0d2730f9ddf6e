/*
 * Shows and edits one PeriodPayment object. InitProperties binds an object to the name, period
 * unit, pay type, sum and start date fields and to one runtime-created checkbox per payment
 * function, and user edits flow back through _onPropertyChange into the object's properties. After
 * each edit the field is checked with ListPeriodPayment.IsCorrectProperty and IsModifyProperty,
 * recolored by SetControlColors, and OnChanged reports the object's overall modified and correct
 * state to the host. The shared bSmartChange flag blocks write-back while InitProperties fills the
 * controls, so loading does not count as editing. The key handlers move focus with Enter and the
 * arrow keys across controls and tab pages, and call OnComplete to check and then save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.ESTControls;
using CYVADEX.Core.Interfaces;

namespace CYVADEX.UserControls
{
    public partial class UC_PeriodPaymentProperty : UserControl, IProperty
    {
        /// <summary>
        /// Left edge of the function-flag checkbox column; defaultFlagsY is where the first
        /// checkbox's top starts.
        /// </summary>
        private const int defaultFlagsX = 9;
        private const int defaultFlagsY = 204;

        /// <summary>
        /// The bound object. While it is null, _onPropertyChange and _Validating return without
        /// doing anything.
        /// </summary>
        private PeriodPayment stPeriodPayment = null;

        /// <summary>
        /// Holds the last mode passed to _InitROControls. It starts true because the constructor
        /// puts the controls in read-only mode.
        /// </summary>
        private bool _isReadOnly = true;
        /// <summary>
        /// Compared only by _match_string.
        /// </summary>
        private String sMatch = "";

        /// <summary>
        /// True while InitProperties writes into the controls. Those programmatic Text,
        /// SelectedItem and Checked changes fire _onPropertyChange, which returns at once while
        /// this flag is set.
        /// </summary>
        private bool bSmartChange = false;

        /// <summary>
        /// When false, _Validating skips both recoloring and border highlighting. It is set through
        /// IsValidate.
        /// </summary>
        private bool _isValidate = true;

        /// <summary>
        /// Raised with (any property modified, whole object correct) after a load and after each
        /// user edit.
        /// </summary>
        public event EH_ObjectProperty_OnChange OnChanged = null;
        /// <summary>
        /// One EST_ObjectTag per payment function. Tag1 is its EST_CheckBox and Tag2 is its
        /// PeriodPaymentFunction, in the order returned by ListPeriodPaymentFunction.Get().
        /// </summary>
        private readonly System.Collections.Generic.List<Object> listFunctionFlag = new System.Collections.Generic.List<object>();

        public UC_PeriodPaymentProperty()
        {
            // The designer controls must exist before _InitDefaultSettings attaches tags and
            // handlers to them.
            InitializeComponent();
            _InitDefaultSettings();                       // Инициализация событий и тэгов у элементов управления
            InitDefaultColors();                        // Устанавливает цветовые настройки элементов управления (фоны, тексты)
            Init();
        }

        /// <summary>
        /// Refills both lists. Each list is cleared first, so repeated calls do not duplicate
        /// items, but any current selection is lost.
        /// </summary>
        public void Init()
        {
            _InitPeriodUnit();
            _InitPayType();
        }

        /// <summary>
        /// Called once with a fresh StCompleted so the handler can set IsCorrect, and called again
        /// with IsSave set when the result is correct.
        /// </summary>
        public event EH_Complete OnComplete = null;

        /// <summary>
        /// Receives key-down events that _OnPropertyKeyDown has not marked handled.
        /// </summary>
        public event KeyEventHandler KeyDownEventHandler = null;
        public event KeyEventHandler KeyUpEventHandler = null;

        /// <summary>
        /// Prefixes the class name and passes the level through to the application log.
        /// </summary>
        private void Debug(Int32 iDebugLevel, String sText)
        {
            App._T_Log._MessageDebug(iDebugLevel, "class UC_PeriodPaymentProperty:" + sText);
        }

        /// <summary>
        /// Инициализация событий и тэгов у элементов управления
        /// </summary>
        private void _InitDefaultSettings()
        {
            // Every edited control carries its EnumPeriodPaymentProperties value in Tag.
            // _onPropertyChange and _Validating cast Tag to pick the property, so a control
            // without such a Tag would throw there.
            tB_Name.Tag = EnumPeriodPaymentProperties.Name;
            tB_Name.TextChanged += _onPropertyChange;
            tB_Name.Enter += _onEnter;
            tB_Name.Leave += _onLeave;
            tB_Name.Validating += _Validating;

            cB_PeriodUnit.Tag = EnumPeriodPaymentProperties.PeriodUnit;
            cB_PeriodUnit.SelectedIndexChanged += _onPropertyChange;
            cB_PeriodUnit.Enter += _onEnter;
            cB_PeriodUnit.Leave += _onLeave;
            cB_PeriodUnit.Validating += _Validating;

            cB_PayType.Tag = EnumPeriodPaymentProperties.PayType;
            cB_PayType.SelectedIndexChanged += _onPropertyChange;
            cB_PayType.Enter += _onEnter;
            cB_PayType.Leave += _onLeave;
            cB_PayType.Validating += _Validating;

            tB_PaySum.Tag = EnumPeriodPaymentProperties.PaySum;
            tB_PaySum.TextChanged += _onPropertyChange;
            tB_PaySum.Enter += _onEnter;
            tB_PaySum.Leave += _onLeave;
            tB_PaySum.Validating += _Validating;

            estMDP_StartDate.Tag = EnumPeriodPaymentProperties.StartDate;
            estMDP_StartDate.TextChanged += _onPropertyChange;
            estMDP_StartDate.Enter += _onEnter;
            estMDP_StartDate.Leave += _onLeave;
            estMDP_StartDate.Validating += _Validating;

            // x carries the vertical position of the next checkbox: the first goes at (9,204), the
            // second at (9,222), the third at (9,240).
            var x = defaultFlagsY;
            foreach (PeriodPaymentFunction functionalFlag in ListPeriodPaymentFunction.Get())
            {
                // Setting Parent to this adds the checkbox to Controls. All checkboxes share the
                // FunctionFlag tag, so a change in any one of them rebuilds the whole mask from
                // every box.
                var checkBox = new EST_CheckBox()
                {
                    Location = new Point(defaultFlagsX, x),
                    Tag = EnumPeriodPaymentProperties.FunctionFlag,
                    Text = functionalFlag.Name,
                    Parent = this,
                    AutoSize = true,
                    BackColor = Color.Transparent
                };
                checkBox.CheckedChanged += _onPropertyChange;
                checkBox.Enter += _onEnter;
                checkBox.Leave += _onLeave;
                checkBox.Validating += _Validating;
                toolTip1.SetToolTip(checkBox, functionalFlag.Description);
                // Keeps the checkbox next to its function so the Id can be read back in
                // InitProperties and _onPropertyChange.
                listFunctionFlag.Add(new Core.EST_ObjectTag(checkBox, functionalFlag));
                x += 18;
            }

            // The fields stay read-only until InitProperties receives an object.
            _InitROControls(true);                          // Контролы в состояние "ReadOnly"
        }

        /// <summary>
        /// Устанавливает цветовые настройки элементов управления (фоны, тексты)
        /// </summary>
        public void InitDefaultColors()
        {
        }

        /// <summary>
        /// Инициализация выпадающих списков. Единицы измерения
        /// </summary>
        private void _InitPeriodUnit()
        {
            // очистка выпадающего списка
            cB_PeriodUnit.Items.Clear();

            // заполнение выпадающего списка
            foreach (PeriodUnit item in ListPeriodUnit.FindAll())
            {
                // The items are the PeriodUnit objects themselves. Assigning SelectedItem in
                // InitProperties finds them by equality, and _onPropertyChange casts SelectedItem
                // back to read Id.
                cB_PeriodUnit.Items.Add(item);
            }
        }

        /// <summary>
        /// Инициализация выпадающих списков. Тип платежа
        /// </summary>
        private void _InitPayType()
        {
            // очистка выпадающего списка
            cB_PayType.Items.Clear();

            // заполнение выпадающего списка
            foreach (PayType item in ListPayType.FindAll())
            {
                // Same scheme as the period units: the PayType objects are stored directly, so
                // they can be selected and cast back.
                cB_PayType.Items.Add(item);
            }
        }

        /// <summary>
        /// Контролы в состояние "ReadOnly"
        /// </summary>
        private void _InitROControls(bool _bReadOnly)
        {
            // ComboBox has no ReadOnly, so the lists are disabled instead. The text boxes and date
            // picker use ReadOnly, which still lets them take focus.
            _isReadOnly = _bReadOnly;

            tB_Name.ReadOnly = _isReadOnly;
            cB_PeriodUnit.Enabled = !_isReadOnly;
            cB_PayType.Enabled = !_isReadOnly;
            // Runs after the line above, so the pay type list stays disabled in every mode and its
            // value comes only from the bound object.
            cB_PayType.Enabled = false;
            tB_PaySum.ReadOnly = _isReadOnly;
            estMDP_StartDate.ReadOnly = _isReadOnly;
        }

        public void InitProperties(EST_BASE estObject, bool isReadOnly)
        {
            // Blocks write-back during the load. In the null branch the method returns with the
            // flag still set, but edits are ignored there anyway because stPeriodPayment is null.
            bSmartChange = true;
            // A direct cast, so an EST_BASE that is not a PeriodPayment throws
            // InvalidCastException. Null passes through to the branch below.
            stPeriodPayment = (PeriodPayment)estObject;

            if (stPeriodPayment == null)
            {
                stPeriodPayment = null;
                tB_Name.Text = "";
                cB_PeriodUnit.Text = "";
                cB_PeriodUnit.SelectedIndex = -1;
                cB_PayType.Text = "";
                cB_PayType.SelectedIndex = -1;
                tB_PaySum.Text = "";
                // DateTime.MinValue means "no date". _onPropertyChange turns that same value back
                // into null.
                estMDP_StartDate.Value = DateTime.MinValue;

                _InitROControls(true);
                return;
            }

            // Refresh is called before any property is read, so the controls show the object's
            // state as it is after Refresh.
            _InitROControls(isReadOnly);
            stPeriodPayment.Refresh();

            tB_Name.Text = stPeriodPayment.Name;
            cB_PeriodUnit.SelectedItem = stPeriodPayment.PeriodUnit;
            cB_PayType.SelectedItem = stPeriodPayment.PayType;
            // The sum regex list comes from the object's organization and is assigned before the
            // sum text is written.
            tB_PaySum.RxList = App.LocalizedValues.SumRegex(stPeriodPayment.Organization);
            // ToString uses the current culture, while _onPropertyChange turns ',' into '.' and
            // parses with the invariant culture. For example, "1234,5" from a comma-decimal
            // culture reads back as 1234.5.
            tB_PaySum.Text = stPeriodPayment.PaySum.ToString();
            // A null StartDate is shown as the MinValue "no date" value.
            estMDP_StartDate.Value = stPeriodPayment.StartDate == null ? DateTime.MinValue : stPeriodPayment.StartDate.Value;

            // A box is checked only when all bits of its function Id are set. For example, with
            // FunctionFlag 5 (binary 101), Id 4 gives 5 & 4 = 4, so the box is checked; Id 2 gives
            // 0, so it is unchecked.
            foreach (var item in listFunctionFlag)
            {
                ((EST_CheckBox)((Core.EST_ObjectTag)item).Tag1).Checked =  
                    (((UInt32)stPeriodPayment.FunctionFlag & Convert.ToUInt32(((PeriodPaymentFunction)((Core.EST_ObjectTag)item).Tag2).Id)) == Convert.ToUInt32(((PeriodPaymentFunction)((Core.EST_ObjectTag)item).Tag2).Id));
            }
            // Cleared before the coloring and OnChanged calls, so user edits from here on are
            // written back.
            bSmartChange = false;

            // Initial coloring shows correctness only. isModify is false, so the five fields start
            // with a regular font; the function checkboxes are not recolored here.
            SetControlColors(tB_Name, ListPeriodPayment.IsCorrectProperty((PeriodPayment)estObject, (EnumPeriodPaymentProperties)tB_Name.Tag), false);
            SetControlColors(cB_PeriodUnit, ListPeriodPayment.IsCorrectProperty((PeriodPayment)estObject, (EnumPeriodPaymentProperties)cB_PeriodUnit.Tag), false);
            SetControlColors(cB_PayType, ListPeriodPayment.IsCorrectProperty((PeriodPayment)estObject, (EnumPeriodPaymentProperties)cB_PayType.Tag), false);
            SetControlColors(tB_PaySum, ListPeriodPayment.IsCorrectProperty((PeriodPayment)estObject, (EnumPeriodPaymentProperties)tB_PaySum.Tag), false);
            SetControlColors(estMDP_StartDate, ListPeriodPayment.IsCorrectProperty((PeriodPayment)estObject, (EnumPeriodPaymentProperties)estMDP_StartDate.Tag), false);

            // Tells the host whether the freshly loaded object already counts as modified and
            // whether it is correct as a whole.
            if (OnChanged != null) OnChanged(ListPeriodPayment.IsModifyProperty(stPeriodPayment), ListPeriodPayment.IsCorrectProperty(stPeriodPayment));
        }


        /// <summary>
        /// firstTab with isSelectFirstControl focuses the name box. isSelectFirstControl false
        /// focuses the control itself. firstTab false with isSelectFirstControl true moves no
        /// focus.
        /// </summary>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            if (firstTab)
            {
                if (isSelectFirstControl)
                    tB_Name.Focus();
            }

            if (!isSelectFirstControl)
                this.Focus();
        }

        /// <summary>
        /// Binds the object in edit mode, not read-only.
        /// </summary>
        public void InitProperties(EST_BASE estObject)
        {
            this.InitProperties(estObject, false);
        }

        /// <summary>
        /// A case-sensitive ordinal comparison with sMatch.
        /// </summary>
        public bool _match_string(String _str)
        {
            return (_str == sMatch) ? true : false;
        }

        /// <summary>
        /// Реализует цвета элементов управления, при обычном представлении(без ошибок) для КОРРЕКТНЫХ данных, 
        /// при отображении ошибок для НЕКОРРЕКТНЫХ данных, 
        /// подсвечивает модифицированные поля.
        /// </summary>
        /// <param name="sender"> объект интерфейса вызвавший событие </param>
        /// <param name="isCorrect"> Свойство объекта корректно или нет  </param>
        /// <param name="isModify"> Свойство объекта модифицировано или нет  </param>
        public void SetControlColors(Object sender, bool isCorrect, bool isModify)
        {
            // Uses exact type checks, not inheritance. Plain, EST and CheckBoxX checkboxes go
            // transparent when correct; every other control, including other CheckBox subclasses,
            // gets the configured correct color. An incorrect value gets the incorrect color on
            // any control. sender must be a Control, or the cast gives null and the call throws.
            if (isCorrect)
            {
                if ((sender.GetType() != typeof(CheckBox)) && (sender.GetType() != typeof(EST_CheckBox)) && (sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)))
                    (sender as Control).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                else
                    (sender as Control).BackColor = Color.Transparent;
            }
            else
            {
                (sender as Control).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }

            // Из-за проблем с UserControl ListBox и DataGridView в переменной Font всегда присутствует значение true
            if ((sender.GetType() != typeof(ComboBox)) && (sender.GetType() != typeof(ListBox)) && (sender.GetType() != typeof(DataGridView))
                && (sender.GetType() != typeof(BralaFen)) && (sender.GetType() != typeof(CheckBox)) && (sender.GetType() != typeof(EST_CheckBox))
                && (sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)))
            {
                // A modified field turns bold only when its font family has a bold style;
                // otherwise its font is left as it is. An unmodified field is set back to regular.
                if (isModify)
                {
                    if ((sender as Control).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                        (sender as Control).Font = new Font((sender as Control).Font, FontStyle.Bold);
                }
                else
                {
                    (sender as Control).Font = new Font((sender as Control).Font, FontStyle.Regular);
                }
            }
        }

        public bool IsChanged
        {
            // Whether the object needs saving is decided entirely by
            // ListPeriodPayment.IsNeedUpdate.
            get { return ListPeriodPayment.IsNeedUpdate(stPeriodPayment); }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public string Caption
        {
            get { return App._T_Options.PR_CN_PERIOD_PAYMENT_CAPTION; }
        }

        #region Events
        /// <summary>
        /// Обработка изменения свойств платежа.
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {
            // 1. Проверяем режим обработки событий для элементов управления
            if (bSmartChange)
                return;

            // 2. Управляющий объект и управляемый объект не определены, 
            //    значит не может быть определен тип управляемого объекта
            if (stPeriodPayment == null)
                return;

            // All function checkboxes map to FunctionFlag, so any one of them leads to the mask
            // rebuild below.
            var type = (EnumPeriodPaymentProperties)((Control)sender).Tag;
            // 3. Декодируем свойства и записываем в соответствующее свойство в объекте
            switch (type)
            {
                case (EnumPeriodPaymentProperties.Name):
                    stPeriodPayment.Name = ((TextBoxBase)sender).Text;
                    break;

                case (EnumPeriodPaymentProperties.PeriodUnit):
                    try
                    {
                        // When the selection is cleared, SelectedItem is null and reading Id
                        // throws. The catch writes to the console and PeriodUnitId keeps its
                        // previous value.
                        stPeriodPayment.PeriodUnitId = ((PeriodUnit)((ComboBox)sender).SelectedItem).Id;
                    }
                    catch (Exception exp1)
                    {
                        Console.WriteLine("EST.UC_PeriodPaymentProperty::_onPropertyChange::1[" + exp1.Message + "]");
                    }
                    break;

                case (EnumPeriodPaymentProperties.PayType):
                    try
                    {
                        // Same as the period unit: an empty selection throws, is caught and logged
                        // to the console, and leaves PayTypeId unchanged.
                        stPeriodPayment.PayTypeId = ((PayType)((ComboBox)sender).SelectedItem).Id;
                    }
                    catch (Exception exp1)
                    {
                        Console.WriteLine("EST.UC_PeriodPaymentProperty::_onPropertyChange::2[" + exp1.Message + "]");
                    }
                    break;

                case (EnumPeriodPaymentProperties.PaySum):
                    try
                    {
                        // Allows either decimal separator. "12,50" becomes "12.50", which parses
                        // as 12.50. Empty text, or "1.234,5" (which becomes "1.234.5"), throws
                        // FormatException; the catch leaves PaySum unchanged, and validation then
                        // runs on the old value.
                        var s = ((TextBoxBase)sender).Text.Replace(',', '.');

                        stPeriodPayment.PaySum = Convert.ToDecimal(s, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception exp1)
                    {
                        Console.WriteLine("EST.UC_PeriodPaymentProperty::_onPropertyChange::3[" + exp1.Message + "]");
                    }
                    break;
                case (EnumPeriodPaymentProperties.StartDate):
                    // The "no date" value MinValue is stored as null.
                    stPeriodPayment.StartDate = ((EST_MaskedDatePicker)sender).Value == DateTime.MinValue ? (DateTime?)null : ((EST_MaskedDatePicker)sender).Value;
                    break;
                case (EnumPeriodPaymentProperties.FunctionFlag):
                    // The mask is rebuilt from every box. For example, checked boxes with Ids 1
                    // and 4 give 0|1|4 = 5. Only checked boxes are revalidated here; the sender is
                    // revalidated below.
                    stPeriodPayment.FunctionFlag = 0;
                    foreach (var item in listFunctionFlag)
                    {
                        if (((EST_CheckBox)((Core.EST_ObjectTag)item).Tag1).Checked)
                        {
                            stPeriodPayment.FunctionFlag = (EnumPeriodPaymentFunctionFlag)((UInt32)stPeriodPayment.FunctionFlag | Convert.ToUInt32(((PeriodPaymentFunction)((Core.EST_ObjectTag)item).Tag2).Id));
                            _Validating(((Core.EST_ObjectTag)item).Tag1, new CancelEventArgs());
                        }
                    }
                    break;
            }

            // Revalidates and recolors the edited control after its value has been written into
            // the object.
            _Validating(sender, new CancelEventArgs());
            var isModify = ListPeriodPayment.IsModifyProperty(stPeriodPayment, type);
            // The first value is true if either the edited property or the object as a whole is
            // modified.
            if (OnChanged != null) OnChanged(isModify || ListPeriodPayment.IsModifyProperty(stPeriodPayment),
                ListPeriodPayment.IsCorrectProperty(stPeriodPayment));
        }

        private void _onEnter(object sender, EventArgs e)
        {
            // Outlines the focused control, then passes the control to UniversalSelect with both
            // extra arguments set to 0.
            App._T_BorderPanel.setBorderPanel(sender);
            App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        private void _onLeave(object sender, EventArgs e)
        {
            // Removes the outline when focus leaves.
            App._T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Переход к следующему контролу
        /// Специально написанная функция, потому что после вызова SelectNextControl() в правильную сторону
        /// итерация пропускается, и SelectNextControl() не выполняется		
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl combinations do not navigate. Shift reverses the direction.
                if (!e.Control)
                {
                    var tempControl = ActiveControl;
                    var res = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);

                    var key = 0;
                    // Tries at most 10 more moves while the active control keeps the same Name.
                    // The loop stops as soon as focus lands on a different control or no move is
                    // possible.
                    while (res && tempControl.Name == ActiveControl.Name && key < 10)
                    {
                        res = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
                        key++;
                    }

                    // Reached when a TabControl has no next control on the current page.
                    if (!res && sender.GetType() == typeof(TabControl))
                    {//Конец текущей страницы
                        var i = ((TabControl)sender).SelectedIndex;

                        // With 3 pages: forward on page 2, or Shift on page 0, runs the completion
                        // check. Forward on page 1 goes to page 2. If OnComplete is null, Shift on
                        // page 0 wraps to page 2.
                        if ((i == ((TabControl)sender).TabCount - 1 && !e.Shift) || (i == 0 && e.Shift))
                        {
                            if (OnComplete != null)
                            {
                                // Two-phase call: the first lets the handler set IsCorrect; the
                                // second asks it to save, auto-close and return to the first tab.
                                var stComplete = new StCompleted();
                                OnComplete(stComplete);

                                if (stComplete.IsCorrect == true)
                                {
                                    e.Handled = true;
                                    stComplete.IsSave = true;
                                    stComplete.IsAutoClose = true;
                                    stComplete.IsFirstTab = true;
                                    OnComplete(stComplete);
                                }
                                else
                                {
                                    // An incorrect object hands this control and the object to
                                    // SelectIncorrectControl instead of saving.
                                    App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.PeriodPayment, stPeriodPayment);
                                }

                                // Returns whether or not the save happened, so no page switch
                                // follows a completion check.
                                return;
                            }
                        }

                        if (e.Shift)
                        {
                            ((TabControl)sender).SelectTab(i == 0 ? ((TabControl)sender).TabCount - 1 : i - 1);
                        }
                        else
                        {
                            ((TabControl)sender).SelectTab(i == (((TabControl)sender).TabCount - 1) ? 0 : i + 1);
                        }
                        ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are only logged, so a key press never passes an exception on to the form.
                App._T_Log._MessageError("UC_PeriodPaymentProperty::SelectNextControl::<" + exp.Message + ">");
            }
        }

        /// <summary>
        /// Обработка событий отпускания кнопок для переходов по элементам окна
        /// </summary>
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Return key is handled on key up.
                if (e.KeyCode == Keys.Return)
                {
                    if (ActiveControl.GetType() == typeof(EST_MaskedDatePicker))
                    {
                        // Enter on an invalid date opens the date picker's drop-down instead of
                        // moving on.
                        if (!ListPeriodPayment.IsCorrectProperty(stPeriodPayment, (EnumPeriodPaymentProperties)ActiveControl.Tag))
                        {
                            e.Handled = true;
                            ((EST_MaskedDatePicker)ActiveControl)._DropDown();
                            return;
                        }
                    }

                    // A closed list with more than one item opens when it has no selection, empty
                    // text or an invalid value. Lists with 0 or 1 items let Enter move on.
                    if ((ActiveControl.GetType() == typeof(ComboBox)) && (((ComboBox)ActiveControl).DroppedDown == false) &&
                        (((ComboBox)ActiveControl).Items.Count > 1))
                    {
                        if ((((ComboBox)ActiveControl).SelectedIndex == -1) || (ActiveControl.Text.Length == 0) ||
                            (ListPeriodPayment.IsCorrectProperty(stPeriodPayment, (EnumPeriodPaymentProperties)ActiveControl.Tag) == false))
                        {
                            ((ComboBox)ActiveControl).DroppedDown = true;
                            e.Handled = true;
                            return;
                        }
                    }

                    if ((ActiveControl.GetType() == typeof(BralaFen)) && (((BralaFen)ActiveControl).DroppedDown == false) &&
                        (((BralaFen)ActiveControl).Items.Count > 1))
                    {
                        if ((((BralaFen)ActiveControl).SelectedIndex == -1) || (((BralaFen)ActiveControl).Text.Length == 0) ||
                            (ListPeriodPayment.IsCorrectProperty(stPeriodPayment, (EnumPeriodPaymentProperties)ActiveControl.Tag) == false))
                        {
                            ((BralaFen)ActiveControl).DroppedDown = true;
                            e.Handled = true;
                            return;
                        }
                    }

                    // Marks Return as handled for every control except BralaFen and the date
                    // picker.
                    if ((ActiveControl.GetType() != typeof(BralaFen)) && (ActiveControl.GetType() != typeof(EST_MaskedDatePicker)))
                    {
                        e.Handled = true;
                    }

                    if ( (ActiveControl.GetType() == typeof(EST_MaskedDatePicker)) && ListPeriodPayment.IsCorrectProperty(stPeriodPayment, (EnumPeriodPaymentProperties)ActiveControl.Tag) == false)
                    {
                        e.Handled = true;
                        return;
                    }

                    // e.Shift from the key event decides the direction of the move.
                    SelectNextControl(sender, e);
                }
            }
            catch (Exception exp)
            {
                App._T_Log._MessageError("UC_PeriodPaymentProperty::_OnPropertyKeyUp::<" + exp.Message + ">");
            }
        }

        /// <summary>
        /// Обработка событий нажатий кнопок для переходов по элементам окна
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                {
                    // Arrow keys move focus only when no ComboBox or BralaFen list is dropped
                    // down, because an open list uses Up and Down itself. Alt with an arrow is
                    // left alone.
                    if (!((ActiveControl.GetType() == typeof(ComboBox)) && ((ComboBox)ActiveControl).DroppedDown) &&
                        !((ActiveControl.GetType() == typeof(BralaFen)) && ((BralaFen)ActiveControl).DroppedDown))
                    {
                        if (e.Alt == false)
                        {
                            e.Handled = true;
                            // The made-up Return|Shift event makes SelectNextControl move
                            // backward.
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return | Keys.Shift));
                        }
                    }
                }
                    break;
                case Keys.Down:
                {
                    if (!((ActiveControl.GetType() == typeof(ComboBox)) && ((ComboBox)ActiveControl).DroppedDown) &&
                        !((ActiveControl.GetType() == typeof(BralaFen)) && ((BralaFen)ActiveControl).DroppedDown))
                    {
                        if (e.Alt == false)
                        {
                            e.Handled = true;
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return));
                        }
                    }
                }
                    break;
                case Keys.Return:
                {
                    // Swallows Return on key down; SuppressKeyPress also stops the KeyPress.
                    // Navigation happens in _OnPropertyKeyUp.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                    break;
                case Keys.Left:
                {
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // Applies only when the TabControl itself is active on page 0 or 1 and a
                        // host is listening. It selects page 0 and then falls through to
                        // forwarding, because Handled stays false. Otherwise it returns without
                        // forwarding.
                        if (((TabControl)sender).SelectedIndex <= 1 && (KeyDownEventHandler != null) && ActiveControl == ((TabControl)sender))
                        {
                            ((TabControl)sender).SelectedIndex = 0;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                    break;
                case Keys.Right:
                {
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // On the last page with the TabControl active, it wraps to page 0 and
                        // sends a made-up Left to the host. Handled is set so the original key is
                        // not forwarded again.
                        if ((((TabControl)sender).SelectedIndex + 1) == ((TabControl)sender).TabCount && (KeyDownEventHandler != null) && ActiveControl == ((TabControl)sender))
                        {
                            e.Handled = true;
                            ((TabControl)sender).SelectedIndex = 0;
                            KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                    break;
                default:

                    // F9 runs the same check as page-end completion, but saves without the
                    // auto-close or first-tab requests.
                    if (e.KeyCode == Keys.F9)
                    {
                        if (OnComplete != null)
                        {
                            var stComplete = new StCompleted();
                            OnComplete(stComplete);

                            if (stComplete.IsCorrect == true)
                            {
                                stComplete.IsSave = true;
                                OnComplete(stComplete);
                            }
                            else
                            {
                                App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.PeriodPayment, stPeriodPayment);
                            }
                        }
                    }

                    break;
            }

            // Passes any key that was not handled on to the host.
            if (e.Handled == false && KeyDownEventHandler != null)
                KeyDownEventHandler(sender, e);
        }

        private void _Validating(Object sender, CancelEventArgs e)
        {
            // Validates only the property named by the sender's Tag. e.Cancel is never set, so
            // focus can always leave the control.
            if (_isValidate && stPeriodPayment != null)
            {
                var type = (EnumPeriodPaymentProperties)((Control)sender).Tag;

                var isCorrect = ListPeriodPayment.IsCorrectProperty(stPeriodPayment, type);
                var isModify = ListPeriodPayment.IsModifyProperty(stPeriodPayment, type);

                // Цвет фона
                SetControlColors(sender, isCorrect, isModify);

                // Цвет границ панели текущего элемента
                if (isModify && !isCorrect)
                    App._T_BorderPanel.setBorderPanel(sender);
            }
        }

        /// <summary>
        /// Свойство определяет область проверяемости полей для данного контрола.
        /// </summary>
        public bool IsValidate
        {
            get { return _isValidate; }
            // Turning validation off stops all recoloring until it is turned on again.
            set { _isValidate = value; }
        }
        #endregion Events
    }
}
