/*
 * Command describing a staff rent: the staff id, the car id and nullable begin and end dates. The
 * dates live in DateTime? fields, and only their string wrappers carry JsonProperty. JSON
 * therefore sees "begin-dt" and "end-dt" as text, which BaseCommand helpers format and parse.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-begin-staff-rent", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCBeginStaffRent : BaseCommand {
		/// <summary>Ид сотрудника
		/// </summary>
		private string sStaffId;
		[JsonProperty("staff-id")] public string StaffId { get {return sStaffId;} set {sStaffId = value;} }

		/// <summary>Дата начала аренды
		/// </summary>
		private DateTime? dtBeginDate;
		/// <summary>
		/// Not serialized under OptIn. It shares dtBeginDate with BeginDateString, so setting
		/// either one changes what the other returns.
		/// </summary>
		public DateTime? BeginDate { get {return dtBeginDate;} set {dtBeginDate = value;} }
		[JsonProperty("begin-dt")] public string BeginDateString { get {return BaseCommand.datetime_to_string (dtBeginDate);} set {dtBeginDate = BaseCommand.string_to_datetime_nullable (value);} }

		/// <summary>Дата окончания аренды
		/// </summary>
		private DateTime? dtEndDate;
		public DateTime? EndDate { get {return dtEndDate;} set {dtEndDate = value;} }
		/// <summary>
		/// Pairs with EndDate the same way: the setter stores the result of
		/// string_to_datetime_nullable directly into dtEndDate, which EndDate then returns.
		/// </summary>
		[JsonProperty("end-dt")] public string EndDateString { get {return BaseCommand.datetime_to_string (dtEndDate);} set {dtEndDate = BaseCommand.string_to_datetime_nullable (value);} }

		/// <summary>Ид машины
		/// </summary>
		private string sCarId;
		[JsonProperty("car-id")] public string CarId { get {return sCarId;} set {sCarId = value;} }

		public _JSON_PCBeginStaffRent () {ResultType = EnumCommandResultType.String;}
		public _JSON_PCBeginStaffRent (string json) :base (json) {ResultType = EnumCommandResultType.String;}
	}
}
