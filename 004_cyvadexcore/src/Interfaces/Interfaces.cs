using System;
using System.Linq;

using cyvadex.core.Enums;
using cyvadex.core.Data;
using System.Drawing;
using System.Threading.Tasks;

namespace cyvadex.core.Interfaces
{
    /// <summary>
    /// Every action overload takes a command object and a foreground flag. The callback variants
    /// hand the result over through delegate_JSON_ActionResult, and the out variants also return
    /// the parsed JsonCommandResult.
    /// </summary>
    public interface ICommander
    {
        // Выполнить на сервере команду описанную в JSON строке
        int action(BaseCommand _cmdVal, bool _bForeground);
        // Выполнить на сервере команду описанную в JSON строке
        int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes);
        // Выполнить на сервере команду описанную в JSON строке и распарсить JSON результата функцией делигатом
        int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback);
        // Выполнить на сервере команду описанную в JSON строке и распарсить JSON результата функцией делигатом
        int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes);

        // Получить информацию о подключенном сервере
        JavaServerInfo ServerInfo { get; }

        // Локальная схема
        String LocalSchema { get; set; }

        // Асинхронный вызов
        Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null);

    }

    /// <summary>
    /// Receives the result of a command as an untyped object; the handler must cast it.
    /// </summary>
    public delegate void delegate_JSON_ActionResult(Object _obj);

    public interface ILogger
    {
        // Сообщение отладки

        void MessageDebug(int _iDebugLevel, string sText);
        void MessageDebug(string sText);

        // Сообщения об ошибках
        void MessageWarning(string sText);
        void MessageInfo(string _sText);
        void MessageError(string _sText);
        /// <summary>
        /// from defaults to an empty string, so callers may leave it out.
        /// </summary>
        void MessageExceptionToRemoteServer(Exception ex, string from = "");
        void MessageException(EnumLogType _etType, Exception ex);

        void Message(EnumLogType _etType, String message);

        // отображение в строке статуса
        void SetLastAction(EnumLogType _etType, string _sText, Color _Color);
        void SetLastAction(EnumLogType _etType, string _sText);

        /// <summary>
        /// limit defaults to 10.
        /// </summary>
        void PrintStackTrace(int limit = 10);
    }


    public interface IReference
    {
        void Subscribe();
    }

    /// <summary>
    /// A reference list the server pushes (rentenix): asked for once with get-reference, then kept
    /// up to date from every object of its kind the commander receives.
    /// </summary>
    public interface ISubscribedReference : IReference
    {
        ReferenceType ReferenceType { get; }

        /// <summary>Reads an object of the list from JSON and stores it; false when it has no Id.</summary>
        bool TryAdd(string json, out object obj);

        void Remove(string id);

        void Clear();
    }

    /// <summary>
    /// A reference list read whole by a command of its own after login (rentenix).
    /// </summary>
    public interface ILoadedReference : IReference
    {
        void Load();
    }

    /// <summary>
    /// Raised by a commander when it connects or when the server drops its main session.
    /// </summary>
    public delegate void _EH_JSONCommanderConnected();

    public interface IRefreshObject
    {
        void _Refresh();
    }

    /// <summary>
    /// Values are stored under string keys and read back with Get&lt;T&gt;, so the caller picks the
    /// type.
    /// </summary>
    public interface IStorage
    {
        T Get<T>(string key);
        void Put<T>(string key, T value);
        void Clear();
    }
}
