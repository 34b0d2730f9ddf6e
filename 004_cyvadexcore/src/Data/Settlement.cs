/*
 * Settlement holds one settlement read from or written to JSON: its id, city and settlement short
 * and full names, main-settlement id and street id. ListSettlement keeps every loaded settlement
 * in static tables that all its instances share. One table holds all settlements keyed by Id. A
 * second groups them by MainSettlementId, with each group keyed by settlement Id. Add always
 * removes any entry with the same id before storing, so the two tables agree. The instance
 * overrides only forward to the static methods.
 */
using System;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using Newtonsoft.Json;

namespace cyvadex.core.Data {
	[JsonObject (Id = "settlement", MemberSerialization = MemberSerialization.OptIn)]
	public class Settlement : EST_BASE
	{
		private bool bDisposed;

		/// <summary>
		/// Opt-in serialization reads and writes only members marked with JsonProperty, so the base
		/// Id is exposed again here under the "settlement-id" name; get and set both pass straight
		/// through to the base property.
		/// </summary>
		[JsonProperty("settlement-id")]
		new public string Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}

		/// <summary>
		/// Город
		/// </summary>
		[JsonProperty("town-id")]
		public string TownId { get; set; }

		/// <summary>
		/// Город
		/// </summary>
		[JsonProperty("city-id")]
		public string CityId { get; set; }

		/// <summary>
		/// Сокращенное название города
		/// </summary>
		[JsonProperty("city-socr")]
		public string CitySocr { get; set; }

		/// <summary>
		/// Название города
		/// </summary>
		[JsonProperty("city-name")]
		public string CityName { get; set; }

		/// <summary>
		/// Глав.Населённый пункт
		/// </summary>
		[JsonProperty("main-settlement-id")]
		public string MainSettlementId { get; set; }

		/// <summary>
		/// Сокращенное название населенного пункта
		/// </summary>
		[JsonProperty("sttl-socr")]
		public string SettlementSocr { get; set; }

		/// <summary>
		/// Название населенного пункта
		/// </summary>
		[JsonProperty("sttl-name")]
		public string SettlementName { get; set; }

		/// <summary>
		/// Идентификатор улицы
		/// </summary>
		[JsonProperty("street-id")]
		public string StreetId { get; set; }

		public Settlement() {}

		public Settlement(string json) : base(json) { }

		/// <summary>
		/// Fills this instance from the argument: base fields first through base.CopyOf, then each
		/// settlement field in turn, and returns this so the call can be chained; a null argument
		/// is not handled.
		/// </summary>
		public Settlement CopyOf(Settlement _Settlement)
		{
			base.CopyOf(_Settlement);

			TownId = _Settlement.TownId;
			CityId = _Settlement.CityId;
			CitySocr = _Settlement.CitySocr;
			CityName = _Settlement.CityName;
			MainSettlementId = _Settlement.MainSettlementId;
			SettlementSocr = _Settlement.SettlementSocr;
			SettlementName = _Settlement.SettlementName;
			StreetId = _Settlement.StreetId;

			return this;
		}

		/// <summary>
		/// Gives a new, separate Settlement with this one's values by filling an empty instance
		/// through the typed CopyOf.
		/// </summary>
		public override BaseObject CopyOf()
		{
			Settlement citySettlement = new Settlement();
			return citySettlement.CopyOf(this);
		}

		/// <summary>
		/// Orders settlements for sorting. Two nulls compare equal, and a null sorts before any
		/// non-null. Otherwise SettlementName is compared ordinally, by character code, so "B"
		/// sorts before "a". Both arguments are cast to Settlement, so another EST_BASE type throws
		/// InvalidCastException.
		/// </summary>
		public static int CompareByName(EST_BASE cyvadexObj, EST_BASE cyvadexObj2)
		{
			if (cyvadexObj == null)
			{
				if (cyvadexObj2 == null)
					return 0;

				return -1;
			}

			return cyvadexObj2 == null ? 1 : String.Compare(((Settlement) cyvadexObj).SettlementName, ((Settlement)cyvadexObj2).SettlementName, StringComparison.Ordinal);
		}

