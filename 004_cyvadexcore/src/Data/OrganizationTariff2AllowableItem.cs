/*
 * Describes one level of an organization's tariff item with its fee and optional percent, minimum,
 * maximum and fixed costs, mapped to JSON names. The cost fields are nullable so a missing value
 * stays distinct from zero, while Fee defaults to 0.
 */
namespace cyvadex.core.Data
{
	/// <summary>
	/// Класс доступных уровней тарифов организации
	/// </summary>
	[Newtonsoft.Json.JsonObject("org-tariff2-item-cost", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class OrganizationTariff2AllowableItem : BaseObject
	{
		[Newtonsoft.Json.JsonProperty("org-tariff-item-name")]
		public string TariffName { get; set; }
		[Newtonsoft.Json.JsonProperty("id-org-tariff-item")]
		public string TariffId { get; set; }
		[Newtonsoft.Json.JsonProperty("org-tariff-item-lvl")]
		public int Level { get; set; }
		[Newtonsoft.Json.JsonProperty("id-country")]
		public string CountryId { get; set; }
		[Newtonsoft.Json.JsonProperty("fee")]
		public double Fee { get; set; }
		[Newtonsoft.Json.JsonProperty("percent-cost")]
		public double? PercentCost { get; set; }
		[Newtonsoft.Json.JsonProperty("min-cost")]
		public double? MinCost { get; set; }
		[Newtonsoft.Json.JsonProperty("max-cost")]
		public double? MaxCost { get; set; }
		[Newtonsoft.Json.JsonProperty("fix-cost")]
		public double? FixCost { get; set; }
		/// <summary>
		/// IsAdmin, DisplayOrder and PayUnit carry no JSON name attribute, unlike the fields above.
		/// </summary>
		public bool IsAdmin { get; set; }
		/// <summary>
		/// Defaults to int.MaxValue, so an item given no order compares above any that has one.
		/// </summary>
		private int _displayOrder = int.MaxValue;
		public int DisplayOrder { get { return _displayOrder; } set { _displayOrder = value;} }
		public string PayUnit { get; set; }

        public OrganizationTariff2AllowableItem() { }
        public OrganizationTariff2AllowableItem(string json) : base(json)
        {
        }
    }
}
