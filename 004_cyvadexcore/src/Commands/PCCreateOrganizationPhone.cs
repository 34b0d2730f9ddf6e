/*
 * Command object that carries one branch phone record in JSON under "organization-phone"; because
 * of OptIn, only members marked JsonProperty go into or come out of its JSON.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-create-organization-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class PCCreateOrganizationPhone : BaseCommand {
		/// <summary>данные телефона филиала
		/// </summary>
		private _ST_OrganizationPhone stOrganizationPhone;
		[JsonProperty("organization-phone")] public _ST_OrganizationPhone OrganizationPhone { get {return stOrganizationPhone;} set {stOrganizationPhone = value;} }

		/// <summary>
		/// Both constructors set ResultType to String, and the JSON constructor does so after
		/// base(json) has finished, so any value the base gave it is replaced.
		/// </summary>
		public PCCreateOrganizationPhone () {ResultType = Enums.EnumCommandResultType.String;}
		public PCCreateOrganizationPhone (string json) :base (json) {ResultType = Enums.EnumCommandResultType.String;}
	}
}
