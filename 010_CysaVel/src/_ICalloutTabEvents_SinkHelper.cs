/*
 * Receives callout tab action and destroyed events through its event interface and hands each one
 * to the matching public delegate field, or ignores it when that field is null.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ICalloutTabEvents_SinkHelper : _ICalloutTabEvents
    {
        public _ICalloutTabEvents_OnActionEventHandler m_OnActionDelegate;
        public _ICalloutTabEvents_OnDestroyedEventHandler m_OnDestroyedDelegate;
        public int m_dwCookie;

        public void OnAction(string action)
        {
            if (this.m_OnActionDelegate != null)
            {
                this.m_OnActionDelegate(action);
            }
        }

        public void OnDestroyed()
        {
            if (this.m_OnDestroyedDelegate != null)
            {
                this.m_OnDestroyedDelegate();
            }
        }

        internal _ICalloutTabEvents_SinkHelper()
        {
            // The cookie starts at 0, and no member of this class reads or changes it afterward.
            this.m_dwCookie = 0;
            this.m_OnActionDelegate = null;
            this.m_OnDestroyedDelegate = null;
        }
    }
}
