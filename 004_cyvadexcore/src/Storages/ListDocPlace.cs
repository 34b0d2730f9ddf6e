/*
 * Keeps a static cache of document places, looked up by DocPlaceCode. The static constructor fills
 * it once through Refresh, which needs REFERENCE_GET access, sends PCGetDocPlace and rebuilds the
 * list in its callback; failures are logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    public class ListDocPlace
    {
        protected static List<DocPlace> list;

        // Статическая инициализация
        static ListDocPlace()
        {
            list = new List<DocPlace>();
            Init();
        }

        /// <summary>
        /// Диагностическое сообщение
        /// </summary>
        /// <param name="_iDebugLevel"> уровень детализации 
        /// не выводится, если сообщение отключено или уровень
        /// детализации выше, чем текущий</param>
        /// <param name="_sText">текст сообщения</param>
        ///
        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class _List_DocPlace: " + _sText);
        }

        /// <summary>
        /// Returns the first position whose code matches exactly, or -1.
        /// </summary>
        protected int IndexOf(string _sCode)
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i].DocPlaceCode == _sCode) return i;
            return -1;
        }

        /// <summary>
        /// An empty code throws, and a null code throws on the Length check.
        /// </summary>
        public static DocPlace Find(string _sCode)
        {
            if (_sCode.Length == 0) 
                throw new Exception("_List_DocPlace::FindDocPlace::Bad argument");
            foreach (DocPlace obj in list)
                if (obj.DocPlaceCode == _sCode) return obj;
            return null;
        }
        
        /// <summary>
        /// Appends without checking for an existing code.
        /// </summary>
        public static void Add(DocPlace stDocPlace)
        {
             list.Add(stDocPlace);
        }
        
        public void _Remove(DocPlace _stDocPlace)
        {                                   
           int ind = IndexOf(_stDocPlace.DocPlaceCode);
           if (ind != -1)
              list.RemoveAt(ind);                                    
        }

        public IEnumerator<DocPlace> GetEnumerator()
        {
            return (IEnumerator<DocPlace>)list.GetEnumerator();
        }


        private static void Init()
        {
              Refresh();
        }

        /// <summary>
        /// Returns a copy of the list; the DocPlace objects are still shared with the cache.
        /// </summary>
        public static List<DocPlace> FindAll()
        {
            return new List<DocPlace>(list);
        }

        private static void _json_PCGetDocPlace_CallBack(Object _obj)
        {
            // Clears before validating, so a null or unexpected response empties the cache; only
            // elements whose exact type is DocPlace are kept.
            list.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;

            List<Object> tmp = (List<Object>)_obj;

            foreach (Object obj in tmp)
            {
                if (obj == null || obj.GetType() != typeof(DocPlace)) continue;                
                list.Add((DocPlace)obj);
            }            
        }

        public static void Refresh()
        {
            if (!Access.CheckAction(EnumDBAction.REFERENCE_GET)) return;

            try
            {
                PCGetDocPlace cmd = new PCGetDocPlace();

                JsonCommandResult ret;
                int ret_code = Global.Commander.action(cmd, true, _json_PCGetDocPlace_CallBack, out ret);

                // A nonzero code is thrown here only to reach the catch below, which logs it.
                if (ret_code != 0)
                    throw new InternalException(-ret_code, ret);
            }
            catch (Exception _cEx)
            {
                Global.Logger.MessageError("_List_DocPlace::RefreshList() <" + _cEx.Message + ">");
            }

        
        }

    }
}
