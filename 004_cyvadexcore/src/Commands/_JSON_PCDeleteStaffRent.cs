/*
 * Command that identifies a staff rent to delete by its id alone, under "rent-id"; nothing else in
 * this class is marked for JSON.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-delete-staff-rent", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCDeleteStaffRent : BaseCommand {
		/// <summary>Ид аренды
		/// </summary>
		private string sRentId;
		[JsonProperty("rent-id")] public string RentId { get {return sRentId;} set {sRentId = value;} }

		public _JSON_PCDeleteStaffRent () {}
		public _JSON_PCDeleteStaffRent (string json) :base (json) {}
	}
}
