/*
 * Carries the parameters of a rate item value request as a BaseCommand whose JSON holds three
 * optional string identifiers: the rate item, its type and the organization. Because the type opts
 * in, only the three properties marked JsonProperty are written and read, and the backing fields
 * stay out of the JSON.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    /// <summary>
    /// OptIn serialization means a member without JsonProperty is neither written nor read, so any
    /// new parameter needs the attribute to reach the JSON.
    /// </summary>
    [JsonObject(Id = "pc-get-rate-item-value-list", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetRateItemValueList : BaseCommand
    {
        #region Идентификатор пунктов оценки
        private string sRateItemId;
        /// <summary>
        /// Идентификатор пункта оценки
        /// </summary>
        [JsonProperty("rate-item-id")]
        public string RateItemId
        {
            get { return sRateItemId; }
            set { sRateItemId = value; }
        }
        #endregion

        #region Идентификатор типа пунктов оценки
        private string sRateItemTypeId;
        /// <summary>
        /// Идентификатор типа пункта оценки
        /// </summary>
        [JsonProperty("rate-item-type-id")]
        public string RateItemTypeId
        {
            get { return sRateItemTypeId; }
            set { sRateItemTypeId = value; }
        }
        #endregion

        #region Идентификатор Организации
        private string sOrganizationId;
        /// <summary>
        /// Идентификатор Организации
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }
        #endregion

        public PCGetRateItemValueList() : base()
        {

        }

        public PCGetRateItemValueList(string json) : base(json)
        {
        }

    }
}
