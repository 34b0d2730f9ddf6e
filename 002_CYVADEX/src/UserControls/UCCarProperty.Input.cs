/*
 * Handles keyboard and mouse input for the car property editor. Enter, Up and Down move focus
 * between fields and wrap across the tabs of a TabControl; at the outer tab edge, and on F9,
 * OnComplete is raised once to check the car and again to save it. The driver grid ucStaffList
 * adds, edits, removes and marks an owner by changing stCar.listDriver and stCar.OwnerId, then
 * reports through _onPropertyChange or OnChanged. Key-press handlers rewrite letter case by
 * rebuilding the TextBox text and caret. BralaFen choice handlers turn a picked or typed entry
 * into stCar ids, then recompute the modified and correct flags through ListCar and recolour the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYVADEX;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using LocalizationStrings;

namespace CYVADEX.UserControls
{
    public partial class UCCarProperty : UserControl
    {
        /// <summary>
        /// Moves focus inside sender forward, or backward when Shift is held; Ctrl disables
        /// navigation entirely. When nothing further can be selected inside a TabControl, the outer
        /// edge completes editing: moving forward on the last tab or backward on the first tab. Any
        /// other position wraps to the neighbouring tab. _OnPropertyKeyUp, _OnPropertyKeyDown and
        /// toolStrip1_Enter all route through here.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control == false)
                {
                    // Records the direction so toolStrip1_Enter can tell whether focus arrived
                    // moving forward or backward.
                    bForward = !e.Shift;
                    Control _ActiveControlOld = this.ActiveControl;
                    bool _result = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                    // Retries while focus still rests on a control with the same Name as before,
                    // up to 10 extra attempts. It stops as soon as SelectNextControl returns
                    // false.
                    for (int c = 0; _result == true && _ActiveControlOld.Name == this.ActiveControl.Name && c<10; c++)
                        _result = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                    // Only a TabControl sender has tabs to wrap or an edge to complete at; for
                    // other senders a failed move simply leaves focus where it is.
                    if (_result == false && sender.GetType() == typeof(TabControl))
                    {
                        // For example, with 3 tabs, forward on index 2 or Shift on index 0 reaches
                        // the completion branch; index 1 never does.
                        int i_id = ((TabControl)sender).SelectedIndex;
                        //Вызов сохранения и выхода из свойств авто
                        if ((i_id == ((TabControl)sender).TabCount - 1 && !e.Shift) || (i_id == 0 && e.Shift))
                        {
                            // OnComplete is used in two passes on the same StCompleted object. The
                            // first call carries only defaults and lets the subscriber fill in
                            // IsCorrect. The second call, made only when that is true, asks for
                            // save, auto-close and return to the first tab.
                            if (OnComplete != null)
                            {
                                StCompleted stResult = new StCompleted();
                                OnComplete(stResult);
                                if (stResult.IsCorrect == true)
                                {
                                    e.Handled = true;
                                    stResult.IsSave = true;
                                    stResult.IsAutoClose = true;
                                    stResult.IsFirstTab = true;
                                    OnComplete(stResult);
                                }
                                else
                                {
                                    // When the car is not correct, nothing is saved. The control,
                                    // the car and EnumDBObjectType.Car are passed to
                                    // SelectIncorrectControl.
                                    App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.Car, stCar);
                                }
                                // Returning here skips the tab wrap below, whether or not the save
                                // went ahead.
                                return;
                            }
                        }
                        // Wraps tab selection around the ends. For example, with 4 tabs, Shift on
                        // index 0 selects index 3 and forward on index 3 selects index 0. The call
                        // after it lets the TabControl pick the first or last stop on the newly
                        // shown tab.
                        if (e.Shift == true)
                            ((TabControl)sender).SelectTab(i_id == 0 ? ((TabControl)sender).TabCount - 1 : i_id - 1);
                        else
                            ((TabControl)sender).SelectTab(i_id == ((TabControl)sender).TabCount - 1 ? 0 : i_id + 1);
                        ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from navigation are logged and swallowed, so a key press never raises
                // an error out of the control.
                App._T_Log._MessageError("UC_CarProperty::SelectNextControl::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Handles Enter on key release, after _OnPropertyKeyDown has already suppressed the key
        /// press. The checks run in order. An invalid date opens its picker. A closed ComboBox or
        /// BralaFen with more than one item opens its list when it is empty, unselected or holds an
        /// invalid value. Anything else moves to the next field.
        /// </summary>
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // The ActiveControl Tag is read as the EnumCarProperties value that
                    // ListCar.IsCorrectProperty checks for this field.
                    if (this.ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
                        ListCar.IsCorrectProperty(stCar, (EnumCarProperties)this.ActiveControl.Tag) == false)
                    {
                        e.Handled = true;
                        ((EST_MaskedDatePicker)this.ActiveControl)._DropDown();
                    }
                    else if (this.ActiveControl.GetType() == typeof(ComboBox) &&
                        ((ComboBox)this.ActiveControl).DroppedDown == false &&
                        ((ComboBox)this.ActiveControl).Items.Count > 1 &&
                        this.ActiveControl.Tag != null &&
                        (this.ActiveControl.Tag is EnumCarProperties) &&
                        (((ComboBox)this.ActiveControl).SelectedIndex == -1 || this.ActiveControl.Text.Length == 0 || ListCar.IsCorrectProperty(stCar, (EnumCarProperties)this.ActiveControl.Tag) == false))
                    {
                        ((ComboBox)this.ActiveControl).DroppedDown = true;
                        e.Handled = true;
                    }
                    else if (this.ActiveControl.GetType() == typeof(BralaFen) &&
                        ((BralaFen)this.ActiveControl).DroppedDown == false &&
                        ((BralaFen)this.ActiveControl).Items.Count > 1 &&
                        this.ActiveControl.Tag != null &&
                        (this.ActiveControl.Tag is EnumCarProperties) &&
                        (((BralaFen)this.ActiveControl).SelectedIndex == -1 || ((BralaFen)this.ActiveControl).Text.Length == 0 || ListCar.IsCorrectProperty(stCar, (EnumCarProperties)this.ActiveControl.Tag) == false))
                    {
                        ((BralaFen)this.ActiveControl).DroppedDown = true;
                        e.Handled = true;
                    }
                    else
                    {
                        // Enter is marked handled for every other control type so it does not
                        // reach the control itself, for example as a new line. BralaFen and
                        // EST_MaskedDatePicker keep it, presumably for their own completion
                        // handling.
                        if (this.ActiveControl.GetType() != typeof(BralaFen) && 
                            this.ActiveControl.GetType() != typeof(EST_MaskedDatePicker))
                            e.Handled = true;
                        // This check runs after the handled flag is set, so an invalid date still
                        // keeps focus, while a valid one moves on.
                        if (this.ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
                            this.ActiveControl.Tag != null &&
                            (this.ActiveControl.Tag is EnumCarProperties) &&
                            ListCar.IsCorrectProperty(stCar, (EnumCarProperties)this.ActiveControl.Tag) == false)
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            // The original KeyEventArgs is passed on, so Shift+Enter walks
                            // backward through the fields.
                            SelectNextControl(sender, e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("UC_CarProperty::_OnPropertyKeyUp::<" + ex.Message + ">");
            }
      }

        /// <summary>
        /// Handles navigation keys on key press. Up and Down become backward and forward moves.
        /// Enter is suppressed so that _OnPropertyKeyUp does the work. Left and Right on the
        /// focused TabControl deal with the edges. F9 saves without closing. A key not marked
        /// handled is forwarded to KeyDownEventHandler at the end.
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // Up and Down act only while no ComboBox or BralaFen list is open and Alt is
                    // not held. This leaves arrows inside an open list, and Alt+arrow for opening
                    // and closing a list, to the control itself.
                    if ((this.ActiveControl.GetType() != typeof(ComboBox) || ((ComboBox)this.ActiveControl).DroppedDown == false) &&
                        (this.ActiveControl.GetType() != typeof(BralaFen) || ((BralaFen)this.ActiveControl).DroppedDown == false) &&
                        e.Alt == false)
                    {
                        e.Handled = true;
                        // Keys.Enter | Keys.Shift yields Shift true and Control false, so
                        // SelectNextControl moves backward. The plain Keys.Enter below moves
                        // forward.
                        SelectNextControl(sender, new KeyEventArgs(Keys.Enter | Keys.Shift));
                    }
                    break;
                case Keys.Down:
                    if ((this.ActiveControl.GetType() != typeof(ComboBox) || ((ComboBox)this.ActiveControl).DroppedDown == false) &&
                        (this.ActiveControl.GetType() != typeof(BralaFen) || ((BralaFen)this.ActiveControl).DroppedDown == false) &&
                        e.Alt == false)
                    {
                        e.Handled = true;
                        SelectNextControl(sender, new KeyEventArgs(Keys.Enter));
                    }
                    break;
                case Keys.Enter:
                    // Setting SuppressKeyPress keeps the Enter character from reaching the focused
                    // control; the move itself happens on key up.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Left:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // Returns without forwarding unless the TabControl itself is focused, is
                        // on tab 0 or 1, and a handler exists. Otherwise it selects tab 0 and lets
                        // the key fall through to KeyDownEventHandler. For example, Left on tab 1
                        // shows tab 0 and is then forwarded.
                        if (((TabControl)sender).SelectedIndex > 1 || this.KeyDownEventHandler == null || this.ActiveControl != sender)
                            return;
                        ((TabControl)sender).SelectedIndex = 0;
                    }
                    break;
                case Keys.Right:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // Acts only on the last tab with the TabControl focused. It wraps to tab 0
                        // and sends the outer handler a Left instead of the Right. Handled is set,
                        // so the bottom of the method does not forward the key a second time.
                        if (((TabControl)sender).SelectedIndex + 1 != ((TabControl)sender).TabCount || this.KeyDownEventHandler == null || this.ActiveControl != sender)
                            return;
                        e.Handled = true;
                        ((TabControl)sender).SelectedIndex = 0;
                        this.KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                    }
                    break;
                case Keys.F9:
                    // Uses the same check-then-save protocol as SelectNextControl, but sets only
                    // IsSave, so the editor stays open on the current tab.
                    if (OnComplete != null)
                    {
                        StCompleted stResult = new StCompleted();
                        OnComplete(stResult);
                        if (stResult.IsCorrect == true)
                        {
                            stResult.IsSave = true;
                            OnComplete(stResult);
                        }
                        else
                        {
                            App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.Car, stCar);
                        }
                    }
                    break;
            } 
            // Early returns in the Left and Right cases skip this forwarding; every other
            // unhandled key reaches the outer handler.
            if (e.Handled == false && this.KeyDownEventHandler != null)
                this.KeyDownEventHandler(sender, e);
        }

        /// <summary>
        /// A left double click opens the selected driver, as the change button does.
        /// </summary>
        private void ucStaffList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                tSB_Change_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Runs when focus enters the driver toolbar. Arriving forward, an empty selection first
        /// opens the add dialog, then the grid gets focus. Arriving backward, an Up press on
        /// tC_Main is simulated so focus moves past the toolbar.
        /// </summary>
        private void toolStrip1_Enter(object sender, EventArgs e)
        {
            try
            {
                if (bForward == true)
                {
                    bool _isSelect = false;
                    // The loop only tests whether the selection yields at least one id; its value
                    // is never used.
                    foreach (string _strId in ucStaffList._getSelectedObjects())
                    {
                        _isSelect = true;
                        break;
                    }
                    if (_isSelect == false)
                        tSB_Add_Click(sender, e);
                    ucStaffList._SetFocus();
                }
                else
                    _OnPropertyKeyDown(tC_Main, new KeyEventArgs(Keys.Up));
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("UC_CarProperty::toolStrip1_Enter::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Opens FObjectProperty in Reference mode for Staff, scoped by the car id and its
        /// organization id. Any result other than OK leaves the driver list untouched. Returned ids
        /// are appended as they come; tSB_Delete_Click later removes every copy of an id.
        /// </summary>
        private void tSB_Add_Click(object sender, EventArgs e)
        {
            try
            {
                CYVADEX.Forms.FObjectProperty shw = new CYVADEX.Forms.FObjectProperty(EnumDBObjectType.Staff, 
                    CYVADEX.Forms.EnumObjectPropertyMode.Reference, stCar.Id, stCar.OrganizationId);
                if (shw.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (string _strId in shw._getSelectedObjects())
                    stCar.listDriver.Add(_strId);
                // The property change is reported before the grid is refreshed, so the modified
                // and correct state follows the new driver list.
                _onPropertyChange(ucStaffList, e);
                ucStaffList._Refresh();
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("UC_CarProperty::tSB_Add_Click::<" + ex.Message + ">");
            }
        }
        /// <summary>
        /// Edits only the first selected driver; the loop returns after one pass. The dialog works
        /// on a CopyOf the stored staff object. The grid row is updated with that copy whatever the
        /// dialog result.
        /// </summary>
        private void tSB_Change_Click(object sender, EventArgs e)
        {
            foreach (string _strId in ucStaffList._getSelectedObjects())
            {
                EST_BASE oNewBase = (EST_BASE)ListStaff.Get().Find(_strId).CopyOf();
                FObjectProperty shw = new FObjectProperty(oNewBase);
                shw.ShowDialog(this);
                ucStaffList._Refresh(ET_ActionType.Update, oNewBase);
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button. Only the first selected driver is
        /// removed, because the loop breaks after one pass. Removing the current owner also resets
        /// ownership to the organization.
        /// </summary>
        private void tSB_Delete_Click(object sender, EventArgs e)
        {
            if(DialogResult.Yes == MessageBox.Show(CommonStrings.DELETE_DRIVER_CAR_CONFIRMATION, CommonStrings.DELETE_DRIVER_CAR,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (string _strId in ucStaffList._getSelectedObjects())
                {
                    while (stCar.listDriver.Remove(_strId) == true) ;
                    if (_strId == stCar.OwnerId)
                    {
                        // bSmartChange is true only while the owner radio button and owner fields
                        // are changed here in code, and it is reset right after.
                        bSmartChange = true;
                        rB_3.Checked = true;
                        stCar.CarOwnerType = EnumCarOwnerType.Organization;
                        stCar.OwnerId = null;
                        // The owner name and address groups are enabled only when the editor is
                        // not read-only.
                        gB_OwnerFIO.Enabled = _isReadOnly == false;
                        gB_OwnerAddress.Enabled = _isReadOnly == false;
                        bSmartChange = false;

                        // OnChanged is raised directly here, combining the change of the grid's
                        // own property (from its Tag) with the car's overall modified and correct
                        // state.
                        EnumCarProperties _enProperty = (EnumCarProperties)ucStaffList.Tag;
                        bool _isModify = ListCar.IsModifyProperty(stCar, _enProperty);
                        if (OnChanged != null)
                            OnChanged(_isModify || ListCar.IsModifyProperty(stCar), ListCar.IsCorrectProperty(stCar));
                    }
                    else
                    {
                        _onPropertyChange(ucStaffList, e);
                    }
                    break;
                }
                ucStaffList._Refresh();
            }
        }

        /// <summary>
        /// Hotkeys come from App._T_Options. Each needs CAR_UPDATE access, and the first match
        /// marks the key handled and returns. Space toggles the owner but does not mark the key
        /// handled, so the grid still receives it.
        /// </summary>
        private void ucStaffList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == App._T_Options.DB_ACTION_STAFF_ADD_CAR.kHotkey || e.KeyCode == App._T_Options.DB_ACTION_STAFF_ADD_CAR.kAltHotkey)
                if (Access.CheckAction(EnumDBAction.CAR_UPDATE) == true)
                { e.Handled = true; tSB_Add_Click(sender, EventArgs.Empty); return; }
            if (e.KeyCode == App._T_Options.DB_ACTION_STAFF_DELETE_CAR.kHotkey || e.KeyCode == App._T_Options.DB_ACTION_STAFF_DELETE_CAR.kAltHotkey)
                if (Access.CheckAction(EnumDBAction.CAR_UPDATE) == true)
                { e.Handled = true; tSB_Delete_Click(sender, EventArgs.Empty); return; }
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F4)
                if (Access.CheckAction(EnumDBAction.CAR_UPDATE) == true)
                { e.Handled = true; tSB_Change_Click(sender, EventArgs.Empty); return; }
            if (e.KeyCode == Keys.Space) if (Access.CheckAction(EnumDBAction.CAR_UPDATE) == true) tSB_SetOwner_Click(sender, EventArgs.Empty);
        }
        /// <summary>
        /// A left click toggles the owner only when the current cell lies in the owner column;
        /// other cells and buttons are ignored.
        /// </summary>
        private void ucStaffList_MouseClick(EST_BASE _stBase, MouseButtons Button, System.Drawing.Point Location)
        {
            if (Button == MouseButtons.Left)
            {
                DataGridViewCell _cell = ucStaffList._getCurrentCell();
                if(_cell != null && _cell.OwningColumn.Name == CYVADEX.App._T_Options.PR_CN_STAFF_IS_OWNER_STRING)
                    tSB_SetOwner_Click(ucStaffList, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Toggles the first selected driver as owner. For example, with owner A, selecting A
        /// clears OwnerId, while selecting B makes B the owner. Either way strOldOwnerId then names
        /// the row that changed, so that row can be refreshed.
        /// </summary>
        private void tSB_SetOwner_Click(object sender, EventArgs e)
        {
            string strOldOwnerId = stCar.OwnerId;
            foreach (string _strId in ucStaffList._getSelectedObjects())
            {
                if (strOldOwnerId == _strId)
                    stCar.OwnerId = null;
                else
                    stCar.OwnerId = _strId;
                strOldOwnerId = _strId;
                break;
            }
            // With nothing selected, strOldOwnerId still holds the previous owner. That owner's
            // row is then refreshed, and the change is reported again.
            if (strOldOwnerId != null && (strOldOwnerId.Length > 0))
            {
                // A non-empty owner checks rB_2; clearing the owner leaves the radio choice to the
                // test below.
                if (stCar.OwnerId != null && (stCar.OwnerId.Length > 0))
                    rB_2.Checked = true;
                _onPropertyChange(ucStaffList, e);
                ucStaffList._Refresh(ET_ActionType.Select, ListStaff.Get().Find(strOldOwnerId), true);
            }
            // A Driver owner type with no owner id left falls back to rB_3.
            if ((stCar.OwnerId == null || stCar.OwnerId.Length == 0) && stCar.CarOwnerType == EnumCarOwnerType.Driver)
                rB_3.Checked = true;
        }

        /// <summary>
        /// Recolours one field from its correctness and its modified state, and does nothing unless
        /// _isValidate is set and stCar exists. The sender's Tag must hold an EnumCarProperties
        /// value. Only a value that is both modified and incorrect also gets the border panel; an
        /// untouched invalid value just gets colours.
        /// </summary>
        private void _Validating(object sender, CancelEventArgs e)
        {
            if (_isValidate == true && stCar != null)
            {
                EnumCarProperties enProperty = (EnumCarProperties)((Control)sender).Tag;
                bool _isCorrect, _isModify;
                _isCorrect = ListCar.IsCorrectProperty(stCar, enProperty);
                _isModify = ListCar.IsModifyProperty(stCar, enProperty);
                SetControlColors(sender, _isCorrect, _isModify);
                if (_isModify == true && _isCorrect == false)
                {
                    CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        /// <summary>
        /// Enter is swallowed in rich text boxes so it does not insert a line break; moving on is
        /// left to the key-up handler.
        /// </summary>
        private void RichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                e.Handled = true;
        }

        private void rB_OwnerType_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For letter keys, the first character of the field is uppercased and every later one
        /// lowercased. Letter keys here means codes from 'a' through 1103, from 1040 through 1071,
        /// and ASCII letters. The typed character replaces the current selection. For example,
        /// typing 'x' at position 0 of an empty box gives "X", and typing 'X' at position 3 of
        /// "Abc" gives "Abcx".
        /// </summary>
        private void _KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar >= 'a' && e.KeyChar <= (char)1103) ||
                (e.KeyChar >= (char)1040 && e.KeyChar <= (char)1071) ||
                (e.KeyChar >= "a"[0] && e.KeyChar <= "z"[0]) ||
                (e.KeyChar >= "A"[0] && e.KeyChar <= "Z"[0]) )
            {
                string strText = ((TextBox)sender).Text;
                int i_SelectionStart = ((TextBox)sender).SelectionStart;
                // Rebuilds the text as: text before SelectionStart, the recased character, then
                // text after the selection end. The caret goes just past the inserted character,
                // and Handled stops the default insertion.
                strText = strText.Substring(0, ((TextBox)sender).SelectionStart) + 
                    (i_SelectionStart == 0 ? e.KeyChar.ToString().ToUpper() : e.KeyChar.ToString().ToLower()) +
                    strText.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);
                ((TextBox)sender).Text = strText;
                ((TextBox)sender).SelectionStart = i_SelectionStart + 1;
                ((TextBox)sender).SelectionLength = 0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uppercases a letter only when the last non-space character before the caret is a dot.
        /// For example, typing 'c' after "ab. " gives "ab. C". Any other letter is left to normal
        /// typing, unchanged.
        /// </summary>
        private void _KeyPress_SmartDotCapital(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'a' && e.KeyChar <= (char)1103) ||
                (e.KeyChar >= (char)1040 && e.KeyChar <= (char)1071) ||
                (e.KeyChar >= "a"[0] && e.KeyChar <= "z"[0]) ||
                (e.KeyChar >= "A"[0] && e.KeyChar <= "Z"[0]))
            {
                string strText = ((TextBox)sender).Text;
                int i_SelectionStart = ((TextBox)sender).SelectionStart;
                string strPrevStr = strText.Substring(0, ((TextBox)sender).SelectionStart).TrimEnd(new char[] { ' ' });
                if(strPrevStr.Length > 0 && strPrevStr[strPrevStr.Length - 1] == '.')
                {
                    strText = strText.Substring(0, ((TextBox)sender).SelectionStart) +
                        e.KeyChar.ToString().ToUpper() +
                        strText.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);
                    ((TextBox)sender).Text = strText;
                    ((TextBox)sender).SelectionStart = i_SelectionStart + 1;
                    ((TextBox)sender).SelectionLength = 0;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Uppercases every letter typed, using the same character ranges and the same selection
        /// replacement as _KeyPress.
        /// </summary>
        private void _KeyPress_ToCapital(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'a' && e.KeyChar <= (char)1103) ||
                (e.KeyChar >= (char)1040 && e.KeyChar <= (char)1071) ||
                (e.KeyChar >= "a"[0] && e.KeyChar <= "z"[0]) ||
                (e.KeyChar >= "A"[0] && e.KeyChar <= "Z"[0]))
            {
                string strText = ((TextBox)sender).Text;
                int i_SelectionStart = ((TextBox)sender).SelectionStart;
                string strPrevStr = strText.Substring(0, ((TextBox)sender).SelectionStart).TrimEnd(new char[] { ' ' });
                strText = strText.Substring(0, ((TextBox)sender).SelectionStart) +
                    e.KeyChar.ToString().ToUpper() +
                    strText.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);
                ((TextBox)sender).Text = strText;
                ((TextBox)sender).SelectionStart = i_SelectionStart + 1;
                ((TextBox)sender).SelectionLength = 0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only KeyChar is replaced, with its uppercase form, so the text box inserts the character
        /// normally.
        /// </summary>
        private void EST_TB_Regnum_evKeyPress(object sender, KeyPressEventArgs e)
        {
            //Все буквы в верхний регистер
            e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
        }

        /// <summary>
        /// On key down, A to Z keys insert the key's name, which is the uppercase Latin letter
        /// whatever the keyboard layout. SuppressKeyPress then stops the layout's own character
        /// from also being typed. If a Substring call fails, the error is written to the console
        /// and that part of the text is left empty.
        /// </summary>
        private void _KeyDownEnglish(object sender, KeyEventArgs e)
        {
            if(e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                string strText = ((TextBoxBase)sender).Text;
                string strNewText = "";
                int i_SelectionStart = ((TextBoxBase)sender).SelectionStart;
                try
                { strNewText = strNewText + strText.Substring(0, i_SelectionStart); }
                catch (Exception e1) { Console.WriteLine("EST.UC_CarProperty::_KeyDownEnglish::1[" + e1.Message + "]"); }
                strNewText += e.KeyCode.ToString();
                try
                { strNewText = strNewText + strText.Substring(i_SelectionStart + ((TextBoxBase)sender).SelectionLength); }
                catch (Exception e2) { Console.WriteLine("EST.UC_CarProperty::_KeyDownEnglish::2[" + e2.Message + "]"); }
                ((TextBoxBase)sender).Text = strNewText;
                ((TextBoxBase)sender).SelectionStart = i_SelectionStart + 1;
                ((TextBoxBase)sender).SelectionLength = 0;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Runs when a BralaFen choice completes. The selected item's tag is used first. Failing
        /// that, the trimmed text is matched against DataSource items by NameFrendly, ignoring
        /// case. A match writes the item's own name back into the box and stores its id in stCar;
        /// no match clears the id. Afterwards the modified and correct flags are raised and the
        /// field is revalidated.
        /// </summary>
        void EST_CB_ChoiceComplete(object _sender, bool _bValidated)
        {
            EnumCarProperties enProperty = (EnumCarProperties)((BralaFen)_sender).Tag;
            switch (enProperty)
            {
                case EnumCarProperties.BrandId:
                    {
                        CarBrand stBrand = (CarBrand)((BralaFen)_sender).SelectedItemTag;
                        if (stBrand == null && ((BralaFen)_sender).DataSource != null)
                        {
                            // DataSource is read as a _T_List of App._ST_BralaFenItem, and each
                            // item's oTag carries the lookup object.
                            foreach (App._ST_BralaFenItem stItem in (_T_List<App._ST_BralaFenItem>)((BralaFen)_sender).DataSource)
                            {
                                if (stItem.oTag != null && ((CarBrand)stItem.oTag).NameFrendly.ToUpper() == ((BralaFen)_sender).Text.Trim().ToUpper())
                                {
                                    stBrand = (CarBrand)stItem.oTag;
                                    break;
                                }
                            }
                        }
                        if (stBrand != null)
                        {
                            ((BralaFen)_sender).Text = stBrand.NameFrendly;
                            stCar.CarBrandId = stBrand.Id;
                        }
                        else
                        {
                            stCar.CarBrandId = null;
                        }
                        CheckHistory();//Проверить заполненость истории записи нарушения
                        // A brand change invalidates the model in two cases: the model belongs to
                        // another brand, or text is typed with no resolved model. The model is
                        // then cleared before the model list is refiltered with its current text.
                        if ((stCar.Model != null && stCar.CarBrandId != stCar.Model.BrandId) ||
                            (stCar.Model == null && esT_cB_Model.Text.Length > 0))
                        {
                            stCar.CarModelId = null;
                            esT_cB_Model.Text = "";
                        }
                        Init_Filter_Model(esT_cB_Model, esT_cB_Model.Text);
                    }
                    break;
                case EnumCarProperties.ModelId:
                    {
                        CarModel stModel = (CarModel)((BralaFen)_sender).SelectedItemTag;
                        if (stModel == null && ((BralaFen)_sender).DataSource != null)
                        {
                            foreach (App._ST_BralaFenItem stItem in (_T_List<App._ST_BralaFenItem>)((BralaFen)_sender).DataSource)
                            {
                                if (stItem.oTag != null && ((CarModel)stItem.oTag).NameFrendly.ToUpper() == ((BralaFen)_sender).Text.Trim().ToUpper())
                                {
                                    stModel = (CarModel)stItem.oTag;
                                    break;
                                }
                            }
                        }
                        if (stModel != null)
                        {
                            ((BralaFen)_sender).Text = stModel.NameFrendly;
                            stCar.CarModelId = stModel.Id;
                        }
                        else
                        {
                            stCar.CarModelId = null;
                        }
                        //Выводим инфо по машине
                        {
                            // Shows the model's type, class and category, and leaves each box
                            // blank when the model or its lookup is missing.
                            CarType stType = null;
                            CarCategory stCategory = null;
                            CarModel stM = stCar.Model;
                            if (stM != null)
                            {
                                stType = ListCarType.Find(stM.TypeId);
                                stCategory = ListCarCategory.Find(stM.CategoryId);
                            }

                            tB_CarType.Text = stType == null ? "" : stType.Name;
                            tB_CarClass.Text = stM == null ? "" : ListCarClass.CarClassToString(stM.CarClassId);
                            tB_CarCategory.Text = stCategory == null ? "" : stCategory.Name;
                        }
                    }
                    break;
                case EnumCarProperties.ColorId:
                    {
                        CarColor stColor = (CarColor)((BralaFen)_sender).SelectedItemTag;
                        if (stColor == null && ((BralaFen)_sender).DataSource != null)
                        {
                            foreach (App._ST_BralaFenItem stItem in (_T_List<App._ST_BralaFenItem>)((BralaFen)_sender).DataSource)
                            {
                                if (stItem.oTag != null && ((CarColor)stItem.oTag).NameFrendly.ToUpper() == ((BralaFen)_sender).Text.Trim().ToUpper())
                                {
                                    stColor = (CarColor)stItem.oTag;
                                    break;
                                }
                            }
                        }
                        if (stColor != null)
                        {
                            ((BralaFen)_sender).Text = stColor.NameFrendly;
                            stCar.CarColorId = stColor.Id;
                        }
                        else
                        {
                            stCar.CarColorId = null;
                        }
                    }
                    break;
                case EnumCarProperties.CarKind:
                    {
                        CarKind stKind = (CarKind)((BralaFen)_sender).SelectedItemTag;
                        if (stKind == null && ((BralaFen)_sender).DataSource != null)
                        {
                            foreach (App._ST_BralaFenItem stItem in (_T_List<App._ST_BralaFenItem>)((BralaFen)_sender).DataSource)
                            {
                                if (stItem.oTag != null && ((CarKind)stItem.oTag).NameFrendly.ToUpper() == ((BralaFen)_sender).Text.Trim().ToUpper())
                                {
                                    stKind = (CarKind)stItem.oTag;
                                    break;
                                }
                            }
                        }
                        if (stKind != null)
                        {
                            ((BralaFen)_sender).Text = stKind.NameFrendly;
                            // A kind with an empty Id is stored as null, so choosing it means no
                            // kind.
                            stCar.CarKindId = (stKind.Id.Length == 0) ? null : stKind.Id;
                        }
                        else
                        {
                            stCar.CarKindId = null;
                        }
                    }
                    break;
                // Street entries match by exact, case-sensitive equality, either on the suffixed
                // address for the organization's settlement or on QuickName. A missing QuickName
                // compares as "". With no match, OwnerStreet keeps its previous value.
                case EnumCarProperties.OwnerStreet:
                    {
                        OrderAddress stOrderAddress = ((BralaFen)_sender).SelectedItemTag as OrderAddress;
                        if (stOrderAddress == null && ((BralaFen)_sender).DataSource != null)
                        {
                            foreach (App._ST_BralaFenItem stItem in (_T_List<App._ST_BralaFenItem>)((BralaFen)_sender).DataSource)
                            {
                                OrderAddress o = (OrderAddress)stItem.oTag;
                                if (o != null && 
                                    (o.get_AddressFrendly_sufix(stCar.Organization.SettlementId).Equals(((BralaFen)_sender).Text.Trim()) || 
                                    ((o.QuickName == null ? "" : o.QuickName).Equals(((BralaFen)_sender).Text.Trim()))))
                                {
                                    {
                                        stOrderAddress = (OrderAddress)stItem.oTag;
                                        break;
                                    }
                                }
                            }
                        }
                        if (stOrderAddress != null)
                        {
                            ((BralaFen)_sender).Text = stOrderAddress.FullStreetWithSufix(stCar.Organization.SettlementId);
                            stCar.OwnerStreet = stOrderAddress.FullStreetWithSufix(stCar.Organization.SettlementId);
                            
                        }
                    }
                    break;
            }
            // The first flag is true when this property or anything else on the car is modified;
            // the second is the car's overall correctness.
            bool _isModify = ListCar.IsModifyProperty(stCar, enProperty);
            if (OnChanged != null)
                OnChanged(_isModify || ListCar.IsModifyProperty(stCar), ListCar.IsCorrectProperty(stCar));
            // A fresh CancelEventArgs is passed only so the field gets recoloured; its Cancel
            // value is not read afterwards.
            _Validating(_sender, new CancelEventArgs());
        }

        /// <summary>
        /// Accepts only an object whose type is exactly List&lt;object&gt;, so subclasses are
        /// ignored. Non-null FindStreet entries are appended to listFilterStreet, and every other
        /// element is skipped.
        /// </summary>
        private void _json_PCFindAddressStreet_Callback(object _obj)
        {
            if (_obj == null || _obj.GetType() != (new List<object>()).GetType())
                return;
            foreach (object _caso in (List<object>)_obj)
            {
                if (_caso != null && _caso.GetType() == typeof(FindStreet))
                {
                    listFilterStreet.Add(_caso);
                }
            }
        }
    }
}
