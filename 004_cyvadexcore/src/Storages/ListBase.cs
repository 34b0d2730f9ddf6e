using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// What Commander needs of any registered list: an object pushed by the server (its JSON)
    /// is added, a deleted one is removed by id. Being a ListBaseOld, any list can be shown in
    /// a screen's object list (UC_ObjectList).
    /// </summary>
    public abstract class ListBaseSuperb : ListBaseOld
    {
        public abstract object Add(string _json);
        public abstract void Remove(string _id);
    }

    /// <summary>
    /// Reference list of objects of one type, kept by id; Add replaces the object of the same id
    /// and drops objects that come marked deleted. Subscribers hear of every change.
    /// </summary>
    public class ListBaseEmpty<T> : ListBaseSuperb, IEnumerable<T> where T : BaseObject, new()
    {
        private readonly Dictionary<string, T> items = new Dictionary<string, T>();

        public event ListBaseUpdated OnReceiveAdd;
        public event ListBaseUpdated OnReceiveModify;
        public event ListBaseUpdated OnReceiveDelete;
        public event ListBaseUpdated OnClear;

        public int Count
        {
            get { lock (items) return items.Count; }
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return this.OfType<EST_BASE>().GetEnumerator();
        }

        public override void _Add(EST_BASE _stBase)
        {
            Add(_stBase as T);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            if (_stBase != null) Delete(_stBase.Id);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            if (_stBase != null) Remove(_stBase.Id);
        }

        public override object Add(string _json)
        {
            T item = new T();
            item.Deserialize(_json);
            return Add(item);
        }

        public virtual T Add(T _item)
        {
            if (_item == null) return null;
            if (_item.IsDeleted_())
            {
                Remove(_item.Id);
                return null;
            }
            bool modified;
            lock (items)
            {
                modified = items.ContainsKey(_item.Id ?? "");
                items[_item.Id ?? ""] = _item;
            }
            (modified ? OnReceiveModify : OnReceiveAdd)?.Invoke(this, new ListBaseUpdatedEventArgs(_item.Id, _item, modified ? ListBaseUpdateMode.Modified : ListBaseUpdateMode.Added));
            return _item;
        }

        public virtual T Find(string _id)
        {
            if (_id == null) return null;
            T item;
            lock (items) return items.TryGetValue(_id, out item) ? item : null;
        }

        public override void Remove(string _id)
        {
            T item;
            lock (items)
            {
                if (_id == null || !items.TryGetValue(_id, out item)) return;
                items.Remove(_id);
            }
            OnReceiveDelete?.Invoke(this, new ListBaseUpdatedEventArgs(_id, item, ListBaseUpdateMode.Deleted));
        }

        /// <summary>
        /// Deletes the object; lists whose objects the server deletes override it to send the
        /// command first.
        /// </summary>
        public virtual void Delete(string _id)
        {
            Remove(_id);
        }

        public virtual void RemoveAll()
        {
            lock (items) items.Clear();
            OnClear?.Invoke(this, new ListBaseUpdatedEventArgs(null, null, ListBaseUpdateMode.None));
        }

        public IEnumerator<T> GetEnumerator()
        {
            List<T> copy;
            lock (items) copy = items.Values.ToList();
            return copy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A list registered in ListCollection: Get() returns the one instance for T.
    /// </summary>
    public class ListBase<T> : ListBaseEmpty<T> where T : BaseObject, new()
    {
        public static ListBase<T> Get()
        {
            return (ListBase<T>)ListCollection.Instance.Get().GetList(typeof(T));
        }

        /// <summary>
        /// A new object takes the saved copy, whose id the create answers.
        /// </summary>
        protected static void TakeSaved(T _st, cyvadex.core.Interfaces.CommanderResult _res)
        {
            if (string.IsNullOrEmpty(_st.Id) && Get().Find(_res.ObjectAsList?.OfType<string>().FirstOrDefault()) is T saved)
                _st.CopyOf(saved);
        }
    }
}
