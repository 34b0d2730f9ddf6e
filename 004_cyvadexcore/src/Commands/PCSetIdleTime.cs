/*
 * Command carrying an order id and an idle time; the time lives in IdleTime and crosses JSON only
 * as text through IdleTimeString.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-set-idle-time", MemberSerialization = MemberSerialization.OptIn)]
	public class PCSetIdleTime : BaseCommand
	{
		[JsonProperty("order-id")]
		public string OrderId { set; get; }

		/// <summary>
		/// This property has no JsonProperty attribute, so opt-in serialization skips it;
		/// IdleTimeString reads and writes it.
		/// </summary>
		public DateTime? IdleTime { set; get; }

		[JsonProperty("idle-time")]
		public string IdleTimeString { 
            set { IdleTime = string_to_datetime_nullable(value); }
            get { return datetime_to_string(IdleTime); }
        }
		
		public PCSetIdleTime ()
		{
		}

		public PCSetIdleTime (string json) : base(json)
		{
		}
	}
}
