/*
 * Query command for staff rents, with a staff id, a car id, a rent id and a nullable date as its
 * fields.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-staff-rent", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetStaffRent : BaseCommand {
		/// <summary>Ид сотрудника
		/// </summary>
		private string sStaffId;
		[JsonProperty("staff-id")] public string StaffId { get {return sStaffId;} set {sStaffId = value;} }

		/// <summary>Ид машины
		/// </summary>
		private string sCarId;
		[JsonProperty("car-id")] public string CarId { get {return sCarId;} set {sCarId = value;} }

		/// <summary>Дата
		/// </summary>
		private DateTime? dtDate;
		/// <summary>
		/// Not serialized. JSON uses DateString under "dt", which formats dtDate with
		/// datetime_to_string and parses into it with string_to_datetime_nullable. Date and
		/// DateString therefore read and write the same field.
		/// </summary>
		public DateTime? Date { get {return dtDate;} set {dtDate = value;} }
		[JsonProperty("dt")] public string DateString { get {return BaseCommand.datetime_to_string (dtDate);} set {dtDate = BaseCommand.string_to_datetime_nullable (value);} }

		/// <summary>Ид аренды
		/// </summary>
		private string sRentId;
		[JsonProperty("rent-id")] public string RentId { get {return sRentId;} set {sRentId = value;} }

		public _JSON_PCGetStaffRent () {}
		public _JSON_PCGetStaffRent (string json) :base (json) {}
	}
}
