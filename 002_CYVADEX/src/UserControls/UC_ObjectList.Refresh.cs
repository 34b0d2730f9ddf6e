/*
 * Redraws the grid my_dGV_ObjectList from domain objects of the kind named by _Type, using the
 * filter arguments held in oParam1 to oParam4. Each row stores a copy of its object in Tag, and
 * rows are matched to objects only by Id, so Tag is what links a row to the data it shows.
 * _Refresh runs under the bRefresh guard and shows a splash while it works. On a full rebuild it
 * keeps only the objects its per-type filters let through, re-sorts the grid, reselects a row and
 * raises _SelectionChanged. PaintDGVRowForDoubleTariff is the helper it calls to colour
 * organisation rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;

using CYVADEX.ESTControls;
using DevComponents.DotNetBar.Controls;

namespace CYVADEX.UserControls
{
    public partial class UC_ObjectList : UserControl
    {
        /// <summary>
        /// обновляет указанный объект на клиенте
        /// </summary>
        /// <param name="_oActionType"></param>
        /// <param name="_stBase"></param>
        /// <param name="_bForceRefresh"></param>
        public void _Refresh(ET_ActionType _oActionType, EST_BASE _stBase, bool _bForceRefresh)
        {
            // Entry point for every refresh of the grid. A call made while another refresh is
            // still running returns here at once. It is dropped, not queued, and the caller gets
            // no sign that nothing was redrawn. Create, Select and Update redraw only the row
            // whose Tag has the same Id as _stBase. Refresh rebuilds the rows from the current
            // source list, filtered by oParam1 to oParam4 according to _Type. Any other action
            // writes into the first selected row. After that switch, every row that fails
            // listFilter is removed. Exceptions are logged and swallowed, so callers never see
            // one, and the grid can be left partly updated.
            if (bRefresh)
                return;

            // The begin marker pairs with the elapsed-time message the finally block logs, so each
            // run of this method appears in the log as a bracketed pair even when the body throws.
            Debug(5, "exec RefreshItem begin");

            // Times the whole call from here to the finally block, where the elapsed time is
            // rounded to whole seconds and logged together with the action and the list type.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                // The flag is set inside the try so that the finally block always clears it. If an
                // exception left it true, the early return at the top would skip every later
                // refresh of this control.
                bRefresh = true;

                // The splash opened here is closed only in the finally block, so it stays up for
                // the whole refresh, the error path included. Nothing else closes it in between.
                CYVADEX.App.SplasherAction.Show("Идет фильтрация данных");

                switch (_oActionType)
                {
                    // When no row carries the Id, as with a just-created object the grid has never
                    // shown, the loop finds nothing. The call then changes no row, selects nothing
                    // and raises no selection event; a later Refresh is what adds such an object.
                    case ET_ActionType.Create:
                    case ET_ActionType.Select:
                    case ET_ActionType.Update:
                        #region перерисовка только указанного объекта
                        // This is a plain reference cast. The type-specific casts below, such as
                        // (Staff)(object)oBase, throw InvalidCastException when _stBase is not the
                        // kind _Type expects, and the outer catch then logs it.
                        EST_BASE oBase = (EST_BASE)_stBase;
                        for (int i = 0; i < my_dGV_ObjectList.RowCount; i++)
                        {
                            // Identity is by Id, not by reference. The Tag holds a copy made by
                            // CopyOf, so the incoming object is never the same instance as the
                            // stored one. A row whose Tag is null makes this line throw.
                            if (((EST_BASE)my_dGV_ObjectList.Rows[i].Tag).Id == oBase.Id)
                            {
                                // Each case writes only the columns of its own list type, looked
                                // up by the names in App._T_Options. A column name the grid lacks
                                // makes the Cells indexer throw, and that ends the call in the
                                // outer catch.
                                switch (this._Type)
                                {
                                    case EnumDBObjectType.Staff:
                                        #region EnumDBObjectType.Staff
                                        #region Баланс водителя
                                        // A negative AccountSaldo paints the staff name red, both
                                        // normally and when selected. With a null StaffBalance the
                                        // lifted comparison is false, so the else branch restores
                                        // the grid defaults. Example: a saldo of -10 gives red; a
                                        // saldo of 0 or no balance gives the default colours.
                                        if (((Staff)(object)oBase).StaffBalance?.AccountSaldo < 0)
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.ForeColor = Color.Red;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.SelectionForeColor = Color.Red;
                                        }
                                        else
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.ForeColor = my_dGV_ObjectList.DefaultCellStyle.ForeColor;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Style.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                        }
                                        #endregion

                                        // oParam1 selects the staff grouping. A null value is
                                        // replaced by the gssNone number as a string. The write
                                        // goes to the field itself, so later calls and the code
                                        // below see the string form.
                                        if (oParam1 == null)
                                            oParam1 = ((int)ET_GroupStaffShow.gssNone).ToString();

                                        // Compares the runtime type with System.String. When
                                        // oParam1 is a Car instead, this block is skipped and the
                                        // Car block further down fills the row.
                                        if (oParam1.GetType() == "".GetType())
                                        {
                                            // An empty string is also normalised to gssNone. The
                                            // switch below reads the updated field, so an empty
                                            // grouping takes the default branch.
                                            if (((string)oParam1).Length == 0)
                                                oParam1 = ((int)ET_GroupStaffShow.gssNone).ToString();

                                            // The grouping string picks the column set. "1" fills
                                            // name, user phone and role. "4" fills name, callsign
                                            // and office. Any other value, gssNone included, takes
                                            // the default driver layout with state colours,
                                            // callsign, office, order state and role.
                                            switch ((string)oParam1)
                                            {
                                                case "1": // ET_GroupStaffShow.gssUser:
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = ((Staff)(object)oBase).prpFullName;
                                                    // The user phone goes into a custom Cell rather than
                                                    // a plain string, so the lock colour and the tooltip
                                                    // travel with the value into the column.
                                                    Cell cU = new Cell();
                                                    cU.DataType = EnumCellDataType.Сustom;
                                                    // A locked user gets red text in both states.
                                                    // Otherwise the colours keep the values a new Cell
                                                    // starts with, because the right-hand side reads
                                                    // cU's own fields.
                                                    cU.foreColor = ((Staff)(object)oBase).UserLocked ? Color.Red : cU.foreColor;
                                                    cU.foreColorSelected = ((Staff)(object)oBase).UserLocked ? Color.Red : cU.foreColorSelected;
                                                    cU.sText = ((Staff)(object)oBase).UserPhoneNumber;
                                                    // The tooltip is the localised staff word followed
                                                    // by the lower-cased locked word for a locked user,
                                                    // and empty otherwise.
                                                    cU.sToolTip = ((Staff)(object)oBase).UserLocked ? LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : "";
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_USER_PHONE_STRING].Value = cU;
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = ((Staff)(object)oBase).prpRoleName;
                                                    break;
                                                // Group "4" writes name, callsign and office, and
                                                // leaves the role and user-phone columns untouched.
                                                case "4":
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = ((Staff)(object)oBase).prpFullName;
                                                    Cell cD = new Cell();
                                                    cD.DataType = EnumCellDataType.Сustom;
                                                    // A driver lock takes precedence over a PDA lock. A
                                                    // staff member with both flags gets red; blue
                                                    // appears only for a PDA lock on its own.
                                                    if (((Staff)(object)oBase).IsDriverLocked)
                                                    {
                                                        cD.foreColor = Color.Red;
                                                        cD.foreColorSelected = Color.Red;
                                                    }
                                                    else if (((Staff)(object)oBase).IsPDALocked)
                                                    {
                                                        cD.foreColor = Color.Blue;
                                                        cD.foreColorSelected = Color.Blue;
                                                    }
                                                    cD.sText = ((Staff)(object)oBase).prpCallsignName;
                                                    // The tooltip follows the same precedence as the
                                                    // colours: the driver-lock text first, the PDA-lock
                                                    // text second, and empty when neither flag is set.
                                                    cD.sToolTip = ((Staff)(object)oBase).IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : ((Staff)(object)oBase).IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                                    try
                                                    {
                                                        // Convert.ToInt64 throws FormatException on a
                                                        // callsign that is not a whole number, such as
                                                        // "A12". The catch only writes to the console, so
                                                        // iSortValue keeps its initial value and the cell is
                                                        // still written below.
                                                        cD.iSortValue = Convert.ToInt64(cD.sText);
                                                    }
                                                    catch (Exception exception) { Console.WriteLine("EST.UC_ObjectList::RefreshList::11[" + exception.Message + "]"); }
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cD;
                                                    try
                                                    {
                                                        // Non-drivers and drivers without an office get an
                                                        // empty office cell. The try/catch turns any
                                                        // exception raised while reading Office into an
                                                        // empty cell instead of ending the refresh.
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Staff)(object)oBase).IsDriver ? ((Staff)(object)oBase).Office == null ? "" : ((Staff)(object)oBase).Office.ShortName : "";
                                                    }
                                                    catch
                                                    {
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                    }
                                                    break;
                                                default:
                                                    #region Водители
                                                    // Default layout: the driver view. The row colours
                                                    // come from the driver's state cell, and the
                                                    // callsign cell shows the PDA session and the lock
                                                    // state.
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = ((Staff)(object)oBase).prpFullName;
                                                    try
                                                    {
                                                        Cell cellState = null;
                                                        // For drivers, getCell_State supplies the colour for
                                                        // the whole row: its backColor becomes both the row
                                                        // background and the selected-text colour. A
                                                        // non-driver gets a blank StaffPanel_State cell that
                                                        // is never written to the grid. Because the catch is
                                                        // empty, a failure here just leaves the row colours
                                                        // unchanged.
                                                        if (((Staff)(object)oBase).IsDriver)
                                                        {
                                                            cellState = ((Staff)(object)oBase).getCell_State();
                                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = cellState.backColor;
                                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = cellState.backColor;
                                                        }
                                                        else
                                                        {
                                                            cellState = new Cell();
                                                            cellState.DataType = EnumCellDataType.StaffPanel_State;
                                                        }
                                                    }
                                                    catch
                                                    { }

                                                    // The callsign background reflects the PDA session.
                                                    // With an open shift (DriverShift present and no
                                                    // EndDate), the shift's PDASessionStatusId decides.
                                                    // Without one, an entry in _List_PDASession gives
                                                    // the green shade. Otherwise the background is
                                                    // white.
                                                    Staff stItemto = (Staff)(object)oBase;
                                                    Cell cellCallsign = new Cell();
                                                    cellCallsign.DataType = EnumCellDataType.Сustom;
                                                    //цвет состояния позывного
                                                    if (stItemto.DriverShift != null && !stItemto.DriverShift.EndDate.HasValue)
                                                    {
                                                        cellCallsign.backColor = Color.White;
                                                        // Status "" keeps white, "0" gives RGB 255,255,128,
                                                        // and any other value gives RGB 128,255,128.
                                                        // Example: status "2" shows the same green as status
                                                        // "1".
                                                        switch (stItemto.DriverShift.PDASessionStatusId)
                                                        {
                                                            case "":
                                                                break;
                                                            case "0":
                                                                cellCallsign.backColor = Color.FromArgb(255, 255, 128);
                                                                break;
                                                            default:
                                                                cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                                break;
                                                        }
                                                        // foreColorSelected is set equal to the background
                                                        // here. The lock colours below may overwrite it.
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }
                                                    else if (_List_PDASession.Find(stItemto.Id) is _ST_PDASession)
                                                    {
                                                        // _List_PDASession is consulted only when there is
                                                        // no open shift. A matching entry there gives the
                                                        // same green as an active session status on a shift.
                                                        cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }
                                                    else
                                                    {
                                                        cellCallsign.backColor = Color.White;
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }

                                                    // Lock colours are applied after the session
                                                    // background. A locked driver's callsign text is
                                                    // therefore red (blue for a PDA lock) on whatever
                                                    // background the session produced.
                                                    if (stItemto.IsDriverLocked)
                                                    {
                                                        cellCallsign.foreColor = Color.Red;
                                                        cellCallsign.foreColorSelected = Color.Red;
                                                    }
                                                    else
                                                        if (stItemto.IsPDALocked)
                                                    {
                                                        cellCallsign.foreColor = Color.Blue;
                                                        cellCallsign.foreColorSelected = Color.Blue;
                                                    }
                                                    cellCallsign.sText = stItemto.prpCallsignName;
                                                    cellCallsign.sToolTip = stItemto.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stItemto.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                                    // Phone tooltip: each non-empty number adds its
                                                    // localised label and value, separated by single
                                                    // spaces. Example: mobile 111 and home 222 give
                                                    // "<mobile label> 111 <home label> 222". The
                                                    // alternative mobile number reuses the mobile label.
                                                    string sPhoneToolTip = "";
                                                    if (!string.IsNullOrEmpty(stItemto.PhoneMobile))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stItemto.PhoneMobile;

                                                    if (!string.IsNullOrEmpty(stItemto.PhoneMobileAlternative))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stItemto.PhoneMobileAlternative;

                                                    if (!string.IsNullOrEmpty(stItemto.PhoneHome))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + stItemto.PhoneHome;

                                                    // The phone text starts on a new line only when a
                                                    // lock text is already present. With no lock, the
                                                    // tooltip is the phone text alone; with no phones
                                                    // and no lock, it stays empty.
                                                    cellCallsign.sToolTip += (cellCallsign.sToolTip.Length == 0 ? "" : "\r\n") + sPhoneToolTip;

                                                    // long.TryParse always assigns its out argument. A
                                                    // non-numeric callsign such as "A12" gets sort value
                                                    // 0, while "42" sorts as 42, so callsigns sort by
                                                    // number and not as text.
                                                    long.TryParse(cellCallsign.sText, out cellCallsign.iSortValue);

                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cellCallsign;

                                                    try
                                                    {
                                                        // Same office rule as in group "4": empty for
                                                        // non-drivers or drivers without an office, and
                                                        // empty on any exception.
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Staff)(object)oBase).IsDriver ? ((Staff)(object)oBase).Office == null ? "" : ((Staff)(object)oBase).Office.ShortName : "";
                                                    }
                                                    catch
                                                    {
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                    }

                                                    // The order state for drivers comes from
                                                    // getCell_OrderState and is recoloured with the row
                                                    // background and selected colour set above, so it
                                                    // blends with the row. Non-drivers and any failure
                                                    // get a blank StaffPanel_State cell with an empty
                                                    // tooltip.
                                                    try
                                                    {
                                                        Cell cellOrderState = null;
                                                        if (((Staff)(object)oBase).IsDriver)
                                                        {
                                                            cellOrderState = ((Staff)(object)oBase).getCell_OrderState();
                                                        }
                                                        else
                                                        {
                                                            cellOrderState = new Cell();
                                                            cellOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                                            cellOrderState.sToolTip = "";
                                                        }
                                                        cellOrderState.backColor = my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor;
                                                        cellOrderState.foreColorSelected = my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor;
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;
                                                    }
                                                    catch
                                                    {
                                                        // The fallback writes a fresh blank Cell, so after a
                                                        // failure the column shows an empty state instead of
                                                        // the previous value.
                                                        Cell cOrderState = new Cell();
                                                        cOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                                        cOrderState.sToolTip = "";
                                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cOrderState;
                                                    }

                                                    // The role name is written last in the default
                                                    // layout; the "4" layout does not write this column.
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = ((Staff)(object)oBase).prpRoleName;
                                                    #endregion
                                                    break;
                                            }
                                        }

                                        // When oParam1 is a Car, the list shows that car's staff.
                                        // The row gets the name, the callsign as plain text (not a
                                        // Cell), the office, and a flag that is true when the
                                        // car's OwnerId equals this staff Id.
                                        if (oParam1.GetType() == typeof(Car))
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = ((Staff)(object)oBase).prpFullName;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = ((Staff)(object)oBase).prpCallsignName;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Staff)(object)oBase).Office == null ? "" : ((Staff)(object)oBase).Office.ShortName;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = ((Car)oParam1).OwnerId == ((Staff)(object)oBase).Id;
                                        }

                                        #endregion
                                        break;

                                    // Driver and DriverNonShift share one layout built on the
                                    // PW_DRIVER_* columns instead of the PR_CN_* staff columns.
                                    case EnumDBObjectType.Driver:
                                    case EnumDBObjectType.DriverNonShift:
                                        #region EnumDBObjectType.Driver
                                        {
                                            // The office short name is written before the try, so
                                            // it stays in place whatever fails inside the try.
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_OFFICE_STRING].Value = ((Staff)(object)oBase).Office == null ? "" : ((Staff)(object)oBase).Office.ShortName;
                                            Staff stDriver = (Staff)(object)oBase;
                                            // Everything in this try depends on the driver's
                                            // state. An exception anywhere lands in the catch,
                                            // which blanks only the order-state and place cells
                                            // and leaves the other cells already written in the
                                            // try as they are.
                                            try
                                            {
                                                Cell cellState = stDriver.getCell_State();
                                                my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = cellState.backColor;
                                                my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = cellState.backColor;

                                                Cell cellOrderState = stDriver.getCell_OrderState();
                                                // The order-state and place cells take their
                                                // background from the state cell, so they match the
                                                // row colour set just above.
                                                cellOrderState.backColor = cellState.backColor;
                                                cellOrderState.foreColorSelected = cellState.backColor;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;

                                                // No shift, or a shift with an EndDate, means the
                                                // driver is off shift: place is empty, and the order
                                                // count and sum show 0. Only an open shift supplies
                                                // getCell_Place, OrderCount and OrderSum.
                                                if (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue)
                                                {
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = "";
                                                }
                                                else
                                                {
                                                    Cell cellPlace = stDriver.DriverShift.getCell_Place();
                                                    cellPlace.backColor = cellState.backColor;
                                                    cellPlace.foreColorSelected = cellState.foreColorSelected;
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlace;
                                                }
                                                // The count and sum repeat the open-shift test. An
                                                // ended shift shows 0 even though the shift object
                                                // still holds its totals.
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING].Value = (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue) ? 0 : stDriver.DriverShift.OrderCount;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING].Value = (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue) ? 0 : stDriver.DriverShift.OrderSum;
                                                // An empty CityId gives an empty city cell;
                                                // otherwise the name comes from ListAllowableCity. A
                                                // failure in that lookup goes to the catch below.
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CITY_STRING].Value = string.IsNullOrEmpty(stDriver.CityId) ? "" : ListAllowableCity.Get().Find(stDriver.CityId).CityName;
                                            }
                                            catch
                                            {
                                                Cell cellOrderState = new Cell();
                                                cellOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                                cellOrderState.sToolTip = "";
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = "";
                                            }

                                            // The callsign colouring, tooltip and numeric sort
                                            // value follow the same rules as the staff default
                                            // layout above; here the cell goes into
                                            // PW_DRIVER_CALLSIGN_STRING.
                                            Cell cellCallsign = new Cell();
                                            cellCallsign.DataType = EnumCellDataType.Сustom;
                                            //цвет состояния позывного
                                            if (stDriver.DriverShift != null && !stDriver.DriverShift.EndDate.HasValue)
                                            {
                                                cellCallsign.backColor = Color.White;
                                                switch (stDriver.DriverShift.PDASessionStatusId)
                                                {
                                                    case "":
                                                        break;
                                                    case "0":
                                                        cellCallsign.backColor = Color.FromArgb(255, 255, 128);
                                                        break;
                                                    default:
                                                        cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                        break;
                                                }
                                                cellCallsign.foreColorSelected = cellCallsign.backColor;
                                            }
                                            else if (_List_PDASession.Find(stDriver.Id) is _ST_PDASession)
                                            {
                                                cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                cellCallsign.foreColorSelected = cellCallsign.backColor;
                                            }
                                            else
                                            {
                                                cellCallsign.backColor = Color.White;
                                                cellCallsign.foreColorSelected = cellCallsign.backColor;
                                            }

                                            if (stDriver.IsDriverLocked)
                                            {
                                                cellCallsign.foreColor = Color.Red;
                                                cellCallsign.foreColorSelected = Color.Red;
                                            }
                                            else
                                                if (stDriver.IsPDALocked)
                                                {
                                                    cellCallsign.foreColor = Color.Blue;
                                                    cellCallsign.foreColorSelected = Color.Blue;
                                                }
                                            cellCallsign.sText = stDriver.prpCallsignName;
                                            cellCallsign.sToolTip = stDriver.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stDriver.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                            string sToolTip = "";
                                            if (!string.IsNullOrEmpty(stDriver.PhoneMobile))
                                                sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stDriver.PhoneMobile;

                                            if (!string.IsNullOrEmpty(stDriver.PhoneMobileAlternative))
                                                sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stDriver.PhoneMobileAlternative;

                                            if (!string.IsNullOrEmpty(stDriver.PhoneHome))
                                                sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + stDriver.PhoneHome;

                                            cellCallsign.sToolTip += (cellCallsign.sToolTip.Length == 0 ? "" : "\r\n") + sToolTip;

                                            long.TryParse(cellCallsign.sText, out cellCallsign.iSortValue);

                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellCallsign;
                                        }
                                        #endregion
                                        break;

                                    // Shift rows are drawn from the driver that ListStaff returns
                                    // for the shift's DriverId. If there is no such driver, the
                                    // first member access on stCS throws and the outer catch ends
                                    // the call with the row half-written.
                                    case EnumDBObjectType.DriverShift:
                                        #region EnumDBObjectType.DriverShift
                                        {
                                            Cell cellCallsignSH = new Cell();
                                            cellCallsignSH.DataType = EnumCellDataType.Сustom;
                                            Staff stCS = ListStaff.Get().Find(((DriverShift)(object)oBase).DriverId);
                                            // цвет состояния позывного
                                            if (stCS.IsDriverLocked)
                                            {
                                                cellCallsignSH.foreColor = Color.Red;
                                                cellCallsignSH.foreColorSelected = Color.Red;
                                            }
                                            else
                                                if (stCS.IsPDALocked)
                                                {
                                                    cellCallsignSH.foreColor = Color.Blue;
                                                    cellCallsignSH.foreColorSelected = Color.Blue;
                                                }

                                            cellCallsignSH.sText = stCS.prpCallsignName;
                                            cellCallsignSH.sToolTip = stCS.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stCS.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                            string sPhoneToolTipSH = "";
                                            if (!string.IsNullOrEmpty(stCS.PhoneMobile))
                                                sPhoneToolTipSH += (sPhoneToolTipSH.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stCS.PhoneMobile;

                                            if (!string.IsNullOrEmpty(stCS.PhoneMobileAlternative))
                                                sPhoneToolTipSH += (sPhoneToolTipSH.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stCS.PhoneMobileAlternative;

                                            if (!string.IsNullOrEmpty(stCS.PhoneHome))
                                                sPhoneToolTipSH += (sPhoneToolTipSH.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + stCS.PhoneHome;

                                            // The phone lines follow the driver-layout rules but
                                            // are built from the driver found for the shift, not
                                            // from the shift itself.
                                            cellCallsignSH.sToolTip += (cellCallsignSH.sToolTip.Length == 0 ? "" : "\r\n") + sPhoneToolTipSH;

                                            // This first sort value is recomputed below in both
                                            // branches, either from time or again from the
                                            // callsign.
                                            long.TryParse(cellCallsignSH.sText, out cellCallsignSH.iSortValue);
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellCallsignSH;
                                            // The driver's state cell sets the row colour, as it
                                            // does for drivers. The order state copies that
                                            // background and the state cell's selected colour.
                                            Cell cellState = stCS.getCell_State();
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = cellState.backColor;
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = cellState.backColor;

                                            Cell cellOrderState = stCS.getCell_OrderState();
                                            cellOrderState.backColor = cellState.backColor;
                                            cellOrderState.foreColorSelected = cellState.foreColorSelected;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;

                                            // oParam2 set to boolean true switches to a no-area
                                            // view in which the callsign column sorts by time
                                            // instead of by callsign number.
                                            Cell cellPlace = ((DriverShift)(object)oBase).getCell_Place();
                                            if (oParam2 != null && oParam2.GetType() == typeof(bool) && (bool)oParam2)
                                            {
                                                // Ticks are 100 ns, so dividing by 1,000,000 gives
                                                // units of 0.1 s. Example: a NoAreaTime 10 seconds
                                                // later has 100,000,000 more ticks and a sort value
                                                // 100 higher. Shifts without a NoAreaTime use the
                                                // current time and sort as the most recent.
                                                if (((DriverShift)(object)oBase).NoAreaTime.HasValue)
                                                    cellCallsignSH.iSortValue = ((DriverShift)(object)oBase).NoAreaTime.Value.Ticks / 1000000L;
                                                else
                                                    cellCallsignSH.iSortValue = DateTime.Now.Ticks / 1000000L;

                                                // In this view a connected driver's callsign is
                                                // forced red, overriding any blue set for a PDA
                                                // lock.
                                                if ((stCS.prpState & EnumDriverState.IsConnected) == EnumDriverState.IsConnected)
                                                {
                                                    cellCallsignSH.foreColor = Color.Red;
                                                    cellCallsignSH.foreColorSelected = Color.Red;
                                                }

                                                // The callsign cell is assigned again after its sort
                                                // value and colour changed. The place cell is
                                                // written with the colours getCell_Place gave it,
                                                // without the row colours the other view applies.
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellCallsignSH;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlace;
                                            }
                                            else
                                            {
                                                // Normal view: the callsign sorts by number again.
                                                // The extra columns are written only when the grid
                                                // has them, because Contains guards each one and
                                                // they may be absent.
                                                long.TryParse(cellCallsignSH.sText, out cellCallsignSH.iSortValue);
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellCallsignSH;

                                                cellPlace.backColor = cellState.backColor;
                                                cellPlace.foreColorSelected = cellState.foreColorSelected;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlace;

                                                if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_OFFICE_STRING))
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_OFFICE_STRING].Value = stCS.Office == null ? "" : stCS.Office.ShortName;

                                                if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING))
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING].Value = ((DriverShift)(object)oBase).OrderCount;

                                                if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING))
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING].Value = ((DriverShift)(object)oBase).OrderSum;

                                                // Emptiness is tested on the shift's IdCity, but the
                                                // name is looked up by the driver's CityId. A lookup
                                                // that finds nothing gives an empty string through
                                                // the null-conditional chain.
                                                if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_CITY_STRING))
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PW_DRIVER_CITY_STRING].Value = string.IsNullOrEmpty(((DriverShift)(object)oBase).IdCity) ? "" : ListAllowableCity.Get().Find(stCS.CityId)?.CityName ?? "";
                                            }
                                        }
                                        #endregion
                                        break;

                                    // The row background is set to white first, so a redrawn row
                                    // loses any earlier row colour before the plate cell is
                                    // coloured.
                                    case EnumDBObjectType.Car:
                                        #region EnumDBObjectType.Car
                                        my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = Color.White;
                                        Cell cellRegnum = new Cell();
                                        cellRegnum.DataType = EnumCellDataType.Text;
                                        cellRegnum.sText = ((Car)(object)oBase).RegnumFrendly;
                                        // A non-public car with no drivers gets a red plate cell
                                        // with white text. A public car gets yellow. Any other car
                                        // keeps the Cell defaults.
                                        if (!((Car)(object)oBase).IsPublic_() && ((Car)(object)oBase).listDriver.Count == 0)
                                        {
                                            cellRegnum.backColor = Color.Red;
                                            cellRegnum.foreColor = Color.White;
                                            cellRegnum.foreColorSelected = Color.Red;
                                        }
                                        else if (((Car)(object)oBase).IsPublic_())
                                        {
                                            cellRegnum.backColor = Color.Yellow;
                                            cellRegnum.foreColorSelected = Color.Yellow;
                                        }

                                        long iSortValue;
                                        // The sort value comes from the text LeaveNumerals returns
                                        // for the plate. If that text does not parse as a long,
                                        // iSortValue keeps the Cell default, so the plate still
                                        // sorts, just not by number.
                                        if (long.TryParse(App._T_Options.LeaveNumerals(cellRegnum.sText), out iSortValue))
                                            cellRegnum.iSortValue = iSortValue;

                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_STRING].Value = cellRegnum;
                                        // Brand, model and colour fall back to an empty string
                                        // when the reference is null.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_BRAND_STRING].Value = ((Car)(object)oBase).Brand == null ? "" : ((Car)(object)oBase).Brand.Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((Car)(object)oBase).Model == null ? "" : ((Car)(object)oBase).Model.NameFrendly;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_COLOR_STRING].Value = ((Car)(object)oBase).Color == null ? "" : ((Car)(object)oBase).Color.NameFrendly;

                                        // With a Staff in oParam1, two flag columns show whether
                                        // this car is that staff member's default car (sCarId) and
                                        // whether the staff member owns it (OwnerId).
                                        if (oParam1 is Staff)
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_IS_DEFAULT_STRING].Value = ((Staff)oParam1).sCarId == ((Car)(object)oBase).Id;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = ((Staff)oParam1).Id == ((Car)(object)oBase).OwnerId;
                                        }
                                        #endregion
                                        break;

                                    case EnumDBObjectType.Office:
                                        #region EnumDBObjectType.Office
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Office)(object)oBase).Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_PRIORITY_STRING].Value = ((Office)(object)oBase).Priority;
                                        // Row shading depends on the parity of Priority. Example:
                                        // priority 4 gives remainder 0 and a light gray row; 3
                                        // gives 1 and the grid default. A null priority leaves the
                                        // start value 1, so no shading. A negative odd priority
                                        // gives remainder -1, also without shading.
                                        int iOfficeSortAscending = 1;
                                        if (((Office)(object)oBase).Priority != null)
                                            Math.DivRem((int)((Office)(object)oBase).Priority, 2, out iOfficeSortAscending);

                                        if (iOfficeSortAscending == 0)
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                                        else
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.CallOffice:
                                        #region EnumDBObjectType.CallOffice
                                        // Call offices show CallPriority instead of Priority and
                                        // get no parity shading.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CALL_OFFICE_STRING].Value = ((Office)(object)oBase).Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING].Value = ((Office)(object)oBase).CallPriority;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.AddressQuick:
                                        #region EnumDBObjectType.AddressQuick
                                        // For quick addresses, FullAddress2 is given the address's
                                        // own MainSettlementId. Local addresses turn the row light
                                        // green. The ban check below changes only text colours, so
                                        // a banned local address shows gray text on green.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ADDRESS_QUICK_STRING].Value = ((QuickAddress)(object)oBase).Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ADDRESS_QUICK_ADDRESS].Value = ((QuickAddress)(object)oBase).FullAddress2(((QuickAddress)(object)oBase).MainSettlementId);
                                        if (((QuickAddress)(object)oBase).IsLocal)
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;

                                        // oParam3 is the organisation id checked for bans. It is
                                        // cast to string here, so any other type in oParam3
                                        // throws.
                                        if (((QuickAddress)(object)oBase).IsBannedByOrg((string)oParam3))
                                        {
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.ForeColor = Color.Gray;
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.LightGray;
                                        }
                                        else
                                        {
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.ForeColor = my_dGV_ObjectList.DefaultCellStyle.ForeColor;
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                        }
                                        #endregion
                                        break;


                                    case EnumDBObjectType.Contractor:
                                        #region EnumDBObjectType.Contractor
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CONTRACTOR_STRING].Value = ((Contractor)(object)oBase).Name;

                                        if (((Contractor)(object)oBase).Service != null)
                                        {
                                            // The Order is a scratch object. Only its ServiceType
                                            // is set, so that ServiceImageType can pick the image;
                                            // the Order is not stored anywhere. A contractor
                                            // without a service gets a null cell value.
                                            var stOrder = new Order();
                                            stOrder.ServiceType = ((Contractor)(object)oBase).Service.ServiceType;

                                            Cell cellServiceType = new Cell();
                                            cellServiceType.DataType = EnumCellDataType.Image;
                                            cellServiceType.Image = App._T_Options.get_ServiceImage(stOrder.ServiceImageType);
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = cellServiceType;
                                        }
                                        else
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = null;
                                        }
                                        #endregion
                                        break;

                                    case EnumDBObjectType.ContractorPhone:
                                        #region EnumDBObjectType.ContractorPhone
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PHONE_STRING].Value = ((ContractorPhone)(object)oBase).NumberFrendly;


                                        // A non-null LockDate paints the phone cell red, as
                                        // background and as selected-text colour.
                                        if (((ContractorPhone)(object)oBase).LockDate != null)
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PHONE_STRING].Style.BackColor = Color.Red;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PHONE_STRING].Style.SelectionForeColor = Color.Red;
                                        }

                                        // Customer name and birth date go into their own columns
                                        // as given; BirthDate is not formatted here.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_NAME].Value = ((ContractorPhone)(object)oBase).FullName;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE].Value = ((ContractorPhone)(object)oBase).BirthDate;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.OfficePhone:
                                        #region EnumDBObjectType.OfficePhone
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_PHONE_STRING].Value = ((OfficePhone)(object)oBase).NumberFrendly;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.OrganizationPhone:
                                        #region EnumDBObjectType.OrganizationPhone
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_PHONE_STRING].Value = ((_ST_OrganizationPhone)(object)oBase).NumberFrendly;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.Organization:
                                        #region EnumDBObjectType.Organization
                                        // The organisation row is drawn with the same rules as in
                                        // the full rebuild; only the way the row is found differs.
                                        Organization org = (Organization)(object)oBase;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Value = org?.Name;
                                        OrgBuyOrderParam orgBuyOrderParam = null;
                                        // The city for the buy-order parameters depends on the
                                        // filter arguments. If oParam1 or oParam3 is set and
                                        // oParam1 is not a List<City>, GetOrgBuyOrderParamByCity
                                        // gets oParam1 as a string, or null when it isn't one. A
                                        // List<City> leaves the parameters null, so neither
                                        // restriction colours nor cost and delay values are
                                        // written.
                                        if (oParam1 != null || oParam3 != null)
                                        {
                                            if (!(oParam1 is List<City>))
                                            {
                                                orgBuyOrderParam = org.GetOrgBuyOrderParamByCity(oParam1 as string);

                                                bool restricted = false;
                                                // For an auto organisation, the first InterParam
                                                // entry whose OrganizationId is oParam3 and whose
                                                // ParamId is c_exchangeFullAccess decides. A
                                                // ParamValue of "false" in any letter case marks the
                                                // organisation restricted. Example: "False"
                                                // restricts; "0" or "true" doesn't; no matching
                                                // entry leaves it unrestricted.
                                                if (org.IsAuto)
                                                {
                                                    foreach (OrgTradeParameter curInterParam in org.InterParam)
                                                    {
                                                        if (curInterParam.OrganizationId == (string)oParam3 && curInterParam.ParamId == App._ST_OrgTradeParameter.c_exchangeFullAccess)
                                                        {
                                                            restricted = curInterParam.ParamValue.ToLower() == "false";
                                                            break;
                                                        }
                                                    }
                                                }

                                                // A restricted name gets a brown background.
                                                // Otherwise the cell style is reset to the grid
                                                // defaults, so a row that was restricted before
                                                // loses the brown.
                                                if (restricted)
                                                {
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = _ST_OL_Color.Brown;
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = _ST_OL_Color.Brown;
                                                }
                                                else
                                                {
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                                    my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With neither oParam1 nor oParam3, the parameters
                                            // come from the oParam4 city (null when oParam4 is not
                                            // a string), and the city column shows the
                                            // organisation's Settlement.
                                            orgBuyOrderParam = org.GetOrgBuyOrderParamByCity(oParam4 as string);
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_CITY].Value = org.Settlement;
                                        }
                                        
                                        // IsOrgRestricted turns the name, cost, delay and callsign
                                        // cells red. These are cell styles, and in WinForms a
                                        // cell's own Style takes precedence over the row's
                                        // DefaultCellStyle, so the blue from
                                        // PaintDGVRowForDoubleTariff later does not cover them.
                                        if (orgBuyOrderParam != null)
                                        {
                                            if (orgBuyOrderParam.IsOrgRestricted)
                                            {
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.ForeColor = Color.Red;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = Color.Red;

                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Style.SelectionForeColor = Color.Red;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Style.ForeColor = Color.Red;

                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Style.SelectionForeColor = Color.Red;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Style.ForeColor = Color.Red;

                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Style.SelectionForeColor = Color.Red;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Style.ForeColor = Color.Red;

                                            }

                                            // Only auto organisations show cost percent and delay
                                            // seconds. Other organisations leave these cells with
                                            // whatever they held.
                                            if (org.IsAuto)
                                            {
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Value = orgBuyOrderParam.CostPercents;
                                                my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Value = orgBuyOrderParam.DelaySeconds;
                                            }
                                        }

                                        // When VersionControl.CYVADEX_6171.IsNotValid() holds, auto
                                        // organisations show the organisation-wide BuyOrderParam,
                                        // overwriting the city-specific values written just above.
                                        if (VersionControl.CYVADEX_6171.IsNotValid() && org.IsAuto)
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Value = org.BuyOrderParam.CostPercents;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Value = org.BuyOrderParam.DelaySeconds;
                                        }

                                        // The callsign and the double-tariff colour are applied
                                        // after the values. The two tooltips are fixed localised
                                        // texts.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Value = org.Callsign;
                                        PaintDGVRowForDoubleTariff(org, my_dGV_ObjectList.Rows[i]);

                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].ToolTipText = LocalizationStrings.ControlsStrings.ORGANIZATION_ORDER_BUY_TARIFF_DELAY_TOOLTIP;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].ToolTipText = LocalizationStrings.ControlsStrings.ORGANIZATION_ORDER_BUY_COST_TOOLTIP;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.UserShift:
                                        #region EnumDBObjectType.UserShift
                                        // User shift rows: the office cell shows the short name,
                                        // with the full office name as its tooltip.
                                        Cell cellOfficeShort = new Cell();
                                        cellOfficeShort.DataType = EnumCellDataType.Text;
                                        cellOfficeShort.sText = ((_ST_UserShift)(object)oBase).OfficeShortName;
                                        cellOfficeShort.sToolTip = ((_ST_UserShift)(object)oBase).OfficeName;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = cellOfficeShort;

                                        Cell cellUserRole = new Cell();
                                        cellUserRole.DataType = EnumCellDataType.Text;
                                        // The role column shows only the first letter of RoleName,
                                        // with the full name in the tooltip. Example: role
                                        // "Operator" shows "O". An empty role leaves the text
                                        // unset.
                                        cellUserRole.sToolTip = ((_ST_UserShift)(object)oBase).RoleName;
                                        if (cellUserRole.sToolTip.Length > 0)
                                            cellUserRole.sText = cellUserRole.sToolTip.Substring(0, 1);

                                        // Away shifts turn the row yellow. Any other status resets
                                        // to the grid defaults, so the yellow does not stay after
                                        // the status changes.
                                        if (((_ST_UserShift)(object)oBase).UserShiftStatus == _ET_UserShiftStatus.Away)
                                        {
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Yellow;
                                        }
                                        else
                                        {
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                            my_dGV_ObjectList.Rows[i].DefaultCellStyle.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                        }

                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = cellUserRole;
                                        // This path writes user, phone, software version, IP
                                        // address and status, but not the organisation and city
                                        // columns, which only the full rebuild fills.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_STRING].Value = ((_ST_UserShift)(object)oBase).UserName;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_PHONE_STRING].Value = ((_ST_UserShift)(object)oBase).PhoneNumber;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING].Value = ((_ST_UserShift)(object)oBase).SoftwareVersion;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING].Value = ((_ST_UserShift)(object)oBase).IPAddress;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_STATUS_STRING].Value = ((_ST_UserShift)(object)oBase).UserShiftStatusString;
                                        // The cell shows the plain status text; the variant with
                                        // time goes into the tooltip.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_USER_SHIFT_STATUS_STRING].ToolTipText = ((_ST_UserShift)(object)oBase).UserShiftStatusStringWithTime;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.PeriodPaymentInstance:
                                        #region EnumDBObjectType.PeriodPaymentInstance
                                        // Instance rows show the parent PeriodPayment's unit,
                                        // prepayment flag, fixed-sum flag and sum next to the
                                        // instance's own begin and end dates. Each date is a short
                                        // date string, or null when unset.
                                        PeriodPaymentInstance stPeriodPaymentInstance = (PeriodPaymentInstance)oBase;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME].Value = (stPeriodPaymentInstance.PeriodPayment == null) ? "" : stPeriodPaymentInstance.PeriodPayment.Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPaymentInstance.PeriodPayment.PeriodUnit.ToString();
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPaymentInstance.PeriodPayment.IsPrepayment;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPaymentInstance.PeriodPayment.IsFixedSum;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPaymentInstance.PeriodPayment.PaySum;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE].Value = stPeriodPaymentInstance.BeginDate.HasValue ? stPeriodPaymentInstance.BeginDate.Value.ToShortDateString() : null;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE].Value = stPeriodPaymentInstance.EndDate.HasValue ? stPeriodPaymentInstance.EndDate.Value.ToShortDateString() : null;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.PeriodPayment:
                                        #region EnumDBObjectType.PeriodPayment
                                        // PeriodUnit is shown through ToString. StartDate becomes
                                        // a short date string, or null when it has no value.
                                        PeriodPayment stPeriodPayment = (PeriodPayment)oBase;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_NAME].Value = stPeriodPayment.Name;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPayment.PeriodUnit.ToString();
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPayment.IsPrepayment;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPayment.IsFixedSum;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPayment.PaySum;
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_START_DATE].Value = stPeriodPayment.StartDate.HasValue ? stPeriodPayment.StartDate.Value.ToShortDateString() : null;
                                        #endregion
                                        break;

                                    case EnumDBObjectType.CarModel:
                                        #region EnumDBObjectType.CarModel
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((CarModel)(object)oBase).NameFrendly;

                                        // CarClassSource 0 gives a white class cell with black
                                        // selected text. Any other source gives light green, also
                                        // as the selected-text colour.
                                        my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Value = ListCarClass.CarClassToString(((CarModel)(object)oBase).CarClassId);
                                        if (((CarModel)(object)oBase).CarClassSource == 0)
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.White;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.Black;
                                        }
                                        else
                                        {
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.LightGreen;
                                            my_dGV_ObjectList.Rows[i].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.LightGreen;
                                        }
                                        #endregion
                                        break;

                                    default:
                                        break;
                                }
                                // After the redraw, the row's Tag is replaced by a fresh CopyOf
                                // the incoming object. Later Id and SCN comparisons and
                                // stCurObject therefore use this snapshot and not the caller's
                                // instance.
                                my_dGV_ObjectList.Rows[i].Tag = oBase.CopyOf();
                                stCurObject = (EST_BASE)my_dGV_ObjectList.Rows[i].Tag;
                                // Selecting the first cell moves the grid selection to the updated
                                // row; the check skips the write when the cell is already
                                // selected. Because of the break below, only the first row with
                                // this Id is handled.
                                if (!my_dGV_ObjectList.Rows[i].Cells[0].Selected)
                                    my_dGV_ObjectList.Rows[i].Cells[0].Selected = true;

                                break;
                            }
                        }
                        #endregion
                        break;

                    // Inside the filter switch below, break keeps the item and goes on to draw its
                    // row. continue drops the item before its Id reaches listProcessed, and the
                    // cleanup loop after the foreach then removes its row.
                    case ET_ActionType.Refresh:
                        #region перерисовка всего списка

                        // MaxCanRowValue is reset here and counted up only in the Staff and Car
                        // filters, after the organisation checks but before the city check. It can
                        // therefore exceed the number of rows shown.
                        MaxCanRowValue = 0; // для расчета MaxCanRow

                        // Holds the Ids of kept items. At the end, any row whose Tag Id is not in
                        // this list is removed; that is how dropped objects and objects gone from
                        // the source leave the grid.
                        List<string> listProcessed = new List<string>(); // пока не отображенные объекты

                        List<EST_BASE> listBase;

                        // PeriodPaymentInstance items come from ListPeriodPaymentInstance.FindAll.
                        // It gets the staff id from oParam1 and the organisation id from oParam2,
                        // or empty strings when those are not a Staff or an Organization.
                        if (_Type == EnumDBObjectType.PeriodPaymentInstance)
                        {
                            listBase = new List<EST_BASE>(ListPeriodPaymentInstance.FindAll(
                                oParam1 is Staff ? ((Staff)oParam1).Id : "",
                                oParam2 is Organization ? ((Organization)oParam2).Id : ""
                                ));
                        }
                        else
                        {
                            // For other types, the shared lBase is copied under its lock. The long
                            // loop below then works on this snapshot without holding the lock; the
                            // objects themselves are the same references.
                            listBase = new List<EST_BASE>();
                            lock (lBase)
                            {
                                IEnumerator<EST_BASE> eBase = lBase._GetEnumerator();
                                while (eBase.MoveNext())
                                {
                                    listBase.Add(eBase.Current);
                                }
                            }
                        }

                        // A forced refresh clears every row. Each kept item then gets a new row,
                        // and the SCN shortcut below does not run.
                        if (_bForceRefresh)
                        {
                            my_dGV_ObjectList.Rows.Clear();
                        }

                        Stopwatch stop_w_full = new Stopwatch();
                        stop_w_full.Start();

                        Stopwatch sw_f = new Stopwatch();
                        Stopwatch sw_r = new Stopwatch();

                        // Each item is first tested by the filter switch for _Type. A kept item is
                        // then drawn into its existing row or a new one, and its visibility is set
                        // by listFilter.
                        foreach (EST_BASE stItem in listBase)
                        {

                            sw_f.Start();

                            switch (this._Type)
                            {
                                case EnumDBObjectType.Staff: // UC_ObjectsList::RefreshList + [EnumDBObjectType.Staff]
                                    #region EnumDBObjectType.Staff
                                    // Staff filter with a string oParam1: an item is dropped when
                                    // it is virtual, when it doesn't fit the group, or when it is
                                    // dismissed and the group is neither gssDriver nor
                                    // gssDriverOwner. gssDismissed keeps dismissed staff. Example,
                                    // with distinct group numbers: under gssNone a dismissed staff
                                    // member is dropped; under gssDriver a dismissed driver is
                                    // kept.
                                    Staff stStaffto = (Staff)(object)stItem;

                                    // The grouping test runs only while oParam1 is set. A null
                                    // oParam1 skips it here, although the drawing step below
                                    // replaces null with gssNone.
                                    if (this.oParam1 != null)
                                    {
                                        string strStaffFast = oParam1 as string;
                                        if (strStaffFast != null)
                                        {
                                            if ((stStaffto.IsVirtual) || !((strStaffFast == ((int)ET_GroupStaffShow.gssNone).ToString()) || ((strStaffFast == ((int)ET_GroupStaffShow.gssUser).ToString()) && (!stStaffto.IsDriver)) || ((strStaffFast == ((int)ET_GroupStaffShow.gssDriver).ToString()) && (stStaffto.IsDriver)) || ((strStaffFast == ((int)ET_GroupStaffShow.gssDriverOwner).ToString()) && (stStaffto.prpIsCarOwner))) || ((stStaffto.IsDismissed) && (!((strStaffFast == ((int)ET_GroupStaffShow.gssDriver).ToString()) || (strStaffFast == ((int)ET_GroupStaffShow.gssDriverOwner).ToString())))))
                                                if (!((strStaffFast == ((int)ET_GroupStaffShow.gssDismissed).ToString()) && stStaffto.IsDismissed))
                                                    continue;
                                        }
                                        else if ((oParam1 is Car) && (!((Car)oParam1).listDriver.Contains(stStaffto.Id)))
                                        {
                                            // With a Car in oParam1, only staff listed in that
                                            // car's listDriver pass this step.
                                            continue;
                                        }
                                    }

                                    // A string oParam2 restricts staff to that OrganizationId.
                                    // Without it, a Car in oParam1 drops every staff member, so
                                    // the car's driver list shows something only when oParam2
                                    // holds an organisation id.
                                    string orgFlag = oParam2 as string;
                                    if (orgFlag != null)
                                    {
                                        if ((orgFlag != ((Staff)(object)stItem).OrganizationId))
                                            continue;
                                    }
                                    else if (oParam1 != null && oParam1.GetType() == typeof(Car))
                                    {
                                        continue;
                                    }

                                    // Counted here, before the city test, so drivers removed by
                                    // city still count.
                                    MaxCanRowValue++;

                                    // Non-drivers and the car view skip the city check. Only
                                    // drivers are compared with a string oParam3 as CityId, and a
                                    // mismatch drops them.
                                    if ((oParam1 is Car) || (!((Staff)(object)stItem).IsDriver))
                                        break;

                                    if (oParam3 is string)
                                    {
                                        if ((string)oParam3 != ((Staff)(object)stItem).CityId)
                                            continue;

                                        break;

                                    }

                                    break;
                                #endregion
                                case EnumDBObjectType.Car: // UC_ObjectsList::RefreshList + EnumDBObjectType.Car
                                    #region EnumDBObjectType.Car
                                    // Car filter: a Staff in oParam1 keeps only cars in that staff
                                    // member's listCar. A string oParam2 must equal the car's
                                    // OrganizationId. With both oParam1 and oParam2 null, no car
                                    // passes.
                                    if (oParam1 is Staff && !((Staff)oParam1).listCar.Contains(((Car)(object)stItem).Id))
                                        continue;

                                    if (oParam2 != null)
                                    {
                                        if (oParam2 is string && (string)oParam2 != ((Car)(object)stItem).OrganizationId)
                                            continue;
                                    }
                                    else if (oParam1 == null)
                                    {
                                        continue;
                                    }

                                    MaxCanRowValue++;

                                    // A string oParam1 is a city id here. Cars whose owner driver
                                    // has another CityId are dropped; cars with no OwnerDriver
                                    // pass.
                                    if (oParam1 is string && ((Car)(object)stItem).OwnerDriver != null && ((Car)(object)stItem).OwnerDriver.CityId != (string)oParam1)
                                        continue;

                                    break;
                                #endregion
                                case EnumDBObjectType.DriverShift: // UC_ObjectsList::RefreshList + EnumDBObjectType.DriverShift
                                    #region EnumDBObjectType.DriverShift
                                    // тут фильтр по адресу выполняет нужные функции
                                    try
                                    {
                                        // Shift filter: closed shifts (EndDate set) are always
                                        // dropped.
                                        if (((DriverShift)(object)stItem).EndDate.HasValue)
                                            continue;

                                        // A string oParam1 is an office id. When it is non-empty,
                                        // the shift's driver must exist and have that OfficeId.
                                        // Even with an empty string, the driver must exist and
                                        // have an Office whose organisation
                                        // ListOrganization.IsSupervised accepts.
                                        if (oParam1 != null && oParam1.GetType() == typeof(string))
                                        {
                                            Staff ti = null;
                                            if (((string)oParam1).Length != 0)
                                            {
                                                ti = ListStaff.Get().Find(((DriverShift)(object)stItem).DriverId);
                                                if (ti == null)
                                                    continue;

                                                if (((string)oParam1) != ti.OfficeId)
                                                    continue;
                                            }

                                            if (ti == null)
                                                ti = ListStaff.Get().Find(((DriverShift)(object)stItem).DriverId);

                                            // In this branch, a missing driver, a driver without
                                            // an office or an unsupervised organisation drops the
                                            // shift. When oParam1 is not a string, these checks
                                            // don't run at all.
                                            if (ti == null || ti.Office == null || !ListOrganization.IsSupervised(ti.Office.OrganizationId))
                                                continue;

                                            // With oParam2 true, a shift is dropped when its
                                            // driver has a last order whose status is not Close
                                            // and its DriverStatusId is "1", or when its AreaId is
                                            // non-empty. Only shifts without an area remain, minus
                                            // those busy ones.
                                            if (oParam2 != null && oParam2.GetType() == typeof(bool) && (bool)oParam2)
                                            {
                                                if (((((DriverShift)(object)stItem).stLastOrder != null) && (((DriverShift)(object)stItem).stLastOrder.Status != EnumOrderStatus.Close) && (((DriverShift)(object)stItem).DriverStatusId == "1")) || ((((DriverShift)(object)stItem).AreaId != null) && (((DriverShift)(object)stItem).AreaId.Length != 0)))
                                                    continue;

                                            }
                                        }
                                        // A string oParam2 instead keeps only shifts whose
                                        // PDASessionStatusId equals it.
                                        if (oParam2 != null && oParam2.GetType() == typeof(String))
                                        {
                                            if (((DriverShift)(object)stItem).EndDate.HasValue || (((DriverShift)(object)stItem).PDASessionStatusId != (string)this.oParam2))
                                                continue;
                                        }
                                    }
                                    catch
                                    {
                                        // Any exception while filtering a shift drops that shift
                                        // instead of ending the refresh.
                                        continue;
                                    }

                                    break;
                                #endregion
                            
                                case EnumDBObjectType.DriverNonShift:
                                case EnumDBObjectType.Driver: // UC_ObjectsList::RefreshList + EnumDBObjectType.Driver
                                    #region EnumDBObjectType.Driver
                                    // Driver filter. It drops dismissed staff and non-drivers, and
                                    // drivers of another office when oParam1 is a non-empty
                                    // string. It also drops drivers without an Office or with an
                                    // unsupervised organisation, and, when oParam2 is a non-empty
                                    // string, drivers whose prpState is not exactly Shift.
                                    if (((Staff)(object)stItem).IsDismissed ||
                                        (!((Staff)(object)stItem).IsDriver) ||
                                        (oParam1 != null && ((string)oParam1).Length != 0 && (string)oParam1 != ((Staff)(object)stItem).OfficeId) ||
                                        (((Staff)(object)stItem).Office == null || (!ListOrganization.IsSupervised(((Staff)(object)stItem).Office.OrganizationId))) ||
                                        (oParam2 != null && oParam2.GetType() == typeof(String) && ((String)oParam2).Length != 0 && ((Staff)(object)stItem).prpState != EnumDriverState.Shift))
                                        continue;

                                    // With the same non-empty oParam2, a driver also needs an
                                    // entry in _List_PDASession to stay.
                                    if ((oParam2 != null && oParam2.GetType() == typeof(String) && ((String)oParam2).Length != 0 && _List_PDASession.Find(((Staff)(object)stItem).Id) == null))
                                        continue;

                                    break;
                                #endregion
                                case EnumDBObjectType.OfficePhone: // UC_ObjectsList::RefreshList + + [EnumDBObjectType.OfficePhone]
                                                                       // Организация всегда выбрана
                                    #region EnumDBObjectType.OfficePhone
                                    if (oParam1 != null)
                                    {
                                        // oParam1 is cast to Office without a type check. The
                                        // phone must be in that office's ListPhone and name the
                                        // same office as its OfficeId. A null oParam1 keeps every
                                        // office phone.
                                        Office stOfficeSelected = (Office)oParam1;
                                        OfficePhone stOffice = (OfficePhone)stItem;

                                        //проверка по выбранному объекту
                                        if (!stOfficeSelected.ListPhone.Contains(stOffice.Id)
                                            || (stOfficeSelected.Id != stOffice.OfficeId)
                                            )
                                            continue;
                                    }
                                    break;
                                #endregion
                                case EnumDBObjectType.OrganizationPhone: // UC_ObjectsList::RefreshList + + [EnumDBObjectType.OrganizationPhone]
                                    #region EnumDBObjectType.OrganizationPhone
                                    // телефоны системные и организации справочника не отображать    
                                    if (oParam1 != null && ((Organization)oParam1).Id == ((_ST_OrganizationPhone)(object)stItem).OrganizationId)
                                    {
                                        // Organisation phones appear only for the organisation in
                                        // oParam1. Public phones and phones of supervised
                                        // organisations pass. Phones with no Organization are
                                        // dropped. Otherwise only phones whose organisation level
                                        // is not MZ pass.
                                        if ((((_ST_OrganizationPhone)(object)stItem).IsPublic_()) ||
                                            ListOrganization.IsSupervised(((_ST_OrganizationPhone)(object)stItem).OrganizationId))
                                            break;

                                        if (((_ST_OrganizationPhone)(object)stItem).Organization == null)
                                            continue;

                                        if (((_ST_OrganizationPhone)(object)stItem).Organization.OrganizationLevel != EnumOrganizationLevel.MZ)
                                            break;
                                    }

                                    // Every phone that did not break out above ends here,
                                    // including all phones when oParam1 is null or names another
                                    // organisation.
                                    continue;
                                #endregion

                                case EnumDBObjectType.PeriodPaymentInstance:
                                    #region EnumDBObjectType.PeriodPaymentInstance
                                    // Checks each item again: the staff id from a Staff in oParam1
                                    // and the organisation id from an Organization in oParam2.
                                    // Because of the GetType() equality, a subclass of those types
                                    // does not trigger the check.
                                    if ((oParam1 != null && oParam1.GetType() == typeof(Staff) && ((Staff)oParam1).Id != ((PeriodPaymentInstance)(object)stItem).StaffId) ||
                                         (oParam2 != null && oParam2.GetType() == typeof(Organization) && ((Organization)oParam2).Id != ((PeriodPaymentInstance)(object)stItem).OrganizationId))
                                        continue;

                                    break;
                                #endregion

                                case EnumDBObjectType.Organization: // EnumDBObjectType.Organization
                                    #region EnumDBObjectType.Organization
                                    // Organisation filter; the debug messages trace each decision,
                                    // including which parameter caused a drop.
                                    Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> Создание списка организаций;");
                                    if (oParam1 != null)
                                    {
                                        Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> oParam1=" + oParam1 + ";");

                                        // With oParam1 set, a string oParam4 city must be served
                                        // (IsWorkingInThisCity), and oParam1 adds its own city
                                        // test. A string is one city; a List<City> passes if any
                                        // listed city is served. Example: for cities A and B, an
                                        // organisation working only in B passes.
                                        if (oParam4 != null)
                                        {
                                            if (oParam4 is string)
                                            {
                                                if (!((Organization)(object)stItem).IsWorkingInThisCity((string)oParam4))
                                                    continue;
                                            }
                                        }
                                        if (oParam1 is string)
                                        {
                                            if (!((Organization)(object)stItem).IsWorkingInThisCity((string)oParam1))
                                                continue;
                                        }
                                        else if (oParam1 is List<City>)
                                        {
                                            Organization org = (Organization)(object)stItem;
                                            var cities_list = (List<City>)oParam1;
                                            var found = false;
                                            foreach (var city in cities_list)
                                            {
                                                if (org.IsWorkingInThisCity(city.Id))
                                                {
                                                    found = true;
                                                    break;
                                                }
                                            }
                                            if (!found)
                                                continue;
                                        }
                                    }
                                    else
                                    {
                                        // With no oParam1, an organisation is shown only when
                                        // oParam2 carries a value.
                                        if (oParam2 == null)
                                        {
                                            Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> oParam2 = null");
                                            continue;
                                        }
                                    }

                                    // A string oParam3 drops organisations whose non-empty
                                    // OrganizationOwnerId differs from it; organisations without
                                    // an owner pass. oParam2 true then drops auto organisations.
                                    // Without oParam3, a null oParam2 drops everything.
                                    if (oParam3 != null)   // фильтр для подбора водил для создания КП
                                    {
                                        if ((oParam3 is string) && (((Organization)(object)stItem).OrganizationOwnerId.Length > 0) &&
                                            ((string)oParam3 != ((Organization)(object)stItem).OrganizationOwnerId)) // Структуру фильтруем так же, как в фильтре по выбранной организации
                                            continue;

                                        if (oParam2 != null && oParam2 is bool &&
                                            (bool)oParam2 && ((Organization)(object)stItem).IsAuto) continue;
                                    }
                                    else
                                    {
                                        if (oParam2 == null)
                                        {
                                            Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> oParam2 = null");
                                            continue;
                                        }
                                    }
                                    // An int oParam2 is a bit mask over MZ-level organisations:
                                    // bit 1 keeps auto ones, bit 2 non-auto ones, bit 4 any MZ
                                    // one. Example: 1 shows only auto MZ; 3 or 4 shows every MZ
                                    // organisation; 0 shows none. Non-MZ organisations never pass
                                    // this test.
                                    if (oParam2 != null && oParam2.GetType() == typeof(int))
                                    {

                                        int iSelect = (int)oParam2;
                                        var isAutoSelected = ((iSelect & 1) == 1) && ((Organization)(object)stItem).IsAuto && ((Organization)(object)stItem).OrganizationLevel == EnumOrganizationLevel.MZ;
                                        var isNotAutoSelected = ((iSelect & 2) == 2) && !((Organization)(object)stItem).IsAuto && ((Organization)(object)stItem).OrganizationLevel == EnumOrganizationLevel.MZ; // показывать ручные организации/автоорганизации, если установлен соответствующий фильтр
                                        var isMyCompany = ((iSelect & 4) == 4) && ((Organization)(object)stItem).OrganizationLevel == EnumOrganizationLevel.MZ; // показывать нашу организацию, если установлен фильтр по ней

                                        if (!(isAutoSelected || isNotAutoSelected || isMyCompany))
                                        {
                                            Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> ii="
                                                + iSelect + " ((Organization)(object)stItem).IsAuto="
                                                + ((Organization)(object)stItem).IsAuto
                                                + " ((Organization)(object)stItem).OrganizationLevel="
                                                + ((Organization)(object)stItem).OrganizationLevel);
                                            continue;
                                        }
                                        else
                                        {
                                            Global.Logger.MessageDebug(5, "<UC_ObjectsList::RefreshList> Фильтры пройдены для \n"
                                                + ((Organization)(object)stItem).Serialize());

                                        }
                                    }

                                    break;
                                #endregion

                                case EnumDBObjectType.PeriodPayment: // UC_ObjectsList::RefreshList + [EnumDBObjectType.PeriodPayment]
                                    #region EnumDBObjectType.PeriodPayment
                                    // Period payments: deleted ones are dropped, and a non-string
                                    // oParam2 drops them all. A payment with an OrganizationId
                                    // must match oParam2; a payment with an empty OrganizationId
                                    // passes for any organisation.
                                    if ((((PeriodPayment)(object)stItem).IsDeleted_()) || (!(oParam2 is string)) || ((((PeriodPayment)(object)stItem).OrganizationId.Length > 0) && ((string)oParam2 != ((PeriodPayment)(object)stItem).OrganizationId)))
                                        continue;

                                    break;
                                #endregion

                                case EnumDBObjectType.Office: // UC_ObjectsList::RefreshList + EnumDBObjectType.Office
                                    #region EnumDBObjectType.Office
                                    // Offices: call offices are dropped, and both oParam2 (city)
                                    // and oParam3 (organisation) must be set. When these are
                                    // strings, the office's CityId and OrganizationId must match
                                    // them.
                                    if (((Office)(object)stItem).IsCallOffice || oParam2 == null
                                        || (oParam2.GetType() == typeof(String) && ((string)oParam2) != ((Office)(object)stItem).CityId)
                                        || oParam3 == null
                                        || (oParam3.GetType() == typeof(String) && ((string)oParam3) != ((Office)(object)stItem).OrganizationId))
                                        continue;

                                    break;
                                #endregion

                                case EnumDBObjectType.CallOffice: // UC_ObjectsList::RefreshList + EnumDBObjectType.CallOffice
                                    #region EnumDBObjectType.CallOffice
                                    // A call office passes when IsCallOffice is set, oParam2 is
                                    // not null, and neither a string city in oParam2 nor a string
                                    // organisation in oParam3 mismatches. Unlike plain offices, a
                                    // null oParam3 is allowed here.
                                    if ((((Office)(object)stItem).IsCallOffice) && (oParam2 != null)
                                          && !(((oParam2.GetType() == typeof(String)) && (((string)oParam2) != ((Office)(object)stItem).CityId))
                                          || ((oParam3 != null) && ((oParam3.GetType() == typeof(String)) && ((string)oParam3) != ((Office)(object)stItem).OrganizationId))))
                                    {

                                        // The organisation's configuration flag "1185" is read for
                                        // each kept call office. When it differs from
                                        // _isEnableRef2_0, the field is updated and _Init_List is
                                        // called from inside this loop, before the row is drawn.
                                        bool isconfEnable = ListOrgConfParam.IsEnableConfig("1185", ((Office)(object)stItem).OrganizationId);
                                        if (_isEnableRef2_0 != isconfEnable)
                                        {
                                            _isEnableRef2_0 = isconfEnable;
                                            _Init_List();
                                        }
                                        break;
                                    }
                                    continue;
                                #endregion

                                case EnumDBObjectType.AddressQuick: // UC_ObjectsList::RefreshList + EnumDBObjectType.AddressQuick
                                    #region EnumDBObjectType.AddressQuick
                                    // A quick address passes only when its type is Quick and
                                    // oParam1 is set. Its city must match a string oParam1, and
                                    // oParam2 true excludes it if it is not local. oParam3 must be
                                    // a non-empty string, and the address must have no
                                    // OrganizationId or exactly the one in oParam3. Example:
                                    // oParam2 true with a non-local address drops it.
                                    if ((((QuickAddress)(object)stItem).AddressType == EnumAddressType.Quick) && oParam1 != null &&
                                        !(((oParam1.GetType() == typeof(String)) && (((string)oParam1) != ((QuickAddress)(object)stItem).CityId))
                                        || (oParam2 != null) && (oParam2.GetType() == typeof(Boolean) && ((Boolean)oParam2) && !((QuickAddress)(object)stItem).IsLocal))
                                        && (oParam3 != null) && (oParam3.GetType() == typeof(String)) && (((string)oParam3).Length > 0)
                                        && (string.IsNullOrEmpty(((QuickAddress)(object)stItem).OrganizationId)
                                        || ((((QuickAddress)(object)stItem).OrganizationId) == ((string)oParam3))))
                                        break;

                                    continue;
                                #endregion

                                case EnumDBObjectType.ContractorPhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.ContractorPhone
                                    #region EnumDBObjectType.ContractorPhone
                                    // Заранее выбран контрагент
                                    if (oParam1 != null)
                                    {
                                        // oParam1 is cast to Contractor. The phone must be listed
                                        // by its PhoneId in that contractor's ListPhone and carry
                                        // its ContractorId. With no contractor, every phone
                                        // passes.
                                        Contractor stContractorParam = (Contractor)oParam1;
                                        ContractorPhone stContractorPhone = (ContractorPhone)(object)stItem;

                                        //проверка по выбранному объекту
                                        //по разрешенным номерам НЕ отображать 
                                        //список всех номеров НЕ отображать  
                                        if (!stContractorParam.ListPhone.Contains(stContractorPhone.PhoneId)
                                            || (stContractorParam.Id != stContractorPhone.ContractorId)
                                           )
                                            continue;
                                    }
                                    break;
                                #endregion
                                case EnumDBObjectType.UserShift: // UC_ObjectsList::RefreshList + EnumDBObjectType.UserShift
                                    #region EnumDBObjectType.UserShift
                                    // User shifts: the shift of c_stStaffAdminId always shows.
                                    // Other shifts show when their staff is unknown, virtual, or
                                    // in a supervised organisation, and are dropped otherwise.
                                    Staff staff = ListStaff.Get().Find(((_ST_UserShift)(object)stItem).UserId);

                                    //отображать все смены кроме админимнстратора
                                    if (!((_ST_UserShift)(object)stItem).UserId.Equals(Staff.c_stStaffAdminId))
                                    {
                                        if ((staff == null) ||
                                            staff.IsVirtual ||
                                            (staff == null) ||
                                            ListOrganization.IsSupervised(staff.OrganizationId)
                                            )
                                            break;

                                        continue;
                                    }

                                    break;
                                #endregion

                                case EnumDBObjectType.Contractor: // UC_ObjectsList::RefreshList + EnumDBObjectType.Contractor
                                    #region EnumDBObjectType.Contractor
                                    // Contractors show only for the organisation id in a string
                                    // oParam2, and they need a loaded Organization. A TariffZero
                                    // contractor also needs TariffTwoZeroEnabled on that
                                    // organisation.
                                    if (oParam2 is string &&
                                        (((Contractor)(object)stItem).OrganizationId == (oParam2 as String)) && ((((Contractor)(object)stItem).Organization != null) &&
                                          ((((Contractor)(object)stItem).TariffClass != EnumTariffClass.TariffZero) || ((Contractor)(object)stItem).Organization.TariffTwoZeroEnabled)))
                                        break; // организации должны совпадать (оператора выбирают в строке организации, а список отображается в другом поле)

                                    continue;
                                #endregion
                                
                                case EnumDBObjectType.CarModel: // UC_ObjectsList::RefreshList + EnumDBObjectType.CarModel
                                    #region EnumDBObjectType.CarModel
                                    // Car models: a non-null oParam1 is the BrandId they must
                                    // match; with a null oParam1 every model shows.
                                    if (oParam1 != null && !(((((CarModel)(object)stItem).BrandId == ((string)oParam1)))))
                                        continue;

                                    break;
                                #endregion

                                // Types without a case here keep every item from the source list.
                                default:
                                    break;
                            }
                            sw_f.Stop();
                            // Reaching this line means the item passed its filter. Its Id is
                            // recorded before the row search, so an unchanged row skipped below
                            // still survives the cleanup.
                            listProcessed.Add(((EST_BASE)stItem).Id);

                            int iRowAdded = -1;
                            #region поиск строки для изменения
                            // Without force, the row for this Id is found by a linear scan. bFind
                            // is true only for a non-zero SCN equal to the stored copy's SCN.
                            // Example: stored SCN 17 and item SCN 17 skip the redraw; SCN 0 always
                            // redraws; SCN 18 redraws the found row in place.
                            if (!_bForceRefresh)
                            {
                                bool bFind = false;
                                for (int i = 0; i < my_dGV_ObjectList.RowCount; i++)
                                {
                                    if (my_dGV_ObjectList.Rows[i].Tag != null)
                                    {
                                        if (((EST_BASE)my_dGV_ObjectList.Rows[i].Tag).Id == ((EST_BASE)stItem).Id)
                                        {
                                            iRowAdded = i;
                                            bFind = (stItem.SCN != 0) && (((EST_BASE)my_dGV_ObjectList.Rows[i].Tag).SCN == stItem.SCN);
                                            break;
                                        }
                                    }
                                }

                                // An unchanged row is left exactly as it was drawn before,
                                // visibility included, and the listFilter check below does not run
                                // for it.
                                if (bFind)
                                    continue;
                            }
                            #endregion

                            // The new row starts hidden, and its final visibility is set after the
                            // listFilter check. When an existing row was found, this row object is
                            // not added and the found row is reused.
                            DataGridViewRow dgRow = new DataGridViewRow();
                            dgRow.Visible = false;

                            if (iRowAdded == -1)
                            {
                                // Rows.Add returns the index of the appended row. The filter check
                                // below uses this index together with column names to read the
                                // row's cells.
                                iRowAdded = my_dGV_ObjectList.Rows.Add(dgRow);
                            }

                            // rowCurrent is either the reused row or the appended one. A reused
                            // row keeps every style that the code below does not write.
                            DataGridViewRow rowCurrent = my_dGV_ObjectList.Rows[iRowAdded];
                            sw_r.Start();
                            switch (this._Type)
                            {
                                case EnumDBObjectType.Staff: // UC_ObjectsList::RefreshList + EnumDBObjectType.Staff
                                    #region EnumDBObjectType.Staff
                                    {
                                        Staff stStaff = (Staff)(object)stItem;

                                        // The row background is reset to white on every draw.
                                        // State colours and the unconfirmed-change colour below
                                        // may replace it.
                                        rowCurrent.DefaultCellStyle.BackColor = Color.White;

                                        if (stStaff.StaffBalance?.AccountSaldo < 0)
                                        {
                                            rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Style.ForeColor = Color.Red;
                                            rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Style.SelectionForeColor = Color.Red;
                                        }

                                        // A null oParam1 is replaced in the field itself, the same
                                        // normalisation as in the single-row path, so the GetType
                                        // check further down always has a value.
                                        if (oParam1 == null)
                                            oParam1 = ((int)ET_GroupStaffShow.gssNone).ToString();

                                        // The switch uses the local copy taken before the
                                        // empty-string reset, so an empty grouping goes to the
                                        // default branch. The field is reset for the code that
                                        // runs after the switch.
                                        string strGroupStaffShow = oParam1 as string;
                                        if (strGroupStaffShow != null)
                                        {
                                            if (strGroupStaffShow.Length == 0)
                                                oParam1 = ((int)ET_GroupStaffShow.gssNone).ToString();

                                            switch (strGroupStaffShow)
                                            {
                                                case "1": // ET_GroupStaffShow.gssUser:
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = stStaff.prpFullName;
                                                    Cell cU = new Cell();
                                                    cU.DataType = EnumCellDataType.Сustom;
                                                    cU.foreColor = stStaff.UserLocked ? Color.Red : cU.foreColor;
                                                    cU.foreColorSelected = stStaff.UserLocked ? Color.Red : cU.foreColorSelected;
                                                    cU.sText = stStaff.UserPhoneNumber;
                                                    cU.sToolTip = stStaff.UserLocked ? LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : "";
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_USER_PHONE_STRING].Value = cU;
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = stStaff.prpRoleName;
                                                    break;
                                                case "4":
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = stStaff.prpFullName;
                                                    Cell cD = new Cell();
                                                    cD.DataType = EnumCellDataType.Сustom;
                                                    if (stStaff.IsDriverLocked)
                                                    {
                                                        cD.foreColor = Color.Red;
                                                        cD.foreColorSelected = Color.Red;
                                                    }
                                                    else if (stStaff.IsPDALocked)
                                                    {
                                                        cD.foreColor = Color.Blue;
                                                        cD.foreColorSelected = Color.Blue;
                                                    }
                                                    cD.sText = stStaff.prpCallsignName;
                                                    cD.sToolTip = stStaff.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stStaff.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                                    try
                                                    {
                                                        // As in the single-row path, a non-numeric callsign
                                                        // only writes a message to the console and keeps the
                                                        // Cell's default sort value.
                                                        cD.iSortValue = Convert.ToInt64(cD.sText);
                                                    }
                                                    catch (Exception exception) { Console.WriteLine("EST.UC_ObjectList::RefreshList::6[" + exception.Message + "]"); }
                                                    rowCurrent.Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cD;
                                                    try
                                                    {
                                                        rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = stStaff.IsDriver ? stStaff.Office == null ? "" : stStaff.Office.ShortName : "";
                                                    }
                                                    catch
                                                    {
                                                        rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                    }
                                                    break;
                                                default:
                                                    #region Водители
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = stStaff.prpFullName;

                                                    // In this layout the office is written before the
                                                    // state colours. The null-conditional gives an empty
                                                    // name for a driver without an office.
                                                    try
                                                    {
                                                        rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = stStaff.IsDriver ? (stStaff.Office?.ShortName ?? "") : "";
                                                    }
                                                    catch
                                                    {
                                                        rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = "";
                                                    }

                                                    try
                                                    {
                                                        // The state colour is applied to drivers only. An
                                                        // exception leaves the white background set above.
                                                        Cell cellState = null;
                                                        if (stStaff.IsDriver)
                                                        {
                                                            cellState = stStaff.getCell_State();
                                                            rowCurrent.DefaultCellStyle.BackColor = cellState.backColor;
                                                            rowCurrent.DefaultCellStyle.SelectionForeColor = cellState.backColor;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    try
                                                    {
                                                        Cell cellOrderState = null;
                                                        if (stStaff.IsDriver)
                                                        {
                                                            // The order state takes the row's background, text
                                                            // and selected colours after the state colour has
                                                            // been applied, so it matches the row.
                                                            cellOrderState = stStaff.getCell_OrderState();
                                                            cellOrderState.backColor = rowCurrent.DefaultCellStyle.BackColor;
                                                            cellOrderState.foreColor = rowCurrent.DefaultCellStyle.ForeColor;
                                                            cellOrderState.foreColorSelected = rowCurrent.DefaultCellStyle.SelectionForeColor;
                                                        }
                                                        else
                                                        {
                                                            cellOrderState = new Cell();
                                                            cellOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                                            cellOrderState.sToolTip = "";
                                                        }
                                                        rowCurrent.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;
                                                    }
                                                    catch
                                                    {
                                                        Cell cOrderState = new Cell();
                                                        cOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                                        cOrderState.sToolTip = "";
                                                        rowCurrent.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cOrderState;
                                                    }

                                                    Staff stItemto = (Staff)(object)stItem;
                                                    Cell cellCallsign = new Cell();
                                                    cellCallsign.DataType = EnumCellDataType.Сustom;
                                                    //цвет состояния позывного
                                                    if (stItemto.DriverShift != null && !stItemto.DriverShift.EndDate.HasValue)
                                                    {
                                                        cellCallsign.backColor = Color.White;
                                                        switch (stItemto.DriverShift.PDASessionStatusId)
                                                        {
                                                            case "":
                                                                break;
                                                            case "0":
                                                                cellCallsign.backColor = Color.FromArgb(255, 255, 128);
                                                                break;
                                                            default:
                                                                cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                                break;
                                                        }
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }
                                                    else if (_List_PDASession.Find(stItemto.Id) is _ST_PDASession)
                                                    {
                                                        cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }
                                                    else
                                                    {
                                                        cellCallsign.backColor = Color.White;
                                                        cellCallsign.foreColorSelected = cellCallsign.backColor;
                                                    }

                                                    if (stItemto.IsDriverLocked)
                                                    {
                                                        cellCallsign.foreColor = Color.Red;
                                                        cellCallsign.foreColorSelected = Color.Red;
                                                    }
                                                    else
                                                        if (stItemto.IsPDALocked)
                                                    {
                                                        cellCallsign.foreColor = Color.Blue;
                                                        cellCallsign.foreColorSelected = Color.Blue;
                                                    }
                                                    cellCallsign.sText = stItemto.prpCallsignName;
                                                    cellCallsign.sToolTip = stItemto.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stItemto.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                                    string sPhoneToolTip = "";
                                                    if (!string.IsNullOrEmpty(stItemto.PhoneMobile))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stItemto.PhoneMobile;

                                                    if (!string.IsNullOrEmpty(stItemto.PhoneMobileAlternative))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stItemto.PhoneMobileAlternative;

                                                    if (!string.IsNullOrEmpty(stItemto.PhoneHome))
                                                        sPhoneToolTip += (sPhoneToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + stItemto.PhoneHome;

                                                    cellCallsign.sToolTip += (cellCallsign.sToolTip.Length == 0 ? "" : "\r\n") + sPhoneToolTip;

                                                    long.TryParse(cellCallsign.sText, out cellCallsign.iSortValue);

                                                    rowCurrent.Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = cellCallsign;
                                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = stStaff.prpRoleName;
                                                    #endregion

                                                    // In the default layout, staff with unconfirmed
                                                    // changes get a light salmon row that overrides the
                                                    // state colour, unless addedParamsList has a fourth
                                                    // element that is a bool. Example: with three added
                                                    // parameters the row is salmon; a fourth parameter
                                                    // of true or false suppresses it.
                                                    if (stStaff.IsHasUnconfirmedChanges && ((this.addedParamsList.Count < 4) || !(this.addedParamsList[3] is bool)))
                                                        rowCurrent.DefaultCellStyle.BackColor = Color.LightSalmon;
                                                    break;
                                            }
                                        }

                                        // oParam1 cannot be null here because it was replaced
                                        // above. The Car view writes the name, the callsign as
                                        // plain text, the office and the owner flag.
                                        if (oParam1.GetType() == typeof(Car))
                                        {
                                            rowCurrent.Cells[App._T_Options.PR_CN_STAFF_STRING].Value = stStaff.prpFullName;
                                            rowCurrent.Cells[App._T_Options.PR_CN_CALLSIGN_STRING].Value = stStaff.prpCallsignName;
                                            
                                            // The office read is wrapped so that an exception only
                                            // goes to the console and the owner flag is still
                                            // written.
                                            try { rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = stStaff.Office == null ? "" : stStaff.Office.ShortName; }
                                            catch (Exception exception) { Console.WriteLine("EST.UC_ObjectList::RefreshList::5[" + exception.Message + "]"); }

                                            rowCurrent.Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = ((Car)oParam1).OwnerId == stStaff.Id;
                                        }
                                    }
                                    break;
                                #endregion

                                case EnumDBObjectType.DriverNonShift:
                                case EnumDBObjectType.Driver: // UC_ObjectsList::RefreshList + EnumDBObjectType.Driver
                                    #region EnumDBObjectType.Driver
                                    {
                                        // Driver layout for the full rebuild. It matches the
                                        // single-row update, except that a blinking order state
                                        // shows its alternate image.
                                        Staff stDriver = (Staff)(object)stItem;
                                        rowCurrent.Cells[App._T_Options.PW_DRIVER_OFFICE_STRING].Value = ((Staff)(object)stItem).Office == null ? "" : ((Staff)(object)stItem).Office.ShortName;
                                        try
                                        {
                                            Cell cellState = stDriver.getCell_State();
                                            rowCurrent.DefaultCellStyle.BackColor = cellState.backColor;
                                            rowCurrent.DefaultCellStyle.SelectionForeColor = cellState.backColor;

                                            Cell cellOrderState = stDriver.getCell_OrderState();
                                            // When bBlink is set, the cell's Image is replaced by
                                            // ImageAlt for this draw.
                                            if(cellOrderState.bBlink)
                                            {
                                                cellOrderState.Image = cellOrderState.ImageAlt;
                                            }
                                            cellOrderState.backColor = cellState.backColor;
                                            cellOrderState.foreColorSelected = cellState.backColor;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;

                                            if (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue)
                                            {
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = "";
                                            }
                                            else
                                            {
                                                Cell cellPlace = stDriver.DriverShift.getCell_Place();
                                                cellPlace.backColor = cellState.backColor;
                                                cellPlace.foreColorSelected = cellState.foreColorSelected;
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlace;
                                            }
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING].Value = (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue) ? 0 : stDriver.DriverShift.OrderCount;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING].Value = (stDriver.DriverShift == null || stDriver.DriverShift.EndDate.HasValue) ? 0 : stDriver.DriverShift.OrderSum;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_CITY_STRING].Value = string.IsNullOrEmpty(stDriver.CityId) ? "" : ListAllowableCity.Get().Find(stDriver.CityId).CityName;
                                        }
                                        catch
                                        {
                                            Cell cOrderState = new Cell();
                                            cOrderState.DataType = EnumCellDataType.StaffPanel_State;
                                            cOrderState.sToolTip = "";
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cOrderState;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = "";
                                        }


                                        // The callsign cell follows the same session background,
                                        // lock colours, tooltip and numeric sort value as the
                                        // staff layout.
                                        Cell cellCallsign = new Cell();
                                        cellCallsign.DataType = EnumCellDataType.Сustom;
                                        //цвет состояния позывного
                                        if (stDriver.DriverShift != null && !stDriver.DriverShift.EndDate.HasValue)
                                        {
                                            cellCallsign.backColor = Color.White;
                                            switch (stDriver.DriverShift.PDASessionStatusId)
                                            {
                                                case "":
                                                    break;
                                                case "0":
                                                    cellCallsign.backColor = Color.FromArgb(255, 255, 128);
                                                    break;
                                                default:
                                                    cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                                    break;
                                            }
                                            cellCallsign.foreColorSelected = cellCallsign.backColor;
                                        }
                                        else if (_List_PDASession.Find(stDriver.Id) is _ST_PDASession)
                                        {
                                            cellCallsign.backColor = Color.FromArgb(128, 255, 128);
                                            cellCallsign.foreColorSelected = cellCallsign.backColor;
                                        }
                                        else
                                        {
                                            cellCallsign.backColor = Color.White;
                                            cellCallsign.foreColorSelected = cellCallsign.backColor;
                                        }

                                        if (stDriver.IsDriverLocked)
                                        {
                                            cellCallsign.foreColor = Color.Red;
                                            cellCallsign.foreColorSelected = Color.Red;
                                        }
                                        else
                                            if (stDriver.IsPDALocked)
                                        {
                                            cellCallsign.foreColor = Color.Blue;
                                            cellCallsign.foreColorSelected = Color.Blue;
                                        }
                                        cellCallsign.sText = stDriver.prpCallsignName;
                                        cellCallsign.sToolTip = stDriver.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : stDriver.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";
                                        string sToolTip = "";
                                        if (!string.IsNullOrEmpty(stDriver.PhoneMobile))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stDriver.PhoneMobile;

                                        if (!string.IsNullOrEmpty(stDriver.PhoneMobileAlternative))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + stDriver.PhoneMobileAlternative;

                                        if (!string.IsNullOrEmpty(stDriver.PhoneHome))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + stDriver.PhoneHome;

                                        cellCallsign.sToolTip += (cellCallsign.sToolTip.Length == 0 ? "" : "\r\n") + sToolTip;

                                        long.TryParse(cellCallsign.sText, out cellCallsign.iSortValue);

                                        rowCurrent.Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellCallsign;
                                    }
                                    break;
                                #endregion

                                case EnumDBObjectType.DriverShift: // UC_ObjectsList::RefreshList + EnumDBObjectType.DriverShift
                                    #region EnumDBObjectType.DriverShift
                                    {
                                        // In this layout cellPlace is the callsign cell and goes
                                        // into PW_DRIVER_CALLSIGN_STRING, while cellPlaceTime from
                                        // getCell_Place fills the place column.
                                        DriverShift stDS = (DriverShift)(object)stItem;
                                        Cell cellPlace = new Cell();
                                        cellPlace.DataType = EnumCellDataType.Сustom;
                                        // The shift's driver comes from ListStaff, and the lines
                                        // below read it without a null check. A missing driver
                                        // therefore throws, and the outer catch stops the whole
                                        // rebuild, so the cleanup, sorting and selection steps are
                                        // skipped.
                                        Staff driver = ListStaff.Get().Find(stDS.DriverId);

                                        // The background depends only on the shift's own
                                        // PDASessionStatusId, because the item is the shift
                                        // itself: "" gives white, "0" RGB 255,255,128, and
                                        // anything else RGB 128,255,128.
                                        Color backColor = Color.White;
                                        switch (stDS.PDASessionStatusId)
                                        {
                                            case "":
                                                break;
                                            case "0":
                                                backColor = Color.FromArgb(255, 255, 128);
                                                break;
                                            default:
                                                backColor = Color.FromArgb(128, 255, 128);
                                                break;
                                        }
                                        cellPlace.backColor = backColor;
                                        cellPlace.foreColorSelected = backColor;
                                        // цвет состояния позывного
                                        if (driver.IsDriverLocked)
                                        {
                                            cellPlace.foreColor = Color.Red;
                                            cellPlace.foreColorSelected = Color.Red;
                                        }
                                        else
                                            if (driver.IsPDALocked)
                                        {
                                            cellPlace.foreColor = Color.Blue;
                                            cellPlace.foreColorSelected = Color.Blue;
                                        }
                                        cellPlace.sText = driver.prpCallsignName;
                                        cellPlace.sToolTip = driver.IsDriverLocked ? LocalizationStrings.CommonStrings.DRIVER + " " + LocalizationStrings.CommonStrings.LOCKED.ToLower() : driver.IsPDALocked ? LocalizationStrings.CommonStrings.PDA_LOCKED : "";

                                        string sToolTip = "";
                                        if (!string.IsNullOrEmpty(driver.PhoneMobile))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + driver.PhoneMobile;

                                        if (!string.IsNullOrEmpty(driver.PhoneMobileAlternative))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_MOBILE + " " + driver.PhoneMobileAlternative;

                                        if (!string.IsNullOrEmpty(driver.PhoneHome))
                                            sToolTip += (sToolTip.Length == 0 ? "" : " ") + LocalizationStrings.CommonStrings.PHONE_HOME + " " + driver.PhoneHome;

                                        cellPlace.sToolTip += (cellPlace.sToolTip.Length == 0 ? "" : "\r\n") + sToolTip;

                                        // This first sort value is replaced below in both
                                        // branches.
                                        long.TryParse(cellPlace.sText, out cellPlace.iSortValue);

                                        // The row colour and the order state come from the driver,
                                        // as in the driver layout.
                                        Cell cellState = driver.getCell_State();
                                        rowCurrent.DefaultCellStyle.BackColor = cellState.backColor;
                                        rowCurrent.DefaultCellStyle.SelectionForeColor = cellState.backColor;

                                        Cell cellOrderState = driver.getCell_OrderState();
                                        cellOrderState.backColor = cellState.backColor;
                                        cellOrderState.foreColorSelected = cellState.foreColorSelected;
                                        rowCurrent.Cells[App._T_Options.PW_DRIVER_ORDER_STATE_STRING].Value = cellOrderState;

                                        Cell cellPlaceTime = stDS.getCell_Place();
                                        // With oParam2 true (the no-area view), the callsign sorts
                                        // by NoAreaTime in 0.1 s units, connected drivers turn
                                        // red, and the place cell keeps its own colours. Otherwise
                                        // the callsign sorts by number and the optional office,
                                        // count, sum and city columns are filled.
                                        if (oParam2 != null && oParam2.GetType() == typeof(bool) && (bool)oParam2)
                                        {
                                            if (stDS.NoAreaTime != null)
                                            {
                                                // Example: a NoAreaTime one minute earlier than
                                                // another gives a sort value 600 lower, because
                                                // 600,000,000 ticks divided by 1,000,000 is 600.
                                                cellPlace.iSortValue = stDS.NoAreaTime.Value.Ticks / 1000000L;

                                            }
                                            else
                                            {
                                                cellPlace.iSortValue = DateTime.Now.Ticks / 1000000L;
                                            }


                                            // prpState is tested as flags: any state that includes
                                            // IsConnected turns the callsign red, whatever other
                                            // bits are set.
                                            if ((driver.prpState & EnumDriverState.IsConnected) == EnumDriverState.IsConnected)
                                            {
                                                cellPlace.foreColor = Color.Red;
                                                cellPlace.foreColorSelected = Color.Red;
                                            }

                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellPlace;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlaceTime;
                                        }
                                        else
                                        {
                                            long.TryParse(cellPlace.sText, out cellPlace.iSortValue);

                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_CALLSIGN_STRING].Value = cellPlace;
                                            cellPlaceTime.backColor = cellState.backColor;
                                            cellPlaceTime.foreColorSelected = cellState.foreColorSelected;
                                            rowCurrent.Cells[App._T_Options.PW_DRIVER_PLACE_STRING].Value = cellPlaceTime;

                                            if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_OFFICE_STRING))
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_OFFICE_STRING].Value = driver.Office == null ? "" : driver.Office.ShortName;
                                            if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING))
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING].Value = stDS.OrderCount;
                                            if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING))
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING].Value = stDS.OrderSum;
                                            if (my_dGV_ObjectList.Columns.Contains(App._T_Options.PW_DRIVER_CITY_STRING))
                                                rowCurrent.Cells[App._T_Options.PW_DRIVER_CITY_STRING].Value = string.IsNullOrEmpty(stDS.IdCity) ? "" : ListAllowableCity.Get().Find(driver.CityId)?.CityName ?? "";
                                        }
                                    }
                                    #endregion
                                    break;

                                case EnumDBObjectType.Car: // UC_ObjectsList::RefreshList + EnumDBObjectType.Car
                                    #region EnumDBObjectType.Car
                                    // The car colouring is the same as in the single-row path; the
                                    // full rebuild also marks cars with unconfirmed changes below.
                                    rowCurrent.DefaultCellStyle.BackColor = Color.White;
                                    Cell cellRegnum = new Cell();
                                    cellRegnum.DataType = EnumCellDataType.Text;
                                    cellRegnum.sText = ((Car)(object)stItem).RegnumFrendly;
                                    if (!((Car)(object)stItem).IsPublic_() && ((Car)(object)stItem).listDriver.Count == 0)
                                    {
                                        cellRegnum.backColor = Color.Red;
                                        cellRegnum.foreColor = Color.White;
                                        cellRegnum.foreColorSelected = Color.Red;
                                    }
                                    else if (((Car)(object)stItem).IsPublic_())
                                    {
                                        cellRegnum.backColor = Color.Yellow;
                                        cellRegnum.foreColorSelected = Color.Yellow;
                                    }

                                    long iSortValue;
                                    // TryParse is used here, so there is no exception path; when
                                    // parsing fails, the Cell default stays.
                                    if (long.TryParse(App._T_Options.LeaveNumerals(cellRegnum.sText), out iSortValue))
                                        cellRegnum.iSortValue = iSortValue;

                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_STRING].Value = cellRegnum;
                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_BRAND_STRING].Value = ((Car)(object)stItem).Brand == null ? "" : ((Car)(object)stItem).Brand.Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((Car)(object)stItem).Model == null ? "" : ((Car)(object)stItem).Model.NameFrendly;
                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_COLOR_STRING].Value = ((Car)(object)stItem).Color == null ? "" : ((Car)(object)stItem).Color.NameFrendly;

                                    // This is an exact type check, so a subclass of Staff in
                                    // oParam1 would not fill the flags here, whereas the
                                    // single-row path uses is.
                                    if (oParam1 != null && oParam1.GetType() == typeof(Staff))
                                    {
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_IS_DEFAULT_STRING].Value = ((Staff)oParam1).sCarId == ((Car)(object)stItem).Id;
                                        rowCurrent.Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = ((Staff)oParam1).Id == ((Car)(object)stItem).OwnerId;
                                    }

                                    // Unconfirmed changes turn the whole row and the plate cell
                                    // light salmon, replacing the red or yellow plate colour. The
                                    // plate cell is assigned again after its colours change.
                                    if (((Car)(object)stItem).IsHasUnconfirmedChanges)
                                    {
                                        rowCurrent.DefaultCellStyle.BackColor = Color.LightSalmon;
                                        cellRegnum.backColor = Color.LightSalmon;
                                        cellRegnum.foreColorSelected = Color.LightSalmon;
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_STRING].Value = cellRegnum;
                                    }
                                    #endregion
                                    
                                    break;

                                case EnumDBObjectType.Office: // UC_ObjectsList::RefreshList + EnumDBObjectType.Office
                                    #region EnumDBObjectType.Office
                                    // Same priority-parity shading as in the single-row path: an
                                    // even priority gives light gray, and an odd or null priority
                                    // gives the grid default.
                                    rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Office)(object)stItem).Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_PRIORITY_STRING].Value = ((Office)(object)stItem).Priority;
                                    int iOfficeSortAscending = 1;
                                    if (((Office)(object)stItem).Priority != null)
                                        Math.DivRem((int)((Office)(object)stItem).Priority, 2, out iOfficeSortAscending);

                                    if (iOfficeSortAscending == 0)
                                        rowCurrent.DefaultCellStyle.BackColor = Color.LightGray;
                                    else
                                        rowCurrent.DefaultCellStyle.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                    #endregion
                                    break;

                                case EnumDBObjectType.CallOffice: // UC_ObjectsList::RefreshList + EnumDBObjectType.CallOffice
                                    #region EnumDBObjectType.CallOffice
                                    rowCurrent.Cells[App._T_Options.PR_CN_CALL_OFFICE_STRING].Value = ((Office)(object)stItem).Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING].Value = ((Office)(object)stItem).CallPriority;
                                    #endregion
                                    break;

                                case EnumDBObjectType.AddressQuick: // UC_ObjectsList::RefreshList + EnumDBObjectType.AddressQuick
                                    #region EnumDBObjectType.AddressQuick
                                    // The full rebuild also puts the address Comment into the name
                                    // cell's tooltip.
                                    rowCurrent.Cells[App._T_Options.PR_CN_ADDRESS_QUICK_STRING].Value = ((QuickAddress)(object)stItem).Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_ADDRESS_QUICK_STRING].ToolTipText = ((QuickAddress)(object)stItem).Comment;

                                    rowCurrent.Cells[App._T_Options.PR_CN_ADDRESS_QUICK_ADDRESS].Value = ((QuickAddress)(object)stItem).FullAddress2(((QuickAddress)(object)stItem).MainSettlementId);
                                    if (((QuickAddress)(object)stItem).IsLocal)
                                        rowCurrent.DefaultCellStyle.BackColor = Color.LightGreen;

                                    if (((QuickAddress)(object)stItem).IsBannedByOrg((string)this.oParam3))
                                    {
                                        rowCurrent.DefaultCellStyle.ForeColor = Color.Gray;
                                        rowCurrent.DefaultCellStyle.SelectionForeColor = Color.LightGray;
                                    }
                                    else
                                    {
                                        rowCurrent.DefaultCellStyle.ForeColor = my_dGV_ObjectList.DefaultCellStyle.ForeColor;
                                        rowCurrent.DefaultCellStyle.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                    }
                                    #endregion
                                    break;

                                case EnumDBObjectType.Contractor: // UC_ObjectsList::RefreshList + EnumDBObjectType.Contractor
                                    #region EnumDBObjectType.Contractor
                                    rowCurrent.Cells[App._T_Options.PR_CN_CONTRACTOR_STRING].Value = ((Contractor)(object)stItem).Name;
                                    if (((Contractor)(object)stItem).Service != null)
                                    {
                                        // Scratch Order again: only ServiceImageType is read from
                                        // it, to choose the image.
                                        var stOrder = new Order();
                                        stOrder.ServiceType = ((Contractor)(object)stItem).Service.ServiceType;

                                        Cell cellServiceType = new Cell();
                                        cellServiceType.DataType = EnumCellDataType.Image;
                                        cellServiceType.Image = App._T_Options.get_ServiceImage(stOrder.ServiceImageType);
                                        rowCurrent.Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = cellServiceType;
                                    }
                                    else
                                    {
                                        rowCurrent.Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = null;
                                    }
                                    #endregion
                                    break;

                                case EnumDBObjectType.ContractorPhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.ContractorPhone
                                    #region EnumDBObjectType.ContractorPhone
                                    rowCurrent.Cells[App._T_Options.PR_CN_PHONE_STRING].Value = ((ContractorPhone)(object)stItem).NumberFrendly;
                                    if (((ContractorPhone)(object)stItem).LockDate != null)
                                    {
                                        rowCurrent.Cells[App._T_Options.PR_CN_PHONE_STRING].Style.BackColor = Color.Red;
                                        rowCurrent.Cells[App._T_Options.PR_CN_PHONE_STRING].Style.SelectionForeColor = Color.Red;
                                    }

                                    rowCurrent.Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_NAME].Value = ((ContractorPhone)(object)stItem).FullName;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE].Value = ((ContractorPhone)(object)stItem).BirthDate;
                                    #endregion
                                    break;

                                case EnumDBObjectType.OfficePhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.OfficePhone
                                    #region EnumDBObjectType.OfficePhone
                                    {
                                        // Office phones use fixed column indices: 1 holds the city
                                        // name, 2 the referer number, 3 the ref code and 4 the ref
                                        // link, the last shown underlined in midnight blue. The
                                        // city is always written; the other three only when the
                                        // organisation's "1185" flag is on.
                                        try
                                        {
                                            rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_PHONE_STRING].Value = ((OfficePhone)(object)stItem).NumberFrendly;

                                            OfficePhone off_Phone = (OfficePhone)stItem;
                                            var id_Office = off_Phone.Office;
                                            var id_City = off_Phone.IdCity;
                                            Town town = ListTown.Get().Find(id_City);

                                            // When the flag differs from _isEnableRef2_0,
                                            // _Init_List is called before cells 1 to 4 are
                                            // written. Any exception, for example from a null
                                            // Office, is logged, and the row keeps what was
                                            // written before it.
                                            bool isconfEnable = ListOrgConfParam.IsEnableConfig("1185", id_Office.OrganizationId);
                                            if (_isEnableRef2_0 != isconfEnable)
                                            {
                                                _isEnableRef2_0 = isconfEnable;
                                                _Init_List();
                                            }

                                            // ListTown is searched by the phone's IdCity. When
                                            // nothing is found, the null-conditional writes null
                                            // into column 1.
                                            rowCurrent.Cells[1].Value = town?.CityName;

                                            if (isconfEnable)
                                            {
                                                DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                                                dataGridViewCellStyle.Font = new Font(this.my_dGV_ObjectList.Font.FontFamily, this.my_dGV_ObjectList.Font.Size, FontStyle.Underline);
                                                dataGridViewCellStyle.ForeColor = Color.MidnightBlue;

                                                // The referer cell is assigned only when
                                                // NumberFrendlyReferer has text.
                                                if (!string.IsNullOrEmpty(off_Phone.NumberFrendlyReferer))
                                                    rowCurrent.Cells[2].Value = off_Phone.NumberFrendlyReferer;

                                                rowCurrent.Cells[4].Style.ApplyStyle(dataGridViewCellStyle);
                                                rowCurrent.Cells[3].Value = off_Phone.RefCode;
                                                rowCurrent.Cells[4].Value = off_Phone.RefLink;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            string mes = ex.Message;
                                            Global.Logger.MessageError(mes);
                                        }
                                    }
                                    #endregion
                                    break;

                                case EnumDBObjectType.OrganizationPhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.OrganizationPhone
                                    #region EnumDBObjectType.OrganizationPhone
                                    rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_PHONE_STRING].Value = ((_ST_OrganizationPhone)(object)stItem).NumberFrendly;
                                    #endregion
                                    break;

                                case EnumDBObjectType.Organization: // UC_ObjectsList::RefreshList + EnumDBObjectType.Organization
                                    #region EnumDBObjectType.Organization
                                    {
                                        // Organisation rows in the full rebuild follow the
                                        // single-row rules: the city comes from oParam1 or
                                        // oParam4, a restriction turns the name brown,
                                        // IsOrgRestricted turns cells red, and auto organisations
                                        // show cost and delay.
                                        Organization org = (Organization)(object)stItem;
                                        rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Value = org?.Name;
                                        OrgBuyOrderParam orgBuyOrderParam = null;
                                        if (oParam1 != null || oParam3 != null)
                                        {
                                            if (!(oParam1 is List<City>))
                                            {

                                                orgBuyOrderParam = org.GetOrgBuyOrderParamByCity(oParam1 as string);

                                                bool restricted = false;
                                                if (org.IsAuto)
                                                {
                                                    foreach (OrgTradeParameter curInterParam in org.InterParam)
                                                    {
                                                        if (curInterParam.OrganizationId == (string)oParam3 && curInterParam.ParamId == App._ST_OrgTradeParameter.c_exchangeFullAccess)
                                                        {
                                                            restricted = curInterParam.ParamValue.ToLower() == "false";
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (restricted)
                                                {
                                                    rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = _ST_OL_Color.Brown;
                                                    rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = _ST_OL_Color.Brown;
                                                }
                                                else
                                                {
                                                    rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                                    rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            orgBuyOrderParam = org.GetOrgBuyOrderParamByCity(oParam4 as string);
                                            rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_CITY].Value = org.Settlement;
                                        }

                                        if (orgBuyOrderParam != null)
                                        {
                                            if (orgBuyOrderParam.IsOrgRestricted)
                                            {
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.ForeColor = Color.Red;
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = Color.Red;

                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Style.SelectionForeColor = Color.Red;
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Style.ForeColor = Color.Red;

                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Style.SelectionForeColor = Color.Red;
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Style.ForeColor = Color.Red;

                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Style.SelectionForeColor = Color.Red;
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Style.ForeColor = Color.Red;
                                            }

                                            if (org.IsAuto)
                                            {
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Value = orgBuyOrderParam.CostPercents;
                                                rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Value = orgBuyOrderParam.DelaySeconds;
                                            }
                                        }

                                        // c 6.0.1.71 тарифы добавились организации, из централизованной таблице теперь не берем
                                        if (VersionControl.CYVADEX_6171.IsNotValid() && org.IsAuto)
                                        {
                                            rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Value = org.BuyOrderParam.CostPercents;
                                            rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Value = org.BuyOrderParam.DelaySeconds;
                                        }

                                        rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Value = org.Callsign;
                                        // Double tariff is applied after the restriction colours.
                                        // It sets only the row's default style, so the red and
                                        // brown cell styles stay visible.
                                        PaintDGVRowForDoubleTariff(org, rowCurrent);

                                        rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].ToolTipText = LocalizationStrings.ControlsStrings.ORGANIZATION_ORDER_BUY_TARIFF_DELAY_TOOLTIP;
                                        rowCurrent.Cells[App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].ToolTipText = LocalizationStrings.ControlsStrings.ORGANIZATION_ORDER_BUY_COST_TOOLTIP;
                                    }
                                    #endregion
                                    break;

                                case EnumDBObjectType.UserShift: // UC_ObjectsList::RefreshList + EnumDBObjectType.UserShift
                                    #region EnumDBObjectType.UserShift
                                    // In the full rebuild, user shifts also fill the organisation
                                    // and city columns from Office.Organization; the single-row
                                    // update does not write these.
                                    var stUS = (_ST_UserShift)(object)stItem;

                                    Cell cellOfficeShort = new Cell();
                                    cellOfficeShort.DataType = EnumCellDataType.Text;
                                    cellOfficeShort.sText = stUS.OfficeShortName;
                                    cellOfficeShort.sToolTip = stUS.OfficeName;
                                    rowCurrent.Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = cellOfficeShort;

                                    Cell cellUserRole = new Cell();
                                    cellUserRole.DataType = EnumCellDataType.Text;
                                    cellUserRole.sToolTip = stUS.RoleName;
                                    if (cellUserRole.sToolTip.Length > 0)
                                    {
                                        cellUserRole.sText = cellUserRole.sToolTip.Substring(0, 1);
                                    }

                                    if (stUS.UserShiftStatus == _ET_UserShiftStatus.Away)
                                    {
                                        rowCurrent.DefaultCellStyle.BackColor = Color.Yellow;
                                        rowCurrent.DefaultCellStyle.SelectionForeColor = Color.Yellow;
                                    }
                                    else
                                    {
                                        rowCurrent.DefaultCellStyle.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                        rowCurrent.DefaultCellStyle.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                    }

                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Value = cellUserRole;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_STRING].Value = stUS.UserName;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_PHONE_STRING].Value = stUS.PhoneNumber;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_ORGANIZATION_STRING].Value = stUS.Office.Organization.Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_CITY_STRING].Value = stUS.Office.Organization.City.CityName;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING].Value = stUS.SoftwareVersion;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING].Value = stUS.IPAddress;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_STATUS_STRING].Value = stUS.UserShiftStatusString;
                                    rowCurrent.Cells[App._T_Options.PR_CN_USER_SHIFT_STATUS_STRING].ToolTipText = stUS.UserShiftStatusStringWithTime;
                                    #endregion
                                    break;

                                case EnumDBObjectType.PeriodPaymentInstance: // UC_ObjectsList::RefreshList + EnumDBObjectType.PeriodPaymentInstance
                                    #region EnumDBObjectType.PeriodPaymentInstance
                                    // Same columns as in the single-row path. The name is guarded
                                    // against a null PeriodPayment, and the remaining columns read
                                    // it directly.
                                    PeriodPaymentInstance stPeriodPaymentInstance = (PeriodPaymentInstance)(object)stItem;
                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME].Value = (stPeriodPaymentInstance.PeriodPayment == null) ? "" : stPeriodPaymentInstance.PeriodPayment.Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPaymentInstance.PeriodPayment.PeriodUnit.ToString();
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPaymentInstance.PeriodPayment.IsPrepayment;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPaymentInstance.PeriodPayment.IsFixedSum;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPaymentInstance.PeriodPayment.PaySum;
                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE].Value = stPeriodPaymentInstance.BeginDate.HasValue ? stPeriodPaymentInstance.BeginDate.Value.ToShortDateString() : null;
                                    rowCurrent.Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE].Value = stPeriodPaymentInstance.EndDate.HasValue ? stPeriodPaymentInstance.EndDate.Value.ToShortDateString() : null;
                                    #endregion
                                    break;

                                case EnumDBObjectType.PeriodPayment: // UC_ObjectsList::RefreshList + EnumDBObjectType.PeriodPayment
                                    #region EnumDBObjectType.PeriodPayment
                                    PeriodPayment stPeriodPayment = (PeriodPayment)(object)stItem;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_NAME].Value = stPeriodPayment.Name;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPayment.PeriodUnit.ToString();
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPayment.IsPrepayment;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPayment.IsFixedSum;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPayment.PaySum;
                                    rowCurrent.Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_START_DATE].Value = stPeriodPayment.StartDate.HasValue ? stPeriodPayment.StartDate.Value.ToShortDateString() : null;
                                    #endregion
                                    break;

                                case EnumDBObjectType.CarModel: // UC_ObjectsList::RefreshList + EnumDBObjectType.CarModel
                                    #region EnumDBObjectType.CarModel
                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((CarModel)(object)stItem).NameFrendly;
                                    // The class text is computed before the colour is chosen and
                                    // written after it. CarClassSource 0 gives white; any other
                                    // source gives light green.
                                    string carClass = ListCarClass.CarClassToString(((CarModel)(object)stItem).CarClassId);

                                    if (((CarModel)(object)stItem).CarClassSource == 0)
                                    {
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.White;
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.LightGreen;
                                        rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.LightGreen;
                                    }

                                    rowCurrent.Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Value = carClass;
                                    #endregion
                                    break;

                                default:
                                    break;
                            }

                            // Apply filtering
                            rowCurrent.Tag = stItem.CopyOf();
                            sw_r.Stop();

                            // Each listFilter entry compares one column's cell value with oValue.
                            // Both null match; one null and the other not is a mismatch; otherwise
                            // the upper-cased ToString texts are compared. Example: oValue "abc"
                            // matches cell "ABC", but oValue "abc" with a null cell hides the row.
                            // Filters on columns the grid lacks are ignored.
                            bool FilteredRow = false;
                            foreach (App.DataGridViewFilter dataGridViewFilter in this.listFilter)
                            {
                                if (my_dGV_ObjectList.Columns.Contains(dataGridViewFilter.sColumnName) &&
                                    (((dataGridViewFilter.oValue == null || my_dGV_ObjectList[dataGridViewFilter.sColumnName, iRowAdded].Value == null) && dataGridViewFilter.oValue != my_dGV_ObjectList[dataGridViewFilter.sColumnName, iRowAdded].Value)
                                     || (dataGridViewFilter.oValue != null && my_dGV_ObjectList[dataGridViewFilter.sColumnName, iRowAdded].Value != null &&
                                         dataGridViewFilter.oValue.ToString().ToUpper() != my_dGV_ObjectList[dataGridViewFilter.sColumnName, iRowAdded].Value.ToString().ToUpper())))
                                {
                                    FilteredRow = true; // словили совпадение по фильтру  
                                    break;
                                }
                            }
                            // A hidden row still counts as processed and stays in the grid until
                            // the listFilter pass at the end of the method removes it.
                            rowCurrent.Visible = !FilteredRow;
                        }

                        // The cleanup runs from the last row down, so RemoveAt never shifts a row
                        // that has not been visited yet. Example: the grid had Ids 1, 2 and 3 and
                        // the kept items are 1 and 3, so row 2 is removed.
                        for (int i = my_dGV_ObjectList.Rows.Count - 1; i >= 0; i--)
                        {
                            if (my_dGV_ObjectList.Rows[i].Tag == null)
                            {
                                my_dGV_ObjectList.Rows.RemoveAt(i);
                                continue;
                            }

                            // Dropped items never added their Id, so this is where a filter's
                            // continue actually removes the row. IndexOf makes each check a linear
                            // search of listProcessed.
                            if (-1 == listProcessed.IndexOf(((EST_BASE)my_dGV_ObjectList.Rows[i].Tag).Id))
                            {
                                my_dGV_ObjectList.Rows.RemoveAt(i);
                            }
                        }

                        // New rows are appended at the end, so the current sort column and
                        // direction are applied again to put them in place.
                        switch (my_dGV_ObjectList.SortOrder)
                        {
                            case SortOrder.None:
                                break;
                            case SortOrder.Ascending:
                                my_dGV_ObjectList.Sort(my_dGV_ObjectList.SortedColumn, ListSortDirection.Ascending);
                                break;
                            case SortOrder.Descending:
                                my_dGV_ObjectList.Sort(my_dGV_ObjectList.SortedColumn, ListSortDirection.Descending);
                                break;
                        }

                        int position = -1;
                        // At least one column must be visible, because First finds no column
                        // otherwise and throws. Selection uses this column, not column 0, so a
                        // hidden first column never holds the selected cell. (Mono's
                        // GetFirstColumn always returns null, so the first visible column by
                        // display order is looked up here.)
                        int firstColumnVisible = my_dGV_ObjectList.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First().Index;

                        #region пытаемся выделить выделенный ранее объект
                        if (_stBase != null)
                        {
                            // Looks for the caller's object among visible rows. Each visited row
                            // has the selection on its first visible column cleared before the
                            // comparison, up to and including the match.
                            for (int row = 0; row < my_dGV_ObjectList.Rows.Count; row++)
                            {
                                if (my_dGV_ObjectList.Rows[row].Visible)
                                {
                                    // сбрасываем выделение
                                    my_dGV_ObjectList.Rows[row].Cells[firstColumnVisible].Selected = false;

                                    if (((EST_BASE)my_dGV_ObjectList.Rows[row].Tag).Id == _stBase.Id)
                                    {
                                        position = row;
                                        // The Tag becomes a copy of the caller's object, so the
                                        // reselected row carries the caller's latest data even if
                                        // the row was skipped above as unchanged.
                                        my_dGV_ObjectList.Rows[row].Tag = _stBase.CopyOf();
                                        this.stCurObject = (EST_BASE)my_dGV_ObjectList.Rows[row].Tag;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion

                        listBase.Clear();

                        if (position == -1)
                        {
                            #region пытаемся выделить подходящий объект первым среди возможных
                            // Auto-select takes the first visible row in the current sort order and
                            // raises _SelectionChanged with its object, or with null when no row is
                            // visible. With _AutoSelect off and no match, no event is raised and
                            // stCurObject keeps its old value.
                            if (_AutoSelect)
                            {
                                position = my_dGV_ObjectList.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                                if (position >= 0)
                                {
                                    this.stCurObject = (EST_BASE)my_dGV_ObjectList.Rows[position].Tag;
                                    Debug(5, "exec RefreshItem 1 stCurObject.GetHashCode() = " + ((EST_BASE)stCurObject).GetHashCode());
                                    my_dGV_ObjectList.Rows[position].Cells[firstColumnVisible].Selected = true;
                                    this._SelectionChanged?.Invoke(stCurObject);
                                }
                                else
                                {
                                    Debug(5, "exec RefreshItem 2 stCurObject = null");
                                    this._SelectionChanged?.Invoke(null);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // The matched row is selected again, and _SelectionChanged is raised
                            // with the copied object even if that row was already selected before
                            // the refresh.
                            my_dGV_ObjectList.Rows[position].Cells[firstColumnVisible].Selected = true;

                            this._SelectionChanged?.Invoke(stCurObject);
                        }
                        #endregion
                        break;

                    default:
                        #region перерисовка только указанного объекта
                        // The row written is whatever row is selected, whatever its Tag holds, and
                        // the Tag is not replaced. With no selected row, SelectedRows[0] throws
                        // and the outer catch logs it. Types without a case here, such as Driver,
                        // DriverShift or UserShift, change nothing.
                        switch (this._Type)
                        {
                            case EnumDBObjectType.Staff: // UC_ObjectsList::RefreshList + EnumDBObjectType.Staff
                                // For staff, this path writes only the full name.
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_STAFF_STRING].Value = ((Staff)(object)_stBase).prpFullName;
                                break;

                            case EnumDBObjectType.Car: // UC_ObjectsList::RefreshList + EnumDBObjectType.Car
                                #region EnumDBObjectType.Car
                                Cell cellRegnum = new Cell();
                                cellRegnum.DataType = EnumCellDataType.Text;
                                cellRegnum.sText = ((Car)(object)_stBase).RegnumFrendly;
                                if (!((Car)(object)_stBase).IsPublic_() && ((Car)(object)_stBase).listDriver.Count == 0)
                                {
                                    cellRegnum.backColor = Color.Red;
                                    cellRegnum.foreColor = Color.White;
                                    cellRegnum.foreColorSelected = Color.Red;
                                }
                                else if (((Car)(object)_stBase).IsPublic_())
                                {
                                    cellRegnum.backColor = Color.Yellow;
                                    cellRegnum.foreColorSelected = Color.Yellow;
                                }

                                // A text that does not parse as a whole number throws here. The
                                // catch writes the message to the console, and iSortValue keeps
                                // the Cell default.
                                try
                                {
                                    cellRegnum.iSortValue = Convert.ToInt64(App._T_Options.LeaveNumerals(cellRegnum.sText));
                                }
                                catch (Exception exception) { Console.WriteLine("EST.UC_ObjectList::RefreshList::18[" + exception.Message + "]"); }

                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_STRING].Value = cellRegnum;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_BRAND_STRING].Value = ((Car)(object)_stBase).Brand.Name;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((Car)(object)_stBase).Model.NameFrendly;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_COLOR_STRING].Value = ((Car)(object)_stBase).Color.NameFrendly;


                                // With a Staff in oParam1, the default-car and owner flags are
                                // refreshed as well.
                                if (oParam1 is Staff)
                                {
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_IS_DEFAULT_STRING].Value = ((Staff)oParam1).sCarId == ((Car)(object)_stBase).Id;
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_STAFF_IS_OWNER_STRING].Value = ((Staff)oParam1).Id == ((Car)(object)_stBase).OwnerId;
                                }
                                #endregion
                                break;

                            case EnumDBObjectType.Office: // UC_ObjectsList::RefreshList + EnumDBObjectType.Office
                                #region EnumDBObjectType.Office
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_OFFICE_STRING].Value = ((Office)(object)_stBase).Name;
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_OFFICE_PRIORITY_STRING].Value = ((Office)(object)_stBase).Priority;
                                int iOfficeSortAscending = 1;
                                // Same parity rule as above. Example: priority 0 gives remainder
                                // 0, so that row is shaded gray too.
                                if (((Office)(object)_stBase).Priority != null)
                                    Math.DivRem((int)((Office)(object)_stBase).Priority, 2, out iOfficeSortAscending);

                                if (iOfficeSortAscending == 0)
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.BackColor = Color.LightGray;
                                else
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                #endregion
                                break;

                            case EnumDBObjectType.CallOffice: // UC_ObjectsList::RefreshList + EnumDBObjectType.CallOffice
                                #region EnumDBObjectType.CallOffice
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CALL_OFFICE_STRING].Value = ((Office)(object)_stBase).Name;
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING].Value = ((Office)(object)_stBase).CallPriority;
                                #endregion
                                break;

                            case EnumDBObjectType.AddressQuick: // UC_ObjectsList::RefreshList + EnumDBObjectType.AddressQuick
                                #region EnumDBObjectType.AddressQuick
                                // This path also refreshes the Comment tooltip on the address name
                                // cell.
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ADDRESS_QUICK_STRING].Value = ((QuickAddress)(object)_stBase).Name;
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ADDRESS_QUICK_STRING].ToolTipText = ((QuickAddress)(object)_stBase).Comment;

                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ADDRESS_QUICK_ADDRESS].Value = ((QuickAddress)(object)_stBase).FullAddress2(((QuickAddress)(object)_stBase).MainSettlementId);
                                if (((QuickAddress)(object)_stBase).IsLocal)
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.BackColor = Color.LightGreen;

                                if (((QuickAddress)(object)_stBase).IsBannedByOrg((string)this.oParam3))
                                {
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Gray;
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.LightGray;
                                }
                                else
                                {
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.ForeColor = my_dGV_ObjectList.DefaultCellStyle.ForeColor;
                                    my_dGV_ObjectList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                }
                                #endregion
                                break;

                            case EnumDBObjectType.Contractor: // UC_ObjectsList::RefreshList + EnumDBObjectType.Contractor
                                #region EnumDBObjectType.Contractor
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CONTRACTOR_STRING].Value = ((Contractor)(object)_stBase).Name;
                                if (((Contractor)(object)_stBase).Service != null)
                                {
                                    var stOrder = new Order();
                                    stOrder.ServiceType = ((Contractor)(object)_stBase).Service.ServiceType;

                                    Cell cellServiceType = new Cell();
                                    cellServiceType.DataType = EnumCellDataType.Image;
                                    cellServiceType.Image = App._T_Options.get_ServiceImage(stOrder.ServiceImageType);
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = cellServiceType;
                                }
                                else
                                {
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CONTRACTOR_SERVICE].Value = null;
                                }
                                #endregion
                                break;

                            case EnumDBObjectType.ContractorPhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.ContractorPhone
                                #region EnumDBObjectType.ContractorPhone
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PHONE_STRING].Value = ((ContractorPhone)(object)_stBase).NumberFrendly;


                                if (((ContractorPhone)(object)_stBase).LockDate != null)
                                {
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PHONE_STRING].Style.BackColor = Color.Red;
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PHONE_STRING].Style.SelectionForeColor = Color.Red;
                                }

                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_NAME].Value = ((ContractorPhone)(object)_stBase).FullName;
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE].Value = ((ContractorPhone)(object)_stBase).BirthDate;
                                #endregion
                                break;

                            case EnumDBObjectType.OfficePhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.OfficePhone
                                #region EnumDBObjectType.OfficePhone
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_OFFICE_PHONE_STRING].Value = ((OfficePhone)(object)_stBase).NumberFrendly;
                                #endregion
                                break;

                            case EnumDBObjectType.OrganizationPhone: // UC_ObjectsList::RefreshList + EnumDBObjectType.OrganizationPhone
                                #region EnumDBObjectType.OrganizationPhone
                                my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_PHONE_STRING].Value = ((_ST_OrganizationPhone)(object)_stBase).NumberFrendly;
                                #endregion
                                break;

                            case EnumDBObjectType.Organization: // UC_ObjectsList::RefreshList + EnumDBObjectType.Organization
                                #region EnumDBObjectType.Organization
                                // With oParam1 or oParam3 set, the name, the brown restriction
                                // colour, the callsign and the double-tariff colour are refreshed;
                                // cost, delay and the IsOrgRestricted red are left as they were.
                                // Otherwise the name, callsign and Settlement city are written.
                                if (oParam1 != null || oParam3 != null)
                                {
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Value = ((Organization)(object)_stBase).Name;

                                    bool restricted = false;
                                    if (((Organization)(object)_stBase).IsAuto)
                                    {
                                        foreach (OrgTradeParameter curInterParam in ((Organization)(object)_stBase).InterParam)
                                        {
                                            // Same rule as above: the first InterParam entry for
                                            // organisation oParam3 with ParamId
                                            // c_exchangeFullAccess and the value "false", in any
                                            // letter case, marks the row brown.
                                            if (curInterParam.OrganizationId == (string)oParam3 && curInterParam.ParamId == App._ST_OrgTradeParameter.c_exchangeFullAccess)
                                            {
                                                restricted = curInterParam.ParamValue.ToLower() == "false";
                                                break;
                                            }
                                        }
                                    }

                                    if (restricted)
                                    {
                                        my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = _ST_OL_Color.Brown;
                                        my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = _ST_OL_Color.Brown;
                                    }
                                    else
                                    {
                                        my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.BackColor = my_dGV_ObjectList.DefaultCellStyle.BackColor;
                                        my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Style.SelectionForeColor = my_dGV_ObjectList.DefaultCellStyle.SelectionForeColor;
                                    }

                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Value = ((Organization)(object)_stBase).Callsign;
                                    // The as-cast yields null for an object that is not an
                                    // Organization, and PaintDGVRowForDoubleTariff then does
                                    // nothing.
                                    PaintDGVRowForDoubleTariff((object)_stBase as Organization, my_dGV_ObjectList.SelectedRows[0]);
                                }
                                else
                                {
                                    var org = (Organization)(object)_stBase;
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_STRING].Value = org.Name;
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_CALLSIGN].Value = org.Callsign;
                                    my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_ORGANIZATION_CITY].Value = org.Settlement;
                                    PaintDGVRowForDoubleTariff(org, my_dGV_ObjectList.SelectedRows[0]);
                                }
                                #endregion
                                break;

                            case EnumDBObjectType.PeriodPaymentInstance: // UC_ObjectsList::RefreshList + EnumDBObjectType.PeriodPaymentInstance
                                #region EnumDBObjectType.PeriodPaymentInstance
                                // Same columns as in the other two paths, written into the first
                                // selected row.
                                PeriodPaymentInstance stPeriodPaymentInstance = (PeriodPaymentInstance)(object)_stBase;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME].Value = (stPeriodPaymentInstance.PeriodPayment == null) ? "" : stPeriodPaymentInstance.PeriodPayment.Name;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPaymentInstance.PeriodPayment.PeriodUnit.ToString();
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPaymentInstance.PeriodPayment.IsPrepayment;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPaymentInstance.PeriodPayment.IsFixedSum;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPaymentInstance.PeriodPayment.PaySum;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE].Value = stPeriodPaymentInstance.BeginDate.HasValue ? stPeriodPaymentInstance.BeginDate.Value.ToShortDateString() : null;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE].Value = stPeriodPaymentInstance.EndDate.HasValue ? stPeriodPaymentInstance.EndDate.Value.ToShortDateString() : null;
                                #endregion
                                break;

                            case EnumDBObjectType.PeriodPayment: // UC_ObjectsList::RefreshList + EnumDBObjectType.PeriodPayment
                                #region EnumDBObjectType.PeriodPayment
                                PeriodPayment stPeriodPayment = (PeriodPayment)(object)_stBase;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_NAME].Value = stPeriodPayment.Name;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Value = stPeriodPayment.PeriodUnit.ToString();
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT].Value = stPeriodPayment.IsPrepayment;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM].Value = stPeriodPayment.IsFixedSum;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Value = stPeriodPayment.PaySum;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_PERIOD_PAYMENT_START_DATE].Value = stPeriodPayment.StartDate.HasValue ? stPeriodPayment.StartDate.Value.ToShortDateString() : null;
                                #endregion
                                break;

                            case EnumDBObjectType.CarModel: // UC_ObjectsList::RefreshList + EnumDBObjectType.CarModel
                                #region EnumDBObjectType.CarModel
                                // Car model name and class: CarClassSource 0 gives a white class
                                // cell, and any other source light green.
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_STRING].Value = ((CarModel)(object)_stBase).Name;
                                this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Value = ListCarClass.CarClassToString(((CarModel)(object)_stBase).CarClassId);
                                if (((CarModel)(object)_stBase).CarClassSource == 0)
                                {
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.White;
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.Black;
                                }
                                else
                                {
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.BackColor = Color.LightGreen;
                                    this.my_dGV_ObjectList.SelectedRows[0].Cells[App._T_Options.PR_CN_CAR_MODEL_CAR_CLASS].Style.SelectionForeColor = Color.LightGreen;
                                }
                                #endregion
                                break;

                            default:
                                break;
                        }
                        #endregion
                        break;
                }

                // Runs after every action type. Rows are walked from the last one down so RemoveAt
                // doesn't skip rows, and the break stops testing further filters on a row already
                // removed. A removed row comes back only when a later Refresh adds a new row for
                // its object.
                if (listFilter.Count > 0)    // Если есть фильтра, тч применяем их
                {
                    for (int i = my_dGV_ObjectList.Rows.Count - 1; i >= 0; i--)    // По количеству отображенных объемов
                    {
                        foreach (App.DataGridViewFilter dataGridViewFilter in this.listFilter)
                        {
                            // Same test as the per-row filter in the Refresh path: both null
                            // match, one null is a mismatch, and otherwise the upper-cased texts
                            // are compared.
                            if (my_dGV_ObjectList.Columns.Contains(dataGridViewFilter.sColumnName) &&
                                (((dataGridViewFilter.oValue == null || my_dGV_ObjectList[dataGridViewFilter.sColumnName, i].Value == null) && dataGridViewFilter.oValue != my_dGV_ObjectList[dataGridViewFilter.sColumnName, i].Value)
                                 || (dataGridViewFilter.oValue != null && my_dGV_ObjectList[dataGridViewFilter.sColumnName, i].Value != null &&
                                     dataGridViewFilter.oValue.ToString().ToUpper() != my_dGV_ObjectList[dataGridViewFilter.sColumnName, i].Value.ToString().ToUpper())))
                            {
                                my_dGV_ObjectList.Rows.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The log line carries _Type and the action, so failures of different list types
                // and paths can be told apart, followed by the stack trace.
                Global.Logger.MessageError("UC_ObjectList::RefreshItem(ET_ActionType,EST_BASE,bool)::<" + this._Type + " " + _oActionType + " " + exception.Message + ">\n" + exception.StackTrace);
            }
            finally
            {
                stopwatch.Stop();
                // Math.Round rounds half to even by default: 1.4 s logs 1, 1.5 s logs 2, 2.5 s
                // logs 2, and a call of half a second or less logs 0.
                double sec = Math.Round(stopwatch.Elapsed.TotalSeconds);
                Global.Logger.Message(
                    EnumLogType.Debug, 
                    $"{_oActionType} объектов {_Type} занял {sec} сек"
                );

                // The splash closes and the guard clears even after an exception, so the next call
                // to _Refresh can run.
                CYVADEX.App.SplasherAction.Close();
                bRefresh = false;
            }
        }

        // An organization working under the double tariff gets its row in blue, the colour the
        // main window's double-tariff label flashes in.
        private void PaintDGVRowForDoubleTariff(Organization org, DataGridViewRow row)
        {
            // The method only ever sets blue; a row whose organisation is not double-tariff keeps
            // whatever fore colours it already had. The chained assignment gives ForeColor and
            // SelectionForeColor the same blue, and cell-level styles such as the red of a
            // restricted organisation still take precedence.
            if (org != null && row != null && org.IsDoubleTariff)
                row.DefaultCellStyle.ForeColor = row.DefaultCellStyle.SelectionForeColor = Color.Blue;
        }
    }
}
