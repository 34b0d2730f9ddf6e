/*
 * Keeps user shifts in one static list guarded by thisLock, with static wrappers that each create
 * a throwaway instance. Lookups work by shift id, by office and role, or by user id. Three order
 * predicates scan the shifts of the order's operator to decide whether the order belongs to the
 * current user or to nobody active. RefreshList only sets the thread culture, so the list changes
 * only through Add, Remove, RemoveAll and the indexer setter. SetUserShiftStatus sends a status
 * change to the server without waiting for callers.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// 
    /// </summary>
    public class _List_UserShift : ListBaseOld, Interfaces.IRefreshObject
    {
        /// <summary>
        /// Every read and write of this list happens inside lock (thisLock).
        /// </summary>
        private static List<EST_BASE> list;
        protected static string sSCN;
        /// <summary>
        /// C# lock is re-entrant, so IndexOf can lock again while the indexer or _Remove already
        /// holds the lock.
        /// </summary>
        private static object thisLock;

        /// <summary>
        /// 
        /// </summary>
        static _List_UserShift()
        {
            list = new List<EST_BASE>();
            sSCN = "";
            thisLock = new object();
            // RefreshList runs last, after all three fields are set.
            RefreshList();
        }

        #region implement ListBaseOld

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // The enumerator walks a copy taken under the lock, so a concurrent Add or Remove
            // does not affect it.
            lock (thisLock) { return new List<EST_BASE>(list).GetEnumerator(); }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Add(EST_BASE _stBase)
        {
            // No duplicate check is made; the lookups return the first matching entry.
            lock (thisLock)
                list.Add(_stBase);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Add(EST_BASE _stBase)
        {
            new _List_UserShift()._Add(_stBase);
        }



        /// <summary>
        /// 
        /// </summary>
        public static void RemoveAll()
        {
            new _List_UserShift()._RemoveAll();
        }



        /// <summary>
        /// 
        /// </summary>
        public void _RemoveAll()
        {
            // This clears the shared list for every user of the class.
            lock (thisLock)
                list.Clear();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Remove(EST_BASE _stBase)
        {
            // The index is looked up and used under the same lock, so no other thread can shift
            // the list in between.
            lock (thisLock)
            {
                int iIndex = IndexOf(_stBase.Id);
                if (iIndex != -1)
                    list.RemoveAt(iIndex);
            }
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Remove(EST_BASE _stBase)
        {
            new _List_UserShift()._Remove(_stBase);
        }


        #endregion implement ListBaseOld

        #region Commands

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Delete(EST_BASE _stBase)
        {
            // Deleting only removes the entry from this local list.
            _Remove(_stBase);
        }

        #endregion Commands

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll()
        {
            List<EST_BASE> list1;
            // The copy is taken under the lock so that callers can iterate it without holding the
            // lock.
            lock (thisLock)
                list1 = new List<EST_BASE>(list);
            return list1;
        }

        #region DataBase Procedures

        /// <summary>
        /// 
        /// </summary>
        public _ST_UserShift this[string _sId]
        {
            get
            {
                // As in removal, the index is taken under the lock it is used under.
                lock (thisLock)
                {
                    int iIndex = IndexOf(_sId);
                    if (iIndex == -1)
                    {
                        // Unlike ListCarClass, a missing id gives null instead of an exception. A
                        // non-shift entry would still fail the cast.
                        return null;
                    }
                    return (_ST_UserShift)list[iIndex];
                }
            }
            set
            {
                lock (thisLock)
                {
                    // The setter works as an upsert: it replaces the first entry with that Id or
                    // appends the value.
                    int iIndex = IndexOf(_sId);
                    if (iIndex == -1)
                    {
                        list.Add(value);
                    }
                    else
                        list[iIndex] = value;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sUserShiftId"></param>
        /// <returns></returns>
        protected int IndexOf(string _sUserShiftId)
        {
            lock (thisLock)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Ids are compared with string ==, and the first match wins.
                    if (list[i].Id == _sUserShiftId)
                        return i;
                }
                return -1;
            }
        }

        #endregion 


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        public static _ST_UserShift Find(string _sId)
        {
            // Any exception, including a failed cast, is turned into null,
            // so null means both "not found" and "lookup failed".
            try
            {
                return new _List_UserShift()[_sId];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sOfficeId"></param>
        /// <param name="_sRoleId"></param>
        /// <returns></returns>
        public static _ST_UserShift Find(string _sOfficeId, string _sRoleId)
        {
            try
            {
                List<EST_BASE> list1;
                lock (thisLock)
                    list1 = new List<EST_BASE>(list);
                foreach (_ST_UserShift us in list1)
                {
                    // An empty office or role id acts as a wildcard. For example, Find("", "r1")
                    // returns the first shift with RoleId "r1" in any office. A null argument
                    // throws, and the catch turns that into null.
                    if((_sOfficeId.Length > 0) && (_sOfficeId != us.OfficeId))
                        continue;

                    if ((_sRoleId.Length > 0) && (_sRoleId != us.RoleId))
                        continue;

                    // A clone is returned, so the caller's changes do not reach the stored shift.
                    return us.Clone();
                }
                return null;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sUserId"></param>
        /// <returns></returns>
        public static _ST_UserShift getByUserId(string _sUserId)
        {
            lock (thisLock)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((_ST_UserShift)list[i]).UserId == _sUserId)
                    {
                        // Unlike Find(office, role), this returns the stored instance itself.
                        return (_ST_UserShift)list[i];
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stOrder"></param>
        /// <returns></returns>
        public static bool IsCurrentOrNoActive(Order _stOrder)
        {
            // A null order, or an order without an operator, counts as not active. An order is
            // locked only when LockUserId is non-empty and LockType is non-zero, and a locked
            // order always gives false.
            if (_stOrder == null)
                return true;

            if ((_stOrder.LockUserId.Length > 0) && (_stOrder.LockType != 0))
                return false;

            if (_stOrder.OperatorId.Length == 0)
                return true;


            lock (thisLock)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((_ST_UserShift)list[i]).UserId != _stOrder.OperatorId)
                        continue;

                    // A shift counts only when its status is None, or when IgnoreUserShiftStatus
                    // is set and the status is none of Busy, Dinner and NotAvailable. For example,
                    // a Busy shift with the flag off is skipped.
                    if (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.None
                        && !((Global.IgnoreUserShiftStatus)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Busy)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Dinner)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.NotAvailable))
                        )
                        continue;

                    if (((_ST_UserShift)list[i]).Office.OrganizationId != ListOffice.CurrentOffice.OrganizationId)
                        continue;

                    // The first counting shift in the current organization decides. Its UserId
                    // equals the operator, so the result is whether the operator is the current
                    // user.
                    if (((_ST_UserShift)list[i]).UserId == Global.UserId)
                        return true;
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stOrder"></param>
        /// <returns></returns>
        public static bool IsCurrent(Order _stOrder)
        {
            // A null order, a locked order or an order without an operator is never current.
            if (_stOrder == null)
                return false;

            if ((_stOrder.LockUserId.Length > 0) && (_stOrder.LockType != 0))
                return false;

            if (_stOrder.OperatorId.Length == 0)
                return false;


            lock (thisLock)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((_ST_UserShift)list[i]).UserId != _stOrder.OperatorId)
                        continue;

                    if (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.None
                        && !((Global.IgnoreUserShiftStatus)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Busy)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Dinner)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.NotAvailable))
                        )
                        continue;

                    if (((_ST_UserShift)list[i]).Office.OrganizationId != ListOffice.CurrentOffice.OrganizationId)
                        continue;

                    // Shifts are scanned past non-matches, and true needs a counting shift whose
                    // operator is the current user.
                    if (((_ST_UserShift)list[i]).UserId == Global.UserId)
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stOrder"></param>
        /// <returns></returns>
        public static bool IsNoActive(Order _stOrder)
        {
            // A missing order or operator means not active, while a lock gives false.
            if (_stOrder == null)
                return true;

            if ((_stOrder.LockUserId.Length > 0) && (_stOrder.LockType != 0))
                return false;

            if (_stOrder.OperatorId.Length == 0)
                return true;


            lock (thisLock)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((_ST_UserShift)list[i]).UserId != _stOrder.OperatorId)
                        continue;

                    if (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.None
                        && !((Global.IgnoreUserShiftStatus)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Busy)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.Dinner)
                        && (((_ST_UserShift)list[i]).UserShiftStatus != _ET_UserShiftStatus.NotAvailable))
                        )
                        continue;

                    if (((_ST_UserShift)list[i]).Office.OrganizationId != ListOffice.CurrentOffice.OrganizationId)
                        continue;

                    // Any counting shift of the operator in the current organization means the
                    // order is active, whoever that user is.
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 
        /// </summary>
        public static void RefreshList()
        {
            new _List_UserShift()._Refresh();
        }

        /// <summary>
        /// 
        /// </summary>
        public void _Refresh()
        {
            // Only the thread culture is set here; the list is not reloaded.
            CultureManager.SetCurrentThreadCulture();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sUserShiftId"></param>
        /// <param name="_etUserShiftStatus"></param>
        public async static void SetUserShiftStatus(string _sUserShiftId, _ET_UserShiftStatus _etUserShiftStatus)
        {
            try
            {

                _JSON_PCSetUserShiftStatus jsSetDriverState = new _JSON_PCSetUserShiftStatus();

                // An empty id or a None status leaves that field unset in the request. A null id
                // throws NullReferenceException, which the handler below does not catch.
                if (_sUserShiftId.Length > 0)
                    jsSetDriverState.UserShiftId = _sUserShiftId;

                if (_etUserShiftStatus != _ET_UserShiftStatus.None)
                    jsSetDriverState.UserShiftStatus = _etUserShiftStatus;

                Interfaces.CommanderResult cr = await jsSetDriverState.SendAsync();
                // Only an InternalException is caught, and it is logged with its number and error
                // text.
                cr.ThrowInternalExceptionIfNeeded();

            }
            catch (InternalException x)
            {
                Global.Logger.MessageError("SetUserShiftStatus: ORA-" + x.Number + " " + Global.get_OracleErrorText(x));
            }
        }
    }
}
