/*
 * Holds a driver tariff's organization, office, shift and client-tariff ids, a trade-order value,
 * a city and three optional cost values. Office and Shift resolve their ids through the storages
 * and cache the result until the id changes. Each cost setter raises its own change event, with a
 * null sender, only when the value actually changes. Equals and GetHashCode give value equality
 * over ids and costs, so two separately loaded instances can match.
 */
using System;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
	[Newtonsoft.Json.JsonObject(Id = "driver-tariff", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class DriverTariff : BaseObject
	{
		private Office _office;
		private Shift _shift;
		private double? _minCost;
		private double? _percentage;
		private double? _orderDiscount;

		/// <summary>
		/// Конструктор, необходимый для десериализации, не удалять!
		/// </summary>
		// ReSharper disable once UnusedMember.Global
		public DriverTariff()
		{
		}

		public DriverTariff(string json) : base(json)
		{
		}

		[Newtonsoft.Json.JsonProperty("id-driver-tariff")]
		public override string Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}

		[Newtonsoft.Json.JsonProperty("id-organization")]
		public string OrganizationId { get; set; }

		[Newtonsoft.Json.JsonProperty("id-office")]
		public string OfficeId { get; set; }

		public Office Office
		{
			get
			{
				// An empty OfficeId clears the cache; a lookup runs only when nothing is cached or
				// the cached office has another id. Shift below follows the same rule.
				if (string.IsNullOrEmpty(OfficeId))
				{
					_office = null;
				}
				else if (_office == null || _office.Id != OfficeId)
				{
					_office = Storages.ListOffice.Get().Find(OfficeId);
				}
				return _office;
			}
		}

		[Newtonsoft.Json.JsonProperty("id-shift")]
		public string ShiftId { get; set; }

		public Shift Shift
		{
			get
			{
				if (string.IsNullOrEmpty(ShiftId))
				{
					_shift = null;
				}
				else if (_shift == null || _shift.Id != ShiftId)
				{
					_shift = Storages.ListShift.Get().Find(ShiftId);
				}
				return _shift;
			}
		}

		[Newtonsoft.Json.JsonProperty("trade-order")]
		public int? TradeOrder { get; set; }

		/// <summary>
		/// True for any TradeOrder value, 0 included; only null means not a trade order.
		/// </summary>
		public bool IsTradeOrder => TradeOrder != null;

		[Newtonsoft.Json.JsonProperty("id-client-tariff")]
		public string ClientTariffId { get; set; }

		[Newtonsoft.Json.JsonProperty("min-cost")]
		public double? MinCost
		{
			get { return _minCost; }
			set
			{
				// Nullable equality: null to null or 5.0 to 5.0 returns early with no event, while
				// null to 0 raises one. Percentage and OrderDiscount behave the same way.
				if (_minCost == value)
					return;
				_minCost = value;

				var handler = MinCostChanged;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}

		[Newtonsoft.Json.JsonProperty("percentage")]
		public double? Percentage
		{
			get { return _percentage; }
			set
			{
				if (_percentage == value)
					return;
				_percentage = value;

				var handler = PercentageChanged;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}

		[Newtonsoft.Json.JsonProperty("order-discount")]
		public double? OrderDiscount
		{
			get { return _orderDiscount; }
			set
			{
				if (_orderDiscount == value)
					return;
				_orderDiscount = value;

				var handler = OrderDiscountChanged;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}

		public event EventHandler MinCostChanged;
		public event EventHandler PercentageChanged;
		public event EventHandler OrderDiscountChanged;

		/// <summary>
		/// The "id-city" JSON value is written to this field directly, bypassing the client-tariff
		/// check in the CityId setter.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id-city")]
		private string _cityId;

		/// <summary>
		/// Gets or sets the city ID.
		/// </summary>
		/// <remarks>The city ID should be empty for specific client tariff.</remarks>
		public string CityId
		{
			get { return _cityId; }
			set
			{
				// Setting a city on a client-specific tariff clears the stored city and throws;
				// setting ClientTariffId afterwards does not clear a city already stored.
				if (!string.IsNullOrEmpty(ClientTariffId))
				{
					_cityId = null;
					throw new Exception("Это не тариф по умолчанию, а для конкретного тарифа клиентов");
				}

				_cityId = value;
			}
		}

		/// <summary>
		/// Looked up on every read rather than cached.
		/// </summary>
		public City City => Storages.ListAllowableCity.Get().Find(_cityId);

		/// <summary>
		/// Является ли тариф стандартным без привязки к каким-либо параметрам.
		/// </summary>
		public bool IsGlobalDefault { get; set; }

		public override void CopyOf(BaseObject _driverTariff)
		{
			// Throws InvalidCastException for any other BaseObject type.
			DriverTariff stObj = (DriverTariff) _driverTariff;
			base.CopyOf(stObj);

			OrganizationId = stObj.OrganizationId;
			OfficeId = stObj.OfficeId;
			ShiftId = stObj.ShiftId;
			TradeOrder = stObj.TradeOrder;
			ClientTariffId = stObj.ClientTariffId;
			// Goes through the setters, so copying raises change events on this instance; the city
			// is copied directly into the field.
			_cityId = stObj._cityId;
			MinCost = stObj.MinCost;
			Percentage = stObj.Percentage;
			OrderDiscount = stObj.OrderDiscount;
			IsGlobalDefault = stObj.IsGlobalDefault;
		}

		public override BaseObject CopyOf()
		{
			DriverTariff tariff = new DriverTariff();
			tariff.CopyOf(this);
			return tariff;
		}

		/// <summary>
		/// Equal when the ids and TradeOrder match exactly and each cost differs by less than
		/// Epsilon, with a null cost counted as 0; Id, CityId and IsGlobalDefault are not compared.
		/// Example: MinCost null equals MinCost 0.
		/// </summary>
		public override bool Equals(object _obj)
		{
			if (this == _obj)
				return true;
			if (_obj == null || _obj is DBNull)
				return false;

			bool bResult;
			if(_obj is DriverTariff t2 && 
				OrganizationId == t2.OrganizationId &&
				OfficeId == t2.OfficeId &&
				ShiftId == t2.ShiftId &&
				ClientTariffId == t2.ClientTariffId &&
				Math.Abs((MinCost ?? 0) - (t2.MinCost ?? 0)) < Epsilon &&
				Math.Abs((Percentage ?? 0) - (t2.Percentage ?? 0)) < Epsilon &&
				Math.Abs((OrderDiscount ?? 0) - (t2.OrderDiscount ?? 0)) < Epsilon &&
				TradeOrder == t2.TradeOrder)
			{
				bResult = true;
			}
			else
			{
				bResult = false;
			}

			return bResult;
		}

		public override int GetHashCode()
		{
			// The hash uses only the exact-match fields from Equals; cost fields are left out
			// because they compare within Epsilon.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (OrganizationId?.GetHashCode() ?? 0);
				hash = hash * 31 + (OfficeId?.GetHashCode() ?? 0);
				hash = hash * 31 + (ShiftId?.GetHashCode() ?? 0);
				hash = hash * 31 + (ClientTariffId?.GetHashCode() ?? 0);
				// A null TradeOrder hashes to 0.
				hash = hash * 31 + TradeOrder.GetHashCode();
				return hash;
			}
		}
	}
}
