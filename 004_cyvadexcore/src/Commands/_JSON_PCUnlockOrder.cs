/*
 * Command to unlock an order, carrying only the order id under "order-id"; unlike
 * _JSON_PCLockOrder, it has no lock type.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-unlock-order", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCUnlockOrder : BaseCommand {
		/// <summary>Ид заказа
		/// </summary>
		private string sOrderId;
		[JsonProperty("order-id")] public string OrderId { get {return sOrderId;} set {sOrderId = value;} }

		public _JSON_PCUnlockOrder () {}
		public _JSON_PCUnlockOrder (string json) :base (json) {}
	}
}
