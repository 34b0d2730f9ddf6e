/*
 * Represents one configuration parameter value and the scope it applies to: an office, role or
 * staff member, an organization, or an organization interaction. The level is derived from which
 * id is set, and AgentId and Agent then resolve that id to an id and a display name through the
 * storages. ConfigValueRounded adjusts the value to the precision of the owning organization's
 * currency. The pay-config definition is cached and looked up again whenever ConfigId changes.
 * Refresh reloads the object from ListConfigValue by Id.
 */
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace cyvadex.core.Data
{
    [JsonObject("config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class ConfigValue : EST_BASE
    {
        /// <summary>
        /// Config ids held as strings, in the same form as ConfigId.
        /// </summary>
        public static readonly List<string> AbsoluteDriverFeeConfigList = new List<string>() { "5", "47", "58", "59", "60", "61", "65", "66", "67", "68", "69", "70", "70", "71", "74", "75", "76", "79", "80", "93", "94" };
        private bool bDisposed;
        #region PROPERTY
        [JsonProperty("config-value-id")]
        public override string Id { get; set; }
        [JsonProperty("config-id")]
        public string ConfigId { get; set; } = "";
        [JsonProperty("country-id")]
        public string IdCountry { get; set; }
        [JsonProperty("city-id")]
        public string IdCity { get; set; }

        /// <summary>
        /// Возвращает уровень, на котором действует данный конфигурационный параметр
        /// </summary>
        public ConfigLevelType ConfigLevelType
        {
            get
            {
                if (!string.IsNullOrEmpty(OrganizationInteractionId))
                    return ConfigLevelType.OrganizationInteraction;
                if (!string.IsNullOrEmpty(sOfficeId))
                    return ConfigLevelType.Office;
                if (!string.IsNullOrEmpty(sRoleId))
                    return ConfigLevelType.Role;
                if (!string.IsNullOrEmpty(sStaffId))
                    return ConfigLevelType.Staff;
                if (!string.IsNullOrEmpty(OrganizationId))
                    return ConfigLevelType.Organization;
                return ConfigLevelType.None;
            }
        }
        #region AGENTS
        /// <summary>
        /// Для идентификации агента используется его ID
        /// </summary>
        private string sOfficeId;
        [JsonProperty("office-id")]
        public string OfficeId { get { return sOfficeId; } set { sOfficeId = value; if (!string.IsNullOrEmpty(value)) { sRoleId = null; sStaffId = null; } } }
        /// <summary>
        /// Либо Роль
        /// OfficeId должно быть null
        /// </summary>
        private string sRoleId;
        [JsonProperty("role-id")]
        public string RoleId { get { return sRoleId; } set { sRoleId = value; if (value != null && value.Length > 0) { sOfficeId = null; sStaffId = null; } } }
        /// <summary>
        /// Либо Персонал
        /// RoleId and OfficeId должны быть null
        /// </summary>
        private string sStaffId;
        [JsonProperty("staff-id")]
        public string StaffId { get { return sStaffId; } set { sStaffId = value; if (value != null && value.Length > 0) { sOfficeId = null; sRoleId = null; } } }
        /// <summary>
        /// Идентификатор изменяемого объекта: Office/Role/Staff.ID
        /// </summary>
        public string AgentId
        {
            get
            {
                // Picks the id that matches the level computed above; None gives null.
                switch (this.ConfigLevelType)
                {
                    case ConfigLevelType.None:
                        return null;
                    case ConfigLevelType.Office:
                        return OfficeId;
                    case ConfigLevelType.Role:
                        return RoleId;
                    case ConfigLevelType.Staff:
                        return StaffId;
                    case ConfigLevelType.Organization:
                        return OrganizationId;
                    case ConfigLevelType.OrganizationInteraction:
                        return OrganizationInteractionId;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// __GUI
        /// </summary>
        public string Agent
        {
            get
            {
                // Each lookup turns a missing object or an exception into a plain "Xxx = id" text.
                // The organization branch has no try block, so an exception there reaches the
                // caller.
                switch (this.ConfigLevelType)
                {
                    case ConfigLevelType.None:
                        return "";
                    case ConfigLevelType.Office:
                        try
                        {
                            Office office = ListOffice.Get().Find(AgentId);
                            if (office == null)
                                return "OfficeId = " + AgentId;
                            return office.Name + " (" + office.Organization.Name + ")";
                        }
                        catch
                        {
                            return "OfficeId = " + AgentId;
                        }
                    case ConfigLevelType.Role:
                        try
                        {
                            UserRole role = ListRole.Find(AgentId);
                            if (role == null)
                                return "RoleId = " + AgentId;
                            return role.Name;
                        }
                        catch
                        {
                            return "RoleId = " + AgentId;
                        }
                    case ConfigLevelType.Staff:
                        try
                        {
                            Staff staff = ListStaff.Get().Find(AgentId);
                            if (staff == null)
                                return "StaffId = " + AgentId;
                            return staff.prpFullName;
                        }
                        catch
                        {
                            return "StaffId = " + AgentId;
                        }
                    case ConfigLevelType.Organization:
                    case ConfigLevelType.OrganizationInteraction:
                        Organization org = ListOrganization.Get().Find(AgentId);
                        if (org == null)
                        {
                            org = ListOrganization.Get().Find(AgentId);
                        }
                        if (org == null)
                            return "OrganizationId = " + AgentId;
                        return org.NameWithCity;
                    default:
                        return "";
                }
            }
        }
        #endregion
        #region CONFIGURATION
        private _ST_PayConfig stPayConfig;
        /// <summary>
        /// The cache is reused while its Id equals ConfigId; otherwise a new _ST_PayConfig is
        /// filled from PayConfigByOrg.
        /// </summary>
        public _ST_PayConfig PayConfig { get { if (stPayConfig != null && stPayConfig.Id == ConfigId) return stPayConfig; stPayConfig = new _ST_PayConfig(); stPayConfig.CopyOf(PayConfigByOrg); return stPayConfig; } }
        private PayConfigByOrg stPayConfigByOrg;
        /// <summary>
        /// Looked up again when empty or when ConfigId has changed. A null result is not cached, so
        /// each read repeats the lookup.
        /// </summary>
        public PayConfigByOrg PayConfigByOrg { get { if (stPayConfigByOrg == null || stPayConfigByOrg.Id != ConfigId) stPayConfigByOrg = ListPayConfigByOrg.Find(ConfigId); return stPayConfigByOrg; } }
        public string PayConfigName { get { return PayConfig == null ? "" : PayConfig.Name; } }
        #endregion
        #region VALUE
        [JsonProperty("config-value")]
        public double Value { get; set; }
        public double ConfigValueRounded
        {
            get
            {
                // The organization comes from OrganizationId, otherwise from the office's
                // organization, otherwise from the staff member's; a role-level value has no
                // organization and is returned unchanged.
                string opId = null;
                if (!string.IsNullOrEmpty(OrganizationId))
                {
                    opId = OrganizationId;
                }
                else if (!string.IsNullOrEmpty(OfficeId))
                {
                    Office o = ListOffice.Get().Find(OfficeId);
                    if (o != null)
                        opId = o.OrganizationId;
                }
                else if (!string.IsNullOrEmpty(StaffId))
                {
                    Staff s = ListStaff.Get().Find(StaffId);
                    if (s != null)
                        opId = s.OrganizationId;
                }
                if (string.IsNullOrEmpty(opId))
                    return Value;
                OrganizationCurrency oc = ListOrganizationCurrency.Find(opId);
                // A missing currency or a precision below 0.001 means there is no rounding step.
                if (oc == null || Math.Abs(oc.Precision) < 0.001M)
                    return Value;
                // Compares in thousandths, ignoring digits below them. For example, 12.0004 with
                // precision 0.5 gives 12000 % 500 = 0, so the value is returned as is.
                if ((Math.Truncate((decimal)Value * 1000M)) % (oc.Precision * 1000M) / 1000M < 0.001M)
                    return Value;
                // Rounds up to the next multiple of the precision. For example, 12.34 with
                // precision 0.5 becomes Truncate(24.68) = 24, times 0.5 = 12.0, plus 0.5 = 12.5.
                return (double)(Math.Round(Math.Truncate((decimal)Value / oc.Precision) * oc.Precision, 3) + oc.Precision);
            }
        }
        #endregion
        public override EnumDBObjectType Type => EnumDBObjectType.ConfigValue;
        public DateTime? BeginDate { get => dtBeginDate; set => dtBeginDate = value; }
        [JsonProperty("begin-dt")]
        public string BeginDateString { get { return datetime_to_string(dtBeginDate); } set { dtBeginDate = string_to_datetime_nullable(value); } }
        public DateTime? EndDate { get => dtEndDate; set => dtEndDate = value; }
        [JsonProperty("end-dt")]
        public string EndDateString { get { return datetime_to_string(dtEndDate); } set { dtEndDate = string_to_datetime_nullable(value); } }

        public DateTime? dtBeginDate = null, dtEndDate = null;
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }
        [JsonProperty("organization-interaction-id")]
        public string OrganizationInteractionId { get; set; }
        #endregion

        #region CONSTRUCTORS --------------------------------
        public ConfigValue() : base() { }

        public ConfigValue(string json) : base(json) { }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Copies the office, role and staff fields directly, not through their setters, so the
        /// source's combination is kept even if several are set. The pay-config cache is shared by
        /// reference, while PayConfigByOrg is looked up again lazily. Returns this so that CopyOf()
        /// can return it directly.
        /// </summary>
        public ConfigValue CopyOf(ConfigValue configValue)
        {
            base.CopyOf(configValue);

            sOfficeId = configValue.sOfficeId;
            sRoleId = configValue.sRoleId;
            sStaffId = configValue.sStaffId;

            ConfigId = configValue.ConfigId;
            stPayConfig = configValue.stPayConfig;
            BeginDate = configValue.BeginDate;
            EndDate = configValue.EndDate;
            Value = configValue.Value;

            OrganizationId = configValue.OrganizationId;
            OrganizationInteractionId = configValue.OrganizationInteractionId;
            IdCountry = configValue.IdCountry;
            IdCity = configValue.IdCity;
            return this;
        }

        public override BaseObject CopyOf()
        {
            ConfigValue configValue = new ConfigValue();
            return configValue.CopyOf(this);
        }

        /// <summary>
        /// Does nothing without an Id. Otherwise the base refresh runs first, then the fields are
        /// overwritten from a new ListConfigValue indexed by Id.
        /// </summary>
        public override void Refresh()
        {
            if (string.IsNullOrEmpty(Id))
                return;
            base.Refresh();
            CopyOf(new ListConfigValue()[Id]);
        }
        #endregion

        #region OVERRIDE OBJECT METHODS
        public override string ToString()
        {
            // For example, ConfigId "5" with no agent and Value 2 gives "5: ; value: 2".
            return this.ConfigId + ": " + Agent + "; value: " + this.Value;
        }
        #endregion
    }
}
