/*
 * Carries a phone number plus office-call and referal-account ids as a JSON command. It stores the
 * ids as nullable longs but exposes them to code as strings.
 */
using System;

using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-set-client-account", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetClientAccount : BaseCommand
    {
        /// <summary>
        /// Newtonsoft.Json serializes private fields that carry JsonProperty, so the JSON carries
        /// numbers while the string properties below give text access.
        /// </summary>
        [JsonProperty("id-office-call")]
        Nullable<Int64> _idOfficeCall;

        [JsonProperty("id-referal-account")]
        Nullable<Int64> _idReferalAccount;

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        public string IdOfficeCall
        {
            get { return _idOfficeCall.ToString(); }
            // Parses the text as Int64; if parsing fails, as it does for null or "abc", the
            // previous value is kept. Setting "42" stores 42. The getter returns an empty string
            // while the field is null.
            set { Int64 result; if (Int64.TryParse(value, out result)) { _idOfficeCall = result; } }
        }

        public string IdReferalAccount
        {
            get { return _idReferalAccount.ToString(); }
            set { Int64 result; if (Int64.TryParse(value, out result)) { _idReferalAccount = result; } }
        }

        public _JSON_PCSetClientAccount() : base()
        {
            ResultType = EnumCommandResultType.String;
        }

        public _JSON_PCSetClientAccount(string json) : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }
}
