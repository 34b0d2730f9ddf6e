/*
 * Command to enable a shift for an office, holding the office id and the shift id under
 * "office-id" and "shift-id". Unlike the disable command, it carries no force flag.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-enable-shift-for-office", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCEnableShiftForOffice : BaseCommand {
		/// <summary>Ид офиса
		/// </summary>
		private string sOfficeId;
		[JsonProperty("office-id")] public string OfficeId { get {return sOfficeId;} set {sOfficeId = value;} }

		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCEnableShiftForOffice () {}
		public _JSON_PCEnableShiftForOffice (string json) :base (json) {}
	}
}
