/*
 * Wraps a List<T> as an enumerable, disposable collection that raises Updated on Add and Clear,
 * but not on Remove or Sort. Equality is by content regardless of order: Equals clones and sorts
 * both lists, then compares them element by element. The == operator handles the reference and
 * null cases before calling Equals. Dispose also disposes the elements when the first one is
 * IDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CYVADEX
{
    public class _T_List<T> : IEnumerable, IDisposable
    {
        private List<T> list = new List<T>();
        private bool bDisposed;

        /// <summary>
        /// Replaces this list's contents with the items of _list, keeping their order, and does not
        /// raise Updated.
        /// </summary>
        public void CopyOf(_T_List<T> _list)
        {
            list.Clear();

            foreach (T item in _list)
                list.Add(item);
        }

        /// <summary>
        /// Makes a shallow copy, so reference-type items end up shared by both lists.
        /// </summary>
        public _T_List<T> Clone()
        {
            _T_List<T> newlist = new _T_List<T>();
            newlist.CopyOf(this);

            return newlist;
        }

        public event EventHandler Updated;
        protected void OnUpdated(EventArgs e)
        {
            if (Updated != null)
                Updated(this, e);
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                // Only the first element's type is checked, and the loop then casts every non-null
                // element, so all of them must be IDisposable.
                if (_bDisposing && list.Count > 0 && list[0] is IDisposable)
                {
                    foreach (T param in list)
                    {
                        if (param != null)
                            (param as IDisposable).Dispose();
                    }
                }

                // The flag is set even when _bDisposing is false, so any later Dispose call does
                // nothing.
                bDisposed = true;
            }
        }

        public void Clear()
        {
            this.list.Clear();
            this.OnUpdated(EventArgs.Empty);
        }

        public void Sort(IComparer<T> _comparer)
        {
            this.list.Sort(_comparer);
        }

        public void Sort(Comparison<T> _comparison)
        {
            this.list.Sort(_comparison);
        }

        public void Sort()
        {
            this.list.Sort();
        }

        public void Add(T _obj)
        {
            this.list.Add(_obj);
            this.OnUpdated(EventArgs.Empty);
        }

        public bool Remove(T _obj)
        {
            return this.list.Remove(_obj);
        }

        public bool Contains(T _obj)
        {
            return this.list.Contains(_obj);
        }

        public T this[int _iIdx]
        {
            get { return this.list[_iIdx]; }
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        /// <summary>
        /// Operátory
        /// </summary>
        public static bool operator ==(_T_List<T> _obj1, _T_List<T> _obj2)
        {
            if (Object.ReferenceEquals(_obj1, _obj2))
                return true;

            if (Object.ReferenceEquals(_obj1, null) || Object.ReferenceEquals(_obj2, null))
                return false;

            return _obj1.Equals(_obj2);
        }

        public static bool operator !=(_T_List<T> _obj1, _T_List<T> _obj2)
        {
            return !(_obj1 == _obj2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object _obj)
        {
            // Because _obj is typed as object, this is a reference comparison and does not call
            // back into the overloaded operator.
            if (this == _obj)
                return true;

            if (_obj == null)
                return false;

            // _obj must be a _T_List<T>, or this cast throws.
            if (this.list.Count != ((_T_List<T>)_obj).Count)
                return false;

            if (this.Count == 0 && ((_T_List<T>)_obj).Count == 0)
                return true;

            // Clones are sorted so both originals keep their order, and Sort() needs T to be
            // comparable. For example, [2,1] and [1,2] both become [1,2] and compare as equal.
            _T_List<T> _list1 = this.Clone();
            _T_List<T> _list2 = ((_T_List<T>)_obj).Clone();

            _list1.Sort();
            _list2.Sort();

            for (int i = 0; i < _list1.Count; ++i)
            {
                if (!_list1[i].Equals(_list2[i]))
                    return false;
            }

            return true;
        }
    }
}
