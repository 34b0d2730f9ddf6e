/*
 * Keeps a process-wide, lock-guarded list of messages and sends message commands to the server.
 * Every instance shares the static list and lock, so the static Add, Remove and RemoveAll wrappers
 * just create a throwaway instance and call its instance method. FindAll() and the enumerator hand
 * out copies taken under the lock, while Find and the filtered FindAll scan the live list inside
 * the lock. SetMessage and SetMessageStatus only send commands and do not touch the list.
 * GetMessageHistory asks the server for messages, collects the reply into a static buffer through
 * a callback, and turns each item into a Message without storing it here.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Events;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListMessage : ListBaseOld, IRefreshObject
    {
        //------------------------------------------------------
        //
        //  Private Static Fields
        //
        //------------------------------------------------------
        #region Private Static Fields

        private static readonly List<EST_BASE> list;
        private static bool bRefresh;

        protected static string sSCN;
        protected static DateTime? dtActionDate;

        /// <summary>
        /// Single lock object for every access to list. It is static so that all instances created
        /// by the static wrappers synchronise on the same object.
        /// </summary>
        private static readonly object thisLock;
        #endregion

        //------------------------------------------------------
        //
        //  Static Constructors
        //
        //------------------------------------------------------
        #region Static Constructors

        static ListMessage()
        {
            list = new List<EST_BASE>();
            bRefresh = false;
            sSCN = "";
            dtActionDate = null;
            thisLock = new Object(); 
        }

        #endregion

        #region override

        /// <summary>
        /// The enumerator walks a snapshot copied under the lock, so an Add or Remove made
        /// meanwhile does not affect it.
        /// </summary>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            lock (thisLock)
            {
                return new List<EST_BASE>(list).GetEnumerator();
            }
        }

        public List<EST_BASE> GetList()
        {
            // Returns a copy, so callers can change the result without affecting the stored list.
            return ListMessage.FindAll();
        }

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // There is no check for an existing Id, so adding the same message twice keeps two
                // entries, and _Remove then removes only the first.
                list.Add(_stBase);
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            (new ListMessage())._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // IndexOf does not take the lock itself; here it runs under the lock held by this
                // block.
                int index = this.IndexOf(_stBase.Id);
                if (index != -1)
                    list.RemoveAt(index);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            (new ListMessage())._Remove(_stBase);
        }

        /// <summary>
        /// Delete and Remove behave the same for this list: only the local entry is dropped.
        /// </summary>
        public override void _Delete(EST_BASE _stBase)
        {
            this._Remove(_stBase);
        }

        #endregion

        #region static-methods

        public static List<EST_BASE> FindAll()
        {
            List<EST_BASE> findResult = null;
            lock (thisLock)
            {
                // The copy is made under the lock and returned after the lock is released, so the
                // caller iterates without holding it.
                findResult = new List<EST_BASE>(list);
            }
            return findResult;
        }

        public static Message Find(string _sId)
        {
            try
            {
                lock (thisLock)
                {
                    // Linear scan that returns the first match. An element that is not a Message
                    // makes the as-cast give null and the Id access throw; the catch turns that
                    // into a null result.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if ((list[i] as Message).Id == _sId)
                            return list[i] as Message;
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Filters the live list under the lock. An empty string for any id parameter means no
        /// filter on that field, and EnumMessageStatus.None means no status filter. For the order
        /// id, "" keeps any order, "-1" keeps only messages with an empty OrderId, and "42" keeps
        /// only OrderId "42".
        /// </summary>
        public static List<Message> FindAll(string _sOrderId, string _sDriverId, string _sUserFromId, string _sUserToId, EnumMessageStatus _etStatus)
        {
            List<Message> findResult = new List<Message>();
            try
            {
                lock (thisLock)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        Message stMessage = list[i] as Message;
                        // Order id "-1" asks for messages that have no order at all, so the
                        // first test skips "-1" and the second keeps only messages with an
                        // empty OrderId.
                        if ((_sOrderId.Length != 0 && _sOrderId != "-1" && _sOrderId != stMessage.OrderId) || (_sOrderId == "-1" && stMessage.OrderId.Length != 0)) continue;
                        // A driver id matches if that driver is either the sender or the receiver.
                        if (_sDriverId.Length != 0 && _sDriverId != stMessage.DriverFromId && _sDriverId != stMessage.DriverToId) continue;
                        if (_sUserFromId.Length != 0 && _sUserFromId != stMessage.UserFromId) continue;
                        if (_sUserToId.Length != 0 && _sUserToId != stMessage.UserToId) continue;
                        // With neither an order filter nor a driver filter, a caller whose
                        // Global.RoleId is not "1" only sees messages where Global.UserId is the
                        // sender or the receiver.
                        if (_sOrderId.Length == 0 && _sDriverId.Length == 0 && Global.RoleId != "1" && Global.UserId != stMessage.UserFromId && Global.UserId != stMessage.UserToId) continue;
                        // Keeps a message only when all bits of its Status lie inside the
                        // requested mask. Asking for A|B keeps a message with status B, since
                        // (A|B)&B equals B, but skips one with status C, since the AND gives zero.
                        if (_etStatus != EnumMessageStatus.None && (_etStatus & stMessage.Status) != stMessage.Status) continue;
                        findResult.Add(stMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the scan and is only written to the console; the messages
                // matched so far are still returned.
                Console.WriteLine("EST.DB._List_Message::FindAll[" + ex.Message + "]");
            }
            return findResult;
        }

        public int IndexOf(string _sId)
        {
            try
            {
                // Unlocked scan; the caller in this file, _Remove, holds the lock while calling
                // it.
                for (int i = 0; i < list.Count; i++)
                {
                    if ((list[i] as Message).Id == _sId)
                        return i;
                }
            }
            catch { return -1; }
            return -1;
        }

        public static void RemoveAll()
        {
            (new ListMessage())._RemoveAll();
        }

        public void _RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public static void RemoveAllByOrder(string _sOrderId)
        {
            (new ListMessage())._RemoveAllByOrder(_sOrderId);
        }

        public void _RemoveAllByOrder(string _sOrderId)
        {
            // An empty order id returns at once, so this call never bulk-removes messages that
            // have no order.
            if (_sOrderId.Length == 0) return;
            lock (thisLock)
            {
                // Walks backwards so that RemoveAt only shifts entries already visited. With three
                // matching entries, indices 2, 1 and 0 are removed in turn without skipping any.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    Message stMessage = list[i] as Message;
                    if (_sOrderId == stMessage.OrderId)
                        list.RemoveAt(i);
                }
            }
        }

        //------------------------------------------------------
        //
        //  Public Static Events
        //
        //------------------------------------------------------
        #region Public Static Events

        public static event EventHandlerListOnChange OnChange;

        /// <summary>
        /// Only the thread culture is set: the messages come into the list as the server pushes
        /// them.
        /// </summary>
        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        public static void ClearSCN()
        {
        }
        #endregion

        #region Static Operations On List

        /// <summary>
        /// Each empty argument leaves the matching command field unset rather than sending an empty
        /// string. The local list is not changed here.
        /// </summary>
        public static void SetMessage(string _sDriverFromId, string _sUserFromId, string _sDriverToId, string _sUserToId, string _sMessageText, string _sOrderId)
        {
            PCSetMessage PCSetMessage = new PCSetMessage();
            if (_sDriverFromId.Length != 0) PCSetMessage.DriverFromId = _sDriverFromId;
            if (_sUserFromId.Length != 0) PCSetMessage.UserFromId = _sUserFromId;
            if (_sDriverToId.Length != 0) PCSetMessage.DriverToId = _sDriverToId;
            if (_sUserToId.Length != 0) PCSetMessage.UserToId = _sUserToId;
            if (_sMessageText.Length != 0) PCSetMessage.MessageTxt = _sMessageText;
            if (_sOrderId.Length != 0) PCSetMessage.OrderId = _sOrderId;

            JsonCommandResult PCResult_PCSetMessage;
            // A non-zero result is thrown as InternalException with the code negated, so a result
            // of 3 becomes -3.
            int iResult = Global.Commander.action(PCSetMessage, true, out PCResult_PCSetMessage);
            if (iResult != 0)
                throw new InternalException(-iResult, PCResult_PCSetMessage);
        }

        public static void SetMessageStatus(string _sId, EnumMessageStatus _etMessageStatus)
        {
            PCSetMessageStatus PCSetMessageStatus = new PCSetMessageStatus();
            PCSetMessageStatus.MessageId = _sId;
            // MessageStatus converts the enum value to the status Id that the command sends.
            MessageStatus stMessageStatus = new MessageStatus();
            stMessageStatus.EnumMessageStatus = _etMessageStatus;
            PCSetMessageStatus.MessageStatusId = stMessageStatus.Id;

            JsonCommandResult PCResult_PCSetMessageStatus;
            int iResult = Global.Commander.action(PCSetMessageStatus, true, out PCResult_PCSetMessageStatus);
            if (iResult != 0)
                throw new InternalException(-iResult, PCResult_PCSetMessageStatus);
        }

        /// <summary>
        /// Buffer filled by _json_PCGetMessage_CallBack while the command runs, and read by
        /// GetMessageHistory right after the command returns.
        /// </summary>
        private static readonly List<PCMessage> listPCMessage = new List<PCMessage>();
        private static void _json_PCGetMessage_CallBack(object _obj)
        {
            // Clearing first means a reply that is not a List<object> leaves the buffer empty.
            // Items of any type other than PCMessage are skipped.
            listPCMessage.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> stResult = (List<object>)_obj;
            foreach (object item in stResult)
            {
                if (item == null || item.GetType() != typeof(PCMessage)) continue;
                listPCMessage.Add((PCMessage)item);
            }
        }

        public static List<Message> GetMessageHistory(string _sOrderId, string _sDriverId, string _sUserId)
        {
            List<Message> result = new List<Message>();
            // Without MESSAGE_GET access, no command is sent and an empty list is returned.
            if (!Access.CheckAction(EnumDBAction.MESSAGE_GET)) return result;
            try
            {
                listPCMessage.Clear();
                PCGetMessage PCGetMessage = new PCGetMessage();
                // The driver id fills both DriverFromId and DriverToId, and the user id fills both
                // UserFromId and UserToId.
                if (_sDriverId.Length != 0) PCGetMessage.DriverFromId = _sDriverId;
                if (_sDriverId.Length != 0) PCGetMessage.DriverToId = _sDriverId;
                if (_sUserId.Length != 0) PCGetMessage.UserFromId = _sUserId;
                if (_sUserId.Length != 0) PCGetMessage.UserToId = _sUserId;
                if (_sOrderId.Length != 0) PCGetMessage.OrderId = _sOrderId;
                // With no order, or order "-1", the request is bounded to a window from seven days
                // before to one day after Clock.DBDateTimeLast. With any other order id, no date
                // range is sent.
                if (_sOrderId.Length == 0 || _sOrderId=="-1")
                {
                    PCGetMessage.CreateBeginDate = Clock.DBDateTimeLast.AddDays(-7);
                    PCGetMessage.CreateEndDate = Clock.DBDateTimeLast.AddDays(+1);
                }
                PCGetMessage.WithOrderSMS = true;

                JsonCommandResult PCResult_PCGetMessage;
                int iResult = Global.Commander.action(PCGetMessage, true, _json_PCGetMessage_CallBack, out PCResult_PCGetMessage);
                if (iResult != 0)
                    throw new InternalException(-iResult, PCResult_PCGetMessage);
                foreach (PCMessage item in listPCMessage)
                {
                    // The numeric SCN is passed to the Message constructor as a string.
                    Message message = new Message(item.Id, item.SCN.ToString());
                    message.ActionDate = item.ActionDate;
                    message.CreateDate = item.CreateDate;
                    message.DriverFromId = item.DriverFromId;
                    message.UserFromId = item.UserFromId;
                    message.DriverToId = item.DriverToId;
                    message.UserToId = item.UserToId;
                    message.StatusId = item.StatusId;
                    message.Text = item.Text;
                    message.OrderId = item.OrderId;
                    // When MessageTypeId is "1", the status is moved to StatusSMSId and StatusId
                    // is left empty.
                    if (item.MessageTypeId == "1")
                    {
                        message.StatusSMSId = message.StatusId;
                        message.StatusId = "";
                    }
                    message.PhoneNumberFrom = item.PhoneNumberFrom;
                    message.PhoneNumberTo = item.PhoneNumberTo;
                    result.Add(message);
                }
            }
            catch (InternalException)
            {
            }
            // A failed command throws before any item is converted, so the caller gets an empty
            // list rather than an exception. Other exception types still propagate.
            return result;
        }
        #endregion

        #endregion
    }
}
