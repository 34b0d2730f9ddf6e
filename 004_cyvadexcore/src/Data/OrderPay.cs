/*
 * Pay subtype with no members of its own; only its JsonObject Id ORDER_PAY differs.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
	[JsonObject(Id = JsonCommands.ST.ORDER_PAY, MemberSerialization = MemberSerialization.OptIn)]
	public class OrderPay : Pay
	{
		public OrderPay() { }
		public OrderPay(string json) : base(json) { }

	}
}
