/*
 * Holds one access-log entry for JSON exchange with Newtonsoft.Json. Opt-in member serialization
 * means only the properties marked JsonProperty are written and read, under their hyphenated
 * names.
 */
using System;


namespace CYVADEX.Forms
{
   [Newtonsoft.Json.JsonObject(Id = "access-log", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptIn)]
  public class _JSON_AccessLog : cyvadex.core.Data.BaseObject
  {
    string sText;
    string sUserId;
    
    /// <summary>
    /// Starts at DateTime.MinValue, so an entry whose time is never set reports that value rather
    /// than an empty one.
    /// </summary>
    DateTime dtAccessTime = DateTime.MinValue;
    string sActionAcronym;
    string sLogType;
    
    [Newtonsoft.Json.JsonProperty("text")]
    public string Text
    {
      get { return sText; }
      set
      {
        sText = value;
      }
    }

    [Newtonsoft.Json.JsonProperty("user-id")]
    public string UserId
    {
      get { return sUserId; }
      set
      {
        sUserId = value;
      }
    }

    [Newtonsoft.Json.JsonProperty("access-time")]
    public DateTime AccessTime
    {
      get { return dtAccessTime; }
      set
      {
        dtAccessTime = value;
      }
    }

    /// <summary>
    /// Has no JsonProperty, so it stays out of the JSON; it reads and writes the same field as
    /// AccessTime through the base class's conversion helpers.
    /// </summary>
    public string AccessTimeString
    {
      get { return datetime_to_string(dtAccessTime); }
      set
      {
        dtAccessTime = string_to_datetime(value);
      }
    }




    [Newtonsoft.Json.JsonProperty("action-acronym")]
    public string ActionAcronym
    {
      get { return sActionAcronym; }
      set
      {
        sActionAcronym = value;
      }
    }


    [Newtonsoft.Json.JsonProperty("log-type")]
    public string LogType
    {
      get { return sLogType; }
      set
      {
        sLogType = value;
      }
    }
    
    public _JSON_AccessLog()
    { }
    /// <summary>
    /// Hands the JSON text unchanged to the base constructor.
    /// </summary>
    public _JSON_AccessLog(string json) : base(json)
    { }
  }
}
