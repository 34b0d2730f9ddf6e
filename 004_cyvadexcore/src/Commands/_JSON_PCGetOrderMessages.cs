/*
 * Carries one order id as a JSON command, with an empty-string default, so OrderId reads as null
 * only if something assigns null.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-messages", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetOrderMessages : BaseCommand
	{
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

        #endregion

        #region private variables

        private string sOrderId = "";

        #endregion

        #region constructors, destructors

        public _JSON_PCGetOrderMessages() : base()
        {
        }

        /// <summary>
        /// Rebuilds the command from incoming JSON; the order id comes from the order-id key.
        /// </summary>
        public _JSON_PCGetOrderMessages(string json) : base(json)
		{
		}

        #endregion
    }
}
