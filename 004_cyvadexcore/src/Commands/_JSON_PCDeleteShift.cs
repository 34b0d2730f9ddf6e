/*
 * Command asking to delete a shift by its id, with an optional force flag.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-delete-shift", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCDeleteShift : BaseCommand {
		/// <summary>Ид смены
		/// </summary>
		private string sShiftId;
		[JsonProperty("shift-id")] public string ShiftId { get {return sShiftId;} set {sShiftId = value;} }

		/// <summary>Не проверять что есть график
		/// если = истина
		/// </summary>
		private Nullable<bool> bForce;
		/// <summary>
		/// Nullable, so a command that never set force holds null rather than false; reading .Value
		/// while it is null throws InvalidOperationException.
		/// </summary>
		[JsonProperty("force")] public Nullable<bool> Force { get {return bForce;} set {bForce = value;} }

		public _JSON_PCDeleteShift () {}
		public _JSON_PCDeleteShift (string json) :base (json) {}
	}
}
