/*
 * Holds one named configuration parameter in two linked forms, an object value and its text, plus
 * the value as loaded so that callers can tell whether it changed. The parameter type steers
 * conversion between the two forms. Setting ParameterValue or ParameterType parses the text into
 * the object value, while setting Value rewrites the text from the object. Parsing failures are
 * swallowed and leave the previous object value in place. Newtonsoft.Json serializes only the
 * JsonProperty members, so the value travels only as text. The ToString and Decimal readers give
 * the comparable forms that _T_Config.Save uses to detect edits.
 */
using System;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using Newtonsoft.Json;

namespace CYVADEX.App {
    [JsonObject(Id = "user-parameter", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_UserParameter : EST_BASE {
        /// <summary>
        /// Selects how text is parsed into oValue and how values are formatted; both the
        /// ParameterValue and ParameterType setters switch on it.
        /// </summary>
        private _ET_ConfigParamType etType;

        private _ET_ConfigParamLevel etLevel;

        /// <summary>
        /// Значение параметра.
        /// </summary>
        private object oValue;

        /// <summary>
        /// Загруженное значение параметра (при загрузке данных из базы данных).
        /// </summary>
        private object oOldValue;

        /// <summary>
        /// Строковая интерпретация значения параметра.
        /// </summary>
        private String sValue = "";

        /// <summary>
        /// Идентификатор параметра.
        /// </summary>
        private String sName = "";

        private String sNameRussian = "";

        private String sDescription = "";

        public _ST_UserParameter() {
        }

        public _ST_UserParameter(string json) : base(json) {
        }

        /// <summary>
        /// The current and the old value both start as _oValue, so a new parameter counts as
        /// unchanged. sValue stays "" here, so ParameterValue reads empty even though Value and
        /// ValueToString already show the value.
        /// </summary>
        public _ST_UserParameter(
            String _sName,
            Object _oValue,
            _ET_ConfigParamType _etType,
            _ET_ConfigParamLevel _etLevel,
            String _sNameRussian,
            String _sDescription
            ) {
            sName = _sName;
            oValue = _oValue;
            oOldValue = _oValue;
            etType = _etType;
            etLevel = _etLevel;
            sNameRussian = _sNameRussian;
            sDescription = _sDescription;
        }

        /// <summary>
        /// Copies the base state through CopyOf, then each field. sValue is copied too, so the
        /// clone's ParameterValue and Value both match the source.
        /// </summary>
        public _ST_UserParameter Clone() {
            _ST_UserParameter _stParam = new _ST_UserParameter();
            _stParam.CopyOf(this);
            _stParam.sName = sName;
            _stParam.etType = etType;
            _stParam.oValue = oValue;
            _stParam.sValue = sValue;
            _stParam.oOldValue = oOldValue;
            _stParam.etLevel = etLevel;
            _stParam.sNameRussian = sNameRussian;
            _stParam.sDescription = sDescription;
            return _stParam;
        }

        [JsonProperty("parameter-value")]
        public String ParameterValue {
            get {
                return sValue;
            }
            // sValue is stored before conversion, so a failed parse leaves text and object out of
            // step: setting "abc" on an Integer parameter keeps the old oValue while
            // ParameterValue returns "abc". DateTime text goes through Convert.ToDateTime with the
            // current culture, not the fixed pattern used by the ParameterType setter. The default
            // branch's exception is swallowed too, so an unlisted type just keeps the old oValue.
            set {
                sValue = value;
                /* Изменение строкового значения означает необходимость
                 * обновления объектного значения. */
                try {
                    switch (etType) {
                        case _ET_ConfigParamType.Char:
                            oValue = sValue;
                            break;
                        case _ET_ConfigParamType.DateTime:
                            oValue = Convert.ToDateTime(sValue);
                            break;
                        case _ET_ConfigParamType.KeyCode:
                        case _ET_ConfigParamType.Integer:
                            oValue = Convert.ToInt32(sValue);
                            break;
                        case _ET_ConfigParamType.Number:
                            oValue = Convert.ToDouble(sValue);
                            break;
                        case _ET_ConfigParamType.None:
                            break;
                        default:
                            throw new Exception("Unknown type _ST_ConfigParam.ParameterType");
                    }
                    ;
                } catch {
                }
                ;
            }
        }

        /// <summary>
        /// Hides the base Id only to give it the JSON name parameter-id; reads and writes go
        /// straight to base.Id.
        /// </summary>
        [JsonProperty("parameter-id")]
        public new string Id {
            get {
                return base.Id;
            }
            set {
                base.Id = value;
            }
        }

        [JsonProperty("parameter-type-id")]
        public _ET_ConfigParamType ParameterType {
            get {
                return etType;
            }
            // Re-parses the current text under the new type, so whichever of parameter-value and
            // parameter-type JSON sets last, the object value ends up matching the type when the
            // text parses. Unlike the ParameterValue setter, it uses Try methods and keeps the
            // previous oValue on failure.
            set {
                etType = value;
                /* Тип данных определяет объектное значение. */
                try {
                    switch (etType) {
                        case _ET_ConfigParamType.Char:
                            oValue = sValue;
                            break;
                        case _ET_ConfigParamType.DateTime:
                            DateTime _dateTime;
                            Boolean _bResult;
                            System.Globalization.DateTimeFormatInfo _dtFormatInfo;
                            /* Change default date format to dd.mm.yyyy. */
                            _dtFormatInfo = (System.Globalization.DateTimeFormatInfo)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Clone();
                            _dtFormatInfo.FullDateTimePattern = "dd.MM.yyyy";
                            _bResult = System.DateTime.TryParseExact(sValue, _dtFormatInfo.FullDateTimePattern, _dtFormatInfo, System.Globalization.DateTimeStyles.None, out _dateTime);
                            if (_bResult == false) break;
                            oValue = _dateTime;
                            break;
                        case _ET_ConfigParamType.Integer:
                        case _ET_ConfigParamType.KeyCode:
                            Int32 _integer;
                            Boolean _bStatus = Int32.TryParse(sValue, out _integer);
                            if (_bStatus == false) break;
                            oValue = _integer;
                            break;
                        case _ET_ConfigParamType.Number:
                            // The comma-to-dot rewrite changes the stored text itself, so input
                            // "1,5" makes ParameterValue return "1.5". The dotted text is then
                            // parsed with NumberStyles.Number and Global.Provider.
                            sValue = sValue.Replace(",", ".");
                            Double _double;
                            Boolean _bState =
                                Double.TryParse(
                                    sValue,
                                    System.Globalization.NumberStyles.Number,
                                    Global.Provider,
                                    out _double
                                );
                            if (_bState == false) break;
                            oValue = _double;
                            break;
                        case _ET_ConfigParamType.None:
                            break;
                        default:
                            throw new Exception("Unknown type _ST_ConfigParam.ParameterType");
                    }
                    ;
                } catch {
                }
                ;
            }
        }

        [JsonProperty("description")]
        public String Description {
            get {
                return sDescription;
            }
            set {
                sDescription = value;
            }
        }

        [JsonProperty("parameter-name-russian")]
        public String NameRussian {
            get {
                return sNameRussian;
            }
            set {
                sNameRussian = value;
            }
        }

        [JsonProperty("parameter-name")]
        public String Name {
            get {
                return sName;
            }
            set {
                sName = value;
            }
        }

        [JsonProperty("parameter-level-id")]
        public _ET_ConfigParamLevel ParameterLevel {
            get {
                return etLevel;
            }
            set {
                etLevel = value;
            }
        }
        /// <summary>
        /// Object value.
        /// </summary>
        public Object Value {
            get {
                return oValue;
            }
            // Only the text is rebuilt, through ToString and with no check against etType; null
            // becomes "". Setting 5 gives the text "5".
            set {
                /* Object value modified. */
                oValue = value;
                /* String value update. */
                sValue = (oValue == null ? "" : oValue.ToString());
            }
        }

        /// <summary>
        /// Set from Value by the load callback and after each successful write in _T_Config.Save;
        /// OldValueToString formats this for the change check.
        /// </summary>
        public Object OldValue {
            get {
                return oOldValue;
            }
            set {
                oOldValue = value;
            }
        }
        /// <summary>
        /// Reads the object value as text, turns commas into dots and parses it with
        /// Global.Provider; null, empty or unparsable values give 0. For example, a Char value
        /// "12,5" becomes "12.5" before parsing.
        /// </summary>
        public Decimal ValueDecimal {
            get {
                Decimal _newValue;
                if (
                    Decimal.TryParse(
                        (oValue ?? "").ToString().Replace(",", "."),
                        System.Globalization.NumberStyles.Number,
                        Global.Provider,
                        out _newValue)
                ) {
                    return _newValue;
                } else {
                    return 0.0M;
                }
            }
        }
        public Decimal OldValueDecimal {
            get {
                Decimal _newValue;
                if (Decimal.TryParse(
                    (oOldValue ?? "").ToString().Replace(",", "."),
                    System.Globalization.NumberStyles.Number,
                    Global.Provider,
                    out _newValue)
                ) {
                    return _newValue;
                } else {
                    return 0.0M;
                }
            }
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds a double to the nearest even integer on a
        /// tie, so 2.5 gives 2. Any conversion failure, such as non-numeric text, also gives 0.
        /// </summary>
        public int ValueInteger {
            get {
                try {
                    return Convert.ToInt32(oValue);
                } catch {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Convert.ToString turns null into "", so the catch only covers a ToString that throws.
        /// </summary>
        public String ValueChar {
            get {
                try {
                    return Convert.ToString(oValue).Trim();
                } catch {
                    return "";
                }
            }
        }
        /// <summary>
        /// Uses the same rules as ValueToString so that the two can be compared; Save treats equal
        /// results as no change. For Number, both go through the decimal form, so a double 1.5 and
        /// the text "1,5" print alike.
        /// </summary>
        public String OldValueToString {
            get {
                if (oOldValue == null) {
                    return "";
                }
                switch (etType) {
                    case _ET_ConfigParamType.None:
                        return "";
                    case _ET_ConfigParamType.Char:
                        return oOldValue.ToString();
                    case _ET_ConfigParamType.DateTime:
                        return oOldValue.ToString();
                    case _ET_ConfigParamType.Integer:
                    case _ET_ConfigParamType.KeyCode:
                        return oOldValue.ToString();
                    case _ET_ConfigParamType.Number:
                        return String.Format(
                                    Global.Provider,
                                    "{0:N}",
                                    OldValueDecimal);
                    default:
                        return oOldValue.ToString();
                }
            }
        }
        /// <summary>
        /// A Number value prints through ValueDecimal with "{0:N}" and Global.Provider, giving
        /// grouped digits and that provider's default decimal count; unparsable text prints as
        /// zero. None prints empty whatever the value, and the other types use plain ToString.
        /// </summary>
        public String ValueToString {
            get {
                if (oValue == null) {
                    return "";
                }
                switch (etType) {
                    case _ET_ConfigParamType.None:
                        return "";
                    case _ET_ConfigParamType.Char:
                        return oValue.ToString();
                    case _ET_ConfigParamType.DateTime:
                        return oValue.ToString();
                    case _ET_ConfigParamType.Integer:
                    case _ET_ConfigParamType.KeyCode:
                        return oValue.ToString();
                    case _ET_ConfigParamType.Number:
                        return String.Format(
                                    Global.Provider,
                                    "{0:N}",
                                    ValueDecimal);
                    default:
                        return oValue.ToString();
                }
            }
        }
        /// <summary>
        /// Same as ValueToString, except that Number is formatted with the current culture instead
        /// of Global.Provider, so the separators may differ.
        /// </summary>
        public String ValueToStringOriginal {
            get {
                if (oValue == null) {
                    return "";
                }
                switch (etType) {
                    case _ET_ConfigParamType.None:
                        return "";
                    case _ET_ConfigParamType.Char:
                        return oValue.ToString();
                    case _ET_ConfigParamType.DateTime:
                        return oValue.ToString();
                    case _ET_ConfigParamType.Integer:
                    case _ET_ConfigParamType.KeyCode:
                        return oValue.ToString();
                    case _ET_ConfigParamType.Number:
                        return String.Format("{0:N}", ValueDecimal);
                    default:
                        return oValue.ToString();
                }
            }
        }
    } //  public class _ST_UserParameter
}
