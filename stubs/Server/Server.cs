// Stands in for the dispatch server (which commands drivers' devices and is not rebuilt): the TCP
// side. Packets use 007's framing (cyvadex.net NetPacketHeader/Packet over TcpSocket). The session
// reads by itself instead of through cyvadex.net.Net, because Net answers every incoming request at
// once with an empty answer of the same id (the client's acknowledgement of a push), and the
// client would take that for the server's answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using cyvadex.net;

namespace TelteRioServer
{
    public class Server
    {
        private readonly Dispatcher dispatcher;
        private readonly List<Session> sessions = new List<Session>();
        private TcpListener listener;

        public Server(Dispatcher _dispatcher)
        {
            dispatcher = _dispatcher;
        }

        /// <summary>Listens on 127.0.0.1:_port (0: any free port); returns the port.</summary>
        public int Start(int _port)
        {
            listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
            lock (sessions) foreach (var s in sessions) s.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var session = new Session(this, listener.AcceptTcpClient());
                    lock (sessions) sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void PushToAll(string _text)
        {
            Session[] all;
            lock (sessions) all = sessions.ToArray();
            foreach (var s in all) s.Push(_text);
        }

        internal void Closed(Session _s)
        {
            lock (sessions) sessions.Remove(_s);
        }

        internal class Session
        {
            private readonly Server server;
            private readonly TcpClient tcp;
            private readonly TcpSocket socket;
            private readonly object writeLock = new object();
            private byte pushId;
            public readonly SessionState State = new SessionState();

            public Session(Server _server, TcpClient _tcp)
            {
                server = _server;
                tcp = _tcp;
                socket = new TcpSocket(_tcp);
            }

            public void Run()
            {
                try
                {
                    Packet p;
                    while ((p = Read()) != null)
                    {
                        if (p.header.type == PacketType.PingRequest)
                            Write(new Packet(new NetPacketHeader(PacketType.PingAnswer, PacketDataType.Text, p.header.id, 0), null));
                        else if (p.header.type == PacketType.Request)
                        {
                            string answer = server.dispatcher.Handle(State, p.data == null ? "" : Encoding.UTF8.GetString(p.data), out string[] pushes);
                            if (State.Binary != null)
                                Write(new Packet(new NetPacketHeader(PacketType.Answer, PacketDataType.Text, p.header.id, State.Binary.Length), State.Binary));
                            else if (State.Async)
                                Push(answer); // the client takes an asynchronous request's answer from what the server sends it
                            else
                                Send(PacketType.Answer, p.header.id, answer);
                            State.Binary = null;
                            foreach (string push in pushes) server.PushToAll(push);
                        }
                        // Answers are the client's acknowledgements of pushes: nothing to do.
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("session: " + e.Message);
                }
                Close();
                server.Closed(this);
            }

            public void Push(string _text)
            {
                byte id;
                lock (writeLock)
                {
                    if (++pushId == 0 || pushId == 255) pushId = 1;
                    id = pushId;
                }
                try { Send(PacketType.Request, id, _text); }
                catch (Exception e) { Console.WriteLine("push: " + e.Message); }
            }

            public void Close()
            {
                tcp.Close();
            }

            private void Send(PacketType _type, byte _id, string _text)
            {
                byte[] b = Encoding.UTF8.GetBytes(_text);
                Write(new Packet(new NetPacketHeader(_type, PacketDataType.Text, _id, b.Length), b));
            }

            private void Write(Packet _p)
            {
                byte[] v = _p.getBytes();
                lock (writeLock) socket.write(v, 0, v.Length);
            }

            private Packet Read()
            {
                byte[] h = ReadBytes(NetPacketHeader.headerSize_bytes);
                if (h == null) return null;
                NetPacketHeader header = NetPacketHeader.parse(h);
                byte[] data = ReadBytes(header.size);
                if (data == null) return null;
                if ((header.dataType & PacketDataType.Compress) != 0)
                {
                    var ms = new MemoryStream();
                    using (var z = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(new MemoryStream(data)))
                        z.CopyTo(ms);
                    data = ms.ToArray();
                }
                return new Packet(header, data);
            }

            private byte[] ReadBytes(int _n)
            {
                var buf = new byte[_n];
                int pos = 0;
                while (pos < _n)
                {
                    int t = socket.read(buf, pos, _n - pos);
                    if (t <= 0) return null;
                    pos += t;
                }
                return buf;
            }
        }
    }

    /// <summary>What the server knows about one connection: its salt and its logged-in user.</summary>
    public class SessionState
    {
        public string Salt = "";
        public Newtonsoft.Json.Linq.JObject User;
        public string OfficeId = "";
        /// <summary>A binary answer (a part of a map file) sent in place of the JSON one.</summary>
        public byte[] Binary;
        /// <summary>The request being answered was sent "_ASYNC_": its answer goes as a push.</summary>
        public bool Async;
    }
}
