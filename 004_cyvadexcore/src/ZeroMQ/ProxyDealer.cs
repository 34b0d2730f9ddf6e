using System;
using System.Data;
using NetMQ;
using NetMQ.Sockets;

namespace cyvadex.core.ZeroMQ
{
    /// <summary>
    /// The client's ZeroMQ dealer to the server's router (its port comes in pc-ses-params); the
    /// phone lines ask the context of an incoming call through it. One request at a time.
    /// </summary>
    public class ProxyDealer : IDisposable
    {
        public static ProxyDealer Default { get; } = new ProxyDealer();

        private readonly object sync = new object();
        private DealerSocket socket;

        public ConnectionState ConnectionState { get; private set; } = ConnectionState.Closed;

        public void Connect(string _sAddress, int _iPort)
        {
            lock (sync)
            {
                Close();
                socket = new DealerSocket();
                socket.Connect(string.Format("tcp://{0}:{1}", _sAddress, _iPort));
                ConnectionState = ConnectionState.Open;
            }
        }

        /// <summary>
        /// Sends the request and waits for the answer; no answer in time throws TimeoutException.
        /// </summary>
        public string Request(string _sRequest, TimeSpan _tsTimeout)
        {
            lock (sync)
            {
                if (socket == null || ConnectionState != ConnectionState.Open)
                    throw new InvalidOperationException("There is no connection to the proxy");
                socket.SendFrame(_sRequest);
                string sAnswer;
                if (!socket.TryReceiveFrameString(_tsTimeout, out sAnswer))
                    throw new TimeoutException("The proxy did not answer in " + _tsTimeout);
                return sAnswer;
            }
        }

        public void Close()
        {
            lock (sync)
            {
                if (socket != null)
                {
                    socket.Dispose();
                    socket = null;
                }
                ConnectionState = ConnectionState.Closed;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
