/*
 * Serves as the base for server commands. Each command declares a result type, whether
 * authentication is required (true by default) and a timeout of 30. Send passes the command
 * synchronously to Global.Commander and wraps the JSON result, the return value and the object
 * delivered to the callback in a CommanderResult. SendAsync hands the command to the commander's
 * async path. The extension method does the same work as Send through a commander supplied by the
 * caller.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using System.Threading.Tasks;

namespace cyvadex.core.Data
{
    public class BaseCommand : BaseObject
    {
        /// <summary>
        /// Тип возвращаемого результата
        /// </summary>
        public EnumCommandResultType ResultType { get; protected set; }

        /// <summary>
        /// Требуется ли авторизация на сервере
        /// </summary>
        public virtual bool AuthenticationRequired
        {
            get { return true; }
        }

        public virtual int TimeOut
        {
            get { return 30; }
        }

        public BaseCommand()
        {
        }

        /// <summary>
        /// BaseObject's date helpers in the static form the commands call (BaseCommand.datetime_to_string).
        /// </summary>
        protected new static string datetime_to_string(DateTime? _dt)
        {
            // A null date becomes a null string. Otherwise the 24-hour "yyyy-MM-dd HH:mm:ss" form
            // is used.
            return _dt.HasValue ? _dt.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
        }

        protected new static DateTime string_to_datetime(string _string)
        {
            DateTime stDateTime;
            // The current culture's format info is cloned before FullDateTimePattern is changed. A
            // parse failure returns DateTime.MinValue rather than throwing.
            var stDtfi = (System.Globalization.DateTimeFormatInfo) System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Clone();
            stDtfi.FullDateTimePattern = "yyyy-MM-dd";
            return DateTime.TryParse(_string, stDtfi, System.Globalization.DateTimeStyles.None, out stDateTime) ? stDateTime : DateTime.MinValue;
        }

        protected new static DateTime? string_to_datetime_nullable(string _string)
        {
            DateTime stDateTime;
            // This variant parses with the plain current culture and returns null on failure
            // instead of MinValue.
            return DateTime.TryParse(_string, out stDateTime) ? stDateTime : (DateTime?)null;
        }

        public BaseCommand(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Отправка синхронного запроса
        /// </summary>
        public CommanderResult Send(delegate_JSON_ActionResult callback = null)
        {
            object resObj = null;

            JsonCommandResult res;
            // Adding the lambda to callback combines the two delegates. A null callback leaves
            // only the lambda, which captures the object passed back so it can be placed in the
            // CommanderResult.
            var result = Global.Commander.action(this, true, callback + (o => resObj = o), out res);

            return new CommanderResult(res, result, resObj);
        }

        /// <summary>
        /// Отправка ассинхронного запроса
        /// </summary>
        public Task<CommanderResult> SendAsync(delegate_JSON_ActionResult callback = null)
        {
            return Global.Commander.AsyncAction(this, callback);
        }

    }

    /// <summary>
    /// Sending through a given commander rather than Global.Commander (rentenix keeps its own).
    /// </summary>
    public static class BaseCommandExtensions
    {
        public static CommanderResult Send(this BaseCommand _command, ICommander _commander, delegate_JSON_ActionResult callback = null)
        {
            object resObj = null;
            JsonCommandResult res;
            // Uses the same delegate combination as BaseCommand.Send. Only the commander that runs
            // the action differs.
            var result = _commander.action(_command, true, callback + (o => resObj = o), out res);
            return new CommanderResult(res, result, resObj);
        }
    }
}
