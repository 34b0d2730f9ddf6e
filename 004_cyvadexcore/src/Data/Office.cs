using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Linq;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "office", MemberSerialization = MemberSerialization.OptIn)]
    public class Office : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.Office;

        [JsonProperty("office-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("phone-prefix")]
        public string PhonePrefix { get; set; } = "";

        [JsonProperty("minimum-transfer-sum")]
        public decimal? MinimumTransfer { get; set; }

        [JsonProperty("maximum-transfer-sum")]
        public decimal? MaximumTransfer { get; set; }

        public Dictionary<string, List<OfficeService>> AllowableServiceDictionary { get; set; }

        public Dictionary<string, string> AllowableServiceDefault { get; set; } = new Dictionary<string, string>();

        [JsonProperty("advance-order-delay")]
        public int? AdvanceOrderDelay { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("is-call-office")]
        public bool IsCallOffice { get; set; }

        /// <summary>
        /// Whether drivers are rated in this office; null leaves it to the organization's RateEnabled.
        /// </summary>
        [JsonProperty("rating-is-on")]
        public bool? RatingIsOn { get; set; }

        public List<string> ListPhone { get; set; } = new List<string>();

        [JsonProperty("mandatory-distance")]
        public bool MandatoryDistance { get; set; }

        [JsonProperty("mandatory-sum")]
        public bool MandatorySum { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("organization-receiver-id")]
        public string OrganizationReceiverId { get; set; } = "";

        [JsonProperty("short-name")]
        public string ShortName { get; set; } = "";

        [JsonProperty("is-online-reg-allowed")]
        public bool IsOnlineRegAllowed { get; set; }

        [JsonProperty("service-id")]
        public string ServiceId { get; set; } = "";

        [JsonProperty("is-cancel-unset-driver-fine")]
        public bool IsCancelUnsetDriverFine { get; set; }

        [JsonProperty("is-cancel-unset-execute-fine")]
        public bool IsCancelUnsetExecuteFine { get; set; }

        [JsonProperty("is-unset-buy-fine")]
        public bool IsUnsetBuyFine { get; set; }

        [JsonProperty("is-cancel-overdue-fine")]
        public bool IsCancelOverdueFine { get; set; }

        [JsonProperty("disable-login")]
        public bool DisableLogin { get; set; }

        [JsonProperty("ref-code")]
        public string RefCode { get; set; } = "";

        [JsonProperty("sms-signature")]
        public string SMSSignature { get; set; } = "";

        [JsonProperty("local-phone")]
        public string LocalPhone { get; set; } = "";

        [JsonProperty("priority")]
        public int Priority { get; set; }

        /// <summary>Order in which call offices are offered (the highest first); null when not set.</summary>
        [JsonProperty("call-priority")]
        public int? CallPriority { get; set; }

        /// <summary>The delay (minutes) the office guarantees its clients.</summary>
        [JsonProperty("guaranteed-delay")]
        public int GuaranteedDelay { get; set; }

        public City City => ListAllowableCity.Get().Find(CityId);

        [JsonProperty("roles")]
        public string Roles { get; set; } = "";

        [JsonProperty("client-phone-prefix")]
        public string ClientPhonePrefix { get; set; } = "";

        [JsonProperty("driver-phone-prefix")]
        public string DriverPhonePrefix { get; set; } = "";

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        [JsonProperty("address-city")]
        public string AddressCity { get; set; } = "";

        [JsonProperty("address-house")]
        public string AddressHouse { get; set; } = "";

        [JsonProperty("address-building")]
        public string AddressBuilding { get; set; } = "";

        [JsonProperty("address-building-title-type")]
        public EnumAddressBuildingTitleType? AddressBuildingTitleType { get; set; }

        [JsonProperty("address-flat")]
        public string AddressFlat { get; set; } = "";

        [JsonProperty("auto-sell")]
        public bool AutoSell { get; set; }

        [JsonProperty("is-primary-office")]
        public bool IsPrimaryOffice { get; set; }

        [JsonProperty("own-driver-delay")]
        public int? OwnDriverDelay { get; set; }

        [JsonProperty("send-invite-to-caller")]
        public bool SendInviteToCaller { get; set; }

        [JsonProperty("invite-template")]
        public string InviteTemplate { get; set; } = "";

        [JsonProperty("default-invite-text")]
        public string DefaultInviteText { get; set; } = "";

        [JsonProperty("send-order-check")]
        public bool SendOrderCheck { get; set; }

        [JsonProperty("send-order-new")]
        public bool SendOrderNew { get; set; }

        [JsonProperty("send-order-pay-sum")]
        public bool SendOrderPaySum { get; set; }

        [JsonProperty("end-driver-shift-time")]
        public DateTime? EndDriverShiftTime { get; set; }

        [JsonProperty("changed-services-in-city-list")]
        public List<string> ChangedServicesInCitylist { get; set; }

        /// <summary>
        /// The cities the office has services in.
        /// </summary>
        public List<string> GetAllowableCities => AllowableServiceDictionary == null ? new List<string>() : AllowableServiceDictionary.Keys.ToList();

        /// <summary>
        /// The end of the drivers' shift as text; text that is not a date clears it.
        /// </summary>
        public string EndDriverShiftTimeString
        {
            get { return EndDriverShiftTime.HasValue ? EndDriverShiftTime.Value.ToString() : ""; }
            set { DateTime dt; EndDriverShiftTime = DateTime.TryParse(value, out dt) ? dt : (DateTime?)null; }
        }

        /// <summary>
        /// Splits the house text into house, building and title type.
        /// </summary>
        public string ParseHouse
        {
            set
            {
                var a = new OrderAddress { ParseHouse = value };
                AddressHouse = a.House;
                AddressBuilding = a.Building;
                AddressBuildingTitleType = a.BuildingTitleType;
            }
        }

        public Office() { }
        public Office(string json) : base(json) { }

        public string PhonePrefix_()
        {
            return PhonePrefix ?? "";
        }

        // the prefix as typed; stored with its closing '*' ("HAND*")
        public string PhonePrefixWithoutAsterisk
        {
            get { return PhonePrefix_().TrimEnd('*'); }
            set { PhonePrefix = value == null ? null : value + "*"; }
        }

        /// <summary>
        /// The services the office offers in the city, as the server sent them ("allowable-service").
        /// </summary>
        private List<OfficeService> CityServices(string _sCityId)
        {
            List<OfficeService> list;
            if (AllowableServiceDictionary == null || !AllowableServiceDictionary.TryGetValue(string.IsNullOrEmpty(_sCityId) ? CityId : _sCityId, out list))
                return new List<OfficeService>();
            return list;
        }

        /// <summary>
        /// True when the office offers the service in the city (an empty service id: any service);
        /// an office the server sent no services for offers every service.
        /// </summary>
        public bool IsServiceAllowable(string _sServiceId, string _sCityId)
        {
            if (AllowableServiceDictionary == null) return true;
            return CityServices(_sCityId).Exists(s => _sServiceId.Length == 0 || s.ServiceId == _sServiceId);
        }

        /// <summary>
        /// The service an order of this office in the city gets when none is chosen: the city's
        /// default, else the one marked default, else the first.
        /// </summary>
        public string DefaultService(string _sCityId)
        {
            string sDefault;
            if (AllowableServiceDefault.TryGetValue(string.IsNullOrEmpty(_sCityId) ? CityId : _sCityId, out sDefault)) return sDefault;
            var list = CityServices(_sCityId);
            var st = list.FirstOrDefault(s => s.IsDefault_()) ?? list.FirstOrDefault();
            return st == null ? "" : st.ServiceId;
        }

        /// <summary>
        /// The least sum a client may transfer to the driver; the same in every city.
        /// </summary>
        public decimal MinimumTransferSum(string _sCityId)
        {
            return MinimumTransfer.GetValueOrDefault();
        }

        /// <summary>
        /// The most a client may transfer to the driver; the same in every city.
        /// </summary>
        public decimal MaximumTransferSum(string _sCityId)
        {
            return MaximumTransfer.GetValueOrDefault();
        }

        /// <summary>
        /// An office that stands for none (a driver without an office); its fields stay empty.
        /// </summary>
        public Office(bool _bEmpty) { }

        /// <summary>
        /// The short name, with the city when asked for.
        /// </summary>
        public string ToString(bool _bShowCity)
        {
            var city = _bShowCity ? ListAllowableCity.Get().Find(CityId) : null;
            return city == null ? ShortName : ShortName + " (" + city.CityName + ")";
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// By short name.
        /// </summary>
        public static int CompareOffice(Office _o1, Office _o2)
        {
            return string.Compare(_o1 == null ? null : _o1.ShortName, _o2 == null ? null : _o2.ShortName, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// The call offices with the highest priority first.
        /// </summary>
        public static int CompareByCallPriority(Office _o1, Office _o2)
        {
            return (_o2 == null ? 0 : _o2.CallPriority ?? 0).CompareTo(_o1 == null ? 0 : _o1.CallPriority ?? 0);
        }

        public override void Refresh() => RefreshFrom(ListOffice.Get().Find(Id)); // an edit rolled back

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Office)_obj;
            base.CopyOf(st);
            RatingIsOn = st.RatingIsOn;
            PhonePrefix = st.PhonePrefix;
            MinimumTransfer = st.MinimumTransfer;
            MaximumTransfer = st.MaximumTransfer;
            AllowableServiceDictionary = st.AllowableServiceDictionary == null ? null : new Dictionary<string, List<OfficeService>>(st.AllowableServiceDictionary);
            AllowableServiceDefault = st.AllowableServiceDefault == null ? null : new Dictionary<string, string>(st.AllowableServiceDefault);
            AdvanceOrderDelay = st.AdvanceOrderDelay;
            CityId = st.CityId;
            IsCallOffice = st.IsCallOffice;
            ListPhone = st.ListPhone == null ? null : new List<string>(st.ListPhone);
            MandatoryDistance = st.MandatoryDistance;
            MandatorySum = st.MandatorySum;
            Name = st.Name;
            OrganizationId = st.OrganizationId;
            OrganizationReceiverId = st.OrganizationReceiverId;
            ShortName = st.ShortName;
            IsOnlineRegAllowed = st.IsOnlineRegAllowed;
            ServiceId = st.ServiceId;
            IsCancelUnsetDriverFine = st.IsCancelUnsetDriverFine;
            IsCancelUnsetExecuteFine = st.IsCancelUnsetExecuteFine;
            IsUnsetBuyFine = st.IsUnsetBuyFine;
            IsCancelOverdueFine = st.IsCancelOverdueFine;
            DisableLogin = st.DisableLogin;
            RefCode = st.RefCode;
            SMSSignature = st.SMSSignature;
            LocalPhone = st.LocalPhone;
            Priority = st.Priority;
            CallPriority = st.CallPriority;
            Roles = st.Roles;
            ClientPhonePrefix = st.ClientPhonePrefix;
            DriverPhonePrefix = st.DriverPhonePrefix;
            Description = st.Description;
            AddressCity = st.AddressCity;
            AddressHouse = st.AddressHouse;
            AddressBuilding = st.AddressBuilding;
            AddressBuildingTitleType = st.AddressBuildingTitleType;
            AddressFlat = st.AddressFlat;
            AutoSell = st.AutoSell;
            IsPrimaryOffice = st.IsPrimaryOffice;
            OwnDriverDelay = st.OwnDriverDelay;
            SendInviteToCaller = st.SendInviteToCaller;
            InviteTemplate = st.InviteTemplate;
            DefaultInviteText = st.DefaultInviteText;
            SendOrderCheck = st.SendOrderCheck;
            SendOrderNew = st.SendOrderNew;
            SendOrderPaySum = st.SendOrderPaySum;
            EndDriverShiftTime = st.EndDriverShiftTime;
            ChangedServicesInCitylist = st.ChangedServicesInCitylist == null ? null : new List<string>(st.ChangedServicesInCitylist);
        }

        public override BaseObject CopyOf()
        {
            var st = new Office();
            st.CopyOf(this);
            return st;
        }
    }
}
