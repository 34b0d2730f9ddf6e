/*
 * Links an office to a city. Setting either part rebuilds the Id as OfficeId + ":" + CityId, so
 * the Id works as a composite key. Copying sets both parts after the base copy, which recomputes
 * the Id from them.
 */
using cyvadex.core.Enums;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "allowable-office-city", MemberSerialization = MemberSerialization.OptIn)]
    public class AllowableOfficeCity : EST_BASE
    {
        private bool bDisposed;
        private string sOfficeId = "";
        private string sCityId = "";

        public AllowableOfficeCity()
        {
        }

        public AllowableOfficeCity(string json)
            : base(json)
        {
        }

        /// <summary>
        /// CopyOf
        /// </summary>
        /// <param name="_accessOffice"></param>
        /// <returns></returns>
        public AllowableOfficeCity CopyOf(AllowableOfficeCity _accessOffice)
        {
            // The two setters below recompute Id and replace the Id that was just copied.
            base.CopyOf(_accessOffice);

            OfficeId = _accessOffice.OfficeId;
            CityId = _accessOffice.CityId;

            return this;
        }

        public override BaseObject CopyOf()
        {
            AllowableOfficeCity newObj = new AllowableOfficeCity();
            return newObj.CopyOf(this);
        }

        /// <summary>
        /// Принудительно заполняет объект данными из базы.
        /// </summary>
        public override void Refresh()
        {
            if (Id.Length == 0)
                return;

            base.Refresh();
        }

        [JsonProperty("office-id")]
        public string OfficeId
        {
            get { return sOfficeId; }
            set 
            { 
                sOfficeId = value;
                // Example: OfficeId "7" with CityId still "" gives "7:", and setting CityId to "3"
                // then gives "7:3".
                Id = OfficeId + ":" + CityId;
            }
        }

        [JsonProperty("city-id")]
        public string CityId
        {
            get { return sCityId; }
            set 
            { 
                sCityId = value;
                Id = OfficeId + ":" + CityId;
            }
        }

        public override EnumDBObjectType Type
        {
            get { return EnumDBObjectType.AllowableOfficeCity; }
        }
    } // AllowableOfficeCity
}
