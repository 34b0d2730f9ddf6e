/*
 * Names a staff member by identifier for a confirm-staff-changes command; StaffId is the only
 * member it serializes.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "confirm-staff-changes", MemberSerialization = MemberSerialization.OptIn)]    
    public class _JSON_ConfirmStaffChanges:BaseCommand
    {
        #region Параметры запроса
        #region Идентификатор сотрудника
        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        [JsonProperty("staff-id")]
        public string StaffId
        {
            get;
            set;
        }
        #endregion

        #endregion
        public _JSON_ConfirmStaffChanges()
            : base()
        {
        }

        /// <summary>
        /// Hands the JSON text to BaseCommand's constructor and sets nothing of its own afterwards.
        /// </summary>
        public _JSON_ConfirmStaffChanges(string json): base(json)
        {
        }
    }
}
