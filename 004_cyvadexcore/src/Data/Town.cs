/*
 * Town entry serialized with opt-in JSON, keyed by "town-id" through the base Id, with city,
 * settlement and street ids and names. It supplies copying, a null-tolerant name comparer and a
 * display string.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "town", MemberSerialization = MemberSerialization.OptIn)]
  public class Town:EST_BASE
  {
    [JsonProperty("town-id")]
    public new string Id { get { return base.Id; } set { base.Id = value; } }

    [JsonProperty("city-id")]
    public string CityId {get;set;}

    [JsonProperty("settlement-id")]
    public string SettlementId { get; set; }

    [JsonProperty("city-socr")]
    public string CitySocr { get; set; }

    [JsonProperty("city-name")]
    public string CityName { get; set; }

    [JsonProperty("street-id")]
    public string StreetId { get; set; }

    [JsonProperty("town-phone-code")]
    public string TownPhoneCode { get; set; }

    public Town() { }
    public Town(string json) : base(json) { }

    public override void CopyOf(BaseObject _town)
    {
      // The cast throws InvalidCastException for a non-Town. After the base copy, five fields are
      // copied; TownPhoneCode is left as it was on the target.
      var town = (Town)_town;
      base.CopyOf(town);
      this.CityId = town.CityId;
      this.SettlementId = town.SettlementId;
      this.CitySocr = town.CitySocr;
      this.CityName = town.CityName;
      this.StreetId = town.StreetId;
    }

    public override BaseObject CopyOf()
    {
      var town = new Town();
      town.CopyOf(this);
      return town;
    }

    /// <summary>
    /// Matches Comparison&lt;EST_BASE&gt;, so it can be passed to a Sort. Nulls sort first: (null,
    /// town) gives -1, (null, null) gives 0. Non-null arguments must be Town. Ordinal comparison is
    /// case-sensitive, so "Z" sorts before "a".
    /// </summary>
    public static int CompareByName(EST_BASE estObj, EST_BASE estObj2)
    {
      if (estObj == null)
      {
        if (estObj2 == null)
          return 0;
        else
          return -1;
      }
      if (estObj2 == null)
        return 1;
      return string.Compare(((Town)estObj).CityName, ((Town)estObj2).CityName, StringComparison.Ordinal);
    }


    public override string ToString()
    {
      // Trim removes the leading space when CitySocr is null or empty: null + " " + "X" gives "
      // X", shown as "X".
      return (this.CitySocr + " " + this.CityName).Trim();
    }
  }
}
