/*
 * A command that asks for the area containing a point given by longitude and latitude, and both of
 * its constructors set ResultType to EnumCommandResultType.String.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// area of point
    /// </summary>
    [JsonObject(Id = "pc-get-point-area", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPointArea : BaseCommand
    {
        /// <summary>
        /// Both coordinates are nullable and start null, so an unset point is distinct from one at
        /// 0, 0.
        /// </summary>
        private double? dLongitude = null;
        /// <summary>
        /// longitude
        /// </summary>
        [JsonProperty("loc-longitude")]
        public double? Longitude
        {
            get
            {
                return dLongitude;
            }

            set
            {
                dLongitude = value;
            }
        }

        private double? dLatitude = null;
        /// <summary>
        /// latitude
        /// </summary>
        [JsonProperty("loc-latitude")]
        public double? Latitude
        {
            get
            {
                return dLatitude;
            }

            set
            {
                dLatitude = value;
            }
        }

        public _JSON_PCGetPointArea()
        {
            ResultType = EnumCommandResultType.String;
        }

        public _JSON_PCGetPointArea(string json)
            : base(json)
        {
            // Set after base(json), so this result type holds even when the BaseCommand
            // constructor assigned another one.
            ResultType = EnumCommandResultType.String;
        }
    }
}
