/*
 * Holds weather records from the server in one static sorted list keyed by string id and shared by
 * every instance. Static wrappers build a throwaway instance to run the instance methods.
 * RefreshList sends a main-weather request without waiting; when the reply arrives, its callback
 * collects the _ST_Weather items and puts a new list in place of the live one by swapping the
 * reference. Readers look up one record by a key built from city, date and weather type, filter by
 * those fields, or take a copy of all values. The picture helpers map a weather picture number to
 * an embedded image and to a localized text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace CYVADEX.Core
{
    /// <summary>
    /// Список погоды
    /// </summary>
    public class _List_Weather : cyvadex.core.Storages.ListBaseOld, cyvadex.core.Interfaces.IRefreshObject
    {
        /// <summary>
        /// Static, so Add, Remove and every instance read and change the same data; the refresh
        /// callback replaces this reference rather than editing the list.
        /// </summary>
        static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        protected static string sSCN = "";

        /// <summary>
        /// Получить объект для работы с данным списком
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // This enumerates the live static list. A refresh callback that swaps the list during
            // enumeration leaves the enumerator on the old list, which stays intact.
            return list.Values.GetEnumerator();
        }

        /// <summary>
        /// Представить данный объект в виде обобщенного списка
        /// </summary>
        /// <returns></returns>
        public List<EST_BASE> GetList()
        {
            // Returns a new List holding the same record objects: adding to or removing from it
            // leaves the store alone, but changes made to a record are shared.
            return FindAll();
        }

        /// <summary>
        /// Добавить объект данного списка
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Add(EST_BASE _stBase)
        {
            // Indexer assignment adds or overwrites, so a second record with the same Id replaces
            // the first instead of throwing. The cast throws InvalidCastException for an item that
            // is not a BaseObject.
            list[((BaseObject)_stBase).Id] = _stBase;
        }
        /// <summary>
        /// Добавить объект данного списка
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Add(EST_BASE _stBase)
        {
            // The instance only carries the call; the record goes into the static list.
            new _List_Weather()._Add(_stBase);
        }

        /// <summary>
        /// Удалить всё
        /// </summary>
        public static void RemoveAll()
        {
            // Clears the shared data for every user of the list, not just one instance.
            new _List_Weather()._RemoveAll();
        }

        /// <summary>
        /// Удалить всё
        /// </summary>
        public void _RemoveAll()
        {
            // Clears the live list in place, unlike a refresh: an enumerator open on it fails on
            // its next step.
            list.Clear();
        }

        /// <summary>
        /// Удалить объект из списка
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Remove(EST_BASE _stBase)
        {
            // The cast means any EST_BASE other than _ST_Weather throws InvalidCastException. A
            // key that is not present is ignored, because SortedList.Remove just returns false.
            list.Remove(((_ST_Weather)_stBase).Id);
        }

        /// <summary>
        /// Удалить объект из списка
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Remove(EST_BASE _stBase)
        {
            new _List_Weather()._Remove(_stBase);
        }

        /// <summary>
        /// Удалить объект из списка
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Delete(EST_BASE _stBase)
        {
            // Deleting is only removal from the local list; nothing in this method reaches the
            // server.
            _Remove(_stBase);
        }

        /// <summary>
        /// Найти все записи в списке
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll()
        {
            // The copy is taken at call time, so a later refresh does not change the returned
            // list.
            return new List<EST_BASE>(list.Values);
        }

        /// <summary>
        /// Найти запись в списке по дате, типу погоды и городу
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_iWeatherTypeId"></param>
        /// <param name="_sCitytId"></param>
        /// <returns></returns>
        public static _ST_Weather Find(DateTime _dt, int? _iWeatherTypeId, string _sCitytId)
        {
            EST_BASE _o;
            // The key is the city id, the date and the type id joined by ':', with the date
            // formatted as dd.MM.yyyy HH:mm:ss. A null type id leaves the last part empty, so that
            // key ends with ':'. A lookup hits only when a record was stored with an Id in exactly
            // this form. In that format string ':' stands for the culture's time separator, so the
            // key text follows the current thread's culture.
            if (list.TryGetValue(_sCitytId + ":" + _dt.ToString("dd.MM.yyyy HH:mm:ss") + ":" + (_iWeatherTypeId.HasValue ? _iWeatherTypeId.Value.ToString() : ""), out _o))
                return (_ST_Weather)_o;
            // A key that is not found gives null rather than an exception.
            return null;
        }
        /// <summary>
        /// Filters by fields instead of by key. A null date matches every date, while the type and
        /// the city must match exactly. For example, (null, 3, "C1") returns every type-3 record
        /// for city C1, whatever its date.
        /// </summary>
        public static List<_ST_Weather> FindAll(DateTime? _dt, int _iWeatherTypeId, string _sCitytId)
        {
            List<_ST_Weather> _list = new List<_ST_Weather>();
            // Reads go through this local copy of the reference. If the refresh callback swaps the
            // list during the loop, the loop keeps walking the old, unchanged list and its count
            // stays valid.
            SortedList<string, EST_BASE> _cache = list;
            // Every item is cast to _ST_Weather, so a record of another type in the list throws
            // here.
            for (int _i = 0; _i < _cache.Values.Count; _i++)
                if (!_dt.HasValue || ((_ST_Weather)_cache.Values[_i]).Date == _dt.Value)
                    if (((_ST_Weather)_cache.Values[_i]).WeatherTypeId == _iWeatherTypeId)
                        if (((_ST_Weather)_cache.Values[_i]).CityId == _sCitytId)
                            _list.Add((_ST_Weather)_cache.Values[_i]);
            return _list;
        }

       
        #region -- Get Picture -- 

        /// <summary>
        /// Получить картинку по номеру
        /// </summary>
        /// <param name="_iPictureNumber"></param>
        /// <returns></returns>
        public static System.Drawing.Image get_Picture(int? _iPictureNumber)
        {
            // A missing number gives no image rather than a default picture.
            if (!_iPictureNumber.HasValue)
                return null;
            switch (_iPictureNumber.Value)
            {
                // Numbers 1 to 47 each map to the embedded image with the same two-digit suffix.
                // Zero, negatives and anything above 47 fall to default and give null.
                case 1:
                    return Properties.Resources.Weather_01;
                case 2:
                    return Properties.Resources.Weather_02;
                case 3:
                    return Properties.Resources.Weather_03;
                case 4:
                    return Properties.Resources.Weather_04;
                case 5:
                    return Properties.Resources.Weather_05;
                case 6:
                    return Properties.Resources.Weather_06;
                case 7:
                    return Properties.Resources.Weather_07;
                case 8:
                    return Properties.Resources.Weather_08;
                case 9:
                    return Properties.Resources.Weather_09;
                case 10:
                    return Properties.Resources.Weather_10;
                case 11:
                    return Properties.Resources.Weather_11;
                case 12:
                    return Properties.Resources.Weather_12;
                case 13:
                    return Properties.Resources.Weather_13;
                case 14:
                    return Properties.Resources.Weather_14;
                case 15:
                    return Properties.Resources.Weather_15;
                case 16:
                    return Properties.Resources.Weather_16;
                case 17:
                    return Properties.Resources.Weather_17;
                case 18:
                    return Properties.Resources.Weather_18;
                case 19:
                    return Properties.Resources.Weather_19;
                case 20:
                    return Properties.Resources.Weather_20;
                case 21:
                    return Properties.Resources.Weather_21;
                case 22:
                    return Properties.Resources.Weather_22;
                case 23:
                    return Properties.Resources.Weather_23;
                case 24:
                    return Properties.Resources.Weather_24;
                case 25:
                    return Properties.Resources.Weather_25;
                case 26:
                    return Properties.Resources.Weather_26;
                case 27:
                    return Properties.Resources.Weather_27;
                case 28:
                    return Properties.Resources.Weather_28;
                case 29:
                    return Properties.Resources.Weather_29;
                case 30:
                    return Properties.Resources.Weather_30;
                case 31:
                    return Properties.Resources.Weather_31;
                case 32:
                    return Properties.Resources.Weather_32;
                case 33:
                    return Properties.Resources.Weather_33;
                case 34:
                    return Properties.Resources.Weather_34;
                case 35:
                    return Properties.Resources.Weather_35;
                case 36:
                    return Properties.Resources.Weather_36;
                case 37:
                    return Properties.Resources.Weather_37;
                case 38:
                    return Properties.Resources.Weather_38;
                case 39:
                    return Properties.Resources.Weather_39;
                case 40:
                    return Properties.Resources.Weather_40;
                case 41:
                    return Properties.Resources.Weather_41;
                case 42:
                    return Properties.Resources.Weather_42;
                case 43:
                    return Properties.Resources.Weather_43;
                case 44:
                    return Properties.Resources.Weather_44;
                case 45:
                    return Properties.Resources.Weather_45;
                case 46:
                    return Properties.Resources.Weather_46;
                case 47:
                    return Properties.Resources.Weather_47;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Text counterpart of get_Picture, returning a string from CommonStrings; a null number
        /// gives an empty string.
        /// </summary>
        internal static string get_PictureInfo(int? _iPictureNumber)
        {
            if (!_iPictureNumber.HasValue)
                return "";
            switch (_iPictureNumber.Value)
            {
                // Unlike get_Picture, 0 has an entry here, so texts cover 0 to 47 while images
                // start at 1.
                case 0:
                    return LocalizationStrings.CommonStrings.WEATHER_0;
                case 1:
                    return LocalizationStrings.CommonStrings.WEATHER_1;
                case 2:
                    return LocalizationStrings.CommonStrings.WEATHER_2;
                case 3:
                    return LocalizationStrings.CommonStrings.WEATHER_3;
                case 4:
                    return LocalizationStrings.CommonStrings.WEATHER_4;
                case 5:
                    return LocalizationStrings.CommonStrings.WEATHER_5;
                case 6:
                    return LocalizationStrings.CommonStrings.WEATHER_6;
                case 7:
                    return LocalizationStrings.CommonStrings.WEATHER_7;
                case 8:
                    return LocalizationStrings.CommonStrings.WEATHER_8;
                case 9:
                    return LocalizationStrings.CommonStrings.WEATHER_9;
                case 10:
                    return LocalizationStrings.CommonStrings.WEATHER_10;
                case 11:
                    return LocalizationStrings.CommonStrings.WEATHER_11;
                case 12:
                    return LocalizationStrings.CommonStrings.WEATHER_12;
                case 13:
                    return LocalizationStrings.CommonStrings.WEATHER_13;
                case 14:
                    return LocalizationStrings.CommonStrings.WEATHER_14;
                case 15:
                    return LocalizationStrings.CommonStrings.WEATHER_15;
                case 16:
                    return LocalizationStrings.CommonStrings.WEATHER_16;
                case 17:
                    return LocalizationStrings.CommonStrings.WEATHER_17;
                case 18:
                    return LocalizationStrings.CommonStrings.WEATHER_18;
                case 19:
                    return LocalizationStrings.CommonStrings.WEATHER_19;
                case 20:
                    return LocalizationStrings.CommonStrings.WEATHER_20;
                case 21:
                    return LocalizationStrings.CommonStrings.WEATHER_21;
                case 22:
                    return LocalizationStrings.CommonStrings.WEATHER_22;
                case 23:
                    return LocalizationStrings.CommonStrings.WEATHER_23;
                case 24:
                    return LocalizationStrings.CommonStrings.WEATHER_24;
                case 25:
                    return LocalizationStrings.CommonStrings.WEATHER_25;
                case 26:
                    return LocalizationStrings.CommonStrings.WEATHER_26;
                case 27:
                    return LocalizationStrings.CommonStrings.WEATHER_27;
                case 28:
                    return LocalizationStrings.CommonStrings.WEATHER_28;
                case 29:
                    return LocalizationStrings.CommonStrings.WEATHER_29;
                case 30:
                    return LocalizationStrings.CommonStrings.WEATHER_30;
                case 31:
                    return LocalizationStrings.CommonStrings.WEATHER_31;
                case 32:
                    return LocalizationStrings.CommonStrings.WEATHER_32;
                case 33:
                    return LocalizationStrings.CommonStrings.WEATHER_33;
                case 34:
                    return LocalizationStrings.CommonStrings.WEATHER_34;
                case 35:
                    return LocalizationStrings.CommonStrings.WEATHER_35;
                case 36:
                    return LocalizationStrings.CommonStrings.WEATHER_36;
                case 37:
                    return LocalizationStrings.CommonStrings.WEATHER_37;
                case 38:
                    return LocalizationStrings.CommonStrings.WEATHER_38;
                case 39:
                    return LocalizationStrings.CommonStrings.WEATHER_39;
                case 40:
                    return LocalizationStrings.CommonStrings.WEATHER_40;
                case 41:
                    return LocalizationStrings.CommonStrings.WEATHER_41;
                case 42:
                    return LocalizationStrings.CommonStrings.WEATHER_42;
                case 43:
                    return LocalizationStrings.CommonStrings.WEATHER_43;
                case 44:
                    return LocalizationStrings.CommonStrings.WEATHER_44;
                case 45:
                    return LocalizationStrings.CommonStrings.WEATHER_45;
                case 46:
                    return LocalizationStrings.CommonStrings.WEATHER_46;
                case 47:
                    return LocalizationStrings.CommonStrings.WEATHER_47;
                // An unknown number gives an empty string, the same as a null number, so callers
                // cannot tell the two cases apart.
                default:
                    return "";
            }
        }

        #endregion

        #region -- Operations --

        /// <summary>
        /// Возникает при завершении обновления списка
        /// </summary>
        public static event cyvadex.core.Events.EventHandlerListOnChange OnChange;

        /// <summary>
        /// Список объектов с сервера
        /// </summary>
        SortedList<string, EST_BASE> listTemp = new SortedList<string, EST_BASE>();
        /// <summary>
        /// Collects the parsed reply before it is copied into the new live list. It belongs to the
        /// instance, so each RefreshList call gets its own buffer, and the copy keeps later clears
        /// of this buffer from reaching the live data.
        /// </summary>
        SortedList<string, EST_BASE> listJSON = new SortedList<string, EST_BASE>();

        #region -- RefreshList --

        /// <summary>
        /// Обновить список
        /// </summary>
        public static void RefreshList()
        {
            // Each refresh builds a new instance whose listJSON serves only that request's
            // callback.
            new _List_Weather()._Refresh();
        }

        /// <summary>
        /// Рефреш с сервера
        /// </summary>
        void _json_PCGetMainWeather_CallBack(object _obj)
        {
            // Cleared first so that nothing from an earlier use of this instance mixes into the
            // reply.
            listJSON.Clear();
            // A null reply, or one whose exact type is not List<object> (a subclass fails the
            // GetType test), leaves the live list as it was.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            List<object> _list = (List<object>)_obj;
            // An empty reply also returns early, so the live list is kept rather than emptied.
            if (_list.Count == 0)
                return;
            // Only entries whose exact type is _ST_Weather are kept; nulls and other types are
            // skipped. listJSON.Add throws ArgumentException when two items share an Id, which
            // ends the callback before the swap and leaves the old list live.
            foreach (object _st in _list)
                if (_st != null && _st.GetType() == typeof(_ST_Weather))
                    listJSON.Add(((_ST_Weather)_st).Id, (_ST_Weather)_st);

            // The old list is left untouched after the swap. Readers that already hold it keep
            // seeing its data.
            // Readers are switched to a fresh copy in one reference assignment, instead of
            // clearing and refilling the live list.
            listTemp = System.Threading.Interlocked.Exchange(ref list, new SortedList<string, EST_BASE>(listJSON));
            listTemp = null;
        }

        /// <summary>
        /// Starts the refresh and returns without waiting; the new data becomes visible only once
        /// the callback has swapped the list in.
        /// </summary>
        public void _Refresh()
        {
            VersionControl.CYVADEX_3870.IsValid(null);
            // Applies the program's culture to the calling thread before the request is sent.
            CultureManager.SetCurrentThreadCulture();
            listJSON.Clear();
            // The callback is an instance method, so it fills this instance's listJSON.
            new _JSON_PCGetMainWeather().SendAsync(_json_PCGetMainWeather_CallBack);
        }
        #endregion
        #endregion
    }
}
