/*
 * Carries one street-search result as JSON: the street's id, StreetSocr and name, the settlement
 * and city it belongs to, and the main settlement id. It has no behaviour beyond mapping fields to
 * JSON names, and the string constructor fills it through the base.
 */
namespace cyvadex.core.Data
{
	[Newtonsoft.Json.JsonObject(Id = "find-street", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class FindStreet : BaseObject
	{
		[Newtonsoft.Json.JsonProperty("settlement-id")]
		public string SettlementId { get; set; }
		[Newtonsoft.Json.JsonProperty("street-id")]
		public string StreetId { get; set; }
		[Newtonsoft.Json.JsonProperty("street-socr")]
		public string StreetSocr { get; set; }
		[Newtonsoft.Json.JsonProperty("street-name")]
		public string StreetName { get; set; }
		/// <summary>
		/// Nullable, so an absent "is-lock-area" key stays null instead of reading as false.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("is-lock-area")]
		public bool? IsLocArea { get; set; }
		[Newtonsoft.Json.JsonProperty("city-socr")]
		public string CitySocr { get; set; }
		[Newtonsoft.Json.JsonProperty("city-name")]
		public string CityName { get; set; }
		[Newtonsoft.Json.JsonProperty("sttl-socr")]
		public string SttlSocr { get; set; }
		[Newtonsoft.Json.JsonProperty("sttl-name")]
		public string SttlName { get; set; }
		[Newtonsoft.Json.JsonProperty("main-settlement-id")]
		public string MainSettlementId { get; set; }

      public FindStreet(){}
      public FindStreet(string json) : base(json)
      {
      }
	}
}
