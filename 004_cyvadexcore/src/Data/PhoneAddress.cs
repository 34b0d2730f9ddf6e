using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneAddress : EST_BASE
    {
        [JsonProperty("phone-addr-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("latitude")]
        public double? Latitude { get; set; }

        [JsonProperty("longitude")]
        public double? Longitude { get; set; }

        [JsonProperty("quick-addr-id")]
        public string QuickAddressId { get; set; }

        [JsonProperty("addr-id")]
        public string AddressId { get; set; } = "";

        [JsonProperty("area-id")]
        public string AreaId { get; set; } = "";

        /// <summary>The address's note (to the driver); none is null, as the take panel writes a blank note and an order
        /// reads one it was not sent, so a take with no note sends none and the order's blank note compares as unchanged.</summary>
        [JsonProperty("address-info")]
        public string AddressInfo { get; set; }

        [JsonProperty("building")]
        public string Building { get; set; } = "";

        [JsonProperty("building-title-type-id")]
        public EnumAddressBuildingTitleType? BuildingTitleType { get; set; }

        [JsonProperty("building-type-id")]
        public EnumBuildingType? BuildingType { get; set; }

        [JsonProperty("building-type-alternative-id")]
        public EnumBuildingType? BuildingTypeAlternative { get; set; }

        [JsonProperty("city-name")]
        public string CityName { get; set; } = "";

        [JsonProperty("city-socr")]
        public string CitySocr { get; set; } = "";

        [JsonProperty("door-phone")]
        public string DoorPhone { get; set; } = "";

        [JsonProperty("flat")]
        public string Flat { get; set; } = "";

        [JsonProperty("flat-count")]
        public string FlatCount { get; set; } = "";

        [JsonProperty("floor-count")]
        public string FloorCount { get; set; } = "";

        [JsonProperty("house")]
        public string House { get; set; } = "";

        [JsonProperty("house-color-id")]
        public EnumHouseColor? HouseColor { get; set; }

        [JsonProperty("house-color-alternative-id")]
        public EnumHouseColor? HouseColorAlternative { get; set; }

        [JsonProperty("house-use-type-id")]
        public EnumHouseUseType? HouseUseType { get; set; }

        [JsonProperty("is-inter-city")]
        public bool IsInterCity { get; set; }

        [JsonProperty("is-office")]
        public bool? IsOffice { get; set; }

        [JsonProperty("is-transfer")]
        public bool IsTransfer { get; set; }

        public DateTime? LastOrderDate { get; set; }

        [JsonProperty("last-order-date")]
        public string LastOrderDateString
        {
            get { return datetime_to_string(LastOrderDate); }
            set { LastOrderDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("main-settlement-id")]
        public string MainSettlementId { get; set; } = "";

        [JsonProperty("phone-address-id")]
        public string PhoneAddressId { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        [JsonProperty("porch")]
        public string Porch { get; set; } = "";

        [JsonProperty("porch-count")]
        public string PorchCount { get; set; } = "";

        [JsonProperty("quick-address-name")]
        public string QuickAddressName { get; set; } = "";

        [JsonProperty("quick-address-type-id")]
        public string QuickAddressTypeId { get; set; } = "";

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; } = "";

        [JsonProperty("street-id")]
        public string StreetId { get; set; } = "";

        [JsonProperty("street-name")]
        public string StreetName { get; set; } = "";

        [JsonProperty("street-socr")]
        public string StreetSocr { get; set; } = "";

        [JsonProperty("sttl-name")]
        public string SttlName { get; set; } = "";

        [JsonProperty("sttl-socr")]
        public string SttlSocr { get; set; } = "";

        public PhoneAddress() { }
        public PhoneAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneAddress)_obj;
            base.CopyOf(st);
            Latitude = st.Latitude;
            Longitude = st.Longitude;
            QuickAddressId = st.QuickAddressId;
            AddressId = st.AddressId;
            AreaId = st.AreaId;
            AddressInfo = st.AddressInfo;
            Building = st.Building;
            BuildingTitleType = st.BuildingTitleType;
            BuildingType = st.BuildingType;
            BuildingTypeAlternative = st.BuildingTypeAlternative;
            CityName = st.CityName;
            CitySocr = st.CitySocr;
            DoorPhone = st.DoorPhone;
            Flat = st.Flat;
            FlatCount = st.FlatCount;
            FloorCount = st.FloorCount;
            House = st.House;
            HouseColor = st.HouseColor;
            HouseColorAlternative = st.HouseColorAlternative;
            HouseUseType = st.HouseUseType;
            IsInterCity = st.IsInterCity;
            IsOffice = st.IsOffice;
            IsTransfer = st.IsTransfer;
            LastOrderDate = st.LastOrderDate;
            MainSettlementId = st.MainSettlementId;
            PhoneAddressId = st.PhoneAddressId;
            PhoneId = st.PhoneId;
            Porch = st.Porch;
            PorchCount = st.PorchCount;
            QuickAddressName = st.QuickAddressName;
            QuickAddressTypeId = st.QuickAddressTypeId;
            SettlementId = st.SettlementId;
            StreetId = st.StreetId;
            StreetName = st.StreetName;
            StreetSocr = st.StreetSocr;
            SttlName = st.SttlName;
            SttlSocr = st.SttlSocr;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
