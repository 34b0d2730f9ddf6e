/*
 * One border point as a JSON object: latitude and longitude as doubles and an integer order
 * number. Serialization is opt-in, so only these three JsonProperty members are read or written.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data {
	[JsonObject (Id = "settlement-coord", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSettlementCoord : BaseObject {
		private double dLatitude;
		private double dLongitude;
		private int iOrderNum;

		[JsonProperty ("loc-latitude")]
		public double Latitude {
			get{ return dLatitude; }
			set{ dLatitude = value; }
		}

		[JsonProperty ("loc-longitude")]
		public double Longitude {
			get{ return dLongitude; }
			set{ dLongitude = value; }
		}

		[JsonProperty ("order-num")]
		public int OrderNum {
			get{ return iOrderNum; }
			set{ iOrderNum = value; }
		}

		public _JSON_PCSettlementCoord() { }

		public _JSON_PCSettlementCoord(string json) : base(json) { }
	}
}
