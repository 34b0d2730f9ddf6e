/*
 * Describes one car rental entry for a staff member: the rental id, car and staff ids, begin and
 * end dates carried as strings in JSON, and a read-only flag. Car and Staff resolve the ids into
 * objects through ListCar and ListStaff and cache the result until the id changes. _List_Rent
 * creates, ends and deletes these records and keeps them in its cache.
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
    /// Сотрудник сдает автомобиль в аренду
    /// </summary>
    [JsonObject(Id="staff-rent", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_StaffRent : EST_BASE {
        private bool bDisposed = false;  

        /// <summary>
        /// Дата начала аренды (null - бессрочно)
        /// </summary>
        public DateTime? dtBeginDate;
        /// <summary>
        /// Дата окончания аренды (null - бессрочно)
        /// </summary>
        public DateTime? dtEndDate;

        private string sCarId;
        private Car stCar = null;
        private string sStaffId;
        private Staff stStaff = null;
        /// <summary>
        /// The flag is only stored and serialized; nothing in this class checks it before a change.
        /// </summary>
        private bool bReadOnly;

        /// <summary>
        /// Идентификатор
        /// </summary>
        [JsonProperty("rent-id")]
        public new string Id {
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// Идентификатор автомобиля
        /// </summary>
        [JsonProperty("car-id")]
        public string CarId {
            get { return sCarId; }
            set { sCarId = value; }
        }

        public Car Car {
            // An empty CarId clears the cached car and yields null; otherwise the lookup runs only
            // when no car is cached or the cached one's Id differs, for example after CarId
            // changes from C1 to C2.
            get {
                if (string.IsNullOrEmpty(sCarId))
                    stCar = null;
                else if (stCar == null || stCar.Id != sCarId)
                    stCar = ListCar.Get().Find(sCarId);
                return stCar;
            }
        }

        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        [JsonProperty("staff-id")]
        public string StaffId {
            get { return sStaffId; }
            set { sStaffId = value; }
        }

        public Staff Staff {
            get {
                // Unlike Car, there is no empty-id check here, so an empty StaffId is passed to
                // Find as well.
                if (stStaff == null || stStaff.Id != sStaffId)
                    stStaff = ListStaff.Get().Find(sStaffId);
                return stStaff;
            }
        }

        /// <summary>
        /// Дата начала аренды
        /// </summary>
        public DateTime? BeginDate {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        /// <summary>
        /// Дата начала аренды
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDateString {
            get { return base.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = base.string_to_datetime_nullable(value); }
        }

        /// <summary>
        /// Дата окончания аренды
        /// </summary>
        public DateTime? EndDate {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        /// <summary>
        /// Дата окончания аренды
        /// </summary>
        [JsonProperty("end-dt")]
        public string EndDateString {
            get { return base.datetime_to_string(dtEndDate); }
            set { dtEndDate = base.string_to_datetime_nullable(value); }
        }

        /// <summary>
        /// Только для чтения
        /// </summary>
        [JsonProperty("read-only")]
        public bool ReadOnly {
            get { return bReadOnly; }
            set { bReadOnly = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public _ST_StaffRent() {
        }

        public _ST_StaffRent(string json) : base(json) {
        }

        /// <summary>
        /// Copies the base fields, both dates and the two ids, but not ReadOnly; the cached car and
        /// staff objects are kept and are looked up again on the next access when their Id no
        /// longer matches.
        /// </summary>
        public void CopyOf(_ST_StaffRent _stStaffRent) {
            base.CopyOf((BaseObject)_stStaffRent);
            dtBeginDate = _stStaffRent.dtBeginDate;
            dtEndDate = _stStaffRent.dtEndDate;
            sCarId = _stStaffRent.sCarId;
            sStaffId = _stStaffRent.sStaffId;
        }

    }

}
