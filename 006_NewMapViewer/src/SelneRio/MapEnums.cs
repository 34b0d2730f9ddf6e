/*
 * Declares the result and state codes for map-level work: layer operations, route requests, the
 * current operation over the map, and the stages of loading a map.
 */
namespace SelneRio
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат операции со слоями карты
    /// </summary>
    public enum _e_OperationLayerError : int
    {
        /// <summary>
        /// Success is 1, not 0, so a zero-initialized result reads as Unknown rather than as
        /// success.
        /// </summary>
        Unknown = 0,
        Success = 1,
        LayerWithThisIDAlreadyExist = 2,
        ListLayersIsEmpty = 3,
        IndexLayersOutOfRange = 4,
        LayerNotFound = 5,
        IncorrectIDLayer = 6
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат получения маршрута
    /// </summary>
    public enum _e_ResultGetRouteOperation : int
    {
        /// <summary>
        /// Here 0 is StartPointNotFound, so a result left at its default reports a missing start
        /// point, and success is 3.
        /// </summary>
        StartPointNotFound = 0,
        FinishPointNotFound = 1,
        AllPointsNotFound = 2,
        Success = 3
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип текущей операции над картой
    /// </summary>
    public enum _e_TypeOperationAboveMap : int
    {
        /// <summary>
        /// Unknown is -1 and None is 0, so an unset field means no operation rather than an unknown
        /// one.
        /// </summary>
        Unknown = -1,
        None = 0,
        IncScale = 1,
        DecScale = 2,
        ReadyForMove = 3,
        Move = 4,
        DrawNewPrimitive = 5,
        SetRectVisible = 6,
        SetPointRoute = 7
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Этап загрузки карты
    /// </summary>
    public enum _e_TypeStepLoadingMap : int
    {
        /// <summary>
        /// Values rise in listed order from None (0), and Success (9) and ErrorLoading (10) are the
        /// two end states after LoadTransportNet (8).
        /// </summary>
        None = 0,
        ReadFromFileInBuffer = 1,
        EncryptData = 2,
        CheckSum = 3,
        LoadHeadMap = 4,
        LoadLayers = 5,
        LoadAdresses = 6,
        LoadOrganizations = 7,
        LoadTransportNet = 8,
        Success = 9,
        ErrorLoading = 10
    }
    //---------------------------------------------------------------------------------------------------
}
