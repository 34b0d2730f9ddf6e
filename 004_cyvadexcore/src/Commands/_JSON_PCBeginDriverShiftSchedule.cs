/*
 * Command that names a driver and a shift by id under "driver-id" and "shift-id". It has the same
 * members and keys as _JSON_PCEndDriverShiftSchedule and differs only in its JsonObject Id.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-begin-driver-shift-schedule", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCBeginDriverShiftSchedule : BaseCommand {
		/// <summary>Ид сотрудника (водителя)
		/// </summary>
		private string sDriverId;
		[JsonProperty("driver-id")] public string DriverId { get {return sDriverId;} set {sDriverId = value;} }

		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		public _JSON_PCBeginDriverShiftSchedule () {}
		public _JSON_PCBeginDriverShiftSchedule (string json) :base (json) {}
	}
}
