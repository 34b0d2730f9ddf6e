/*
 * Updates one row of the object grid in place for a staff or car list, and runs the interactive
 * flow that starts a driver's shift. RefreshRow reads the object in _prpCurrentObject again from
 * the shared storages, applies the list filters held in oParam1, oParam2 and oParam3, and rewrites
 * the row's cells and colours. Any case it cannot settle in place falls back to a full _Refresh of
 * the list: a row that no longer passes the filters, an unhandled object type or an exception.
 * Starting a shift goes from DriverShift_Begin to event_cm_DriverItem_Click, which builds a car
 * menu, then to event_cm_CarItem_Click and then to BeginDriverShift. BeginDriverShift checks car
 * rents, calls ListStaff and finally calls RefreshRow(-1) for the selected row. The menu handlers
 * pass the driver id in a menu item's Name or Tag, and the car id in its Name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Data;
using CYVADEX.App;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using LocalizationStrings;

namespace CYVADEX.UserControls
{
    public partial class UC_ObjectList : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Updates the grid row at iRow, or the first selected row when iRow is -1, from the object
        /// in _prpCurrentObject. _Type picks the staff or car layout. bObjectFound becomes true
        /// only after a row has passed every filter and been written, and every path that leaves it
        /// false ends in a full _Refresh. So a row that stops matching the filters is removed by
        /// reloading the whole list rather than by editing it.
        /// </summary>
        public void RefreshRow(int iRow = -1)
        {
            try
            {
                // With no columns, the named cells used below do not exist yet, so there is
                // nothing to update.
                if (this.my_dGV_ObjectList.Columns.Count == 0)
                {
                    return;
                }
                // With -1 and no selected row, SelectedRows[0] throws; the outer catch then logs
                // the error and reloads the whole list.
                if (iRow == -1)
                {
                    iRow = my_dGV_ObjectList.SelectedRows[0].Index;
                }

                DataGridViewRow row = this.my_dGV_ObjectList.Rows[iRow];
                // The row is found by index but the data by the current object's Id, so the caller
                // must have set _prpCurrentObject to the object shown in that row.
                var eObject = this._prpCurrentObject;

                bool bObjectFound = false;
                switch (this._Type)
                {
                    case EnumDBObjectType.Staff:
                        #region DBOBJ_STAFF
                        // A row that still shows the fixed placeholder text for a new employee has
                        // no stored object behind it yet, so the whole list is reloaded instead.
                        if (row.Cells[App._T_Options.PR_CN_STAFF_STRING].Value as string == "Новый сотрудник")
                        {
                            this._Refresh(ET_ActionType.Refresh, this._prpCurrentObject, true);
                            return;
                        }
                        else
                        {
                            // The staff record is read again from the shared ListStaff storage by
                            // Id; if it is gone, the filter below fails and the list is reloaded.
                            Staff oFindStaff = cyvadex.core.Storages.ListStaff.Get().Find(eObject.Id);
                            // When oParam1 is a string it acts as a filter code. "0" keeps all
                            // staff, "1" non-drivers, "2" drivers and "3" car owners, each limited
                            // to staff who are neither virtual nor dismissed. "4" keeps dismissed
                            // staff, virtual or not. When oParam1 is a Car, only drivers in that
                            // car's listDriver pass, and any other oParam1 passes this test.
                            // Example: with "2", a dismissed driver fails and the row is reloaded
                            // away.
                            if (oFindStaff != null && (oParam1 == null || oParam1.GetType() != typeof(string) ||
                                !oFindStaff.IsVirtual &&
                                ((((string)oParam1) == "0" ||
                                    (((string)oParam1) == "1" && !oFindStaff.IsDriver) ||
                                    (((string)oParam1) == "2" && oFindStaff.IsDriver) ||
                                    (((string)oParam1) == "3" && oFindStaff.prpIsCarOwner)) &&
                                !oFindStaff.IsDismissed) ||
                                (((string)oParam1) == "4" && oFindStaff.IsDismissed)) &&
                                (oParam1 == null || oParam1.GetType() != typeof(Car) || (oParam1.GetType() == typeof(Car) && ((Car)oParam1).listDriver.Contains(oFindStaff.Id))))
                            {
                                if (oParam2 != null)
                                {
                                    // When oParam2 is a string it is an organization id, and a
                                    // staff member of another organization leaves bObjectFound
                                    // false. A non-string oParam2 filters nothing.
                                    if ((oParam2.GetType() != typeof(string) || (oParam2.GetType() == typeof(string) && (string)oParam2 == oFindStaff.OrganizationId)) == false)
                                    {
                                        break;
                                    }
                                }
                                else if (oParam1 == null || oParam1.GetType() != typeof(Car))
                                {
                                    // Without oParam2, the row is kept only when oParam1 is a Car;
                                    // otherwise the list is reloaded.
                                    break;
                                }

                                // Counts the rows that passed the filters above. This happens
                                // before the city test below, so a driver rejected by city is
                                // still counted.
                                this.MaxCanRowValue++;

                                // A string oParam3 is a city id applied only to drivers.
                                // Non-drivers and the Car view skip it, and a driver from another
                                // city falls through with bObjectFound false.
                                if (oParam1 is Car || !oFindStaff.IsDriver || oParam3 != null && oParam3 is string && (string)oParam3 == oFindStaff.CityId)
                                {
                                    // Resets any earlier highlight before the state colours below
                                    // are applied.
                                    row.DefaultCellStyle.BackColor = Color.White;

                                    // A negative account balance turns the name red, both normally
                                    // and when selected, so it stays visible on the selected row.
                                    if (oFindStaff.StaffBalance != null && oFindStaff.StaffBalance.AccountSaldo < 0)
                                    {
                                        this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.ForeColor = Color.Red;
                                        this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.SelectionForeColor = Color.Red;
                                    }

                                    // A null or empty oParam1 is treated as code "0" and gets the
                                    // default layout. A Car keeps its type and skips the string
                                    // switch.
                                    object oFilterCode = oParam1;
                                    if (oFilterCode == null)
                                    {
                                        oFilterCode = "0";
                                    }
                                    if (oFilterCode.GetType() == "".GetType())
                                    {
                                        if (((String)oFilterCode).Length == 0)
                                        {
                                            oFilterCode = "0";
                                        }

                                        // Each code writes only the columns of its own layout.
                                        // Codes "0", "2" and "3", and any unknown string, share
                                        // the default branch.
                                        switch ((string)oFilterCode)
                                        {
                                            // Водитель список
                                            case "1":
                                                #region Водитель список
                                                row.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = oFindStaff.prpFullName;

                                                // The phone column holds a Cell object rather than
                                                // plain text, so its colour and tooltip travel with
                                                // the value. A locked user's number shows in red.
                                                cyvadex.core.Gui.Cell cell = new cyvadex.core.Gui.Cell();
                                                cell.DataType = EnumCellDataType.Text;
                                                cell.foreColor = (oFindStaff.UserLocked ? Color.Red : cell.foreColor);
                                                cell.foreColorSelected = (oFindStaff.UserLocked ? Color.Red : cell.foreColorSelected);
                                                cell.sText = oFindStaff.UserPhoneNumber;
                                                cell.sToolTip = oFindStaff.UserLocked ? CommonStrings.STAFF_ONE + " " + CommonStrings.LOCKED.ToLower() : "";
                                                row.Cells[App._T_Options.PR_CN_STAFF_USER_PHONE_STRING].Value = cell;

                                                row.Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = oFindStaff.prpRoleName;
                                                #endregion
                                                break;
                                            // Водитель Водитель
                                            case "4":
                                                #region Водитель Водитель
                                                row.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = oFindStaff.prpFullName;

                                                // The driver lock is checked first, so a locked
                                                // driver is red, and blue marks a PDA lock only when
                                                // the driver itself is not locked.
                                                cyvadex.core.Gui.Cell cell1 = new cyvadex.core.Gui.Cell();
                                                cell1.DataType = EnumCellDataType.Text;
                                                if (oFindStaff.IsDriverLocked)
                                                {
                                                    // IsDriverLocked - красный
                                                    cell1.foreColor = Color.Red;
                                                    cell1.foreColorSelected = Color.Red;
                                                }
                                                else if (oFindStaff.IsPDALocked)
                                                {
                                                    // IsPDALocked - синий

                                                    cell1.foreColor = Color.Blue;
                                                    cell1.foreColorSelected = Color.Blue;
                                                }

                                                cell1.sText = oFindStaff.prpCallsignName;
                                                cell1.sToolTip = oFindStaff.IsDriverLocked ? CommonStrings.DRIVER + " " + CommonStrings.LOCKED.ToLower() : ((oFindStaff.IsPDALocked) ? CommonStrings.PDA_LOCKED : "");
                                                // TryParse leaves iSortValue at 0 when the callsign
                                                // is not a whole number, so all such rows sort
                                                // together.
                                                long.TryParse(cell1.sText, out cell1.iSortValue);
                                                row.Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cell1;

                                                try
                                                {
                                                    // Office is shown only for drivers. Any exception
                                                    // while reading it leaves the column empty instead
                                                    // of aborting the row.
                                                    row.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = oFindStaff.IsDriver ? (oFindStaff.Office == null ? "" : oFindStaff.Office.ShortName) : "";
                                                }
                                                catch
                                                {
                                                    row.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                }
                                                #endregion
                                                break;
                                            // По умолчанию
                                            default:
                                                #region По умолчанию
                                                row.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = oFindStaff.prpFullName;

                                                try
                                                {
                                                    row.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = oFindStaff.IsDriver ? (oFindStaff.Office == null ? "" : oFindStaff.Office.ShortName) : "";
                                                }
                                                catch
                                                {
                                                    row.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                }

                                                #region Статус по состоянию водителя

                                                // Статус по состоянию водителя
                                                cyvadex.core.Gui.Cell lastDriverStateCell = null;
                                                try
                                                {
                                                    lastDriverStateCell = null;
                                                    if (oFindStaff.IsDriver)
                                                    {
                                                        // getCell_State is asked only for drivers; its
                                                        // backColor becomes the row background, which the
                                                        // order-state cell copies below.
                                                        lastDriverStateCell = oFindStaff.getCell_State();
                                                        row.DefaultCellStyle.BackColor = lastDriverStateCell.backColor;
                                                        row.DefaultCellStyle.SelectionForeColor = lastDriverStateCell.backColor;
                                                    }
                                                    else
                                                    {
                                                        lastDriverStateCell = new cyvadex.core.Gui.Cell();
                                                        lastDriverStateCell.DataType = EnumCellDataType.Image;
                                                        lastDriverStateCell.sToolTip = "";
                                                    }
                                                }
                                                catch
                                                {
                                                }

                                                // Статус по состоянию выполняемого заказа
                                                #region Статус заказа
                                                // Статус заказа
                                                cyvadex.core.Gui.Cell cell_state_order;
                                                try
                                                {
                                                    cell_state_order = null;
                                                    if (oFindStaff.IsDriver)
                                                    {
                                                        // The order-state cell takes its colours from the
                                                        // row style, so this must run after the driver-state
                                                        // step above has set the row background.
                                                        cell_state_order = oFindStaff.getCell_OrderState();
                                                        cell_state_order.backColor = row.DefaultCellStyle.BackColor;
                                                        cell_state_order.foreColor = row.DefaultCellStyle.ForeColor;
                                                        cell_state_order.foreColorSelected = row.DefaultCellStyle.SelectionForeColor;
                                                    }
                                                    else
                                                    {
                                                        cell_state_order = new cyvadex.core.Gui.Cell();
                                                        cell_state_order.DataType = EnumCellDataType.Image;
                                                        cell_state_order.sToolTip = "";
                                                    }
                                                    row.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cell_state_order;
                                                }
                                                catch
                                                {
                                                    // If reading the order state fails, an empty image
                                                    // cell is written so the column does not keep an old
                                                    // value.
                                                    cell_state_order = new cyvadex.core.Gui.Cell();
                                                    cell_state_order.DataType = EnumCellDataType.Image;
                                                    cell_state_order.sToolTip = "";
                                                    row.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cell_state_order;
                                                }
                                                #endregion
                                                #endregion

                                                var cell_list = new cyvadex.core.Gui.Cell();
                                                cell_list.DataType = EnumCellDataType.Text;

                                                // An open shift is one with no EndDate, and it
                                                // colours the callsign by PDA session status. An
                                                // empty status stays white, "0" is light yellow and
                                                // any other value is light green.
                                                if (oFindStaff.DriverShift != null && oFindStaff.DriverShift.EndDate == null)
                                                {
                                                    Color backColor = Color.White;

                                                    switch (oFindStaff.DriverShift.PDASessionStatusId)
                                                    {
                                                        case "":
                                                            break;

                                                        case "0":
                                                            // Перерыв
                                                            backColor = Color.FromArgb(255, 255, 128);
                                                            break;

                                                        default:
                                                            // На линии
                                                            backColor = Color.FromArgb(128, 255, 128);
                                                            break;
                                                    }

                                                    cell_list.backColor = backColor;
                                                    cell_list.foreColorSelected = backColor;
                                                }
                                                else
                                                {
                                                    Color backColor = Color.White;
                                                    // Without an open shift, the callsign is light green
                                                    // only if _List_PDASession holds a session for this
                                                    // staff id.
                                                    if (_List_PDASession.Find(oFindStaff.Id) != null)
                                                    {
                                                        backColor = Color.FromArgb(128, 255, 128);
                                                    }
                                                    cell_list.backColor = backColor;
                                                    cell_list.foreColorSelected = backColor;
                                                }

                                                // Lock colours are applied after the background, so
                                                // they also replace the selected fore colour that
                                                // was set from backColor above.
                                                if (oFindStaff.IsDriverLocked)
                                                {
                                                    // IsDriverLocked - красный
                                                    cell_list.foreColor = Color.Red;
                                                    cell_list.foreColorSelected = Color.Red;
                                                }
                                                else if (oFindStaff.IsPDALocked)
                                                {
                                                    // IsPDALocked - синий
                                                    cell_list.foreColor = Color.Blue;
                                                    cell_list.foreColorSelected = Color.Blue;
                                                }

                                                cell_list.sText = oFindStaff.prpCallsignName;
                                                cell_list.sToolTip = oFindStaff.IsDriverLocked ? CommonStrings.DRIVER + " " + CommonStrings.LOCKED.ToLower() : ((oFindStaff.IsPDALocked) ? CommonStrings.PDA_LOCKED : "");
                                                // Phone numbers are joined with single spaces in the
                                                // order mobile, alternative mobile, home; empty ones
                                                // are skipped.
                                                string sToolTip = "";
                                                if (!string.IsNullOrEmpty(oFindStaff.PhoneMobile))
                                                {
                                                    sToolTip += (sToolTip.Length == 0 ? "" : " ") + CommonStrings.PHONE_MOBILE + " " + oFindStaff.PhoneMobile;
                                                }
                                                if (!string.IsNullOrEmpty(oFindStaff.PhoneMobileAlternative))
                                                {
                                                    sToolTip += (sToolTip.Length == 0 ? "" : " ") + CommonStrings.PHONE_MOBILE + " " + oFindStaff.PhoneMobileAlternative;
                                                }
                                                if (!string.IsNullOrEmpty(oFindStaff.PhoneHome))
                                                {
                                                    sToolTip += (sToolTip.Length == 0 ? "" : " ") + CommonStrings.PHONE_HOME + " " + oFindStaff.PhoneHome;
                                                }
                                                // The phone list goes on its own line after the lock
                                                // text. Example: a locked driver with one mobile
                                                // number gets the lock text, a line break, then the
                                                // phone label and number. With no lock, the phones
                                                // start the tooltip with no leading break.
                                                cell_list.sToolTip += (cell_list.sToolTip.Length == 0 ? "" : "\r\n") + sToolTip;


                                                long.TryParse(cell_list.sText, out cell_list.iSortValue);
                                                row.Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cell_list;
                                                row.Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = oFindStaff.prpRoleName;

                                                // The salmon highlight for unconfirmed changes is
                                                // skipped only when addedParamsList has a fourth
                                                // entry that is a bool.
                                                if (oFindStaff.IsHasUnconfirmedChanges &&
                                                    (!(addedParamsList.Count >= 4) || !(addedParamsList[3] is bool)))
                                                {
                                                    // Если не стоит параметра "Выбирать сотрудников"
                                                    row.DefaultCellStyle.BackColor = Color.LightSalmon;
                                                }

                                                #endregion
                                                break;
                                        }
                                    }

                                    // With a Car as oParam1, the row shows crew data, and the
                                    // owner column compares the car's OwnerId with this staff Id.
                                    if (oFilterCode.GetType() == typeof(Car))
                                    {
                                        #region Вывод информации об Экипаже

                                        this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = oFindStaff.prpFullName;
                                        this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = oFindStaff.prpCallsignName;
                                        try
                                        {
                                            // Here the office is shown whether or not the staff
                                            // member is a driver, and errors are only written to
                                            // the console.
                                            this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = oFindStaff.Office == null ? "" : oFindStaff.Office.ShortName;
                                        }
                                        catch (Exception ex)
                                        {
                                            Console.WriteLine("CYVADEX.UC_ObjectList::RefreshRow::5[" + ex.Message + "]");
                                        }
                                        this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = (((Car)oParam1).OwnerId == oFindStaff.Id);

                                        #endregion
                                    }

                                    // Reached whenever every filter passed, even if oFilterCode is
                                    // neither a string nor a Car and no cells were written.
                                    bObjectFound = true;
                                }
                            }
                        }
                        #endregion
                        break;
                    case EnumDBObjectType.Car:
                        #region DBOBJ_CAR
                        // The same placeholder check as for staff, with the new-car text.
                        if (row.Cells[App._T_Options.PR_CN_CAR_STRING].Value as string == "Новый автомобиль")
                        {
                            this._Refresh(ET_ActionType.Refresh, this._prpCurrentObject, true);
                            return;
                        }
                        else
                        {
                            Car oCar = cyvadex.core.Storages.ListCar.Get().Find(eObject.Id);
                            // When oParam1 is a Staff, only cars in that staff member's listCar
                            // pass.
                            if (oCar != null && (oParam1 == null || oParam1 is Staff == false || ((Staff)oParam1).listCar.Contains(oCar.Id)))
                            {
                                if (oParam2 != null)
                                {
                                    // When oParam2 is a string it is an organization id, and a car
                                    // of another organization leaves bObjectFound false.
                                    if ((oParam2 is string == false || (string)oParam2 == oCar.OrganizationId) == false)
                                    {
                                        break;
                                    }
                                }
                                else if (oParam1 == null)
                                {
                                    // With neither oParam2 nor oParam1 set, the row is not updated
                                    // in place and the list is reloaded.
                                    break;
                                }

                                // Counted before the city test, as in the staff branch.
                                this.MaxCanRowValue++;

                                // A string oParam1 is a city id compared with the owner driver's
                                // city; cars without an owner driver pass.
                                if (oParam1 is string && oCar.OwnerDriver != null && oCar.OwnerDriver.CityId != (string)oParam1)
                                {
                                    break;
                                }

                                this.my_dGV_ObjectList.Rows[iRow].DefaultCellStyle.BackColor = Color.White;
                                cyvadex.core.Gui.Cell my_cell = new cyvadex.core.Gui.Cell();
                                my_cell.DataType = EnumCellDataType.Text;
                                my_cell.sText = oCar.RegnumFrendly;
                                // Registration colours: a private car with no drivers gets a red
                                // background and white text, a public car gets yellow, and any
                                // other car keeps the defaults.
                                if (!oCar.IsPublic_() && oCar.listDriver.Count == 0)
                                {
                                    my_cell.backColor = Color.Red;
                                    my_cell.foreColor = Color.White;
                                    my_cell.foreColorSelected = Color.Red;
                                }
                                else if (oCar.IsPublic_())
                                {
                                    my_cell.backColor = Color.Yellow;
                                    my_cell.foreColorSelected = Color.Yellow;
                                }

                                long l;
                                // Sorting uses only the digits of the registration number, as
                                // returned by LeaveNumerals. If they do not parse as a long,
                                // iSortValue is left unset.
                                if (long.TryParse(App._T_Options.LeaveNumerals(my_cell.sText), out l))
                                {
                                    my_cell.iSortValue = l;
                                }

                                this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_STRING].Value = my_cell;
                                this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_BRAND_STRING].Value = oCar.Brand == null ? "" : oCar.Brand.Name;
                                this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = oCar.Model == null ? "" : oCar.Model.NameFrendly;
                                this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_COLOR_STRING].Value = oCar.Color == null ? "" : oCar.Color.NameFrendly;

                                // In a Staff context, the default-car and owner columns are filled
                                // from that staff member.
                                if (oParam1 != null && oParam1.GetType() == typeof(Staff))
                                {
                                    this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_IS_DEFAULT_STRING].Value = (((Staff)oParam1).sCarId == oCar.Id);

                                    this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = (((Staff)oParam1).Id == oCar.OwnerId);
                                }

                                // Unconfirmed changes replace the registration colours with
                                // salmon, and the recoloured cell is stored in its column again.
                                if (oCar.IsHasUnconfirmedChanges)
                                {
                                    this.my_dGV_ObjectList.Rows[iRow].DefaultCellStyle.BackColor = Color.LightSalmon;
                                    my_cell.backColor = Color.LightSalmon;
                                    my_cell.foreColorSelected = Color.LightSalmon;
                                    this.my_dGV_ObjectList.Rows[iRow].Cells[App._T_Options.PR_CN_CAR_STRING].Value = my_cell;
                                }

                                bObjectFound = true;
                            }
                        }
                        #endregion
                        break;
                }

                // Also reached for any _Type other than Staff or Car, and by every break above.
                if (bObjectFound == false)
                {
                    this._Refresh(ET_ActionType.Refresh, this._prpCurrentObject, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure while updating falls back to a full reload, so the grid is rebuilt
                // even when a single cell could not be written.
                Global.Logger.MessageError("<ucObjectList::RefreshRow> " + ex.GetType() + " " + ex.Message + "\n" + ex.StackTrace);
                this._Refresh(ET_ActionType.Refresh, this._prpCurrentObject, true);
            }
        }

        /// <summary>
        /// подготовка к запуску смены
        /// </summary>
        private void DriverShift_Begin(cyvadex.core.Data.Staff _stDriver)
        {
            // Asks for confirmation and then starts the car selection by calling the menu click
            // handler with an item whose Name carries the driver id. A driver with the Locked flag
            // gets the first question, and a driver whose state is exactly None gets the plain
            // start question. Any other state, or a No or Cancel answer, does nothing.
            if ((_stDriver.prpState & EnumDriverState.Locked) == EnumDriverState.Locked &&
                DialogResult.Yes == MessageBox.Show(
                    CommonStrings.BEGIN_DRIVER_SHIFT_Q3,
                    App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1)
                )
            {
                // event_cm_DriverItem_Click reads only the item's Name, so a menu item that
                // belongs to no menu is enough to pass the id.
                ToolStripMenuItem sender = new ToolStripMenuItem();
                sender.Name = _stDriver.Id;
                this.event_cm_DriverItem_Click(sender, EventArgs.Empty);
                return;
            }

            if (_stDriver.prpState == EnumDriverState.None &&
                DialogResult.OK == MessageBox.Show(
                (CommonStrings.SET_DRIVER_SHIFT_Q1 + " " + _stDriver.prpCallsignName + " " + CommonStrings.SET_DRIVER_SHIFT_Q2).Trim() + "?",
                App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1)
            )
            {
                ToolStripMenuItem sender = new ToolStripMenuItem();
                sender.Name = _stDriver.Id;
                this.event_cm_DriverItem_Click(sender, EventArgs.Empty);
                return;
            }
        }

        /// <summary>
        /// Starts the car selection for the driver whose id is in the sender's Name. If the driver
        /// already has a shift, that shift is undone when the driver is locked, and the selected
        /// row is refreshed. Otherwise a menu of the driver's cars is built, or the only car is
        /// chosen directly.
        /// </summary>
        private void event_cm_DriverItem_Click(object sender, EventArgs e)
        {
            string sDriverId = ((ToolStripMenuItem)sender).Name;
            if (String.IsNullOrEmpty(sDriverId))
            {
                return;
            }

            // The Cancel entry of a menu uses the CANCEL text as its Name, so that value means no
            // driver.
            if (sDriverId == CommonStrings.CANCEL)
            {
                return;
            }

            // A non-empty id means the driver already has a shift, so no new one is started.
            string sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(sDriverId);

            if (sDriverShiftId.Length != 0)
            {
                // The result of Find is used directly, so the driver id is expected to be in
                // ListStaff.
                if ((ListStaff.Get().Find(sDriverId).prpState & EnumDriverState.Locked) == EnumDriverState.Locked)
                {
                    ListDriverShift.undo_DriverShift(sDriverShiftId, true);
                }
                // Refreshes the selected row, not a row looked up by driver id.
                RefreshRow(-1);
                return;
            }
            else
            {
                // список назначеных автомобилей
                List<EST_BASE> lDriverCar = ListDriverCar.getDriverCar(sDriverId, "");

                // если сотрудник не имеет автомобиля создаем фиктивный список привязки
                // исходя из публичных автомобилей
                if (sDriverId.Length > 0)
                {
                    // A driver marked as having no car is offered every public car, sorted by
                    // fleet number, in addition to its own bindings. Bindings already in the list,
                    // as judged by ==, are not added again. These DriverCar objects exist only for
                    // this menu.
                    if (ListStaff.Get().Find(sDriverId).IsWithoutCar_())
                    {
                        List<Car> lo = ListCar.FindAll(EnumCarProperties.IsPublic, true);
                        lo.Sort(ListCar.CompareCarByFleetNumber);
                        foreach (Car carItem in lo)
                        {
                            DriverCar driverCar = new DriverCar();
                            driverCar.DriverId = sDriverId;
                            driverCar.CarId = carItem.Id;
                            bool bDCFound = false;
                            foreach (DriverCar subItem in lDriverCar)
                            {
                                if (subItem == driverCar)
                                {
                                    bDCFound = true;
                                    break;
                                }
                            }

                            if (!bDCFound)
                            {
                                lDriverCar.Add(driverCar);
                            }
                        }
                    }
                }

                // Если автомобилей нет, связь еще не определилась => выходим
                if (lDriverCar.Count == 0)
                {
                    // With no car at all a shift cannot be started, so an error message is shown
                    // and nothing else happens.
                    MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_7);
                    return;
                }

                // контекстное меню
                ContextMenuStrip cm = new ContextMenuStrip();
                // итем для добавления в контекстное меню
                ToolStripMenuItem tsmi;
                cm.AutoClose = true;
                // обходит все автомобили закрепленные за водителем 

                bool bExistOnShift = false;
                // Each binding becomes a menu item named with the car id and tagged with the
                // driver id, which is what event_cm_CarItem_Click reads.
                foreach (DriverCar item in lDriverCar)
                {
                    tsmi = new ToolStripMenuItem();
                    try
                    {
                        Car carItem = ListCar.Get().Find(item.CarId);
                        // A binding whose car is not in ListCar is skipped entirely and gets no
                        // menu item. Item text is the fleet number, the model and colour short
                        // names, and the registration number between slashes.
                        if (carItem == null) continue;

                        // имя айтема
                        tsmi.Text = String.Format("{0} {1} /{2}/",
                                                        carItem.FleetNumber,
                                                        (carItem.Model == null ? "" : carItem.Model.ShortName) + " " + carItem.CarColorShortName,
                                                        carItem.RegnumFrendly);

                        // Cars already on a shift are red and stay hidden until the all-cars entry
                        // reveals them; free cars are yellow.
                        bool bExist = carItem.IsOnShift;
                        tsmi.BackColor = bExist ? Color.Red : Color.Yellow;
                        tsmi.Visible = !bExist;
                        if (bExist)
                        {
                            bExistOnShift = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while building the text is logged, and the item is still added
                        // with its id, tag and handler.
                        _T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + ex.Message + ">");
                    }

                    // короткое имя
                    tsmi.Name = item.CarId;
                    // активность итемов
                    tsmi.Enabled = true;
                    // событие по нажатию
                    tsmi.Click += new EventHandler(event_cm_CarItem_Click);
                    // записываем короткое имя водителя в тэг
                    tsmi.Tag = sDriverId;

                    // если привязка по умолчанию
                    if (item.IsDefault)
                    {
                        // и это возможно, делаем жирный шрифт
                        if (tsmi.Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                            tsmi.Font = new Font(tsmi.Font, FontStyle.Bold);
                        // добавляем в начало
                        cm.Items.Insert(0, tsmi);
                    }
                    else
                    {
                        // добавляем в конец
                        cm.Items.Add(tsmi);
                    }
                }

                // With exactly one binding that produced exactly one item, that car is chosen at
                // once and no menu is shown. This also happens when that car is on a shift and its
                // item is hidden.
                if (lDriverCar.Count == 1 && cm.Items.Count == 1)
                {
                    event_cm_CarItem_Click(cm.Items[0], EventArgs.Empty);
                    return;
                }

                // A ToolStripMenuItem is not a Control, so for menu senders, such as the one built
                // in DriverShift_Begin, the menu is placed from this control's Location.
                Point p = ((sender as Control)?.Location) ?? this.Location;

                // When some cars are hidden, an all-cars entry is appended to reveal them. In that
                // case the menu is shown once here, before the Cancel entry is added, and again
                // below.
                if (bExistOnShift)
                {
                    tsmi = new ToolStripMenuItem();
                    tsmi.Text = CommonStrings.ALL_CARS + " >>>";
                    tsmi.Name = CommonStrings.ALL_CARS;
                    tsmi.Enabled = true;
                    tsmi.Click += new EventHandler(event_cm_CarItem_Click);
                    cm.Items.Add(tsmi);
                    cm.Show(this.PointToScreen(p));
                    cm.Items[0].Select();
                }

                // The Cancel entry is always last and closes the choice without action.
                tsmi = new ToolStripMenuItem();
                tsmi.Text = CommonStrings.CANCEL;
                tsmi.Name = CommonStrings.CANCEL;
                tsmi.Enabled = true;
                tsmi.Click += new EventHandler(event_cm_CarItem_Click);
                cm.Items.Add(tsmi);

                cm.Show(this.PointToScreen(p));
                cm.Items[0].Select();
            }
        }

        /// <summary>
        /// Handles a choice in the car menu, where Name holds the car id and Tag the driver id. The
        /// Cancel and all-cars entries have no Tag, and both are handled before the driver id is
        /// used.
        /// </summary>
        private void event_cm_CarItem_Click(object sender, EventArgs e)
        {
            // Owner is the menu that holds the item; this also holds when the single-car shortcut
            // passes the item in directly.
            ContextMenuStrip cm = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
            string sDriverId = (string)((ToolStripMenuItem)sender).Tag;
            string sCarId = ((ToolStripMenuItem)sender).Name;
            if (String.IsNullOrEmpty(sCarId))
            {
                return;
            }

            if (sCarId == CommonStrings.CANCEL)
            {
                return;
            }

            // The all-cars entry makes the hidden on-shift cars visible, hides itself and shows
            // the menu again, so choosing a busy car takes two clicks.
            if (sCarId == CommonStrings.ALL_CARS)
            {
                foreach (ToolStripMenuItem item in cm.Items)
                {
                    if (!item.Visible)
                    {
                        item.Visible = true;
                    }
                }
                ((ToolStripMenuItem)sender).Visible = false;
                cm.Show(this.PointToScreen(((sender as Control)?.Location) ?? this.Location));
                return;
            }
            else
            {
                // For a normal choice the shift is started without force, so the rent checks run.
                this.BeginDriverShift(sDriverId, sCarId, false);
            }
        }

        /// <summary>
        /// Starts a shift for the given driver and car. For a public car, unless forced, current
        /// and future rents are checked first and the user is asked. The start itself is done by
        /// ListStaff.BeginDriverShift, and error 20526 offers a forced retry.
        /// </summary>
        private void BeginDriverShift(string _sDriverId, string _sCarId, bool _bForce)
        {
            try
            {
                Car oCar = ListCar.Get().Find(_sCarId);
                // Rent checks apply only to public cars and only when not forced; a forced call
                // skips them.
                if (oCar != null && oCar.Id == _sCarId && oCar.IsPublic_() && !_bForce)
                {
                    // Reloads today's rents for this car, dated by the database clock, before
                    // scanning them.
                    _List_Rent.RefreshList("", _sCarId, Clock.DBDateTime.Date);
                    bool isThisDriver = false;
                    bool isAlienDriver = false;
                    bool isBeginRentExist = false;

                    foreach (_ST_StaffRent oItem in _List_Rent.FindAll("", _sCarId))
                    {
                        // A rent is active now when its begin is empty or already reached and its
                        // end is empty or still ahead. Example: with the clock at noon, a rent
                        // from 9:00 to 18:00 is active, but one from 9:00 to 11:00 is not.
                        if (oItem.BeginDate == null || oItem.BeginDate <= Clock.DBDateTime)
                        {
                            if (oItem.EndDate == null ||  oItem.EndDate > Clock.DBDateTime)
                            {
                                if (oItem.StaffId == _sDriverId)
                                {
                                    isThisDriver = true;
                                }
                                else
                                {
                                    isAlienDriver = true;
                                    _T_Log._MessageDebug(0, CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + oItem.Serialize());
                                }
                            }
                        }

                        // Any rent that begins later than now counts as a future rent, whoever
                        // holds it.
                        if (oItem.BeginDate != null)
                        {
                            if (oItem.BeginDate > Clock.DBDateTime)
                            {
                                isBeginRentExist = true;
                            }
                        }
                    }

                    // An active rent held by another driver blocks the start with only an
                    // information message.
                    if (isAlienDriver)
                    {
                        MessageBox.Show(
                            this.TopLevelControl,
                            (CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + CommonStrings.BEGIN_DRIVER_SHIFT_E2),
                            CommonStrings.BEGIN_DRIVER_SHIFT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );
                        return;
                    }

                    // When this driver has no active rent and a future rent exists, the user must
                    // confirm, with Cancel as the default, and the start is then forced. Example:
                    // this driver's own rent that begins later also leads here, since it is not
                    // active yet.
                    if (!isThisDriver & isBeginRentExist)
                    {
                        if (DialogResult.OK == MessageBox.Show(
                            this.TopLevelControl,
                            CommonStrings.BEGIN_DRIVER_SHIFT_Q1,
                            CommonStrings.BEGIN_DRIVER_SHIFT,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button2))
                        {
                            _bForce = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!isThisDriver && DialogResult.Yes != MessageBox.Show(
                        this.TopLevelControl,
                        CommonStrings.BEGIN_DRIVER_SHIFT_Q2,
                        CommonStrings.BEGIN_DRIVER_SHIFT,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2))
                    {
                        // Reached when this driver has no active rent and no future rent exists,
                        // and the user does not answer Yes. A car whose only active rent belongs
                        // to this driver skips both questions.
                        return;
                    }
                }

                // A null or empty result from BeginDriverShift means no shift was started, and the
                // row is left as it is.
                if (string.IsNullOrEmpty(ListStaff.Get().BeginDriverShift(_sDriverId, _sCarId, _bForce)))
                {
                    return;
                }


                // Refreshes the selected row so that the new shift state shows.
                RefreshRow(-1);
            }
            catch (InternalException ex)
            {
                // Error 20526 on an unforced call asks the same confirmation as a future rent. On
                // OK the call is repeated with force, which also skips the rent checks. A forced
                // call that gets 20526 falls through to the next branch.
                if (ex.Number == 20526 && !_bForce)
                {
                    if (DialogResult.OK == MessageBox.Show(
                        this.TopLevelControl,
                        CommonStrings.BEGIN_DRIVER_SHIFT_Q1,
                        CommonStrings.SET_DRIVER_SHIFT,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button2))
                    {
                        this.BeginDriverShift(_sDriverId, _sCarId, true);
                    }

                    return;
                }
                else if (ex.Number >= 20000)
                {
                    // Error numbers from 20000 up show the message of the last logged action to
                    // the user; smaller numbers are only logged.
                    EnumLogType eEnumLogType = default(EnumLogType);
                    string sErrorMessage = "";
                    _T_Log.GetLastAction(ref eEnumLogType, ref sErrorMessage);
                    MessageBox.Show(this, sErrorMessage, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    _T_Log._SetLastAction(EnumLogType.Error,
                    "UC_OnlineObject::BeginDriverShift::ORACLE ERROR::<" + ex.Message + ">");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and no message is shown.
                _T_Log._SetLastAction(EnumLogType.Error,
                    "UC_OnlineObject::BeginDriverShift::ERROR::<" + ex.Message + ">");
                return;
            }
        }

        /// <summary>
        /// Disposes the designer components container when disposing managed resources, then lets
        /// the base control release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
