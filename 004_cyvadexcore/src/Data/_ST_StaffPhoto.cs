/*
 * Holds a staff member's photo under the JSON name photo as a signed byte array, while code uses
 * the unsigned array Photo; each setter rebuilds the other array so both stay in step.
 */
using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Storages;

namespace cyvadex.core.Data {
    /// <summary>
    /// Фотография профиля сотрудника
    /// </summary>
    [JsonObject(Id="staff-photo", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_StaffPhoto : BaseObject {
        private bool bDisposed = false;

        private string sStaffId = "";

        [JsonProperty("staff-id")]
        public string StaffId {
            get { return sStaffId; }
            set { sStaffId = value; }
        }

        private sbyte[] sbytePhoto;
        private byte[] bytePhoto;

        /// <summary>
        /// Фотография
        /// </summary>
        [JsonProperty("photo")]
        protected sbyte[] PhotoSByte {
            get { return sbytePhoto; }
            // A null value clears both arrays.
            set { 
                sbytePhoto = value;
                if (sbytePhoto == null)
                    bytePhoto = null;
                else {
                    bytePhoto = new byte[sbytePhoto.Length];
                    for(int i = 0; i < sbytePhoto.Length; i++) {
                        // Adding 256 and casting keeps the low eight bits: -1 becomes 255, and 5
                        // becomes 261, which is cast to 5.
                        bytePhoto[i] = (byte)(256 + sbytePhoto[i]);
                    }
                }
            }
        }

        /// <summary>
        /// This property has no JsonProperty, so it reaches JSON only through the protected
        /// PhotoSByte.
        /// </summary>
        public byte[] Photo {
            get { return bytePhoto; }
            set { 
                bytePhoto = value;
                if (bytePhoto == null)
                    sbytePhoto = null;
                else {
                    sbytePhoto = new sbyte[bytePhoto.Length];
                    for(int i = 0; i < bytePhoto.Length; i++) {
                        // Subtracting 256 and casting keeps the low eight bits: 255 becomes -1,
                        // and 5 becomes -251, which is cast to 5.
                        sbytePhoto[i] = (sbyte)(bytePhoto[i] - 256);
                    }
                }
            }
        }

        public _ST_StaffPhoto() {
        }

        public _ST_StaffPhoto(string json) : base(json) {
        }


    }

}
