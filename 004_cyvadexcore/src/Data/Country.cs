/*
 * Holds a country record mapped to JSON under the "country" key. It carries the name, trunk and
 * phone codes, distance-unit names, and a currency code that is resolved through ListCurrency on
 * each read. GetCities asks ListAllowableCity for the cities with this Id.
 */
#region

using System;
using System.Collections.Generic;
using System.Resources;
using cyvadex.core.Storages;
using Newtonsoft.Json;

#endregion

namespace cyvadex.core.Data
{
    [JsonObject(Id = "country", MemberSerialization = MemberSerialization.OptIn)]
    public class Country : EST_BASE, IComparable<Country>
    {
        private bool bDisposed;
        private string sCountryName = "";
        private string sTrunkCode = "";
        private string sCountryCode = "";
        /// <summary>
        /// Country ids meant to be compared against Id, as TrunkCode does with BY.
        /// </summary>
        public static readonly string RU = "643";
        public static readonly string KZ = "398";
        public static readonly string BY = "112";
        public static readonly string UA = "804";
        public static readonly string PT = "620";
        [JsonProperty("country-id")]
        public new string Id
        {
            get => base.Id;
            set
            {
                base.Id = value;
            }
        }

        [JsonProperty("country-name")]
        public string CountryName
        {
            get => sCountryName;
            set => sCountryName = value;
        }

        [JsonProperty("trunk-code")]
        public string TrunkCode
        {
            // For the BY id the stored value is ignored and "80" is returned, whatever the JSON
            // held.
            get => Id == BY ? "80" : sTrunkCode;
            set => sTrunkCode = value;
        }

        [JsonProperty("country-phone-code")]
        public string CountryCode
        {
            get => sCountryCode;
            set => sCountryCode = value;
        }

        [JsonProperty("currency")]
        private string _currencyCode;

        public Currency Currency => ListCurrency.GetCurrencyByCode(_currencyCode);


        [JsonProperty("dist-unit-name")]
        public string DistUnitName { get; set; }

        [JsonProperty("dist-unit-short-name")]
        public string DistUnitShortName { get; set; }

        public Country()
        {
        }

        public Country(string json) : base(json)
        {
        }

        /// <summary>
        /// Throws InvalidCastException when the argument is not a Country. The currency and
        /// distance-unit fields are copied as well.
        /// </summary>
        public override void CopyOf(BaseObject _country)
        {
            var stCountry = (Country)_country;
            base.CopyOf(stCountry);

            CountryName = stCountry.CountryName;
            // Reads through the getter, so copying a BY country stores "80" in the copy.
            TrunkCode = stCountry.TrunkCode;
            CountryCode = stCountry.CountryCode;
            _currencyCode = stCountry._currencyCode;
            DistUnitName = stCountry.DistUnitName;
            DistUnitShortName = stCountry.DistUnitShortName;
        }
        public override BaseObject CopyOf()
        {
            var stCountry = new Country();
            stCountry.CopyOf(this);
            return stCountry;
        }

        public static int CompareByName(EST_BASE cyvadexObj, EST_BASE cyvadexObj2)
        {
            if (cyvadexObj == null)
            {
                if (cyvadexObj2 == null) return 0;
                return -1;
            }
            if (cyvadexObj2 == null) return 1;

            // Uses culture-sensitive CompareTo, while CompareTo(Country) compares ordinally, so
            // the two can order the same names differently.
            return ((Country)cyvadexObj).CountryName.CompareTo(((Country)cyvadexObj2).CountryName);
        }

        public List<City> GetCities()
        {
            return ListAllowableCity.GetCountrysCities(Id);
        }

        public int CompareTo(Country other)
        {
            return string.Compare(CountryName, other.CountryName, StringComparison.Ordinal);
        }

        public override string ToString()
        {
            return CountryName;
        }
    }
}
