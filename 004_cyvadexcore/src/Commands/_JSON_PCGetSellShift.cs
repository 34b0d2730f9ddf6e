/*
 * A query command for shifts by driver, organization and start date, with a flag for reading from
 * the database. The start date lives in one nullable DateTime field. StartDate exposes it to code,
 * and StartDateString carries it in JSON through the datetime_to_string and
 * string_to_datetime_nullable helpers.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// - select shifts
    /// </summary>
    [JsonObject(Id = "pc-get-sell-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetSellShift : BaseCommand
    {
        private string sDriverId = null;
        /// <summary>
        /// driver identifier
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get
            {
                return sDriverId;
            }

            set
            {
                sDriverId = value;
            }
        }

        /// <summary>
        /// Shared by StartDate and StartDateString. Only the string property has JsonProperty, so a
        /// date reaches or leaves JSON only through the helpers.
        /// </summary>
        private DateTime? dtStartDate = null;

        /// <summary>
        /// shift start date
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                return dtStartDate;
            }

            set
            {
                dtStartDate = value;
            }
        }

        /// <summary>
        /// shift start date (string)
        /// </summary>
        [JsonProperty("start-dt")]
        public string StartDateString
        {
            get
            {
                return datetime_to_string(dtStartDate);
            }
            set
            {
                dtStartDate = string_to_datetime_nullable(value);
            }
        }

        private string sOrganizationId = null;
        /// <summary>
        /// organization identifier
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get
            {
                return sOrganizationId;
            }

            set
            {
                sOrganizationId = value;
            }
        }

        /// <summary>
        /// True by default, so a request built in code asks for data from the database unless
        /// get-from-db is set to false.
        /// </summary>
        private bool bGetFromBD = true;
        /// <summary>
        /// get data from DB
        /// </summary>
        [JsonProperty("get-from-db")]
        public bool GetFromBD
        {
            get
            {
                return bGetFromBD;
            }

            set
            {
                bGetFromBD = value;
            }
        }

        public _JSON_PCGetSellShift()
        {
        }

        public _JSON_PCGetSellShift(string json)
            : base(json)
        {
        }
    }
}
