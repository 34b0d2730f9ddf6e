/*
 * Rebuilds and updates the order grid dGV_Orders for the list type in OrderListType. Refresh_Sync,
 * guarded by mutex_grid and the _refresh flag, either takes orders from get_ListOrder or, for
 * phone-based lists, sends a server request whose callback ends in rh_Refresh_rows. Both routes
 * hand a SortedList of orders keyed by Id to Refresh_rows. Refresh_rows merges the list into the
 * existing rows, stamps each refreshed row with a random pass hash, has RefreshRow and the
 * FillRow_ methods rewrite the cells, and re-applies the grid's sort. delete_OldRows receives that
 * same hash, and the highest status Refresh_rows finds can become WarningLevel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Commands;
using IUserControl = CYVADEX.Core.Interfaces.IUserControl;
using CYVADEX.App;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        /// <summary>
        /// Full refresh of the grid for the current list type. It takes mutex_grid so that
        /// refreshes do not overlap. If the mutex is not obtained within 12 seconds, the refresh
        /// is skipped, and the finally block releases the mutex only when it was obtained.
        /// </summary>
        private void Refresh_Sync()
        {
            // Records whether WaitOne really granted the mutex, because calling ReleaseMutex on a
            // mutex this thread does not own throws.
            bool bMutexTaken = false;
            try
            {
                bMutexTaken = mutex_grid.WaitOne(12000);
                if (!bMutexTaken)
                {
                    return;
                }

                Debug(5, "_Refresh_Sync _etOrderListType = " + ((int) OrderListType));

                #region Check State Flags of control

                // Rewriting rows while a cell is being edited would throw away the operator's
                // input, so the refresh is skipped until editing ends (mono's grid leaves an edit
                // cancelled with Escape without CellEndEdit, which clears the flag).
                if (IsCellEditing && dGV_Orders.IsCurrentCellInEditMode)
                {
                    return;
                }
                // The FillRow_ methods look cells up by column name, so a grid without columns is
                // not refreshed until its columns exist.
                if (dGV_Orders.ColumnCount == 0)
                {
                    return;
                }
                // For every list type except LastByPhoneId, _refresh marks a refresh in progress.
                // It is set only after the edit and column checks, so those early returns, which
                // happen before the inner try, leave it as it was. The inner finally and
                // rh_Refresh_rows clear it again.
                if (OrderListType != _ET_OrderListType.LastByPhoneId)
                {
                    if (_refresh)
                    {
                        return;
                    }
                    _refresh = true;
                }

                #endregion

                Debug(5, "_Refresh_Sync (true) _etOrderListType = " + ((int)OrderListType));
                // Starts as an empty list, so the finally below has something to clear even when
                // get_ListOrder fails.
                SortedList<string, Order> arrOrder = new SortedList<string, Order>();
                // Holds the highest status found by Refresh_rows. It stays 0 when the grid is not
                // filled in this pass, and WarningLevel then becomes (EnumOnListOrderStatus)0.
                int iOrderRefreshWarningLevel = 0;
                try
                {        
                    // get_ListOrder and the status checks in Refresh_rows both use this one
                    // reading of the database clock.
                    DateTime dtNow = Clock.DBDateTime;
                    try
                    {
                        // A new pass hash from 1 to Int32.MaxValue - 1 (the upper bound of Next is
                        // exclusive), so it is never 0. Refresh_rows writes it into Tag2 of each
                        // row it refreshes, and delete_OldRows gets the same value afterwards.
                        _iHash = new Random().Next(1, Int32.MaxValue);


                        #region Обрабатываем заполнение списка для каждого отдельного списка
                        // This list is filled only from the server. The request is sent, this
                        // thread waits for the callback, and the method returns here without
                        // calling Refresh_rows, because the callback fills the grid through
                        // rh_Refresh_rows.
                        if (OrderListType == _ET_OrderListType.LastByPhoneId)
                        {
                            try
                            {
                                delete_OldRows(_iHash);
                                lWaitForData.BringToFront();
                                // Both requests need the phone id and the office call id. If
                                // either is missing, no request goes out and the grid stays as
                                // delete_OldRows left it.
                                if (_orderFilter != null && !String.IsNullOrEmpty(_orderFilter.sPhoneId) && !String.IsNullOrEmpty(_orderFilter.sOfficeCallId))
                                {
                                    var reqOrderCount = new _JSON_PCGetPhoneOrderCount()
                                    {
                                        PhoneId = _orderFilter.sPhoneId,
                                        OfficeCallId = _orderFilter.sOfficeCallId,
                                    };
                                    var reqOrder = new _JSON_PCGetPhoneOrder()
                                    {
                                        PhoneId = _orderFilter.sPhoneId,
                                        OfficeCallId = _orderFilter.sOfficeCallId,
                                        PeriodWidth = 1
                                    };

                                    // Для замера скорости
                                    Stopwatch sw = new Stopwatch();
                                    sw.Start();

                                    // Orders and counts travel in one merged command, and the
                                    // callback looks for both kinds of item in a single
                                    // List<object>.
                                    var _JSON_PC_Command = new _JSON_PCGetPhoneOrderMerged
                                    {
                                        Order = reqOrder,
                                        OrderCount = reqOrderCount
                                    };

                                    int _iCheck;
                                    JsonCommandResult _result;
                                    // A non-zero result is negated into an InternalException, and
                                    // the catch below answers it by clearing _refresh.
                                    _iCheck = Commander.Instance.action(_JSON_PC_Command, false, _json_PCGetPhoneOrderMerged_Callback, out _result);
                                    if (_iCheck != 0)
                                    {
                                        throw new InternalException(-_iCheck, _result);
                                    }

                                    // Blocks for up to 30 seconds until the callback sets
                                    // _jsonAutoResetEvent in its finally; the result is ignored,
                                    // so a timeout only logs the time. mutex_grid stays held the
                                    // whole time, so another Refresh_Sync waiting its 12 seconds
                                    // for the mutex gives up.
                                    _jsonAutoResetEvent.WaitOne(30000, true); // Таймаут
                                    Global.Logger.MessageInfo("<OrdersList::RefreshSync> _json_PCGetPhoneOrderMerged total =" + (decimal)sw.Elapsed.TotalSeconds);
                                }
                            }
                            catch
                            {
                                _refresh = false;
                            }
                            return;
                        }
                        // get_ListCurrentOrders only decides which path is taken; on the cached
                        // path the rows still come from get_ListOrder below.
                        if (OrderListType == _ET_OrderListType.AllByFilter && _orderFilter != null && !String.IsNullOrEmpty(_orderFilter.sPhoneNumber))
                        {
                            // Ожидается получение ответа от сервера.
                            if (_List_Orders.get_ListCurrentOrders(_orderFilter).Count == 0)
                            {
                                try
                                {
                                    delete_OldRows(_iHash);

                                    lWaitForData.BringToFront();
                                    var request = new _JSON_PCGetCurrentPhoneOrders();
                                    request.PhoneNumber = _orderFilter.sPhoneNumber;
                                    // Nothing here waits for the answer;
                                    // rh_Refresh_rows_CurrentPhoneOrders fills the grid later. The
                                    // return still runs the finally below, which clears _refresh.
                                    request.SendAsync(rh_Refresh_rows_CurrentPhoneOrders);
                                }
                                catch
                                {
                                    _refresh = false;
                                }
                                return;
                            }
                            // Данные уже есть в кеше
                            // - обрабатываем как обычный список заявок
                        }
                        arrOrder = get_ListOrder(OrderListType, dtNow);
                        if (arrOrder == null || arrOrder.Count == 0)
                        {
                            // The counter is set to 0 so it does not keep a stale count from the
                            // previous pass.
                            if (dGV_Orders.Rows.Count > 0)
                            {
                                delete_OldRows(_iHash);
                            }
                            tSL_OrderCount.Text = "0";
                            _refresh = false;
                            return;
                        }
                        tSL_OrderCount.Text = arrOrder.Count.ToString();
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // A failure while collecting orders is only logged, and Refresh_rows still
                        // runs with the empty starting list. In that case no existing row gets the
                        // new hash.
                        _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync_GetListOrder::[<" + OrderListType + ">" + ex.Message + "]::<Internal program error>");
                    }
                    // Refresh_rows removes each order it handles from arrOrder, so the list is
                    // empty afterwards unless it threw. It returns the highest status it saw.
                    iOrderRefreshWarningLevel = Refresh_rows(ref arrOrder, dtNow, _iHash);

                    try
                    {
                        // The buttons follow the first selected row only while the grid is active;
                        // with no selection they are set for no order.
                        if (dGV_Orders.IsActive)
                        {
                            if (dGV_Orders.SelectedRows != null && dGV_Orders.SelectedRows.Count > 0)
                            {
                                _set_ButtonsState((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1);
                            }
                            else
                            {
                                _set_ButtonsState(null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync_set_ButtonsState::[<" + OrderListType + ">" + ex.Message + "]::<Internal program error>");
                    }

                    try
                    {
                        // Every row that Refresh_rows matched or added now carries _iHash in Tag2,
                        // while rows it skipped keep an older hash.
                        delete_OldRows(_iHash);
                    }
                    catch (Exception ex)
                    {
                        _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync_DeleteOldRows::[<" + OrderListType + ">" + ex.Message + "]::<Internal program error>");
                    }
                }
                catch (Exception ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync::<" + OrderListType + ">[" + ex.Message + "]");
                }
                finally
                {
                    // Only these three list types publish their highest status as WarningLevel.
                    if (OrderListType == _ET_OrderListType.Accepted || OrderListType==_ET_OrderListType.Advance || OrderListType==_ET_OrderListType.DriverAssign)
                    {
                        WarningLevel = (EnumOnListOrderStatus) iOrderRefreshWarningLevel;
                    }
                    if (arrOrder != null)
                    {
                        arrOrder.Clear();
                    }
                    if (OrderListType != _ET_OrderListType.LastByPhoneId)                    
                    {
                        _refresh = false;
                    }
                    // Announces the selected row's order again, because Refresh_rows may have
                    // replaced the Order object stored in the row's Tag1.
                    if (dGV_Orders.IsActive && dGV_Orders.SelectedRows != null && dGV_Orders.SelectedRows.Count > 0)
                    {
                        OnEvSelectedChanged((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1);
                    }
                }
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync::<ListType=" + (Int32) OrderListType + ">[" + ex.Message + "]");
            }
            finally
            {
                if (bMutexTaken)
                {
                    mutex_grid.ReleaseMutex();
                }
            }
        }


        /// <summary>
        /// Runs when the merged phone request answers. The counts are reset to null first, so a
        /// reply without a count item leaves no stale numbers; only the first _ST_PhoneOrderCount
        /// found is used, and it raises evOrderListChanged. Orders are keyed by Id, so for a
        /// repeated Id the last one wins. The finally signals _jsonAutoResetEvent on every exit,
        /// which releases the 30-second wait in Refresh_Sync.
        /// </summary>
        private void _json_PCGetPhoneOrderMerged_Callback(object _obj)
        {
            try
            {
                // Перерисовываем пункт меню "Заявка снята" и "Выполнено"
                CountCanceledOrder = null;
                CountClosedOrder = null;
                // The type checks are exact, so a null reply or any other collection ends here
                // without touching the grid; the finally still signals.
                if (_obj == null || _obj.GetType() != typeof(List<object>))
                {
                    return;
                }
                List<object> reqObj = (List<object>) _obj;
                foreach (object obj in reqObj)
                {
                    if (obj != null && obj.GetType() == typeof(_ST_PhoneOrderCount))
                    {
                        CountCanceledOrder = ((_ST_PhoneOrderCount) obj).CancelOrderCount;
                        CountClosedOrder = ((_ST_PhoneOrderCount) obj).OrderCount;
                        evOrderListChanged?.Invoke(this);
                        break;
                    }
                }
                SortedList<string, Order> arrOrder = new SortedList<string, Order>();
                foreach (object obj in reqObj)
                {
                    if (obj != null && obj.GetType() == typeof(Order))
                    {
                        arrOrder[((Order) obj).Id] = (Order) obj;
                    }
                }
                // Wraps the orders in the _ST_ProcessResult shape that rh_Refresh_rows expects.
                _ST_ProcessResult res = new _ST_ProcessResult { obj = arrOrder };
                rh_Refresh_rows(res);
            }
            finally
            {
                _jsonAutoResetEvent.Set();                
            }
        }

        /// <summary>
        /// Handles the current-phone-orders reply. The grid is sorted by last status change, newest
        /// first, before it is filled; Refresh_rows re-applies the grid's current sort, so this
        /// order survives the fill. evOrderListChanged fires only once the rows are in place.
        /// </summary>
        private void rh_Refresh_rows_CurrentPhoneOrders(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }

            List<object> lst = (List<object>) _obj;
            SortedList<string, Order> arrOrder = new SortedList<string, Order>();
            foreach (object obj in lst)
            {
                if (obj != null && obj.GetType() == typeof(Order))
                {
                    arrOrder[((Order) obj).Id] = (Order) obj;
                }
            }
            dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name], ListSortDirection.Descending);
            _ST_ProcessResult res = new _ST_ProcessResult { obj = arrOrder };
            rh_Refresh_rows(res);
            evOrderListChanged?.Invoke(this);
        }

        /// <summary>
        /// Структура объекта _obj = _ST_ProcessResult {
        /// obj = arrOrder // SortedList<string, Order>
        /// }
        /// </summary>
        /// <param name="_obj"></param>
        private void rh_Refresh_rows(_ST_ProcessResult _obj)
        {
            // Declared outside the try so the log can report it; -1 means no visible row was
            // found.
            int firstRow = -1;
            try
            {
                // Unlike Refresh_Sync, this path draws its own hash and calls delete_OldRows
                // before filling, overwriting the shared _iHash.
                _iHash = new Random().Next(1, Int32.MaxValue);
                delete_OldRows(_iHash);
                lWaitForData.SendToBack();

                SortedList<string, Order> arrOrder = (SortedList<string, Order>) _obj.obj;
                // Uses Clock.DBDateTimeLast and discards the returned highest status, so
                // WarningLevel is not updated on this path.
                Refresh_rows(ref arrOrder, Clock.DBDateTimeLast, _iHash);
                // Clears the selection and scrolls to the first visible row that is not frozen, so
                // a fresh result starts at its top.
                lock (dGV_Orders)
                {
                    dGV_Orders.ClearSelection();
                    firstRow = dGV_Orders.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                    if (firstRow != -1 && dGV_Orders.Rows[firstRow].Visible && !dGV_Orders.Rows[firstRow].Frozen)
                    {
                        dGV_Orders.FirstDisplayedScrollingRowIndex = firstRow;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageExceptionToRemoteServer(ex, "");
                Global.Logger.MessageDebug("\t\tНЕКРИТИЧНАЯ ОШИБОЧКА "
                                           + "<rh_Refresh_rows firstRow = "
                                           + firstRow + "> "
                                           + ex.GetType() + " "
                                           + ex.Message + "\n"
                                           + ex.StackTrace);
            }
            finally
            {
                // Runs on every path, including errors, so later refreshes of this list are not
                // blocked by _refresh.
                _refresh = false;
            }
        }

        /// <summary>
        /// Runs on its own thread, started by Refresh_rows. It does nothing while muted or before
        /// the sound has loaded, and Stop before Play restarts the sound if a previous beep is
        /// still playing.
        /// </summary>
        private void SpeakerBeep()
        {
            if (_isPlayingMute)
            {
                return;
            }

            if (_soundTimeToBuy != null && _soundTimeToBuy.IsLoadCompleted)
            {
                _soundTimeToBuy.Stop();
                _soundTimeToBuy.Play();
            }
        }

        /// <summary>
        /// Merges _listOrder into the rows and returns the highest OLStatus as an int, or 0 for
        /// null or nothing counted. Existing rows are walked first, and a row whose Id is in the
        /// list is updated and its entry removed. After that, each remaining entry becomes a new
        /// row. Example with rows A and B and list {B, C}: A is skipped, B is updated and C is
        /// appended. The loop then reaches C's new row, finds C gone from the list and skips it.
        /// </summary>
        private int Refresh_rows(ref SortedList<string, Order> _listOrder, DateTime _dtNow, int iHash)
        {
            if (_listOrder == null)
            {
                return 0;
            }
            // Compares raw enum values, so the status with the largest numeric value wins; rows in
            // the Sold list never raise it.
            int iMaxError = 0;
            int iRowToUpdate;
            // Set at most once per pass, so at most one beep thread starts however many orders
            // qualify.
            var bRefreshSpeaker = false;
            Order stOrder;
            try
            {
                lock (dGV_Orders)
                {
                    var firstUpdateRow = 0;
                    // Becomes true if any Execute order in the pass has the ChangeFlag bit tested
                    // below, and is handed to UpdateSpeedRefresh after the loop.
                    var GotoNextWaitColor = false;
                    // Each iteration either advances firstUpdateRow or removes one list entry, so
                    // the loop ends once all rows are visited and the list is empty.
                    while (firstUpdateRow < dGV_Orders.RowCount || _listOrder.Count > 0)
                    {
                        if (firstUpdateRow < dGV_Orders.RowCount)
                        {
                            iRowToUpdate = firstUpdateRow;
                            stOrder = (Order)((EST_ObjectTag)dGV_Orders.Rows[firstUpdateRow].Tag).Tag1;
                            firstUpdateRow++;
                            // A row whose order is missing from this pass's list is left
                            // untouched, hash included.
                            int iIndex = _listOrder.IndexOfKey(stOrder.Id);
                            if (iIndex == -1)
                            {
                                continue;
                            }

                            // скрываем безнал в режиме Только наличка
                            if (OrderListType == _ET_OrderListType.OnSale_Accepted
                                && stOrder.IsCashless
                                && isDisabledShowSellCashlessOrder)
                            {
                                // Dropping the entry without touching the row keeps the row's old
                                // hash and also stops the order being added later as a new row.
                                _listOrder.RemoveAt(iIndex);
                                continue;
                            }

                            stOrder = _listOrder.Values[iIndex];
                            _listOrder.RemoveAt(iIndex);
                        }
                        else
                        {
                            iRowToUpdate = -1;
                            // SortedList values are in key order, so new rows are appended in
                            // ascending string order of Id.
                            stOrder = _listOrder.Values[0];
                            _listOrder.RemoveAt(0);
                        }
                        // The entry has already left the list, so for a junior operator a skipped
                        // existing row keeps its old hash and a skipped new order gets no row at
                        // all.
                        if (Global.IsJuniorOperator && OrderListType != _ET_OrderListType.AllByExtFilter && !OperatorJunRulesManager.IsItMyOrder(stOrder))
                        {
                            continue;
                        }

                        // A missing delay setting falls back to a default OfficeDelay, so the
                        // status calculation always receives one.
                        OfficeDelay officeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)stOrder.ServiceType).ToString(), stOrder) ??
                                              new OfficeDelay();

                        #region Строка DataGridView формируется
                        // An order with an empty Id or Id "0" is consumed from the list but gets
                        // no row, status or hash.
                        if (stOrder.Id.Length != 0 && stOrder.Id != "0")
                        {
                            _ST_OL_OrderStatus stOLOrderStatus;
                            try
                            {
                                // The status is computed before any row is created, so a failure
                                // here throws before a row is added.
                                stOLOrderStatus = _List_Orders.get_OL_OrderStatus(stOrder, _dtNow, officeDelay);

                                bool bNewRow = false;
                                bool bWarningNow = false;
                                if (iRowToUpdate == -1)
                                {
                                    DataGridViewRow row = (DataGridViewRow) dGV_Orders.RowTemplate.Clone();
                                    row.Tag = new EST_ObjectTag(stOrder, iHash, stOLOrderStatus);
                                    // The new row is a clone of RowTemplate, tagged with the
                                    // order, the pass hash and the status;
                                    // _isAutomaticSelectionChanging is raised around Rows.Add.
                                    _isAutomaticSelectionChanging = true;
                                    // скрываем безнал в режиме Только наличка
                                    if (OrderListType == _ET_OrderListType.OnSale_Accepted && stOrder.IsCashless)
                                    {
                                        if (!isDisabledShowSellCashlessOrder)
                                        {
                                            iRowToUpdate = dGV_Orders.Rows.Add(row);                                            
                                        }
                                        else
                                        {
                                            row.Dispose();
                                            row = null;
                                            bWarningNow = true;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        iRowToUpdate = dGV_Orders.Rows.Add(row);
                                    }
                                    _isAutomaticSelectionChanging = false;
                                    bNewRow = true;
                                }
                                // The sound is wanted for an order accepted to sale whose status
                                // changed, was never set, or just got a row, unless the new status
                                // is one of the five excluded. stOrder.OLStatus still holds its
                                // incoming value here because it is overwritten only after this
                                // check.
                                if (!bRefreshSpeaker && stOrder.Status == EnumOrderStatus.AcceptedToSale)
                                {
                                    if (((stOrder.OLStatus != stOLOrderStatus.OLStatus||
                                          stOrder.OLStatus == default(EnumOnListOrderStatus))|| bNewRow) && 
                                        stOLOrderStatus.OLStatus != EnumOnListOrderStatus.o_62_TimeToBuy &&
                                        stOLOrderStatus.OLStatus != EnumOnListOrderStatus.o_60_MustBeAccepted &&
                                        stOLOrderStatus.OLStatus != EnumOnListOrderStatus.o_61_OrderState_OnTime &&
                                        stOLOrderStatus.OLStatus != EnumOnListOrderStatus.Expired &&
                                        stOLOrderStatus.OLStatus != EnumOnListOrderStatus.Attention_WaitForfeit &&
                                        !bWarningNow)
                                    {
                                        bRefreshSpeaker = true;
                                    }
                                }
                                stOrder.OLStatus = stOLOrderStatus.OLStatus;
                                if (OrderListType != _ET_OrderListType.Sold)
                                {
                                    // The underlying enum value is compared; for example, statuses
                                    // 2, 5 and 3 leave iMaxError at 5.
                                    if (iMaxError < Convert.ToInt32(stOLOrderStatus.OLStatus))
                                    {
                                        iMaxError = Convert.ToInt32(stOLOrderStatus.OLStatus);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Global.Logger.MessageException(EnumLogType.Error, ex);
                                throw new Exception("Cp1::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                            }

                            // RefreshRow rewrites the cells and recomputes the status from its own
                            // clock reading.
                            RefreshRow(stOrder, dGV_Orders.Rows[iRowToUpdate]);
                            GotoNextWaitColor = (GotoNextWaitColor ||
                                (OrderListType == _ET_OrderListType.Execute && 
                                stOrder.ChangeFlag.IsSetFlag(4294967296L)));
                            // Each nested catch wraps the message in its own checkpoint label, so
                            // a failure is logged as Cp41 around Cp51 around Cp61 or Cp62 around
                            // the original text.
                            try
                            {
                                // Если это активный список и его активная строка равна обрабатываемой, то посылаем событие об изменении выделения строки
                                if (IsActive && dGV_Orders.CurrentRow != null && dGV_Orders.CurrentRow.Index == iRowToUpdate)
                                {
                                    try
                                    {
                                        DataGridViewRow row;
                                        try
                                        {
                                            row = dGV_Orders.Rows[iRowToUpdate];
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new Exception("Cp61::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                                        }
                                        try
                                        {
                                            // Tag4 still holds the SCN of the previous pass,
                                            // because it is overwritten only below, so this
                                            // compares the old and new SCN. A null Tag4 raises
                                            // nothing.
                                            if (((EST_ObjectTag)row.Tag).Tag4 != null && ((long)((EST_ObjectTag)row.Tag).Tag4) != stOrder.SCN)
                                            {
                                                OnEvSelectedChanged(stOrder);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new Exception("Cp62::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception("Cp51::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Cp41::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                            }
                            // The tag is updated after the selection check: Tag2 gets this pass's
                            // hash, Tag3 the new status and Tag4 the SCN that the next pass
                            // compares against.
                            try
                            {
                                ((EST_ObjectTag)dGV_Orders.Rows[iRowToUpdate].Tag).Tag1 = stOrder;
                                ((EST_ObjectTag)dGV_Orders.Rows[iRowToUpdate].Tag).Tag2 = iHash;
                                ((EST_ObjectTag)dGV_Orders.Rows[iRowToUpdate].Tag).Tag3 = stOLOrderStatus.OLStatus;
                                ((EST_ObjectTag)dGV_Orders.Rows[iRowToUpdate].Tag).Tag4 = stOrder.SCN;
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Cp42::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                            }
                            try
                            {
                                // Forces a repaint, because CopyOf changes Cell objects in place
                                // rather than assigning a new cell Value.
                                dGV_Orders.InvalidateRow(iRowToUpdate);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Cp5::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                            }
                        }
                        #endregion
                    } //while
                    UpdateSpeedRefresh(GotoNextWaitColor);
                }
                #region Обработка сортировки

                try
                {
                    #region Сортируем по исходному состоянию

                    // New rows were appended at the end and values changed, so the grid's current
                    // sort column and direction are applied again; with no sort nothing happens.
                    // The flag is held during the sort and dropped in finally even if Sort throws.
                    _isAutomaticSelectionChanging = true;
                    switch (dGV_Orders.SortOrder)
                    {
                        case SortOrder.Ascending:
                            dGV_Orders.Sort(dGV_Orders.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_Orders.Sort(dGV_Orders.SortedColumn, ListSortDirection.Descending);
                            break;
                        case SortOrder.None:
                            break;
                        default:
                            break;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync_Sort::[<" + dGV_Orders.SortedColumn + ">" + ex.Message + "]::<Internal program error>");
                }
                finally
                {
                    _isAutomaticSelectionChanging = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::Refresh_Sync::[<" + OrderListType + ">" + ex.Message + "]::<Internal program error>");
            }

            // The beep starts after the grid lock has been released, so playing the sound does not
            // hold up the grid.
            if (bRefreshSpeaker)
            {
                try
                {
                    new Thread(SpeakerBeep).Start();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"EST.UC_OrdersList::Refresh_rows::2[" + ex.Message + "]");
                }
            }
            return iMaxError;
        }

        /// <summary>
        /// Rewrites one row's cells for an order and ignores null orders and Ids that are empty or
        /// "0". It reads its own clock and office delay, recomputes OLStatus and stores it on the
        /// order, then fills the service columns and the columns of the current list type. A list
        /// type missing from the switch gets only the service columns, and each stage rethrows with
        /// a Cp label and the order Id.
        /// </summary>
        private void RefreshRow(Order stOrder, DataGridViewRow row)
        {
            if (stOrder == null || stOrder.Id.Length == 0 || stOrder.Id == "0")
            {
                return;
            }
            // Monitor locks are re-entrant, so taking dGV_Orders here while Refresh_rows already
            // holds it on the same thread does not block.
            lock (dGV_Orders)
            {
                DateTime dtNow = Clock.DBDateTimeLast;
                OfficeDelay officeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)stOrder.ServiceType).ToString(), stOrder) ??
                                      new OfficeDelay();

                _ST_OL_OrderStatus stOLOrderStatus;
                try
                {
                    stOLOrderStatus = _List_Orders.get_OL_OrderStatus(stOrder, dtNow, officeDelay);
                    stOrder.OLStatus = stOLOrderStatus.OLStatus;
                }
                catch (Exception ex)
                {
                    throw new Exception("Cp1::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                }
                try
                {
                    FillCell_stcService(stOrder, dtNow, row);
                }
                catch (Exception ex)
                {
                    throw new Exception("Cp2::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                }

                try
                {
                    FillCell_stcServiceLevel(stOrder, row);
                }
                catch (Exception ex)
                {
                    throw new Exception("Cp2_1::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                }

                try
                {
                    switch (OrderListType)
                    {
                        case _ET_OrderListType.OnSale_Accepted:
                            FillRow_OnSale_Accepted(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.Sold:
                            FillRow_Sold(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.Accepted:
                            FillRow_Accepted(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.Advance:
                            FillRow_Advance(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.DriverAssign:
                            FillRow_DriverAssign(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.Execute:
                            FillRow_Execute(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.AllByDriver:
                            FillRow_AllByDriver(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        // The filter list and the extended filter list share one row layout.
                        case _ET_OrderListType.AllByExtFilter:
                        case _ET_OrderListType.AllByFilter:
                            FillRow_AllByExtFilter(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                        case _ET_OrderListType.LastByPhoneId:
                            FillRow_LastByPhoneId(stOrder, dtNow, stOLOrderStatus, officeDelay, row);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Cp3::OrderId=" + stOrder.Id + "::<" + ex.Message + ">");
                }
            }
        }

        /// <summary>
        /// Fills the state and AddressFrom cells for the on-sale list. Each cell builds a new Cell,
        /// lets CheckVisualEquals compare it with the shown value, and only on a difference stores
        /// it or copies it into the existing Cell and syncs the tooltip. Whichever Cell is not kept
        /// in the grid is disposed.
        /// </summary>
        public void FillRow_OnSale_Accepted(Order stOrder, DateTime _dtNow, _ST_OL_OrderStatus stOLStatus, OfficeDelay stOfficeDelay, DataGridViewRow row)
        {
            Cell oValue;

            oValue = getCell_OrderState(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            oValue.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value);
            if (!oValue.Equals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value))
            {
                // A missing value, or one that is not a Cell, is replaced by the new object; the
                // grid then holds it, so it is not disposed.
                if (row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value == null || row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value.GetType() != typeof(Cell))
                {
                    row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value = oValue;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).CopyOf(oValue);
                    row.Cells[_T_Options.CN_ORDER_STATE_1.Name].ToolTipText =
                        ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).sToolTip;
                    oValue.Dispose();
                }
            }
            else
            {
                oValue.Dispose();
            }

            // A DataType still at None becomes Text. The short address is what is shown, while
            // sTextForSort gives the column a separate sort key, both for the current office's
            // settlement.
            oValue = getCell_Address(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            if (oValue.DataType == EnumCellDataType.None)
            {
                oValue.DataType = EnumCellDataType.Text;
            }
            oValue.sText = stOrder.AddressFrom.get_AddressShort(ListOffice.CurrentOffice.Organization.SettlementId);
            oValue.sTextForSort = stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            // Only these six statuses recolour the address, with a white background and a
            // status-specific text colour; any other status keeps the colours from
            // getCell_Address.
            switch (stOLStatus.OLStatus)
            {
                case EnumOnListOrderStatus.o_62_TimeToBuy:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.LightGreen;
                    break;

                case EnumOnListOrderStatus.o_60_MustBeAccepted:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.LightPink;
                    break;

                case EnumOnListOrderStatus.o_61_OrderState_OnTime:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.LightBlue;
                    break;

                case EnumOnListOrderStatus.Expired:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.Brown;
                    break;

                case EnumOnListOrderStatus.Attention_WaitForfeit:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.Gold;
                    break;
                case EnumOnListOrderStatus.e_Execute:
                    oValue.backColor = _ST_OL_Color.White;
                    oValue.foreColor = _ST_OL_Color.LightGray;
                    break;
            }
            oValue.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);
            if (!oValue.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = oValue;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(oValue);
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText =
                        ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
                    oValue.Dispose();
                }
            }
            else
            {
                oValue.Dispose();
            }
        }

        /// <summary>
        /// Fills the callsign and AddressFrom cells for the sold list, using the same build,
        /// compare, copy and dispose steps as FillRow_OnSale_Accepted but without status colours on
        /// the address.
        /// </summary>
        public void FillRow_Sold(Order stOrder, DateTime _dtNow, _ST_OL_OrderStatus stOLStatus, OfficeDelay stOfficeDelay, DataGridViewRow row)
        {
            #region Callsign

            Cell oCallSign = getCell_Callsign(stOrder, _dtNow, OrderListType);
            Cell oColumnValue = (Cell)row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value;
            // A blinking callsign takes the shown cell's colours swapped, so each refresh flips
            // the phase. Shown back Red with alt White becomes back White with alt Red, and the
            // next refresh returns to Red and White; if the shown colours are equal, nothing is
            // swapped.
            if (oCallSign.bBlink && oColumnValue != null && oColumnValue.backColor != oColumnValue.backColorAlt)
            {
                oCallSign.backColor = oColumnValue != null ? oColumnValue.backColorAlt : oCallSign.backColor;
                oCallSign.backColorAlt = oColumnValue != null ? oColumnValue.backColor : oCallSign.backColorAlt;
            }
            oCallSign.CheckVisualEquals(row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value);
            if (!oCallSign.Equals(row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value = oCallSign;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value).CopyOf(oCallSign);
                    row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].ToolTipText =
                        ((Cell)row.Cells[_T_Options.CN_ORGANIZATION_CALLSIGN.Name].Value).sToolTip;
                    oCallSign.Dispose();
                }
            }
            else // Утечка ресурсов
            {
                oCallSign.Dispose();
            }
            #endregion

            #region AddressFrom---------------------
            Cell oValue = getCell_Address(stOrder, _dtNow, stOLStatus, stOfficeDelay);
            if (oValue.DataType == EnumCellDataType.None)
            {
                oValue.DataType = EnumCellDataType.Text;
            }
            oValue.sText = stOrder.AddressFrom.get_AddressShort(ListOffice.CurrentOffice.Organization.SettlementId);
            oValue.sTextForSort = stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
            oValue.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);
            if (!oValue.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
            {
                if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
                {
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = oValue;
                }
                else
                {
                    ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(oValue);
                    row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText =
                        ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
                    oValue.Dispose();
                }
            }
            else
            {
                oValue.Dispose();
            }
            #endregion
        }
    }
}
