/*
 * Caches rent units in a static List that is filled from the server and searched linearly by Id.
 * The static constructor calls Refresh. When the user may read references, Refresh empties the
 * list and sends a PCGetRentUnit command. That command's callback rebuilds the list from the
 * returned objects. Errors during the refresh are logged rather than thrown, so a failed load
 * shows up only in the log.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    public class ListRentUnit
    {
        protected static List<RentUnit> list;
        static ListRentUnit()
        {
            list = new List<RentUnit>();
            Refresh();
        }
        #region _List_RentUnit(IEnumerable<RentUnit>)
        /// <summary>
        /// Returns the live list's enumerator, so changing the list while enumerating makes the
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<RentUnit> GetEnumerator()
        {
            return list.GetEnumerator();
        }
        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId)
                    return i;
            }
            return -1;
        }
        public RentUnit this[string _sId]
        {
            get
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    return null;
                }
                return list[index];
            }
            // Adds the value when no item has this Id and otherwise replaces the first match. The
            // key is not checked against value.Id.
            set
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    list.Add(value);
                }
                else
                    list[index] = value;
            }
        }
        public static RentUnit Find(string _sId)
        {
            foreach (RentUnit stRentUnit in list)
            {
                if (stRentUnit.Id == _sId)
                    return stRentUnit;
            }
            return null;
        }
        public static List<RentUnit> FindAll()
        {
            return new List<RentUnit>(list);
        }
        public static void Refresh()
        {
            new ListRentUnit()._Refresh();
        }
        private void _json_PCGetRentUnit_CallBack(object _obj)
        {
            list.Clear();

            // The list is cleared before this check, so a null or unexpected payload leaves the
            // cache empty; only an exact List<object> is accepted.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> objs = (List<object>)_obj;

            foreach (object obj in objs)
            {
                // The GetType comparison is exact, so subclasses of RentUnit are skipped along
                // with nulls.
                if (obj == null || obj.GetType() != typeof(RentUnit))
                {
                    continue;
                }
                list.Add((RentUnit)obj);
            }
        }
        public void _Refresh()
        {
            if (!Access.CheckAction(EnumDBAction.REFERENCE_GET)) return;
            try
            {
                list.Clear();

                PCGetRentUnit cmd = new PCGetRentUnit();
                JsonCommandResult ActionResult;
                int result = Global.Commander.action(cmd, true, _json_PCGetRentUnit_CallBack, out ActionResult);

                // A non-zero result is negated into the exception code, for example -3 becomes 3.
                // The exception is then handled by the catch below.
                if (result != 0) throw new InternalException(-result, ActionResult);
            }
            catch (InternalException intExc)
            {
                // Both catches only log, so no error raised inside the try leaves Refresh.
                Global.Logger.SetLastAction(EnumLogType.InternalError, "ListRentUnit::RefreshList::[" + intExc.Message + "]::<Server error>");
            }
            catch (Exception exc)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "ListRentUnit::RefreshList::[" + exc.Message + "]::<Internal program error>");
            }
            finally
            {
            }

        }
        #endregion
    }
}
