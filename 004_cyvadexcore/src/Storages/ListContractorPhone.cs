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
    /// The ContractorPhone objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListContractorPhone : ListBaseOld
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
            new ListContractorPhone()._Add(_stBase);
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
            new ListContractorPhone()._Remove(_stBase);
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

        public static ContractorPhone Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (ContractorPhone)val : null;
            }
        }

        public static List<ContractorPhone> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<ContractorPhone>().ToList();
            }
        }

        /// <summary>
        /// Asks the server for the list; the answer comes back through Add.
        /// </summary>
        public static void RefreshList()
        {
            RemoveAll();
            Global.Commander.action((BaseCommand)new PCGetReference(JsonReferenceType.ContractorPhone), true);
        }

        public static ContractorPhone Find(string _sContractorId, string _sPhoneId)
        {
            return FindAll().FirstOrDefault(c => c.ContractorId == _sContractorId && c.PhoneId == _sPhoneId);
        }

        public static bool IsCorrectProperty(ContractorPhone _st, EnumPhoneProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(ContractorPhone _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumPhoneProperties));
        }

        public static bool IsModifyProperty(ContractorPhone _st, EnumPhoneProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(ContractorPhone _st)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), typeof(EnumPhoneProperties));
        }

        public static bool IsNeedUpdate(ContractorPhone _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the changed phone to the server, which pushes it back; a new phone takes the ids
        /// of that copy (its contractor lists it by its phone id), and so does the new-row entry
        /// kept under the empty id (UC_ObjectList._NewObject), whose row then shows the phone.
        /// </summary>
        public static void Update(ContractorPhone _st)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            if (new PCUpdateContractorPhone { ContractorPhone = _st }.Send().ResultStatusCode != 0)
                throw new Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);
            var saved = string.IsNullOrEmpty(_st.PhoneId) ? FindAll().FirstOrDefault(p => p.ContractorId == _st.ContractorId && p.Number == _st.Number) : null;
            if (saved != null)
            {
                _st.Id = saved.Id;
                _st.PhoneId = saved.PhoneId;
                var newRow = Find("");
                if (newRow == null) return;
                Remove(newRow);
                newRow.CopyOf(saved);
            }
        }

        /// <summary>
        /// Deletes the phone on the server; obj-del then takes it out of the list.
        /// </summary>
        public static void Delete(EST_BASE _stBase)
        {
            if (new PCDeleteContractorPhone { ContractorPhoneId = _stBase.Id }.Send().ResultStatusCode != 0)
                throw new Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);
        }

        public static void Lock(ContractorPhone _st, DateTime? _dtLock, string _sDescription)
        {
            _st.LockDate = _dtLock;
            _st.LockDescription = _sDescription;
            Update(_st);
        }

        public static void Unlock(ContractorPhone _st)
        {
            new PCUnlockContractorPhone { ContractorId = _st.ContractorId, PhoneId = _st.PhoneId }.Send();
        }

        public static List<ContractorPhone> getPhoneListByContractorId(string _sContractorId)
        {
            return FindAll().Where(c => c.ContractorId == _sContractorId).ToList();
        }

        /// <summary>
        /// The phone as an order takes it: the number with what the server knows of its client.
        /// </summary>
        public static OrderPhone get_OrderPhoneByNumber(string _sNumber, string _sCityId, string _sOrganizationId)
        {
            var st = new OrderPhone { Number = _sNumber ?? "", CityId = _sCityId ?? "", OrganizationId = _sOrganizationId ?? "" };
            if (string.IsNullOrEmpty(_sNumber)) return st;
            st.PhoneType = ListPhoneNumberPattern.get_PhoneType(_sNumber, _sCityId, ListOrganization.Get().Find(_sOrganizationId));
            Global.Commander.action(new PCGetPhone { PhoneNumber = _sNumber }, true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                foreach (var p in l.OfType<PhoneNumber>())
                {
                    st.Id = p.Id;
                    st.ClientFirstName = p.ClientFirstName;
                    st.ClientMiddleName = p.ClientMiddleName;
                    st.ClientLastName = p.ClientLastName;
                    st.ClientEmail = p.ClientEmail;
                    st.OrganizationName = p.OrganizationName;
                }
            });
            return st;
        }
    }
}
