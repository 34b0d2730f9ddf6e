/*
 * Value pair of an action type and a database object type, copied on assignment like any struct.
 */
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    public struct T_ObjectAction
    {
        public ET_ActionType ActionType;
        public EnumDBObjectType DbObjectType;

        public T_ObjectAction(ET_ActionType actionType, EnumDBObjectType dbObjectType)
        {
            ActionType = actionType;
            DbObjectType = dbObjectType;
        }
    }
}
