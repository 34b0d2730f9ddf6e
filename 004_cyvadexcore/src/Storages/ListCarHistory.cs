/*
 * Gives static access to the car-history list held by the shared ListCollection and tells whether
 * a CarHistory differs from the stored item with the same Id. IsModifyProperty looks up the stored
 * copy by Id and passes both objects to _IsModifyProperty, which reads one named public property
 * from each by reflection. The overload without a name repeats that over every public property and
 * stops at the first difference. An Id with no stored copy always counts as modified.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using Newtonsoft.Json.Linq;
using cyvadex.core.Enums;
using System.Reflection;

namespace cyvadex.core.Storages
{
    public class ListCarHistory : ListBase<CarHistory>
    {
        public static ListCarHistory Get()
        {
            return ListCollection.Instance.Get().CarHistoryList;
        }
        /// <summary>
        /// Copies the stored items into a new list, so callers may add or remove entries without
        /// changing the stored list; the CarHistory objects themselves are the same instances.
        /// </summary>
        public static List<CarHistory> FindAll()
        {
            List<CarHistory> list = new List<CarHistory>();

            foreach (CarHistory st in ListCarHistory.Get())
            {
                list.Add(st);
            }

            return list;
        }

        public static void Update(CarHistory _stCarHistory)
        {
        }

        private void _Update(CarHistory _stCarHistory)
        {
        }

        public static bool IsCorrectProperty(CarHistory _stCarHistory, string _propName)
        {
            return false;
        }

        public bool _IsCorrectProperty(CarHistory _stCarHistory, string _propName)
        {
            return false;
        }

        public bool IsCorrectProperty(CarHistory _stCarHistory)
        {
            return false;
        }
        public static bool IsModifyProperty(CarHistory _stCarHistory, string _propName)
        {
            if (_IsModifyProperty(Get().Find(_stCarHistory.Id), _stCarHistory, _propName)) return true;

            return false;
        }

        /// <summary>
        /// A null origin means there is nothing stored to compare with, so the item counts as
        /// modified; a name that is no public property of CarHistory yields false instead of
        /// throwing.
        /// </summary>
        public static bool _IsModifyProperty(CarHistory origin, CarHistory _stCarHistory, string _propName)
        {
            if (origin == null)
            {
                return true;
            }

            PropertyInfo propertyInfo = typeof(CarHistory).GetProperty(_propName);
            if (propertyInfo == null) return false;
            // Values are compared with object.Equals, so boxed values match by value, and a null on
            // one side only (a field cleared or newly set) counts as modified.
            return !object.Equals(propertyInfo.GetValue(origin, null), propertyInfo.GetValue(_stCarHistory, null));
        }


        public static bool IsModifyProperty(CarHistory _stCarHistory)
        {
            // The stored copy is looked up once and reused for every property, instead of once per
            // name as the single-property overload does.
            CarHistory st = Get().Find(_stCarHistory.Id);

            if (st == null) return true; 

            foreach (PropertyInfo propertyInfo in typeof(CarHistory).GetProperties())
                if (_IsModifyProperty(st, _stCarHistory, propertyInfo.Name)) return true; 

            return false;
        }
    }
}
