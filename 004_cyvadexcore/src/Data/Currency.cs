/*
 * Describes one currency as a JSON object: its id is stored in the base object's Id, and its code,
 * several name forms, sign and precision are kept as plain strings. Because of the OptIn setting,
 * only the properties marked JsonProperty take part in serialization. CompareByName orders
 * currencies by the text that ToString builds from the code and sign.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject( Id = "currency", MemberSerialization = MemberSerialization.OptIn )]
    public class Currency : EST_BASE
    {
        //----------------------------------------
        private bool bDisposed;

        //----------------------------------------
        #region JSON-свойства

        [JsonProperty( "currency-id" )]
        public string Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        [JsonProperty( "currency" )]
        public string CurrencyCode { get; set; }

        //----------------------------------------
        [JsonProperty( "currency-full-name" )]
        public string FullName { get; set; }
        //----------------------------------------
        [JsonProperty( "currency-name" )]
        public string Name { get; set; }
        //----------------------------------------
        [JsonProperty( "currency-short-name" )]
        public string ShortName { get; set; }
        //----------------------------------------
        [JsonProperty( "currency-min-name" )]
        public string MinName { get; set; }
        //----------------------------------------
        [JsonProperty( "currency-sign" )]
        public string Sign { get; set; }
        //----------------------------------------
        [JsonProperty( "precision" )]
        public string Precision { get; set; }
        //----------------------------------------
        #endregion

        //----------------------------------------
        public Currency()
        {
        }
        //----------------------------------------
        public Currency( string json )
            : base( json )
        {
        }

        #region Функции сравнения
        //----------------------------------------
        public static int CompareByName( EST_BASE cyvadexObj, EST_BASE cyvadexObj2 )
        {
            // Nulls sort first and two nulls are equal. Two non-null arguments are then both cast
            // to Currency, so any other EST_BASE subtype throws InvalidCastException.
            if ( cyvadexObj == null )
                                  if ( cyvadexObj2 == null )
                                                         return 0;
                                  else
                                                         return -1;
            if ( cyvadexObj2 == null )
                                  return 1;
            // Ordinal comparison of code plus sign, so "EUR €" sorts before "USD $" by character
            // codes and letter case matters.
            return String.Compare( ((Currency)cyvadexObj).ToString(), ((Currency)cyvadexObj2).ToString(), StringComparison.Ordinal );
        }
        #endregion

        //----------------------------------------
        public override String ToString()
        {
            // A null code or sign is joined as an empty string, e.g. code "USD" with no sign gives
            // "USD ".
            return ( CurrencyCode + " " + Sign );
        }
    }
}
