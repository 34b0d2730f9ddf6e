/*
 * Looks up a configuration parameter value as a BaseCommand that can narrow the query by office,
 * country, city, role, staff member, parameter, organization, organization interaction and date.
 * Every filter is optional and starts unset, and the class itself does not define how filters
 * combine. The date is stored once in a nullable field: Date exposes it to code, and DateString,
 * the member serialized under dt, converts it through the base class helpers. Backing fields and
 * auto-properties are mixed, but only members marked JsonProperty are written.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetConfigValue : BaseCommand
    {

        #region Идентификатор отделения
        private string sOfficeId;
        /// <summary>
        /// Идентификатор отделения
        /// </summary>
        [JsonProperty("office-id")]
        public string OfficeId
        {
            get { return sOfficeId; }
            set { sOfficeId = value; }
        }
        #endregion

        #region Идентификатор страны
        /// <summary>
        /// Идентификатор страны
        /// </summary>
        [JsonProperty("country-id")]
        public string CountryId
        {
            get;
            set;
        }
        #endregion

        #region Идентификатор города
        /// <summary>
        /// Идентификатор города
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId
        {
            get;
            set;
        }
        #endregion

        #region Идентификатор должности
        private string sRoleId;
        /// <summary>
        /// Идентификатор должности
        /// </summary>
        [JsonProperty("role-id")]
        public string RoleId
        {
            get { return sRoleId; }
            set { sRoleId = value; }
        }
        #endregion

        #region Идентификатор сотрудника
        private string sStaffId;
        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        [JsonProperty("staff-id")]
        public string StaffId
        {
            get { return sStaffId; }
            set { sStaffId = value; }
        }
        #endregion

        #region Идентификатор параметра
        private string sConfigId;
        /// <summary>
        /// Идентификатор параметра
        /// </summary>
        [JsonProperty("config-id")]
        public string ConfigId
        {
            get { return sConfigId; }
            set { sConfigId = value; }
        }
        #endregion

        #region Дата
        /// <summary>
        /// Shared by Date and DateString. After dt is set from JSON, Date returns the value that
        /// string_to_datetime_nullable produced from it.
        /// </summary>
        private DateTime? dtDate;
        /// <summary>
        /// Дата значения
        /// </summary>
        public DateTime? Date{get{ return dtDate;}set{ dtDate = value;}}
        /// <summary>
        /// A new instance formats a null date through datetime_to_string, and what that yields is
        /// decided in the base class.
        /// </summary>
        [JsonProperty("dt")]
        public string DateString { get { return datetime_to_string(dtDate); } set { dtDate = string_to_datetime_nullable(value); } }
        #endregion

        #region Идентификатор Организации
        /// <summary>
        /// Organization filter serialized under organization-id; it stays null when unset.
        /// </summary>
        private string sOrganizationId;
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }
        #endregion

        #region Идентификатор взаимодействия с Организацией
        /// <summary>
        /// Carries the organization interaction identifier under organization-interaction-id; null
        /// until set.
        /// </summary>
        private string sOrganizationInteractionId;
        [JsonProperty("organization-interaction-id")]
        public string OrganizationInteractionId
        {
            get { return sOrganizationInteractionId; }
            set { sOrganizationInteractionId = value; }
        }
        #endregion

        public _JSON_PCGetConfigValue()
            : base()
        {

        }

        public _JSON_PCGetConfigValue(string json)
            : base(json)
        {
        }

    }
}
