using cyvadex.core.Data;

namespace CYVADEX.Core.Interfaces
{
    /// <summary>
    /// Contract for persistable data objects: Create, Refresh and Update act on the object itself,
    /// and OnChanged reports the action through TObjectActionEventHandler.
    /// </summary>
    internal interface IDbObject
    {
        ET_ObjectType Type { get; }
        
        /// <summary>
        /// Tells the caller whether Update needs to be called.
        /// </summary>
        bool prpIsNeedUpdate { get; }

        void Create();
        void Refresh();
        void Update();

        event TObjectActionEventHandler OnChanged;
    }
}
