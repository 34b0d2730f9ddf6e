/*
 * Requests information on one sale order, named by its identifier under order-id.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;


namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-sale-order-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetSaleOrderInfo : BaseCommand
    {
        #region Идентфикатор заказа
        /// <summary>
        /// Null until set. The command has no other parameter of its own besides this identifier.
        /// </summary>
        private string sOrderId;
        /// <summary>
        /// Идентификатор заказа
        /// </summary>
        [JsonProperty("order-id")]
        public string OrderId
        {
            get { return sOrderId; }
            set { sOrderId = value; }
        }
        #endregion

        public _JSON_PCGetSaleOrderInfo()
            : base()
        {

        }

        public _JSON_PCGetSaleOrderInfo(string json)
            : base(json)
        {
        }
    }
}
