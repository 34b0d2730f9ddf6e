/*
 * Sets which rate items an organization uses, as a BaseCommand carrying an array of rate item
 * identifiers, an array of integer activity flags and the organization identifier. The two arrays
 * are serialized independently under rate-item-id and is-active. This class neither pairs their
 * entries nor compares their lengths.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-org-rate-item", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetOrgRateItem : BaseCommand
    {
        #region Идентификатор пунктов оценки
        private string[] sRateItemId;
        /// <summary>
        /// Идентификаторы пунктов оценки
        /// </summary>
        [JsonProperty("rate-item-id")]
        public string[] RateItemId
        {
            get { return sRateItemId; }
            set { sRateItemId = value; }
        }
        #endregion

        #region Используется ли или нет
        /// <summary>
        /// Plain integers with no range put on them here, so any int value, including negatives, is
        /// sent as given.
        /// </summary>
        private int[] iIsActive;
        /// <summary>
        /// Используется
        /// </summary>
        [JsonProperty("is-active")]
        public int[] IsActive
        {
            get { return iIsActive; }
            set { iIsActive = value; }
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

        public PCSetOrgRateItem() : base()
        {

        }

        public PCSetOrgRateItem(string json) : base(json)
        {
        }

    }
}
