/*
 * Command asking for a staff member's account, carrying only the staff id under "staff-id"; the id
 * stays null until it is assigned.
 */
using cyvadex.core.Enums;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-staff-account", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetStaffAccount : BaseCommand {
		/// <summary>Ид сотрудника
		/// </summary>
		private string sStaffId;
		[JsonProperty("staff-id")] public string StaffId { get {return sStaffId;} set {sStaffId = value;} }

		public _JSON_PCGetStaffAccount () {}
		public _JSON_PCGetStaffAccount (string json) :base (json) {}
	}
}
