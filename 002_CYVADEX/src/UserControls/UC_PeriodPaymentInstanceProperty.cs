/*
 * Binds one PeriodPaymentInstance to a combo box of period payments and two date pickers.
 * InitProperties fills the combo, copies the object's values into the controls while bSmartChange
 * makes the change handlers ignore them, then colors each control by the list's correctness check
 * and raises OnChanged. Each user edit goes through _onPropertyChange, which reads the control's
 * Tag to choose the property to write back, re-validates that control and raises OnChanged again.
 * A side panel, shown for one payment unit, computes an end date from an entered sum and the begin
 * date.
 */
namespace CYVADEX.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using cyvadex.core;
    using cyvadex.core.Data;
    using cyvadex.core.Enums;
    using cyvadex.core.Storages;

    public partial class UC_PeriodPaymentInstanceProperty : UserControl, Core.Interfaces.IProperty
    {
        /// <summary>
        /// Объект
        /// </summary>
        private cyvadex.core.Data.PeriodPaymentInstance stPeriodPaymentInstance;

        /// <summary>
        /// Признак "только для чтения"
        /// </summary>
        private bool _isReadOnly = true;

        /// <summary>
        /// While true, _onPropertyChange returns at once, so values written into the controls by
        /// InitProperties are not copied back into the object; on the null-object path it stays
        /// true until a non-null object is loaded.
        /// </summary>
        private bool bSmartChange;

        private string sMatch = "";

        /// <summary>
        /// Set to List in the constructor; when One, InitProperties forces read-only whatever its
        /// argument says.
        /// </summary>
        private CYVADEX.Forms.EnumObjectPropertyMode etObjectPropMode;

        /// <summary>
        /// When false, _Validating does nothing, so control colors and fonts stop tracking edits.
        /// </summary>
        private bool _isValidate = true;

        /// <summary>
        /// Records the direction of the last Tab move in SelectNextControl: false when Shift was
        /// held.
        /// </summary>
        private bool bForward = true;

        #region Перегрузка методов и событий

        /// <summary>
        /// Raised with (modified, correct) flags after each load of a non-null object and after
        /// each handled edit.
        /// </summary>
        public event EH_ObjectProperty_OnChange OnChanged;

        /// <summary>
        /// Raised by SelectNextControl when Tab runs past the last or first tab page: the first
        /// call asks whether the object is correct, the second asks for save and auto-close.
        /// </summary>
        public event EH_Complete OnComplete;

        public event KeyEventHandler KeyDownEventHandler;

        public event KeyEventHandler KeyUpEventHandler;

        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
        public UC_PeriodPaymentInstanceProperty()
        {
            // InitializeComponent must run first, because _InitDefaultSettings attaches handlers
            // to the controls it creates.
            InitializeComponent();
            etObjectPropMode = CYVADEX.Forms.EnumObjectPropertyMode.List;
            _InitDefaultSettings();
            InitDefaultColors();
            Init();
        }

        public void Init()
        {
        }

        /// <summary>
        /// Prefixes the class name and passes the level on to the application log.
        /// </summary>
        private void Debug(int iDebugLevel, string sText)
        {
            App._T_Log._MessageDebug(iDebugLevel, "class UC_PeriodPaymentInstanceProperty:" + sText);
        }

        private void _InitDefaultSettings()
        {
            // Each editor's Tag holds the enum member naming its property; the shared handlers
            // cast Tag back to pick the property, so an editor without such a Tag makes them
            // throw.
            cB_PeriodPayment.Tag = EnumPeriodPaymentInstanceProperties.PeriodPayment;
            // The combo now has two SelectedIndexChanged handlers: the designer's one, attached
            // earlier, toggles the calculation panel, and this one writes the value back.
            cB_PeriodPayment.SelectedIndexChanged += _onPropertyChange;
            cB_PeriodPayment.Enter += _onEnter;
            cB_PeriodPayment.Leave += _onLeave;
            cB_PeriodPayment.Validating += _Validating;

            cyvadexMDP_BeginDate.Tag = EnumPeriodPaymentInstanceProperties.BeginDate;
            // The date pickers use TextChanged, so each text change is written to the object right
            // away, not only on leaving the field.
            cyvadexMDP_BeginDate.TextChanged += _onPropertyChange;
            cyvadexMDP_BeginDate.Enter += _onEnter;
            cyvadexMDP_BeginDate.Leave += _onLeave;
            cyvadexMDP_BeginDate.Validating += _Validating;

            cyvadexMDP_EndDate.Tag = EnumPeriodPaymentInstanceProperties.EndDate;
            cyvadexMDP_EndDate.TextChanged += _onPropertyChange;
            cyvadexMDP_EndDate.Enter += _onEnter;
            cyvadexMDP_EndDate.Leave += _onLeave;
            cyvadexMDP_EndDate.Validating += _Validating;

            // The control stays read-only until InitProperties supplies an object.
            _InitROControls(true);
        }

        public void InitDefaultColors()
        {

        }

        /// <summary>
        /// Rebuilds the combo items; clearing comes first so a null object leaves an empty list.
        /// Deleted payments are skipped. If the instance has no OrganizationId, only payments of
        /// its staff member's organization are listed, and none when Staff is null; otherwise the
        /// current office's organization is used.
        /// </summary>
        private void _InitPeriodPayment(PeriodPaymentInstance _stPeriodPaymentInstance)
        {
            cB_PeriodPayment.Items.Clear();
            if (_stPeriodPaymentInstance == null)
            {
                return;
            }
            foreach (cyvadex.core.Data.PeriodPayment el in ListPeriodPayment.Get())
            {
                if (!el.IsDeleted_())
                {
                    if (_stPeriodPaymentInstance.OrganizationId == null)
                    {
                        if (_stPeriodPaymentInstance.Staff != null && _stPeriodPaymentInstance.Staff.OrganizationId == el.OrganizationId)
                        {
                            cB_PeriodPayment.Items.Add(el);
                        }
                    }
                    else
                    {
                        if (ListOffice.CurrentOffice.OrganizationId == el.OrganizationId)
                        {
                            cB_PeriodPayment.Items.Add(el);
                        }
                    }
                }
            }
        }

        private void _InitROControls(bool _bReadOnly)
        {
            _isReadOnly = _bReadOnly; ;
            // ComboBox has no ReadOnly property, so it is disabled instead.
            cB_PeriodPayment.Enabled = !_isReadOnly;

            cyvadexMDP_BeginDate.ReadOnly = _isReadOnly;
            cyvadexMDP_EndDate.ReadOnly = _isReadOnly;
        }

        /// <summary>
        /// Order matters: the items must be filled before SelectedItem is set, and bSmartChange
        /// must be cleared only after all controls hold the object's values.
        /// </summary>
        public void InitProperties(cyvadex.core.Data.EST_BASE cyvadexObject, bool isReadOnly)
        {
            bSmartChange = true;
            if (etObjectPropMode == CYVADEX.Forms.EnumObjectPropertyMode.One)
            {
                isReadOnly = true;
            }
            // A null argument passes the cast; any other type than PeriodPaymentInstance throws
            // InvalidCastException.
            stPeriodPaymentInstance = (PeriodPaymentInstance)cyvadexObject;
            _InitPeriodPayment(stPeriodPaymentInstance);
            // With no object the controls are blanked and locked, and OnChanged is not raised.
            if (stPeriodPaymentInstance == null)
            {
                stPeriodPaymentInstance = null;
                cB_PeriodPayment.Text = "";
                cB_PeriodPayment.SelectedIndex = -1;
                cyvadexMDP_BeginDate.Value = System.DateTime.MinValue;
                cyvadexMDP_EndDate.Value = System.DateTime.MinValue;
                _InitROControls(true);
                return;
            }
            _InitROControls(isReadOnly);
            // The object is refreshed before its values are read into the controls.
            stPeriodPaymentInstance.Refresh();
            cB_PeriodPayment.SelectedItem = stPeriodPaymentInstance.PeriodPayment;
            // A missing date is shown as DateTime.MinValue, the same value _onPropertyChange turns
            // back into null.
            cyvadexMDP_BeginDate.Value = stPeriodPaymentInstance.BeginDate.HasValue ? stPeriodPaymentInstance.BeginDate.Value : DateTime.MinValue;
            cyvadexMDP_EndDate.Value = stPeriodPaymentInstance.EndDate.HasValue ? stPeriodPaymentInstance.EndDate.Value : DateTime.MinValue;
            bSmartChange = false;

            // isModify is passed as false, so right after loading the date pickers get a regular
            // font and only the background reflects correctness.
            SetControlColors(cB_PeriodPayment, ListPeriodPaymentInstance.Get().IsCorrectProperty((PeriodPaymentInstance)cyvadexObject, (EnumPeriodPaymentInstanceProperties)cB_PeriodPayment.Tag), false);
            SetControlColors(cyvadexMDP_BeginDate, ListPeriodPaymentInstance.Get().IsCorrectProperty((PeriodPaymentInstance)cyvadexObject, (EnumPeriodPaymentInstanceProperties)cyvadexMDP_BeginDate.Tag), false);
            SetControlColors(cyvadexMDP_EndDate, ListPeriodPaymentInstance.Get().IsCorrectProperty((PeriodPaymentInstance)cyvadexObject, (EnumPeriodPaymentInstanceProperties)cyvadexMDP_EndDate.Tag), false);

            if (OnChanged != null)
            {
                OnChanged(ListPeriodPaymentInstance.Get().IsModifyProperty(stPeriodPaymentInstance), ListPeriodPaymentInstance.Get().IsCorrectProperty(stPeriodPaymentInstance));
            }
        }

        /// <summary>
        /// The combo gets focus only when firstTab and isSelectFirstControl are both true; when
        /// isSelectFirstControl is false the user control itself takes focus; isSecondTab is not
        /// read.
        /// </summary>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            if (firstTab)
            {
                if (isSelectFirstControl)
                {
                    cB_PeriodPayment.Focus();
                }
            }
            if (!isSelectFirstControl)
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Loads the object as editable, unless the mode is One.
        /// </summary>
        public void InitProperties(cyvadex.core.Data.EST_BASE cyvadexObject)
        {
            InitProperties(cyvadexObject, false);
        }

        public bool _match_string(string _str)
        {
            return _str == sMatch;
        }

        /// <summary>
        /// Types are compared exactly, so subclasses of the listed controls are not matched.
        /// Correct values get the configured color, or a transparent background for check boxes;
        /// incorrect ones always get the incorrect color.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            if (isCorrect)
            {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                {
                    ((Control)sender).BackColor = CYVADEX.App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                }
                else
                {
                    ((Control)sender).BackColor = System.Drawing.Color.Transparent;
                }
            }
            else
            {
                ((Control)sender).BackColor = CYVADEX.App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }
            // Font changes skip lists, grids, combos and check boxes; for the others a new Font
            // object is made on each call, bold when modified and the family supports bold,
            // regular otherwise.
            if (sender.GetType() != typeof(ComboBox) && sender.GetType() != typeof(ListBox) && sender.GetType() != typeof(DataGridView) && sender.GetType() != typeof(CYVADEX.ESTControls.BralaFen) && sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
            {
                if (isModify)
                {
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                    {
                        ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, System.Drawing.FontStyle.Bold);
                    }
                }
                else
                {
                    ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, System.Drawing.FontStyle.Regular);
                }
            }
        }

        #region IProperty Members

        /// <summary>
        /// Delegates to the list's IsNeedUpdate for the current object.
        /// </summary>
        public bool IsChanged
        {
            get { return ListPeriodPaymentInstance.Get().IsNeedUpdate(stPeriodPaymentInstance); }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public string Caption
        {
            get
            {
                return CYVADEX.App._T_Options.PR_CN_PERIOD_PAYMENT_CAPTION;
            }
        }

        /// <summary>
        /// Осуществлять проверки или нет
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

        #endregion
        #region Обработчики событий Controls

        /// <summary>
        /// Writes one property from the control that raised the event, then recolors that control
        /// and reports the object's state.
        /// </summary>
        void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange)
            {
                return;
            }
            if (stPeriodPaymentInstance == null)
            {
                return;
            }
            EnumPeriodPaymentInstanceProperties eProp = (EnumPeriodPaymentInstanceProperties)((Control)sender).Tag;

            switch (eProp)
            {
                case EnumPeriodPaymentInstanceProperties.PeriodPayment:
                    // With no selection SelectedItem is null, the cast and Id access throw, and
                    // the error goes to the console; the object keeps its previous
                    // PeriodPaymentId.
                    try
                    {
                        stPeriodPaymentInstance.PeriodPaymentId = ((PeriodPayment)((ComboBox)sender).SelectedItem).Id;
                    }
                    catch (Exception eError)
                    {
                        Console.WriteLine("CYVADEX.UC_PeriodPaymentInstanceProperty::_onPropertyChange[" + eError.Message + "]");
                    }
                    break;
                case EnumPeriodPaymentInstanceProperties.BeginDate:
                    // DateTime.MinValue stands for an empty picker and clears the date to null.
                    if (((ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                    {
                        stPeriodPaymentInstance.BeginDate = null;
                    }
                    else
                    {
                        stPeriodPaymentInstance.BeginDate = ((ESTControls.EST_MaskedDatePicker)sender).Value;
                    }
                    break;
                case EnumPeriodPaymentInstanceProperties.EndDate:
                    if (((ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                    {
                        stPeriodPaymentInstance.EndDate = null;
                    }
                    else
                    {
                        stPeriodPaymentInstance.EndDate = ((ESTControls.EST_MaskedDatePicker)sender).Value;
                    }
                    break;
            }
            // A fresh CancelEventArgs is passed only to run the coloring; its Cancel flag is never
            // read.
            _Validating(sender, new CancelEventArgs());

            bool isModify = ListPeriodPaymentInstance.Get().IsModifyProperty(stPeriodPaymentInstance, eProp);
            if (OnChanged != null)
            {
                // The modified flag is true if this property or any property of the object is
                // modified.
                OnChanged(isModify || ListPeriodPaymentInstance.Get().IsModifyProperty(stPeriodPaymentInstance), ListPeriodPaymentInstance.Get().IsCorrectProperty(stPeriodPaymentInstance));
            }
        }

        private void _onEnter(object sender, EventArgs e)
        {
            // Marks the focused control with the shared border panel and lets the options helper
            // apply its selection behaviour.
            CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
            CYVADEX.App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        private void _onLeave(object sender, EventArgs e)
        {
            CYVADEX.App._T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// With Ctrl held nothing happens; Shift reverses the direction. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            try
            {
                if (!e.Control)
                {
                    bForward = !e.Shift;

                    Control _currentControl = this.ActiveControl;
                    bool _isSelected = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                    // Repeats the move, up to ten more times, while the active control still has
                    // the same Name as before the first move.
                    for (int i = 0; _isSelected && _currentControl.Name == this.ActiveControl.Name && i < 10; _isSelected = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false), i++) ;
                    // Only a TabControl sender that could not move further (wrap is off) changes
                    // pages or triggers completion.
                    if (!_isSelected && sender.GetType() == typeof(TabControl))
                    {
                        int iTab = ((TabControl)sender).SelectedIndex;
                        // At the last page going forward or the first page going back, completion
                        // is offered when OnComplete has handlers; without handlers the code falls
                        // through and wraps around.
                        if ((iTab == ((TabControl)sender).TabCount - 1 && !e.Shift) || (iTab == 0 && e.Shift))
                        {
                            if (OnComplete != null)
                            {
                                StCompleted stCompleted = new StCompleted();
                                OnComplete(stCompleted);
                                // The handler fills IsCorrect on the first call; if it is true the
                                // same object is sent back with save, auto-close and first-tab
                                // flags set, otherwise focus moves to the first incorrect control.
                                if (stCompleted.IsCorrect)
                                {
                                    e.Handled = true;
                                    stCompleted.IsSave = true;
                                    stCompleted.IsAutoClose = true;
                                    stCompleted.IsFirstTab = true;
                                    OnComplete(stCompleted);
                                }
                                else
                                {
                                    App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.PeriodPaymentInstance, stPeriodPaymentInstance);
                                }
                                return;
                            }
                        }
                        // Cycles pages: with three pages, Shift on page 0 goes to page 2 and
                        // forward on page 2 goes to page 0; then focus moves to the first control
                        // of the new page.
                        if (e.Shift)
                        {
                            ((TabControl)sender).SelectTab(iTab == 0 ? ((TabControl)sender).TabCount - 1 : iTab - 1);
                        }
                        else
                        {
                            ((TabControl)sender).SelectTab(iTab == ((TabControl)sender).TabCount - 1 ? 0 : iTab + 1);
                        }
                        ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                    }
                }
            }
            catch (Exception err)
            {
                App._T_Log._MessageError("UC_PeriodPaymentInstanceProperty::SelectNextControl::<" + err.Message + ">");
            }
        }

        void _Validating(object sender, CancelEventArgs e)
        {
            if (_isValidate && stPeriodPaymentInstance != null)
            {
                EnumPeriodPaymentInstanceProperties eProp = (EnumPeriodPaymentInstanceProperties)((Control)sender).Tag;
                // isIncorrect holds the IsCorrectProperty result and is passed to SetControlColors
                // as its isCorrect argument.
                bool isIncorrect = ListPeriodPaymentInstance.Get().IsCorrectProperty(stPeriodPaymentInstance, eProp);
                bool isModify = ListPeriodPaymentInstance.Get().IsModifyProperty(stPeriodPaymentInstance, eProp);
                SetControlColors(sender, isIncorrect, isModify);
                // The border panel is set on this control when the property is modified and the
                // IsCorrectProperty result is false.
                if (isModify && !isIncorrect)
                {
                    CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        /// <summary>
        /// Computes the end date from a paid sum: periods = ceiling(sum / PaySum) - 1, added to the
        /// begin date. Example: sum 1000, PaySum 300 gives 3.33, ceiling 4, minus 1 is 3, so for
        /// unit "1" the end date is begin plus 3 days, and the begin day counts as the first of
        /// four.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Needs a selected payment and a begin date on the object; otherwise the button does
            // nothing.
            if (cB_PeriodPayment.SelectedIndex == -1 || !stPeriodPaymentInstance.BeginDate.HasValue)
            {
                return;
            }
            double iSum = 0;
            try
            {
                iSum = Convert.ToDouble(textBox1.Text);
            }
            catch
            {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }
            // A zero sum or a zero PaySum leaves the end date unchanged, which also avoids
            // dividing by zero.
            if (iSum != 0 && ((PeriodPayment)cB_PeriodPayment.SelectedItem).PaySum != 0)
            {
                double iDay = iSum / Convert.ToDouble(((PeriodPayment)cB_PeriodPayment.SelectedItem).PaySum);
                iDay = Math.Ceiling(iDay) - 1;
                // Unit "1" adds days, "2" adds seven days per period and "3" adds calendar months;
                // any other unit leaves the end date as it is.
                switch (((PeriodPayment)cB_PeriodPayment.SelectedItem).PeriodUnitId)
                {
                    case "1":
                        cyvadexMDP_EndDate.Value = stPeriodPaymentInstance.BeginDate.Value.AddDays(iDay);
                        break;
                    case "2":
                        cyvadexMDP_EndDate.Value = stPeriodPaymentInstance.BeginDate.Value.AddDays(iDay * 7);
                        break;
                    case "3":
                        cyvadexMDP_EndDate.Value = stPeriodPaymentInstance.BeginDate.Value.AddMonths(Convert.ToInt32(iDay));
                        break;
                }
            }
        }

        private void cB_PeriodPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The calculation panel is shown only while a payment with PeriodUnitId "1" is
            // selected.
            panel_CalcEndDate.Visible = cB_PeriodPayment.SelectedIndex != -1 && ((PeriodPayment)cB_PeriodPayment.SelectedItem).PeriodUnitId == "1";
        }

        #endregion
    }
}
