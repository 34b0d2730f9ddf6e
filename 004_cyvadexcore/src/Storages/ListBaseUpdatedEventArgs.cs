/*
 * Carries an object id, a BaseObject and a ListBaseUpdateMode as an event payload; the constructor
 * fixes all three and only getters expose them, so handlers can read but not change them.
 */
using System;
using cyvadex.core.Data;

namespace cyvadex.core.Storages
{
    public class ListBaseUpdatedEventArgs
    {
        private string _BaseObjectId;
        private BaseObject _Object;
        private ListBaseUpdateMode _mode;

        /// <summary>
        /// No argument is checked, so a null id or object passes straight through to ObjectId and
        /// Object.
        /// </summary>
        public  ListBaseUpdatedEventArgs(string BaseObjectId,BaseObject obj,ListBaseUpdateMode mode)
        {
            _BaseObjectId = BaseObjectId;
            _Object = obj;

            _mode = mode;
        }

        public string ObjectId
        {
            get { return _BaseObjectId; }
        }

        public BaseObject Object
        {
            get { return _Object; }
        }

        public ListBaseUpdateMode Mode
        {
            get { return _mode; }
        }
    }
}
