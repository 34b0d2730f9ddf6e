/*
 * Holds one row of a buy-order count report: for a service, seller organization and date it
 * carries the order, unset-driver and cancel counts, plus driver, office and callsign text. Each
 * value lives in a private field exposed through a property, and the date can be read or set
 * either as a nullable DateTime or as a string converted by inherited helpers. City,
 * ParentServiceName and OrganizationSeller are looked up in shared lists on every read rather than
 * stored. CompareTo orders rows by resolved city name, then by organization name.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "report::buy-order-count", MemberSerialization = MemberSerialization.Fields)]
  class _ST_BuyOrderCount:
    BaseObject,
    IComparable<_ST_BuyOrderCount>
  {
    /// <summary>
    /// Empty, not null, means no parent is set, because the ParentServiceId getter reads Length;
    /// the value must not be set to null.
    /// </summary>
    private String sParentServiceId = "";
    private String sServiceId = "";
    private String sServiceName = "";
    private String sOrganizationSellerId = "";
    private String sOrganizationName = "";
    private String sOrganizationCallsign = "";
    private DateTime? dtDate = default(DateTime?);
    private int iOrderCount = 0;
    private int iUnsetDriverCount = 0;
    private int iCancelOrderCount = 0;

    private String sDriverId = "";
    private String sOfficeName = "";
    private String sDriverName = "";
    private String sCallsignName = "";

    [JsonProperty("parent-service-id")]
    public String ParentServiceId
    {
      get
      {
        // With no parent the row reports its own service as its parent, e.g. parent "" and service
        // "S1" gives "S1".
        return sParentServiceId.Length > 0 ?
          sParentServiceId : ServiceId;
      }
      set
      {
        sParentServiceId = value;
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

    [JsonProperty("service-name")]
    public String ServiceName
    {
      get
      {
        return sServiceName;
      }
      set
      {
        sServiceName = value;
      }
    }

    [JsonProperty("organization-seller-id")]
    public String OrganizationSellerId
    {
      get
      {
        return sOrganizationSellerId;
      }
      set
      {
        sOrganizationSellerId = value;
      }
    }

    [JsonProperty("organization-name")]
    public String OrganizationName
    {
      get
      {
        return sOrganizationName;
      }
      set
      {
        sOrganizationName = value;
      }
    }

    [JsonProperty("organization-callsign")]
    public String OrganizationCallsign
    {
      get
      {
        return sOrganizationCallsign;
      }
      set
      {
        sOrganizationCallsign = value;
      }
    }

    /// <summary>
    /// Date and DateString share dtDate, so setting either one changes what the other returns.
    /// </summary>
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

    [JsonProperty("order-count")]
    public int OrderCount
    {
      get
      {
        return iOrderCount;
      }
      set
      {
        iOrderCount = value;
      }
    }

    [JsonProperty("unset-driver-count")]
    public int UnsetDriverCount
    {
      get
      {
        return iUnsetDriverCount;
      }
      set
      {
        iUnsetDriverCount = value;
      }
    }

    [JsonProperty("cancel-order-count")]
    public int CancelOrderCount
    {
      get
      {
        return iCancelOrderCount;
      }
      set
      {
        iCancelOrderCount = value;
      }
    }

    /// <summary>
    /// The auto-property starts as null, and CityNameOf treats null or empty as no city.
    /// </summary>
    [JsonProperty("city-id")]
    public String CityId
    {
      get;
      set;
    }

    public City City
    {
      get
      {
        // Resolved again on each read, so a change to CityId shows up at once.
        return ListAllowableCity.Get().Find(CityId);
      }
    }

    public String ParentServiceName
    {
      get
      {
        // ParentServiceId already falls back to ServiceId, so with no parent this returns the
        // row's own service name; an unknown id gives "" rather than null.
        Service c_service = ListService.Find(ParentServiceId);

        return (c_service == null) ?
          "" : c_service.Name;
      }
    }

    public String DriverId
    {
      get
      {
        return sDriverId;
      }
      set
      {
        sDriverId = value;
      }
    }

    public String OfficeName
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

    public String DriverName
    {
      get
      {
        return sDriverName;
      }
      set
      {
        sDriverName = value;
      }
    }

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

    public Organization OrganizationSeller
    {
      get
      {
        return ListOrganization.Get().Find(OrganizationSellerId);
      }
    }

    public _ST_BuyOrderCount()
    {
    }

    public _ST_BuyOrderCount(String json) :
      base(json)
    {
    }

    /// <summary>
    /// Reads the source's private fields directly, so an empty parent id stays empty instead of
    /// taking the getter's fallback; CityId is not among the copied values and keeps its null
    /// default.
    /// </summary>
    public _ST_BuyOrderCount(_ST_BuyOrderCount stObject)
    {
      this.sParentServiceId = stObject.sParentServiceId;
      this.sServiceId = stObject.sServiceId;
      this.sServiceName = stObject.sServiceName;
      this.sOrganizationName = stObject.sOrganizationName;
      this.sOrganizationCallsign = stObject.sOrganizationCallsign;
      this.sOrganizationSellerId = stObject.sOrganizationSellerId;
      this.Date = stObject.Date;
      this.iOrderCount = stObject.iOrderCount;
      this.iUnsetDriverCount = stObject.iUnsetDriverCount;
      this.iCancelOrderCount = stObject.iCancelOrderCount;
      this.sDriverId = stObject.sDriverId;
      this.sOfficeName = stObject.sOfficeName;
      this.sDriverName = stObject.sDriverName;
      this.sCallsignName = stObject.sCallsignName;
    }

    /// <summary>
    /// Gives null both for a missing city id and for an id the city list cannot resolve, so every
    /// such row shares one null key in CompareTo.
    /// </summary>
    private static String CityNameOf(_ST_BuyOrderCount stRow)
    {
      if (String.IsNullOrEmpty(stRow.CityId)) return null;
      City stCity = stRow.City;
      return (stCity != null) ? stCity.CityName : null;
    }

    public int CompareTo(
      _ST_BuyOrderCount other)
    {
      // If the city lookup throws, the exception is dropped and only the organization name decides
      // the order.
      try
      {
        // Rows without a city, or with an unknown city, tie on this key and sort before rows
        // with a city; the organization name then decides.
        int c_result = String.Compare(CityNameOf(this), CityNameOf(other));

        if (c_result != 0)
        {
          return c_result;
        }
      }
      catch (Exception) { }

      // Example: two rows in the same city with organizations "Beta" and "Alpha" give a positive
      // result, so the "Alpha" row sorts first.
      return OrganizationName
        .CompareTo(other.OrganizationName);
    }
  }
}
