/*
 * Holds two JSON-mapped records: a staff member's hire and dismissal details, and a reason for
 * dismissal with its name. Both extend EST_BASE and give the inherited Id a JSON name through a
 * hiding property that still stores the value in the base. Dates are kept as nullable DateTime
 * fields and reach JSON only through string properties that convert them with the base class
 * helpers. The dismissal-reason record can reload itself from a _List_StaffDismissType lookup by
 * Id and produce a copy of itself through CopyOf.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Storages;

namespace cyvadex.core.Data {
    /// <summary>
    /// Сведения о приеме и увольнении сотрудника
    /// </summary>
    [JsonObject(Id="staff-history", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_StaffHistory : EST_BASE {
        private bool bDisposed = false;

        /// <summary>
        /// Идентификатор
        /// </summary>
        [JsonProperty("staff-history-id")]
        public new string Id {
            // Hides the inherited Id only to give it the JSON name staff-history-id; reads and
            // writes go straight to base.Id, so base code sees the same value.
            get { return base.Id; }
            set { base.Id = value; }
        }

        private string sDismissInfo = "";
        /// <summary>
        /// Доп. информация об увольнении, включая рег.номер приказа об увольнении
        /// </summary>
        [JsonProperty("dismiss-info")]
        public string DismissInfo {
            get { return sDismissInfo; }
            set { sDismissInfo = value; }
        }

        /// <summary>
        /// Дата приема на работу
        /// </summary>
        public DateTime? dtAcceptDate = null;

        /// <summary>
        /// Дата приема на работу
        /// </summary>
        public DateTime? AcceptDate {
            // This property has no JsonProperty and the class is opt-in, so the date is serialized
            // only through AcceptDateString.
            get { return dtAcceptDate; }
            set { dtAcceptDate = value; }
        }

        /// <summary>
        /// Дата приема на работу
        /// </summary>
        [JsonProperty("accept-dt")]
        public string AcceptDateString {
            get { return base.datetime_to_string(dtAcceptDate); }
            // Conversion happens on every access with no caching: setting the string replaces
            // dtAcceptDate, so AcceptDate shows the parsed value at once.
            set { dtAcceptDate = base.string_to_datetime_nullable(value); }
        }

        private string sStaffDismissTypeId = "";
        /// <summary>
        /// Идентификатор основания увольнения (Статья КОТ или иное)
        /// </summary>
        [JsonProperty("staff-dismiss-type-id")]
        public string StaffDismissTypeId {
            get { return sStaffDismissTypeId; }
            set { sStaffDismissTypeId = value; }
        }

        /// <summary>
        /// Дата увольнения
        /// </summary>
        public DateTime? dtDismissDate = null;

        /// <summary>
        /// Дата увольнения
        /// </summary>
        public DateTime? DismissDate {
            get { return dtDismissDate; }
            set { dtDismissDate = value; }
        }

        /// <summary>
        /// Дата увольнения
        /// </summary>
        [JsonProperty("dismiss-dt")]
        public string DismissDateString {
            get { return base.datetime_to_string(dtDismissDate); }
            set { dtDismissDate = base.string_to_datetime_nullable(value); }
        }

        public _ST_StaffHistory() {
        }

        public _ST_StaffHistory(string json) : base(json) {
        }

        /// <summary>
        /// Copies the base fields first, then the hire date, dismissal date, dismissal note and
        /// reason Id from the given record; it returns nothing, unlike the dismiss type's CopyOf.
        /// </summary>
        public void CopyOf(_ST_StaffHistory _stStaffHistory) {
            base.CopyOf((BaseObject)_stStaffHistory);
            dtAcceptDate = _stStaffHistory.dtAcceptDate;
            dtDismissDate = _stStaffHistory.dtDismissDate;
            DismissInfo = _stStaffHistory.DismissInfo;
            StaffDismissTypeId = _stStaffHistory.StaffDismissTypeId;
        }

    }

    [JsonObject(Id="staff-dismiss-type", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_StaffDismissType : EST_BASE {

        /// <summary>
        /// Конструктор
        /// </summary>
        public _ST_StaffDismissType() {
        }

        public _ST_StaffDismissType(string json) : base(json) {
        }

        private string sName = "";

        /// <summary>
        /// Returns this so that the parameterless CopyOf can build and fill a new instance in one
        /// expression.
        /// </summary>
        public _ST_StaffDismissType CopyOf(_ST_StaffDismissType _stStaffDismissType) {
            base.CopyOf((BaseObject)_stStaffDismissType);
            Name = _stStaffDismissType.Name;
            return this;
        }

        /// <summary>
        /// Produces a fresh instance holding this object's base fields and Name, typed as
        /// BaseObject.
        /// </summary>
        public override BaseObject CopyOf() {
            _ST_StaffDismissType tmp = new _ST_StaffDismissType();
            return tmp.CopyOf(this);
        }

        /// <summary>
        /// Обновление записи
        /// </summary>
        public override void Refresh() {
            // An empty Id means there is nothing to look up, so the record is left unchanged.
            if (Id.Length == 0)
                return;
            base.Refresh();
            // Overwrites this object's fields with those of the entry that a new
            // _List_StaffDismissType returns for the same Id.
            CopyOf(new _List_StaffDismissType()[Id]);
        }

        /// <summary>
        /// Строковое представление
        /// </summary>
        /// <returns>Основание</returns>
        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        [JsonProperty("staff-dismiss-type-id")]
        public new string Id {
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// Наименование основания
        /// </summary>
        [JsonProperty("staff-dismiss-type-name")]
        public string Name {
            get { return sName; }
            set { sName = value; }
        }

        public override EnumDBObjectType Type {
            get { return EnumDBObjectType.StaffDismissType; }
        }
    }

}
