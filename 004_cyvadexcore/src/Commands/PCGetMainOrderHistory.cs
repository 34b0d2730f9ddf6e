/*
 * Command holding an order id and a branch id under "order-id" and "organization-id". These are
 * its only members marked for JSON, and both stay null until they are assigned.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-main-order-history", MemberSerialization = MemberSerialization.OptIn)]
	public class PCGetMainOrderHistory : BaseCommand {
		/// <summary>Ид заказа
		/// </summary>
		private string sOrderId;
		[JsonProperty("order-id")] public string OrderId { get {return sOrderId;} set {sOrderId = value;} }

		/// <summary>Ид филиала
		/// </summary>
		private string sOrganizationId;
		[JsonProperty("organization-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		public PCGetMainOrderHistory () {}
		public PCGetMainOrderHistory (string json) :base (json) {}
	}
}
