/*
 * Represents the tariff item chosen for an organization, reusing every field of an allowable item.
 * It re-exposes TariffId and Level under different JSON names while storing them in the base
 * properties, and adds slots for the chosen item and the allowed levels, which nothing in this
 * class fills.
 */
using System.Collections.Generic;

namespace cyvadex.core.Data
{
	/// <summary>
	/// Класс описывает выбранный тариф из организации
	/// </summary>
	[Newtonsoft.Json.JsonObject(Id = "org-tariff2", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class OrganizationTariff2 : OrganizationTariff2AllowableItem
	{
		public OrganizationTariff2()
		{
		}

		public OrganizationTariff2(string json) : base(json)
		{
		}

		[Newtonsoft.Json.JsonProperty("id-organization")]
		public string OrganizationId { get; set; }

		[Newtonsoft.Json.JsonProperty("id-organization-tariff-item")]
		public new string TariffId
		{
			get { return base.TariffId; }
			set { base.TariffId = value; }
		}

		[Newtonsoft.Json.JsonProperty("organization-tariff-item-lvl")]
		public new int Level
		{
			get { return base.Level; }
			set { base.Level = value; }
		}

		public OrganizationTariff2AllowableItem Tariff { get; set; }
		public List<OrganizationTariff2AllowableItem> AllowableLevels { get; set; }
	}
}
