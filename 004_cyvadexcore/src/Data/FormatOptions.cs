/*
 * Serializable wrapper holding the FormatOption array under the "f-o-a" key, buildable empty or
 * from a JSON string.
 */
using Newtonsoft.Json;
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "f-o-s", MemberSerialization = MemberSerialization.OptIn)]
  public class FormatOptions : BaseObject
  {
    [JsonProperty("f-o-a")]
    public FormatOption[] FormatOptionArray { get; set; }

    public FormatOptions() { }
    public FormatOptions(string json) : base(json) { }

  }
}
