/*
 * A JSON data record of payment totals for a client office and pay type. It holds the opening and
 * closing account balances, sum, debit and credit sums, a count and an available sum. Opt-in
 * serialization means only properties marked with JsonProperty are read or written.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject("client-pay-count", MemberSerialization = MemberSerialization.OptIn)]
    public class ClientPayCount : BaseObject
    {
        #region ====================  ÏÐÎÏÅÐÒÈ  ====================

        [JsonProperty("account-saldo-begin")]
        public decimal AccountSaldoBegin { get; set; }

        /// <summary>
        /// Short JSON keys: sm is the total, sm-db the debit sum and sm-cr the credit sum.
        /// </summary>
        [JsonProperty("sm")]
        public decimal Sum { get; set; }

        [JsonProperty("sm-db")]
        public decimal SumDebet { get; set; }

        [JsonProperty("cnt")]
        public int Count { get; set; }

        [JsonProperty("available-sum")]
        public decimal AvilableSum { get; set; }

        [JsonProperty("account-saldo-end")]
        public decimal AccountSaldoEnd { get; set; }

        [JsonProperty("sm-cr")]
        public decimal SumCredit { get; set; }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; }


        #endregion

        #region =====================  ÊÎÍÑÒÐÓÊÒÎÐÛ  ===================
        public ClientPayCount() : base() { }

        public ClientPayCount(string json) : base(json) { }

        #endregion
    }
}
