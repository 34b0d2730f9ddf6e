/*
 * Connects the screens to a JSON command service and runs a background refresh scheduler.
 * DSRouteFinder turns map route points into a distance command that asks for the route. It sends
 * the command through Global.Commander.action and reads the answer from a callback into a field,
 * then turns it into map points. _T_ORACLE_CON is a static holder whose static constructor starts
 * one worker thread; that thread keeps listObj sorted by next refresh time, calls _Refresh on the
 * earliest due entry, reschedules it by its period and otherwise waits on aeQuery. Subscribe and
 * ObjectRefreshNow add or advance entries under a lock on listObj and signal aeQuery, and
 * ShedullerStop ends the loop. The time zone name and dispatcher flag are cached after their first
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;

using cyvadex.core.Utils;

using CYVADEX.Forms;

namespace CYVADEX.Core
{
    /// <summary>
    /// Answers the dispatcher map's route requests by asking the command service for a distance
    /// with the route included. FindRoute reads jsonPCRoute straight after action returns, so a
    /// route is only seen if the callback has filled the field by then, and calls on one instance
    /// must not overlap because they share that field.
    /// </summary>
    public class DSRouteFinder : CYVADEX_MAP_Dispatcher.IRouteFinder
    {
        #region DSRouteFinder handlers

        /// <summary>
        /// Route handed over by _json_PCGetDistance_CallBack; null when the last answer held no
        /// PCRoute.
        /// </summary>
        cyvadex.core.Commands.PCRoute jsonPCRoute;

        /// <summary>
        /// Returns the route as map points, or an empty list when the command fails, throws or
        /// returns no PCRoute. Failures inside the request are logged rather than passed to the
        /// caller.
        /// </summary>
        public List<NewMapViewer.Abstract.GeoPoint> FindRoute(List<CYVADEX_MAP_Dispatcher.RoutePoint> transitPoints, string cityId)
        {
            try
            {
                List<cyvadex.core.Data.GeoCoordinate>   coords = new List<cyvadex.core.Data.GeoCoordinate>();

                foreach (CYVADEX_MAP_Dispatcher.RoutePoint pnt in transitPoints)
                {
                    // Each transit point keeps its azimuth as well as its position; Lng goes to
                    // Longitude and Lat to Latitude.
                    coords.Add(new cyvadex.core.Data.GeoCoordinate { Longitude = pnt.Location.Lng, Latitude = pnt.Location.Lat, Azimuth = pnt.Azimuth });
                }

                cyvadex.core.Commands.PCGetDistance pcGetDistance = new cyvadex.core.Commands.PCGetDistance();
                pcGetDistance.CityId = cityId;
                pcGetDistance.Coords = coords.ToArray();
                // Requests the route itself along with the distance; the callback looks for it as
                // a PCRoute in the result list.
                pcGetDistance.NeedRoute = 1;

                cyvadex.core.Data.JsonCommandResult jcrResult;
                // An earlier call's route is dropped: a request that fails never reaches the callback.
                jsonPCRoute = null;
                // A non-zero return is a failure, and jcrResult then carries the command name,
                // error and stack used in the log text below.
                int iRet = cyvadex.core.Utils.Global.Commander.action(pcGetDistance, true,
                                                                  new delegate_JSON_ActionResult(_json_PCGetDistance_CallBack),
                                                                  out jcrResult);

                // A zero return with no PCRoute is not logged and ends in an empty list.
                if (iRet == 0 && jsonPCRoute != null)
                {
                    Console.WriteLine("DSRouteFinder dist. " + jsonPCRoute.Length + " points " + jsonPCRoute.Coords.Length);
                }
                else if (iRet != 0)
                {
                    string sMessageError = string.Format("DSRouteFinder::FindRoute \nCommand:     \"{0}\" \nErr:         {1}\nSended json: {2}\nErrStack:    {3}",
                                                          jcrResult.CommandName, jcrResult.Error, pcGetDistance.Serialize(), jcrResult.ErrStack + "=============================================================");
                    cyvadex.core.Utils.Global.Logger.MessageError(sMessageError);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged locally and also reported to the remote server with the
                // same tag.
                string serror = "<dbclass,gps::FindRoute> " + ex.Message;
                cyvadex.core.Utils.Global.Logger.MessageError(serror);
                cyvadex.core.Utils.Global.Logger.MessageExceptionToRemoteServer(ex, "<dbclass,gps::FindRoute> ");
            }

            List<NewMapViewer.Abstract.GeoPoint> gpList = new List<NewMapViewer.Abstract.GeoPoint>();

            if (jsonPCRoute != null)
            {
                foreach (cyvadex.core.Data.GeoCoordinate coord in jsonPCRoute.Coords)
                {
                    // GeoPoint is built latitude first, then longitude.
                    gpList.Add(new NewMapViewer.Abstract.GeoPoint(coord.Latitude, coord.Longitude));
                }
            }

            return gpList;
        }

        /// <summary>
        /// Clears the stored route, then keeps the first element of a List&lt;object&gt; whose
        /// exact type is PCRoute; any other payload leaves it null. The test compares GetType for
        /// equality, so subclasses of PCRoute are skipped.
        /// </summary>
        private void _json_PCGetDistance_CallBack(object _obj)
        {
            jsonPCRoute = null;
            if (_obj == null || (_obj.GetType() != typeof(List<object>)))
            {
                return;
            }

            foreach (object obj in ((List<object>)_obj))
            {
                if (obj == null || (obj.GetType() != typeof(cyvadex.core.Commands.PCRoute)))
                {
                    continue;
                }

                jsonPCRoute = (cyvadex.core.Commands.PCRoute)obj;
                break;
            }
        }// _json_PCGetDistance_CallBack

        public DSRouteFinder()
        {
        }
        #endregion
    }// DSRouteFinder

    /// <summary>
    /// One scheduler entry: the object to refresh, its kind, its period, the next due time the
    /// worker sorts by, and a force flag that lets it run before the main form is initialized.
    /// </summary>
    public class _ST_RefreshObject
    {
        public object obj;
        public _ET_RefreshObjectType type;
        /// <summary>
        /// Expressed in Clock.DBDateTime time, as are all due checks in the worker.
        /// </summary>
        public DateTime dtNextRefresh;
        public TimeSpan period;
        public AutoResetEvent Event;

        public object Result;

        public bool bForceRefresh;
    }

    public class _T_ORACLE_CON
    {
        #region Delegates & Events
        #endregion Delegates & Events

        #region Variables

        /// <summary>
        /// Session credentials held as static strings for the whole process.
        /// </summary>
        public static string sLogin = "";
        public static string sPassword = "";
        public static string sSalt = "";
        public static string sPasswordHash = "";

        /// <summary>
        /// Null means not yet fetched. A failed command sets it to empty, so the lookup is not
        /// retried; a successful call that returns no string leaves it null and the next read asks
        /// again.
        /// </summary>
        private static string sDBTimeZoneName = null;
        /// <summary>
        /// Filled from the role list on the first read of UserIsDispatcher and kept from then on.
        /// </summary>
        private static bool? bUserIsDipatcher  = null;

        /// <summary>
        /// Scheduler entries shared between callers and the worker thread; adding, sorting and
        /// rescheduling happen under lock(listObj).
        /// </summary>
        private static List<_ST_RefreshObject> listObj = new List<_ST_RefreshObject>();
        /// <summary>
        /// Shortest subscribed period, starting at 5 seconds; the worker waits at most half of it
        /// between checks. Example: subscribing 10 s and then 4 s leaves 4 s, so each wait lasts up
        /// to 2000 ms.
        /// </summary>
        private static TimeSpan tsPeriod = new TimeSpan(0, 0, 5);
        /// <summary>
        /// The single worker, created here and started by the static constructor through
        /// ShedullerStart.
        /// </summary>
        private static Thread thHandler = new Thread(thread_Handler);
        /// <summary>
        /// Signalled by Subscribe and ObjectRefreshNow to wake the worker before its wait times
        /// out.
        /// </summary>
        private static System.Threading.AutoResetEvent aeQuery = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Read by the worker at the top of each pass and again before it waits; set by
        /// ShedullerStop.
        /// </summary>
        private static bool bStopNow = false;

        public static bool bLocked = false;

        /// <summary>
        /// When this is an FMain, the worker holds non-forced refreshes until the form reports
        /// Initialized.
        /// </summary>
        public static System.Windows.Forms.Form parent = null;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Takes the first element of exact type string as the time zone name; any other payload
        /// leaves the cache as it was.
        /// </summary>
        private static void _json_PCGetDBTimeZone_Callback(object _obj)
        {
            if (_obj == null || (_obj.GetType() != typeof(List<object>)))
            {
                return;
            }

            foreach (object obj in ((List<object>)_obj))
            {
                if (obj == null || (obj.GetType() != typeof(string)))
                {
                    continue;
                }
                sDBTimeZoneName = (string)obj;
                break;
            }
        }

        /// <summary>
        /// Fetches the name once and caches it; returns empty rather than null, including after a
        /// failed command.
        /// </summary>
        public static string  DBTimeZoneName
        {
            get
            {
                if (sDBTimeZoneName == null)
                {
                    PCGetDBTimeZone pcGetDbTimeZone = new PCGetDBTimeZone();
                    cyvadex.core.Data.JsonCommandResult jcrResult;
                    int   _int = cyvadex.core.Utils.Global.Commander.action(pcGetDbTimeZone, true,
                                                                        new delegate_JSON_ActionResult(_json_PCGetDBTimeZone_Callback),
                                                                        out jcrResult);

                    if (_int != 0)
                    {
                        sDBTimeZoneName = "";
                    }
                }

                return sDBTimeZoneName ?? "";
            }
        }

        /// <summary>
        /// Looked up for the current RoleId on the first read and cached for the life of the
        /// process; ClearSettings does not reset it.
        /// </summary>
        public static bool?  UserIsDispatcher
        {
            get
            {
                if (bUserIsDipatcher == null)
                {
                    UserRole listRole = ListRole.Find(RoleId);
                    bUserIsDipatcher = listRole.prpIsDispatcher;
                }

                return bUserIsDipatcher;
            }
        }

        /// <summary>
        /// True when the current office's organization id or city id equals one of the listed
        /// values; the ids are compared as exact strings.
        /// </summary>
        public static bool TakeOrderAllowChangeCityAndPhone
        {
            get
            {
                string sOfficeOrgId = ListOffice.CurrentOffice.OrganizationId;
                string sOfficeCityId = ListOffice.CurrentOffice.CityId;
                return sOfficeOrgId == "75306163" ||
                       sOfficeCityId == "38000005" ||
                       sOfficeCityId == "38000003" ||
                       sOfficeCityId == "38000008" ||
                       sOfficeCityId == "38000009" ||
                       sOfficeCityId == "38000010" ||
                       sOfficeOrgId == "206636978";
            }
        }

        public static string RoleId
        {
            get
            {
                return Global.RoleId;
            }
        }
        #endregion Properties

        #region Dispathcer

        // CONSTRUCTOR
        static _T_ORACLE_CON()
        {
            // The worker's culture is set before it starts, so the first use of any static member
            // of this class launches the background thread with that culture.
            cyvadex.core.Utils.CultureManager.SetThreadCulture(thHandler);
            ShedullerStart();
        }

        public static void  Close()
        {
        }

        /// <summary>
        /// Only the user id is cleared; the cached time zone, dispatcher flag and subscriptions
        /// stay.
        /// </summary>
        public static void ClearSettings()
        {
            Global.UserId = null;
        }

        #endregion Dispathcer

        #region timerReconnect Members

        private static System.Timers.Timer timerReconnect = new System.Timers.Timer();

        /// <summary>
        /// Starts a repeating timer with iWaitTime in milliseconds and runs the handler once at
        /// once instead of waiting a full interval. Each call attaches another Elapsed handler to
        /// the same timer.
        /// </summary>
        private static void StartReconnect(int iWaitTime)
        {
            Debug(1, "StartReconnect timer = " + timerReconnect.GetHashCode());
            timerReconnect.Interval = iWaitTime;
            timerReconnect.Elapsed += new System.Timers.ElapsedEventHandler(timerReconnect_Elapsed);
            timerReconnect.AutoReset = true;
            timerReconnect.Start();
            //first call
            timerReconnect_Elapsed(timerReconnect, null);
        }

        private static void timerReconnect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        #endregion timerReconnect Members

        #region timerCheckSubscribeThread Members

        private static System.Timers.Timer timerCheckSubscribeThread = new System.Timers.Timer();

        /// <summary>
        /// Starts the repeating 100-second timer once; a call while it is enabled returns early, so
        /// the handler is not attached twice.
        /// </summary>
        private static void StartCheckSubscribeThread()
        {
            if (timerCheckSubscribeThread.Enabled == true)
            {
                return;
            }
            timerCheckSubscribeThread.Interval = 100 * 1000;
            timerCheckSubscribeThread.Elapsed += new System.Timers.ElapsedEventHandler(timerCheckSubscribeThread_Elapsed);
            timerCheckSubscribeThread.AutoReset = true;
            timerCheckSubscribeThread.Start();
        }

        private static void timerCheckSubscribeThread_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        #endregion timerCheckSubscribeThread Members

        /// <summary>
        /// Starts the worker unless it is already running or waiting, then the subscribe-check
        /// timer. An exception from Start is rethrown only if the thread still reports neither
        /// state afterwards.
        /// </summary>
        public static void ShedullerStart()
        {
            string sTemp = thHandler.ThreadState.ToString();

            try
            {
                if (thHandler.ThreadState != System.Threading.ThreadState.Running &&
                    thHandler.ThreadState != System.Threading.ThreadState.WaitSleepJoin)
                {
                    thHandler.Start();
                }

                StartCheckSubscribeThread();
            }
            catch (Exception ex)
            {
                if (thHandler.ThreadState != System.Threading.ThreadState.Running &&
                    thHandler.ThreadState != System.Threading.ThreadState.WaitSleepJoin)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// конец процесса обновления. 
        /// необходимо вызвать перед закрытием программы для 
        /// юерректного завершения работы.
        /// </summary>
        public static void ShedullerStop()
        {
            Debug(1, "_T_ORACLE_CON::ShedullerStop()");

            // The worker sees the flag on its next check; the one-second sleep gives it time to
            // notice before the timers are disposed. Timers are set to null after disposal, so a
            // second call skips them.
            bStopNow = true;
            aeQuery.Reset();

            System.Threading.Thread.Sleep(1000);

            if (timerCheckSubscribeThread != null)
            {
                timerCheckSubscribeThread.Stop();
                timerCheckSubscribeThread.Dispose();
                timerCheckSubscribeThread = null;
            }

            if (timerReconnect != null)
            {
                timerReconnect.Stop();
                timerReconnect.Dispose();
                timerReconnect = null;
            }
        }

        /// <summary>
        /// Subscribes with force on, so the entry is due on the worker's next pass.
        /// </summary>
        public static void Subscribe(object _obj, System.TimeSpan _period)
        {
            Subscribe(_obj, _period, true);
        }

        // force - true - вызов происходит по приоритету, иначе в зависимости от времени
        public static void Subscribe(object _obj, System.TimeSpan _period, bool _bForce)
        {
            // A boxed _ET_RefreshObjectType is stored as both type and obj; anything else becomes
            // an Object entry. Only Object entries are refreshed by the worker, the others are
            // just rescheduled.
            _ST_RefreshObject stData = new _ST_RefreshObject();

            if (_obj != null && _obj.GetType() == typeof(_ET_RefreshObjectType))
            {
                stData.type = (_ET_RefreshObjectType)_obj;
                stData.obj = _obj;
            }
            else
            {
                stData.type = _ET_RefreshObjectType.Object;
                stData.obj = _obj;
            }
            stData.period = _period;
            // Forced entries are backdated one hour so they sort first and are due at once; others
            // first fall due one period from now. Example: at 12:00 with a 30 s period, non-forced
            // gives 12:00:30, forced gives 11:00.
            if (_bForce == true)
                //導致訂閱裡的指定項目會馬上刷新
                stData.dtNextRefresh = (Clock.DBDateTime).Subtract(new TimeSpan(1, 0, 0));
            else
                stData.dtNextRefresh = (Clock.DBDateTime) + stData.period;
            stData.bForceRefresh = _bForce;
            // The first subscription sets tsPeriod outright; later ones can only shorten it, and
            // nothing here lengthens it again.
            if (listObj.Count == 0)
            {
                tsPeriod = _period;
            }
            else if (tsPeriod > _period)
            {
                tsPeriod = _period;
            }
            // The list is held while it changes: thread_Handler sorts it under the same lock.
            lock (listObj)
            {
                listObj.Add(stData);
                listObj.Sort(Sort_RefreshObjects);
            }
            // the handler may be waiting out a longer period: it looks again now
            aeQuery.Set();
        }

        public static void ObjectRefreshNow(object _obj)
        {
            // A copy is walked, with the list held: aeQuery wakes thread_Handler, which sorts
            // listObj by the times set here under the same lock.
            lock (listObj)
            {
                // Matches by reference, so every subscription of that object is forced. Backdating
                // 23 hours puts them ahead of entries forced by Subscribe, which go back only one
                // hour; an object with no entry leaves the worker unsignalled.
                foreach (_ST_RefreshObject rofData in listObj.ToArray())
                {
                    if (rofData.obj == _obj)
                    {
                        rofData.dtNextRefresh = ((Clock.DBDateTime).Subtract(new TimeSpan(23, 0, 0)));
                        rofData.bForceRefresh = true;
                        aeQuery.Set();
                    }

                }
            }
        }

        /// <summary>
        /// Orders by due time, earliest first; entries with equal times have no fixed order between
        /// them, as List.Sort is not stable.
        /// </summary>
        static int Sort_RefreshObjects(_ST_RefreshObject _obj1, _ST_RefreshObject _obj2)
        {
            return _obj1.dtNextRefresh.Ticks.CompareTo(_obj2.dtNextRefresh.Ticks);
        }

        public static void SubscribeLog()
        {
            lock (listObj)
            {
                // Sorts and dumps every entry's due time and period at debug level 0 while holding
                // the lock, so the list cannot change during the dump.
                listObj.Sort(Sort_RefreshObjects);

                for (int i = 0; i < listObj.Count; i++)
                {
                    cyvadex.core.Utils.Global.Logger.MessageDebug(0, "SubscribeList[" + i + "] <" + listObj[i].obj +
                                              "> dtNextRefresh=" + listObj[i].dtNextRefresh.ToLongTimeString() + " period=" + listObj[i].period);
                }
            }
        }

        // 已更新時間先後排序
        private static void thread_Handler()
        {
            thHandler.Name = "_T_ORACLE_CON::thread_Handler";

            // Starts at zero; after each dispatch it holds how long that dispatch took.
            TimeSpan tsDelay = new TimeSpan();

            while (true)
            {
                try
                {
                    if (bStopNow == true || listObj == null)
                    {
                        break;
                    }

                    // The head entry is taken with the list held; a subscription made while it is
                    // refreshed may sort another entry to the head.
                    _ST_RefreshObject head;
                    lock (listObj)
                    {
                        listObj.Sort(Sort_RefreshObjects);
                        head = listObj.Count > 0 ? listObj[0] : null;
                    }
                    FMain frm = parent != null && parent.GetType() == typeof(FMain) ? (FMain)parent : null;

                    // An entry is due when its time is at or before now minus tsDelay. Example:
                    // with tsDelay 2 s at 12:00:10, an entry due at 12:00:08 runs and one due at
                    // 12:00:09 waits.
                    if (head != null && head.dtNextRefresh <= (Clock.DBDateTime).Subtract(tsDelay))
                    {
                        //如果winform初始化完了 或者 是立即执行
                        //1.winform 緩存
                        //2.立即执行

                        bool bDoInvoke = frm == null;
                        // With no FMain parent every due entry runs; with one, it runs only when
                        // forced or once the form is Initialized. An entry held back falls through
                        // to the wait and is checked again after the timeout or a signal.
                        if (frm != null)
                        {
                            //立即执行
                            if (head.bForceRefresh == true)
                                bDoInvoke = true;
                            //winform 緩存
                            if (frm.Initialized == true)
                                bDoInvoke = true;
                        }

                        if (bDoInvoke == true)
                        {
                            DateTime dtTemp = (Clock.DBDateTime);

                            if (head.type == _ET_RefreshObjectType.Object)
                            {
                                delegate_RefreshObject delegate_invoker = new delegate_RefreshObject(invoke_Refresh_Object);
                                // The refresh runs on a pool thread but EndInvoke blocks until it
                                // ends, so refreshes stay one at a time. An exception from
                                // _Refresh is rethrown by EndInvoke into the catch blocks below,
                                // and the entry keeps its old due time, so it is retried on the
                                // next pass.
                                IAsyncResult iar = delegate_invoker.BeginInvoke(head.obj, null, null);
                                System.Threading.Thread.Sleep(0);
                                delegate_invoker.EndInvoke(iar);

                                // The period is measured from after the refresh and pulled back by
                                // the last dispatch's delay, so slow refreshes do not push the
                                // schedule later and later.
                                lock (listObj)
                                {
                                    head.dtNextRefresh = (Clock.DBDateTime + head.period).Subtract(tsDelay);
                                    head.bForceRefresh = false;
                                }
                            }

                            // tsDelay is the time this dispatch took; the next due check and this
                            // entry's next-refresh time are shifted earlier by it.
                            tsDelay = (Clock.DBDateTime - dtTemp);

                            // Sets the due time again with the new tsDelay, overriding the
                            // assignment above, and also reschedules non-Object entries. Example:
                            // a 30 s period and a refresh that took 2 s ending at 12:00:02 give
                            // 12:00:32 minus 2 s, that is 12:00:30.
                            lock (listObj)
                                head.dtNextRefresh = (Clock.DBDateTime + head.period).Subtract(tsDelay);

                            Debug(2, ":thread_Handler::<" + head.obj + "> tsDelay=" + tsDelay.ToString() +
                                       " dtNextRefresh=" + head.dtNextRefresh.ToLongTimeString() +
                                  " dtNextRefreshRly=" + head.dtNextRefresh.Add(tsDelay).ToLongTimeString());
                            // Skips the wait so the next due entry is checked at once.
                            continue;
                        }//if (frm == null || frm.Initialized ||head.bForceRefresh == true)
                    }//if (head != null && head.dtNextRefresh <= (DBDateTime).Subtract(tsDelay) )


                    Debug(2, "_T_ORACLE_CON::thread_Handler::<aeQuery.WaitOne> " + listObj.Count +
                                       (head != null ? (" " + head.dtNextRefresh.ToString()) : "") +
                                        " " + (Clock.DBDateTime) +
                                        (frm == null ? "" : (" " + frm.IsSleep + " " + frm.Mode + " " + frm.WindowState))
                    );

                    if (bStopNow == true)
                    {
                        break;
                    }

                    // Times out after half of tsPeriod; with the starting 5 s period that is 2500
                    // ms.
                    aeQuery.WaitOne(Convert.ToInt32(tsPeriod.TotalMilliseconds / 2), false);
                }
                catch (cyvadex.core.Data.InternalException ex)
                {
                    // Errors are logged and the loop carries on; InternalException gets its own
                    // ORA tag.
                    Global.Logger.MessageError("_T_ORACLE_CON::thread_Handler::ORA<" + ex.Message + ">");
                }
                catch (Exception ex)
                {
                    Global.Logger.MessageError("_T_ORACLE_CON::thread_Handler::System<" + ex.Message + ">");
                }
            }

        }// _T_ORACLE_CON::thread_Handler

        /// <summary>
        /// Ends an asynchronous delegate_RefreshObject call from its callback, taking the delegate
        /// from the AsyncResult.
        /// </summary>
        private static void CallbackMethod(IAsyncResult ar)
        {
            System.Runtime.Remoting.Messaging.AsyncResult asyncResult = ((System.Runtime.Remoting.Messaging.AsyncResult)ar);
            System.Delegate caller = (System.Delegate)asyncResult.AsyncDelegate;
            ((delegate_RefreshObject)caller).EndInvoke(ar);
        }

        /// <summary>
        /// Object entries must implement IRefreshObject; any other object throws
        /// InvalidCastException, which reaches the worker's catch through EndInvoke.
        /// </summary>
        private static void invoke_Refresh_Object(object _obj)
        {
            ((IRefreshObject)_obj)._Refresh();
        }

        private static void Debug(int _iDebugLevel, string _sText)
        {
            // Prefixes every message with the class name before passing the level to the logger.
            Global.Logger.MessageDebug(_iDebugLevel, "class _T_ORACLE_CON:" + _sText);
        }

        /// <summary>
        /// Filled by the callback; get_staff_name clears it before each request.
        /// </summary>
        private static string sStaffName = "";
        private static void _json_PCGetStaffName_Callback(object _obj)
        {
            if (_obj == null || (_obj.GetType() != typeof(List<object>)))
            {
                return;
            }

            foreach (object obj in ((List<object>)_obj))
            {
                if (obj == null || (obj.GetType() != typeof(string)))
                {
                    continue;
                }
                sStaffName = (string)obj;
                break;
            }
        }

        /// <summary>
        /// Asks the service on every call, with no caching. A failed command becomes an
        /// InternalException with the negated code; it and any other error are logged at level 1
        /// and end in an empty string, as does an answer with no string.
        /// </summary>
        public  static string   get_staff_name()
        {
            try
            {
                sStaffName = "";
                _JSON_PCGetStaffName _pcGetStaffName = new _JSON_PCGetStaffName();
                cyvadex.core.Data.JsonCommandResult jcrResult;
                int _int = Global.Commander.action(_pcGetStaffName, true,
                                                  new delegate_JSON_ActionResult(_json_PCGetStaffName_Callback),
                                                  out jcrResult);

                if (_int != 0)
                {
                    throw new InternalException(-_int, jcrResult);
                }

                return sStaffName;
            }
            catch (Exception ex)
            {
                Debug(1, ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Any exception during the lookup returns the text RoleId= followed by the id instead of a
        /// name.
        /// </summary>
        public  static string   get_user_role_name()
        {
            try
            {
                UserRole listRole = ListRole.Find(Global.RoleId);
                return listRole.Name;
            }
            catch
            {
                return "RoleId=" + Global.RoleId;
            }
        }
    }// _T_ORACLE_CON
}// namespace CYVADEX.Core
