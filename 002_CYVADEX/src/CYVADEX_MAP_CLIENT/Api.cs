namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Numeric values presumably match the route codes of the map engine, so keep them as they are.
    /// </summary>
    internal enum GWX_RoutePointType
    {
        GWX_RoutePointFinish = 3,
        GWX_RoutePointIntermediate = 2,
        GWX_RoutePointRestrict = 0,
        GWX_RoutePointStart = 1
    }

    internal enum _eTypeActionsMoveInMAP
    {
        emEndPoint = 2,
        emMediumPoint = 3,
        emNone = 0,
        emStartPoint = 1
    }

    internal enum _eTypesActionsLeftClickInMAP
    {
        elmDecreaseScale = 2,
        elmDefault = 5,
        elmIncreaseScale = 1,
        elmMoveMAP = 3,
        elmNone = 0,
        elmSizeRect = 4
    }

    internal enum _e_ErrorsExchange
    {
        NotConnected = 2,
        ParserError = 4,
        Success = 1,
        Unknown = 0,
        UnknownCommand = 3
    }

    /// <summary>
    /// Unknown is 0 so that a value that was never set is not None; a command moves through Adding,
    /// Sending and WaitingAnswer, and WaitingConnectToServer is used while there is no link.
    /// </summary>
    public enum _e_StateCommand
    {
        Adding = 3,
        None = 1,
        Sending = 4,
        Unknown = 0,
        WaitingAnswer = 2,
        WaitingConnectToServer = 5
    }
}
