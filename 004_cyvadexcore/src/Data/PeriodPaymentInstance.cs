/*
 * Serializable period-payment assignment linking a staff member, an organization and a period
 * payment by id, with optional begin and end dates. Each linked object is resolved lazily from its
 * list when read and cached beside its id. Copies share those cached objects.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "period-payment-instance", MemberSerialization = MemberSerialization.OptIn)]
  public class PeriodPaymentInstance : EST_BASE
  {
    /// <summary>
    /// Hides the base Id to serialize under "period-payment-instance-id" while still storing the
    /// value in the base.
    /// </summary>
    [JsonProperty("period-payment-instance-id")]
    public new string Id { get { return base.Id; } set { base.Id = value; } }
    /// <summary>
    /// These public fields back both the DateTime? and the string date properties, so setting
    /// either form updates the other.
    /// </summary>
    public DateTime? dtBeginDate = null;
    public DateTime? dtEndDate = null;
    [JsonProperty("begin-dt")]
    public string BeginDateString { get { return this.datetime_to_string(dtBeginDate); } set { dtBeginDate = this.string_to_datetime_nullable(value); } }
    [JsonProperty("end-dt")]
    public string EndDateString { get { return this.datetime_to_string(dtEndDate); } set { dtEndDate = this.string_to_datetime_nullable(value); } }
    public DateTime? BeginDate { get { return dtBeginDate; } set { dtBeginDate = value; } }
    public DateTime? EndDate { get { return dtEndDate; } set { dtEndDate = value; } }

    [JsonProperty("organization-id")]
    public string OrganizationId { get { return sOrganizationId; } set { sOrganizationId = value; } }
    private string sOrganizationId = null;
    public Organization Organization
    {
      get
      {
        // An empty id clears the cache. A changed id triggers a new Find on the next read. A
        // matching cached object is returned with no lookup.
        if (string.IsNullOrEmpty(sOrganizationId))
          stOrganization = null;
        else if (stOrganization == null || stOrganization.Id != sOrganizationId)
          stOrganization = ListOrganization.Get().Find(sOrganizationId);
        return stOrganization;
      }
    }
    private Organization stOrganization = null;

    [JsonProperty("staff-id")]
    public string StaffId { get { return sStaffId; } set { sStaffId = value; } }
    private string sStaffId = null;
    public Staff Staff
    {
      get
      {
        if (string.IsNullOrEmpty(sStaffId))
          stStaff = null;
        else if (stStaff == null || stStaff.Id != sStaffId)
          stStaff = ListStaff.Get().Find(sStaffId);
        return stStaff;
      }
    }
    private Staff stStaff = null;

    [JsonProperty("period-payment-id")]
    public string PeriodPaymentId { get { return sPeriodPaymentId; } set { sPeriodPaymentId = value; } }
    /// <summary>
    /// Defaults to "" rather than null as the other ids do; both count as unset.
    /// </summary>
    private string sPeriodPaymentId = "";
    public PeriodPayment PeriodPayment
    {
      get
      {
        if (string.IsNullOrEmpty(sPeriodPaymentId))
          stPeriodPayment = null;
        else if (stPeriodPayment == null || stPeriodPayment.Id != sPeriodPaymentId)
          stPeriodPayment = ListPeriodPayment.Find(sPeriodPaymentId, true);
        return stPeriodPayment;
      }
    }
    private PeriodPayment stPeriodPayment = null;


    public PeriodPaymentInstance() { }
    public PeriodPaymentInstance(string json) : base(json) { }

    public override cyvadex.core.Enums.EnumDBObjectType Type
    {
      get { return EnumDBObjectType.PeriodPaymentInstance; }
    }

    public override string ToString()
    {
      // Each present part is appended with a trailing space, and Trim removes the last one.
      // Reading Staff, Organization and PeriodPayment here may run list lookups.
      string s = "";
      s += this.Staff == null ? "" : this.Staff + " ";
      s += this.Organization == null ? "" : this.Organization + " ";
      s += this.PeriodPayment == null ? "" : this.PeriodPayment + " ";
      s += this.BeginDate == null ? "" : LocalizationStrings.CommonStrings.DATE_FROM + " " + this.BeginDate.Value.ToShortDateString() + " ";
      s += this.EndDate == null ? "" : LocalizationStrings.CommonStrings.DATE_TO + " " + this.EndDate.Value.ToShortDateString() + " ";
      return s.Trim();
    }

    public PeriodPaymentInstance CopyOf(PeriodPaymentInstance _stPeriodPaymentInstance)
    {
      // Ids and cached objects are copied together, so the copy starts with the same resolved
      // objects. The method returns this so the call can be chained.
      base.CopyOf(_stPeriodPaymentInstance);
      this.sStaffId = _stPeriodPaymentInstance.sStaffId;
      this.stStaff = _stPeriodPaymentInstance.stStaff;
      this.sOrganizationId = _stPeriodPaymentInstance.sOrganizationId;
      this.stOrganization = _stPeriodPaymentInstance.stOrganization;
      this.sPeriodPaymentId = _stPeriodPaymentInstance.sPeriodPaymentId;
      this.stPeriodPayment = _stPeriodPaymentInstance.stPeriodPayment;
      this.BeginDate = _stPeriodPaymentInstance.BeginDate;
      this.EndDate = _stPeriodPaymentInstance.EndDate;
      return this;
    }
    public override BaseObject CopyOf()
    {
      // Builds a fresh instance and fills it through the typed CopyOf.
      var stPeriodPaymentInstance = new PeriodPaymentInstance();
      return stPeriodPaymentInstance.CopyOf(this);
    }
  }
}
