/*
 * Holds a service record mapped to JSON under the "service" key. Setting Id or ParentId also
 * parses the text as an integer and stores it cast to EnumServiceType, falling back to None for
 * non-numeric text. This keeps ServiceType and ServiceTypeParent in step with the current ids.
 * IsHidden has no JsonProperty, so under opt-in serialization it is neither read nor written as
 * JSON.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data {
    [JsonObject(Id = "service", MemberSerialization = MemberSerialization.OptIn)]
    public class Service : EST_BASE {
        private bool bDisposed = false;
        private string sName = "";
        private string sParentId = "";
        private bool bIsHidden = false;
        private Enums.EnumServiceType etServiceType = Enums.EnumServiceType.None;
        private Enums.EnumServiceType etServiceTypeParent = Enums.EnumServiceType.None;

        public Service() {
        }
        public Service(string json) : base(json) {
        }

        public override string ToString() {
            return sName;
        }

        public void CopyOf(Service _service) {
            base.CopyOf(_service);
            // Assigning through the properties reruns the enum parsing, so the copy's ServiceType
            // and ServiceTypeParent match the source.
            Id = _service.Id;
            Name = _service.Name;
            ParentId = _service.ParentId;
            IsHidden = _service.IsHidden;
        }

        /// <summary>
        /// Uses the CopyOf overload, which sets Id, Name, ParentId and IsHidden.
        /// </summary>
        public Service Clone() {
            var s = new Service();
            s.CopyOf(this);
            return s;
        }
        public Enums.EnumServiceType ServiceType
        {
            get { return etServiceType; }
        }

        public Enums.EnumServiceType ServiceTypeParent
        {
            get
            {
                return etServiceTypeParent;
            }
        }

        [JsonProperty("service-id")]
        public new string Id
        {
            get { return base.Id; }
            set {
                base.Id = value;
                etServiceType = Enums.EnumServiceType.None;
                int i;
                if (int.TryParse(value, out i))
                {
                    try
                    {
                        // Any integer is stored, even one that names no enum member: "12" gives
                        // (EnumServiceType)12.
                        etServiceType = (Enums.EnumServiceType)i;
                    }
                    catch
                    {

                    }
                }

            }
        }

        [JsonProperty("service-name")]
        public string Name
        {
            get { return sName; }
            set { sName = value;
            }
        }

        [JsonProperty("parent-service-id")]
        public string ParentId
        {
            get { return sParentId; }
            set { sParentId = value;
            // Reset first, so a non-numeric parent id leaves None rather than the previous type.
            etServiceTypeParent = Enums.EnumServiceType.None;
            int i;
            if (int.TryParse(value, out i))
            {
                try
                {
                    etServiceTypeParent = (Enums.EnumServiceType)i;
                }
                catch
                {

                }
            }
            }
        }

        public bool IsHidden
        {
            get { return bIsHidden; }
            set {
                bIsHidden = value;
            }
        }
    }
}
