/*
 * Handles user input for a staff editor: leaving fields, letter-case rules while typing, keyboard
 * movement between fields and tabs, the staff's car list, validation colouring, deriving the
 * licence end date, and the photo. Every handler reads or writes the shared estObject as a Staff,
 * and edits are reported through _onPropertyChange. Saving goes through the OnComplete callback in
 * two passes. The first pass uses a fresh StCompleted to learn IsCorrect, and the second runs only
 * when that is true, with IsSave set. Enter, Up and Down lead into SelectNextControl, which stores
 * the direction in bForward; toolStrip1_Enter reads that value later.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.ESTControls;
using CYVADEX.Forms;

#endregion

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
        #region ... Methods

        #region any

        /// <summary>
        /// The border highlight is cleared on every leave. Any further action depends on the
        /// EnumStaffProperties value stored in the control's Tag.
        /// </summary>
        private void _onLeave(object sender, EventArgs e)
        {
            App._T_BorderPanel.setBorderPanel(null);
            // A control with no Tag has no property kind, so clearing the highlight is all that
            // happens for it.
            if (((Control) sender).Tag == null)
                return;
            var pType = (EnumStaffProperties) ((Control) sender).Tag;

            switch (pType)
            {
                // Identity, birth, licence and callsign fields all lead to the same history check,
                // so changing any of them re-runs it.
                case EnumStaffProperties.driver_CallsignDate:
                case EnumStaffProperties.driver_CallsignType:
                case EnumStaffProperties.driver_Callsign:
                case EnumStaffProperties.common_LastName:
                case EnumStaffProperties.common_FirstName:
                case EnumStaffProperties.common_MiddleName:
                case EnumStaffProperties.common_BirthDate:
                case EnumStaffProperties.common_DriverLicenseNumber:
                case EnumStaffProperties.common_DriverLicenseDateEnd:
                    CheckHistory();
                    break;
                case EnumStaffProperties.ContactName:
                    // Only a BralaFen with the contact Tag resyncs the callsign box from
                    // prpCallsignName and refilters it with that text; other senders with this Tag
                    // do nothing.
                    if (sender is BralaFen)
                    {
                        estCB_2Callsign.Text = ((Staff) estObject).prpCallsignName;
                        Init_Filter_Callsign(estCB_2Callsign,
                            estCB_2Callsign.Text);
                    }
                    break;
            }
        }

        #endregion

        #region tSB_CarCreate_Click

        /// <summary>
        /// Creates an empty Car, registers it in the global ListCar, then opens the property dialog
        /// on a CopyOf of it rather than on the registered instance. The staff's own listCar is not
        /// changed here.
        /// </summary>
        private void tSB_CarCreate_Click(object sender, System.EventArgs e)
        {
            var oCar = new Car();
            ListCar.Get().Add(oCar);
            var oObjProperty = new FObjectProperty((EST_BASE)oCar.CopyOf());
            oObjProperty.ShowDialog(this);
        }

        #endregion

        #region tSB_CarAdd_Click

        /// <summary>
        /// Attaching cars needs STAFF_UPDATE. A staff that has never been saved has an empty Id, so
        /// it is validated and, only if correct, saved first so the chosen cars have an owner Id to
        /// reference.
        /// </summary>
        private void tSB_CarAdd_Click(object sender, System.EventArgs e)
        {
            if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                return;
            if (estObject.Id.Length == 0)
            {
                var oSt = new StCompleted();
                OnComplete(oSt);
                if (oSt.IsCorrect)
                {
                    oSt.IsSave = true;
                    OnComplete(oSt);
                }
                else
                    return;
            }
            // Checked again because the save pass may still leave the Id empty, and the reference
            // dialog needs a real staff Id.
            if (estObject.Id.Length == 0)
                return;

            FObjectProperty oObject = null;
            try
            {
                // Prefers the organisation, city and country selected in the form two levels up;
                // all three must be non-null for that path to be used.
                var oTopForm = Parent.Parent as FObjectProperty;
                if (oTopForm != null && oTopForm.SelectedOrg != null && oTopForm.SelectedCountry != null &&
                    oTopForm.SelectedCity != null)
                {
                    oObject = new FObjectProperty(EnumDBObjectType.Car,
                        EnumObjectPropertyMode.Reference,
                        estObject.Id,
                        oTopForm.SelectedOrg.Id,
                        oTopForm.SelectedCity.Id,
                        oTopForm.SelectedCountry.Id);
                }
            }
            catch (Exception ex)
            {
                // A failure while building the preferred dialog is only logged. oObject stays
                // null, so the fallback below is used.
                Global.Logger.MessageError("<ucCarProp::_InitProp::initCountry> " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
            }
            if (oObject == null)
            {
                // The fallback scopes the car choice by the staff's own OrganizationId and CityId
                // and passes no country.
                oObject = new FObjectProperty(EnumDBObjectType.Car,
                    EnumObjectPropertyMode.Reference,
                    estObject.Id,
                    ((Staff) estObject).OrganizationId,
                    ((Staff) estObject).CityId,
                    null
                    );
            }

            // On OK, each chosen id is added once to listCar, and the first chosen id becomes the
            // default only when no default exists. Example: listCar {A}, sCarId empty, chosen B
            // and C gives listCar {A, B, C} and sCarId B.
            if (oObject.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var carId in oObject._getSelectedObjects())
                {
                    if (!((Staff) estObject).listCar.Contains(carId))
                        ((Staff) estObject).listCar.Add(carId);
                    if (string.IsNullOrEmpty(((Staff) estObject).sCarId))
                        ((Staff) estObject).sCarId = carId;
                }
                _onPropertyChange(ucCarList, e);
                ucCarList._Refresh();
                oObject.Dispose();
            }
        }

        #endregion

        #region tSB_CarDelete_Click

        private void tSB_CarDelete_Click(object sender, System.EventArgs e)
        {
            if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                return;
            // Asks for confirmation, with No (Button2) as the default button, so pressing Enter
            // straight away does not delete.
            if (DialogResult.Yes ==
                MessageBox.Show(LocalizationStrings.CommonStrings.DELETE_DRIVER_CAR_CONFIRMATION,
                    LocalizationStrings.CommonStrings.DELETE_DRIVER_CAR, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (string carId in ucCarList._getSelectedObjects())
                {
                    // List.Remove drops only the first match, so the loop repeats until no copy of
                    // this id is left in listCar.
                    while (((Staff) estObject).listCar.Remove(carId))
                    {
                    }
                    // A deleted car can no longer be the default, so the default is cleared when
                    // it matches.
                    if (((Staff) estObject).sCarId == carId)
                        ((Staff) estObject).sCarId = null;
                }
                _onPropertyChange(ucCarList, e);
                ucCarList._Refresh();

                // With no default left, tries to make the car selected in the list the new
                // default.
                if ((((Staff) estObject).sCarId == null) || (((Staff) estObject).sCarId.Length == 0))
                    tSB_MakeDefault_Click(sender, e);
            }
            // Focus goes back to the car list whether or not the deletion was confirmed.
            ucCarList._SetFocus();
        }

        #endregion

        #region _KeyPress

        /// <summary>
        /// For a Cyrillic or Latin letter, the current selection is replaced with the letter:
        /// uppercase at position 0, lowercase anywhere else. Example: empty text, type 'и' gives
        /// "И"; then type 'В' at position 1 to get "Ив". The caret moves past the inserted letter.
        /// </summary>
        private void _KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender == null)
                return;
            if (((TextBoxBase) sender).ReadOnly)
                return;

            // The Cyrillic ranges cover а..я and А..Я only; ё and Ё lie outside them and get the
            // default key handling.
            if (((e.KeyChar >= 'а') && (e.KeyChar <= 'я')) ||
                ((e.KeyChar >= 'А') && (e.KeyChar <= 'Я')) ||
                ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) ||
                ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')))
            {
                string sText = ((TextBoxBase) sender).Text;
                // Selection and MaxLength are read through TextBox, so the sender must be a
                // TextBox, not just a TextBoxBase.
                int SelectionStart = ((TextBox) sender).SelectionStart;
                sText = sText.Substring(0, ((TextBox) sender).SelectionStart) +
                        (SelectionStart == 0 ? e.KeyChar.ToString().ToUpper() : e.KeyChar.ToString().ToLower()) +
                        sText.Substring(((TextBox) sender).SelectionStart +
                                        ((TextBox) sender).SelectionLength);
                // If the new text would exceed MaxLength, the text is left as it was, but the key
                // is still swallowed below, so the letter is dropped.
                if (sText.Length <= ((TextBox) sender).MaxLength)
                {
                    ((TextBoxBase) sender).Text = sText;
                    ((TextBox) sender).SelectionStart = SelectionStart + 1;
                    ((TextBox) sender).SelectionLength = 0;
                }
                e.Handled = true;
            }
            //Запрет ввода в textbox ENTER.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        #endregion

        #region _KeyPress_SmartDotCapital

        /// <summary>
        ///     Поднимаем буквы после точки.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _KeyPress_SmartDotCapital(object sender, KeyPressEventArgs e)
        {
            // A letter is uppercased only when the last non-space character before the caret is
            // '.'. Any other letter is not handled and is typed normally. Example: "Ivanov I." or
            // "Ivanov I. " with the caret at the end, typing 'p', gives "Ivanov I.P" or "Ivanov I.
            // P".
            if (sender == null)
                return;
            if (((TextBoxBase) sender).ReadOnly)
                return;

            if (((e.KeyChar >= 'а') && (e.KeyChar <= 'я')) ||
                ((e.KeyChar >= 'А') && (e.KeyChar <= 'Я')) ||
                ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) ||
                ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')))
            {
                string sText = ((TextBoxBase) sender).Text;
                int SelectionStart = ((TextBox) sender).SelectionStart;
                // Only spaces are trimmed, so a tab or other whitespace between the dot and the
                // caret stops the capitalisation.
                string sTrimText = sText.Substring(0, ((TextBox) sender).SelectionStart).TrimEnd(new[] {' '});

                if ((sTrimText.Length > 0) && (sTrimText[sTrimText.Length - 1] == '.'))
                {
                    sText = sText.Substring(0, ((TextBox) sender).SelectionStart) + e.KeyChar.ToString().ToUpper() +
                            sText.Substring(((TextBox) sender).SelectionStart +
                                            ((TextBox) sender).SelectionLength);


                    ((TextBoxBase) sender).Text = sText;
                    ((TextBox) sender).SelectionStart = SelectionStart + 1;
                    ((TextBox) sender).SelectionLength = 0;
                    e.Handled = true;
                }
            }
            //Запрет ввода в textbox ENTER.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        #endregion

        #region _KeyPress_ToCapital

        /// <summary>
        ///     Поднимаем все буквы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _KeyPress_ToCapital(object sender, KeyPressEventArgs e)
        {
            // Every Cyrillic or Latin letter is inserted uppercase over the current selection, and
            // the caret is placed after it. Example: "ab" with "b" selected, typing 'c', gives
            // "aC" with the caret at 2.
            if (sender == null)
                return;
            if (((TextBoxBase) sender).ReadOnly)
                return;

            if (((e.KeyChar >= 'а') && (e.KeyChar <= 'я')) ||
                ((e.KeyChar >= 'А') && (e.KeyChar <= 'Я')) ||
                ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) ||
                ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')))
            {
                string sText = ((TextBoxBase) sender).Text;
                int SelectionStart = ((TextBoxBase) sender).SelectionStart;
                string sTrimText = sText.Substring(0, ((TextBoxBase) sender).SelectionStart).TrimEnd(new[] {' '});

                sText = sText.Substring(0, ((TextBoxBase) sender).SelectionStart) + e.KeyChar.ToString().ToUpper() +
                        sText.Substring(((TextBoxBase) sender).SelectionStart +
                                        ((TextBoxBase) sender).SelectionLength);


                ((TextBoxBase) sender).Text = sText;
                ((TextBoxBase) sender).SelectionStart = SelectionStart + 1;
                ((TextBoxBase) sender).SelectionLength = 0;
                e.Handled = true;
            }
            //Запрет ввода в textbox ENTER.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        #endregion

        #region _KeyDownEnglish

        /// <summary>
        /// Works on KeyDown with KeyCode, so the Latin letter named by the physical key is inserted
        /// whatever the keyboard layout is. Keys.A..Keys.Z print as single uppercase letters, so
        /// the result is always an uppercase A..Z.
        /// </summary>
        private void _KeyDownEnglish(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;
            if (((TextBoxBase) sender).ReadOnly)
                return;

            if ((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
            {
                string sText = ((TextBoxBase) sender).Text;
                string sNewText = "";
                int SelectionStart = ((TextBoxBase) sender).SelectionStart;
                try
                {
                    // If SelectionStart is out of range, the error is written to the console and
                    // the text before the caret is left out.
                    sNewText += sText.Substring(0, SelectionStart);
                }
                catch (Exception Exc)
                {
                    Console.WriteLine("EST.UC_StaffProperty::_KeyDownEnglish::1[" + Exc.Message + "]");
                }
                sNewText += e.KeyCode.ToString();

                try
                {
                    // If the tail cannot be cut, it is left out after a console message, so only
                    // the head and the new letter remain.
                    sNewText += sText.Substring(SelectionStart + ((TextBoxBase) sender).SelectionLength);
                }
                catch (Exception Exc)
                {
                    Console.WriteLine("EST.UC_StaffProperty::_KeyDownEnglish::2[" + Exc.Message + "]");
                }
                ((TextBoxBase) sender).Text = sNewText;
                ((TextBoxBase) sender).SelectionStart = SelectionStart + 1;
                ((TextBoxBase) sender).SelectionLength = 0;
                // SuppressKeyPress stops the layout's own character for this key from also being
                // typed.
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region tSB_MakeDefault_Click

        /// <summary>
        /// Makes the first selected car the staff's default car (sCarId). A null default is treated
        /// as empty so length checks are safe.
        /// </summary>
        private void tSB_MakeDefault_Click(object sender, System.EventArgs e)
        {
            if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                return;
            string sOldDefaultCarId = ((Staff) estObject).sCarId;
            if (sOldDefaultCarId == null)
                sOldDefaultCarId = "";
            // When a default exists and the staff has exactly one car, that car is already the
            // default, so nothing changes.
            if ((sOldDefaultCarId.Length != 0) && (((Staff) estObject).listCar.Count == 1))
                return;

            // Only the first selected row counts. If it is already the default, the method returns
            // without refreshing.
            foreach (string sNewDefaultCarId in ucCarList._getSelectedObjects())
            {
                if (sOldDefaultCarId == sNewDefaultCarId)
                    return;
                ((Staff) estObject).sCarId = sNewDefaultCarId;
                sOldDefaultCarId = sNewDefaultCarId;
                break;
            }
            // The refresh runs only when some default is set. It updates the row of the car that
            // is now default, found through ListCar. Example: default A, selected B gives sCarId B
            // and a refresh of row B. With no default and no selection, nothing happens.
            if (sOldDefaultCarId.Length != 0)
            {
                _onPropertyChange(ucCarList, e);
                ucCarList._Refresh(ET_ActionType.Update,
                    ListCar.Get().Find(sOldDefaultCarId), true);
            }
        }

        #endregion

        #region tSB_Change_Click

        /// <summary>
        /// Opens the editor on a copy of the first selected car only. The list is then refreshed
        /// with that copy and ET_ActionType.Create.
        /// </summary>
        private void tSB_Change_Click(object sender, System.EventArgs e)
        {
            if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                return;
            foreach (string Id in ucCarList._getSelectedObjects())
            {
                EST_BASE oCarCopy = (EST_BASE)ListCar.Get().Find(Id).CopyOf();
                var oObjProperty = new FObjectProperty(oCarCopy);
                oObjProperty.ShowDialog(this);
                ucCarList._Refresh(ET_ActionType.Create, oCarCopy);
                break;
            }
        }

        #endregion

        /// <summary>
        /// A left double-click opens the same editor as the toolbar change button.
        /// </summary>
        private void ucCarList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                tSB_Change_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// When focus arrives going forward, the add-car dialog opens if the list has no selection,
        /// and focus then moves into the list. Going backward, an Up key is replayed so focus moves
        /// past the toolbar to the control before it.
        /// </summary>
        private void toolStrip1_Enter(object sender, EventArgs e)
        {
            if (bForward)
            {
                bool bisSelect = false;
                // The loop only checks whether the selection holds at least one id.
                foreach (string Id in ucCarList._getSelectedObjects())
                {
                    bisSelect = true;
                    break;
                }

                if (!bisSelect)
                    tSB_CarAdd_Click(sender, e);
                ucCarList._SetFocus();
            }
            else
            {
                _OnPropertyKeyDown(tabC, new KeyEventArgs(Keys.Up));
            }
        }

        /// <summary>
        /// Sends the combo's preview key, with the same KeyData, to the shared key-down handler so
        /// arrows and Enter move focus the same way everywhere.
        /// </summary>
        private void EST_cB_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            _OnPropertyKeyDown(tabC, new KeyEventArgs(e.KeyData));
        }

        //Установка фокуса функцией this.SelectNextControl();
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            // Ctrl combinations do nothing. Shift means backward, and the direction is saved in
            // bForward for toolStrip1_Enter.
            if (!e.Control)
            {
                bForward = !e.Shift;
                Control currControl = ActiveControl;
                // Moves to the next tab stop inside the sender, including nested controls, without
                // wrapping, so reaching the end returns false.
                bool bIsSelect = ((Control) sender).SelectNextControl(ActiveControl, !e.Shift,
                    true, true, false);
                // Tries up to 10 more times while focus stays on a control with the same Name, so
                // the inner parts of one compound control are skipped.
                for (int iCount = 0;
                    bIsSelect && (currControl.Name == ActiveControl.Name) && (iCount < 10);
                    bIsSelect = ((Control) sender).SelectNextControl(ActiveControl, !e.Shift, true,
                        true, false), iCount++)
                {
                }

                // When no further control exists inside a TabControl, movement goes on to the
                // neighbouring tab, or the editor completes.
                if ((bIsSelect == false) && (sender.GetType() == typeof (TabControl)))
                {
                    // A history tab whose Tag is null or Transparent is treated as not in use, so
                    // the last usable tab index is TabCount-2; otherwise it is TabCount-1.
                    // Example: 4 tabs with history unused gives iBias 2 and last usable index 2.
                    int iBias = (tP_History.Tag == null) || ((Color) tP_History.Tag == Color.Transparent) ? 2 : 1;
                    int iCurrentlins = ((TabControl) sender).SelectedIndex;
                    // Moving forward from the last usable tab, or backward from tab 0 when history
                    // is in use, finishes the edit instead of changing tabs.
                    if ((((iCurrentlins == (((TabControl) sender).TabCount - iBias)) && !e.Shift) ||
                        ((iCurrentlins == 0) && e.Shift && (iBias == 1))) &&
                        (OnComplete != null)
                        )
                    {
                        // Two-pass completion: check, then save with auto close and a return to
                        // the first tab. An invalid staff instead has its first wrong control
                        // selected.
                        var oSt = new StCompleted();
                        OnComplete(oSt);
                        if (oSt.IsCorrect)
                        {
                            e.Handled = true;
                            oSt.IsSave = true;
                            oSt.IsAutoClose = true;
                            oSt.IsFirstTab = true;
                            OnComplete(oSt);
                        }
                        else
                            App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.Staff, estObject);
                    }
                    else
                    {
                        // Otherwise the tabs wrap. Backward from 0 goes to TabCount-iBias, and
                        // forward from that index goes to 0. Focus then enters the first control
                        // of the new tab.
                        if (e.Shift)
                            ((TabControl) sender).SelectTab(iCurrentlins == 0 ? ((TabControl) sender).TabCount - iBias : iCurrentlins - 1);
                        else
                            ((TabControl) sender).SelectTab(iCurrentlins == (((TabControl) sender).TabCount - iBias) ? 0 : iCurrentlins + 1);

                        ((Control) sender).SelectNextControl((Control) sender, !e.Shift,
                            true, true, false);
                    }
                }
            }
        }

        //Смена табуляции по нажатию ENTER
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            // Handles Enter on key-up. An open dropdown is preferred while the current value is
            // missing or wrong; otherwise focus moves to the next field.
            if (e.KeyCode == Keys.Return)
            {
                // A date picker holding an invalid value opens its dropdown and keeps focus
                // instead of moving on.
                if ((ActiveControl.GetType() == typeof (EST_MaskedDatePicker)) &&
                    (!ListStaff.Get().IsCorrectProperty((Staff) estObject, (EnumStaffProperties) ActiveControl.Tag)))
                {
                    App._T_Log._MessageDebug(
                        10,
                        "UC_StaffProperty _OnPropertyKeyUp Keys.Return");
                    e.Handled = true;
                    ((EST_MaskedDatePicker) ActiveControl)._DropDown();
                    return;
                }
                // The exact ComboBox type is tested, so subclasses do not match here. It drops
                // down only when closed, when it has more than one item, and when there is no
                // selection, the text is empty or the property is invalid.
                if ((ActiveControl.GetType() == typeof (ComboBox)) &&
                    !((ComboBox) ActiveControl).DroppedDown &&
                    (((ComboBox) ActiveControl).Items.Count > 1) &&
                    ((((ComboBox) ActiveControl).SelectedIndex == -1) ||
                     (ActiveControl.Text.Length == 0) ||
                     !ListStaff.Get().IsCorrectProperty((Staff) estObject, (EnumStaffProperties) ActiveControl.Tag))
                    )
                {
                    ((ComboBox) ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
                // Same rule as the plain ComboBox, applied to BralaFen.
                if ((ActiveControl.GetType() == typeof (BralaFen)) &&
                    !((BralaFen) ActiveControl).DroppedDown &&
                    (((BralaFen) ActiveControl).Items.Count > 1) &&
                    ((((BralaFen) ActiveControl).SelectedIndex == -1) ||
                     (((BralaFen) ActiveControl).Text.Length == 0) ||
                     !ListStaff.Get().IsCorrectProperty((Staff) estObject, (EnumStaffProperties) ActiveControl.Tag))
                    )
                {
                    ((BralaFen) ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
                // Enter is marked handled for other controls. BralaFen and the date picker
                // keep it so they can process it themselves.
                if ((ActiveControl.GetType() != typeof (BralaFen)) &&
                    (ActiveControl.GetType() != typeof (EST_MaskedDatePicker)))
                    e.Handled = true;
                if ((ActiveControl.GetType() == typeof (EST_MaskedDatePicker)) &&
                    (!ListStaff.Get().IsCorrectProperty((Staff) estObject, (EnumStaffProperties) ActiveControl.Tag)))
                {
                    e.Handled = true;
                    return;
                }
                // Every check passed, so Enter acts like Tab.
                SelectNextControl(sender, e);
            }
        }

        /// <summary>
        /// Up and Down move focus backward and forward unless a dropdown is open, a ListBox has
        /// focus or Alt is held. Left and Right work on tab edges, and F9 saves. Keys left
        /// unhandled go on to KeyDownEventHandler.
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (((ActiveControl.GetType() != typeof (ComboBox)) || !((ComboBox) ActiveControl).DroppedDown) &&
                        ((ActiveControl.GetType() != typeof (BralaFen)) || !((BralaFen) ActiveControl).DroppedDown))
                        if ((ActiveControl.GetType() != typeof (ListBox)) && (e.Alt == false))
                        {
                            e.Handled = true;
                            // Up is replayed as Shift+Return, so SelectNextControl moves backward.
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return | Keys.Shift));
                            break;
                        }
                    break;
                case Keys.Down:
                    if (((ActiveControl.GetType() != typeof (ComboBox)) || !((ComboBox) ActiveControl).DroppedDown) &&
                        ((ActiveControl.GetType() != typeof (BralaFen)) || !((BralaFen) ActiveControl).DroppedDown))
                        if ((ActiveControl.GetType() != typeof (ListBox)) && (e.Alt == false))
                        {
                            e.Handled = true;
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return));
                            break;
                        }
                    break;
                case Keys.Return:
                    // Enter is swallowed here so its character never reaches the control; Enter is
                    // acted on in _OnPropertyKeyUp.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Left:
                    // On a focused TabControl at tab 0 or 1 with an outer handler set, tab 0 is
                    // selected and the key goes on to the handler. In any other case on a
                    // TabControl, the method returns without passing the key on.
                    if (sender.GetType() == typeof (TabControl))
                    {
                        if ((((TabControl) sender).SelectedIndex <= 1) && (KeyDownEventHandler != null) &&
                            (ActiveControl == sender))
                        {
                            ((TabControl) sender).SelectedIndex = 0;
                        }
                        else return;
                    }
                    break;
                case Keys.Right:
                    if (sender.GetType() == typeof (TabControl))
                    {
                        // On the last tab with the tab control itself focused, it wraps to tab 0
                        // and sends Left to the outer handler. In any other case on a TabControl,
                        // the method returns without passing the key on.
                        if ((((TabControl) sender).SelectedIndex + 1 == ((TabControl) sender).TabCount) &&
                            (KeyDownEventHandler != null) &&
                            (ActiveControl == sender))
                        {
                            e.Handled = true;
                            ((TabControl) sender).SelectedIndex = 0;
                            KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        }
                        else return;
                    }
                    break;
                default:
                    // F9 runs the two-pass check and save without auto close. An invalid staff has
                    // its first wrong control selected.
                    if ((e.KeyCode == Keys.F9) && (OnComplete != null))
                    {
                        var oSt = new StCompleted();
                        OnComplete(oSt);
                        if (oSt.IsCorrect)
                        {
                            oSt.IsSave = true;
                            OnComplete(oSt);
                        }
                        else
                            App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.Staff, estObject);
                    }
                    break;
            }
            // Keys not handled above go on to the outer KeyDownEventHandler, when one is set.
            if (!e.Handled && (KeyDownEventHandler != null))
                KeyDownEventHandler(sender, e);
        }

        /// <summary>
        /// Maps the configured hotkeys to car actions. Add and delete accept the main or the
        /// alternate key; set-default accepts only the main key. Enter or F4 opens the editor.
        /// Without STAFF_UPDATE, each branch falls through to the checks after it.
        /// </summary>
        private void ucCarList_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == App._T_Options.DB_ACTION_STAFF_ADD_CAR.kHotkey) ||
                (e.KeyCode == App._T_Options.DB_ACTION_STAFF_ADD_CAR.kAltHotkey))
            {
                if (Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                {
                    tSB_CarAdd_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if ((e.KeyCode == App._T_Options.DB_ACTION_STAFF_DELETE_CAR.kHotkey) ||
                (e.KeyCode == App._T_Options.DB_ACTION_STAFF_DELETE_CAR.kAltHotkey))
            {
                if (Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                {
                    tSB_CarDelete_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if (e.KeyCode == App._T_Options.DB_ACTION_STAFF_SET_DEFAULT_CAR.kHotkey)
            {
                if (Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                {
                    e.Handled = true;
                    tSB_MakeDefault_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.F4))
            {
                if (Access.CheckAction(EnumDBAction.STAFF_UPDATE))
                {
                    e.Handled = true;
                    tSB_Change_Click(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A left click in the default-car column makes the selected car the default. A click in
        /// the owner column goes to tSB_SetOwner_Click. Clicks in any other column do nothing.
        /// </summary>
        private void ucCarList_MouseClick(EST_BASE _stBase, MouseButtons Button, Point Location)
        {
            if (Button == MouseButtons.Left)
            {
                DataGridViewCell oCell = ucCarList._getCurrentCell();
                if (oCell != null)
                    if (oCell.OwningColumn != null)
                    {
                        if (oCell.OwningColumn.Name == App._T_Options.PR_CN_CAR_IS_DEFAULT_STRING)
                            tSB_MakeDefault_Click(ucCarList, EventArgs.Empty);
                        if (oCell.OwningColumn.Name == App._T_Options.PR_CN_STAFF_IS_OWNER_STRING)
                            tSB_SetOwner_Click(ucCarList, EventArgs.Empty);
                    }
            }
        }

        #region Validating

        /// <summary>
        /// Runs only while _isValidate is set. It colours the control by whether its property is
        /// correct and whether it was modified, and marks it with the border panel only when it is
        /// both modified and incorrect. The event is never cancelled, so focus is free to leave.
        /// </summary>
        private void _Validating(object sender, CancelEventArgs e)
        {
            if (_isValidate)
            {
                if ((estObject != null) && (((Control) sender).Tag != null))
                {
                    var pType = (EnumStaffProperties) ((Control) sender).Tag;

                    bool bIsCorrect = ListStaff.Get().IsCorrectProperty((Staff) estObject, pType);
                    bool bIsModify = ListStaff.Get().IsModifyProperty((Staff) estObject, pType);

                    SetControlColors(sender, bIsCorrect, bIsModify);

                    if (bIsModify && !bIsCorrect)
                        App._T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        #endregion

        #region _evChoiceComplete

        private void _evChoiceComplete(object _sender, bool _bValidated)
        {
            // The checks run in order so the Tag cast happens only for a validated choice on a
            // loaded staff. Only the licence begin date picker takes this path.
            if (_bValidated &&
                   estObject != null &&
                    (EnumStaffProperties) ((Control) _sender).Tag == EnumStaffProperties.common_DriverLicenseDateBegin)
            {
                // The licence end date is set to the picked date plus 10 years and shown in the
                // end-date picker. Example: day D in year N gives day D in year N+10; AddYears
                // turns 29 February into 28 February when the target year has none.
                if (((Staff) estObject).LicenseBegin.HasValue &&
                    ((EST_MaskedDatePicker) _sender).Value != DateTime.MinValue)
                {
                    ((Staff) estObject).LicenseEnd = ((EST_MaskedDatePicker) _sender).Value.AddYears(10);
                    EST_MDP_DriverLic_ReallyBefore.Value = ((Staff) estObject).LicenseEnd.Value;
                }
            }
        }

        #endregion

        #region pB_Photo

        /// <summary>
        /// Menu items are identified by their string Tag: "1" reloads the stored photo, "2" loads a
        /// file, "3" clears it. With no staff loaded, only the placeholder image is shown.
        /// </summary>
        private void cMS_Photo_ItemClicked(object sender, ToolStripItemClickedEventArgs eArgs)
        {
            if (estObject == null)
            {
                pB_StaffPhoto.Image = null;
                pB_StaffPhoto.BackgroundImage = Properties.Resources.add_photo;
                return;
            }
            cMS_Photo.Visible = false;
            switch ((string) eArgs.ClickedItem.Tag)
            {
                case "1":
                    ListStaff.Get().LoadPhoto((Staff) estObject);
                    // If the loaded photo is missing or empty, the handler calls itself with the
                    // menu item at index 2. The property change is raised in both cases.
                    if ((((Staff) estObject).bytePhoto != null) && (((Staff) estObject).bytePhoto.Length > 0))
                    {
                        try
                        {
                            pB_StaffPhoto.Image = App._T_Options.ResizeImage(((Staff) estObject).bytePhoto,
                                pB_StaffPhoto.Width,
                                pB_StaffPhoto.Height);
                            pB_StaffPhoto.BackgroundImage = null;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: Could not read file from blob. Original error: " + ex.Message);
                        }
                    }
                    else
                        cMS_Photo_ItemClicked(sender,
                            new ToolStripItemClickedEventArgs(cMS_Photo.Items[2]));
                    _onPropertyChange(pB_StaffPhoto, EventArgs.Empty);
                    break;
                case "2":
                    using (var dialog = new OpenFileDialog())
                    {
                        dialog.Filter = "Image files|*.jpg;*.jpeg;*.png|All files|*.*";
                        dialog.FilterIndex = 1;
                        dialog.CheckFileExists = true;
                        dialog.RestoreDirectory = true;
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            ////// Read the bytes of the file selected
                            try
                            {
                                using (
                                    var fileStream = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read,
                                        FileShare.Read, 1048576))
                                {
                                    // The whole file is read into one buffer sized to the stream
                                    // length with a single Read call.
                                    var binaryReader = new byte[fileStream.Length];
                                    fileStream.Read(binaryReader, 0, binaryReader.Length);
                                    fileStream.Close();

                                    // The picture dialog may replace the bytes with its
                                    // SelectedPicture on OK; otherwise the original file bytes are
                                    // used.
                                    var formViewPicture = new FormViewPicture(binaryReader,
                                        new Size(3, 4), "Фото", 1);
                                    if (DialogResult.OK == formViewPicture.ShowDialog())
                                        binaryReader = formViewPicture.SelectedPicture;

                                    // The image is resized to the picture box and re-encoded as
                                    // JPEG. The stored bytePhoto therefore matches what is shown,
                                    // not the original file.
                                    Bitmap bm = App._T_Options.ResizeImage(binaryReader,
                                        pB_StaffPhoto.Width, pB_StaffPhoto.Height);
                                    var stream = new MemoryStream();
                                    bm.Save(stream, ImageFormat.Jpeg);

                                    binaryReader = new byte[stream.Length];
                                    stream.Position = 0;
                                    stream.Read(binaryReader, 0, binaryReader.Length);

                                    ((Staff) estObject).bytePhoto = binaryReader;

                                    // The stream is rewound after copying out the bytes so the
                                    // Bitmap decodes from the start.
                                    stream.Position = 0;
                                    pB_StaffPhoto.Image = new Bitmap(stream);
                                    pB_StaffPhoto.BackgroundImage = null;
                                    _onPropertyChange(pB_StaffPhoto, EventArgs.Empty);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(
                                    "Error: Could not read file from disk. Original error: " + ex.Message);
                            }
                        }
                    }
                    break;
                case "3":
                    ((Staff) estObject).bytePhoto = null;
                    pB_StaffPhoto.Image = null;
                    pB_StaffPhoto.BackgroundImage = Properties.Resources.add_photo;
                    _onPropertyChange(pB_StaffPhoto, EventArgs.Empty);
                    break;
            }
        }

        #endregion

        #endregion ...
    }
}
