using System;

namespace rentenix.Service
{
    /// <summary>
    /// The server's clock: the offset taken from the server time received at login, applied to the
    /// local clock.
    /// </summary>
    public class AlleRixClock
    {
        private static readonly AlleRixClock _instance = new AlleRixClock();
        private TimeSpan _offset = TimeSpan.Zero;

        public static AlleRixClock Instance
        {
            get { return _instance; }
        }

        /// <summary>Setting it takes the difference between the server and this machine.</summary>
        public DateTime ServerDateTime
        {
            get { return DateTime.Now + _offset; }
            set { _offset = value - DateTime.Now; }
        }

        /// <summary>The server's time now.</summary>
        public DateTime DBDateTimeLast
        {
            get { return ServerDateTime; }
        }
    }
}
