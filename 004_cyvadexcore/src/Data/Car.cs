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
        public List<CarPhoto> Photos { get; set; }

        public Staff OwnerDriver => ListStaff.Get().Find(OwnerId);

        public CarBrand Brand => ListCarBrand.Get().Find(CarBrandId);

        public CarColor Color => ListCarColor.Find(CarColorId);

        [JsonProperty("owner-id")]
        public string OwnerId { get; set; } = "";

        [JsonProperty("is-on-shift")]
        public bool IsOnShift { get; set; }

        [JsonProperty("regnum")]
        public string Regnum { get; set; } = "";

        [JsonProperty("changed-columns")]
        public string[] ChangedColumns { get; set; }

        [JsonProperty("has-radio")]
        public bool HasRadio { get; set; }

        [JsonProperty("year")]
        public string Year { get; set; } = "";

        public Car() { }
        public Car(string json) : base(json) { }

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
            Regnum = st.Regnum;
            ChangedColumns = st.ChangedColumns == null ? null : (string[])st.ChangedColumns.Clone();
            HasRadio = st.HasRadio;
            Year = st.Year;
        }

        public override BaseObject CopyOf()
        {
            var st = new Car();
            st.CopyOf(this);
            return st;
        }
    }
}
