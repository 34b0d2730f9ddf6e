/*
 * Wraps a SentryEvent in a PCPostSentryEvent command, prints its serialized form to the console
 * and sends it through the global commander. A null event is ignored, and any failure is written
 * to the logger instead of being thrown.
 */
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using System;

namespace cyvadex.core.Helpers
{
    public static class PostSentryEventHelper
    {
        public static void Post(SentryEvent _sentryEvent)
        {
            if (_sentryEvent == null)
                return;

            try
            {
                JsonCommandResult jsonActionResult;
                var cmd = new PCPostSentryEvent 
                    {
                        Event = _sentryEvent
                    };
                Console.WriteLine(cmd.Serialize());
                var iResult = Global.Commander.action(cmd, false, out jsonActionResult);
                // A nonzero result becomes an InternalException with the negated code, so the
                // first catch logs its error text.
                if (iResult != 0)
                    throw new InternalException(-iResult, jsonActionResult);
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, "PostSentryEventHelper <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, "PostSentryEventHelper <" + ex.Message + ">");
            }
        }
    }
}
