using System;
using System.Reflection;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// The rules the property screens check an object's fields by: a field is found by the name of
    /// the Enum*Properties member that names it; a changed field differs from the stored object's;
    /// a name, short name, number or registration number must not be empty.
    /// </summary>
    public static class ObjectProperties
    {
        private static readonly string[] required = { "Name", "ShortName", "Number", "Regnum", "LastName", "FirstName" };

        private static PropertyInfo Find(object _obj, Enum _etProp)
        {
            return _obj == null ? null : _obj.GetType().GetProperty(_etProp.ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        public static object Value(object _obj, Enum _etProp)
        {
            var p = Find(_obj, _etProp);
            return p == null || p.GetIndexParameters().Length > 0 ? null : p.GetValue(_obj, null);
        }

        public static bool IsCorrect(object _obj, Enum _etProp)
        {
            var p = Find(_obj, _etProp);
            if (p == null || p.PropertyType != typeof(string) || Array.IndexOf(required, p.Name) < 0) return true;
            return !string.IsNullOrEmpty(((string)p.GetValue(_obj, null) ?? "").Trim());
        }

        public static bool IsCorrect(object _obj, Type _tEnum)
        {
            foreach (Enum e in Enum.GetValues(_tEnum))
                if (!IsCorrect(_obj, e)) return false;
            return true;
        }

        /// <summary>
        /// A new object (none stored under its id) counts as changed.
        /// </summary>
        public static bool IsModify(object _obj, object _stored, Enum _etProp)
        {
            if (_stored == null) return true;
            return !SameValue(Value(_obj, _etProp), Value(_stored, _etProp));
        }

        /// <summary>
        /// Lists and arrays are the same when they hold the same items in the same order; an empty
        /// text or list is the same as none (the screens write null for a field left empty, the
        /// photos of a car are loaded into its copy only).
        /// </summary>
        private static bool SameValue(object _v1, object _v2)
        {
            if (IsEmpty(_v1) && IsEmpty(_v2)) return true;
            var l1 = _v1 as System.Collections.IEnumerable;
            var l2 = _v2 as System.Collections.IEnumerable;
            if (l1 == null || l2 == null || _v1 is string)
                return Equals(_v1, _v2);
            var e2 = l2.GetEnumerator();
            foreach (var o in l1)
                if (!e2.MoveNext() || !Equals(o, e2.Current)) return false;
            return !e2.MoveNext();
        }

        private static bool IsEmpty(object _v)
        {
            return _v == null || (_v is System.Collections.IEnumerable && !((System.Collections.IEnumerable)_v).GetEnumerator().MoveNext());
        }

        public static bool IsModify(object _obj, object _stored, Type _tEnum)
        {
            if (_stored == null) return true;
            foreach (Enum e in Enum.GetValues(_tEnum))
                if (IsModify(_obj, _stored, e)) return true;
            return false;
        }
    }
}
