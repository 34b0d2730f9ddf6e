/*
 * Declares result and state codes for the transport network: edge and vertex operations, the
 * nearest point of a segment, network loading errors, route calculation results and vertex states
 * during path search.
 */
namespace SelneRio.TransportNet
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат операции с ребрами транспортной сети
    /// </summary>
    public enum _e_OperationEdgesError : int
    {
        /// <summary>
        /// Unknown (0) is the default and Success is 1, while codes 2 to 10 each name one condition
        /// that stops the operation, such as a duplicate ID or a start vertex that is not found.
        /// </summary>
        Unknown = 0,
        Success = 1,
        DuplicateID = 2,
        EdgeIsNull = 3,
        StartVertNotFound = 4,
        FinishVertNotFound = 5,
        IncorrectLengthEdge = 6,
        ListVertsIsNull = 7,
        IncorrectDurationEdge = 8,
        IncorrectPriority = 9,
        EdgeNotFoundInList = 10
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат операции с вершинами транспортной сети
    /// </summary>
    public enum _e_OperationVertsError : int
    {
        /// <summary>
        /// Values 0 to 3 line up with _e_OperationEdgesError (Unknown, Success, DuplicateID, null
        /// item), but 4 here is VertexNotFound, where the edge enum uses StartVertNotFound.
        /// </summary>
        Unknown = 0,
        Success = 1,
        DuplicateID = 2,
        VertexIsNull = 3,
        VertexNotFound = 4
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Ближайшая точка отрезка
    /// </summary>
    public enum _e_ResultNearestPointOfPiece : int
    {
        Unknown = 0,
        StartVert = 1,
        FinishVert = 2,
        IntermediatePoint = 3
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Ошибка загрузки транспортной сети
    /// </summary>
    public enum _e_TypeErrorLoadedNet : int
    {
        /// <summary>
        /// No member means success: Unknown (0) is the default, and the other three name a missing
        /// file or a failure while loading vertices or edges.
        /// </summary>
        Unknown = 0,
        FileNotFound = 1,
        ErrorLoadedVerts = 2,
        ErrorLoadedEdges = 3
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат расчета маршрута
    /// </summary>
    public enum _e_TypeResultCalculateRoute : int
    {
        /// <summary>
        /// This is not a flags enum, so _e_StartAndFinishNotFound has its own value 6, not 3 | 4
        /// (which is 7), and it must be tested by equality.
        /// </summary>
        _e_UnknownError = 0,
        _e_RouteNotCalculated = 1,
        _e_Success = 2,
        _e_StartNotFound = 3,
        _e_FinishNotFound = 4,
        _e_RouteNotFound = 5,
        _e_StartAndFinishNotFound = 6
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Состояние вершины при поиске пути
    /// </summary>
    public enum _e_TypeVertForGradientFind : int
    {
        /// <summary>
        /// eNew is 0, so a freshly allocated array of these states starts with every vertex as
        /// eNew.
        /// </summary>
        eNew = 0,
        eOpened = 1,
        eClosed = 2
    }
    //---------------------------------------------------------------------------------------------------
}
