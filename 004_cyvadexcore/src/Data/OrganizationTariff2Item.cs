/*
 * Describes one tariff item available to an organization, with its name, admin flag, display order
 * and pay unit, all mapped to JSON. CopyOf and Clone give a field-by-field copy, and ToString
 * shows the tariff name.
 */
namespace cyvadex.core.Data
{
	/// <summary>
	/// Класс описывает доступный тариф из организации
	/// </summary>
	[Newtonsoft.Json.JsonObject(Id = "org-tariff2-item", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class OrganizationTariff2Item : BaseObject
	{
		[Newtonsoft.Json.JsonProperty("id-org-tariff-item")]
		public string TariffId { get; set; }
		[Newtonsoft.Json.JsonProperty("org-tariff-item-name")]
		public string TariffName { get; set; }
		[Newtonsoft.Json.JsonProperty("is-admin")]
		public bool IsAdmin { get; set; }
		/// <summary>
		/// Starts at int.MaxValue, so an item whose JSON lacks "display-order" compares above any
		/// ordered item.
		/// </summary>
		private int _displayOrder = int.MaxValue;
		[Newtonsoft.Json.JsonProperty("display-order")]
		public int DisplayOrder { get { return _displayOrder; } set { _displayOrder = value; } }
		[Newtonsoft.Json.JsonProperty("pay-unit")]
		public string PayUnit { get; set; }

        public OrganizationTariff2Item(){}
        public OrganizationTariff2Item(string json) : base(json){}

        /// <summary>
        /// An overload, not an override: a call made through a BaseObject reference reaches the
        /// base version instead of this one.
        /// </summary>
        public void CopyOf(OrganizationTariff2Item _stTariff)
        {
            base.CopyOf(_stTariff);
            TariffId = _stTariff.TariffId;
            TariffName = _stTariff.TariffName;
            IsAdmin = _stTariff.IsAdmin;
            DisplayOrder = _stTariff.DisplayOrder;
			 PayUnit = _stTariff.PayUnit;
        }

        public OrganizationTariff2Item Clone()
        {
            var clone = new OrganizationTariff2Item();
            clone.CopyOf(this);
            return clone;
        }

        public override string ToString()
        {
            return TariffName;
        }
    }
}
