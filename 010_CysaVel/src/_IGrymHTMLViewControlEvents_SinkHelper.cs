/*
 * Forwards HTML view events from _IGrymHTMLViewControlEvents to the delegate in the matching
 * public field, passing the event's arguments through unchanged. Each handler field is
 * independent: setting one, for example m_OnLinkDelegate, routes only OnLink calls, and the other
 * events stay dropped while their fields are null.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGrymHTMLViewControlEvents_SinkHelper : _IGrymHTMLViewControlEvents
    {
        public int m_dwCookie;
        public _IGrymHTMLViewControlEvents_OnLinkEventHandler m_OnLinkDelegate;
        public _IGrymHTMLViewControlEvents_OnButtonEventHandler m_OnButtonDelegate;
        public _IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler m_OnLeftMouseButtonClickDelegate;
        public _IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler m_OnRightMouseButtonClickDelegate;
        public _IGrymHTMLViewControlEvents_OnHitTestEventHandler m_OnHitTestDelegate;

        public void OnLink(string link)
        {
            if (this.m_OnLinkDelegate != null)
            {
                this.m_OnLinkDelegate(link);
                return;
            }
        }

        public void OnButton(string button)
        {
            if (this.m_OnButtonDelegate != null)
            {
                this.m_OnButtonDelegate(button);
                return;
            }
        }

        /// <summary>
        /// Left and right clicks both carry a point and a link string but go to separate delegates,
        /// so a caller that wants both must set both fields.
        /// </summary>
        public void OnLeftMouseButtonClick(IDevPoint position, string link)
        {
            if (this.m_OnLeftMouseButtonClickDelegate != null)
            {
                this.m_OnLeftMouseButtonClickDelegate(position, link);
                return;
            }
        }

        public void OnRightMouseButtonClick(IDevPoint position, string link)
        {
            if (this.m_OnRightMouseButtonClickDelegate != null)
            {
                this.m_OnRightMouseButtonClickDelegate(position, link);
                return;
            }
        }

        /// <summary>
        /// This sink neither reads nor changes fill; it hands fill straight to the handler, and
        /// with no handler set, fill is left untouched.
        /// </summary>
        public void OnHitTest(IDevPoint position, string link, IHitTestFill fill)
        {
            if (this.m_OnHitTestDelegate != null)
            {
                this.m_OnHitTestDelegate(position, link, fill);
                return;
            }
        }

        /// <summary>
        /// All five handlers begin null, so no event reaches user code until a caller assigns the
        /// corresponding field.
        /// </summary>
        internal _IGrymHTMLViewControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnLinkDelegate = null;
            this.m_OnButtonDelegate = null;
            this.m_OnLeftMouseButtonClickDelegate = null;
            this.m_OnRightMouseButtonClickDelegate = null;
            this.m_OnHitTestDelegate = null;
        }
    }
}
