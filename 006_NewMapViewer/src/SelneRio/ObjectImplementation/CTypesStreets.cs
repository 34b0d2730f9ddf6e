/*
 * Converts street types to their lowercase Russian names and back, and lists all known names;
 * CStreetObjects uses the two conversions to fill whichever of type and caption its constructor
 * was not given. GetNameType and GetTypeObject are mirror switches over the same sixteen
 * constants, so, for example, Prospekt gives "проспект" and "проспект" gives Prospekt. Adding a
 * street type needs a constant and a case in both switches, or the round trip loses it.
 */
using System.Collections.Generic;

using SelneRio.ConvertLibrary;

namespace SelneRio.ObjectImplementation
{
    /// <summary>
    /// Описание типов улиц.
    /// </summary>
    public static class CTypesStreets
    {
        #region Константы типов улиц

        /// <summary>
        /// All names are lowercase and lookups compare them exactly, so a capitalised form is not
        /// recognised; they must also stay distinct, since duplicate case labels in GetTypeObject
        /// do not compile.
        /// </summary>
        private const string S_BULVAR      = "бульвар";
        private const string S_KAZARMA     = "казарма";
        private const string S_KWARTAL     = "квартал";
        private const string S_MIKRORAION  = "микрорайон";
        private const string S_NABEREZHNAYA= "набережная";
        private const string S_PEREULOK    = "переулок";
        private const string S_PLOSCHAD    = "площадь";
        private const string S_POSELOK     = "поселок";
        private const string S_PROEZD      = "проезд";
        private const string S_PROSPEKT    = "проспект";
        private const string S_SHOSSE      = "шоссе";
        private const string S_SPUSK       = "спуск";
        private const string S_STREET      = "улица";
        private const string S_TERRITORY   = "территория";
        private const string S_TRAKT       = "тракт";
        private const string S_TUPIK       = "тупик";

        #endregion

        #region Методы

        /// <summary>
        /// Returns null for any value without a case, including Unknown, and CStreetObjects then
        /// stores a null caption.
        /// </summary>
        public  static string GetNameType(_e_TypeStreet _eTypeStreet)
        {
            switch (_eTypeStreet)
            {
                case _e_TypeStreet.Bulvar:
                    {
                        return CTypesStreets.S_BULVAR      ;
                    }
                case _e_TypeStreet.Kazarma:
                    {
                        return CTypesStreets.S_KAZARMA     ;
                    }
                case _e_TypeStreet.Kwartal:
                    {
                        return CTypesStreets.S_KWARTAL     ;
                    }
                case _e_TypeStreet.Mikroraion:
                    {
                        return CTypesStreets.S_MIKRORAION  ;
                    }
                case _e_TypeStreet.Naberezhnaya:
                    {
                        return CTypesStreets.S_NABEREZHNAYA;
                    }
                case _e_TypeStreet.Pereulok:
                    {
                        return CTypesStreets.S_PEREULOK    ;
                    }
                case _e_TypeStreet.Ploschad:
                    {
                        return CTypesStreets.S_PLOSCHAD    ;
                    }
                case _e_TypeStreet.Poselok:
                    {
                        return CTypesStreets.S_POSELOK     ;
                    }
                case _e_TypeStreet.Proezd:
                    {
                        return CTypesStreets.S_PROEZD      ;
                    }
                case _e_TypeStreet.Prospekt:
                    {
                        return CTypesStreets.S_PROSPEKT    ;
                    }
                case _e_TypeStreet.Shosse:
                    {
                        return CTypesStreets.S_SHOSSE      ;
                    }
                case _e_TypeStreet.Spusk:
                    {
                        return CTypesStreets.S_SPUSK       ;
                    }
                // This table is separate from CTypesObjects: its capitalised "Улица" for the
                // Street object type does not match the lowercase name here and gives Unknown in
                // GetTypeObject.
                case _e_TypeStreet.Street:
                    {
                        return CTypesStreets.S_STREET      ;
                    }
                case _e_TypeStreet.Territory:
                    {
                        return CTypesStreets.S_TERRITORY   ;
                    }
                case _e_TypeStreet.Trakt:
                    {
                        return CTypesStreets.S_TRAKT       ;
                    }
                case _e_TypeStreet.Tupik:
                    {
                        return CTypesStreets.S_TUPIK       ;
                    }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetNameType: only the exact text of one of the sixteen constants maps to a
        /// street type.
        /// </summary>
        public static _e_TypeStreet GetTypeObject(string _sNameTypeStreet)
        {
            // A null name skips the switch and falls through to Unknown.
            if (_sNameTypeStreet != null)
            {
                // The string switch compares ordinally with no trimming, so a name with
                // surrounding spaces or different letter case yields Unknown.
                switch (_sNameTypeStreet)
                {
                    case S_BULVAR:
                        {
                            return (_e_TypeStreet.Bulvar);
                        }

                    case S_KAZARMA:
                        {
                            return (_e_TypeStreet.Kazarma);
                        }
                    case S_KWARTAL:
                        {
                            return (_e_TypeStreet.Kwartal);
                        }
                    case S_MIKRORAION:
                        {
                            return (_e_TypeStreet.Mikroraion);
                        }
                    case S_NABEREZHNAYA:
                        {
                            return (_e_TypeStreet.Naberezhnaya);
                        }
                    case S_PEREULOK:
                        {
                            return (_e_TypeStreet.Pereulok);
                        }
                    case S_PLOSCHAD:
                        {
                            return (_e_TypeStreet.Ploschad);
                        }
                    case S_POSELOK:
                        {
                            return (_e_TypeStreet.Poselok);
                        }
                    case S_PROEZD:
                        {
                            return (_e_TypeStreet.Proezd);
                        }
                    case S_PROSPEKT:
                        {
                            return (_e_TypeStreet.Prospekt);
                        }
                    case S_SHOSSE:
                        {
                            return (_e_TypeStreet.Shosse);
                        }
                    case S_SPUSK:
                        {
                            return (_e_TypeStreet.Spusk);
                        }
                    case S_STREET:
                        {
                            return (_e_TypeStreet.Street);
                        }
                    case S_TERRITORY:
                        {
                            return (_e_TypeStreet.Territory);
                        }
                    case S_TRAKT:
                        {
                            return (_e_TypeStreet.Trakt);
                        }
                    case S_TUPIK:
                        {
                            return (_e_TypeStreet.Tupik);
                        }
                }
            }

            // Unknown covers both null and unmatched text, so a caller cannot tell those two cases
            // apart from the result.
            return (_e_TypeStreet.Unknown);
        }

        public static List<string> GetListNamesAllTypesStreets()
        {
            List<string> pListNames = null;

            // Values come in ascending numeric order, which sets the order of the returned names.
            System.Array pArrayTypes = System.Enum.GetValues(typeof(_e_TypeStreet));

            for (int iIdxType = 0; iIdxType < pArrayTypes.Length; iIdxType++)
            {
                // Each enum value goes through GetNameType, so the list shows exactly what that
                // switch covers.
                string sName = CTypesStreets.GetNameType((_e_TypeStreet)pArrayTypes.GetValue(iIdxType));

                // The list is created on the first pass, so the result is null only if the enum
                // has no values.
                if (pListNames == null)
                {
                    pListNames = new List<string>();
                }

                // Values with no name, such as Unknown, are left out, so the list holds one entry
                // per named enum value.
                if (sName != null)
                {
                    pListNames.Add(sName);
                }
            }

            return pListNames;
        }

        #endregion
    }
}
