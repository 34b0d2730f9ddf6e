/*
 * Keeps one TCP connection to a device server and exchanges JSON commands over it. Each reply
 * becomes results for the caller and updates to shared in-memory lists and subscribed references.
 * Connect opens the socket with a ten-second wait and starts threadRefresh, which reads
 * unsolicited packets and packets for asynchronous commands until stop is set, and which
 * reconnects when the link drops. The action overloads give each command a fresh cid, then either
 * run threadAction on the calling thread and wait for the answers, or start a thread that only
 * sends the command and registers it in listAsyncCallback. Each packet goes first through
 * parseActionResult, which turns cmd-result entries into a status where 1 means more data is
 * expected, and then through parseRefresh, which handles every keyed item according to its key.
 */
using rentenix.Data.Entity;
using rentenix.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using cyvadex.core;
using cyvadex.core.Commands;
using System.Linq.Expressions;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;

namespace rentenix.Data.Connect
{
    /// <summary>
    /// One instance owns the socket, the net_ wrapper and the table of pending asynchronous
    /// commands. Callers of action, the threads started for asynchronous commands and the
    /// threadRefresh reader all share this state.
    /// </summary>
    class AlleRixDeviceServerCommander : ICommander
    {
        #region Event

        /// <summary>
        /// Raised by the ConnectionState setter on every assignment, with the previous and the new
        /// value, even when both are the same.
        /// </summary>
        public event StateChangeEventHandler ConnectionStateChange;

        /// <summary>
        /// Raised by the AuthenticationState setter; that state becomes Open only after
        /// action_Login gets status 0 and returns to Closed in close().
        /// </summary>
        public event StateChangeEventHandler AuthenticationStateChange;
        #endregion
        #region Constructor

        public AlleRixDeviceServerCommander(IEnumerable<ISubscribedReference> referenceList)
            : base()
        {
            // The setter raises ConnectionStateChange here too, but no handler can be attached yet
            // inside the constructor, so this first change is never observed.
            ConnectionState = ConnectionState.Closed;
            // The subscribed references are used in three places: action clears one before a
            // PCGetReference, parseRefresh adds incoming items to the one whose ObjectName matches
            // the key, and "obj-del" removes from one. A null list makes all three steps no-ops
            // because every access uses ?.
            _referenceList = referenceList;
        }
        #endregion

        #region Property

        /// <summary>
        /// IP and Port hold the last endpoint given to Connect; action reuses them to reconnect
        /// when the state is not Open, and threadRefresh only tries to reconnect when IP is
        /// non-empty and Port is non-zero.
        /// </summary>
        public string IP { get; set; } = "";
        public int Port { get; set; }

        /// <summary>
        /// Raised at the end of every successful Connect, including the reconnects that
        /// threadRefresh performs, before the 500 ms pause.
        /// </summary>
        public event _EH_JSONCommanderConnected evConnected;

        /// <summary>
        /// Raised by parseRefresh for the "oracle-main-session-killed" key, right after close() has
        /// set stop and closed the socket, so no automatic reconnect follows.
        /// </summary>
        public event _EH_JSONCommanderConnected evOracleMainSessionKilled;
        #endregion
        #region ConnectionState2

        /// <summary>
        /// текущее состояние подключения
        /// Закрыто, открыто, ошибка подключения
        /// </summary>
        public ConnectionState ConnectionState
        {
            get => _ConState;
            set
            {
                // The old value is captured before the store so handlers receive both; there is no
                // equality check, so setting Open twice raises two events.
                var lastValue = _ConState;
                _ConState = value;
                ConnectionStateChange?.Invoke(this, new System.Data.StateChangeEventArgs(lastValue, value));
            }
        }

        public ConnectionState AuthenticationState
        {
            get => _AuthState;
            set
            {
                // Same pattern as ConnectionState: previous value captured, new value stored,
                // event raised unconditionally.
                var lastValue = _AuthState;
                _AuthState = value;
                AuthenticationStateChange?.Invoke(this, new System.Data.StateChangeEventArgs(lastValue, value));
            }
        }

        /// <summary>
        /// Guards threadRefresh against entering its reconnect block while one is already running;
        /// set at the start of the attempt and always cleared in its finally block.
        /// </summary>
        private bool Reconnecting { get; set; }

        #endregion
        /// <summary>
        /// Filled in place from every "java-server-info" item that parseRefresh sees; the instance
        /// itself is never replaced.
        /// </summary>
        public JavaServerInfo ServerInfo { get; } = new JavaServerInfo();

        /// <summary>
        /// ZMQRouterPort and LocalSchema are overwritten from the accumulated session parameters
        /// each time a "pc-ses-params" item arrives.
        /// </summary>
        public int ZMQRouterPort { get; set; }
        public string LocalSchema { get; set; }

        /// <summary>
        /// Accumulates session parameters across messages, because every "pc-ses-params" item is
        /// deserialized into this same instance rather than a new one.
        /// </summary>
        readonly _JSON_PCSessionParam stPCSessionParam = new _JSON_PCSessionParam();
        /// <summary>
        /// Replaced as a whole by a new object for every "update-available" item.
        /// </summary>
        public _JSON_UpdateAvailable UpdateAvailable { get; set; } = new _JSON_UpdateAvailable();

        #region Private data

        /// <summary>
        /// Состояние подключения
        /// </summary>
        private ConnectionState _ConState;

        private ConnectionState _AuthState;

        /// <summary>
        /// Set only in the constructor; all later uses tolerate null.
        /// </summary>
        private IEnumerable<ISubscribedReference> _referenceList;

        /// <summary>
        /// ID текущей команды
        /// </summary>
        private int cid = 0;

        /// <summary>
        /// Packet layer built over tcp in each successful Connect. threadAction sends and waits
        /// through it, and threadRefresh receives its own copy as the thread argument, so a
        /// reconnect gives the new reader thread a new wrapper.
        /// </summary>
        private cyvadex.net.Net net_;

        /// <summary>
        /// Replaced on every Connect and closed by close(). ConnectCallback sets it to null when
        /// the connect attempt fails, and DoBeginConnect uses that null to detect failure.
        /// </summary>
        private TcpClient tcp;
        /// <summary>
        /// признак остановки
        /// </summary>
        private bool stop = false;

        /// <summary>
        /// Pending asynchronous commands keyed by cid, always accessed under a lock on the list
        /// itself. SortedList.Add throws on a duplicate key, so keys stay unique only because
        /// action increments cid for every command. An entry leaves the list when a packet yields a
        /// status other than 1 for it or, for PCGetMapFile, when a packet with its pid arrives.
        /// </summary>
        private readonly SortedList<int, ThreadActionArg> listAsyncCallback = new SortedList<int, ThreadActionArg>();
        /// <summary>
        /// Signalled by ConnectCallback whether the connect succeeds or fails; DoBeginConnect
        /// resets it and then waits on it with a timeout.
        /// </summary>
        private readonly ManualResetEvent connectDone = new ManualResetEvent(false);

        /// <summary>
        /// аргументы для потока работы с входящей из сети информации
        /// </summary>
        private class ThreadActionArg
        {
            /// <summary>
            /// The command and the callback that will receive the parsed result list; both are
            /// fixed at construction.
            /// </summary>
            public readonly BaseObject cmdVal;
            public readonly delegate_JSON_ActionResult fncCallback;
            /// <summary>
            /// Packet id returned by sendReqest for an asynchronous send. threadRefresh matches
            /// PCGetMapFile replies on this id instead of the cid, because those packets carry raw
            /// file bytes rather than JSON items.
            /// </summary>
            public int pid;
            /// <summary>
            /// The same result object the caller got from action; threadAction copies error details
            /// into it with Deserialize when the command fails, so the caller's variable shows the
            /// error without being reassigned.
            /// </summary>
            public readonly JsonCommandResult cmdRes;
            /// <summary>
            /// аргументы для потока работы с входящей из сети информации
            /// </summary>
            /// <param name="_cmdVal"></param>
            /// <param name="_fnCallback"></param>
            /// <param name="_cmdRes"></param>
            public ThreadActionArg(BaseObject _cmdVal, delegate_JSON_ActionResult _fnCallback, ref JsonCommandResult _cmdRes)
            {
                cmdVal = _cmdVal;
                fncCallback = _fnCallback;
                cmdRes = _cmdRes;
            }
        }
        #endregion
        /// <summary>
        /// установка соединения с сервером
        /// </summary>
        /// <param name="_ip">ip-адрес сервера</param>
        /// <param name="_port">порт сервера</param>
        /// <returns></returns>
        public bool Connect(string _ip, int _port)
        {
            if (!(_ip == IP && _port == Port && (ConnectionState == ConnectionState.Open || ConnectionState == ConnectionState.Connecting)))
            {
                AlleRixLogger.Instance.Console("CYVADEX.CallExchangeDeviceServerCommander.connect");
                bool bRet = false;
                // A different endpoint while Open or Connecting throws here, before the try block,
                // so the caller gets the exception instead of false; close() must run first to
                // switch endpoints.
                if (ConnectionState == ConnectionState.Open || ConnectionState == ConnectionState.Connecting)
                { 
                    throw new Exception("CYVADEX.CallExchangeDeviceServerCommander.connect[ Ошибка подключения thread: " + Thread.CurrentThread.ManagedThreadId + "]");
                }
                // Connecting is set before any network work, and threadRefresh skips its reconnect
                // logic while the state is Connecting, so it does not interfere with this attempt.
                ConnectionState = ConnectionState.Connecting;
                try
                {
                    stop = false;
                    // Any previous socket is closed before the new TcpClient replaces it.
                    if (tcp != null)
                        tcp.Close();
                    tcp = new TcpClient();
                    IP = _ip;
                    Port = _port;
                    // Blocks for up to ten seconds and throws on timeout or refusal, which jumps
                    // to the catch block before net_ and a reader thread are created.
                    DoBeginConnect(_ip, _port);
                    // The new packet layer wraps the freshly connected client; threadAction uses
                    // this field from now on.
                    net_ = new cyvadex.net.Net(new cyvadex.net.TcpSocket(tcp));
                    stop = false;
                    // A new reader thread gets the current culture via CultureManager and receives
                    // net_ as its argument, so it keeps reading from this wrapper even if the
                    // field is replaced later.
                    Thread tr = new Thread(this.threadRefresh);
                    CultureManager.SetThreadCulture(tr);
                    tr.Start(net_);
                    bRet = true;
                    // Open is reported only after the reader thread has started, then evConnected
                    // fires, and the caller is held another 500 ms before true is returned.
                    ConnectionState = ConnectionState.Open;
                    evConnected?.Invoke();
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    bRet = false;
                    // On any failure the state becomes Broken, the error is logged and recorded as
                    // a connection error through SetLastAction, and false is returned; tcp may now
                    // be null.
                    ConnectionState = ConnectionState.Broken;
                    AlleRixLogger.Instance.MessageError(ex.Message + "\n" + ex.StackTrace);
                    AlleRixLogger.Instance.MessageError($"CYVADEX.CallExchangeDeviceServerCommander.connect[{ex.Message} thread: {Thread.CurrentThread.ManagedThreadId.ToString()} stop:{stop}]");
                    AlleRixLogger.Instance.SetLastAction(EnumLogType.ConnectionError, ex.Message);
                }
                return bRet;
            }
            else
                return true;
        }

        private void DoBeginConnect(string host, int port)
        {
            // Resetting first matters because a ManualResetEvent stays signalled; without it a
            // signal left from an earlier attempt would satisfy the wait immediately.
            connectDone.Reset();

            AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander Establishing Connection to {0}", host);
            // The client is passed as the async state so ConnectCallback ends the connect on that
            // same object.
            tcp.BeginConnect(host, port, this.ConnectCallback, tcp); //когда закончится подключение, вызывается ConnectCallback

            // Success needs both a signal within 10000 ms and a non-null tcp; a refused connection
            // signals quickly but leaves tcp null, and a silent host lets the wait time out, and
            // both cases reach the throw below.
            if (connectDone.WaitOne(10000, false) && tcp != null) //если до таймаута (10 сек) подключение не произошло - будет исключение
            {
                AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander Connection established");
                return;
            }
            AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander Connection not established");

            throw new Exception("CallExchangeDeviceServerCommander Connection not established (timed out)");
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Runs on a thread-pool thread when the asynchronous connect completes; EndConnect
                // throws if the connection could not be made.
                tcp = (TcpClient)ar.AsyncState;
                tcp.EndConnect(ar); //пытаемся подключиться, если подключилимсь ок, не подключились - это будет искл блок
            }
            catch (Exception e)
            {
                // Null marks the failure for DoBeginConnect; the finally block still signals so
                // the waiting thread wakes without using up its full ten seconds.
                tcp = null;
                AlleRixLogger.Instance.Console(e.Message);
            }
            finally
            {
                connectDone.Set();// сигнал что сработал
            }
        }

