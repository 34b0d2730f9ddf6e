/*
 * Describes an organization's allowance record: city, account, town, country, phone prefixes, town
 * phone code and SMS signature, exchanged as opt-in JSON. Organization and Country are lookups
 * cached in private fields. Each is refreshed from ListOrganization or ListCountry only when its
 * stored id changes. CopyOf runs base.CopyOf and then copies this type's fields into the current
 * instance. The parameterless CopyOf and Clone both create a new instance and fill it from this
 * one.
 */
using Newtonsoft.Json;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObjectAttribute(Id = "allowable-org", MemberSerialization = MemberSerialization.OptIn)]
    public class AllowableOrganization : EST_BASE
    {
        string sCityId                                  = "";       // ID Подключенного Города
        string sAccountID                               = "";       // ID аккаунта
        string sDriverPhonePrefix                       = "";       // префикс телефона водителя
        string sClientPhonePrefix                       = "";       // префикс телефона клиента
        string sSMSSignature                            = "";       // SMS-подпись
        string sTownId                                  = "";       // ID Подключенного Города
        string sCountryId                               = "";       // ID страны
        string sTownPhoneCode                           = "";       // код Подключенного Города
        private bool bDisposed;
        private Organization stOrg;
        private Country country;

        /// <summary>
        /// Hides base.Id only to give it the "organization-id" JSON name. The value is still stored
        /// in base.Id.
        /// </summary>
        [JsonPropertyAttribute("organization-id")]
        public new string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonPropertyAttribute("city-id")]
        public string CityId
        {
            get { return sCityId; }
            set { sCityId = value; }
        }

        [JsonPropertyAttribute("org-acount-id")]
        public string AccountID
        {
            get { return sAccountID; }
            set { sAccountID = value; }
        }

        public Organization Organization
        {
            get
            {
                // An empty Id clears the cached organization. Otherwise the list is searched only
                // on first access or when the cached organization's Id no longer matches. When
                // Find returns null, the search repeats on the next read.
                if (Id.Length == 0)
                    stOrg = null;
                else if (stOrg == null || stOrg.Id != Id)
                    stOrg = ListOrganization.Get().Find(Id);

                return stOrg;
            }
        }

        /// <summary>
        /// DriverPhonePrefix and ClientPhonePrefix have no JsonProperty, so opt-in serialization
        /// skips them. They move between instances only through CopyOf.
        /// </summary>
        public string DriverPhonePrefix
        {
            get { return sDriverPhonePrefix; }
            set { sDriverPhonePrefix = value; }
        }

        public string ClientPhonePrefix
        {
            get { return sClientPhonePrefix; }
            set { sClientPhonePrefix = value; }
        }

        [JsonPropertyAttribute("sms-signature")]
        public string SMSSignature
        {
            get { return sSMSSignature; }
            set { sSMSSignature = value; }
        }

        [JsonPropertyAttribute("town-id")]
        public string TownId
        {
            get { return sTownId; }
            set { sTownId = value; }
        }

        [JsonPropertyAttribute("country-id")]
        public string CountryId
        {
            get { return sCountryId; }
            set { sCountryId = value; }
        }

        public Country Country
        {
            get
            {
                // This uses the same caching rule as Organization. A null or empty country id
                // yields null without searching ListCountry.
                if(string.IsNullOrEmpty(sCountryId))
                    country = null;
                else if (country == null || country.Id != sCountryId)
                    country = ListCountry.Get().Find(sCountryId);

                return country;
            }
        }

        [JsonPropertyAttribute("town-phone-code")]
        public string TownPhoneCode
        {
            get { return sTownPhoneCode; }
            set { sTownPhoneCode = value; }
        }

        public AllowableOrganization()
        {
        }

        public AllowableOrganization(string json) : base(json)
        {
        }

        /// <summary>
        /// SMSSignature is copied here as well, so a copy carries the source's signature.
        /// </summary>
        public AllowableOrganization CopyOf(AllowableOrganization _stOrganization)
        {
            base.CopyOf(_stOrganization);

            // The city and account ids are copied field to field and the rest through setters.
            // Since the setters are plain assignments, the result is the same.
            sCityId = _stOrganization.sCityId;
            sAccountID = _stOrganization.sAccountID;
            DriverPhonePrefix = _stOrganization.DriverPhonePrefix;
            ClientPhonePrefix = _stOrganization.ClientPhonePrefix;
            SMSSignature = _stOrganization.SMSSignature;
            TownId = _stOrganization.TownId;
            CountryId = _stOrganization.CountryId;
            TownPhoneCode = _stOrganization.TownPhoneCode;

            return this;
        }

        /// <summary>
        /// Returns the new copy typed as BaseObject, so callers working with BaseObject can
        /// duplicate it.
        /// </summary>
        public override BaseObject CopyOf()
        {
            var stAllowOrg = new AllowableOrganization();
            return stAllowOrg.CopyOf(this);
        }

        /// <summary>
        /// Does the same as the override but returns the concrete type, so callers need no cast.
        /// </summary>
        public AllowableOrganization Clone()
        {
            var stAllowOrg = new AllowableOrganization();
            stAllowOrg.CopyOf(this);
            return stAllowOrg;
        }

        /// <summary>
        /// This is plain string equality on Id, so two records that both have a null Id count as
        /// equal.
        /// </summary>
        public bool PredicateId(AllowableOrganization _stAllowOrg)
        {
            return this.Id == _stAllowOrg.Id;
        }

        public override string ToString()
        {
            // Yields an empty string when the organization cannot be resolved.
            return Organization == null ? "" : Organization.Name;
        }
    }
}
