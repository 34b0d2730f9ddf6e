/*
 * Carries an order id and a with-storno flag as a JSON command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetOrderPay : BaseCommand 
    {
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

        [JsonProperty("with-storno")]
        public bool WithStorno { get { return bWithStorno; } set { bWithStorno = value; } }

        #endregion

        #region private variables

        private string sOrderId = "";
        /// <summary>
        /// A plain bool, so an omitted with-storno reads as false. The order id defaults to an
        /// empty string.
        /// </summary>
        private bool bWithStorno;

        #endregion

        #region constructors, destructors

        public _JSON_PCGetOrderPay() : base()
        {
        }

        public _JSON_PCGetOrderPay(string json) : base(json)
        {
        }

        #endregion
    }
}
