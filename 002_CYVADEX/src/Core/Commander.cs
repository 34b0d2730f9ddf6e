/*
 * Keeps the client's one TCP link to the server and turns it into a command-and-reply channel plus
 * a stream of pushed updates that keep the in-memory storages current. A caller sends a command
 * through action, action_Login or AsyncAction. The command gets a fresh cid, is serialized, and is
 * then either sent and waited for on the calling thread or registered in listAsyncCallback and
 * answered later. Every reply packet is split into keyed items: parseActionResult reads the
 * cmd-result items to get a status code, and parseRefresh applies the data items to the shared
 * storages and collects the caller's objects. threadRefresh is started by Connect; it reads
 * unsolicited packets, routes late answers to their registered callbacks, and reconnects after the
 * link drops. Connect has to succeed before any command is sent, and commands marked
 * AuthenticationRequired also need a successful action_Login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;

namespace CYVADEX.Core
{
    /// <summary>
    /// Used as one process-wide instance through Instance. Its fields are shared by the calling
    /// threads, the background threads that action starts, and the refresh thread started by each
    /// Connect. Any change to state handling has to allow for all three reading and writing it.
    /// </summary>
    public class Commander : cyvadex.core.Interfaces.ICommander
    {
        /// <summary>
        /// Raised by the ConnectionState setter on every assignment, with the old and new value,
        /// even when the value doesn't change. threadRefresh assigns the state repeatedly while the
        /// link is down, so handlers can see Closed-to-Closed events.
        /// </summary>
        public event System.Data.StateChangeEventHandler ConnectionStateChange;
        /// <summary>
        /// Raised by the AuthenticationState setter on every assignment, including repeated ones.
        /// close() raises it before the connection event, and action_Login raises it after a login
        /// with status 0.
        /// </summary>
        public event System.Data.StateChangeEventHandler AuthenticationStateChange;
        /// <summary>
        /// Volatile, so a thread that sees a non-null value outside the lock also sees the fully
        /// built instance.
        /// </summary>
        private static volatile Commander _instance;
        private static object synclock = new object();
        public static Commander Instance
        {
            get
            {
                // The first check, without the lock, keeps every later read lock-free. The second
                // check, inside the lock, stops two threads that both saw null from each creating
                // their own instance.
                if (_instance == null)
                {
                    lock (synclock)
                    {
                        if (_instance == null)
                        {
                            _instance = new Commander();
                            // Assigned before anyone can have subscribed, so no
                            // ConnectionStateChange is raised here. It just sets the starting
                            // state explicitly to Closed.
                            _instance.ConnectionState = System.Data.ConnectionState.Closed;
                        }
                    }
                }

                return _instance;
            }
            
        }

        /// <summary>
        /// Wrapper over the socket of the latest successful Connect. threadAction sends through
        /// whatever net_ holds at the time, while each refresh thread keeps reading the Net it was
        /// started with, even after net_ is replaced.
        /// </summary>
        private cyvadex.net.Net net_;
        /// <summary>
        /// Copied from every pc-ses-params item that parseRefresh handles. It stays 0 until the
        /// server has sent one.
        /// </summary>
        public int ZMQRouterPort;

        /// <summary>
        /// Endpoint of the last Connect attempt. Connect compares against it to skip reconnecting
        /// to the same place, and threadRefresh uses it to reconnect. Left empty, it keeps
        /// threadRefresh from trying to reconnect at all.
        /// </summary>
        private string ip = "";
        public string IP
        {
            get
            {
                return this.ip;
            }
            set
            {
                this.ip = value;
            }
        }
        /// <summary>
        /// Port of the last Connect attempt. At 0, threadRefresh's reconnection check is skipped,
        /// just as it is for an empty ip.
        /// </summary>
        private int port;
        public int Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
            }
        }
        /// <summary>
        /// Current client. ConnectCallback sets it to null when the connect fails; DoBeginConnect
        /// treats a null here as failure, and threadRefresh skips its state checks and
        /// reconnection.
        /// </summary>
        private TcpClient tcp;
        /// <summary>
        /// Set by close() and cleared by Connect. While it is set, action refuses every command
        /// with -1 and threadRefresh leaves its outer loop, so no automatic reconnection happens.
        /// </summary>
        private bool stop;
        /// <summary>
        /// Counter behind each command's cid. It is pre-incremented in action, so the first command
        /// gets 1; replies are matched to commands by this value.
        /// </summary>
        private int cid;
        /// <summary>
        /// Pending asynchronous commands keyed by cid. Every read and change is made under Monitor
        /// on this list, because the sending thread, the waiting command threads and threadRefresh
        /// all walk it and remove entries from it.
        /// </summary>
        private readonly SortedList<int, ThreadActionArg> listAsyncCallback = new SortedList<int, ThreadActionArg>();
        /// <summary>
        /// Filled from server-info items, in place, so the object returned by ServerInfo is always
        /// this same instance.
        /// </summary>
        private cyvadex.core.Data.JavaServerInfo serverInfo = new cyvadex.core.Data.JavaServerInfo();
        /// <summary>
        /// Accumulates every pc-ses-params item. parseRefresh copies its offline flag, database
        /// time, router port and local schema from here to the rest of the program.
        /// </summary>
        private readonly cyvadex.core.Commands._JSON_PCSessionParam stPCSessionParam = new cyvadex.core.Commands._JSON_PCSessionParam();
        /// <summary>
        /// Replaced by a new object on every update-available item, so a reader that holds the old
        /// reference keeps the old values.
        /// </summary>
        public cyvadex.core.Commands._JSON_UpdateAvailable UpdateAvailable = new cyvadex.core.Commands._JSON_UpdateAvailable();
        /// <summary>
        /// Signalled by ConnectCallback whether the connect succeeded or failed, so
        /// DoBeginConnect's wait ends as soon as the outcome is known rather than after the full
        /// timeout.
        /// </summary>
        private readonly System.Threading.ManualResetEvent connectDone = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Starts Closed. It is set to Connecting and then Open or Broken by Connect, to Closed by
        /// close(), and to Open or Closed by threadRefresh from tcp.Connected.
        /// </summary>
        private System.Data.ConnectionState _ConState = System.Data.ConnectionState.Closed;

        /// <summary>
        /// Opened by action_Login after status 0 and closed by every close(), including the one
        /// inside reconnection. action refuses AuthenticationRequired commands unless it is Open.
        /// </summary>
        private System.Data.ConnectionState _AuthState = System.Data.ConnectionState.Closed;

        public cyvadex.core.Data.JavaServerInfo ServerInfo
        {
            get
            {
                return this.serverInfo;
            }
        }

        /// <summary>
        /// Raised at the end of a successful Connect on the thread that called Connect; during
        /// reconnection that is the old refresh thread.
        /// </summary>
        public event _EH_JSONCommanderConnected evConnected;
        /// <summary>
        /// Raised by parseRefresh right after close() when the server sends the session-killed key.
        /// It runs on whichever thread parsed that packet: a command thread or the refresh thread.
        /// </summary>
        public event _EH_JSONCommanderConnected evOracleMainSessionKilled;
        public System.Data.ConnectionState ConnectionState
        {
            get
            {
                return this._ConState;
            }
            set
            {
                // The old value is read before the write so that handlers get both; there is no
                // comparison, so equal values still raise the event.
                System.Data.ConnectionState tmp = this._ConState;
                this._ConState = value;
                if (this.ConnectionStateChange != null)
                {
                    ConnectionStateChange(this, new System.Data.StateChangeEventArgs(tmp, value));
                }
            }
        }

        public System.Data.ConnectionState AuthenticationState
        {
            get
            {
                return this._AuthState;
            }
            set
            {
                // Same pattern as ConnectionState: the old value is captured, the new one stored,
                // and the event raised on every assignment.
                System.Data.ConnectionState tmp = this._AuthState;
                this._AuthState = value;
                if (this.AuthenticationStateChange != null)
                {
                    AuthenticationStateChange(this, new System.Data.StateChangeEventArgs(tmp, value));
                }
            }
        }

        /// <summary>
        /// Set from the accumulated session parameters on every pc-ses-params item; it is null
        /// until one arrives.
        /// </summary>
        public string LocalSchema { get; set; }

        /// <summary>
        /// Static, so only one refresh thread at a time enters the reconnection block, even while
        /// an old thread and the one started by a new Connect overlap.
        /// </summary>
        private static bool bReconnecting;

        /// <summary>
        /// Returns true once the socket is open and the refresh thread is running, and false when
        /// the connect failed or timed out, leaving the state Broken. It throws instead when a link
        /// to a different endpoint is already open or opening. During reconnection threadRefresh
        /// calls it in a loop until it returns true.
        /// </summary>
        public bool Connect(string _ip, int _port)
        {
            // Same endpoint already open or being opened: success is reported without touching the
            // socket, so repeated calls are harmless. Example: two calls of Connect(x, 7000) give
            // one connection and two true results.
            if (_ip == ip && _port == port)
            {
                if (this.ConnectionState == System.Data.ConnectionState.Open || this.ConnectionState == System.Data.ConnectionState.Connecting)
                {
                    return true;
                }
            }

            Console.WriteLine("EST.Commander.connect");
            bool result = false;
            // Open or Connecting here means a different endpoint was asked for. The exception is
            // raised outside the try, so the caller receives it and the state is left as it was.
            if (this.ConnectionState == ConnectionState.Open || this.ConnectionState == ConnectionState.Connecting)
            {
                throw new Exception("EST.Commander.connect[" + LocalizationStrings.CommonStrings.ERROR_CONNECTION_2 + " thread: " +
                                    System.Threading.Thread.CurrentThread.ManagedThreadId + "]");
            }

            // Raised before any socket work. threadRefresh skips its state checks while the state
            // is Connecting, so it won't overwrite this state mid-attempt.
            this.ConnectionState = ConnectionState.Connecting;

            try
            {
                // Cleared first, so that commands are accepted again after a close(), and so that
                // the reconnect loop in threadRefresh doesn't mistake its own close() for a
                // request to stop.
                stop = false;
                // The previous client is closed before it is replaced; the refresh thread reading
                // it then sees its Net disconnected and leaves its inner loop.
                if (tcp != null) tcp.Close();
                tcp = new TcpClient();
                // Stored before the attempt, so a failed attempt still leaves ip and port set for
                // threadRefresh to retry.
                this.ip = _ip;
                this.port = _port;

                // Blocks for up to ten seconds and throws on failure or timeout; the catch below
                // then turns that into false and Broken.
                DoBeginConnect(_ip, _port);

                // Built only after the connect succeeded, so net_ never wraps a client whose
                // connect failed; after a failure it keeps the previous Net.
                this.net_ = new cyvadex.net.Net(new cyvadex.net.TcpSocket(tcp));

                stop = false;
                // The refresh thread gets this Net as its argument, so it keeps reading this
                // connection even if net_ is later replaced, and it ends its inner loop when this
                // one drops.
                System.Threading.Thread th = new System.Threading.Thread(this.threadRefresh);
                cyvadex.core.Utils.CultureManager.SetThreadCulture(th);
                th.Start(net_);
                result = true;
                // Open is set only after the refresh thread has started, so handlers that react to
                // Open can already receive pushed packets.
                this.ConnectionState = ConnectionState.Open;
                if(evConnected != null)
                {
					evConnected();
                }
                // Holds the caller for half a second after evConnected before returning true.
                System.Threading.Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                result = false;
                // Any failure after the state became Connecting leaves it Broken and returns
                // false; the error goes to the program log, the application log and the
                // last-action display.
                this.ConnectionState = ConnectionState.Broken;
                cyvadex.core.Utils.Global.Logger.MessageError(ex.Message + "\n" + ex.StackTrace);
                CYVADEX.App._T_Log._MessageError("EST.Commander.connect[" + ex.Message + " thread: " +
                                             System.Threading.Thread.CurrentThread.ManagedThreadId + " stop:" + this.stop + "]");
                CYVADEX.App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Starts an asynchronous connect but waits for it on the calling thread, which is how the
        /// connect gets its ten-second limit.
        /// </summary>
        private void DoBeginConnect(string host, int port)
        {
            // Reset before the attempt; otherwise a signal left over from an earlier attempt would
            // end the wait at once.
            connectDone.Reset();
            Console.WriteLine("Establishing Connection to {0}", host);
            tcp.BeginConnect(host, port, ConnectCallback, tcp);

            // Success needs both the signal within 10000 ms and a non-null tcp. The callback sets
            // tcp to null on failure, so a connection refused quickly still throws here instead of
            // passing.
            if (connectDone.WaitOne(10000) && tcp != null)
            {
                Console.WriteLine("Connection established");
            }
            else
            {
                Console.WriteLine("Connection not established");
                throw new Exception("Connection not established (timed out)");
            }
        }

        /// <summary>
        /// Runs on an I/O thread when the connect attempt ends. It reads the client back from
        /// AsyncState, finishes the connect, and on any error sets tcp to null so the waiting
        /// thread sees the failure.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                tcp = ((TcpClient)ar.AsyncState);
                tcp.EndConnect(ar);
            }
            catch (Exception e)
            {
                tcp = null;
                Console.WriteLine(e.Message);
            }
            finally
            {
                // In finally, so the waiting thread is released even when EndConnect throws.
                connectDone.Set();
            }
        }

        /// <summary>
        /// Passes through to the current Net. Before the first Connect, net_ is null: the getter
        /// reports false and the setter does nothing.
        /// </summary>
        public bool isSleep
        {
            get 
            {
                return this.net_ != null && this.net_.isSleep;
            }
            set
            {
                if (this.net_ == null)
                {
                    return;
                }
                if (value)
                {
                    this.net_.setSleep();
                }
                else
                {
                    this.net_.unsetSleep();
                }
            }
        }

        /// <summary>
        /// Stops command sending and the refresh loop, marks both states Closed and closes the
        /// socket. It doesn't wait for any thread to end, and any error is only written to the
        /// console. threadRefresh calls it before each reconnection attempt.
        /// </summary>
        public void close()
        {
            try 
            {
                // Prints the method name and IL offset of every frame of the current call stack,
                // so that each close in the console output can be traced to its caller.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                Console.WriteLine("Commander::close()");
                System.Diagnostics.StackFrame[] stackframes = st.GetFrames();
                foreach (var stackframe in stackframes)
                {
                    Console.WriteLine(stackframe.GetMethod().Name + " offset " + stackframe.GetILOffset());
                }
                // Set first, so action starts returning -1 and threadRefresh ends at its next
                // outer-loop check; Connect is the only place that clears it again.
                this.stop = true;
                // Gives running threads 200 ms to see stop before the states change and the socket
                // is closed.
                System.Threading.Thread.Sleep(200);
                // Authentication closes before the connection, so handlers see the login end
                // first. After any close, including the one inside reconnection, commands that
                // require authentication are refused until the next successful login.
                this.AuthenticationState = System.Data.ConnectionState.Closed;
                this.ConnectionState = System.Data.ConnectionState.Closed;
                // Closing the socket makes the refresh thread's Net report disconnected; with stop
                // set, that thread then ends without reconnecting.
                if (this.tcp != null)
                {
                    this.tcp.Close();
                }
                    
            } catch (Exception ex)
            {
                Console.WriteLine("<classJSON::close> " + ex.Message + "\n" + ex.StackTrace);
            }
            
        }



        public void init()
        {

        }

        /// <summary>
        /// Foreground call without a callback; the result object is discarded and only the status
        /// code comes back.
        /// </summary>
        public int action(cyvadex.core.Data.BaseCommand _cmdVal, bool _bForeground)
        {
            cyvadex.core.Data.JsonCommandResult _cmdRes;
            
            return action(_cmdVal, _bForeground, null, out _cmdRes);
        }

        /// <summary>
        /// Foreground or background without a callback. After a failed foreground command, cmdRes
        /// holds the server's error details.
        /// </summary>
        public int action(cyvadex.core.Data.BaseCommand _cmdVal, bool _bForeground, out cyvadex.core.Data.JsonCommandResult cmdRes)
        {
            return action(_cmdVal, _bForeground, null, out cmdRes);
        }

        /// <summary>
        /// With a callback, which receives the objects parsed for this command's cid; the result
        /// object is discarded.
        /// </summary>
        public int action(cyvadex.core.Data.BaseCommand _cmdVal, bool _bForeground, cyvadex.core.Interfaces.delegate_JSON_ActionResult _fnCallback)
        {
            cyvadex.core.Data.JsonCommandResult _cmdRes;
            return action(_cmdVal, _bForeground, _fnCallback, out _cmdRes);
        }

        /// <summary>
        /// Maps the flag to the internal mode: true becomes 0 (run and wait on the calling thread)
        /// and false becomes 1 (run on its own thread and answered through the callback).
        /// </summary>
        public int action(cyvadex.core.Data.BaseCommand _cmdVal, bool _bForeground, cyvadex.core.Interfaces.delegate_JSON_ActionResult _fnCallback, out cyvadex.core.Data.JsonCommandResult cmdRes)
        {
            return action(_cmdVal, (_bForeground ? 0 : 1), _fnCallback, out cmdRes);
        }

        /// <summary>The command as the logs write it: a login, which carries the password hash, by its type only.</summary>
        private static string LogText(cyvadex.core.Data.BaseCommand _cmdVal)
        {
            return _cmdVal is cyvadex.core.Commands._JSON_PCLogin ? _cmdVal.GetType().ToString() : _cmdVal.Serialize();
        }

        /// <summary>
        /// Returns 0 when the command was run or started, -1 when it was refused or failed without
        /// a numeric code, or the negative code threadAction raised. In the background mode it
        /// returns 0 as soon as the thread has started; the outcome is then known only to the
        /// callback and the logs.
        /// </summary>
        private int action(cyvadex.core.Data.BaseCommand _cmdVal, int _iAsync, cyvadex.core.Interfaces.delegate_JSON_ActionResult _fnCallback, out cyvadex.core.Data.JsonCommandResult cmdRes)
        {
            // Times the whole call, which in foreground mode includes sending, waiting and
            // parsing, but in background mode only the checks and the thread start.
            System.Diagnostics.Stopwatch tSection = new System.Diagnostics.Stopwatch();
            tSection.Start();
            try
            {
                cyvadex.core.Utils.Global.Logger.MessageDebug("<<Команда " + ">> " + LogText(_cmdVal));

                // A new result object on every call, so even a refused command gives the caller a
                // non-null cmdRes to read.
                cmdRes = new cyvadex.core.Data.JsonCommandResult();

                // After close() every command is refused here until a Connect clears stop.
                if (this.stop)
                {
                    cyvadex.core.Utils.Global.Logger.MessageInfo("<classJSON::action> return -1 stop");
                    return -1;
                }

                // Before login, or after a close, commands marked AuthenticationRequired are
                // refused without being sent.
                if (this.AuthenticationState != System.Data.ConnectionState.Open && _cmdVal.AuthenticationRequired)
                {
                    cyvadex.core.Utils.Global.Logger.MessageInfo("<classJSON::action> return -1 AuthenticationState != ConnectionState.Open && _cmdVal.AuthenticationRequired");
                    return -1;
                }

            
                Console.WriteLine("classJson:action_START === " + _cmdVal.GetType());
                // Numbered before sending. The server's reply items carry this cid, and that is
                // how parseActionResult, parseRefresh and listAsyncCallback tell this command's
                // parts of a packet apart from the rest. Example: after 41 commands the next one
                // gets cid 42.
                _cmdVal.cid = ++this.cid;

                // Only the background mode writes async; threadAction chooses between sending and
                // registering (async not 0) and sending and waiting by this value.
                if (_iAsync != 0)
                {
                    _cmdVal.async = _iAsync;
                }

                Console.WriteLine(LogText(_cmdVal));

                // A reference request first empties the local store for that reference, so the
                // reply fills it from scratch and entries removed on the server don't linger.
                if (_cmdVal is cyvadex.core.Commands.PCGetReference)
                {
                    cyvadex.core.Commands.PCGetReference pcGetRef = (cyvadex.core.Commands.PCGetReference)_cmdVal;
                    switch (pcGetRef.RefName)
                    {
                        // Nothing is emptied for fired staff: parseRefresh merges them into the
                        // general staff list, which also holds active staff.
                        case "staff-fired":
                            break;
                        case "disabled-sms":
                            // The sms storage may be missing; in that case there is nothing to
                            // clear.
                            SortedList<string, cyvadex.core.Data.SmsDisabled> storage = cyvadex.core.Helpers.SmsDisabledHelper.GetStorage();
                            if (storage != null)
                            {
                                storage.Clear();
                            }
                            break;
                        case "settlement":
                            cyvadex.core.Data.ListSettlement.RemoveAll();
                            break;
                        case "trade-zone":
                            cyvadex.core.Data.ListTradeZone.RemoveAll();
                            break;
                        case "order":
                            cyvadex.core.Storages._List_Orders.RemoveAll();
                            break;
                        case "order-sale":
                            cyvadex.core.Storages._List_Orders.RemoveAllSale();
                            break;
                        case "quick-address-type":
                            cyvadex.core.Storages.ListQuickAddressType.RemoveAll();
                            break;
                        case "message":
                            cyvadex.core.Storages.ListMessage.RemoveAll();
                            break;
                        case "car-class":
                            cyvadex.core.Storages.ListCarClass.RemoveAll();
                            break;
                        case "car-regnum-mask":
                            cyvadex.core.Storages.ListCarRegnumMask.RemoveAll();
                            break;
                        case "user-role":
                            cyvadex.core.Storages.ListRole.RemoveAll();
                            break;
                        // Allowable services live inside each office: every office's per-city
                        // dictionary is created or emptied, and its per-city default-service map
                        // is cleared.
                        case "allowable-service":
                            foreach (var office in cyvadex.core.Storages.ListOffice.Get())
                            {
                                if(office.AllowableServiceDictionary == null)
                                {
                                    office.AllowableServiceDictionary = 
                                            new Dictionary<string, List<cyvadex.core.Data.OfficeService>>();
                                }
                                else
                                {
                                    office.AllowableServiceDictionary.Clear();
                                }
                                office.AllowableServiceDefault.Clear();
                            }
                            break;
                        // Besides emptying the allowable organizations, cache 1 of
                        // ListOrganization is dropped, as in every other place that changes them.
                        case "allowable-organization":
                            cyvadex.core.Storages.ListOrganization.ClearAllowableOrganization();
                            cyvadex.core.Storages.ListOrganization.ClearCache(1);
                            break;
                        case "order-action":
                            cyvadex.core.Storages._List_OrderAction.RemoveAll();
                            break;
                        case "unset-driver-type":
                            cyvadex.core.Storages._List_UnsetDriverType.RemoveAll();
                            break;
                        case "staff-balance":
                            cyvadex.core.Storages.ListStaffBalance.RemoveAll();
                            break;
                        case "driver-total-rate":
                            cyvadex.core.Storages._List_DriverTotalRate.RemoveAll();
                            break;
                        case "org-status":
                            cyvadex.core.Storages.ListOrganizationStatus.RemoveAll();
                            break;
                        case "disabled-shifts":
                            cyvadex.core.Data._List_DisabledShift.RemoveAll();
                            break;
                        case "driver-location":
                            cyvadex.core.Storages.ListDriverLocation.RemoveAll();
                            break;
                        case "user-shift":
                            cyvadex.core.Storages._List_UserShift.RemoveAll();
                            break;
                        case "weather":
                            // The weather list is reached without a namespace prefix, like
                            // _ST_Weather further down.
                            _List_Weather.RemoveAll();
                            break;
                        case "office-phone":
                            cyvadex.core.Storages.ListOfficePhone.RemoveAll();
                            break;
                        case "office-delay":
                            cyvadex.core.Storages.ListOfficeDelay.RemoveAll();
                            break;
                        case "driver-car":
                            cyvadex.core.Storages.ListDriverCar.RemoveAll();
                            break;
                        case "pda-session":
                            cyvadex.core.Storages._List_PDASession.RemoveAll();
                            break;
                        case "org-sale-delay":
                            cyvadex.core.Storages.ListOrganizationSaleDelay.RemoveAll();
                            break;
                        case "contractor-phone":
                            cyvadex.core.Storages.ListContractorPhone.RemoveAll();
                            break;
                        // Trade parameters also drop ListOrganization cache 4, matching how
                        // obj-del and pushed org-trade-param items are handled.
                        case "org-trade-params":
                            cyvadex.core.Storages.ListOrgTradeParameters.RemoveAll();
                            cyvadex.core.Storages.ListOrganization.ClearCache(4);
                            break;
                        case "rate-item":
                            cyvadex.core.Data._List_RateItem.RemoveAll();
                            break;
                        case "quick-address-ban":
                            cyvadex.core.Storages.ListQuickAddressBan.RemoveAll();
                            break;
                        case "organization-currency":
                            cyvadex.core.Storages.ListOrganizationCurrency.RemoveAll();
                            break;
                        case "areas-with-parents":
                            cyvadex.core.Storages.ListArea.RemoveAll();
                            break;
                        // Nothing is cleared for this name; only a console marker is written.
                        case "main-office":
                            Console.WriteLine("#0001#");
                            break;
                        // Both names share one store, which is emptied through its Get() instance.
                        case "driver-queue":
                        case "driver-queue-for-order":
                            cyvadex.core.Storages.ListDriverQueueForOrders.Get().RemoveAll();
                            break;
                        case "global-params":
                            cyvadex.core.Storages.ListGlobalParams.Get().RemoveAll();
                            break;
                        // Names without a case pass if ListCollection holds a list for them. Those
                        // generic lists are not emptied here; parseRefresh replaces their entries
                        // one by one. Any other name is logged as unknown, but the request is
                        // still sent.
                        default:
                            if (cyvadex.core.Storages.ListCollection.Instance.Get().GetList(pcGetRef.RefName) == null)
                            {
                                cyvadex.core.Utils.Global.Logger.MessageError("action:Unknown pc-get-reference<" + pcGetRef.RefName + ">");
                            }
                            break;
                    }
                }

                // Foreground mode: the send, the wait and all parsing run on the caller's thread.
                if (_iAsync == 0)
                {
                    try
                    {
                        // cmdRes is handed over by reference and kept as the same object, so the
                        // error details that threadAction writes into it reach the caller through
                        // the out parameter.
                        this.threadAction(new ThreadActionArg(_cmdVal, _fnCallback, ref cmdRes));
                        return 0;
                    }
                    catch (Exception _e)
                    {
                        int iErr;
                        // threadAction reports a negative status by throwing an exception whose
                        // message is the number, and here it is turned back into the return value.
                        // Example: ErrOraCode 1403 gives code -1403, message "-1403", and a return
                        // of -1403.
                        if (int.TryParse(_e.Message, out iErr))
                        {
                            cyvadex.core.Utils.Global.Logger.MessageWarning("<classJSON::action> return " + iErr + " Exception " + _e.GetType() + " " + _e.Message + "\n" + _e.StackTrace);
                            return iErr;
                        }

                        // Any other exception, one whose message isn't a number, comes from
                        // sending or parsing and returns -1 after two log entries.
                        cyvadex.core.Utils.Global.Logger.MessageError("EST.Commander.action::<" + _e.Message + ">");
                        cyvadex.core.Utils.Global.Logger.MessageWarning("<classJSON::action> return -1 Exception " + _e.GetType() + " " + _e.Message + "\n" + _e.StackTrace);
                        return -1;
                    }
                }

                // Background mode: a thread named after the cid, e.g. cid_42, runs the same
                // threadAction. CultureManager sets its culture before it starts.
                System.Threading.Thread threadActionAsync = new System.Threading.Thread(this.threadAction)
                {
                    Name = "cid_"+ _cmdVal.cid
                };
                cyvadex.core.Utils.CultureManager.SetThreadCulture(threadActionAsync);
                // The caller's cmdRes is still the empty object made above when this returns; this
                // mode reports its result only through the callback.
                threadActionAsync.Start(new ThreadActionArg(_cmdVal, _fnCallback, ref cmdRes));
                Console.WriteLine("classJson:action: threadActionAsync === END ===");
                return 0;
            }
            finally
            {
                // Runs on every exit, including the early -1 returns and the error returns.
                tSection.Stop();
                // Seconds as a float string: 1534 ms gives "1.534".
                var elapsedTime = (tSection.ElapsedMilliseconds / 1000f).ToString();
                // Over 1200 ms, the command text (for a login, its type only) and the time also go
                // to the remote log and to the local warning log; the console line always gets the
                // time.
                var veryLongTime = tSection.ElapsedMilliseconds > 1200;
                if (veryLongTime)
                {
                    App.RemoteLogger.Log($"cmd {LogText(_cmdVal)} working too slow:{elapsedTime} sec",
                        cyvadex.core.Enums.EnumLogType.Warn);
                    cyvadex.core.Utils.Global.Logger.MessageWarning("classJson:action_END "
                                                                + _cmdVal.GetType() + " Total sec: " + elapsedTime +
                                                                "!!! СЛИШКОМ ДОЛГО !!!");
                }
                Console.WriteLine("classJson:action_END " + _cmdVal.GetType() + " Total sec: " + elapsedTime + (veryLongTime ? "!!! СЛИШКОМ ДОЛГО !!!" : "") + " ===");
            }
        }

        /// <summary>
        /// Turns the cmd-result items that a packet carries for the command's cid into one status.
        /// 1 means more packets follow, and is also the value when no matching item exists; any
        /// other non-negative value ends the wait; a negative value is a failure (minus ErrOraCode,
        /// or -1). cmdRes gets the failing result. For plain commands, each result value is also
        /// converted to the declared type into listOut.
        /// </summary>
        private int parseActionResult(cyvadex.core.Data.BaseObject _action, cyvadex.core.ListData _ld, ref List<object> listOut, out cyvadex.core.Data.JsonCommandResult cmdRes)      
        {
            cmdRes = new cyvadex.core.Data.JsonCommandResult();
            // Starting at 1 means that an answer without a matching cmd-result item keeps
            // threadAction waiting for another packet.
            int result = 1;
            try
            {
                Type cmdType = _action.GetType();

                // Exact type checks, so subclasses of these commands go to the generic branch at
                // the end.
                if (typeof(cyvadex.core.Commands._JSON_PCLogin) == cmdType)
                {
                    // Several cmd-result items can share the cid; only the one named pc-login
                    // decides the result, and the items before it are only logged.
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + r.Ok + ";" + r.Error + ";" + r.cid + ">");
                        }
                        if (r.CommandName == "pc-login")
                        {
                            // On success the server's State is the result, and the break stops any
                            // later item from overriding it.
                            result = r.State;
                            if (r.Ok) break;
                            if (r.ErrOraCode != 0)
                            {
                                // A failure becomes negative: ErrOraCode 1017 gives -1017; with no
                                // code it is -1. The full error text, stack and query go to the
                                // error log.
                                result = -r.ErrOraCode;
                            }
                            else
                            {
                                result = -1;
                            }
                            cmdRes = r;
                            cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                            break;
                        }
                    }
                }
                else if (typeof(cyvadex.core.Commands.PCGetSalt) == cmdType)
                {
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + r.Ok + ";" + r.Error + ";" + r.cid + ">");
                        }
                        if (r.CommandName == "pc-get-salt")
                        {
                            // Same scheme as the login: the pc-get-salt item decides, State on
                            // success, minus ErrOraCode or -1 on failure.
                            result = r.State;
                            if (r.Ok) break;
                            if (r.ErrOraCode != 0)
                            {
                                result = -r.ErrOraCode;
                            }
                            else
                            {
                                result = -1;
                            }
                            cmdRes = r;
                            cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                            break;
                        }
                    }
                }
                else if (typeof(cyvadex.core.Commands._JSON_PCGetOrderMessages) == cmdType)
                {
                    // Every cmd-result for the cid counts here, not only one with a matching name,
                    // so when there are several the last one decides the result.
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + r.Ok + ";" + r.Error + ";" + r.State + ";" + r.cid + ">");
                        }

                        result = r.State;
                        // Any State other than 2 empties the cached messages of this order.
                        // parseActionResult runs before parseRefresh on each packet, so the
                        // messages in this same packet are then added to an empty cache.
                        if (r.State != 2)
                        {
                            cyvadex.core.Storages.ListMessage.RemoveAllByOrder(((cyvadex.core.Commands._JSON_PCGetOrderMessages)_action).OrderId);
                        }

                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                            if (r.ErrOraCode != 0)
                            {
                                result = -r.ErrOraCode;
                            }
                            else
                            {
                                result = -1;
                            }
                            cmdRes = r;
                        }
                    }
                }
                else if (typeof(cyvadex.core.Commands._JSON_PCGetOrderHistory) == cmdType)
                {
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + r.Ok + ";" + r.Error + ";" + r.State + ";" + r.cid + ">");
                        }

                        result = r.State;
                        // Same pattern for order history: the list is emptied before parseRefresh
                        // appends this packet's order-history items, which are added without any
                        // duplicate check.
                        if (r.State != 2)
                        {
                            cyvadex.core.Data._List_OrderHistory.RemoveAll();
                        }

                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                            if (r.ErrOraCode != 0)
                            {
                                result = -r.ErrOraCode;
                            }
                            else
                            {
                                result = -1;
                            }
                            cmdRes = r;
                        }
                    }
                }
                else if (typeof(cyvadex.core.Commands._JSON_PCGetOrderPay) == cmdType)
                {
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + r.Ok + ";" + r.Error + ";" + r.State + ";" + r.cid + ">");
                        }

                        result = r.State;
                        // Likewise, the order-pay list is emptied unless State is 2, before the
                        // packet's payments are appended.
                        if (r.State != 2)
                        {
                            cyvadex.core.Data._List_OrderPay.RemoveAll();
                        }

                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                            if (r.ErrOraCode != 0)
                            {
                                result = -r.ErrOraCode;
                            }
                            else
                            {
                                result = -1;
                            }
                            cmdRes = r;
                        }
                    }
                }
                else if (typeof(cyvadex.core.Commands.PCGetReference) == cmdType)
                {
                    foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                        if (!r.Ok)
                        {
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseActionResult:<" + r.CommandName + ";" + ((cyvadex.core.Commands.PCGetReference)_action).RefName + ";" + r.Ok + ";" + r.Error + ";" + r.State + ";" + r.cid + ";" + r.ErrStack + ">");
                        }
                        if (r.CommandName == "get-reference")
                        {
                            // A failed reference keeps the server's State as its result and leaves
                            // cmdRes untouched; the error is only logged, first briefly and then
                            // with the database text and stack.
                            result = r.State;
                            if (!r.Ok)
                            {
                                cyvadex.core.Utils.Global.Logger.MessageError(((cyvadex.core.Commands.PCGetReference)_action).RefName + ": " + r.Error);
                            }
                            if (r.Ok) break;
                            cyvadex.core.Utils.Global.Logger.MessageError(((cyvadex.core.Commands.PCGetReference)_action).RefName + ": " + r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack);
                            break;
                        }
                    }

                }
                else
                {
                    // Every other command must be a BaseCommand. Its ResultType says how each
                    // result value is converted for listOut.
                    cyvadex.core.Data.BaseCommand _BaseCommand = _action as cyvadex.core.Data.BaseCommand;
                    if (_BaseCommand != null)
                    {
                        foreach (string val in _ld.getValues("cmd-result", _action.cid_()))
                        {
                            cyvadex.core.Data.JsonCommandResult r = new cyvadex.core.Data.JsonCommandResult(val);
                            // Each item overwrites the status, so with several matching items the
                            // last one decides. A failing item also becomes cmdRes.
                            result = r.State;
                            if (!r.Ok)
                            {
                                cyvadex.core.Utils.Global.Logger.MessageError(r.Error + "\n" + r.ErrOraText + "\n" + r.ErrStack + "\n" + r.ErrOraQuery);
                                result = r.ErrOraCode != 0 ? -r.ErrOraCode : -1;
                                cmdRes = r;
                            }

                            // listOut is null when the caller gave no callback, so converted
                            // values are produced only for callers that will receive them.
                            if (listOut != null)
                            {
                                switch (_BaseCommand.ResultType)
                                {
                                    case cyvadex.core.Enums.EnumCommandResultType.None:
                                        // continue moves on to the next result item; None adds
                                        // nothing to listOut.
                                        continue;
                                    case cyvadex.core.Enums.EnumCommandResultType.Decimal:
                                        {
                                            decimal dec;
                                            // Parsed with the program's number provider and a
                                            // permissive style: spaces around, a sign at either
                                            // end, thousands separators, a decimal point and an
                                            // exponent, so "1E3" gives 1000. Text that doesn't
                                            // parse adds nothing rather than a zero.
                                            var resParse = decimal.TryParse(r.Result,
                                                System.Globalization.NumberStyles.AllowLeadingWhite|
                                                System.Globalization.NumberStyles.AllowTrailingWhite|
                                                System.Globalization.NumberStyles.AllowLeadingSign|
                                                System.Globalization.NumberStyles.AllowTrailingSign|
                                                System.Globalization.NumberStyles.AllowDecimalPoint|
                                                System.Globalization.NumberStyles.AllowThousands|
                                                System.Globalization.NumberStyles.AllowExponent, 
                                            cyvadex.core.Utils.Global.Provider, out dec);
                                            if (resParse)
                                            {
                                                listOut.Add(dec);
                                            }
                                            break;
                                        }
                                    case cyvadex.core.Enums.EnumCommandResultType.Long:
                                        {
                                            long iLong;
                                            // Plain integer parse with the current culture; text
                                            // that fails, including values beyond the long range,
                                            // adds nothing.
                                            if (long.TryParse(r.Result, out iLong))
                                            {
                                                listOut.Add(iLong);
                                            }
                                            break;
                                        }
                                    case cyvadex.core.Enums.EnumCommandResultType.Int:
                                        {
                                            int iInt;
                                            // Values outside the int range fail the parse and are
                                            // dropped rather than truncated.
                                            if (int.TryParse(r.Result, out iInt))
                                            {
                                                listOut.Add(iInt);
                                            }
                                        break;
                                        }
                                        
                                    case cyvadex.core.Enums.EnumCommandResultType.Bool:
                                        {
                                            bool resParse;
                                            // bool.TryParse accepts true or false in any letter
                                            // case, with spaces around; any other text is dropped.
                                            if (bool.TryParse(r.Result, out resParse))
                                            {
                                                listOut.Add(resParse);
                                            }
                                        break;
                                        }

                                    case cyvadex.core.Enums.EnumCommandResultType.String:
                                        // Added exactly as received, with no parsing.
                                        listOut.Add(r.Result);
                                        break;
                                    default:
                                        // An unlisted ResultType marks the command failed with -1.
                                        cyvadex.core.Utils.Global.Logger.MessageError("EST.Commander.parseActionResult<unknown command " + cmdType.FullName + ">");
                                        result = -1;
                                        break;
                                }
                            }
                        }

                    }
                    else
                    {
                        // An object that isn't a BaseCommand has no ResultType to convert by and
                        // is treated as failed.
                        cyvadex.core.Utils.Global.Logger.MessageError("EST.Commander.parseActionResult<unknown command " + cmdType.FullName + ">");
                        result = -1;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged; the status reached so far is returned, which before any
                // item was read is the initial 1.
                cyvadex.core.Utils.Global.Logger.MessageError(ex.Message + "\n" + ex.Message + "\n" + ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Running count of items handled by parseRefresh, shared by all threads; each cmd-result
        /// item sets it back to 0.
        /// </summary>
        private static long countRefreshed = 0;
        /// <summary>
        /// Applies every item that getValues returns for the object's cid to the client's storages
        /// and collects the objects meant for the caller in listOut. Items whose key has a generic
        /// list in ListCollection are handled by the first block and skip the switch; all others
        /// are dispatched by key. cmdRes ends as the last cmd-result item seen, or an empty result
        /// when there was none. An error in one item is logged and the loop goes on with the next.
        /// </summary>
        private void parseRefresh(cyvadex.core.Data.BaseObject _action, cyvadex.core.ListData _ld, ref List<object> listOut, out cyvadex.core.Data.JsonCommandResult cmdRes)
        {
            cmdRes = new cyvadex.core.Data.JsonCommandResult();
            int i = 0;

            List<cyvadex.core.ListDataItem> lst = _ld.getValues(_action.cid_());

            countRefreshed += lst.Count;
            foreach (cyvadex.core.ListDataItem item in lst)
            {
                i++;

                #region Удаление объектов, дополнение списков и заполнение полей и сбор параметров
                try
                {
                    try
                    {
                        // A key with a generic list is replaced in place: the old entry is removed
                        // by the id parsed from the new JSON, then the JSON is added. A key
                        // without one falls through to the switch below.
                        cyvadex.core.Storages.ListBaseSuperb list = cyvadex.core.Storages.ListCollection.Instance.Get().GetList(item.key);
                        if (list != null)
                        {
                            string id = "";
                            // Picks the id to remove before adding. For the first group of keys no
                            // id is taken, so list.Add alone deals with any existing entry.
                            switch (item.key)
                            {
                                case "sms-package":
                                case "currency":
                                case "config-class":
                                case "restricted-organizations":
                                case "org-conf-param":
                                case "car-brand":
                                case "config-parameters-list":
                                case "additional-service":
                                case "service-level-element":
                                case "pay-config-value":
                                case "global-conf-param":
                                case "driver-invite":
                                case "country":
                                case "period-payment-function":
                                case "town":
                                case "office":
                                case "period-payment":
                                case "contractor":
                                case "contractor-2.0":
                                case "contractor-merged":
                                case "call-status-reference":
                                case "call-type-reference":
                                    break;
                                case "car":
                                    cyvadex.core.Data.Car car0 = new cyvadex.core.Data.Car(item.val);
                                    id = car0.Id;
                                    break;
                                case "car-model":
                                    id = new cyvadex.core.Data.CarModel(item.val).Id;
                                    break;
                                case "driver-shift":
                                    id = new cyvadex.core.Data.DriverShift(item.val).Id;
                                    break;
                                case "staff":
                                    cyvadex.core.Data.Staff staff = new cyvadex.core.Data.Staff(item.val);
                                    id = staff.Id;
                                    break;
                                case "org-trade-param":
                                    cyvadex.core.Data.OrgTradeParameter organizationTradeParams = new cyvadex.core.Data.OrgTradeParameter(item.val);
                                    // Trade parameters are removed right here and id stays empty.
                                    // The removal is skipped when the storage holds no parameters
                                    // at all.
                                    if (cyvadex.core.Storages.ListOrgTradeParameters.FindAll().Count > 0)
                                    {
                                        cyvadex.core.Storages.ListOrgTradeParameters.Remove(new cyvadex.core.Data.EST_BASE { Id = organizationTradeParams.Id });
                                    }
                                    break;
                                case "car-kind":
                                    id = new cyvadex.core.Data.CarKind(item.val).Id;
                                    break;
                                case "order":
                                    cyvadex.core.Data.Order order = new cyvadex.core.Data.Order(item.val);
                                    id = order.Id;
                                    break;
                                case "config-level":
                                    id = new cyvadex.core.Data.ConfigLevel(item.val).Id;
                                    break;
                                case "org-city":
                                    id = new cyvadex.core.Data.OrgCity(item.val).Id;
                                    break;
                                case "area-tariff":
                                    id = new cyvadex.core.Data.AreaTariff(item.val).Id;
                                    break;
                                case "allowable-city":
                                    cyvadex.core.Data.City allowableCity = new cyvadex.core.Data.City(item.val);
                                    id = allowableCity.Id;
                                    break;
                                case "shift":
                                    {
                                        var shift = new cyvadex.core.Data.Shift(item.val);
                                        // Shifts are removed straight from ListShift when it isn't
                                        // empty; id stays empty, so no second removal follows.
                                        if (cyvadex.core.Storages.ListShift.Get().Count() > 0)
                                        {
                                            cyvadex.core.Storages.ListShift.Get().Remove(shift.Id);
                                        }
                                    }
                                    break;
                                case "service-level":
                                    id = new cyvadex.core.Data.ServiceLevel(item.val).Id;
                                    break;
                                case "office-service-level":
                                    id = new cyvadex.core.Data.OfficeServiceLevel(item.val).Id;
                                    break;
                                case "client-tariff-2.0":
                                    id = new cyvadex.core.Data.ClientTariff2(item.val).Id;
                                    break;
                                case "driver-tariff":
                                    id = new cyvadex.core.Data.DriverTariff(item.val).Id;
                                    break;
                                case "quick-address":
                                    id = new cyvadex.core.Data.QuickAddress(item.val).Id;
                                    break;
                                case "driver-account":
                                    id = new cyvadex.core.Data.DriverAccount(item.val).Id;
                                    break;
                                case "staff-account":
                                    id = new cyvadex.core.Data.StaffAccount(item.val).Id;
                                    break;
                                case "driver-add-service":
                                    cyvadex.core.Data.DriverAddService driverAddService2 = new cyvadex.core.Data.DriverAddService(item.val);
                                    // Removed directly from the generic list; id stays empty, so
                                    // the removal below is skipped.
                                    list.Remove(driverAddService2.Id);
                                    break;
                                case "driver-queue":
                                    cyvadex.core.Data.DriverQueue driverQueue2 = new cyvadex.core.Data.DriverQueue(item.val);
                                    list.Remove(driverQueue2.Id);
                                    break;
                                case "organization":
                                    cyvadex.core.Data.Organization organization = new cyvadex.core.Data.Organization(item.val);
                                    id = organization.Id;
                                    break;
                                case "org-buy-order-param":
                                    var orgBuyOrderParam = new cyvadex.core.Data.OrgBuyOrderParam(item.val);
                                    id = orgBuyOrderParam.Id;
                                    // When VersionControl's CYVADEX_6171 reports valid,
                                    // ListOrganization's tariff-delay cache for the parameter's
                                    // city is also dropped.
                                    if (cyvadex.core.Utils.VersionControl.CYVADEX_6171.IsValid())
                                    {
                                        cyvadex.core.Storages.ListOrganization.ClearCacheTariffDelay(orgBuyOrderParam.IdCity);
                                    }
                                    break;
                                default:
                                    // Unknown keys are logged, but the item is still added below,
                                    // without any old entry being removed.
                                    cyvadex.core.Utils.Global.Logger.MessageError("Неизвестный item.key для удаления в справочнике: " + item.key);
                                    break;
                            }

                            try
                            {
                                // An empty or blank id means there is nothing to remove. A failed
                                // removal is logged, and the add still happens.
                                if (!string.IsNullOrWhiteSpace(id))
                                {
                                    list.Remove(id);
                                }
                            }
                            catch (Exception ex)
                            {
                                cyvadex.core.Utils.Global.Logger.MessageError("<JSON::parseRefresh 1> " + ex.Message);
                                cyvadex.core.Utils.Global.Logger.MessageDebug(ex.StackTrace);
                            }
                            


                            // The added object goes to the caller only when the item carries the
                            // caller's cid, so copies pushed for other requests update the list
                            // without reaching this callback.
                            var res = list.Add(item.val);
                            if (listOut != null
                                && item.cid == _action.cid_())
                            {
                                listOut.Add(res);
                            }

                            // Staff and car changes refresh ListStaff's unconfirmed-changes caches
                            // for the staff member's city, organization and country. The country
                            // comes from the allowable-city list and stays null when that city
                            // isn't found there.
                            cyvadex.core.Data.Staff st = null;
                            cyvadex.core.Data.City city = null;
                            string countryId = null;
                            switch (item.key)
                            {
                                case "staff":
                                    st = new cyvadex.core.Data.Staff(item.val);
                                    city = cyvadex.core.Storages.ListAllowableCity.Get().Find(st.CityId);
                                    if (city != null) 
                                        countryId = city.CountryId;
                                    // A car owner also refreshes the car-owner cache (true) as
                                    // well as the general one (false) that every staff item
                                    // refreshes.
                                    if (st.prpIsCarOwner) 
                                        cyvadex.core.Storages.ListStaff.RefreshCacheUnconfirmedChanges(true, countryId, st.CityId, st.OrganizationId);
                                    cyvadex.core.Storages.ListStaff.RefreshCacheUnconfirmedChanges(false, countryId, st.CityId, st.OrganizationId);
                                    break;
                                case "car":
                                    // For a car, only its owner driver's car-owner cache is
                                    // refreshed, and only when the car has an owner driver.
                                    st = new cyvadex.core.Data.Car(item.val).OwnerDriver;
                                    if (st != null)
                                    {
                                        city = cyvadex.core.Storages.ListAllowableCity.Get().Find(st.CityId);
                                        if (city != null) 
                                            countryId = city.CountryId;
                                        cyvadex.core.Storages.ListStaff.RefreshCacheUnconfirmedChanges(true, countryId, st.CityId, st.OrganizationId);
                                    }
                                    break;
                            }
                            // Handled: the big switch below is skipped for this item.
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        // If anything in the block above throws, the item isn't lost: it is logged
                        // and then goes through the switch below as well.
                        cyvadex.core.Utils.Global.Logger.MessageException(cyvadex.core.Enums.EnumLogType.Error, ex);
                    }

                    // Keys without a generic list. Most cases either merge the item into a
                    // dedicated storage (add when the id is new, otherwise update the stored
                    // object in place) or only parse it and hand it to the caller through listOut,
                    // which drops it when no caller is collecting.
                    switch (item.key)
                    {
                        case "cmd-result":
                            countRefreshed = 0;
                            // ReSharper disable UnusedVariable
                            new cyvadex.core.Data.JsonCommandResult(item.val);
                            // ReSharper restore UnusedVariable
                            ((cyvadex.core.Data.BaseObject)cmdRes).Deserialize(item.val);
                            break;
                        case "java-server-info":
                            Console.WriteLine(item.val);
                            // Server information is merged into the one object that ServerInfo
                            // exposes.
                            this.serverInfo.Deserialize(item.val);
                            break;
                        case "pc-ses-params":
                            Console.WriteLine(item.val);
                            // Parsed twice. The fresh copy shows which optional fields this
                            // message actually carries, while the stored copy accumulates every
                            // message and supplies the values. IsOffline and DBTime change only
                            // when present here; the router port and schema are always copied from
                            // the stored copy.
                            cyvadex.core.Commands._JSON_PCSessionParam pcSesPar = new cyvadex.core.Commands._JSON_PCSessionParam(item.val);
                            this.stPCSessionParam.Deserialize(item.val);
                            if (pcSesPar.IsOffline != null)
                            {
                                cyvadex.core.Utils.Global.IsOffline = (bool)this.stPCSessionParam.IsOffline;
                            }
                            if (pcSesPar.DBTime != null)
                            {
                                cyvadex.core.Utils.Clock.DBDateTime = (DateTime)this.stPCSessionParam.DBTime;
                            }

                            this.ZMQRouterPort = this.stPCSessionParam.ZMQRouterPort;
                            this.LocalSchema = this.stPCSessionParam.LocalSchema;
                            break;
                        case "update-available":
                            Console.WriteLine(item.val);
                            // Replaced wholesale on every such item.
                            this.UpdateAvailable = new cyvadex.core.Commands._JSON_UpdateAvailable(item.val);
                            break;
                        case "user-name-salt":
                            cyvadex.core.Utils.Global.Logger.MessageDebug("parseRefresh " + item.val);
                            cyvadex.core.Commands._JSON_UserNameSalt pcuser = new cyvadex.core.Commands._JSON_UserNameSalt(item.val);
                            // Stores the salt and recomputes sPasswordHash as getMd5Hash of
                            // sPassword followed by the salt, UTF-8 encoded and upper-cased. It
                            // must come after the password is known and before the login command
                            // reads the hash.
                            _T_ORACLE_CON.sSalt = pcuser.Salt;
                            cyvadex.core.Utils.Global.Logger.MessageDebug("user-name-salt salt=" + _T_ORACLE_CON.sSalt);
                            _T_ORACLE_CON.sPasswordHash = cyvadex.core.Utils.Security.getMd5Hash(_T_ORACLE_CON.sPassword + _T_ORACLE_CON.sSalt, Encoding.UTF8).ToUpper();
                            break;
                        case "obj-del":
                            // Deletion notice: Name picks the storage and each entry of Ids names
                            // one object. A notice with no ids does nothing.
                            cyvadex.core.Commands._JSON_PCObjectDel opDel = new cyvadex.core.Commands._JSON_PCObjectDel(item.val);
                            if (opDel.Ids == null || opDel.Ids.Length == 0)
                                break;
                            for (int i1 = 0; i1 < opDel.Ids.Length; i1++)
                            {
                                cyvadex.core.Data.EST_BASE oTemp = new cyvadex.core.Data.EST_BASE();
                                string strId = opDel.Ids[i1];
                                string strIds = "";
                                string strType = "";
                                // Compound ids are split at the first and the last colon:
                                // "10:20:3" gives strId "10", strIds "20", strType "3"; "10:20"
                                // gives "10", "20", ""; "10:20:30:4" gives "10", "20:30", "4"; a
                                // plain "10" leaves strIds and strType empty.
                                int iIndx = strId.IndexOf(":");
                                if (strId.Length != 0 && iIndx != -1)
                                {
                                    strIds = strId.Substring(iIndx + 1);
                                    strId = strId.Substring(0, iIndx);
                                }
                                iIndx = strIds.LastIndexOf(":");
                                if (strIds.Length != 0 && iIndx != -1)
                                {
                                    strType = strIds.Substring(iIndx + 1);
                                    strIds = strIds.Substring(0, iIndx);
                                }
                                oTemp.Id = strId;
                                // A generic list is given the whole original id, colons included,
                                // not only its first part.
                                cyvadex.core.Storages.ListBaseSuperb list2 = cyvadex.core.Storages.ListCollection.Instance.Get().GetList(opDel.Name);
                                if (list2 != null)
                                {
                                    list2.Remove(opDel.Ids[i1]);
                                }
                                else
                                {
                                    // Stores without a generic list are handled by name, mostly by
                                    // removing through oTemp (the first part of the id) or through
                                    // a key object rebuilt from the parts.
                                    switch (opDel.Name)
                                    {
                                        case "disabled-sms":
                                            {
                                                SortedList<string, cyvadex.core.Data.SmsDisabled> storage = cyvadex.core.Helpers.SmsDisabledHelper.GetStorage();
                                                if (storage != null)
                                                {
                                                    // The sms storage is keyed by the object's Id, which
                                                    // comes from the organization and the group, so a
                                                    // throwaway object with those two fields supplies
                                                    // the key to remove.
                                                    cyvadex.core.Data.SmsDisabled smsDisbl = new cyvadex.core.Data.SmsDisabled
                                                    {
                                                        OrganizationId = strId,
                                                        SmsGroupId = strIds
                                                    };
                                                    storage.Remove(smsDisbl.Id);
                                                }
                                                break;
                                            }
                                        case "settlement":
                                            {
                                                // Settlements and most of the following stores are
                                                // removed through oTemp, which carries only the part
                                                // before the first colon.
                                                cyvadex.core.Data.ListSettlement.Remove(oTemp);
                                                break;
                                            }
                                        case "trade-zone":
                                            {
                                                // Removal is handed an object that carries the
                                                // organization (first part) and the settlement
                                                // (second part) of the zone.
                                                cyvadex.core.Data.TradeZone tradeZone2 = new cyvadex.core.Data.TradeZone();
                                                tradeZone2.OrganizationId = strId;
                                                tradeZone2.SettlementId = strIds;
                                                cyvadex.core.Data.ListTradeZone.Remove(tradeZone2);
                                                break;
                                            }
                                        case "order":
                                            {
                                                cyvadex.core.Storages._List_Orders.Remove(oTemp);
                                                break;
                                            }
                                        case "order-sale":
                                            {
                                                // Sales are removed from the sale part of
                                                // _List_Orders, kept apart from ordinary orders.
                                                cyvadex.core.Storages._List_Orders.RemoveSale(oTemp);
                                                break;
                                            }
                                        case "quick-address-type":
                                            {
                                                cyvadex.core.Storages.ListQuickAddressType.Remove(oTemp);
                                                break;
                                            }
                                        case "message":
                                            {
                                                cyvadex.core.Storages.ListMessage.Remove(oTemp);
                                                break;
                                            }
                                        case "staff-fired":
                                            {
                                                // Only a staff member whose IsDismissed is set is
                                                // removed; an entry with IsDismissed false stays in
                                                // the list.
                                                cyvadex.core.Data.Staff sFind = cyvadex.core.Storages.ListStaff.Get().Find(oTemp.Id);
                                                if (sFind != null && sFind.IsDismissed)
                                                {
                                                    cyvadex.core.Storages.ListStaff.Get().Remove(sFind.Id);
                                                }
                                                break;
                                            }
                                        case "car-class":
                                            {
                                                cyvadex.core.Storages.ListCarClass.Remove(oTemp);
                                                break;
                                            }
                                        case "car-regnum-mask":
                                            {
                                                cyvadex.core.Storages.ListCarRegnumMask.Remove(oTemp);
                                                break;
                                            }
                                        case "user-role":
                                            {
                                                cyvadex.core.Storages.ListRole.Remove(oTemp);
                                                break;
                                            }
                                        case "allowable-service":
                                            {
                                                // Allowable services are stored per office and per
                                                // city: the first part picks the office, the third
                                                // part is the city key in its dictionary, and the
                                                // second part is the service. Matching entries are
                                                // removed from the end backwards, so RemoveAt
                                                // doesn't shift entries not yet visited.
                                                cyvadex.core.Data.Office oOffice = cyvadex.core.Storages.ListOffice.Get().Find(oTemp.Id);

                                                if (oOffice != null
                                                    && oOffice.AllowableServiceDictionary != null
                                                    && oOffice.AllowableServiceDictionary.TryGetValue(strType, out List<cyvadex.core.Data.OfficeService> list22))
                                                {
                                                    for (int i2 = list22.Count - 1; i2 >= 0; i2--)
                                                    {
                                                        if (list22[i2].OfficeId == oTemp.Id
                                                            && list22[i2].ServiceId == strIds)
                                                        {
                                                            list22.RemoveAt(i2);
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "allowable-org":
                                            {
                                                // Also drops ListOrganization cache 1, as every
                                                // change to allowable organizations does.
                                                cyvadex.core.Storages.ListOrganization.RemoveAllowableOrganization(oTemp.Id);
                                                cyvadex.core.Storages.ListOrganization.ClearCache(1);
                                                break;
                                            }
                                        case "order-action":
                                            {
                                                cyvadex.core.Storages._List_OrderAction.Remove(oTemp);
                                                break;
                                            }
                                        case "staff-balance":
                                            {
                                                cyvadex.core.Storages.ListStaffBalance.Remove(oTemp);
                                                break;
                                            }
                                        case "driver-total-rate":
                                            {
                                                cyvadex.core.Storages._List_DriverTotalRate.Remove(oTemp);
                                                break;
                                            }
                                        case "org-status":
                                            {
                                                cyvadex.core.Storages.ListOrganizationStatus.Remove(oTemp);
                                                break;
                                            }
                                        case "disabled-shift":
                                            {
                                                // A disabled shift is keyed by office (first part)
                                                // and shift (second part).
                                                cyvadex.core.Data._ST_DisabledShift dsh = new cyvadex.core.Data._ST_DisabledShift();
                                                dsh.OfficeId = strId;
                                                dsh.ShiftId = strIds;
                                                cyvadex.core.Data._List_DisabledShift.Remove(dsh);
                                                break;
                                            }
                                        case "driver-location":
                                            {
                                                cyvadex.core.Storages.ListDriverLocation.Remove(oTemp);
                                                break;
                                            }
                                        case "user-shift":
                                            {
                                                cyvadex.core.Storages._List_UserShift.Remove(oTemp);
                                                break;
                                            }
                                        case "weather":
                                            {
                                                // Weather is keyed by city, date text and type. The
                                                // type is set only when the third part is a number;
                                                // otherwise the key keeps its default type.
                                                _ST_Weather weatherDel = new _ST_Weather
                                                {
                                                    CityId = strId,
                                                    DateString = strIds
                                                };
                                                if (int.TryParse(strType, out int result2))
                                                {
                                                    weatherDel.WeatherTypeId = result2;
                                                }

                                                _List_Weather.Remove(weatherDel);
                                                break;
                                            }
                                        case "office-phone":
                                            {
                                                // The phone id is also taken out of its office's
                                                // ListPhone before the phone itself goes, so the
                                                // office doesn't keep an id for a phone that no
                                                // longer exists.
                                                cyvadex.core.Data.OfficePhone ofphone = cyvadex.core.Storages.ListOfficePhone.Find(oTemp.Id);
                                                if (ofphone != null
                                                    && ofphone.Office != null
                                                    && ofphone.Office.ListPhone.Contains(oTemp.Id))
                                                {
                                                    ofphone.Office.ListPhone.Remove(oTemp.Id);
                                                }

                                                cyvadex.core.Storages.ListOfficePhone.Remove(oTemp);
                                                break;
                                            }
                                        case "office-delay":
                                            {
                                                // Keyed by office, service and order class. A
                                                // non-numeric third part leaves the class at its
                                                // default.
                                                cyvadex.core.Data.OfficeDelay officeDelay = new cyvadex.core.Data.OfficeDelay
                                                {
                                                    OfficeId = strId,
                                                    ServiceId = strIds
                                                };
                                                if (int.TryParse(strType, out int result3))
                                                {
                                                    officeDelay.OrderClass = result3;
                                                }
                                                cyvadex.core.Storages.ListOfficeDelay.Remove(officeDelay);
                                                break;
                                            }
                                        case "driver-car":
                                            {
                                                // The link is removed from both ends, the car's
                                                // driver list and the driver's car list, before the
                                                // link object itself. Each end is touched only when
                                                // found under exactly that id.
                                                cyvadex.core.Data.DriverCar driverCar = new cyvadex.core.Data.DriverCar();
                                                driverCar.DriverId = oTemp.Id;
                                                driverCar.CarId = strIds;
                                                if (driverCar.CarId.Length != 0)
                                                {
                                                    cyvadex.core.Data.Car car2 = cyvadex.core.Storages.ListCar.Get().Find(driverCar.CarId);
                                                    if (car2 != null && car2.Id == driverCar.CarId)
                                                    {
                                                        car2.listDriver.Remove(driverCar.DriverId);
                                                    }
                                                }
                                                if (driverCar.DriverId.Length != 0)
                                                {
                                                    cyvadex.core.Data.Staff staff2 = cyvadex.core.Storages.ListStaff.Get().Find(driverCar.DriverId);
                                                    if (staff2 != null && staff2.Id == driverCar.DriverId)
                                                    {
                                                        staff2.listCar.Remove(driverCar.CarId);
                                                    }
                                                }
                                                cyvadex.core.Storages.ListDriverCar.Remove(driverCar);
                                                break;
                                            }
                                        case "pda-session":
                                            {
                                                cyvadex.core.Storages._List_PDASession.Remove(oTemp);
                                                break;
                                            }
                                        case "org-sale-delay":
                                            {
                                                cyvadex.core.Storages.ListOrganizationSaleDelay.Remove(oTemp);
                                                break;
                                            }
                                        case "contractor-phone":
                                            {
                                                cyvadex.core.Storages.ListContractorPhone.Remove(new cyvadex.core.Data.ContractorPhone
                                                {
                                                    ContractorId = oTemp.Id,
                                                    PhoneId = strIds
                                                });
                                                break;
                                            }
                                        case "org-trade-param":
                                            {
                                                // A parameter that isn't cached is ignored.
                                                // Otherwise it is removed, cache 4 is dropped, and
                                                // the trade-parameter lists of both organizations
                                                // involved are rebuilt from the parameters that
                                                // remain.
                                                cyvadex.core.Data.OrgTradeParameter otp = cyvadex.core.Storages.ListOrgTradeParameters.Find(oTemp.Id);
                                                if (otp == null)
                                                {
                                                    break;
                                                }

                                                cyvadex.core.Storages.ListOrgTradeParameters.Remove(otp);
                                                cyvadex.core.Storages.ListOrganization.ClearCache(4);

                                                if (otp.OrganizationId.Length != 0)
                                                {
                                                    cyvadex.core.Data.Organization organization3 = cyvadex.core.Storages.ListOrganization.Get().Find(otp.OrganizationId);
                                                    if (organization3 != null && organization3.Id == otp.OrganizationId)
                                                    {
                                                        organization3.InterParamAll.Clear();
                                                        organization3.InterParam.Clear();
                                                        organization3.InterParamInteract.Clear();
                                                        // Rebuilt from the remaining parameters. One where
                                                        // this organization is the interact side goes to
                                                        // InterParam; one where it is OrganizationId goes to
                                                        // InterParamInteract; every one goes to
                                                        // InterParamAll. Example: OrganizationId 5 with
                                                        // OrganizationInteractId 7 lands in
                                                        // InterParamInteract of 5 and InterParam of 7.
                                                        foreach (cyvadex.core.Data.OrgTradeParameter item3 in cyvadex.core.Storages.ListOrgTradeParameters.FindAll(organization3.Id))
                                                        {
                                                            if (item3.OrganizationInteractId == organization3.Id)
                                                            {
                                                                organization3.InterParam.Add(item3);
                                                            }
                                                            else if (item3.OrganizationId == organization3.Id)
                                                            {
                                                                organization3.InterParamInteract.Add(item3);
                                                            }
                                                            organization3.InterParamAll.Add(item3);
                                                        }
                                                    }
                                                }

                                                if (otp.OrganizationInteractId.Length != 0)
                                                {
                                                    // Same rebuild for the other organization of the
                                                    // pair.
                                                    cyvadex.core.Data.Organization organization4 = cyvadex.core.Storages.ListOrganization.Get().Find(otp.OrganizationInteractId);
                                                    if (organization4 != null && organization4.Id == otp.OrganizationInteractId)
                                                    {
                                                        organization4.InterParamAll.Clear();
                                                        organization4.InterParam.Clear();
                                                        organization4.InterParamInteract.Clear();
                                                        foreach (cyvadex.core.Data.OrgTradeParameter item4 in cyvadex.core.Storages.ListOrgTradeParameters.FindAll(organization4.Id))
                                                        {
                                                            if (item4.OrganizationInteractId == organization4.Id)
                                                            {
                                                                organization4.InterParam.Add(item4);
                                                            }
                                                            else if (item4.OrganizationId == organization4.Id)
                                                            {
                                                                organization4.InterParamInteract.Add(item4);
                                                            }
                                                            organization4.InterParamAll.Add(item4);
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "rate-item":
                                            {
                                                // Keyed by the first part as Id and the second part
                                                // as organization.
                                                cyvadex.core.Data._List_RateItem.Remove(new cyvadex.core.Data._ST_RateItem
                                                {
                                                    Id = oTemp.Id,
                                                    OrganizationId = strIds
                                                });
                                                break;
                                            }
                                        case "quick-address-ban":
                                            {
                                                // Keyed by organization (first part) and quick
                                                // address (second part).
                                                cyvadex.core.Storages.ListQuickAddressBan.Remove(new cyvadex.core.Data.QuickAddressBan
                                                {
                                                    OrganizationId = oTemp.Id,
                                                    QuickAddressId = strIds
                                                });
                                                break;
                                            }
                                        case "organization-currency":
                                            {
                                                cyvadex.core.Storages.ListOrganizationCurrency.Remove(oTemp);
                                                break;
                                            }
                                        case "areas-with-parents":
                                            {
                                                cyvadex.core.Storages.ListArea.Remove(oTemp);
                                                break;
                                            }
                                        default:
                                            {
                                                // Unknown names are logged with the whole item, and
                                                // the remaining ids are still processed.
                                                cyvadex.core.Utils.Global.Logger.MessageError("parseRefresh:Unknown obj-del<" + item.val + ">");
                                                break;
                                            }
                                    } //switch
                                }
                            } //for i
                            break;
                        //работа с картами
                        case "trip-cost-calculation-result":
                            {
                                // Result-only item: parsed and handed to the caller, with nothing
                                // cached.
                                cyvadex.core.Data.TripCostCalculationResult packageOnDemand = new cyvadex.core.Data.TripCostCalculationResult(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(packageOnDemand);
                                }
                                break;
                            }
                        case "disabled-sms":
                            {
                                cyvadex.core.Data.SmsDisabled smsDisabled = new cyvadex.core.Data.SmsDisabled(item.val);
                                // Merged into the sms storage by Id, overwriting any entry with
                                // the same key. Items without an Id, or arriving while there is no
                                // storage, are dropped.
                                if (string.IsNullOrEmpty(smsDisabled.Id))
                                {
                                    break;
                                }

                                SortedList<string, cyvadex.core.Data.SmsDisabled> storage = cyvadex.core.Helpers.SmsDisabledHelper.GetStorage();
                                if (storage == null)
                                {
                                    break;
                                }

                                storage[smsDisabled.Id] = smsDisabled;
                                break;
                            }
                        case "sms-package":
                            {
                                // Reached only when ListCollection has no list for this key;
                                // otherwise the generic block above handles it and continues. Here
                                // it is only returned.
                                cyvadex.core.Data.SmsPackage route = new cyvadex.core.Data.SmsPackage(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(route);
                                }
                                break;
                            }
                        case "sms-group":
                            {
                                cyvadex.core.Data.SmsGroup smsGroup = new cyvadex.core.Data.SmsGroup(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(smsGroup);
                                }
                                break;
                            }
                        case "sms-type":
                            {
                                cyvadex.core.Data.SmsType smsType = new cyvadex.core.Data.SmsType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(smsType);
                                }
                                break;
                            }
                        case "pc-get-file-async-result":
                            {
                                cyvadex.core.Commands.PCGetFileAsyncResult road = new cyvadex.core.Commands.PCGetFileAsyncResult(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(road);
                                }
                                break;
                            }
                        case "pc-buffer":
                            {
                                cyvadex.core.Data.PCBuffer pcBuffer = new cyvadex.core.Data.PCBuffer(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(pcBuffer);
                                }
                                break;
                            }
                        case "distribution":
                            {
                                cyvadex.core.Data.Distribution distribution = new cyvadex.core.Data.Distribution(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(distribution);
                                }
                                break;
                            }
        // НАСЕЛЕННЫЙ ПУНКТ
                        case "settlement":
                            {
                                // Add-or-update. A new id is added. A known id keeps its stored
                                // object, which is first overwritten from a fresh default instance
                                // and then re-read from the JSON, so references held elsewhere see
                                // the new values. Items with an empty id are ignored.
                                cyvadex.core.Data.Settlement settlement = new cyvadex.core.Data.Settlement(item.val);
                                if (settlement.Id.Length != 0)
                                {
                                    cyvadex.core.Data.Settlement settlementFind = cyvadex.core.Data.ListSettlement.Find(settlement.Id);
                                    if (settlementFind == null)//Добавление
                                    {
                                        cyvadex.core.Data.ListSettlement.Add(settlement);
                                    }
                                    else//Изменение
                                    {
                                        settlementFind.CopyOf(new cyvadex.core.Data.Settlement());
                                        settlementFind.Deserialize(item.val);
                                    }
                                }
                                break;
                            }
        // ЗОНА ОТВЕТСТВЕННОСТИ
                        case "trade-zone":
                            {
                                // Same add-or-update scheme for trade zones, keyed by the zone's
                                // Id.
                                cyvadex.core.Data.TradeZone tradeZone = new cyvadex.core.Data.TradeZone(item.val);
                                if (tradeZone.Id.Length != 0)
                                {
                                    cyvadex.core.Data.TradeZone tradeZoneFind = cyvadex.core.Data.ListTradeZone.Find(tradeZone.Id);
                                    if (tradeZoneFind == null)//Добавление
                                    {
                                        cyvadex.core.Data.ListTradeZone.Add(tradeZone);
                                    }
                                    else//Изменение
                                    {
                                        tradeZoneFind.CopyOf(new cyvadex.core.Data.TradeZone());
                                        tradeZoneFind.Deserialize(item.val);
                                    }
                                }
                                break;
                            }
        // ЗАКАЗ
                        case "order":
                            {
                                Console.WriteLine(item.val);
                                // The order reaches the caller only when it carries a nonzero cid
                                // equal to the command's, so orders pushed for other sessions
                                // update the cache without reaching this caller.
                                cyvadex.core.Data.Order order2 = new cyvadex.core.Data.Order(item.val);
                                if (listOut != null
                                    && order2.cid_() != 0
                                    && order2.cid_() == _action.cid_())
                                {
                                    listOut.Add(order2);
                                }

                                if (order2.Id.Length == 0)
                                {
                                    break;
                                }

                                // A deleted flag removes the order instead of merging it.
                                if (order2.IsDeleted_())
                                {
                                    cyvadex.core.Storages._List_Orders.Remove(order2);
                                    break;
                                }

                                // The stored order object is kept and refreshed in place, so open
                                // views that hold it see the change; the list-wide refresh after
                                // the loop tells them once.
                                cyvadex.core.Data.Order orderFind = cyvadex.core.Storages._List_Orders.Find(order2.Id);
                                if (orderFind == null)
                                {
                                    orderFind = order2;
                                    cyvadex.core.Storages._List_Orders.Add(orderFind);
                                }
                                else
                                {
                                    orderFind.CopyOf(new cyvadex.core.Data.Order());
                                    orderFind.Deserialize(item.val);
                                }                                    
                                break;
                            }
                        case "order-sale":
                            {
                                Console.WriteLine(item.val);
                                cyvadex.core.Data._ST_OrderSale orderSale = new cyvadex.core.Data._ST_OrderSale(item.val);
                                // One particular Id is written to the console a second time;
                                // nothing else is different for it.
                                if (orderSale.Id == "1231009988910")
                                {
                                    Console.WriteLine(item.val);
                                }
                                if (orderSale.Id.Length == 0)
                                {
                                    break;
                                }
                                // Sales have their own part of _List_Orders, searched and added
                                // through the Sale methods.
                                cyvadex.core.Data.Order orderFind = cyvadex.core.Storages._List_Orders.FindSale(orderSale.Id);
                                if (orderFind == null)
                                {
                                    orderFind = orderSale;
                                    cyvadex.core.Storages._List_Orders.AddSale(orderFind);
                                }
                                else
                                {
                                    orderFind.CopyOf(new cyvadex.core.Data.Order());
                                    // Status is set to Sold between the reset and the re-read, so
                                    // it stays Sold unless the JSON carries a status of its own.
                                    orderFind.Status = cyvadex.core.Enums.EnumOrderStatus.Sold;
                                    orderFind.Deserialize(item.val);
                                }
                                break;
                            }
        // тип быстрого адреса
                        case "quick-address-type":
                            {
                                // Same add-or-update scheme by Id; types with an empty id are
                                // ignored.
                                cyvadex.core.Data.QuickAddressType quickAddrType = new cyvadex.core.Data.QuickAddressType(item.val);
                                if (quickAddrType.Id.Length == 0) break;

                                cyvadex.core.Data.QuickAddressType quickAddrTypeFined = cyvadex.core.Storages.ListQuickAddressType.Find(quickAddrType.Id);
                                if (quickAddrTypeFined == null)//Добавление
                                {
                                    cyvadex.core.Storages.ListQuickAddressType.Add(quickAddrType);
                                }
                                else//Изменение
                                {
                                    quickAddrTypeFined.CopyOf(new cyvadex.core.Data.QuickAddressType());
                                    quickAddrTypeFined.Deserialize(item.val);
                                }
                                break;
                            }
        // сообщение
                        case "message":
                            {
                                // Messages are merged by Id; parseActionResult empties an order's
                                // messages beforehand unless the State was 2.
                                cyvadex.core.Data.Message message = new cyvadex.core.Data.Message(item.val);
                                if (message.Id.Length == 0) break;

                                cyvadex.core.Data.Message messageFined = cyvadex.core.Storages.ListMessage.Find(message.Id);
                                if (messageFined == null)//Добавление
                                {
                                    cyvadex.core.Storages.ListMessage.Add(message);
                                }
                                else//Изменение
                                {
                                    messageFined.CopyOf(new cyvadex.core.Data.Message());
                                    messageFined.Deserialize(item.val);
                                }
                                break;
                            }
        // уволенный сотрудник
                        case "staff-fired":
                            {
                                // The root key is renamed to staff so the Staff parser accepts the
                                // text; the same renamed text is used for the in-place update.
                                String strTemp = item.val.Replace("{\"staff-fired\":{", "{\"staff\":{");
                                cyvadex.core.Data.Staff staff = new cyvadex.core.Data.Staff(strTemp);
                                if (staff.Id.Length == 0) break;

                                if (staff.IsDeleted_())
                                {
                                    cyvadex.core.Storages.ListStaff.Get().Remove(staff.Id);
                                }
                                else
                                {
                                    cyvadex.core.Data.Staff staffFind = cyvadex.core.Storages.ListStaff.Get().Find(staff.Id);
                                    // An entry found under a different id counts as missing, so
                                    // the new staff member is added.
                                    if (staffFind == null                                                            //Добавление
                                        || staffFind.Id != staff.Id)
                                    {
                                        cyvadex.core.Storages.ListStaff.Get().Add(staff);
                                        staffFind = staff;
                                    }
                                    else//Изменение
                                    {
                                        staffFind.CopyOf(new cyvadex.core.Data.Staff());
                                        staffFind.Deserialize(strTemp);
                                    }
                                }

                                // Every fired-staff item goes to the caller, without any cid
                                // check.
                                if (listOut != null)
                                {
                                    listOut.Add(staff);
                                }

                                break;
                            }
        // класс автомобилей
                        case "car-class":
                            {
                                cyvadex.core.Data.CarClass carClass = new cyvadex.core.Data.CarClass(item.val);
                                if (carClass.Id.Length == 0) break;

                                cyvadex.core.Data.CarClass carClassFind = cyvadex.core.Storages.ListCarClass.Find(carClass.Id);
                                if (carClassFind == null)//Добавление
                                {
                                    cyvadex.core.Storages.ListCarClass.Add(carClass);
                                }
                                else//Изменение
                                {
                                    carClassFind.CopyOf(new cyvadex.core.Data.CarClass());
                                    carClassFind.Deserialize(item.val);
                                }
                                break;
                            }
        // масок регистрационного номера автомобиля
                        case "car-regnum-mask":
                            {
                                cyvadex.core.Data.CarRegnumMask carRegnumMask = new cyvadex.core.Data.CarRegnumMask(item.val);
                                // This one id is skipped entirely: continue moves to the next item
                                // without caching or returning it.
                                if (carRegnumMask.Id == "92429059")
                                {
                                    continue;
                                }
                                if (carRegnumMask.Id.Length == 0) break;

                                cyvadex.core.Data.CarRegnumMask carRegnumMaskFind = cyvadex.core.Storages.ListCarRegnumMask.Find(carRegnumMask.Id);
                                if (carRegnumMaskFind == null) //Добавление
                                {
                                    cyvadex.core.Storages.ListCarRegnumMask.Add(carRegnumMask);
                                }
                                else //Изменение
                                {
                                    carRegnumMaskFind.CopyOf(new cyvadex.core.Data.CarRegnumMask());
                                    // Re-read from the parsed copy's own serialization rather than
                                    // from the raw item text.
                                    carRegnumMaskFind.Deserialize(carRegnumMask.Serialize());
                                }
                                break;
                            }
        // роль пользователя
                        case "user-role":
                            {
                                cyvadex.core.Data.UserRole userRole = new cyvadex.core.Data.UserRole(item.val);
                                if (userRole.Id.Length == 0) break;

                                cyvadex.core.Data.UserRole userRoleFind = cyvadex.core.Storages.ListRole.Find(userRole.Id);
                                if (userRoleFind == null) //Добавление
                                {
                                    cyvadex.core.Storages.ListRole.Add(userRole);
                                }
                                else //Изменение
                                {
                                    userRoleFind.CopyOf(new cyvadex.core.Data.UserRole());
                                    userRoleFind.Deserialize(item.val);
                                }
                                break;
                            }
        // доступные согласно роли услуги
                        case "allowable-service":
                            {
                                // Each office keeps a per-city list of allowable services. An item
                                // without an office id, or for an office not in ListOffice, is
                                // dropped.
                                cyvadex.core.Data.OfficeService _osAllowableService = new cyvadex.core.Data.OfficeService(item.val);
                                if(string.IsNullOrEmpty(_osAllowableService.OfficeId))
                                {
                                    break;
                                }
                                cyvadex.core.Data.Office oOffice 
                                    = cyvadex.core.Storages.ListOffice.Get().Find(_osAllowableService.OfficeId);

                                if(oOffice == null)
                                {
                                    break;
                                }

                                if(oOffice.AllowableServiceDictionary == null)
                                {
                                    oOffice.AllowableServiceDictionary 
                                        = new Dictionary<string, List<cyvadex.core.Data.OfficeService>>();
                                }
                                // An item without a city is filed under its office's city.
                                if (string.IsNullOrEmpty(_osAllowableService.CityId))
                                {
                                    _osAllowableService.CityId = oOffice.CityId;
                                }

                                if (!oOffice.AllowableServiceDictionary.TryGetValue(_osAllowableService.CityId, 
                                                        out List<cyvadex.core.Data.OfficeService> listTmp))
                                {
                                    listTmp = new List<cyvadex.core.Data.OfficeService>(10);
                                    oOffice.AllowableServiceDictionary.Add(_osAllowableService.CityId, listTmp);
                                }

                                // A deleted item removes the entries with the same office, service
                                // and city; walking backwards keeps RemoveAt from skipping
                                // entries.
                                if (_osAllowableService.IsDeleted_() && listTmp.Count > 0)
                                {
                                    for (int i1 = listTmp.Count - 1; i1 >= 0; i1--)
                                    {
                                        if (listTmp[i1].OfficeId == _osAllowableService.OfficeId
                                            && listTmp[i1].ServiceId == _osAllowableService.ServiceId
                                            && listTmp[i1].CityId == _osAllowableService.CityId)
                                        {
                                            listTmp.RemoveAt(i1);
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise any entry for the same service and city is
                                    // replaced, so each list holds at most one entry per service.
                                    // Example: service 3 arriving twice for city 9 leaves one
                                    // entry.
                                    for (int i1 = listTmp.Count - 1; i1 >= 0; i1--)
                                    {
                                        if (_osAllowableService.ServiceId == listTmp[i1].ServiceId
                                            && _osAllowableService.CityId == listTmp[i1].CityId)
                                        {
                                            listTmp.RemoveAt(i1);
                                        }
                                    }

                                    listTmp.Add(_osAllowableService);

                                    // A default service becomes the office's default for that
                                    // city, overwriting any earlier one; a later non-default item
                                    // doesn't clear it.
                                    if (_osAllowableService.IsDefault_())
                                    {
                                        oOffice.AllowableServiceDefault[_osAllowableService.CityId] = _osAllowableService.ServiceId;
                                    }
                                }
                                break;
                            }
        // доступная контора
                        case "allowable-org":
                            {
                                cyvadex.core.Data.AllowableOrganization oAllowableOrganizationCopy 
                                    = new cyvadex.core.Data.AllowableOrganization(item.val);
                                if (oAllowableOrganizationCopy.Id.Length == 0) break;

                                cyvadex.core.Data.AllowableOrganization oAllowableOrganization 
                                    = cyvadex.core.Storages.ListOrganization.GetAllowableOrganization(oAllowableOrganizationCopy.Id);
                                if (oAllowableOrganization == null) //Добавление
                                {
                                    cyvadex.core.Storages.ListOrganization.AddAllowableOrganization(oAllowableOrganizationCopy);
                                    oAllowableOrganization = oAllowableOrganizationCopy;
                                }
                                else //Изменение
                                {
                                    // The two phone prefixes are copied before the reset and
                                    // written back after it, so the stored values survive whatever
                                    // this item carries for them.
                                    cyvadex.core.Data.AllowableOrganization oAllowableOrganizationClone2 
                                        = oAllowableOrganization.Clone();
                                    oAllowableOrganization.CopyOf(new cyvadex.core.Data.AllowableOrganization());
                                    oAllowableOrganization.Deserialize(item.val);
                                    oAllowableOrganization.ClientPhonePrefix = oAllowableOrganizationClone2.ClientPhonePrefix;
                                    oAllowableOrganization.DriverPhonePrefix = oAllowableOrganizationClone2.DriverPhonePrefix;
                                }
                                // The matching organization, when present, takes over account,
                                // town, country and town phone code; cache 1 is then dropped
                                // either way.
                                cyvadex.core.Data.Organization oOrganization 
                                    = cyvadex.core.Storages.ListOrganization.Get().Find(oAllowableOrganization.Id);

                                if (oOrganization != null)
                                {
                                    oOrganization.AccountId = oAllowableOrganization.AccountID;
                                    oOrganization.TownId = oAllowableOrganization.TownId;
                                    oOrganization.CountryId = oAllowableOrganization.CountryId;
                                    oOrganization.TownPhoneCode = oAllowableOrganization.TownPhoneCode;
                                }

                                cyvadex.core.Storages.ListOrganization.ClearCache(1);
                                break;
                            }
        // действие заказа
                        case "order-action":
                            {
                                cyvadex.core.Data._ST_OrderAction orderAction = new cyvadex.core.Data._ST_OrderAction(item.val);
                                // Items whose Id is only a colon, or whose StatusBegin is
                                // ActionAll or ActionForCall, are not cached.
                                if (orderAction.Id == ":"
                                    || orderAction.StatusBegin == cyvadex.core.Enums.EnumOrderStatus.ActionAll 
                                    || orderAction.StatusBegin == cyvadex.core.Enums.EnumOrderStatus.ActionForCall)
                                {
                                    break;
                                }

                                cyvadex.core.Data._ST_OrderAction orderActionFind 
                                    = cyvadex.core.Storages._List_OrderAction.Find(orderAction.DBAction, orderAction.StatusBegin);
                                if (orderActionFind == null) //Добавление
                                {
                                    cyvadex.core.Storages._List_OrderAction.Add(orderAction);
                                }
                                else //Изменение
                                {
                                    orderActionFind.CopyOf(new cyvadex.core.Data._ST_OrderAction());
                                    orderActionFind.Deserialize(item.val);
                                }

                                break;
                            }
        // количество согласованных документов по водителю
                        case "staff-balance":
                            {
                                cyvadex.core.Data.StaffBalance staffBalance = new cyvadex.core.Data.StaffBalance(item.val);
                                if (staffBalance.Id.Length == 0) break;

                                cyvadex.core.Data.StaffBalance staffBalanceFind = cyvadex.core.Storages.ListStaffBalance.Find(staffBalance.Id);
                                // An entry found under a different id counts as missing, and the
                                // balance is added.
                                if (staffBalanceFind == null                                                             //Добавление
                                    || staffBalanceFind.Id != staffBalance.Id)
                                {
                                    cyvadex.core.Storages.ListStaffBalance.Add(staffBalance);
                                }
                                else //Изменение
                                {
                                    staffBalanceFind.CopyOf(new cyvadex.core.Data.StaffBalance());
                                    staffBalanceFind.Deserialize(item.val);
                                }
                                break;
                            }
        // рейтинг водителя
                        case "driver-total-rate":
                            {
                                cyvadex.core.Data._ST_DriverTotalRate driverTotalRate
                                    = new cyvadex.core.Data._ST_DriverTotalRate(item.val);
                                // Same add-or-update scheme by Id for driver ratings.
                                if (driverTotalRate.Id.Length == 0) break;

                                cyvadex.core.Data._ST_DriverTotalRate driverTotalRateFind
                                    = cyvadex.core.Storages._List_DriverTotalRate.Find(driverTotalRate.Id);
                                if (driverTotalRateFind == null) //Добавление
                                {
                                    cyvadex.core.Storages._List_DriverTotalRate.Add(driverTotalRate);
                                }
                                else //Изменение
                                {
                                    driverTotalRateFind.CopyOf(new cyvadex.core.Data._ST_DriverTotalRate());
                                    driverTotalRateFind.Deserialize(item.val);
                                }
                                break;
                            }
        // состояние конторы
                        case "organization-status":
                            {
                                cyvadex.core.Data.OrganizationStatus organizationStatus 
                                    = new cyvadex.core.Data.OrganizationStatus(item.val);
                                if (organizationStatus.Id.Length == 0) break;

                                cyvadex.core.Data.OrganizationStatus organizationStatusFind 
                                    = cyvadex.core.Storages.ListOrganizationStatus.Find(organizationStatus.Id);
                                // As with staff balance, a mismatched id counts as missing.
                                if (organizationStatusFind == null                                                                     //Добавление
                                    || organizationStatusFind.Id != organizationStatus.Id)
                                {
                                    cyvadex.core.Storages.ListOrganizationStatus.Add(organizationStatus);
                                }
                                else//Изменение
                                {
                                    organizationStatusFind.CopyOf(new cyvadex.core.Data.OrganizationStatus());
                                    organizationStatusFind.Deserialize(item.val);
                                }
                                break;
                            }
        // персональная блокировка выполнения смены
                        case "disabled-shift":
                            {
                                cyvadex.core.Data._ST_DisabledShift disabledShift = new cyvadex.core.Data._ST_DisabledShift(item.val);
                                // Same add-or-update scheme by Id for personal shift blocks.
                                if (disabledShift.Id.Length == 0) break;

                                cyvadex.core.Data._ST_DisabledShift disabledShiftFind 
                                    = cyvadex.core.Data._List_DisabledShift.Find(disabledShift.Id);
                                if (disabledShiftFind == null) //Добавление
                                {
                                    cyvadex.core.Data._List_DisabledShift.Add(disabledShift);
                                }
                                else //Изменение
                                {
                                    disabledShiftFind.CopyOf(new cyvadex.core.Data._ST_DisabledShift());
                                    disabledShiftFind.Deserialize(item.val);
                                }
                                break;
                            }
        // местоположение водителя
                        case "driver-location":
                            {
                                cyvadex.core.Data.DriverLocation driverLocation 
                                    = new cyvadex.core.Data.DriverLocation(item.val);
                                if (driverLocation.Id.Length == 0) break;

                                cyvadex.core.Data.DriverLocation driverLocationFind
                                    = cyvadex.core.Storages.ListDriverLocation.Find(driverLocation.Id);
                                if (driverLocationFind == null) //Добавление
                                {
                                    cyvadex.core.Storages.ListDriverLocation.Add(driverLocation);
                                }
                                else //Изменение
                                {
                                    driverLocationFind.CopyOf(new cyvadex.core.Data.DriverLocation());
                                    driverLocationFind.Deserialize(item.val);
                                }
                                // The map's driver display is refreshed after every location item,
                                // so a packet with 50 locations refreshes it 50 times.
                                CYVADEX.CYVADEX_MAP_Dispatcher.CESTMapInterface.RefreshDrivers();
                                break;
                            }
        // назначенные пользователю смены
                        case "user-shift":
                            {
                                cyvadex.core.Data._ST_UserShift userShift = new cyvadex.core.Data._ST_UserShift(item.val);
                                // Same add-or-update scheme by Id for user shifts.
                                if (userShift.Id.Length == 0) break;

                                cyvadex.core.Data._ST_UserShift userShiftFind = cyvadex.core.Storages._List_UserShift.Find(userShift.Id);
                                if (userShiftFind == null) //Добавление
                                {
                                    cyvadex.core.Storages._List_UserShift.Add(userShift);
                                }
                                else //Изменение
                                {
                                    userShiftFind.CopyOf(new cyvadex.core.Data._ST_UserShift());
                                    userShiftFind.Deserialize(item.val);
                                }
                                break;
                            }
        // погода
                        case "weather":
                            var weather = new _ST_Weather(item.val);
                            // Weather isn't cached here; it is returned only when it has a type, a
                            // non-empty city and a real date.
                            if (weather.WeatherTypeId != null
                                && weather.CityId != null
                                && weather.CityId.Length > 0
                                && weather.Date != DateTime.MinValue)
                            {
                                if (listOut != null)
                                {
                                    listOut.Add(weather);
                                }
                            }
                            break;
        // телефоны конторы
                        case "office-phone":
                            {
                                cyvadex.core.Data.OfficePhone officePhone = new cyvadex.core.Data.OfficePhone(item.val);
                                if (officePhone.Id.Length == 0) break;
                                cyvadex.core.Data.OfficePhone officePhoneFind = cyvadex.core.Storages.ListOfficePhone.Find(officePhone.Id);
                                if (officePhoneFind == null)
                                {
                                    cyvadex.core.Storages.ListOfficePhone.Add(officePhone);
                                    officePhoneFind = officePhone;
                                }
                                else
                                {
                                    // The reset uses an instance that carries the stored office
                                    // id, then the JSON is re-read. The phone id is added to its
                                    // office's list when missing, for new and updated phones
                                    // alike.
                                    officePhoneFind.CopyOf(new cyvadex.core.Data.OfficePhone("", officePhoneFind.OfficeId));
                                    officePhoneFind.Deserialize(item.val);
                                }
                                if (officePhoneFind.Office != null 
                                    && !officePhoneFind.Office.ListPhone.Contains(officePhoneFind.Id))
                                {
                                    officePhoneFind.Office.ListPhone.Add(officePhoneFind.Id);
                                }
                                break;
                            }
        // задержки конторы
                        case "office-delay":
                            {
                                cyvadex.core.Data.OfficeDelay officeDelay = new cyvadex.core.Data.OfficeDelay(item.val);
                                if (officeDelay.Id.Length == 0) break;
                                // Only delays of class OC_SALE are kept; any other class skips the
                                // rest of this item through continue.
                                if (officeDelay.OrderClass != (int)cyvadex.core.Enums.EnumOrderClass.OC_SALE) 
                                    continue;
                                cyvadex.core.Data.OfficeDelay officeDelayFind 
                                    = cyvadex.core.Storages.ListOfficeDelay.Find(officeDelay.OfficeId, officeDelay.ServiceId, officeDelay.OrderClass.ToString());
                                if (officeDelayFind == null || officeDelay.OfficeId != officeDelayFind.OfficeId 
                                    || officeDelay.ServiceId != officeDelayFind.ServiceId 
                                    || officeDelay.OrderClass != officeDelayFind.OrderClass)
                                {
                                    cyvadex.core.Storages.ListOfficeDelay.Add(officeDelay);
                                }
                                else
                                {
                                    officeDelayFind.CopyOf(new cyvadex.core.Data.OfficeDelay());
                                    officeDelayFind.Deserialize(item.val);
                                }
                                break;
                            }
        // связка водитель-автомобиль
                        case "driver-car":
                            {
                                cyvadex.core.Data.DriverCar driverCar = new cyvadex.core.Data.DriverCar(item.val);
                                // A link needs both a driver and a car; otherwise it is dropped.
                                if (driverCar.DriverId.Length == 0 || driverCar.CarId.Length == 0) break;

                                if (driverCar.IsDeleted_())
                                {
                                    if (driverCar.CarId.Length != 0)
                                    {
                                        cyvadex.core.Data.Car car2 = cyvadex.core.Storages.ListCar.Get().Find(driverCar.CarId);
                                        if (car2 != null && car2.Id == driverCar.CarId)
                                        {
                                            car2.listDriver.Remove(driverCar.DriverId);
                                        }
                                    }
                                    if (driverCar.DriverId.Length != 0)
                                    {
                                        cyvadex.core.Data.Staff staff2 = cyvadex.core.Storages.ListStaff.Get().Find(driverCar.DriverId);
                                        if (staff2 != null && staff2.Id == driverCar.DriverId)
                                        {
                                            staff2.listCar.Remove(driverCar.CarId);
                                            // A driver whose current car was the unlinked one
                                            // loses it.
                                            if (staff2.sCarId == driverCar.CarId)
                                            {
                                                staff2.sCarId = null;
                                            }
                                        }
                                    }
                                    cyvadex.core.Storages.ListDriverCar.Remove(driverCar);
                                }
                                else
                                {
                                    // Found by the driver-car pair. The link is then recorded on
                                    // both the car and the driver, without duplicates.
                                    cyvadex.core.Data.DriverCar driverCar3 = cyvadex.core.Storages.ListDriverCar.Find(driverCar.DriverId, driverCar.CarId);
                                    if (driverCar3 == null)
                                    {
                                        driverCar3 = driverCar;
                                        cyvadex.core.Storages.ListDriverCar.Add(driverCar3);
                                    }
                                    else
                                    {
                                        driverCar3.CopyOf(new cyvadex.core.Data.DriverCar());
                                        driverCar3.Deserialize(item.val);
                                    }
                                    cyvadex.core.Data.Car car3 = cyvadex.core.Storages.ListCar.Get().Find(driverCar3.CarId);
                                    if (car3 != null && car3.Id == driverCar3.CarId)
                                    {
                                        List<string> listDriver = car3.listDriver;
                                        if (!listDriver.Contains(driverCar3.DriverId))
                                        {
                                            listDriver.Add(driverCar3.DriverId);
                                        }
                                    }
                                    cyvadex.core.Data.Staff staff3 = cyvadex.core.Storages.ListStaff.Get().Find(driverCar3.DriverId);
                                    if (staff3 != null && staff3.Id == driverCar3.DriverId)
                                    {
                                        List<string> listCar = staff3.listCar;
                                        if (!listCar.Contains(driverCar3.CarId))
                                        {
                                            listCar.Add(driverCar3.CarId);
                                        }
                                        // A default link makes this car the driver's current car;
                                        // a non-default link doesn't clear an existing current
                                        // car.
                                        if (driverCar3.IsDefault)
                                        {
                                            staff3.sCarId = driverCar3.CarId;
                                        }
                                    }
                                }
                                break;
                            }
        // заказ (история заказа)
                        case "order-history":
                            {
                                // Appended without an id check; duplicates are avoided only by
                                // parseActionResult emptying the list for each packet whose State
                                // isn't 2.
                                cyvadex.core.Data._List_OrderHistory.Add(new cyvadex.core.Data.OrderHistory(item.val));
                                break;
                            }
        // оплата заказа
                        case "order-pay":
                            {
                                // Appended the same way; the list is emptied by parseActionResult
                                // under the same rule.
                                cyvadex.core.Data._List_OrderPay.Add(new cyvadex.core.Data.OrderPay(item.val));
                                break;
                            }
                        // телефонная плохая история
                        case "phone-bad-story":
                            {
                                // Result-only, as are most of the following keys: parsed, handed
                                // to a collecting caller, and otherwise dropped.
                                cyvadex.core.Data.PhoneBadStory phoneBadStory = new cyvadex.core.Data.PhoneBadStory(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(phoneBadStory);
                                }
                                break;
                            }
        // отфильтрованные заказы со всеми атрибутами 
                        case "phone-order":
                            {
                                // Returned only when its cid is nonzero and matches the command's;
                                // the caller gets the order built by getOrder, and nothing is
                                // cached.
                                cyvadex.core.Data._ST_PhoneOrder addrValue = new cyvadex.core.Data._ST_PhoneOrder(item.val);
                                if (addrValue.OrderId.Length == 0)
                                {
                                    break;
                                }

                                if (addrValue.cid == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    if (addrValue.cid == _action.cid)
                                    {
                                        if (listOut != null)
                                        {
                                            listOut.Add(addrValue.getOrder());
                                        }
                                    }
                                }
                                break;
                            }
        // количество заказов, но нужно обновить списки от других сеансов
                        case "phone-order-count":
                            {
                                // Counts are returned whatever their cid, unlike the phone orders
                                // above.
                                var phoneAddrValue = new cyvadex.core.Data._ST_PhoneOrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(phoneAddrValue);
                                }
                                break;
                            }
                        // текущие заказы по телефону
                        case "current-phone-order":
                            {
                                // Same cid filter and getOrder conversion as phone-order.
                                cyvadex.core.Data._ST_CurrentPhoneOrders currentOrder = new cyvadex.core.Data._ST_CurrentPhoneOrders(item.val);
                                if (currentOrder.OrderId.Length == 0)
                                {
                                    break;
                                }

                                if (currentOrder.cid == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    if (currentOrder.cid == _action.cid)
                                    {
                                        if (listOut != null)
                                        {
                                            listOut.Add(currentOrder.getOrder());
                                        }
                                    }
                                }

                                break;
                            }
        // ответ на запрос найти доступные машины
                        case "find-car":
                            {
                                // Same cid filter: answers to other sessions' searches are
                                // dropped.
                                var findCar = new cyvadex.core.Data._ST_FindCar(item.val);
                                if (findCar.cid == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    if (findCar.cid == _action.cid)
                                    {
                                        if (listOut != null)
                                        {
                                            listOut.Add(findCar);
                                        }
                                    }
                                }
                                break;
                            }
        // ответ на запрос найти доступных сотрудников
                        case "find-staff":
                            {
                                // Same cid filter for staff search answers.
                                cyvadex.core.Data._ST_FindStaff findStaff = new cyvadex.core.Data._ST_FindStaff(item.val);
                                if (findStaff.cid == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    if (findStaff.cid == _action.cid)
                                    {
                                        if (listOut != null)
                                        {
                                            listOut.Add(findStaff);
                                        }
                                    }
                                }
                                break;
                            }
        // фото машинки
                        case "car-photo":
                            {
                                cyvadex.core.Data.CarPhoto carPhoto = new cyvadex.core.Data.CarPhoto(item.val);
                                // Needs a car id and photo data, and the car must be in ListCar.
                                if (carPhoto.CarId.Length == 0 || carPhoto.Photo == null)
                                {
                                    break;
                                }

                                cyvadex.core.Data.Car car4 = cyvadex.core.Storages.ListCar.Get().Find(carPhoto.CarId);
                                if (car4 != null)
                                {
                                    // With PhotoSCN still 0 the photo list is emptied first, so a
                                    // first load starts from an empty list.
                                    if (car4.PhotoSCN == 0)
                                    {
                                        car4.Photos.Clear();
                                    }

                                    if (carPhoto.IsDeleted_())
                                    {
                                        for (int i2 = car4.Photos.Count - 1; i2 >= 0; i2--)
                                        {
                                            if (car4.Photos[i2].Id == carPhoto.Id)
                                            {
                                                car4.Photos.RemoveAt(i2);
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bool found = false;
                                        // An update overwrites the first entry that has the same
                                        // Id or an empty Id; with neither, the photo is appended.
                                        for (int i2 = 0; i2 < car4.Photos.Count; i2++)
                                        {
                                            if (car4.Photos[i2].Id.Length == 0 || car4.Photos[i2].Id == carPhoto.Id)
                                            {
                                                car4.Photos[i2].CopyOf(carPhoto);
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found)
                                        {
                                            car4.Photos.Add(carPhoto);
                                        }
                                    }

                                    // PhotoSCN only grows: a photo with SCN 15 raises 10 to 15,
                                    // and a later one with 12 leaves it at 15.
                                    if (car4.PhotoSCN < carPhoto.SCN)
                                    {
                                        car4.PhotoSCN = carPhoto.SCN;
                                    }
                                }
                                break;
                            }
        // фото персонала
                        case "staff-photo":
                            {
                                cyvadex.core.Data._ST_StaffPhoto staffPhoto = new cyvadex.core.Data._ST_StaffPhoto(item.val);
                                if (staffPhoto.StaffId.Length != 0)
                                {
                                    cyvadex.core.Data.Staff staff5 = cyvadex.core.Storages.ListStaff.Get().Find(staffPhoto.StaffId);
                                    if (staff5 != null)
                                    {
                                        // The staff member gets the photo bytes and is marked
                                        // loaded; the item is returned to the caller whether or
                                        // not the staff member was found.
                                        staff5.bytePhoto = staffPhoto.Photo;
                                        staff5.bPhotoLoaded = true;
                                    }
                                }
                                if (listOut != null)
                                {
                                    listOut.Add(staffPhoto);
                                }
                                break;
                            }
        // тайл карты
                        case "tile":
                            {
                                // Map tiles are only returned, never cached here.
                                cyvadex.core.Data._ST_Tile _tile = new cyvadex.core.Data._ST_Tile(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(_tile);
                                }
                                break;
                            }
        // блокировка водителя
                        case "driver-lock":
                            {
                                cyvadex.core.Data.DriverLock driverLock = new cyvadex.core.Data.DriverLock(item.val);
                                // Returned only when the lock item carries a nonzero cid; the cid
                                // isn't compared with the command's.
                                if (driverLock.cid != 0)
                                {
                                    if (listOut != null)
                                    {
                                        listOut.Add(driverLock);
                                    }
                                }
                                break;
                            }
        // отчет по заказам
                        case "report::common-order-count":
                            {
                                // Report rows, like most report::* keys below: one item per row,
                                // each parsed and returned; with no caller collecting they are
                                // parsed and dropped.
                                var st = new CYVADEX.Reports._ST_OrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по расходам
                        case "report::inex-report-type":
                            {
                                var st = new CYVADEX.Reports._ST_InexReportType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по расходам (количества)
                        case "report::inex-pay-count":
                            {
                                var st = new CYVADEX.Reports._ST_InexPayCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет о смене водителя
                        case "report::work-driver-shift":
                            {
                                CYVADEX.Forms._ST_WorkDriverShift st = new CYVADEX.Forms._ST_WorkDriverShift(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по водителям
                        case "report::driver-order":
                            {
                                CYVADEX.Reports._ST_DriverOrder order = new CYVADEX.Reports._ST_DriverOrder(item.val);
                                if (listOut != null)
                                {
                                    // Only when a caller is collecting: a Distance above 200 is
                                    // divided by 1000, so 1500 becomes 1.5 and 180 stays 180.
                                    order.Distance = order.Distance / (order.Distance > 200M ? 1000 : 1);
                                    listOut.Add(order);
                                }
                                break;
                            }
                        // отчет по водителям (количество)
                        case "report::driver-order-count":
                            {
                                CYVADEX.Reports._ST_DriverOrderCount st = new CYVADEX.Reports._ST_DriverOrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по диспетчерским выполнениям
                        case "report::dispatcher-action":
                            {
                                CYVADEX.Reports._ST_DispatcherAction st = new CYVADEX.Reports._ST_DispatcherAction(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по бартерным заказам (количество)
                        case "report::driver-barter-count":
                            {
                                CYVADEX.Reports._ST_DriverBarterOrderCount order = new CYVADEX.Reports._ST_DriverBarterOrderCount(item.val);
                                if (listOut != null)
                                {
                                    // Same rule as the driver-order report: a Distance above 200
                                    // is divided by 1000 before the row is returned.
                                    order.Distance = order.Distance / (order.Distance > 200M ? 1000 : 1);
                                    listOut.Add(order);
                                }
                                break;
                            }
        // отчет по бартерным заказам
                        case "report::driver-barter-order":
                            {
                                CYVADEX.Reports._ST_DriverBarterOrder st = new CYVADEX.Reports._ST_DriverBarterOrder(item.val);
                                if (listOut != null)
                                {
                                    // Same Distance rule again, applied only when the row is
                                    // returned.
                                    st.Distance = st.Distance / (st.Distance > 200M ? 1000 : 1);
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по заказам клиентов (количество)
                        case "report::contractor-count":
                            {
                                CYVADEX.Reports._ST_ContractorOrderCount st = new CYVADEX.Reports._ST_ContractorOrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по заказам клиентов
                        case "report::contractor-order":
                            {
                                CYVADEX.Reports._ST_ContractorOrder st = new CYVADEX.Reports._ST_ContractorOrder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // заказы продажи (количество)
                        case "report::sell-order-count":
                            {
                                CYVADEX.Reports._ST_SellOrderCount st = new CYVADEX.Reports._ST_SellOrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // заказы продажи
                        case "report::sell-order":
                            {
                                CYVADEX.Reports._ST_SellOrder st = new CYVADEX.Reports._ST_SellOrder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по закупкам (количество)
                        case "report::buy-order-count":
                            {
                                CYVADEX.Reports._ST_BuyOrderCount st = new CYVADEX.Reports._ST_BuyOrderCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по закупкам
                        case "report::buy-order":
                            {
                                CYVADEX.Reports._ST_BuyOrder st = new CYVADEX.Reports._ST_BuyOrder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // закупки не назначенные водителю
                        case "report::buy-order-unset-driver":
                            {
                                CYVADEX.Reports._ST_BuyOrderUnsetDriver st = new CYVADEX.Reports._ST_BuyOrderUnsetDriver(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по отмененным закупкам
                        case "report::buy-cancel-order":
                            {
                                CYVADEX.Reports._ST_BuyCancelOrder st = new CYVADEX.Reports._ST_BuyCancelOrder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по связанным автомобилям
                        case "report::driver-car":
                            {
                                CYVADEX.Reports._ST_ReportDriverCar st = new CYVADEX.Reports._ST_ReportDriverCar(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по водителям
                        case "report::drivers":
                            {
                                CYVADEX.Reports._ST_ReportDriver st = new CYVADEX.Reports._ST_ReportDriver(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по мультикэш сотруднику
                        case "report::multicash-pay-staff":
                            {
                                CYVADEX.Reports._ST_MultiCashPayStaff st = new CYVADEX.Reports._ST_MultiCashPayStaff(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по мультикэш
                        case "report::multicash-pay":
                            {
                                CYVADEX.Reports._ST_MultiCashPay st = new CYVADEX.Reports._ST_MultiCashPay(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по сообщениям
                        case "report::sms-count":
                            {
                                CYVADEX.Reports._ST_SMSCount st = new CYVADEX.Reports._ST_SMSCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // отчет по всем оповещениям автоподбора
                        case "report::autoassign-offer":
                            {
                                CYVADEX.Reports.AutoassignOffer st = new CYVADEX.Reports.AutoassignOffer(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // статистика по оповещениям заказов агрегированная по конторам
                        case "report::autoassign-offer-by-organization":
                            {
                                CYVADEX.Reports.AutoassignOfferByOrganization st = new CYVADEX.Reports.AutoassignOfferByOrganization(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // статистика по оповещениям заказов агрегированная по водителям
                        case "report::autoassign-offer-by-driver":
                            {
                                CYVADEX.Reports.AutoassignOfferByDriver st = new CYVADEX.Reports.AutoassignOfferByDriver(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
                        // отчет по вызовам
                        case "pc-report--call-stat":
                            {
                                // The key has a double hyphen, and the case must match it exactly.
                                CYVADEX.Reports._ST_PCReportCallStat st = new CYVADEX.Reports._ST_PCReportCallStat(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // пользовательский сеанс
                        case "pda-session":
                            {
                                // Added to _List_PDASession without checking for an existing
                                // entry; the list is emptied when the pda-session reference is
                                // requested.
                                cyvadex.core.Storages._List_PDASession.Add(new cyvadex.core.Data._ST_PDASession(item.val));
                                break;
                            }
        // телефонное местоположение
                        case "phone-address":
                            {
                                // Phone locations are returned only; nothing is cached.
                                cyvadex.core.Data.PhoneAddress phoneAddress = new cyvadex.core.Data.PhoneAddress(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(phoneAddress);
                                }
                                break;
                            }
        // улица поиска
                        case "find-street":
                            {
                                cyvadex.core.Data.FindStreet findStreet = new cyvadex.core.Data.FindStreet(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(findStreet);
                                }
                                break;
                            }
        // адрес поиска
                        case "find-address":
                            {
                                cyvadex.core.Data.FindAddress findAddress = new cyvadex.core.Data.FindAddress(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(findAddress);
                                }
                                break;
                            }
        // задержка в минутах для конторы и услуги
                        case "org-sale-delay":
                            {
                                cyvadex.core.Data.OrganizationSaleDelay organizationSaleDelay = new cyvadex.core.Data.OrganizationSaleDelay(item.val);
                                // Same add-or-update scheme by Id for organization sale delays.
                                if (organizationSaleDelay.Id.Length == 0) break;

                                cyvadex.core.Data.OrganizationSaleDelay organizationSaleDelayFind 
                                    = cyvadex.core.Storages.ListOrganizationSaleDelay.Find(organizationSaleDelay.Id);
                                if (organizationSaleDelayFind == null)
                                {
                                    cyvadex.core.Storages.ListOrganizationSaleDelay.Add(organizationSaleDelay);
                                }
                                else
                                {
                                    organizationSaleDelayFind.CopyOf(new cyvadex.core.Data.OrganizationSaleDelay());
                                    organizationSaleDelayFind.Deserialize(item.val);
                                }
                                break;
                            }
        // дополнительные телефоны контрагента
                        case "contractor-phone":
                            {
                                cyvadex.core.Data.ContractorPhone contractorPhone = new cyvadex.core.Data.ContractorPhone(item.val);
                                // An Id that is only a colon is skipped like an empty one. After
                                // merging, the phone id is added to the contractor's ListPhone
                                // when missing.
                                if (contractorPhone.Id.Length == 0
                                    || contractorPhone.Id == ":")
                                {
                                    break;
                                }

                                var contractorPhoneFind = cyvadex.core.Storages.ListContractorPhone.Find(contractorPhone.Id);
                                if (contractorPhoneFind == null)
                                {
                                    contractorPhoneFind = contractorPhone;
                                    cyvadex.core.Storages.ListContractorPhone.Add(contractorPhoneFind);
                                }
                                else
                                {
                                    contractorPhoneFind.CopyOf(new cyvadex.core.Data.ContractorPhone());
                                    contractorPhoneFind.Deserialize(item.val);
                                }

                                string contractorId = contractorPhoneFind.ContractorId;
                                cyvadex.core.Data.Contractor contractorTemp
                                    = cyvadex.core.Storages.ListContractor.Get().Find(contractorId);
                                if (contractorTemp != null 
                                    && contractorTemp.Id == contractorPhoneFind.ContractorId)
                                {
                                    List<string> listTmp = contractorTemp.ListPhone;
                                    if (!listTmp.Contains(contractorPhoneFind.PhoneId))
                                    {
                                        listTmp.Add(contractorPhoneFind.PhoneId);
                                    }
                                }
                                break;
                            }
        // параметры торговли
                        case "org-trade-param":
                            {
                                // Reached only when ListCollection has no list for this key.
                                // Deleted items are removed and others merged; in both cases cache
                                // 4 is dropped and both organizations' parameter lists are rebuilt
                                // as in the obj-del handling.
                                cyvadex.core.Data.OrgTradeParameter orgTradeParams = new cyvadex.core.Data.OrgTradeParameter(item.val);
                                if (orgTradeParams.Id.Length == 0) break;

                                if (orgTradeParams.IsDeleted_())
                                {
                                    cyvadex.core.Storages.ListOrgTradeParameters.Remove(orgTradeParams);
                                }
                                else
                                {
                                    cyvadex.core.Data.OrgTradeParameter orgTradeParamsFind = cyvadex.core.Storages.ListOrgTradeParameters.Find(orgTradeParams.Id);
                                    if (orgTradeParamsFind == null)
                                    {
                                        cyvadex.core.Storages.ListOrgTradeParameters.Add(orgTradeParams);
                                    }
                                    else
                                    {
                                        orgTradeParamsFind.CopyOf(new cyvadex.core.Data.OrgTradeParameter());
                                        orgTradeParamsFind.Deserialize(item.val);
                                    }
                                }
                                cyvadex.core.Storages.ListOrganization.ClearCache(4);

                                if (orgTradeParams.OrganizationId.Length != 0)
                                {
                                    cyvadex.core.Data.Organization organization5 
                                        = cyvadex.core.Storages.ListOrganization.Get().Find(orgTradeParams.OrganizationId);
                                    if (organization5 != null && organization5.Id == orgTradeParams.OrganizationId)
                                    {
                                        organization5.InterParamAll.Clear();
                                        organization5.InterParam.Clear();
                                        organization5.InterParamInteract.Clear();
                                        foreach (cyvadex.core.Data.OrgTradeParameter item3 in cyvadex.core.Storages.ListOrgTradeParameters.FindAll(organization5.Id))
                                        {
                                            if (item3.OrganizationInteractId == organization5.Id)
                                            {
                                                organization5.InterParam.Add(item3);
                                            }
                                            else if (item3.OrganizationId == organization5.Id)
                                            {
                                                organization5.InterParamInteract.Add(item3);
                                            }
                                            organization5.InterParamAll.Add(item3);
                                        }
                                    }
                                }

                                if (orgTradeParams.OrganizationInteractId.Length != 0)
                                {
                                    cyvadex.core.Data.Organization organization6 = cyvadex.core.Storages.ListOrganization.Get().Find(orgTradeParams.OrganizationInteractId);
                                    if (organization6 != null && organization6.Id == orgTradeParams.OrganizationInteractId)
                                    {
                                        organization6.InterParamAll.Clear();
                                        organization6.InterParam.Clear();
                                        organization6.InterParamInteract.Clear();
                                        foreach (cyvadex.core.Data.OrgTradeParameter item4 in cyvadex.core.Storages.ListOrgTradeParameters.FindAll(organization6.Id))
                                        {
                                            if (item4.OrganizationInteractId == organization6.Id)
                                            {
                                                organization6.InterParam.Add(item4);
                                            }
                                            else if (item4.OrganizationId == organization6.Id)
                                            {
                                                organization6.InterParamInteract.Add(item4);
                                            }
                                            organization6.InterParamAll.Add(item4);
                                        }
                                    }
                                }
                                break;
                            }
        // фактический платеж клиента
                        case "client-pay":
                            {
                                // Payment rows and totals below are only returned, never cached.
                                var st = new cyvadex.core.Data.ClientPay(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // фактический платеж водителя
                        case "staff-pay":
                            {
                                var st = new cyvadex.core.Data.StaffPay(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Платеж
                        case "pay":
                            {
                                var st = new cyvadex.core.Data.Pay(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Тотал платеж
                        case "pay-total":
                            {
                                var st = new cyvadex.core.Data._ST_PayTotal(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Тотал платеж клиента
                        case "client-pay-total":
                            {
                                var st = new cyvadex.core.Data._ST_ClientPayTotal(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Тотал платеж водителя
                        case "staff-pay-total":
                            {
                                var st = new cyvadex.core.Data._ST_StaffPayTotal(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // КРЕДИТНЫЙ АККАУНТ ОРГАНИЗАЦИИ
                        case "credit-org-account":
                            {
                                var st = new cyvadex.core.Data.CreditOrgAccount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СПЕЦИАЛЬНЫЙ АККАУНТ ОРГАНИЗАЦИИ
                        case "special-org-account":
                            {
                                var st = new cyvadex.core.Data.SpecialOrgAccount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // АККЕСС ВСЕХ ПОЛЬЗОВАТЕЛЕЙ
                        case "access-all-user-role":
                            {
                                var st = new cyvadex.core.Data._ST_AllUserRole(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // АККЕС
                        case "access-user-role":
                            {
                                var st = new cyvadex.core.Data.AccessUserRole(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ПАРАМЕТРЫ РАСЧЕТА ТАРИФА
                        case "rate":
                            {
                                var st = new cyvadex.core.Data._ST_Rate(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ДЕЙСТВИЯ В СИСТЕМЕ
                        case "action":
                            {
                                var st = new cyvadex.core.Data.DBAction(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СИСТЕМНЫЕ ЛОГИ
                        case "access-log":
                            {
                                var st = new CYVADEX.Forms._JSON_AccessLog(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // элементы расчета тарифа по организациям
                        case "rate-item":
                            {
                                cyvadex.core.Data._ST_RateItem st = new cyvadex.core.Data._ST_RateItem(item.val);
                                // An Id that is only a colon is skipped like an empty one;
                                // otherwise the usual add-or-update by Id.
                                if (st.Id.Length == 0
                                    || st.Id == ":")
                                {
                                    break;
                                }

                                cyvadex.core.Data._ST_RateItem stFind = cyvadex.core.Data._List_RateItem.Find(st.Id);
                                if (stFind == null)
                                {
                                    stFind = st;
                                    cyvadex.core.Data._List_RateItem.Add(stFind);
                                }
                                else
                                {
                                    stFind.CopyOf(new cyvadex.core.Data._ST_RateItem());
                                    stFind.Deserialize(item.val);
                                }
                                break;
                            }
        // количество значений элементов расчета тарифа по организациям
                        case "rate-item-value-list":
                            {
                                cyvadex.core.Data._ST_RateItemValueList st = new cyvadex.core.Data._ST_RateItemValueList(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СТОИМОСТЬ АРЕНДЫ
                        case "rent-cost":
                            {
                                var st = new cyvadex.core.Data.RentCost(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ГРУППА СТОИМОСТЕЙ
                        case "cost-group":
                            {
                                var st = new cyvadex.core.Data.CostGroup(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // конфигурация операций по счету водителя 
                        case "pay-config":
                            {
                                var st = new cyvadex.core.Data._ST_PayConfig(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ЗНАЧЕНИЕ ПАРАМЕТРА
                        case "config-value":
                            {
                                var st = new cyvadex.core.Data.ConfigValue(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ОБЩАЯ ИНФОРМАЦИЯ ПО ПРОДАЖЕ
                        case "sale-order-info":
                            {
                                var st = new cyvadex.core.Data._ST_SaleOrderInfo(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // действие пользователя
                        case "user-action":
                            {
                                var st = new cyvadex.core.Data.UserAction(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // координаты адреса
                        case "address-coords":
                            {
                                var st = new cyvadex.core.Data.AddressCoords(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тип здания
                        case "building-type":
                        case "db-building-type":
                            {
                                // The db-building-type root key is renamed so both keys parse as
                                // the same type.
                                var st = new cyvadex.core.Data._ST_BuildingType(item.val.Replace("{\"db-building-type\":{", "{\"building-type\":{"));
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // телефонное местоположение населенного пункта
                        case "city-phone-address":
                            {
                                var st = new cyvadex.core.Data.CityPhoneAddress(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // цвет дома
                        case "house-color":
                            {
                                var st = new cyvadex.core.Data._ST_HouseColor(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // назначение дома
                        case "house-use-type":
                            {
                                var st = new cyvadex.core.Data._ST_HouseUseType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // телефон клиента
                        case "user-phone":
                            {
                                var st = new cyvadex.core.Data._ST_UserPhone(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // конфигурационные параметры список
                        case "config-parameters-list":
                            {
                                // Reached only when ListCollection has no list for this key;
                                // otherwise the generic block handles it. Here it is only
                                // returned.
                                var st = new cyvadex.core.Data.ConfigParametersList(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тариф водителя по умолчанию
                        case "default-driver-tariff":
                            {
                                var st = new cyvadex.core.Data._ST_DriverTariff(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // дополнительные отношения между контрагентами
                        case "organization-relation":
                            {
                                var st = new cyvadex.core.Data.OrganizationRelation(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТАРИФ КОНТРАГЕНТА
                        case "contractor-tariff":
                            {
                                cyvadex.core.Data.ContractorTariff st = new cyvadex.core.Data.ContractorTariff(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТЕЛЕФОННЫЙ КЛИЕНТ
                        case "phone-customer":
                            {
                                cyvadex.core.Data.PhoneCustomer st = new cyvadex.core.Data.PhoneCustomer(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ПАРАМЕТР ПОЛЬЗОВАТЕЛЯ
                        case "user-parameter":
                            {
                                var st = new CYVADEX.App._ST_UserParameter(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТИП ТАРИФА
                        case "tariff-type":
                            {
                                var st = new cyvadex.core.Data._ST_TariffType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СПИСОК ОСТАНОВОК
                        case "stop-list":
                            {
                                var st = new CYVADEX.Forms._ST_StopList(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТИП БЛОКИРОВКИ ВОДИТЕЛЯ
                        case "driver-lock-type":
                            {
                                var st = new cyvadex.core.Data._ST_DriverLockType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // КАТЕГОРИЯ АВТОМОБИЛЕЙ
                        case "car-category":
                            {
                                var st = new cyvadex.core.Data.CarCategory(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТАРИФ ОРГАНИЗАЦИИ
                        case "organization-tariff":
                            {
                                var st = new cyvadex.core.Data._ST_OrganizationTariff(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТАРИФ
                        case "tariff":
                            {
                                var st = new cyvadex.core.Data.OrganizationTariff(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ЭЛЕМЕНТ ТАРИФА
                        case "tariff-item":
                            {
                                var st = new cyvadex.core.Data.TariffItem(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // цвет автомобиля
                        case "car-color":
                            {
                                var st = new cyvadex.core.Data.CarColor(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тип документа
                        case "doc-type":
                            {
                                var st = new cyvadex.core.Data.DocType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // вид автомобиля
                        case "car-kind":
                            {
                                // car-kind also appears in the generic block, which takes it
                                // whenever ListCollection has a list for it; this case only
                                // returns it.
                                var st = new cyvadex.core.Data.CarKind(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тип автомобиля
                        case "car-type":
                            {
                                var st = new cyvadex.core.Data.CarType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // место документа
                        case "doc-place":
                            {
                                var st = new cyvadex.core.Data.DocPlace(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // конторы фиксированного баланса
                        case "multicash-org":
                            {
                                var st = new cyvadex.core.Data._ST_MulticashOrg(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Причина отмены заказа
                        case "order-cancel-type":
                            {
                                var st = new cyvadex.core.Data.OrderCancelType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Класс операции
                        case "pay-class":
                            {
                                var st = new cyvadex.core.Data._ST_PayClass(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тип платежа
                        case "pay-type":
                            {
                                var st = new cyvadex.core.Data.PayType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Единицы длины/площади/объема
                        case "unit":
                            {
                                var st = new cyvadex.core.Data._ST_Unit(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Типы непринятого заказа драйверами
                        case "unset-driver-type":
                            {
                                var st = new cyvadex.core.Data._ST_UnsetDriverType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Услуга
                        case "service":
                            {
                                var st = new cyvadex.core.Data.Service(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // статус трудоустройства
                        case "staff-status":
                            {
                                var st = new cyvadex.core.Data.StaffStatus(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // тип увольнения
                        case "staff-dismiss-type":
                            {
                                var st = new cyvadex.core.Data._ST_StaffDismissType(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // единица периода
                        case "period-unit":
                            {
                                var st = new cyvadex.core.Data.PeriodUnit(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // маска телефонного номера
                        case "phone-mask":
                            {
                                var st = new cyvadex.core.Data.PhoneNumberPattern(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // единица получения арендной платы
                        case "rent-get-unit":
                            {
                                var st = new cyvadex.core.Data.RentUnit(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // аренда водителя
                        case "staff-rent":
                            {
                                var st = new cyvadex.core.Data._ST_StaffRent(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ЗАПЛАНИРОВАННАЯ ВОДИТЕЛЬСКАЯ СМЕНА
                        case "driver-shift-schedule":
                            {
                                var st = new cyvadex.core.Data._ST_DriverShiftSchedule(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СТОИМОСТЬ СМЕНЫ
                        case "shift-cost":
                            {
                                var st = new cyvadex.core.Data._ST_ShiftCost(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ФАКТИЧЕСКИ ИСПОЛЬЗУЕМАЯ ПОЛЬЗОВАТЕЛЕМ ЗОНА
                        case "address-areas":
                            {
                                var st = new cyvadex.core.Data._ST_AddressAreas(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // КОРРЕКТИРОВКА РАСЧЕТОВ ПО ЗАКАЗУ
                        case "correct-cashless-order":
                            {
                                var st = new CYVADEX.Forms.CorrectCashlessOrder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // КОНФИГУРАЦИОННЫЙ ПАРАМЕТР
                        case "config-parameters":
                            {
                                var st = new cyvadex.core.Data.ConfigParameters(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ГЛАВНАЯ КОНТОРА
                        case "main-office":
                            {
                                // Requesting the main-office reference empties nothing, and the
                                // answer is only returned here.
                                var st = new cyvadex.core.Data.MainOffice(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТЕЛЕФОН ОРГАНИЗАЦИИ
                        case "organization-phone":
                            {
                                var st = new cyvadex.core.Data._ST_OrganizationPhone(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ДНИ НЕДЕЛИ СМЕНЫ
                        case "shift-week-day":
                            {
                                var st = new cyvadex.core.Data._ST_ShiftWeekDays(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СТОЯНКА ВОДИТЕЛЯ
                        case "pc-helper-order-driver-parking":
                            {
                                var st = new cyvadex.core.Data._ST_DriverParking(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // КОНТОРА, КОТОРУЮ ИСПОЛЬЗУЕТ ДИСПЕТЧЕР
                        case "access-office":
                            {
                                var st = new cyvadex.core.Data.AccessOffice(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ЗОНА ЗАКАЗА
                        case "order-area":
                            {
                                var st = new cyvadex.core.Data._ST_OrderArea(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ЗОНЫ С РОДИТЕЛЯМИ
                        case "areas-with-parents":
                            {
                                var st = new cyvadex.core.Data.Area(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                else
                                {
                                    // Returned to a collecting caller; without one it is stored in
                                    // ListArea, so an area is either returned or cached, never
                                    // both.
                                    cyvadex.core.Storages.ListArea.Add(st);
                                }
                                break;
                            }
        // телефонные номера контрагента
                        case "phone":
                            {
                                var st = new cyvadex.core.Data.Phone(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }


        // телефонные номера контрагента
                        case "phone-number":
                            {
                                var st = new cyvadex.core.Data.PhoneNumber(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
                        // история заказов
                        case "main-order-history":
                            {
                                var st = new cyvadex.core.Data._ST_MainOrderHistory(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // СООБЩЕНИЕ
                        case "pc-message":
                            {
                                var st = new cyvadex.core.Data.PCMessage(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
                        case "sell-shift":
                            // Shift sales are returned only.
                            var sh = new cyvadex.core.Data._ST_SellShift(item.val);
                            if (listOut != null)
                            {
                                listOut.Add(sh);
                            }
                            break;
                        case "oracle-main-session-killed":
                            // Closes the link (stop set, both states Closed, socket closed) and
                            // then raises the session-killed event. With stop set, the refresh
                            // thread ends without reconnecting.
                            this.close();
                            if (this.evOracleMainSessionKilled != null)
                                this.evOracleMainSessionKilled();
                            break;
                        case "map-file-info":
                            {
                                Console.WriteLine(item.val);
                                // Map file descriptions are written to the console and returned.
                                var fi = new cyvadex.core.Commands._JSON_MapFileInfo(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(fi);
                                }
                                break;
                            }
                        case "pc-route":
                            {
                                var route = new cyvadex.core.Commands.PCRoute(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(route);
                                }
                                break;
                            }
                        case "phone-name":
                            {
                                cyvadex.core.Data.PhoneName phoneName = new cyvadex.core.Data.PhoneName(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(phoneName);
                                }
                                break;
                            }


        // трек водителя
                        case "pc-driver-track":
                            {
                                cyvadex.core.Data._ST_PCDriverTrack st = new cyvadex.core.Data._ST_PCDriverTrack(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // выплаты водителю
                        case "staff-paying":
                            {
                                CYVADEX.Reports._ST_StaffPaying st = new CYVADEX.Reports._ST_StaffPaying(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
                        case "demand":
                            {
                                cyvadex.core.Data._ST_Demand demand = new cyvadex.core.Data._ST_Demand(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(demand);
                                }
                                break;
                            }
        // заявка водителя
                        case "demand-info":
                            {
                                cyvadex.core.Data._ST_DemandInfo demand = new cyvadex.core.Data._ST_DemandInfo(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(demand);
                                }
                                break;
                            }
        // история заявок водителя
                        case "demand-history":
                            {
                                cyvadex.core.Data._ST_DemandHistory demand = new cyvadex.core.Data._ST_DemandHistory(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(demand);
                                }
                                break;
                            }


        // ТАРИФ КЛИЕНТА
                        case "client-tariff":
                            {
                                var st = new cyvadex.core.Data.TariffClient_old(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // глобальные тарифы клиентов
                        case "global-client-tariffs":
                            {
                                var st = new cyvadex.core.Data._JSON_GlobalClientTariffs(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // доступные службы в конторе
                        case "allowable-office-city":
                            {
                                var st = new cyvadex.core.Data.AllowableOfficeCity(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ГРАНИЦА ВНУТРИГОРОДСКОГО ОБСЛУЖИВАНИЯ
                        case "settlement-border":
                            {
                                var st = new cyvadex.core.Data._JSON_PCSettlementBorder(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // ТАРИФ БЫСТРОГО АДРЕСА
                        case "t-tariff-quick-address":
                            {
                                var st = new cyvadex.core.Data.TariffQuickAddress(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // реакция на sms
                        case "sms-reaction":
                            {
                                var st = new CYVADEX.Reports._ST_SMSReaction(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // исполнение регулярного платежа
                        case "period-payment-instance":
                            {
                                var eo = new cyvadex.core.Data.PeriodPaymentInstance(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(eo);
                                }
                                break;
                            }
        // бит уведомления
                        case "notification-bit":
                            {
                                var st = new cyvadex.core.Data._ST_NotificationBit(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // элемент очереди заказов
                        case "debug-order-queue-item":
                            {
                                var st = new cyvadex.core.Data._ST_DebugOrderQueueItem(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // профиль устройства
                        case "pda-profile":
                            {
                                var st = new cyvadex.core.Data.PDAProfile(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // автор профиля
                        case "pda-profile-owner":
                            {
                                var st = new cyvadex.core.Data.PDAProfileOwner(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // адреса, запрещенные для водителей конторы
                        case "quick-address-ban":
                            {
                                // Deleted bans are removed; others are added or updated in place
                                // by Id.
                                var quickAddr = new cyvadex.core.Data.QuickAddressBan(item.val);
                                if (quickAddr.Id.Length == 0)
                                {
                                    break;
                                }

                                if (quickAddr.IsDeleted_())
                                {
                                    cyvadex.core.Storages.ListQuickAddressBan.Remove(quickAddr);
                                }
                                else
                                {
                                    var quickAddrFin = cyvadex.core.Storages.ListQuickAddressBan.Find(quickAddr.Id);
                                    if (quickAddrFin == null)
                                    {
                                        cyvadex.core.Storages.ListQuickAddressBan.Add(quickAddr);
                                    }
                                    else
                                    {
                                        quickAddrFin.CopyOf(new cyvadex.core.Data.QuickAddressBan());
                                        quickAddrFin.Deserialize(item.val);
                                    }
                                }
                                break;
                            }
        // история сотрудника
                        case "staff-history":
                            {
                                var _st = new cyvadex.core.Data._ST_StaffHistory(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(_st);
                                }
                                break;
                            }
        // адрес контрагента
                        case "contractor-address":
                            {
                                var _st = new cyvadex.core.Data._ST_ContractorAddress(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(_st);
                                }
                                break;
                            }
        // миниатюра документа
                        case "doc-thumbnail":
                            {
                                var eDocThumbnail = new cyvadex.core.Data.DocThumbnail(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(eDocThumbnail);
                                }
                                break;
                            }
        // валюта конторы
                        case "organization-currency":
                            {
                                var organizationCurrency = new cyvadex.core.Data.OrganizationCurrency(item.val);
                                // Same add-or-update scheme by Id, with an id mismatch counting as
                                // missing.
                                if (organizationCurrency.Id.Length == 0)
                                {
                                    break;
                                }

                                var organizationCurrencyFind
                                    = cyvadex.core.Storages.ListOrganizationCurrency
                                       .Find(organizationCurrency.Id);
                                if (organizationCurrencyFind == null
                                    || organizationCurrencyFind.Id != organizationCurrency.Id)
                                {
                                    cyvadex.core.Storages.ListOrganizationCurrency
                                       .Add(organizationCurrency);
                                }
                                else
                                {
                                    organizationCurrencyFind.CopyOf(new cyvadex.core.Data.OrganizationCurrency());
                                    organizationCurrencyFind.Deserialize(item.val);
                                }
                                break;
                            }
        // тариф 2.0
                        case "org-tariff2-item":
                            {
                                var eTariff = new cyvadex.core.Data.OrganizationTariff2Item(item.val);
                                // Merged by Id without an empty-id check; the cost and tariff
                                // items below are added without any lookup.
                                var ex = cyvadex.core.Storages.ListOrganizationTariff2.Find(eTariff.Id);
                                if (ex == null)
                                {
                                    cyvadex.core.Storages.ListOrganizationTariff2.Add(eTariff);
                                }
                                else
                                {
                                    ex.CopyOf(new cyvadex.core.Data.OrganizationTariff2Item());
                                    ex.Deserialize(item.val);
                                }
                                break;
                            }
        // тариф 2.0
                        case "org-tariff2-item-cost":
                            {
                                cyvadex.core.Storages.ListOrganizationTariff2.Add(new cyvadex.core.Data.OrganizationTariff2AllowableItem(item.val));
                                break;
                            }
        // тариф 2.0
                        case "org-tariff2":
                            {
                                cyvadex.core.Storages.ListOrganizationTariff2.Add(new cyvadex.core.Data.OrganizationTariff2(item.val));
                                break;
                            }
        // отчет по вызовам агг
                        case "report::call-stat-agg":
                            {
                                var st = new cyvadex.core.Data.CallStatAgg(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // карточка контрагента 
                        case "contractor-card":
                            {
                                var st = new cyvadex.core.Data.ContractorCard(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // самые активные клиенты
                        case "report::top-activity-client":
                            {
                                var st = new cyvadex.core.Data.TopActivityClient(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // партнерская программа
                        case "report::partner-program":
                            {
                                var st = new cyvadex.core.Data.PartnerProgram(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // конфигурация платежей по конторе
                        case "pay-config-by-organization":
                            {
                                var st = new cyvadex.core.Data.PayConfigByOrg(item.val);
                                // Stored in ListPayConfigByOrg and also returned to a collecting
                                // caller.
                                cyvadex.core.Storages.ListPayConfigByOrg.Add(st);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // счет клиента
                        case "client-account":
                            {
                                var st = new cyvadex.core.Data.ClientAccount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // компонент тарифа конторы
                        case "org-tariff-component":
                            {
                                var st = new cyvadex.core.Data.OrgTariffComponent(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // глобальные настройки 
                        case "global-conf-param":
                            {
                                // Reached only when ListCollection has no list for this key;
                                // returned only.
                                var st = new cyvadex.core.Data.GlobalParam(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // OrgAccount 
                        case "organization-account":
                            {
                                var st = new cyvadex.core.Data.OrgAccount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // Валюта 
                        case "currency":
                            {
                                // Like global-conf-param, this key is handled here only when no
                                // generic list exists for it.
                                var st = new cyvadex.core.Data.Currency(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // страна конторы 
                        case "organization-country":
                            {
                                var st = new cyvadex.core.Data.OrgCountry(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }
        // клиент-пэй-счетчик 
                        case "client-pay-count":
                            {
                                var st = new cyvadex.core.Data.ClientPayCount(item.val);
                                if (listOut != null)
                                {
                                    listOut.Add(st);
                                }
                                break;
                            }

                        default:
                            // Unknown keys are logged with their text; the loop continues.
                            cyvadex.core.Utils.Global.Logger.MessageError("parseRefresh:Unknown key<" + item.key + ";" + item.val + ">");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one item logs its key and text and the error; the loop moves on
                    // to the next item.
                    cyvadex.core.Utils.Global.Logger.MessageError(item.key + " " + item.val);
                    cyvadex.core.Utils.Global.Logger.MessageError(ex.Message + "\n" + ex.StackTrace);
                }

                #endregion
            }
            // the order lists are told once that the orders an answer or a push carried have changed
            if (lst.Exists(item => item.key == "order" || item.key == "order-sale"))
                cyvadex.core.Storages._List_Orders.RefreshList();
            // i counts the items of this call, including those that failed.
            cyvadex.core.log.Log.debug((int)cyvadex.core.Enums.EnumLogType.Debug, "parseRefresh count: " + i);
        }

        /// <summary>
        /// Carries one command through threadAction and, on the asynchronous path, waits in
        /// listAsyncCallback until its final answer arrives.
        /// </summary>
        private class ThreadActionArg
        {
            public readonly cyvadex.core.Data.BaseObject cmdVal;
            public readonly cyvadex.core.Interfaces.delegate_JSON_ActionResult fncCallback;
            /// <summary>
            /// Packet id returned by sendReqest on the asynchronous path; threadRefresh uses it to
            /// match map-file answers, which carry no cid.
            /// </summary>
            public int pid;
            /// <summary>
            /// The same object as the caller's cmdRes, filled in when the command fails.
            /// </summary>
            public readonly cyvadex.core.Data.JsonCommandResult cmdRes;

            public ThreadActionArg(cyvadex.core.Data.BaseObject _cmdVal, cyvadex.core.Interfaces.delegate_JSON_ActionResult _fnCallback,
                ref cyvadex.core.Data.JsonCommandResult _cmdRes)
            {
                cmdVal = _cmdVal;
                fncCallback = _fnCallback;
                // The ref parameter is stored as a plain reference, so the object is shared with
                // the caller but the caller's variable isn't.
                cmdRes = _cmdRes;
            }
        }

        /// <summary>
        /// Sends one command. In the waiting mode it reads the answer and any follow-up packets
        /// until parseActionResult gives a code other than 1. Data in those packets for other
        /// pending asynchronous commands is sent to their callbacks too. A negative final code is
        /// raised as an exception whose message is the number, after the error details are copied
        /// into the caller's cmdRes.
        /// </summary>
        private void threadAction(object _obj)
        {
            cyvadex.core.Data.JsonCommandResult result = null;
            cyvadex.core.Data.JsonCommandResult result2 = null;
            int _code = 0;
            
            int pid = 0;

            ThreadActionArg tah = (ThreadActionArg)_obj;
            string strErr = "";
            try
            {
                List<object> resultObj = null;
                // Results are collected only when someone will receive them; otherwise parsing
                // only updates the storages.
                if (tah.fncCallback != null)
                {
                    resultObj = new List<object>();
                }

                cyvadex.net.Packet p = null;

                // Kept in strErr so the catch below can log the command text.
                strErr = tah.cmdVal.Serialize();

                if (tah.cmdVal.async_() != 0)
                {
                    // Texts longer than 100 characters go compressed: a 250-character command is
                    // sent as Compress, an 80-character one as Text.
                    tah.pid = this.net_.sendReqest(strErr.Length > 100 ? cyvadex.net.PacketDataType.Compress : cyvadex.net.PacketDataType.Text, strErr);
                    // Asynchronous path: send without waiting and register the argument under its
                    // cid; the answer is handled by whichever thread later reads a packet that
                    // carries that cid.
                    System.Threading.Monitor.Enter(this.listAsyncCallback);
                    try
                    {
                        this.listAsyncCallback.Add(tah.cmdVal.cid_(), tah);
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(this.listAsyncCallback);
                    }
                }
                else
                {
                    // TimeOut is in seconds and the wait in milliseconds: TimeOut 30 waits up to
                    // 30000 ms.
                    int iTimeOut = (tah.cmdVal as cyvadex.core.Data.BaseCommand).TimeOut;
                    p = this.net_.sendAndWaitAnswer(strErr.Length > 100 ? cyvadex.net.PacketDataType.Compress : cyvadex.net.PacketDataType.Text, strErr, iTimeOut * 1000);
                    if (p != null)
                    {
                        string strInt = p.getAsString();
                        // Console copy: text over 1000 characters shows the first 997 plus "...";
                        // shorter text loses its last two characters.
                        Console.WriteLine("new paket data = \n" + (strInt.Length > 1000 ? strInt.Substring(0, 997) + "..." : strInt.Substring(0, strInt.Length - 2)));
                        // Map-file answers are raw bytes, not keyed JSON. They are wrapped in a
                        // JSONFile unless the packet type has the UnknownError bits, the callback
                        // gets that list or null, and there is no status parsing, so the call
                        // counts as a success.
                        if (typeof(cyvadex.core.Commands.PCGetMapFile) == tah.cmdVal.GetType()) //если читаем картинки
                        {
                            List<object> listOut = null;
                            if ((p.header.dataType & cyvadex.net.PacketDataType.UnknownError) != cyvadex.net.PacketDataType.UnknownError)
                            {
                                cyvadex.core.Data.JSONFile imgTmp = new cyvadex.core.Data.JSONFile();
                                imgTmp.File = p.getDataBytes();
                                listOut = new List<object>() {imgTmp};
                            }
                            if (tah.fncCallback != null)
                            {
                                tah.fncCallback(listOut);
                            }
                            return;
                        }

                        // Follow-up packets for this command share the first packet's id.
                        pid = p.header.id;

                        cyvadex.core.ListData ld = new cyvadex.core.ListData(p.getAsString());
                        // A packet that doesn't parse ends the command with code 0.
                        if (ld.initialize)
                        {
                            // Status first, so the caches it empties (messages, history, payments)
                            // are empty before parseRefresh adds this packet's items. result ends
                            // as parseRefresh's copy of the last cmd-result.
                            _code = parseActionResult(tah.cmdVal, ld, ref resultObj, out result);
                            parseRefresh(tah.cmdVal, ld, ref resultObj, out result);

                            // The same packet may carry answers to pending asynchronous commands;
                            // those are found by cid under the lock.
                            List<ThreadActionArg> listTAACallback = new List<ThreadActionArg>();
                            List<object> listAnswers = new List<object>();
                            System.Threading.Monitor.Enter(this.listAsyncCallback);
                            try
                            {
                                // Walked backwards so RemoveAt(i) doesn't shift entries not yet
                                // visited.
                                for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                {
                                    cyvadex.core.ListData ldtmp = ld.getValues(this.listAsyncCallback.Keys[i]);
                                    if (ldtmp.Count > 0)
                                    {
                                        // пришли данные по асинхронному запросу
                                        ThreadActionArg pobj = listAsyncCallback.Values[i];
                                        List<object> resultObjTmp = new List<object>();
                                        // Each asynchronous caller's list starts with its own
                                        // command object, followed by the parsed items.
                                        resultObjTmp.Add(pobj.cmdVal);
                                        int _codeTmp = parseActionResult(pobj.cmdVal, ld, ref resultObjTmp, 
                                                                            out cyvadex.core.Data.JsonCommandResult resultTmp);
                                        this.parseRefresh(pobj.cmdVal, ld, ref resultObjTmp, out resultTmp);
                                        if (result2 != null && !result2.Ok && result2.ErrOraCode != 0)
                                        {
                                            _code = -1;
                                        }

                                        // Only a final code removes the registration. With 1 it
                                        // stays for the next packet, and this packet's items,
                                        // already applied to the storages, are not delivered to
                                        // that callback.
                                        if (_codeTmp != 1)
                                        {
                                            // код 1 изменение, код 0 и < 0 все закончено
                                            if (pobj.fncCallback != null)
                                            {
                                                listTAACallback.Add(pobj);
                                                listAnswers.Add(resultObjTmp);
                                            }
                                            this.listAsyncCallback.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                System.Threading.Monitor.Exit(this.listAsyncCallback);
                            }

                            // Callbacks run after the lock is released, so other threads can
                            // register or match commands while a callback works.
                            for (int i = 0; i < listTAACallback.Count; i++)
                            {
                                listTAACallback[i].fncCallback(listAnswers[i]);
                            }

                            // A second pass with a new BaseObject applies the packet's items for
                            // that object's cid to the storages, collecting into resultObj only
                            // where a case doesn't compare cids. An ErrOraCode in its last
                            // cmd-result forces -1.
                            parseRefresh(new cyvadex.core.Data.BaseObject(), ld, ref resultObj, out result2);
                            if (result2 != null && !result2.Ok && result2.ErrOraCode != 0)
                            {
                                _code = -1;
                            }
                        }
                        else
                        {
                            _code = 0;
                        }

                        // Code 1 means more is coming: packets with the same id are read, waiting
                        // up to 10000 ms for each. A timeout gives a null packet and ends the loop
                        // with the code still 1; that isn't negative, so the command counts as a
                        // success with whatever arrived.
                        while (p != null && _code == 1)
                        {
                            p = this.net_.getAnswerPacketById(pid, 10000);
                            if (p != null)
                            {
                                cyvadex.core.ListData ldNext = new cyvadex.core.ListData(p.getAsString());
                                if (ldNext.initialize)
                                {
                                    // Each follow-up packet repeats the same steps: status,
                                    // storages, pending asynchronous answers, then the second
                                    // pass.
                                    _code = parseActionResult(tah.cmdVal, ldNext, ref resultObj, out result);
                                    this.parseRefresh(tah.cmdVal, ldNext, ref resultObj, out result2);
                                    if (result2 != null && !result2.Ok && result2.ErrOraCode != 0)
                                    {
                                        _code = -1;
                                    }

                                    List<ThreadActionArg> listTAACallback = new List<ThreadActionArg>();
                                    List<object> listAnswers = new List<object>();
                                    System.Threading.Monitor.Enter(this.listAsyncCallback);
                                    try
                                    {
                                        for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                        {
                                            cyvadex.core.ListData ldtmp = ldNext.getValues(this.listAsyncCallback.Keys[i]);
                                            if (ldtmp.Count > 0)
                                            {
                                                // пришли данные по асинхронному запросу
                                                ThreadActionArg pobj = this.listAsyncCallback.Values[i];
                                                List<object> resultObjTmp = new List<object>();
                                                resultObjTmp.Add(pobj.cmdVal);
                                                int _codeTmp = parseActionResult(pobj.cmdVal, ldNext, ref resultObjTmp,
                                                                                    out cyvadex.core.Data.JsonCommandResult resultTmp);
                                                this.parseRefresh(pobj.cmdVal, ldNext, ref resultObjTmp, out resultTmp);
                                                if (result2 != null && !result2.Ok && result2.ErrOraCode != 0)
                                                {
                                                    _code = -1;
                                                }

                                                if (_codeTmp != 1)
                                                {
                                                    // код 1 изменение, код 0 и < 0 все закончено
                                                    if (pobj.fncCallback != null)
                                                    {
                                                        listTAACallback.Add(pobj);
                                                        listAnswers.Add(resultObjTmp);
                                                    }
                                                    this.listAsyncCallback.RemoveAt(i);
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        System.Threading.Monitor.Exit(this.listAsyncCallback);
                                    }

                                    for (int i = 0; i < listTAACallback.Count; i++)
                                    {
                                        listTAACallback[i].fncCallback(listAnswers[i]);
                                    }

                                    this.parseRefresh(new cyvadex.core.Data.BaseObject(), ldNext, ref resultObj,
                                                                                       out result2);
                                    if (result2 != null && !result2.Ok && result2.ErrOraCode != 0)
                                    {
                                        _code = -1;
                                    }
                                }
                                else
                                {
                                    _code = 0;
                                }
                            }
                        }
                        // The callback runs once on this thread, after the last packet, with
                        // everything collected.
                        if (tah.fncCallback != null)
                        {
                            tah.fncCallback(resultObj);
                        }
                    }
                    else
                    {
                        // No answer within the timeout sets code -1.
                        _code = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                cyvadex.core.Utils.Global.Logger.MessageError(ex.Message + "\n" + ex.StackTrace);
                // Login commands are logged by type only; others with their serialized text, along
                // with the last database clock time.
                CYVADEX.App._T_Log._MessageError("EST.Commander.threadAction::<" + (tah.cmdVal is cyvadex.core.Commands._JSON_PCLogin ? tah.cmdVal.GetType().ToString() : strErr) + "> " + ex.Message + "\n" + cyvadex.core.Utils.Clock.DBDateTimeLast.ToLongTimeString() + "\n" + ex.StackTrace);
            }

            // Only negative codes are reported. The second result is copied last, so its details
            // win when both carry an error.
            if (_code < 0)
            {
                if (result != null)
                {
                    if (result.ErrOraCode != 0 || result.Error.Length != 0)
                    {
                        tah.cmdRes.Deserialize(result.Serialize());
                    }
                }

                if (result2 != null)
                {
                    if (result2.ErrOraCode != 0 || result2.Error.Length != 0)
                    {
                        tah.cmdRes.Deserialize(result2.Serialize());
                    }
                }

                // The code travels as the message, e.g. "-1", and action parses it back; Source
                // marks where it came from.
                throw new Exception(_code.ToString()) { Source = "EST.Commander.threadAction" };
            }
        }

        /// <summary>
        /// Runs once per connection on the Net it was given. It reads the packets the server sends
        /// unasked, delivers late asynchronous answers, applies pushed data to the storages, and
        /// after the link drops either reconnects or ends. A successful reconnect starts a new
        /// refresh thread, and this one then ends.
        /// </summary>
        private void threadRefresh(object _obj)
        {
            List<object> listOut = null;
            while (!this.stop)
            {
                try
                {
                    cyvadex.core.Data.JsonCommandResult res;
                    cyvadex.net.Net net = (cyvadex.net.Net)_obj;
                    while (net.connected())
                    {
                        // Waits up to one second for a packet; with none, it sleeps 10 ms more and
                        // polls again while the link lasts.
                        cyvadex.net.Packet p = net.getInputRequest(1 * 1000);
                        if (p != null)
                        {
                            ThreadActionArg ta = null;
                            bool bMapFile = false;
                            System.Threading.Monitor.Enter(this.listAsyncCallback);
                            try
                            {
                                // Map-file answers can't be parsed as keyed data, so they are
                                // first matched by packet id to a pending PCGetMapFile
                                // registration. The first match is removed, and its callback gets
                                // the bytes, or null when UnknownError is set.
                                for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                {
                                    ta = listAsyncCallback.Values[i];
                                    if (p.header.id == ta.pid
                                        && typeof(cyvadex.core.Commands.PCGetMapFile) == ta.cmdVal.GetType())
                                    {
                                        if ((p.header.dataType & cyvadex.net.PacketDataType.UnknownError) !=
                                            cyvadex.net.PacketDataType.UnknownError)
                                        {
                                            cyvadex.core.Data.JSONFile imgTmp = new cyvadex.core.Data.JSONFile();
                                            imgTmp.File = p.getDataBytes();
                                            listOut = new List<object>() { imgTmp };
                                        }
                                        listAsyncCallback.RemoveAt(i);
                                        bMapFile = true;

                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                System.Threading.Monitor.Exit(this.listAsyncCallback);
                            }
                            if (bMapFile)
                            {
                                if (ta != null && ta.fncCallback != null)
                                {
                                    ta.fncCallback(listOut);
                                }
                                listOut = null;
                            }
                            else
                            {
                                // Other packets are parsed as keyed data, and pending asynchronous
                                // commands with items in them get their answers, as in
                                // threadAction.
                                cyvadex.core.ListData ld = new cyvadex.core.ListData(p.getAsString());
                                if (ld.initialize)
                                {
                                    List<ThreadActionArg> listTAACallback = new List<ThreadActionArg>();
                                    List<object> listAnswers = new List<object>();
                                    System.Threading.Monitor.Enter(this.listAsyncCallback);
                                    try
                                    {
                                        for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                        {
                                            cyvadex.core.ListData ldtmp = ld.getValues(this.listAsyncCallback.Keys[i]);
                                            if (ldtmp.Count > 0)
                                            {
                                                // пришли данные по асинхронному запросу
                                                ThreadActionArg pobj = this.listAsyncCallback.Values[i];
                                                listOut = new List<object>();
                                                listOut.Add(pobj.cmdVal);
                                                int _codeTmp = parseActionResult(pobj.cmdVal, ld, ref listOut, out res);
                                                parseRefresh(pobj.cmdVal, ld, ref listOut, out res);
                                                if (_codeTmp != 1)
                                                {
                                                    // код 1 изменение, код 0 и < 0 все закончено
                                                    if (pobj.fncCallback != null)
                                                    {
                                                        listTAACallback.Add(pobj);
                                                        listAnswers.Add(listOut);
                                                    }
                                                    listAsyncCallback.RemoveAt(i);
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        System.Threading.Monitor.Exit(this.listAsyncCallback);
                                    }

                                    for (int i = 0; i < listTAACallback.Count; i++)
                                    {
                                        listTAACallback[i].fncCallback(listAnswers[i]);
                                    }

                                    // listOut is set to null before the second pass, so pushed
                                    // data only updates the storages and nothing is collected.
                                    listOut = null;

                                    parseRefresh(new cyvadex.core.Data.BaseObject(), ld, ref listOut, out res);
                                }
                            }
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                    }

                    // Reached when this connection's Net reports disconnected. The checks run only
                    // for a known endpoint, while stop is clear, and not during a Connect.
                    if (this.tcp != null
                        && this.ip.Length != 0
                        && this.port != 0
                        && !stop
                        && this.ConnectionState != System.Data.ConnectionState.Connecting)
                    {
                        try
                        {
                            // The state follows tcp.Connected. An error reading it is ignored, and
                            // the state is left as it was.
                            if (this.tcp.Connected)
                            {
                                this.ConnectionState = System.Data.ConnectionState.Open;
                            }
                            else
                            {
                                this.ConnectionState = System.Data.ConnectionState.Closed;
                            }
                        }
                        catch { }
                        // Only a Closed state starts reconnection, and only in one thread at a
                        // time.
                        if (ConnectionState == ConnectionState.Closed && !bReconnecting)
                        {
                            try
                            {
                                bReconnecting = true;
                                // the link is lost: offline until the server's session parameters say otherwise
                                cyvadex.core.Utils.Global.IsOffline = true;
                                // Shows the startup splash, waits until it is on screen, and puts
                                // the connection-lost warning on it.
                                CYVADEX.App.SplasherStartup.Show();
                                while (!CYVADEX.App.SplasherStartup.Shown)
                                {
                                    System.Threading.Thread.Sleep(10);
                                }
                                CYVADEX.App.SplasherStartup.Warning = LocalizationStrings.CommonStrings.ERROR_CONNECTION_1;

                                Console.WriteLine("EST.Commander.threadRefresh this.stop=" + this.stop);
                                // A close() from elsewhere ends this thread without reconnecting.
                                if (stop) break;

                                // Closes the old socket and sets stop and both states to Closed.
                                // Connect clears stop again, and a new login is needed afterwards.
                                this.close();

                                // Retries once a second until Connect succeeds. Each failure is
                                // logged, the link closed again, and stop checked; Connect clears
                                // stop at its start, so only a later close() from elsewhere ends
                                // the loop.
                                while (!this.Connect(this.ip, this.port))
                                {
                                    Console.WriteLine("EST.Commander.threadRefresh(while) this.stop=" +
                                                      this.stop);
                                    CYVADEX.App._T_Log._MessageError(string.Format("threadRefresh: connction error ({0}:{1}) thread: {2} stop: {3}", this.ip, this.port.ToString(), System.Threading.Thread.CurrentThread.ManagedThreadId.ToString(), this.stop));
                                    if (stop) break;

                                    this.close();
                                    System.Threading.Thread.Sleep(1 * 1000);
                                }
                                // Success or stop: leave the outer loop. The refresh thread
                                // started by the successful Connect takes over.
                                break;
                            }
                            catch (Exception _e)
                            {
                                cyvadex.core.Utils.Global.Logger.MessageError("threadRefresh TcpConnect " + _e.Message +
                                                                          "\n" + _e.StackTrace);
                            }
                            finally
                            {
                                // Always cleared and the splash closed, whether reconnecting
                                // succeeded, stopped or threw.
                                bReconnecting = false;
                                CYVADEX.App.SplasherStartup.Close();
                            }
                        }
                        // If the link dropped but no reconnection ran, wait 300 ms and check again
                        // through the outer loop.
                        System.Threading.Thread.Sleep(1 * 300);
                    }
                }
                catch (Exception _e)
                {
                    // Any error is logged, and the outer loop continues while stop is clear.
                    cyvadex.core.Utils.Global.Logger.MessageError("threadRefresh " + _e.Message + "\n" + _e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Builds and sends the login in foreground mode. Status 0 opens the authentication state.
        /// A negative code is returned, with cmdResult holding the server's error.
        /// </summary>
        public int action_Login(string _userName, string _passwdhash, string _officeId, out cyvadex.core.Data.JsonCommandResult _cmdResult)
        {
            // Global OfficeId is set even when the login fails. The command gets the id only when
            // it is numeric: "125" becomes 125, and "A1" leaves OfficeId unset.
            cyvadex.core.Utils.Global.OfficeId = _officeId;
            cyvadex.core.Commands._JSON_PCLogin cmd = new  cyvadex.core.Commands._JSON_PCLogin();
            cmd.Version = System.Windows.Forms.Application.ProductVersion;
            cmd.DeviceId = System.Windows.Forms.Application.ProductName;
            long _oid;
            if (long.TryParse(cyvadex.core.Utils.Global.OfficeId, out _oid))
            {
                cmd.OfficeId = _oid;
            }
            cmd.UserName = _userName;
            cyvadex.core.Utils.Global.UserName = _userName;
            // Logged before PasswordHash is set, so the hash never appears in this log line.
            cyvadex.core.Utils.Global.Logger.MessageInfo("action_Login " + cmd.Serialize());
            cmd.PasswordHash = _passwdhash;

            try
            {
                // Reports the highest .NET Framework version found among the Windows Active Setup
                // components: entries whose default value contains that text and whose Version has
                // four comma-separated parts, so "4,8,0,1" is read as 4.8.0.1. Any registry error
                // leaves DotNetVersion unset, and the login goes on.
                var key = @"SOFTWARE\Microsoft\Active Setup\Installed Components";

                var localMachine = Microsoft.Win32.Registry.LocalMachine;
                var ndpKey = localMachine.OpenSubKey(key);

                if (ndpKey != null)
                {
                    System.Version ver = null;
                    foreach (string subKeyName in ndpKey.GetSubKeyNames())
                    {
                        var subKey = ndpKey.OpenSubKey(subKeyName);
                        string name = (string)subKey.GetValue(null);
                        if (name != null && name.IndexOf(".NET Framework", StringComparison.Ordinal) >= 0)
                        {
                            var version = (string)subKey.GetValue("Version");
                            if (version != null && version.Split(new[] {','}).Length == 4)
                            {
                                var curver = new System.Version(version.Replace(',', '.'));
                                if (ver == null || ver < curver)
                                {
                                    ver = curver;
                                }
                            }
                        }
                    }
                    if (ver != null)
                    {
                        cmd.DotNetVersion = ver.ToString();
                    }
                }
            }
            catch
            {
                // ignored
            }
            // The operating system version string goes with the login alongside the product and
            // framework versions.
            cmd.OSVersion = Environment.OSVersion.VersionString;
            // Foreground send. threadAction throws only for negative codes, so every non-negative
            // outcome, including a follow-up wait that ended by timeout, returns 0 here.
            int status = this.action(cmd, true, out _cmdResult);
            if (status == 0)
            {
                this.AuthenticationState = System.Data.ConnectionState.Open;
            }
            return status;
        }
        /// <summary>
        /// Runs a foreground action on a thread-pool task and wraps the status, the result details
        /// and the collected objects in a CommanderResult.
        /// </summary>
        public System.Threading.Tasks.Task<cyvadex.core.Interfaces.CommanderResult> AsyncAction(cyvadex.core.Data.BaseCommand _cmdVal, cyvadex.core.Interfaces.delegate_JSON_ActionResult _fnCallback = null)
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    object resObj = null;
                    // Without a caller callback, a local one captures the result list, which
                    // becomes the CommanderResult's object. With a callback given, that object
                    // stays null and the caller's callback gets the list.
                    if (_fnCallback == null)
                    {
                        _fnCallback = (o) =>
                        {
                            resObj = o;
                        };
                    }
                    int status;
                    cyvadex.core.Data.JsonCommandResult _commandResult;
                    status = this.action(_cmdVal, true, _fnCallback, out _commandResult);

                    return new cyvadex.core.Interfaces.CommanderResult(_commandResult, status, resObj);
                }
                catch (Exception ex)
                {
                    cyvadex.core.Utils.Global.Logger.MessageException(cyvadex.core.Enums.EnumLogType.Error, ex);
                    // An exception becomes status -99, with the exception as the object and no
                    // command result.
                    return new cyvadex.core.Interfaces.CommanderResult(null, -99, ex);
                }
            });
         }
    }
}
