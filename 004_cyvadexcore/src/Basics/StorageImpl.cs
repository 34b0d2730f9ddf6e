/*
 * Keeps a string-keyed map of arbitrary objects that other code reads and writes through typed Get
 * and Put calls. Values stay until Clear empties the whole map.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Basics
{
    /// <summary>
    /// Общий контейнер для хранения данных.
    /// С его помощью можно обмениваться информацией между различными слоями проекта
    /// </summary>
    public class StorageImpl : IStorage
    {
        private readonly IDictionary<string, object> _map;

        public StorageImpl()
        {
            _map = new Dictionary<string, object>();
        }

        /// <summary>
        /// A missing key or a stored null yields default(T), so Get&lt;int&gt; returns 0. A value
        /// of another type throws InvalidCastException naming the stored type.
        /// </summary>
        public T Get<T>(string key)
        {
            T result = default(T);

            if (_map.ContainsKey(key))
            {
                object obj = _map[key];
                if (obj == null)
                    return result;
                if (!(obj is T))
                {
                    string msg = string.Format("Map has value another type. Contained type: {0}", obj.GetType().FullName);
                    throw new InvalidCastException(msg);
                }

                result = (T) obj;
            }

            return result;
        }

        /// <summary>
        /// Overwrites any value already stored under the key.
        /// </summary>
        public void Put<T>(string key, T value)
        {
            if (_map.ContainsKey(key))
                _map[key] = value;
            else
                _map.Add(key, value);
        }

        public void Clear()
        {
            _map.Clear();
        }
    }
}
