/*
 * Holds one payment record exchanged as JSON. Serialization is opt-in, so only the JsonProperty
 * members are written. The pay type, user and organization are kept as string ids and turned into
 * objects by getters that cache the lookup and repeat it when the id changes. The Text setter
 * turns serialized trip details into a readable description, using the organization's currency
 * when OrganizationId is already set, and otherwise keeps the raw text.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using Newtonsoft.Json;
using System;

namespace cyvadex.core.Data
{
	[JsonObject(Id = JsonCommands.ST.PAY, MemberSerialization = MemberSerialization.OptIn)]
	public class Pay : BaseObject
	{
		[JsonProperty("pay-text")]
		public string Text 
		{ 
			get => sText;
			// Any exception while parsing or describing falls back to storing the raw value. The
			// description uses OrganizationId as it is at this moment, so assigning it later does
			// not redo the text.
			set
			{
				TripDetails d = new TripDetails();

				try
				{
					d.Deserialize(value);
					if (string.IsNullOrEmpty(OrganizationId))
						sText = d.GetDescription(null);
					else
						sText = d.GetDescription(ListOrganizationCurrency.Find(OrganizationId));
				}catch(Exception ex)
				{
					sText = value;
				}
			}
		}
		[JsonProperty("out-sum")]
		public double SumOut { get; set; }
		[JsonProperty("pay-dt")]
		public string PayDateTimeString { get => datetime_to_string(PayDateTime); set => PayDateTime = string_to_datetime(value); }
		[JsonProperty("pay-sum")]
		public double Sum { get; set; }
		[JsonProperty("pay-id")]
		public string Id
		{
			get => sId;
			// iId mirrors sId as a number: "42" gives 42, while "" or "A7" gives 0. A null value
			// fails on Length.
			set
			{
				sId = value;
				if (sId.Length == 0)
					iId = 0;
				else
				{
					if (!long.TryParse(sId, out iId))
						iId = 0;
				}
			}
		}

		[JsonProperty("in-sum")]
		public double SumIn { get; set; }
		public PayType PayType
		{
			get
			{
				// The lookup runs again only when nothing is cached or the cached Id no longer
				// matches PayTypeId. An empty PayTypeId clears the cache and yields null.
				if ((stPayType == null || stPayType.Id != PayTypeId) && PayTypeId.Length != 0)
					stPayType = ListPayType.Find(PayTypeId);
				if (PayTypeId.Length == 0)
					stPayType = null;
				return stPayType;
			}
		}
		public PayDirectionType DirectionType
		{
			// Only the exact string "DB" reads as Debet; "CR", "" and anything else read as
			// Credit.
			get => (DB_CR == "DB" ? PayDirectionType.Debet : PayDirectionType.Credit);
			set => DB_CR = (value == PayDirectionType.Debet ? "DB" : "CR");
		}
		public Staff User
		{
			get
			{
				if ((stUser == null || stUser.Id != UserId) && UserId.Length != 0)
					stUser = ListStaff.Get().Find(UserId);
				if (UserId.Length == 0)
					stUser = null;
				return stUser;
			}
		}
		[JsonProperty("organization-id")]
		public string OrganizationId { get => sOrganizationId; set => sOrganizationId = value; }
		public Organization Organization
		{
			get
			{
				if (sOrganizationId == null || sOrganizationId.Length == 0)
					stOrganization = null;
				else if (stOrganization == null || stOrganization.Id != sOrganizationId)
					stOrganization = ListOrganization.Get().Find(sOrganizationId);
				// An organization that is found but has an empty Id is treated as missing.
				if (stOrganization != null && stOrganization.Id.Length == 0)
					stOrganization = null;
				return stOrganization;
			}
		}
		/// <summary>
		/// Not serialized itself; PayDateTimeString carries it in JSON.
		/// </summary>
		public DateTime PayDateTime { get; set; } = DateTime.MinValue;
		[JsonProperty("pay-type-id")]
		public string PayTypeId { get; set; } = "";
		[JsonProperty("db-cr")]
		public string DB_CR { get; set; } = "";
		[JsonProperty("storno-type-id")]
		public string StornoTypeId { get; set; } = "";
		[JsonProperty("user-id")]
		public string UserId { get; set; } = "";
		[JsonProperty("order-id")]
		public string OrderId { get; set; } = "";
		[JsonProperty("contractor-name")]
		public string ContractorName { get; set; } = "";
		[JsonProperty("pay-storno-id")]
		public string PayStornoId { get; set; } = "";

		protected string AccountNumDebet { get; set; } = "";
		protected string AccountNumCredit { get; set; } = "";
		public string UserName { get; set; } = "";

		private string sId = "";
		public long iId = 0;
		private string sText = "";
		private string sOrganizationId = "";

		private PayType stPayType = null;
		private Staff stUser = null;
		private Organization stOrganization = null;

		public Pay() { }
		public Pay(string json) : base(json) { }
		/// <summary>
		/// Id is assigned through its setter, so iId is parsed here too.
		/// </summary>
		public Pay(string _sId, string _sDB_CR)
		{
			Id = _sId;
			DB_CR = _sDB_CR;
		}

        #region Dispose
        private bool bDisposed = false;
		#endregion
	}
}