        public bool isSleep
        {
            // Reads through to the packet layer and reports false while no connection has ever
            // been made.
            get => net_?.isSleep ?? false;
            set
            {
                // Toggles sleep mode on the packet layer through setSleep or unsetSleep; with no
                // net_ the assignment is silently ignored.
                if (net_ != null)
                    if (value == true)
                        net_.setSleep();
                    else
                        net_.unsetSleep();
            }
        }

        /// <summary>
        /// закрытие соединения с сервером
        /// </summary>
        public void close()
        {
            try
            {
                // Every frame of the calling stack is written to the console log, with method name
                // and IL offset, before anything is closed.
                StackTrace st = new StackTrace();
                StackFrame[] ar = st.GetFrames();
                AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander::close()");
                foreach (StackFrame sf in ar)
                    AlleRixLogger.Instance.Console(sf.GetMethod().Name + " offset " + sf.GetILOffset());

                // With stop set, action returns -1 at once, and the threadRefresh outer loop ends
                // without attempting to reconnect; Connect clears stop again.
                stop = true;
                // The 200 ms pause comes after stop is set and before the states change and the
                // socket closes.
                Thread.Sleep(200);
                // AuthenticationState is closed first, then ConnectionState, and each raises its
                // event; the socket may already be null after a failed connect, hence the ?.
                AuthenticationState = ConnectionState.Closed;
                ConnectionState = ConnectionState.Closed;
                tcp?.Close();
            }
            catch (Exception e)
            {
                AlleRixLogger.Instance.Console("<classJSON::close> " + e.Message + "\n" + e.StackTrace);
            }
        }

        public void init()
        {
            // Returns immediately; nothing needs initialising before Connect.
            return;
        }

        public int action(BaseCommand _cmdVal, bool _bForeground)
        {
            // All public overloads funnel into the four-argument form, with null callback or a
            // discarded result where omitted.
            return action(_cmdVal, _bForeground, null, out var cmdRes);
        }

