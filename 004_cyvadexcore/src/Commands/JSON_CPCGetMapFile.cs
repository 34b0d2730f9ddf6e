/*
 * Two command payloads for map data. PCGetMapFile asks for a city's map file, identified by city
 * id and MD5 string, one part at a time through Offset and Size. PCRoute carries a route as a
 * length and an array of GeoCoordinate points. Both opt in to Newtonsoft serialization, so only
 * JsonProperty members travel, and both offer an empty constructor and a JSON-string constructor.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// request map file
    /// </summary>
    [JsonObject(Id = "pc-get-map-file", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetMapFile : BaseCommand
    {
        /// <summary>
        /// CityId and MD5 start as empty strings rather than null.
        /// </summary>
        private string sCityId = "";
        /// <summary>
        /// city identifier
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId
        {
            get
            {
                return sCityId;
            }

            set
            {
                sCityId = value;
            }
        }

        /// <summary>
        /// MD5 key
        /// </summary>
        private string sMD5 = "";

        /// <summary>
        /// MD5 key
        /// </summary>
        [JsonProperty("md5")]
        public string MD5
        {
            get
            {
                return sMD5;
            }

            set
            {
                sMD5 = value;
            }
        }

        /// <summary>
        /// Offset and Size both default to 0 and are plain ints, stored as given, negative values
        /// included.
        /// </summary>
        private int iOffset = 0;
        /// <summary>
        /// part offset
        /// </summary>
        [JsonProperty("offset")]
        public int Offset
        {
            get
            {
                return iOffset;
            }

            set
            {
                iOffset = value;
            }
        }

        private int iSize = 0;
        /// <summary>
        /// part size
        /// </summary>
        [JsonProperty("size")]
        public int Size 
        {
            get
            {
                return iSize;
            }

            set
            {
                iSize = value;
            }
        }

        public PCGetMapFile()
        {
        }

        public PCGetMapFile(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// rout result
    /// </summary>
    [JsonObject(Id = "pc-route", MemberSerialization = MemberSerialization.OptIn)]
    public class PCRoute : BaseCommand
    {
        /// <summary>
        /// route length, m
        /// </summary>
        private decimal iLength = 0.0M;
        /// <summary>
        /// route length, m
        /// </summary>
        [JsonProperty("length")]
        public decimal Length
        {
            get
            {
                return iLength;
            }

            set
            {
                iLength = value;
            }
        }

        /// <summary>
        /// coordinates
        /// </summary>
        private GeoCoordinate[] stCoords = null;
        /// <summary>
        /// coordinates
        /// </summary>
        [JsonProperty("coords")]
        public GeoCoordinate[] Coords
        {
            // Returns the stored array itself, which is null until set, so callers must check for
            // null before walking the points, and in-place changes to the array show up in this
            // command.
            get
            {
                return stCoords;
            }

            set
            {
                stCoords = value;
            }
        }

        public PCRoute()
        {
        }

        public PCRoute(string json)
            : base(json)
        {
        }
    }
}
