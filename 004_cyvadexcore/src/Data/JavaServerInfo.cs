/*
 * Server information read from JSON: a version string, an extension flag, and a revision. The
 * revision is kept both as raw text and as a parsed integer.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "java-server-info", MemberSerialization = MemberSerialization.OptIn)]
  public class JavaServerInfo : BaseObject
  {

    private string sVersion = "";
    [JsonProperty("version")]
    public string Version { get { return sVersion; } set { sVersion = value; } }


    [JsonProperty("new-extension-enable")]
    public bool NewExtensionEnable { get; set; }

    private string  sVersion2 = "";
    private string revision;

    [JsonProperty("revision")]
    public string Revision
    {
      get{ return revision; }
      set 
      { 
        revision = value;
        int rId;
        // RevisionId is only set here and is not serialized, so it follows Revision. "42" gives
        // 42; null, "" or a non-numeric value such as "12a" gives 0, as does any value outside the
        // int range.
        RevisionId = string.IsNullOrEmpty(value) || !int.TryParse(value, out rId) ? 0 : rId;
      }
    }

    public int RevisionId { get; private set; }

    public JavaServerInfo() { }
    public JavaServerInfo(string json) : base(json) { }


  }
}
