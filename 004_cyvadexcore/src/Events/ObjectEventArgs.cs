using System;

namespace cyvadex.core.Events
{
    /// <summary>
    /// The object a control selected (null = none).
    /// </summary>
    public class ObjectEventArgs : EventArgs
    {
        public object obj;

        public ObjectEventArgs(object _obj)
        {
            obj = _obj;
        }
    }
}
