/*
 * Holds process-wide static state for the client: a small type-keyed instance registry, a lazily
 * created storage singleton, the current user's identity and role flags, cached office, city and
 * organization values, and a few helpers. Values fetched from the server go through Commander.
 * Each command's callback writes into a static field, and the getter then returns that field, so
 * Commander must be assigned before UserId or SaleOrderTechnicalDelay is first read. Cached fields
 * are filled on first read, and ClearContext does not reset them because it only empties the
 * registry. The class also maps database error numbers to localized texts, builds a number format
 * with '.' as the decimal separator and no grouping, shrinks fonts until text fits, and stores
 * converted bitmaps in Storage.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Cache;
using System.Timers;

using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;

using Microsoft.Win32;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

using cyvadex.core.Storages;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Every member is static, so all state below is shared by the whole process rather than held
    /// per window or per user session object.
    /// </summary>
    public static class Global
    {
        /// <summary> Уровни отладочных сообщений </summary>
        public enum EnumDebugTypeMessage
        {
            THREAD = 1
        }

        /// <summary> Работает в автономном режиме </summary>
        public static bool IsOffline { get; set; } = true;

        /// <summary>
        /// Removes every registered instance, including the Logger, so RegisterInstance can
        /// register each type again. Storage, Commander, the user id and the cached office, city
        /// and organization values are left as they were.
        /// </summary>
        public static void ClearContext()
        {
            context.Clear();
        }

        // Маленький DI Container
        static private ConcurrentDictionary<Type, object> context = new ConcurrentDictionary<Type, object>();
        /// <summary>
        /// Keys by the static type argument T, not by the instance's runtime type, so an object
        /// registered as ILogger is found only by GetInstance&lt;ILogger&gt;(). Registering the
        /// same T a second time throws until ClearContext is called, and TryAdd keeps two
        /// concurrent registrations of one type from both succeeding.
        /// </summary>
        public static void RegisterInstance<T>(T _instance)
        {
            if (!context.TryAdd(typeof(T), _instance))
                throw new Exception(string.Format("Экземпляр уже зарегистрирован {0}", _instance));
        }
        /// <summary>
        /// Looks up by exactly typeof(T) and throws when nothing was registered under that key. A
        /// base or interface type registered separately is a different key, so registration and
        /// lookup must use the same type argument.
        /// </summary>
        public static T GetInstance<T>()
        {
            object obj;
            if (!context.TryGetValue(typeof(T),out obj))
                throw new Exception(string.Format("Экземпляр не зарегистрирован {0}", typeof(T)));
            return (T)obj;
        }

        /// <summary>
        /// Volatile so the first, unlocked null check in Storage sees an instance fully published
        /// by the thread that created it inside the lock.
        /// </summary>
        private static volatile IStorage _storage;
        /// <summary>
        /// Guards only the one-time creation of _storage; reads after creation never take this
        /// lock.
        /// </summary>
        private static readonly object synclock = new object();

        /// <summary>
        /// Has no setter, so once created the same StorageImpl instance is returned to every caller
        /// for the life of the process, and ClearContext does not replace it.
        /// </summary>
        public static IStorage Storage
        {
            get
            {
                // Красивая двойная проверка вместо монитора (если объект еще не создан).
                if (_storage == null)
                {
                    // Открыть монитор.
                    lock (synclock)
                    {
                        // Если до сих пор объект не создан, то создать
                        if (_storage == null)
                        {
                            _storage = new cyvadex.core.Basics.StorageImpl();
                        }
                    }
                }
                return _storage;
            }
        }


        /// <summary>
        /// Plain auto-property with no default. UserId and SaleOrderTechnicalDelay call action on
        /// it, so it must be set before either is first read.
        /// </summary>
        public static ICommander Commander { get; set; }
        /// <summary>
        /// Backed by the registry rather than a field. Setting it registers under ILogger, so a
        /// second assignment throws unless ClearContext ran in between, and reading it before any
        /// assignment throws from GetInstance.
        /// </summary>
        public static ILogger Logger
        {
            get { return GetInstance<ILogger>(); }
            set { RegisterInstance<ILogger>(value); }
        }

        public static bool IgnoreUserShiftStatus = false;

        private static string _username = null;
        /// <summary>
        /// Each assignment also writes the new login to the console. Reading it never contacts the
        /// server, unlike UserId.
        /// </summary>
        public static string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                Console.WriteLine("\nLogin: " + value + "\n");
            }
        }
        /// <summary>
        /// null means the id has not been fetched yet. An empty string marks a fetch that returned
        /// an error number, and it stops further fetches until the setter assigns null or another
        /// value.
        /// </summary>
        private static string sUserId = null;
        /// <summary>
        /// Takes the first non-null element whose type is exactly string from a List&lt;Object&gt;
        /// result as the user id. Any other result shape, including an empty list, leaves sUserId
        /// as it was.
        /// </summary>
        private static void _json_PCGetIdUser_Callback(Object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>))
                return;

            List<Object> objects = (List<Object>)_obj;
            foreach (Object item in objects)
            {
                if (item == null || item.GetType() != typeof(String))
                    continue;

                sUserId = (String)item;
                break;
            }

        }

        /// <summary>
        /// Sends PCGetIdUser only while sUserId is null, and returns whatever the callback stored
        /// by the time action returns. A nonzero error number sets the id to "". A zero result with
        /// no string in it leaves the id null, so the next read sends the command again.
        /// </summary>
        public static string UserId
        {
            get
            {
                if (sUserId == null)
                {
                    PCGetIdUser _cmdGetUserId = new PCGetIdUser();
                    JsonCommandResult _result = null;
                    int iSQLErrNum = Commander.action(_cmdGetUserId, true, new delegate_JSON_ActionResult(_json_PCGetIdUser_Callback), out _result);
                    if (iSQLErrNum != 0)
                        sUserId = "";
                }

                return sUserId;
            }
            set
            {
                // Assigning null makes the next read fetch the id from the server again; any other
                // value is returned as is without a server call.
                sUserId = value;
            }
        }
        /// <summary>
        /// Compares the string id, so it is true only for exactly "4". Reading it may trigger the
        /// UserId fetch and so needs Commander.
        /// </summary>
        public static bool IsSupport => UserId == "4";

        /// <summary>
        /// Caches the comparison result from the first read; later changes to RoleId are not
        /// reflected in IsJuniorOperator.
        /// </summary>
        private static bool? isJuniorOperator;

        public static bool IsJuniorOperator
        {
            get
            {
                // RoleId must already hold its final value here. If it is still null at this
                // point, the flag is stored as false and stays false.
                if (!isJuniorOperator.HasValue)
                    isJuniorOperator = RoleId == "24";
                return isJuniorOperator.Value;
            }
        }

        /// <summary>
        /// Like IsSupport, it compares the exact string "1" and may trigger the UserId fetch on
        /// first use.
        /// </summary>
        public static bool IsAdmin => UserId == "1";
        public static string RoleId { get; set; }
        public static string OfficeId { get; set; }

        private static string currentCityId;
        /// <summary>
        /// Filled from ListOffice.CurrentOffice on first read with no setter, so a later change of
        /// office is not picked up. If the office's CityId is null, the lookup repeats on every
        /// read because the field stays null.
        /// </summary>
        public static string CurrentCityId
        {
            get => currentCityId ?? (currentCityId = ListOffice.CurrentOffice.CityId);
        }

        /// <summary> Смещение часового пояса города (часы); 0 для неизвестного города </summary>
        public static int CityTimeZoneOffset(string _cityId)
        {
            // Looks the id up in the allowable-city list. A city that is not found and a city with
            // a zero offset both give 0, so callers cannot tell them apart.
            City city = ListAllowableCity.Get().Find(_cityId);
            return city == null ? 0 : city.TimeZoneOffset;
        }
        private static string currentOrganizationId;

        public static string CurrentOrganizationId
        {
            // Same pattern as CurrentCityId: it is read from the current office once and then kept
            // for the process lifetime.
            get => currentOrganizationId ?? (currentOrganizationId = ListOffice.CurrentOffice.OrganizationId);
        }
        private static Organization currentOrganization;

        public static Organization CurrentOrganization
        {
            // Caches the office's Organization object itself, so changes made later to that object
            // are visible, but replacing the office is not.
            get => currentOrganization ?? (currentOrganization = ListOffice.CurrentOffice.Organization);
        }

        /// <summary>
        /// Passes the exception's Number and Message to the numeric overload, so eOracle must not
        /// be null.
        /// </summary>
        public static string get_OracleErrorText(InternalException eOracle)
        {
            return get_OracleErrorText(eOracle.Number, eOracle.Message);
        }
        /// <summary>
        /// Maps a database error number to user-facing text. Number 1 gives the localized Error_1
        /// only when the server message is empty. Each listed number returns its matching
        /// Error_&lt;number&gt; string whatever the server message says. Any other number returns
        /// the server message unchanged. For example, 20001 yields Error_20001, while 20009, which
        /// has no case, yields _sOracleMessage as passed in.
        /// </summary>
        public static string get_OracleErrorText(int _iErrorNumber, string _sOracleMessage)
        {
            switch (_iErrorNumber)
            {
                // Length is read before anything else, so _sOracleMessage must be non-null when
                // the number is 1. A non-empty message is preferred over the generic text.
                case 1: return _sOracleMessage.Length == 0 ? LocalizationStrings.ErrorList.Error_1 : _sOracleMessage;
                case 20001: return LocalizationStrings.ErrorList.Error_20001;
                case 20002: return LocalizationStrings.ErrorList.Error_20002;
                case 20003: return LocalizationStrings.ErrorList.Error_20003;
                case 20004: return LocalizationStrings.ErrorList.Error_20004;
                case 20005: return LocalizationStrings.ErrorList.Error_20005;
                case 20006: return LocalizationStrings.ErrorList.Error_20006;
                case 20007: return LocalizationStrings.ErrorList.Error_20007;
                case 20008: return LocalizationStrings.ErrorList.Error_20008;
                case 20010: return LocalizationStrings.ErrorList.Error_20010;
                case 20012: return LocalizationStrings.ErrorList.Error_20012;
                case 20100: return LocalizationStrings.ErrorList.Error_20100;
                case 20101: return LocalizationStrings.ErrorList.Error_20101;
                case 20102: return LocalizationStrings.ErrorList.Error_20102;
                case 20105: return LocalizationStrings.ErrorList.Error_20105;
                case 20112: return LocalizationStrings.ErrorList.Error_20112;
                case 20113: return LocalizationStrings.ErrorList.Error_20113;
                case 20114: return LocalizationStrings.ErrorList.Error_20114;
                case 20117: return LocalizationStrings.ErrorList.Error_20117;
                case 20126: return LocalizationStrings.ErrorList.Error_20126;
                case 20131: return LocalizationStrings.ErrorList.Error_20131;
                case 20132: return LocalizationStrings.ErrorList.Error_20132;
                case 20133: return LocalizationStrings.ErrorList.Error_20133;
                case 20134: return LocalizationStrings.ErrorList.Error_20134;
                case 20135: return LocalizationStrings.ErrorList.Error_20135;
                case 20136: return LocalizationStrings.ErrorList.Error_20136;
                case 20137: return LocalizationStrings.ErrorList.Error_20137;
                case 20142: return LocalizationStrings.ErrorList.Error_20142;
                case 20144: return LocalizationStrings.ErrorList.Error_20144;
                case 20147: return LocalizationStrings.ErrorList.Error_20147;
                case 20149: return LocalizationStrings.ErrorList.Error_20149;
                case 20157: return LocalizationStrings.ErrorList.Error_20157;
                case 20163: return LocalizationStrings.ErrorList.Error_20163;
                case 20171: return LocalizationStrings.ErrorList.Error_20171;
                case 20172: return LocalizationStrings.ErrorList.Error_20172;
                case 20175: return LocalizationStrings.ErrorList.Error_20175;
                case 20176: return LocalizationStrings.ErrorList.Error_20176;
                case 20178: return LocalizationStrings.ErrorList.Error_20178;
                case 20179: return LocalizationStrings.ErrorList.Error_20179;
                case 20183: return LocalizationStrings.ErrorList.Error_20183;
                case 20184: return LocalizationStrings.ErrorList.Error_20184;
                case 20185: return LocalizationStrings.ErrorList.Error_20185;
                case 20186: return LocalizationStrings.ErrorList.Error_20186;
                case 20187: return LocalizationStrings.ErrorList.Error_20187;
                case 20191: return LocalizationStrings.ErrorList.Error_20191;
                case 20200: return LocalizationStrings.ErrorList.Error_20200;
                case 20201: return LocalizationStrings.ErrorList.Error_20201;
                case 20203: return LocalizationStrings.ErrorList.Error_20203;
                case 20204: return LocalizationStrings.ErrorList.Error_20204;
                case 20205: return LocalizationStrings.ErrorList.Error_20205;
                case 20207: return LocalizationStrings.ErrorList.Error_20207;
                case 20209: return LocalizationStrings.ErrorList.Error_20209;
                case 20210: return LocalizationStrings.ErrorList.Error_20210;
                case 20211: return LocalizationStrings.ErrorList.Error_20211;
                case 20212: return LocalizationStrings.ErrorList.Error_20212;
                case 20213: return LocalizationStrings.ErrorList.Error_20213;
                case 20215: return LocalizationStrings.ErrorList.Error_20215;
                case 20216: return LocalizationStrings.ErrorList.Error_20216;
                case 20217: return LocalizationStrings.ErrorList.Error_20217;
                case 20219: return LocalizationStrings.ErrorList.Error_20219;
                case 20220: return LocalizationStrings.ErrorList.Error_20220;
                case 20221: return LocalizationStrings.ErrorList.Error_20221;
                case 20222: return LocalizationStrings.ErrorList.Error_20222;
                case 20223: return LocalizationStrings.ErrorList.Error_20223;
                case 20224: return LocalizationStrings.ErrorList.Error_20224;
                case 20225: return LocalizationStrings.ErrorList.Error_20225;
                case 20226: return LocalizationStrings.ErrorList.Error_20226;
                case 20227: return LocalizationStrings.ErrorList.Error_20227;
                case 20229: return LocalizationStrings.ErrorList.Error_20229;
                case 20230: return LocalizationStrings.ErrorList.Error_20230;
                case 20232: return LocalizationStrings.ErrorList.Error_20232;
                case 20233: return LocalizationStrings.ErrorList.Error_20233;
                case 20234: return LocalizationStrings.ErrorList.Error_20234;
                case 20236: return LocalizationStrings.ErrorList.Error_20236;
                case 20239: return LocalizationStrings.ErrorList.Error_20239;
                case 20240: return LocalizationStrings.ErrorList.Error_20240;
                case 20241: return LocalizationStrings.ErrorList.Error_20241;
                case 20242: return LocalizationStrings.ErrorList.Error_20242;
                case 20243: return LocalizationStrings.ErrorList.Error_20243;
                case 20244: return LocalizationStrings.ErrorList.Error_20244;
                case 20245: return LocalizationStrings.ErrorList.Error_20245;
                case 20246: return LocalizationStrings.ErrorList.Error_20246;
                case 20247: return LocalizationStrings.ErrorList.Error_20247;
                case 20248: return LocalizationStrings.ErrorList.Error_20248;
                case 20249: return LocalizationStrings.ErrorList.Error_20249;
                case 20250: return LocalizationStrings.ErrorList.Error_20250;
                case 20251: return LocalizationStrings.ErrorList.Error_20251;
                case 20252: return LocalizationStrings.ErrorList.Error_20252;
                case 20253: return LocalizationStrings.ErrorList.Error_20253;
                case 20254: return LocalizationStrings.ErrorList.Error_20254;
                case 20255: return LocalizationStrings.ErrorList.Error_20255;
                case 20257: return LocalizationStrings.ErrorList.Error_20257;
                case 20259: return LocalizationStrings.ErrorList.Error_20259;
                case 20260: return LocalizationStrings.ErrorList.Error_20260;
                case 20261: return LocalizationStrings.ErrorList.Error_20261;
                case 20262: return LocalizationStrings.ErrorList.Error_20262;
                case 20263: return LocalizationStrings.ErrorList.Error_20263;
                case 20264: return LocalizationStrings.ErrorList.Error_20264;
                case 20265: return LocalizationStrings.ErrorList.Error_20265;
                case 20266: return LocalizationStrings.ErrorList.Error_20266;
                case 20267: return LocalizationStrings.ErrorList.Error_20267;
                case 20268: return LocalizationStrings.ErrorList.Error_20268;
                case 20269: return LocalizationStrings.ErrorList.Error_20269;
                case 20270: return LocalizationStrings.ErrorList.Error_20270;
                case 20271: return LocalizationStrings.ErrorList.Error_20271;
                case 20272: return LocalizationStrings.ErrorList.Error_20272;
                case 20273: return LocalizationStrings.ErrorList.Error_20273;
                case 20274: return LocalizationStrings.ErrorList.Error_20274;
                case 20275: return LocalizationStrings.ErrorList.Error_20275;
                case 20276: return LocalizationStrings.ErrorList.Error_20276;
                case 20277: return LocalizationStrings.ErrorList.Error_20277;
                case 20278: return LocalizationStrings.ErrorList.Error_20278;
                case 20279: return LocalizationStrings.ErrorList.Error_20279;
                case 20280: return LocalizationStrings.ErrorList.Error_20280;
                case 20281: return LocalizationStrings.ErrorList.Error_20281;
                case 20282: return LocalizationStrings.ErrorList.Error_20282;
                case 20283: return LocalizationStrings.ErrorList.Error_20283;
                case 20284: return LocalizationStrings.ErrorList.Error_20284;
                case 20285: return LocalizationStrings.ErrorList.Error_20285;
                case 20286: return LocalizationStrings.ErrorList.Error_20286;
                case 20287: return LocalizationStrings.ErrorList.Error_20287;
                case 20288: return LocalizationStrings.ErrorList.Error_20288;
                case 20289: return LocalizationStrings.ErrorList.Error_20289;
                case 20290: return LocalizationStrings.ErrorList.Error_20290;
                case 20291: return LocalizationStrings.ErrorList.Error_20291;
                case 20292: return LocalizationStrings.ErrorList.Error_20292;
                case 20293: return LocalizationStrings.ErrorList.Error_20293;
                case 20294: return LocalizationStrings.ErrorList.Error_20294;
                case 20295: return LocalizationStrings.ErrorList.Error_20295;
                case 20297: return LocalizationStrings.ErrorList.Error_20297;
                case 20298: return LocalizationStrings.ErrorList.Error_20298;
                case 20299: return LocalizationStrings.ErrorList.Error_20299;
                case 20300: return LocalizationStrings.ErrorList.Error_20300;
                case 20301: return LocalizationStrings.ErrorList.Error_20301;
                case 20302: return LocalizationStrings.ErrorList.Error_20302;
                case 20306: return LocalizationStrings.ErrorList.Error_20306;
                case 20307: return LocalizationStrings.ErrorList.Error_20307;
                case 20309: return LocalizationStrings.ErrorList.Error_20309;
                case 20310: return LocalizationStrings.ErrorList.Error_20310;
                case 20311: return LocalizationStrings.ErrorList.Error_20311;
                case 20312: return LocalizationStrings.ErrorList.Error_20312;
                case 20313: return LocalizationStrings.ErrorList.Error_20313;
                case 20314: return LocalizationStrings.ErrorList.Error_20314;
                case 20315: return LocalizationStrings.ErrorList.Error_20315;
                case 20316: return LocalizationStrings.ErrorList.Error_20316;
                case 20317: return LocalizationStrings.ErrorList.Error_20317;
                case 20318: return LocalizationStrings.ErrorList.Error_20318;
                case 20319: return LocalizationStrings.ErrorList.Error_20319;
                case 20320: return LocalizationStrings.ErrorList.Error_20320;
                case 20321: return LocalizationStrings.ErrorList.Error_20321;
                case 20323: return LocalizationStrings.ErrorList.Error_20323;
                case 20324: return LocalizationStrings.ErrorList.Error_20324;
                case 20325: return LocalizationStrings.ErrorList.Error_20325;
                case 20326: return LocalizationStrings.ErrorList.Error_20326;
                case 20327: return LocalizationStrings.ErrorList.Error_20327;
                case 20329: return LocalizationStrings.ErrorList.Error_20329;
                case 20330: return LocalizationStrings.ErrorList.Error_20330;
                case 20332: return LocalizationStrings.ErrorList.Error_20332;
                case 20333: return LocalizationStrings.ErrorList.Error_20333;
                case 20335: return LocalizationStrings.ErrorList.Error_20335;
                case 20336: return LocalizationStrings.ErrorList.Error_20336;
                case 20337: return LocalizationStrings.ErrorList.Error_20337;
                case 20338: return LocalizationStrings.ErrorList.Error_20338;
                case 20339: return LocalizationStrings.ErrorList.Error_20339;
                case 20341: return LocalizationStrings.ErrorList.Error_20341;
                case 20343: return LocalizationStrings.ErrorList.Error_20343;
                case 20344: return LocalizationStrings.ErrorList.Error_20344;
                case 20345: return LocalizationStrings.ErrorList.Error_20345;
                case 20348: return LocalizationStrings.ErrorList.Error_20348;
                case 20351: return LocalizationStrings.ErrorList.Error_20351;
                case 20352: return LocalizationStrings.ErrorList.Error_20352;
                case 20354: return LocalizationStrings.ErrorList.Error_20354;
                case 20355: return LocalizationStrings.ErrorList.Error_20355;
                case 20358: return LocalizationStrings.ErrorList.Error_20358;
                case 20359: return LocalizationStrings.ErrorList.Error_20359;
                case 20360: return LocalizationStrings.ErrorList.Error_20360;
                case 20361: return LocalizationStrings.ErrorList.Error_20361;
                case 20362: return LocalizationStrings.ErrorList.Error_20362;
                case 20363: return LocalizationStrings.ErrorList.Error_20363;
                case 20364: return LocalizationStrings.ErrorList.Error_20364;
                case 20366: return LocalizationStrings.ErrorList.Error_20366;
                case 20368: return LocalizationStrings.ErrorList.Error_20368;
                case 20369: return LocalizationStrings.ErrorList.Error_20369;
                case 20371: return LocalizationStrings.ErrorList.Error_20371;
                case 20372: return LocalizationStrings.ErrorList.Error_20372;
                case 20374: return LocalizationStrings.ErrorList.Error_20374;
                case 20378: return LocalizationStrings.ErrorList.Error_20378;
                case 20380: return LocalizationStrings.ErrorList.Error_20380;
                case 20381: return LocalizationStrings.ErrorList.Error_20381;
                case 20382: return LocalizationStrings.ErrorList.Error_20382;
                case 20383: return LocalizationStrings.ErrorList.Error_20383;
                case 20386: return LocalizationStrings.ErrorList.Error_20386;
                case 20387: return LocalizationStrings.ErrorList.Error_20387;
                case 20388: return LocalizationStrings.ErrorList.Error_20388;
                case 20389: return LocalizationStrings.ErrorList.Error_20389;
                case 20390: return LocalizationStrings.ErrorList.Error_20390;
                case 20392: return LocalizationStrings.ErrorList.Error_20392;
                case 20394: return LocalizationStrings.ErrorList.Error_20394;
                case 20396: return LocalizationStrings.ErrorList.Error_20396;
                case 20397: return LocalizationStrings.ErrorList.Error_20397;
                case 20398: return LocalizationStrings.ErrorList.Error_20398;
                case 20401: return LocalizationStrings.ErrorList.Error_20401;
                case 20402: return LocalizationStrings.ErrorList.Error_20402;
                case 20403: return LocalizationStrings.ErrorList.Error_20403;
                case 20404: return LocalizationStrings.ErrorList.Error_20404;
                case 20405: return LocalizationStrings.ErrorList.Error_20405;
                case 20411: return LocalizationStrings.ErrorList.Error_20411;
                case 20413: return LocalizationStrings.ErrorList.Error_20413;
                case 20414: return LocalizationStrings.ErrorList.Error_20414;
                case 20415: return LocalizationStrings.ErrorList.Error_20415;
                case 20416: return LocalizationStrings.ErrorList.Error_20416;
                case 20417: return LocalizationStrings.ErrorList.Error_20417;
                case 20420: return LocalizationStrings.ErrorList.Error_20420;
                case 20421: return LocalizationStrings.ErrorList.Error_20421;
                case 20422: return LocalizationStrings.ErrorList.Error_20422;
                case 20423: return LocalizationStrings.ErrorList.Error_20423;
                case 20424: return LocalizationStrings.ErrorList.Error_20424;
                case 20425: return LocalizationStrings.ErrorList.Error_20425;
                case 20426: return LocalizationStrings.ErrorList.Error_20426;
                case 20427: return LocalizationStrings.ErrorList.Error_20427;
                case 20447: return LocalizationStrings.ErrorList.Error_20447;
                case 20448: return LocalizationStrings.ErrorList.Error_20448;
                case 20449: return LocalizationStrings.ErrorList.Error_20449;
                case 20450: return LocalizationStrings.ErrorList.Error_20450;
                case 20451: return LocalizationStrings.ErrorList.Error_20451;
                case 20454: return LocalizationStrings.ErrorList.Error_20454;
                case 20455: return LocalizationStrings.ErrorList.Error_20455;
                case 20456: return LocalizationStrings.ErrorList.Error_20456;
                case 20457: return LocalizationStrings.ErrorList.Error_20457;
                case 20458: return LocalizationStrings.ErrorList.Error_20458;
                case 20460: return LocalizationStrings.ErrorList.Error_20460;
                case 20461: return LocalizationStrings.ErrorList.Error_20461;
                case 20462: return LocalizationStrings.ErrorList.Error_20462;
                case 20466: return LocalizationStrings.ErrorList.Error_20466;
                case 20467: return LocalizationStrings.ErrorList.Error_20467;
                case 20468: return LocalizationStrings.ErrorList.Error_20468;
                case 20469: return LocalizationStrings.ErrorList.Error_20469;
                case 20470: return LocalizationStrings.ErrorList.Error_20470;
                case 20471: return LocalizationStrings.ErrorList.Error_20471;
                case 20472: return LocalizationStrings.ErrorList.Error_20472;
                case 20476: return LocalizationStrings.ErrorList.Error_20476;
                case 20479: return LocalizationStrings.ErrorList.Error_20479;
                case 20480: return LocalizationStrings.ErrorList.Error_20480;
                case 20481: return LocalizationStrings.ErrorList.Error_20481;
                case 20483: return LocalizationStrings.ErrorList.Error_20483;
                case 20484: return LocalizationStrings.ErrorList.Error_20484;
                case 20490: return LocalizationStrings.ErrorList.Error_20490;
                case 20492: return LocalizationStrings.ErrorList.Error_20492;
                case 20493: return LocalizationStrings.ErrorList.Error_20493;
                case 20494: return LocalizationStrings.ErrorList.Error_20494;
                case 20496: return LocalizationStrings.ErrorList.Error_20496;
                case 20500: return LocalizationStrings.ErrorList.Error_20500;
                case 20503: return LocalizationStrings.ErrorList.Error_20503;
                case 20505: return LocalizationStrings.ErrorList.Error_20505;
                case 20506: return LocalizationStrings.ErrorList.Error_20506;
                case 20507: return LocalizationStrings.ErrorList.Error_20507;
                case 20508: return LocalizationStrings.ErrorList.Error_20508;
                case 20509: return LocalizationStrings.ErrorList.Error_20509;
                case 20511: return LocalizationStrings.ErrorList.Error_20511;
                case 20519: return LocalizationStrings.ErrorList.Error_20519;
                case 20521: return LocalizationStrings.ErrorList.Error_20521;
                case 20522: return LocalizationStrings.ErrorList.Error_20522;
                case 20523: return LocalizationStrings.ErrorList.Error_20523;
                case 20524: return LocalizationStrings.ErrorList.Error_20524;
                case 20525: return LocalizationStrings.ErrorList.Error_20525;
                case 20526: return LocalizationStrings.ErrorList.Error_20526;
                case 20527: return LocalizationStrings.ErrorList.Error_20527;
                case 20528: return LocalizationStrings.ErrorList.Error_20528;
                case 20531: return LocalizationStrings.ErrorList.Error_20531;
                case 20532: return LocalizationStrings.ErrorList.Error_20532;
                case 20536: return LocalizationStrings.ErrorList.Error_20536;
                case 20539: return LocalizationStrings.ErrorList.Error_20539;
                case 20541: return LocalizationStrings.ErrorList.Error_20541;
                case 20542: return LocalizationStrings.ErrorList.Error_20542;
                case 20543: return LocalizationStrings.ErrorList.Error_20543;
                case 20544: return LocalizationStrings.ErrorList.Error_20544;
                case 20545: return LocalizationStrings.ErrorList.Error_20545;
                case 20546: return LocalizationStrings.ErrorList.Error_20546;
                case 20547: return LocalizationStrings.ErrorList.Error_20547;
                case 20548: return LocalizationStrings.ErrorList.Error_20548;
                case 20549: return LocalizationStrings.ErrorList.Error_20549;
                case 20551: return LocalizationStrings.ErrorList.Error_20551;
                case 20583: return LocalizationStrings.ErrorList.Error_20583;
                case 20601: return LocalizationStrings.ErrorList.Error_20601;
                case 20652: return LocalizationStrings.ErrorList.Error_20652;
                case 20653: return LocalizationStrings.ErrorList.Error_20653;
                case 20679: return LocalizationStrings.ErrorList.Error_20679;
            }

            // Fallback for every number without a case, including 0 and negative values, so
            // callers always get the raw message back.
            return _sOracleMessage;
        }

        private static NumberFormatInfo provider;
        /// <summary>
        /// Built from CurrentCulture on the first read only, so a culture change after that keeps
        /// the first format. With '.' and no grouping, 1234567.5 formats as "1234567.5" in any
        /// locale, and parsing with this provider expects that same form.
        /// </summary>
        public static NumberFormatInfo Provider
        {
            get
            {
                if (provider == null)
                {
                    // Cloned so that the separator changes below apply only to this copy and do
                    // not alter the culture object the application is using.
                    provider = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                    provider.NumberDecimalSeparator = ".";
                    provider.NumberGroupSeparator = "";
                }
                return provider;
            }
        }
        /// <summary>
        /// Returns a new Font with the same name and style as font. It recurses with 0.25 less each
        /// time until the measured text fits clip, keeping a 2-pixel margin on width only. For
        /// example, starting at 12 for text that first fits at 10.5 takes six shrinks, returning
        /// 10.5. Text that never fits goes from 12 down to 5.
        /// </summary>
        public static Font FontToFitText(float fontSize, Font font, string text, Size clip)
        {
            Font f = new Font(font.Name, fontSize, font.Style);
            // This floor ends the recursion. At 5 or below the font is returned without measuring,
            // even if the text still overflows clip.
            if (fontSize > 5)
            {
                Size size = TextRenderer.MeasureText(text, f);
                if (size.Width > clip.Width - 2 || size.Height > clip.Height)
                    return Global.FontToFitText(fontSize - 0.25f, font, text, clip);
            }
            return f;
        }

        /// <summary>
        /// null until the server has returned an int. Both the callback and
        /// get_sale_order_technical_delay write to it.
        /// </summary>
        private static int? iSaleOrderTechnicalDelay;
        /// <summary>
        /// Fetched on first read. If no int arrives or the command throws, the field stays null, 0
        /// is returned, and the next read asks the server again.
        /// </summary>
        public static int SaleOrderTechnicalDelay
        {
            get
            {
                if (!iSaleOrderTechnicalDelay.HasValue)
                    iSaleOrderTechnicalDelay = get_sale_order_technical_delay();

                return (iSaleOrderTechnicalDelay == null ? 0 : iSaleOrderTechnicalDelay.Value);
            }
        }
        /// <summary>
        /// Stores the first element whose runtime type is exactly int. Boxed long, decimal or
        /// string values in the list are skipped, so such a result leaves the field null.
        /// </summary>
        private static void _json_PCGetSaleOrderTechnicalDelay_CallBack(Object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>))
                return;

            List<Object> objects = (List<Object>)_obj;

            foreach (Object item in objects)
            {
                if (item == null || item.GetType() != typeof(int))
                    continue;

                iSaleOrderTechnicalDelay = (int)item;
                break;
            }
        }
        /// <summary>
        /// Returns the field rather than anything from _result, so it yields whatever the callback
        /// stored during action, or null if nothing was stored. The error number is not examined,
        /// and any exception, including one from an unset Commander, turns into null.
        /// </summary>
        private static int? get_sale_order_technical_delay()
        {
            try
            {
                PCGetSaleOrderTechnicalDelay _cmdGetSaleOrderTechnicalDelay = new PCGetSaleOrderTechnicalDelay();
                JsonCommandResult _result = null;
                int iSQLErrNum = Commander.action(_cmdGetSaleOrderTechnicalDelay, true, new delegate_JSON_ActionResult(_json_PCGetSaleOrderTechnicalDelay_CallBack), out _result);
                return iSaleOrderTechnicalDelay;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Frees the GDI bitmap handle that Bitmap.GetHbitmap creates; that handle is separate from
        /// the managed Bitmap and must be deleted explicitly.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Создание битмапа
        /// </summary>
        /// <param name="_source"></param>
        /// <param name="_key"></param>
        public static void CreateBitmapSource(Bitmap _source, string _key)
        {
            // Any failure in GetHbitmap, the conversion or Storage.Put is swallowed. On error,
            // nothing new is stored under _key and the caller gets no signal.
            try
            {
                IntPtr hBitmap = _source.GetHbitmap();

                try
                {
                    // Converts the whole bitmap, with an empty source rectangle and default size
                    // options, into a WPF BitmapSource, passing no palette handle.
                    System.Windows.Media.Imaging.BitmapSource destination = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                    // Reading Storage here also creates the shared storage if nothing has read it
                    // yet.
                    Storage.Put(_key, destination);
                }
                finally
                {
                    // In finally so the handle is released even when the conversion or Put throws.
                    DeleteObject(hBitmap);
                }

            }
            catch { }
        }
    }
}
