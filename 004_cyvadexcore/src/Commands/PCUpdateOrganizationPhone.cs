/*
 * Command carrying the full branch phone record to update under "organization-phone". Its shape
 * matches PCCreateOrganizationPhone, and both constructors set ResultType to String.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-update-organization-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class PCUpdateOrganizationPhone : BaseCommand {
		/// <summary>данные телефона филиала
		/// </summary>
		private _ST_OrganizationPhone stOrganizationPhone;
		[JsonProperty("organization-phone")] public _ST_OrganizationPhone OrganizationPhone { get {return stOrganizationPhone;} set {stOrganizationPhone = value;} }

		/// <summary>
		/// In the JSON constructor ResultType is assigned after base(json) completes, so whatever
		/// the base set for it is overwritten.
		/// </summary>
		public PCUpdateOrganizationPhone () {ResultType = Enums.EnumCommandResultType.String;}
		public PCUpdateOrganizationPhone (string json) :base (json) {ResultType = Enums.EnumCommandResultType.String;}
	}
}
