/*
 * Loads data for the side panels of UCTopInfo through Commander.Instance.action and shows it in
 * grids, labels and text boxes. Phone bad-story results are gathered into listPhoneBadStory and
 * then drawn by RefreshBadStoryAsync on the UI thread of tabControl_Left. Messages go from
 * RefreshMessageAsync, which checks inputs, the tab and access and keeps the selected message id,
 * to RefreshMessage, which reads ListMessage after the command and passes the list through Invoke
 * to RefreshMessageDataGrid for rebuilding. Payments reload only when the order id changes,
 * tracked in sPayOrderId. The sale-order callback writes server status into stTopOrder and the
 * office, callsign and time boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

using CYVADEX;
using CYVADEX.Core;
using CYVADEX.Forms;
using System.Runtime.CompilerServices;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using Enums = cyvadex.core.Enums;
using Message = cyvadex.core.Data.Message;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        private void _json_PCGetPhoneBadStory_Callback(object _obj)
        {
            try
            {
                // Emptied first, so a null or non-list answer still ends in a redraw of an empty
                // list.
                listPhoneBadStory.Clear();

                // The runtime type must be exactly List<object>; a derived list type is ignored.
                if (_obj != null && (_obj).GetType() == typeof(List<object>))
                {
                    // The context shares listPhoneBadStory and the current command object with
                    // every item, so each item adds its part to the same list.
                    var context = new ContextPhoneBadStory(listPhoneBadStory, pcGetPhoneBadStory);
                    foreach (BaseObject item in (List<object>)_obj)
                        if (item is IPhoneBadStory)
                        {
                            // The list is all or nothing: the first item whose ExecuteGet returns
                            // false wipes what earlier items added and stops the loop.
                            if (!((IPhoneBadStory)item).ExecuteGet(context))
                            {
                                listPhoneBadStory.Clear();
                                break;
                            }
                        }
                }

                // BeginInvoke queues the redraw on the control's thread without waiting, so the
                // callback returns at once from a worker thread.
                if (tabControl_Left.InvokeRequired)
                {
                    tabControl_Left.BeginInvoke(new MethodInvoker(RefreshBadStoryAsync));
                }
                else
                {
                    RefreshBadStoryAsync();
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(Enums.EnumLogType.InternalError, ex);
            }
        }

        /// <summary>
        /// Marked async but awaits nothing, so the whole body runs synchronously on the caller's
        /// thread.
        /// </summary>
        private async void RefreshBadStory(OrderPhone _stOrderPhone, string _sAddressId, bool bForce = false)
        {
            // The look-up is sent once: a non-zero status (the server down, say) leaves the loop
            // without a retry.
            for (;;)
            {
                try
                {
                    // Stale entries from an earlier phone are dropped before the new command goes
                    // out.
                    listPhoneBadStory.Clear();

                    // Stored in the field so that the context built in the callback refers to this
                    // latest command.
                    pcGetPhoneBadStory = new PCGetPhoneBadStory();
                    pcGetPhoneBadStory.PhoneNumber = _stOrderPhone.Number;
                    pcGetPhoneBadStory.AddressId = _sAddressId;
                    pcGetPhoneBadStory.CityId = _stOrderPhone.CityId;

                    JsonCommandResult stRetValue;
                    int nStatus = Core.Commander.Instance.action(pcGetPhoneBadStory, true, _json_PCGetPhoneBadStory_Callback, out stRetValue);

                    // On failure the method exits without a redraw, so the panel keeps showing the
                    // list as cleared above.
                    if (nStatus != 0)
                    {
                        break;
                    }

                    // A second redraw after a successful command, in addition to the one the
                    // callback posts.
                    if (tabControl_Left.InvokeRequired)
                    {
                        tabControl_Left.BeginInvoke(new MethodInvoker(RefreshBadStoryAsync));
                    }
                    else
                    {
                        RefreshBadStoryAsync();
                    }
                    break;
                }
                catch (Exception ex)
                {
                    Global.Logger.MessageException(Enums.EnumLogType.InternalError, ex);
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the driver panel to blank: sStaffId, all driver and car labels, both photos, and
        /// hides the three phone buttons.
        /// </summary>
        void DriverInfoClear()
        {
            sStaffId = "";

            label_FIO.Text = "";
            label_PDA.Text = "";
            label_Auto.Text = "";

            label_CarBrand.Text = "";
            // The back colour and super tooltip of brand and model are reset too, so any colour or
            // tooltip set for an earlier driver does not carry over.
            label_CarBrand.BackColor = Color.Transparent;
            superTooltip1.SetSuperTooltip(label_CarBrand, null);

            label_CarModel.Text = "";
            label_CarModel.BackColor = Color.Transparent;
            superTooltip1.SetSuperTooltip(label_CarModel, null);

            label_CarColor.Text = "";
            label_CarRegnum.Text = "";
            label_CarYear.Text = "";
            label_CarName.Text = "";
            pB_CarPhoto.Image = null;

            label_Balance.Text = "";
            label_Account.Text = "";
            label_Rate.Text = "";
            label_StaffInfo.Text = "";
            label_DriverCity.Text = "";
            pB_StaffPhoto.Image = null;
            button_PhoneMobile.Visible = false;
            button_PhoneMobileAltenative.Visible = false;
            button_PhoneHome.Visible = false;
        }

        public void RefreshMessageAsync(string _sOrderId, string _sDriverId, string _sUserId, string _sCityId, Order _stOrder)
        {
            try
            {
                // All three ids empty means there is nothing to filter by. The ids must be
                // non-null; a null one throws on Length and ends in the catch below.
                if (_sOrderId.Length == 0 && _sDriverId.Length == 0 && _sUserId.Length == 0)
                {
                    return;
                }

                // Nothing is loaded while the message tab is hidden.
                if (tabControl_Right.SelectedTab != tp_Message)
                {
                    return;
                }

                if (!Access.CheckAction(Enums.EnumDBAction.MESSAGE_GET))
                {
                    return;
                }

                // Keeps the id of the selected message so RefreshMessageDataGrid can select it
                // again after the grid is rebuilt; empty when no row or no Message tag is
                // selected.
                string sMessageId = "";
                if (dGV_Message.SelectedRows.Count != 0 && dGV_Message.SelectedRows[0].Tag is Message)
                {
                    sMessageId = ((Message)dGV_Message.SelectedRows[0].Tag).Id;
                }

                RefreshMessage(_sOrderId, _sDriverId, _sUserId, _sCityId, _stOrder, sMessageId);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(Enums.EnumLogType.InternalError, ex);
            }
        }

        /// <summary>
        /// Marked async but awaits nothing; the loop runs once, since both the success path and the
        /// catch break.
        /// </summary>
        public async void RefreshMessage(string orderId, string driverId, string userId, string cityId, Order order, string sMessageId = "")
        {
            for (; ; )
            {
                try
                {
                    int timeZoneOffset = 0;
                    // The offset comes from the main instance's city, not from the cityId
                    // argument; it stays 0 when that city is unset.
                    if (CYVADEX.App._T_Main.Instance.cityId != null && CYVADEX.App._T_Main.Instance.cityId.Length != 0)
                    {
                        timeZoneOffset = (int)Global.CityTimeZoneOffset(CYVADEX.App._T_Main.Instance.cityId);
                    }
                    JsonCommandResult stCmdResult;
                    Int32 iStatus = CYVADEX.Core.Commander.Instance.action(new PCGetMessageList(orderId, driverId, userId,
                        cityId), true, out stCmdResult);

                    List<Message> listMessage = new List<Message>();
                    // The rows are read from the ListMessage storage, not from stCmdResult, and
                    // only when a result came back; null order or driver ids are matched as empty
                    // strings.
                    if (stCmdResult != null) listMessage = ListMessage.FindAll(orderId ?? "", driverId ?? "", "", "", Enums.EnumMessageStatus.None);

                    // Invoke runs the grid rebuild on the UI thread and waits for it, so an
                    // exception thrown there, including the null-list check, reaches the catch
                    // below.
                    Invoke(new Action<List<Message>, int, string, Order, string>(RefreshMessageDataGrid), listMessage, timeZoneOffset, sMessageId, order, orderId);

                    break;
                }
                catch (Exception ex)
                {
                    Global.Logger.MessageException(Enums.EnumLogType.InternalError, ex);
                    break;
                }
            }
        }

        private void RefreshMessageDataGrid(List<Message> listMessage
            , Int32 iTimeZoneOffset
            , String sMessageId
            , Order _stOrder
            , String _sOrderId
            )
        {
            // Checked before the try, so this throw is not logged here and passes to the caller.
            if (listMessage == null) throw new ArgumentNullException(nameof(listMessage));

            try
            {
                Int32 iRowCounter = 0;

                dGV_Message.Rows.Clear();
                foreach (var stMessage in listMessage)
                {
                    try
                    {
                        // Each message has its own try, so a faulty message logs an Error and
                        // leaves at most a partly filled row, while the rest still load.
                        iRowCounter = dGV_Message.Rows.Add();
                        // Shifted by whole hours, e.g. a 10:00 create time with offset 3 shows
                        // 13:00; with no create date the cell stays empty.
                        if (stMessage.CreateDate.HasValue)
                            dGV_Message[App._T_Options.CN_MESSAGE_CREATE_DT.Name, iRowCounter].Value =
                                stMessage.CreateDate.Value.AddHours(iTimeZoneOffset);

                        dGV_Message[App._T_Options.CN_MESSAGE_FROM.Name, iRowCounter].Value = stMessage.ClientFrom;

                        // The tooltip always holds the raw target number, whichever text the cell
                        // shows.
                        dGV_Message[App._T_Options.CN_MESSAGE_TO.Name, iRowCounter].ToolTipText = stMessage.PhoneNumberTo;

                        // With an order given, a non-empty target number that matches neither the
                        // order phone nor its reply phone is shown as the control-phone label.
                        if ((_stOrder != null)
                            && stMessage.PhoneNumberTo.Length != 0
                            && _stOrder.Phone.Number != stMessage.PhoneNumberTo
                            && _stOrder.PhoneReply.Number != stMessage.PhoneNumberTo)
                        {
                            dGV_Message[App._T_Options.CN_MESSAGE_TO.Name, iRowCounter].Value = LocalizationStrings.CommonStrings.TO_CONTROL_PHONE;
                        }
                        else
                        {
                            // The "by order" suffix is added only when the message has an order id
                            // and the grid is not filtered by one (empty or "-1"), e.g. ClentTo
                            // "Client" becomes "Client (by order text)".
                            var sClientTo = stMessage.ClentTo + ((stMessage.OrderId.Length != 0 && (_sOrderId.Length == 0 || _sOrderId == "-1")) ? " (" + LocalizationStrings.CommonStrings.BY_ORDER + ")" : "");
                            dGV_Message[App._T_Options.CN_MESSAGE_TO.Name, iRowCounter].Value = sClientTo;
                        }

                        // An empty StatusId means the SMS status text and image are used instead
                        // of the general ones; an action date, if any, goes on a second tooltip
                        // line.
                        var sStatusInfo = (string.IsNullOrEmpty(stMessage.StatusId) ? stMessage.StatusSMSInfo : stMessage.StatusInfo) 
                            + (!stMessage.ActionDate.HasValue ? "" : "\r\n" + stMessage.ActionDate.Value.ToString());

                        dGV_Message[App._T_Options.CN_MESSAGE_STATUS.Name, iRowCounter].ToolTipText = sStatusInfo;
                        dGV_Message[App._T_Options.CN_MESSAGE_STATUS.Name, iRowCounter].Value =
                            (string.IsNullOrEmpty(stMessage.StatusId) ? stMessage.StatusSMSImage : stMessage.StatusImage);

                        // Line breaks are removed, not replaced, so "a\r\nb" shows as "ab" and the
                        // row keeps a single line.
                        dGV_Message[App._T_Options.CN_MESSAGE_TEXT.Name, iRowCounter].Value = stMessage.Text.Replace("\r", "").Replace("\n", "");
                        dGV_Message.Rows[iRowCounter].Tag = stMessage;
                    }
                    catch (Exception ex)
                    {
                        Global.Logger.MessageException(Enums.EnumLogType.Error, ex);
                    }
                }

                if (dGV_Message.Rows.Count > 0)
                {
                    var bFind = false;
                    // Looks for the row of the message selected before the rebuild and selects the
                    // first row with that id.
                    if (sMessageId.Length != 0)
                    {
                        for (int i = 0; i < dGV_Message.Rows.Count; i++)
                        {
                            if (dGV_Message.Rows[i].Tag != null
                                && dGV_Message.Rows[i].Tag.GetType() == typeof(Message)
                                && ((Message)dGV_Message.Rows[i].Tag).Id == sMessageId)
                            {
                                dGV_Message.Rows[i].Selected = true;
                                bFind = true;
                                break;
                            }
                        }
                    }

                    // If that message is gone, or none was selected, the last row is selected and
                    // scrolled into view.
                    if (!bFind)
                    {
                        dGV_Message.Rows[dGV_Message.Rows.Count - 1].Selected = true;
                        dGV_Message.FirstDisplayedScrollingRowIndex = dGV_Message.Rows.Count - 1;
                    }
                }

                bMessageRefresh = false;
                // Rows are sorted by create time after the selection is made, and the selection
                // handler is then called directly so dependent controls follow the selected row.
                dGV_Message.Sort(dGV_Message.Columns[CYVADEX.App._T_Options.CN_MESSAGE_CREATE_DT.Name], ListSortDirection.Ascending);
                dGV_Message_SelectionChanged(dGV_Message, EventArgs.Empty);

                return;
            }
            catch (Exception exc)
            {
                Global.Logger.MessageException(Enums.EnumLogType.InternalError, exc);
                return;
            }
            finally
            {
                // Runs on every path, so bMessageRefresh is false even after a logged exception.
                bMessageRefresh = false;
                Global.Logger.MessageDebug("Finish RefreshMessageAsync: ");
            }
        }

        private void RefreshMessageTabColor()
        {
            bool asBadMessage = false;
            bool asBadMessageStatusSent = false;
            // With no order id the method returns before touching colorTabPageMessage or
            // repainting, so the previous colour stays.
            if (string.IsNullOrEmpty(sMessageOrderId))
            {
                return;
            }

            List<Message> _list = ListMessage.FindAll(sMessageOrderId, sMessageDriverId, sMessageUserId, sMessageUserId, Enums.EnumMessageStatus.Active);

            // Statuses are scanned only when the driver id or the user id is empty; with both set
            // the tab is always reset to transparent.
            if (string.IsNullOrEmpty(sMessageDriverId) || string.IsNullOrEmpty(sMessageUserId))
            {
                foreach (Message objMessage in _list)
                {
                    // Status ids "1" and "10" mark the tab; each flag is set at most once.
                    if (!asBadMessage && objMessage.StatusId == "1")
                        asBadMessage = true;
                    if (!asBadMessageStatusSent && objMessage.StatusId == "10")
                        asBadMessageStatusSent = true;
                }
            }

            if ((asBadMessage || asBadMessageStatusSent))
            {
                // Light red tab colour; Invalidate below makes tabControl_Right repaint with it.
                colorTabPageMessage = Color.FromArgb(255, 128, 128);
            }
            else
            {
                colorTabPageMessage = Color.Transparent;
            }

            tabControl_Right.Invalidate();
        }

        /// <summary>
        /// Fills the payment grid for one order, and only when PAY_READ is allowed.
        /// </summary>
        private void RefreshOrderPay(Order _stOrder)
        {
            if (!Access.CheckAction(Enums.EnumDBAction.PAY_READ))
            {
                return;
            }

            // Leaving the payment tab, clearing the order or cancelling it empties the grid and
            // sPayOrderId, so returning to the same order reloads it.
            if (tabControl_Right.SelectedTab != tp_Payment || _stOrder == null || _stOrder.Status == Enums.EnumOrderStatus.Cancel)
            {
                dGV_OrderPay.Rows.Clear();
                sPayOrderId = "";
                return;
            }

            // Same order as the one loaded, or an order without an id: the grid is left exactly as
            // it is.
            if (sPayOrderId == _stOrder.Id || _stOrder.Id.Length == 0)
            {
                return;
            }

            dGV_OrderPay.Rows.Clear();
            // Set before the command, so a failed load is not retried for this order until the id
            // is cleared above.
            sPayOrderId = _stOrder.Id;

            int iRow = 0;
            _JSON_PCGetOrderPay cmdGetOrderPay = new _JSON_PCGetOrderPay();
            cmdGetOrderPay.OrderId = _stOrder.Id;
            JsonCommandResult stRetValue;

            Int32 iStatus = CYVADEX.Core.Commander.Instance.action(cmdGetOrderPay, true, out stRetValue);
            if (iStatus == 0)
            {
                // The rows come from the _List_OrderPay storage after the command, not from
                // stRetValue.
                foreach (OrderPay objOrderPay in _List_OrderPay.FindAll())
                {
                    iRow = dGV_OrderPay.Rows.Add();
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_DT.Name, iRow].Value = objOrderPay.PayDateTime;
                    // A missing pay type shows its raw id as "id_pay_type=" followed by the id.
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_PAY_TYPE.Name, iRow].Value = objOrderPay.PayType == null ? "id_pay_type=" + objOrderPay.PayTypeId : objOrderPay.PayType.Name;
                    // Credit payments are shown negative, e.g. a credit of 150 appears as -150.
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_PAY_SUM.Name, iRow].Value = objOrderPay.DirectionType == PayDirectionType.Credit ? -objOrderPay.Sum : objOrderPay.Sum;
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_PAY_TEXT.Name, iRow].Value = objOrderPay.Text;
                    // Empty when the payment has no user id or its user object is missing;
                    // otherwise the user's full name.
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_USER.Name, iRow].Value = objOrderPay.UserId.Length == 0 ? "" : objOrderPay.User == null ? "" : objOrderPay.User.prpFullName;
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_CONTRACTOR_NAME.Name, iRow].Value = objOrderPay.ContractorName;
                    dGV_OrderPay[App._T_Options.CN_ORDER_PAY_ORGANIZATION_NAME.Name, iRow].Value =
                        objOrderPay.Organization == null ? objOrderPay.OrganizationId : objOrderPay.Organization.ToString();
                }
            }
            else
            {
                // The error text is built from the negated status and the command result and goes
                // to the last-action log; the grid stays empty.
                App._T_Log._SetLastAction(Enums.EnumLogType.InternalError, "RefreshOrderPay <" + Global.get_OracleErrorText(new InternalException(-iStatus, stRetValue)) + ">");
            }
        }

        #region Init

        /// <summary>
        /// bInit guards against re-entry: a call made while SetMode is still running returns false
        /// without doing anything.
        /// </summary>
        public bool Init(CYVADEX.Forms._ET_MainFormMode _etMode, Order _stOrder, PCZMQGetCallContext.Answer _callContext = null)
        {
            if (bInit)
            {
                return false;
            }

            bInit = true;
            // Set before SetMode so that mode setup can read the call context.
            this.CallContext = _callContext;

            bool bModeNiceOk = SetMode(_etMode, _stOrder);

            bInit = false;
            return bModeNiceOk;
        }
        #endregion Init

        private void _json_PCGetSaleOrderInfo_Callback(object _obj)
        {
            // Reset first, so a non-list answer leaves no sale info behind.
            stSaleOrderInfo = null;

            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }

            foreach (Object objRespons in (List<object>)_obj)
            {
                if (objRespons != null)
                {
                    // If several info objects arrive, the last one is kept.
                    if (objRespons.GetType() == typeof(_ST_SaleOrderInfo))
                    {
                        stSaleOrderInfo = (_ST_SaleOrderInfo)objRespons;
                    }

                    if (objRespons.GetType() == typeof(_JSON_PCGetSaleOrderInfo))
                    {
                        // The command echo names the order asked about; the driver-status image is
                        // cleared when it was tagged with that order.
                        if (pB_DriverStatus.Tag != null && (string)pB_DriverStatus.Tag == ((_JSON_PCGetSaleOrderInfo)objRespons).OrderId)
                        {
                            pB_DriverStatus.Image = null;
                        }

                        // An answer for an order other than stOrder, or with no current order,
                        // ends the method, so a late reply cannot overwrite the panel.
                        if (stOrder == null || ((_JSON_PCGetSaleOrderInfo)objRespons).OrderId != stOrder.Id)
                        {
                            return;
                        }
                    }
                }
            }

            // Server status and driver date are written to stTopOrder, not to stOrder; without a
            // current order it starts as a new empty Order.
            var stTopOrder = new Order();
            if (stOrder != null)
                stTopOrder.CopyOf(stOrder);

            if (stSaleOrderInfo != null)
            {
                stTopOrder.Status = stSaleOrderInfo.OrderStatus;
                stTopOrder.DateOfLastSetDriver = stSaleOrderInfo.LastSetDriverDate;

                // The travel-time box changes only when a last-driver date exists, and the
                // down-time box only for a non-zero value.
                if (stTopOrder.DateOfLastSetDriver.HasValue)
                    CYVADEX_tb_WayTime.Text = stTopOrder.TimeFromLastSetDriver;

                if (stTopOrder.DownTime.HasValue && stTopOrder.DownTime.Value != 0)
                    CYVADEX_tb_DownTime.Text = stTopOrder.DownTime.Value.ToString();

                // Marks the office and callsign writes below for any code that checks
                // bInitCallsign.
                bInitCallsign = true;

                // The server's office and callsign win when either is given, and the office Tag is
                // then null; otherwise both come from the order, with its Office object in the
                // Tag.
                if (stSaleOrderInfo.OfficeShortName != null || stSaleOrderInfo.CallsignName != null)
                {
                    CYVADEX_tb_Office.Text = stSaleOrderInfo.OfficeShortName;
                    CYVADEX_tb_Office.Tag = null;
                    CYVADEX_tb_Callsign.Text = stSaleOrderInfo.CallsignName;
                }
                else
                {
                    CYVADEX_tb_Office.Text = (stTopOrder.Office == null ? "" : stTopOrder.Office.ShortName);
                    CYVADEX_tb_Office.Tag = stTopOrder.Office;
                    CYVADEX_tb_Callsign.Text = stTopOrder.CallsignName;
                }

                bInitCallsign = false;

                toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN);

                label_AutoInfo.Text = stSaleOrderInfo.CarName;
            }

            // Called even without sale info, so the status image still follows the order.
            SetSaleOrderStatusImage(stTopOrder);
        }

        /// <summary>
        /// Requires a current stOrder. The first line names where the call came from: "HAND*" means
        /// manual entry, then the order's call office, then the first call office whose prefix
        /// matches, e.g. office "North" with prefix "812" gives "North (812)", else the bare
        /// prefix.
        /// </summary>
        public string CreatePhoneTooltip(bool AddPhoneReply = false)
        {
            string strValue = "";

            if (stOrder.PhonePrefix == "HAND*")
            {
                strValue = LocalizationStrings.CommonStrings.MANUALLY_ENTERED + " (HAND*)";
            }
            else if (stOrder.OfficeCall != null)
            {
                strValue = stOrder.OfficeCall.Name + (string.IsNullOrEmpty(stOrder.PhonePrefix) ? "" : " (" + stOrder.PhonePrefix + ")");
            }
            else
            {
                foreach (Office stOffice in ListOffice.Get())
                {
                    if (stOffice.IsCallOffice)
                    {
                        if (stOrder.PhonePrefix_() == stOffice.PhonePrefix_())
                        {
                            strValue = stOffice.Name + (string.IsNullOrEmpty(stOrder.PhonePrefix) ? "" : " (" + stOrder.PhonePrefix + ")");
                            break;
                        }
                    }
                }
            }

            if (strValue.Length == 0)
            {
                strValue = stOrder.PhonePrefix;
            }

            // The incoming-number template name is added only when the friendly number is not
            // empty.
            if (!string.IsNullOrEmpty(stOrder.Phone.NumberFrendly))
                strValue += "\n" + CYVADEX_tb_PhoneIncome.TemplateName;

            // When a differing reply phone should be shown, the whole text is replaced by the
            // reply-phone label and the number template.
            if (AddPhoneReply && stOrder.Phone.NumberFrendly != stOrder.PhoneClient.NumberFrendly)
            {
                strValue = LocalizationStrings.CommonStrings.PHONE_REPLY;

                if (CYVADEX_tb_PhoneNum.Text.Length != 0)
                    strValue += "\n" + CYVADEX_tb_PhoneNum.TemplateName;
            }

            // Only for user id "1" with a current pattern, extra lines describe the phone pattern
            // in use.
            if (Global.UserId == "1" && CYVADEX_tb_PhoneNum.PhListCurrent != null)
            {
                var pattern = ListPhoneNumberPattern.GetCurrentPattern(
                    _sText: CYVADEX_tb_PhoneNum.Text,
                    _sCityId: stOrder.CityId,
                    _stOrganization: stOrder.Organization);

                // The current pattern is replaced only when a match is found for the typed text,
                // city and organization.
                if (pattern != null)
                    CYVADEX_tb_PhoneNum.PhListCurrent = pattern;
                
                if ((CYVADEX_tb_PhoneNum).PhListCurrent.Regex != null)
                    strValue += "\nRegular expression: " + CYVADEX_tb_PhoneNum.PhListCurrent.Regex;

                strValue += "\nAlgorythm: " + CYVADEX_tb_PhoneNum.PhListCurrent.AlgorythmTypeId;

                if (CYVADEX_tb_PhoneNum.PhListCurrent.Country != null)
                {
                    strValue += "\nCountry: " + CYVADEX_tb_PhoneNum.PhListCurrent.Country.CountryName;
                    strValue += "\nTrunk code: " + CYVADEX_tb_PhoneNum.PhListCurrent.Country.TrunkCode;
                    strValue += "\nCountry code: " + CYVADEX_tb_PhoneNum.PhListCurrent.Country.CountryCode;
                }

                if (CYVADEX_tb_PhoneNum.PhListCurrent.City != null)
                {
                    strValue += "\nCity: " + CYVADEX_tb_PhoneNum.PhListCurrent.City.CityName;
                }
                else
                {
                    if (!string.IsNullOrEmpty(CYVADEX_tb_PhoneNum.PhListCurrent.CityId))
                    {
                        // Without a City object the city is looked up by id in ListTown; First
                        // throws if no town has that id.
                        var dbCity = ListTown.FindAll(_sCityId: null).First(_town => _town.Id.Equals(CYVADEX_tb_PhoneNum.PhListCurrent.CityId));
                        strValue += "\nCity: " + dbCity.CityName;
                    }
                }

                if (stOrder.City != null && stOrder.Organization != null)
                {
                    // The city code is chosen when the organization's town and city match, when
                    // the typed length equals the mask length without separators (e.g. mask
                    // "999-99-99" with "-" gives 7), or when the pattern's city is the
                    // organization's city; otherwise the region prefix is used.
                    if (stOrder.Organization.TownId.Equals(stOrder.Organization.CityId)
                        || (!string.IsNullOrEmpty(CYVADEX_tb_PhoneNum.PhListCurrent.MaskSeparator)
                        && ((CYVADEX_tb_PhoneNum).PhListCurrent.Mask).Replace(CYVADEX_tb_PhoneNum.PhListCurrent.MaskSeparator, "").Length == CYVADEX_tb_PhoneNum.Text.Length)
                        || CYVADEX_tb_PhoneNum.PhListCurrent.CityId.Equals(stOrder.Organization.CityId))
                    {
                        strValue += "\nCty code: " + ListPhoneNumberPattern.CityPrefix(stOrder.CityId);
                    }
                    else
                    {
                        strValue += "\nCty code: " + ListPhoneNumberPattern.RegionPrefix(stOrder.Organization);
                    }
                }
            }

            return strValue;
        }
    }
}
