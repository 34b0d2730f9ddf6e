/*
 * Holds one additional service, read and written as opt-in JSON, with a service acronym, a
 * nullable number and a display name. The display name is looked up in ListAdditionalService
 * whenever the acronym is set. The number also serves as a three-state enable flag: 0 means off, 1
 * means on, and any other value means unknown. CopyOf fills this instance from another one and
 * returns this instance.
 */
using cyvadex.core.Interfaces;
using Newtonsoft.Json;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObjectAttribute(Id = "add-services", MemberSerialization = MemberSerialization.OptIn)]
    public class AdditionalServiceWithNumber : EST_BASE
    {
        private string _addServiceAcronym;
        private bool bDisposed;

        [JsonPropertyAttribute("nmbr")] private int? _nmbr;

        public string Name { get; set; }

        public AdditionalServiceWithNumber()
        {
        }

        public AdditionalServiceWithNumber(string json) : base(json)
        {
        }

        public AdditionalServiceWithNumber CopyOf(AdditionalServiceWithNumber other)
        {
            bDisposed = other.bDisposed;
            _nmbr = other._nmbr;
            // Copying through the property setter re-runs the lookup, so Name comes from the
            // service list and not from other.Name.
            AddServiceAcronym = other.AddServiceAcronym;

            return this;
        }

        [JsonPropertyAttribute("add-service-acronym")]
        public string AddServiceAcronym
        {
            get { return _addServiceAcronym; }
            set
            {
                _addServiceAcronym = value;
                // The loop never breaks, so if several entries share the acronym, the last match
                // sets Name. If nothing matches, Name keeps its previous value.
                foreach (
                    var e in
                        ListAdditionalService.Get())
                {
                    if (e.ServiceAcronym == value)
                    {
                        Name = e.ServiceName;
                    }
                }
            }
        }

        public bool? IsEnable
        {
            get
            {
                switch (_nmbr)
                {
                    case 0:
                        return false;
                    case 1:
                        return true;
                    default:
                        return null;
                }
            }
            set
            {
                switch (value)
                {
                    case false:
                        _nmbr = 0;
                        break;
                    case true:
                        _nmbr = 1;
                        break;
                    case null:
                        // Null is stored as -1, not as an empty value, so Nmbr reads -1 in both
                        // cases.
                        _nmbr = -1;
                        break;
                }
            }
        }

        public int Nmbr
        {
            // An unset number reads as -1. For example, a stored 5 gives Nmbr 5 and IsEnable null.
            get { return !_nmbr.HasValue ? -1 : _nmbr.Value; }
            set { _nmbr = value; }
        }
    }
}
