/*
 * Holds one aggregated contractor report row: contractor id and name, date, order count, pay,
 * driver and income sums, distance, plain and rounded minute totals, and a nullable cashless
 * value. The date can be read as a nullable DateTime or as a string converted by inherited
 * helpers, and the two minute totals are also offered as TimeSpan values. A copy constructor
 * builds a new row from an existing one.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
  [JsonObject(Id = "report::contractor-count", MemberSerialization = MemberSerialization.Fields)]
  class _ST_ContractorOrderCount :
    BaseObject
  {
    private string sContractorId = "";
    private string sContractorName = "";
    private DateTime? dtDate = default(DateTime?);
    private int iOrderCount = 0;
    private double dPaySum = 0.0;
    private double dDriverSum = 0.0;
    private double dIncomeSum = 0.0;
    /// <summary>
    /// Whole minutes; Time and TimeRound convert this and iMinutesRound into TimeSpan values.
    /// </summary>
    private int iMinutes = 0;
    private int iMinutesRound = 0;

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

    [JsonProperty("contractor-name")]
    public string ContractorName
    {
      get
      {
        return sContractorName;
      }
      set
      {
        sContractorName = value;
      }
    }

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

    /// <summary>
    /// Shares dtDate with Date, so setting the string replaces the DateTime value.
    /// </summary>
    [JsonProperty("dto")]
    public string DateString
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

    [JsonProperty("distance-km")]
    public decimal DistanceKM
    {
      get;
      set;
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
    public int MinutesRound
    {
      get
      {
        return iMinutesRound;
      }
      set
      {
        iMinutesRound = value;
      }
    }

    [JsonProperty("is-cashless")]
    public int? IsCashless
    {
      get;
      set;
    }

    public TimeSpan Time
    {
      get
      {
        // TimeSpan(0, minutes, 0) carries minutes past 59 into hours, e.g. 135 gives 2 hours 15
        // minutes; a negative count gives a negative span.
        return new TimeSpan(0, iMinutes, 0);
      }
    }

    public TimeSpan TimeRound
    {
      get
      {
        // Same conversion for the rounded total, e.g. 60 gives exactly 1 hour.
        return new TimeSpan(0, iMinutesRound, 0);
      }
    }

    public _ST_ContractorOrderCount()
    {
    }

    public _ST_ContractorOrderCount(string json) :
      base(json)
    {
    }

    /// <summary>
    /// Reads the source's private fields directly; DistanceKM is not among the copied values, so
    /// the copy starts it at 0.
    /// </summary>
    public _ST_ContractorOrderCount(
      _ST_ContractorOrderCount stObject)
    {
      sContractorId = stObject.sContractorId;
      sContractorName = stObject.sContractorName;
      // A nullable DateTime is a value type, so later changes to either row's date do not reach
      // the other.
      this.Date = stObject.Date;
      iOrderCount = stObject.iOrderCount;
      dPaySum = stObject.dPaySum;
      dDriverSum = stObject.dDriverSum;
      dIncomeSum = stObject.dIncomeSum;
      iMinutes = stObject.iMinutes;
      iMinutesRound = stObject.iMinutesRound;
      IsCashless = stObject.IsCashless;
    }
  }
}
