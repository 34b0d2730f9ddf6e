/*
 * Office record that serializes opt-in to JSON as "office-id" and "office-name", copies itself
 * field by field, and orders offices by name and then Id. CopyOf() builds a fresh instance and
 * passes itself to CopyOf(AccessOffice), which copies the base fields first and then the name.
 */
using System;
using cyvadex.core.Enums;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "access-office", MemberSerialization = MemberSerialization.OptIn)]
    public class AccessOffice : EST_BASE
    {
        private bool bDisposed;
        private string sOfficeName = "";

        public AccessOffice()
        {
        }

        public AccessOffice(string json)
            : base(json)
        {
        }

        /// <summary>
        /// CopyOf
        /// </summary>
        /// <param name="_stAccessOffice"></param>
        /// <returns></returns>
        public AccessOffice CopyOf(AccessOffice _stAccessOffice)
        {
            // Base fields go first so the name set below is not overwritten; the method returns
            // this so the call can be chained.
            base.CopyOf(_stAccessOffice);

            OfficeName = _stAccessOffice.OfficeName;

            return this;
        }

        public override BaseObject CopyOf()
        {
            AccessOffice newObj = new AccessOffice();
            return newObj.CopyOf(this);
        }

        /// <summary>
        /// Принудительно заполняет объект данными из базы.
        /// </summary>
        public override void Refresh()
        {
            // An empty Id means there is no stored record to reload, so base.Refresh is skipped.
            if (Id.Length == 0)
                return;

            base.Refresh();
        }

        public override string ToString()
        {
            return OfficeName;
        }

        /// <summary>
        /// A null sorts before any office, and two nulls are equal. Names compare ordinally and
        /// ties fall back to the Id, also ordinally: for the same name with Ids "2" and "10" the
        /// result is positive because '2' &gt; '1', so the "10" office sorts first.
        /// </summary>
        public static int CompareByOfficeName(AccessOffice stObj1, AccessOffice stObj2)
        {
            if (stObj1 == null)
            {
                if (stObj2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (stObj2 == null)
                    return 1;
                else
                {
                    int res = string.Compare(stObj1.OfficeName, stObj2.OfficeName, StringComparison.Ordinal);
                    if (res == 0)
                        res = string.Compare(stObj1.Id, stObj2.Id, StringComparison.Ordinal);
                    return res;
                }
            }
        }

        /// <summary>
        /// Redeclares the base Id only to attach the "office-id" JSON name; reads and writes go
        /// straight to the base value.
        /// </summary>
        [JsonProperty("office-id")]
        public string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        public override EnumDBObjectType Type
        {
            get { return EnumDBObjectType.AccessOffice; }
        }

        [JsonProperty("office-name")]
        public string OfficeName
        {
            get { return sOfficeName; }
            set { sOfficeName = value; }
        }
    }  // AccessOffice
}
