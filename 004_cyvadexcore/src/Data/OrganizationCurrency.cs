using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-currency", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationCurrency : EST_BASE
    {
        [JsonProperty("organization-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("precision")]
        public decimal Precision { get; set; }

        [JsonProperty("currency-short-name")]
        public string CurrencyShortName { get; set; } = "";

        [JsonProperty("full-name")]
        public string FullName { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public Currency Currency => ListCurrency.GetCurrencyByCode(CurrencyCode);

        [JsonProperty("currency-code")]
        public string CurrencyCode { get; set; } = "";

        public OrganizationCurrency() { }
        public OrganizationCurrency(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationCurrency)_obj;
            base.CopyOf(st);
            Precision = st.Precision;
            CurrencyShortName = st.CurrencyShortName;
            FullName = st.FullName;
            Name = st.Name;
            CurrencyCode = st.CurrencyCode;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationCurrency();
            st.CopyOf(this);
            return st;
        }
    }
}
