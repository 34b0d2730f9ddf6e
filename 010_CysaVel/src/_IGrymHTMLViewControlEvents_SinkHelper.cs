namespace CysaVel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden from type-library browsers and exposed to COM through the event interface alone.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGrymHTMLViewControlEvents_SinkHelper : _IGrymHTMLViewControlEvents
    {
        /// <summary>
        /// Zero until stored by the code that attaches this sink; never read here.
        /// </summary>
        public int m_dwCookie;
        public _IGrymHTMLViewControlEvents_OnLinkEventHandler m_OnLinkDelegate;
        public _IGrymHTMLViewControlEvents_OnButtonEventHandler m_OnButtonDelegate;
        public _IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler m_OnLeftMouseButtonClickDelegate;
        public _IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler m_OnRightMouseButtonClickDelegate;
        public _IGrymHTMLViewControlEvents_OnHitTestEventHandler m_OnHitTestDelegate;

        public void OnLink(string a)
        {
            // Unhandled notifications return with no effect; a handler's exception reaches the
            // native caller as a failing HRESULT.
            if (this.m_OnLinkDelegate != null)
            {
                this.m_OnLinkDelegate(a);
                return;
            }
        }

        public void OnButton(string a)
        {
            if (this.m_OnButtonDelegate != null)
            {
                this.m_OnButtonDelegate(a);
                return;
            }
        }

        public void OnLeftMouseButtonClick(IDevPoint a, string b)
        {
            if (this.m_OnLeftMouseButtonClickDelegate != null)
            {
                this.m_OnLeftMouseButtonClickDelegate(a, b);
                return;
            }
        }

        public void OnRightMouseButtonClick(IDevPoint a, string b)
        {
            if (this.m_OnRightMouseButtonClickDelegate != null)
            {
                this.m_OnRightMouseButtonClickDelegate(a, b);
                return;
            }
        }

        public void OnHitTest(IDevPoint a, string b, IHitTestFill c)
        {
            // The three arguments pass through unchanged, and nothing is returned to the native
            // side.
            if (this.m_OnHitTestDelegate != null)
            {
                this.m_OnHitTestDelegate(a, b, c);
                return;
            }
        }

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
