/*
 * Carries one untyped result object, which is null until it is set.
 */
namespace cyvadex.core.Data
{
    public class _ST_ProcessResult
    {
        public object obj = null;
    }
}
