/*
 * Command for a targeted distribution to a branch's drivers and staff. It carries filter fields
 * (messaging type, driver state, driver office, device profile, pause flag, staff state, call
 * office, contractor flag, order count and period). It also carries the message itself (text,
 * signature and delay) and a count-only switch. Its message fields use the same keys as
 * _JSON_PCSendBroadcastSMS, and both constructors set ResultType to Long.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-set-distribution", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSetDistribution : BaseCommand {
		/// <summary>ид. организации
		/// </summary>
		private string sOrganizationId;
		/// <summary>
		/// Uses the short "org-id" key, like the broadcast command.
		/// </summary>
		[JsonProperty("org-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		/// <summary>тип рассылки
		/// </summary>
		private int iMessagingType;
		/// <summary>
		/// These plain ints always hold a value, 0 when unset, whereas the Nullable&lt;int&gt;
		/// filters below can be null to mark a filter as absent.
		/// </summary>
		[JsonProperty("messaging-type")] public int MessagingType { get {return iMessagingType;} set {iMessagingType = value;} }

		/// <summary>состояние водителей
		/// </summary>
		private int iDriverState;
		[JsonProperty("driver-state")] public int DriverState { get {return iDriverState;} set {iDriverState = value;} }

		/// <summary>ид офиса для водителей
		/// </summary>
		private string sDriverOfficeId;
		[JsonProperty("driver-office-id")] public string DriverOfficeId { get {return sDriverOfficeId;} set {sDriverOfficeId = value;} }

		/// <summary>состояние профиля устройства водителей
		/// </summary>
		private Nullable<int> iWithDeviceProfile;
		/// <summary>
		/// Bound to "with-pda-profile" even though the property is named WithDeviceProfile, so
		/// incoming JSON must use that key.
		/// </summary>
		[JsonProperty("with-pda-profile")] public Nullable<int> WithDeviceProfile { get {return iWithDeviceProfile;} set {iWithDeviceProfile = value;} }

		/// <summary>Флаг, что водитель приостановил свою работу
		/// </summary>
		private Nullable<int> iPauseInWorking;
		[JsonProperty("pause-in-working")] public Nullable<int> PauseInWorking { get {return iPauseInWorking;} set {iPauseInWorking = value;} }

		/// <summary>состояние сотрудников
		/// </summary>
		private int iStaffState;
		[JsonProperty("staff-state")] public int StaffState { get {return iStaffState;} set {iStaffState = value;} }

		/// <summary>ид. оффиса
		/// </summary>
		private string sOfficeCallId;
		[JsonProperty("office-call-id")] public string OfficeCallId { get {return sOfficeCallId;} set {sOfficeCallId = value;} }

		/// <summary>
		/// An int auto-property that defaults to 0, under "without-contractor".
		/// </summary>
		[JsonProperty("without-contractor")] public int WithoutContractor { set; get; }

		/// <summary>количество заказов
		/// </summary>
		private Nullable<int> iOrderCount;
		/// <summary>
		/// OrderCount and Period are nullable, so null means "not given" rather than zero.
		/// </summary>
		[JsonProperty("order-count")] public Nullable<int> OrderCount { get {return iOrderCount;} set {iOrderCount = value;} }

		/// <summary>период
		/// </summary>
		private Nullable<int> iPeriod;
		[JsonProperty("period")] public Nullable<int> Period { get {return iPeriod;} set {iPeriod = value;} }

		/// <summary>текст сообщения
		/// </summary>
		private string sText;
		[JsonProperty("text")] public string Text { get {return sText;} set {sText = value;} }

		/// <summary>сигнатура
		/// </summary>
		private string sSmsSignature;
		[JsonProperty("signature")] public string SmsSignature { get {return sSmsSignature;} set {sSmsSignature = value;} }

		/// <summary>задержка перед отправкой
		/// </summary>
		private Nullable<long> dDelay;
		[JsonProperty("delay")] public Nullable<long> Delay { get {return dDelay;} set {dDelay = value;} }
		/// <summary>
		/// The same "only-count" switch as in the broadcast command, here as an auto-property; it
		/// is null when unset.
		/// </summary>
		[JsonProperty("only-count")] public Nullable<bool> OnlyCount { get; set;}

		/// <summary>
		/// The Long result type is set in both constructors, and in the second one after base(json)
		/// has run.
		/// </summary>
		public _JSON_PCSetDistribution () {ResultType = EnumCommandResultType.Long;}
		public _JSON_PCSetDistribution (string json) :base (json) {ResultType = EnumCommandResultType.Long;}
	}
}
