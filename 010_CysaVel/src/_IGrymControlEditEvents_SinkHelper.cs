/*
 * Forwards edit-control events from _IGrymControlEditEvents to the delegates stored in its public
 * fields, skipping any event whose delegate is null.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGrymControlEditEvents_SinkHelper : _IGrymControlEditEvents
    {
        /// <summary>
        /// Starts at 0 in the constructor and is not changed anywhere in this class, so any other
        /// value is set from outside.
        /// </summary>
        public int m_dwCookie;
        public _IGrymControlEditEvents_OnEditChangedEventHandler m_OnEditChangedDelegate;
        public _IGrymControlEditEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

        public void OnEditChanged()
        {
            if (this.m_OnEditChangedDelegate != null)
            {
                this.m_OnEditChangedDelegate();
                return;
            }
        }

        public void OnKeyDown(int keyCode, IStatusFeedback feedback)
        {
            if (this.m_OnKeyDownDelegate != null)
            {
                this.m_OnKeyDownDelegate(keyCode, feedback);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can create the sink.
        /// </summary>
        internal _IGrymControlEditEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnEditChangedDelegate = null;
            this.m_OnKeyDownDelegate = null;
        }
    }
}
