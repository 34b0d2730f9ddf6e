/*
 * Carries a single order id as a JSON command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetOrderHistory : BaseCommand
    {
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

        #endregion

        #region private variables

        private string sOrderId = "";

        #endregion

        #region constructors, destructors

        public _JSON_PCGetOrderHistory() : base()
        {
        }

        /// <summary>
        /// In C#, field initializers run before the base constructor, so the empty-string default
        /// for the order id is already in place when base(json) processes the JSON.
        /// </summary>
        public _JSON_PCGetOrderHistory(string json)
            : base(json)
        {
        }

        #endregion
    }
}
