/*
 * One driver's entry in an order queue. The driver id, ordinal, distance, zone and delay are read
 * from JSON. The Staff, DriverShift and Office are resolved lazily from the staff and office
 * storages, and the Staff and Office results are cached in private fields. CopyOf copies these
 * caches along with the data.
 */
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject("order-queue-item", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderQueueItem : EST_BASE
    {
        private string sOrderId = "";
        private string sDriverId = "";
        private int iDriverOrdinal;
        private decimal? dDistance = null;
        private int iZone = 0;
        private int iDelay = 0;

        private Staff stStaff = null;
        private Office office = null;
        #region CONSTRUCTORS ---------------------------------------------------
        public _ST_OrderQueueItem() : base() { }

        public _ST_OrderQueueItem(string json) : base(json) { }

        /// <summary>
        /// Creates an empty item that carries only the given lSCN value.
        /// </summary>
        public _ST_OrderQueueItem(long _lSCN) : base() { lSCN = _lSCN; }

        #endregion
        #region PUBLIC METHODS *******************************************************************
        public override void CopyOf(BaseObject stBase)
        {
            base.CopyOf(stBase);

            // The cast throws if the argument is not a queue item. The cached Staff and Office
            // references are shared with the source, not looked up again.
            _ST_OrderQueueItem st = (_ST_OrderQueueItem)stBase;
            Id = st.Id;

            sOrderId = st.sOrderId;
            sDriverId = st.sDriverId;
            iDriverOrdinal = st.iDriverOrdinal;
            dDistance = st.dDistance;
            iZone = st.iZone;
            iDelay = st.iDelay;

            stStaff = st.stStaff;
            office = st.office;
        }
        #endregion
        #region PROPERTIES'
        public new string Id { get { return base.Id; } set { base.Id = value; } }
        /// <summary>
        /// An empty string when there is no staff member or no shift.
        /// </summary>
        public string DriverShiftId { get { if (Staff != null && Staff.DriverShift != null) return Staff.DriverShift.Id; else return ""; } }
        [JsonProperty("driver-id")]
        public string DriverId { get { return sDriverId; } set { sDriverId = value; Id = Id; } }
        [JsonProperty("distance")]
        public decimal? Distance { get { return dDistance;} set { dDistance = value; } }
        [JsonProperty("zone")]
        public int Zone { get { return iZone; } set { iZone = value; } }
        [JsonProperty("delay-msec")]
        public int Delay { get { return iDelay; } set { iDelay = value; } }
        /// <summary>
        /// True only when the driver has the Shift flag, does not have the Working flag, has a
        /// shift, and the shift status id is "0".
        /// </summary>
        public bool IsFree{ get { if (Staff!=null && (Staff.prpState & EnumDriverState.Shift) ==EnumDriverState.Shift && (Staff.prpState & EnumDriverState.Working) != EnumDriverState.Working && DriverShift != null && DriverShift.DriverStatusId=="0") return true; else return false; } }
        [JsonProperty("driver-ordinal")]
        public int DriverOrdinal { get { return iDriverOrdinal; } set { iDriverOrdinal = value; } }
        public DriverShift DriverShift { get { if (Staff != null) return Staff.DriverShift; return null; } }
        /// <summary>
        /// The cache is dropped only when DriverId is empty. Otherwise it is filled once, so
        /// switching to another non-empty id keeps the earlier Staff.
        /// </summary>
        public Staff Staff { get { if (DriverId.Length == 0) stStaff = null;  else if (DriverId.Length != 0 && stStaff==null) stStaff = ListStaff.Get().Find(DriverId); return stStaff; } }

        public string CallsignName { get { if (Staff == null) return ""; return Staff.prpCallsignName; } }
        /// <summary>
        /// Looked up again when the cached office's Id differs from the staff member's OfficeId; an
        /// empty OfficeId clears it.
        /// </summary>
        public Office Office { get { if (Staff == null) return null; else { if (Staff.OfficeId == null || Staff.OfficeId.Length == 0) office = null; else if (office == null || office.Id != Staff.OfficeId) office = ListOffice.Get().Find(Staff.OfficeId); return office; } } }
        #endregion
    }
}
