/*
 * Command to lock an order by its id, with the kind of lock taken from EnumOrderLockType.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-lock-order", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCLockOrder : BaseCommand {
		/// <summary>Ид заказа
		/// </summary>
		private string sOrderId;
		[JsonProperty("order-id")] public string OrderId { get {return sOrderId;} set {sOrderId = value;} }

		/// <summary>
		/// Defaults to None, so a command that never sets the lock type carries None rather than
		/// any other kind.
		/// </summary>
		private EnumOrderLockType etOrderLockType = EnumOrderLockType.None;
		[JsonProperty("lock-type")] public EnumOrderLockType OrderLockType { get { return etOrderLockType;} set {etOrderLockType = value;} }

		public _JSON_PCLockOrder () {}
		public _JSON_PCLockOrder (string json) :base (json) {}
	}
}
