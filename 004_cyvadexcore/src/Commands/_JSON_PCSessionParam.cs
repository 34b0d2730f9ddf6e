/*
 * Holds session parameters: an offline flag, a database time, a ZMQ router port and a local schema
 * name, moved to and from JSON through BaseCommand.
 */
using Newtonsoft.Json;
using System;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-ses-params", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSessionParam : BaseCommand
	{
        [JsonProperty("is-offline")]
        public bool? IsOffline { get { return bIsOffline; } set { bIsOffline = value; } }

        public DateTime? DBTime { get { return dtDBTime; } set { dtDBTime = value; } }

        [JsonProperty("db-time")]
        public string DBTimeString { get { return datetime_to_string(DBTime); } set { DBTime = string_to_datetime(value); } }

        /// <summary>
        /// Newtonsoft.Json still fills these private setters from JSON because the properties carry
        /// JsonProperty. Code outside the class can only read them.
        /// </summary>
        [JsonProperty("zmq-router-port")]
        public int ZMQRouterPort { get; private set; }

        [JsonProperty("local-schema")]
        public string LocalSchema { get; private set; }

        System.Nullable<System.Boolean> bIsOffline;
        System.Nullable<DateTime> dtDBTime;

		public _JSON_PCSessionParam() : base()
		{
		}
        
        public _JSON_PCSessionParam(string json) : base(json)
		{
		}
    }
}
