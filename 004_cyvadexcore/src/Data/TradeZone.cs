/*
 * TradeZone links an organization to a settlement within a city, and its Id is rebuilt as
 * "organization:settlement" whenever either id is set. ListTradeZone keeps zones in static tables
 * shared by all its instances. One table holds all zones by Id; listByOrgId groups them by
 * organization; listByOrgIdEx holds a per-organization table that Add creates and Remove clears
 * entries from. GetTradeZone and SetTradeZone send commands through Global.Commander and turn a
 * non-zero code into an InternalException. IsInTradeZone answers from the cached tables alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json;

namespace cyvadex.core.Data {
	[JsonObject (Id = "trade-zone", MemberSerialization = MemberSerialization.OptIn)]
	public class TradeZone : EST_BASE {
		private string sOrganizationId;
		private string sSettlementId;
		private Settlement settlement;
		private bool bDisposed;

		[JsonProperty("org-id")]
		public string OrganizationId {
			get { return sOrganizationId; }
			set {
				// Each setter rebuilds Id from both parts, so order does not matter: setting
				// organization "7" gives "7:", then settlement "12" gives "7:12"; a null part
				// becomes empty, e.g. ":12".
				sOrganizationId = value;
				Id = sOrganizationId + ":" + sSettlementId;
			}
		}

		[JsonProperty("settlement-id")]
		public string SettlementId {
			get { return sSettlementId; }
			set {
				sSettlementId = value;
				Id = sOrganizationId + ":" + SettlementId;
			}
		}

		/// <summary>
		/// Город
		/// </summary>
		[JsonProperty("city-id")]
		public string CityId { get; set; }

		/// <summary>
		/// Resolves the settlement through ListSettlement and caches it, looking it up again only
		/// when SettlementId changes or nothing was found; returns null for an empty SettlementId
		/// or an id not in ListSettlement.
		/// </summary>
		public Settlement Settlement {
			get {
				if (string.IsNullOrEmpty (SettlementId))
					settlement = null;
				else if (settlement == null || settlement.Id != SettlementId)
					settlement = ListSettlement.Find (SettlementId);
				return settlement;
			}
		}

		public TradeZone() {}
		public TradeZone(string json) : base(json) { }

		/// <summary>
		/// Setting OrganizationId and SettlementId through their properties rebuilds Id, so the
		/// copy's Id always follows the copied pair whatever base.CopyOf set.
		/// </summary>
		public TradeZone CopyOf(TradeZone _tradeZone)
		{
			base.CopyOf(_tradeZone);

			OrganizationId = _tradeZone.OrganizationId;
			SettlementId = _tradeZone.SettlementId;
			CityId = _tradeZone.CityId;

			return this;
		}

		public override BaseObject CopyOf()
		{
			TradeZone tradeZone = new TradeZone();
			return tradeZone.CopyOf(this);
		}
	}

	public class ListTradeZone : ListBaseOld {
		protected static SortedList<string, EST_BASE> list;
		/// <summary>
		/// Organization id mapped to that organization's zones, keyed by zone Id.
		/// </summary>
		protected static SortedList<string, SortedList<string, EST_BASE>> listByOrgId;
		/// <summary>
		/// Per-organization table keyed by "organization:settlement" ids; Add only creates the
		/// empty table, and Remove deletes keys from it.
		/// </summary>
		protected static SortedList<string, SortedList<string, EST_BASE>> listByOrgIdEx;
		static ListTradeZone()
		{
			list = new SortedList<string, EST_BASE>();
			listByOrgId = new SortedList<string, SortedList<string, EST_BASE>>();
			listByOrgIdEx = new SortedList<string, SortedList<string, EST_BASE>>();
		}

		public override IEnumerator<EST_BASE> _GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}

		public List<EST_BASE> GetList()
		{
			return FindAll ();
		}

		public override void _Add(EST_BASE _stBase)
		{
			ListTradeZone.Add(_stBase);
		}
		
		public static void Remove(EST_BASE _stBase)
		{
			if (_stBase == null)
				return;
			// The stored zone is used, so removal from the groups follows the organization id
			// recorded when the zone was added.
			TradeZone tradeZone = ListTradeZone.Find(_stBase.Id);
			if (tradeZone != null && !String.IsNullOrEmpty(tradeZone.OrganizationId)) {
				SortedList<string, EST_BASE> listTZ;
				if (listByOrgId.TryGetValue(tradeZone.OrganizationId, out listTZ))
				{
					listTZ.Remove(tradeZone.Id);
				}
				if (listByOrgIdEx.TryGetValue(tradeZone.OrganizationId, out listTZ))
				{
					// Collects the settlements whose main settlement is this zone's settlement,
					// falling back to the zone's own settlement when there are none. For
					// organization "7" and settlement "12" with members "13" and "14", keys "7:13"
					// and "7:14" are removed.
					List<EST_BASE> listSett = ListSettlement.FindAll(tradeZone.SettlementId);
					if (listSett.Count == 0 && tradeZone.Settlement != null)
						listSett.Add (tradeZone.Settlement);
					foreach (Settlement sett in listSett) {
						listTZ.Remove(new TradeZone { OrganizationId = tradeZone.OrganizationId, SettlementId = sett.Id }.Id);
					}
				}
			}
			list.Remove (_stBase.Id);
		}

		public static void Add(EST_BASE _stTradeZone)
		{
			// Add holds a lock on list while it updates all three tables.
			lock (list)
			{
				if (_stTradeZone == null)
					return;
				// Unlike ListSettlement, an existing entry with the same Id is kept and the new
				// object is ignored.
				if (!list.ContainsKey (_stTradeZone.Id))
					list.Add (_stTradeZone.Id, _stTradeZone);
				TradeZone tradeZone = (TradeZone)_stTradeZone;
				if (String.IsNullOrEmpty(tradeZone.OrganizationId))
					return;
				SortedList<string, EST_BASE> listTZ;
				if (!listByOrgId.TryGetValue(tradeZone.OrganizationId, out listTZ))
				{
					listTZ = new SortedList<string, EST_BASE>();
					listByOrgId[tradeZone.OrganizationId] = listTZ;
				}
				if (!listTZ.ContainsKey(_stTradeZone.Id))
					listTZ.Add (_stTradeZone.Id, _stTradeZone);
				// Makes sure the organization's per-organization table exists, without putting
				// this zone into it.
				if (!listByOrgIdEx.TryGetValue(tradeZone.OrganizationId, out listTZ))
				{
					listTZ = new SortedList<string, EST_BASE>();
					listByOrgIdEx[tradeZone.OrganizationId] = listTZ;
				}
			}
		}

		public override void _Remove(EST_BASE _stBase)
		{
			ListTradeZone.Remove(_stBase);
		}

		public override void _Delete(EST_BASE _stBase)
		{
			ListTradeZone.Remove(_stBase);
		}

		public static TradeZone Find(string _sId)
		{
			EST_BASE tradeZone;
			if (list.TryGetValue(_sId, out tradeZone))
				return (TradeZone)tradeZone;
			return null;
		}

		/// <summary>
		/// Builds a throwaway TradeZone only to produce the same "organization:settlement" key;
		/// CityId is not part of the key, so it has no effect on the result.
		/// </summary>
		public static TradeZone Find(string _sOrganizationId, string _sSettlementId, string _sCityId)
		{
			TradeZone tradeZone = new TradeZone { OrganizationId = _sOrganizationId, SettlementId = _sSettlementId, CityId = _sCityId };
			EST_BASE tradeZoneBase;
			if (list.TryGetValue(tradeZone.Id, out tradeZoneBase))
				return (TradeZone)tradeZoneBase;
			return null;
		}

		public static List<EST_BASE> FindAll(string _sOrganizationId = null)
		{
			if (String.IsNullOrEmpty(_sOrganizationId))
				return new List<EST_BASE>(list.Values);
			else
			{
				SortedList<string, EST_BASE> listTZ;
				return listByOrgId.TryGetValue(_sOrganizationId, out listTZ) ? new List<EST_BASE>(listTZ.Values) : new List<EST_BASE>();
			}
		}

		public static void RemoveAll ()
		{
			ListTradeZone.list.Clear ();
			ListTradeZone.listByOrgId.Clear ();
			ListTradeZone.listByOrgIdEx.Clear ();
		}

		new public void _RemoveAll ()
		{
			ListTradeZone.RemoveAll ();
		}

		/// <summary>
		/// Sends the get command and returns nothing; a non-zero code is negated into
		/// InternalException, so -5 becomes 5.
		/// </summary>
		public static void GetTradeZone(string _sOrganizationId, string _sCityId)
		{
			PCGetTradeZone tradeZoneCmd = new PCGetTradeZone { CityId = _sCityId, OrganizationId = _sOrganizationId };
			JsonCommandResult result;
			int execute = Global.Commander.action(tradeZoneCmd, true, out result);
			if (execute != 0)
				throw new InternalException(-execute, result);
		}

		/// <summary>
		/// Compares the wanted settlement ids with the cached zones of this organization in this
		/// city. For cached {A, B} and wanted {B, C} it sends include [C] and exclude [A]. A wanted
		/// id listed twice loses only one copy, so "B", "B" still sends one "B". The cache itself
		/// is not changed here.
		/// </summary>
		public static void SetTradeZone(string _sOrganizationId, string _sCityId, List<string> _listSettlementId)
		{
			List<string> listIncludeSettlementId = new List<string>(_listSettlementId);
			List<string> listExcludeSettlementId = new List<string>();
			foreach (TradeZone tradeZone in FindAll(_sOrganizationId).Where(_stBase => ((TradeZone)_stBase).CityId.Equals(_sCityId)))
			{
				if (listIncludeSettlementId.Contains(tradeZone.SettlementId))
					listIncludeSettlementId.Remove(tradeZone.SettlementId);
				else listExcludeSettlementId.Add(tradeZone.SettlementId);
			}
			PCSetTradeZone tradeZoneCmd = new PCSetTradeZone { OrganizationId = _sOrganizationId, IncludeSettlementIds = listIncludeSettlementId.ToArray(), ExcludeSettlementIds = listExcludeSettlementId.ToArray() };
			JsonCommandResult result;
			int execute = Global.Commander.action (tradeZoneCmd, true, out result);
			if (execute != 0)
				throw new InternalException (-execute, result);
		}

		/// <summary>
		/// Returns true when a zone exists for the settlement or for its main settlement. It also
		/// returns true when the organization has no zones at all, or none in this city; for
		/// example, an organization with zones only in city X gets true for any address in city Y.
		/// In the remaining case the answer comes from the organization's group, looked up with the
		/// same two keys.
		/// </summary>
		public static bool IsInTradeZone(string _sOrganizationId, string _sSettlementId, string _sMainSettlementId, string _sCityId)
		{
			if (Find(_sOrganizationId, _sSettlementId, _sCityId) != null || Find(_sOrganizationId, _sMainSettlementId, _sCityId) != null)
				return true;
			SortedList<string, EST_BASE> listTZ;
			if (!listByOrgId.TryGetValue(_sOrganizationId, out listTZ) || listTZ.Count == 0)
				return true;
			List<TradeZone> list = new List<TradeZone>();
			foreach (TradeZone tradeZone in listTZ.Values)
			{
				if (tradeZone.CityId.Equals(_sCityId))
					list.Add(tradeZone);
			}
			if (list.Count == 0)
				return true;
			EST_BASE ret;
			return listTZ.TryGetValue(new TradeZone { OrganizationId = _sOrganizationId, SettlementId = _sSettlementId, CityId = _sCityId }.Id, out ret) ||
				listTZ.TryGetValue(new TradeZone { OrganizationId = _sOrganizationId, SettlementId = _sMainSettlementId, CityId = _sCityId }.Id, out ret);
		}
	}
}
