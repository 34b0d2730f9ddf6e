using cyvadex.core.Data;

namespace CYVADEX.Core
{
    /// <summary>
    /// Signature used to report an action on a data object; _oProperty may name the property that
    /// changed.
    /// </summary>
    public delegate void TObjectActionEventHandler(ET_ActionType _oActionType, TDbObject _oObject, object _oProperty);
    public delegate void _EH_JSONCommanderConnected();
    public delegate void _EH_JSONOracleMainSessionKilled();
    public delegate void delegate_RefreshObject(object _obj);

    /// <summary>
    /// None is 0 so that a default value means no refresh.
    /// </summary>
    public enum _ET_RefreshObjectType
    {
        None = 0,
        Object = 1
    }
}
