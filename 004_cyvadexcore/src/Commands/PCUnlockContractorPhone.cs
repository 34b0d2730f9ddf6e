/*
 * Command pairing a contractor id with a phone id; both sit in private backing fields and reach
 * JSON only through their attributed properties.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-unlock-contractor-phone", MemberSerialization = MemberSerialization.OptIn)]
	public class PCUnlockContractorPhone : BaseCommand
	{
		private string sContractorId;
		private string sPhoneId;

		[JsonProperty("contractor-id")]
		public string ContractorId { 
			get { return sContractorId; }
			set { sContractorId = value; }
		}

		[JsonProperty("phone-id")]
		public string PhoneId {
			get { return sPhoneId; }
			set { sPhoneId = value; }
		}

		public PCUnlockContractorPhone () : base()
		{
		}

		/// <summary>
		/// Passes the JSON text to the base constructor and adds nothing after it.
		/// </summary>
		public PCUnlockContractorPhone(string json) : base(json)
		{
		}
	}
}
