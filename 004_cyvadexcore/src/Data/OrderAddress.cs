using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    /// <summary>
    /// One address of an order (where from, where to, or a stop between): a base address, a
    /// street with house, a quick address or free text, with the building details the dispatcher
    /// entered and the coordinates.
    /// </summary>
    [JsonObject(Id = "order-address", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderAddress : EST_BASE
    {
        protected EnumAddressType etAddressType = EnumAddressType.Unknown;
        protected string sName = "";

        [JsonProperty("phone-addr-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("address-type")]
        public EnumAddressType AddressType { get { return etAddressType; } set { etAddressType = value; } }

        public string Name { get { return sName; } set { sName = value; } }

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        [JsonProperty("addr-id")]
        public string ParentId { get; set; } = "";

        [JsonProperty("quick-addr-id")]
        public string QuickId { get; set; } = "";

        // a quick address's name is the address's name (_ST_AddressFilter copies Name and shows QuickName)
        [JsonProperty("quick-addr-name")]
        public string QuickName { get { return sName; } set { sName = value ?? ""; } }

        [JsonProperty("quick-addr-type-id")]
        public string QuickAddressTypeId { get; set; }

        [JsonProperty("city-socr")]
        public string CitySocr { get; set; } = "";

        [JsonProperty("city-name")]
        public string CityName { get; set; } = "";

        [JsonProperty("main-settlement-id")]
        public string MainSettlementId { get; set; } = "";

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; } = "";

        [JsonProperty("sttl-socr")]
        public string SettlementSocr { get; set; } = "";

        [JsonProperty("sttl-name")]
        public string SettlementName { get; set; } = "";

        [JsonProperty("street-id")]
        public string StreetId { get; set; } = "";

        [JsonProperty("street-socr")]
        public string StreetSocr { get; set; } = "";

        [JsonProperty("street-name")]
        public string Street { get; set; } = "";

        [JsonProperty("house")]
        public string House { get; set; } = "";

        [JsonProperty("building")]
        public string Building { get; set; } = "";

        [JsonProperty("building-title-type-id")]
        public EnumAddressBuildingTitleType? BuildingTitleType { get; set; }

        [JsonProperty("flat")]
        public string Flat { get; set; } = "";

        [JsonProperty("porch")]
        public string Porch { get; set; } = "";

        [JsonProperty("door-phone")]
        public string DoorPhone { get; set; } = "";

        [JsonProperty("addr-info")]
        public string Info { get; set; }

        [JsonProperty("building-type-id")]
        public EnumBuildingType? BuildingType { get; set; }

        [JsonProperty("building-type-alt-id")]
        public EnumBuildingType? BuildingTypeAlt { get; set; }

        [JsonProperty("house-color-id")]
        public EnumHouseColor? Color { get; set; }

        [JsonProperty("house-color-alt-id")]
        public EnumHouseColor? ColorAlt { get; set; }

        [JsonProperty("house-use-type-id")]
        public EnumHouseUseType? HouseUseType { get; set; }

        [JsonProperty("porch-count")]
        public string PorchCount { get; set; } = "";

        [JsonProperty("floor-count")]
        public string FloorCount { get; set; } = "";

        [JsonProperty("flat-count")]
        public string FlatCount { get; set; } = "";

        [JsonProperty("area-id")]
        public string AreaId { get; set; } = "";

        /// <summary>
        /// The area the dispatcher chose by hand; it is sent instead of the one the server finds.
        /// </summary>
        [JsonProperty("area-id-manual")]
        public string AreaIdManual { get; set; }

        [JsonProperty("is-office")]
        public bool IsOffice { get; set; }

        [JsonProperty("is-inter-city")]
        public bool? IsInterCity { get; set; }

        [JsonProperty("is-transfer")]
        public bool? IsTransfer { get; set; }

        [JsonProperty("is-loc-area")]
        public bool IsLocArea { get; set; }

        [JsonProperty("order-count")]
        public int? OrderCount { get; set; }

        public DateTime? LastOrderDT { get; set; }

        [JsonProperty("last-order-date")]
        public string LastOrderDTString
        {
            get { return datetime_to_string(LastOrderDT); }
            set { LastOrderDT = string_to_datetime_nullable(value); }
        }

        public AddressCoords Coords { get; } = new AddressCoords();

        [JsonProperty("latitude")]
        public double Latitude { get { return Coords.Latitude; } set { Coords.Set(ParentId, value, Coords.Longitude); } }

        [JsonProperty("longitude")]
        public double Longitude { get { return Coords.Longitude; } set { Coords.Set(ParentId, Coords.Latitude, value); } }

        public bool IsCorrectCoords => Math.Abs(Coords.Latitude) > 0.000001 && Math.Abs(Coords.Longitude) > 0.000001;

        public Area Area => string.IsNullOrEmpty(AreaId) ? null : ListArea.Find(AreaId);

        public OrderAddress() { }
        public OrderAddress(string json) : base(json) { }

        public bool IsInterCity_()
        {
            return IsInterCity ?? false;
        }

        public bool IsTransfer_()
        {
            return IsTransfer ?? false;
        }

        public EnumBuildingType BuildingType_() { return BuildingType ?? EnumBuildingType.None; }

        public EnumBuildingType BuildingTypeAlt_() { return BuildingTypeAlt ?? EnumBuildingType.None; }

        public EnumHouseColor Color_() { return Color ?? EnumHouseColor.None; }

        public EnumHouseColor ColorAlt_() { return ColorAlt ?? EnumHouseColor.None; }

        public EnumHouseUseType HouseUseType_() { return HouseUseType ?? EnumHouseUseType.None; }

        public EnumAddressBuildingTitleType BuildingTitleType_()
        {
            return BuildingTitleType ?? EnumAddressBuildingTitleType.None;
        }

        /// <summary>
        /// "ул Ленина", or the street name alone when it has no abbreviation.
        /// </summary>
        public string FullStreet => ((string.IsNullOrEmpty(StreetSocr) ? "" : StreetSocr + " ") + (Street ?? "")).Trim();

        /// <summary>
        /// The street as typed for an address that is not in the directory.
        /// </summary>
        public string Street2 => Street ?? "";

        /// <summary>
        /// House with its building: "12 к2", "12 с3" or "12/2" when the building has no title type.
        /// </summary>
        public string HouseFull
        {
            get
            {
                if (string.IsNullOrEmpty(Building)) return House ?? "";
                switch (BuildingTitleType_())
                {
                    case EnumAddressBuildingTitleType.Korpus: return (House ?? "") + " к" + Building;
                    case EnumAddressBuildingTitleType.Stroenie: return (House ?? "") + " с" + Building;
                    default: return (House ?? "") + "/" + Building;
                }
            }
        }

        /// <summary>
        /// Splits "12 к2", "12 с3" or "12/2" back into house, building and title type.
        /// </summary>
        public string ParseHouse
        {
            set
            {
                var s = (value ?? "").Trim();
                House = s;
                Building = "";
                BuildingTitleType = EnumAddressBuildingTitleType.None;
                var m = System.Text.RegularExpressions.Regex.Match(s, @"^(.*?)\s*(?:(к|с)\s*|/)(\S+)$");
                if (!m.Success || m.Groups[1].Value.Length == 0) return;
                House = m.Groups[1].Value;
                Building = m.Groups[3].Value;
                BuildingTitleType = m.Groups[2].Value == "к" ? EnumAddressBuildingTitleType.Korpus
                    : m.Groups[2].Value == "с" ? EnumAddressBuildingTitleType.Stroenie : EnumAddressBuildingTitleType.None;
            }
        }

        /// <summary>
        /// The settlement, when it is not the one given (the organization's own): ", д Берёзовка".
        /// </summary>
        private string SettlementSufix(string _sSettlementId)
        {
            if (string.IsNullOrEmpty(SettlementName) || SettlementId == _sSettlementId) return "";
            return ", " + ((string.IsNullOrEmpty(SettlementSocr) ? "" : SettlementSocr + " ") + SettlementName).Trim();
        }

        /// <summary>
        /// The start of the address as a list shows it: the quick address name, or the street
        /// with the settlement when it is not the one given.
        /// </summary>
        public string get_AddressFrendly_prefix(string _sSettlementId = null)
        {
            switch (etAddressType)
            {
                case EnumAddressType.Quick:
                case EnumAddressType.QuickAlias:
                    return QuickName ?? "";
                default:
                    return _sSettlementId == null ? FullStreet : FullStreetWithSufix(_sSettlementId);
            }
        }

        /// <summary>
        /// The address with house, flat, porch and the settlement when it is not the given one;
        /// a quick address shows its name; with _bShort the flat and porch are left out.
        /// </summary>
        public string get_AddressFrendly_sufix(string _sSettlementId, bool _bShort = false)
        {
            string s;
            if (etAddressType == EnumAddressType.Quick || etAddressType == EnumAddressType.QuickAlias)
                s = QuickName ?? "";
            else
            {
                s = FullStreet;
                if (HouseFull.Length > 0) s += (s.Length > 0 ? ", " : "") + HouseFull;
            }
            if (!_bShort)
            {
                if (!string.IsNullOrEmpty(Flat)) s += ", кв " + Flat;
                if (!string.IsNullOrEmpty(Porch)) s += ", п " + Porch;
            }
            return s + SettlementSufix(_sSettlementId);
        }

        public string get_AddressShort(string _sSettlementId)
        {
            return get_AddressFrendly_sufix(_sSettlementId, true);
        }

        /// <summary>
        /// Sorts by street (or quick name), then by house number as a number, then by settlement.
        /// </summary>
        public string get_AddressFrendly_ForSort(string _sSettlementId)
        {
            int iHouse;
            var digits = System.Text.RegularExpressions.Regex.Match(House ?? "", @"^\d+").Value;
            int.TryParse(digits, out iHouse);
            return get_AddressFrendly_prefix() + " " + iHouse.ToString("D6") + HouseFull + SettlementSufix(_sSettlementId);
        }

        public string FullStreetWithSufix(string _sSettlementId)
        {
            return FullStreet + SettlementSufix(_sSettlementId);
        }

        public string FullAddress(string _sSettlementId)
        {
            return get_AddressFrendly_sufix(_sSettlementId, false);
        }

        /// <summary>
        /// The full address with the info the dispatcher added.
        /// </summary>
        public string FullAddress2(string _sSettlementId)
        {
            var s = FullAddress(_sSettlementId);
            return string.IsNullOrEmpty(Info) ? s : s + " (" + Info + ")";
        }

        /// <summary>
        /// The address as the server takes it in an order: by the base, street or quick address
        /// id where there is one, else by the text entered, with the building details.
        /// </summary>
        public PhoneAddress ToPhoneAddress()
        {
            var st = new PhoneAddress();
            if (!string.IsNullOrEmpty(PhoneId)) st.PhoneId = PhoneId;
            switch (etAddressType)
            {
                case EnumAddressType.Base:
                    st.AddressId = ParentId;
                    break;
                case EnumAddressType.Quick:
                case EnumAddressType.QuickAlias:
                    st.QuickAddressId = QuickId;
                    break;
                case EnumAddressType.Street:
                    st.StreetId = StreetId;
                    break;
                default:
                    st.StreetName = Street;
                    break;
            }
            st.House = House;
            st.Building = Building;
            if (BuildingTitleType_() != EnumAddressBuildingTitleType.None) st.BuildingTitleType = BuildingTitleType;
            st.Flat = Flat;
            st.Porch = Porch;
            st.AddressInfo = Info;
            st.IsOffice = IsOffice;
            st.AreaId = string.IsNullOrEmpty(AreaIdManual) ? AreaId : AreaIdManual;
            if (IsCorrectCoords)
            {
                st.Latitude = Coords.Latitude;
                st.Longitude = Coords.Longitude;
            }
            return st;
        }

        /// <summary>
        /// Empties every field (an object of the same class just made is copied over it).
        /// </summary>
        public void Clear()
        {
            CopyOf((BaseObject)Activator.CreateInstance(GetType()));
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderAddress)_obj;
            base.CopyOf(st);
            etAddressType = st.etAddressType;
            sName = st.sName;
            PhoneId = st.PhoneId;
            ParentId = st.ParentId;
            QuickId = st.QuickId;
            QuickName = st.QuickName;
            QuickAddressTypeId = st.QuickAddressTypeId;
            CitySocr = st.CitySocr;
            CityName = st.CityName;
            MainSettlementId = st.MainSettlementId;
            SettlementId = st.SettlementId;
            SettlementSocr = st.SettlementSocr;
            SettlementName = st.SettlementName;
            StreetId = st.StreetId;
            StreetSocr = st.StreetSocr;
            Street = st.Street;
            House = st.House;
            Building = st.Building;
            BuildingTitleType = st.BuildingTitleType;
            Flat = st.Flat;
            Porch = st.Porch;
            DoorPhone = st.DoorPhone;
            Info = st.Info;
            BuildingType = st.BuildingType;
            BuildingTypeAlt = st.BuildingTypeAlt;
            Color = st.Color;
            ColorAlt = st.ColorAlt;
            HouseUseType = st.HouseUseType;
            PorchCount = st.PorchCount;
            FloorCount = st.FloorCount;
            FlatCount = st.FlatCount;
            AreaId = st.AreaId;
            AreaIdManual = st.AreaIdManual;
            IsOffice = st.IsOffice;
            IsInterCity = st.IsInterCity;
            IsTransfer = st.IsTransfer;
            IsLocArea = st.IsLocArea;
            OrderCount = st.OrderCount;
            LastOrderDT = st.LastOrderDT;
            Coords.CopyOf(st.Coords);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderAddress();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return FullAddress(MainSettlementId);
        }
    }
}
