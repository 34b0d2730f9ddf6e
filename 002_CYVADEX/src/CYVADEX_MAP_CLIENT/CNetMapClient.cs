/*
 * Keeps one UDP map-server client and a single pending command as static state, turning outgoing
 * command objects into byte buffers and incoming buffers back into typed command objects. Init
 * must run first: it builds the CMapClient, hooks its send and receive events and creates a 2000
 * ms timeout timer. AddAndSendCommand serializes a command through AddCommand, sends it and starts
 * the timer. The send callback moves the state to WaitingAnswer, and a reply stops the timer, is
 * parsed according to its command type and is handed to OnReceiveData subscribers. If the timer
 * fires while a command is Sending or WaitingAnswer, the state is cleared and evTimeoutCommand is
 * raised.
 */
using System;
using System.Threading;
using System.Linq;
using System.Timers;
using System.Net.Sockets;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    /// <summary>
    /// Класс для работы с клиентской частью сетевого протокола УДП
    /// с выдачей собиьтий (delegate) Получения строки в лог файле и
    /// получения сообщения из сети, а также изменения статуса подключения.
    /// </summary>
    public static class CNetMapClient
    {
        //private fields
        //буфер подготовленных комманд для отправки на сервер
        private static byte[] CommandBufferSend;
        //Обьект сетевого приема/передачи данных
        private static CMapClient pMapClient;
        //Обьект текущей обрабатываемой комманды
        private static object pCurrentCommand;
        //Таймер отслеживания таймаута для комманд
        private static System.Timers.Timer pTimeOutTimer;
        //Текущее состояние отправки команд
        private static _e_StateCommand eStateCurCommand = _e_StateCommand.None;
        //Получить информацию о том, существует ли еще обьект сетевого приема/передачи данных
        public static bool IsEmpty
        {
            // Reports true until Init has assigned the network object, so callers can tell whether
            // Init has run.
            get
            {
                if (pMapClient == null)
                    return true;
                return false;
            }
        }
        //Логировать ли информационные строки
        public static bool bIsMessageLog = false;
        //Логировать ли ошибки
        public static bool bIsErrorLog = false;
        //Создадим обьект для работы с клиентской частью сетевого протокола УДП
        public static bool Init(String ServerAddress, int ServerPort)
        {
            // A repeated Init replaces the client, and the subscriptions and timer below are
            // attached to the new instance.
            pMapClient = new CMapClient(ServerAddress, ServerPort);
            if (pMapClient == null)
                return false;
            //Подпишемся на получение события о сообщении, а также об отправке данных
            pMapClient._OnReceived += new CMapClient.OnReceivedHandle(pMapClient__OnReceived);
            pMapClient._OnSend += new CMapClient.OnSendHandle(pMapClient__OnSend);
            // Starts with an empty abstract command as the current command; AddCommand overwrites
            // it on the next request.
            pCurrentCommand = new CCommandAbstract();
            //Создаем таймер для отслеживания таймаута ответной команды
            pTimeOutTimer = new System.Timers.Timer(2000);
            // AutoReset is true, but the Elapsed handler calls Stop on its first tick, so each
            // Start gives one timeout check after 2000 ms.
            pTimeOutTimer.Elapsed += new ElapsedEventHandler(pTimeOutTimer_Elapsed);
            pTimeOutTimer.AutoReset = true;
            return true;
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the thread that sent
        /// the command. Only a command in Sending or WaitingAnswer is abandoned and reported; in
        /// None or Adding the handler just stops the timer.
        /// </summary>
        private static void pTimeOutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (eStateCurCommand == _e_StateCommand.WaitingAnswer ||
                eStateCurCommand == _e_StateCommand.Sending)
            {
                ClearCurrentCommand();
                evTimeoutCommand();
            }
            pTimeOutTimer.Stop();
        }
        /// <summary>
        /// The timeout notification carries no data, so subscribers cannot tell which request timed
        /// out.
        /// </summary>
        public delegate void _OnTimeoutCommandHandle();
        public static event _OnTimeoutCommandHandle evTimeoutCommand;
        /// <summary>
        /// Returns the state machine to None so that a late timer tick finds nothing pending.
        /// </summary>
        private static void ClearCurrentCommand()
        {
            pCurrentCommand = null;
            eStateCurCommand = _e_StateCommand.None;
        }
        // ADDCOMMAD
        /// <summary>
        /// Добавит команду CCommandAbstract( в буфер для отправки на сервер и подготовит ее к отправке
        /// </summary>
        public static byte[] AddCommand(object Command)
        {
            // The command is stored before the cast, and it must be a CCommandAbstract or a
            // subclass, otherwise the cast throws InvalidCastException.
            pCurrentCommand = Command;
            CCommandAbstract pCurCommand = (CCommandAbstract)pCurrentCommand;
            // Each handled type is cast to its concrete class so that the class's own
            // MergeCommandToBuffer builds the bytes. SetRoute and any type not listed fall through
            // to null, which AddAndSendCommand treats as a failed send.
            switch (pCurCommand.CommandType)
            {
                case _e_TypeCommand.GetRoute:
                    return ((CCommandGetRoute)Command).MergeCommandToBuffer();
                case _e_TypeCommand.GetRouteObject:
                    return ((CCommandGetRouteObject)Command).MergeCommandToBuffer();
                case _e_TypeCommand.GetImage:
                    return ((CCommandGetImage)Command).MergeCommandToBuffer();
                case _e_TypeCommand.GetRouteUniversal:
                    return ((CCommandGetRouteUniversal)Command).MergeCommandToBuffer();
                case _e_TypeCommand.SetRoute:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Добавит команду  в буфер для отправки на сервер и сразу отправит ее
        /// </summary>
        public static bool AddAndSendCommand(object Command)
        {
            // The state moves from None to Adding to Sending here, and the OnSend callback later
            // moves it to WaitingAnswer.
            eStateCurCommand = _e_StateCommand.Adding;
            CommandBufferSend = AddCommand(Command);
            // A null buffer means AddCommand did not recognise the command type, so the state is
            // reset and nothing is sent or timed.
            if (CommandBufferSend == null)
            {
                eStateCurCommand = _e_StateCommand.None;
                return false;
            }
            eStateCurCommand = _e_StateCommand.Sending;
            // This needs Init to have set pMapClient; if Init has not run, it throws a
            // NullReferenceException here.
            pMapClient.SendData(CommandBufferSend);
            // The buffer and the current command are dropped once they are handed to the client,
            // so reply handling works only from the received bytes and not from the request
            // object.
            CommandBufferSend = null;
            pCurrentCommand = null;
            //Запустим таймер ожидания для принятия ответной комманды от сервера
            pTimeOutTimer.Start();
            // True means only that the data was handed to SendData. Delivery, the reply and any
            // timeout are reported later through events.
            return true;
        }


        //Делегаты
        public delegate void OnLogAddHandle(string sLogAdd);
        public delegate void OnSetConnectServerHandle(UdpClient client);
        public delegate void OnSetDisconnectServerHandle(UdpClient client);
        public delegate void OnReceiveDataHandle(UdpClient client, object CommandReceive);
        public delegate void ClearCurrentCommandHandle();
        //События сетевого взаимодействия
        public static event OnLogAddHandle OnLogAdd;
        public static event OnSetConnectServerHandle OnSetConnectServer;
        public static event OnSetDisconnectServerHandle OnSetDisconnectServer;
        /// <summary>
        /// OnReceiveData passes either a parsed command object or null for a packet that could not
        /// be parsed.
        /// </summary>
        public static event OnReceiveDataHandle OnReceiveData;


        /// <summary>
        /// CMapClient calls this after sending, and in this class it is the only place where the
        /// state becomes WaitingAnswer.
        /// </summary>
        static void pMapClient__OnSend(object sender, UdpClient Client)
        {
            if (bIsMessageLog)
                OnLogAdd("The data is sent to the server");
            eStateCurCommand = _e_StateCommand.WaitingAnswer;
        }
        static void pMapClient__OnReceived(object sender, byte[] buffer)
        {
            // The timer is stopped first, so a reply that arrives in time is not followed by a
            // timeout report.
            pTimeOutTimer.Stop();
            if (bIsMessageLog)
                OnLogAdd("Received data from the server: " +
                    buffer.Length.ToString() + " byte");
            // The buffer is parsed twice: first as an abstract command to read its type, then
            // again by the concrete class that the type selects.
            CCommandAbstract CommandAbstract = new CCommandAbstract();
            if (CommandAbstract.ParseCommand(buffer) != _e_TypeErrorCommandParse.Success)
            {
                if (bIsErrorLog)
                    OnLogAdd("Error parsing packet!");
                // A failed parse reaches subscribers as a null command, which the interface layer
                // reports as UnknownCommand.
                OnReceiveData(pMapClient.MapClient, null);
                return;
            }
            // Only SetRoute, GetRouteUniversal, GetRouteObject and SetImage replies become
            // objects. Any other type is only logged, and OnReceiveData is not raised for it.
            switch (CommandAbstract.CommandType)
            {
                case _e_TypeCommand.SetRoute:
                    CCommandSetRoute CommandSetRoute = new CCommandSetRoute();
                    if (CommandSetRoute.ParseCommand(buffer) != _e_TypeErrorCommandParse.Success)
                    {
                        if (bIsErrorLog)
                            OnLogAdd("Error parsing packet!");
                        OnReceiveData(pMapClient.MapClient, null);
                        return;
                    }
                    OnReceiveData(pMapClient.MapClient, CommandSetRoute);
                    return;
                // The server can answer with a GetRouteUniversal or GetRouteObject packet carrying
                // per-point results, and these are passed up for point-error checks.
                case _e_TypeCommand.GetRouteUniversal:
                    CCommandGetRouteUniversal CommandGetRouteUniversal = new CCommandGetRouteUniversal();
                    if (CommandGetRouteUniversal.ParseCommand(buffer) != _e_TypeErrorCommandParse.Success)
                    {
                        if (bIsErrorLog)
                            OnLogAdd("Error processing the command \"Calculate a route between objects\"");
                        OnReceiveData(pMapClient.MapClient, null);
                        return;
                    }
                    OnReceiveData(pMapClient.MapClient, CommandGetRouteUniversal);
                    return;
                case _e_TypeCommand.GetRouteObject:
                    CCommandGetRouteObject pGetRouteObject = new CCommandGetRouteObject();
                    if (pGetRouteObject.ParseCommand(buffer) != _e_TypeErrorCommandParse.Success)
                    {
                        if (bIsErrorLog)
                            OnLogAdd("Error processing the command \"Calculate a route between objects\"");
                        OnReceiveData(pMapClient.MapClient, null);
                        return;
                    }
                    OnReceiveData(pMapClient.MapClient, pGetRouteObject);
                    return;
                case _e_TypeCommand.SetImage:
                    CCommandSetImage pCommandSetImage = new CCommandSetImage();
                    if (pCommandSetImage.ParseCommand(buffer) != _e_TypeErrorCommandParse.Success)
                    {
                        if (bIsErrorLog)
                            OnLogAdd("Error parsing packet!");
                        OnReceiveData(pMapClient.MapClient, null);
                        return;
                    }
                    OnReceiveData(pMapClient.MapClient, pCommandSetImage);
                    return;
                default:
                    if (bIsErrorLog)
                        OnLogAdd("Unknown command\n");
                    return;
            }
        }
        /// <summary>
        /// Forwards the client given by the caller to OnSetDisconnectServer, after an optional log
        /// line.
        /// </summary>
        static void pMapClient__OnDisconnect(object sender, UdpClient Client)
        {
            if (bIsMessageLog)
                OnLogAdd("Broken connection to the server");
            OnSetDisconnectServer(Client);
        }
    }
}
