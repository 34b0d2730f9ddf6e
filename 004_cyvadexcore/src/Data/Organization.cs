using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Linq;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization", MemberSerialization = MemberSerialization.OptIn)]
    public class Organization : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.Organization;

        [JsonProperty("organization-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("inter-param-interact")]
        public List<OrgTradeParameter> InterParamInteract { get; set; } = new List<OrgTradeParameter>();

        [JsonProperty("inter-param-all")]
        public List<OrgTradeParameter> InterParamAll { get; set; } = new List<OrgTradeParameter>();

        [JsonProperty("show-trade-contractor-order")]
        public bool ShowTradeContractorOrder { get; set; }

        [JsonProperty("show-trade-yandex-order")]
        public bool ShowTradeYandexOrder { get; set; }

        [JsonProperty("organization-level")]
        public EnumOrganizationLevel OrganizationLevel { get; set; }

        [JsonProperty("is-sale-locked")]
        public bool IsSaleLocked { get; set; }

        [JsonProperty("tariff-delay")]
        public long TariffDelay { get; set; }

        [JsonProperty("callsign")]
        public string Callsign { get; set; } = "";

        /// <summary>The organization may switch its clients' SMS groups on and off (SmsDisabledForm).</summary>
        [JsonProperty("allow-change-sms-disabled")]
        public bool AllowChangeSmsDisabled { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("is-double-tariff")]
        public bool IsDoubleTariff { get; set; }

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        public OrganizationTariff Tariff => ListOrganizationTariff.Find(TariffId);

        [JsonProperty("rate-enabled")]
        public bool RateEnabled { get; set; }

        /// <summary>
        /// Days between two checkups of a driver.
        /// </summary>
        [JsonProperty("rate-period")]
        public int RatePeriod { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public string NameWithCity => Name;

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; } = "";

        [JsonProperty("tariff-two-zero-enabled")]
        public bool TariffTwoZeroEnabled { get; set; }

        [JsonProperty("tariff-two-zero-turn-on-disabled")]
        public bool TariffTwoZeroTurnOnDisabled { get; set; }

        [JsonProperty("town-id")]
        public string TownId { get; set; } = "";

        [JsonProperty("town-phone-code")]
        public string TownPhoneCode { get; set; } = "";

        [JsonProperty("is-auto")]
        public bool IsAuto { get; set; }

        public City City => ListAllowableCity.Get().Find(CityId);

        [JsonProperty("settlement-name")]
        public string SettlementName { get; set; } = "";

        [JsonProperty("organization-owner-id")]
        public string OrganizationOwnerId { get; set; } = "";

        [JsonProperty("inter-param")]
        public List<OrgTradeParameter> InterParam { get; set; } = new List<OrgTradeParameter>();

        [JsonProperty("account-id")]
        public string AccountId { get; set; } = "";

        [JsonProperty("country-id")]
        public string CountryId { get; set; } = "";

        public Organization Parent => ListOrganization.Get().Find(OrganizationOwnerId);

        public Settlement Settlement => null;

        [JsonProperty("sms-signature")]
        public string SMSSignature { get; set; } = "";

        [JsonProperty("hide-client-phone-number")]
        public bool HideClientPhoneNumber { get; set; }

        [JsonProperty("is-pay")]
        public bool IsPay { get; set; }

        [JsonProperty("organization-full-name")]
        public string OrganizationFullName { get; set; } = "";

        [JsonProperty("address-de-jure")]
        public string AddressDeJure { get; set; } = "";

        [JsonProperty("director")]
        public string Director { get; set; } = "";

        [JsonProperty("bookkeeper")]
        public string Bookkeeper { get; set; } = "";

        [JsonProperty("is-ip")]
        public bool IsIP { get; set; }

        [JsonProperty("ip-details")]
        public string IPDetails { get; set; } = "";

        [JsonProperty("nds-use-type")]
        public int? NDSUseType { get; set; }

        [JsonProperty("nds-rate")]
        public decimal NDSRate { get; set; }

        [JsonProperty("default-job-name")]
        public string DefaultJobName { get; set; } = "";

        [JsonProperty("invite-text")]
        public string InviteText { get; set; } = "";

        [JsonProperty("default-invite-text")]
        public string DefaultInviteText { get; set; } = "";

        [JsonProperty("ref-code")]
        public string RefCode { get; set; } = "";

        [JsonProperty("allow-change-prefix")]
        public bool AllowChangePrefix { get; set; }

        public Organization() { }
        public Organization(string json) : base(json) { }

        /// <summary>
        /// The seconds an order waits before it goes on sale; the same in every city.
        /// </summary>
        public long GetTariffDelayByCity(string _sCityId)
        {
            return TariffDelay;
        }

        /// <summary>
        /// True in the organization's own city and in the cities it was given.
        /// </summary>
        public bool IsWorkingInThisCity(string _sCityId)
        {
            if (string.IsNullOrEmpty(_sCityId) || _sCityId == CityId) return true;
            return ListOrganizationCity.GetCityOrg(Id).Exists(c => c.Id == _sCityId);
        }

        private Dictionary<string, string> dictConfParam;

        /// <summary>
        /// The value of one of the organization's settings, read from the settings list once and
        /// kept until the list changes.
        /// </summary>
        public string ConfigParameterValue(string _sConfigId)
        {
            var dict = dictConfParam;
            if (dict == null)
            {
                dict = new Dictionary<string, string>();
                foreach (var p in ListOrgConfParam.Get())
                    if (p.OrganizationId == Id) dict[p.ConfigId] = p.ConfigValue;
                dictConfParam = dict;
            }
            string s;
            return dict.TryGetValue(_sConfigId ?? "", out s) ? s : null;
        }

        public void ClearOrgConfParam()
        {
            dictConfParam = null;
        }

        /// <summary>
        /// The organization's cash balance at the date (now when null); null when the server gives none.
        /// </summary>
        public decimal? GetCashBalance(DateTime? _dt)
        {
            return _List_PayClass.get_AccountBalance(0, Id, "", "", _dt);
        }

        public Organization Clone()
        {
            return (Organization)CopyOf();
        }

        /// <summary>
        /// The organization's order-buying parameters for the city.
        /// </summary>
        /// <summary> The buy parameters of the organization's own city. </summary>
        public OrgBuyOrderParam BuyOrderParam => GetOrgBuyOrderParamByCity(CityId);

        public OrgBuyOrderParam GetOrgBuyOrderParamByCity(string _sCityId)
        {
            return ListOrgBuyOrderParam.Get().FirstOrDefault(p => p.IdOrg == Id && p.IdCity == _sCityId);
        }

        public List<City> GetOrgCities()
        {
            return ListOrganizationCity.GetCityOrg(Id);
        }

        /// <summary>
        /// The name, with the city when asked for.
        /// </summary>
        public string ToString(bool _bShowCity)
        {
            var city = _bShowCity ? ListAllowableCity.Get().Find(CityId) : null;
            return city == null ? Name : Name + " (" + city.CityName + ")";
        }

        public override string ToString()
        {
            return ToString(false);
        }

        public override void Refresh() => RefreshFrom(ListOrganization.Get().Find(Id)); // an edit rolled back

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Organization)_obj;
            base.CopyOf(st);
            RateEnabled = st.RateEnabled;
            RatePeriod = st.RatePeriod;
            InterParamInteract = st.InterParamInteract == null ? null : new List<OrgTradeParameter>(st.InterParamInteract);
            InterParamAll = st.InterParamAll == null ? null : new List<OrgTradeParameter>(st.InterParamAll);
            ShowTradeContractorOrder = st.ShowTradeContractorOrder;
            ShowTradeYandexOrder = st.ShowTradeYandexOrder;
            OrganizationLevel = st.OrganizationLevel;
            IsSaleLocked = st.IsSaleLocked;
            AllowChangePrefix = st.AllowChangePrefix;
            TariffDelay = st.TariffDelay;
            HideClientPhoneNumber = st.HideClientPhoneNumber;
            Callsign = st.Callsign;
            AllowChangeSmsDisabled = st.AllowChangeSmsDisabled;
            CityId = st.CityId;
            IsDoubleTariff = st.IsDoubleTariff;
            TariffId = st.TariffId;
            Name = st.Name;
            SettlementId = st.SettlementId;
            TariffTwoZeroEnabled = st.TariffTwoZeroEnabled;
            TariffTwoZeroTurnOnDisabled = st.TariffTwoZeroTurnOnDisabled;
            TownId = st.TownId;
            TownPhoneCode = st.TownPhoneCode;
            IsAuto = st.IsAuto;
            SettlementName = st.SettlementName;
            OrganizationOwnerId = st.OrganizationOwnerId;
            InterParam = st.InterParam == null ? null : new List<OrgTradeParameter>(st.InterParam);
            AccountId = st.AccountId;
            CountryId = st.CountryId;
            SMSSignature = st.SMSSignature;
            IsPay = st.IsPay;
            OrganizationFullName = st.OrganizationFullName;
            AddressDeJure = st.AddressDeJure;
            Director = st.Director;
            Bookkeeper = st.Bookkeeper;
            IsIP = st.IsIP;
            IPDetails = st.IPDetails;
            NDSUseType = st.NDSUseType;
            NDSRate = st.NDSRate;
            DefaultJobName = st.DefaultJobName;
            InviteText = st.InviteText;
            DefaultInviteText = st.DefaultInviteText;
            RefCode = st.RefCode;
        }

        /// <summary>The longest delay any of the organization's offices guarantees (0 when none).</summary>
        public int OfficeGuarantedDelay()
        {
            return ListOffice.Get().Where(o => o.OrganizationId == Id && !o.IsCallOffice).Select(o => o.GuaranteedDelay).DefaultIfEmpty(0).Max();
        }

        public override BaseObject CopyOf()
        {
            var st = new Organization();
            st.CopyOf(this);
            return st;
        }
    }
}
