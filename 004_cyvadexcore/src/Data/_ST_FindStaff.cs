/*
 * Carries one staff search entry as JSON: organization and staff ids, a group of nullable integer
 * fields for name, birth date, pension insurance, tax number and document series, number and date,
 * then hire and dismissal data and whether a photo exists. Dates are stored as DateTime values and
 * exchanged as strings through the base class converters. Only members with JsonProperty are
 * serialized, so AcceptDate and DismissDate travel only through their string forms.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;

namespace cyvadex.core.Data {
    /// <summary>
    /// Данные для поиска сотрудника (исполнителя)
    /// </summary>
    [JsonObject(Id="find-staff", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_FindStaff : BaseObject {
        private bool bDisposed = false;

        /// <summary>
        /// These two ids start as empty strings rather than null.
        /// </summary>
        private string sOrganizationId = "";
        private string sStaffId = "";
        /// <summary>
        /// Each of these starts as null, so a field that is never set holds no number at all, which
        /// is distinct from zero.
        /// </summary>
        private int? iLastNameEqual = null;
        private int? iFirstNameEqual = null;
        private int? iMiddleNameEqual = null;
        private int? iBirthDateEqual = null;
        private int? iPensionInsuranceEqual = null;
        private int? iTaxNumEqual = null;
        private int? iDocSerEqual = null;
        private int? iDocNumEqual = null;
        private int? iDocDateEqual = null;
        /// <summary>
        /// Unlike the dismissal date, this one is not nullable; it starts at DateTime.MinValue, so
        /// it always holds a value.
        /// </summary>
        private DateTime dtAcceptDate = DateTime.MinValue;
        private DateTime? dtDismissDate = null;
        private string sStaffDismissTypeId = "";
        private string sDismissInfo = "";
        private bool bExistPhoto = false;

        public _ST_FindStaff() {
        }

        public _ST_FindStaff(string json) : base(json) {
        }

        [JsonProperty("organization-id")]
        public string OrganizationId {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        [JsonProperty("staff-id")]
        public string StaffId {
            get { return sStaffId; }
            set { sStaffId = value; }
        }

        [JsonProperty("last-name-equal")]
        public int? LastNameEqual {
            get { return iLastNameEqual; }
            set { iLastNameEqual = value; }
        }

        [JsonProperty("first-name-equal")]
        public int? FirstNameEqual {
            get { return iFirstNameEqual; }
            set { iFirstNameEqual = value; }
        }

        [JsonProperty("middle-name-equal")]
        public int? MiddleNameEqual {
            get { return iMiddleNameEqual; }
            set { iMiddleNameEqual = value; }
        }

        [JsonProperty("birth-date-equal")]
        public int? BirthDateEqual {
            get { return iBirthDateEqual; }
            set { iBirthDateEqual = value; }
        }

        [JsonProperty("pension-insurance-equal")]
        public int? PensionInsuranceEqual {
            get { return iPensionInsuranceEqual; }
            set { iPensionInsuranceEqual = value; }
        }

        [JsonProperty("tax-num-equal")]
        public int? TaxNumEqual {
            get { return iTaxNumEqual; }
            set { iTaxNumEqual = value; }
        }

        [JsonProperty("doc-ser-equal")]
        public int? DocSerEqual {
            get { return iDocSerEqual; }
            set { iDocSerEqual = value; }
        }

        [JsonProperty("doc-num-equal")]
        public int? DocNumEqual {
            get { return iDocNumEqual; }
            set { iDocNumEqual = value; }
        }

        [JsonProperty("doc-date-equal")]
        public int? DocDateEqual {
            get { return iDocDateEqual; }
            set { iDocDateEqual = value; }
        }

        /// <summary>
        /// This property is not serialized directly under the opt-in rule; JSON reads and writes it
        /// through AcceptDateString.
        /// </summary>
        public DateTime AcceptDate {
            get { return dtAcceptDate; }
            set { dtAcceptDate = value; }
        }

        [JsonProperty("accept-dt")]
        public string AcceptDateString {
            get { return base.datetime_to_string(dtAcceptDate); }
            // Uses the non-nullable parser to match the field type, whereas the dismissal date
            // uses string_to_datetime_nullable.
            set { dtAcceptDate = base.string_to_datetime(value); }
        }

        public DateTime? DismissDate {
            get { return dtDismissDate; }
            set { dtDismissDate = value; }
        }

        [JsonProperty("dismiss-dt")]
        public string DismissDateString {
            get { return base.datetime_to_string(dtDismissDate); }
            // Parses into a nullable date, so the dismissal date can be absent while the accept
            // date cannot.
            set { dtDismissDate = base.string_to_datetime_nullable(value); }
        }

        [JsonProperty("staff-dismiss-type-id")]
        public string StaffDismissTypeId {
            get { return sStaffDismissTypeId; }
            set { sStaffDismissTypeId = value; }
        }

        [JsonProperty("dismiss-info")]
        public string DismissInfo {
            get { return sDismissInfo; }
            set { sDismissInfo = value; }
        }

        [JsonProperty("exist-photo")]
        public bool ExistPhoto {
            get { return bExistPhoto; }
            set { bExistPhoto = value; }
        }

    }

}
