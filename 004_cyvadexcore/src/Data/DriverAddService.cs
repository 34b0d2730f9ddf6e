/*
 * Holds one driver's set of additional services, with a deletion flag and a dbscn number,
 * serialized under the driver id. CopyOf deep-copies the service array element by element. Equals
 * compares services by acronym and enabled state, regardless of their order.
 */
using System.Linq;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-add-service", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverAddService : EST_BASE
    {
        [JsonProperty(PropertyName = "id-driver")]
        new public string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty(PropertyName = "add-services")]
        public AdditionalServiceWithNumber[] AdditionalServices { get; set; }

        /// <summary>
        /// Stored as the integer the JSON carries; only 1 counts as deleted, and any other value
        /// reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "is-deleted")]
        private int _isDeleted = 0;
        public bool IsDeleted { get { return _isDeleted == 1; } }

        [JsonProperty(PropertyName = "dbscn")]
        public long DBscn { get; set; }

        public DriverAddService() : base() { }

        public DriverAddService(string json) : base(json) { }

        /// <summary>
        /// Precondition: other.AdditionalServices must not be null, since its Length is read to
        /// size the new array. Each element is copied into a new AdditionalServiceWithNumber, so
        /// the two arrays hold distinct service objects.
        /// </summary>
        public DriverAddService CopyOf(DriverAddService other)
        {
            base.CopyOf(other);

            Id = other.Id;
            DBscn = other.DBscn;
            _isDeleted = other.IsDeleted ? 1 : 0;

            AdditionalServices = new AdditionalServiceWithNumber[other.AdditionalServices.Length];
            for (int i = 0; i < other.AdditionalServices.Length; i++)
            {
                AdditionalServices[i] = new AdditionalServiceWithNumber().CopyOf(other.AdditionalServices[i]);
            }

            return this;
        }

        /// <summary>
        /// Returns false for null or for another type. Once Id, the deletion flag, DBscn and the
        /// array lengths match, each service in other must find one here with the same acronym and
        /// IsEnable. For example, [A on, B off] equals [B off, A on].
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DriverAddService))
                return false;
            else
            {
                DriverAddService other = obj as DriverAddService;
                if (Id != other.Id)
                    return false;
                if (IsDeleted != other.IsDeleted)
                    return false;
                if (DBscn != other.DBscn)
                    return false;
                if (AdditionalServices.Length != other.AdditionalServices.Length)
                    return false;
                foreach (var service in other.AdditionalServices)
                {
                    var serviceInStock = AdditionalServices.FirstOrDefault(x => x.AddServiceAcronym == service.AddServiceAcronym);
                    if (serviceInStock == null)
                        return false;
                    if (!(serviceInStock.IsEnable == service.IsEnable))
                        return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + 24;
        }
    }
}
