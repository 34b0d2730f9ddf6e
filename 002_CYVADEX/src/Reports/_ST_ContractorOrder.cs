/*
 * Holds one order line of a contractor report: order, client, driver and car text; order, begin
 * and end times; minute counts, money amounts, distance, tariff type and per-hour, per-km and
 * per-down-minute costs. Each time is kept as a nullable DateTime alongside a string property that
 * converts through inherited helpers. The Contractor property caches the record fetched from the
 * shared contractor list for ContractorId and fetches again only when that id changes.
 * PhoneNumberFrendly passes the stored number, with that contractor's organization and city, to
 * the phone pattern list for display.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "report::contractor-order", MemberSerialization = MemberSerialization.Fields)]
  class _ST_ContractorOrder :
    BaseObject
  {
    private string sOrderId = "";
    private string sOfficeShortName = "";
    private string sCallsignName = "";
    private string sDriverName = "";
    /// <summary>
    /// The order, begin and end times each have a string twin property that reads and writes the
    /// same field.
    /// </summary>
    private DateTime? dtOrderTime = default(DateTime?);
    private DateTime? dtBeginTime = default(DateTime?);
    private DateTime? dtEndTime = default(DateTime?);
    private int iMinutes = 0;
    private int iRoundMinutes = 0;
    private string sAddressFrom = "";
    private string sAddressTo = "";
    private string sPhoneNumber = "";
    private string sClientName = "";
    /// <summary>
    /// Amounts are double while the tariff costs below are decimal, so arithmetic mixing the two
    /// needs an explicit conversion.
    /// </summary>
    private double dPaySum = 0.0;
    private double dDriverSum = 0.0;
    private double dIncomeSum = 0.0;

    /// <summary>
    /// Distance is the value kept when the JSON has no tariff type.
    /// </summary>
    private EnumTariffCostType etTariffCostType = EnumTariffCostType.Distance;
    private double dDownMinutes = 0.0;
    private double dDownTimeDuringTheWay = 0.0;
    private string sOrganizationBuyerId = "";
    private string sContractorId = "";
    /// <summary>
    /// Cache set and cleared only by the Contractor getter; it holds the record for the current
    /// sContractorId or null.
    /// </summary>
    private Contractor stContractor = default(Contractor);

    /// <summary>
    /// These three fields have no access modifier and so are private by C# default.
    /// </summary>
    decimal dHourCost = 0.0m;
    decimal dKmCost = 0.0m;
    decimal dMinuteInDownCost = 0.0m;

    private String sPassengerName = "";
    private String sServiceId = "";
    private String sCarModel = "";
    private String sRegnum = "";
    private String sCarClass = "";
    private String sOrderInfo = "";

    [JsonProperty("order-id")]
    public string OrderId
    {
      get
      {
        return sOrderId;
      }
      set
      {
        sOrderId = value;
      }
    }

    [JsonProperty("office-short-name")]
    public string OfficeShortName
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
    public string CallsignName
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

    [JsonProperty("driver-name")]
    public string DriverName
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

    public DateTime? OrderTime
    {
      get
      {
        return dtOrderTime;
      }
      set
      {
        dtOrderTime = value;
      }
    }

    [JsonProperty("order-time")]
    public string OrderTimeString
    {
      get
      {
        return datetime_to_string(dtOrderTime);
      }
      set
      {
        dtOrderTime = string_to_datetime_nullable(value);
      }
    }

    public DateTime? BeginTime
    {
      get
      {
        return dtBeginTime;
      }
      set
      {
        dtBeginTime = value;
      }
    }

    [JsonProperty("begin-time")]
    public string BeginTimeString
    {
      get
      {
        return datetime_to_string(dtBeginTime);
      }
      set
      {
        dtBeginTime = string_to_datetime_nullable(value);
      }
    }

    public DateTime? EndTime
    {
      get
      {
        return dtEndTime;
      }
      set
      {
        dtEndTime = value;
      }
    }

    [JsonProperty("end-time")]
    public string EndTimeString
    {
      get
      {
        return datetime_to_string(dtEndTime);
      }
      set
      {
        dtEndTime = string_to_datetime_nullable(value);
      }
    }

    [JsonProperty("minutes")]
    public int Minutes
    {
      get
      {
        return iMinutes;
      }
      set
      {
        iMinutes = value;
      }
    }

    [JsonProperty("round-minutes")]
    public int RoundMinutes
    {
      get
      {
        return iRoundMinutes;
      }
      set
      {
        iRoundMinutes = value;
      }
    }

    [JsonProperty("address-from")]
    public string AddressFrom
    {
      get
      {
        return sAddressFrom;
      }
      set
      {
        sAddressFrom = value;
      }
    }

    [JsonProperty("address-to")]
    public string AddressTo
    {
      get
      {
        return sAddressTo;
      }
      set
      {
        sAddressTo = value;
      }
    }

    [JsonProperty("phone-number")]
    public string PhoneNumber
    {
      get
      {
        return sPhoneNumber;
      }
      set
      {
        sPhoneNumber = value;
      }
    }

    [JsonProperty("client-name")]
    public string ClientName
    {
      get
      {
        return sClientName;
      }
      set
      {
        sClientName = value;
      }
    }

    [JsonProperty("pay-sum")]
    public double PaySum
    {
      get
      {
        return dPaySum;
      }
      set
      {
        dPaySum = value;
      }
    }

    [JsonProperty("driver-sum")]
    public double DriverSum
    {
      get
      {
        return dDriverSum;
      }
      set
      {
        dDriverSum = value;
      }
    }

    [JsonProperty("income-sum")]
    public double IncomeSum
    {
      get
      {
        return dIncomeSum;
      }
      set
      {
        dIncomeSum = value;
      }
    }

    /// <summary>
    /// Auto-property with no initializer, so it is 0 until assigned.
    /// </summary>
    [JsonProperty("distance-km")]
    public decimal DistanceKM
    {
      get;
      set;
    }

    [JsonProperty("tariff-type-id")]
    public EnumTariffCostType TariffCostType
    {
      get
      {
        return etTariffCostType;
      }
      set
      {
        etTariffCostType = value;
      }
    }

    [JsonProperty("down-time")]
    public double DownMinutes
    {
      get
      {
        return dDownMinutes;
      }
      set
      {
        dDownMinutes = value;
      }
    }

    [JsonProperty("down-time-during-the-way")]
    public double DownTimeDuringTheWay
    {
      get
      {
        return dDownTimeDuringTheWay;
      }
      set
      {
        dDownTimeDuringTheWay = value;
      }
    }

    [JsonProperty("organization-buyer-id")]
    public string OrganizationBuyerId
    {
      get
      {
        return sOrganizationBuyerId;
      }
      set
      {
        sOrganizationBuyerId = value;
      }
    }

    [JsonProperty("contractor-id")]
    public string ContractorId
    {
      get
      {
        return sContractorId;
      }
      set
      {
        sContractorId = value;
      }
    }

    public string PhoneNumberFrendly
    {
      get
      {
        // With no contractor this passes an empty city id and a null organization; with a
        // contractor whose Organization is null it passes an empty city id and that null. Each
        // read of Contractor reuses the cached record while the id is unchanged.
        return ListPhoneNumberPattern.convert_DBToPattern(
          sPhoneNumber,
          ((Contractor == null) || (Contractor.Organization == null)) ? "" : Contractor.Organization.CityId,
          (Contractor == null) ? null : Contractor.Organization);
      }
    }

    public Contractor Contractor
    {
      get
      {
        // A null or empty id clears the cache, so an old record is never returned once the id is
        // cleared.
        if (String.IsNullOrEmpty(sContractorId))
        {
          stContractor = null;
        }
        else
        {
          // Fetches when nothing is cached or the cached Id no longer matches, e.g. after
          // ContractorId changes from "C1" to "C2"; if Find gives null, each later read with that
          // id tries the lookup again.
          if ((stContractor == null) ||
            (stContractor.Id != sContractorId))
          {
            stContractor = ListContractor.Get().Find(sContractorId);
          }
        }

        return stContractor;
      }
    }

    [JsonProperty("hour-cost")]
    public decimal HourCost
    {
      get
      {
        return dHourCost;
      }
      set
      {
        dHourCost = value;
      }
    }

    [JsonProperty("km-cost")]
    public decimal KmCost
    {
      get
      {
        return dKmCost;
      }
      set
      {
        dKmCost = value;
      }
    }

    [JsonProperty("minute-in-down-cost")]
    public decimal MinuteInDownCost
    {
      get
      {
        return dMinuteInDownCost;
      }
      set
      {
        dMinuteInDownCost = value;
      }
    }

    [JsonProperty("passenger-name")]
    public string PassengerName
    {
      get
      {
        return sPassengerName;
      }
      set
      {
        sPassengerName = value;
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

    [JsonProperty("car-model")]
    public String CarModel
    {
      get
      {
        return sCarModel;
      }
      set
      {
        sCarModel = value;
      }
    }

    [JsonProperty("regnum")]
    public String Regnum
    {
      get
      {
        return sRegnum;
      }
      set
      {
        sRegnum = value;
      }
    }

    [JsonProperty("car-class")]
    public String CarClass
    {
      get
      {
        return sCarClass;
      }
      set
      {
        sCarClass = value;
      }
    }

    [JsonProperty("order-info")]
    public String OrderInfo
    {
      get
      {
        return sOrderInfo;
      }
      set
      {
        sOrderInfo = value;
      }
    }

    /// <summary>
    /// Nullable, so a row that never gets this value keeps null.
    /// </summary>
    [JsonProperty("is-cashless")]
    public int? IsCashless
    {
      get;
      set;
    }

    public _ST_ContractorOrder()
    {
    }

    /// <summary>
    /// Passes the JSON text to the BaseObject constructor.
    /// </summary>
    public _ST_ContractorOrder(string json) :
      base(json)
    {
    }
  }
}
