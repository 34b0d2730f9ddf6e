/*
 * Represents one payment to a staff member: the staff, an optional organization, a payment type
 * and the sum. Only the id, name and sum properties are serialized. Organization, Staff and
 * PayType resolve their ids against the storage lists and cache the result in private fields, and
 * they look up again only when the stored id no longer matches the cached object's id. PayTypeName
 * builds text from two of these lookups, and the two static comparers rely on them.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "staff-paying", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_StaffPaying : BaseObject
    {
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        public Organization Organization
        {
            get
            {
                // An empty id clears the cache and returns null. A lookup that finds nothing
                // leaves the cache null, so each later read repeats the search until a match
                // exists.
                if (OrganizationId.Length == 0)          stOrganization = null;
                else if ( (stOrganization == null) 
                    || (stOrganization.Id != OrganizationId) ) 
                    stOrganization = ListOrganization.Get().Find(OrganizationId);
                return stOrganization;
            }
        }

        [JsonProperty("staff-name")]
        public string StaffName
        {
            get { return sStaffName; }
            set { sStaffName = value; }
        }

        [JsonProperty("staff-id")]
        public string StaffId
        {
            get { return sStaffId; }
            set { sStaffId = value; }
        }

        public Staff Staff
        {
            get
            {
                // Same caching rule as Organization, keyed on StaffId.
                if (StaffId.Length == 0)            stStaff = null;
                else if ((stStaff == null) || (stStaff.Id != StaffId))
                    stStaff = ListStaff.Get().Find(StaffId, true);
                return stStaff;
            }
        }

        [JsonProperty("pay-sum")]
        public decimal PaySum
        {
            get { return dPaySum; }
            set { dPaySum = value; }
        }

        [JsonProperty("pay-type-id")]
        public string PayTypeId
        {
            get { return sPayTypeId; }
            set { sPayTypeId = value; }
        }

        public PayType PayType
        {
            get
            {
                if (PayTypeId.Length == 0)                  stPayType = null;
                else if ((stPayType == null) || (stPayType.Id != PayTypeId))
                    stPayType = ListPayType.Find(PayTypeId);
                return stPayType;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no pay type; otherwise it returns the pay type
        /// name, followed by the organization name in parentheses when one resolves. For example,
        /// "Cash" with organization "North" gives "Cash (North)".
        /// </summary>
        public string PayTypeName
        {
            get
            {
                return (PayType == null)
                    ? ""
                    : PayType.Name + ((Organization == null) ? "" : " (" + Organization.Name + ")");
            }
        }

        /// <summary>
        /// The object-typed fields are caches for the lookup properties. They start null and carry
        /// no JsonProperty attribute, so opt-in serialization never writes them.
        /// </summary>
        private string      sOrganizationId = "";
        private Organization stOrganization;
        private string      sStaffName = "";
        private string      sStaffId = "";
        private Staff       stStaff;
        private decimal     dPaySum;
        private string      sPayTypeId = "";
        private PayType     stPayType;

        public _ST_StaffPaying()
        {
        }

        public _ST_StaffPaying(string json) : base(json)
        {
        }

        /// <summary>
        /// Rows that are null or have no resolved pay type tie with each other and sort before rows
        /// that have one. Two rows that both have one compare by PayTypeName, so the organization
        /// suffix breaks ties between equal pay type names: "Cash" sorts before "Cash (North)".
        /// </summary>
        public static int CompareByPayType(_ST_StaffPaying stObj1, _ST_StaffPaying stObj2)
        {
            if ((stObj1 == null) || (stObj1.PayType == null))
            {
                if ((stObj2 == null) || (stObj2.PayType == null))      return 0;
            }

            if ((stObj1 == null) || (stObj1.PayType == null) || (stObj2 == null) || (stObj2.PayType == null))
            {
                if ((stObj1 != null) && (stObj1.PayType != null))  return 1;
                else                                                return -1;
            }
            else return stObj1.PayTypeName.CompareTo(stObj2.PayTypeName);
        }

        /// <summary>
        /// Follows the same null-first pattern, but whether a row counts as present depends on the
        /// Staff lookup, while the order among present rows comes from the stored StaffName text,
        /// not from the looked-up staff record.
        /// </summary>
        public static int CompareByStaffName(_ST_StaffPaying stObj1, _ST_StaffPaying stObj2)
        {
            if ((stObj1 == null) || (stObj1.Staff == null))
            {
                if ((stObj2 == null) || (stObj2.Staff == null))         return 0;
            }

            if ((stObj1 == null) || (stObj1.Staff == null) || (stObj2 == null) || (stObj2.Staff == null))
            {
                if ((stObj1 != null) && (stObj1.Staff != null))  return 1;
                else                                                return -1;
            }
            else return stObj1.StaffName.CompareTo(stObj2.StaffName);
        }
    } // class _ST_StaffPaying
}
