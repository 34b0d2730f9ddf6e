using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// The _ST_OrganizationPhone objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListOrganizationPhone : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static readonly object thisLock = new object();

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list[_stBase.Id ?? ""] = _stBase;
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListOrganizationPhone()._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list.Remove(_stBase.Id ?? "");
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListOrganizationPhone()._Remove(_stBase);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        public static void RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return FindAll().GetEnumerator();
        }

        public static _ST_OrganizationPhone Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (_ST_OrganizationPhone)val : null;
            }
        }

        public static List<_ST_OrganizationPhone> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<_ST_OrganizationPhone>().ToList();
            }
        }

        public static bool IsCorrectProperty(_ST_OrganizationPhone _st, _ET_OrganizationPhoneProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(_ST_OrganizationPhone _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(_ET_OrganizationPhoneProperties));
        }

        public static bool IsModifyProperty(_ST_OrganizationPhone _st, _ET_OrganizationPhoneProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(_ST_OrganizationPhone _st)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), typeof(_ET_OrganizationPhoneProperties));
        }

        public static bool IsNeedUpdate(_ST_OrganizationPhone _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the phone to the server, as a new one when it has no id yet; the server pushes it back.
        /// The phone takes the saved copy the server answers (with the friendly number it fills), and so
        /// does its listed entry (a new phone's is the new-row entry kept under the empty id,
        /// UC_ObjectList._NewObject), listed again under its id: its row then shows the phone.
        /// </summary>
        public static void Update(_ST_OrganizationPhone _st)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreateOrganizationPhone { OrganizationPhone = _st } : new PCUpdateOrganizationPhone { OrganizationPhone = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);
            var saved = res.ObjectAsList?.OfType<_ST_OrganizationPhone>().FirstOrDefault();
            if (saved == null) return;
            var newRow = Find(_st.Id ?? "");
            if (newRow != null)
            {
                Remove(newRow);
                newRow.CopyOf(saved);
                Add(newRow);
            }
            _st.CopyOf(saved);
        }

        /// <summary>
        /// Deletes the phone on the server; obj-del then takes it out of the list.
        /// </summary>
        public static void Delete(EST_BASE _stBase)
        {
            if (new PCDeleteOrganizationPhone { OrganizationPhoneId = _stBase.Id }.Send().ResultStatusCode != 0)
                throw new Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);
        }
    }
}
