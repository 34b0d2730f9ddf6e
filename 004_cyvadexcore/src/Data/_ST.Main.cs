/*
 * Order-history record under the JSON id "main-order-history"; it only re-exposes UserId through a
 * hiding property that reads and writes the base value.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "main-order-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_MainOrderHistory : OrderHistory
    {
        public new string UserId
        {
            get { return base.UserId; }
            set { base.UserId = value; }
        }

        public _ST_MainOrderHistory() { }
        public _ST_MainOrderHistory(string _json)
            : base(_json)
        {
        }
    }
}