		public override string ToString()
		{
			// For example SettlementName "A" with CityName "B" gives "A (B)"; a null name leaves
			// its slot empty.
			return String.Format("{0} ({1})", SettlementName, CityName);
		}
	}

	public class ListSettlement : ListBaseOld
	{
		/// <summary>
		/// Every stored settlement, keyed by Id; static, so shared by all ListSettlement instances.
		/// </summary>
		protected static System.Collections.Generic.SortedList<string, EST_BASE> list;
		/// <summary>
		/// Main-settlement id mapped to the settlements under it, keyed by their Id; settlements
		/// with an empty MainSettlementId appear only in list.
		/// </summary>
		protected static System.Collections.Generic.SortedList<string, System.Collections.Generic.SortedList<string, EST_BASE>> listByMainSettlementId;
		static ListSettlement()
		{
			list = new System.Collections.Generic.SortedList<string, EST_BASE>();
			listByMainSettlementId = new System.Collections.Generic.SortedList<string, System.Collections.Generic.SortedList<string, EST_BASE>>();
		}

		public override System.Collections.Generic.IEnumerator<EST_BASE> _GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}

		public System.Collections.Generic.List<EST_BASE> GetList()
		{
			return FindAll();
		}


		public override void _Add(EST_BASE _stBase)
		{
			ListSettlement.Add(_stBase);
		}

		public static void Remove(EST_BASE _stBase)
		{
			if (_stBase == null)
				return;
			// The stored copy is looked up rather than the argument used, because group membership
			// was recorded from the stored object's MainSettlementId, which the argument may no
			// longer carry.
			Settlement settlement = ListSettlement.Find(_stBase.Id);
			System.Collections.Generic.SortedList<string, EST_BASE> listSett;
			if (settlement != null && !String.IsNullOrEmpty(settlement.MainSettlementId) && listByMainSettlementId.TryGetValue(settlement.MainSettlementId, out listSett))
			{
				listSett.Remove(settlement.Id);
			}
			// Removing an id that is not present leaves the table unchanged.
			list.Remove(_stBase.Id);
		}

		public static void Add(EST_BASE _stSettlement)
		{
			if (_stSettlement == null)
				return;
			// Removing first drops the old entry from its old group, so re-adding a settlement
			// whose main-settlement id changed does not leave it listed under both groups; the new
			// object then replaces any previous one.
			ListSettlement.Remove(_stSettlement);
			list[_stSettlement.Id] = _stSettlement;
			if (String.IsNullOrEmpty(((Settlement)_stSettlement).MainSettlementId))
				return;
			System.Collections.Generic.SortedList<string, EST_BASE> listSett;
			if (!listByMainSettlementId.TryGetValue(((Settlement)_stSettlement).MainSettlementId, out listSett))
			{
				// A group is created only when its first member arrives.
				listSett = new System.Collections.Generic.SortedList<string, EST_BASE>();
				listByMainSettlementId[((Settlement)_stSettlement).MainSettlementId] = listSett;
			}
			listSett[((Settlement)_stSettlement).Id] = _stSettlement;
		}

		public override void _Remove(EST_BASE _stBase)
		{
			ListSettlement.Remove(_stBase);
		}

		public override void _Delete(EST_BASE _stBase)
		{
			ListSettlement.Remove(_stBase);
		}

		public static Settlement Find(string _sId)
		{
			EST_BASE settlement;
			if (list.TryGetValue(_sId, out settlement))
				return (Settlement)settlement;
			return null;
		}

		/// <summary>
		/// With a null or empty id this returns all settlements; otherwise it returns that main
		/// settlement's group, or an empty list for an unknown id. Each result is a new list, so
		/// callers can change it without touching the tables.
		/// </summary>
		public static System.Collections.Generic.List<EST_BASE> FindAll(string _sMainSettlementId = null)
		{
			if (String.IsNullOrEmpty(_sMainSettlementId))
				return new System.Collections.Generic.List<EST_BASE>(list.Values);
			else
			{
				System.Collections.Generic.SortedList<string, EST_BASE> listSett;
				return listByMainSettlementId.TryGetValue(_sMainSettlementId, out listSett) ? new System.Collections.Generic.List<EST_BASE>(listSett.Values) : new System.Collections.Generic.List<EST_BASE>();
			}
		}

		public static void RemoveAll()
		{
			// Both the main list and the group index are cleared.
			ListSettlement.list.Clear();
			ListSettlement.listByMainSettlementId.Clear();
		}

		/// <summary>
		/// Declared with new rather than override, so this body runs only when the call is made
		/// through a ListSettlement-typed reference.
		/// </summary>
		new public void _RemoveAll()
		{
			ListSettlement.RemoveAll();
		}
	}
}
