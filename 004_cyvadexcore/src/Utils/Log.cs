using System;

namespace cyvadex.core.log
{
    /// <summary>
    /// Log of the network layer: debug lines up to the chosen level, errors always.
    /// </summary>
    public static class Log
    {
        public static int Level = 0;

        public static void debug(int _level, string _text)
        {
            if (_level <= Level) Console.WriteLine(_text);
        }

        public static void error(string _text)
        {
            Console.Error.WriteLine(_text);
        }
    }
}
