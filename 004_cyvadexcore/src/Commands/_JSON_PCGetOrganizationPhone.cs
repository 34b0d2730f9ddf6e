/*
 * Command asking for a branch's phones, identified only by the branch id under "organization-id";
 * nothing else in this class is marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-organization-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetOrganizationPhone : BaseCommand {
		/// <summary>Ид филиала
		/// </summary>
		private string sOrganizationId;
		[JsonProperty("organization-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		public _JSON_PCGetOrganizationPhone () {}
		public _JSON_PCGetOrganizationPhone (string json) :base (json) {}
	}
}
