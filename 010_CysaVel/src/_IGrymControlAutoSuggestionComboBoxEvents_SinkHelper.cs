/*
 * Receives selection, key and edit events from the auto-suggestion combo box through its event
 * interface. Each event is forwarded, with its arguments unchanged, to the matching public
 * delegate field. Each callback checks only its own field, so handlers can be set independently
 * and any unset one is skipped.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IGrymControlAutoSuggestionComboBoxEvents_SinkHelper : _IGrymControlAutoSuggestionComboBoxEvents
    {
        public _IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler m_OnSelChangedDelegate;
        public _IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
        public _IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler m_OnEditChangedDelegate;
        public int m_dwCookie;

        public void OnSelChanged(object selection)
        {
            if (this.m_OnSelChangedDelegate != null)
            {
                this.m_OnSelChangedDelegate(selection);
            }
        }

        public void OnKeyDown(int keyCode, IStatusFeedback feedback)
        {
            if (this.m_OnKeyDownDelegate != null)
            {
                // The feedback object is passed straight through to the handler, and this class
                // does nothing else with it.
                this.m_OnKeyDownDelegate(keyCode, feedback);
            }
        }

        public void OnEditChanged()
        {
            if (this.m_OnEditChangedDelegate != null)
            {
                this.m_OnEditChangedDelegate();
            }
        }

        internal _IGrymControlAutoSuggestionComboBoxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnSelChangedDelegate = null;
            this.m_OnKeyDownDelegate = null;
            this.m_OnEditChangedDelegate = null;
        }
    }
}
