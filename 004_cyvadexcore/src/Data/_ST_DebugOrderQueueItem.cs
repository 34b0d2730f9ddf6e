/*
 * Describes one order queue entry received as JSON: callsign, area, distance to the order, GPS
 * zone, queue positions, delay, rating and the time the area was set. Each property maps directly
 * onto a private field, and the nullable ones stay null when the JSON omits them. Area is the only
 * derived member: it resolves AreaId through Storages.ListArea and caches the result.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;
using System;

namespace cyvadex.core.Data
{
    [JsonObject(Id = JsonCommands.ST.DEBUG_ORDER_QUEUE_ITEM, MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DebugOrderQueueItem : BaseObject
    {
        private string sAreaId = "";
        private Area stArea    = null;


        private string sCallsign   = "";

        private decimal? dDistance      = null;
        /// <summary>
        /// This field has no initializer, so it starts at 0, like iDelay and iRating.
        /// </summary>
        private int      iGPSZone;
        private int?     iQueueNumber      = null;
        private int?     iOfficeQueueNumber = null;
        private int      iDelay            = 0;
        private int      iRating           = 0;

        private DateTime? dtTimeOfAreaSet = null;

        private int? iExtended = null;

        public _ST_DebugOrderQueueItem() { }
        public _ST_DebugOrderQueueItem(string json) : base(json) { }

        [JsonProperty("area-id")]
        public string AreaId
        {
            get => sAreaId;
            set => sAreaId = value;
        }
        public Area Area
        {
            get
            {
                // A null or empty AreaId clears the cache. The lookup runs again when the cached
                // area's Id differs, and a null result is not cached, so the next call searches
                // again.
                if (sAreaId == null || sAreaId.Length == 0) stArea = null;
                else if (stArea == null || stArea.Id != sAreaId) stArea = Storages.ListArea.Find(sAreaId);

                return stArea;
            }
        }

        /// <summary>
        /// Nullable, so a missing distance stays distinct from zero.
        /// </summary>
        [JsonProperty("dist-to-order")]
        public decimal? Distance
        {
            get => dDistance;
            set => dDistance = value;
        }

        [JsonProperty("callsign")]
        public string Callsign
        {
            get => sCallsign;
            set => sCallsign = value;
        }

        [JsonProperty("gps-zone")]
        public int GPSZone
        {
            get => iGPSZone;
            set => iGPSZone = value;
        }

        [JsonProperty("queue-number")]
        public int? QueueNumber
        {
            get => iQueueNumber;
            set => iQueueNumber = value;
        }

        [JsonProperty("office-queue-number")]
        public int? OfficeQueueNumber
        {
            get => iOfficeQueueNumber;
            set => iOfficeQueueNumber = value;
        }

        [JsonProperty("delay")]
        public int Delay
        {
            get => iDelay;
            set => iDelay = value;
        }

        [JsonProperty("rating")]
        public int Rating
        {
            get => iRating;
            set => iRating = value;
        }

        /// <summary>
        /// Not serialized itself; TimeOfAreaSetString carries it in JSON, and both share
        /// dtTimeOfAreaSet.
        /// </summary>
        public DateTime? TimeOfAreaSet
        {
            get => dtTimeOfAreaSet;
            set => dtTimeOfAreaSet = value;
        }

        [JsonProperty("time-of-area-set")]
        public string TimeOfAreaSetString
        {
            get => datetime_to_string(dtTimeOfAreaSet);
            set => dtTimeOfAreaSet = string_to_datetime_nullable(value);
        }

        [JsonProperty("extended")]
        public int? Extended
        {
            get => iExtended;
            set => iExtended = value;
        }
    }
}