        public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes)
        {
            return action(_cmdVal, _bForeground, null, out cmdRes);
        }

        public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback)
        {
            return action(_cmdVal, _bForeground, _fnCallback, out var cmdRes);
        }

        public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback,
                            out JsonCommandResult cmdRes)
        {
            // The boolean is mapped onto the integer mode of the private overload: true gives 0, a
            // synchronous call that waits for the answer, and false gives 1, an asynchronous call
            // that returns as soon as the send thread starts.
            return action(_cmdVal, _bForeground ? 0 : 1, _fnCallback, out cmdRes);
        }

        private int action(BaseCommand _cmdVal, int _iAsync, delegate_JSON_ActionResult _fnCallback,
                            out JsonCommandResult cmdRes)
        {
            // Measures the whole call, including any reconnect, so the timing warning in the
            // finally block covers every return path.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            int iRet;
            try
            {
                string objNameCmd = "<<Команда ";

                // A _JSON_PCLogin is logged only by its type name, never serialized, both here and
                // in the console line below.
                AlleRixLogger.Instance.MessageDebug($"{objNameCmd}>> {(_cmdVal is _JSON_PCLogin ? _cmdVal.GetType().Name : _cmdVal.Serialize())}");
                // A fresh result object is created before any early return, so every path leaves
                // the out parameter assigned.
                cmdRes = new JsonCommandResult();

                // After close() every command fails with -1 here, before any reconnect is tried;
                // only an explicit Connect clears stop.
                if (stop)
                {
                    AlleRixLogger.Instance.MessageInfo("CallExchangeDeviceServerCommander <classJSON::action> return -1 stop");
                    return -1;
                }

                // A command issued while the link is down first tries Connect with the stored
                // endpoint and returns -1 when that fails.
                if (ConnectionState != ConnectionState.Open)
                    if (!Connect(IP, Port))
                    {
                        AlleRixLogger.Instance.MessageInfo("CallExchangeDeviceServerCommander <classJSON::action> return -1 AuthenticationState != ConnectionState.Open && _cmdVal.AuthenticationRequired");
                        return -1;
                    }
                AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander classJson:action_START === " + _cmdVal.GetType());
                // Pre-increment gives the first command cid 1; replies and the listAsyncCallback
                // key are matched to the command by this number.
                _cmdVal.cid = ++cid;
                // Only asynchronous calls write the async field; for synchronous ones it keeps
                // whatever value the command already has, and threadAction decides its path from
                // async_().
                if (_iAsync != 0)
                    _cmdVal.async = _iAsync;

                AlleRixLogger.Instance.Console($"{(_cmdVal is _JSON_PCLogin ? _cmdVal.GetType().Name : _cmdVal.Serialize())}");

                // The subscribed reference whose SubscribeName equals RefName is cleared before
                // the request, so the reply fills it again from empty.
                if (_cmdVal is PCGetReference commandGetReference)
                {
                    (_referenceList?.FirstOrDefault(x => x.ReferenceType.SubscribeName == commandGetReference.RefName))?.Clear();
                }

                // The synchronous path runs threadAction on the calling thread, which sends, waits
                // and parses before returning.
                if (_iAsync == 0)//синхронный вызов
                {
                    try
                    {
                        ThreadActionArg tActArg = new ThreadActionArg(_cmdVal, _fnCallback, ref cmdRes);
                        threadAction(tActArg);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        // threadAction reports failure by throwing an Exception whose message is
                        // the negative status, so the code is read back here. For example, a
                        // server error with ErrOraCode 20001 gives status -20001 and action
                        // returns -20001; any other exception returns -1.
                        if (Int32.TryParse(ex.Message, out int code))
                        {
                            AlleRixLogger.Instance.MessageWarning($"<classJSON::action> return {code} Exception {ex.GetType()} {ex.Message}\n{ex.StackTrace}");
                            return code;
                        }
                        AlleRixLogger.Instance.MessageError("CYVADEX.CallExchangeDeviceServerCommander.action::<" + ex.Message + ">");
                        AlleRixLogger.Instance.MessageWarning($"<classJSON::action> return -1 Exception {ex.GetType()} {ex.Message}\n{ex.StackTrace}");
                        return -1;
                    }
                }
                else
                {
                    // The asynchronous path starts a thread that runs threadAction; that thread
                    // only sends and registers the command, and parsing happens later on
                    // threadRefresh or inside a synchronous threadAction that receives the reply.
                    ThreadActionArg tActArg = new ThreadActionArg(_cmdVal, _fnCallback, ref cmdRes);
                    // The thread is named after the cid, for example "cid_42".
                    Thread trAct = new Thread(threadAction)
                    {
                        Name = "cid_" + _cmdVal.cid.ToString()
                    };
                    CultureManager.SetThreadCulture(trAct);
                    trAct.Start(tActArg);
                }
                AlleRixLogger.Instance.Console("classJson:action: threadActionAsync === END ===");

                // Reached only on the asynchronous path; the synchronous path has already returned
                // from inside its try block.
                iRet = 0;
            }
            finally
            {
                // Runs on every return path, including the early -1 returns. Elapsed time is
                // written in seconds, so 1500 ms becomes "1.5", and anything above 1200 ms adds a
                // warning.
                stopWatch.Stop();
                var ss = (stopWatch.ElapsedMilliseconds / 1000f).ToString();
                var extendTime = (stopWatch.ElapsedMilliseconds > 1200);
                if (extendTime)
                {
                    AlleRixLogger.Instance.MessageWarning($"CallExchangeDeviceServerCommander classJson:action_END {_cmdVal.GetType()} Total sec: {ss}!!! СЛИШКОМ ДОЛГО !!!");
                }
                AlleRixLogger.Instance.Console($"CallExchangeDeviceServerCommander classJson:action_END {_cmdVal.GetType()} Total sec: {ss}{(extendTime ? "!!! СЛИШКОМ ДОЛГО !!!" : "")} ===");
            }
            return iRet;
        }

        /// <summary>
        /// обработка результатов выполнения команды
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_ld"></param>
        /// <param name="listOut"></param>
        private int parseActionResult(BaseObject _action, ListData _ld, ref List<object> listOut, out JsonCommandResult cmdRes)
        {
            // Turns the "cmd-result" entries of one packet for this command into a status: 1 means
            // continue waiting for more packets, a negative value means failure, and any other
            // value comes from the server's State. Login, salt, order messages, order history,
            // order payments and reference requests each have their own branch, and any other
            // BaseCommand has its Result converted into listOut according to its ResultType.
            // threadAction calls this before parseRefresh for the same packet, and that order
            // matters for the branches that clear a list.
            cmdRes = new JsonCommandResult();
            // A packet without any cmd-result entry leaves 1, so threadAction keeps reading more
            // packets for the command.
            int state = 1; // continue;
            try
            {
                Type tAction = _action.GetType();
                if (typeof(_JSON_PCLogin) == tAction)
                {
                    // Only results carrying this command's cid are read; the value is parsed as a
                    // JsonCommandResult.
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);

                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.cid + ">");
                        // Results for other command names in the same packet are ignored; the
                        // first pc-login result decides the status and ends the loop.
                        if (jcmdRes.CommandName == "pc-login")
                        {
                            state = jcmdRes.State;
                            if (jcmdRes.Ok) break;
                            // A failed result turns into a negative status: for example ErrOraCode
                            // 1017 gives -1017, and a failure without an Oracle code gives -1;
                            // cmdRes receives the result so the caller can read the error.
                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);
                            break;
                        }
                    }
                }
                else if (typeof(PCGetSalt) == tAction)
                {
                    // Same handling as the login branch, but only results named "pc-get-salt"
                    // count.
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);

                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.cid + ">");
                        if (jcmdRes.CommandName == "pc-get-salt")
                        {
                            state = jcmdRes.State;
                            if (jcmdRes.Ok) break;
                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);
                            break;
                        }
                    }
                }
                else if (typeof(_JSON_PCGetOrderMessages) == tAction)
                {
                    // Unlike login and salt there is no command-name filter here: every cmd-result
                    // for the cid sets the status, and the last one wins.
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);
                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.State + ";" + jcmdRes.cid + ">");

                        state = jcmdRes.State;
                        if (jcmdRes.State != (int)EnumCommandResultState.sError)
                        {
                            // Any state other than sError first removes all stored messages of
                            // this order; parseRefresh then runs on the same packet, so the
                            // messages in it fill an emptied list rather than adding to stale
                            // ones.
                            ListMessage.RemoveAllByOrder(((_JSON_PCGetOrderMessages)_action).OrderId);
                        }
                        if (!jcmdRes.Ok)
                        {
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);

                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                        }
                    }
                }
                else if (typeof(_JSON_PCGetOrderHistory) == tAction)
                {
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);
                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.State + ";" + jcmdRes.cid + ">");

                        state = jcmdRes.State;
                        if (jcmdRes.State != (int)EnumCommandResultState.sError)
                        {
                            // The whole order-history list is emptied so that the "order-history"
                            // items in this same packet, appended by parseRefresh, form the full
                            // new list.
                            _List_OrderHistory.RemoveAll();
                        }
                        if (!jcmdRes.Ok)
                        {
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);

                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                        }
                    }
                }
                else if (typeof(_JSON_PCGetOrderPay) == tAction)
                {
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);
                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.State + ";" + jcmdRes.cid + ">");

                        state = jcmdRes.State;
                        if (jcmdRes.State != (int)EnumCommandResultState.sError)
                        {
                            // Same reset for order payments, which parseRefresh then refills from
                            // the "order-pay" items.
                            _List_OrderPay.RemoveAll();
                        }
                        if (!jcmdRes.Ok)
                        {
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);

                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                        }
                    }
                }
                else if (typeof(PCGetReference) == tAction)
                {
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);
                        if (jcmdRes.Ok == false)
                            AlleRixLogger.Instance.MessageDebug("parseActionResult:<" + jcmdRes.CommandName + ";" + ((PCGetReference)_action).RefName + ";" + jcmdRes.Ok + ";" + jcmdRes.Error + ";" + jcmdRes.State + ";" + jcmdRes.cid + ";" + jcmdRes.ErrStack + ">");

                        // For reference requests the server's State is used as it is, even on
                        // failure, and cmdRes is never filled, so errors appear only in the log.
                        if (jcmdRes.CommandName == "get-reference")
                        {
                            state = jcmdRes.State;
                            if (!jcmdRes.Ok)
                                AlleRixLogger.Instance.MessageError(((PCGetReference)_action).RefName + ": " + jcmdRes.Error);
                            if (jcmdRes.Ok) break;
                            AlleRixLogger.Instance.MessageError(((PCGetReference)_action).RefName + ": " + jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack);
                            break;
                        }
                    }
                }
                else
                    if (_action is BaseCommand baseCommand)
                {
                    // Generic commands: every cmd-result sets the status, failures become negative
                    // codes as above, and the Result text is converted for the callback.
                    foreach (string strValue in _ld.getValues("cmd-result", _action.cid_()))
                    {
                        JsonCommandResult jcmdRes = new JsonCommandResult(strValue);
                        state = jcmdRes.State;
                        if (!jcmdRes.Ok)
                        {
                            AlleRixLogger.Instance.MessageError(jcmdRes.Error + "\n" + jcmdRes.ErrOraText + "\n" + jcmdRes.ErrStack + "\n" + jcmdRes.ErrOraQuery);
                            if (jcmdRes.ErrOraCode != 0)
                                state = -jcmdRes.ErrOraCode;
                            else
                                state = -1;
                            cmdRes = jcmdRes;
                        }
                        // listOut is null when the caller gave no callback, and then the
                        // conversion is skipped; only the status is kept.
                        if (listOut == null) continue;
                        // получение значений для списка команд возвращаемых результат
                        switch (baseCommand.ResultType)
                        {
                            case EnumCommandResultType.None: break;
                            case EnumCommandResultType.Decimal:
                                // Decimal results accept surrounding spaces, a leading or trailing
                                // sign, thousands separators and an exponent, using
                                // Global.Provider; with a provider whose decimal point is ".",
                                // "-1.5e2" gives -150. A value that does not parse adds nothing
                                // and does not change the status.
                                if (decimal.TryParse(jcmdRes.Result,
                                        NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                                        NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign |
                                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands |
                                        NumberStyles.AllowExponent, Global.Provider, out decimal d))
                                    listOut.Add(d);
                                break;
                            case EnumCommandResultType.Long:
                                // Long and int results use the current culture's default integer
                                // parsing; a value that overflows or does not parse is skipped.
                                if (long.TryParse(jcmdRes.Result,
                                    out long l))
                                    listOut.Add(l);
                                break;
                            case EnumCommandResultType.Int:
                                if (int.TryParse(jcmdRes.Result,
                                        out int i))
                                    listOut.Add(i);
                                break;
                            case EnumCommandResultType.Bool:
                                // Bool accepts only "True" or "False", in any letter case, with
                                // surrounding spaces allowed.
                                if (bool.TryParse(jcmdRes.Result,
                                        out bool b))
                                    listOut.Add(b);
                                break;
                            // String results are added as they are, including null or empty text.
                            case EnumCommandResultType.String:
                                listOut.Add(jcmdRes.Result);
                                break;
                            // A ResultType without a case here sets the status to -1.
                            default:
                                AlleRixLogger.Instance.MessageError("CYVADEX.CallExchangeDeviceServerCommander.parseActionResult" + "<unknown command " + tAction.FullName + ">");
                                state = -1;
                                break;
                        }
                    }
                }
                else
                {
                    // Objects that are neither one of the branches above nor a BaseCommand cannot
                    // be interpreted and give -1.
                    AlleRixLogger.Instance.MessageError("CYVADEX.CallExchangeDeviceServerCommander.parseActionResult" + "<unknown command " + tAction.FullName + ">");
                    state = -1;
                }
            }
            catch (Exception e)
            {
                // An exception is logged and the status reached so far is returned; if that is
                // still 1, threadAction keeps waiting for another packet.
                AlleRixLogger.Instance.MessageError($"CallExchangeDeviceServerCommander {e.Message}\n{e.Message}\n{e.StackTrace}");
            }
            return state;
        }

        /// <summary>
        /// обработка полученных данных
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_ld"></param>
        /// <param name="listOut"></param>
        private void parseRefresh(BaseObject _action, ListData _ld, ref List<object> listOut, out JsonCommandResult cmdRes)
        {
            // Handles every item of a packet that belongs to the given command's cid, one at a
            // time. Each item is first offered to a subscribed reference whose ObjectName equals
            // its key; if that reference does not accept it, the item goes to a switch on its key.
            // Most keys either insert or update an entry in a shared list, or build a typed object
            // and add it to listOut for the caller's callback. threadAction and threadRefresh call
            // this once per pending command and once more with an empty BaseObject, so the same
            // packet can pass through here several times.
            cmdRes = new JsonCommandResult();
            // Отрабатываем приходящие данные
            int iCount = 0;
            // iCount counts every item visited, including ones whose handling fails, and is logged
            // at the end.
            foreach (ListDataItem item in _ld.getValues(_action.cid_()))
            {
                iCount++;
                try
                {
                    try
                    {
                        // "allowable-service" items skip the reference lookup and always reach
                        // their own case, which files them into the office's service dictionary.
                        if (item.key != "allowable-service")
                        {
                            // Возможно пришел обновленный экземпляр полученного ранее референса?
                            var allowableReference = _referenceList?.FirstOrDefault(x => x.ReferenceType.ObjectName == item.key);
                            // When a subscribed reference takes the item, it is added to listOut
                            // only if the item's cid equals the command's, and continue skips the
                            // switch so the item is not handled twice.
                            if (allowableReference != null)
                            {
                                if (allowableReference.TryAdd(item.val, out var refObjVal))
                                {
                                    if (listOut != null && (item.cid == _action.cid_()))
                                        listOut.Add(refObjVal);
                                    continue;
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure in the reference lookup is logged and the item still goes
                        // through the switch.
                        AlleRixLogger.Instance.MessageException(EnumLogType.ConnectionError, ex);
                    }

                    switch (item.key)
                    {
                        case "cmd-result":
                            // The command result is read into cmdRes; when a packet holds several
                            // cmd-result items, the last one wins.
                            cmdRes.Deserialize(item.val);
                            break;

                        case "java-server-info":
                            AlleRixLogger.Instance.Console(item.val);
                            // The raw JSON is logged and then read into the shared ServerInfo
                            // instance.
                            ServerInfo.Deserialize(item.val);
                            break;
                        case "pc-ses-params":
                            {
                                AlleRixLogger.Instance.Console(item.val);
                                // pCSN is parsed on its own only to see which nullable fields this
                                // message contains, while stPCSessionParam accumulates. IsOffline
                                // and the server clock are updated only when this message carries
                                // them, so a message without DBTime leaves AlleRixClock untouched.
                                var pCSN = new _JSON_PCSessionParam(item.val);
                                stPCSessionParam.Deserialize(item.val);

                                if (pCSN.IsOffline != null)
                                    ConnectManager.IsOffline = stPCSessionParam.IsOffline.Value;

                                if (pCSN.DBTime != null)
                                    AlleRixClock.Instance.ServerDateTime = stPCSessionParam.DBTime.Value;

                                // These two values are copied from the accumulated parameters on
                                // every session message, whether or not this message carried them.
                                ZMQRouterPort = stPCSessionParam.ZMQRouterPort;
                                LocalSchema = stPCSessionParam.LocalSchema;
                            }
                            break;
                        case "update-available":
                            AlleRixLogger.Instance.Console(item.val);
                            UpdateAvailable = new _JSON_UpdateAvailable(item.val);
                            break;
                        case "user-name-salt":
                            {
                                AlleRixLogger.Instance.MessageDebug("parseRefresh " + item.val);
                                // The salt for the connection settings comes from this item;
                                // action_Login reads the resulting PasswordHash right after its
                                // PCGetSalt request has been answered.
                                var getSaltRes = new _JSON_UserNameSalt(item.val);
                                ConnectManager.ConnectionSettings.Salt = getSaltRes.Salt;
                                // An empty salt clears PasswordHash and throws, which the per-item
                                // catch logs; login then goes ahead with a null hash.
                                if (string.IsNullOrEmpty(getSaltRes.Salt))
                                {
                                    ConnectManager.ConnectionSettings.PasswordHash = null;
                                    throw new Exception("Нет соли. Сходи к соседу");
                                }

                                ConnectManager.ConnectionSettings.Password = "<PASSWORD>";
                                // The hash is getMd5Hash of the password followed by the salt,
                                // taken as UTF-8 and then upper-cased.
                                ConnectManager.ConnectionSettings.PasswordHash =
                                    Security.getMd5Hash(ConnectManager.ConnectionSettings.Password + ConnectManager.ConnectionSettings.Salt, Encoding.UTF8).ToUpper();

                                AlleRixLogger.Instance.MessageDebug("user-name-salt passworhash set");
                            }
                            break;
                        case "obj-del":
                            {
                                // A delete list without Ids, or with an empty one, does nothing.
                                _JSON_PCObjectDel objdel = new _JSON_PCObjectDel(item.val);
                                if (objdel.Ids == null) break;
                                if (objdel.Ids.Length == 0) break;
                                for (int i = 0; i < objdel.Ids.Length; i++)
                                {
                                    EST_BASE cyvaDexBase = new EST_BASE();
                                    string strid = objdel.Ids[i];
                                    string strscn = "";

                                    // An id of the form "a:b:c" splits at the first colon into
                                    // strid "a" and strscn "b:c", and the tail is then cut at its
                                    // last colon into "b".
                                    int idxSCN = strid.IndexOf(":");
                                    if (strid.Length != 0 && idxSCN != -1)
                                    {
                                        strscn = strid.Substring(idxSCN + 1);
                                        strid = strid.Substring(0, idxSCN);
                                    }

                                    idxSCN = strscn.LastIndexOf(":");
                                    if (strscn.Length != 0 && idxSCN != -1)
                                    {
                                        strscn.Substring(idxSCN + 1);
                                        strscn = strscn.Substring(0, idxSCN);
                                    }
                                    cyvaDexBase.Id = strid;
                                    // The reference whose ObjectName equals the delete list's Name
                                    // removes each id as it arrived, with any colon parts still
                                    // attached.
                                    var allowableReference = _referenceList?.FirstOrDefault(x => x.ReferenceType.ObjectName == objdel.Name);
                                    allowableReference?.Remove(objdel.Ids[i]);
                                }

                                break;
                            }
                        case "trip-cost-calculation-result":
                            {
                                // From here on many keys only build the typed object and pass it
                                // to listOut; when listOut is null because no callback was given,
                                // the object is dropped and nothing else happens.
                                var tripCostCalculateResult = new TripCostCalculationResult(item.val);
                                listOut?.Add(tripCostCalculateResult);
                                break;
                            }
                        case "disabled-sms":
                            {
                                var smsDisabled = new SmsDisabled(item.val);

                                if (string.IsNullOrEmpty(smsDisabled.Id)) break;

                                // Disabled-SMS entries are stored in the helper's storage keyed by
                                // Id, with a later item overwriting an earlier one; without
                                // storage, or without an Id, the item is ignored.
                                var storage = SmsDisabledHelper.GetStorage();
                                if (storage == null)
                                    break;
                                storage[smsDisabled.Id] = smsDisabled;

                                break;
                            }
                        case "sms-package":
                            {
                                var smsPackage = new SmsPackage(item.val);
                                listOut?.Add(smsPackage);

                                break;
                            }
                        case "sms-group":
                            {
                                var smsGroup = new SmsGroup(item.val);
                                listOut?.Add(smsGroup);
                                break;
                            }
                        case "sms-type":
                            {
                                var smsType = new SmsType(item.val);
                                listOut?.Add(smsType);
                                break;
                            }
#region new protocol
                        case "pc-get-file-async-result":
                            {
                                var res = new PCGetFileAsyncResult(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "pc-buffer":
                            {
                                var res = new PCBuffer(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "distribution":
                            {
                                var res = new Distribution(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "settlement":
                            {
                                var res = new Settlement(item.val);
                                // This is the insert-or-update pattern used by many keys below.
                                // Items with an empty Id are ignored, and unknown Ids are added as
                                // the parsed object. A known Id keeps its stored instance, which
                                // is first overwritten from a fresh empty object through CopyOf
                                // and then filled from the incoming JSON, so references to it held
                                // elsewhere see the new values.
                                if (res.Id.Length == 0) break;
                                Settlement cyvaDexBase = ListSettlement.Find(res.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListSettlement.Add(res);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new Settlement());
                                cyvaDexBase.Deserialize(item.val);
                                break;
                            }
                        case "trade-zone":
                            {
                                var res = new TradeZone(item.val);
                                if (res.Id.Length == 0) break;
                                TradeZone cyvaDexBase = ListTradeZone.Find(res.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListTradeZone.Add(res);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new TradeZone());
                                cyvaDexBase.Deserialize(item.val);
                                break;
                            }
                        case "order":
                            {
                                AlleRixLogger.Instance.Console(item.val);
                                var order = new Order(item.val);
                                // An order goes to the caller only when it carries a non-zero cid
                                // equal to this command's, so orders pushed by the server without
                                // a cid only update the shared list.
                                if (listOut != null && order.cid_() != 0 && (order.cid_() == _action.cid_()))
                                    listOut.Add(order);

                                if (order.Id.Length == 0) break;
                                // A deleted order is removed from the shared list instead of being
                                // stored.
                                if (order.IsDeleted_())
                                {
                                    _List_Orders.Remove(order);
                                    break;
                                }
                                {
                                    Order cyvaDexBase = _List_Orders.Find(order.Id);
                                    if (cyvaDexBase == null)
                                    {
                                        cyvaDexBase = order;
                                        _List_Orders.Add(cyvaDexBase);
                                        break;
                                    }
                                    cyvaDexBase.CopyOf(new Order());
                                    cyvaDexBase.Deserialize(item.val);
                                }
                            }
                            break;
                        case "order-sale":
                            {
                                AlleRixLogger.Instance.Console(item.val);
                                // Sale orders are kept in a separate sale collection through
                                // FindSale and AddSale.
                                _ST_OrderSale order = new _ST_OrderSale(item.val);
                                if (order.Id == "1231009988910")
                                    AlleRixLogger.Instance.Console(item.val);
                                if (order.Id.Length == 0) break;
                                {
                                    Order cyvaDexBase = _List_Orders.FindSale(order.Id);
                                    if (cyvaDexBase == null)
                                    {
                                        cyvaDexBase = order;
                                        _List_Orders.AddSale(cyvaDexBase);
                                        break;
                                    }
                                    cyvaDexBase.CopyOf(new Order());
                                    // On update, the stored sale order is reset, then marked
                                    // SaledByMe, then filled from the incoming JSON.
                                    cyvaDexBase.Status = EnumOrderStatus.SaledByMe;
                                    cyvaDexBase.Deserialize(item.val);
                                }
                            }
                            break;

                        case "quick-address-type":
                            {
                                var qAddrType = new QuickAddressType(item.val);
                                if (qAddrType.Id.Length == 0) break;
                                {
                                    QuickAddressType cyvaDexBase = ListQuickAddressType.Find(qAddrType.Id);
                                    if (cyvaDexBase == null)
                                    {
                                        ListQuickAddressType.Add(qAddrType);
                                        break;
                                    }
                                    cyvaDexBase.CopyOf(new QuickAddressType());
                                    cyvaDexBase.Deserialize(item.val);
                                }
                            }
                            break;
                        case "message":
                            {
                                var mess = new Message(item.val);
                                if (mess.Id.Length == 0) break;

                                Message cyvaDexBase = ListMessage.Find(mess.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListMessage.Add(mess);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new Message());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "staff-fired":
                            {
                                // The item's outer key is renamed so the Staff parser reads it as
                                // a normal staff object, for example {"staff-fired":{...}} becomes
                                // {"staff":{...}}.
                                string val = item.val.Replace(@"{""staff-fired"":{", "{\"staff\":{");
                                var driver = new Staff(val);

                                // значит что-то не так
                                if (driver.Id.Length == 0) break;
                                // Если удаленный, то удаляем
                                if (driver.IsDeleted_())
                                {
                                    ListStaff.Get().Remove(driver.Id);
                                }
                                else
                                {
                                    // короче смотрим есть ли в списке 
                                    // и если есть, то можно обновить, если нету, то добавить новый
                                    var driverFromList = ListStaff.Get().Find(driver.Id);
                                    // A lookup result with a different Id is treated as not found
                                    // and the parsed driver is added.
                                    if (driverFromList == null || driverFromList.Id != driver.Id)
                                    {
                                        ListStaff.Get().Add(driver);
                                        driverFromList = driver;
                                    }
                                    else
                                    {
                                        driverFromList.CopyOf(new Staff());
                                        driverFromList.Deserialize(val);
                                    }
                                }
                                // The parsed driver is passed to the caller whether it was
                                // removed, added or used to update the list.
                                listOut?.Add(driver);
                            }
                            break;
                        case "car-class":
                            {
                                var carClass = new CarClass(item.val);
                                if (carClass.Id.Length == 0) break;

                                CarClass cyvaDexBase = ListCarClass.Find(carClass.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListCarClass.Add(carClass);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new CarClass());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "car-regnum-mask":
                            {
                                var carRegnumMask = new CarRegnumMask(item.val);
                                // For this one Id, continue moves straight to the next item, so
                                // the entry is neither stored nor counted as handled.
                                if (carRegnumMask.Id == "92429059") continue;

                                if (carRegnumMask.Id.Length == 0) break;

                                CarRegnumMask cyvaDexBase = ListCarRegnumMask.Find(carRegnumMask.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListCarRegnumMask.Add(carRegnumMask);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new CarRegnumMask());
                                // Unlike the other upserts, the stored mask is refilled from the
                                // parsed object serialized again, not from the raw item text.
                                cyvaDexBase.Deserialize(carRegnumMask.Serialize());
                            }
                            break;
                        case "user-role":
                            {
                                var userRole = new UserRole(item.val);
                                if (userRole.Id.Length == 0) break;

                                UserRole cyvaDexBase = ListRole.Find(userRole.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListRole.Add(userRole);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new UserRole());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;

                        case "allowable-service":
                            {
                                var allService = new OfficeService(item.val);
                                // An allowable service without an OfficeId, or for an office
                                // missing from OfficeReference, is ignored.
                                if (string.IsNullOrEmpty(allService.OfficeId)) break;
                                Office cyvaDexBase = ConnectManager.OfficeReference.Find(allService.OfficeId);
                                if (cyvaDexBase == null) break;
                                if (cyvaDexBase.AllowableServiceDictionary == null)
                                {
                                    cyvaDexBase.AllowableServiceDictionary = new Dictionary<string, List<OfficeService>>();
                                }

                                // A service without a city falls back to the office's CityId, so
                                // it is filed under the office's own city.
                                if (string.IsNullOrEmpty(allService.CityId))
                                {
                                    allService.CityId = cyvaDexBase.CityId;
                                }

                                // Services are grouped per city in the office's dictionary; the
                                // first service for a city creates its list.
                                if (!cyvaDexBase.AllowableServiceDictionary.TryGetValue(allService.CityId, out var listServices))
                                {
                                    listServices = new List<OfficeService>(10);
                                    cyvaDexBase.AllowableServiceDictionary.Add(allService.CityId, listServices);
                                }
                                // A deleted service removes every entry with the same office,
                                // service and city, iterating backwards so RemoveAt does not skip
                                // items.
                                if (allService.IsDeleted_() && listServices.Count > 0)
                                {
                                    for (int i = listServices.Count - 1; i >= 0; i--)
                                    {
                                        if (listServices[i].OfficeId == allService.OfficeId &&
                                                listServices[i].ServiceId == allService.ServiceId && 
                                                listServices[i].CityId == allService.CityId)
                                        {
                                            listServices.RemoveAt(i);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any non-deleted service first replaces entries with the same
                                    // ServiceId and CityId, so at most one entry per service and
                                    // city remains. For example, receiving service 7 for city 3
                                    // twice leaves a single entry holding the later data.
                                    for (int i = listServices.Count - 1; i >= 0; i--)
                                    {
                                        if (allService.ServiceId == listServices[i].ServiceId && allService.CityId == listServices[i].CityId)
                                        {
                                            listServices.RemoveAt(i);
                                        }
                                    }
                                    listServices.Add(allService);
                                    if (allService.IsDefault_())
                                    {
                                        // A default service becomes the city's default in
                                        // AllowableServiceDefault, replacing any previous default
                                        // for that city.
                                        cyvaDexBase.AllowableServiceDefault[allService.CityId] = allService.ServiceId;
                                    }
                                }
                            }
                            break;
                        case "allowable-org":
                            {
                                var allowableOrg = new AllowableOrganization(item.val);
                                if (allowableOrg.Id.Length == 0) break;
                                var allowableOrgInServer = ListOrganization.GetAllowableOrganization(allowableOrg.Id);
                                if (allowableOrgInServer == null)
                                {
                                    ListOrganization.AddAllowableOrganization(allowableOrg);
                                    allowableOrgInServer = allowableOrg;
                                }
                                else
                                {
                                    // A copy is taken before the reset so the client and driver
                                    // phone prefixes survive the update, because they are restored
                                    // from the copy instead of being taken from the incoming JSON.
                                    var cyvaDexBase = allowableOrgInServer.Clone();
                                    allowableOrgInServer.CopyOf(new AllowableOrganization());
                                    allowableOrgInServer.Deserialize(item.val);
                                    allowableOrgInServer.ClientPhonePrefix = cyvaDexBase.ClientPhonePrefix;
                                    allowableOrgInServer.DriverPhonePrefix = cyvaDexBase.DriverPhonePrefix;
                                }

                                // The matching organization, if any, gets its account, town,
                                // country and town phone code from the allowable organization, and
                                // ClearCache(1) runs for every item with a non-empty Id.
                                var org = ListOrganization.Get().Find(allowableOrgInServer.Id);
                                if (org != null)
                                {
                                    org.AccountId = allowableOrgInServer.AccountID;
                                    org.TownId = allowableOrgInServer.TownId;
                                    org.CountryId = allowableOrgInServer.CountryId;
                                    org.TownPhoneCode = allowableOrgInServer.TownPhoneCode;
                                }
                                ListOrganization.ClearCache(1);
                                break;
                            }
                        case "order-action":
                            {
                                var oaction = new _ST_OrderAction(item.val);
                                // An Id of just ":" counts as empty and the item is ignored.
                                if (oaction.Id == ":") break;
                                // Actions whose StatusBegin is ActionAll or ActionForCall are
                                // never stored.
                                if (oaction.StatusBegin == EnumOrderStatus.ActionAll || oaction.StatusBegin == EnumOrderStatus.ActionForCall) break;

                                // Order actions are found by the pair of DBAction and StatusBegin,
                                // not by Id.
                                _ST_OrderAction cyvaDexBase = _List_OrderAction.Find(oaction.DBAction, oaction.StatusBegin);
                                if (cyvaDexBase == null)
                                {
                                    _List_OrderAction.Add(oaction);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new _ST_OrderAction());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "staff-balance":
                            {
                                var balance = new StaffBalance(item.val);
                                if (balance.Id.Length == 0) break;

                                StaffBalance cyvaDexBase = ListStaffBalance.Find(balance.Id);
                                // A lookup that returns a different Id counts as not found, so the
                                // parsed balance is added.
                                if (cyvaDexBase == null || cyvaDexBase.Id != balance.Id)
                                {
                                    ListStaffBalance.Add(balance);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new StaffBalance());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;

                        case "driver-total-rate":
                            {
                                var driverTR = new _ST_DriverTotalRate(item.val);
                                if (driverTR.Id.Length == 0) break;

                                _ST_DriverTotalRate cyvaDexBase = _List_DriverTotalRate.Find(driverTR.Id);
                                if (cyvaDexBase == null)
                                {
                                    _List_DriverTotalRate.Add(driverTR);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new _ST_DriverTotalRate());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "organization":
                            // the office's organization (its settlement names the order, Order.Caption)
                            ListOrganization.Get().Add(item.val);
                            break;
                        case "organization-status":
                            {
                                var status = new OrganizationStatus(item.val);
                                if (status.Id.Length == 0) break;

                                OrganizationStatus cyvaDexBase = ListOrganizationStatus.Find(status.Id);
                                if (cyvaDexBase == null || cyvaDexBase.Id != status.Id)
                                {
                                    ListOrganizationStatus.Add(status);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new OrganizationStatus());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "disabled-shift":
                            {
                                var ds = new _ST_DisabledShift(item.val);
                                if (ds.Id.Length == 0) break;
                                _ST_DisabledShift cyvaDexBase = _List_DisabledShift.Find(ds.Id);
                                if (cyvaDexBase == null)
                                {
                                    _List_DisabledShift.Add(ds);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new _ST_DisabledShift());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "driver-location":
                            {
                                var location = new DriverLocation(item.val);
                                if (location.Id.Length == 0) break;

                                DriverLocation cyvaDexBase = ListDriverLocation.Find(location.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListDriverLocation.Add(location);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new DriverLocation());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "user-shift":
                            {
                                var ds = new _ST_UserShift(item.val);
                                if (ds.Id.Length == 0) break;

                                _ST_UserShift cyvaDexBase = _List_UserShift.Find(ds.Id);
                                if (cyvaDexBase == null)
                                {
                                    _List_UserShift.Add(ds);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new _ST_UserShift());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "office-phone":
                            {
                                var val = new OfficePhone(item.val);
                                if (val.Id.Length == 0) break;
                                OfficePhone cyvaDexBase = ListOfficePhone.Find(val.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListOfficePhone.Add(val);
                                    cyvaDexBase = val;
                                }
                                else
                                {
                                    // The stored phone is reset from an empty OfficePhone that
                                    // keeps its OfficeId before deserializing, and the phone's Id
                                    // is then added to its office's ListPhone if missing.
                                    cyvaDexBase.CopyOf(new OfficePhone("", cyvaDexBase.OfficeId));
                                    cyvaDexBase.Deserialize(item.val);
                                }
                                if (cyvaDexBase.Office != null && !cyvaDexBase.Office.ListPhone.Contains(cyvaDexBase.Id))
                                {
                                    cyvaDexBase.Office.ListPhone.Add(cyvaDexBase.Id);
                                }
                            }
                            break;
                        case "office-delay":
                            {
                                var os = new OfficeDelay(item.val);
                                if (os.Id.Length == 0) break;

                                // Only delays with OrderClass 2 are kept; all others are dropped.
                                if (os.OrderClass != 2) break;

                                // Delays are keyed by office, service and order class; a result
                                // that differs in any of the three is treated as not found and the
                                // delay is added.
                                OfficeDelay cyvaDexBase = ListOfficeDelay.Find(os.OfficeId, os.ServiceId, os.OrderClass.ToString());
                                if (cyvaDexBase == null || os.OfficeId != cyvaDexBase.OfficeId || os.ServiceId != cyvaDexBase.ServiceId || os.OrderClass != cyvaDexBase.OrderClass)
                                {
                                    ListOfficeDelay.Add(os);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new OfficeDelay());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "driver-car":
                            {
                                var driverCar = new DriverCar(item.val);
                                // Both DriverId and CarId must be present for a link to be
                                // processed.
                                if (driverCar.DriverId.Length == 0 || driverCar.CarId.Length == 0)
                                    break;
                                // Deleting a link removes the driver from the car's listDriver,
                                // removes the car from the driver's listCar, clears the driver's
                                // sCarId when it pointed to this car, and then drops the link
                                // itself.
                                if (driverCar.IsDeleted_())
                                {
                                    if (driverCar.CarId.Length != 0)
                                    {
                                        var carInList = ListCar.Get().Find(driverCar.CarId);

                                        if (carInList != null && carInList.Id == driverCar.CarId)
                                            carInList.listDriver.Remove(driverCar.DriverId);
                                    }
                                    if (driverCar.DriverId.Length != 0)
                                    {
                                        var driverInLIst = ListStaff.Get().Find(driverCar.DriverId);
                                        if (driverInLIst != null && driverInLIst.Id == driverCar.DriverId)
                                        {
                                            driverInLIst.listCar.Remove(driverCar.CarId);
                                            if (driverInLIst.sCarId == driverCar.CarId)
                                                driverInLIst.sCarId = null;
                                        }
                                    }
                                    ListDriverCar.Remove(driverCar);
                                    break;
                                }
                                else
                                {
                                    // A new or updated link is also mirrored into both sides,
                                    // adding each id only if it is missing, so repeated items do
                                    // not create duplicates.
                                    DriverCar cyvaDexBase = ListDriverCar.Find(driverCar.DriverId, driverCar.CarId);
                                    if (cyvaDexBase == null)
                                    {
                                        cyvaDexBase = driverCar;
                                        ListDriverCar.Add(cyvaDexBase);
                                    }
                                    else
                                    {
                                        cyvaDexBase.CopyOf(new DriverCar());
                                        cyvaDexBase.Deserialize(item.val);
                                    }
                                    {
                                        var carInList = ListCar.Get().Find(cyvaDexBase.CarId);
                                        if (carInList != null && carInList.Id == cyvaDexBase.CarId)
                                        {
                                            var drvList = carInList.listDriver;
                                            if (!drvList.Contains(cyvaDexBase.DriverId))
                                                drvList.Add(cyvaDexBase.DriverId);
                                        }
                                    }
                                    {
                                        var driverInList = ListStaff.Get().Find(cyvaDexBase.DriverId);
                                        if (driverInList != null &&
                                            driverInList.Id == cyvaDexBase.DriverId)
                                        {
                                            var carList = driverInList.listCar;
                                            if (!carList.Contains(cyvaDexBase.CarId))
                                                carList.Add(cyvaDexBase.CarId);
                                            // A link flagged IsDefault makes this car the driver's
                                            // current sCarId; a non-default link leaves sCarId as
                                            // it is.
                                            if (cyvaDexBase.IsDefault)
                                                driverInList.sCarId = cyvaDexBase.CarId;
                                        }
                                    }
                                }
                            }
                            break;
                        case "order-history":
                            // History and payment items are appended without any lookup;
                            // parseActionResult has emptied these lists for the same packet before
                            // this runs.
                            _List_OrderHistory.Add(new OrderHistory(item.val));
                            break;
                        case "order-pay":
                            _List_OrderPay.Add(new OrderPay(item.val));
                            break;
                        case "phone-bad-story":
                            {
                                var val = new PhoneBadStory(item.val);
                                listOut?.Add(val);
                            }
                            break;
                        case "phone-order":
                            {
                                _ST_PhoneOrder phOrder = new _ST_PhoneOrder(item.val);
                                // Phone orders with no OrderId or a zero cid are ignored, and only
                                // those matching this command's cid reach the caller, as the order
                                // returned by getOrder().
                                if (phOrder.OrderId.Length == 0) break;
                                if (phOrder.cid == 0) break;
                                if (phOrder.cid == _action.cid)
                                    listOut?.Add(phOrder.getOrder());
                            }
                            break;
                        case "phone-order-count":
                            {
                                _ST_PhoneOrderCount phOrder = new _ST_PhoneOrderCount(item.val);
                                listOut?.Add(phOrder);
                            }
                            break;
                        case "current-phone-order":
                            {
                                _ST_CurrentPhoneOrders phOrder = new _ST_CurrentPhoneOrders(item.val);
                                if (phOrder.OrderId.Length == 0) break;
                                if (phOrder.cid == 0) break;
                                if (phOrder.cid == _action.cid)
                                    listOut?.Add(phOrder.getOrder());
                            }
                            break;
                        case "find-car":
                            {
                                _ST_FindCar findCar = new _ST_FindCar(item.val);
                                if (findCar.cid == 0) break;
                                if (findCar.cid == _action.cid)
                                    listOut?.Add(findCar);
                            }
                            break;
                        case "find-staff":
                            {
                                _ST_FindStaff findStaff = new _ST_FindStaff(item.val);
                                if (findStaff.cid == 0) break;
                                if (findStaff.cid == _action.cid)
                                    listOut?.Add(findStaff);
                            }
                            break;
                        case "car-photo":
                            {
                                var carphoto = new CarPhoto(item.val);
                                // Photos without a CarId or data, or for cars not in ListCar, are
                                // ignored.
                                if (carphoto.CarId.Length == 0 || carphoto.Photo == null)
                                    break;

                                var car = ListCar.Get().Find(carphoto.CarId);
                                if (car == null)
                                    break;
                                // A car whose PhotoSCN is still 0 has its photo list cleared
                                // before the first photo is applied.
                                if (car.PhotoSCN == 0)
                                    car.Photos.Clear();

                                // A deleted photo removes only the first entry with its Id.
                                if (carphoto.IsDeleted_())
                                {
                                    for (int i = car.Photos.Count - 1; i >= 0; i--)
                                    {
                                        if (car.Photos[i].Id == carphoto.Id)
                                        {
                                            car.Photos.RemoveAt(i);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    bool bFind = false;
                                    // Otherwise the photo is copied into the first slot that has
                                    // an empty Id or the same Id, and is appended only when no
                                    // such slot exists.
                                    for (int i = 0; i < car.Photos.Count; i++)
                                    {
                                        if (car.Photos[i].Id.Length == 0 ||
                                            car.Photos[i].Id == carphoto.Id)
                                        {
                                            car.Photos[i].CopyOf(carphoto);
                                            bFind = true;
                                            break;
                                        }
                                    }
                                    if (!bFind)
                                    {
                                        car.Photos.Add(carphoto);
                                    }
                                }

                                // PhotoSCN keeps the highest SCN seen, for example 5 followed by
                                // an item with SCN 7 gives 7, and a later item with SCN 6 leaves
                                // it at 7.
                                if (car.PhotoSCN < carphoto.SCN)
                                    car.PhotoSCN = carphoto.SCN;
                            }
                            break;
                        case "staff-photo":
                            {
                                _ST_StaffPhoto resp = new _ST_StaffPhoto(item.val);
                                // The photo bytes are stored on the matching staff entry, which is
                                // marked as loaded; the response goes to the caller either way.
                                if (resp.StaffId.Length != 0)
                                {
                                    Staff preres = ListStaff.Get().Find(resp.StaffId);
                                    if (preres != null)
                                    {
                                        preres.bytePhoto = resp.Photo;
                                        preres.bPhotoLoaded = true;
                                    }
                                }
                                listOut?.Add(resp);
                            }
                            break;
                        case "driver-lock":
                            {
                                DriverLock resp = new DriverLock(item.val);
                                // Driver locks reach the caller only when they carry a non-zero
                                // cid, whatever that cid is.
                                if (resp.cid != 0)
                                    listOut?.Add(resp);
                            }
                            break;
                        case "pda-session":
                            {
                                _ST_PDASession resp = new _ST_PDASession(item.val);
                                // PDA sessions are appended as they arrive, with no lookup by Id.
                                _List_PDASession.Add(resp);
                            }
                            break;
                        case "phone-address":
                            {
                                PhoneAddress preres = new PhoneAddress(item.val);
                                listOut?.Add(preres);
                            }
                            break;
                        case "find-street":
                            {
                                FindStreet preres = new FindStreet(item.val);
                                listOut?.Add(preres);
                            }
                            break;
                        case "find-address":
                            {
                                FindAddress preres = new FindAddress(item.val);
                                listOut?.Add(preres);
                            }
                            break;
                        case "org-sale-delay":
                            {
                                var res = new OrganizationSaleDelay(item.val);
                                if (res.Id.Length == 0) break;

                                OrganizationSaleDelay cyvaDexBase = ListOrganizationSaleDelay.Find(res.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListOrganizationSaleDelay.Add(res);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new OrganizationSaleDelay());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "contractor-phone":
                            {
                                ContractorPhone phone = new ContractorPhone(item.val);
                                // Contractor phones with an empty Id or just ":" are ignored;
                                // stored ones add their PhoneId to the owning contractor's
                                // ListPhone if missing.
                                if (phone.Id.Length == 0 || phone.Id == ":") break;
                                var address = ListContractorPhone.Find(phone.Id);
                                if (address == null)
                                {
                                    address = phone;
                                    ListContractorPhone.Add(address);
                                }
                                else
                                {
                                    address.CopyOf(new ContractorPhone());
                                    address.Deserialize(item.val);
                                }

                                // добавляем к контрактору
                                var contractor = ListContractor.Get().Find(address.ContractorId);
                                if (contractor != null && contractor.Id == address.ContractorId)
                                {
                                    var ls = contractor.ListPhone;
                                    if (!ls.Contains(address.PhoneId))
                                        ls.Add(address.PhoneId);
                                }
                            }
                            break;
                        case "org-trade-param":
                            {
                                OrgTradeParameter orgTradeParam = new OrgTradeParameter(item.val);
                                if (orgTradeParam.Id.Length == 0) break;
                                // A deleted trade parameter is removed from the list; any other is
                                // added or updated. The cache is then cleared and the parameter
                                // lists of both organizations involved are rebuilt.
                                if (orgTradeParam.IsDeleted_())
                                {
                                    ListOrgTradeParameters.Remove(orgTradeParam);
                                }
                                else
                                {
                                    OrgTradeParameter preres = ListOrgTradeParameters.Find(orgTradeParam.Id);
                                    if (preres == null)
                                    {
                                        ListOrgTradeParameters.Add(orgTradeParam);
                                    }
                                    else
                                    {
                                        preres.CopyOf(new OrgTradeParameter());
                                        preres.Deserialize(item.val);
                                    }
                                }
                                // в список организаций добавляем список параметров тарифов
                                ListOrganization.ClearCache(4);
                                if (orgTradeParam.OrganizationId.Length != 0)
                                {
                                    var org = ListOrganization.Get().Find(orgTradeParam.OrganizationId);
                                    if (org != null && org.Id == orgTradeParam.OrganizationId)
                                    {
                                        org.InterParamAll.Clear();
                                        org.InterParam.Clear();
                                        org.InterParamInteract.Clear();
                                        // Rebuilding sorts each parameter of the organization into
                                        // groups: one whose OrganizationInteractId is this
                                        // organization goes to InterParam, otherwise one whose
                                        // OrganizationId is this organization goes to
                                        // InterParamInteract, and every parameter also goes to
                                        // InterParamAll.
                                        foreach (var item1 in ListOrgTradeParameters.FindAll(org.Id))
                                        {
                                            if (item1.OrganizationInteractId == org.Id)
                                            {
                                                org.InterParam.Add(item1);
                                            }
                                            else if (item1.OrganizationId == org.Id)
                                            {
                                                org.InterParamInteract.Add(item1);
                                            }
                                            org.InterParamAll.Add(item1);
                                        }
                                    }
                                }

                                // The other side of the pair gets the same rebuild, so both
                                // organizations reflect the change after a single item.
                                if (orgTradeParam.OrganizationInteractId.Length != 0)
                                {
                                    var org = ListOrganization.Get().Find(orgTradeParam.OrganizationInteractId);
                                    if (org != null && org.Id == orgTradeParam.OrganizationInteractId)
                                    {
                                        org.InterParamAll.Clear();
                                        org.InterParam.Clear();
                                        org.InterParamInteract.Clear();
                                        foreach (var item1 in ListOrgTradeParameters.FindAll(org.Id))
                                        {
                                            if (item1.OrganizationInteractId == org.Id)
                                            {
                                                org.InterParam.Add(item1);
                                            }
                                            else if (item1.OrganizationId == org.Id)
                                            {
                                                org.InterParamInteract.Add(item1);
                                            }
                                            org.InterParamAll.Add(item1);
                                        }
                                    }
                                }
                            }
                            break;
                        case "client-pay":
                            {
                                var req = new ClientPay(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "staff-pay":
                            {
                                var req = new StaffPay(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "pay":
                            {
                                var req = new Pay(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "pay-total":
                            {
                                var req = new _ST_PayTotal(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "client-pay-total":
                            {
                                var req = new _ST_ClientPayTotal(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "staff-pay-total":
                            {
                                var req = new _ST_StaffPayTotal(item.val);
                                listOut?.Add(req);
                            }
                            break;
                        case "credit-org-account":
                            {
                                var creditOrgAccount = new CreditOrgAccount(item.val);
                                listOut?.Add(creditOrgAccount);
                            }
                            break;
                        case "special-org-account":
                            {
                                var specialOrgAccount = new SpecialOrgAccount(item.val);
                                listOut?.Add(specialOrgAccount);
                            }
                            break;
                        case "access-all-user-role":
                            {
                                var accessAllUserRole = new _ST_AllUserRole(item.val);
                                listOut?.Add(accessAllUserRole);
                            }
                            break;
                        case "access-user-role":
                            {
                                var accessUserRole = new AccessUserRole(item.val);
                                listOut?.Add(accessUserRole);
                            }
                            break;
                        case "rate":
                            {
                                var rate = new _ST_Rate(item.val);
                                listOut?.Add(rate);
                            }
                            break;
                        case "action":
                            {
                                var dbaction = new DBAction(item.val);
                                listOut?.Add(dbaction);
                            }
                            break;
                        case "rate-item":
                            {
                                var ri = new _ST_RateItem(item.val);
                                if (ri.Id.Length == 0 || ri.Id == ":") break;

                                _ST_RateItem cyvaDexBase = _List_RateItem.Find(ri.Id);
                                if (cyvaDexBase == null)
                                {
                                    cyvaDexBase = ri;
                                    _List_RateItem.Add(cyvaDexBase);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new _ST_RateItem());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "rate-item-value-list":
                            {
                                var rateItemValueList = new _ST_RateItemValueList(item.val);
                                listOut?.Add(rateItemValueList);
                            }
                            break;
                        case "rent-cost":
                            {
                                var rCost = new RentCost(item.val);
                                listOut?.Add(rCost);
                            }
                            break;
                        case "cost-group":
                            {
                                var cGroup = new CostGroup(item.val);
                                listOut?.Add(cGroup);
                            }
                            break;
                        case "pay-config":
                            {
                                var pConf = new _ST_PayConfig(item.val);
                                listOut?.Add(pConf);
                            }
                            break;
                        case "config-value":
                            {
                                var cValue = new ConfigValue(item.val);
                                listOut?.Add(cValue);
                            }
                            break;
                        case "sale-order-info":
                            {
                                var soInfo = new _ST_SaleOrderInfo(item.val);
                                listOut?.Add(soInfo);
                            }
                            break;
                        case "user-action":
                            {
                                var uAType = new UserAction(item.val);
                                listOut?.Add(uAType);
                            }
                            break;
                        case "address-coords":
                            {
                                var res = new AddressCoords(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "building-type":
                        case "db-building-type":
                            {
                                // The "db-building-type" key is renamed so both keys parse as a
                                // building type, for example {"db-building-type":{...}} becomes
                                // {"building-type":{...}}.
                                var res = new _ST_BuildingType(item.val.Replace(@"{""db-building-type"":{", "{\"building-type\":{"));
                                listOut?.Add(res);
                                break;

                            }
                        case "city-phone-address":
                            {
                                var res = new CityPhoneAddress(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "house-color":
                            {
                                var res = new _ST_HouseColor(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "house-use-type":
                            {
                                var res = new _ST_HouseUseType(item.val);
                                listOut?.Add(res);
                                break;
                            }
                        case "user-phone":
                            {
                                var userPhone = new _ST_UserPhone(item.val);
                                listOut?.Add(userPhone);
                                break;
                            }
                        case "config-parameters-list":
                            {
                                var cParamList = new ConfigParametersList(item.val);
                                listOut?.Add(cParamList);
                                break;
                            }
                        case "default-driver-tariff":
                            {
                                var res = new _ST_DriverTariff(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "organization-relation":
                            {
                                var res = new OrganizationRelation(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "contractor-tariff":
                            {
                                var res = new ContractorTariff(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "phone-customer":
                            {
                                var res = new PhoneCustomer(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "tariff-type":
                            {
                                var res = new _ST_TariffType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "driver-lock-type":
                            {
                                var res = new _ST_DriverLockType(item.val);
                                listOut?.Add(res);
                            }
                            break;

                        case "car-category":
                            {
                                var res = new CarCategory(item.val);
                                listOut?.Add(res);
                            }
                            break;

                        case "organization-tariff":
                            {
                                var res = new _ST_OrganizationTariff(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "tariff":
                            {
                                var res = new OrganizationTariff(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "tariff-item":
                            {
                                var res = new TariffItem(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "car-color":
                            {
                                var res = new CarColor(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "doc-type":
                            {
                                var res = new DocType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "car-kind":
                            {
                                var res = new CarKind(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "car-type":
                            {
                                var res = new CarType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "doc-place":
                            {
                                var res = new DocPlace(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "multicash-org":
                            {
                                var res = new _ST_MulticashOrg(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "order-cancel-type":
                            {
                                var res = new OrderCancelType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "pay-class":
                            {
                                var res = new _ST_PayClass(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "pay-type":
                            {
                                var res = new PayType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "unit":
                            {
                                var res = new _ST_Unit(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "unset-driver-type":
                            {
                                var res = new _ST_UnsetDriverType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "service":
                            {
                                var res = new cyvadex.core.Data.Service(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "staff-status":
                            {
                                var res = new StaffStatus(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "staff-dismiss-type":
                            {
                                var res = new _ST_StaffDismissType(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "period-unit":
                            {
                                var res = new PeriodUnit(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "phone-mask":
                            {
                                var res = new PhoneNumberPattern(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "rent-get-unit":
                            {
                                var res = new RentUnit(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "staff-rent":
                            {
                                var res = new _ST_StaffRent(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "driver-shift-schedule":
                            {
                                _ST_DriverShiftSchedule res = new _ST_DriverShiftSchedule(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "shift-cost":
                            {
                                _ST_ShiftCost res = new _ST_ShiftCost(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "address-areas":
                            {
                                var res = new _ST_AddressAreas(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "config-parameters":
                            {
                                var res = new ConfigParameters(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "main-office":
                            {
                                var res = new MainOffice(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "organization-phone":
                            {
                                var res = new _ST_OrganizationPhone(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "shift-week-day":
                            {
                                var res = new _ST_ShiftWeekDays(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "pc-helper-order-driver-parking":
                            {
                                var res = new _ST_DriverParking(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "access-office":
                            {
                                var res = new AccessOffice(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "order-area":
                            {
                                var res = new _ST_OrderArea(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "areas-with-parents":
                            {
                                Area cyvaDexBase = new Area(item.val);
                                // Areas go to the caller when a callback list exists; only when
                                // there is none are they stored in ListArea.
                                if (listOut != null)
                                {
                                    listOut.Add(cyvaDexBase);
                                    break;
                                }
                                ListArea.Add(cyvaDexBase);
                            }
                            break;
                        case "phone":
                            {
                                var cyvaDexBase = new Phone(item.val);
                                listOut?.Add(cyvaDexBase);
                            }
                            break;
                        case "phone-number":
                            {
                                var res = new PhoneNumber(item.val);
                                listOut?.Add(res);
                            }
                            break;
                        case "main-order-history":
                            {
                                var resp = new _ST_MainOrderHistory(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "pc-message":
                            {
                                PCMessage resp = new PCMessage(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "sell-shift":
                            {
                                var resp = new _ST_SellShift(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        // The server reports that the main session ended: the connection is closed
                        // with stop set, which also ends threadRefresh without a reconnect, and
                        // evOracleMainSessionKilled is raised.
                        case "oracle-main-session-killed":
                            close();
                            evOracleMainSessionKilled?.Invoke();
                            break;
                        case "map-file-info":
                            {
                                AlleRixLogger.Instance.Console(item.val);
                                var val = new _JSON_MapFileInfo(item.val);
                                listOut?.Add(val);
                            }
                            break;
                        case "pc-route":
                            {
                                var pcr = new PCRoute(item.val);
                                listOut?.Add(pcr);
                            }
                            break;
                        case "phone-name":
                            {
                                var pcr = new PhoneName(item.val);
                                listOut?.Add(pcr);
                            }
                            break;
                        case "pc-driver-track":
                            {
                                var driverTrack = new _ST_PCDriverTrack(item.val);
                                listOut?.Add(driverTrack);
                            }
                            break;
                        case "demand":
                            {
                                var demand = new _ST_Demand(item.val);
                                listOut?.Add(demand);
                            }
                            break;
                        case "demand-info":
                            {
                                var demandInfo = new _ST_DemandInfo(item.val);
                                listOut?.Add(demandInfo);
                            }
                            break;
                        case "demand-history":
                            {
                                var demandHistory = new _ST_DemandHistory(item.val);
                                listOut?.Add(demandHistory);
                            }
                            break;
                        case "client-tariff":
                            {
                                var orgTariffClient = new TariffClient_old(item.val);
                                listOut?.Add(orgTariffClient);
                            }
                            break;
                        case "global-client-tariffs":
                            {
                                var orgTariffClient = new _JSON_GlobalClientTariffs(item.val);
                                listOut?.Add(orgTariffClient);
                            }
                            break;
                        case "allowable-office-city":
                            {
                                var allowableOfficeCity = new AllowableOfficeCity(item.val);
                                listOut?.Add(allowableOfficeCity);
                            }
                            break;
                        case "settlement-border":
                            {
                                var pcr = new _JSON_PCSettlementBorder(item.val);
                                listOut?.Add(pcr);
                            }
                            break;
                        case "t-tariff-quick-address":
                            {
                                var resp = new TariffQuickAddress(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "period-payment-instance":
                            {
                                var resp = new PeriodPaymentInstance(item.val);
                                if (listOut == null) break;
                                listOut.Add(resp);
                            }
                            break;
                        case "notification-bit":
                            {
                                var notificationBit = new _ST_NotificationBit(item.val);
                                listOut?.Add(notificationBit);
                            }
                            break;
                        case "debug-order-queue-item":
                            {
                                var debugOrder = new _ST_DebugOrderQueueItem(item.val);
                                listOut?.Add(debugOrder);
                            }
                            break;
                        case "pda-profile":
                            var pdaProfile = new PDAProfile(item.val);
                            listOut?.Add(pdaProfile);
                            break;
                        case "pda-profile-owner":
                            var pdaProfileOwner = new PDAProfileOwner(item.val);
                            listOut?.Add(pdaProfileOwner);
                            break;
#endregion
                        case "quick-address-ban":
                            var quickAddressBan = new QuickAddressBan(item.val);
                            // Quick-address bans with an empty Id are ignored, deleted ones are
                            // removed, and the rest are inserted or updated.
                            if (quickAddressBan.Id.Length == 0) break;
                            if (quickAddressBan.IsDeleted_())
                            {
                                ListQuickAddressBan.Remove(quickAddressBan);
                                break;
                            }
                            {
                                QuickAddressBan cyvaDexBase = ListQuickAddressBan.Find(quickAddressBan.Id);
                                if (cyvaDexBase == null)
                                {
                                    ListQuickAddressBan.Add(quickAddressBan);
                                    break;
                                }
                                cyvaDexBase.CopyOf(new QuickAddressBan());
                                cyvaDexBase.Deserialize(item.val);
                            }
                            break;
                        case "staff-history":
                            {
                                var resp = new _ST_StaffHistory(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "contractor-address":
                            {
                                var resp = new _ST_ContractorAddress(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "doc-thumbnail":
                            {
                                var resp = new DocThumbnail(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "organization-currency":
                            var orgCurrency = new OrganizationCurrency(item.val);
                            if (orgCurrency.Id.Length == 0) break;
                            var storageOrgCurrency = ListOrganizationCurrency.Find(orgCurrency.Id);
                            // A lookup that returns a different Id is treated as not found, so the
                            // currency is added.
                            if (storageOrgCurrency == null || storageOrgCurrency.Id != orgCurrency.Id)
                            {
                                ListOrganizationCurrency.Add(orgCurrency);
                                break;
                            }
                            storageOrgCurrency.CopyOf(new OrganizationCurrency());
                            storageOrgCurrency.Deserialize(item.val);
                            break;
                        case "org-tariff2-item":
                            var tariffItemV2Parsed = new OrganizationTariff2Item(item.val);
                            // Tariff items have no empty-Id check; an item not found by Id is
                            // added, and a found one is reset and refilled.
                            var tariffItemV2FromStorage = ListOrganizationTariff2.Find(tariffItemV2Parsed.Id);
                            if (tariffItemV2FromStorage == null)
                            {
                                ListOrganizationTariff2.Add(tariffItemV2Parsed);
                                break;
                            }
                            tariffItemV2FromStorage.CopyOf(new OrganizationTariff2Item());
                            tariffItemV2FromStorage.Deserialize(item.val);
                            break;
                        case "org-tariff2-item-cost":
                            // Allowable-item costs and whole tariffs are added to the same
                            // ListOrganizationTariff2 through Add overloads, without any lookup.
                            ListOrganizationTariff2.Add(new OrganizationTariff2AllowableItem(item.val));

                            break;
                        case "org-tariff2":
                            ListOrganizationTariff2.Add(new OrganizationTariff2(item.val));

                            break;
                        case "report::call-stat-agg":
                            var callStatAgg = new CallStatAgg(item.val);
                            listOut?.Add(callStatAgg);
                            break;
                        case "contractor-card":
                            {
                                var resp = new ContractorCard(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "report::top-activity-client":
                            {
                                var resp = new TopActivityClient(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "report::partner-program":
                            {
                                var resp = new PartnerProgram(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "pay-config-by-organization":
                            {
                                var resp = new PayConfigByOrg(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "client-account":
                            {
                                var resp = new ClientAccount(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "org-tariff-component":
                            {
                                var resp = new OrgTariffComponent(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "global-conf-param":
                            {
                                var resp = new GlobalParam(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "organization-account":
                            {
                                var resp = new OrgAccount(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "currency":
                            {
                                var resp = new Currency(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "organization-country":
                            {
                                var resp = new OrgCountry(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        case "client-pay-count":
                            {
                                var resp = new ClientPayCount(item.val);
                                listOut?.Add(resp);
                            }
                            break;
                        default:

                            // Unknown keys are logged with their value and otherwise ignored.
                            AlleRixLogger.Instance.MessageError("parseRefresh:Unknown key<" + item.key + ";" + item.val + ">");

                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while handling one item is logged with its key and value, and the
                    // loop continues with the next item, so one bad item does not stop the rest of
                    // the packet.
                    AlleRixLogger.Instance.MessageError("CallExchangeDeviceServerCommander " + item.key + " " + item.val);
                    AlleRixLogger.Instance.MessageError("CallExchangeDeviceServerCommander " + ex.Message + "\n" + ex.StackTrace);
                }
            }
            AlleRixLogger.Instance.MessageDebug(3, "CallExchangeDeviceServerCommander parseRefresh count: " + iCount);

        }
        /// <summary>
        /// поток для выполнения операции с взаимоблокировкой
        /// </summary>
        private void threadAction(object _obj)
        {
            // Runs one command: sends it, then for a synchronous call reads the answer packets and
            // parses them until parseActionResult stops returning 1. While doing so it also
            // completes any pending asynchronous commands whose cid appears in the same packets,
            // and applies general updates. A negative final status is turned into an exception
            // carrying the status, which action reads back.
            JsonCommandResult cmdRes = null;
            JsonCommandResult cmdRefreshRes = null;
            var iStatus = 0;
            ThreadActionArg tActArg = (ThreadActionArg)_obj;
            string errorString = "";
            string reqStr = "";
            try
            {
                // приемник для приходящих данных
                List<object> listRet = null;
                // The result list exists only when a callback was given; without one,
                // parseActionResult and parseRefresh skip everything meant for the caller.
                if (tActArg.fncCallback != null)
                    listRet = new List<object>();

                cyvadex.net.Packet p = null;
                reqStr = tActArg.cmdVal.Serialize();
                if (tActArg.cmdVal.async_() != 0)//асинхронный вызов
                {
                    // Requests longer than 100 characters are sent compressed and shorter ones as
                    // plain text; the packet id returned is kept for matching file replies.
                    tActArg.pid = net_.sendReqest(reqStr.Length > 100 ? cyvadex.net.PacketDataType.Compress : cyvadex.net.PacketDataType.Text, reqStr);

                    lock (listAsyncCallback)
                    {
                        // The command is registered by cid and this thread returns at once; the
                        // reply is handled wherever a packet containing that cid is parsed.
                        listAsyncCallback.Add(tActArg.cmdVal.cid_(), tActArg);
                    }
                    return;
                }
                else
                {
                    // TimeOut is given in seconds, so a value of 30 makes sendAndWaitAnswer wait
                    // up to 30000 ms for the first answer.
                    int timeout = ((BaseCommand)tActArg.cmdVal).TimeOut;
                    //синхронный вызов
                    p = net_.sendAndWaitAnswer(reqStr.Length > 100 ? cyvadex.net.PacketDataType.Compress : cyvadex.net.PacketDataType.Text, reqStr, timeout * 1000);
                }
                if (p != null)
                {
                    string val = p.getAsString();
                    // Packets longer than 1000 characters are logged as their first 997 characters
                    // followed by "..."; shorter ones are logged without their last two
                    // characters.
                    AlleRixLogger.Instance.Console("CallExchangeDeviceServerCommander new paket data = \n" + (val.Length > 1000 ? val.Substring(0, 997) + "..." : val.Substring(0, val.Length - 2)));

                    // A map-file reply carries raw bytes, which are wrapped in a JSONFile unless
                    // the packet header has the UnknownError flag; in that case the callback
                    // receives null. This path never reaches the status check at the end.
                    if (typeof(PCGetMapFile) == tActArg.cmdVal.GetType())
                    {
                        listRet = null;
                        if ((p.header.dataType & cyvadex.net.PacketDataType.UnknownError) == 0)
                        {
                            JSONFile fd = new JSONFile
                            {
                                File = p.getDataBytes()
                            };
                            listRet = new List<object> { fd };
                        }
                        tActArg.fncCallback?.Invoke(listRet);
                        return;
                    }

                    // Further answer packets for the same request are fetched by this id.
                    var pid = p.header.id;

                    var json = new ListData(p.getAsString());
                    if (json.initialize)
                    {
                        // parseActionResult runs before parseRefresh on the same packet, so lists
                        // it clears are refilled by that packet; cmdRes is then replaced by the
                        // result parseRefresh reads from the cmd-result item.
                        iStatus = parseActionResult(tActArg.cmdVal, json, ref listRet, out cmdRes);
                        parseRefresh(tActArg.cmdVal, json, ref listRet, out cmdRes);
                        List<ThreadActionArg> list = new List<ThreadActionArg>();
                        List<object> listRetAsync = new List<object>();
                        lock (listAsyncCallback)
                        {
                            // The list is walked backwards so RemoveAt does not move entries that
                            // have not been visited yet.
                            for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                            {
                                var ps = json.getValues(listAsyncCallback.Keys[i]);
                                if (ps.Count > 0)
                                {
                                    var tactAssync = listAsyncCallback.Values[i];
                                    // The callback list of an asynchronous command starts with the
                                    // command object itself, followed by whatever parsing adds.
                                    var listretA = new List<object> { tactAssync.cmdVal };
                                    var iStatusA = parseActionResult(tactAssync.cmdVal, json, ref listretA, out var cmdResA);
                                    parseRefresh(tactAssync.cmdVal, json, ref listretA, out cmdResA);

                                    // A status other than 1, either success or error, completes
                                    // the asynchronous command: it is removed from the table, and
                                    // its callback is queued if it has one. A status of 1 leaves
                                    // it registered for a later packet.
                                    if (iStatusA != 1)
                                    {
                                        if (tactAssync.fncCallback != null)
                                        {
                                            list.Add(tactAssync);
                                            listRetAsync.Add(listretA);
                                        }
                                        listAsyncCallback.RemoveAt(i);
                                    }
                                }
                            }
                        }
                        // Queued callbacks run only after the lock is released, so while they run
                        // other threads can register or complete commands.
                        for (int i = 0; i < list.Count; i++)
                            list[i].fncCallback(listRetAsync[i]);
                        // Проверка на обновление справочников
                        //-----------------------------------
                        parseRefresh(new BaseObject(), json, ref listRet, out cmdRefreshRes);
                        // The packet is parsed once more with an empty BaseObject to apply general
                        // updates; an error result with an Oracle code from this pass forces the
                        // status to -1.
                        if (cmdRefreshRes != null && (!cmdRefreshRes.Ok && cmdRefreshRes.ErrOraCode != 0))
                            iStatus = -1;
                        //-----------------------------------
                    }

                    // The server answers in several packets while the status is 1; each next
                    // packet for the same id is awaited for up to 10000 ms. A missing packet ends
                    // the loop with the status still 1, which counts as success, and the callback
                    // gets whatever has arrived.
                    while (p != null && iStatus == 1)
                    {
                        // очередной пакет "ответ"
                        p = net_.getAnswerPacketById(pid, 10000);
                        if (p != null)
                        {
                            json = new ListData(p.getAsString());
                            // Each later packet gets the same treatment as the first: command
                            // status, command items, pending asynchronous commands, then general
                            // updates. A packet that cannot be read as JSON sets the status to 0
                            // and ends the loop.
                            if (json.initialize)
                            {
                                iStatus = parseActionResult(tActArg.cmdVal, json, ref listRet, out cmdRes);
                                parseRefresh(tActArg.cmdVal, json, ref listRet, out cmdRefreshRes);
                                if (cmdRefreshRes != null && (!cmdRefreshRes.Ok && cmdRefreshRes.ErrOraCode != 0))
                                    iStatus = -1;

                                List<ThreadActionArg> list = new List<ThreadActionArg>();
                                List<object> listRetAsync = new List<object>();
                                lock (listAsyncCallback)
                                {
                                    for (var i = listAsyncCallback.Count - 1; i >= 0; i--)
                                    {
                                        if (json.getValues(listAsyncCallback.Keys[i]).Count > 0)
                                        {
                                            var tactAssync = listAsyncCallback.Values[i];
                                            var listretA = new List<object> { tactAssync.cmdVal };
                                            var iStatusA = parseActionResult(tactAssync.cmdVal, json, ref listretA, out var cmdResA);
                                            parseRefresh(tactAssync.cmdVal, json, ref listretA, out cmdResA);

                                            if (iStatusA != 1)
                                            {
                                                if (tactAssync.fncCallback != null)
                                                {
                                                    list.Add(tactAssync);
                                                    listRetAsync.Add(listretA);
                                                }
                                                listAsyncCallback.RemoveAt(i);
                                            }
                                        }
                                    }
                                }
                                for (var i = 0; i < list.Count; i++)
                                    list[i].fncCallback(listRetAsync[i]);
                                // Проверка на обновление справочников
                                //-----------------------------------
                                parseRefresh(new BaseObject(), json, ref listRet, out cmdRefreshRes);
                                if (cmdRefreshRes != null && (!cmdRefreshRes.Ok && cmdRefreshRes.ErrOraCode != 0))
                                    iStatus = -1;
                                //-----------------------------------
                            }
                            else
                                iStatus = 0;
                        }
                    }

                    // The callback receives the collected list once, after the last packet.
                    if (tActArg.fncCallback != null)
                        tActArg.fncCallback(listRet);
                }
                else
                {
                    // No first answer within the command's timeout gives -1, which becomes an
                    // exception below.
                    errorString = "Exit by Timeout";
                    iStatus = -1;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged here and leave iStatus unchanged; unless it was
                // already negative, nothing is thrown and action reports 0.
                AlleRixLogger.Instance.MessageError(
                    "CYVADEX.CallExchangeDeviceServerCommander.threadAction::<" + reqStr + "> " + e.Message + "\n" + AlleRixClock.Instance.DBDateTimeLast.ToLongTimeString() + "\n" + e.StackTrace);
            }
            // On failure the error details are copied into the caller's result object, first from
            // the command result and then from the refresh result, so the refresh error wins when
            // both carry one.
            if (iStatus < 0)
            {
                if (cmdRes != null)
                {
                    if (cmdRes.ErrOraCode != 0 || cmdRes.Error.Length != 0)
                        tActArg.cmdRes.Deserialize(cmdRes.Serialize());
                }
                if (cmdRefreshRes != null)
                {
                    if (cmdRefreshRes.ErrOraCode != 0 || cmdRefreshRes.Error.Length != 0)
                        tActArg.cmdRes.Deserialize(cmdRefreshRes.Serialize());
                }
                // The status becomes the exception message, for example "-1017", which the
                // synchronous path in action parses back into its return code.
                throw new Exception(iStatus.ToString()) { Source = "CYVADEX.CallExchangeDeviceServerCommander.threadAction: <" + errorString + ">" };
            }
        }

        /// <summary>
        /// поток для получения сообщений интерфейса
        /// </summary>
        private void threadRefresh(object _obj)
        {
            // Reader loop started by each Connect. While the link is up it takes incoming packets,
            // hands PCGetMapFile bytes to their command by pid, completes asynchronous commands
            // whose cid appears in JSON packets, and applies general updates. When the link drops,
            // it checks the socket and, if the state is now Closed, reconnects and then exits so
            // the reader thread started by Connect takes over.
            List<object> listRet = null;
            while (!stop)
            {
                try
                {
                    // The wrapper comes from the thread argument, not from net_, so this thread
                    // keeps reading the connection it was started for.
                    cyvadex.net.Net net = (cyvadex.net.Net)_obj;
                    while (net.connected())
                    {
                        JsonCommandResult cmdRefreshRes;
                        {
                            // Waits up to 1000 ms for a packet; when none arrives the loop sleeps
                            // 10 ms and checks the connection again.
                            cyvadex.net.Packet p = net.getInputRequest(1000);
                            if (p != null)
                            {
                                listRet = null;
                                bool bAsyncFileReceived = false;
                                ThreadActionArg tact = null;
                                lock (listAsyncCallback)
                                {
                                    // A packet is first matched against pending map-file requests
                                    // by packet id, because file data has no JSON cid to match on.
                                    for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                    {
                                        tact = listAsyncCallback.Values[i];
                                        if (p.header.id == tact.pid && typeof(PCGetMapFile) == tact.cmdVal.GetType())
                                        {
                                            if ((p.header.dataType & cyvadex.net.PacketDataType.UnknownError) == 0)
                                            {
                                                JSONFile fd = new JSONFile
                                                {
                                                    File = p.getDataBytes()
                                                };
                                                listRet = new List<object> { fd };
                                            }
                                            // The matched request is removed inside the lock, and
                                            // its callback receives the JSONFile list, or null on
                                            // an UnknownError packet, after the lock is released.
                                            listAsyncCallback.RemoveAt(i);
                                            bAsyncFileReceived = true;
                                            break;
                                        }
                                    }
                                }
                                if (bAsyncFileReceived)
                                {
                                    if (tact != null && tact.fncCallback != null)
                                    {
                                        tact.fncCallback(listRet);
                                    }
                                    listRet = null;
                                }
                                else
                                {

                                    // Any other packet is parsed as JSON; one that cannot be read
                                    // is dropped silently.
                                    var json = new ListData(p.getAsString());
                                    if (json.initialize)
                                    {
                                        List<ThreadActionArg> list = new List<ThreadActionArg>();
                                        List<object> listRetAsync = new List<object>();
                                        // Pending asynchronous commands whose cid appears in the
                                        // packet are parsed and completed exactly as in
                                        // threadAction; the callbacks run after the lock is
                                        // released.
                                        lock (listAsyncCallback) // отловим и проверим асинхронные ответы
                                        {
                                            for (int i = listAsyncCallback.Count - 1; i >= 0; i--)
                                            {
                                                var ps = json.getValues(listAsyncCallback.Keys[i]);
                                                if (ps.Count > 0)
                                                {
                                                    var tactAssync = listAsyncCallback.Values[i];
                                                    var listretA = new List<object> { tactAssync.cmdVal };
                                                    var iStatusA = parseActionResult(tactAssync.cmdVal, json, ref listretA, out var cmdRes);
                                                    parseRefresh(tactAssync.cmdVal, json, ref listretA, out cmdRefreshRes);
                                                    if (iStatusA != 1)
                                                    {
                                                        if (tactAssync.fncCallback != null)
                                                        {
                                                            list.Add(tactAssync);
                                                            listRetAsync.Add(listretA);
                                                        }
                                                        listAsyncCallback.RemoveAt(i);
                                                    }
                                                }
                                            }
                                        }
                                        for (int i = 0; i < list.Count; i++)
                                            list[i].fncCallback(listRetAsync[i]);

                                        listRet = null;
                                        // The whole packet is then applied as general updates,
                                        // with no result list since no caller waits for it.
                                        parseRefresh(new BaseObject(), json, ref listRet, out cmdRefreshRes);

                                    }
                                }
                            }
                            else
                                Thread.Sleep(10);
                        }
                    }

                    // Reconnect logic runs only after the read loop has ended, and only with a
                    // known endpoint, no stop request, and no Connect already in progress.
                    if (tcp != null &&
                        IP.Length != 0 &&
                        Port != 0 &&
                        !stop &&
                        ConnectionState != ConnectionState.Connecting)
                    {
                        try
                        {
                            // The state follows the socket's Connected flag; errors reading it are
                            // ignored and leave the state as it was.
                            if (tcp.Connected)
                            {
                                ConnectionState = ConnectionState.Open;
                            }
                            else
                            {
                                ConnectionState = ConnectionState.Closed;
                            }
                        }
                        catch (Exception)
                        {
                            // Ignore it
                        }

                        // Only a Closed state starts a reconnect, and Reconnecting keeps a second
                        // attempt from starting while one is running.
                        if (ConnectionState == ConnectionState.Closed && !Reconnecting)
                        {
                            try
                            {
                                this.Reconnecting = true;
                                AlleRixLogger.Instance.Console($"CYVADEX.CallExchangeDeviceServerCommander.threadRefresh this.stop={stop}");
                                if (stop)
                                    break;
                                // close() sets stop and closes the old socket first; Connect
                                // clears stop again and, on success, starts a new reader thread.
                                close();
                                // Failed attempts are retried about once a second, with close() in
                                // between, until one succeeds or stop is found set.
                                while (!this.Connect(IP, Port))
                                {
                                    AlleRixLogger.Instance.Console($"CYVADEX.CallExchangeDeviceServerCommander.threadRefresh(while) this.stop={stop}");
                                    AlleRixLogger.Instance.MessageError(
                                        $"CallExchangeDeviceServerCommander threadRefresh: connction error ({IP}:{Port}) thread: {Thread.CurrentThread.ManagedThreadId} stop: {stop}");
                                    if (stop)
                                        break;
                                    close();

                                    Thread.Sleep(1000);
                                }
                                // After reconnecting, this thread leaves its loop because the
                                // thread started by Connect now reads the new connection.
                                break;
                            }
                            catch (Exception e)
                            {
                                AlleRixLogger.Instance.MessageError("CallExchangeDeviceServerCommander threadRefresh TcpConnect " + e.Message + "\n" + e.StackTrace);
                            }
                            finally
                            {
                                this.Reconnecting = false;
                            }
                        }
                        // When no reconnect was needed, the loop pauses 300 ms before checking the
                        // connection again.
                        Thread.Sleep(300);
                    }
                }
                catch (Exception e)
                {
                    // Any unexpected error is logged and the outer loop starts again while stop is
                    // false.
                    AlleRixLogger.Instance.MessageError("CallExchangeDeviceServerCommander threadRefresh " + e.Message + "\n" + e.StackTrace);
                }
            }
        }



        /// <summary>
        /// Авторизация в системе
        /// </summary>
        /// <param name="_userName">строка с именем пользователя</param>
        /// <param name="_passwdhash">строка с зашифрованным md5 паролем пользователя</param>
        /// <param name="_officeId">строка с ID филиала</param>
        /// <returns></returns>
        public int action_Login(string _userName, string _passwdhash, string _officeId, out JsonCommandResult _cmdResult)
        {
            //Запрашиваем у сервера "соль"
            var getsalt = new PCGetSalt();
            // The salt is requested first under a fixed login name; handling its "user-name-salt"
            // reply in parseRefresh computes ConnectionSettings.PasswordHash.
            getsalt.Login = "Оператор Биржи звонков";
            getsalt.Send(this)?.ThrowInternalExceptionIfNeeded();

            // The hash passed in is replaced by the one computed from the salt, so the value sent
            // is always the one from ConnectionSettings.
            _passwdhash = ConnectManager.ConnectionSettings.PasswordHash;

            var cmdPCLogin = new _JSON_PCLogin();
            cmdPCLogin.DeviceId = "Dispatcher_call_exchange"; //Установка DeviceID должна быть перед установкой OfficeID, т.к. теоретически, при заполнении DeviceID может затереться OfficeId
            // OfficeId is set only when the office string parses as a 64-bit integer; otherwise
            // the command keeps its default.
            if (Int64.TryParse(_officeId, out var officeid))
                cmdPCLogin.OfficeId = officeid;

            cmdPCLogin.UserName = "Оператор Биржи звонков";
            cmdPCLogin.PasswordHash = _passwdhash;
            // The login also carries the program's Global.UserId and a fixed user name.
            cmdPCLogin.UserIdCallExchange = Global.UserId;
            // определение версии .net framework
            AlleRixLogger.Instance.MessageDebug("action_Login " + cmdPCLogin.UserName + " " + cmdPCLogin.OfficeId);
            try
            {
                // The installed .NET Framework version is read from the registry entries under
                // Active Setup whose default value contains ".NET Framework"; any failure is
                // swallowed and DotNetVersion stays unset.
                const string ndpKey = @"SOFTWARE\Microsoft\Active Setup\Installed Components";
                var ndpDirectory = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ndpKey);
                if (ndpDirectory != null)
                {
                    Version version = null;
                    foreach (var subKeyName in ndpDirectory.GetSubKeyNames())
                    {
                        var subDirectory = ndpDirectory.OpenSubKey(subKeyName);
                        var name = (string)subDirectory.GetValue(null);
                        if (name != null && name.IndexOf(".NET Framework", StringComparison.Ordinal) >= 0)
                        {
                            var str = (string)subDirectory.GetValue("Version");
                            if (str != null)
                            {
                                var versionParts = str.Split(new[] { ',' });
                                // Only versions written as four comma-separated parts are used,
                                // for example "4,8,4161,0" becomes 4.8.4161.0, and the highest
                                // such version found is kept.
                                if (versionParts.Length == 4)
                                {
                                    Version tmpVersion = new Version(str.Replace(',', '.'));
                                    if (version == null || version < tmpVersion)
                                    {
                                        version = tmpVersion;
                                    }
                                }
                            }
                        }
                    }
                    if (version != null)
                        cmdPCLogin.DotNetVersion = version.ToString();
                }
            }
            catch { }

            // The operating system version string is sent with the login.
            cmdPCLogin.OSVersion = System.Environment.OSVersion.VersionString;

            // The login runs synchronously; only a return of 0 marks authentication Open and
            // raises AuthenticationStateChange, and any other code is returned unchanged.
            int iRes = action(cmdPCLogin, true, out _cmdResult);
            if (iRes == 0)
            {
                this.AuthenticationState = System.Data.ConnectionState.Open;
            }
            return iRes;
        }

        /// <summary>
        /// действия взаимодействия с севереом
        /// Параметры:
        ///			BaseObject _cmdVal - объект с командой
        ///			delegate_JSON_ActionResult _fnCallback - путь к методу, для вызова при приходе результата.
        /// </summary>
        public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null)
        {
            // Runs a synchronous action on a task-pool thread and wraps the status, the result
            // object and the callback output in a CommanderResult.
            return Task<CommanderResult>.Factory.StartNew(() =>
            {
                try
                {
                    JsonCommandResult jcmRes;
                    object resObj = null;
                    // Without a callback from the caller, a local one stores the result list; the
                    // synchronous action has invoked it by the time it returns, so resObj is set
                    // when the CommanderResult is built.
                    if (_fnCallback == null)
                        _fnCallback = (o) => { resObj = o; };
                    int iRes = this.action(_cmdVal, true, _fnCallback, out jcmRes);
                    return new CommanderResult(jcmRes, iRes, resObj);
                }
                catch (Exception ex)
                {
                    AlleRixLogger.Instance.MessageException(EnumLogType.ConnectionError, ex);
                    // Only exceptions that escape action get here; they give status -99, with the
                    // exception itself as the result object.
                    return new CommanderResult(null, -99, ex);
                }
            });
        }
    }
}
