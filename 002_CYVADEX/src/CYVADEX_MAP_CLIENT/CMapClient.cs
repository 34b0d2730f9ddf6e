/*
 * Sends packets over UDP to one server endpoint and reports results through events. SendData
 * starts an asynchronous send. OnSend completes it, starts one receive and raises _OnSend.
 * OnReceived completes that receive and raises _OnReceived with the datagram bytes. Each send that
 * completes without an exception starts exactly one receive.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    class CMapClient
    {
        public delegate void OnSendHandle(object sender, UdpClient Client);
        public delegate void OnReceivedHandle(object sender, byte[] buffer);

        public event OnSendHandle _OnSend;
        public event OnReceivedHandle _OnReceived;
        public UdpClient MapClient { get { return pMapClient; } }
        private UdpClient pMapClient;
        IPEndPoint RemotePoint;
        List<ArraySegment<byte>> BufferData = new List<ArraySegment<byte>>(1);
        public CMapClient(string IPAddrServer,int PortServer)
        {
            IPAddress addrIP = IPAddress.Parse(IPAddrServer);
            if (addrIP == null) { return; }
            BufferData.Add(new ArraySegment<byte>(new byte[100000]));
            this.pMapClient = new UdpClient(AddressFamily.InterNetwork);
            // The socket send and receive buffers are set to 8191 bytes.
            this.pMapClient.Client.SendBufferSize = 8191;
            this.pMapClient.Client.ReceiveBufferSize = 8191;
            this.RemotePoint = new IPEndPoint(addrIP, PortServer);
        }
        public bool SendData(byte[] bData)
        {
            this.pMapClient.BeginSend(bData, bData.Length, RemotePoint, new AsyncCallback(this.OnSend), this.pMapClient);
            return true;
        }
        private void OnSend(IAsyncResult res)
        {
            try
            {
                UdpClient u = (UdpClient)res.AsyncState;
                u.EndSend(res);
                // The receive is started before _OnSend is raised. If _OnSend has no subscriber,
                // the invocation throws, the exception is only logged, and the receive is already
                // pending.
                u.BeginReceive(new AsyncCallback(this.OnReceived), u);
                this._OnSend(this, u);
            }
            catch (System.Exception exc)
            {
                System.Console.WriteLine("CYVADEX.MAP.CMapClient::OnSend[" + exc.Message + "]");
            }
        }

        private void OnReceived(IAsyncResult res)
        {
            try
            {
                UdpClient socket = (UdpClient)res.AsyncState;
                // EndReceive overwrites this endpoint with the actual sender of the datagram.
                IPEndPoint IPEndPointRemote = new IPEndPoint(RemotePoint.Address, RemotePoint.Port);
                byte[] buffer = socket.EndReceive(res, ref IPEndPointRemote);
                CGetDataUdp getDataUdp = new CGetDataUdp(buffer, IPEndPointRemote);
                _OnReceived(this, buffer);
            }
            catch (SocketException socketException)
            {
                // On an aborted or reset connection the socket is closed and replaced with a new
                // one. No receive is started on it until the next send completes, and the
                // MapClient property then returns the new socket. Other exceptions, including a
                // missing _OnReceived subscriber, are swallowed.
                if (socketException.SocketErrorCode == SocketError.ConnectionAborted || socketException.SocketErrorCode == SocketError.ConnectionReset)
                {
                    this.pMapClient.Close();
                    this.pMapClient = new UdpClient(AddressFamily.InterNetwork);
                }
            }
            catch
            {
            }
        }
    }
}
