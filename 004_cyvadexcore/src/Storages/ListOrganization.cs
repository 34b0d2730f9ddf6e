using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListOrganization : ListBase<Organization>, IReference
    {
        public static ListOrganization Get()
        {
            return ListCollection.Instance.Get().OrganizationList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Organization).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        /// <summary>
        /// The organizations the user works for (sent as "allowable-org"), by id.
        /// </summary>
        private static readonly Dictionary<string, AllowableOrganization> allowable = new Dictionary<string, AllowableOrganization>();

        public static void AddAllowableOrganization(AllowableOrganization _stOrganization)
        {
            lock (allowable) allowable[_stOrganization.Id ?? ""] = _stOrganization;
        }

        public static void RemoveAllowableOrganization(string _sId)
        {
            lock (allowable) allowable.Remove(_sId ?? "");
        }

        public static void ClearAllowableOrganization()
        {
            lock (allowable) allowable.Clear();
        }

        public static List<AllowableOrganization> GetAllowableOrganization()
        {
            lock (allowable) return allowable.Values.ToList();
        }

        /// <summary>
        /// The allowable organizations (those whose organization is loaded) as flat models for the
        /// WPF settings screens.
        /// </summary>
        public static List<OrganizationModel> GetAllowableModels()
        {
            return GetAllowableOrganization().Where(a => a.Organization != null).Select(a => new OrganizationModel(a.Organization)).ToList();
        }

        public static AllowableOrganization GetAllowableOrganization(string _sId)
        {
            AllowableOrganization st;
            lock (allowable) return _sId != null && allowable.TryGetValue(_sId, out st) ? st : null;
        }

        /// <summary>
        /// The organizations the user works for; with a city, only those working in it.
        /// </summary>
        public static List<Organization> GetSupervisedOrganizations(string _sCityId = null)
        {
            return Get().Where(o => IsSupervised(o.Id) && (string.IsNullOrEmpty(_sCityId) || o.IsWorkingInThisCity(_sCityId))).ToList();
        }

        /// <summary>
        /// True for an organization the user works for.
        /// </summary>
        public static bool IsSupervised(string _sOrganizationId)
        {
            return GetAllowableOrganization(_sOrganizationId) != null;
        }

        /// <summary>
        /// True when the user works for the organization (with _bSelf) or for the one that owns it.
        /// </summary>
        public static bool IsSupervised(string _sOrganizationId, bool _bSelf)
        {
            if (_bSelf && IsSupervised(_sOrganizationId)) return true;
            var org = Get().Find(_sOrganizationId);
            return org != null && IsSupervised(org.OrganizationOwnerId);
        }

        /// <summary>
        /// The organizations working in the city; all of them for an empty city.
        /// </summary>
        public static List<Organization> FindAll(string _sCityId)
        {
            return Get().Where(o => string.IsNullOrEmpty(_sCityId) || o.IsWorkingInThisCity(_sCityId)).ToList();
        }

        /// <summary>
        /// True when the seller may not sell now: its sale is locked.
        /// </summary>
        public static bool EnabledSaleIsLocked(string _sCityId, string _sOrganizationOwnerId)
        {
            // the owner may switch its organizations' sale only while its own sale is not locked
            return !SaleIsLocked(_sCityId, _sOrganizationOwnerId);
        }

        public static bool SaleIsLocked(string _sCityId, string _sOrganizationSellerId)
        {
            var org = Get().Find(_sOrganizationSellerId);
            return org != null && org.IsSaleLocked;
        }

        /// <summary>
        /// The organization whose sale delays apply to an order in the city: the one the user
        /// works for in that city, else the organization of the current office.
        /// </summary>
        public static string getOrganizationIdForOrderDelay(string _sCityId)
        {
            var st = GetAllowableOrganization().FirstOrDefault(o => o.CityId == _sCityId);
            if (st != null) return st.Id;
            var office = ListOffice.CurrentOffice;
            return office == null ? "" : office.OrganizationId;
        }

        public static bool IsCorrectProperty(Organization _st, EnumOrganizationProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(Organization _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumOrganizationProperties));
        }

        public static bool IsModifyProperty(Organization _st, EnumOrganizationProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(Organization _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumOrganizationProperties));
        }

        public static bool IsNeedUpdate(Organization _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public static void Update(Organization _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = new PCUpdateOrganization { Organization = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        public static Organization getOrganizationByCallsign(string _sCallsign, string _sCityId = null)
        {
            return Get().FirstOrDefault(o => o.Callsign == _sCallsign && (_sCityId == null || o.IsWorkingInThisCity(_sCityId)));
        }

        public static int GetAllowableOrganizationCount()
        {
            lock (allowable) return allowable.Count;
        }

        /// <summary>
        /// True when an organization the user works for works in the city.
        /// </summary>
        public static bool IsSupervisedCity(string _sCityId)
        {
            return GetSupervisedOrganizations(_sCityId).Count > 0;
        }

        /// <summary>
        /// The organizations keep what they read from their settings; this drops it, so the next
        /// read takes the settings as they are now (whatever part of them changed).
        /// </summary>
        public static void ClearCache(int _iWhat = 0)
        {
            foreach (var o in Get()) o.ClearOrgConfParam();
        }

        public static void ClearCacheTariffDelay(string _sCityId = null)
        {
            ClearCache();
        }

        /// <summary>
        /// By name, as the lists show organizations.
        /// </summary>
        public static int CompareOrganization(Organization _o1, Organization _o2)
        {
            return string.Compare(_o1 == null ? "" : _o1.Name, _o2 == null ? "" : _o2.Name, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Gives every allowable organization the phone prefixes of its organization's town.
        /// </summary>
        public static void FillPhonePrefix()
        {
            foreach (var a in GetAllowableOrganization())
            {
                var org = a.Organization;
                if (org == null) continue;
                if (string.IsNullOrEmpty(a.TownPhoneCode)) a.TownPhoneCode = org.TownPhoneCode;
            }
        }

        /// <summary>
        /// True when the organization is the supervisor itself (with _bSelf) or one it owns.
        /// </summary>
        public static bool IsSupervised(string _sOrganizationId, string _sSupervisorId, bool _bSelf = true)
        {
            if (_bSelf && _sOrganizationId == _sSupervisorId) return true;
            var org = Get().Find(_sOrganizationId);
            return org != null && !string.IsNullOrEmpty(_sSupervisorId) && org.OrganizationOwnerId == _sSupervisorId;
        }
    }
}
