/*
 * Names an object type and a list of ids for the obj-del command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "obj-del", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCObjectDel : BaseCommand
	{
        #region fields

        [JsonProperty("obj-name")]
        public string Name { get { return sName; } set { sName = value; } }
        
        /// <summary>
        /// A string array that is null until set; its contents pass through as given.
        /// </summary>
        [JsonProperty("ids")]
        public string[] Ids { get { return sIds; } set { sIds = value; } }
        
        #endregion

        #region private variables/constants
        
        private string sName = "";
        private string[] sIds;
        
        #endregion

        #region constructors, destructors

        /// <summary>
        /// This JSON-string constructor is the only one declared, so instances can be made only
        /// from JSON text.
        /// </summary>
        public _JSON_PCObjectDel(string json) : base(json)
		{
		}
        
        #endregion
    }
}
