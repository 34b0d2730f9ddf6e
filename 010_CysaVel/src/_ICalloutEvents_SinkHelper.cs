/*
 * Receives the callout's close and button events through its event interface and passes each one
 * to a delegate stored in a public field. When no delegate is set, the call is dropped.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ICalloutEvents_SinkHelper : _ICalloutEvents
    {
        public _ICalloutEvents_OnCloseEventHandler m_OnCloseDelegate;
        public _ICalloutEvents_OnButtonActionEventHandler m_OnButtonActionDelegate;
        public int m_dwCookie;

        public void OnClose()
        {
            // A null field means no handler is attached, so the event is ignored rather than
            // throwing.
            if (this.m_OnCloseDelegate != null)
            {
                this.m_OnCloseDelegate();
            }
        }

        public void OnButtonAction(int buttonId)
        {
            if (this.m_OnButtonActionDelegate != null)
            {
                this.m_OnButtonActionDelegate(buttonId);
            }
        }

        internal _ICalloutEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnCloseDelegate = null;
            this.m_OnButtonActionDelegate = null;
        }
    }
}
