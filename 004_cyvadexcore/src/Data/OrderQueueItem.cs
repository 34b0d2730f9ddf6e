/*
 * Keeps driver-parking records, each pairing an order id with a driver id, and a static in-memory
 * registry of them keyed by "orderId:driverId". A record rebuilds its key whenever OrderId or
 * DriverId is set. It loads its Staff lazily from ListStaff, and shift, office, callsign and
 * freeness all follow from that Staff. The registry guards one static sorted list with a single
 * lock, and its static methods create a throwaway instance to reach the instance overrides.
 * set_DriverParking sends a command through the global commander and then refreshes the affected
 * driver shift.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pc-helper-order-driver-parking", MemberSerialization = MemberSerialization.OptOut)]
    public class _ST_DriverParking : EST_BASE, _I_OrderDriverParking
	{
        /// <summary>
        /// These start empty rather than null because Id concatenates them and Staff reads
        /// DriverId.Length.
        /// </summary>
        private string sOrderId = "";
        private string sDriverId = "";
        /// <summary>
        /// Only BeginDateString reads this field; the BeginDate getter takes its value from the
        /// driver shift instead.
        /// </summary>
        private DateTime? dtBeginDate;
        private int iDriverOrdinal;
        private decimal? dDistance;
        private int iZone;
        private int iDelay;
        /// <summary>
        /// Cached staff lookup, cleared by the DriverId setter so a new driver is looked up again.
        /// </summary>
        private Staff stStaff;
        /// <summary>
        /// Cached office, reloaded in Office when the staff's OfficeId no longer matches its Id.
        /// </summary>
        private Office office;

        public _ST_DriverParking()
        {
        }

        public _ST_DriverParking(string json):base(json)
        {
        }

        /// <summary>
        /// Sets only the inherited lSCN; both key parts stay empty, so Id is ":".
        /// </summary>
        public _ST_DriverParking(long _lSCN)
        {
           this.lSCN = _lSCN;
        }


        /// <summary>
        /// Copies base state first, then assigns through the setters so base.Id is rebuilt and the
        /// cached staff is dropped; begin date and caches are not copied.
        /// </summary>
        public void CopyOf(_ST_DriverParking _DriverParking)
        {
            base.CopyOf(_DriverParking);
            this.OrderId = _DriverParking.OrderId;
            this.DriverId = _DriverParking.DriverId;
            this.DriverOrdinal = _DriverParking.DriverOrdinal;
            this.Distance = _DriverParking.Distance;
            this.Zone = _DriverParking.Zone;
            this.Delay = _DriverParking.Delay;
        }

        /// <summary>
        /// The queue item carries no order id, so the caller supplies it; the setters then derive
        /// the key from it and the item's driver id.
        /// </summary>
        public void CopyOf(_ST_OrderQueueItem _orderQueueItem, string _orderId)
        {
            base.CopyOf(_orderQueueItem);
            this.OrderId = _orderId;
            this.DriverId = _orderQueueItem.DriverId;
            this.DriverOrdinal = _orderQueueItem.DriverOrdinal;
            this.Distance = _orderQueueItem.Distance;
            this.Zone = _orderQueueItem.Zone;
            this.Delay = _orderQueueItem.Delay;
        }

        public _ST_DriverParking Clone()
        {
            _ST_DriverParking rt = new _ST_DriverParking();
            rt.CopyOf(this);
            return rt;
        }

        /// <summary>
        /// Appends this record to the context's list and returns false only when that list is null,
        /// leaving nothing collected.
        /// </summary>
        public bool ExecuteGet(_Context_OrderDriverParking _context_OrderDriverParking)
        {
            if (_context_OrderDriverParking.listDriverParking == null)
            {
                return false;
            }

            _context_OrderDriverParking.listDriverParking.Add(this);

            return true;
        }

        /// <summary>
        /// Composite key used by the registry, for example order "A7" and driver "15" give "A7:15".
        /// </summary>
        public string Id
        {
            get
            {
                return sOrderId + ":" + sDriverId;
            }
        }
        [JsonProperty("order-id")]
        public string OrderId
        {
            get { return sOrderId; }
            // Writing base.Id here keeps the inherited id equal to the composite key after every
            // change.
            set
            {
                sOrderId = value;
                base.Id = Id;
            }
        }

        public string DriverShiftId
        {
            get
            {
                if (Staff != null
                    && Staff.DriverShift != null)
                    return Staff.DriverShift.Id;

                return "";

            }
        }
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            // Dropping stStaff forces the next Staff read to look up the new driver.
            set
            {
                sDriverId = value;
                base.Id = Id;
                stStaff = null;
            }
        }

        [JsonProperty("distance")]
        public decimal? Distance
        {
            get
            {
                return dDistance;
            }
            set
            {
                this.dDistance = value;
            }
        }

        [JsonProperty("zone")]
        public int Zone
        {
            get
            {
                return iZone;
            }
            set
            {
                this.iZone = value;
            }
        }


        [JsonProperty("delay-msec")]
        public int Delay
        {
            get
            {
                return iDelay;
            }
            set
            {
                this.iDelay = value;
            }
        }
        /// <summary>
        /// True only when the staff has the Shift flag, lacks the Working flag, has a shift, and
        /// that shift's status id is "0"; for example, a state of Shift|Working gives false.
        /// </summary>
        public bool IsFree
        {
            get
            {
                if (Staff != null
                     && (Staff.prpState & Enums.EnumDriverState.Shift) == Enums.EnumDriverState.Shift
                     && (Staff.prpState & Enums.EnumDriverState.Working) != Enums.EnumDriverState.Working
                     && Staff.DriverShift != null
                     && Staff.DriverShift.DriverStatusId == "0")
                    return true;

                return false;
            }
        }
        [JsonProperty("driver-ordinal")]
        public int DriverOrdinal
        {
            get
            {
                return iDriverOrdinal;
            }
            set
            {
                this.iDriverOrdinal = value;
            }
        }

        public DriverShift DriverShift
        {
            get
            {
                if (Staff != null)
                    return Staff.DriverShift;

                return null;
            }
        }
        /// <summary>
        /// An empty DriverId clears the cache. A failed Find leaves it null, so the lookup is
        /// retried on every read until it succeeds.
        /// </summary>
        public Staff Staff
        {
            get
            {
                if (DriverId.Length == 0)
                    stStaff = null;
                else if (DriverId.Length != 0 &&
                           stStaff == null)
                    stStaff = ListStaff.Get().Find(DriverId);

                return stStaff;
            }
        }

        public string CallsignName
        {
            get
            {
                if (Staff == null)
                    return "";

                return Staff.prpCallsignName;
            }
        }

        /// <summary>
        /// Returns null when there is no staff or the staff's OfficeId is null or empty; otherwise
        /// it refetches only when the cached office's Id differs.
        /// </summary>
        public Office Office
        {
            get
            {
                if (Staff == null)
                    return null;

                if (Staff.OfficeId == null ||
                        Staff.OfficeId.Length == 0)
                    office = null;
                else if (office == null || office.Id != Staff.OfficeId)
                    office = ListOffice.Get().Find(Staff.OfficeId);

                return office;
            }
        }

        /// <summary>
        /// The setter writes dtBeginDate, which this getter never returns, so a value that was set
        /// shows only through BeginDateString.
        /// </summary>
        public DateTime? BeginDate
        {
            get
            {
                if (Staff != null &&
                        Staff.DriverShift != null)
                    return Staff.DriverShift.StaffStatusBeginDate;

                return null;
            }
            set 
            {
                dtBeginDate = value;
            }
        }

        /// <summary>
        /// Converts the stored field with the inherited string/date helpers, so a null date
        /// round-trips through its string form.
        /// </summary>
        public string BeginDateString
        {
            get { return datetime_to_string(dtBeginDate); }
            set { dtBeginDate = string_to_datetime_nullable(value); }
        }
    }

    public class _List_DriverParking : ListBaseOld, Interfaces.IRefreshObject
    {
        /// <summary>
        /// Both maps are static and shared by all instances. list is keyed by the record Id, and
        /// listJSON is filled only by the JSON callback.
        /// </summary>
        private static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static SortedList<string, EST_BASE> listJSON = new SortedList<string, EST_BASE>();
        /// <summary>
        /// Reset to empty by RemoveAll together with clearing the list.
        /// </summary>
        protected static string sSCN = "";
        private static object thisLock = new Object();
        public static string sOrganizationId = "";


        /// <summary>
        /// Runs on first use of the type; RefreshList currently only sets the thread culture.
        /// </summary>
        static _List_DriverParking()
        {
            RefreshList();
        }

        /// <summary>
        /// Assigning through the indexer means a record with an existing Id replaces the old one
        /// instead of throwing.
        /// </summary>
        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list[((_ST_DriverParking)_stBase).Id] = _stBase;
            }
        }
        public static void Add(EST_BASE _stBase)
        {
            new _List_DriverParking()._Add(_stBase);
        }

        public static void RemoveAll()
        {
            _List_DriverParking.sSCN = "";
            new _List_DriverParking()._RemoveAll();
        }

        public void _RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list.Remove(((_ST_DriverParking)_stBase).Id);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new _List_DriverParking()._Remove(_stBase);
        }

        /// <summary>
        /// Returns an enumerator over a copy taken under the lock, so callers can iterate while
        /// other threads add or remove.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<EST_BASE> _GetEnumerator()
        {
            lock (thisLock)
            {
                return new List<EST_BASE>(list.Values).GetEnumerator();
            }
        }

        public System.Collections.Generic.List<EST_BASE> GetList()
        {
            return FindAll();
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries not yet visited. DriverShiftId
        /// triggers a Staff lookup for each record while the lock is held.
        /// </summary>
        public static void DeleteByDriverShiftId(string _sDriverShiftId)
        {
            lock (thisLock)
            {
                for (int i = list.Values.Count - 1; i >= 0; i--)
                {
                    if (((_ST_DriverParking)list.Values[i]).DriverShiftId == _sDriverShiftId)
                        list.RemoveAt(i);
                }
            }
        }

        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        public static List<EST_BASE> FindAll()
        {
            lock (thisLock)
            {
                return new List<EST_BASE>(list.Values);
            }
        }

        /// <summary>
        /// Returns null when no record has that exact "orderId:driverId" key.
        /// </summary>
        public static _ST_DriverParking Find(string _sDriverParkingId)
        {
            lock (thisLock)
            {
                EST_BASE hit;
                if (list.TryGetValue(_sDriverParkingId, out hit))
                    return (_ST_DriverParking)hit;
            }

            return null;
        }

        /// <summary>
        /// Arguments must be non-null, since their Length is read. With both order and driver given
        /// it does one key lookup and ignores the shift id; for example ("A7", "", "15") becomes
        /// Find("A7:15"). Otherwise it scans every record.
        /// </summary>
        public static List<_ST_DriverParking> FindAll(string _sOrderAreaId, string _sDriverShiftId, string _sDriverId)
        {
            List<_ST_DriverParking> rt = new List<_ST_DriverParking>();

            if (_sOrderAreaId.Length != 0
                && _sDriverId.Length != 0)
            {
                _ST_DriverParking stDriverParking = Find(_sOrderAreaId + ":" + _sDriverId);
                if (stDriverParking != null)
                    rt.Add(stDriverParking);
            }
            else
            {
                lock (thisLock)
                {
                    foreach (_ST_DriverParking stDriverParking in list.Values)
                    {

                        // An empty id matches every record; each given one narrows the scan.
                        if (_sOrderAreaId.Length != 0
                            && stDriverParking.OrderId != _sOrderAreaId)
                            continue;

                        if (_sDriverShiftId.Length != 0
                            && stDriverParking.DriverShiftId != _sDriverShiftId)
                            continue;

                        if (_sDriverId.Length != 0
                            && stDriverParking.DriverId != _sDriverId)
                            continue;

                        rt.Add(stDriverParking);
                    }
                }
            }

            return rt;
        }

        public static event Events.EventHandlerListOnChange OnChange;

        public static void RefreshList()
        {
            new _List_DriverParking()._Refresh();
        }

        /// <summary>
        /// listJSON is cleared first, so a null or non-List&lt;object&gt; payload leaves it empty.
        /// Only items of exactly _ST_DriverParking are kept, and Add throws on a repeated Id. The
        /// local list shadows the static field.
        /// </summary>
        private static void _json_PCGetOrderDriverParking_CallBack(object _obj)
        {
            listJSON.Clear();
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>))
                return;

            System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)_obj;
            foreach (object item in list)
            {
                if (item == null || item.GetType() != typeof(_ST_DriverParking))
                continue ;

                listJSON.Add(((_ST_DriverParking)item).Id, (_ST_DriverParking)item);
            }
        }
        /// <summary>
        /// Refreshing currently only applies the culture settings to the calling thread.
        /// </summary>
        public void _Refresh()
        {
            Utils.CultureManager.SetCurrentThreadCulture();
        }

        /// <summary>
        /// Builds the command from the shift and area ids and writes its serialized form to the
        /// console before running it.
        /// </summary>
        public static void set_DriverParking(string _sDriverShiftId, string _sAreaId)
        {
            var cmd = new Commands._JSON_PCSetDriverParking();
            cmd.DriverShiftId = _sDriverShiftId;
            cmd.AreaId = _sAreaId;
            Console.WriteLine(cmd.Serialize());
            JsonCommandResult result;
            int rv = Utils.Global.Commander.action(cmd, true, out result);
            // A nonzero return code is raised negated, so rv -3 becomes error code 3; the driver
            // shift is refreshed only on success.
            if (rv != 0)
                throw new InternalException(-rv, result);

            ListDriverShift.Refresh(_sDriverShiftId);
        }
     }
}
