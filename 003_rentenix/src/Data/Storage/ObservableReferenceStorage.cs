using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;

namespace rentenix.Data.Storage
{
    /// <summary>
    /// A reference list received after login, kept as an observable collection the views can bind
    /// to (it is filled from the commander's thread).
    /// </summary>
    public class ObservableReferenceStorage<T> : ObservableCollection<T>, IReference where T : BaseObject, new()
    {
        protected readonly object Locker = new object();

        public ObservableReferenceStorage()
        {
            BindingOperations.EnableCollectionSynchronization(this, Locker);
        }

        public T Find(string id)
        {
            lock (Locker)
                return this.FirstOrDefault(item => item.Id == id);
        }

        /// <summary>Replaces the item with the same Id, or adds it.</summary>
        public void AddOrReplace(T item)
        {
            lock (Locker)
            {
                T old = this.FirstOrDefault(x => x.Id == item.Id);
                if (old == null) Add(item);
                else SetItem(IndexOf(old), item);
            }
        }

        public void Remove(string id)
        {
            lock (Locker)
            {
                T old = this.FirstOrDefault(x => x.Id == id);
                if (old != null) Remove(old);
            }
        }

        public new void Clear()
        {
            lock (Locker)
                base.Clear();
        }

        public virtual void Subscribe()
        {
        }
    }

    /// <summary>
    /// A reference list the server pushes: asked for once with get-reference, then kept up to date
    /// from every object of its kind the commander receives.
    /// </summary>
    public interface ISubscribedReference : IReference
    {
        ReferenceType ReferenceType { get; }

        /// <summary>Reads an object of the list from JSON and stores it; false when it has no Id.</summary>
        bool TryAdd(string json, out object obj);

        void Remove(string id);

        void Clear();
    }

    /// <summary>
    /// A reference list read by a command of its own after login.
    /// </summary>
    public interface ILoadedReference : IReference
    {
        void Load();
    }
}
