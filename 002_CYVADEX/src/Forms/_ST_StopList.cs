/*
 * A stop-list entry holding a phone id, a phone number and an organization id. It uses opt-in JSON
 * serialization, so only the three JsonProperty members are written. The Organization is looked up
 * from ListOrganization and cached, and PhoneNumberFrendly formats the stored number using that
 * organization's city. CopyOf, Clone and Equals all work on the same three strings.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Forms
{
    [JsonObject(Id = "stop-list", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_StopList : BaseObject
    {
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get { return sPhoneId; }
            set { sPhoneId = value; }
        }
        public string PhoneNumberFrendly
        {
            // If no organization resolves, an empty city id is passed along with the null
            // organization.
            get { return ListPhoneNumberPattern.convert_DBToPattern(sPhoneNumber, Organization == null ? "" : Organization.CityId, Organization); }
        }
        [JsonProperty("phone-number")]
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }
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
                // An empty id clears the cache. A cached organization is reused only while its Id
                // still matches, so changing OrganizationId forces a new lookup on the next read.
                if (sOrganizationId.Length == 0)
                    stOrganization = null;
                else
                    if (stOrganization == null || stOrganization.Id != sOrganizationId)
                        stOrganization = ListOrganization.Get().Find(sOrganizationId);
                return stOrganization;
            }
        }
        private Organization stOrganization;
        private string sPhoneId = "";
        private string sPhoneNumber = "";
        /// <summary>
        /// These empty defaults let the Length check in Organization run on a freshly constructed
        /// instance.
        /// </summary>
        private string sOrganizationId = "";
        public _ST_StopList() { }
        public _ST_StopList(string json) : base(json) { }

        public void CopyOf(_ST_StopList _stObj)
        {
            PhoneId = _stObj.PhoneId;
            PhoneNumber = _stObj.PhoneNumber;
            OrganizationId = _stObj.OrganizationId;
        }
        public _ST_StopList Clone()
        {
            _ST_StopList newST_StopList = new _ST_StopList();
            // Only the ids are copied, so the clone looks up its organization again on first
            // access.
            newST_StopList.CopyOf(this);
            return newST_StopList;
        }

        public override bool Equals(object _obj)
        {
            if (this == _obj)
                return true;

            if (_obj == null)
                return false;

            // After the reference check, equality rests only on the three string values, not on
            // the cached organization.
            return PhoneId == ((_ST_StopList)_obj).PhoneId &&
                PhoneNumber == ((_ST_StopList)_obj).PhoneNumber &&
                OrganizationId == ((_ST_StopList)_obj).OrganizationId;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
