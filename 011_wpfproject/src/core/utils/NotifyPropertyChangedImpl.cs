/*
 * Base class that lets subclasses notify bindings of property changes through
 * INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;

namespace wpf_project.core.utils
{
    public class NotifyPropertyChangedImpl: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String name)
        {
            // Skips raising when no handler is subscribed, since the event is null then.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
