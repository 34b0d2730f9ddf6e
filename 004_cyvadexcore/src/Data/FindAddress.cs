/*
 * Newtonsoft.Json type marker "find-address" over PhoneAddress, adding no members; its two
 * constructors pass through to the base.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "find-address", MemberSerialization = MemberSerialization.OptIn)]
  public class FindAddress : PhoneAddress
  {
    public FindAddress() { }
    public FindAddress(string json) : base(json) { }
  }
}
