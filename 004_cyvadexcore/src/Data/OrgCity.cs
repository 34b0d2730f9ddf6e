/*
 * Pairs an organization id, held in the base Id, with a city id and orders such pairs numerically.
 * Building one from JSON also registers it in the organization-city storage.
 */
using System;

namespace cyvadex.core.Data
{
	[Newtonsoft.Json.JsonObject(Id = "org-city", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class OrgCity : EST_BASE, IComparable<OrgCity>
	{
		[Newtonsoft.Json.JsonProperty("id-org")]
		public new string Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}
		[Newtonsoft.Json.JsonProperty("id-city")]
		public string IdCity { get; set; }

        public OrgCity(){}
        public OrgCity(string json) : base(json)
        {
            // Runs after the base constructor has filled both ids from the JSON.
            Storages.ListOrganizationCity.AddOrganizationCity(this);
        }

         public int CompareTo(OrgCity other)
        {
            long Id1, Id2;
            // Ids compare as numbers and one that fails to parse counts as 0; "7" sorts before
            // "12", and an org tie falls to the city ids.
            long.TryParse(Id, out Id1);
            long.TryParse(other.Id, out Id2);

            var firstCompare = Id1.CompareTo(Id2);
            if (firstCompare != 0)
            {
                return firstCompare;
            }
            else
            {
                long.TryParse(IdCity, out Id1);
                long.TryParse(other.IdCity, out Id2);
                return Id1.CompareTo(Id2);
            }
        }

        public override string ToString()
        {
            return "org = " + Id + " city = " + IdCity;
        }
    }
}
