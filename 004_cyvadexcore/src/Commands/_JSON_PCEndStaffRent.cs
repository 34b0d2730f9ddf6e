/*
 * Command to end a staff rent: the rent id plus a nullable end date.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-end-staff-rent", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCEndStaffRent : BaseCommand {
		/// <summary>Дата окончания аренды
		/// </summary>
		private DateTime? dtEndDate;
		/// <summary>
		/// This plain accessor has no JsonProperty, so under OptIn JSON reaches dtEndDate only
		/// through EndDateString, which formats and parses it with BaseCommand helpers. Both
		/// properties read and write the same field.
		/// </summary>
		public DateTime? EndDate { get {return dtEndDate;} set {dtEndDate = value;} }
		[JsonProperty("end-dt")] public string EndDateString { get {return BaseCommand.datetime_to_string (dtEndDate);} set {dtEndDate = BaseCommand.string_to_datetime_nullable (value);} }

		/// <summary>Ид аренды
		/// </summary>
		private string sRentId;
		[JsonProperty("rent-id")] public string RentId { get {return sRentId;} set {sRentId = value;} }

		public _JSON_PCEndStaffRent () {}
		public _JSON_PCEndStaffRent (string json) :base (json) {}
	}
}
