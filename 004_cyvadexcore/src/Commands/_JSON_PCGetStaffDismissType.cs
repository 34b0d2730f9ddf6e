/*
 * Requests staff dismissal types as a BaseCommand with one optional filter, the dismissal type
 * identifier under staff-dismiss-type-id.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff-dismiss-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetStaffDismissType : BaseCommand
    {
          #region Идентификатор типа увольнения
        /// <summary>
        /// Null when unset. The class gives no default, and what a null filter means is left to the
        /// code that reads the command.
        /// </summary>
        private string sStaffDismissTypeId;
        /// <summary>
        /// Идентификатор типа увольнения
        /// </summary>
        [JsonProperty("staff-dismiss-type-id")]
        public string StaffDismissTypeId
        {
            get { return sStaffDismissTypeId; }
            set { sStaffDismissTypeId = value; }
        }
        #endregion

        public _JSON_PCGetStaffDismissType()
            : base()
        {

        }

        public _JSON_PCGetStaffDismissType(string json)
            : base(json)
        {
        }

    }
}
