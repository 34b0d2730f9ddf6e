/*
 * Command asking for the week days of one shift, identified by the shift id under "shift-id",
 * which is its only member marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-shift-week-days", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetShiftWeekDays : BaseCommand {
		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCGetShiftWeekDays () {}
		public _JSON_PCGetShiftWeekDays (string json) :base (json) {}
	}
}
