/*
 * Command serialized to JSON under the id pc-get-tiles. Because serialization is opt-in, only
 * MapId, Level and Rects are written, as map-id, level and rects. iRequestId, dtStart and the
 * download callback stay with the sender.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace CYVADEX.Core
{
    [JsonObject(Id = "pc-get-tiles", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetTiles : BaseCommand
    {
        private int iLevel;
        private _ST_GPSRect[] listRect;
        public int iRequestId;
        string sMapId = "";
        public DateTime dtStart = DateTime.MinValue;
        public CacheHandling.TileDownloadResult tileDownloadResultCallback;

        [JsonProperty("map-id")]
        public string MapId
        {
            get { return sMapId; }
            set { sMapId = value; }
        }

        [JsonProperty("level")]
        public int Level
        {
            get { return iLevel; }
            set { iLevel = value; }
        }

        [JsonProperty("rects")]
        public _ST_GPSRect[] Rects
        {
            get { return listRect; }
            set { listRect = value; }
        }

        #region constructors

        public _JSON_PCGetTiles()
            : base()
        {
        }

        /// <summary>
        /// Builds the command from a JSON string through the base class constructor.
        /// </summary>
        public _JSON_PCGetTiles(string json)
            : base(json)
        {
        }

        #endregion
    }
}
