/*
 * Describes a command's outcome as JSON: command name, success flag, error text, state, ErrOra
 * code, query and text, a result string and an error stack. _ST_BASE is an empty subclass of
 * EST_BASE marked Obsolete.
 */
using System;

using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "cmd-result", MemberSerialization = MemberSerialization.OptIn)]
    public class JsonCommandResult : BaseObject
    {
        [JsonProperty("cmd-name")]
        public string CommandName { get { return sCommandName; } set { sCommandName = value; } }
        [JsonProperty("ok")]
        public bool Ok { get; set; }
        [JsonProperty("err")]
        public string Error { get { return sError; } set { sError = value; } }
        [JsonProperty("state")]
        public int State { get; set; }
        [JsonProperty("err-ora-code")]
        public int ErrOraCode { get; set; }
        [JsonProperty("err-ora-query")]
        public string ErrOraQuery { get { return sErrOraQuery; } set { sErrOraQuery = value; } }
        [JsonProperty("err-ora-text")]
        public string ErrOraText { get { return sErrOraText; } set { sErrOraText = value; } }
        /// <summary>
        /// Result is a plain string, so callers receive the payload as text.
        /// </summary>
        [JsonProperty("result")]
        public string Result { get { return sResult; } set { sResult = value; } }
        [JsonProperty("err-stack")]
        public string ErrStack { get { return sErrStack; } set { sErrStack = value; } }

        #region private variables
        /// <summary>
        /// The string members start empty rather than null, so an unfilled result reads as ""
        /// unless the JSON assigns null.
        /// </summary>
        private string sCommandName = "";
        private string sError = "";
        private string sErrOraQuery = "";
        private string sErrOraText = "";
        private string sResult = "";
        private string sErrStack = "";
        #endregion

        public JsonCommandResult()
        {
        }

        public JsonCommandResult(string _json) : base(_json)
        {
        }
    }

    /// <summary>
    /// The Obsolete attribute makes the compiler warn at each use; the class adds nothing beyond
    /// EST_BASE.
    /// </summary>
    [Obsolete("Будет удален. Используй EST_BASE")]
    public class _ST_BASE : EST_BASE
    {
        public _ST_BASE()
        {
        }
    }
}
