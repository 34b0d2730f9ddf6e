/*
 * Holds an order count for one service, buyer organization, date and city, and sorts rows by city
 * name and then by organization name through IComparable. Only the attributed properties go
 * through Json.NET. City, ParentServiceName and OrganizationBuyer instead resolve their
 * identifiers against the storage lists on every read, with no caching, so their results follow
 * whatever those lists hold at that moment.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::sell-order-count", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_SellOrderCount : BaseObject, IComparable<_ST_SellOrderCount>
    {
        /// <summary>
        /// Falls back to ServiceId when no parent id is stored, so a top-level service counts as
        /// its own parent. For example, with an empty parent and service "S1", the getter, and
        /// therefore the serialized "parent-service-id", gives "S1".
        /// </summary>
        [JsonProperty("parent-service-id")]
        public string ParentServiceId
        {
            get { return (sParentServiceId.Length > 0) ? sParentServiceId : ServiceId; }
            set { sParentServiceId = value; }
        }

        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        [JsonProperty("service-name")]
        public string ServiceName
        {
            get { return sServiceName; }
            set { sServiceName = value; }
        }

        [JsonProperty("organization-buyer-id")]
        public string OrganizationBuyerId
        {
            get { return sOrganizationBuyerId; }
            set { sOrganizationBuyerId = value; }
        }

        [JsonProperty("organization-name")]
        public string OrganizationName
        {
            get { return sOrganizationName; }
            set { sOrganizationName = value; }
        }

        [JsonProperty("organization-callsign")]
        public string OrganizationCallsign
        {
            get { return sOrganizationCallsign; }
            set { sOrganizationCallsign = value; }
        }

        public DateTime? Date
        {
            get { return dtDate; }
            set { dtDate = value; }
        }

        [JsonProperty("dto")]
        public string DateString
        {
            get { return datetime_to_string(dtDate); }
            set { dtDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("order-count")]
        public int OrderCount
        {
            get { return iOrderCount; }
            set { iOrderCount = value; }
        }

        /// <summary>
        /// An auto-property with no initializer, so it stays null until set; CityNameOf checks for
        /// that before any lookup.
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        public cyvadex.core.Data.City City
        {
            get { return ListAllowableCity.Get().Find(CityId); }
        }

        /// <summary>
        /// Looks the parent service up through ListService and returns an empty string, rather than
        /// failing, when no service matches.
        /// </summary>
        public string ParentServiceName
        {
            get 
            {
                cyvadex.core.Data.Service stService = ListService.Find(ParentServiceId);
                return (stService != null) ? stService.Name : "";
            }
        }

        public cyvadex.core.Data.Organization OrganizationBuyer
        {
            get { return ListOrganization.Get().Find(OrganizationBuyerId); }
        }

        private string sParentServiceId = "";
        private string sServiceId = "";
        private string sServiceName = "";
        private string sOrganizationBuyerId = "";
        private string sOrganizationName = "";
        private string sOrganizationCallsign = "";
        private DateTime? dtDate;
        private int iOrderCount;

        public _ST_SellOrderCount()
        {
        }

        public _ST_SellOrderCount(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Copies the stored parent id rather than going through the ParentServiceId getter, so an
        /// empty parent stays empty in the copy instead of being filled with the service id.
        /// </summary>
        public _ST_SellOrderCount(_ST_SellOrderCount stObject)
        {
            sParentServiceId = stObject.sParentServiceId;
            sServiceId = stObject.sServiceId;
            sServiceName = stObject.sServiceName;
            sOrganizationName = stObject.sOrganizationName;
            sOrganizationCallsign = stObject.sOrganizationCallsign;
            sOrganizationBuyerId = stObject.sOrganizationBuyerId;
            Date = stObject.Date;
            iOrderCount = stObject.iOrderCount;
        }

        /// <summary>
        /// Returns null both when the row has no city id and when the city list has no entry for
        /// it, so the two cases compare alike.
        /// </summary>
        private static string CityNameOf(_ST_SellOrderCount stRow)
        {
            if (string.IsNullOrEmpty(stRow.CityId)) return null;
            cyvadex.core.Data.City stCity = stRow.City;
            return (stCity != null) ? stCity.CityName : null;
        }

        /// <summary>
        /// Any exception from the city lookups is swallowed and the city step is skipped, leaving
        /// organization names alone to set the order. Both steps use culture-sensitive string
        /// comparison.
        /// </summary>
        public int CompareTo(_ST_SellOrderCount other)
        {
            try
            {
                // Rows without a city, or with an unknown city, tie on this key and sort before
                // rows with a city; organization name then decides.
                int iComp = string.Compare(CityNameOf(this), CityNameOf(other));
                if (iComp != 0) return iComp;
            }
            catch (Exception) { }

            return this.OrganizationName.CompareTo(other.OrganizationName);
        }
    }
}
