/*
 * Extends the bought-order report row with cancellation data: the cancel time, the cancel type id
 * held as a string, and the cancel description. The cancel time travels as a string in JSON and is
 * kept as a nullable DateTime. It inherits every order field of _ST_BuyOrder, and its string
 * members start empty rather than null.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::buy-cancel-order", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_BuyCancelOrder : _ST_BuyOrder
    {
        [JsonProperty("cancel-dt")]
        public string CancelDateString
        {
            get { return datetime_to_string(dtCancelDate); }
            set { dtCancelDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("order-cancel-type-id")]
        public string CancelType
        {
            get { return sCancelType; }
            set { sCancelType = value; }
        }

        [JsonProperty("cancel-description")]
        public string CancelDescription
        {
            get { return sCancelDescription; }
            set { sCancelDescription = value; }
        }

        public DateTime? CancelDate
        {
            get { return dtCancelDate; }
            set { dtCancelDate = value; }
        }

        private DateTime? dtCancelDate = null;

        private string sCancelType         = "";
        private string sCancelDescription  = "";

        public _ST_BuyCancelOrder()
        {
        }

        public _ST_BuyCancelOrder(string json) : base(json)
        {
        }
    }//eoc
}
