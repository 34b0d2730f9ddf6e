/*
 * Holds a document photo whose bytes are kept twice: as byte[] for code and as sbyte[] for JSON.
 * Each setter rebuilds the other array so that both stay in step.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "doc-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class DocPhoto : BaseObject
    {
        private sbyte[] sbytePhoto;
        private byte[] bytePhoto;

        /// <summary>
        /// Json.NET writes sbyte[] as an array of numbers rather than the base64 string it uses for
        /// byte[]. Each value is shifted into byte range, e.g. -1 becomes 255.
        /// </summary>
        [JsonProperty(PropertyName = "Photo")]
        protected sbyte[] PhotoSByte
        {
            get { return this.sbytePhoto; }
            set
            {
                this.sbytePhoto = value;

                if (null == this.sbytePhoto)
                {
                    this.bytePhoto = null;
                }
                else
                {
                    this.bytePhoto = new byte[this.sbytePhoto.Length];
                    for (int i = 0; i < this.sbytePhoto.Length; ++i)
                    {
                        this.bytePhoto[i] = (byte)(256 + this.sbytePhoto[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Assigning null clears both arrays. Changes made in place to the returned array are not
        /// mirrored, so assign a new array instead; each value maps back, e.g. 255 becomes -1.
        /// </summary>
        public byte[] Photo
        {
            get { return this.bytePhoto; }
            set
            {
                this.bytePhoto = value;

                if (null == this.bytePhoto)
                {
                    this.sbytePhoto = null;
                }
                else
                {
                    this.sbytePhoto = new sbyte[this.bytePhoto.Length];
                    for (int i = 0; i < this.bytePhoto.Length; ++i)
                    {
                        this.sbytePhoto[i] = (sbyte)(this.bytePhoto[i] - 256);
                    }
                }
            }
        }

        public DocPhoto()
            : base()
        {
        }

        public DocPhoto(string json) : base(json)
        {
        }
    }
}
