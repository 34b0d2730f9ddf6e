/*
 * Declares a parameterless list-change callback and a sender-plus-ObjectEventArgs handler for
 * object events.
 */
namespace cyvadex.core.Events
{
    public delegate void EventHandlerListOnChange();
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}
