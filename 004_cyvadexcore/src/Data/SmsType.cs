/*
 * Holds an SMS message type mapped to JSON under the "sms-type" key, with a name, an example text
 * and the id of the SMS group it belongs to.
 */
using Newtonsoft.Json;
 
namespace cyvadex.core.Data
{
    [JsonObject(Id = "sms-type", MemberSerialization = MemberSerialization.OptIn)]
    public class SmsType : BaseObject
    {
        [JsonProperty("sms-type-id")]
        public string Id { get; set; }

        [JsonProperty("sms-type-name")]
        public string Name { get; set; }

        [JsonProperty("example")]
        public string Example { get; set; }

        [JsonProperty("sms-group-id")]
        public string SmsGroupId { get; set; }       

        public SmsType() { }
        public SmsType(string json) : base(json) { }
    }
} 
