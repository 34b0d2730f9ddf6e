using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// The units a period payment is counted in, as the server sent them.
    /// </summary>
    public class ListPeriodUnit
    {
        private static readonly List<PeriodUnit> list = new List<PeriodUnit>();

        /// <summary>
        /// Loads the units from the server; those in the answer replace the list.
        /// </summary>
        public ListPeriodUnit()
        {
            Global.Commander.action(new PCGetPeriodUnit(), true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                RemoveAll();
                foreach (var o in l.OfType<PeriodUnit>()) Add(o);
            });
        }

        public static void Add(PeriodUnit _st)
        {
            lock (list)
            {
                list.RemoveAll(p => p.Id == _st.Id);
                list.Add(_st);
            }
        }

        public static void RemoveAll()
        {
            lock (list) list.Clear();
        }

        public static PeriodUnit Find(string _sId)
        {
            lock (list) return list.FirstOrDefault(p => p.Id == _sId);
        }

        public static List<PeriodUnit> FindAll()
        {
            lock (list) return new List<PeriodUnit>(list);
        }
    }
}
