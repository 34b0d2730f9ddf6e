/*
 * Keeps process-wide configuration parameters in two static lists: those read from the server
 * through a command, and built-in defaults with their levels and descriptions. The static
 * constructor fills the defaults and then calls Load, so the first touch of the class sends the
 * server request. Get looks a name up in the loaded list, then in the defaults, and never returns
 * null. Save writes back edited loaded parameters and defaults missing from the loaded list, each
 * only when the matching user or organization edit right is held.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using CYVADEX.Core;

namespace CYVADEX.App {
    /// <summary>
    /// _T_Config.
    /// </summary>
    public static class _T_Config {
        /**
        * Параметры для компонента ЗАКАЗЫ.
        * "COLUMN_ORDER_TIME_VISIBLE"     колонка Время (0 - нет, 1 - да)
        ***/
        public const string CONFIG_PARAM_COLUMN_ORDER_TIME_VISIBLE = "COLUMN_ORDER_TIME_VISIBLE";
        /// <summary>
        /// These strings are matched exactly and case-sensitively against Name by IndexOf and
        /// IndexDefOf, so renaming one separates it from values already stored under the old name.
        /// </summary>
        public const string CONFIG_PARAM_ORDER_LIST_MUTE_ADVANCE = "ORDER_LIST_MUTE_ADVANCE";
        public const string CONFIG_PARAM_ORDER_LIST_MUTE_ON_SALE = "ORDER_LIST_MUTE_ON_SALE";

        public const string CONFIG_PARAM_PW_PANEL_RIGHT_STATE = "PwEtPanelRightState";
        public const string CONFIG_PARAM_PW_PANEL_RIGHT_INDEX = "PW_PANEL_RIGHT_INDEX";

        public const string CONFIG_PARAM_PW_PANEL_BOTTOM_STATE = "PwEtPanelBottomState";
        public const string CONFIG_PARAM_PW_PANEL_BOTTOM_INDEX = "PW_PANEL_BOTTOM_INDEX";

        /**
        * "PHONE_SUBSCRIBE"               1 - использовать подписку в IP телефонии, 0 - не использовать */
        public const string CONFIG_PARAM_PHONE_SUBSCRIBE = "PHONE_SUBSCRIBE";

        /**
        * Параметры для IP телефонии.
        * "PHONE_ENABLED"                 телефония (1 - вкл., 0 - выкл.)
        * "PHONE_SERVER"                  IP адрес сервера телефонии
        * "PHONE_PASSWORD_PREFIX"         префикс пароля
        * "IGNORE_USER_SHIFT_STATUS"      усиленный вариант определения кому надо звонить
        ***/
        public const string CONFIG_PARAM_PHONE_ENABLED = "PHONE_ENABLED";
        public const string CONFIG_PARAM_PHONE_PASSWORD_PREFIX = "PHONE_PASSWORD_PREFIX";
        public const string CONFIG_PARAM_PHONE_SERVER = "PHONE_SERVER";
        public const string CONFIG_PARAM_IGNORE_USER_SHIFT_STATUS = "IGNORE_USER_SHIFT_STATUS";

        /***
        * Запоминание положения разделителей
        * "SPLITTER_COMMON_DISTANCE" -          основной
        * "SPLITTER_RIGHT_DISTANCE" -           правый
        * "SPLITTER_RIGHTBOTTOM_DISTANCE" -     правый нижний
        * "SPLITTER_LEFT_DISTANCE" -            левый
        * "SPLITTER_LEFTTOP_DISTANCE" -         левый верхний
        ***/
        public const string CONFIG_PARAM_SPLITTER_COMMON_DISTANCE = "SPLITTER_COMMON_DISTANCE";
        public const string CONFIG_PARAM_SPLITTER_RIGHT_DISTANCE = "SPLITTER_RIGHT_DISTANCE";
        public const string CONFIG_PARAM_SPLITTER_RIGHT_BOTTOM_DISTANCE = "SPLITTER_RIGHTBOTTOM_DISTANCE";
        public const string CONFIG_PARAM_SPLITTER_LEFT_DISTANCE = "SPLITTER_LEFT_DISTANCE";
        public const string CONFIG_PARAM_SPLITTER_LEFT_TOP_DISTANCE = "SPLITTER_LEFTTOP_DISTANCE";

        public const string CONFIG_PARAM_DRIVER_PARKING_ID_AREA = "DRIVER_PARKING_ID_AREA";

        public const string CONFIG_PARAM_UPDATE_TIMEOUT = "UPDATE_TIMEOUT";
        public const string CONFIG_PARAM_MAP_INTERACTIVE_USE = "MAP_INTERACTIVE_USE";
        /// <summary>
        /// Параметры.
        /// </summary>
        private static readonly List<_ST_UserParameter> list;

        /// <summary>
        /// Built-in defaults from InitDefaultList. Get falls back to them, while Save and
        /// FindOrgParameter use only those whose Name is absent from list.
        /// </summary>
        private static readonly List<_ST_UserParameter> listDef;
        /// <summary>
        /// Признак загрузки информации из базы данных.
        /// </summary>
        private static Boolean bLoaded;

        private static readonly _ST_UserParameter stParamMatch;

        public const string CONFIG_PARAM_TEST = "TEST";

        /// <summary>
        /// Runs once, on first use of the class. Load rethrows every exception except
        /// InternalException, and an exception leaving a static constructor makes the type unusable
        /// for the rest of the process through TypeInitializationException. An InternalException is
        /// only logged and leaves bLoaded false, so a later Load call tries again.
        /// </summary>
        static _T_Config() {
            list = new List<_ST_UserParameter>();
            listDef = new List<_ST_UserParameter>();
            stParamMatch = null;
            InitDefaultList();
            Load();
        }

        private static void InitDefaultList() {
            // Clearing first keeps a repeated call from duplicating entries. Each default's level
            // decides which edit right Save checks and whether FindOrgParameter returns it. These
            // entries get no text, so their ParameterValue is empty while Value holds the default.
            listDef.Clear();
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_MAP_INTERACTIVE_USE, 1, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Интерактивная карта", "Использовать интерактивную карту при работе с заказами: 1 - да, 0 - нет."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_SPLITTER_COMMON_DISTANCE, 700, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Положение основного разделителя", "Положение основного разделителя."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_SPLITTER_RIGHT_DISTANCE, 481, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Положение правого разделителя", "Положение правого разделителя."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_SPLITTER_RIGHT_BOTTOM_DISTANCE, 356, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Положение правого нижнего разделителя", "Положение правого нижнего разделителя."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_SPLITTER_LEFT_DISTANCE, 481, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Положение левого разделителя", "Положение левого разделителя."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_SPLITTER_LEFT_TOP_DISTANCE, 283, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Положение левого верхнего разделителя", "Положение левого верхнего разделителя."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_DRIVER_PARKING_ID_AREA, "-1", _ET_ConfigParamType.Char, _ET_ConfigParamLevel.User,
                "Стоянка по умолчанию", "Стоянка по умолчанию для интерфейса работы со стоянками."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PW_PANEL_RIGHT_STATE, 1, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Состояние правой панели", "Состояние правой панели."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PW_PANEL_RIGHT_INDEX, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Текущая вкладка правой панели", "Текущая вкладка правой панели."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PW_PANEL_BOTTOM_STATE, 1, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Состояние нижней панели", "Состояние нижней панели."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PW_PANEL_BOTTOM_INDEX, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Текущая вкладка нижней панели", "Текущая вкладка нижней панели."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_COLUMN_ORDER_TIME_VISIBLE, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Заказы. Время. Видимость.", "Видимость колонки \"Время\" в списке заказов."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_ORDER_LIST_MUTE_ADVANCE, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Заказы. Предварительные. Сигнализация доступности.", "Сигнализация доступности заказов в списке предварительных заказов."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_ORDER_LIST_MUTE_ON_SALE, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User,
                "Заказы. Торговые. Сигнализация доступности.", "Сигнализация доступности заказов в списке текущих торговых заказов."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_UPDATE_TIMEOUT, 10, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.Org,
                "Период проверки обновления", "Период проверки наличия новой версии, в минутах."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PHONE_ENABLED, 1, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.Org,
                "Телефония", "Телефония: 1 - вкл., 0 - выкл."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PHONE_PASSWORD_PREFIX, "parol", _ET_ConfigParamType.Char, _ET_ConfigParamLevel.Org,
                "Префикс пароля для телефонии", "Префикс пароля для телефонии"));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PHONE_SERVER, "192.168.0.1", _ET_ConfigParamType.Char, _ET_ConfigParamLevel.Org,
                "IP адрес сервера телефонии", "IP адрес сервера телефонии"));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_PHONE_SUBSCRIBE, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.Org,
                "Использовать подписку в IP телефонии", "Использовать подписку в IP телефонии."));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_IGNORE_USER_SHIFT_STATUS, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.Org,
                "Усиленный вариант определения кому надо звонить", "Усиленный вариант определения кому надо звонить (игнорируются статусы смены)"));
            listDef.Add(new _ST_UserParameter(CONFIG_PARAM_TEST, 0, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.Org,
                "Test", "Test"));
        }

        public static void Save() {
            // bLoaded is set only after a successful Load, so nothing is written before the server
            // list has been read.
            if (bLoaded == false) return;
            #region Параметры из базы данных, загруженные с сервера при старте карты.
            foreach (_ST_UserParameter _stParam in list) {
                try {
                    // A parameter with an Id is skipped when its formatted value equals its
                    // formatted loaded value: value 700 with loaded 700 is skipped, 650 with
                    // loaded 700 is sent. A parameter with an empty Id fails both level checks
                    // below, so it is never sent.
                    if (_stParam.Id.Length != 0 && _stParam.ValueToString == _stParam.OldValueToString) {
                        continue;
                    }
                    // User-level parameters are written only under the user edit right, and
                    // Org-level ones only under the organization right; a parameter meeting
                    // neither condition is left unchanged.
                    if (Access.CheckAction(EnumDBAction.CONFIG_USER_PARAMETER_EDIT) && _stParam.ParameterLevel == _ET_ConfigParamLevel.User && _stParam.Id.Length != 0) {
                        _JSON_PCSetUserParameter _json_Command = new _JSON_PCSetUserParameter();
                        _json_Command.ParameterId = _stParam.Id;
                        _json_Command.ParameterValue = _stParam.ValueToString;

                        JsonCommandResult _jsonCommandResult;
                        int _iCommandResult = Commander.Instance.action(_json_Command, true, out _jsonCommandResult);

                        // A non-zero result becomes an InternalException with the negated code.
                        // The catch below logs it and the loop goes on, so one failed write does
                        // not stop the rest, and its OldValue stays as it was so the next Save
                        // sends it again.
                        if (_iCommandResult != 0) {
                            throw new InternalException(-_iCommandResult, _jsonCommandResult);
                        }

                        // Marking the value as saved makes later Save calls skip it until it is
                        // edited again.
                        _stParam.OldValue = _stParam.Value;
                    }
                    if (Access.CheckAction(EnumDBAction.CONFIG_ORG_PARAMETER_EDIT) && _stParam.ParameterLevel == _ET_ConfigParamLevel.Org && _stParam.Id.Length != 0) {
                        _JSON_PCSetOrgParameter _json_Command = new _JSON_PCSetOrgParameter();
                        _json_Command.ParameterId = _stParam.Id;
                        _json_Command.ParameterValue = _stParam.ValueToString;

                        JsonCommandResult _jsonCommandResult;
                        int _iCommandResult = Commander.Instance.action(_json_Command, true, out _jsonCommandResult);

                        if (_iCommandResult != 0) {
                            throw new InternalException(-_iCommandResult, _jsonCommandResult);
                        }

                        _stParam.OldValue = _stParam.Value;
                    }
                }
                catch (Exception e) {
                    _T_Log._MessageError("_T_Config::Save(list)::[<" + e.Message + ">]");
                }
            }
            #endregion

            #region Параметры по умолчанию, отсутствующие в загруженном списке.
            // Defaults are written only for names that the loaded list lacks, under the same right
            // and level checks as above.
            foreach (_ST_UserParameter _stParam in listDef) {
                if (IndexOf(_stParam.Name) == -1) {
                    try {
                        if (Access.CheckAction(EnumDBAction.CONFIG_USER_PARAMETER_EDIT) && _stParam.ParameterLevel == _ET_ConfigParamLevel.User && _stParam.Id.Length != 0) {
                            _JSON_PCSetUserParameter _json_Command = new _JSON_PCSetUserParameter();
                            _json_Command.ParameterId = _stParam.Id;
                            _json_Command.ParameterValue = _stParam.ValueToString;

                            JsonCommandResult _jsonCommandResult;
                            int _iCommandResult = Commander.Instance.action(_json_Command, true, out _jsonCommandResult);

                            if (_iCommandResult != 0) {
                                throw new InternalException(-_iCommandResult, _jsonCommandResult);
                            }

                            _stParam.OldValue = _stParam.Value;
                        }
                        if (Access.CheckAction(EnumDBAction.CONFIG_ORG_PARAMETER_EDIT) && _stParam.ParameterLevel == _ET_ConfigParamLevel.Org && _stParam.Id.Length != 0) {
                            _JSON_PCSetOrgParameter _json_Command = new _JSON_PCSetOrgParameter();
                            _json_Command.ParameterId = _stParam.Id;
                            _json_Command.ParameterValue = _stParam.ValueToString;

                            JsonCommandResult _jsonCommandResult;
                            int _iCommandResult = Commander.Instance.action(_json_Command, true, out _jsonCommandResult);

                            if (_iCommandResult != 0) {
                                throw new InternalException(-_iCommandResult, _jsonCommandResult);
                            }

                            _stParam.OldValue = _stParam.Value;
                        }
                    }
                    catch (InternalException e) {
                        // InternalException numbers above 20000 go to _SetLastAction with the text
                        // from get_OracleErrorText; lower numbers and other exceptions go to
                        // _MessageError with the message.
                        if (e.Number > 20000) {
                            _T_Log._SetLastAction(EnumLogType.Error, "_T_Config::Save(listDef)::[<" + e.get_OracleErrorText() + ">]");
                        } else {
                            _T_Log._MessageError("_T_Config::Save(listDef)::[<" + e.Message + ">]");
                        }
                    }
                    catch (Exception e) {
                        _T_Log._MessageError("_T_Config::Save(listDef)::[<" + e.Message + ">]");
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Replaces list with what the command returned. Only an object of exactly type
        /// List&lt;object&gt; is accepted, and within it only elements of exactly type
        /// _ST_UserParameter; anything else is dropped, and a null or other result leaves list
        /// empty. Copying Value into OldValue makes every loaded parameter start as unchanged for
        /// Save.
        /// </summary>
        private static void _json_PCGetUserParameter_CallBack(object _obj) {
            list.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            foreach (object _oParam in (List<object>)_obj) {
                if (_oParam != null && _oParam.GetType() == typeof(_ST_UserParameter)) {
                    /* Сохранить загруженное значение. */
                    ((_ST_UserParameter)_oParam).OldValue = ((_ST_UserParameter)_oParam).Value;
                    /* Добавить параметр в список. */
                    list.Add((_ST_UserParameter)_oParam);
                }
            }
        }

        /// <exception cref="Exception"></exception>
        public static void Load() {
            // A successful load is never repeated; bLoaded becomes true only after the command
            // returns 0.
            if (bLoaded == true) return;
            try {
                #region Параметры из базы данных, загружаемые в начале работы компонента.
                list.Clear();

                _JSON_PCGetUserParameter _json_Command = new _JSON_PCGetUserParameter();

                JsonCommandResult _jsonCommandResult;
                // The callback above fills list. Because list is cleared before the request, Get
                // falls back to the defaults if the callback never adds entries.
                int _iCommandResult = Commander.Instance.action(_json_Command, true, _json_PCGetUserParameter_CallBack, out _jsonCommandResult);

                if (_iCommandResult != 0) {
                    throw new InternalException(-_iCommandResult, _jsonCommandResult);
                }

                bLoaded = true;
                #endregion
            } catch (InternalException e) {
                _T_Log._MessageError("_T_Config::Load::<" + e.get_OracleErrorText() + ">");
            } catch (Exception e) {
                _T_Log._MessageError("_T_Config::Load::<" + e.Message + ">");
                throw;
            }
        }

        private static Boolean MatchParam(_ST_UserParameter _stParam) {
            return _stParam.Name == stParamMatch.Name;
        }

        /// <summary>
        /// Linear scan by exact Name in which the first match wins. The -1 result tells Get, Save
        /// and FindOrgParameter that the default applies.
        /// </summary>
        private static Int32 IndexOf(String _sParamName) {
            for (Int32 i = 0; i < list.Count; i++) {
                if (list[i].Name == _sParamName) {
                    return i;
                }
            }
            return -1;
        }

        private static Int32 IndexDefOf(String _sParamName) {
            for (Int32 i = 0; i < listDef.Count; i++) {
                if (listDef[i].Name == _sParamName) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the stored object itself, not a copy, so changing its Value changes what Save
        /// later compares and sends; a returned default from listDef is shared the same way. An
        /// unknown name yields a new empty parameter that is added to neither list.
        /// </summary>
        public static _ST_UserParameter Get(String _sParamName) {
            Int32 index = IndexOf(_sParamName);
            if (index != -1) {
                return list[index];
            } else {
                index = IndexDefOf(_sParamName);
                if (index != -1) {
                    return listDef[index];
                }
            }
            return new _ST_UserParameter();
        }

        /// <summary>
        /// Matches by Name. A new name is added as a Clone, so later edits to the argument do not
        /// reach the list. An existing entry is replaced by the argument object itself, so later
        /// edits to it do. Once present in list, the name also hides its default from Get, Save and
        /// FindOrgParameter.
        /// </summary>
        public static void Set(_ST_UserParameter _stParam) {
            Int32 index = IndexOf(_stParam.Name);
            if (index == -1) {
                list.Add(_stParam.Clone());
            } else {
                list[index] = _stParam;
            }
        }


        #region Вспомогательные методы.
        /// <summary>
        /// Collects Org-level entries from list plus Org-level defaults whose Name list lacks, so a
        /// loaded entry hides its default even when the two levels differ. The result is sorted by
        /// Name and holds the stored objects, not copies.
        /// </summary>
        internal static List<_ST_UserParameter> FindOrgParameter() {
            List<_ST_UserParameter> _list = new List<_ST_UserParameter>();
            foreach (_ST_UserParameter _stParam in list) {
                if (_stParam.ParameterLevel == _ET_ConfigParamLevel.Org) {
                    _list.Add(_stParam);
                }
            }
            foreach (_ST_UserParameter _stParam in listDef) {
                if (IndexOf(_stParam.Name) == -1) {
                    if (_stParam.ParameterLevel == _ET_ConfigParamLevel.Org) {
                        _list.Add(_stParam);
                    }
                }
            }
            _list.Sort(CompareByName);
            return _list;
        }

        /// <summary>
        /// Null entries sort before non-null ones; otherwise String.CompareTo orders names by the
        /// current culture's rules.
        /// </summary>
        private static Int32 CompareByName(_ST_UserParameter estObject1, _ST_UserParameter estObject2) {
            if (estObject1 == null) {
                if (estObject2 == null) {
                    return 0;
                } else {
                    return -1;
                }
            } else {
                if (estObject2 == null) {
                    return 1;
                }
            }
            return (estObject1.Name.CompareTo(estObject2.Name));
        }

        private static Int32 CompareByNameRussian(_ST_UserParameter estObject1, _ST_UserParameter estObject2) {
            if (estObject1 == null) {
                if (estObject2 == null) {
                    return 0;
                } else {
                    return -1;
                }
            } else {
                if (estObject2 == null) {
                    return 1;
                }
            }

            return (estObject1.NameRussian.CompareTo(estObject2.NameRussian));
        }
        #endregion
    } //  public class _T_Config
}
