/*
 * Command asking for the cost of one shift, identified by the shift id under "shift-id", which is
 * its only member marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-shift-cost", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetShiftCost : BaseCommand {
		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCGetShiftCost () {}
		public _JSON_PCGetShiftCost (string json) :base (json) {}
	}
}
