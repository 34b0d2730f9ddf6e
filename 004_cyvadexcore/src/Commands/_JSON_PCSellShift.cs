/*
 * Command to sell a shift to a driver, with a driver id, a shift id, a nullable shift date and a
 * helper property that resolves the driver.
 */
using System;
using cyvadex.core.Enums;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-sell-shift", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSellShift : BaseCommand {
		/// <summary>Сотрудник (водитель)
		/// </summary>
		public Staff Driver { get { return ListStaff.Get().Find(DriverId); } }
		/// <summary>Ид сотрудника (водителя)
		/// </summary>
		private string sDriverId;
		[JsonProperty("driver-id")] public string DriverId { get {return sDriverId;} set {sDriverId = value;} }

		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		/// <summary>Дата смены
		/// </summary>
		private DateTime? dtDate;
		/// <summary>
		/// Serialized only through DateString under "shift-dt", which shares dtDate with this
		/// property.
		/// </summary>
		public DateTime? Date { get {return dtDate;} set {dtDate = value;} }
		[JsonProperty("shift-dt")] public string DateString { get {return BaseCommand.datetime_to_string (dtDate);} set {dtDate = BaseCommand.string_to_datetime_nullable (value);} }

		public _JSON_PCSellShift () {}
		public _JSON_PCSellShift (string json) :base (json) {}
	}
}
