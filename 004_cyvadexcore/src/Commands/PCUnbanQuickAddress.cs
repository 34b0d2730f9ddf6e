/*
 * Command naming a quick address and an organization, each stored in a private backing field
 * exposed through a JSON-mapped property.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
	[JsonObject(Id = "pc-unban-quick-address", MemberSerialization = MemberSerialization.OptIn)]
	public class PCUnbanQuickAddress : BaseCommand
	{
		/// <summary>
		/// The private fields carry no attribute, so JSON reaches them only through the properties.
		/// </summary>
		private string sQuickAddressId;
		private string sOrganizationId;

		[JsonProperty("quick-address-id")]
		public string QuickAddressId { 
			get { return sQuickAddressId; }
			set { sQuickAddressId = value; }
		}

		[JsonProperty("organization-id")]
		public string OrganizationId {
			get { return sOrganizationId; }
			set { sOrganizationId = value; }
		}

		public PCUnbanQuickAddress () : base()
		{
		}

		public PCUnbanQuickAddress(string json) : base(json)
		{
		}
	}
}
