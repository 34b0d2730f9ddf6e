/*
 * Holds an SMS group record mapped to JSON under the "sms-group" key, linking the group to its
 * package. Its Id is separate from the base Id and is serialized as "sms-group-id".
 */
using Newtonsoft.Json;
 
namespace cyvadex.core.Data
{
    [JsonObject(Id = "sms-group", MemberSerialization = MemberSerialization.OptIn)]
    public class SmsGroup : BaseObject
    {
        [JsonProperty("sms-group-id")]
        public string Id { get; set; }

        [JsonProperty("sms-package-id")]
        public string SmsPackageId { get; set; }

        [JsonProperty("sms-group-name")]
        public string Name { get; set; }

        [JsonProperty("sms-group-descr")]
        public string Descr { get; set; }

        [JsonProperty("read-only")]
        public bool ReadOnly { get; set; }

        public SmsGroup() { }
        public SmsGroup(string json) : base(json) { }
    }
} 
