/*
 * Command asking for a driver's shift schedule, keyed by driver id and organization id. Both start
 * as null and are the only members of this class marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-driver-shift-schedule", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetDriverShiftSchedule : BaseCommand {
		/// <summary>Ид сотрудника (водителя)
		/// </summary>
		private string sDriverId;
		[JsonProperty("driver-id")] public string DriverId { get {return sDriverId;} set {sDriverId = value;} }

		/// <summary>Ид организации
		/// </summary>
		private string sOrganizationId;
		[JsonProperty("organization-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		public _JSON_PCGetDriverShiftSchedule () {}
		public _JSON_PCGetDriverShiftSchedule (string json) :base (json) {}
	}
}
