/*
 * Named period unit read from JSON. Id and Name default to "", and ToString shows the name.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "period-unit", MemberSerialization = MemberSerialization.OptIn)]
  public class PeriodUnit:BaseObject
  {
    private string sId = "";
    [JsonProperty("period-unit-id")]
    public string Id { get { return sId; } set { sId = value; } }

    private string sName = "";
    [JsonProperty("period-unit-name")]
    public string Name { get { return sName; } set { sName = value; } }

    private  bool bDisposed = false;

    public PeriodUnit() { }
    public PeriodUnit(string json):base(json){}


    public override string ToString()
    {
      return this.Name;
    }
  }
}
