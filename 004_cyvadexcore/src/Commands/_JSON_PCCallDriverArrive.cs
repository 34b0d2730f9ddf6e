/*
 * Carries an order id, a boolean status and a description as a JSON command built or parsed
 * through BaseCommand.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-call-driver-arrive", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCCallDriverArrive : BaseCommand
	{
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

        /// <summary>
        /// Status is a plain bool, so a JSON message without a status leaves it false. An absent
        /// status cannot be told apart from false, unlike the nullable flags on other commands.
        /// </summary>
        private bool bStatus;

        [JsonProperty("status")]
        public bool Status { get { return bStatus; } set { bStatus = value; } }
        
        [JsonProperty("description")]
        public string Description { get { return sDescription; } set { sDescription = value; } }

        #endregion

        #region private variables

        private string sOrderId = "";
        private string sDescription;

        #endregion

        #region constructors, destructors

        public _JSON_PCCallDriverArrive() : base()
        {
        }

        public _JSON_PCCallDriverArrive(string json) : base(json)
		{
		}

        #endregion
    }
}
