/*
 * Command for a mass SMS send within a branch: the messaging type, a phone list, the text, a
 * signature, an optional delay and a count-only switch. Both constructors set ResultType to Long.
 * The JSON constructor does this after base(json), so that value always wins.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-send-broadcast-sms", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSendBroadcastSMS : BaseCommand {
		/// <summary>ид. организации
		/// </summary>
		private string sOrganizationId;
		/// <summary>
		/// Serialized as "org-id", not as the "organization-id" key that other commands in this set
		/// use, so JSON built for those commands would not fill this field.
		/// </summary>
		[JsonProperty("org-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		/// <summary>тип рассылки
		/// </summary>
		private int iMessagingType;
		[JsonProperty("messaging-type")] public int MessagingType { get {return iMessagingType;} set {iMessagingType = value;} }

		/// <summary>массив телефонов для рассылки
		/// </summary>
		private string[] sPhonesList;
		/// <summary>
		/// The array stays null until it is assigned, so an empty list and a missing list are two
		/// distinct values.
		/// </summary>
		[JsonProperty("phones-list")] public string[] PhonesList { get {return sPhonesList;} set {sPhonesList = value;} }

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
		/// <summary>
		/// Nullable, so a delay that is never given is held as null rather than 0.
		/// </summary>
		[JsonProperty("delay")] public Nullable<long> Delay { get {return dDelay;} set {dDelay = value;} }

		/// <summary>если истина, то только подсчёт количества рассылки
		/// </summary>
		private Nullable<bool> bOnlyCount;
		/// <summary>
		/// Null when unset, so any code reading .Value has to check HasValue first.
		/// </summary>
		[JsonProperty("only-count")] public Nullable<bool> OnlyCount { get {return bOnlyCount;} set {bOnlyCount = value;} }

		public _JSON_PCSendBroadcastSMS () {ResultType = EnumCommandResultType.Long;}
		public _JSON_PCSendBroadcastSMS (string json) :base (json) {ResultType = EnumCommandResultType.Long;}
	}
}
