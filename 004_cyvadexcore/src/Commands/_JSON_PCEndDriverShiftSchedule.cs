/*
 * Counterpart of _JSON_PCBeginDriverShiftSchedule, with the same driver and shift ids under the
 * same keys. The two are told apart only by the JsonObject Id "pc-end-driver-shift-schedule".
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-end-driver-shift-schedule", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCEndDriverShiftSchedule : BaseCommand {
		/// <summary>Ид сотрудника (водителя)
		/// </summary>
		private string sDriverId;
		[JsonProperty("driver-id")] public string DriverId { get {return sDriverId;} set {sDriverId = value;} }

		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCEndDriverShiftSchedule () {}
		public _JSON_PCEndDriverShiftSchedule (string json) :base (json) {}
	}
}
