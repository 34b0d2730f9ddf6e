/*
 * Describes a document type with a class code, name and description, serialized under doc-type
 * keys. It supports copying and reports DocType as its object type.
 */
using Newtonsoft.Json;
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "doc-type", MemberSerialization = MemberSerialization.OptIn)]
    public class DocType : EST_BASE
    {        
        public DocType() : base() { }

        public DocType(string json) : base(json) { }

        /// <summary>
        /// Copies class, name and description after the base copy and returns this for chaining.
        /// </summary>
        public DocType CopyOf(DocType _stDocType)
        {
            base.CopyOf(_stDocType);

            this.Class = _stDocType.Class;
            this.Name = _stDocType.Name;
            this.Descr = _stDocType.Descr;

            return this;
        }

        public override BaseObject CopyOf()
        {
            DocType _item = new DocType();
            return _item.CopyOf(this);
        }

        /// <summary>
        /// Overrides Refresh with an empty body, so refreshing a DocType does nothing.
        /// </summary>
        public override void Refresh()
        {
        }

        /// <summary>
        /// Returns Name as the display text, which is null until a name is set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        [JsonProperty(PropertyName = "doc-type-id")]
        new public string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonProperty(PropertyName = "doc-type-class")]
        public int Class { get; set; }

        [JsonProperty(PropertyName = "doc-type-name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "descr")]
        public string Descr { get; set; }

        public override EnumDBObjectType Type
        {
            get { return EnumDBObjectType.DocType; }
        }
    }
}
