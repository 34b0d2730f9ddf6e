/*
 * Wraps a List<T> with add, remove, contains, count, indexer and enumeration, and raises Updated
 * after Add and Clear. The Sort overloads do something only when bIsNoSort is false, and Clone
 * always builds its copy with bIsNoSort set to true. Because of that, the Sort calls that Equals
 * makes on its clones leave them in their current order, so elements are compared position by
 * position. Clear disposes every element that implements IDisposable, and Dispose disposes them as
 * well but leaves them in the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SysaZa.Controls
{
    public class _T_List<T> : IEnumerable, IDisposable
    {
        bool bDisposed = false;
        List<T> list = new List<T>();
        public bool bIsNoSort = true;

        public _T_List(bool _bIsNoSort)
        {
            bIsNoSort = _bIsNoSort;
        }

        /// <summary>
        /// Copies element references only, so for reference types both lists hold the same objects,
        /// and Clear on either list disposes elements the other still holds.
        /// </summary>
        public void CopyOf(_T_List<T> _list)
        {
            list.Clear();
            foreach (T entity in _list)
            {
                list.Add(entity);
            }
        }

        public _T_List<T> Clone()
        {
            _T_List<T> stList = new _T_List<T>(true);
            stList.CopyOf(this);
            return stList;
        }

        public T this[int _iIdx]
        {
            get
            {
                return list[_iIdx];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        /// <summary>
        /// Unlike Equals, this operator has no reference shortcut; two nulls are equal, and one
        /// null against a list is unequal.
        /// </summary>
        public static bool operator ==(_T_List<T> _obj1, _T_List<T> _obj2)
        {
            if ((object)_obj1 == null && (object)_obj2 == null)
            {
                return true;
            }

            if ((object)_obj1 == null || (object)_obj2 == null)
            {
                return false;
            }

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

        /// <summary>
        /// A non-null argument of another type throws InvalidCastException at the count comparison.
        /// Lists [a, b] and [b, a] have equal counts but compare a with b at index 0 and return
        /// false.
        /// </summary>
        public override bool Equals(object _obj)
        {
            if ((object)this == _obj) { return true; }
            if (_obj == null) { return false; }
            if (list.Count != ((_T_List<T>)_obj).Count) { return false; }
            if (Count == 0 && ((_T_List<T>)_obj).Count == 0) { return true; }

            _T_List<T> stColor1 = Clone();
            _T_List<T> stColor2 = ((_T_List<T>)_obj).Clone();

            stColor1.Sort();
            stColor2.Sort();

            for (int i = 0; i < stColor1.Count; i++)
            {
                if (!stColor1[i].Equals(stColor2[i])) { return false; }
            }
            return true;
        }

        public event EventHandler Updated = null;

        protected void OnUpdated(EventArgs e)
        {
            if (Updated != null)
            {
                Updated(this, e);
            }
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
                if (_bDisposing)
                {
                    // Whether anything is disposed depends on the first element alone: if list[0]
                    // is not IDisposable, the loop is skipped even when later elements are
                    // disposable.
                    if (list != null && list.Count > 0 && list[0] is IDisposable)
                    {
                        foreach (var entity in list)
                        {
                            IDisposable disposableEntity = entity as IDisposable;

                            if (disposableEntity != null)
                            {
                                disposableEntity.Dispose();
                            }
                        }
                    }
                }

                bDisposed = true;
            }
        }

        public void Clear()
        {
            foreach (var entity in list)
            {
                IDisposable disposableEntity = entity as IDisposable;

                if (disposableEntity != null)
                {
                    disposableEntity.Dispose();
                }
            }

            list.Clear();
            OnUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// With bIsNoSort true every Sort overload returns without changing the order; the
        /// parameterless overload uses the default comparer, so List.Sort throws
        /// InvalidOperationException when T has no default comparison.
        /// </summary>
        public void Sort(IComparer<T> _comparer)
        {
            if (bIsNoSort == false)
            {
                list.Sort(_comparer);
            }
        }

        public void Sort(Comparison<T> _comparison)
        {
            if (bIsNoSort == false)
            {
                list.Sort(_comparison);
            }
        }

        public void Sort()
        {
            if (bIsNoSort == false)
            {
                list.Sort();
            }
        }

        public void Add(T _obj)
        {
            list.Add(_obj);
            OnUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// Removal neither raises Updated nor disposes the removed element, so the caller keeps
        /// ownership of it.
        /// </summary>
        public bool Remove(T _obj)
        {
            return list.Remove(_obj);
        }

        public bool Contains(T _obj)
        {
            return list.Contains(_obj);
        }

        public int Count
        {
            get
            {
                return list.Count;
            }
        }
    }
}
