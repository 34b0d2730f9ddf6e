using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Linq;

namespace cyvadex.core.Data
{
    /// <summary>
    /// A named place (station, airport, shop...) that orders can name instead of a street address.
    /// </summary>
    [JsonObject(Id = "quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class QuickAddress : OrderAddress
    {
        public override EnumDBObjectType Type => EnumDBObjectType.AddressQuick;

        // a quick address is its own quick address: as an address (QuickId) it names itself; sent
        // last, so that in the saved object the server answers it is read after the phone address
        // and quick ids it carries as an address (empty in a new one) and is its id
        [JsonProperty("quick-address-id", Order = 1)]
        public new string Id { get { return base.Id; } set { base.Id = value; QuickId = value; } }

        // the place's name: the directory edits it and lists it, so it travels with the object
        [JsonProperty("name")]
        public new string Name { get { return base.Name; } set { base.Name = value; } }

        // none (null) for a quick address of every organization, as the screens test it
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("is-local")]
        public bool IsLocal { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; } = "";

        public City City => ListAllowableCity.Get().Find(CityId);

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        // made on this desktop (a new one of the directory), so it is local: its panel edits it;
        // an address of the quick type, as the directory lists quick addresses
        public QuickAddress() { IsLocal = true; AddressType = EnumAddressType.Quick; }
        public QuickAddress(string json) : base(json) { }

        /// <summary>
        /// True when the organization banned this quick address.
        /// </summary>
        public bool IsBannedByOrg(string _sOrganizationId)
        {
            return ListQuickAddressBan.FindAll().Cast<QuickAddressBan>().Any(b => b.QuickAddressId == Id && b.OrganizationId == _sOrganizationId);
        }

        public override void Refresh() => RefreshFrom(ListQuickAddress.Get().Find(Id)); // an edit rolled back

        public override void CopyOf(BaseObject _obj)
        {
            var st = (QuickAddress)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            CityId = st.CityId;
            IsLocal = st.IsLocal;
            Comment = st.Comment;
        }

        public override BaseObject CopyOf()
        {
            var st = new QuickAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
