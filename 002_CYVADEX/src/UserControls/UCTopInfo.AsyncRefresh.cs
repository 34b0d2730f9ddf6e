/*
 * Loads order-related data from the server for this control and fills its grids, keeping the
 * control's shared state consistent with what is shown. The main order history and bad-story
 * requests are sent with a callback, and their results are handed to that callback. The bad-story
 * refresh keeps the last phone number and address id in sBadStoryPhone and sBadStoryAddressId so
 * it can skip a request when they have not changed. The message refresh records the current order,
 * driver, user and city in fields, loads the messages, and then fills dGV_Message on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Forms;
using System.Threading.Tasks;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        private static readonly Color colorLight = Color.Yellow;

        /// <summary>
        /// True when the card's Id equals the contractor card id of the current order in stOrder.
        /// </summary>
        private bool co(ContractorCard card)
        {
            return card.Id.Equals(stOrder.ContractorCardId);
        }

        /// <summary>
        /// Same test as co.
        /// </summary>
        private bool cp(ContractorCard card)
        {
            return card.Id.Equals(stOrder.ContractorCardId);
        }

        private void cq()
        {
            dGV_BadStory.Rows.Clear();
        }

        /// <summary>
        /// Clears listMainOrderHistory before sending the request. ThrowInternalExceptionIfNeeded
        /// turns a failed result into an exception, which is only logged here.
        /// </summary>
        private async void RefreshMainOrderHistory(string _sOrderId)
        {
            try
            {
                listMainOrderHistory.Clear();

                var cmd = new PCGetMainOrderHistory
                {
                    OrderId = _sOrderId
                };

                var result = await cmd.SendAsync((delegate_JSON_ActionResult)_json_PCGetMainOrderHistory_Callback);

                result.ThrowInternalExceptionIfNeeded();
            }
            catch (Exception e)
            {
                App._T_Log._MessageError("_List_Orders::get_MainOrderHistory::<" + e.Message + ">");
            }
        }

        private async void RefreshBadStoryList(CYVADEX.Forms._ET_MainFormMode mode, OrderPhone _stOrderPhone, string _sAddressId, bool bForce = false)
        {
            try
            {
                // Without the right the method returns silently, leaving the grid and the cached
                // keys as they were.
                if (!Access.CheckAction(EnumDBAction.BAD_STORY_GET))
                    return;

                if (!bForce)
                {
                    // The phone matches the cache by either Id or Number, but only Number is
                    // stored below. So if the previous call stored "123", a later call for a phone
                    // numbered "123" with the same address sends no request and only re-shows the
                    // tab when the order is flagged.
                    if (_stOrderPhone != null && (sBadStoryPhone == _stOrderPhone.Id || sBadStoryPhone == _stOrderPhone.Number))
                    {
                        if (sBadStoryAddressId == _sAddressId)
                        {
                            if (stOrder.IsBadStory)
                            {
                                tcLeft_Show(EnumOrderInfoPageTypeLeft.BadStory);
                                if (Mode == CYVADEX.Forms._ET_MainFormMode.TakeOrder ||
                                    Mode == CYVADEX.Forms._ET_MainFormMode.CopyOrder ||
                                    Mode == CYVADEX.Forms._ET_MainFormMode.EditOrder)
                                {
                                    LeftSelectedTab = EnumOrderInfoPageTypeLeft.BadStory;
                                }
                            }
                            return;
                        }
                    }
                }

                // In take, copy and edit modes the flag is cleared before the new lookup, and the
                // change is announced with a value that has only bit 60 set.
                if (Mode == CYVADEX.Forms._ET_MainFormMode.TakeOrder ||
                    Mode == CYVADEX.Forms._ET_MainFormMode.CopyOrder ||
                    Mode == CYVADEX.Forms._ET_MainFormMode.EditOrder)
                {
                    stOrder.IsBadStory = false;
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64((Int64)1 << 60));
                }

                // A null phone becomes "" so that the emptiness check below treats it like an
                // empty number.
                sBadStoryPhone = (_stOrderPhone == null) ? "" : _stOrderPhone.Number;
                sBadStoryAddressId = _sAddressId;

                // With neither a phone nor an address there is nothing to look up, so the tab is
                // hidden and no request is sent.
                if ((string.IsNullOrEmpty(sBadStoryPhone)) &&
                    (string.IsNullOrEmpty(sBadStoryAddressId)))
                {
                    tcLeft_Hide(EnumOrderInfoPageTypeLeft.BadStory);
                    return;
                }

                // Invoke waits for the UI thread, so the grid is already empty before the request
                // goes out.
                if (dGV_BadStory.InvokeRequired)
                    dGV_BadStory.Invoke(new MethodInvoker(() => { this.dGV_BadStory.Rows.Clear(); }));
                else
                    dGV_BadStory.Rows.Clear();

                // The command is also kept in pcGetPhoneBadStory, and empty values are sent as
                // null.
                var cmd = pcGetPhoneBadStory = new PCGetPhoneBadStory
               {
                   PhoneNumber = string.IsNullOrEmpty(sBadStoryPhone) ? null : sBadStoryPhone,
                   AddressId = string.IsNullOrEmpty(sBadStoryAddressId) ? null : sBadStoryAddressId,
                   WithDeleted = null
               };
                await cmd.SendAsync((delegate_JSON_ActionResult)_json_PCGetPhoneBadStory_Callback);
            }
            catch (Exception e)
            {
                // Resetting the cache keys makes sure the next call is not skipped by the
                // unchanged-input check.
                sBadStoryPhone = null;
                sBadStoryAddressId = null;
                Global.Logger.MessageException(EnumLogType.Error, e);
            }
        }

        private async void RefreshMessageListAsync(string driverId, string userId, string sMessageId,
                                              Order order, string orderId, string cityId)
        {
            try
            {
                Global.Logger.MessageDebug("Start RefreshMessageAsync: " + orderId);

                // обновление
                bMessageRefresh = true;
                sMessageOrderId = orderId;
                sMessageDriverId = driverId;
                sMessageUserId = userId;
                sMessageCityId = cityId;

                // перекрасить вкладку сообщений
                RefreshMessageTabColor();

                // An empty cityId falls back to the current office's city, or to "" when there is
                // no office. If no city is found, the time zone offset is 0.
                var tmpCity = ListAllowableCity.Get().Find((string.IsNullOrEmpty(cityId) ?
                                (ListOffice.CurrentOffice == null ? "" : ListOffice.CurrentOffice.CityId) : cityId));
                var iTimeZoneOffset = (tmpCity == null) ? 0 : tmpCity.TimeZoneOffset;

                List<cyvadex.core.Data.Message> listMessage = null;

                // With an order id, the messages are read back from ListMessage after the command
                // runs. Without one, the history is loaded on a background task.
                if (!string.IsNullOrEmpty(orderId))
                {
                    var cmd = new _JSON_PCGetOrderMessages
                    {
                        OrderId = orderId
                    };
                    
                    Global.Commander.action(cmd, true);

                    listMessage = ListMessage.FindAll(orderId, "", "", "", EnumMessageStatus.Read);
                }
                else
                {
                    listMessage = await Task.Factory.StartNew(() => ListMessage.GetMessageHistory("-1", driverId, userId));
                }

                Action action = () =>
                {
                    RefreshMessageDataGrid(listMessage, iTimeZoneOffset, sMessageId, order, orderId);
                };

                // BeginInvoke does not wait, so the grid is filled later on the UI thread. Both
                // paths pass the same values.
                if (dGV_Message.InvokeRequired)
                    dGV_Message.BeginInvoke(new MethodInvoker(action));
                else
                    RefreshMessageDataGrid(listMessage, iTimeZoneOffset, sMessageId, order, orderId);
            }
            catch (Exception e)
            {
                Global.Logger.MessageException(EnumLogType.Error, e);
            }
        }
    }
}
