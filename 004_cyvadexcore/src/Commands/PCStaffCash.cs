/*
 * Command for a cash operation on a staff member: the staff id, the transaction type id, an amount
 * and a note. Each is kept in a private field behind a JsonProperty wrapper.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-staff-cash", MemberSerialization = MemberSerialization.OptIn)]
	public class PCStaffCash : BaseCommand {
		/// <summary>иденитификатор сотрудника
		/// </summary>
		private string sStaffId = "";
		[JsonProperty("staff-id")] public string StaffId { get {return sStaffId;} set {sStaffId = value;} }

		/// <summary>ид. типа транзакции
		/// </summary>
		private long iPayTypeId = 0;
		[JsonProperty("pay-type-id")] public long PayTypeId { get {return iPayTypeId;} set {iPayTypeId = value;} }

		/// <summary>сумма
		/// </summary>
		private double fPaySum = 0.0;
		[JsonProperty("pay-sum")] public double PaySum { get {return fPaySum;} set {fPaySum = value;} }

		/// <summary>примечание
		/// </summary>
		private string sPayText;
		[JsonProperty("pay-text")] public string PayText { get {return sPayText;} set {sPayText = value;} }

		public PCStaffCash () {}
		public PCStaffCash (string json) :base (json) {}
	}
}
