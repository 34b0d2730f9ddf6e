/*
 * Input handlers and state helpers for the top order panel. Phone number masks are chosen from the
 * office picked in the call combo box, the current office or the order's city, then sorted. Key,
 * validating, timer and enter handlers shape what the operator types: first letters are
 * capitalised, bad e-mails are tinted and birthdays near today are flashed. A context menu for the
 * driver parking list is rebuilt from access rights and dispatches on each item's Tag. Clear and
 * ClearDriverParkingList reset every field and cached key to an empty order, and the properties
 * expose mode and tab selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using CYVADEX;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;


using DevComponents.DotNetBar;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        /// <summary>
        /// Loads the phone box's mask list. Failures, including finding no town or city, are only
        /// logged, so the previous list stays in place.
        /// </summary>
        private void PopulatePhoneNumberPatterns(Order _order)
        {
            try
            {
                string townId = "";
                string cityId = "";

                // The ids come from the office chosen in the call combo box. If none is chosen,
                // they come from ListOffice.CurrentOffice.
                if (String.IsNullOrEmpty(townId) && String.IsNullOrEmpty(cityId))
                {
                    Office selectedOffice = comboBox_OfficeCall.SelectedItem as Office;
                    if (selectedOffice != null)
                    {
                        townId = selectedOffice.Organization.TownId;
                        cityId = selectedOffice.Organization.CityId;
                    }
                    else if (ListOffice.CurrentOffice != null)
                    {
                        townId = ListOffice.CurrentOffice.Organization.TownId;
                        cityId = ListOffice.CurrentOffice.Organization.CityId;
                    }
                }

                // With neither id known there is nothing to look masks up by, so the catch below
                // logs this and leaves the mask list untouched.
                if (String.IsNullOrEmpty(townId) && String.IsNullOrEmpty(cityId))
                {
                    throw new Exception("не найдено масок телефонных адресов");
                }


                // An order from another city uses only that city's city and cell masks. Otherwise
                // the office town's own masks are loaded first, then the town-to-city masks are
                // appended.
                if (_order != null && _order.CityId != cityId)
                {
                    CYVADEX_tb_PhoneNum.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.City, _order.CityId, _order.CityId);
                    CYVADEX_tb_PhoneNum.PhListAddRangeExcludeContains(ListPhoneNumberPattern.getList(EnumPhoneType.Cell, _order.CityId, _order.CityId));
                }
                else
                {
                    CYVADEX_tb_PhoneNum.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.City, townId, townId);
                    CYVADEX_tb_PhoneNum.PhListAddRangeExcludeContains(ListPhoneNumberPattern.getList(EnumPhoneType.Cell, townId, townId));
                    CYVADEX_tb_PhoneNum.PhListAddRangeExcludeContains(ListPhoneNumberPattern.getList(EnumPhoneType.City, townId, cityId));
                    CYVADEX_tb_PhoneNum.PhListAddRangeExcludeContains(ListPhoneNumberPattern.getList(EnumPhoneType.Cell, townId, cityId));
                }

                // Sorting is done twice: first by the box's own SortPhList, then by
                // PhonePatternComparer. The comparer is created once and reused on later calls.
                CYVADEX_tb_PhoneNum.SortPhList(); 
                
                if (_PhonePatternComparer == null)
                    _PhonePatternComparer = new PhonePatternComparer();
                
                CYVADEX_tb_PhoneNum.PhList.Sort(_PhonePatternComparer);
            }
            catch (Exception exc)
            {
                Global.Logger.MessageError("<Uc_TopInfo::PopulatePhoneNumberPatterns> " + exc.Message + "\n" + exc.StackTrace);
            }
        }

        /// <summary>
        /// Only tints the box: pink for an address Phone.IsEmailValid rejects, white otherwise.
        /// e.Cancel is never set, so focus can still leave the box.
        /// </summary>
        private void EST_tb_Email_Validating(object sender, CancelEventArgs e)
        {
            if (Phone.IsEmailValid(CYVADEX_tb_Email.Text))
                CYVADEX_tb_Email.BackColor = System.Drawing.Color.White;
            else
                CYVADEX_tb_Email.BackColor = System.Drawing.Color.LightPink;
        }

        /// <summary>
        /// Flashes the birth date on each tick when the client's birthday in the database clock's
        /// current year falls today or yesterday. Otherwise it restores the normal text colour.
        /// </summary>
        private void timerBirthDate_Tick(object sender, EventArgs e)
        {
            // A hidden picker or the cleared value (DateTime.MinValue, as set by Clear) means no
            // birthday to show.
            if (!CYVADEX_dp_ClientBirthDate.Visible || CYVADEX_dp_ClientBirthDate.Value == DateTime.MinValue)
            {
                CYVADEX_dp_ClientBirthDate.ForeColor = SystemColors.WindowText;
                return;
            }

            DateTime now = Clock.DBDateTime.Date;
            DateTime birthdate = CYVADEX_dp_ClientBirthDate.Value;
            // Moves the birth date into the current year, so that only the day offset is compared.
            // Example: born 1990-03-10 and now is 2024-03-11 gives 2024-03-10, which is a
            // difference of one day, so it flashes. On 2024-03-09 the difference is -1 day, so it
            // does not. A 29 February birthday becomes 28 February in a non-leap year.
            birthdate = birthdate.AddYears(now.Year - birthdate.Year);

            TimeSpan timeStem = now.Subtract(birthdate);

            if (timeStem >= TimeSpan.Zero && timeStem < TimeSpan.FromDays(2))
            {
                // iColoredBirthDate steps through the colours red, green and blue. The blue case
                // sets it to -1 so that the increment below returns it to 0.
                switch (iColoredBirthDate)
                {
                    case 0: CYVADEX_dp_ClientBirthDate.ForeColor = Color.Red;
                        break;
                    case 1: CYVADEX_dp_ClientBirthDate.ForeColor = Color.Green;
                        break;
                    default: CYVADEX_dp_ClientBirthDate.ForeColor = Color.Blue;
                        iColoredBirthDate = -1;
                        break;
                }
                iColoredBirthDate++;
            }
            else
                CYVADEX_dp_ClientBirthDate.ForeColor = SystemColors.WindowText;
        }

        private void EST_tB_CustomerLastName_Enter(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Entering the order list replays the selection handler with the list's current order, so
        /// dependent fields follow it even when the selection did not change.
        /// </summary>
        private void ucOrderList_Enter(object sender, EventArgs e)
        {
            ucOrderList_evSelectedChanged(sender, ucOrderList.CurrentOrder);
        }

        /// <summary>
        /// Key handler that writes letters itself. A letter typed at position 0 is uppercased and
        /// any other letter is lowercased, replacing the current selection. Example: empty text,
        /// type 'i', then 'V' gives "Iv" with the caret at 2.
        /// </summary>
        private void EST_tB_KeyPress_FirstCapital(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= 'a' && e.KeyChar <= 'я' || (e.KeyChar >= 'А' && e.KeyChar <= 'Я') ||
                (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= 'A' && e.KeyChar <= 'Z'))
            {
                string sKeyText = ((TextBoxBase)sender).Text;
                int iSelStart = ((TextBoxBase)sender).SelectionStart;
                sKeyText = sKeyText.Substring(0, ((TextBoxBase)sender).SelectionStart) + (iSelStart == 0 ? e.KeyChar.ToString().ToUpper() : e.KeyChar.ToString().ToLower())
                    + sKeyText.Substring(((TextBoxBase)sender).SelectionStart + ((TextBoxBase)sender).SelectionLength);
                // If the new text would exceed MaxLength, it is dropped. The key is still marked
                // handled, so nothing is inserted.
                if (sKeyText.Length <= ((TextBoxBase)sender).MaxLength)
                {
                    ((TextBoxBase)sender).Text = sKeyText;
                    ((TextBoxBase)sender).SelectionStart = iSelStart + 1;
                    ((TextBoxBase)sender).SelectionLength = 0;
                }
                e.Handled = true;
            }
            // Enter is swallowed so it does not reach the box.
            if (e.KeyChar == '\r')
                e.Handled = true;
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// Runs only when the top-level control is exactly an FMain, not a subclass. In that case
        /// it closes the left and right docked panels if they are visible.
        /// </summary>
        private void EST_tB_PhoneNum_Enter(object sender, EventArgs e)
        {
            FMain main = (TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null);
            if (main == null)
                return;
            // Both dock slots are cast to UC_UserControlPW, so whatever is docked there must be of
            // that type.
            UC_UserControlPW ucPW = (UC_UserControlPW)main.oDockManager.Get(ET_Align.Left);
            if (ucPW.Visible)
                ucPW._Close(sender, e);
            ucPW = (UC_UserControlPW)main.oDockManager.Get(ET_Align.Right);
            if (ucPW.Visible)
                ucPW._Close(sender, e);
        }

        /// <summary>
        /// Phone edits matter only while an order is being edited, copied or taken and one is
        /// loaded. The tooltip is rebuilt only when the phone differs from the incoming-call
        /// number.
        /// </summary>
        private void EST_tB_PhoneNum_TextChanged(object sender, EventArgs e)
        {
            if (Mode != _ET_MainFormMode.EditOrder && Mode != _ET_MainFormMode.CopyOrder && Mode != _ET_MainFormMode.TakeOrder)
                return;
            if (stOrder == null)
                return;

            if (CYVADEX_tb_PhoneIncome.Text == CYVADEX_tb_PhoneNum.Text)
                return;

            CYVADEX_tb_PhoneIncome.Text = CYVADEX_tb_PhoneIncome.Text;
            toolTipMgr.SetToolTip(CYVADEX_tb_PhoneNum, CreatePhoneTooltip(false));
        }

        /// <summary>
        /// Re-initialises the tariff from the order's phone and the organisation, but only once an
        /// order is loaded. The bInit flag suppresses this while the panel is being filled.
        /// </summary>
        private void EST_cB_Tariff_TextChanged(object sender, EventArgs e)
        {
            if (stOrder != null && !bInit)
                Init_Tariff(stOrder.Phone, CYVADEX_cb_Organization.Text, stOrder.OrganizationId);
        }

        /// <summary>
        /// Sets whether the selected message can be marked as read. bMessageRefresh suppresses this
        /// while the grid is being refilled.
        /// </summary>
        private void dGV_Message_SelectionChanged(object sender, EventArgs e)
        {
            if (bMessageRefresh)
                return;

            // для администраторов не разрешать удалять только имеющиеся у него
            toolStripButtonMessageRead.Enabled = Access.CheckAction(EnumDBAction.MESSAGE_GET) && dGV_Message.SelectedRows.Count > 0 && dGV_Message.SelectedRows[0].Tag != null &&
                (dGV_Message.SelectedRows[0].Tag.GetType() == typeof(cyvadex.core.Data.Message)) &&
                (_T_ORACLE_CON.RoleId == "1" || ((_T_ORACLE_CON.RoleId == "2" || _T_ORACLE_CON.RoleId == "8") && ((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).UserFromId.Length == 0 || ((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).UserToId == Global.UserId)) &&
                ((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).Status != EnumMessageStatus.VERIFIED && ((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).Status != EnumMessageStatus.CREATED;
        }

        /// <summary>
        /// Rebuilds the parking-list context menu from scratch. Each section appears only if Access
        /// permits its action, and a separator goes before a section only when items already
        /// precede it.
        /// </summary>
        private void Init_CMenu()
        {
            Debug(5, "exec Init_CMenu");
            cmenu.Items.Clear();

            if (Access.CheckAction(EnumDBAction.GPS_AREA_GET))
            {
                ToolStripMenuItem item = null;
                ToolStripMenuItem itemArea = null;

                List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();
                // For each city area, two items are added. The first lists that city's stands as
                // clickable submenu entries. The second, clickable and carrying the same city Area
                // as its Tag, sets parking to the city itself.
                foreach (Area areaCity in ListArea.FindAll(EnumAreaType.CITY, "", ""))
                {
                    item = new ToolStripMenuItem() { Text = areaCity.Name, Tag = areaCity, Image = null, Enabled = true };
                    items.Add(item);
                    List<ToolStripMenuItem> itemsArea = new List<ToolStripMenuItem>();
                    foreach (Area areaStand in ListArea.FindAll(EnumAreaType.Stand, areaCity.Id, null))
                    {
                        if (areaStand == null) continue;
                        itemArea = new ToolStripMenuItem() { Text = areaStand.Name, Tag = areaStand, Image = CellContent.parking_stand, Enabled = true };
                        itemArea.Click += new EventHandler(event_cmenuItem_Click);
                        itemsArea.Add(itemArea);
                    }
                    // The first city item has no Click handler; it only opens its stands submenu.
                    item.DropDownItems.AddRange(itemsArea.ToArray());
                    item = new ToolStripMenuItem() { Text = areaCity.Name, Tag = areaCity, Image = CellContent.parking_stand, Enabled = true };
                    item.Click += new EventHandler(event_cmenuItem_Click);
                    items.Add(item);
                }
                cmenu.Items.AddRange(items.ToArray());
            }

            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_SET_STATUS))
            {
                if (cmenu.Items.Count != 0) cmenu.Items.Add(new ToolStripSeparator()); ;

                ToolStripMenuItem item = null;
                // Each driver-shift status becomes an item tagged with its StaffStatus. Its image
                // is picked by Id "2", "3" or "4", and any other Id gets none.
                foreach (StaffStatus staff_status in ListStaffStatus.FindAll(EnumStaffStatusType.DriverShift))
                {
                    item = new ToolStripMenuItem() { Text = staff_status.Description, Tag = staff_status };
                    switch (staff_status.Id)
                    {
                        case "2": item.Image = CYVADEX.Properties.Resources.staff_status_dinner;
                            break;
                        case "3": item.Image = CYVADEX.Properties.Resources.staff_status_repair;
                            break;
                        case "4": item.Image = CYVADEX.Properties.Resources.staff_status_wheel;
                            break;
                        default: item.Image = null;
                            break;
                    }
                    item.Enabled = true;
                    item.Click += new EventHandler(event_cmenuItem_Click);
                    cmenu.Items.Add(item);
                }
            }

            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_END))
            {
                if (cmenu.Items.Count != 0) cmenu.Items.Add(new ToolStripSeparator());

                // The shift-end item is tagged with an EnumDBAction value rather than an entity,
                // which is how event_cmenuItem_Click tells it apart.
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = _T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption;
                item.Tag = _T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction;
                item.Image = _T_Options.DB_ACTION_DRIVER_SHIFT_END.image;
                item.Enabled = true;
                item.Click += new EventHandler(event_cmenuItem_Click);
                cmenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Dispatches on the clicked item's Tag type. An EnumDBAction Tag handles shift actions, an
        /// Area Tag sets parking, and a StaffStatus Tag sets the shift status. Nothing happens
        /// unless a driver-parking row is current.
        /// </summary>
        private void event_cmenuItem_Click(object sender, EventArgs e)
        {
            if (stDriverParkingCurrent == null)
                return;

            if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(EnumDBAction))
            {
                EnumDBAction eAction = (EnumDBAction)((ToolStripMenuItem)sender).Tag;
                if (eAction == EnumDBAction.DRIVER_SHIFT_END)
                {
                    string driverShiftId = stDriverParkingCurrent.DriverShiftId;
                    Staff staff = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(driverShiftId));
                    // The shift is ended only if the staff state has the Shift bit set and the
                    // operator confirms with OK.
                    if ((((int)staff.prpState) & (int)EnumDriverState.Shift) == (int)EnumDriverState.Shift &&
                         System.Windows.Forms.DialogResult.OK == System.Windows.Forms.MessageBox.Show((LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " + staff.prpCallsignName + " " + LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_2).Trim() + "?", LocalizationStrings.CommonStrings.END_DRIVER_SHIFT, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    {
                        bool bEndShift = true;
                        // end_DriverShift is first called with false. If that returns true, a
                        // second question is asked, defaulting to No, and only Yes repeats the
                        // call with true. The list is refreshed after the first confirmation
                        // whatever the outcome.
                        if (ListDriverShift.end_DriverShift(driverShiftId, false))
                        {
                            if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show(LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_3, _T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
                                bEndShift = false;
                            if (bEndShift)
                                ListDriverShift.end_DriverShift(driverShiftId, true);
                        }
                        RefreshDriverParkingList(true);
                    }
                }
                else if (eAction == EnumDBAction.DRIVER_SHIFT_UNSET_STATUS)
                {
                    // The status is cleared only for a non-empty shift id. Both the parking data
                    // and its display are then refreshed. InternalException is caught first so its
                    // Oracle error text is logged instead of the bare message.
                    try
                    {
                        string driverShiftId = stDriverParkingCurrent.DriverShiftId;
                        if (!string.IsNullOrEmpty(driverShiftId))
                        {
                            ListDriverShift.unset_DriverShiftStatus(driverShiftId);
                            _List_DriverParking.RefreshList();
                            RefreshDriverParkingList(true);
                        }
                    }
                    catch (InternalException ex)
                    {
                        _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
                    }
                    catch (Exception ex)
                    {
                        _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
                    }
                }

            }
            else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(Area))
            {
                try
                {
                    // The parking is assigned to the shift's driver by the clicked area's Id. The
                    // car is looked up only for the log line, and a missing car leaves an empty
                    // registration number there.
                    DriverShift driverShift = stDriverParkingCurrent.DriverShift;
                    if (driverShift != null)
                    {
                        _List_DriverParking.set_DriverParking(driverShift.Id, ((Area)((ToolStripMenuItem)sender).Tag).Id);
                        RefreshDriverParkingList(true);
                        Car car = ListCar.Get().Find(driverShift.CarId);
                        _T_Log._SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " - " + ListStaff.Get().Find(driverShift.DriverId).prpCallsignName +
                            " (" + LocalizationStrings.CommonStrings.CAR + " - " + (car == null ? "" : car.RegnumFrendly) + "): " + LocalizationStrings.CommonStrings.SET_DRIVER_PARKING
                            + " (" + ((Area)((ToolStripMenuItem)sender).Tag).Name + ")");
                    }
                }
                catch (InternalException ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.SET_DRIVER_PARKING + ": " + Global.get_OracleErrorText(ex));
                }
                catch (Exception ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.SET_DRIVER_PARKING + ": " + ex.Message);
                }
            }
            else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(StaffStatus))
            {
                try
                {
                    // The clicked StaffStatus Id is applied to the current shift, provided the row
                    // has a shift id.
                    string driverShiftId = stDriverParkingCurrent.DriverShiftId;
                    if (!string.IsNullOrEmpty(driverShiftId))
                    {
                        ListDriverShift.set_DriverShiftStatus(driverShiftId, ((StaffStatus)((ToolStripMenuItem)sender).Tag).Id);
                        RefreshDriverParkingList(true);
                    }
                }
                catch (InternalException ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
                }
                catch (Exception ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Resets the panel to an empty order. It clears text, colours, tooltips, grids and the
        /// cached ids the grids were loaded for, hides order-only controls and makes the price
        /// read-only.
        /// </summary>
        public void Clear()
        {
            CYVADEX_tb_From.Text = "";
            CYVADEX_tb_From.BackColor = System.Drawing.Color.White;
            label_AddressFromArea.Text = "";
            CYVADEX_tb_To.Text = "";
            CYVADEX_tb_To.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_AddressInfo.Text = "";
            CYVADEX_tb_AddressInfo.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_OrderInfo.Text = "";
            CYVADEX_tb_OrderInfo.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CarClass.Text = "";
            CYVADEX_tb_CarClass.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CarKind.Text = "";
            CYVADEX_tb_CarKind.BackColor = System.Drawing.Color.White;
            pB_Service.BackgroundImage = null;
            CYVADEX_tb_PhoneNum.Text = "";
            toolTipMgr.SetToolTip(CYVADEX_tb_PhoneNum, "");
            CYVADEX_tb_PhoneNum.BackColor = System.Drawing.Color.White;

            // Turns regex checking on leave back on for the name boxes, and restores their white
            // background.
            CYVADEX_tb_CustomerFirstName.CheckRegexOnExit = true;
            CYVADEX_tb_CustomerFirstName.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CustomerFirstName.Text = "";
            CYVADEX_tb_CustomerMiddleName.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CustomerMiddleName.CheckRegexOnExit = true;
            CYVADEX_tb_CustomerMiddleName.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CustomerMiddleName.Text = "";
            CYVADEX_tb_CustomerMiddleName.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CustomerLastName.CheckRegexOnExit = true;
            CYVADEX_tb_CustomerLastName.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_CustomerLastName.Text = "";
            CYVADEX_tb_CustomerLastName.BackColor = System.Drawing.Color.White;
            // DateTime.MinValue is the empty birth date that timerBirthDate_Tick treats as no
            // date.
            CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;
            CYVADEX_dp_ClientBirthDate.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_Email.Text = "";
            CYVADEX_cb_Gender.SelectedIndex = -1;
            CYVADEX_cb_Organization.BackColor = System.Drawing.Color.White;
            CYVADEX_cb_Organization.Clear();
            tb_OrderId.Text = "";
            button_OrderId.Text = "";
            CYVADEX_tb_OrderAccept.Text = "";
            CYVADEX_tb_OrderTimeOn.Text = "";
            CYVADEX_tb_OrderTimeOn.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_PhoneIncome.Text = "";
            CYVADEX_tb_PhoneIncome.BackColor = System.Drawing.Color.White;
            CYVADEX_tb_OrderStatus.Text = "";
            CYVADEX_tb_Office.Text = "";
            CYVADEX_tb_Office.Tag = null;
            CYVADEX_tb_Callsign.Text = "";
            toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN);
            ClearDriverParkingList();
            label_AutoInfo.Text = "";
            toolTipMgr.SetToolTip(label_AutoInfo, LocalizationStrings.CommonStrings.CAR_INFO);
            
            toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.CALLOFFICE_INFO);
            label_OfficeCall.Text = "";
            // Raises the order-property change event with no order and a fixed flag value, so
            // listeners update for the cleared state.
            OnEvChangeOrderProperty(null, ChangeOrderFlag.FromInt64(576460752303423488L));
            comboBox_OfficeCall.Visible = false;
            buttonX_ShowOrderOnMap.Visible = false;
            superTooltip1.SetSuperTooltip(buttonX_ShowOrderOnMap, null);
            label_OfficeCall_F10.Visible = false;
            label_OfficeCall_Tip.Visible = false;
            pB_DriverStatus.Image = null;
            toolTipMgr.SetToolTip(pB_DriverStatus, "");
            tb_OrderStatus.Text = "";

            CYVADEX_tb_Distance.Text = "";
            CYVADEX_tb_Price.Text = "";
            SetPriceTextHint();
            CYVADEX_tb_Price.ReadOnly = true;
            cyvadex_tb_ClientTransferSum.Text = "";
            cyvadex_tb_ClientTransferSum.BackColor = System.Drawing.Color.White;
            cyvadex_tb_ClientBalanceWithOrders.Text = "";
            CYVADEX_tb_WayTime.Text = "";
            CYVADEX_tb_DownTime.Text = "";

            tb_TradeInfo.Text = "";
            dGV_OrderHistory.Rows.Clear();
            // Each grid's cached key is emptied together with its rows.
            sHistoryOrderId = "";
            dGV_OrderPay.Rows.Clear();
            sPayOrderId = "";
            DriverInfoClear();

            // Drops the cached bad-story phone lookup so it does not carry over to the next order.
            pcGetPhoneBadStory = null;

            dGV_Message.Rows.Clear();
            sMessageCityId = "";
            sMessageDriverId = "";
            sMessageOrderId = "";
            sMessageUserId = "";

            CYVADEX_cb_City.Text = "";

            pB_Radio.Visible = false;

            pB_Service.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Empties all five driver-parking labels: Tag, text, white background, 3D border and
        /// tooltip. It also drops the cached driver-queue JSON they were filled from.
        /// </summary>
        private void ClearDriverParkingList()
        {
            jsonPCGetGenerateDriverQueueForOrder = null;
            label_DriverParking1.Tag = null;
            label_DriverParking2.Tag = null;
            label_DriverParking3.Tag = null;
            label_DriverParking4.Tag = null;
            label_DriverParking5.Tag = null;

            label_DriverParking1.Text = "";
            label_DriverParking2.Text = "";
            label_DriverParking3.Text = "";
            label_DriverParking4.Text = "";
            label_DriverParking5.Text = "";
            
            label_DriverParking1.BackColor = System.Drawing.Color.White;
            label_DriverParking2.BackColor = System.Drawing.Color.White;
            label_DriverParking3.BackColor = System.Drawing.Color.White;
            label_DriverParking4.BackColor = System.Drawing.Color.White;
            label_DriverParking5.BackColor = System.Drawing.Color.White;
            label_DriverParking1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label_DriverParking2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label_DriverParking3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label_DriverParking4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label_DriverParking5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            toolTipMgr.SetToolTip(label_DriverParking1, "");
            toolTipMgr.SetToolTip(label_DriverParking2, "");
            toolTipMgr.SetToolTip(label_DriverParking3, "");
            toolTipMgr.SetToolTip(label_DriverParking4, "");
            toolTipMgr.SetToolTip(label_DriverParking5, "");
        }

        public _ET_MainFormMode Mode { get { return etMode; } }

        #region LeftControl
        /// <summary>
        /// The selected left tab is read from its page's Tag as EnumOrderInfoPageTypeLeft. No
        /// selection or a null Tag reads as None.
        /// </summary>
        public EnumOrderInfoPageTypeLeft LeftSelectedTab
        {
            get
            {
                if (tabControl_Left.SelectedTab == null || tabControl_Left.SelectedTab.Tag == null)
                    return EnumOrderInfoPageTypeLeft.None;
                else
                    return (EnumOrderInfoPageTypeLeft)tabControl_Left.SelectedTab.Tag;
            }
            set
            {
                // Setting the tab that is already shown does nothing.
                if (LeftSelectedTab == value)
                    return;
                TabPage page = tcLeft_GetTabPage(value);
                // The tab control is disabled while its selection changes and is re-enabled right
                // after.
                tabControl_Left.Enabled = false;
                tabControl_Left.SelectedTab = page;
                tabControl_Left.Enabled = true;
            }
        }
        #endregion LeftControl
        #region RightControl

        /// <summary>
        /// Same Tag-based mapping as LeftSelectedTab, for the right tab control, with None for no
        /// selection or no Tag.
        /// </summary>
        public _ET_OrderInfoPageType_Right RightSelectedTab
        {
            get
            {
                if (tabControl_Right.SelectedTab == null || tabControl_Right.SelectedTab.Tag == null)
                    return _ET_OrderInfoPageType_Right.None;
                else
                    return (_ET_OrderInfoPageType_Right)tabControl_Right.SelectedTab.Tag;
            }
            set
            {
                if (RightSelectedTab == value)
                    return;
                TabPage page = tcRight_GetTabPage(value);
                tabControl_Right.SelectedTab = page;
            }
        }

        /// <summary>
        /// Directly reads and writes the freeze checkbox on the right tab control.
        /// </summary>
        public bool RightFreezPage
        {
            get { return cB_FreezPage_Right.Checked; }
            set { cB_FreezPage_Right.Checked = value; }
        }

        #endregion RightControl


        /// <summary>
        /// Read-only view of bSetDriverWorking.
        /// </summary>
        public bool SetDriverWorking { get { return bSetDriverWorking; } }
    }
}
