/*
 * Holds a driver lock record: who locked the driver, when, with which lock type and reason, and
 * who lifted the lock and when. Lock and unlock times are serialized through string properties
 * converted by base helpers; the lock time is non-nullable and the unlock time nullable. Two
 * read-only properties build display text from these fields. CopyOf copies every field into this
 * instance or a new one.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-lock", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverLock : BaseObject
    {
        private string sDriverLockId = "";
        /// <summary>
        /// Starts at DateTime.MaxValue, not null, because LockDate is non-nullable; a record
        /// without lock-dt keeps that value.
        /// </summary>
        private DateTime dtLockDate = DateTime.MaxValue;
        private string sLockIdUser = "";
        private string sLockUserName = "";
        private string sDriverLockTypeId = "";
        private string sDriverLockTypeName = "";
        private string sLockDescription = "";
        private DateTime? dtUnlockDate = null;
        private string sUnlockIdUser = "";
        private string sUnlockUserName = "";

        [JsonProperty(PropertyName = "lock-driver-id")]
        public string DriverLockId
        {
            get { return this.sDriverLockId; }
            set { this.sDriverLockId = value; }
        }

        public DateTime LockDate
        {
            get { return this.dtLockDate; }
            set { this.dtLockDate = value; }
        }

        /// <summary>
        /// Parsed with the non-nullable base converter, unlike UnlockDateString, which uses the
        /// nullable one.
        /// </summary>
        [JsonProperty(PropertyName = "lock-dt")]
        public string LockDateString
        {
            get { return datetime_to_string(this.dtLockDate); }
            set { this.dtLockDate = this.string_to_datetime(value); }
        }

        [JsonProperty(PropertyName = "lock-user-id")]
        public string LockIdUser
        {
            get { return this.sLockIdUser; }
            set { this.sLockIdUser = value; }
        }

        [JsonProperty(PropertyName = "lock-user-name")]
        public string LockUserName
        {
            get { return this.sLockUserName; }
            set { this.sLockUserName = value; }
        }

        /// <summary>
        /// Both description properties compare this as text against "3" to choose the free-text
        /// reason format.
        /// </summary>
        [JsonProperty(PropertyName = "driver-lock-type-id")]
        public string DriverLockTypeId
        {
            get { return this.sDriverLockTypeId; }
            set { this.sDriverLockTypeId = value; }
        }

        [JsonProperty(PropertyName = "driver-lock-type-name")]
        public string DriverLockTypeName
        {
            get { return this.sDriverLockTypeName; }
            set { this.sDriverLockTypeName = value; }
        }

        [JsonProperty(PropertyName = "lock-description")]
        public string LockDescription
        {
            get { return this.sLockDescription; }
            set { this.sLockDescription = value; }
        }

        public DateTime? UnlockDate
        {
            get { return this.dtUnlockDate; }
            set { this.dtUnlockDate = value; }
        }

        [JsonProperty(PropertyName = "unlock-dt")]
        public string UnlockDateString
        {
            get { return this.datetime_to_string(this.dtUnlockDate); }
            set { this.dtUnlockDate = this.string_to_datetime_nullable(value); }
        }

        [JsonProperty(PropertyName = "unlock-user-id")]
        public string UnlockIdUser
        {
            get { return this.sUnlockIdUser; }
            set { this.sUnlockIdUser = value; }
        }

        [JsonProperty(PropertyName = "unlock-user-name")]
        public string UnlockUserName
        {
            get { return this.sUnlockUserName; }
            set { this.sUnlockUserName = value; }
        }

        /// <summary>
        /// Builds one line from four parts: the localized lock label, the lock time as
        /// day.month.year with 24-hour hours:minutes, the reason, and the locking user's name. For
        /// type id "3" the reason is the description alone. Otherwise it is the type name, followed
        /// by the description in parentheses when that is not empty; e.g. type name Debt with
        /// description unpaid gives "Debt (unpaid)".
        /// </summary>
        public string prpLockDescriptionFull
        {
            get
            {
                string sReturn = "";

                sReturn += LocalizationStrings.CommonStrings.DRIVER_LOCK_DESCRIPTION;
                sReturn += " " + LocalizationStrings.CommonStrings.DATE + ": " + this.dtLockDate.ToString("dd.MM.yyyy HH:mm");
                sReturn += " " + LocalizationStrings.CommonStrings.REASON + ": ";
                if (sDriverLockTypeId == "3")
                {
                    sReturn += sLockDescription;
                }
                else
                {
                    // Precondition: sLockDescription must not be null here, because its Length is
                    // read. The field starts as "", but a null from JSON or the setter would
                    // throw.
                    if (this.sLockDescription.Length == 0)
                        sReturn += this.sDriverLockTypeName;
                    else
                        sReturn += this.sDriverLockTypeName + " (" + this.sLockDescription + ")";
                }
                sReturn += " " + LocalizationStrings.CommonStrings.LOCK_USER_NAME + ": " + this.sLockUserName;

                return sReturn;
            }
        }

        /// <summary>
        /// Returns only the reason part of prpLockDescriptionFull under the same rules, e.g. type
        /// "3" with description late gives just "late".
        /// </summary>
        public string prpLockDescription
        {
            get
            {
                string sReturn = "";
                
                if (sDriverLockTypeId == "3")
                {
                    sReturn += sLockDescription;
                }
                else
                {
                    if (this.sLockDescription.Length == 0)
                        sReturn += this.sDriverLockTypeName;
                    else
                        sReturn += this.sDriverLockTypeName + " (" + this.sLockDescription + ")";
                }

                return sReturn;
            }
        }              

        public DriverLock() : base() { }

        public DriverLock(string json) : base(json) { }

        /// <summary>
        /// Copies all ten fields straight from the backing fields without calling base.CopyOf, then
        /// returns this for chaining.
        /// </summary>
        public DriverLock CopyOf(DriverLock _stDriverLock)
        {
            this.sDriverLockId = _stDriverLock.sDriverLockId;
            this.sDriverLockTypeName = _stDriverLock.sDriverLockTypeName;
            this.sDriverLockTypeId = _stDriverLock.sDriverLockTypeId;
            this.dtLockDate = _stDriverLock.dtLockDate;
            this.sLockDescription = _stDriverLock.sLockDescription;
            this.sLockIdUser = _stDriverLock.sLockIdUser;
            this.sLockUserName = _stDriverLock.sLockUserName;
            this.dtUnlockDate = _stDriverLock.dtUnlockDate;
            this.sUnlockIdUser = _stDriverLock.sUnlockIdUser;
            this.sUnlockUserName = _stDriverLock.sUnlockUserName;

            return this;
        }

        /// <summary>
        /// Returns a fresh DriverLock filled through CopyOf(DriverLock); it is typed as DriverLock
        /// rather than BaseObject and is not marked override.
        /// </summary>
        public DriverLock CopyOf()
        {
            DriverLock _st = new DriverLock();
            return _st.CopyOf(this);
        }
    }
}
