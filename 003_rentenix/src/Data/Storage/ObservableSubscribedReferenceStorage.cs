using System;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using rentenix.Data.Connect;

namespace rentenix.Data.Storage
{
    public class ObservableSubscribedReferenceStorage<T> : ObservableReferenceStorage<T>, ISubscribedReference where T : BaseObject, new()
    {
        public ObservableSubscribedReferenceStorage(ReferenceType referenceType)
        {
            ReferenceType = referenceType;
        }

        public ReferenceType ReferenceType { get; private set; }

        /// <summary>Asks the server for the list; its objects arrive through TryAdd.</summary>
        public override void Subscribe()
        {
            new PCGetReference(ReferenceType).Send(ConnectManager.Commander).ThrowInternalExceptionIfNeeded();
        }

        public bool TryAdd(string json, out object obj)
        {
            var item = new T();
            item.Deserialize(json);
            obj = item;
            if (string.IsNullOrEmpty(item.Id)) return false;
            AddOrReplace(item);
            return true;
        }
    }
}
