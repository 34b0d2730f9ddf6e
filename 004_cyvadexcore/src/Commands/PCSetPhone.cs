/*
 * Command carrying one PhoneNumber object under the key phone-number-obj and declaring a string
 * result type.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-set-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class PCSetPhone : BaseCommand
	{
		[JsonProperty("phone-number-obj")]
		public PhoneNumber PhoneNumber { set; get; }

		public PCSetPhone() : base()
		{
			// This runs after the base constructor, so it overrides any ResultType the base set.
			this.ResultType = EnumCommandResultType.String;
		}
		
		public PCSetPhone (string json) : base(json)
		{
			this.ResultType = EnumCommandResultType.String;
		}
	}
}
