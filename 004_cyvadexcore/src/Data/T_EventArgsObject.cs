/*
 * Event arguments with an update flag; nothing in this class sets the flag, so it reads false.
 */
using System;

namespace cyvadex.core.Data
{
    public class T_EventArgsObject : EventArgs
    {
        private bool isNeedUpdate = false;

        public bool IsNeedUpdate
        {
            get { return isNeedUpdate; }
        }
    }
}
