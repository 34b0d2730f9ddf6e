/*
 * Holds one client account as read from JSON: number, name, currency code, balance, opening date
 * and a current-account flag, with the id kept in the base object's Id. The opening date and the
 * flag are stored in their raw JSON forms in private fields and converted by properties. ToString
 * resolves the currency code through ListCurrency to show the currency's full name.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Utils;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Лицевой счет
    /// </summary>
    [JsonObject("client-account")]
    public class ClientAccount : BaseObject
    {
        [JsonProperty("client-account-id")]
        public string ClientAccountId
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        [JsonProperty("client-account-num")]
        public string Num { get; set; }

        [JsonProperty("client-account-name")]
        public string Name { get; set; }

        [JsonProperty("client-account-currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Cache for OpenDt. MinValue means not yet parsed, so a string that fails to parse leaves
        /// it at MinValue and is parsed again on each read.
        /// </summary>
        private DateTime _clientAccountOpenDt = DateTime.MinValue;
        [JsonProperty("client-account-open-dt")]
        private string _strClientAccountOpenDt;
        public DateTime OpenDt
        {
            get
            {
                if (_clientAccountOpenDt == DateTime.MinValue)
                {
                    DateTime.TryParse(_strClientAccountOpenDt, out _clientAccountOpenDt);
                }
                return _clientAccountOpenDt;
            }
        }

        [JsonProperty("client-account-saldo")]
        public decimal Saldo { get; set; }

        public ClientAccount() { }
        public ClientAccount( string json )
            : base( json )
		{
		}

        [JsonProperty("is-current")]
        private int _isCurrent;
        /// <summary>
        /// Any stored value other than 1 reads as false; the setter writes only 1 or 0.
        /// </summary>
        public bool IsCurrent
        {
            get
            {
                return _isCurrent == 1;
            }
            set { _isCurrent = value ? 1 : 0; }
        }

        public override string ToString()
        {
            // An unknown code leaves currency null, and the raw code is shown instead, e.g. "XYZ
            // (42)".
            Currency currency = ListCurrency.GetCurrencyByCode(Currency);

            return String.Format("{0} ({1})", currency == null ? Currency : currency.FullName, ClientAccountId); 
        }
    }
}
