using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-mask", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneNumberPattern : EST_BASE
    {
        [JsonProperty("phone-mask-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("algorythm-type-id")]
        public string AlgorythmTypeId { get; set; } = "";

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("country-id")]
        public string CountryId { get; set; } = "";

        public Country Country => ListCountry.Get().Find(CountryId);

        public City City => ListAllowableCity.Get().Find(CityId);

        [JsonProperty("filter")]
        public string Filter { get; set; } = "";

        [JsonProperty("mask")]
        public string Mask { get; set; } = "";

        [JsonProperty("mask-separator")]
        public string MaskSeparator { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("phone-type")]
        public EnumPhoneType PhoneType { get; set; }

        [JsonProperty("priority")]
        public int Priority { get; set; }

        public System.Text.RegularExpressions.Regex Regex => new System.Text.RegularExpressions.Regex(!string.IsNullOrEmpty(RegexStr) ? RegexStr : string.IsNullOrEmpty(Filter) ? ".*" : Filter);

        [JsonProperty("regex-str")]
        public string RegexStr { get; set; } = "";

        public PhoneNumberPattern() { }
        public PhoneNumberPattern(string json) : base(json) { }



        public PhoneNumberPattern(string _sId, int _iPriority, string _sName, string _sRegex, string _sFilter, string _sMask, string _sMaskSeparator)
        {
            Id = _sId;
            Priority = _iPriority;
            Name = _sName;
            RegexStr = _sRegex;
            Filter = _sFilter;
            Mask = _sMask;
            MaskSeparator = _sMaskSeparator;
        }

        public PhoneNumberPattern(string _sId, int _iPriority, string _sName, string _sRegex, string _sFilter, string _sMask, string _sMaskSeparator, EnumPhoneType _etPhoneType, string _sCountryId)
            : this(_sId, _iPriority, _sName, _sRegex, _sFilter, _sMask, _sMaskSeparator)
        {
            PhoneType = _etPhoneType;
            CountryId = _sCountryId;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneNumberPattern)_obj;
            base.CopyOf(st);
            AlgorythmTypeId = st.AlgorythmTypeId;
            CityId = st.CityId;
            CountryId = st.CountryId;
            Filter = st.Filter;
            Mask = st.Mask;
            MaskSeparator = st.MaskSeparator;
            Name = st.Name;
            PhoneType = st.PhoneType;
            Priority = st.Priority;
            RegexStr = st.RegexStr;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneNumberPattern();
            st.CopyOf(this);
            return st;
        }
    }
}
