/*
 * Gates features on the server's database version and, optionally, on a check for each
 * organization. Each JiraTask holds a minimum Version and an optional Predicate; IsValid compares
 * that minimum with DBVersion, which is parsed lazily from the server info, and calls the
 * predicate only when an organization id is given. Private tasks hold shared version thresholds,
 * and the public fields are built from them or from Tariff_2_0 through the copy constructor,
 * taking over its version and predicate.
 */
using System;
using cyvadex.core.Storages;
using cyvadex.core.Data;

namespace cyvadex.core.Utils
{
    public static class VersionControl
    {
        public class JiraTask
        {
            public delegate bool Predicate(string idOrganziation = null);

            private readonly Version _fromVersion;
            private readonly Predicate _andPredicate = null;
            public JiraTask(Version fromVersion) { _fromVersion = fromVersion; }
            /// <summary>
            /// Copies the source task's minimum version; a non-null new predicate replaces the
            /// source's, otherwise the source's predicate is kept, so new JiraTask(Tariff_2_0)
            /// keeps its organization check.
            /// </summary>
            public JiraTask(JiraTask jiraTask, Predicate andPredicate = null)
            {
                _fromVersion = jiraTask._fromVersion;
                _andPredicate = (andPredicate != null) ? andPredicate : jiraTask._andPredicate;
            }
            /// <summary>
            /// Because ?: binds more loosely than &amp;&amp;, the predicate runs only when both the
            /// id and the predicate are non-null, and otherwise that half counts as true. When
            /// DBVersion is null, any non-null minimum compares as greater, so the task is invalid.
            /// </summary>
            public bool IsValid(string idOrganziation = null) { return 
                ((_fromVersion == null) || (_fromVersion <= DBVersion)) && ((idOrganziation != null) && (_andPredicate != null) ? _andPredicate(idOrganziation): true);
            }
            public bool IsNotValid(string idOrganziation = null) { return !IsValid(idOrganziation); }
        }

        private static Version version = null;
        private static Version DBVersion
        {
            get {
                // An empty or malformed server version makes the Version constructor throw; the
                // error is logged, version stays null, and parsing is tried again on the next
                // read.
                if (version == null)
                    try { version = new Version((String.IsNullOrEmpty(Global.Commander.ServerInfo.Version)) ? "" : Global.Commander.ServerInfo.Version); }
                    catch (Exception err) { Global.Logger.MessageDebug((int)Global.EnumDebugTypeMessage.THREAD, "get DBVersion error: " + err.Message); }
                return version; 
            }
        }

        /// <summary>
        /// Static fields initialize in text order, so these thresholds must stay above the public
        /// tasks built from them, or the copy constructor would read a null task.
        /// </summary>
        private static readonly JiraTask DevEvironmentOnly = new JiraTask(new Version(2, 0, 0, 0));
        private static readonly JiraTask DBVersion_1_11_0 = new JiraTask(new Version(1, 11, 0, 0));
        private static readonly JiraTask DBVersion_1_11_0_8 = new JiraTask(new Version(1, 11, 0, 8));
        private static readonly JiraTask DBVersion_1_11_1_0 = new JiraTask(new Version(1, 11, 1, 0));
        
        /// <summary>
        /// An empty id gives false, and so does an id not found in ListOrganization; an
        /// organization that is found passes unless its TariffTwoZeroTurnOnDisabled flag is set.
        /// </summary>
        public static JiraTask Tariff_2_0 = new JiraTask(DBVersion_1_11_0, (string _idOrganziation) => 
            {
                if (String.IsNullOrEmpty(_idOrganziation)) return false;    return (ListOrganization.Get().Find(_idOrganziation) is Organization s) ? !s.TariffTwoZeroTurnOnDisabled : false;
            });
        public static JiraTask DEV_OMSK_MAX = new JiraTask(DevEvironmentOnly);
        public static JiraTask RD_47 = new JiraTask(DevEvironmentOnly);
        public static JiraTask REST_92 = new JiraTask(DevEvironmentOnly);
        public static JiraTask CYVADEX_0135 = new JiraTask(Tariff_2_0);
        public static JiraTask CYVADEX_1058 = new JiraTask(Tariff_2_0);
        public static JiraTask CYVADEX_1314 = new JiraTask(Tariff_2_0);
        public static JiraTask CYVADEX_1359 = new JiraTask(DevEvironmentOnly);
        public static JiraTask CYVADEX_1392 = new JiraTask(Tariff_2_0);
        public static JiraTask CYVADEX_1970 = new JiraTask(Tariff_2_0);
        public static JiraTask CYVADEX_3870 = new JiraTask(DBVersion_1_11_0);
        public static JiraTask CYVADEX_6171 = new JiraTask(DBVersion_1_11_0_8);
        /*Миграция 1.11.1.0*/public static JiraTask DBVer_1_11_1_0 = new JiraTask(DBVersion_1_11_1_0);
        /*Миграция 1.11.2.0*/public static JiraTask DBVer_1_11_2_0 = new JiraTask(new Version(1, 11, 2, 0));
        /*Миграция 1.11.2.3*/public static JiraTask DBVer_1_11_2_3 = new JiraTask(new Version(1, 11, 2, 3));
        /*Миграция 1.11.2.7*/public static JiraTask DBVer_1_11_2_7 = new JiraTask(new Version(1, 11, 2, 7));
    }
}
