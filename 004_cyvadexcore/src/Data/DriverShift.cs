/*
 * Holds one driver's shift record as JSON-mapped state, plus lookups that turn its stored ids into
 * related objects. Ids, counters and flags are plain properties, while dates travel through
 * string-typed properties that convert to and from the nullable DateTime fields. Driver,
 * DriverStatus, PDAProfile, Area and Location resolve an id through the shared storages on first
 * read and keep the result in a private field, reloading only when the id no longer matches or,
 * for Location, when the cached copy is older. CopyOf copies ids and values but not those cached
 * objects, so the id-keyed accessors notice a changed id on their next read.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Enums;
using cyvadex.core.Gui;

namespace cyvadex.core.Data
{
	/// <summary>
	///КЛАСС ИНФОРМАЦИИ ВОДИТЕЛЕ НА СМЕНЕ
	/// </summary>
   [Newtonsoft.Json.JsonObject(Id = "driver-shift", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class DriverShift : EST_BASE
	{
		/// <summary>
		/// Id fields start empty rather than null because Driver, PDAProfile, DriverStatus and
		/// stLastOrder read .Length on them and would throw on null.
		/// </summary>
		private string sDriverId = string.Empty;
		private string sCarId = string.Empty;
		private string sLastAddress = string.Empty;
		private string sDriverStatusId = "";
		private EnumOrderStatus etOrderState = EnumOrderStatus.None;
		private string sLastOrderId = string.Empty;
		private string sAreaId = string.Empty;
		private int iOrderCount;
		private decimal dOrderSum;
		/// <summary>
		/// Cached objects behind DriverStatus, Location, Driver and PDAProfile; each is replaced
		/// when its key changes, and CopyOf does not copy them.
		/// </summary>
		private StaffStatus stDriverStatus = null;
		private DriverLocation stLocation;
		private Staff stDriver;
      private PDAProfile stPDAProfile;
		/// <summary>
		/// Starts as a blank Area and is never replaced: the Area getter overwrites this one
		/// instance through CopyOf, so a reference obtained earlier sees later changes.
		/// </summary>
		private Area stArea = new Area();

		private DateTime? dtAreaBeginDate;
		private DateTime? dtNoAreaTime;
		private DateTime? dtBeginDate;
		private DateTime? dtEndDate;
		private int? iIsClosed;
		private DateTime? dtStaffStatusBeginDate;
      bool bGPSFilter;

      private string sDeviceProfileId = "";
      private string sPDASessionStatusId = "";
      private string sUserId = string.Empty;
      private string _idCity = string.Empty;

		public DriverShift(){}
		public DriverShift(string json) : base(json)
		{
		}
		/// <summary>
		/// Builds a shell with only the id and lSCN set; every other field keeps its default.
		/// </summary>
		public DriverShift(string _sId, long _lSCN)
		{
			Id = _sId;
			lSCN = _lSCN;
		}

		/// <summary>
		///конструктор копирования
		/// </summary>
		/// <param name="_driverShift"></param>
		public override void CopyOf(BaseObject _driverShift)
		{
			// Throws InvalidCastException for any other BaseObject type; a null argument fails no
			// later than the first property read.
			DriverShift stObj = (DriverShift)_driverShift;
			base.CopyOf(stObj);
			IsClosed = stObj.IsClosed;
			CarId = stObj.CarId;
			DriverId = stObj.DriverId;
			LastAddress = stObj.LastAddress;
			OrderCount = stObj.OrderCount;
			OrderSum = stObj.OrderSum;
			sDriverStatusId = stObj.sDriverStatusId;
			OrderStatus = stObj.OrderStatus;
			LastOrderId = stObj.LastOrderId;
			UserId = stObj.UserId;
			sAreaId = stObj.sAreaId;

         sDeviceProfileId = stObj.sDeviceProfileId;
         sPDASessionStatusId = stObj.sPDASessionStatusId;

			NoAreaTime = stObj.NoAreaTime;
			BeginDate = stObj.BeginDate;
			EndDate = stObj.EndDate;
			StaffStatusBeginDate = stObj.StaffStatusBeginDate;

         GPSFilter = stObj.GPSFilter;
         IdCity = stObj.IdCity;
		}
		/// <summary>
		/// Returns a fresh DriverShift filled through CopyOf(BaseObject); Clone does the same but
		/// returns the typed result.
		/// </summary>
		public override BaseObject CopyOf()
		{
			DriverShift obj = new DriverShift();
			obj.CopyOf(this);
			return obj;
		}
		public DriverShift Clone()
		{
         DriverShift obj = new DriverShift();
			obj.CopyOf(this);
			return obj;
		}

		/// <summary>
		/// Hides the base Id only to publish it under the JSON name "driver-shift-id"; the value
		/// still lives in the base.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("driver-shift-id")]
		public new string Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}

		[Newtonsoft.Json.JsonProperty("area-id")]
		public string AreaId
		{
			get { return sAreaId; }
			set { sAreaId = value; }
		}

		/// <summary>
		/// JSON form of NoAreaTime, converted by the base string helpers; the other *Str and
		/// *String date properties follow the same pattern.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("no-area-time")]
		public string NoAreaTimeStr
		{
			get { return datetime_to_string(dtNoAreaTime); }
			set { dtNoAreaTime = string_to_datetime_nullable(value); }
		}
		[Newtonsoft.Json.JsonProperty("area-begin-dt")]
		public string AreaBeginDateStr
		{
			get { return datetime_to_string(AreaBeginDate); }
			set { AreaBeginDate = string_to_datetime_nullable(value); }
		}
		[Newtonsoft.Json.JsonProperty("car-id")]
		public string CarId
		{
			get { return sCarId; }
			set { sCarId = value; }
		}
		[Newtonsoft.Json.JsonProperty("order-count")]
		public int OrderCount
		{
			get { return iOrderCount; }
			set { iOrderCount = value; }
		}
		[Newtonsoft.Json.JsonProperty("order-sum")]
		public decimal OrderSum
		{
			get { return dOrderSum; }
			set { dOrderSum = value; }
		}
		[Newtonsoft.Json.JsonProperty("begin-dt")]
		public string BeginDateString
		{
			get { return datetime_to_string(BeginDate); }
			set { BeginDate = string_to_datetime_nullable(value); }
		}
		[Newtonsoft.Json.JsonProperty("end-dt")]
		public string EndDateString
		{
			get { return datetime_to_string(EndDate); }
			set { EndDate = string_to_datetime_nullable(value); }
		}
		[Newtonsoft.Json.JsonProperty("is-closed")]
		public int? IsClosed
		{
			get { return iIsClosed; }
			set { iIsClosed = value; }
		}
		/// <summary>
		/// Only codes 1 and 3 count as closed; null or any other value, for example 2, gives false.
		/// </summary>
		public bool Closed
		{
			get { return IsClosed == 1 || IsClosed == 3; }
		}
		[Newtonsoft.Json.JsonProperty("last-address")]
		public string LastAddress
		{
			get { return sLastAddress; }
			set { sLastAddress = value; }
		}
		/// <summary>
		/// Example: model "X", color "white" and number "A1" give "X, white, A1"; with no car found
		/// every part is empty and the result is ", , ".
		/// </summary>
		public string prpCarFull
		{
			get { return prpCarModel + ", " + prpCarColor + ", " + prpCarRegnumFrendly; }
		}
		public string prpCarModel
		{
			get
			{
				// Each of the three car accessors looks CarId up on its own, so prpCarFull costs
				// three lookups; a missing car or missing part yields an empty string.
				Car stCar = Storages.ListCar.Get().Find(CarId);
				return stCar == null || stCar.Model == null ? "" : stCar.Model.ShortName;
			}
		}
		public string prpCarColor
		{
			get
			{
            Car stCar = Storages.ListCar.Get().Find(CarId);
				return stCar == null || stCar.CarColorShortName == null ? "" : stCar.CarColorShortName;
			}
		}
		public string prpCarRegnumFrendly
		{
			get
			{
            Car stCar = Storages.ListCar.Get().Find(CarId);
				return stCar == null || stCar.RegnumFrendly == null ? "" : stCar.RegnumFrendly;
			}
		}
		[Newtonsoft.Json.JsonProperty("driver-status-id")]
		public string DriverStatusId
		{
			get { return sDriverStatusId; }
			set { sDriverStatusId = value; }
		}
		[Newtonsoft.Json.JsonProperty("staff-status-begin-dt")]
		public string StaffStatusBeginDateString
		{
			get { return datetime_to_string(StaffStatusBeginDate); } 
			set{ StaffStatusBeginDate = string_to_datetime_nullable(value); }
		}
		[Newtonsoft.Json.JsonProperty("last-order-id")]
		public string LastOrderId
		{
			get { return sLastOrderId; }
			set { sLastOrderId = value; }
		}
		[Newtonsoft.Json.JsonProperty("order-status-id")]
		public EnumOrderStatus OrderStatus
		{
			get { return etOrderState; }
			set { etOrderState = value; }
		}
		//водительщие заказы/предзаказы
		public Order stLastOrder
		{
			// For an order still in progress (driver set or notified, waiting, arrived, executing)
			// it fetches the full order from current orders, filtered to that id and at most one
			// row, and returns null if it is not there. For any other status it returns a stub
			// Order carrying only the id and status. An empty LastOrderId gives null, and a null
			// one throws at .Length.
			get
			{
				Order stLastOrder = null;
				if(LastOrderId.Length > 0)
				{
					if (OrderStatus == EnumOrderStatus.SetDriver ||
						OrderStatus == EnumOrderStatus.NoticeSetDriver ||
						OrderStatus == EnumOrderStatus.Waiting ||
						OrderStatus == EnumOrderStatus.DriverArrive ||
						OrderStatus == EnumOrderStatus.Execute)
					{
						_ST_OrderFilter stFilter = new _ST_OrderFilter();
						stFilter.sOrderId = LastOrderId;
						stFilter.iMaxCount = 1;
						List<Order> stList = Storages._List_Orders.get_ListCurrentOrders(stFilter);
						if (stList.Count > 0)
							stLastOrder = stList[0];
					}
					else
					{
						stLastOrder = new Order();
						stLastOrder.Id = LastOrderId;
						stLastOrder.Status = OrderStatus;
					}
				}
				return stLastOrder;
			}
		}
		[Newtonsoft.Json.JsonProperty("user-id")]
		public string UserId
		{
			get { return sUserId; }
			set { sUserId = value; }
		}
		public Area Area
		{
			// Keeps the cached Area in step with AreaId: an empty id blanks a cache that still
			// holds an area, and a different id copies in the storage match, or a blank Area if
			// none. Example: AreaId "5" with cached Id "3" loads area 5 into the same instance;
			// the next read finds the ids equal and skips the lookup.
			get
			{
				if (string.IsNullOrEmpty(sAreaId) && !string.IsNullOrEmpty(stArea.Id))
					stArea.CopyOf(new Area());
				else if (stArea.Id != sAreaId)
				{
					// This local shadows the field, hence this.stArea on the next line.
					Area stArea = Storages.ListArea.Find(sAreaId);
					this.stArea.CopyOf(stArea == null ? new Area() : stArea);
				}
				return this.stArea;
			}
		}
		public Staff Driver
		{
			get
			{
				// An empty DriverId clears the cache; storage is searched only when nothing is
				// cached or the cached staff has another id. PDAProfile below follows the same
				// rule, keyed by DeviceProfileId.
				if (sDriverId.Length == 0)
					stDriver = null;
				else if (stDriver == null || stDriver.Id != sDriverId)
					stDriver = Storages.ListStaff.Get().Find(sDriverId, true);
				return stDriver;
			}
		}
      public PDAProfile PDAProfile
      {
         get
         {
            if (sDeviceProfileId.Length == 0)
               stPDAProfile = null;
            else if (stPDAProfile == null || stPDAProfile.Id != sDeviceProfileId)
               stPDAProfile = Storages.ListPDAProfile.Find(sDeviceProfileId, true);
            return stPDAProfile;
         }
      }
		[Newtonsoft.Json.JsonProperty("driver-id")]
		public string DriverId
		{
			get { return sDriverId; }
			set { sDriverId = value; }
		}

		public StaffStatus DriverStatus
		{
			get
			{
				// Both "" and "0" mean no status, so DriverStatus is null for either.
				if (sDriverStatusId.Length == 0 || sDriverStatusId == "0")
					stDriverStatus = null;
				else if(stDriverStatus == null || stDriverStatus.Id != sDriverStatusId)
					stDriverStatus = Storages.ListStaffStatus.Find(sDriverStatusId);
				return stDriverStatus;
			}
		}
		public DateTime? AreaBeginDate
		{
			get { return dtAreaBeginDate; }
			set { dtAreaBeginDate = value; }
		}
		public DateTime? NoAreaTime
		{
			get { return dtNoAreaTime; }
			set { dtNoAreaTime = value; }
		}
		public DateTime? BeginDate
		{
			get { return dtBeginDate; }
			set { dtBeginDate = value; }
		}
		public DateTime? EndDate
		{
			get { return dtEndDate; }
			set { dtEndDate = value; }
		}
		public DateTime? StaffStatusBeginDate
		{
			get { return dtStaffStatusBeginDate; }
			set { dtStaffStatusBeginDate = value; }
		}
		public DriverLocation Location
		{
			get
			{
				// Reloads by this shift's Id when nothing is cached or the cached location's SCN
				// is lower than this shift's; a null result leaves the cache empty, so the lookup
				// repeats on the next read.
				if (stLocation == null || stLocation.SCN < SCN)
					stLocation = Storages.ListDriverLocation.Find(Id);
				return stLocation;
			}
			// A location set here stays until its SCN falls below this shift's SCN.
			set { stLocation = value; }
		}
		/// <summary>
		/// Отключить фильтр GPS
		/// </summary>
      [Newtonsoft.Json.JsonProperty("gps-filter")]
      public bool GPSFilter
      {
         get { return bGPSFilter; }
         set { bGPSFilter = value; }
      }
      [Newtonsoft.Json.JsonProperty("device-profile-id")]
      public string DeviceProfileId
      {
         get { return sDeviceProfileId; }
         set { sDeviceProfileId = value; }
      }
      [Newtonsoft.Json.JsonProperty("device-session-status-id")]
      public string PDASessionStatusId
      {
         get { return sPDASessionStatusId; }
         set { sPDASessionStatusId = value; }
      }

		[Newtonsoft.Json.JsonProperty("id-city")]
		public string IdCity
		{
			get { return _idCity; }
			set { _idCity = value; }
		}

		/// <summary>
		/// Builds an ImageText cell whose text and sort key are both LastAddress.
		/// </summary>
		public Cell getCell_Place()
		{
			Cell stCell = new Cell();
			stCell.DataType = EnumCellDataType.ImageText;
			stCell.sText = LastAddress;
			stCell.sTextForSort = LastAddress;
			return stCell;
		}
	}
}
