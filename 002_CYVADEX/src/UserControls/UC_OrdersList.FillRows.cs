/*
 * Keeps one order's grid row in step with the order's current data, in two layouts: one for the
 * per-driver list and one for the list that uses the external filter. For every column, a fresh
 * Cell is built from the order, the current time and the office settings, and is then compared
 * against the Cell already stored in that row column. The stored Cell is replaced or updated only
 * when the two differ. A Cell that is stored as the value becomes owned by the grid, while every
 * Cell that ends up unused is disposed. Addresses use the current office's SettlementId and dates
 * use its city's TimeZoneOffset. Last, a background colour is picked from the order status and
 * elapsed times and is set on the whole row.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using CYVADEX.Core.Interfaces;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using System.Drawing;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        /// <summary>
        /// Fills the countdown, origin, destination, office, callsign, status and state columns for
        /// one order. The status column also gets a sort rank here so that the grid can order rows
        /// by status.
        /// </summary>
        public void FillRow_AllByDriver(cyvadex.core.Data.Order stOrder, DateTime _dtNow, _ST_OL_OrderStatus stOLStatus, OfficeDelay stOfficeDelay, DataGridViewRow row)
        {
            // One variable is reused for each column in turn. Each Cell it holds is either handed
            // to the row or disposed before the next Cell is assigned.
            Cell currentCell;
            // The countdown column is refreshed only when the order passes the All list check for
            // this time and office delay. If it does not, the countdown column keeps whatever
            // value it already had.
            if (IsOrderBelongsToList(stOrder, _ET_OrderListType.All, null, null, _dtNow, stOfficeDelay))
            {
                currentCell = getCell_CountDown(stOrder, _dtNow, stOLStatus, stOfficeDelay);
                // CheckVisualEquals is called with the Cell currently in the row, before the
                // Equals test decides whether anything must be written.
                currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value);
                if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value))
                {
                    // An empty column takes the new Cell itself, so that Cell must not be
                    // disposed. Otherwise the stored Cell copies the new one in place, its tooltip
                    // is refreshed, and the temporary Cell is released.
                    if (row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value == null)
                        row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value = currentCell;
                    else
                    {
                        ((Cell)row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).CopyOf(currentCell);
                        row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).sToolTip;
                        // The grid keeps its own Cell after CopyOf, so the temporary Cell is no
                        // longer referenced and is disposed.
                        currentCell.Dispose();
                    }
                }
                else
                {
                    // The Cells are equal, so nothing in the row changes and the fresh Cell is
                    // discarded.
                    currentCell.Dispose();
                }
            }

            // getCell_Address supplies the styling, but its text is overwritten below with the
            // origin address. A plain Text type is promoted to Address, and any other type it
            // returned is kept.
            currentCell = getCell_Address(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            if (currentCell.DataType == EnumCellDataType.Text)
                currentCell.DataType = EnumCellDataType.Address;

            // The display text and the sort text both come from AddressFrom relative to the
            // current office's settlement, so sorting uses its own key rather than the displayed
            // string.
            currentCell.sText = stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.sTextForSort = stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);

            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            // The destination cell joins AddressTo with every extra route address, using "; "
            // between them. For example, AddressTo "A" with extra addresses "B" and "C" gives "A;
            // B; C". An empty OrderAddressList leaves only "A".
            currentCell = new Cell();
            currentCell.DataType = EnumCellDataType.Address;
            currentCell.sText = stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.sTextForSort = stOrder.AddressTo.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);

            foreach (var ad in stOrder.OrderAddressList)
            {
                // The display text and the sort text are extended in parallel, so they stay
                // aligned point by point.
                currentCell.sText += "; " + ad.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
                currentCell.sTextForSort += "; " + ad.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            }

            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value);

            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            // The office column has no time dependence, so its Cell is built from the order alone.
            currentCell = getCell_Office(stOrder);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value);
            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            // The callsign Cell depends on the control's own OrderListType, not on a parameter of
            // this method.
            currentCell = getCell_Callsign(stOrder, _dtNow, OrderListType);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value);
            if (!currentCell.Equals(row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
                    row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            // The status and state Cells are created before the switch because the switch writes
            // the status sort value. They are merged into the row only after the switch.
            var orderStatus = getCell_OrderStatus(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            var orderState = getCell_OrderState(stOrder, _dtNow, stOLStatus, stOfficeDelay);

            // White is the colour for any status and timing that no rule below recolours.
            var rowColor = Color.White;

            // The status sort ranks are: arrived 0, accepted 1, accepted by external system 2, car
            // approved 3, car assigned 4. In-work orders use their remaining minutes, and every
            // other status uses int.MaxValue so it sorts last.
            switch (stOrder.Status)
            {
                case EnumOrderStatus.Accepted_0:
                    orderStatus.iSortValue = (long)1;
                    // The row turns NavajoWhite once the remaining time is no longer positive. For
                    // example, 0.5 minutes left stays White, while 0 or -2 minutes gives
                    // NavajoWhite.
                    rowColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.CarAssigned_3:
                    orderStatus.iSortValue = (long)4;
                    rowColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.CarAppoved_4:
                    orderStatus.iSortValue = (long)3;
                    // An advance order that still has time left is White, and the break leaves the
                    // whole switch. All other approved orders fall through to the elapsed-time
                    // rule.
                    if (stOrder.IsAdvance)
                        if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                        {
                            rowColor = Color.White;
                            break;
                        }
                    // The test is strictly more than 10 minutes since the last status change. So
                    // exactly 10 minutes stays White and 10.5 minutes gives PapayaWhip.
                    rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes > 10 ? Color.PapayaWhip : Color.White;
                    break;
                case EnumOrderStatus.ExternalSystemAccepted_10:
                    orderStatus.iSortValue = (long)2;
                    if (stOrder.IsAdvance)
                    {
                        if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                            rowColor = Color.White;
                        else
                        {
                            // The two steps work as thresholds, and the second one overrides the
                            // first. For example, 7 minutes gives White, 9 gives Khaki, and 10 or
                            // more gives PapayaWhip.
                            rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                            rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 10 ? Color.PapayaWhip : rowColor;
                        }
                    }
                    else
                    {
                        // A non-advance order goes straight to the same 8 and 10 minute
                        // thresholds, with no remaining-time check.
                        rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                        rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 10 ? Color.PapayaWhip : rowColor;
                    }
                    break;
                case EnumOrderStatus.CarArrivedToClient_8:
                    orderStatus.iSortValue = (long)0;
                    break;
                case EnumOrderStatus.InWork_6:
                    // In-work orders sort by their remaining minutes, so they interleave with the
                    // fixed ranks 0 to 4 used by other statuses.
                    orderStatus.iSortValue = stOrder.getRemainderTime_minut(_dtNow);
                    break;
                default:
                    // int.MaxValue is widened to long, which puts unlisted statuses after every
                    // ranked status.
                    orderStatus.iSortValue = (long)int.MaxValue;
                    break;
            }

            // The status Cell goes through the same merge as the other columns, now carrying the
            // sort value set above.
            orderStatus.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value);
            if (!orderStatus.Equals(row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value = orderStatus;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value).CopyOf(orderStatus);
                    row.Cells[App._T_Options.CN_ORDER_STATUS.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value).sToolTip;
                    orderStatus.Dispose();
                }
            }
            else
            {
                orderStatus.Dispose();
            }

            // The state Cell is merged unchanged, because this layout never alters it.
            orderState.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value);
            if (!orderState.Equals(row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value = orderState;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value).CopyOf(orderState);
                    row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value).sToolTip;
                    orderState.Dispose();
                }
            }
            else
            {
                orderState.Dispose();
            }

            // The background is applied once, after all cells are merged. It covers every cell of
            // the row that does not set its own colour.
            row.DefaultCellStyle.BackColor = rowColor;
        }

        /// <summary>
        /// Fills the external-filter layout. Compared with the driver layout, it adds phone,
        /// organization and last-status-change columns, refreshes the countdown only for advance
        /// orders, keeps callsign blinking alternating, and rewrites the state cell for some
        /// statuses. It sets no status sort ranks.
        /// </summary>
        public void FillRow_AllByExtFilter(cyvadex.core.Data.Order stOrder, DateTime _dtNow, _ST_OL_OrderStatus stOLStatus, OfficeDelay stOfficeDelay, DataGridViewRow row)
        {
            var currentCell = new Cell();
            currentCell.DataType = EnumCellDataType.Address;
            currentCell.sText = stOrder.PhoneClient.NumberFrendly;
            // The sort key is the friendly number passed through convert_PatternToDigital with the
            // characters "( )-+_", then parsed as a long. If parsing fails, TryParse sets
            // iSortValue to 0.
            long.TryParse(ListPhoneNumberPattern.convert_PatternToDigital(stOrder.PhoneClient.NumberFrendly, "( )-+_"), out currentCell.iSortValue);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value);

            if (!currentCell.Equals(row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value == null)
                    row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_PHONE_NUMBER.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            currentCell = getCell_Organization(stOrder);
            // The organization Cell is always given the Address type, whatever type
            // getCell_Organization returned.
            currentCell.DataType = EnumCellDataType.Address;
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value);
            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_ORGANIZATION.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            currentCell = getCell_Address(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            if (currentCell.DataType == EnumCellDataType.Text)
                currentCell.DataType = EnumCellDataType.Address;

            // As in the driver layout, the text from getCell_Address is replaced with the origin
            // address and its sort key for the current settlement.
            currentCell.sText = stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.sTextForSort = stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);

            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            if (stOrder.IsAdvance)
            {
                // Only advance orders get a countdown here. For other orders the countdown column
                // keeps its earlier value.
                currentCell = getCell_CountDown(stOrder, _dtNow, stOLStatus, stOfficeDelay);
                currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value);
                if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value))
                {
                    if (row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value == null)
                        row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value = currentCell;
                    else
                    {
                        ((Cell)row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).CopyOf(currentCell);
                        row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).sToolTip;
                        currentCell.Dispose();
                    }
                }
                else
                {
                    currentCell.Dispose();
                }
            }

            //------------------------
            currentCell = new Cell();
            currentCell.DataType = EnumCellDataType.Address;
            // The destination is built the same way as in the driver layout: AddressTo followed by
            // each extra address, separated by "; ".
            currentCell.sText = stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            currentCell.sTextForSort = stOrder.AddressTo.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);

            foreach (var ad in stOrder.OrderAddressList)
            {
                currentCell.sText += "; " + ad.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
                currentCell.sTextForSort += "; " + ad.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            }

            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value);

            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_ADDRESS_TO.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            currentCell = getCell_Office(stOrder);
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value);
            if (!currentCell.Equals(row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            currentCell = getCell_Callsign(stOrder, _dtNow, OrderListType);
            // The Cell already in the row is read before the merge, so its colours can be used to
            // continue a blink.
            var cellOld = (Cell)row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value;
            // When the new callsign Cell blinks and the old one has two different colours, the new
            // Cell takes the old colours swapped. For example, old backColor A and backColorAlt B
            // become backColor B and backColorAlt A, so each refresh alternates the colour. If the
            // old Cell is empty or its two colours match, the new Cell keeps its own colours.
            if (currentCell.bBlink && cellOld != null && cellOld.backColor != cellOld.backColorAlt)
            {
                currentCell.backColor = cellOld != null ? cellOld.backColorAlt : currentCell.backColor;
                currentCell.backColorAlt = cellOld != null ? cellOld.backColor : currentCell.backColorAlt;
            }

            // The merge runs after the swap, so a blinking Cell normally differs from the stored
            // one and is copied into it on each refresh.
            currentCell.CheckVisualEquals(row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value);
            if (!currentCell.Equals(row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
                    row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value = currentCell;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(currentCell);
                    row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
                    currentCell.Dispose();
                }
            }
            else
            {
                currentCell.Dispose();
            }

            //------------------------
            var orderStatus = getCell_OrderStatus(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            var orderState = getCell_OrderState(stOrder, _dtNow, stOLStatus, stOfficeDelay);

            var rowColor = Color.White;

            switch (stOrder.Status)
            {
                // For Assigned_1, AddressesEdited_12 and CalledToDriver_13, the state Cell is
                // rewritten and the row stays White.
                case EnumOrderStatus.Assigned_1:
                case EnumOrderStatus.AddressesEdited_12:
                case EnumOrderStatus.CalledToDriver_13:
                    // While time remains, the state shows the remaining minutes rounded with
                    // Math.Round's default to-even rule. For example, 12.4 gives "12" and 2.5
                    // gives "2". Otherwise the state shows the order_time_end image.
                    if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                    {
                        orderState.DataType = EnumCellDataType.Address;
                        orderState.sText = Math.Round(stOrder.GetRemainderTime(_dtNow).TotalMinutes).ToString();
                    }
                    else
                    {
                        orderState.DataType = EnumCellDataType.Image;
                        // The state Cell's type is switched to Image along with the image, so the
                        // Cell carries an image instead of text.
                        orderState.Image = new CellImage((Image)Properties.Resources.order_time_end, "order_time_end");
                    }
                    break;
                case EnumOrderStatus.Accepted_0:
                    // The Accepted_0 and CarAssigned_3 colour rules match the driver layout, but
                    // no status sort value is set here.
                    rowColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.CarAssigned_3:
                    rowColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.CarAppoved_4:
                    // The same early break applies here: an advance order with time left is White,
                    // and the other approved orders are coloured after 10 minutes without a status
                    // change.
                    if (stOrder.IsAdvance)
                        if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                        {
                            rowColor = Color.White;
                            break;
                        }
                    rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes > 10 ? Color.PapayaWhip : Color.White;
                    break;
                // The same 8 and 10 minute Khaki and PapayaWhip thresholds apply as in the driver
                // layout. Statuses that no case names keep the White colour and the unmodified
                // state Cell.
                case EnumOrderStatus.ExternalSystemAccepted_10: {
                        if (stOrder.IsAdvance)
                        {
                            if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                                rowColor = Color.White;
                            else
                            {
                                rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                                rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 10 ? Color.PapayaWhip : rowColor;
                            }
                        }
                        else
                        {
                            rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                            rowColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 10 ? Color.PapayaWhip : rowColor;
                        }
                    }
                    break;
            }

            // The status Cell is merged exactly as built by getCell_OrderStatus, because this
            // layout sets no sort rank.
            orderStatus.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value);
            if (!orderStatus.Equals(row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value = orderStatus;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value).CopyOf(orderStatus);
                    row.Cells[App._T_Options.CN_ORDER_STATUS.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_STATUS.Name].Value).sToolTip;
                    orderStatus.Dispose();
                }
            }
            else
            {
                orderStatus.Dispose();
            }

            // The state Cell is merged here, including any text or image set in the switch.
            orderState.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value);
            if (!orderState.Equals(row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value = orderState;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value).CopyOf(orderState);
                    row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_STATE_1.Name].Value).sToolTip;
                    orderState.Dispose();
                }
            }
            else
            {
                orderState.Dispose();
            }

            //------------------------
            var cellDtLastChangeStatus = new Cell();
            cellDtLastChangeStatus.DataType = EnumCellDataType.Address;
            // The displayed time is shifted by the city's TimeZoneOffset in hours, while sorting
            // uses the unshifted Ticks. For example, a stored 10:00 with an offset of 3 displays
            // as 13:00. Row order is unaffected because every row uses the same offset.
            var dtNewAtSettlementTimeZone = stOrder.DateOfStatusLastChange.AddHours(ListOffice.CurrentOffice.City.TimeZoneOffset);
            // The short date and short time formats follow the current culture, so the displayed
            // text can vary between machines.
            cellDtLastChangeStatus.sText = dtNewAtSettlementTimeZone.ToShortDateString() + " " + dtNewAtSettlementTimeZone.ToShortTimeString();
            cellDtLastChangeStatus.iSortValue = stOrder.DateOfStatusLastChange.Ticks;
            cellDtLastChangeStatus.CheckVisualEquals(row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value);

            if (!cellDtLastChangeStatus.Equals(row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value))
            {
                if (row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value == null)
                    row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value = cellDtLastChangeStatus;
                else
                {
                    ((Cell)row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value).CopyOf(cellDtLastChangeStatus);
                    row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].ToolTipText = ((Cell)row.Cells[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name].Value).sToolTip;
                    cellDtLastChangeStatus.Dispose();
                }
            }
            else
            {
                cellDtLastChangeStatus.Dispose();
            }

            // The row colour is applied last, after every column has been merged.
            row.DefaultCellStyle.BackColor = rowColor;
        }
    }

}
