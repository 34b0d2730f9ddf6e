/*
 * Pay subtype with no members of its own; only its JsonObject Id CLIENT_PAY differs.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
	[JsonObject(Id = JsonCommands.ST.CLIENT_PAY, MemberSerialization = MemberSerialization.OptIn)]
	public class ClientPay : Pay
	{
		public ClientPay() { }
		public ClientPay(string json) : base(json) { }

	}
}
