/*
 * Command to cancel a shift sale, identified by the sale's id.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-unsell-shift", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCUnsellShift : BaseCommand {
		/// <summary>идентификатор продования удаляемой смены
		/// </summary>
		private string sShiftId;
		/// <summary>
		/// The JSON key is "sell-shift-id" even though the property is named ShiftId, so a
		/// "shift-id" key in incoming JSON would not be bound here.
		/// </summary>
		[JsonProperty("sell-shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCUnsellShift () {}
		public _JSON_PCUnsellShift (string json) :base (json) {}
	}
}
