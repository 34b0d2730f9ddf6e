/*
 * Holds a taxi order as it is exchanged in JSON, with Newtonsoft.Json opt-in mapping tying each
 * wire name to a property. Many flat properties forward into owned sub-objects (Phone, PhoneReply,
 * AddressFrom, AddressTo, Tariff), and their setters also recompute derived state such as the
 * address type, the decoded flag booleans and the organization id held by the phones. Linked
 * records (organization, office, city, cancel type, calling office) are looked up lazily from the
 * global lists by id and cached until the id changes. Time helpers measure remaining, waiting and
 * elapsed time against Clock.DBDateTimeLast, and a chain of methods adds sale delays on top of
 * TimeSell. Some setters read other properties: TariffId reads OrganizationId and PhoneId, and
 * PhoneId reads TariffId. So the result of deserialization depends on the order in which those
 * values are assigned.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using LocalizationStrings;


namespace cyvadex.core.Data
{	
	/// <summary>
	/// With opt-in serialization only members carrying JsonProperty are read or written. DateTime
	/// values travel through their string wrapper properties, and plain properties such as
	/// TimeSell, AddressAreaList or XOfficePhoneNumber never reach the JSON.
	/// </summary>
	[JsonObject(Id = "order", MemberSerialization = MemberSerialization.OptIn)]
	public class Order : EST_BASE
	{
		/// <summary>
		/// Cache for IsTradeOrder, filled on the first read and never reset in this class, so later
		/// changes to the seller or organization id do not change the answer.
		/// </summary>
		bool? _isTradeOrder;
		List<OrderHistory> _listOh = new List<OrderHistory>();
		string _organizationId = "";
		/// <summary>
		/// Cache for the Organization getter; it is compared with _organizationId on every read and
		/// looked up again when the ids differ.
		/// </summary>
		Organization _organization;
		Organization _organizationSeller;
		string _caption = "";
		string _clientNameReply = "";
		string _callsignName = "";
		/// <summary>
		/// Office id backing field; the OfficeId and CallsignName getters may fill it from the
		/// driver's staff record when it is empty.
		/// </summary>
		string sOfficeId = "";
		Office office;
		string sOfficeName = "";
		OrderCancelType stCancelType;
		bool bIsInterCity;
		MainOffice officeCall;
		protected string sOfficeCallName = "";
		/// <summary>
		/// Raw flag bits. The three booleans below are decoded from it only in the OrderFlag
		/// setter, which keeps them in step with it.
		/// </summary>
		EnumOrderFlag etOrderFlag;
		string sCityId = "";
		City stCity;
		bool bIsBadStory;
		bool bOnlyWoman;
		bool bIsSpam;
		bool bAddressListLoaded;
		/// <summary>
		/// Cache for IsAllowedCity, computed once on the first read and kept for the life of the
		/// object.
		/// </summary>
		bool? isAllowedCity;
		/// <summary>
		/// Backing field for TripCostCalculationResult; its currency is filled lazily by the
		/// getter.
		/// </summary>
		TripCostCalculationResult _tripCostCalculationResult;

		/// <summary>
		/// Change bits the client sets on an order itself (beside the server's ChangeOrderFlag bits).
		/// </summary>
		public enum ChangeFlagEnum : long
		{
			// The order was changed while it was being closed
			ChangeClosingOrder = 1L << 62
		}

		/// <summary>
		/// Used by Clone and by deserialization; every reference property starts from its
		/// initializer, mostly empty strings or new sub-objects.
		/// </summary>
		public Order() { }

		/// <summary>
		/// Hands the JSON text to the base constructor.
		/// </summary>
		public Order(string json) : base(json) { }


		public Order Clone()
		{
			// Builds an empty order and fills it through CopyOf. The clone gets its own address
			// list and its own area list, but the AdditionalServicesWithNumbers array is assigned
			// by reference and so is shared with the source.
			Order newO = new Order();
			newO.CopyOf(this);

			return newO;
		}

		/// <summary>
		/// Copies every order field from stOrder, starting with the base fields. Get-only
		/// sub-objects (addresses, phones, tariff, change flag) are filled through their own
		/// CopyOf, because they cannot be replaced.
		/// </summary>
		public void CopyOf (Order stOrder)
		{
			#region COPY

			// Base
			base.CopyOf(stOrder);


			// Data of order
			this.IdleTime = stOrder.IdleTime;
			this.DateOfLastCall = stOrder.DateOfLastCall;
			this.DateOfStatusLastChange = stOrder.DateOfStatusLastChange;
			this.TimeAccept = stOrder.TimeAccept;

			this.DownTime = stOrder.DownTime;
			this.DownTimeDuringTheWay = stOrder.DownTimeDuringTheWay;

			this.TimeTo = stOrder.TimeTo;
			this.LockType = stOrder.LockType;
			this.ServiceType = stOrder.ServiceType;
			this.IdClientTariff = stOrder.IdClientTariff;
			this.Status = stOrder.Status;
			this.TimeType = stOrder.TimeType;

			this.CallCountUnsuccess = stOrder.CallCountUnsuccess;
			this.CallCountSuccess = stOrder.CallCountSuccess;
			this.Distance = stOrder.Distance;
			this.DistanceByDriver = stOrder.DistanceByDriver;

			this.PaySum = stOrder.PaySum;
			this.PaySumClose = stOrder.PaySumClose;
			// Reading the source property runs its getter, which may first fill
			// OrganizationCurrency on the source's result object.
			TripCostCalculationResult = stOrder.TripCostCalculationResult;
			this.TripDetailsClose = stOrder.TripDetailsClose;

			this.AdditionalPaySum = stOrder.AdditionalPaySum;

			// Copies the backing fields rather than CallsignName and Caption, whose getters could
			// look records up and overwrite the value.
			_callsignName = stOrder._callsignName;
			_caption = stOrder._caption;
			DispatcherId = stOrder.DispatcherId;
			DriverShiftId = stOrder.DriverShiftId;

			Info = stOrder.Info;

			// Assigning the backing field skips both the OfficeId getter's staff lookup and the
			// setter's mapping of "0" to an empty string.
			sOfficeId = stOrder.sOfficeId;
			OperatorId = stOrder.OperatorId;

			lSCN = stOrder.lSCN;

			// AddressFrom and AddressTo are get-only, so the source data is copied into this
			// order's existing objects.
			AddressFrom.CopyOf(stOrder.AddressFrom);
			AddressTo.CopyOf(stOrder.AddressTo);
			ChangeFlag.CopyOf(stOrder.ChangeFlag);
			// Writing the backing field means the OrganizationId setter, which pushes the
			// organization id into Phone and PhoneReply, does not run here.
			_organizationId = stOrder._organizationId;
			OrganizationSellerId = stOrder.OrganizationSellerId;
			OrganizationBuyerId = stOrder.OrganizationBuyerId;
			Phone.CopyOf(stOrder.Phone);
			PhoneReply.CopyOf(stOrder.PhoneReply);
			PhoneReplyAlternative.CopyOf(stOrder.PhoneReplyAlternative);
			NoSell = stOrder.NoSell;
			StatusSMS = stOrder.StatusSMS;
			DateOfLastSetDriver = stOrder.DateOfLastSetDriver;
			DateOfLastChangeStatusSMS = stOrder.DateOfLastChangeStatusSMS;
			Tariff.CopyOf(stOrder.Tariff);
			// Runs after _organizationId is copied, so the TariffId setter takes the same branch
			// as it would for the source. When that organization is neither empty nor enabled for
			// tariff 2.0, the setter reloads the whole tariff by id, replacing what Tariff.CopyOf
			// just copied.
			TariffId = stOrder.TariffId;

			TradeInfo = stOrder.TradeInfo;
			CancelDescription = stOrder.CancelDescription;

			CarId = stOrder.CarId;

			ReadOnly = stOrder.ReadOnly;
			// Only the id is copied; CancelType looks the record up again on its next read.
			CancelTypeId = stOrder.CancelTypeId;
			PDAStatus = stOrder.PDAStatus;
			sOfficeName = stOrder.sOfficeName;

			CarName = stOrder.CarName;

			IdExtern = stOrder.IdExtern;

			TimeSell = stOrder.TimeSell;

			ClientTransferSum = stOrder.ClientTransferSum;
			ClientBalanceWithOrder = stOrder.ClientBalanceWithOrder;

			// Поля только для списка
			AddressAreaList.Clear();
			// A new list is built so that the two orders do not share one area list.
			AddressAreaList = new List<string>(stOrder.AddressAreaList);

			AreaId = stOrder.AreaId;
			bIsInterCity = stOrder.bIsInterCity;

			PhonePrefix = stOrder.PhonePrefix;
			CarClassId = stOrder.CarClassId;
			CarKindId = stOrder.CarKindId;

			OfficeCallId = stOrder.OfficeCallId;
			sOfficeCallName = stOrder.sOfficeCallName;

			CancelOrderUserId = stOrder.CancelOrderUserId;

			etOrderFlag = stOrder.etOrderFlag;

			sCityId = stOrder.sCityId;

			bIsBadStory = stOrder.bIsBadStory;
			bOnlyWoman = stOrder.bOnlyWoman;
			bIsSpam = stOrder.bIsSpam;


			// The address list is rebuilt from each source entry's CopyOf result instead of
			// sharing the source list.
			this.OrderAddressList.Clear();
			foreach (var addr in stOrder.OrderAddressList)
			{
				this.OrderAddressList.Add((OrderAddress)addr.CopyOf());
			}

			bAddressListLoaded = stOrder.bAddressListLoaded;

			ContractorTariffId = stOrder.ContractorTariffId;
			IsCashless = stOrder.IsCashless;
			DistanceClose = stOrder.DistanceClose;
			StartDate = stOrder.StartDate;
			FinishDate = stOrder.FinishDate;

			ClientTransferSum = stOrder.ClientTransferSum;

			LockDate = stOrder.LockDate;
			_clientNameReply = stOrder._clientNameReply;
			OrganizationNameReply = stOrder.OrganizationNameReply;
			LockUserId = stOrder.LockUserId;

			OrderSource = stOrder.OrderSource;
			PhoneNameId = stOrder.PhoneNameId;
			// PhoneName is copied by serializing the source's object and deserializing the text
			// into this order's object.
			PhoneName.Deserialize(stOrder.PhoneName.Serialize());

			PassengerLastName = stOrder.PassengerLastName;
			PassengerFirstName = stOrder.PassengerFirstName;
			PassengerMiddleName = stOrder.PassengerMiddleName;
			StarRate = stOrder.StarRate;
			GoldDelay = stOrder.GoldDelay;
			IdContractorClientTariff = stOrder.IdContractorClientTariff;
			ContractorPaySumClose = stOrder.ContractorPaySumClose;
			IdServiceLevel = stOrder.IdServiceLevel;
			IdContractor = stOrder.IdContractor;
			XOfficePhoneNumber = stOrder.XOfficePhoneNumber;
			ContractorCardId = stOrder.ContractorCardId;

			// A null source array leaves this order's array unchanged.
			if (stOrder.AdditionalServicesWithNumbers != null)
			{
				foreach (var additionalService in stOrder.AdditionalServicesWithNumbers)
				{
					// Fills a missing service name on the source's own entries by matching
					// AddServiceAcronym against ListAdditionalService. First throws when no
					// service has that acronym.
					if(additionalService.Name == null)
						additionalService.Name = ListAdditionalService.Get().First(addServ => addServ.ServiceAcronym.Equals(additionalService.AddServiceAcronym)).ServiceName;
				}
				this.AdditionalServicesWithNumbers = stOrder.AdditionalServicesWithNumbers;
			}
			#endregion
		}
	
	public TimeSpan GetRemainderTime()
	{
		// Measures against the last known database time from Clock.
		return GetRemainderTime(Clock.DBDateTimeLast);
	}
	
	/// <summary>
	/// Counts down to whichever is later, IdleTime or TimeTo. For example, TimeTo 10:00, IdleTime
	/// 10:15 and now 09:50 give 25 minutes. The result is negative once that moment has passed.
	/// </summary>
	public TimeSpan GetRemainderTime(DateTime _dtCurrent)
	{
		if(IdleTime > TimeTo)
			return IdleTime - _dtCurrent;
		
		return TimeTo - _dtCurrent;
	}

	public TimeSpan GetOrigRemainderTime(DateTime _dtCurrent)
	{
		// Ignores IdleTime and counts only to the scheduled TimeTo.
		return TimeTo - _dtCurrent;
	}

	public int getOrigRemainderTime_minut(DateTime _dtCurrent)
	{
		double dMin = GetOrigRemainderTime(_dtCurrent).TotalMinutes;
		// A positive value is rounded up to the next whole minute, and an exact minute still gains
		// one: 4.2 becomes 5 and 4.0 becomes 5. A value of zero or less is cut toward zero by the
		// cast, so -2.7 becomes -2.
		if(dMin > 0)
			dMin = Math.Truncate(dMin) + 1;

		return (int)dMin;
	}

	public int getRemainderTime_day()
	{
		return getRemainderTime_day(Clock.DBDateTimeLast);
	}
	
	public int getRemainderTime_day(DateTime _dtCurrent)
	{
		// The whole days of the remaining span, cut toward zero: 1 day 23 hours gives 1, and -1.5
		// days gives -1.
		return Convert.ToInt32(Math.Truncate(GetRemainderTime(_dtCurrent).TotalDays));
	}
	
	public int getRemainderTime_hour()
	{
		return getRemainderTime_hour(Clock.DBDateTimeLast);
	}
	
	public int getRemainderTime_hour(DateTime _dtCurrent)
	{
		// The whole hours of the remaining span, cut toward zero, for example 2h59m gives 2.
		return Convert.ToInt32(Math.Truncate(GetRemainderTime(_dtCurrent).TotalHours));
	}
	
	public int getRemainderTime_minut()
	{
		return getRemainderTime_minut(Clock.DBDateTimeLast);
	}
	
	public int getRemainderTime_minut(DateTime _dtCurrent)
	{
		double dMin = GetRemainderTime(_dtCurrent).TotalMinutes;
		// Rounds the same way as getOrigRemainderTime_minut for positive values. For values of
		// zero or less, Convert.ToInt32 rounds to the nearest integer with halves to even, so -2.7
		// gives -3 and -2.5 gives -2, where the int cast would give -2.
		if(dMin > 0)
			dMin = Math.Truncate(dMin) + 1;

		return Convert.ToInt32(dMin);
	}
	
	
	
	public TimeSpan GetPassedTime()
	{
		return TimeAccept.Subtract(Clock.DBDateTimeLast);
	}
	
	public TimeSpan GetPassedTime(DateTime _dtCurrent)
	{
		// Elapsed time since the order was accepted, positive once TimeAccept is in the past.
		return _dtCurrent.Subtract(TimeAccept);
	}
	
	public int getPassedTime_minut()
	{
		return getPassedTime_minut(Clock.DBDateTimeLast);
	}
	
	public int getPassedTime_minut(DateTime _dtCurrent)
	{
		// Whole elapsed minutes, cut toward zero: 7m59s gives 7.
		return Convert.ToInt32(Math.Truncate(GetPassedTime(_dtCurrent).TotalMinutes));
	}
	
	/// <summary>
	/// Returns how long the driver may still wait. An advance order waits until its later deadline,
	/// and never until less than 5 minutes after the last status change. A current order gets a
	/// waiting allowance counted from the last status change, and that allowance shrinks by the
	/// time that already passed between the SMS and that change.
	/// </summary>
	public TimeSpan GetWaitingTime(DateTime dtCurrent)
	{
		// The default waiting allowance in minutes for a current order.
		int nWaiting_min = 10;

		if(IsAdvance)
		{
			DateTime dtToAdv;
			// Takes the later of TimeTo and IdleTime as the advance deadline.
			if(TimeTo > IdleTime)
				dtToAdv = TimeTo;
			else
				dtToAdv = IdleTime;

			// Keeps the deadline at least 5 minutes after the last status change. A status change
			// at 09:58 against a deadline of 10:00 moves the end to 10:03.
			if(DateOfStatusLastChange.AddMinutes(5) > dtToAdv)
				return DateOfStatusLastChange.AddMinutes(5).Subtract(dtCurrent);
			else
				return dtToAdv.Subtract(dtCurrent);
		}

		TimeSpan tsFromLastChangeStatusSMS;
		DateTime dtOfStatusLastChange = DateOfStatusLastChange;
		// Shortens the allowance only when the client's SMS is marked Sent or Delivered and its
		// time is known.
		if((StatusSMS == EnumOrderStatusSMS.Delivered || StatusSMS == EnumOrderStatusSMS.Sent) && DateOfLastChangeStatusSMS != null)
		{
			// Applies when the SMS came before the status change, or when the driver has arrived.
			// In the arrived case a later SMS gives a negative gap and so an allowance longer than
			// 10 minutes.
			if(DateOfLastChangeStatusSMS < dtOfStatusLastChange || Status == EnumOrderStatus.DriverArrive)
			{
				tsFromLastChangeStatusSMS = dtOfStatusLastChange.Subtract(DateOfLastChangeStatusSMS.Value);

				// A gap above 6 minutes gives a fixed 4 minutes. Otherwise the allowance is 10
				// minus the gap, so for a non-negative gap the allowance is never below 4. For
				// example, a gap of 3 minutes gives 7, and a gap of 8 minutes gives 4.
				if(tsFromLastChangeStatusSMS.TotalMinutes > 6)
					tsFromLastChangeStatusSMS = TimeSpan.FromMinutes(4);
				else
					tsFromLastChangeStatusSMS = TimeSpan.FromMinutes(nWaiting_min).Subtract(tsFromLastChangeStatusSMS);
			}
			else
				tsFromLastChangeStatusSMS = TimeSpan.FromMinutes(nWaiting_min);
		}
		else
			tsFromLastChangeStatusSMS = TimeSpan.FromMinutes(nWaiting_min);

		// Subtracts the time elapsed since the status change from the allowance. Status change
		// 12:00, SMS 11:57 (allowance 7) and now 12:02 leave 5 minutes; negative means the
		// allowance has run out.
		return tsFromLastChangeStatusSMS.Subtract(dtCurrent.Subtract(dtOfStatusLastChange));
	}

	public int getWaitingTime_minut(DateTime dtCurrent)
	{
		// Rounds up as in the remainder helpers: 0.3 minutes left shows as 1, while a negative
		// value is cut toward zero by the cast.
		double dMin = GetWaitingTime(dtCurrent).TotalMinutes;
		if(dMin > 0)
			dMin = Math.Truncate(dMin) + 1;

		return (int)dMin;
	}

	public TimeSpan GetTimeFromLastStatus(DateTime dtCurrent)
	{
		// Elapsed time since the order's status last changed.
		return dtCurrent.Subtract(DateOfStatusLastChange);
	}

	public int getTimeFromLastStatus_munit(DateTime _dtCurent)
	{
		// Always adds one after truncation, even on an exact minute: 0 seconds gives 1, 3.0
		// minutes gives 4 and -0.5 minutes gives 1.
		return (int)(Math.Truncate(GetTimeFromLastStatus(_dtCurent).TotalMinutes) + 1);
	}

	public TimeSpan GetTimeFromLastStatusSms(DateTime _dtCurent)
	{
		// An order with no recorded SMS status change reports a zero span.
		if (DateOfLastChangeStatusSMS == null)
			return new TimeSpan();
		else
			return _dtCurent.Subtract(DateOfLastChangeStatusSMS.Value);
	}


	


	/// <summary>
	/// Writes a readable summary of the order to LastOrder.txt in the working directory,
	/// overwriting the file each time, using Encoding.Default and the localized captions. Any
	/// exception is caught and logged, so callers never see a failure.
	/// </summary>
	public void SaveToFile()
	{
		try {
			using (StreamWriter writer = new StreamWriter("LastOrder.txt", false, Encoding.Default))
			{
				// A missing current office or organization is only logged; the two address lines
				// are then written empty.
				if (ListOffice.CurrentOffice == null)
				{
					Global.Logger.MessageError("в заказе не сохранены адреса, тк текущая служба такси не определена");
				}
				if (ListOffice.CurrentOffice != null && ListOffice.CurrentOffice.Organization == null)
				{
					Global.Logger.MessageError("в заказе не сохранены адреса, тк текущая организация не определена");
				}
				writer.WriteLine(CommonStrings.ORDER_DATE_CREATE+": " + Clock.DBDateTimeLast);
				// Writes UNKNOWN_SHE for service None and an empty value when ListService has no
				// entry for the type.
				writer.WriteLine(CommonStrings.SERVICE+": " + ((ServiceType == EnumServiceType.None) ? CommonStrings.UNKNOWN_SHE : ((ListService.Find(ServiceType) != null) ? ListService.Find(ServiceType).Name : "")));
				writer.WriteLine(CommonStrings.PHONE+": " + ((Phone == null) ? "" : Phone.NumberFrendly));
				writer.WriteLine(CommonStrings.PHONE_REPLY+": " + ((PhoneReply == null) ? "" : PhoneReply.NumberFrendly));
				writer.WriteLine(CommonStrings.ADDRESS_FROM+": " + (((AddressFrom == null) || ListOffice.CurrentOffice == null) || (ListOffice.CurrentOffice.Organization == null) ? "" : AddressFrom.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId)));
				writer.WriteLine(CommonStrings.ORDER_ADDRESS_FROM_INFO+": " + ((AddressFrom == null) ? "" : AddressFrom.Info));
				writer.WriteLine(CommonStrings.ORDER_INFO+": " + Info);
				writer.WriteLine(CommonStrings.ADDRESS_TO+": " + (((AddressFrom == null) || ListOffice.CurrentOffice == null) || (ListOffice.CurrentOffice.Organization == null) ? "" : AddressTo.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId)));
				writer.WriteLine(CommonStrings.ORDER_DATE_TO+": " + TimeTo);
				writer.WriteLine(CommonStrings.ADDITIONAL_SERVICES+": ");
				// Additional services are written only for tariff 2.0 orders; the caption line
				// above is written in every case.
				if(IsTariffTwoZero)
				{
					bool writeOnFile = false;
					string file_content = "";
					if (AdditionalServicesWithNumbers != null)
					{
						foreach (var serv in AdditionalServicesWithNumbers)
						{
							if (serv == null)
							{
								// A null entry returns from the method before any service text is
								// written; the using block still closes the file.
								return;
							}

							// Builds "Name, " for one unit and "Name xN, " for more; services A×1
							// and B×3 give "A, B x3, ".
							if(serv.Nmbr == 1)
								file_content += (string.Format("{0}, ", serv.Name));
							else
								file_content += (string.Format("{0} x{1}, ", serv.Name, serv.Nmbr));
						}
						// Drops the trailing ", " ("A, B x3, " becomes "A, B x3"). A text of 3
						// characters or fewer, such as "A, ", is not written at all.
						if (!string.IsNullOrEmpty(file_content) && file_content.Length > 3)
						{
							file_content = file_content.Substring(0, file_content.Length - 2);
							writeOnFile = true;
						}
						if (writeOnFile)
							writer.Write(file_content);
					}
				}
			}
		} catch (Exception ex) {
			string ErrorSaveToFile = "_ST_Order::SaveToFile::[<" + ex.Message + ">]";
			ErrorSaveToFile += "\n" + ex.StackTrace;
			// Only the message-based text goes to the logger; the stack trace is appended to
			// ErrorSaveToFile, which is not passed on.
			Global.Logger.SetLastAction(EnumLogType.InternalError, "_ST_Order::SaveToFile::[<" + ex.Message + ">]");
		}
	}
	
	
	public uint get_Distance_km()
	{
		// Converts Distance (meters) to kilometers rounded up: 1500 gives 2, 1000 gives 1 and 0
		// gives 0.
		return (uint)Math.Ceiling(Distance/(Decimal)1000);
	}
	
	/// <summary>
	/// Sets the pickup address type by precedence. A quick id or quick name wins (Quick), then a
	/// non-empty ParentId (Base), and only a StreetId with neither of those gives Street. Otherwise
	/// the type stays Unknown. ParentId must not be null here.
	/// </summary>
	protected void AddressFromCheckAddressType()
	{
		AddressFrom.AddressType = EnumAddressType.Unknown;
		
		if (AddressFrom.ParentId.Length > 0)
			AddressFrom.AddressType = EnumAddressType.Base;
		
		if(!string.IsNullOrEmpty(AddressFrom.QuickId) || !string.IsNullOrEmpty(AddressFrom.QuickName))
			AddressFrom.AddressType = EnumAddressType.Quick;
		else if (!string.IsNullOrEmpty(AddressFrom.StreetId) && AddressFrom.AddressType == EnumAddressType.Unknown)
			AddressFrom.AddressType = EnumAddressType.Street;
	}

	/// <summary>
	/// Sets the destination address type with the same precedence as for the pickup address: Quick,
	/// then Base, then Street, else Unknown.
	/// </summary>
	protected void AddressToCheckAddressType()
	{
		AddressTo.AddressType = EnumAddressType.Unknown;
		
		if (AddressTo.ParentId.Length > 0)
			AddressTo.AddressType = EnumAddressType.Base;
		
		if(!string.IsNullOrEmpty(AddressTo.QuickId) || !string.IsNullOrEmpty(AddressTo.QuickName))
			AddressTo.AddressType = EnumAddressType.Quick;
		else if (!string.IsNullOrEmpty(AddressTo.StreetId) && AddressTo.AddressType == EnumAddressType.Unknown)
			AddressTo.AddressType = EnumAddressType.Street;
	}

	public bool IsTradeOrder
	{
		get	{
			if (!_isTradeOrder.HasValue)
			{
				// An order is a trade order when it has a seller organization that is not its own
				// organization and that ListOrganization does not report as supervised.
				_isTradeOrder = !string.IsNullOrEmpty(OrganizationSellerId) &&
					OrganizationSellerId != OrganizationId &&
					!ListOrganization.IsSupervised(OrganizationSellerId);
			}
			
			return _isTradeOrder.Value;
		}
	}

	public bool IsAllowedCity
	{
		get {
			if (!isAllowedCity.HasValue)
			{
				// Needs ListOffice.CurrentOffice and its Organization to be set on the first read.
				isAllowedCity = ListOffice.CurrentOffice.Organization.IsWorkingInThisCity(CityId);
			}
			return isAllowedCity == true;
		}
	}
	
	
	public DateTime DtBegin
	{
		get; set;
	}
	
	public DateTime DtEnd
	{
		get; set;
	}
	#region History
	/// <summary>
	/// Order history entries; HasHistory reports whether any are present.
	/// </summary>
	public List<OrderHistory> History
	{
		get { return _listOh; }
		set
		{
			try
			{
				// Empties the current list before replacing it, so any other holder of that list
				// sees it emptied. Assigning the list it already holds leaves the order with an
				// empty history.
				if (History.Count > 0)
					History.Clear();
				
				_listOh = value;
			}
			catch (Exception ex)
			{
				Global.Logger.MessageError("_ST_Order::History::<" + ex.Message + ">");
			}
		}
	}
	
	public uint DistanceByDriver
	{
		get; set;
	}
	
	public string DistanceFrendlyText
	{
		get
		{
			// Splits Distance (meters) into whole kilometers and remaining meters: 2350 gives "2"
			// plus KILOMETER_BRIEF, a space, then "350" plus METER_BRIEF.
			Decimal dist_to_Km = Distance / 1000.0m;

			var km = (int)Math.Truncate(dist_to_Km);
			// Fractions of a meter are cut off, so 350.7 m shows as 350. A round 2000 gives only
			// the kilometer part, and 0 gives an empty string.
			var m = (int)((dist_to_Km - (Decimal)km) * 1000);

			var s = km > 0 ? km + CommonStrings.KILOMETER_BRIEF : "";
			s += m > 0 ? (s.Length > 0 ? " " : "") + m + CommonStrings.METER_BRIEF : "";

			return s;
		}
	}
	
	
	public string PaySumFrendlyText
	{
		get
		{
			// A zero sum shows as empty text.
			if (PaySum == Decimal.Zero)
				return "";
			// The "#.##" format drops trailing zeros and keeps at most two decimals, using the
			// current culture's separator: 150 gives "150", 150.5 gives "150.5" and 0.5 gives
			// ".5".
			return PaySum.ToString("#.##");
		}
	}
	#endregion
	
	
	#region Для контроля вызовов из меню
	public bool ReadOnly { get; set;}
	#endregion
	
	
	#region Дополнительные параметры - заполняются если необходимо
	/// <summary>
	/// True when the pickup address is bound to the client's phone: it has a non-blank PhoneId
	/// equal to PhoneClient.Id and its own id is not empty.
	/// </summary>
	public bool IsPhoneAddressFrom
	{get{return AddressFrom.PhoneId != null && AddressFrom.PhoneId.Trim().Length > 0 &&
				PhoneClient.Id == AddressFrom.PhoneId && AddressFrom.Id.Length > 0;}}
	
	/// <summary>
	/// The same binding test for the destination address.
	/// </summary>
	public bool IsPhoneAddressTo
	{get{return AddressTo.PhoneId != null && AddressTo.PhoneId.Trim().Length > 0 &&
				PhoneClient.Id == AddressTo.PhoneId && AddressTo.Id.Length > 0;}}

		public string TimeFromLastSetDriver
		{
			get
			{
				// No driver assignment yet, or a MinValue date, gives empty text.
				if (DateOfLastSetDriver == null || DateOfLastSetDriver == DateTime.MinValue)
					return "";
				
				TimeSpan ts = Clock.DBDateTimeLast.Subtract(DateOfLastSetDriver.Value);
				// Rounds up to the next whole minute: 1h 4m 10s becomes 1h 5m 0s.
				if(ts.Seconds != 0)
					ts = ts.Add(new TimeSpan(0, 0, 60 - ts.Seconds));

				// Days appear only when non-zero; spans under an hour show only minutes, and
				// others show hours and minutes.
				if(ts.Days > 0)
					return string.Format("{0} " + CommonStrings.DAY + ". {1} " + CommonStrings.HOUR + ". {2} " + CommonStrings.MINUTE + ".",
					ts.Days, ts.Hours, ts.Minutes);
				else if(ts.Hours == 0)
					return string.Format("{0} " + CommonStrings.MINUTE + ".", ts.Minutes);
				else
					return string.Format("{0} " + CommonStrings.HOUR + ". {1} " + CommonStrings.MINUTE + ".", ts.Hours, ts.Minutes);
			}
		}
		
		public string TimeFromLastStatusChange
		{
			get
			{
				// A MinValue status date gives empty text; otherwise the span is rounded up to
				// whole minutes and formatted like TimeFromLastSetDriver.
				if (DateOfStatusLastChange == DateTime.MinValue)
					return "";

				TimeSpan ts = Clock.DBDateTimeLast.Subtract(DateOfStatusLastChange);
				if(ts.Seconds != 0)
					ts = ts.Add(new TimeSpan(0, 0, 60 - ts.Seconds));

				if(ts.Days > 0)
					return string.Format("{0} " + CommonStrings.DAY + ". {1} " + CommonStrings.HOUR + ". {2} " + CommonStrings.MINUTE + ".",
					ts.Days, ts.Hours, ts.Minutes);
				else if(ts.Hours == 0)
					return string.Format("{0} " + CommonStrings.MINUTE + ".", ts.Minutes);
				else
					return string.Format("{0} " + CommonStrings.HOUR + ". {1} " + CommonStrings.MINUTE + ".", ts.Hours, ts.Minutes);
			}
		}
		
		/// <summary>
		/// The phones and addresses are get-only and never replaced; deserialization and CopyOf
		/// write into these objects.
		/// </summary>
		public OrderPhone Phone { get; } = new OrderPhone();
		public OrderPhone PhoneReply { get; } = new OrderPhone();
		
		public OrderPhone PhoneReplyAlternative { get; } = new OrderPhone();
		
		public OrderAddress AddressFrom { get; } = new OrderAddress();
		
		public OrderAddress AddressTo { get; } = new OrderAddress();
		
		public EnumServiceType ServiceParentType
		{
			get
			{
				try{
					// Any exception from the lookup, such as ListService.Find returning null,
					// yields None.
					return ServiceType == EnumServiceType.None ? EnumServiceType.None : ListService.Find(ServiceType).ServiceTypeParent;
				}
				catch
				{
					return EnumServiceType.None;
				}
			}
		}
		
		public bool IsSetCallsign
		{
			// True only for a non-blank callsign; this reads the backing field and does not run
			// the lookups in CallsignName.
			get {return _callsignName != null && _callsignName.Trim().Length > 0;}
		}


		public Office Office
		{
			get
			{
				// An empty id clears the cache. The record is fetched again when the id changed,
				// or when an earlier lookup found nothing, in which case it is retried on every
				// read.
				if(sOfficeId.Length == 0)
					office = null;
				else if (office == null || office.Id != sOfficeId)
					office = ListOffice.Get().Find(sOfficeId);
				
				return office;
			}
		}
		
		public string OfficeName
		{
			get
			{
				// An explicitly set office name wins; otherwise the office's ShortName is used, or
				// an empty string when there is no office.
				if(sOfficeName.Length == 0)
				{
					return this.Office == null ? sOfficeName : Office.ShortName;
				}
				else
					return sOfficeName;
			}
			set
			{
				sOfficeName = value;
			}
		}

		public string CarId { get; set;} = "";
		public string CarName { get; set;} = "";

		public ContractorTariff Tariff { get; } = new ContractorTariff();

		public EnumServiceImageType ServiceImageType
		{
			get {
				// Maps the service type to its list image, choosing the advance variant for
				// advance orders. Office, Tourism and Premises have a single image, and any other
				// type gives None.
				switch(ServiceType)
				{
					case EnumServiceType.Taxi:
						if(IsAdvance)
							return EnumServiceImageType.Taxi_Preliminary;
						else
							return EnumServiceImageType.Taxi;
					case EnumServiceType.TaxiEconom:
						if(IsAdvance)
							return EnumServiceImageType.Taxi_Econom_Advance;
						else
							return EnumServiceImageType.Taxi_Econom;
					case EnumServiceType.TaxiVIP:
						if(IsAdvance)
							return EnumServiceImageType.Taxi_Vip_Advance;
						else
							return EnumServiceImageType.Taxi_Vip;

					case EnumServiceType.Evacuater:
						if(IsAdvance)
							return EnumServiceImageType.Evacuater_Advance;
						else
							return EnumServiceImageType.Evacuater;
					case EnumServiceType.Cargo:
						if(IsAdvance)
							return EnumServiceImageType.Cargo_Advance;
						else
							return EnumServiceImageType.Cargo;
					case EnumServiceType.Passenger:
						if(IsAdvance)
							return EnumServiceImageType.Passanger_Advance;
						else
							return EnumServiceImageType.Passanger;
					case EnumServiceType.Office:
						return EnumServiceImageType.tmp_Office;
					case EnumServiceType.Tourism:
						return EnumServiceImageType.tmp_Turizm;
					case EnumServiceType.Premises:
						return EnumServiceImageType.tmp_Premises;
					case EnumServiceType.AdvertAction:
						if (IsAdvance)
							return EnumServiceImageType.AdvertAction_Advance;
						else
							return EnumServiceImageType.AdvertAction;

					case EnumServiceType.Bucket:
						if (IsAdvance)
							return EnumServiceImageType.Bucket_Advance;
						else
							return EnumServiceImageType.Bucket;
					
					case EnumServiceType.Three:
						if (IsAdvance)
							return EnumServiceImageType.Three_Advance;
						else
							return EnumServiceImageType.Three;
					
					case EnumServiceType.Two:
						if (IsAdvance)
							return EnumServiceImageType.Two_Advance;
						else
							return EnumServiceImageType.Two;
					
					case EnumServiceType.Deshevoe:
						if (IsAdvance)
							return EnumServiceImageType.Deshevoe_Advance;
						else
							return EnumServiceImageType.Deshevoe;
					
					case EnumServiceType.Super:
						if (IsAdvance)
							return EnumServiceImageType.Super_Advance;
						else
							return EnumServiceImageType.Super;
				}
				
				return EnumServiceImageType.None;
			}
		}
	
		
		public int WaitFromAcceptMinutes
		{
			get
			{
				// Takes the minutes of the span from Clock.getDiffMod for TimeAccept;
				// Convert.ToInt32 rounds them to the nearest integer, halves to even.
				return Convert.ToInt32(Clock.getDiffMod(TimeAccept).TotalMinutes);
			}
		}
		
		public bool IsTimePlus
		{
			get
			{
				// An IdleTime other than MinValue marks extra time, which GetRemainderTime honours
				// when it is later than TimeTo.
				return IdleTime != DateTime.MinValue;
			}
		}
    #endregion


	public int OriginRemainderTimeMinutes
	{
		get
		{
			// Adding 0.99 before truncation rounds positive values up: 4.2 gives 5, while an exact
			// 4.0 stays 4 (unlike getOrigRemainderTime_minut, which gives 5). A negative value
			// such as -2.5 gives -1.
			return Convert.ToInt32(Math.Truncate(TimeTo.Subtract(Clock.DBDateTimeLast).TotalMinutes + 0.99));
		}
	}
	
	
	public bool IsAdvance
	{
		get { return TimeType == EnumOrderTimeType.Advance; }
	}

	public bool IsCurrent
	{
		get { return TimeType == EnumOrderTimeType.Current; }
	}

	public bool IsSetDriver
	{
		// DriverShiftId must not be null; it starts as an empty string.
		get { return DriverShiftId.Trim().Length > 0; }
	}
	
	public bool Exist
	{
		get { return Id != null && Id.Trim().Length > 0; }
	}
	
	public OrderPhone PhoneAddressFrom
	{
		get {
			// A city-type main phone is used directly; otherwise the client phone is used.
			return Phone.PhoneType == EnumPhoneType.City ? Phone : PhoneClient;
		}
	}
	
	public OrderPhone PhoneClient
	{
		get {
			// Prefers the reply phone when it is set, falling back to the main phone.
			if(PhoneReply.IsSet)
				return PhoneReply;
			else
				return Phone;
		}
	}
	
	public string Caption
	{
		get {
			// Needs ListOffice.CurrentOffice and its Organization to be present, as does the
			// address suffix built from the settlement.
			return (PhoneReply.Exist ? PhoneReply.NumberFrendly : Phone.NumberFrendly)
				+ " "
				+ AddressFrom.get_AddressFrendly_sufix(ListOffice.CurrentOffice.Organization.SettlementId, false);
		}
	}
	
	public bool HasHistory
	{
		get { return _listOh.Count > 0; }
	}
	
	public bool IsNoSell
	{
		get {
			// Если уже куплен - такие заказы должны быть в ListOrder
			if(Status == EnumOrderStatus.AcceptedToBuy)
				return false;
			
			return (NoSell == 1 || Tariff.NoSell) || ServiceParentType != EnumServiceType.Taxi;
		}
	}
	
	public DateTime TimeToBuy(string _sOrganizationId = null)// с учетом задержки продажи по времени
	{
		// An empty organization id is replaced with the organization chosen for order delay in the
		// order's city.
		if(string.IsNullOrEmpty(_sOrganizationId))
			_sOrganizationId = ListOrganization.getOrganizationIdForOrderDelay(this.CityId);

		return TimeToEndSeller(_sOrganizationId);
	}

	/// <summary>
	/// Gives the moment the order becomes available to buy. The steps are TimeSell, plus the
	/// technical delay and the tariff delay, plus the balance delay, plus the penalty delay, plus
	/// the seller's interaction delay, and the total is never earlier than TimeAccept. For example,
	/// 12:00:00 + 30 s + 60 s + 20 s + 10 s + 15 s = 12:02:15, but with TimeAccept at 12:05 the
	/// result is 12:05.
	/// </summary>
	public DateTime TimeToEndSeller(string _sOrganizationId)// с учетом задержки продажи по времени
	{
		if(string.IsNullOrEmpty(_sOrganizationId))
			_sOrganizationId = ListOrganization.getOrganizationIdForOrderDelay(this.CityId);

		DateTime dtTo = TimeToEndPenalty(_sOrganizationId);
		
		int nDelay = 0;
		//есть дополнительная задержка если заказ из продающей системы
		if(OrganizationSellerId.Length > 0)
		{
			Organization orgSeller = ListOrganization.Get().Find(OrganizationSellerId);
			if(orgSeller != null && orgSeller.InterParamInteract != null)
			{
				foreach(var interact in orgSeller.InterParamInteract)
				{
					// Uses only the seller's first parameter with ParamId "1" for the buying
					// organization. An unparsable value makes TryParse leave the delay at 0.
					if (interact.OrganizationInteractId != _sOrganizationId || interact.ParamId != "1")
						continue;
					
					int.TryParse(interact.ParamValue, out nDelay);
					break;
				}
			}
		}
		
		dtTo = dtTo.AddSeconds(nDelay);
		
		return dtTo > TimeAccept ? dtTo : TimeAccept;
	}

	/// <summary>
	/// Adds the organization's penalty delay in seconds; an organization without a sale-delay
	/// record adds nothing.
	/// </summary>
	public DateTime TimeToEndPenalty(string _sOrganizationId)// с учетом задержки продажи по времени
	{
		if(string.IsNullOrEmpty(_sOrganizationId))
			_sOrganizationId = ListOrganization.getOrganizationIdForOrderDelay(this.CityId);

		DateTime dtTo = TimeToEndBalance(_sOrganizationId);
		
		OrganizationSaleDelay orgDelay = ListOrganizationSaleDelay.Find(_sOrganizationId);
		if(orgDelay != null)
			dtTo = dtTo.AddSeconds(orgDelay.PenaltyDelay);
		
		return dtTo;
	}
	
	
	/// <summary>
	/// Adds the organization's balance delay in seconds, or nothing when no sale-delay record
	/// exists.
	/// </summary>
	public DateTime TimeToEndBalance(string _sOrganizationId)// с учетом задержки продажи по времени
	{
		if(string.IsNullOrEmpty(_sOrganizationId))
			_sOrganizationId = ListOrganization.getOrganizationIdForOrderDelay(this.CityId);

		DateTime dtTo = TimeToEndTariff(_sOrganizationId);

		OrganizationSaleDelay orgDelay = ListOrganizationSaleDelay.Find(_sOrganizationId);
		if(orgDelay != null)
			dtTo = dtTo.AddSeconds(orgDelay.BalanceDelay);

		return dtTo;
	}

	/// <summary>
	/// The start of the delay chain. It adds the global technical delay to TimeSell and then the
	/// organization's tariff delay for the order's city, or skips that delay when the organization
	/// is unknown.
	/// </summary>
	public DateTime TimeToEndTariff(string _sOrganizationId)// с учетом задержки продажи по времени
	{
		if(string.IsNullOrEmpty(_sOrganizationId))
			_sOrganizationId = ListOrganization.getOrganizationIdForOrderDelay(this.CityId);

		DateTime dtTo = TimeSell;

		dtTo = dtTo.AddSeconds(Global.SaleOrderTechnicalDelay);

		Organization org = ListOrganization.Get().Find(_sOrganizationId);
		if(org != null)
		{
			long tariffDelay = org.GetTariffDelayByCity(CityId);
			dtTo = dtTo.AddSeconds(tariffDelay);
		}

		return dtTo;
	}
	
	
	public OrderCancelType CancelType
	{
		get {
			// The same lazy cache pattern as Office, keyed by CancelTypeId.
			if(CancelTypeId.Length == 0)
				stCancelType = null;
			else if (stCancelType == null || stCancelType.Id != CancelTypeId)
				stCancelType = ListOrderCancelType.Find(CancelTypeId);
			
			return stCancelType;
		}
	}
	
	
	
	/// <summary>
	/// The base time for the sale-delay chain. It has no JSON attribute, so only code and CopyOf
	/// set it.
	/// </summary>
	public DateTime TimeSell
	{
		get; set;
	}





	/// <summary>
	/// Filled by code and CopyOf only; it is not part of the JSON.
	/// </summary>
	public List<string> AddressAreaList
	{
		get; set;
	} = new List<string>();
	
	public EnumOnListOrderStatus OLStatus
	{
		get; set;
	}
	
	
	#region Параметры, необходимые для вызова
	public MainOffice OfficeCall
	{
		get
		{
			// The calling office is cached by OfficeCallId and fetched again from ListMainOffice
			// when the id changes.
			if(OfficeCallId.Length == 0)
				officeCall = null;
			else if (officeCall == null || officeCall.Id != OfficeCallId)
				officeCall = ListMainOffice.Find(OfficeCallId);
			
			return officeCall;
		}
	}
		
	public string OfficeCallName
	{
		get
		{
			// A name set explicitly wins over the looked-up office name.
			if(sOfficeCallName.Length > 0)
				return sOfficeCallName;
			
			return OfficeCall == null ? "" : OfficeCall.Name;
		}
		set
		{
			sOfficeCallName = value;
		}
	}

	public City City
	{
		get {
			// Looks the city up in ListAllowableCity and caches it until CityId changes.
			if (string.IsNullOrEmpty(CityId))
				stCity = null;
			else if (stCity == null || stCity.Id != CityId)
				stCity = ListAllowableCity.Get().Find(CityId);

			return stCity;
		}
	}
	#endregion


	#region Специальные метки - загружаются из flag
	public bool IsBadStory
	{
		get { return bIsBadStory; }
		set {
			// Goes through OrderFlag, so the flag bit and the decoded boolean stay in step. The
			// XOR runs only when the bit is currently set, because toggling a clear bit would set
			// it.
			if(value)
				OrderFlag |= EnumOrderFlag.BadStory;
			else if(bIsBadStory)
				OrderFlag ^= EnumOrderFlag.BadStory;
		}
	}
	
	public bool OnlyWoman
	{
		get { return bOnlyWoman; }
		set {
			if(value)
				OrderFlag |= EnumOrderFlag.OnlyWoman;
			else if(bOnlyWoman)
				OrderFlag ^= EnumOrderFlag.OnlyWoman;
		}
	}
	
	public bool IsSpam
	{
		get { return bIsSpam; }
		set {
			if(value)
				OrderFlag |= EnumOrderFlag.IsSpam;
			else if(bIsSpam)
				OrderFlag ^= EnumOrderFlag.IsSpam;
		}
	}

	public bool IsInterCity
	{
		// Reads the flag bit directly rather than a decoded field.
		get { return (OrderFlag & EnumOrderFlag.IsInterCity) == EnumOrderFlag.IsInterCity; }
		set {
			if(value)
				OrderFlag |= EnumOrderFlag.IsInterCity;
			else if(IsInterCity)
				OrderFlag ^= EnumOrderFlag.IsInterCity;
		}
	}

	public bool AddressFromIsInterCity
	{
		// True when the flags mark the pickup address as intercity; read-only, taken from the same
		// flag value.
		get { return (OrderFlag & EnumOrderFlag.IsInterCityFrom) == EnumOrderFlag.IsInterCityFrom; }
	}

	public bool AddressToIsInterCity
	{
		get { return (OrderFlag & EnumOrderFlag.IsInterCityTo) == EnumOrderFlag.IsInterCityTo; }
	}
	#endregion
	#region Параметры, необходимые для вызова
	/// <summary>
	/// The JSON name "order-address-to" carries the whole list of order addresses.
	/// </summary>
	[JsonProperty("order-address-to")]
	public List<OrderAddress> OrderAddressList
	{
		get;
		set;
	} = new List<OrderAddress>();
	#endregion
    #region Data of order
	[JsonProperty("order-id")]
	public string Id
	{
		// Exposes the base Id under the JSON name "order-id"; opt-in mapping needs the attribute
		// on this property.
		get { return base.Id; }
		set { base.Id = value; }
	}
	
	[JsonProperty("order-dt")]
	public string TimeAcceptString
	{
		// JSON carries dates as strings; the base class helpers convert them to and from
		// TimeAccept.
		get { return datetime_to_string(TimeAccept); }
		set { TimeAccept = string_to_datetime(value); }
	}
	
	public DateTime TimeAccept
	{
		get; set;
	}
	
	
    [JsonProperty("order-status-id")]
    public EnumOrderStatus Status
    {
        get; set;
    }
    

    [JsonProperty("phone-id")]
    public string PhoneId
    {
        set {
				// Besides storing the id, marks the tariff as bound when the contractor owning
				// TariffId lists this phone. It never sets IsUnbound back to true, and it depends
				// on TariffId having been set earlier.
				Phone.Id = value;
				
				if(ListContractor.get_ContractorByTariffId(TariffId) != null)
					if(ListContractor.get_ContractorByTariffId(TariffId).ListPhone.Contains(value))
						Tariff.IsUnbound = false;
		}
        get { return Phone.Id; }
    }
    
    [JsonProperty("phone-number")]
    public string PhoneNumber
    {
        set { Phone.Number = value; }
        get { return Phone.Number; }
    }
    [JsonProperty("phone-number-reply")]
    public string PhoneReplyNumber
    {
        set { PhoneReply.Number = value; }
        get { return PhoneReply.Number; }
    }
    

    [JsonProperty("org-name-reply")]
    public string OrganizationNameReply {
		get;
		set;
    }

	[JsonProperty("last-change-status-dt")]
	public string DateOfStatusLastChangeString
	{
		get { return datetime_to_string(DateOfStatusLastChange); }
		set { DateOfStatusLastChange = string_to_datetime(value); }
	}
	public DateTime DateOfStatusLastChange
	{
		get; set;
	}
	
	[JsonProperty("last-call-dt")]
	public string DateOfLastCallString
	{
		get { return datetime_to_string(DateOfLastCall); }
		set { DateOfLastCall = string_to_datetime(value); }
	}
	public DateTime DateOfLastCall
	{
		get; set;
	}
	
    [JsonProperty("unsuccess-call-count")]
    public int CallCountUnsuccess
    {
        get; set;
    }
    [JsonProperty("success-call-count")]
    public int CallCountSuccess
    {
        get; set;
    }
    
    [JsonProperty("down-time")]
    public decimal? DownTime
    {
        get; set;
    }
    [JsonProperty("down-time-during-the-way")]
    public decimal? DownTimeDuringTheWay
    {
        get; set;
    }

	public string PhonePrefix_()
	{
		return PhonePrefix ?? "";
	}

	[JsonProperty("change-order-flag")]
	public long ChangeOrderFlag
	{
		// Replaces the stored flags: whatever Value currently holds is removed, then the incoming
		// bits are appended.
		get { return ChangeFlag.Value; }
		set
		{
			ChangeFlag.Remove(ChangeFlag.Value);
			ChangeFlag.Append(value);
		}
	}

	public ChangeOrderFlag ChangeFlag { get; set; } = new ChangeOrderFlag();
	
	[JsonProperty("lock-user-id")]
	public string LockUserId
	{
		get; set;
	} = "";
	
	[JsonProperty("lock-type")]
	public EnumOrderLockType LockType
	{
		get; set;
	}
	
	[JsonProperty("lock-dt")]
	public string LockDateString
	{
		get { return datetime_to_string(LockDate); }
		set { LockDate = string_to_datetime(value); }
	}
	public DateTime LockDate
	{
		get; set;
	}

	public string XOfficePhoneNumber
	{
		get; set;
	} = "";

    [JsonProperty("dispatcher-id")]
    public string DispatcherId
    {
        get; set;
    } = "";
    
    [JsonProperty("operator-id")]
    public string OperatorId
    {
        get; set;
    } = "";

	[JsonProperty("add-services")]
	public AdditionalServiceWithNumber[] AdditionalServicesWithNumbers
	{
		get; set;
	}

	[JsonProperty("contractor-tariff-id")]
	public string ContractorTariffId
	{
		get; set;
	} = "";

	[JsonProperty("contractor-card-id")]
	public string ContractorCardId
	{
		get; set;
	} = "";

	#region Параметры, которые проставляются в MS SQL 2005 (по приоритетам)
	[JsonProperty("org-buyer-id")] // equally to childOrganizationID from DataAboutOrderList
	public string OrganizationBuyerId
	{
		get; set;
	} = "";
	
	[JsonProperty("org-seller-id")] // parentOrganizationID from DataAboutOrderList
	public string OrganizationSellerId
	{
		get; set;
	} = "";
	
	[JsonProperty("pay-sum")]
    public decimal PaySum
    {
        get; set;
    }

	[JsonProperty("trip-cost-calculation-result")]
	public TripCostCalculationResult TripCostCalculationResult
	{
		get
		{
			if (_tripCostCalculationResult != null && _tripCostCalculationResult.OrganizationCurrency == null)
			{
				// Fills a missing currency on the first read from _List_Orders.getOrderCurrency
				// for this order; a null result object stays null.
				_tripCostCalculationResult.OrganizationCurrency = _List_Orders.getOrderCurrency(this);
			}
			return _tripCostCalculationResult;
		}
		set { _tripCostCalculationResult = value; }
	}

	[JsonProperty("trip-details-close")]
	public TripDetails TripDetailsClose
	{
		get; set;
	}
	
	[JsonProperty("additional-pay-sum")]
	public decimal AdditionalPaySum
	{
		get; set;
	}
	
	[JsonProperty("pay-sum-close")]
	public decimal PaySumClose
	{
		get; set;
	}

	[JsonProperty("distance")]
	public decimal Distance
	{
		get; set;
	}
	
	[JsonProperty("no-sell")]
	public int NoSell
	{
		get; set;
	}
	
	[JsonProperty("sms-status-id")]
	public EnumOrderStatusSMS StatusSMS
	{
		get; set;
	}
	
	[JsonProperty("last-change-sms-status-dt")]
	public string DateOfLastChangeStatusSMSString
	{
		get { return datetime_to_string(DateOfLastChangeStatusSMS); }
		// The nullable helper keeps the date as null when the string carries no date, unlike the
		// non-nullable date properties.
		set { DateOfLastChangeStatusSMS = string_to_datetime_nullable(value); }
	}
	public DateTime? DateOfLastChangeStatusSMS
	{
		get; set;
	}
	
	[JsonProperty("last-set-driver-dt")]
	public string DateOfLastSetDriverString
	{
		get { return datetime_to_string(DateOfLastSetDriver); }
		set { DateOfLastSetDriver = string_to_datetime_nullable(value); }
	}
	public DateTime? DateOfLastSetDriver
	{
		get; set;
	}


	[JsonProperty("phone-reply-alt-id")]
	public string PhoneReplyAlternativeId
	{
		get { return PhoneReplyAlternative.Id; }
		set { PhoneReplyAlternative.Id = value; }
	}
	
	[JsonProperty("phone-number-reply-alt")]
	public string PhoneReplyAlternativeNumber
	{
		get { return PhoneReplyAlternative.Number; }
		set { PhoneReplyAlternative.Number = value; }
	}


	[JsonProperty("phone-reply-id")]
	public string PhoneReplyId
	{
		get { return PhoneReply.Id; }
		set { PhoneReply.Id = value; }
	}
	
	[JsonProperty("pda-status")]
	public EnumOrderPDAStatus PDAStatus
	{
		get; set;
	}

	[JsonProperty("order-extern-id")]
	public string IdExtern
	{
		get; set;
	} = "";

	[JsonProperty("client-balance-with-order")]
	public decimal ClientBalanceWithOrder
	{
		get; set;
	}
	
	[JsonProperty("cts")]
	public float? ClientTransferSum
	{
		get; set;
	}
	#endregion
	#region Параметры, необходимые для вызова
	[JsonProperty("office-call-id")]
	public string OfficeCallId
	{
		get; set;
	} = "";
	
	[JsonProperty("user-cancel-order-id")]
	public string CancelOrderUserId
	{
		get; set;
	} = "";
	#endregion
	#region Ответ 57x62.xml
	[JsonProperty("distance-close")]
	public decimal DistanceClose
	{
		get; set;
	}

	[JsonProperty("start-dt")]
	public string StartDateString
	{
		get { return datetime_to_string(StartDate); }
		set { StartDate = string_to_datetime_nullable(value); }
	}
	public DateTime? StartDate
	{
		get; set;
	}

	[JsonProperty("finish-dt")]
	public string FinishDateString
	{
		get { return datetime_to_string(FinishDate); }
		set { FinishDate = string_to_datetime_nullable(value); }
	}
	public DateTime? FinishDate
	{
		get; set;
	}
	#endregion
	#endregion
	#region Args
	
	#region Person
	
	#region Phone
    [JsonProperty("tariff")]
    public string TariffId
    {
        // Depends on OrganizationId being already set. With an empty organization or one enabled
        // for tariff 2.0 only the id is stored. Otherwise the whole tariff is loaded from
        // ListContractorTariff, or reset to a new ContractorTariff for an empty id, and marked
        // bound when its contractor lists PhoneId.
        set {
				//Если у заказа разные территории или организация заказа не работает в 2.0 то тариф
				//отвязывается. Смотри t_0401_orders.tariff.
				if (string.IsNullOrEmpty(OrganizationId) || TariffTwoZeroHelper.IsEnabled(OrganizationId))
					Tariff.Id = value;
				else{
					Tariff.CopyOf(value.Length > 0 ? ListContractorTariff.get_TariffById(value) : new ContractorTariff());
					if(ListContractor.get_ContractorByTariffId(value) != null)
						if(ListContractor.get_ContractorByTariffId(value).ListPhone.Contains(PhoneId))
							Tariff.IsUnbound = false;
				}
		}
        get { return Tariff.Id; }
    }
    [JsonProperty("service")]
    public EnumServiceType ServiceType
    {
        get; set;
    }
    [JsonProperty("client-tariff-id")]
    public string IdClientTariff
    {
        get; set;
    } = "";
    [JsonProperty("client-birth-date")]
	public string ClientBirthDateString
	{
		get { return Phone.ClientBirthDateString; }
		// The birth date goes to both the phone and the tariff, so both hold the same value after
		// deserialization.
		set { Phone.ClientBirthDateString = value; Tariff.CustomerBirthDateString = value; }
	}

	[JsonProperty("org-name")]
	public string OrganizationName
	{
		get { return Phone.OrganizationName; }
		// The wire name "org-name" fills the phone's organization name and the tariff's contractor
		// name.
		set { Phone.OrganizationName = value; Tariff.ContractorName = value;}
	}
	
	public DateTime? ClientBirthDate
	{
		get { return Phone.ClientBirthDate; }
		set { Phone.ClientBirthDate = value; Tariff.CustomerBirthDate = value; }
	}
	
	[JsonProperty("client-gender")]
	public int ClientGender
	{
		get { return Phone.ClientGender; }
		set { Phone.ClientGender = value; }
	}
	#endregion
	[JsonProperty("callsign-name")]
	public string CallsignName
	{
		get {
			// For sold orders the callsign comes from the buying organization and overwrites the
			// cached value on each read where that organization is found. Otherwise an empty
			// callsign is filled from the staff member of the driver shift, which also fills an
			// empty office id. Because serialization reads this getter, writing JSON can change
			// these fields.
			switch (Status) {
			case EnumOrderStatus.Sold:
			case EnumOrderStatus.SoldCancel:
				var org = ListOrganization.Get().Find(OrganizationBuyerId);
				if (org != null)
					_callsignName = org.Callsign;
				break;

			default:
				if (_callsignName.Length == 0 && DriverShiftId.Length > 0) {
					var DS = ListDriverShift.FindDriverShift(DriverShiftId, 0);
					if (DS != null) {
						var staff = ListStaff.Get().Find(DS.DriverId, true);
						if (staff != null) {
							_callsignName = staff.prpCallsignName;
							if (string.IsNullOrEmpty (sOfficeId) && !string.IsNullOrEmpty (staff.OfficeId))
								sOfficeId = staff.OfficeId;
						}
					}
				}
				break;
			}

			return _callsignName;
		}
		set { _callsignName = value; }
	}
	
	[JsonProperty("office-id")]
    public string OfficeId
    {
        get {
			// A stored office id, or the absence of a driver shift, returns the stored value
			// unchanged.
			if(sOfficeId.Length > 0 || DriverShiftId.Length == 0)
				return sOfficeId;
			
			var DS = ListDriverShift.FindDriverShift(DriverShiftId, 0);
			if(DS == null)
				return sOfficeId;
			
			var staff = ListStaff.Get().Find(DS.DriverId);
			if(staff == null)
				return sOfficeId;
			
			// Takes the office from the driver's staff record, even if that record's office id is
			// empty, and fills an empty callsign from the same record.
			sOfficeId = staff.OfficeId;

			if(string.IsNullOrEmpty(_callsignName) && !string.IsNullOrEmpty(staff.prpCallsignName))
				_callsignName = staff.prpCallsignName;

			return sOfficeId;
		}
        // The value "0" is stored as an empty string, so Office treats it as no office.
        set { sOfficeId = value == "0" ? "" : value; }
    }

	[JsonProperty("driver-shift-id")]
	public string DriverShiftId
	{
		get; set;
	} = "";
	
	[JsonProperty("phone-prefix")]
	public string PhonePrefix
	{
		get; set;
	} = "";
	
	[JsonProperty("phone-addr-from-id")]
	public string PhoneAddressFromId
	{
		get { return AddressFrom.Id; }
		set { AddressFrom.Id = value; }
	}
	
	[JsonProperty("phone-addr-to-id")]
	public string PhoneAddressToId
	{
		get { return AddressTo.Id; }
		set { AddressTo.Id = value; }
	}
	
	[JsonProperty("addr-to")]
	public string AddressToStr
	{
		get { return AddressTo.Street; }
		// Writes the destination street and recomputes the destination address type.
		set { AddressTo.Street = value; AddressToCheckAddressType(); }
	}
	
	
	
	[JsonProperty("trade-info")]
	public string TradeInfo
	{
		get; set;
	} = "";
	[JsonProperty("order-cancel-type-id")]
	public string CancelTypeId
	{
		get; set;
	} = "";
	
	[JsonProperty("cancel-desc")]
	public string CancelDescription
	{
		get; set;
	} = "";
	
	// Car
	public long CarClassId_()
	{
		// Gives 0 when no car class is set.
		return CarClassId.GetValueOrDefault();
	}
	
	[JsonProperty("car-class")]
	public long? CarClassId
	{
		get; set;
	}
	[JsonProperty("car-kind-id")]
	public string CarKindId
	{
		get; set;
	} = "";
	#endregion
	
	#region Service
	#region Time
	[JsonProperty("time-type")]
	public EnumOrderTimeType TimeType
	{
		get; set;
	}
	
	[JsonProperty("time")]
	public string TimeToString
	{
		get { return datetime_to_string(TimeTo); }
		set { TimeTo = string_to_datetime(value); }
	}
	
	public DateTime TimeTo
	{
		get; set;
	}
	
	
	[JsonProperty("idle-time")]
	public string IdleTimeString
	{
		get { return datetime_to_string(IdleTime); }
		set { IdleTime = string_to_datetime(value); }
	}
	public DateTime IdleTime
	{
		get; set;
	}
	#endregion
	
	#region Specifications
	[JsonProperty("flag")]
    public EnumOrderFlag OrderFlag
    {
        set {
            // The only place the three decoded booleans change; IsInterCity and the address
            // intercity flags read the bits directly.
            etOrderFlag = value;
            
            bIsBadStory = (etOrderFlag & EnumOrderFlag.BadStory) == EnumOrderFlag.BadStory;
            bOnlyWoman = (etOrderFlag & EnumOrderFlag.OnlyWoman) == EnumOrderFlag.OnlyWoman;
            bIsSpam = (etOrderFlag & EnumOrderFlag.IsSpam) == EnumOrderFlag.IsSpam;
        }
        get { return etOrderFlag;}
    }
	
	[JsonProperty("city-id")]
	public string CityId
	{
		set {
				// The city id is also pushed into both phones.
				sCityId = value;
				Phone.CityId = value;
				PhoneReply.CityId = value;
		}
		get { return sCityId; }
	}
	
	[JsonProperty("info")]
	public string Info
	{
		get; set;
	} = "";
	
	
	[JsonProperty("org-id")]
	public string OrganizationId
	{
		set {
				// Stores the id, then resolves Organization and copies its id into both phones, or
				// blanks them when no organization is found. Any exception during this is
				// swallowed.
				_organizationId = value;
				
				try{
					if(Organization == null) {
						Phone.OrganizationId = "";
						PhoneReply.OrganizationId = "";
					}
					else{
						Phone.OrganizationId = Organization.Id;
						PhoneReply.OrganizationId = Organization.Id;
					}
				}
				catch (Exception) {
				}
		}
		get { return _organizationId; }
	}

	


	// Используется в основном для того, чтобы не ломать старые способы получения информации,
	// но сделанных на основании устаревшей структуры данных Organizaition
	public Organization Organization
	{
		get {
			// Cached by _organizationId and fetched from ListOrganization when the id changes; a
			// failed lookup is retried on each read.
			if(string.IsNullOrEmpty(_organizationId))
			{
				_organization = null;
			}
			else if(_organization == null || _organization.Id != _organizationId)
			{
				_organization = ListOrganization.Get().Find(_organizationId);
			}
			
			return _organization;
		}
	}

	
	// Используется в основном для того, чтобы не ломать старые способы получения информации
	// но сделанных на основании устаревшей структуры данных Organizaition
	public Organization OrganizationSeller
	{
		get {
			// Cached by OrganizationSellerId in the same way as Organization.
			if(string.IsNullOrEmpty(OrganizationSellerId))
			{
				_organizationSeller = null;
			}
			else if(_organizationSeller == null || _organizationSeller.Id != OrganizationSellerId)
			{
				_organizationSeller = ListOrganization.Get().Find(OrganizationSellerId);
			}
			
			return _organizationSeller;
		}
	}
	#endregion
	#region Ответ 55x58.xml (t_0401_orders)
	[JsonProperty("is-cashless-order")]
	public bool IsCashless
	{
		get; set;
	}

	[JsonProperty("order-source-id")]
	public EnumOrderSource OrderSource
	{
		get; set;
	}

	[JsonProperty("phone-name-id")]
	public string PhoneNameId
	{
		get; set;
	} = "";

	[JsonProperty("passenger-last-name")]
	public string PassengerLastName
	{
		get; set;
	} = "";

	[JsonProperty("passenger-first-name")]
	public string PassengerFirstName
	{
		get; set;
	} = "";

	[JsonProperty("passenger-middle-name")]
	public string PassengerMiddleName
	{
		get; set;
	} = "";
	/// <summary>
	/// An alias of PassengerMiddleName that is not part of the JSON.
	/// </summary>
	public string SPassengerMiddleName
	{
		get { return PassengerMiddleName; }
		set { PassengerMiddleName = value; }
	}

	/// <summary>
	/// Not part of the JSON; CopyOf copies it through serialization.
	/// </summary>
	public PhoneName PhoneName { get; set; } = new PhoneName();

	[JsonProperty("star-rate")]
	public int StarRate
	{
		get; set;
	}

	[JsonProperty("gold-delay")]
	public int GoldDelay
	{
		get; set;
	}

	[JsonProperty("id-contractor-client-tariff")]
	public string IdContractorClientTariff
	{
		get; set;
	} = "";
	[JsonProperty("contractor-pay-sum-close")]
	public decimal ContractorPaySumClose

	{
		get; set;
	}

	[JsonProperty("id-service-level")]
	public string IdServiceLevel
	{
		get; set;
	} = "";

	[JsonProperty("id-contractor")]
	private string IdContractorJSON
	{
		get { return IdContractor; }
		set { IdContractor = value; Tariff.ContractorId = value; }
	}
	public string IdContractor
	{
		get; set;
	} = "";
	#endregion

	#region 61x64
	[JsonProperty("area")]
	public string AreaId
	{
		get { return AddressFrom.AreaId; }
		set { AddressFrom.AreaId = value; }
	}
	
	[JsonProperty("addr-from-id")]
	public string AddressFromParentId
	{
		get { return AddressFrom.ParentId; }
		// Setting the parent id recomputes the pickup address type, which makes it Base unless a
		// quick address is present.
		set { AddressFrom.ParentId = value; AddressFromCheckAddressType(); }
	}
	
	[JsonProperty("longitude-from")]
	public double LongitudeFrom
	{
		get { return AddressFrom.Coords.Longitude; }
		// Latitude and longitude arrive separately, so each setter passes the other, current
		// coordinate back into Coords.Set together with the address parent id.
		set { AddressFrom.Coords.Set(AddressFromParentId, AddressFrom.Coords.Latitude, value); }
	}
	
	[JsonProperty("latitude-from")]
	public double LatitudeFrom
	{
		get { return AddressFrom.Coords.Latitude; }
		set { AddressFrom.Coords.Set(AddressFromParentId, value, AddressFrom.Coords.Longitude); }
	}


	[JsonProperty("longitude-to")]
	public double LongitudeTo
	{
		get { return AddressTo.Coords.Longitude; }
		// Uses AddressToId, which is the destination's ParentId, as the id given to Coords.Set.
		set { AddressTo.Coords.Set(AddressToId, AddressTo.Coords.Latitude, value); }
	}
	
	[JsonProperty("latitude-to")]
	public double LatitudeTo
	{
		get { return AddressTo.Coords.Latitude; }
		set { AddressTo.Coords.Set(AddressToId, value, AddressTo.Coords.Longitude); }
	}


	[JsonProperty("quick-addr-from-id")]
	public string AddressFromQuickId
	{
		get { return AddressFrom.QuickId; }
		set { AddressFrom.QuickId = value; AddressFromCheckAddressType(); }
	}
	
	[JsonProperty("quick-addr-name-from")]
	public string AddressFromQuickName
	{
		get { return AddressFrom.QuickName; }
		set { AddressFrom.QuickName = value; }
	}
	
	[JsonProperty("city-socr-from")]
	public string AddressFromCitySocr
	{
		get { return AddressFrom.CitySocr; }
		set { AddressFrom.CitySocr = value; }
	}
	
	[JsonProperty("city-name-from")]
	public string AddressFromCityName
	{
		get { return AddressFrom.CityName; }
		set { AddressFrom.CityName = value; }
	}


	[JsonProperty("main-settlement-from-id")]
	public string AddressFromMainSettlementId
	{
		get { return AddressFrom.MainSettlementId; }
		set { AddressFrom.MainSettlementId = value; }
	}

	[JsonProperty("sttl-socr-from")]
	private string AddressFromSttlSocr
	{
		set { AddressFrom.SettlementSocr = value; }
	}
	
	[JsonProperty("sttl-name-from")]
	private string AddressFromSttlName
	{
		set { AddressFrom.SettlementName = value; }
	}
	
	[JsonProperty("settlement-from-id")]
	public string AddressFromSettlementId
	{
		get { return AddressFrom.SettlementId; }
		set { AddressFrom.SettlementId = value; }
	}
	
	
	[JsonProperty("street-from-id")]
	public string AddressFromStreetId
	{
		get { return AddressFrom.StreetId; }
		set { AddressFrom.StreetId = value; AddressFromCheckAddressType(); }
	}
	
	[JsonProperty("street-socr-from")]
	public string AddressFromStreetSocr
	{
		get { return AddressFrom.StreetSocr; }
		set { AddressFrom.StreetSocr = value; }
	}
	
	[JsonProperty("street-name-from")]
	public string AddressFromStreetName
	{
		get { return AddressFrom.Street; }
		set { AddressFrom.Street = value;AddressFromCheckAddressType(); }
	}
	
	
	[JsonProperty("house-from")]
	public string AddressFromHouse
	{
		get { return AddressFrom.House; }
		set { AddressFrom.House = value; }
	}
	
	[JsonProperty("building-from")]
	public string AddressFromBuilding
	{
		get { return AddressFrom.Building; }
		set { AddressFrom.Building = value; }
	}
	
	[JsonProperty("flat-from")]
	public string AddressFromFlat
	{
		get { return AddressFrom.Flat; }
		set { AddressFrom.Flat = value; }
	}
	
	[JsonProperty("porch-from")]
	public string AddressFromPorch
	{
		get { return AddressFrom.Porch; }
		set { AddressFrom.Porch = value; }
	}
	
	[JsonProperty("addr-info-from")]
	public string AddressFromInfo
	{
		get { return AddressFrom.Info; }
		set { AddressFrom.Info = value; }
	}
	
	
	[JsonProperty("building-type-from-id")]
	public EnumBuildingType? AddressFromBuildingType
	{
		get { return AddressFrom.BuildingType; }
		set { AddressFrom.BuildingType = value; }
	}
	
	[JsonProperty("quick-addr-type-from-id")]
	public string AddressFromQuickAddressTypeId
	{
		get { return AddressFrom.QuickAddressTypeId; }
		set { AddressFrom.QuickAddressTypeId = value; }
	}
	
	[JsonProperty("is-office-from")]
	public bool AddressFromIsOffice
	{
		get { return AddressFrom.IsOffice; }
		set { AddressFrom.IsOffice = value; }
	}
	
	[JsonProperty("building-title-type-from-id")]
	public EnumAddressBuildingTitleType? AddressFromBuildingTitleType
	{
		get { return AddressFrom.BuildingTitleType; }
		set { AddressFrom.BuildingTitleType = value; }
	}

	
	[JsonProperty("addr-to-id")]
	public string AddressToId
	{
		// The JSON name "addr-to-id" maps to the destination's ParentId, and setting it recomputes
		// the destination type.
		get { return AddressTo.ParentId; }
		set { AddressTo.ParentId = value; AddressToCheckAddressType(); }
	}
	
	[JsonProperty("quick-addr-to-id")]
	public string AddressToQuickId
	{
		get { return AddressTo.QuickId; }
		set { AddressTo.QuickId = value; AddressToCheckAddressType(); }
	}
	
	[JsonProperty("quick-addr-name-to")]
	public string AddressToQuickName
	{
		get { return AddressTo.QuickName; }
		set { AddressTo.QuickName = value; }
	}
	
	[JsonProperty("city-socr-to")]
	public string AddressToCitySocr
	{
		get { return AddressTo.CitySocr; }
		set { AddressTo.CitySocr = value; }
	}
	
	[JsonProperty("city-name-to")]
	public string AddressToCityName
	{
		get { return AddressTo.CityName; }
		set { AddressTo.CityName = value; }
	}


	[JsonProperty("main-settlement-to-id")]
	public string AddressToMainSettlementId
	{
		get { return AddressTo.MainSettlementId; }
		set { AddressTo.MainSettlementId = value; }
	}

	[JsonProperty("sttl-socr-to")]
	private string AddressToSttlSocr
	{
		set { AddressTo.SettlementSocr = value; }
	}
	
	[JsonProperty("sttl-name-to")]
	private string AddressToSttlName
	{
		set { AddressTo.SettlementName = value; }
	}
	
	[JsonProperty("settlement-to-id")]
	public string AddressToSettlementId
	{
		get { return AddressTo.SettlementId; }
		set { AddressTo.SettlementId = value; }
	}
	

	[JsonProperty("street-to-id")]
	public string AddressToStreetId
	{
		get { return AddressTo.StreetId; }
		set { AddressTo.StreetId = value; AddressToCheckAddressType(); }
	}
	
	[JsonProperty("street-socr-to")]
	public string AddressToStreetSocr
	{
		get { return AddressTo.StreetSocr; }
		set { AddressTo.StreetSocr = value; }
	}
	
	[JsonProperty("street-name-to")]
	public string AddressToStreetName
	{
		get { return AddressTo.Street; }
		set { AddressTo.Street = value; AddressToCheckAddressType(); }
	}
	
	[JsonProperty("house-to")]
	public string AddressToHouse
	{
		get { return AddressTo.House; }
		set { AddressTo.House = value; }
	}
	
	[JsonProperty("building-to")]
	public string AddressToBuilding
	{
		get { return AddressTo.Building; }
		set { AddressTo.Building = value; }
	}

	
	[JsonProperty("building-type-to-id")]
	public EnumBuildingType? AddressToBuildingType
	{
		get { return AddressTo.BuildingType; }
		set { AddressTo.BuildingType = value; }
	}

	[JsonProperty("quick-addr-type-to-id")]
	public string AddressToQuickAddressTypeId
	{
		get { return AddressTo.QuickAddressTypeId; }
		set { AddressTo.QuickAddressTypeId = value; }
	}
	
	[JsonProperty("is-office-to")]
	public bool AddressToIsOffice
	{
		get { return AddressTo.IsOffice; }
		set { AddressTo.IsOffice = value; }
	}
	
	[JsonProperty("building-title-type-to-id")]
	public EnumAddressBuildingTitleType? AddressToBuildingTitleType
	{
		get { return AddressTo.BuildingTitleType; }
		set { AddressTo.BuildingTitleType = value; }
	}
	#endregion

	#region Вместе с заказом передается параметр id-контрагнта тарифа
	#region id-контрагнта тарифа (v2.0)
	public bool IsTariffTwoZero
	{
		// An order counts as tariff 2.0 when it has either a client tariff id or a contractor
		// client tariff id.
		get { return !string.IsNullOrEmpty(IdClientTariff) || !string.IsNullOrEmpty(IdContractorClientTariff); }
	}
	#endregion
	#endregion
    #endregion
    #endregion

	public override string ToString()
	{
		// The format indexes put the phone number before the addresses: "Id: phone from => to".
		return string.Format("{0}: {3} {1} => {2}", Id, AddressFrom, AddressTo, PhoneNumber);
	}
	}
}
