/*
 * Holds one dispatcher-action count row: which staff member performed which database action, with
 * office, service type and money type, and how many times. From the action name and those three
 * texts it builds a column key and a display header. The action name comes from the application's
 * action list, or, for an action missing from that list, from the enum name and its number.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "report::dispatcher-action", MemberSerialization = MemberSerialization.Fields)]
  class _ST_DispatcherAction:
    BaseObject
  {
    private string sStaffName = "";
    private string sStaffId = "";
    private EnumDBAction enumDBAction = EnumDBAction.None;
    private string sOfficeName = "";
    private string sServiceType = "";
    private string sMoneyType = "";
    private int iActionCount = 0;

    [JsonProperty("staff-name")]
    public string StaffName
    {
      get
      {
        return sStaffName;
      }
      set
      {
        sStaffName = value;
      }
    }

    [JsonProperty("staff-id")]
    public string StaffId
    {
      get
      {
        return sStaffId;
      }
      set
      {
        sStaffId = value;
      }
    }

    [JsonProperty("action-id")]
    public EnumDBAction DBAction
    {
      get
      {
        return enumDBAction;
      }
      set
      {
        enumDBAction = value;
      }
    }

    [JsonProperty("office-name")]
    public string OfficeName
    {
      get
      {
        return sOfficeName;
      }
      set
      {
        sOfficeName = value;
      }
    }

    [JsonProperty("service-type")]
    public string ServiceType
    {
      get
      {
        return sServiceType;
      }
      set
      {
        sServiceType = value;
      }
    }

    [JsonProperty("money-type")]
    public string MoneyType
    {
      get
      {
        return sMoneyType;
      }
      set
      {
        sMoneyType = value;
      }
    }

    [JsonProperty("action-count")]
    public int ActionCount
    {
      get
      {
        return iActionCount;
      }
      set
      {
        iActionCount = value;
      }
    }

    public string ColumnName
    {
      get
      {
        // Parts are joined only by the numbered markers, with no separator between value and
        // marker, e.g. action "Create", office "North" and two empty texts give
        // "1_Create2_North3_4_".
        return "1_" +
          this.OrderActionName + "2_" +
          sOfficeName + "3_" +
          sServiceType + "4_" +
          sMoneyType;
      }
    }

    public string ColumnHeaderText
    {
      get
      {
        // Adds ", " only when both the text so far and the next part are non-empty, so empty parts
        // leave no stray comma, e.g. "Create", "", "Taxi", "Cash" gives "Create, Taxi, Cash"; the
        // Length reads need all three texts to be non-null.
        var strResult = this.OrderActionName;

        strResult +=
          (((strResult.Length > 0) && (sOfficeName.Length > 0)) ? ", " : "") + sOfficeName;
        strResult +=
          (((strResult.Length > 0) && (sServiceType.Length > 0)) ? ", " : "") + sServiceType;
        strResult +=
          (((strResult.Length > 0) && (sMoneyType.Length > 0)) ? ", " : "") + sMoneyType;

        return strResult;
      }
    }

    public string OrderActionName
    {
      get
      {
        // Looked up on every read; an action missing from the list is shown as its enum name
        // followed by its number in parentheses, e.g. "Name (7)".
        var stActionRec = App._List_Action.Find(enumDBAction);

        return (stActionRec != null) ?
          stActionRec.sCaption :
          enumDBAction.ToString() + " (" + ((int)enumDBAction).ToString() + ")";
      }
    }

    public _ST_DispatcherAction()
    {
    }

    public _ST_DispatcherAction(string json) :
      base(json)
    {
    }
  }
}
