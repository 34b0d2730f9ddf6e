/*
 * Holds an SMS package record mapped to JSON under the "sms-package" key. Its own Id, serialized
 * as "sms-package-id", is separate from the base Id.
 */
using Newtonsoft.Json;
 
namespace cyvadex.core.Data
{
    [JsonObject(Id = "sms-package", MemberSerialization = MemberSerialization.OptIn)]
    public class SmsPackage : BaseObject
    {
        [JsonProperty("sms-package-id")]
        public string Id { get; set; }

        [JsonProperty("sms-package-name")]
        public string Name { get; set; }

        [JsonProperty("sms-package-descr")]
        public string Descr { get; set; }

        public SmsPackage() { }
        public SmsPackage(string json) : base(json) { }
    }
} 
