/*
 * Holds one canceled-order count row, keyed by service, call office, cancel class, cancel type and
 * date. The three static comparers match Comparison<T> and so can be passed to List.Sort; they
 * order rows by date, by call office, or by the whole key chain. Each of them treats a null row as
 * smaller than a present one and two null rows as equal.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "canceled-order-count", MemberSerialization = MemberSerialization.Fields)]
  public class _ST_CanceledOrderCount :
    BaseObject
  {
    private String sServiceId = "";
    private String sOfficeCallId = "";
    private String sCancelClassId = "";
    private String sCancelTypeId = "";
    private DateTime? dtDate = default(DateTime?);
    private int iCount = 0;

    public DateTime? Date
    {
      get
      {
        return dtDate;
      }
      set
      {
        dtDate = value;
      }
    }

    [JsonProperty("dto")]
    public String DateString
    {
      get
      {
        return datetime_to_string(dtDate);
      }
      set
      {
        dtDate = string_to_datetime_nullable(value);
      }
    }

    [JsonProperty("service-id")]
    public String ServiceId
    {
      get
      {
        return sServiceId;
      }
      set
      {
        sServiceId = value;
      }
    }

    [JsonProperty("office-call-id")]
    public String OfficeCallId
    {
      get
      {
        return sOfficeCallId;
      }
      set
      {
        sOfficeCallId = value;
      }
    }

    [JsonProperty("cancel-class-id")]
    public String CancelClassId
    {
      get
      {
        return sCancelClassId;
      }
      set
      {
        sCancelClassId = value;
      }
    }

    [JsonProperty("cnt")]
    public int Count
    {
      get
      {
        return iCount;
      }
      set
      {
        iCount = value;
      }
    }

    [JsonProperty("cancel-type-id")]
    public String CancelTypeId
    {
      get
      {
        return sCancelTypeId;
      }
      set
      {
        sCancelTypeId = value;
      }
    }

    public _ST_CanceledOrderCount()
    {
    }

    public _ST_CanceledOrderCount(String json) :
      base(json)
    {
    }

    /// <summary>
    /// A row without a date counts as smaller, e.g. a dated row against an undated one returns 1,
    /// so undated rows come first in an ascending sort.
    /// </summary>
    public static int CompareByDate(
      _ST_CanceledOrderCount stObj1,
      _ST_CanceledOrderCount stObj2)
    {
      if (stObj1 == null || !stObj1.Date.HasValue)
      {
        if (stObj2 == null || !stObj2.Date.HasValue)
        {
          return 0;
        }
        return -1;
      }

      try
      {
        if (stObj2 == null || !stObj2.Date.HasValue)
        {
          return 1;
        }

        return stObj1.Date.Value
          .CompareTo(stObj2.Date.Value);
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// Only a null id counts as missing; an empty id is a present value and goes through the normal
    /// string comparison.
    /// </summary>
    public static int CompareByOfficeCall(
      _ST_CanceledOrderCount stObj1,
      _ST_CanceledOrderCount stObj2)
    {
      if (stObj1 == null || stObj1.OfficeCallId == null)
      {
        if (stObj2 == null || stObj2.OfficeCallId == null)
        {
          return 0;
        }

        return -1;
      }

      try
      {
        if (stObj2 == null || stObj2.OfficeCallId == null)
        {
          return 1;
        }

        return stObj1.OfficeCallId
          .CompareTo(stObj2.OfficeCallId);
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// Compares service, then call office, cancel class, cancel type and date, and returns at the
    /// first key that differs; rows equal on all five keys return 0.
    /// </summary>
    public static int CompareByService(
      _ST_CanceledOrderCount stObj1,
      _ST_CanceledOrderCount stObj2)
    {
      if (stObj1 == null)
      {
        if (stObj2 == null)
        {
          return 0;
        }

        return -1;
      }

      try
      {
        if (stObj2 == null)
        {
          return 1;
        }

        // The != operator on strings compares values, so equal ids go on to the next key.
        if (stObj1.sServiceId != stObj2.sServiceId)
        {
          // When stObj1's key is null this call throws, and the catch then reports the two rows as
          // equal.
          return stObj1.sServiceId
            .CompareTo(stObj2.sServiceId);
        }

        if (stObj1.sOfficeCallId != stObj2.sOfficeCallId)
        {
          return stObj1.sOfficeCallId
            .CompareTo(stObj2.sOfficeCallId);
        }

        if (stObj1.sCancelClassId != stObj2.sCancelClassId)
        {
          return stObj1.sCancelClassId
            .CompareTo(stObj2.sCancelClassId);
        }

        if (stObj1.sCancelTypeId != stObj2.sCancelTypeId)
        {
          return stObj1.sCancelTypeId
            .CompareTo(stObj2.sCancelTypeId);
        }

        // Nullable != is true when exactly one date is missing or both are present and differ; the
        // checks below put an undated row first.
        if (stObj1.Date != stObj2.Date)
        {
          if (stObj1 == null || !stObj1.Date.HasValue)
          {
            if (stObj2 == null || !stObj2.Date.HasValue)
            {
              return 0;
            }
            return -1;
          }

          if (stObj2 == null || !stObj2.Date.HasValue)
          {
            return 1;
          }

          return stObj1.Date.Value
            .CompareTo(stObj2.Date.Value);
        }
      }
      catch
      {
        return 0;
      }

      return 0;
    }
  }
}
