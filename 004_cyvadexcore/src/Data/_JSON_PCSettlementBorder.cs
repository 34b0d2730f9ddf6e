/*
 * A settlement border as a JSON object: the settlement id, an integer version and an array of
 * coordinate points. Serialization is opt-in, so only these three JsonProperty members are read or
 * written; the array is stored as given, and may be null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace cyvadex.core.Data {
	[JsonObject (Id = "settlement-border", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSettlementBorder : BaseObject {
		private string sSettlementId;
		private int iVersion;
		private _JSON_PCSettlementCoord[] stPoints;

		[JsonProperty ("settlement-id")]
		public string SettlementId {
			get{ return sSettlementId; }
			set{ sSettlementId = value; }
		}

		[JsonProperty ("version")]
		public int Version {
			get{ return iVersion; }
			set{ iVersion = value; }
		}

		[JsonProperty ("points")]
		public _JSON_PCSettlementCoord[] Points {
			get{ return stPoints; }
			set{ stPoints = value; }
		}

		public _JSON_PCSettlementBorder() { }

		public _JSON_PCSettlementBorder(string json) : base(json) { }
	}
}
