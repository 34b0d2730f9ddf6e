/*
 * Handles the keyboard and visual feedback for the order-taking panel. action_KeyDown maps
 * function keys, arrows, Escape, numpad plus/minus and the letters X, J and R to focus moves,
 * toggles and edits of stOrder; it returns true when the key is consumed and false so the caller
 * can go on handling it. TrySetFocusToError turns error flags into a focus jump to one field.
 * set_ControlColor paints address inputs red or white from stOrder's address state and the street
 * combo's suggestion list. Update_TimeHint renders a TimeSpan kept in a Tag, ShowPointInMap sends
 * the pickup address to two map interfaces, and _json_PCGetDistance_CallBack keeps the first route
 * found in a callback result. Many branches expect a control's Tag to be an EST_ObjectTag whose
 * Tag1 holds an _ET_OrderComponents value, and they use cPreviousControl as the place to return
 * focus when leaving a side field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;

using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.ESTControls;
using CYVADEX.Forms;

using LocalizationStrings;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Панель приёма заказа
    /// </summary>
    public partial class UCOrderTake : UserControl
    {
        #region methods

        /// <summary>
        /// Устанавливает фокус на элемент ошибки заказа
        /// </summary>
        /// <param name="_stOrderFlag">флаги ошибки</param>
        /// <returns>true если нужно переключить вкладку заказа</returns>
        public bool TrySetFocusToError(ChangeOrderFlag _stOrderFlag)
        {
            // The flag masks are tested in a fixed order and the first match wins. When several
            // errors are set together, the field checked earliest gets the focus and the others
            // are not reported by this call.
            if (_stOrderFlag.IsSetFlag(4194399L))
            {
                setFocus(_ET_OrderTakeControls.Street_from, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(33554432L))
            {
                setFocus(_ET_OrderTakeControls.Area, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(384L))
            {
                setFocus(_ET_OrderTakeControls.Street_to, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(32768L))
            {
                setFocus(_ET_OrderTakeControls.TimeTo, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(131072L))
            {
                setFocus(_ET_OrderTakeControls.IdleTime, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(134217728L))
            {
                // Unlike every other branch, this one passes false as setFocus's second argument.
                setFocus(_ET_OrderTakeControls.ClientUsesTransferSum, false);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(262144L))
            {
                setFocus(_ET_OrderTakeControls.Service, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(17592186044416L))
            {
                setFocus(_ET_OrderTakeControls.ServiceLevel, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(281474976710656L))
            {
                setFocus(_ET_OrderTakeControls.PhoneNameLastName, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(562949953421312L))
            {
                setFocus(_ET_OrderTakeControls.PhoneNameFirstName, true);
                return true;
            }
            if (_stOrderFlag.IsSetFlag(1125899906842624L))
            {
                setFocus(_ET_OrderTakeControls.PhoneNameMiddleName, true);
                return true;
            }
            // None of the tested masks matched, so the caller is told not to switch to the order
            // tab.
            return false;
        }

        /// <summary>
        /// Casts straight to _I_EST_Control, so a control that does not implement that interface
        /// throws InvalidCastException instead of being skipped.
        /// </summary>
        public void setESTControlColor_warning(Control _cControl)
        {
            ((_I_EST_Control)_cControl).BackColor = Color.Yellow;
        }

        /// <summary>
        /// Обработка горячих клавиш
        /// </summary>
        /// <param name="_e"></param>
        /// <returns>false - необработанное сочетание / true - обработанное сочетание</returns>
        public bool action_KeyDown(KeyEventArgs _e)
        {
            // Cases that end in break fall through to the final return false. Those keys are
            // reported as unhandled even when a branch already moved focus or changed data.
            switch (_e.KeyCode)
            {
                case Keys.F1:
                    #region дополнительный телефон

                    // Shift+F1 jumps to the contractor card only when it is visible and enabled,
                    // but the key is consumed either way.
                    if (_e.Shift)
                    {
                        if (EST_tb_ContractorCard.Visible && EST_tb_ContractorCard.Enabled)
                        {
                            EST_tb_ContractorCard.Select();
                        }
                        park_Mouse();
                        return true;
                    }
                    // Plain F1 toggles between the additional phone box and the control remembered
                    // in cPreviousControl. If nothing was remembered, pressing F1 again inside the
                    // box does nothing.
                    if (EST_tB_AdditionalPhone.Focused)
                    {
                        if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                        }
                    }
                    else
                    {
                        EST_tB_AdditionalPhone.Focus();
                    }
                    park_Mouse();
                    return true;
                #endregion
                case Keys.F2:
                    #region переключение в верхнюю панель

                    // The window only counts when its runtime type is exactly FMain, since GetType
                    // equality rejects subclasses. If the panel is hosted anywhere else, fMain is
                    // null and F2 returns false.
                    FMain fMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                    if (fMain != null)
                    {
                        // The top panel gets the first chance at the key. Only if it declines does
                        // focus go back to cPreviousControl, and with no previous control the key
                        // stays unhandled.
                        if (fMain.TopInfo.action_KeyDown(_e))
                        {
                            return true;
                        }
                        if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                            return true;
                        }
                    }
                    break;
                #endregion
                case Keys.F3:
                    #region принять с автодозвоном

                    fMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                    if (fMain != null)
                    {
                        // While focus is in the caller-name group, F3 walks combo → last name →
                        // first name → middle name → previous control. It does not consult the top
                        // panel.
                        if (comboBoxEx_PhoneName.Focused || EST_tB_PhoneNameLastName.Focused || EST_tB_PhoneNameFirstName.Focused || EST_tB_PhoneNameMiddleName.Focused)
                        {
                            if (comboBoxEx_PhoneName.Focused)
                            {
                                EST_tB_PhoneNameLastName.Focus();
                            }
                            else if (EST_tB_PhoneNameLastName.Focused)
                            {
                                EST_tB_PhoneNameFirstName.Focus();
                            }
                            else if (EST_tB_PhoneNameFirstName.Focused)
                            {
                                EST_tB_PhoneNameMiddleName.Focus();
                            }
                            else if (cPreviousControl != null)
                            {
                                cPreviousControl.Focus();
                            }
                            return true;
                        }
                        // Outside the name group, the top panel gets F3 first. Otherwise focus
                        // enters the name group, or returns to the previous control when the name
                        // panel is hidden.
                        if (fMain.TopInfo.action_KeyDown(_e))
                        {
                            return true;
                        }
                        if (panelPhoneName.Visible)
                        {
                            // With the name combo enabled, its list is opened at once. When it is
                            // disabled, typing starts in the last-name box instead.
                            if (comboBoxEx_PhoneName.Enabled)
                            {
                                comboBoxEx_PhoneName.Focus();
                                comboBoxEx_PhoneName.DroppedDown = true;
                            }
                            else
                            {
                                EST_tB_PhoneNameLastName.Focus();
                            }
                        }
                        else if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                        }
                        return true;
                    }
                    break;
                #endregion
                case Keys.F4:
                    #region предварительный заказ

                    // A disabled advance-order checkbox swallows F4 without any change.
                    if (!chB_Advance.Enabled)
                    {
                        return true;
                    }
                    // If advance mode is on and its time editor has focus, the checked-changed
                    // handler is run again instead of unchecking. For example, a second F4 inside
                    // the time box keeps the order in advance mode.
                    if (chB_Advance.Checked && est_AdvanceTime.Focused)
                    {
                        chB_Advance_CheckedChanged(this, EventArgs.Empty);
                    }
                    else
                    {
                        // In all other cases the checkbox state is inverted. Assigning Checked
                        // raises CheckedChanged, so the same handler runs through the event.
                        chB_Advance.Checked = !chB_Advance.Checked;
                    }
                    park_Mouse();
                    return true;

                #endregion
                case Keys.F5:
                    #region тарифы

                    // Shift+F5 cycles the service combo only when it is visible and enabled. The
                    // key is consumed even if nothing changed.
                    if (_e.Shift)
                    {
                        if (EST_CB_Service.Visible && EST_CB_Service.Enabled)
                        {
                            EST_CB_Service.SelectNextItemIndex();
                        }
                        park_Mouse();
                        return true;
                    }
                    // Plain F5 prefers the service-level selector when it is shown and usable.
                    if (bralaFen_ServiceLevel.Visible && bralaFen_ServiceLevel.Enabled)
                    {
                        bralaFen_ServiceLevel.SelectNextItemIndex();
                        park_Mouse();
                        return true;
                    }
                    // The fallback service cycling is skipped in two cases: when tariff 2.0 is
                    // enabled for the order's organization, or when a ModalSplit is running on an
                    // original order that uses tariff 2.0. F5 is still reported as handled.
                    if (
                        !TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) &&
                        !(Mode == _ET_UC_TakeOrderMode.ModalSplit &&
                        stOrderOrig.IsTariffTwoZero))
                    {
                        EST_CB_Service.SelectNextItemIndex();
                    }
                    park_Mouse();
                    return true;

                #endregion
                case Keys.F6:
                    #region дополнительные услуги

                    if (_e.Shift)
                    {
                        if (buttonMoreAdditionalService.Visible && buttonMoreAdditionalService.Enabled)
                        {
                            // Calls the click handler directly with null sender and null event
                            // args.
                            buttonMoreAdditionalService_Click(null, null);
                        }
                        park_Mouse();
                        return true;
                    }
                    if (panel_ClientUseTransferSum.Visible)
                    {
                        Button btn = null;
                        // When button 1 is visible and button 2 is disabled, button 1 is the only
                        // candidate.
                        if (button_transfer_sum_1.Visible && !button_transfer_sum_2.Enabled)
                        {
                            btn = button_transfer_sum_1;
                        }
                        else if (button_transfer_sum_1.ForeColor == Color.Red || button_transfer_sum_1.ForeColor == Color.Pink)
                        {
                            btn = button_transfer_sum_1;
                            EST_tB_Transfer_Summ.Focus();
                        }
                        else if (button_transfer_sum_2.ForeColor == Color.Red || button_transfer_sum_2.ForeColor == Color.Pink)
                        {
                            btn = button_transfer_sum_2;
                        }
                        else
                        {
                            // Cycles through transferSumButtons using a 1-based i, so
                            // transferSumButtons[i - 1] is the button being tested and
                            // transferSumButtons[i] is the one after it. If the list is empty the
                            // loop never runs, btn stays null and nothing is applied.
                            for (int i = 1; i <= transferSumButtons.Count; i++)
                            {
                                // The first press while the sum box lacks focus only focuses it
                                // and selects all its text. No button is applied.
                                if (!EST_tB_Transfer_Summ.Focused)
                                {
                                    EST_tB_Transfer_Summ.Focus();
                                    EST_tB_Transfer_Summ.SelectionStart = 0;
                                    EST_tB_Transfer_Summ.SelectionLength = EST_tB_Transfer_Summ.TextLength;
                                    return true;
                                }
                                EST_tB_Transfer_Summ.Focus();
                                // _isBeThisValueInButtons marks that a cycle has started. When it
                                // is false, the press sets it and applies button 1.
                                if (!_isBeThisValueInButtons)
                                {
                                    _isBeThisValueInButtons = true;
                                    btn = button_transfer_sum_1;
                                    break;
                                }
                                btn = transferSumButtons[i - 1];
                                // Looks for the button whose ForeColor is exactly FromArgb(1, 1,
                                // 1) and moves to the next one. Example with Count 3: a match at i
                                // = 2 picks transferSumButtons[2]; a match at i = 3 wraps to
                                // button_transfer_sum_1.
                                if (btn != null && btn.Visible && btn.Enabled && btn.ForeColor == Color.FromArgb(1, 1, 1))
                                {
                                    if (i == transferSumButtons.Count)
                                    {
                                        btn = button_transfer_sum_1;
                                    }
                                    else
                                    {
                                        btn = transferSumButtons[i];
                                    }
                                    // If the next button is disabled, the cycle restarts at button
                                    // 1.
                                    if (btn.Enabled)
                                    {
                                        break;
                                    }
                                    btn = button_transfer_sum_1;
                                    break;
                                }
                                // If no button matched after the last one, the cycle flag is reset
                                // and only the text is selected. The next press then starts again
                                // from button 1.
                                if (i == transferSumButtons.Count)
                                {
                                    _isBeThisValueInButtons = false;
                                    EST_tB_Transfer_Summ.SelectionStart = 0;
                                    EST_tB_Transfer_Summ.SelectionLength = EST_tB_Transfer_Summ.TextLength;
                                    return true;
                                }
                            }
                        }
                        if (btn != null && btn.Visible && btn.Enabled)
                        {
                            // The chosen button is applied by calling the checked-changed handler
                            // with that button as sender.
                            button_transfer_sum_CheckedChanged(btn, EventArgs.Empty);
                        }
                    }
                    // Reached when the transfer panel is hidden or after a button was applied.
                    // Either way the whole sum text ends up selected and F6 counts as handled.
                    EST_tB_Transfer_Summ.SelectionStart = 0;
                    EST_tB_Transfer_Summ.SelectionLength = EST_tB_Transfer_Summ.TextLength;
                    return true;

                #endregion
                case Keys.F7:
                    #region класс авто

                    // Shift+F7 cycles car kind and plain F7 cycles car class, each only when that
                    // combo is visible and enabled. Unlike most keys, neither path calls
                    // park_Mouse.
                    if (_e.Shift)
                    {
                        if (EST_CB_CarKind.Visible && EST_CB_CarKind.Enabled)
                        {
                            EST_CB_CarKind.SelectNextItemIndex();
                        }
                        park_Mouse();
                        return true;
                    }
                    if (EST_CB_CarClass.Visible && EST_CB_CarClass.Enabled)
                    {
                        EST_CB_CarClass.SelectNextItemIndex();
                    }
                    return true;

                #endregion
                case Keys.F9:
                    // F9 only moves focus from the transfer-sum box to the additional phone box.
                    // It still returns false, so the caller also processes F9.
                    if (EST_tB_Transfer_Summ.Focused)
                    {
                        EST_tB_AdditionalPhone.Focus();
                    }
                    break;
                case Keys.F10:
                    #region переключение в нижнюю панель

                    // F10 behaves the same as F2: the top panel gets it first, then focus returns
                    // to cPreviousControl.
                    fMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                    if (fMain != null)
                    {
                        if (fMain.TopInfo.action_KeyDown(_e))
                        {
                            return true;
                        }
                        if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                            return true;
                        }
                    }
                    break;
                #endregion
                case Keys.F11:
                    #region переключение в нижнюю панель

                    // F11 follows the same top-panel-then-previous-control route as F2 and F10.
                    fMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                    if (fMain != null)
                    {
                        if (fMain.TopInfo.action_KeyDown(_e))
                        {
                            return true;
                        }
                        if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                            return true;
                        }
                    }
                    break;
                #endregion
                case Keys.F12:
                    #region простой авто

                    // F12 toggles between the idle-time box and the previously focused control,
                    // the same way F1 does for the additional phone.
                    if (EST_tB_IdleTime.Focused)
                    {
                        if (cPreviousControl != null)
                        {
                            cPreviousControl.Focus();
                        }
                    }
                    else
                    {
                        EST_tB_IdleTime.Focus();
                    }
                    park_Mouse();
                    return true;

                #endregion
                case Keys.Escape:
                    #region возврат ввода

                    // With no active control, Escape is left to the caller.
                    Control cEsc = ActiveControl;
                    if (cEsc == null)
                    {
                        return false;
                    }

                    // For a phone line control, focus goes back to the previous control, or to the
                    // street combo when none is remembered. The case then breaks, so it returns
                    // false even though focus moved.
                    if (cEsc.GetType() == typeof(UCPhoneLine))
                    {
                        if (cPreviousControl == null)
                        {
                            EST_CB_Street.Focus();
                        }
                        else
                        {
                            cPreviousControl.Focus();
                        }
                        break;
                    }
                    // Untagged controls are not part of the order form, so Escape is passed on.
                    if (cEsc.Tag == null)
                    {
                        return false;
                    }

                    // An open drop-down is closed first. So the first Escape only closes the list,
                    // and a second Escape reaches the cancel logic below. The type checks are
                    // exact, so subclasses of these combos skip this step.
                    if (cEsc.GetType() == typeof(BralaFen) && ((BralaFen)cEsc).DroppedDown)
                    {
                        ((BralaFen)cEsc).DroppedDown = false;
                    }
                    else if (cEsc.GetType() == typeof(ComboBox) && ((ComboBox)cEsc).DroppedDown)
                    {
                        ((ComboBox)cEsc).DroppedDown = false;
                    }
                    else if (cEsc.GetType() == typeof(BralaFenEx) && ((ComboBox)(BralaFenEx)cEsc).DroppedDown)
                    {
                        ((ComboBox)(BralaFenEx)cEsc).DroppedDown = false;
                    }
                    else
                    {
                        try
                        {
                            // Both the cast of Tag to EST_ObjectTag and the cast of Tag1 to the
                            // enum sit inside the try. Any failure there ends in OnCancel.
                            _ET_OrderComponents componentTag = (_ET_OrderComponents)((EST_ObjectTag)cEsc.Tag).Tag1;
                            switch (componentTag)
                            {
                                case _ET_OrderComponents.AddressInfoFull:
                                case _ET_OrderComponents.Advance_CheckBox:
                                case _ET_OrderComponents.Advance_Date:
                                case _ET_OrderComponents.Advance_Time:
                                case _ET_OrderComponents.CarKind:
                                case _ET_OrderComponents.Distance:
                                case _ET_OrderComponents.IdleTime:
                                case _ET_OrderComponents.PhoneAdditional:
                                case _ET_OrderComponents.Service:
                                case _ET_OrderComponents.ServiceLevel:
                                case _ET_OrderComponents.Tariff:
                                    // For these side fields, Escape returns to the previous
                                    // control and first reverts a changed value. Without a
                                    // previous control, focus goes to the street combo and the
                                    // value is not reverted.
                                    if (cPreviousControl == null)
                                    {
                                        EST_CB_Street.Focus();
                                    }
                                    else
                                    {
                                        // A CheckBox is excluded before the _I_EST_Control cast
                                        // because it is not cast-compatible here.
                                        if (cEsc.GetType() != typeof(CheckBox) && ((_I_EST_Control) cEsc).IsChanged)
                                        {
                                            ((_I_EST_Control) cEsc).Cancel();
                                        }
                                        cPreviousControl.Focus();
                                    }
                                    break;
                                default:
                                    // In other tagged fields, the first Escape reverts an edited
                                    // value. Escape on an unchanged value, or on a control that is
                                    // not _I_EST_Control, calls OnCancel.
                                    _I_EST_Control ec = cEsc as _I_EST_Control;
                                    if (ec != null && ec.IsChanged)
                                    {
                                        ec.Cancel();
                                    }
                                    else
                                    {
                                        OnCancel();
                                    }
                                    break;
                            }
                        }
                        catch
                        {
                            OnCancel();
                        }
                    }
                    return true;

                #endregion
                case Keys.Down:
                    #region Нижний курсор имитирует Tab

                    // With nothing focused, Down puts focus on the street combo and returns
                    // whatever Focus() reports.
                    Control cDown = ActiveControl;
                    if (cDown == null)
                    {
                        return EST_CB_Street.Focus();
                    }
                    // Down acts as Tab unless a BralaFen or BralaFenEx list is open, Alt is held,
                    // or the control is a plain ComboBox or DateTimeInput. In those cases the key
                    // is returned unhandled so the control can use it itself.
                    if (
                        (cDown.GetType() != typeof(BralaFen) || !((BralaFen)cDown).DroppedDown) &&
                        (cDown.GetType() != typeof(BralaFenEx) || !((ComboBox)(BralaFenEx)cDown).DroppedDown) &&
                        !_e.Alt &&
                        cDown.GetType() != typeof(ComboBox) &&
                        cDown.GetType() != typeof(DateTimeInput))
                    {
                        // SelectNextControl arguments: forward, tab stops only, include nested
                        // controls, wrap around at the end.
                        SelectNextControl(ActiveControl, true, true, true, true);
                        return true;
                    }
                    break;

                #endregion
                case Keys.Up:
                    #region Верхний курсор имитирует Shife+Tab

                    Control cUp = ActiveControl;
                    if (cUp == null)
                    {
                        break;
                    }
                    // Up from the street combo with its list closed jumps to the phone number
                    // field on the top panel. The cast assumes EST_CB_Street is a BralaFen.
                    // Without FMain, the else-if is skipped, so no Shift+Tab happens and the key
                    // returns false.
                    if (cUp == EST_CB_Street && !((BralaFen)cUp).DroppedDown)
                    {
                        fMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                        if (fMain != null)
                        {
                            fMain.TopInfo.setFocus(_ET_OrderInfoControls.PhoneNumber);
                            return true;
                        }
                    }
                    else if (
                        (cUp.GetType() != typeof(BralaFen) || !((BralaFen)cUp).DroppedDown) &&
                        (cUp.GetType() != typeof(BralaFenEx) || !((ComboBox)(BralaFenEx)cUp).DroppedDown) &&
                        !_e.Alt &&
                        cUp.GetType() != typeof(ComboBox) &&
                        cUp.GetType() != typeof(DateTimeInput))
                    {
                        // Moves backward through tab stops with wrap, acting as Shift+Tab under
                        // the same exclusions as Down.
                        SelectNextControl(ActiveControl, false, true, true, true);
                        return true;
                    }
                    break;
                #endregion
                case Keys.X:
                    #region счетчик "дом"
                    // X and J carry no modifier checks. In untagged or unrelated fields they
                    // return false or break, so typing those letters elsewhere is left to the
                    // control.
                    Control cTextBox = ActiveControl;
                    if (cTextBox == null)
                    {
                        return false;
                    }
                    if (cTextBox.Tag == null)
                    {
                        return false;
                    }
                    _ET_OrderComponents compTag = (_ET_OrderComponents)((EST_ObjectTag) cTextBox.Tag).Tag1;
                    if (compTag == _ET_OrderComponents.from_Address_House || compTag == _ET_OrderComponents.from_Address_Flat)
                    {
                        // PhoneId is cleared each time X, J or R changes a building attribute
                        // here.
                        stOrder.AddressFrom.PhoneId = null;
                        // Toggles between Private and no type. Example: null → Private, with the
                        // label showing PRIVATE_HOUSE; Private → null, with HOUSE. Any other type,
                        // such as Hostel, becomes Private.
                        stOrder.AddressFrom.BuildingType = stOrder.AddressFrom.BuildingType == EnumBuildingType.Private ? (EnumBuildingType?)null : EnumBuildingType.Private;
                        label_House.Text = stOrder.AddressFrom.BuildingType == EnumBuildingType.Private ? CommonStrings.PRIVATE_HOUSE : CommonStrings.HOUSE;
                        return true;
                    }
                    break;
                #endregion
                case Keys.J:
                    #region счетчик "общежитие"
                    Control ctrlTextBox = ActiveControl;
                    if (ctrlTextBox == null)
                    {
                        return false;
                    }
                    if (ctrlTextBox.Tag == null)
                    {
                        return false;
                    }
                    compTag = (_ET_OrderComponents)((EST_ObjectTag)ctrlTextBox.Tag).Tag1;
                    // In the house field, J toggles Hostel versus no type the same way X toggles
                    // Private, and it replaces any Private setting.
                    if (compTag == _ET_OrderComponents.from_Address_House)
                    {
                        stOrder.AddressFrom.PhoneId = null;
                        stOrder.AddressFrom.BuildingType = stOrder.AddressFrom.BuildingType == EnumBuildingType.Hostel ? (EnumBuildingType?)null : EnumBuildingType.Hostel;
                        label_House.Text = stOrder.AddressFrom.BuildingType == EnumBuildingType.Hostel ? CommonStrings.HOSTEL : CommonStrings.HOUSE;
                        return true;
                    }
                    else if (compTag == _ET_OrderComponents.from_Address_Flat)
                    {
                        // In the flat field, J flips IsOffice and the flat label switches between
                        // BUSINESS_PREMISES and APARTMENT.
                        stOrder.AddressFrom.PhoneId = null;
                        stOrder.AddressFrom.IsOffice = !stOrder.AddressFrom.IsOffice;
                        label_Flat.Text = stOrder.AddressFrom.IsOffice ? CommonStrings.BUSINESS_PREMISES : CommonStrings.APARTMENT;
                        return true;
                    }
                    break;
                #endregion
                case Keys.R:
                    #region сброс счетчиков
                    Control ctrlTBox = ActiveControl;
                    if (ctrlTBox == null)
                    {
                        return false;
                    }
                    if (ctrlTBox.Tag == null)
                    {
                        return false;
                    }
                    compTag = (_ET_OrderComponents)((EST_ObjectTag)ctrlTBox.Tag).Tag1;
                    // R only acts in the flat field. It forces IsOffice off rather than toggling
                    // it, and leaves BuildingType as it is.
                    if (compTag == _ET_OrderComponents.from_Address_Flat)
                    {
                        stOrder.AddressFrom.PhoneId = null;
                        stOrder.AddressFrom.IsOffice = false;
                        label_Flat.Text = CommonStrings.APARTMENT;
                        return true;
                    }
                    break;
                #endregion
                case Keys.Subtract:
                    #region delete address to
                    // Numpad minus removes the last extra destination row, and only when that
                    // row's Tag2 EST_ObjectTag carries a Button in Tag4. That button is passed as
                    // the sender. The key still returns false.
                    if (listAddressTo.Count > 0 && ((EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag4 is Button)
                    {
                        buttonAddressToDelete_Click(((EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag4, EventArgs.Empty);
                    }
                    break;
                #endregion
                case Keys.Add:
                    #region add address to
                    // Numpad plus adds a destination row through the same handler as the button
                    // and returns false.
                    buttonMoreAddressTo_Click(null, EventArgs.Empty);
                    break;
                #endregion
            }
            return false;
        }

        /// <summary>
        /// Обновление
        /// </summary>
        private void Update_TimeHint()
        {
            // The Tag must hold a boxed TimeSpan; any other value makes the unboxing cast throw. A
            // zero or negative span gives no sign and fails every check below, so the hint becomes
            // empty.
            TimeSpan ts = (TimeSpan)estTB_TimeHint.Tag;
            estTB_TimeHint.Text = ts.TotalMinutes > 0 ? "+" : "";
            // The largest unit strictly above 1 is used. For 90 minutes, TotalHours is 1.5 and
            // Convert.ToInt32 rounds it to 2, giving "+2" plus HOUR. Exactly 60 minutes is not
            // above 1 hour, so it shows "+60" plus MINUTE.
            if (ts.TotalDays > 1)
            {
                estTB_TimeHint.Text += Convert.ToInt32(ts.TotalDays) + CommonStrings.DAY;
                return;
            }
            if (ts.TotalHours > 1)
            {
                estTB_TimeHint.Text += Convert.ToInt32(ts.TotalHours) + CommonStrings.HOUR;
                return;
            }
            if (ts.TotalMinutes > 0)
            {
                // Convert.ToInt32 rounds halves to even, so 30 seconds (0.5 minutes) renders as
                // "+0" plus MINUTE.
                estTB_TimeHint.Text += Convert.ToInt32(ts.TotalMinutes) + CommonStrings.MINUTE;
            }
        }

        private void set_ControlColor(Control _control)
        {
            try
            {
                // Untagged controls are left uncolored. Any exception below is only logged and the
                // color stays as it was.
                if (_control == null || _control.Tag == null)
                {
                    return;
                }
                _ET_OrderComponents eOrderComponent = (_ET_OrderComponents)((EST_ObjectTag)_control.Tag).Tag1;
                switch (eOrderComponent)
                {
                    case _ET_OrderComponents.AddressInfoFull:
                    case _ET_OrderComponents.from_Address_Street:
                        // A pickup address with no resolved type is always red, whatever the text
                        // says.
                        if (stOrder.AddressFrom.AddressType == EnumAddressType.None)
                        {
                            _control.BackColor = _ST_OL_Color.Red;
                        }
                        else
                        {
                            // Both from-street components are cast to BralaFen here, so a
                            // non-BralaFen control with these tags falls into the catch.
                            if (((BralaFen)_control).IsChanged && ((BralaFen)_control).Text.Length > 0)
                            {
                                // Edited, non-empty text turns red when the suggestion list is
                                // empty or holds a single AddressTextMessage entry, so the text
                                // matched no real address. Unedited or empty text is shown white.
                                if (((BralaFen)_control).Items.Count == 0 || (((BralaFen)_control).Items.Count == 1 && ((_ST_AddressFilter)((BralaFen)_control).Items[0].oTag).FilterType == _ET_AddressFilterType.AddressTextMessage))
                                {
                                    _control.BackColor = _ST_OL_Color.Red;
                                }
                                else
                                {
                                    _control.BackColor = Color.White;
                                }
                            }
                            else
                            {
                                _control.BackColor = Color.White;
                            }
                        }
                        break;
                    case _ET_OrderComponents.AddressInfoFullTo:
                    case _ET_OrderComponents.to_Address_Street:
                        // Tag2 holds a destination index when present. -1 means the main
                        // destination combo and stOrder.AddressTo; any other value points into
                        // listAddressTo.
                        int iAddressToIndex = -1;
                        if (((EST_ObjectTag)_control.Tag).Tag2 != null)
                        {
                            iAddressToIndex = (int)((EST_ObjectTag)_control.Tag).Tag2;
                        }
                        BralaFen ecb = null;
                        OrderAddress tAddressTo = null;
                        if (iAddressToIndex == -1)
                        {
                            ecb = EST_CB_Street_to;
                            tAddressTo = stOrder.AddressTo;
                        }
                        else
                        {
                            // For an extra destination row, the row's Tag2 EST_ObjectTag holds the
                            // street combo in Tag1, while the row's own Tag1 holds its
                            // OrderAddress.
                            ecb = (BralaFen)((EST_ObjectTag)listAddressTo[iAddressToIndex].Tag2).Tag1;
                            tAddressTo = (OrderAddress)listAddressTo[iAddressToIndex].Tag1;
                        }
                        if (tAddressTo.AddressType == EnumAddressType.None)
                        {
                            ecb.BackColor = _ST_OL_Color.Red;
                        }
                        else
                        {
                            if (ecb.IsChanged && ecb.Text.Length > 0)
                            {
                                if (ecb.Items.Count == 0 || (ecb.Items.Count == 1 && ((_ST_AddressFilter)ecb.Items[0].oTag).FilterType == _ET_AddressFilterType.AddressTextMessage))
                                {
                                    ecb.BackColor = _ST_OL_Color.Red;
                                }
                                else
                                {
                                    ecb.BackColor = Color.White;
                                }
                            }
                            else
                            {
                                ecb.BackColor = Color.White;
                            }
                        }
                        break;
                    // The bonus sum keeps whatever color it has; this method never resets it.
                    case _ET_OrderComponents.BonusSumm:
                        break;
                    default:
                        // Other components are reset to white only when their type lives in the
                        // same namespace as EST_TextBox. Controls from other libraries keep their
                        // color.
                        if (_control.GetType().Namespace == typeof(EST_TextBox).Namespace)
                        {
                            ((_I_EST_Control)_control).BackColor = Color.White;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Debug, "UC_OrderTake::set_ControlColor::[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// Доставкт точку в карты
        /// </summary>
        private void ShowPointInMap()
        {
            try
            {
                // The interactive map is used only when config MAP_INTERACTIVE_USE equals 1 and
                // the demo mode setting is not 1.
                if (_T_Config.Get("MAP_INTERACTIVE_USE").ValueInteger == 1 &&
                    Settings.DemoMode != 1)
                {
                    if (!stOrder.AddressFrom.IsCorrectCoords)
                    {
                        // Missing coordinates are filled from the quick-address lookup before the
                        // point is shown.
                        stOrder.AddressFrom.Coords.CopyOf(ListQuickAddress.get_AddressCoords(stOrder.AddressFrom));
                    }
                    CYVADEX_MAP_Dispatcher.API2GIS.ShowPoint((OrderAddress)stOrder.AddressFrom.CopyOf(), stOrder.CityId);
                }
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Debug, "UC_OrderTake::ShowPointInMap::[<" + ex.Message + ">]");
            }
            // This second block runs whatever the config says and has its own try. A failure in
            // the first block does not stop it.
            try
            {
                if (!stOrder.AddressFrom.IsCorrectCoords)
                {
                    stOrder.AddressFrom.Coords.CopyOf(ListQuickAddress.get_AddressCoords(stOrder.AddressFrom));
                }
                // The point is sent only if the coordinates are valid after the lookup, so an
                // unresolved address is not shown.
                if (stOrder.AddressFrom.IsCorrectCoords)
                {
                    CYVADEX_MAP_Dispatcher.CESTMapInterface.ShowPoint((OrderAddress)stOrder.AddressFrom.CopyOf(), stOrder.CityId);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.UC_OrderTake::ShowPointInMap[" + ex.Message + "]");
            }
        }

        private void _json_PCGetDistance_CallBack(object _obj)
        {
            // The previous route is cleared first, so an empty, null or wrongly typed response
            // leaves stPCRoute null instead of stale.
            stPCRoute = null;
            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }
            // Only the first non-null PCRoute in the list is kept. Nulls and other item types are
            // skipped, and later routes are ignored.
            foreach (object _o in (List<object>)_obj)
            {
                if (_o == null || _o.GetType() != typeof(PCRoute))
                {
                    continue;
                }
                stPCRoute = (PCRoute)_o;
                break;
            }
        }

        #endregion
    }
}
