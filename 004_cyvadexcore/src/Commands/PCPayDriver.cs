/*
 * Command for a transfer to a driver account: the target account id, the transaction type id, the
 * amount and a note. Each is an auto-property mapped to its own JSON key.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-cmd-pay-driver", MemberSerialization = MemberSerialization.OptIn)]
	public class PCPayDriver : BaseCommand {
		/// <summary>идентификатор счета водителя
		/// </summary>
		[JsonProperty("driver-account-id")] public string DriverAccountId { get; set; }

		/// <summary>ид. типа транзакции
		/// </summary>
		[JsonProperty("pay-type-id")] public long PayTypeId { get; set; }

		/// <summary>сумма перевода
		/// </summary>
		[JsonProperty("pay-sum")] public decimal PaySum { get; set; }

		/// <summary>примечание
		/// </summary>
		[JsonProperty("pay-text")] public string PayText { get; set; }

		public PCPayDriver() { }
		public PCPayDriver(string json) : base(json) { }
	}
}
