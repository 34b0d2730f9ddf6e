/*
 * Holds one page thumbnail of a document, with its photo id, owner id, type id and page number.
 * The thumbnail bytes are mirrored between a serialized sbyte[] and a byte[] in the same way as in
 * DocPhoto. The document type object is looked up lazily from the type id. Photo is not
 * serialized.
 */
using Newtonsoft.Json;
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "doc-thumbnail", MemberSerialization = MemberSerialization.OptIn)]
    public class DocThumbnail : BaseObject
    {
        private sbyte[] sbyteThumbnail;
        private byte[] byteThumbnail;
        private DocType docType;

        [JsonProperty(PropertyName = "doc-photo-id")]
        public string DocPhotoId { get; set; }

        [JsonProperty(PropertyName = "owner-id")]
        public string OwnerId { get; set; }

        [JsonProperty(PropertyName = "doc-type-id")]
        public string DocTypeId { get; set; }

        /// <summary>
        /// Not serialized. It returns null when DocTypeId is null or empty. Otherwise it reuses the
        /// cached DocType if its Id still matches, and calls ListDocType.Find if not. Changing
        /// DocTypeId therefore refreshes the type on the next read, and a null result is looked up
        /// again on every read.
        /// </summary>
        public DocType DocType
        {
            get
            {
                if (string.IsNullOrEmpty(this.DocTypeId))
                    this.docType = null;
                else
                {
                    if ((null == this.docType) || (this.docType.Id != this.DocTypeId))
                        this.docType = cyvadex.core.Storages.ListDocType.Find(this.DocTypeId);
                }

                return this.docType;
            }
        }

        /// <summary>
        /// Values map into byte range by adding 256, e.g. -128 becomes 128; setting null clears
        /// both arrays.
        /// </summary>
        [JsonProperty(PropertyName = "thumbnail")]
        protected sbyte[] ThumbnailSByte
        {
            get { return this.sbyteThumbnail; }
            set
            {
                this.sbyteThumbnail = value;

                if (null == this.sbyteThumbnail)
                {
                    this.byteThumbnail = null;
                }
                else
                {
                    this.byteThumbnail = new byte[this.sbyteThumbnail.Length];
                    for (int i = 0; i < this.sbyteThumbnail.Length; ++i)
                    {
                        this.byteThumbnail[i] = (byte)(256 + this.sbyteThumbnail[i]);
                    }
                }
            }
        }
        public byte[] Thumbnail
        {
            get { return this.byteThumbnail; }
            set
            {
                this.byteThumbnail = value;

                if (null == this.byteThumbnail)
                {
                    this.sbyteThumbnail = null;
                }
                else
                {
                    this.sbyteThumbnail = new sbyte[this.byteThumbnail.Length];
                    for (int i = 0; i < this.byteThumbnail.Length; ++i)
                    {
                        this.sbyteThumbnail[i] = (sbyte)(this.byteThumbnail[i] - 256);
                    }
                }
            }
        }

        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }
        /// <summary>
        /// Carries no JsonProperty, so under opt-in serialization it never goes into or comes out
        /// of JSON.
        /// </summary>
        public byte[] Photo { get; set; }

        public DocThumbnail()
            : base()
        {
        }

        public DocThumbnail(string json) : base(json)
        {
        }
    }
}
