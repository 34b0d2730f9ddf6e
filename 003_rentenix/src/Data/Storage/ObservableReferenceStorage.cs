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
}
