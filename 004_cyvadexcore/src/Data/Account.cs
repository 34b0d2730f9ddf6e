/*
 * Defines account models. The abstract Account sits on EST_BASE, parses its open date lazily, and
 * displays itself through the currency list. _ST_Account maps account id, name, organization and
 * open date from JSON. CreditOrgAccount adds the number, paid sum and balance. SpecialOrgAccount
 * only changes the JSON object name.
 */
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using Newtonsoft.Json;
using System;

namespace cyvadex.core.Data
{
    public abstract class Account : EST_BASE
    {
        /// <summary>
        /// Hides the base Id with a passthrough; AccountId is a second alias for the same value.
        /// </summary>
        public new string Id { get { return base.Id; } set { base.Id = value; } }
        public string StaffId { get; protected set; }
        public string OrgId { get; protected set; }
        public string AccountId { get { return Id; } set { Id = value; } }
        public string AccountNum { get; protected set; }
        public string AccountName { get; protected set; }
        public string AccountCurrency { get; protected set; }
        protected string _strAccountOpenDt;
        protected DateTime _AccountOpenDt = DateTime.MinValue;
        /// <summary>
        /// Parsed from _strAccountOpenDt on first read, using the current culture. If parsing
        /// fails, the value stays at MinValue, so the parse is tried again on every read.
        /// </summary>
        public DateTime AccountOpenDt { get { if (_AccountOpenDt == DateTime.MinValue) DateTime.TryParse(_strAccountOpenDt, out _AccountOpenDt); return _AccountOpenDt; } }
        public decimal AccountSaldo { get; set; }

        #region CONSTRUCTORS --------------------------------
        public Account() : base(){  }

        public Account(string json) : base(json) {  }
        #endregion

        #region OVERRIDE OBJECT METHODS
        /// <summary>
        /// Falls back to the raw currency code when the lookup returns null. For example, code "X"
        /// with AccountId "7" gives "X (7)".
        /// </summary>
        public override string ToString()
        {
            Currency currency = ListCurrency.GetCurrencyByCode(AccountCurrency);
            return (currency == null ? AccountCurrency : currency.FullName) + " (" + AccountId + ")";
        }
        #endregion
    }

    public class _ST_Account : BaseObject
    {
        #region Property
        [JsonProperty("account-id")]
        public string Id { get; set; } = "";
        [JsonProperty("account-name")]
        public string Name { get; set; } = "";
        [JsonProperty("organization-id")]
        public string OrganziationId { get; set; } = "";

        public DateTime? OpenDate { get; set; }
        [JsonProperty("open-dt")]
        public string OpenDateString { get { return datetime_to_string(OpenDate); } set { OpenDate = string_to_datetime_nullable(value); } }

        /// <summary>
        /// Has no JSON property of its own in this class.
        /// </summary>
        public DateTime? CloseDate { get; set; }

        #endregion

        #region CONSTRUCTORS
        public _ST_Account() : base() { }
        public _ST_Account(string json) : base(json) { }
        #endregion

        public override string ToString() => this.Name;
    }

    /// <summary>
    /// Adds no members; it only serializes under the special-org-account name.
    /// </summary>
    [JsonObject("special-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class SpecialOrgAccount : CreditOrgAccount
    {
        #region CONSTRUCTORS
        public SpecialOrgAccount() : base() { }
        public SpecialOrgAccount(string json) : base(json) { }
        #endregion
    }

    [JsonObject("credit-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class CreditOrgAccount : _ST_Account
    {
        #region Property
        [JsonProperty("account-num")]
        public string AccountNum { get; set; } = "";
        [JsonProperty("pay-sum")]
        public double PaySum { get; set; }
        [JsonProperty("account-saldo")]
        public double AccountSaldo { get; set; }
        #endregion

        #region CONSTRUCTORS
        public CreditOrgAccount() : base() { }
        public CreditOrgAccount(string json) : base(json) { }
        #endregion
    }
}
