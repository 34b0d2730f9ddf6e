/*
 * Receives combo-box events through the _IGrymControlComboBoxEvents interface and forwards each
 * one to whichever delegate is stored in the matching public field. Code outside the class fills
 * those fields and reads or sets m_dwCookie; the class itself only initialises them. An event
 * whose delegate is null is dropped silently, with no exception and no default action.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None means COM clients see only the implemented event interface, not a
    /// generated class interface, and FHidden keeps the type out of type-library browsing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGrymControlComboBoxEvents_SinkHelper : _IGrymControlComboBoxEvents
    {
        public int m_dwCookie;
        public _IGrymControlComboBoxEvents_OnEditChangedEventHandler m_OnEditChangedDelegate;
        public _IGrymControlComboBoxEvents_OnSelChangedEventHandler m_OnSelChangedDelegate;
        public _IGrymControlComboBoxEvents_OnDropDownEventHandler m_OnDropDownDelegate;
        public _IGrymControlComboBoxEvents_OnCloseUpEventHandler m_OnCloseUpDelegate;
        public _IGrymControlComboBoxEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

        public void OnEditChanged()
        {
            if (this.m_OnEditChangedDelegate != null)
            {
                this.m_OnEditChangedDelegate();
                return;
            }
        }

        public void OnSelChanged()
        {
            if (this.m_OnSelChangedDelegate != null)
            {
                this.m_OnSelChangedDelegate();
                return;
            }
        }

        public void OnDropDown()
        {
            if (this.m_OnDropDownDelegate != null)
            {
                this.m_OnDropDownDelegate();
                return;
            }
        }

        public void OnCloseUp()
        {
            if (this.m_OnCloseUpDelegate != null)
            {
                this.m_OnCloseUpDelegate();
                return;
            }
        }

        /// <summary>
        /// Passes keyCode and the feedback object through unchanged, so the handler sees exactly
        /// what the caller sent.
        /// </summary>
        public void OnKeyDown(int keyCode, IStatusFeedback feedback)
        {
            if (this.m_OnKeyDownDelegate != null)
            {
                this.m_OnKeyDownDelegate(keyCode, feedback);
                return;
            }
        }

        internal _IGrymControlComboBoxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnEditChangedDelegate = null;
            this.m_OnSelChangedDelegate = null;
            this.m_OnDropDownDelegate = null;
            this.m_OnCloseUpDelegate = null;
            this.m_OnKeyDownDelegate = null;
        }
    }
}
