using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Linq;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff", MemberSerialization = MemberSerialization.OptIn)]
    public class Staff : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.Staff;

        [JsonProperty("staff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("addr-reg-building-title-type")]
        public EnumAddressBuildingTitleType? AddrRegBuildingTitleType { get; set; }

        [JsonProperty("addr-fact-building-title-type")]
        public EnumAddressBuildingTitleType? AddrFactBuildingTitleType { get; set; }

        public DateTime? AcceptDate { get; set; }

        [JsonProperty("accept-date")]
        public string AcceptDateString
        {
            get { return datetime_to_string(AcceptDate); }
            set { AcceptDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("addr-fact-building")]
        public string AddrFactBuilding { get; set; } = "";

        [JsonProperty("addr-fact-city")]
        public string AddrFactCity { get; set; } = "";

        [JsonProperty("addr-fact-flat")]
        public string AddrFactFlat { get; set; } = "";

        [JsonProperty("addr-fact-house")]
        public string AddrFactHouse { get; set; } = "";

        [JsonProperty("addr-fact-street")]
        public string AddrFactStreet { get; set; } = "";

        [JsonProperty("addr-reg-building")]
        public string AddrRegBuilding { get; set; } = "";

        [JsonProperty("addr-reg-city")]
        public string AddrRegCity { get; set; } = "";

        [JsonProperty("addr-reg-flat")]
        public string AddrRegFlat { get; set; } = "";

        [JsonProperty("addr-reg-house")]
        public string AddrRegHouse { get; set; } = "";

        [JsonProperty("addr-reg-street")]
        public string AddrRegStreet { get; set; } = "";

        public DateTime? BirthDate { get; set; }

        [JsonProperty("birth-date")]
        public string BirthDateString
        {
            get { return datetime_to_string(BirthDate); }
            set { BirthDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("birth-place")]
        public string BirthPlace { get; set; } = "";

        [JsonProperty("callsign-name")]
        public string CallsignName { get; set; } = "";

        [JsonProperty("changed-columns")]
        public string[] ChangedColumns { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        public DateTime? DismissDate { get; set; }

        [JsonProperty("dismiss-date")]
        public string DismissDateString
        {
            get { return datetime_to_string(DismissDate); }
            set { DismissDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("dismiss-info")]
        public string DismissInfo { get; set; } = "";

        [JsonProperty("dismiss-type")]
        public string DismissType { get; set; } = "";

        public DateTime? DocDate { get; set; }

        [JsonProperty("doc-date")]
        public string DocDateString
        {
            get { return datetime_to_string(DocDate); }
            set { DocDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("doc-place")]
        public string DocPlace { get; set; } = "";

        [JsonProperty("doc-place-code")]
        public string DocPlaceCode { get; set; } = "";

        public DriverAddService DriverAddService { get; set; }

        /// <summary>
        /// The driver's open shift, null when he is off shift. It is read from the shifts each time (a pushed
        /// shift replaces the stored one), which leave out an ended shift, so clearing it sets nothing.
        /// </summary>
        public DriverShift DriverShift
        {
            get { return Storages.ListDriverShift.get_DriverShiftInfoByDriverId(Id ?? ""); }
            set { }
        }

        [JsonProperty("email")]
        public string Email { get; set; } = "";

        [JsonProperty("exist-photo")]
        public bool ExistPhoto { get; set; }

        [JsonProperty("first-name")]
        public string FirstName { get; set; } = "";

        [JsonProperty("gender")]
        public EnumStaffGender Gender { get; set; }

        [JsonProperty("has-radio")]
        public bool HasRadio { get; set; }

        [JsonProperty("hide-yandex-order")]
        public bool? HideYandexOrder { get; set; }

        public bool HideYandexOrder_ { get { return HideYandexOrder ?? false; } set { HideYandexOrder = value; } }

        [JsonProperty("is-dismissed")]
        public bool IsDismissed { get; set; }

        [JsonProperty("is-driver")]
        public bool IsDriver { get; set; }

        [JsonProperty("is-driver-locked")]
        public bool IsDriverLocked { get; set; }

        [JsonProperty("is-has-unconfirmed-changes")]
        public bool IsHasUnconfirmedChanges { get; set; }

        [JsonProperty("is-pda-locked")]
        public bool IsPDALocked { get; set; }

        [JsonProperty("is-without-car")]
        public bool? IsWithoutCar { get; set; }

        [JsonProperty("last-name")]
        public string LastName { get; set; } = "";

        public DateTime? LicenseBegin { get; set; }

        [JsonProperty("license-begin")]
        public string LicenseBeginString
        {
            get { return datetime_to_string(LicenseBegin); }
            set { LicenseBegin = string_to_datetime_nullable(value); }
        }

        [JsonProperty("license-category")]
        public string LicenseCategory { get; set; } = "";

        public DateTime? LicenseEnd { get; set; }

        [JsonProperty("license-end")]
        public string LicenseEndString
        {
            get { return datetime_to_string(LicenseEnd); }
            set { LicenseEnd = string_to_datetime_nullable(value); }
        }

        [JsonProperty("license-num")]
        public string LicenseNum { get; set; } = "";

        [JsonProperty("license-place")]
        public string LicensePlace { get; set; } = "";

        [JsonProperty("license-ser")]
        public string LicenseSer { get; set; } = "";

        public DateTime? MedicalCertificateDate { get; set; }

        [JsonProperty("medical-certificate-date")]
        public string MedicalCertificateDateString
        {
            get { return datetime_to_string(MedicalCertificateDate); }
            set { MedicalCertificateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("medical-certificate-ser-num")]
        public string MedicalCertificateSerNum { get; set; } = "";

        [JsonProperty("medical-certificate-year")]
        public int? MedicalCertificateYear { get; set; }

        [JsonProperty("middle-name")]
        public string MiddleName { get; set; } = "";

        [JsonProperty("ogrn")]
        public string OGRN { get; set; } = "";

        public DateTime? OGRNDate { get; set; }

        [JsonProperty("o-g-r-n-date")]
        public string OGRNDateString
        {
            get { return datetime_to_string(OGRNDate); }
            set { OGRNDate = string_to_datetime_nullable(value); }
        }

        public Office Office => ListOffice.Get().Find(OfficeId);

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("pin")]
        public string PIN { get; set; }

        [JsonProperty("passport-num")]
        public string PassportNum { get; set; } = "";

        [JsonProperty("passport-ser")]
        public string PassportSer { get; set; } = "";

        [JsonProperty("pension-insurance")]
        public string PensionInsurance { get; set; } = "";

        [JsonProperty("phone-home")]
        public string PhoneHome { get; set; } = "";

        [JsonProperty("phone-home-db")]
        public string PhoneHomeDB { get; set; } = "";

        [JsonProperty("phone-mobile")]
        public string PhoneMobile { get; set; } = "";

        [JsonProperty("phone-mobile-alternative")]
        public string PhoneMobileAlternative { get; set; } = "";

        [JsonProperty("phone-mobile-alternative-db")]
        public string PhoneMobileAlternativeDB { get; set; } = "";

        [JsonProperty("phone-mobile-db")]
        public string PhoneMobileDB { get; set; } = "";

        [JsonProperty("roles")]
        public List<string> Roles { get; set; } = new List<string>();

        [JsonProperty("staff-info")]
        public string StaffInfo { get; set; } = "";

        [JsonProperty("tax-num")]
        public string TaxNum { get; set; } = "";

        [JsonProperty("user-locked")]
        public bool UserLocked { get; set; }

        [JsonProperty("user-name")]
        public string UserName { get; set; } = "";

        public string UserName_ { get { return UserName; } set { UserName = value; } }

        [JsonProperty("user-phone-number")]
        public string UserPhoneNumber { get; set; } = "";

        public string UserPhoneNumber_ { get { return UserPhoneNumber; } set { UserPhoneNumber = value; } }

        public bool bPhotoLoaded { get; set; }

        public byte[] bytePhoto { get; set; }

        public List<string> listCar { get; set; } = new List<string>();

        public List<DriverLock> listDriverLock { get; set; } = new List<DriverLock>();

        public string prpCallsignName { get { return CallsignName; } set { CallsignName = value; } }

        public string prpFullName => (LastName + " " + FirstName + " " + MiddleName).Trim();

        [JsonProperty("is-car-owner")]
        public bool prpIsCarOwner { get; set; }

        public bool prpIsUser => !string.IsNullOrEmpty(UserName);

        /// <summary>
        /// The key ListStaff keeps the staff under by office and callsign (GetStaffByOfficeCallsign).
        /// </summary>
        public string prpOfficeCallsign => OfficeId + ":" + CallsignName + ":" + (IsDismissed ? "1" : "0");

        [JsonProperty("driver-state")]
        public EnumDriverState prpState { get; set; }

        public string sCarId { get; set; } = "";

        public string sPassword { get; set; } = "";

        public string sPasswordReply { get; set; } = "";

        /// <summary>
        /// The callsign with its office (the screens put the full name after it).
        /// </summary>
        public string prpCallsignNameFull => (Office == null ? "" : Office.ShortName + " ") + CallsignName;

        [JsonProperty("addr-reg_house-full")]
        public string AddrReg_HouseFull { get; set; } = "";

        [JsonProperty("addr-fact_house-full")]
        public string AddrFact_HouseFull { get; set; } = "";

        [JsonProperty("parse-addr-reg_house")]
        public string ParseAddrReg_House { get; set; } = "";

        [JsonProperty("parse-addr-fact_house")]
        public string ParseAddrFact_House { get; set; } = "";

        [JsonProperty("is-virtual")]
        public bool IsVirtual { get; set; }

        [JsonProperty("staff-balance")]
        public StaffAccount StaffBalance { get; set; }

        /// <summary> The administrator's staff id (Global.IsAdmin). </summary>
        public const string c_stStaffAdminId = "1";

        [JsonProperty("role-name")]
        public string prpRoleName { get; set; } = "";

        [JsonProperty("order-state")]
        public EnumOrderStatus prpOrderState { get; set; }

        public Staff() { }
        public Staff(string json) : base(json) { }

        public EnumAddressBuildingTitleType AddrRegBuildingTitleType_()
        {
            return AddrRegBuildingTitleType ?? EnumAddressBuildingTitleType.None;
        }

        public EnumAddressBuildingTitleType AddrFactBuildingTitleType_()
        {
            return AddrFactBuildingTitleType ?? EnumAddressBuildingTitleType.None;
        }

        public bool IsWithoutCar_()
        {
            return IsWithoutCar ?? false;
        }

        /// <summary>
        /// The cell that shows the driver's state: on shift, free, busy or locked.
        /// </summary>
        public Gui.Cell getCell_State()
        {
            var st = new Gui.Cell();
            st.DataType = EnumCellDataType.ImageText;
            st.Image = new Gui.CellImage(Properties.Resources.car_blue, "state_" + (int)prpState);
            st.sText = prpState.ToString();
            st.sToolTip = st.sText;
            return st;
        }

        /// <summary>
        /// The cell that shows the driver's order state; a driver on no order gets the 1x1 image,
        /// which the screens take as empty and show the driver's state instead.
        /// </summary>
        public Gui.Cell getCell_OrderState()
        {
            var st = new Gui.Cell();
            st.DataType = EnumCellDataType.ImageText;
            bool bOnOrder = (prpState & EnumDriverState.AssignedForOrder) == EnumDriverState.AssignedForOrder;
            st.Image = bOnOrder ? new Gui.CellImage(Properties.Resources.car_orange, "order_state") : new Gui.CellImage(new System.Drawing.Bitmap(1, 1), "none");
            st.sText = bOnOrder ? EnumDriverState.AssignedForOrder.ToString() : "";
            st.sToolTip = st.sText;
            return st;
        }

        /// <summary>
        /// Asks the server for this staff member again (an edit rolled back); the answer replaces it
        /// in the list by a new object, whose values this one takes.
        /// </summary>
        public override void Refresh()
        {
            new Commands.PCGetStaff { StaffId = Id }.Send();
            RefreshFrom(Storages.ListStaff.Get().Find(Id));
        }

        public bool HasRadio_()
        {
            return HasRadio;
        }

        public override string ToString()
        {
            return (prpCallsignNameFull + " " + prpFullName).Trim();
        }

        public static int CompareByCallsign(Staff _s1, Staff _s2)
        {
            return string.Compare(_s1 == null ? "" : _s1.CallsignName, _s2 == null ? "" : _s2.CallsignName, StringComparison.Ordinal);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Staff)_obj;
            base.CopyOf(st);
            AddrRegBuildingTitleType = st.AddrRegBuildingTitleType;
            AddrFactBuildingTitleType = st.AddrFactBuildingTitleType;
            AcceptDate = st.AcceptDate;
            AddrFactBuilding = st.AddrFactBuilding;
            AddrFactCity = st.AddrFactCity;
            AddrFactFlat = st.AddrFactFlat;
            AddrFactHouse = st.AddrFactHouse;
            AddrFactStreet = st.AddrFactStreet;
            AddrRegBuilding = st.AddrRegBuilding;
            AddrRegCity = st.AddrRegCity;
            AddrRegFlat = st.AddrRegFlat;
            AddrRegHouse = st.AddrRegHouse;
            AddrRegStreet = st.AddrRegStreet;
            BirthDate = st.BirthDate;
            BirthPlace = st.BirthPlace;
            CallsignName = st.CallsignName;
            ChangedColumns = st.ChangedColumns == null ? null : (string[])st.ChangedColumns.Clone();
            CityId = st.CityId;
            DismissDate = st.DismissDate;
            DismissInfo = st.DismissInfo;
            DismissType = st.DismissType;
            DocDate = st.DocDate;
            DocPlace = st.DocPlace;
            DocPlaceCode = st.DocPlaceCode;
            DriverAddService = st.DriverAddService;
            Email = st.Email;
            ExistPhoto = st.ExistPhoto;
            FirstName = st.FirstName;
            Gender = st.Gender;
            HasRadio = st.HasRadio;
            HideYandexOrder = st.HideYandexOrder;
            IsDismissed = st.IsDismissed;
            IsDriver = st.IsDriver;
            IsDriverLocked = st.IsDriverLocked;
            IsHasUnconfirmedChanges = st.IsHasUnconfirmedChanges;
            IsPDALocked = st.IsPDALocked;
            IsWithoutCar = st.IsWithoutCar;
            LastName = st.LastName;
            LicenseBegin = st.LicenseBegin;
            LicenseCategory = st.LicenseCategory;
            LicenseEnd = st.LicenseEnd;
            LicenseNum = st.LicenseNum;
            LicensePlace = st.LicensePlace;
            LicenseSer = st.LicenseSer;
            MedicalCertificateDate = st.MedicalCertificateDate;
            MedicalCertificateSerNum = st.MedicalCertificateSerNum;
            MedicalCertificateYear = st.MedicalCertificateYear;
            MiddleName = st.MiddleName;
            OGRN = st.OGRN;
            OGRNDate = st.OGRNDate;
            OfficeId = st.OfficeId;
            OrganizationId = st.OrganizationId;
            PIN = st.PIN;
            PassportNum = st.PassportNum;
            PassportSer = st.PassportSer;
            PensionInsurance = st.PensionInsurance;
            PhoneHome = st.PhoneHome;
            PhoneHomeDB = st.PhoneHomeDB;
            PhoneMobile = st.PhoneMobile;
            PhoneMobileAlternative = st.PhoneMobileAlternative;
            PhoneMobileAlternativeDB = st.PhoneMobileAlternativeDB;
            PhoneMobileDB = st.PhoneMobileDB;
            Roles = st.Roles == null ? null : new List<string>(st.Roles);
            StaffInfo = st.StaffInfo;
            TaxNum = st.TaxNum;
            UserLocked = st.UserLocked;
            UserName = st.UserName;
            UserPhoneNumber = st.UserPhoneNumber;
            bPhotoLoaded = st.bPhotoLoaded;
            bytePhoto = st.bytePhoto == null ? null : (byte[])st.bytePhoto.Clone();
            listCar = st.listCar == null ? null : new List<string>(st.listCar);
            listDriverLock = st.listDriverLock == null ? null : new List<DriverLock>(st.listDriverLock);
            prpIsCarOwner = st.prpIsCarOwner;
            prpState = st.prpState;
            sCarId = st.sCarId;
            sPassword = st.sPassword;
            sPasswordReply = st.sPasswordReply;
            AddrReg_HouseFull = st.AddrReg_HouseFull;
            AddrFact_HouseFull = st.AddrFact_HouseFull;
            ParseAddrReg_House = st.ParseAddrReg_House;
            ParseAddrFact_House = st.ParseAddrFact_House;
            IsVirtual = st.IsVirtual;
            StaffBalance = st.StaffBalance;
            prpRoleName = st.prpRoleName;
            prpOrderState = st.prpOrderState;
        }

        public override BaseObject CopyOf()
        {
            var st = new Staff();
            st.CopyOf(this);
            return st;
        }
    }
}
