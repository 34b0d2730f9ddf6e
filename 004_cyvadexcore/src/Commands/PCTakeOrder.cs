/*
 * Command bundling the caller's phones, pickup and destination addresses with optional extra
 * stops, tariff and service ids, timing, cost and vehicle preferences for JSON transfer. The order
 * time is stored as a nullable DateTime and is serialized only as text through OrderTimeString. A
 * static LastTime, outside serialization, records when the parameterless constructor last ran and
 * is shared by all instances.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-take-order", MemberSerialization = MemberSerialization.OptIn)]
	public class PCTakeOrder : BaseCommand
	{
		[JsonProperty("id-service-level")]
		public string IdServiceLevel { set; get; }

		[JsonProperty("client-tariff-id")]
		public string ClientTariffId { set; get; }

		[JsonProperty("phone")]
		public PhoneNumber Phone { set; get; }

		[JsonProperty("phone-reply")]
		public PhoneNumber PhoneReply { set; get; }

		[JsonProperty("tariff-id")]
		public string TariffId { set; get; }

		[JsonProperty("address-from")]
		public PhoneAddress AddressFrom { set; get; }

		[JsonProperty("address-to")]
		public PhoneAddress AddressTo { set; get; }

		/// <summary>
		/// Extra destinations beyond AddressTo; this stays null when the JSON omits the key.
		/// </summary>
		[JsonProperty("address-to-ext")]
		public PhoneAddress[] AddressToExt { set; get; }

		[JsonProperty("order-time-type-id")]
		public EnumOrderTimeType OrderTimeType { set; get; }

		/// <summary>
		/// The setter writes through to OrderTime, so deserializing this key fills OrderTime;
		/// reading converts OrderTime back to text.
		/// </summary>
		[JsonProperty("order-time")]
		public string OrderTimeString { 
            set { OrderTime = string_to_datetime_nullable(value); }
            get { return datetime_to_string(OrderTime); }
        }

		/// <summary>
		/// Not serialized directly under opt-in; set it here or through OrderTimeString.
		/// </summary>
		public DateTime? OrderTime { set; get; }

		[JsonProperty("order-info")]
		public string OrderInfo { set; get; }

		[JsonProperty("service-id")]
		public string ServiceId { set; get; }

		[JsonProperty("pay-sum")]
		public decimal? PaySum { set; get; }

		[JsonProperty("trip-cost-calculation-result")]
		public TripCostCalculationResult TripCostCalculationResult { set; get; }

		[JsonProperty("distance")]
		public decimal? Distance { set; get; }

		[JsonProperty("no-sell")]
		public bool? NoSell { set; get; }

		[JsonProperty("phone-reply-alternative")]
		public PhoneNumber PhoneReplyAlternative { set; get; }

		[JsonProperty("is-inter-city")]
		public bool? IsInterCity { set; get; }

		/// <summary>
		/// This is a float, unlike the decimal PaySum and Distance, so this sum is subject to
		/// binary rounding.
		/// </summary>
		[JsonProperty("client-transfer-sum")]
		public float? ClientTransferSum { set; get; }

		[JsonProperty("phone-prefix")]
		public string PhonePrefix { set; get; }

		[JsonProperty("car-class-id")]
		public long? CarClassId { set; get; }

		[JsonProperty("office-call-id")]
		public string OfficeCallId { set; get; }

		[JsonProperty("city-id")]
		public string CityId { set; get; }

		[JsonProperty("is-bad-story")]
		public bool? IsBadStory { set; get; }

		[JsonProperty("contractor-tariff-id")]
		public string ContractorTariffId { set; get; }

		[JsonProperty("car-kind-id")]
		public string CarKindId { set; get; }

		[JsonProperty("only-woman")]
		public bool? OnlyWoman { set; get; }

		[JsonProperty("phone-name-id")]
		public string PhoneNameId { set; get; }

		[JsonProperty("id-contractor")]
		public string IdContractor { set; get; }

		[JsonProperty("id-office-phone")]
		public long? IdOfficePhone { set; get; }

		[JsonProperty("add-services")]
		public AdditionalServiceWithNumber[] AdditionalServicesWithNumbers { get; set; }

		[JsonProperty("contractor-card-id")]
		public string ContractorCardId { get; set; }
		
        /// <summary>
        /// Static and unattributed: shared by every PCTakeOrder and never sent in JSON. Only the
        /// parameterless constructor updates it, so building from JSON leaves it unchanged.
        /// </summary>
        public static DateTime LastTime { get; set; }
        	
		public PCTakeOrder () : base()
		{
            // Stores local clock time at this construction, overwriting the previous value.
            LastTime = DateTime.Now;
		}
		
		public PCTakeOrder (string json) : base(json)
		{
		}
	}
}
