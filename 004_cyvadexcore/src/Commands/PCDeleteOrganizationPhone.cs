/*
 * Command that holds only the id of a branch phone to delete, under "organization-phone-id"; under
 * OptIn nothing else in this class is marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-delete-organization-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class PCDeleteOrganizationPhone : BaseCommand {
		/// <summary>Ид телефона филиала
		/// </summary>
		private string sOrganizationPhoneId;
		[JsonProperty("organization-phone-id")] public string OrganizationPhoneId { get {return sOrganizationPhoneId;} set {sOrganizationPhoneId = value;} }

		public PCDeleteOrganizationPhone () {}
		public PCDeleteOrganizationPhone (string json) :base (json) {}
	}
}
