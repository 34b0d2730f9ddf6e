/*
 * Holds one call-statistics row, a type code and a count, and shows the code as one of two
 * localized labels.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using LocalizationStrings;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "type", MemberSerialization = MemberSerialization.Fields)]
  class _ST_CallStatType :
    BaseObject
  {
    private string sType = "";
    private int iCnt = 0;

    /// <summary>
    /// Write-only; callers read the code through TypeName.
    /// </summary>
    [JsonProperty("type")]
    public string Type
    {
      set
      {
        sType = value;
      }
    }

    public string TypeName
    {
      get
      {
        // Only the exact, case-sensitive code "ANSWER" gets the first label; any other code gets
        // the second.
        switch (sType)
        {
          case "ANSWER":
            return CommonStrings.CALL_STAT_TYPE_0;
          default:
            return CommonStrings.CALL_STAT_TYPE_1;
        }
      }
    }

    [JsonProperty("cnt")]
    public int Cnt
    {
      get
      {
        return iCnt;
      }
      set
      {
        iCnt = value;
      }
    }

    public _ST_CallStatType()
    {
    }

    public _ST_CallStatType(string json) :
      base(json)
    {
    }
  }
}
