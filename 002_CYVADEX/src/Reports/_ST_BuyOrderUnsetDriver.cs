/*
 * Extends the buy-order report row with details of an order whose driver was unset: the order's
 * status and last status change time, a barter flag, when the driver was unset, the unset type and
 * description, and office and callsign names. Each date is kept as a nullable DateTime and is also
 * exposed as a string property that converts through the inherited helpers, so both views read and
 * write one field.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Enums;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "report::buy-order-unset-driver", MemberSerialization = MemberSerialization.Fields)]
  class _ST_BuyOrderUnsetDriver :
    _ST_BuyOrder
  {
    private DateTime? dtLastChangeStatusDate = default(DateTime?);
    /// <summary>
    /// Starts as None until a status is assigned.
    /// </summary>
    private EnumOrderStatus etOrderStatus = EnumOrderStatus.None;
    private bool bBarterOrder = false;
    private DateTime? dtUnsetDriverDate = default(DateTime?);
    private String sUnsetDriverType = "";
    private String sUnsetDriverDescription = "";

    private String sOfficeShortName = "";
    private String sCallsignName = "";

    public DateTime? LastChangeStatusDate
    {
      get
      {
        return dtLastChangeStatusDate;
      }
      set
      {
        dtLastChangeStatusDate = value;
      }
    }

    /// <summary>
    /// Shares dtLastChangeStatusDate with LastChangeStatusDate; writing either one replaces the
    /// other's value.
    /// </summary>
    [JsonProperty("last-change-status-dt")]
    public String LastChangeStatusDateString
    {
      get
      {
        return datetime_to_string(dtLastChangeStatusDate);
      }
      set
      {
        dtLastChangeStatusDate = string_to_datetime_nullable(value);
      }
    }

    [JsonProperty("order-status-id")]
    public EnumOrderStatus OrderStatus
    {
      get
      {
        return etOrderStatus;
      }
      set
      {
        etOrderStatus = value;
      }
    }

    [JsonProperty("barter-order")]
    public bool BarterOrder
    {
      get
      {
        return bBarterOrder;
      }
      set
      {
        bBarterOrder = value;
      }
    }

    public DateTime? UnsetDriverDate
    {
      get
      {
        return dtUnsetDriverDate;
      }
      set
      {
        dtUnsetDriverDate = value;
      }
    }

    /// <summary>
    /// Shares dtUnsetDriverDate with UnsetDriverDate, so both always show the same moment.
    /// </summary>
    [JsonProperty("unset-driver-dt")]
    public String UnsetDriverDateString
    {
      get
      {
        return datetime_to_string(dtUnsetDriverDate);
      }
      set
      {
        dtUnsetDriverDate = string_to_datetime_nullable(value);
      }
    }

    /// <summary>
    /// Held as a raw id string; nothing in this class resolves it against a list.
    /// </summary>
    [JsonProperty("unset-driver-type-id")]
    public String UnsetDriverType
    {
      get
      {
        return sUnsetDriverType;
      }
      set
      {
        sUnsetDriverType = value;
      }
    }

    [JsonProperty("unset-driver-description")]
    public String UnsetDriverDescription
    {
      get
      {
        return sUnsetDriverDescription;
      }
      set
      {
        sUnsetDriverDescription = value;
      }
    }

    [JsonProperty("office-short-name")]
    public String OfficeShortName
    {
      get
      {
        return sOfficeShortName;
      }
      set
      {
        sOfficeShortName = value;
      }
    }

    [JsonProperty("callsign-name")]
    public String CallsignName
    {
      get
      {
        return sCallsignName;
      }
      set
      {
        sCallsignName = value;
      }
    }

    public _ST_BuyOrderUnsetDriver()
    {
    }

    /// <summary>
    /// Passes the JSON text to the _ST_BuyOrder constructor; the fields declared here start from
    /// their initializers.
    /// </summary>
    public _ST_BuyOrderUnsetDriver(String json) :
      base(json)
    {
    }
  }
}
