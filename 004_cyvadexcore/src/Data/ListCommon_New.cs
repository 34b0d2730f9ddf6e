/*
 * Holds client tariff data fetched from the server per city, a driver invitation record and a file
 * payload. _JSON_GlobalClientTariffs is the reply object that carries a tariff array.
 * ListGlobalClientTariff sends PCGetGlobalClientTariffs through Global.Commander, and its
 * callbacks copy tariffs out of the reply into two static stores: a list for the last city
 * fetched, returned as copies, and a keyed map filled by RefreshList and read by Find.
 * DriverInvite orders invitations by their parsed creation date, and JSONFile keeps a file's bytes
 * in both signed and unsigned form.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    #region _JSON_GlobalClientTariffs
    /// <summary>
    /// Reply object for a tariff request. Only the tariffs array is mapped, and it stays null when
    /// the reply has none.
    /// </summary>
    [JsonObject(Id = "global-client-tariffs", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_GlobalClientTariffs : BaseObject
    {
        //----------------------------------------------
        private TariffClient_old[] stClientOldTariffs;
        //----------------------------------------------
        public _JSON_GlobalClientTariffs()
        {
        }
        //----------------------------------------------
        public _JSON_GlobalClientTariffs( string json )
            :base( json )
        {
        }
        //----------------------------------------------
        [JsonProperty( "tariffs" )]
        public TariffClient_old[] ClientOldTariffs
        {
            get
            {
                return stClientOldTariffs;
            }
            set
            {
                stClientOldTariffs = value;
            }
        }
    }
    #endregion _JSON_GlobalClientTariffs

    #region ListGlobalClientTariff
    //------------------------------------------------------
    public class ListGlobalClientTariff : IRefreshObject
    {
        //----------------------------------------------
        private static readonly List<TariffClient_old> listTariff = new List<TariffClient_old>();
        /// <summary>
        /// Tariffs keyed by tariff Id, filled by RefreshList and read by Find. Entries are added or
        /// replaced but never removed, so tariffs from earlier cities stay in it.
        /// </summary>
        private static readonly SortedList<string, TariffClient_old> listGlobalTariff = new SortedList<string, TariffClient_old>();
        private static readonly SortedList<string, bool> listGlobalTariffIsEqual = new SortedList<string, bool>();

        //----------------------------------------------
        private static string cityId;
        /// <summary>
        /// Set before each request in GetGlobalClientTariff and never cleared; only the first
        /// callback reads it.
        /// </summary>
        private static string requestedCityId;
        private static object lockObject = new object();
        //------------------------------------------------------
        public static List<TariffClient_old> GetGlobalClientTariff(
            string _cityId,
            bool _bForce
            )
        {
            // When this VersionControl check passes, no request is made and an empty list is
            // returned.
            if ( VersionControl.DEV_OMSK_MAX.IsValid( null ) )
            {
                return new List<TariffClient_old>();
            }
            if ( string.IsNullOrEmpty( _cityId ) )
                return new List<TariffClient_old>();

            // A request is made only when forced or when the city differs from the last one
            // loaded. Otherwise a copy of the cached list is returned without contacting the
            // server.
            if ( _bForce || cityId != _cityId )
            {
                try
                {
                    var command = new PCGetGlobalClientTariffs() {CityId = _cityId};

                    JsonCommandResult jsonResult;
                    // cityId still holds the previous city during this call; the callback checks
                    // the reply against requestedCityId.
                    requestedCityId = _cityId;
                    int ret = Global.Commander.action( command, true, pcGetGlobalClientTariffs_Callback, out jsonResult );
                    if ( ret != 0 )
                    {
                        throw new InternalException( -ret, jsonResult );
                    }

                    // Recorded only after a zero result, so a failed request keeps the old city
                    // and the next call for this city tries again.
                    cityId = _cityId;
                }
                catch ( InternalException e)
                {
                    // Errors are logged and swallowed, and the method still returns whatever
                    // listTariff holds: the previous city's tariffs or an empty list, depending on
                    // whether the callback ran.
                    Global.Logger.SetLastAction( EnumLogType.InternalError, "ListGlobalClientTariff::[" + Global.get_OracleErrorText( e ) + "]::<Server error>\r\n" + e.StackTrace );
                }
                catch ( Exception e )
                {
                    Global.Logger.SetLastAction( EnumLogType.InternalError, "ListGlobalClientTariff::[" + e.Message + "]::<Internal program error>\r\n" + e.StackTrace );
                }
            }
            // A copy, so callers can change the returned list without touching the cache.
            return new List<TariffClient_old>( listTariff );
        }
        //------------------------------------------------------
        private static void pcGetGlobalClientTariffs_Callback( Object _obj )
        {
            // Cleared before the type check, so a null or unexpected reply leaves the list empty
            // rather than holding the previous city's tariffs.
            listTariff.Clear();
            // Only a reply of exactly List<object> is read; a subclass or any other collection is
            // ignored.
            if ( _obj == null || _obj.GetType() != typeof( List<object> ) )
                return;

            List<object> lresult = (List<object>)_obj;
            foreach ( var v in lresult )
            {
                if ( v == null )
                    continue;
                // When one reply holds several tariff objects, their tariffs are appended in reply
                // order.
                if ( v is _JSON_GlobalClientTariffs && ((_JSON_GlobalClientTariffs)v).ClientOldTariffs != null )
                    listTariff.AddRange( ( (_JSON_GlobalClientTariffs)v ).ClientOldTariffs );

                // An echoed command in the reply is checked against the requested city; a reply
                // for another city is discarded and listTariff ends up empty.
                if ( v is PCGetGlobalClientTariffs )
                {
                    if ( ( (PCGetGlobalClientTariffs)v ).CityId == requestedCityId )
                        continue;
                    listTariff.Clear();
                    return;
                }
            }
        }
        //------------------------------------------------------
        public void _Refresh()
        {
            RefreshList();
        }
        //------------------------------------------------------
        public static void RefreshList()
        {
        }
        //------------------------------------------------------
        public static void RefreshList( string _sCityId )
        {
            // Unlike GetGlobalClientTariff, this request does not touch cityId or requestedCityId,
            // and its callback checks no city.
            try
            {
                var command = new PCGetGlobalClientTariffs(){CityId = _sCityId};

                JsonCommandResult jsonResult;
                int ret = Global.Commander.action( command, false, pcGetGlobalClientTariffsNew_Callback, out jsonResult );
                if ( ret != 0 )
                {
                    throw new InternalException( -ret, jsonResult );
                }
            }
            catch ( InternalException e )
            {
                // Failures are only logged; listGlobalTariff keeps whatever it held.
                Global.Logger.SetLastAction( EnumLogType.InternalError, "ListGlobalClientTariff::[" + Global.get_OracleErrorText( e ) + "]::<Server error>\r\n" + e.StackTrace );
            }
            catch ( Exception e )
            {
                Global.Logger.SetLastAction( EnumLogType.InternalError, "ListGlobalClientTariff::[" + e.Message + "]::<Internal program error>\r\n" + e.StackTrace );
            }
        }
        //------------------------------------------------------
        private static void pcGetGlobalClientTariffsNew_Callback( Object _obj )
        {
            // Nothing is cleared here, so a null or unexpected reply leaves the map unchanged.
            if ( _obj == null || _obj.GetType() != typeof( List<object> ) )
                return;

            List<object> lresult = (List<object>)_obj;
            foreach ( var v in lresult )
            {
                if ( v == null )
                    continue;
                if ( v is _JSON_GlobalClientTariffs && ((_JSON_GlobalClientTariffs)v).ClientOldTariffs != null )
                {
                    foreach (TariffClient_old item in ((_JSON_GlobalClientTariffs)v).ClientOldTariffs)
                    {
                        // Indexer assignment adds or replaces, so a tariff Id repeated within or
                        // across replies keeps the last one seen.
                        listGlobalTariff[item.Id] = item;
                    }
                }
                // The echoed command ends reading, so any tariff objects after it in the reply are
                // skipped.
                if ( v is PCGetGlobalClientTariffs )
                {
                    return;
                }
            }
        }

        #region Поиск
        //------------------------------------------------------
        public static TariffClient_old Find( 
            string _sOrganizationId,
            EnumServiceType _etServiceType,
            string _sCityId )
        {
            // The key joins the organization id, the service type's integer value and the city id
            // with colons. For example, "12", a service type equal to 3 and "5" give "12:3:5". A
            // hit needs a stored tariff whose Id has exactly that form.
            TariffClient_old stTariffClient;
            return listGlobalTariff.TryGetValue(
                    String.Format( "{0}:{1}:{2}",
                    _sOrganizationId,
                    (int)_etServiceType,
                    _sCityId ),
                    out stTariffClient ) ? stTariffClient : null;

        }
        
        #endregion Поиск
    }
    #endregion ListGlobalClientTariff

    #region DriverInvite
    /// <summary>
    /// Invitation of a driver, mapping the invitee's and referrer's names and the creation date as
    /// sent; Email is read from the "login" key. CompareTo sorts invitations by the creation date.
    /// </summary>
    [JsonObject( Id = "driver-invite", MemberSerialization = MemberSerialization.OptIn )]
    public class DriverInvite : BaseObject , IComparable<DriverInvite>
    {
        #region Свойства JSON-объекта
        //----------------------------------------------
        [JsonProperty( "driver-invite-id" )]
        public string DriverInviteId
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }
        //----------------------------------------------
        [JsonProperty( "person-id" )]
        public string PersonId { get; set; }
        //----------------------------------------------
        [JsonProperty( "person-last-name" )]
        public string PersonLastName { get; set; }
        //----------------------------------------------
        [JsonProperty( "person-first-name" )]
        public string PersonFirstName { get; set; }
        //----------------------------------------------
        [JsonProperty( "person-middle-name" )]
        public string PersonMiddleName { get; set; }
        //----------------------------------------------
        [JsonProperty( "login" )]
        public string Email { get; set; }
        //----------------------------------------------
        [JsonProperty( "phone-number" )]
        public string PhoneNumber { get; set; }
        //----------------------------------------------
        [JsonProperty( "person-referrer-id" )]
        public string RefererId { get; set; }
        //----------------------------------------------
        [JsonProperty( "referer-last-name" )]
        public string RefererLastName { get; set; }
        //----------------------------------------------
        [JsonProperty( "referer-first-name" )]
        public string RefererFirstName { get; set; }
        //----------------------------------------------
        [JsonProperty( "referer-middle-name" )]
        public string RefererMiddleName { get; set; }
        //----------------------------------------------
        [JsonProperty( "create-dt" )]
        private string CreateDt { get; set; }
        //----------------------------------------------
        [JsonProperty( "organization-id" )]
        public string OrgId {get;set;}
        #endregion Свойства JSON-объекта

        //----------------------------------------------
        public DateTime RegDate
        {
            get
            {
                // Parsed on every read with the current culture. A null or unreadable CreateDt
                // gives DateTime.MinValue, so such invitations sort first.
                DateTime regDate = DateTime.MinValue;
                if ( DateTime.TryParse( CreateDt, out regDate ) )
                {
                    return regDate;
                }
                return DateTime.MinValue;
            }
        }
        //----------------------------------------------
        public DriverInvite()
        {
        }

        //----------------------------------------------
        public DriverInvite( string json )
            : base( json )
        {
        }
        //----------------------------------------------
        public int CompareTo( DriverInvite other )
        {
            // Ascending by RegDate. other must not be null, or reading its RegDate throws
            // NullReferenceException.
            return RegDate.CompareTo( other.RegDate );
        }
    }
    #endregion DriverInvite

    #region JSONFile
    /// <summary>
    /// File payload whose JSON form is an array of signed bytes. File exposes the same data as
    /// unsigned bytes, and both arrays are rebuilt on each set.
    /// </summary>
    [JsonObject(Id = "file", MemberSerialization = MemberSerialization.OptIn)]
    public class JSONFile : BaseObject
    {
        //---------------------------------------
        protected sbyte[] sbyteFile;
        //---------------------------------------
        private byte[] byteFile;

        //---------------------------------------
        [JsonProperty( "file" )]
        protected sbyte[] FileSByte
        {
            set
            {
                sbyteFile = value;
                if ( sbyteFile == null )
                    byteFile = null;
                else
                {
                    // Each signed value is shifted into 0..255: -1 becomes 255, while 5 becomes
                    // 261, and the cast to byte keeps the low eight bits, giving 5.
                    byteFile = new byte[ sbyteFile.Length ];
                    for ( int i = 0; i < sbyteFile.Length; i++ )
                    {
                        byteFile[ i ] = (byte)(256 + sbyteFile[ i ]);
                    }
                }
            }
        }
        //---------------------------------------
        public byte[] File
        {
            get
            {
                return byteFile;
            }
            set
            {
                byteFile = value;
                // A null array clears the signed copy too, so the two forms never disagree.
                if ( byteFile == null )
                    sbyteFile = null;
                else
                {
                    sbyteFile = new sbyte[ byteFile.Length ];
                    for ( int i = 0; i < byteFile.Length; i++ )
                    {
                        // Reverse mapping: 200 becomes -56, while 5 becomes -251, which the cast
                        // to sbyte wraps back to 5.
                        sbyteFile[ i ] = (sbyte)( byteFile[ i ] - 256 );
                    }
                }
            }
        }
        //---------------------------------------
        public JSONFile()
        {
        }
        //---------------------------------------
        public JSONFile( string json )
            :base( json )
        {
        }
    }
    #endregion JSONFile
}
