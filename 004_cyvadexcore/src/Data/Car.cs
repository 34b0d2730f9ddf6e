using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car", MemberSerialization = MemberSerialization.OptIn)]
    public class Car : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.Car;

        [JsonProperty("car-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; } = "";

        [JsonProperty("car-class-id")]
        public long? CarClassId { get; set; }

        [JsonProperty("is-public")]
        public bool? IsPublic { get; set; }

        [JsonProperty("car-color-short-name")]
        public string CarColorShortName { get; set; } = "";

        [JsonProperty("car-kind-id")]
        public string CarKindId { get; set; } = "";

        public CarModel Model => ListCarModel.Get().Find(CarModelId);

        [JsonProperty("regnum-frendly")]
        public string RegnumFrendly { get; set; } = "";

        public List<string> listDriver { get; set; } = new List<string>();

        [JsonProperty("can-buy-order")]
        public bool? CanBuyOrder { get; set; }

        [JsonProperty("car-color-id")]
        public string CarColorId { get; set; } = "";

        [JsonProperty("car-brand-id")]
        public string CarBrandId { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("is-has-unconfirmed-changes")]
        public bool IsHasUnconfirmedChanges { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("regnum-simple")]
        public string RegnumSimple { get; set; } = "";

        [JsonProperty("fleet-number")]
        public string FleetNumber { get; set; } = "";

        [JsonProperty("photo-scn")]
        public long PhotoSCN { get; set; }

        [JsonProperty("photos")]
        public List<CarPhoto> Photos { get; set; } = new List<CarPhoto>();

        public Staff OwnerDriver => ListStaff.Get().Find(OwnerId);

        public CarBrand Brand => ListCarBrand.Get().Find(CarBrandId);

        public CarColor Color => ListCarColor.Find(CarColorId);

        [JsonProperty("owner-id")]
        public string OwnerId { get; set; } = "";

        [JsonProperty("is-on-shift")]
        public bool IsOnShift { get; set; }

        [JsonProperty("on-move")]
        public bool OnMove { get; set; }

        [JsonProperty("regnum")]
        public string Regnum { get; set; } = "";

        [JsonProperty("changed-columns")]
        public string[] ChangedColumns { get; set; }

        [JsonProperty("has-radio")]
        public bool HasRadio { get; set; }

        [JsonProperty("year")]
        public int? Year { get; set; }

        [JsonProperty("vin")]
        public string VIN { get; set; } = "";

        [JsonProperty("engine-number")]
        public string EngineNumber { get; set; } = "";

        [JsonProperty("chassis-number")]
        public string ChassisNumber { get; set; } = "";

        [JsonProperty("body-number")]
        public string BodyNumber { get; set; } = "";

        [JsonProperty("car-info")]
        public string CarInfo { get; set; } = "";

        [JsonProperty("car-regnum-mask-id")]
        public string CarRegnumMaskId { get; set; } = "";

        [JsonProperty("regnum-ser")]
        public string RegnumSer { get; set; } = "";

        [JsonProperty("regnum-number")]
        public string RegnumNumber { get; set; } = "";

        [JsonProperty("regnum-place")]
        public string RegnumPlace { get; set; } = "";

        [JsonProperty("regnum-date")]
        public DateTime? RegnumDate { get; set; }

        [JsonProperty("car-owner-type")]
        public EnumCarOwnerType CarOwnerType { get; set; }

        [JsonProperty("owner-last-name")]
        public string OwnerLastName { get; set; } = "";

        [JsonProperty("owner-first-name")]
        public string OwnerFirstName { get; set; } = "";

        [JsonProperty("owner-middle-name")]
        public string OwnerMiddleName { get; set; } = "";

        [JsonProperty("owner-english-name")]
        public string OwnerEnglishName { get; set; } = "";

        [JsonProperty("owner-region")]
        public string OwnerRegion { get; set; } = "";

        [JsonProperty("owner-district")]
        public string OwnerDistrict { get; set; } = "";

        [JsonProperty("owner-settlement")]
        public string OwnerSettlement { get; set; } = "";

        [JsonProperty("owner-street")]
        public string OwnerStreet { get; set; } = "";

        [JsonProperty("owner-house")]
        public string OwnerHouse { get; set; } = "";

        [JsonProperty("owner-building")]
        public string OwnerBuilding { get; set; } = "";

        [JsonProperty("owner-building-title-type")]
        public EnumAddressBuildingTitleType? OwnerBuildingTitleType { get; set; }

        [JsonProperty("owner-flat")]
        public string OwnerFlat { get; set; } = "";

        [JsonProperty("owner-phone")]
        public string OwnerPhone { get; set; } = "";

        [JsonProperty("owner-info")]
        public string OwnerInfo { get; set; } = "";

        [JsonProperty("checkup-next-date")]
        public DateTime? CheckupNext { get; set; }

        [JsonProperty("checkup-ser-num")]
        public string CheckupSerNum { get; set; } = "";

        [JsonProperty("checkup-description")]
        public string CheckupDescription { get; set; } = "";

        [JsonProperty("insurance-begin-date")]
        public DateTime? InsuranceBeginDate { get; set; }

        [JsonProperty("insurance-end-date")]
        public DateTime? InsuranceEndDate { get; set; }

        [JsonProperty("insurance-ser-num")]
        public string InsuranceSerNum { get; set; } = "";

        [JsonProperty("cost-group-id")]
        public string CostGroupId { get; set; }

        [JsonProperty("rent-cost")]
        public double? RentCost { get; set; }

        [JsonProperty("rent-unit-id")]
        public string RentUnitId { get; set; }

        [JsonProperty("rent-unit-count")]
        public int? RentUnitCount { get; set; }

        [JsonProperty("car-size-id")]
        public byte? CarSizeId { get; set; }

        [JsonProperty("car-label-type-id")]
        public byte? CarLabelTypeId { get; set; }

        [JsonProperty("car-class-source")]
        public int? CarClassSource { get; set; }

        public CostGroup CostGroup => string.IsNullOrEmpty(CostGroupId) ? null : ListCostGroup.Find(CostGroupId);

        public RentUnit RentUnit => string.IsNullOrEmpty(RentUnitId) ? null : ListRentUnit.Find(RentUnitId);

        public CarKind CarKind => string.IsNullOrEmpty(CarKindId) ? null : ListCarKind.Find(CarKindId);

        public int PhotoCount => Photos == null ? 0 : Photos.Count;

        /// <summary>
        /// The owner's house with its building, as an address shows it ("12 к2").
        /// </summary>
        public string OwnerHouseFull => new OrderAddress { House = OwnerHouse, Building = OwnerBuilding, BuildingTitleType = OwnerBuildingTitleType }.HouseFull;

        /// <summary>
        /// Splits the owner's house text into house, building and title type.
        /// </summary>
        public string ParseHouse
        {
            set
            {
                var a = new OrderAddress { ParseHouse = value };
                OwnerHouse = a.House;
                OwnerBuilding = a.Building;
                OwnerBuildingTitleType = a.BuildingTitleType;
            }
        }

        public Car() { }
        public Car(string json) : base(json) { }
        public Car(string _sId, long _lSCN)
        {
            Id = _sId;
            lSCN = _lSCN;
        }

        public long CarClassId_()
        {
            return CarClassId.GetValueOrDefault();
        }

        public bool IsPublic_()
        {
            return IsPublic.HasValue && IsPublic.Value;
        }

        public bool CanBuyOrder_()
        {
            return CanBuyOrder.HasValue && CanBuyOrder.Value;
        }

        /// <summary>
        /// By the registration number without its region, as the list shows it.
        /// </summary>
        public static int CompareByRegnumSimple(Car _c1, Car _c2)
        {
            return string.Compare(_c1 == null ? "" : _c1.RegnumSimple, _c2 == null ? "" : _c2.RegnumSimple, StringComparison.Ordinal);
        }

        public bool HasRadio_()
        {
            return HasRadio;
        }

        /// <summary>
        /// The car's default photo, else its first one; null without photos.
        /// </summary>
        public CarPhoto PhotoDefault => Photos == null ? null : Photos.Find(p => p.IsDefault) ?? Photos.Find(p => true);

        /// <summary>
        /// Takes the stored car's values again (an edit rolled back); a car not stored keeps its own.
        /// </summary>
        public override void Refresh()
        {
            RefreshFrom(string.IsNullOrEmpty(Id) ? null : ListCar.Get().Find(Id));
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Car)_obj;
            base.CopyOf(st);
            CarModelId = st.CarModelId;
            CarClassId = st.CarClassId;
            IsPublic = st.IsPublic;
            CarColorShortName = st.CarColorShortName;
            CarKindId = st.CarKindId;
            RegnumFrendly = st.RegnumFrendly;
            listDriver = st.listDriver == null ? null : new List<string>(st.listDriver);
            CanBuyOrder = st.CanBuyOrder;
            CarColorId = st.CarColorId;
            CarBrandId = st.CarBrandId;
            IsHasUnconfirmedChanges = st.IsHasUnconfirmedChanges;
            OrganizationId = st.OrganizationId;
            RegnumSimple = st.RegnumSimple;
            FleetNumber = st.FleetNumber;
            PhotoSCN = st.PhotoSCN;
            Photos = st.Photos == null ? null : new List<CarPhoto>(st.Photos);
            OwnerId = st.OwnerId;
            IsOnShift = st.IsOnShift;
            OnMove = st.OnMove;
            Regnum = st.Regnum;
            ChangedColumns = st.ChangedColumns == null ? null : (string[])st.ChangedColumns.Clone();
            HasRadio = st.HasRadio;
            Year = st.Year;
            VIN = st.VIN;
            EngineNumber = st.EngineNumber;
            ChassisNumber = st.ChassisNumber;
            BodyNumber = st.BodyNumber;
            CarInfo = st.CarInfo;
            CarRegnumMaskId = st.CarRegnumMaskId;
            RegnumSer = st.RegnumSer;
            RegnumNumber = st.RegnumNumber;
            RegnumPlace = st.RegnumPlace;
            RegnumDate = st.RegnumDate;
            CarOwnerType = st.CarOwnerType;
            OwnerLastName = st.OwnerLastName;
            OwnerFirstName = st.OwnerFirstName;
            OwnerMiddleName = st.OwnerMiddleName;
            OwnerEnglishName = st.OwnerEnglishName;
            OwnerRegion = st.OwnerRegion;
            OwnerDistrict = st.OwnerDistrict;
            OwnerSettlement = st.OwnerSettlement;
            OwnerStreet = st.OwnerStreet;
            OwnerHouse = st.OwnerHouse;
            OwnerBuilding = st.OwnerBuilding;
            OwnerBuildingTitleType = st.OwnerBuildingTitleType;
            OwnerFlat = st.OwnerFlat;
            OwnerPhone = st.OwnerPhone;
            OwnerInfo = st.OwnerInfo;
            CheckupNext = st.CheckupNext;
            CheckupSerNum = st.CheckupSerNum;
            CheckupDescription = st.CheckupDescription;
            InsuranceBeginDate = st.InsuranceBeginDate;
            InsuranceEndDate = st.InsuranceEndDate;
            InsuranceSerNum = st.InsuranceSerNum;
            CostGroupId = st.CostGroupId;
            RentCost = st.RentCost;
            RentUnitId = st.RentUnitId;
            RentUnitCount = st.RentUnitCount;
            CarSizeId = st.CarSizeId;
            CarLabelTypeId = st.CarLabelTypeId;
            CarClassSource = st.CarClassSource;
        }

        public override BaseObject CopyOf()
        {
            var st = new Car();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return RegnumFrendly;
        }
    }
}
