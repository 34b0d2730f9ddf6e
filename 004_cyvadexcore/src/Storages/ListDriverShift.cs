/*
 * Caches driver shifts in the shared ListBase list and keeps three static indexes beside it: shift
 * ids by driver id, shift ids by car id, and the open shifts of supervised organizations by city
 * id. Add, Remove and RemoveAll are where these indexes change, so index-based lookups such as
 * get_DriverShiftInfoByDriverId, get_DriverShiftInfoByCarId and FindAll match the base list only
 * while entries go through them. The other static methods send shift commands (end, end all, begin
 * again, set or unset status, fetch) through the commander and log the outcome. Some callbacks
 * pass their results back through static fields, which the calling method resets before sending.
 * SCN holds the highest change number seen and is sent with fetch requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using LocalizationStrings;
using System.Threading;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// Implements IReference through Subscribe, which empties the cache and asks the server for the
    /// driver shift reference.
    /// </summary>
    public class ListDriverShift : ListBase<DriverShift>, IReference
    {
        /// <summary>
        /// Maps a driver id to the ids of that driver's shifts that went through Add, open or
        /// closed alike, which is why the lookups check EndDate; Remove drops an id and drops the
        /// key once its list is empty.
        /// </summary>
        private static readonly SortedList<String, List<String>> ListByDriver = new SortedList<String, List<String>>();
        /// <summary>
        /// Maps a car id to the ids of that car's shifts, kept the same way as ListByDriver.
        /// </summary>
        private static readonly SortedList<String, List<String>> ListByCar = new SortedList<String, List<String>>();
        /// <summary>
        /// Maps a city id to the open shifts, keyed by shift id, of drivers whose organization is
        /// supervised; Add, Remove and RemoveAll change it under a lock on this object.
        /// </summary>
        private static readonly SortedList<String, SortedList<String, DriverShift>> ListByCity = new SortedList<String, SortedList<String, DriverShift>>();

        /// <summary>
        /// Highest SCN of any shift passed to Add; it is stamped onto closed shifts that arrive
        /// with SCN 0, and it is sent with Refresh requests when nonzero.
        /// </summary>
        protected static long SCN = 0;

        /// <summary>
        /// Written by _json_PCEndDriverShift_CallBack and read by end_DriverShift, which zeroes it
        /// before sending; being static, it is shared by every call.
        /// </summary>
        private static int iEndDriverShiftResult;
        /// <summary>
        /// Written by _json_PCBeginDriverShift_CallBack and returned by undo_DriverShift, which
        /// clears it to an empty string first.
        /// </summary>
        private static string sDriverShiftId;
        /// <summary>
        /// Holds the shift that _json_GetDriverShift_Callback added, or null when the response held
        /// none.
        /// </summary>
        private static DriverShift stDriverShiftJSON;
        /// <summary>
        /// Starts signalled; _json_GetDriverShift_Callback sets it again in its finally block.
        /// </summary>
        static readonly AutoResetEvent _getDriverShiftAutoResetEvent = new AutoResetEvent(true);

        /// <summary>
        /// Returns the instance held by the shared ListCollection, so the static methods work on
        /// the same list that Add and Remove fill.
        /// </summary>
        public static ListDriverShift Get()
        {
            return ListCollection.Instance.Get().DriverShiftList;
        }

        /// <summary>
        /// Runs once, before the type is first used, and sets the culture of the thread that
        /// triggers it.
        /// </summary>
        static ListDriverShift()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        /// <summary>
        /// Stores a shift and updates the indexes. A shift marked deleted that has an EndDate is
        /// kept as a closed shift with IsDeleted cleared. A shift marked deleted without an EndDate
        /// is removed by id, and null is returned.
        /// </summary>
        public override DriverShift Add(DriverShift _driverShift)
        {
            // SCN is raised first so that the stamp below uses the highest value seen so far.
            if (_driverShift.SCN > SCN) SCN = _driverShift.SCN;
            if (_driverShift.IsDeleted_())
            {
                if (_driverShift.EndDate.HasValue) { _driverShift.IsDeleted = null; }
                else { Remove(_driverShift.Id); return null; }
            }
            // Example: with SCN at 500, a closed shift arriving with SCN 0 is stored with SCN 500.
            if (_driverShift.EndDate.HasValue && _driverShift.SCN == 0) _driverShift.SCN = SCN;

            DriverShift _driverShiftAdd = base.Add(_driverShift);

            // When base.Add returns null, no index is touched.
            if (_driverShiftAdd == null) return null;

            // A closed shift is no longer the driver's current one, so the driver's link to it is
            // cleared.
            if (_driverShiftAdd.EndDate.HasValue && _driverShiftAdd.Driver != null) _driverShiftAdd.Driver.DriverShift = null;

            List<String> l;

            // The id is appended only once, so adding the same shift again, for instance when it
            // is closed, leaves a single entry under the driver.
            if (ListByDriver.TryGetValue(_driverShift.DriverId, out l))
            {
                if (!l.Contains(_driverShift.Id)) l.Add(_driverShift.Id);
            }
            else
            {
                l = new List<string>() { _driverShift.Id };
                ListByDriver.Add(_driverShift.DriverId, l);
            }

            // The same rule applies to the car index.
            if (ListByCar.TryGetValue(_driverShift.CarId, out l))
            {
                if (!l.Contains(_driverShift.Id)) l.Add(_driverShift.Id);
            }
            else
            {
                l = new List<string>() { _driverShift.Id };
                ListByCar.Add(_driverShift.CarId, l);
            }

            String s = _driverShift.IdCity;
            // Defaults to true, so if the organization check throws, for example when Driver is
            // null, the shift still goes into the city index.
            bool isSuperwised = true;
            try
            {
                isSuperwised = ListOrganization.IsSupervised(_driverShift.Driver.OrganizationId);
            }
            catch(Exception e)
            {
                // The failure is logged together with whether Driver was set and the serialized
                // shift, and Add carries on.
                Global.Logger.MessageException(EnumLogType.Warn, e);
                Global.Logger.MessageError("NullReferenceException: Driver = " + (_driverShift.Driver == null ? "not has " : "has ") + _driverShift.Serialize());
            }
            
            // Shifts with no city, or from unsupervised organizations, leave the city index
            // unchanged.
            if (!String.IsNullOrEmpty(s) && isSuperwised)
            {
                lock (ListByCity)
                {
                    SortedList<String, DriverShift> cityList;
                    // Closing a shift removes it from its city, and the city key goes when its
                    // last shift does, so the index holds only open shifts.
                    if (_driverShift.EndDate.HasValue)
                    {
                        if (ListByCity.TryGetValue(s, out cityList))
                        {
                            cityList.Remove(_driverShift.Id);
                            if (cityList.Count == 0) ListByCity.Remove(s);
                        }
                    }
                    else
                    {
                        if (!ListByCity.TryGetValue(s, out cityList))
                        {
                            cityList = new SortedList<String, DriverShift>();
                            ListByCity.Add(s, cityList);
                        }
                        // Indexer assignment replaces the stored object when the same shift id
                        // comes again, whereas SortedList.Add would throw on a duplicate key.
                        cityList[_driverShiftAdd.Id] = _driverShiftAdd;
                    }
                }
            }
            return _driverShiftAdd;
        }

        public override void RemoveAll()
        {
            // The static indexes are cleared here, and then the base list.
            foreach (KeyValuePair<String, List<String>> l in ListByDriver)
            {
                // Each inner list is emptied as well, so any reference to one taken before the
                // reset is empty too.
                l.Value.Clear();
            }
            ListByDriver.Clear();

            foreach (KeyValuePair<String, List<String>> l in ListByCar)
            {
                l.Value.Clear();
            }
            ListByCar.Clear();

            // The city index is cleared under its lock, as in Add and Remove.
            lock (ListByCity)
            {
                foreach (KeyValuePair<String, SortedList<String, DriverShift>> l in ListByCity)
                {
                    l.Value.Clear();
                }
                ListByCity.Clear();
            }
            base.RemoveAll();
        }

        public override void Remove(String _id)
        {
            // The shift is found before base.Remove because its DriverId, CarId and IdCity are
            // needed to locate its index entries.
            DriverShift driverShift = this.Find(_id);
            if (driverShift != null)
            {
                List<String> l;
                // Empty ids are skipped, and a key is dropped once its last shift id is gone, so
                // the indexes keep no empty lists.
                if (driverShift.DriverId.Length > 0 && ListByDriver.TryGetValue(driverShift.DriverId, out l))
                {
                    if (l.Contains(driverShift.Id)) l.Remove(driverShift.Id);
                    if (l.Count == 0) ListByDriver.Remove(driverShift.DriverId);
                }
                if (driverShift.CarId.Length > 0 && ListByCar.TryGetValue(driverShift.CarId, out l))
                {
                    if (l.Contains(driverShift.Id)) l.Remove(driverShift.Id);
                    if (l.Count == 0) ListByCar.Remove(driverShift.CarId);
                }
                string s;
                if (!String.IsNullOrEmpty(s = driverShift.IdCity))
                {
                    lock (ListByCity)
                    {
                        SortedList<String, DriverShift> cityList;
                        if (ListByCity.TryGetValue(s, out cityList))
                        {
                            cityList.Remove(driverShift.Id);
                            if (cityList.Count == 0) ListByCity.Remove(s);
                        }
                    }
                }
            }
            // base.Remove runs even when the shift was not cached.
            base.Remove(_id);
        }

        /// <summary>
        /// Looks in the cache first. On a miss it logs a stack trace and fetches the shift
        /// synchronously through get_DriverShift, passing scn, and returns null if that fails. A
        /// null or empty id returns null without a request.
        /// </summary>
        public static DriverShift FindDriverShift(String _sDriverShiftId, long scn = 0)
        {
            if (String.IsNullOrEmpty(_sDriverShiftId)) return null;
            DriverShift ds = ListDriverShift.Get().Find(_sDriverShiftId);
            if (ds != null) return ds;
            Global.Logger.PrintStackTrace(5);
            return get_DriverShift(_sDriverShiftId, scn);
        }

        /// <summary>
        /// The open shift of the driver (the one without an end), null when the driver is off shift.
        /// </summary>
        public static DriverShift GetDriverShiftInfoByDriverId(string _sDriverId)
        {
            // Scans the whole list rather than ListByDriver and returns the first open match in
            // list order.
            return Get().FirstOrDefault(ds => ds.DriverId == _sDriverId && !ds.EndDate.HasValue);
        }

        /// <summary>
        /// Looks only in the cache and never contacts the server; result is null whenever false is
        /// returned.
        /// </summary>
        public static bool TryFindDriverShift(String driverShiftId, out DriverShift result)
        {
            result = null;
            if (String.IsNullOrEmpty(driverShiftId)) return false;
            result = ListDriverShift.Get().Find(driverShiftId);
            return result != null;
        }

        public static List<DriverShift> FindAll(String _idCity = null)
        {
            // Without a city, every open shift in the list is returned, including those of
            // unsupervised organizations. With a city, only the indexed open shifts of supervised
            // organizations are returned.
            if (String.IsNullOrEmpty(_idCity)) return new List<DriverShift>(from DriverShift _driverShift in Get() where !_driverShift.EndDate.HasValue select _driverShift);
            SortedList<String, DriverShift> cityList;
            // Returns a copy of the city's shifts, so changes to it do not touch the index; an
            // unknown city yields an empty list, not null.
            if (ListByCity.TryGetValue(_idCity, out cityList)) return new List<DriverShift>(cityList.Values);
            return new List<DriverShift>();
        }

        /// <summary>
        /// Falls back to a server fetch like FindDriverShift, but without logging a stack trace;
        /// returns null when both the cache and the fetch fail.
        /// </summary>
        public static String get_DriverIdByDriverShiftId(String _sDriverShiftId)
        {
            DriverShift shift = ListDriverShift.Get().Find(_sDriverShiftId);
            if (shift != null) return shift.DriverId;
            return get_DriverShift(_sDriverShiftId, 0)?.DriverId;
        }

        /// <summary>
        /// Returns an empty string rather than null when the driver has no open shift.
        /// </summary>
        public static String get_DriverShiftIdByDriverId(String _sDriverId)
        {
            DriverShift shift = get_DriverShiftInfoByDriverId(_sDriverId);
            if (shift != null) return shift.Id;
            return "";
        }

        /// <summary>
        /// Walks the driver index, skipping ids of closed shifts and ids no longer in the list, and
        /// returns the first open shift in insertion order. SortedList.TryGetValue throws
        /// ArgumentNullException for a null id.
        /// </summary>
        public static DriverShift get_DriverShiftInfoByDriverId(String _sDriverId)
        {
            List<String> l;

            if (ListByDriver.TryGetValue(_sDriverId, out l))
            {
                foreach (String s in l)
                {
                    DriverShift shift = ListDriverShift.Get().Find(s);
                    if (shift == null || shift.EndDate != null) continue;
                    return shift;
                }
            }
            return null;
        }

        /// <summary>
        /// Does the same walk over the car index.
        /// </summary>
        public static DriverShift get_DriverShiftInfoByCarId(String _sCarId)
        {
            List<String> l;

            if (ListByCar.TryGetValue(_sCarId, out l))
            {
                foreach (String s in l)
                {
                    DriverShift shift = ListDriverShift.Get().Find(s);
                    if (shift == null || shift.EndDate != null) continue;
                    return shift;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the server for one shift, sending the highest known SCN when there is one. It
        /// returns silently without the DRIVER_SHIFT_GET_LIST permission or an id, and checks only
        /// the error status of the result. As async void it cannot be awaited, so all exceptions
        /// are logged here instead of reaching the caller.
        /// </summary>
        public static async void Refresh(String _sDriverShiftId)
        {
            if (!Access.CheckAction(EnumDBAction.DRIVER_SHIFT_GET_LIST)) return;
            if (String.IsNullOrEmpty(_sDriverShiftId)) return;
            try
            {
                var getDriverShiftCommand = new PCGetDriverShift() { DriverShiftId = _sDriverShiftId };
                if (SCN != 0) getDriverShiftCommand.SCN = SCN;
                CommanderResult commanderResult = await getDriverShiftCommand.SendAsync();
                commanderResult.ThrowInternalExceptionIfNeeded();
            }
            catch (InternalException e)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, "_List_DriverShift::RefreshList:: " + Global.get_OracleErrorText(e) + " " + e.StackTrace);
            }
            catch (Exception e)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_DriverShift::RefreshList::" + e.Message + "::<Internal program error>");
                Global.Logger.MessageDebug(e.StackTrace);
            }
        }

        /// <summary>
        /// Takes the first DriverShift in a response list, stores it in stDriverShiftJSON and adds
        /// it to the list; input other than a List&lt;Object&gt; leaves stDriverShiftJSON null.
        /// </summary>
        private static void _json_GetDriverShift_Callback(object _obj)
        {
            try
            {
                stDriverShiftJSON = null;
                if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;
                List<Object> l = (List<Object>)_obj;
                foreach (object o in l)
                {
                    if (o == null || o.GetType() != typeof(DriverShift)) continue;
                    stDriverShiftJSON = (DriverShift)o;
                    if (stDriverShiftJSON != null) Get().Add(stDriverShiftJSON);
                    break;
                }
            }
            catch (Exception e)
            {
                cyvadex.core.Utils.Global.Logger.MessageException(cyvadex.core.Enums.EnumLogType.Warn, e);
            }
            finally
            {
                // Set in finally so that a thread waiting on the event is released even when
                // parsing or Add throws.
                _getDriverShiftAutoResetEvent.Set();
            }
            return;
        }

        /// <summary>
        /// Ends every shift through a synchronous command. A nonzero result becomes an
        /// InternalException with the sign flipped. Success and failure are both logged, never
        /// thrown.
        /// </summary>
        public static void end_AllDriverShift()
        {
            try
            {
                JsonCommandResult _jsonResult;
                PCEndAllDriverShift endDrivershift = new PCEndAllDriverShift();
                int iResult = Global.Commander.action(endDrivershift, true, out _jsonResult);
                if (iResult != 0) throw new InternalException(-iResult, _jsonResult);
                Utils.Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_SHIFT_END_ALL_COMPLETE);

            }
            catch (InternalException ie)
            {
                Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_SHIFT_END_ALL_ERROR + " " + Global.get_OracleErrorText(ie));
            }
            catch (Exception e)
            {
                Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_SHIFT_END_ALL_ERROR + " " + e.Message);
            }
        }


        /// <summary>
        /// Keeps the last int in the response in iEndDriverShiftResult and passes over DriverShift
        /// entries; a null element ends the scan at once.
        /// </summary>
        private static void _json_PCEndDriverShift_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;
            List<Object> l = (List<Object>)_obj;
            foreach (object o in l)
            {
                if (o == null) return;
                if (o is int) { iEndDriverShiftResult = (int)o; continue; }
                if (o is DriverShift)
                {
                    continue;
                }
            }
            return;
        }

        /// <summary>
        /// Sends PCEndDriverShift and logs the outcome with the driver's callsign and car. The
        /// return value depends only on the callback's int: true when the callback stored anything
        /// nonzero, whatever the action result.
        /// </summary>
        public static bool end_DriverShift(String _sDriverShiftId, bool _bForce)
        {
            // Looked up before sending so that the log can name the driver and car.
            DriverShift driverShift = ListDriverShift.Get().Find(_sDriverShiftId);

            PCEndDriverShift endDrivershift = new PCEndDriverShift()
            {
                DriverShiftId = _sDriverShiftId,
                Force = _bForce
            };
            iEndDriverShiftResult = 0;
            JsonCommandResult _jsonResult;
            int iResult = Global.Commander.action(endDrivershift, true, new delegate_JSON_ActionResult(_json_PCEndDriverShift_CallBack), out _jsonResult);
            // A callback value of 1 becomes 20141; otherwise the negated action result is used.
            // Example: the action returns -20140 and the callback stored 0, so iEndDSResult is
            // 20140 and that case's error message is logged. A result of 0 with no 1 from the
            // callback logs success.
            int iEndDSResult = (iEndDriverShiftResult == 1) ? 20141 : -iResult;

            bool result = iEndDriverShiftResult != 0;

            // Only a forced end that succeeded resets the SCN, and it does so on the cached object
            // fetched again.
            if (_bForce && iEndDSResult == 0)
            {
                driverShift = ListDriverShift.Get().Find(_sDriverShiftId);
                if (driverShift != null)
                    driverShift.SCN = 0;
            }

            if (iEndDSResult == 0)
            {
                Car car = null;
                if (driverShift != null)
                    car = ListCar.Get().Find(driverShift.CarId);
                // If the driver is missing from the staff list, Find returns null and the callsign
                // is left empty.
                Utils.Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " + ((driverShift == null) ? "" : ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName) + " " + CommonStrings.DRIVER_SHIFT_END_COMPLETE + " (" + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + ")");
            }
            else
            {
                EnumLogType logType = EnumLogType.Error;
                string sMessage = CommonStrings.DRIVER_CALLSIGN + " - " + ((driverShift == null) ? "" : ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName) + " ";
                // Each listed code picks its own message. 20141 is logged at Info rather than
                // Error, and any other code is logged with its number in brackets.
                switch (iEndDSResult)
                {
                    case 20001:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_1 + ": ";
                        sMessage += ErrorList.Error_20001;
                        break;
                    case 20007:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_1 + ": ";
                        sMessage += ErrorList.Error_20007;
                        break;
                    case 20139:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_1 + ": ";
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_6;
                        break;
                    case 20140:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_1 + ": ";
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_2;
                        break;
                    case 20141:
                        logType = EnumLogType.Info;
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_7 + ": ";
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_5;
                        break;
                    case 20181:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_4;
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_3;
                        break;
                    default:
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_1 + ": ";
                        sMessage += CommonStrings.DRIVER_SHIFT_END_ERROR_8 + " (" + iEndDSResult + ")";
                        break;
                }
                Utils.Global.Logger.SetLastAction(logType, sMessage);
            }
            return result;
        }

        /// <summary>
        /// Stores the first string in the response into sDriverShiftId and ignores the rest.
        /// </summary>
        private static void _json_PCBeginDriverShift_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;
            List<Object> l = (List<Object>)_obj;
            foreach (object o in l)
            {
                if (o == null || o.GetType() != typeof(String)) continue;
                sDriverShiftId = (String)o;
                break;
            }
            return;
        }

        /// <summary>
        /// Begins a new shift for the same driver and car as a cached shift. It returns whatever id
        /// the begin callback stored, or an empty string when the callback never stored one. Errors
        /// are logged, not rethrown. A shift missing from the cache fails before any request, and
        /// because driverShift is still null then, nothing is logged.
        /// </summary>
        public static String undo_DriverShift(String _sDriverShiftId, bool _bForce)
        {
            // Cleared first because the static field would otherwise still hold the id from an
            // earlier call.
            sDriverShiftId = "";
            DriverShift driverShift = null;
            try
            {
                driverShift = ListDriverShift.Get().Find(_sDriverShiftId);
                if (driverShift == null) throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_4 + " (" + _sDriverShiftId + ")");
                PCBeginDriverShift driverShiftCommad = new PCBeginDriverShift()
                {
                    DriverId = driverShift.DriverId,
                    CarId = driverShift.CarId
                };
                if (_bForce) driverShiftCommad.Force = true;
                JsonCommandResult _jsonResult;
                int iResult = Utils.Global.Commander.action(driverShiftCommad, true, new delegate_JSON_ActionResult(_json_PCBeginDriverShift_CallBack), out _jsonResult);
                if (iResult != 0) throw new InternalException(-iResult, _jsonResult);
                Car car = ListCar.Get().Find(driverShift.CarId);
                Utils.Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - "
                    + ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName + " ("
                    + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): "
                    +  CommonStrings.DRIVER_SHIFT_UNDO);

            }
            catch (InternalException ie)
            {
                if (driverShift != null)
                {
                    Car car = ListCar.Get().Find(driverShift.CarId);
                    Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName + " (" + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " + Global.get_OracleErrorText(ie));
                }
            }
            catch (Exception e)
            {
                if (driverShift != null)
                {
                    Car car = ListCar.Get().Find(driverShift.CarId);
                    Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName + " (" + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " + e.Message);
                }
            }
            return sDriverShiftId;
        }

        /// <summary>
        /// Fetches one shift synchronously for the finders. It returns the first element of the
        /// result only if that element is a DriverShift, and null otherwise. Failures are logged
        /// rather than thrown, and an scn of 0 sends no SCN.
        /// </summary>
        private static DriverShift get_DriverShift(string _sDriverShiftId, long _scn)
        {
            DriverShift driverShift = null;
            try
            {
                PCGetDriverShift driverShiftCommand = new PCGetDriverShift()
                {
                    DriverShiftId = _sDriverShiftId
                };
                if (_scn != 0)
                    driverShiftCommand.SCN = _scn;
                CommanderResult commanderResult = driverShiftCommand.Send();
                commanderResult.ThrowInternalExceptionIfNeeded();
                driverShift = commanderResult.ObjectAsList?.FirstOrDefault() as DriverShift;
            }
            catch (InternalException e)
            {
                Utils.Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_DriverShift::get_DriverShift::<" + cyvadex.core.Utils.Global.get_OracleErrorText(e) + ">");
            }
            catch (Exception e)
            {
                Utils.Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_DriverShift::get_DriverShift::<" + e.Message + ">");
            }
            return driverShift;
        }

        /// <summary>
        /// Sets a staff status on a cached shift; every failure, including a shift missing from the
        /// cache, is logged and swallowed. The error log takes the callsign from
        /// driverShift.Driver, while the success log looks the driver up in ListStaff.
        /// </summary>
        public static void set_DriverShiftStatus(string _sDriverShiftId, string _sStaffStatusId)
        {
            DriverShift driverShift = null;
            try
            {
                driverShift = ListDriverShift.Get().Find(_sDriverShiftId);
                if (driverShift == null) throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_4 + " (" + _sDriverShiftId + ")");
                PCSetDriverShiftStatus driverShiftStatusCommand = new PCSetDriverShiftStatus()
                {
                    DriverShiftId = _sDriverShiftId,
                    StaffStatusId = _sStaffStatusId
                };
                JsonCommandResult _jsonResult;
                int iResult = Utils.Global.Commander.action(driverShiftStatusCommand, true, out _jsonResult);
                if (iResult != 0) throw new InternalException(-iResult, _jsonResult);
                Car car = ListCar.Get().Find(driverShift.CarId);
                Utils.Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - "
                    + ListStaff.Get().Find(driverShift.DriverId)?.prpCallsignName + " ("
                    + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " 
                    + CommonStrings.DRIVER_SHIFT_SET_COMPLETED + " (" + ListStaffStatus.Find(_sStaffStatusId) + ").");
            }
            catch (InternalException ie)
            {
                Car car = (driverShift == null) ? null : ListCar.Get().Find(driverShift.CarId);
                Staff staff = (driverShift == null) ? null : driverShift.Driver;
                Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + ((staff == null) ? "" : staff.prpCallsignName) + " (" + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " + Global.get_OracleErrorText(ie));
            }
            catch (Exception e)
            {
                Car car = (driverShift == null) ? null : ListCar.Get().Find(driverShift.CarId);
                Staff staff = (driverShift == null) ? null : driverShift.Driver;
                Utils.Global.Logger.SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + ((staff == null) ? "" : staff.prpCallsignName) + " (" + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " + e.Message);
            }
        }

        /// <summary>
        /// Unlike set_DriverShiftStatus, it throws to the caller when the shift is not cached or
        /// the command fails, and it logs only on success.
        /// </summary>
        public static void unset_DriverShiftStatus(string _sDriverShiftId)
        {
            DriverShift driverShift = ListDriverShift.Get().Find(_sDriverShiftId);
            if (driverShift == null) throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_4 + " (" + _sDriverShiftId + ")");
            PCUnsetDriverShiftStatus unsetDriverShiftStatusCommand = new PCUnsetDriverShiftStatus()
            {
                DriverShiftId = _sDriverShiftId
            };
            JsonCommandResult _jsonResult;
            int iResult = Utils.Global.Commander.action(unsetDriverShiftStatusCommand, true, out _jsonResult);
            if (iResult != 0) throw new InternalException(- iResult, _jsonResult);
            Car car = ListCar.Get().Find(driverShift.CarId);
            Staff driver = driverShift.Driver;
            Utils.Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - "
                + ((driver == null) ? "" : driver.prpCallsignName) + " ("
                + CommonStrings.CAR + " - " + ((car == null) ? "" : car.RegnumFrendly) + "): " 
                + CommonStrings.DRIVER_SHIFT_UNSET_COMPLETED + ".");
        }

        /// <summary>
        /// Empties the list and every index, then requests the driver shift reference. The list
        /// stays empty until shifts are added again, and a nonzero status code is reported as a
        /// connection error.
        /// </summary>
        public void Subscribe()
        {
            Get().RemoveAll();
            PCGetReference refCommand = new PCGetReference(JsonReferenceType.DriverShift);
            CommanderResult commanderResult = refCommand.Send();
            if (commanderResult.ResultStatusCode != 0) throw new Exception(CommonStrings.ERROR_CONNECTION);
        }
    }
}
