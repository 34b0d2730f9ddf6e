using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// An order on sale, as the server pushes it: the order with the drivers offered for it.
    /// </summary>
    [JsonObject(Id = "order-sale", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderSale : Order
    {
        [JsonProperty("drivers-for-order")]
        public List<DBJsonDriverForOrder> DriversForOrder { get; set; }

        public _ST_OrderSale() { }

        public _ST_OrderSale(string json)
        {
            Deserialize(json);
        }
    }
}
