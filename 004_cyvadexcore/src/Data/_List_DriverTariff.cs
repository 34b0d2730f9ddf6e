/*
 * Keeps a process-wide cache of driver tariffs in one static list, which the static constructor
 * loads through RefreshList when the class is first used. _Refresh returns early unless
 * Access.CheckAction allows CONFIG_ORG_OWN_PARAMETER_GET, and a flag blocks nested refreshes. It
 * then sends a _JSON_PCGetDefaultDriverTariff command whose callback rebuilds the list, raises
 * OnChange and trims the list's spare capacity. Find searches that cache, and Clear empties it
 * together with sSCN.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Events;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Тариф
    /// </summary>
    public class _List_DriverTariff : ListBaseOld, IRefreshObject
    {
        static List<EST_BASE> list = new List<EST_BASE>();
        /// <summary>
        /// True only while _Refresh is running; it keeps a nested refresh from starting.
        /// </summary>
        static private bool bRefresh;
        //------------------------------------------------------------------------------------------- 
        static protected string sSCN = "";
        static _List_DriverTariff()
        {
            RefreshList();
        }
        /// <summary>
        /// Получить перечислитель элементов
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }
        /// <summary>
        /// Получить список
        /// </summary>
        /// <returns></returns>
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }
        static public void Clear()
        {
            // Resets sSCN along with the cached tariffs.
            sSCN = "";
            list.Clear();
        }
        public override void _Add(EST_BASE _stBase)
        {
            list.Add(_stBase);
        }
        public override void _Remove(EST_BASE _stBase)
        {
            int iIndex = IndexOf(_stBase.Id);
            if (iIndex == -1) return;
            list.RemoveAt(iIndex);
        }
        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }
        static public List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }
        protected int IndexOf(string _sDriverTariffId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sDriverTariffId) return i;
            }
            return -1;
        }
        static public _ST_DriverTariff Find(string _sDriverTariffId)
        {
            // An empty id throws. A well-formed id that matches no cached tariff returns null
            // instead of throwing, and every entry is cast to _ST_DriverTariff while searching.
            if (_sDriverTariffId.Length == 0 || _sDriverTariffId == null) throw new Exception("_List_DriverTariff::Find::Bad argument");
            foreach (_ST_DriverTariff i in list)
            {
                if (i.Id == _sDriverTariffId) return i;
            }
            return null;
        }
        /// <summary>
        /// Событие - изменились данные
        /// </summary>
        static public event EventHandlerListOnChange OnChange;

        static public void RefreshList()
        {
            new _List_DriverTariff()._Refresh();
        }
        private void _json_PCGetDefaultDriverTariff_CallBack(object _obj)
        {
            // Uses the shared static list even though this is an instance method. It is cleared
            // before the payload is checked, so a null or unexpected payload leaves no tariffs;
            // only elements whose type is exactly _ST_DriverTariff are added.
            list.Clear();
            
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> objects = (List<object>)_obj;
            foreach (object o in objects)
            {
                if (o == null || o.GetType() != typeof(_ST_DriverTariff))
                {
                    continue;
                }
                list.Add((_ST_DriverTariff)o);
            }
        }
        public void _Refresh()
        {
            // Sets the thread culture first. If the access check that follows fails, the method
            // returns without clearing the list or raising OnChange.
            CultureManager.SetCurrentThreadCulture();

            if (!Access.CheckAction(EnumDBAction.CONFIG_ORG_OWN_PARAMETER_GET)) return;
            // A call made while a refresh is already running returns at once, for example when a
            // handler or the callback calls RefreshList again.
            if (bRefresh) return;
            bRefresh = true;
            try
            {
                try
                {
                    list.Clear();

                    _JSON_PCGetDefaultDriverTariff cmd = new _JSON_PCGetDefaultDriverTariff();
                    JsonCommandResult stResult;
                    int iResult = Global.Commander.action(cmd, true, _json_PCGetDefaultDriverTariff_CallBack, out stResult);
                    // A non-zero code becomes an InternalException with the negated code; the
                    // catch below only logs it, so _Refresh does not throw.
                    if (iResult != 0) throw new InternalException(-iResult, stResult);
                }
                catch (Exception exception)
                {
                    Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_DriverTariff::RefreshList[<" + exception.Message + ">]");
                }
            }
            finally
            {
                // Reset in finally so an exception cannot leave later refreshes blocked.
                bRefresh = false;
            }

            // Raised after every refresh that gets past the access and reentry checks, even when
            // the command failed and the list is empty.
            if (OnChange != null) OnChange();

            list.TrimExcess();
        }
    }
}
