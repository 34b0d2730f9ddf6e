/*
 * Requests payment configuration filtered by a class flag, a plain long sent as config-class-flag.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-pay-config", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPayConfig : BaseCommand
    {
        #region Класс выплаты
        /// <summary>
        /// Non-nullable, so an unset flag is 0 and cannot be told apart from an explicit 0.
        /// </summary>
        private long lConfigClassFlag;
        [JsonProperty("config-class-flag")]
        public long ConfigClassFlag
        {
            get { return lConfigClassFlag; }
            set { lConfigClassFlag = value; }
        }
        #endregion

        public _JSON_PCGetPayConfig()
            : base()
        {

        }

        public _JSON_PCGetPayConfig(string json)
            : base(json)
        {
        }

    }
}
