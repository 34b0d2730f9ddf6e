/*
 * Defines request commands, with JSON ids starting "pc-", as classes derived from BaseCommand.
 * Each class has a JsonObject Id naming its command and uses opt-in serialization, so only members
 * marked JsonProperty appear in the JSON. Every class offers an empty constructor for building a
 * command in code and a string constructor that hands raw JSON to BaseCommand. Some classes then
 * set the expected ResultType, or override authentication and timeout.
 */
using System;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using Newtonsoft.Json;
namespace cyvadex.core.Commands
{
	/// <summary>
	/// Close-demand request carrying the demand id, free-text comments, an optional client bonus
	/// sum and a phone id.
	/// </summary>
	[JsonObject(Id = "pc-close-demand", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCCloseDemand : BaseCommand
	{
		/// <summary>
		/// Starts as an empty string rather than null, so a command built with the empty
		/// constructor reads back "" until an id is set.
		/// </summary>
		string sDemandId = "";
		[JsonProperty(PropertyName = "demand-id")]
		public string DemandId
		{
			get { return sDemandId; }
			set { sDemandId = value; }
		}
		string sComments;
		[JsonProperty(PropertyName = "comments")]
		public string Comments
		{
			get { return sComments; }
			set { sComments = value; }
		}
		/// <summary>
		/// Nullable, so a bonus that was never set stays distinct from a bonus of zero.
		/// </summary>
		decimal? dClientBonusSum;
		[JsonProperty(PropertyName = "client-bonus-sum")]
		public decimal? ClientBonusSum
		{
			get { return dClientBonusSum; }
			set { dClientBonusSum = value; }
		}
		string sPhoneId;
		[JsonProperty(PropertyName = "phone-id")]
		public string PhoneId
		{
			get { return sPhoneId; }
			set { sPhoneId = value; }
		}
		/// <summary>
		/// The string constructor passes raw JSON to BaseCommand, which decides how it fills these
		/// properties.
		/// </summary>
		public _JSON_PCCloseDemand() : base() { }
		public _JSON_PCCloseDemand(string json) : base(json) { }
	}

	/// <summary>
	/// Confirm-demand request with two optional fine sums: one placed beside a driver id, the other
	/// beside a staff id.
	/// </summary>
	[JsonObject(Id = "pc-confirm-demand", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCConfirmDemand : BaseCommand
	{
		string sDemandId = "";
		[JsonProperty(PropertyName = "demand-id")]
		public string DemandId
		{
			get { return sDemandId; }
			set { sDemandId = value; }
		}
		string sComments;
		[JsonProperty(PropertyName = "comments")]
		public string Comments
		{
			get { return sComments; }
			set { sComments = value; }
		}
		/// <summary>
		/// Null leaves the sum unset, which is distinct from a sum of 0.
		/// </summary>
		decimal? dDriverFineSum;
		[JsonProperty(PropertyName = "driver-fine-sum")]
		public decimal? DriverFineSum
		{
			get { return dDriverFineSum; }
			set { dDriverFineSum = value; }
		}
		string sDriverId;
		[JsonProperty(PropertyName = "driver-id")]
		public string DriverId
		{
			get { return sDriverId; }
			set { sDriverId = value; }
		}
		decimal? dStaffFineSum;
		[JsonProperty(PropertyName = "staff-fine-sum")]
		public decimal? StaffFineSum
		{
			get { return dStaffFineSum; }
			set { dStaffFineSum = value; }
		}
		string sStaffId;
		[JsonProperty(PropertyName = "staff-id")]
		public string StaffId
		{
			get { return sStaffId; }
			set { sStaffId = value; }
		}
		public _JSON_PCConfirmDemand() : base() { }
		public _JSON_PCConfirmDemand(string json) : base(json) { }
	}

	/// <summary>
	/// Decline-demand request carrying only the demand id and comments.
	/// </summary>
	[JsonObject(Id = "pc-decline-demand", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCDeclineDemand : BaseCommand
	{
		string sDemandId = "";
		[JsonProperty(PropertyName = "demand-id")]
		public string DemandId
		{
			get { return sDemandId; }
			set { sDemandId = value; }
		}
		string sComments;
		[JsonProperty(PropertyName = "comments")]
		public string Comments
		{
			get { return sComments; }
			set { sComments = value; }
		}
		public _JSON_PCDeclineDemand() : base() { }
		public _JSON_PCDeclineDemand(string json) : base(json) { }
	}

	/// <summary>
	///   PC_Save_Client_Tariff ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-save-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
	public class PCSaveClientTariff_old : BaseCommand
	{
		/// <summary>
		/// The whole tariff object is nested under "client-tariff". Which of its fields are written
		/// depends on TariffClient_old's own attributes.
		/// </summary>
		private TariffClient_old stTariffClientOld;
		[JsonProperty(PropertyName = "client-tariff")]
		public TariffClient_old TariffClientOld
		{
			get { return stTariffClientOld; }
			set { stTariffClientOld = value; }
		}

		public PCSaveClientTariff_old() : base() { }

		public PCSaveClientTariff_old(string json) : base(json) { }
	}
	/// <summary>
	///   PC_Get_Global_Client_Tariffs ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-get-global-client-tariffs", MemberSerialization = MemberSerialization.OptIn)]
	public class PCGetGlobalClientTariffs : BaseCommand
	{
		private string sCityId;
		/// <summary>
		/// These overrides let the command be sent without authentication and give it a TimeOut of
		/// 5. The unit is whatever BaseCommand applies.
		/// </summary>
		public override bool AuthenticationRequired { get { return false; } }
		public override int TimeOut { get { return 5; } }
		[JsonProperty(PropertyName = "city-id")]
		public string CityId
		{
			get { return sCityId; }
			set { sCityId = value; }
		}

		public PCGetGlobalClientTariffs() : base() { }

		public PCGetGlobalClientTariffs(string json) : base(json) { }
		
	}


	/// <summary>
	///   PC_Get_Allowable_Office_City ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-get-allowable-office-city", MemberSerialization = MemberSerialization.OptIn)]
	public class PCGetAllowableOfficeCity : BaseCommand
	{
		private string sOfficeId;
		[JsonProperty(PropertyName = "office-id")]
		public string OfficeId
		{
			get { return sOfficeId; }
			set { sOfficeId = value; }
		}

		public PCGetAllowableOfficeCity() : base() { }

		public PCGetAllowableOfficeCity(string json) : base(json) { }
	}

	/// <summary>
	/// PC_Get_SMS_Reaction ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-get-sms-reaction", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetSMSReaction : BaseCommand
	{
		/// <summary>
		/// Holds 10 unless the JSON or a caller sets another value.
		/// </summary>
		int iPeriod = 10;
		[JsonProperty(PropertyName = "period")]
		public int Period
		{
			get { return iPeriod; }
			set { iPeriod = value; }
		}
		string sOrganizationId = "";
		[JsonProperty(PropertyName = "organization-id")]
		public string OrganizationId
		{
			get { return sOrganizationId; }
			set { sOrganizationId = value; }
		}
		/// <summary>
		/// BeginDate and EndDate have no JsonProperty, so under opt-in serialization they never
		/// reach the JSON. The begin-dt and end-dt string properties carry the same backing fields
		/// instead.
		/// </summary>
		DateTime? dtBeginDate;
		public DateTime? BeginDate
		{
			get { return dtBeginDate; }
			set { dtBeginDate = value; }
		}
		/// <summary>
		/// Converts on each access through the base helpers. Because both this property and
		/// BeginDate use dtBeginDate, setting either one is seen through the other.
		/// </summary>
		[JsonProperty(PropertyName = "begin-dt")]
		public string BeginDateString
		{
			get { return datetime_to_string(dtBeginDate); }
			set { dtBeginDate = string_to_datetime_nullable(value); }
		}
		DateTime? dtEndDate;
		public DateTime? EndDate
		{
			get { return dtEndDate; }
			set { dtEndDate = value; }
		}
		[JsonProperty(PropertyName = "end-dt")]
		public string EndDateString
		{
			get { return datetime_to_string(dtEndDate); }
			set { dtEndDate = string_to_datetime_nullable(value); }
		}
		/// <summary>
		/// Both constructors mark the result as a string. The assignment runs after the base
		/// constructor, so it is the value the instance holds once construction ends.
		/// </summary>
		public _JSON_PCGetSMSReaction() : base() { ResultType = EnumCommandResultType.String; }

		public _JSON_PCGetSMSReaction(string json) : base(json) { ResultType = EnumCommandResultType.String; }
	}
	/// <summary>
	/// PC_Get_Notification_Bit ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-get-notification-bit", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetNotificationBit : BaseCommand
	{
		/// <summary>
		/// Declares no members of its own, so its JSON holds only what BaseCommand declares, if
		/// anything, under the pc-get-notification-bit id.
		/// </summary>
		public _JSON_PCGetNotificationBit() : base() { }

		public _JSON_PCGetNotificationBit(string json) : base(json) { }
	}

	/// <summary>
	/// PC_Debig_Get_Order_Queue ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-debug-get-order-queue", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCDebugGetOrderQueue : BaseCommand
	{
		/// <summary>
		/// Starts as an empty string, so an unset order id reads back "" rather than null.
		/// </summary>
		string sOrderId = "";

		[JsonProperty(PropertyName = "order-id")]
		public string OrderId
		{
			get { return sOrderId; }
			set { sOrderId = value; }
		}

		public _JSON_PCDebugGetOrderQueue() : base() { }

		public _JSON_PCDebugGetOrderQueue(string json) : base(json) { }
	}
	/// <summary>
	/// PC_Get_PDA_Profile_Owners ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-get-pda-profile-owners", MemberSerialization = MemberSerialization.OptIn)]
	public class PCGetPDAProfileOwners : BaseCommand
	{
		/// <summary>
		/// This is an auto-property, so it starts as null, unlike the string fields elsewhere here
		/// that start as "".
		/// </summary>
		[JsonProperty(PropertyName = "pda-profile-id")]
		public string PDAProfileId { get; set; }

		public PCGetPDAProfileOwners() : base() { }

		public PCGetPDAProfileOwners(string json) : base(json) { }
	}

	/// <summary>
	/// PC_CreatePDAProfile ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-create--pda-profile", MemberSerialization = MemberSerialization.OptIn)]
	public class PCCreatePDAProfile : BaseCommand
	{
		/// <summary>
		/// The profile object is nested whole under "pda-profile". Both constructors set the result
		/// to a string after the base constructor runs.
		/// </summary>
		[JsonProperty(PropertyName = "pda-profile")]
		public PDAProfile PDAProfile { get; set; }

		public PCCreatePDAProfile() : base() { ResultType = EnumCommandResultType.String; }

		public PCCreatePDAProfile(string json) : base(json) { ResultType = EnumCommandResultType.String; }
	}

	/// <summary>
	/// PC_AddPDAProfileOwner ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-add-pda-profile-owner", MemberSerialization = MemberSerialization.OptIn)]
	public class PCAddPDAProfileOwner : BaseCommand
	{
		/// <summary>
		/// The owner object is nested under "pda-profile-owner". Its fields follow
		/// PDAProfileOwner's own attributes.
		/// </summary>
		private PDAProfileOwner stPDAProfileOwner;
		[JsonProperty(PropertyName = "pda-profile-owner")]
		public PDAProfileOwner PDAProfileOwner
		{
			get { return stPDAProfileOwner; }
			set { stPDAProfileOwner = value; }
		}

		public PCAddPDAProfileOwner() : base() { ResultType = EnumCommandResultType.String; }

		public PCAddPDAProfileOwner(string json) : base(json) { ResultType = EnumCommandResultType.String; }
	}

	/// <summary>
	/// PC_DeletePDAProfile ком анда (JSON)
	/// </summary>
	[JsonObject(Id = "pc-delete-pda-profile", MemberSerialization = MemberSerialization.OptIn)]
	public class PCDeletePDAProfile : BaseCommand
	{
		/// <summary>
		/// Starts as an empty string, so a delete command built in code carries "" until an id is
		/// set.
		/// </summary>
		string sPDAProfileId = "";
		[JsonProperty(PropertyName = "pda-profile-id")]
		public string PDAProfileId
		{
			get { return sPDAProfileId; }
			set { sPDAProfileId = value; }
		}

		public PCDeletePDAProfile() : base() { }

		public PCDeletePDAProfile(string json) : base(json) { }
	}

	/// <summary>
	/// Inherits every member of PCGetAccountBalance and uses its own JsonObject Id. Both
	/// constructors switch ResultType to Decimal after the base constructors run, replacing any
	/// value set there.
	/// </summary>
	[JsonObject(Id = "pc-get-account-balance-2.0", MemberSerialization = MemberSerialization.OptIn)]
	public class PCGetAccountBalanceV2 : PCGetAccountBalance
	{
		public PCGetAccountBalanceV2() : base() { ResultType = EnumCommandResultType.Decimal; }

		public PCGetAccountBalanceV2(string json) : base(json) { ResultType = EnumCommandResultType.Decimal; }
	}
}
