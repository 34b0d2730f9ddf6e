/*
 * Holds completion-state flags for an edit; all default to false except IsModified, which starts
 * true.
 */
namespace cyvadex.core.Data
{
    public class StCompleted
    {
        public bool IsSave = false;
        public bool IsCompleted = false;
        public bool IsModified = true;
        public bool IsCorrect = false;
        public bool IsFirstTab = false;
        public bool IsAutoClose = false;
    }
}
