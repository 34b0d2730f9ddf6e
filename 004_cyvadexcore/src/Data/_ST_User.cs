/*
 * Represents an application user with a name, an agent id, a password and its confirmation, and an
 * optional lock date with the id of the user who set the lock. It reports EnumDBObjectType.User as
 * its type and shows its Name when converted to text. _List_User stores these records and compares
 * edited copies against them field by field. The parameterless CopyOf override builds a new
 * _ST_User and fills it through the typed CopyOf.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    public class _ST_User: EST_BASE
    {
        private string sName = "";
        public string Name
        {
            get
            {
                return this.sName;
            }
            set
            {
                this.sName = value;
            }
        }




        /// <summary>
        /// Nullable, so an unlocked user has no lock date.
        /// </summary>
        private DateTime? dtLockDate;

        public DateTime? LockDate
        {
            get
            {
                return this.dtLockDate;
            }
            set
            {
                this.dtLockDate = value;
            }
        }

        /// <summary>
        /// Converts through the base helpers in both directions. The nullable parse lets the text
        /// leave LockDate null.
        /// </summary>
        public string LockDateString
        {
            get
            {
                return this.datetime_to_string(this.dtLockDate);
            }
            set
            {
                this.dtLockDate = this.string_to_datetime_nullable(value);
            }
        }

        private string sLockUserId = "";

        public string LockUserId
        {
            get
            {
                return this.sLockUserId;
            }
            set
            {
                this.sLockUserId = value;
            }
        }

        private string sAgentId = "";

        public string AgentId
        {
            get
            {
                return this.sAgentId;
            }
            set
            {
                this.sAgentId = value;
            }
        }

        /// <summary>
        /// Checked against PasswordReply by _List_User when validating an edited user.
        /// </summary>
        private string sPassword = "";

        public string Password
        {
            get
            {
                return this.sPassword;
            }
            set
            {
                this.sPassword = value;
            }
        }


        private string sPasswordReply = "";

        public string PasswordReply
        {
            get
            {
                return this.sPasswordReply;
            }
            set
            {
                this.sPasswordReply = value;
            }
        }



        // ============================
        //  Type
        // ============================
        public override EnumDBObjectType Type
        {
            get
            {
                return EnumDBObjectType.User;
            }
        }



        public _ST_User()
            : base()
        {
        }


        public _ST_User(string json)
            : base(json)
        { 
        }



        public _ST_User CopyOf(_ST_User _stUser)
        {
            // Copies the base part, then Name, the lock date, the lock user and AgentId, and
            // returns this for chaining.
            base.CopyOf(_stUser);

            this.Name = _stUser.Name;

            this.LockDate = _stUser.LockDate;
            this.LockUserId = _stUser.LockUserId;
            this.AgentId = _stUser.AgentId;
            return this;
        }

        public override BaseObject CopyOf()
        {
            // Returns the new copy typed as BaseObject, so callers that need an _ST_User must cast
            // it.
            _ST_User stUser = new _ST_User();
            return stUser.CopyOf(this);
        }



        public override string ToString()
        {
            // Lists and controls that display the object by calling ToString show the user's name.
            return this.Name;
        }
    }
}
