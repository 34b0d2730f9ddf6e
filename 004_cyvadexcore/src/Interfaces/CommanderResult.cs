using System;
using System.Collections.Generic;
using cyvadex.core.Data;

namespace cyvadex.core.Interfaces
{
    /// <summary>
    /// Outcome of a command sent through the commander: the status code of the action (0 = done),
    /// the server's cmd-result and the object the callback received (the answer's objects, or the
    /// exception that stopped the action).
    /// </summary>
    public class CommanderResult
    {
        public JsonCommandResult JsonCommandResult { get; private set; }
        public int ResultStatusCode { get; private set; }
        public object Object { get; private set; }

        public CommanderResult(JsonCommandResult _jsonCommandResult, int _resultStatusCode, object _object)
        {
            JsonCommandResult = _jsonCommandResult;
            ResultStatusCode = _resultStatusCode;
            Object = _object;
        }

        public List<object> ObjectAsList
        {
            get { return Object as List<object>; }
        }

        public void ThrowInternalExceptionIfNeeded()
        {
            if (ResultStatusCode == 0) return;
            if (JsonCommandResult != null) throw new InternalException(-ResultStatusCode, JsonCommandResult);
            throw new InternalException((Object as Exception)?.Message ?? "") { Number = -ResultStatusCode };
        }
    }

    /// <summary>
    /// A view model of a reference object.
    /// </summary>
    public interface IModel
    {
    }
}
