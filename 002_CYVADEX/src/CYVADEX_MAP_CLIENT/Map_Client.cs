/*
 * Declares the shared vocabulary of the map client and dispatcher: command kinds, error codes for
 * parsing, images, routes and route points, packet segment kinds, route point roles, route
 * parameters, a route-completion callback, a route-finding interface, map mouse-action modes,
 * config-load results and street prefixes. None of these types hold state or call each other.
 * Members without explicit values are numbered by position from zero, so inserting one shifts
 * every later value.
 */
using CYVADEX;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using CYVADEX.UserControls;
using NewMapViewer;
using NewMapViewer.Abstract;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    /// <summary>
    /// Values run 0 to 8 in declaration order: Unknown is 0 and thus the default, while None is 6
    /// and GetRouteUniversal is 8.
    /// </summary>
    public enum _e_TypeCommand
    {
        Unknown,
        GetRoute,
        GetImage,
        SetRoute,
        GetRouteObject,
        SetRouteError,
        None,
        SetImage,
        GetRouteUniversal
    }

    /// <summary>
    /// Success is 0 here, so a zeroed or unset field of this type reads as Success rather than
    /// Unknown. The error members carry the command name followed by the field whose parse failed.
    /// </summary>
    public enum _e_TypeErrorCommandParse
    {
        Success,
        Unknown,
        IncorrectLengthOfBuffer,
        EmptyPacket,
        UnknownCommand,
        ErrorGetRouteIsReorderPoint,
        ErrorGetRouteLengthDuration,
        ErrorGetRouteNumPoints,
        ErrorGetRoutePoints,
        ErrorSetRouteLengthRoute,
        ErrorSetRouteDurationRoute,
        ErrorGetImageNWPoint,
        ErrorGetImageSEPoint,
        ErrorGetImagePixWidth,
        ErrorGetImagePixHeight,
        ErrorGetImageRatio,
        ErrorGetImageFontSize,
        ErrorCreateImageFile
    }

    public enum _e_TypeErrorImage
    {
        Unknown,
        Success
    }

    /// <summary>
    /// Unlike the parse errors, Unknown is 0 and Success is 1, so an unset value means Unknown.
    /// </summary>
    public enum _e_TypeErrorRoute
    {
        Unknown,
        Success,

        StartAddressNotFind,
        FinishAddressNotFind,
        NotConnectToServer,
        TimeOutForCommand,
        UnknownCommand,
        StartAndFinishAddressNotFound
    }

    public enum _e_TypeErrorRoutePoints
    {
        Unknown,
        Success,
        PointNotFound,
        ParseError,
        ObjectNotFound
    }

    /// <summary>
    /// OneBuffer is a whole message in one buffer; the segment members mark the first, middle and
    /// last pieces of a message split across buffers.
    /// </summary>
    public enum _e_TypePacket
    {
        Unknown,
        OneBuffer,
        FirstSegment,
        LastSegment,
        IntermediateSegment
    }

    /// <summary>
    /// Role of a point in a route request (the byte sent as its type), on the map engine's route
    /// codes (GWX_RoutePointType): the start and a point the route passes through.
    /// </summary>
    public enum _e_TypePoint : byte
    {
        StartPoint = GWX_RoutePointType.GWX_RoutePointStart,
        Waypoint = GWX_RoutePointType.GWX_RoutePointIntermediate
    }

    /// <summary>
    /// A default instance has LengthDuration 0 and IsReorderPoints false.
    /// </summary>
    public struct _s_RouteParams
    {
        public double LengthDuration;
        public bool IsReorderPoints;
    }

    /// <summary>
    /// Handler signature for a finished GetRoute command, which receives one CGetRouteResult.
    /// </summary>
    public delegate void evCommandGetRouteCompleteHandle(CGetRouteResult Result);
}

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    public interface IRouteFinder
    {
        /// <summary>
        /// Построение маршрута движения по переданным точкам зафиксированного наперед населённого пункта
        /// </summary>
        /// <param name="transitPoints">Список точек движения</param>
        /// <param name="cityId">Индентификатор населённого пункта</param>
        List<GeoPoint> FindRoute(List<RoutePoint> transitPoints, string cityId);
    }

    /// <summary>
    /// No access modifier, so this enum and the next are internal to the assembly; emNone is 0 and
    /// the default.
    /// </summary>
    enum _eTypeActionsMoveInMAP
    {
        emNone,
        emStartPoint,
        emEndPoint,
        emMediumPoint
    }

    enum _eTypesActionsLeftClickInMAP
    {
        elmNone,
        elmIncreaseScale,
        elmDecreaseScale,
        elmMoveMAP,
        elmSizeRect,
        elmDefault,
        elmGetMeasure
    }

    /// <summary>
    /// Unknown is 0, so an unset load result is neither success nor a specific failure.
    /// </summary>
    public enum _e_TypeErrorLoadConfig
    {
        Unknown,
        Success,
        ErrorLoadConfigFile,
        UnknownFormat
    }

    /// <summary>
    /// Numbered by position: Unknown is 0, Territory 11 and Trakt 16.
    /// </summary>
    public enum _e_TypePrefixStreet
    {
        Unknown,

        Street,
        Prospekt,
        Pereulok,
        Bulvar,
        Naberezhnaya,
        Kwartal,

        Proezd,


        Tupik,
        Kazarma,
        Shosse,
        Territory, //"Территория",

        Poselok, //"Пос.";

        Mikroraion, // "р-н.";

        Ploschad,

        Spusk,
        
        Trakt
    }
}
