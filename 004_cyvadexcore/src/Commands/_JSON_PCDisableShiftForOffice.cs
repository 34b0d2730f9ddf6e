/*
 * Command to disable a shift for an office, carrying both ids and an optional force flag. It
 * mirrors _JSON_PCEnableShiftForOffice but adds "force".
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-disable-shift-for-office", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCDisableShiftForOffice : BaseCommand {
		/// <summary>Ид офиса
		/// </summary>
		private string sOfficeId;
		[JsonProperty("office-id")] public string OfficeId { get {return sOfficeId;} set {sOfficeId = value;} }

		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		/// <summary>Если истина, то контроль не выполняется
		/// </summary>
		private Nullable<bool> bForce;
		/// <summary>
		/// Stays null when it is not supplied, which is a different state from an explicit false.
		/// Reading .Value while it is null throws, so callers need HasValue or GetValueOrDefault.
		/// </summary>
		[JsonProperty("force")] public Nullable<bool> Force { get {return bForce;} set {bForce = value;} }

		public _JSON_PCDisableShiftForOffice () {}
		public _JSON_PCDisableShiftForOffice (string json) :base (json) {}
	}
}
