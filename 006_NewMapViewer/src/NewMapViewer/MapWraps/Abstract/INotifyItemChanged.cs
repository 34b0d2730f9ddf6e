/*
 * Lets a map item raise a parameterless ItemChanged event when it changes.
 */
using System;

namespace NewMapViewer.MapWraps.Abstract
{
    public interface INotifyItemChanged
    {
        event Action ItemChanged;
    }
}
