/*
 * Represents one organization account read from JSON, with id, number, name, type, currency code,
 * balance and opening date. Balance and date are kept as their JSON strings and converted by the
 * Saldo and OpenDate properties, which log and rethrow parse errors. Currency resolves the code
 * through ListCurrency on first use and caches the result. CompareTo and ToString both rank or
 * label the account by its type and show the currency's full name, falling back to the code.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Utils;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject( Id = "organization-account", MemberSerialization = MemberSerialization.OptIn )]
    public class OrgAccount : EST_BASE, IComparable<OrgAccount>
    {
        [JsonProperty( "organization-account-saldo" )]
        private string _saldo;
        [JsonProperty( "organization-account-open-dt" )]
        private string _openDate;

        /// <summary>
        /// Cache for the Currency property. A lookup that finds nothing leaves it null, so the
        /// lookup repeats on the next read.
        /// </summary>
        private Currency _currency = null;

        public OrgAccount()
        {
        }

        public OrgAccount( string json )
            : base( json )
        {
        }

        /// <summary>
        /// Copies field by field into this instance and returns it. OpenDate and Saldo go through
        /// their parsing getters, so copying an account whose date or balance string is missing or
        /// unreadable throws.
        /// </summary>
        public OrgAccount CopyOf( OrgAccount _stOrgAccount )
        {
            base.CopyOf( _stOrgAccount );
            Id = _stOrgAccount.Id;
            Num = _stOrgAccount.Num;
            Name = _stOrgAccount.Name;
            Type = _stOrgAccount.Type;
            CurrencyCode = _stOrgAccount.CurrencyCode;
            OpenDate = _stOrgAccount.OpenDate;
            Saldo = _stOrgAccount.Saldo;
            // The cached Currency object is shared between the two accounts, not duplicated.
            _currency = _stOrgAccount._currency;
            return this;
        }

        /// <summary>
        /// Builds a fresh OrgAccount and fills it through the typed CopyOf above.
        /// </summary>
        public override BaseObject CopyOf()
        {
            var baseObject = new OrgAccount();
            return baseObject.CopyOf( this );
        }
        /// <summary>
        /// Сортирует типы счетов по порядку (GetPublicType), затем по валюте
        /// </summary>
        public int CompareTo( OrgAccount other )
        {
            int iN1;
            int iN2;

            // Ranks: SYSTEM 1, CASH 2, LOCAL 3, SPECIAL 4, CREDIT 5, and any other or null type
            // 10. This is the same order in which GetPublicType lists the types.
            switch ( Type )
            {
                case "SYSTEM":
                    iN1 = 1;
                    break;
                case "CASH":
                    iN1 = 2;
                    break;
                case "LOCAL":
                    iN1 = 3;
                    break;
                case "SPECIAL":
                    iN1 = 4;
                    break;
                case "CREDIT":
                    iN1 = 5;
                    break;
                default:
                    iN1 = 10;
                    break;
            }

            // The same ranking is applied to other, which must not be null.
            switch ( other.Type )
            {
                case "SYSTEM":
                    iN2 = 1;
                    break;
                case "CASH":
                    iN2 = 2;
                    break;
                case "LOCAL":
                    iN2 = 3;
                    break;
                case "SPECIAL":
                    iN2 = 4;
                    break;
                case "CREDIT":
                    iN2 = 5;
                    break;
                default:
                    iN2 = 10;
                    break;
            }
            if ( iN1 == iN2 )
            {
                // Same type rank: sorted by currency full name, or by the code of a currency that
                // can't be resolved, as ToString shows it.
                return String.Compare( ( Currency == null ) ? CurrencyCode : Currency.FullName, ( other.Currency == null ) ? other.CurrencyCode : other.Currency.FullName, StringComparison.Ordinal );
            }

            // Equals iN1 - iN2, so lower ranks come first, e.g. CASH against CREDIT gives 2 - 5 =
            // -3.
            return -( iN2 - iN1 );
        }

        public override string ToString()
        {
            // An unknown type gives an empty label and writes an error log entry on each call,
            // e.g. ", US Dollar (7)".
            return String.Format( "{0}, {1} ({2})", GetPublicType,
                                  ( Currency == null ) ? CurrencyCode : Currency.FullName, Id );
        }

        #region JSON-свойства

        [JsonProperty( "organization-account-id" )]
        public string IdOrgAccount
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

        [JsonProperty( "organization-account-num" )]
        public string Num { get; set; }

        [JsonProperty( "organization-account-name" )]
        public string Name { set; get; }

        [JsonProperty( "organization-account-type" )]
        public string Type { set; get; }

        public string GetPublicType
        {
            get
            {
                switch ( Type )
                {
                    case "SYSTEM":
                        return "Системный счет";
                    case "CASH":
                        return "Касса";
                    case "LOCAL":
                        return "Локальный счет";
                    case "SPECIAL":
                        return "Целевой счет";
                    case "CREDIT":
                        return "Кредитный счет";
                    default:
                        Global.Logger.MessageError( "<OrgAccount::GetPublicType> Неизвестный тип счета '" + Type + "'" );
                        return "";
                }
            }
        }

        [JsonProperty( "organization-account-currency" )]
        public string CurrencyCode { set; get; }

        public DateTime OpenDate
        {
            get
            {
                DateTime _result;
                try
                {
                    // A null or unreadable _openDate makes Parse throw; the error is logged and
                    // rethrown to the caller.
                    _result = DateTime.Parse( _openDate, System.Globalization.CultureInfo.InvariantCulture );
                }
                catch ( Exception _e )
                {
                    Global.Logger.MessageError( "OrgAccount:OpenDate " + _e.Message );
                    throw _e;
                }

                return _result;
            }
            set
            {
                // Written and parsed with the invariant culture, which also reads the server's
                // "yyyy-MM-dd HH:mm:ss".
                _openDate = value.ToString( System.Globalization.CultureInfo.InvariantCulture );
            }
        }

        public float Saldo
        {
            set
            {
                // Stored with the invariant culture, so the string always uses a dot, e.g. 12.5f
                // becomes "12.5".
                _saldo = value.ToString( System.Globalization.CultureInfo.InvariantCulture );
            }
            get
            {
                float _result = 0;
                // A null _saldo makes Replace throw NullReferenceException, which is logged and
                // rethrown just like a parse error.
                try
                {
                    // Swaps "," for "." and then parses with the invariant culture, as the setter
                    // writes it, so it reads the same whatever the current culture. It also
                    // overwrites the stored string, so the saldo serialized afterwards carries the dot.
                    _saldo = _saldo.Replace( ",", "." );
                    _result = float.Parse( _saldo, System.Globalization.CultureInfo.InvariantCulture );
                }
                catch ( Exception _e )
                {
                    Global.Logger.MessageError( "OrgAccount:Saldo " + _e.Message );
                    throw _e;
                }
                return _result;

            }
        }
        #endregion

        public Currency Currency
        {
            set
            {
                _currency = value;

            }
            get
            {
                // Once a currency is cached, changing CurrencyCode no longer affects it until the
                // setter replaces or clears it.
                if ( _currency == null )
                {
                    _currency = ListCurrency.GetCurrencyByCode( CurrencyCode );
                }
                return _currency;

            }
        }
    }
}
