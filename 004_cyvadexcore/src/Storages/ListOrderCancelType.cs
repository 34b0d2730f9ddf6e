/*
 * Holds a static list of order cancellation types that is loaded from the server the first time
 * the class is used. The static constructor runs Init, which sends the get command through
 * Refresh, where a callback fills the list, and then sorts the list by Name. The list has no lock,
 * and the instance methods and the indexer all work on the same static list.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListOrderCancelType : ListBaseOld
    {
        //------------------------------------------------------
        //
        //  Protected Static Fields
        //
        //------------------------------------------------------
        #region Protected Static Fields

        protected static List<EST_BASE> list;
        #endregion

        //------------------------------------------------------
        //
        //  Static Constructors
        //
        //------------------------------------------------------
        #region Static Constructors

        static ListOrderCancelType()
        {
            list = new List<EST_BASE>();
            // Runs once, before first access to any static member or instance, so the list is
            // already loaded and sorted when first used.
            Init();
        }

        #endregion

        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Returns the index of the first entry with that Id, or -1.
                if (list[i].Id == _sId)
                    return i;
            }
            return -1;
        }

        public override void _Add(EST_BASE _stBase)
        {
            // There is no Id check, so duplicates are possible; the indexer setter replaces by Id
            // instead.
            list.Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            int index = this.IndexOf(_stBase.Id);
            if (index != -1)
                list.RemoveAt(index);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            this._Remove(_stBase);
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Unlike FindAll, this enumerates the live list rather than a copy.
            return list.GetEnumerator();
        }
        public List<EST_BASE> GetList()
        {
            return ListOrderCancelType.FindAll();
        }

        public OrderCancelType this[string _sId]
        {
            get
            {
                int index = this.IndexOf(_sId);
                if (index == -1)
                {
                    // A missing Id throws here, whereas the static Find returns null.
                    throw new Exception("_List_OrderCancelType this[string _sId] get");
                }
                return list[index] as OrderCancelType;
            }
            set
            {
                // The setter adds the value when the Id is absent and replaces it in place
                // otherwise. New entries are appended and the list is not re-sorted.
                int index = this.IndexOf(_sId);
                if (index == -1)
                {
                    list.Add(value);
                }
                else
                    list[index] = value;
            }
        }

        public static OrderCancelType Find(string _sId)
        {
            // Linear scan that returns the first match, or null.
            foreach (OrderCancelType item in list)
            {
                if (item.Id == _sId)
                {
                    return item;
                }
            }
            return null;
        }

        private static void Init()
        {
            ListOrderCancelType.Refresh();
            // Sorting happens only here, so a later direct call to Refresh leaves the list in the
            // order the server sent.
            ListOrderCancelType.Sort();
        }

        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }

        private static void Sort()
        {
            list.Sort(CompareOrderCancelType);
        }

        /// <summary>
        /// Null entries sort before all others, and two nulls compare equal. Otherwise the order
        /// follows String.CompareTo on Name, so "Client" comes before "Driver".
        /// </summary>
        private static int CompareOrderCancelType(EST_BASE estObj1, EST_BASE estObj2)
        {
            if (estObj1 == null)
            {
                if (estObj2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (estObj2 == null)
                    return 1;
                else
                    return ((OrderCancelType)estObj1).Name.CompareTo(((OrderCancelType)estObj2).Name);
            }
        }
        private static void _json_PCGetOrderCancelType_CallBack(object _obj)
        {
            // The list is cleared again so that it reflects only this reply, even when the reply
            // is not a List<object>. Items that are not exactly OrderCancelType are skipped.
            list.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> stResult = (List<object>)_obj;
            foreach (object item in stResult)
            {
                if (item == null || item.GetType() != typeof(OrderCancelType)) continue;
                list.Add((OrderCancelType)item);
            }
        }

        public static void Refresh()
        {
            try
            {
                // Clearing before the command means a failed command leaves the list empty.
                list.Clear();
                PCGetOrderCancelType PCGetOrderCancelType = new PCGetOrderCancelType();

                JsonCommandResult PCResult_PCGetOrderCancelType;
                int iResult = Global.Commander.action(PCGetOrderCancelType, true, _json_PCGetOrderCancelType_CallBack, out PCResult_PCGetOrderCancelType);
                if (iResult != 0)
                    throw new InternalException(-iResult, PCResult_PCGetOrderCancelType);
            }
            catch (InternalException ex)
            {
                // An InternalException is only logged; other exceptions propagate to the caller.
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_OrderCancelType::RefreshList::[" + ex.Message + "]::<Internal program error>");
            }
            finally
            {
            }
        }
    }
}
