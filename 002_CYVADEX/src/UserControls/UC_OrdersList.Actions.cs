/*
 * Keeps an order list grid up to date from Order objects and carries out order actions chosen by
 * the operator. Event helpers forward selection and key changes to subscribers, and the selection
 * helper first releases a phone-line order lock that belongs to a different order. Each
 * FillRow/FillCell method builds a fresh Cell per column and compares it with the Cell already in
 * the grid. It then assigns it, copies it into the existing Cell, or disposes it. make_Action
 * routes an EnumDBAction to an action method, and the action methods check make_ActionPrepare
 * first. They share one error pattern: an InternalException numbered above 20000 is logged with
 * readable text and rethrown, any other exception is logged and swallowed, and SplasherAction is
 * closed in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using CYVADEX.Core.Interfaces;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Storages;
using cyvadex.core.Gui;
using CYVADEX;
using CYVADEX;
using CYVADEX;
using cyvadex.core;
using CYVADEX.Forms;
using CYVADEX.Forms;
using CYVADEX.Forms;
using CYVADEX.Forms;
using cyvadex.core.Storages;
using CYVADEX.Forms;
using CYVADEX.Forms;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using CYVADEX.Forms;
using CYVADEX.CYVADEXControls;
using CYVADEX.CYVADEXControls;
using CYVADEX.Forms;
using CYVADEX.CYVADEXControls;
using CYVADEX.CYVADEXControls;
using cyvadex.core.Storages;
using CYVADEX.App;
using CYVADEX.Forms;
using NLog;
using cyvadex.core.Storages;
using CYVADEX.Forms;
using DevComponents.DotNetBar;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, CYVADEX.Core.Interfaces.IUserControl, IRefreshObject
    {
        #region Event_handlers

        /// <summary>
        /// Raised through OnEvSelectedChanged whenever the selected order changes; subscribers
        /// receive the control and the order, which may be null.
        /// </summary>
        public event _EH_OrderEventHandler evSelectedChanged;
        /// <summary>
        /// Before notifying, releases the shared phone-line lock when it is held for another order
        /// and its type is not None: Stop is called and the reference is cleared. A null order, a
        /// lock on the same order, or a None lock type leaves the lock as it is.
        /// </summary>
        protected void OnEvSelectedChanged(Order _stOrder)
        {
            if (_T_GLOBAL.ucPhoneLine != null)
            {
                if (_T_GLOBAL.ucPhoneLine.Lock != null)
                {
                    if (_stOrder != null)
                    {
                        if (_T_GLOBAL.ucPhoneLine.Lock.IdOrder != _stOrder.Id)
                        {
                            if (_T_GLOBAL.ucPhoneLine.Lock.OrderLockType != EnumOrderLockType.None)
                            {
                                _T_GLOBAL.ucPhoneLine.Lock.Stop();
                                _T_GLOBAL.ucPhoneLine.Lock = null;
                            }
                        }
                    }
                }
            }

            // The null check skips the call when nobody has subscribed, since invoking a null
            // delegate would throw.
            if (evSelectedChanged != null)
            {
                evSelectedChanged(this, _stOrder);
            }
        }

        public event KeyEventHandler evKeyUp;
        /// <summary>
        /// Forwards a key-up event to evKeyUp subscribers, with this control as the sender.
        /// </summary>
        protected void OnEvKeyUp(KeyEventArgs _e)
        {
            if (evKeyUp != null)
            {
                evKeyUp(this, _e);
            }
        }

        public event MouseEventHandler evMouseDoubleClick;

        public event DataGridViewRowsRemovedEventHandler _RowsRemoved;

        public event _EH_OrderEventHandler evOrderSetDriver;

        public event _EH_OrderEventHandler evOrderSell;

        /// <summary>
        /// Raised from make_ActionOrderDriverArrive with the order's callsign and office id, true,
        /// red and the error text when the arrive call returns a code above 20000.
        /// </summary>
        public event EH_OrdersByDriverHandler_OnPopup _PopupOrdersByDriver;

        public event _EH_OrderEventHandler evOrderExecuted;
        /// <summary>
        /// Forwards an executed order to evOrderExecuted subscribers; nothing happens without
        /// subscribers.
        /// </summary>
        protected void OnEvOrderExecuted(Order _stOrder)
        {
            if (evOrderExecuted != null)
            {
                evOrderExecuted(this, _stOrder);
            }
        }

        public event EH_OrdersOwnOffice_OnChange evOrdersOwnOffice;

        public event _EH_OrderListChangedEventHandler evOrderListChanged;

        public event EventHandler evClose;

        #endregion

        #region IUserControl_implementation

        /// <summary>
        /// Refreshes one row for an order: address, office, callsign, status, last-change time, pay
        /// sum and cancel text, and finally the row back colour. Every column uses the same rule.
        /// When the new Cell equals the grid value, the new Cell is disposed and the grid is
        /// untouched. When the grid value is null, the new Cell itself becomes the value and is
        /// kept by the grid. Otherwise its contents are copied into the existing Cell, the tooltip
        /// is refreshed, and the new Cell is disposed.
        /// </summary>
        public void FillRow_LastByPhoneId(Order stOrder, DateTime _dtNow, _ST_OL_OrderStatus stOLStatus, OfficeDelay stOfficeDelay, DataGridViewRow row)
        {
            Cell cellAddress = getCell_Address(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            // A Cell whose DataType getCell_Address left as None is switched to Text, because its
            // text is replaced with the route below.
            if (cellAddress.DataType == EnumCellDataType.None)
                cellAddress.DataType = EnumCellDataType.Text;

            // The route joins the friendly from and to addresses with " => ", and each extra stop
            // is appended after "; ". For example, from A, to B and one extra stop C gives "A =>
            // B; C". The sort text is built the same way from the ForSort forms.
            cellAddress.sText = stOrder.AddressFrom.get_AddressFrendly_prefix(_List_OfficesPermission.get_CityId()) + " => " + stOrder.AddressTo.get_AddressFrendly_prefix(_List_OfficesPermission.get_CityId());
            cellAddress.sTextForSort = stOrder.AddressFrom.get_AddressFrendly_ForSort(_List_OfficesPermission.get_CityId()) + " => " + stOrder.AddressTo.get_AddressFrendly_ForSort(_List_OfficesPermission.get_CityId());
            foreach (OrderAddress orderAdress in stOrder.OrderAddressList)
            {
                cellAddress.sText = cellAddress.sText + "; " + orderAdress.get_AddressFrendly_prefix(_List_OfficesPermission.get_CityId());
                cellAddress.sTextForSort = cellAddress.sTextForSort + "; " + orderAdress.get_AddressFrendly_ForSort(_List_OfficesPermission.get_CityId());
            }

            cellAddress.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);
            if (!cellAddress.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
            {
                // Only this column also replaces a grid value that is not a Cell outright. The
                // other columns cast the existing value to Cell directly.
                if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null || row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value.GetType() != typeof(Cell))
                {
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = cellAddress;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(cellAddress);
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
                    // The existing Cell stays in the grid and now holds the new contents, so the
                    // temporary Cell is no longer needed.
                    cellAddress.Dispose();
                }
            }
            else
            {
                cellAddress.Dispose();
            }

            // Office column, built from the order alone without the time or status arguments.
            Cell cellOffice = getCell_Office(stOrder);
            cellOffice.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value);
            if (!cellOffice.Equals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value = cellOffice;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(cellOffice);
                    row.Cells[_T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
                    cellOffice.Dispose();
                }
            }
            else
            {
                cellOffice.Dispose();
            }

            // Callsign column; the list type is passed so the cell can depend on which list this
            // control shows.
            Cell cellCallsign = getCell_Callsign(stOrder, _dtNow, this.OrderListType);
            cellCallsign.CheckVisualEquals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value);
            if (!cellCallsign.Equals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value))
            {
                if (row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value = cellCallsign;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(cellCallsign);
                    row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
                    cellCallsign.Dispose();
                }
            }
            else
            {
                cellCallsign.Dispose();
            }

            // The status cell is built now but only written to the grid after the back colour is
            // chosen. The colour logic does not read this cell.
            Cell cellOrderStatus = getCell_OrderStatus(stOrder, _dtNow, stOLStatus, stOfficeDelay);

            // White is the default, so any status not listed in the switch keeps a white row.
            Color rowBackColor = Color.White;

            switch (stOrder.Status)
            {
                // Cancelled and closed orders stay white while remainder time is still positive
                // and turn NavajoWhite once it reaches zero or below.
                case EnumOrderStatus.Cancel:
                    rowBackColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.Close:
                    rowBackColor = stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0 ? Color.White : Color.NavajoWhite;
                    break;
                case EnumOrderStatus.DriverArrive:
                    // An advance order with time still remaining stays white and breaks out early.
                    // Otherwise the row turns PapayaWhip when more than 10 minutes have passed
                    // since the last status. For example, 12 minutes gives PapayaWhip, while
                    // exactly 10 stays white.
                    if (stOrder.IsAdvance)
                    {
                        if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                        {
                            rowBackColor = Color.White;
                            break;
                        }
                    }
                    rowBackColor = stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes > 10 ? Color.PapayaWhip : Color.White;
                    break;
                case EnumOrderStatus.Execute:
                    // Executing rows measure time since the last status against Clock.DBDateTime,
                    // not _dtNow. An advance order with time remaining stays white.
                    if (stOrder.IsAdvance)
                    {
                        if (stOrder.GetRemainderTime(_dtNow).TotalMinutes > 0)
                        {
                            rowBackColor = Color.White;
                        }
                        else
                        {
                            rowBackColor = stOrder.GetTimeFromLastStatus(Clock.DBDateTime).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                            rowBackColor = stOrder.GetTimeFromLastStatus(Clock.DBDateTime).TotalMinutes >= 10 ? Color.PapayaWhip : rowBackColor;
                        }
                    }
                    else
                    {
                        // At 8 minutes or more the row turns Khaki, and the next line overrides
                        // that with PapayaWhip from 10 minutes. For example, 7 gives White, 9
                        // gives Khaki and 10 gives PapayaWhip.
                        rowBackColor = stOrder.GetTimeFromLastStatus(Clock.DBDateTime).TotalMinutes >= 8 ? Color.Khaki : Color.White;
                        rowBackColor = stOrder.GetTimeFromLastStatus(Clock.DBDateTime).TotalMinutes >= 10 ? Color.PapayaWhip : rowBackColor;
                    }
                    break;
            }

            cellOrderStatus.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value);
            if (!cellOrderStatus.Equals(row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value = cellOrderStatus;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value).CopyOf(cellOrderStatus);
                    row.Cells[_T_Options.CN_ORDER_STATUS.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value).sToolTip;
                    cellOrderStatus.Dispose();
                }
            }
            else
            {
                cellOrderStatus.Dispose();
            }

            //Дата/Время
            Cell cellTimeTo = new Cell();
            // The text shows the date and time of the last status change, but sorting uses TimeTo
            // ticks. Sort order can therefore differ from the order of the displayed values.
            cellTimeTo.DataType = EnumCellDataType.Text;
            cellTimeTo.sText = stOrder.DateOfStatusLastChange.ToShortDateString() + " " + stOrder.DateOfStatusLastChange.ToShortTimeString();
            cellTimeTo.iSortValue = stOrder.TimeTo.Ticks;

            cellTimeTo.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value);
            if (!cellTimeTo.Equals(row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value = cellTimeTo;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value).CopyOf(cellTimeTo);
                    row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value).sToolTip;
                    cellTimeTo.Dispose();
                }
            }
            else
            {
                cellTimeTo.Dispose();
            }

            //Сумма
            Cell cellPaySum = new Cell();
            cellPaySum.DataType = EnumCellDataType.Text;
            // The contractor's closing sum wins when it is nonzero. Otherwise the order's closing
            // sum is shown, or an empty string when that is zero too. For example, contractor 0
            // and order 350 gives "350"; both 0 gives "".
            cellPaySum.sText = stOrder.ContractorPaySumClose != 0 ? stOrder.ContractorPaySumClose.ToString() : stOrder.PaySumClose == 0 ? "" : stOrder.PaySumClose.ToString();

            cellPaySum.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value);
            if (!cellPaySum.Equals(row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value = cellPaySum;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value).CopyOf(cellPaySum);
                    row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_PAY_SUM.Name].Value).sToolTip;
                    cellPaySum.Dispose();
                }
            }
            else
            {
                cellPaySum.Dispose();
            }

            //Отмена
            Cell cellCancelDescription = new Cell();
            cellCancelDescription.DataType = EnumCellDataType.Text;
            // With a cancel type and a non-empty description the text is "type (description)".
            // Without a type only the description is used, and a null description adds nothing to
            // the concatenation. For example, type X with description late gives "X (late)", and
            // no type with late gives "late".
            cellCancelDescription.sText = (stOrder.CancelType != null ? stOrder.CancelType.ToString() : "") + ((stOrder.CancelType != null && stOrder.CancelDescription != null && stOrder.CancelDescription.Length > 0) ? (" (" + stOrder.CancelDescription + ")") : stOrder.CancelDescription);

            cellCancelDescription.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value);
            if (!cellCancelDescription.Equals(row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value = cellCancelDescription;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value).CopyOf(cellCancelDescription);
                    row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name].Value).sToolTip;
                    cellCancelDescription.Dispose();
                }
            }
            else
            {
                cellCancelDescription.Dispose();
            }

            // The back colour is applied after all the cells, using the value chosen in the switch
            // above.
            row.DefaultCellStyle.BackColor = rowBackColor;
        }

        /// <summary>
        /// Refreshes the service column with the same compare, copy or dispose rule as
        /// FillRow_LastByPhoneId.
        /// </summary>
        public void FillCell_stcService(Order stOrder, DateTime _dtNow, DataGridViewRow row)
        {
            Cell cellOrderService = getCell_Service(stOrder, _dtNow, OrderListType);

            // For a blinking cell the images and back colours are taken swapped from the current
            // grid Cell, so each refresh shows the other state. For example, if the grid has Image
            // P and ImageAlt Q, the new Cell gets Image Q and ImageAlt P. The swap happens only
            // when both images exist and their Ids differ; otherwise the values from
            // getCell_Service are kept.
            if (cellOrderService.bBlink)
            {
                // The cast assumes the column holds a Cell or null; a value of another type would
                // throw InvalidCastException.
                Cell cType = (Cell)row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value;
                if (cType != null)
                {
                    if (cType.Image != null)
                    {
                        if (cType.ImageAlt != null)
                        {
                            if (cType.Image.Id != cType.ImageAlt.Id)
                            {
                                cellOrderService.Image = cType.ImageAlt;
                                cellOrderService.ImageAlt = cType.Image;
                                cellOrderService.backColor = cType.backColorAlt;
                                cellOrderService.backColorAlt = cType.backColor;
                            }
                        }
                    }
                }
            }

            cellOrderService.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value);
            if (!cellOrderService.Equals(row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value = cellOrderService;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value).CopyOf(cellOrderService);
                    row.Cells[_T_Options.CN_ORDER_SERVICE.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_SERVICE.Name].Value).sToolTip;
                    cellOrderService.Dispose();
                }
            }
            else
            {
                cellOrderService.Dispose();
            }
        }

        /// <summary>
        /// Fills the service-level column with a centred tariff name as text, and a service-level
        /// name and colour as tooltip and background.
        /// </summary>
        public void FillCell_stcServiceLevel(Order stOrder, DataGridViewRow row)
        {
            Cell cellOrderServiceLevel = new Cell();
            cellOrderServiceLevel.DataType = EnumCellDataType.Text;
            cellOrderServiceLevel.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

            // When neither the tariff's ContractorId nor IdContractorClientTariff is set, the
            // office service level comes from the call office and client tariff. The name comes
            // from the client tariff. If either id is set, the contractor branch is used instead.
            if (string.IsNullOrEmpty(stOrder.Tariff.ContractorId) && string.IsNullOrEmpty(stOrder.IdContractorClientTariff))
            {
                OfficeServiceLevel stOfficeServiceLevel = ListOfficeServiceLevel.Get().Find(stOrder.OfficeCallId, stOrder.IdClientTariff);
                if (stOfficeServiceLevel != null)
                {
                    if (stOfficeServiceLevel.ServiceLevel != null)
                    {
                        cellOrderServiceLevel.sToolTip = stOfficeServiceLevel.ServiceLevel.ServiceLevelName;
                        cellOrderServiceLevel.backColor = stOfficeServiceLevel.ServiceLevel.Color;
                    }
                }

                ClientTariff2 stClientTariff2 = ListClientTariff2.Get().Find(stOrder.IdClientTariff);
                if (stClientTariff2 != null)
                {
                    cellOrderServiceLevel.sText = stClientTariff2.ClientTariffName;
                }
            }
            else
            {
                // In the contractor branch the text comes from the contractor client tariff, and
                // the colour and tooltip come from the contractor's own service level. Each part
                // is filled only when its id is non-empty and the lookup finds a record.
                if (!string.IsNullOrEmpty(stOrder.IdContractorClientTariff))
                {
                    ClientTariff2 stClientTariff2 = ListClientTariff2.Get().Find(stOrder.IdContractorClientTariff);
                    if (stClientTariff2 != null)
                    {
                        cellOrderServiceLevel.sText = stClientTariff2.ClientTariffName;
                    }
                }
                if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.IdServiceLevel))
                {
                    cyvadex.core.Data.ServiceLevel stContractorServiceLevel = ListServiceLevel.Get().Find(stOrder.Tariff.Contractor.IdServiceLevel);
                    if (stContractorServiceLevel != null)
                    {
                        cellOrderServiceLevel.sToolTip = stContractorServiceLevel.ServiceLevelName;
                        cellOrderServiceLevel.backColor = stContractorServiceLevel.Color;
                    }
                }
            }


            cellOrderServiceLevel.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value);
            if (!cellOrderServiceLevel.Equals(row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value = cellOrderServiceLevel;
                    // Unlike the other columns, this one also sets ToolTipText when the new Cell
                    // is first assigned.
                    row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].ToolTipText = cellOrderServiceLevel.sToolTip;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value).CopyOf(cellOrderServiceLevel);
                    row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_SERVICE_LEVEL.Name].Value).sToolTip;
                    cellOrderServiceLevel.Dispose();
                }
            }
            else
            {
                cellOrderServiceLevel.Dispose();
            }
        }
        #endregion

        #region IUserControl_implementation_2

        /// <summary>
        /// Dispatches one action to its method. SET_DRIVER and BUY share make_ActionOrderSetDriver,
        /// and SET_FOR_SALE and RESET_FOR_SALE share make_ActionOrderSetForSale. Any other value
        /// does nothing.
        /// </summary>
        public void make_Action(Order _stOrder, EnumDBAction _enumDBAction)
        {
            try
            {
                switch (_enumDBAction)
                {
                    case EnumDBAction.ORDER_SET_IDLE_TIME:
                        make_ActionOrderSetIdleTime(_stOrder);
                        break;
                    case EnumDBAction.ORDER_UNSET_DRIVER:
                        make_ActionOrderUnsetDriver(_stOrder);
                        break;
                    case EnumDBAction.ORDER_DRIVER_ARRIVE:
                        make_ActionOrderDriverArrive(_stOrder);
                        break;
                    case EnumDBAction.ORDER_EXECUTE:
                        make_ActionOrderExecute(_stOrder);
                        break;
                    case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
                        make_ActionOrderCallSpecial(_stOrder, EnumDBAction.ORDER_CALL_DRIVER_ASSIGN);
                        break;
                    case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
                        make_ActionOrderCallSpecial(_stOrder, EnumDBAction.ORDER_CALL_DRIVER_ARRIVE);
                        break;
                    case EnumDBAction.ORDER_CLOSE:
                        make_ActionOrderClose(_stOrder);
                        break;
                    case EnumDBAction.ORDER_CANCEL:
                        make_ActionOrderCancel(_stOrder);
                        break;
                    case EnumDBAction.ORDER_CANCEL_SIGNAL:
                        make_ActionOrderCancelSignal(_stOrder);
                        break;
                    case EnumDBAction.ORDER_SET_DRIVER:
                    case EnumDBAction.ORDER_BUY:
                        make_ActionOrderSetDriver(_stOrder, _enumDBAction);
                        break;
                    case EnumDBAction.ORDER_SELL:
                        make_ActionOrderSell(_stOrder);
                        break;
                    case EnumDBAction.ORDER_UNSELL:
                        make_ActionOrderSellBack(_stOrder);
                        break;
                    case EnumDBAction.ORDER_CLEAR_CHANGE_FLAG:
                        make_ActionOrderClearChangeFlag(_stOrder);
                        break;
                    case EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION:
                        make_ActionOrderClearCancelDescription(_stOrder);
                        break;
                    case EnumDBAction.ORDER_SET_NO_SELL_FLAG:
                        make_ActionOrderSetNoSellFlag(_stOrder);
                        break;
                    case EnumDBAction.ORDER_SET_FOR_SALE:
                    case EnumDBAction.ORDER_RESET_FOR_SALE:
                        make_ActionOrderSetForSale(_stOrder, _enumDBAction);
                        break;
                }
            }
            catch (InternalException interr)
            {
                // An InternalException rethrown by the called method also reaches this handler. A
                // number above 20000 is logged here again, then the exception is rethrown to the
                // caller. A number of 20000 or below is rethrown without logging.
                if (interr.Number > 20000)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + Global.get_OracleErrorText(interr));
                }
                throw interr;
            }
            catch (Exception ex)
            {
                // Any other exception is only written to the last-action log and not rethrown, so
                // the caller sees a normal return.
                _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + ex.Message);
            }
            finally
            {
                // Closes the splasher even if the called method left it open, for example after an
                // exception.
                if (SplasherAction.Shown)
                    SplasherAction.Close();
            }
        }

        /// <summary>
        /// Returns true only when every check passes; the first failing check returns false with no
        /// message. The checks run in this order: an action is given, the order has an id, the
        /// status allows the action, the grid has a current row id, and the order is not read-only.
        /// </summary>
        public bool make_ActionPrepare(Order _stOrder, EnumDBAction _enumDBAction)
        {
            if (_enumDBAction == EnumDBAction.None)
                return false;

            if (_stOrder == null || string.IsNullOrEmpty(_stOrder.Id))
                return false;
            // Clearing the change flag or the cancel description skips the status-to-action check,
            // so these work in any status.
            if (_enumDBAction != EnumDBAction.ORDER_CLEAR_CHANGE_FLAG && _enumDBAction != EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION)
                if (_List_OrderAction.check_Action(_stOrder.Status, _enumDBAction) == false)
                    return false;

            if (dGV_Orders.CurrentRowId.Length == 0)
                return false;
            if (_stOrder.ReadOnly)
                return false;

            OfficeDelay stOfficeDelay = null;
            // For accepted advance orders, the office delay is fetched, or an empty OfficeDelay is
            // used when none is found. The status check is then applied even to the two clearing
            // actions.
            if (_stOrder.Status == EnumOrderStatus.AcceptedAdvance)
            {
                stOfficeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, Convert.ToInt32(_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();

                if (_List_OrderAction.check_Action(_stOrder.Status, _enumDBAction) == false || dGV_Orders.CurrentRowId.Length == 0)
                    return false;

                DateTime dt = _stOrder.TimeToBuy("");
                dt = dt.AddMilliseconds(_stOrder.GoldDelay);
                // The buy time, plus GoldDelay in milliseconds, plus OrderDelay in seconds must be
                // earlier than the last database time. For example, a buy time of 10:00:00 with
                // 5000 ms and 60 s gives 10:01:05. A database time of 10:01:10 passes, and
                // 10:01:00 returns false.
                if (dt.AddSeconds(stOfficeDelay.OrderDelay) < Clock.DBDateTimeLast)
                {
                    // When sale is not locked for the city and seller organisation, the method
                    // falls through to the remaining checks. A locked sale returns false.
                    if (ListOrganization.SaleIsLocked(_stOrder.CityId, _stOrder.OrganizationSellerId) == false)
                    {
                    }
                    else
                        return false;
                }
                else
                    return false;
            }

            // Only ORDER_SET_DRIVER gets these extra checks, and only for Accepted, Advance_Invite
            // and Advance_Waiting orders. ORDER_BUY skips them.
            if (_enumDBAction == EnumDBAction.ORDER_SET_DRIVER)
            {
                if (_stOrder.Status == EnumOrderStatus.Accepted || _stOrder.Status == EnumOrderStatus.Advance_Invite || _stOrder.Status == EnumOrderStatus.Advance_Waiting)
                {
                    // The delay fetched in the advance branch is reused, so the lookup runs at
                    // most once per call.
                    if (stOfficeDelay == null)
                        stOfficeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, Convert.ToInt32(_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();
                    DateTime dt = _stOrder.TimeAccept;
                    dt = dt.AddMilliseconds(_stOrder.GoldDelay);

                    // Refuses while TimeAccept plus GoldDelay plus OrderDelay is still after the
                    // last database time. For example, accepted at 10:00:00 with 0 ms and 120 s
                    // blocks the action until after 10:02:00.
                    if (dt.AddSeconds(stOfficeDelay.OrderDelay) > Clock.DBDateTimeLast)
                        return false;

                    int iRemainderTime = _stOrder.getRemainderTime_minut(Clock.DBDateTimeLast);
                    // An advance order with no driver, booked at least 20 minutes ahead, with a
                    // callsign and exactly 35 remaining minutes gets one more check. Because the
                    // value is an int, the range above 34 and up to 35 matches only 35.
                    if (!_stOrder.IsSetDriver && _stOrder.IsAdvance)
                        if (_stOrder.TimeTo.Subtract(_stOrder.TimeAccept) >= TimeSpan.FromMinutes(20))
                            if (_stOrder.IsSetCallsign && (iRemainderTime > 34 && iRemainderTime <= 35))
                            {
                                // The driver id stays empty when no staff member matches the
                                // office and callsign, and then the shift lookup is skipped.
                                string driverId = "";
                                Staff stDriver = ListStaff.Get().GetStaffByOfficeCallsign(_stOrder.OfficeId, _stOrder.CallsignName, false);
                                if (stDriver != null)
                                    driverId = stDriver.Id;

                                DriverShift stDShift = null;
                                if (driverId.Length != 0)
                                    stDShift = ListDriverShift.get_DriverShiftInfoByDriverId(driverId);

                                // The action is refused only when a shift is found and its
                                // PDASessionStatusId equals "1"; any other value lets the method
                                // return true.
                                if (stDShift != null)
                                    if (stDShift.PDASessionStatusId == "1")
                                    {
                                        return false;
                                    }
                            }
                }
            }

            return true;
        }

        /// <summary>
        /// Opens inline editing of the state column in the first selected row, unless a cell is
        /// already in edit mode. The splasher closes in finally, while the edit stays open for the
        /// user.
        /// </summary>
        public void make_ActionOrderSetIdleTime(Order _stOrder)
        {
            if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_SET_IDLE_TIME))
                return;
            try
            {
                SplasherAction.Show("");

                if (dGV_Orders.IsCurrentCellInEditMode == false)
                {
                    // The cell is made writable and selected first; BeginEdit cannot enter edit
                    // mode on a read-only cell.
                    dGV_Orders.SelectedRows[0].Cells[_T_Options.CN_ORDER_STATE_1.Name].ReadOnly = false;
                    dGV_Orders.SelectedRows[0].Cells[_T_Options.CN_ORDER_STATE_1.Name].Selected = true;

                    List<_ST_Regex> lstRx = new List<_ST_Regex>();
                    // The editor gets one pattern that matches one or two digits only, so values
                    // such as 5 or 45 fit and 123 does not.
                    lstRx.Add(new _ST_Regex("^[\\d]{1,2}$", false));
                    ((EST_DataGridViewCell)(object)dGV_Orders.SelectedRows[0].Cells[_T_Options.CN_ORDER_STATE_1.Name]).EditingControlRxList = lstRx;

                    // IsCellEditing records whether BeginEdit actually started editing.
                    this.IsCellEditing = dGV_Orders.BeginEdit(true);
                }
            }
            catch (InternalException interr)
            {
                if (interr.Number > 20000)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + Global.get_OracleErrorText(interr));
                }
                throw interr;
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + ex.Message);
            }
            finally
            {
                if (SplasherAction.Shown)
                    SplasherAction.Close();
            }
        }

        public void make_ActionOrderUnsetDriver(Order _stOrder)
        {
            if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_UNSET_DRIVER))
                return;
            try
            {
                // An order with a seller organisation cannot have its driver removed while
                // offline. A warning is shown and nothing else happens.
                if (_stOrder.OrganizationSellerId.Length != 0 && Global.IsOffline)
                {
                    // SplasherAction.Close is called before the message box is shown.
                    SplasherAction.Close();
                    MessageBox.Show(this.TopLevelControl, LocalizationStrings.CommonStrings.ORDER_UNSET_DRIVER_ERROR, LocalizationStrings.CommonStrings.ORDER_UNSET_DRIVER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // These values are read before the modal dialog opens and passed to
                    // action_UnsetDriver as separate arguments together with the order.
                    string driverShiftId = _stOrder.DriverShiftId;
                    string callsign = _stOrder.CallsignName;
                    string officeId = _stOrder.OfficeId;

                    FOrderUnsetDriver fUnsetDriver = new FOrderUnsetDriver(callsign);
                    // Only OK runs the action, using the description and unset type entered in the
                    // dialog; any other result leaves the order unchanged.
                    if (fUnsetDriver.ShowDialog(this) == DialogResult.OK)
                    {
                        SplasherAction.Show("");
                        _List_Orders.action_UnsetDriver(_stOrder, fUnsetDriver.sDescription, fUnsetDriver.sUnsetDriverType, driverShiftId, callsign, officeId);
                    }
                }
            }
            catch (InternalException interr)
            {
                if (interr.Number > 20000)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + Global.get_OracleErrorText(interr));
                }
                throw interr;
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + ex.Message);
            }
            finally
            {
                if (SplasherAction.Shown)
                    SplasherAction.Close();
            }
        }

        /// <summary>
        /// Marks the driver as arrived after make_ActionPrepare passes.
        /// </summary>
        public void make_ActionOrderDriverArrive(Order _stOrder)
        {
            if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_DRIVER_ARRIVE))
                return;
            try
            {
                SplasherAction.Show("");
                int iResult = _List_Orders.action_DriverArrive(_stOrder);

                // A result above 20000 is shown as a red popup through _PopupOrdersByDriver, after
                // the splasher is closed. The text is built by wrapping the code in an
                // InternalException. A result of 20000 or below shows nothing here.
                if (iResult > 20000)
                {
                    SplasherAction.Close();
                    if (_PopupOrdersByDriver != null)
                        _PopupOrdersByDriver(_stOrder.CallsignName, _stOrder.OfficeId, true, Color.Red, Global.get_OracleErrorText(new InternalException(iResult)));
                }
            }
            catch (InternalException interr)
            {
                if (interr.Number > 20000)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + Global.get_OracleErrorText(interr));
                }
                throw interr;
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ACTION_NOT_DONE + ": " + ex.Message);
            }
            finally
            {
                if (SplasherAction.Shown)
                    SplasherAction.Close();
            }
        }
        #endregion IUserControl_implementation_2
    }

}
