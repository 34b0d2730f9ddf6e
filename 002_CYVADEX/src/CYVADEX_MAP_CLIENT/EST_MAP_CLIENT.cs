/*
 * Gives a static entry point over CNetMapClient for route and map-image requests, plus result
 * holders that pair an error code with the server's reply. Init checks the port, initializes the
 * network layer and subscribes to its log, connect, disconnect, receive and timeout events. Send
 * methods build a command and pass it to CNetMapClient.AddAndSendCommand. Route overloads that
 * take a callback store it as the single evCommandGetRouteComplete handler, replacing any earlier
 * one. Replies and timeouts come back through pNetMapClient_OnReceiveData and
 * pNetMapClient_evTimeoutCommand, which turn them into a CGetRouteResult or СGetImageResult and
 * raise the matching event.
 */
using System.Linq;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    /// <summary>
    /// Класс, содержащий результат построения маршрута
    /// </summary>
    public class CGetRouteResult
    {
        _e_TypeErrorRoute eErrorCode;
        public _e_TypeErrorRoute ErrorCode
        {
            get { return eErrorCode; }
        }
        /// <summary>
        /// Every constructor fills this with a CCommandSetRoute, using 0 and 0 when no route was
        /// built, so an error result reports a length and a duration of 0.
        /// </summary>
        CCommandSetRoute pResultSetRoute;
        public CCommandSetRoute ResultSetRoute
        {
            get { return pResultSetRoute; }
        }
        public int LengthRoute
        {
            get
            {
                if (pResultSetRoute == null)
                    return 0;
                return pResultSetRoute.LengthRoute;
            }
        }
        public int DurationRoute
        {
            get
            {
                if (pResultSetRoute == null)
                    return 0;
                return pResultSetRoute.DurationRoute;
            }
        }

        /// <summary>
        /// Free text attached to the result. The reply handler sets it to "From  server" for
        /// successful routes, and the other constructors leave it empty.
        /// </summary>
        public string sCommentLog = "";

        /// <summary>
        /// The default result has the error code Unknown and an empty route of 0 length and 0
        /// duration.
        /// </summary>
        public CGetRouteResult()
        {
            eErrorCode = _e_TypeErrorRoute.Unknown;
            pResultSetRoute = new CCommandSetRoute(0, 0);
        }
        public CGetRouteResult(_e_TypeErrorRoute InError)
        {
            eErrorCode = InError;
            pResultSetRoute = new CCommandSetRoute(0, 0);
        }
        /// <summary>
        /// Used for successful replies: the length and duration are copied into a new
        /// CCommandSetRoute instead of keeping the received command object.
        /// </summary>
        public CGetRouteResult(_e_TypeErrorRoute InError, int InLength, int InDuration, string _sCommentLog)
        {
            eErrorCode = InError;
            sCommentLog = _sCommentLog;
            pResultSetRoute = new CCommandSetRoute(InLength, InDuration);
        }
    }
    public class СGetImageResult
    {
        _e_TypeErrorImage eErrorCode;
        public _e_TypeErrorImage ErrorCode
        {
            get { return eErrorCode; }
        }
        CCommandSetImage pResultSetImage;
        public CCommandSetImage ResultSetImage
        {
            get { return pResultSetImage; }
        }
        /// <summary>
        /// Returns StreamBufferImage.ToArray() on each read. A null result object, or any exception
        /// while reading the stream, yields null instead of throwing.
        /// </summary>
        public byte[] pImageBuffer
        {
            get
            {
                try
                {
                    if (pResultSetImage == null)
                        return null;
                    return pResultSetImage.StreamBufferImage.ToArray();
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Default and error-only results wrap a CCommandSetImage built from an empty
        /// CCommandGetImage and a null second argument, so ResultSetImage is not null even when the
        /// request failed.
        /// </summary>
        public СGetImageResult()
        {
            eErrorCode = _e_TypeErrorImage.Unknown;
            pResultSetImage = new CCommandSetImage(new CCommandGetImage(), null);
        }
        public СGetImageResult(_e_TypeErrorImage InError)
        {
            eErrorCode = InError;
            pResultSetImage = new CCommandSetImage(new CCommandGetImage(), null);
        }
        /// <summary>
        /// Keeps the received command object itself, so the image bytes come straight from that
        /// reply.
        /// </summary>
        public СGetImageResult(_e_TypeErrorImage InError, CCommandSetImage InCommand)
        {
            eErrorCode = InError;
            pResultSetImage = InCommand;
        }
    }
    /// <summary>
    /// Работа с протоколом передачи между сервером и клиентом
    /// </summary>
    public static class SelneRioControlInterface
    {
        /// <summary>
        /// Признак того, что протокол не создан
        /// </summary>
        public static bool IsEmpty
        {
            get
            {
                return CNetMapClient.IsEmpty;
            }
        }
        /// <summary>
        /// Метод, осуществляющий первоначалбную инициализацию протокола передачи ИП адрес и порт
        /// </summary>
        /// <returns>Возвращает true, если все прошло успешно</returns>
        public static bool Init(string IPAddressMapServer, int PortMapServer)
        {
            // Ports below 1 are rejected before CNetMapClient.Init runs, so IsEmpty stays as it
            // was.
            if (PortMapServer < 1)
                return false;
            //Если протокол не поключат то
            if (!CNetMapClient.Init(IPAddressMapServer, PortMapServer)) 
                return false;
            //Установить логирование
            CNetMapClient.bIsErrorLog = false;
            // Both log switches are turned off here, so CNetMapClient makes no OnLogAdd calls
            // unless a caller sets them again after Init.
            CNetMapClient.bIsMessageLog = false;
            //Подпишемся на события 
            CNetMapClient.OnLogAdd += new CNetMapClient.OnLogAddHandle(pNetMapClient_OnLogAdd);
            // These are static events and each Init adds the handlers again, so calling Init twice
            // makes each event run its handler twice.
            CNetMapClient.OnSetConnectServer += new CNetMapClient.OnSetConnectServerHandle(pNetMapClient_OnSetConnectServer);
            CNetMapClient.OnSetDisconnectServer += new CNetMapClient.OnSetDisconnectServerHandle(pNetMapClient_OnSetDisconnectServer);
            //Подпишемся на прием информации
            CNetMapClient.OnReceiveData += new CNetMapClient.OnReceiveDataHandle(pNetMapClient_OnReceiveData);
            //подпишемся на TimeOut получения данных
            CNetMapClient.evTimeoutCommand += new CNetMapClient._OnTimeoutCommandHandle(pNetMapClient_evTimeoutCommand);
            return true;
        }
        //Сообщение тайм аут приема
        static void pNetMapClient_evTimeoutCommand()
        {
            // A timeout is always reported as a route result, even when the pending request was an
            // image; evCommandGetImageComplete is not raised.
            if (evCommandGetRouteComplete != null)
                evCommandGetRouteComplete(
                new CGetRouteResult(_e_TypeErrorRoute.TimeOutForCommand));
        }
        /// <summary>
        /// Метод, осуществляющий инициализацию команды построения маршрута на сервере
        /// В параметры принимаемые метод входят географические координаты начальной и конечной точки
        /// </summary>
        /// <param name="LatitudeObjectStart">Широта начальной точки</param>
        /// <param name="LongitudeObjectStart">Долгота начальной точки</param>
        /// <param name="LatitudeObjectFinish">Широта конечной точки</param>
        /// <param name="LongitudeObjectFinish">Долгота конечной точки</param>
        public static void SendCommandGetRouteGeoCoords(double LatitudeObjectStart, double LongitudeObjectStart,
            double LatitudeObjectFinish, double LongitudeObjectFinish)
        {
            // This overload leaves evCommandGetRouteComplete unchanged, so the reply goes to
            // whatever handler an earlier call or a caller's subscription set. IsReorderPoints is
            // false, so the points are sent in the order they are added.
            CCommandGetRoute CommandGetRoute = new CCommandGetRoute(
                new _s_RouteParams() { IsReorderPoints = false, LengthDuration = 1.0 });
            // The start is tagged StartPoint with the comment "S", and the finish is tagged
            // Waypoint with "F".
            CommandGetRoute.AddPointInRouteCommand(LatitudeObjectStart, LongitudeObjectStart,
                (byte)_e_TypePoint.StartPoint, "S");
            CommandGetRoute.AddPointInRouteCommand(LatitudeObjectFinish, LongitudeObjectFinish,
                (byte)_e_TypePoint.Waypoint, "F");
            CNetMapClient.AddAndSendCommand(CommandGetRoute);
        }
        public static void SendCommandGetRouteGeoCoords(double LatitudeObjectStart, double LongitudeObjectStart,
            double LatitudeObjectFinish, double LongitudeObjectFinish, evCommandGetRouteCompleteHandle callbackResult)
        {
            CCommandGetRoute CommandGetRoute = new CCommandGetRoute(
                new _s_RouteParams() { IsReorderPoints = false, LengthDuration = 1.0 });
            CommandGetRoute.AddPointInRouteCommand(LatitudeObjectStart, LongitudeObjectStart,
                (byte)_e_TypePoint.StartPoint, "S");
            CommandGetRoute.AddPointInRouteCommand(LatitudeObjectFinish, LongitudeObjectFinish,
                (byte)_e_TypePoint.Waypoint, "F");
            CNetMapClient.AddAndSendCommand(CommandGetRoute);
            // The callback is stored after the send and replaces any earlier route handler, so
            // only the newest caller gets later route replies.
            evCommandGetRouteComplete = callbackResult;
        }
        /// <summary>
        /// Метод, осуществляющий инициализацию команды построения маршрута на сервере
        /// В параметры принимаемые метод входят начальная и конечная точки маршрута (адрес и координаты)
        /// </summary>
        /// <param name="pInPointStart">Начальная точка</param>
        /// <param name="pInPointFinish">Конечная точка</param>
        /// <param name="callbackResult">Обработчик результата построения маршрута</param>
        public static void SendCommandGetRouteUniversal(_s_RoutePointUniversal pInPointStart,
            _s_RoutePointUniversal pInPointFinish,
            evCommandGetRouteCompleteHandle callbackResult)
        {
            // Both points must carry coordinates, or no command is sent and the callback runs at
            // once. For example, a start built from an address only and a finish with coordinates
            // gives StartAddressNotFind; neither having coordinates gives
            // StartAndFinishAddressNotFound.
            if (!pInPointStart.IsSetCoordinates)
            {
                if (!pInPointFinish.IsSetCoordinates)
                {
                    // These early results go straight to callbackResult and do not replace
                    // evCommandGetRouteComplete.
                    if (callbackResult != null)
                        callbackResult(
                        new CGetRouteResult(_e_TypeErrorRoute.StartAndFinishAddressNotFound));
                    return;
                }
                else
                {
                    if (callbackResult != null)
                        callbackResult(
                        new CGetRouteResult(_e_TypeErrorRoute.StartAddressNotFind));
                    return;
                }
            }
            // start point не равен нулю
            if (!pInPointFinish.IsSetCoordinates)
            {
                if (callbackResult != null)
                    callbackResult(
                    new CGetRouteResult(_e_TypeErrorRoute.FinishAddressNotFind));
                return;
            }
            // finish point не равен нулю
            //Создадим команду
            CCommandGetRouteUniversal CommandGetRouteUniversal = new CCommandGetRouteUniversal(
                new _s_RouteParams() { IsReorderPoints = false, LengthDuration = 1.0 });
            // The start is added before the finish, and the reply handler reads RoutePoints[0] as
            // the start and RoutePoints[1] as the finish when mapping point errors.
            CommandGetRouteUniversal.AddPointInRouteCommand(pInPointStart);
            CommandGetRouteUniversal.AddPointInRouteCommand(pInPointFinish);
            CNetMapClient.AddAndSendCommand(CommandGetRouteUniversal);
            evCommandGetRouteComplete = callbackResult;
        }

        public static event evCommandGetRouteCompleteHandle evCommandGetRouteComplete;

        /// <summary>
        /// Turns a reply from CNetMapClient into a route or image result. A null command means the
        /// packet could not be parsed, and it is reported as UnknownCommand on the route event.
        /// </summary>
        static void pNetMapClient_OnReceiveData(System.Net.Sockets.UdpClient client, object CommandReceive)
        {
            if (CommandReceive == null)
            {
                if (evCommandGetRouteComplete != null)
                    evCommandGetRouteComplete(
                        new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                return;
            }

            // The object is cast to CCommandAbstract to read its type, and each case then casts to
            // the concrete class that CNetMapClient created for that type.
            switch (((CCommandAbstract)CommandReceive).CommandType)
            {
                case _e_TypeCommand.SetRoute:
                    // An exception from the cast or from a subscriber is caught here and reported
                    // by raising the event again with Unknown.
                    try
                    {
                        CCommandSetRoute ResultSetRoute = (CCommandSetRoute)CommandReceive;
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.Success,
                                ResultSetRoute.LengthRoute, ResultSetRoute.DurationRoute, "From  server"));
                    }
                    catch
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.Unknown));
                    }
                    return;

                case _e_TypeCommand.GetRouteObject:
                    CCommandGetRouteObject ResultGetRouteObject = (CCommandGetRouteObject)CommandReceive;
                    // A reply must hold exactly two points, start then finish; any other count
                    // gives UnknownCommand.
                    if (ResultGetRouteObject.RoutePoints.Count != 2) // если количество возвращенных точек не равно 2
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    // bFlagError records a missing start. A start and finish both ObjectNotFound
                    // or PointNotFound give StartAndFinishAddressNotFound, a missing finish alone
                    // gives FinishAddressNotFind, and a missing start alone gives
                    // StartAddressNotFind. Any other point error that is not Success gives
                    // UnknownCommand.
                    byte bFlagError = 0;
                    if ((ResultGetRouteObject.RoutePoints[0].Error == _e_TypeErrorRoutePoints.ObjectNotFound)
                        || (ResultGetRouteObject.RoutePoints[0].Error == _e_TypeErrorRoutePoints.PointNotFound))
                        bFlagError += 1;
                    else if (ResultGetRouteObject.RoutePoints[0].Error != _e_TypeErrorRoutePoints.Success)
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    if ((ResultGetRouteObject.RoutePoints[1].Error == _e_TypeErrorRoutePoints.ObjectNotFound)
                        || (ResultGetRouteObject.RoutePoints[1].Error == _e_TypeErrorRoutePoints.PointNotFound))
                    {
                        if (bFlagError != 0)
                        {
                            if (evCommandGetRouteComplete != null)
                                evCommandGetRouteComplete(
                                new CGetRouteResult(_e_TypeErrorRoute.StartAndFinishAddressNotFound));
                            return;
                        }
                        else
                        {
                            if (evCommandGetRouteComplete != null)
                                evCommandGetRouteComplete(
                                new CGetRouteResult(_e_TypeErrorRoute.FinishAddressNotFind));
                            return;
                        }
                    }
                    else if (ResultGetRouteObject.RoutePoints[1].Error != _e_TypeErrorRoutePoints.Success)
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    // Example: point 0 PointNotFound and point 1 Success leave bFlagError at 1,
                    // which passes the finish checks and lands here with StartAddressNotFind.
                    if ((bFlagError != 0) && (evCommandGetRouteComplete != null))
                    {
                        evCommandGetRouteComplete(
                        new CGetRouteResult(_e_TypeErrorRoute.StartAddressNotFind));
                        return;
                    }
                    // When both points are Success, nothing is raised for this reply, so the route
                    // callback is not called.
                    return;

                case _e_TypeCommand.GetRouteUniversal:
                    CCommandGetRouteUniversal ResultGetRouteUniversal = (CCommandGetRouteUniversal)CommandReceive;
                    if (ResultGetRouteUniversal.RoutePoints.Count != 2) // если количество возвращенных точек не равно 2
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    // The same start and finish error mapping as GetRouteObject, reusing
                    // bFlagError after resetting it to 0.
                    bFlagError = 0;
                    if ((ResultGetRouteUniversal.RoutePoints[0].Error == _e_TypeErrorRoutePoints.ObjectNotFound)
                        || (ResultGetRouteUniversal.RoutePoints[0].Error == _e_TypeErrorRoutePoints.PointNotFound))
                        bFlagError += 1;
                    else if (ResultGetRouteUniversal.RoutePoints[0].Error != _e_TypeErrorRoutePoints.Success)
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    if ((ResultGetRouteUniversal.RoutePoints[1].Error == _e_TypeErrorRoutePoints.ObjectNotFound)
                        || (ResultGetRouteUniversal.RoutePoints[1].Error == _e_TypeErrorRoutePoints.PointNotFound))
                    {
                        if (bFlagError != 0)
                        {
                            if (evCommandGetRouteComplete != null)
                                evCommandGetRouteComplete(
                                new CGetRouteResult(_e_TypeErrorRoute.StartAndFinishAddressNotFound));
                            return;
                        }
                        else
                        {
                            if (evCommandGetRouteComplete != null)
                                evCommandGetRouteComplete(
                                new CGetRouteResult(_e_TypeErrorRoute.FinishAddressNotFind));
                            return;
                        }
                    }
                    else if (ResultGetRouteUniversal.RoutePoints[1].Error != _e_TypeErrorRoutePoints.Success)
                    {
                        if (evCommandGetRouteComplete != null)
                            evCommandGetRouteComplete(
                            new CGetRouteResult(_e_TypeErrorRoute.UnknownCommand));
                        return;
                    }
                    if ((bFlagError != 0) && (evCommandGetRouteComplete != null))
                    {
                        evCommandGetRouteComplete(
                        new CGetRouteResult(_e_TypeErrorRoute.StartAddressNotFind));
                        return;
                    }
                    return;
                // Image replies go only to evCommandGetImageComplete. An exception here is
                // reported through a second call with Unknown.
                case _e_TypeCommand.SetImage:
                    try
                    {
                        CCommandSetImage ResultSetImage = (CCommandSetImage)CommandReceive;
                        if (evCommandGetImageComplete != null)
                            evCommandGetImageComplete(
                                new СGetImageResult(_e_TypeErrorImage.Success, ResultSetImage));
                    }
                    catch
                    {
                        if (evCommandGetImageComplete != null)
                            evCommandGetImageComplete(
                                new СGetImageResult(_e_TypeErrorImage.Unknown));
                    }
                    return;
            }
        }

        static void pNetMapClient_OnSetDisconnectServer(System.Net.Sockets.UdpClient client)
        {
        }

        static void pNetMapClient_OnSetConnectServer(System.Net.Sockets.UdpClient client)
        {
        }

        /// <summary>
        /// This handler is empty, so the log text that CNetMapClient raises goes nowhere through
        /// this class.
        /// </summary>
        static void pNetMapClient_OnLogAdd(string sLogAdd)
        {
        }
        /// <summary>
        /// Image requests store no callback, so results arrive only through
        /// evCommandGetImageComplete subscribers. The boolean from AddAndSendCommand is ignored, so
        /// an unsent request is not reported.
        /// </summary>
        public static void SendCommandGetImage(MAPPoint InNorthWestPointMapImage, MAPPoint InSouthEastPointMapImage,
            int InPixWidth, int InPixHeight, int InRatio, int InFontSize)
        {
            CNetMapClient.AddAndSendCommand(new CCommandGetImage(InNorthWestPointMapImage, InSouthEastPointMapImage,
                InPixWidth, InPixHeight, InRatio, InFontSize));
        }
        public delegate void evCommandGetImageCompleteHandle(СGetImageResult Result);
        public static event evCommandGetImageCompleteHandle evCommandGetImageComplete;
    }
}
