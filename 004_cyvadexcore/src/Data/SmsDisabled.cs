/*
 * Marks an SMS group as disabled for an organization, mapped to JSON under the "disabled-sms" key.
 * Only the two ids are JSON properties. The composite Id and the IsDisabled flag, which defaults
 * to true, exist only in memory.
 */
using Newtonsoft.Json;
 
namespace cyvadex.core.Data
{
    [JsonObject(Id = "disabled-sms", MemberSerialization = MemberSerialization.OptIn)]
    public class SmsDisabled : BaseObject
    {
        private bool isDisabled = true;

        public string Id // Идентификатор составной
        {
            get
            {
                // Organization "5" and group "2" give "5:2".
                return $"{OrganizationId}:{SmsGroupId}";
            } 
        }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("sms-group-id")]
        public string SmsGroupId { get; set; }
 
        public bool IsDisabled // Флаг отключения
        {
            get
            {
                return isDisabled;
            }
            set
            {
                isDisabled = value;
            }
        }

        public SmsDisabled() { }
        public SmsDisabled(string json) : base(json) { }
    }
} 
