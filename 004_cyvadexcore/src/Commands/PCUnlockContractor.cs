/*
 * Command carrying a single contractor id; one constructor is empty, and the other hands JSON text
 * to the base.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-unlock-contractor", MemberSerialization = MemberSerialization.OptIn)]
	public class PCUnlockContractor : BaseCommand
	{

		[JsonProperty("contractor-id")]
		public string ContractorId {set;get;}

		public PCUnlockContractor () : base()
		{
		}

		public PCUnlockContractor(string json) : base(json)
		{
		}
	}
}
