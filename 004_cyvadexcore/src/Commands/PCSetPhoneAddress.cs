/*
 * Flat command holding the fields of a phone address for JSON transfer: ids, street and house
 * text, counts and categorical enums. Only the attributed properties are serialized under opt-in,
 * and the class does no validation or conversion, so the receiver must interpret the values.
 */
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-set-phone-address", MemberSerialization = MemberSerialization.OptIn)]
	public class PCSetPhoneAddress : BaseCommand
	{
		[JsonProperty("address-info")]
		public string AddressInfo { get; set; }

		[JsonProperty("building")]
		public string Building { get; set; }

		[JsonProperty("door-phone")]
		public string DoorPhone {get;set;}

		[JsonProperty("flat")]
		public string Flat {get;set;}

		/// <summary>
		/// Counts are kept as text, not numbers; nothing here parses them, so non-numeric values
		/// pass through unchanged.
		/// </summary>
		[JsonProperty("flat-count")]
		public string FlatCount {get;set;}

		[JsonProperty("floor-count")]
		public string FloorCount {get;set;}

		[JsonProperty("house")]
		public string House {get;set;}

		[JsonProperty("id-address")]
		public string AddressId {get;set;}

		[JsonProperty("id-area")]
		public string AreaId {get;set;}

		/// <summary>
		/// Enum ids are nullable, so an absent or null JSON key leaves null rather than the enum's
		/// zero member.
		/// </summary>
		[JsonProperty("id-building-title-type")]
		public EnumAddressBuildingTitleType? BuildingTitleTypeId {get;set;}

		[JsonProperty("id-building-type")]
		public EnumBuildingType? BuidlingTypeId {get;set;}

		/// <summary>
		/// The alternative building type and the alternative house colour use the same enums as
		/// their primary fields.
		/// </summary>
		[JsonProperty("id-building-type-alternative")]
		public EnumBuildingType? BuildingTypeAlternativeId {get;set;}

		[JsonProperty("id-house-color")]
		public EnumHouseColor? HouseColorId {get;set;}

		[JsonProperty("id-house-color-alternative")]
		public EnumHouseColor? HouseColorAlternativeId {get;set;}

		[JsonProperty("id-house-use-type")]
		public EnumHouseUseType? HouseUseTypeId {get;set;}

		[JsonProperty("id-phone")]
		public string PhoneId {get;set;}

		[JsonProperty("id-phone-address")]
		public string PhoneAddressId {get;set;}

		[JsonProperty("id-quick-address")]
		public string QuickAddressId {get;set;}

		[JsonProperty("id-street")]
		public string StreetId {get;set;}

		[JsonProperty("is-inter-city")]
		public bool? IsInterCity {get;set;}

		[JsonProperty("is-office")]
		public bool? IsOffice {get;set;}

		[JsonProperty("porch")]
		public string Porch {get;set;}

		[JsonProperty("porch-count")]
		public string PorchCount { get; set; }

		[JsonProperty("street-name")]
		public string StreetName {get;set;}

		public PCSetPhoneAddress () : base()
		{
		}

		public PCSetPhoneAddress(string json) : base(json)
		{
		}
	}
}
