using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// A client's phone as an answer names it ("phone"): its id.
    /// </summary>
    [JsonObject(Id = "phone", MemberSerialization = MemberSerialization.OptIn)]
    public class Phone : EST_BASE
    {
        [JsonProperty("phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Phone() { }
        public Phone(string json) : base(json) { }

        /// <summary>
        /// A client e-mail is kept only when it is empty (none given) or has the form name@domain.zone.
        /// </summary>
        public static bool IsEmailValid(string _sEmail)
        {
            return string.IsNullOrWhiteSpace(_sEmail) || System.Text.RegularExpressions.Regex.IsMatch(_sEmail.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
