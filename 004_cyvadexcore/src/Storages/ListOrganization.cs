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
        /// True when the seller may not sell now: its sale is locked.
        /// </summary>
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
    }
}
