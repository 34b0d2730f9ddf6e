/*
 * Carries login credentials and client details: version, optional office id, device id, user name,
 * password hash, call-exchange user id, and runtime and OS versions. It is one of the commands
 * that needs no prior authentication, and its timeout is raised to 40.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-login", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCLogin : BaseCommand
	{
        #region fields

        [JsonProperty("ver")]
        public string Version { get { return sVersion; } set { sVersion = value; } }
        
        /// <summary>
        /// Nullable, so the office can be omitted and stays null.
        /// </summary>
        long? iOfficeId;
        
        [JsonProperty("office-id")]
        public long? OfficeId { get { return iOfficeId; } set { iOfficeId = value; } }
        
        [JsonProperty("dev-id")]
        public string DeviceId { get { return sDeviceId; } set { sDeviceId = value; } }
        
        [JsonProperty("user")]
        public string UserName { get { return sUserName; } set { sUserName = value; } }
        
        /// <summary>
        /// Holds a hash supplied by the caller; this class never computes or checks it.
        /// </summary>
        private string sPasswordHash;
        
        [JsonProperty("passwd-hash")]
        public string PasswordHash { get { return sPasswordHash; } set { sPasswordHash = value; } }
        
        /// <summary>
        /// The runtime and OS versions are sent together with the client version.
        /// </summary>
        /// <summary>The dispatcher logged in at the call exchange (rentenix).</summary>
        [JsonProperty("user-id-call-exchange")]
        public string UserIdCallExchange { get; set; }

        [JsonProperty("dot-net-ver")]
        public string DotNetVersion { get; set; }
        
        [JsonProperty("os-ver")]
        public string OSVersion { get; set; }
        
        #endregion

        #region private variables
        
        /// <summary>
        /// Version, device id and user name start as empty strings. PasswordHash, the office id and
        /// the auto-properties start as null.
        /// </summary>
        private string sVersion = "";
        private string sDeviceId = "";
        private string sUserName = "";
        
        #endregion

        #region constructors, destructors

        public _JSON_PCLogin() : base()
        {
        }

        public _JSON_PCLogin(string json) : base(json)
		{
		}
        
        #endregion

        #region override members

        /// <summary>
        /// Both overrides are constant for every instance, and neither has a setter.
        /// </summary>
        public override bool AuthenticationRequired { get { return false; } }
        public override int TimeOut { get { return 40; } }

        #endregion
    }
}
