using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using cyvadex.net;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace Tests.Core
{
    public class NetTests
    {
        static byte[] ReadExactly(Stream s, int n)
        {
            var buf = new byte[n];
            for (int pos = 0, r; pos < n; pos += r)
                if ((r = s.Read(buf, pos, n - pos)) <= 0) throw new EndOfStreamException();
            return buf;
        }

        [Fact]
        public void RequestAndCompressedAnswerRoundTripOverLoopback()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpClient();
            client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            var server = listener.AcceptTcpClient();
            var net = new Net(new TcpSocket(client));
            try
            {
                string request = "{\"pc-get-salt\":{\"user-name\":\"ivanov\",\"_CID_\":1}}";
                string answer = "{\"user-name-salt\":{\"salt\":\"" + new string('a', 300) + "\",\"_CID_\":1}}";
                var serverSide = Task.Run(() =>
                {
                    var s = server.GetStream();
                    byte[] h = ReadExactly(s, 7);
                    Assert.Equal((byte)PacketType.Request, h[0]);
                    Assert.Equal((byte)PacketDataType.Text, h[1]);
                    string got = Encoding.UTF8.GetString(ReadExactly(s, (h[3] << 24) | (h[4] << 16) | (h[5] << 8) | h[6]));

                    var ms = new MemoryStream();
                    using (var z = new DeflaterOutputStream(ms)) { var a = Encoding.UTF8.GetBytes(answer); z.Write(a, 0, a.Length); }
                    byte[] body = ms.ToArray();
                    int n = body.Length;
                    s.Write(new byte[] { (byte)PacketType.Answer, (byte)PacketDataType.Compress, h[2], (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }, 0, 7);
                    s.Write(body, 0, n);
                    return got;
                });

                Packet p = net.sendAndWaitAnswer(PacketDataType.Text, request, 10000);

                Assert.True(serverSide.Wait(10000));
                Assert.Equal(request, serverSide.Result);
                Assert.NotNull(p);
                Assert.Equal(PacketType.Answer, p.header.type);
                Assert.Equal(answer, p.getAsString());
            }
            finally
            {
                net.socketClose();
                server.Close();
                listener.Stop();
            }
        }

        /// <summary>A link that brings one packet header and then closes; it notes the largest buffer it is asked to read into.</summary>
        class HeaderThenClosedSocket : ISocket
        {
            public byte[] Header;
            public int LargestBuffer;
            public readonly ManualResetEventSlim ReadAfterClose = new ManualResetEventSlim(false);
            public void close() { }
            public int available() { return 0; }
            public bool isClosed() { return false; }
            public bool isBound() { return true; }
            public void flushOutput() { }
            public void setSoTimeout(int _timeout) { }
            public int read(byte[] _buf, int _offset, int _size)
            {
                LargestBuffer = System.Math.Max(LargestBuffer, _buf.Length);
                if (Header == null) { ReadAfterClose.Set(); return 0; }
                System.Array.Copy(Header, 0, _buf, _offset, Header.Length);
                Header = null;
                return 7;
            }
            public void write(byte[] _buf, int _offset, int _size) { }
        }

        [Fact]
        public void HeaderAnnouncingAPayloadThatNeverComesTakesNoBufferOfThatSize()
        {
            int n = 64 * 1024 * 1024;
            var socket = new HeaderThenClosedSocket { Header = new byte[] { (byte)PacketType.Answer, (byte)PacketDataType.Text, 1, (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n } };
            var net = new Net(socket);
            try
            {
                Assert.True(socket.ReadAfterClose.Wait(10000));
                Assert.True(socket.LargestBuffer < n, "the reader took a buffer of " + socket.LargestBuffer + " bytes for a payload of which none came");
            }
            finally
            {
                net.socketClose();
            }
        }

        /// <summary>A slow link: it answers each request with <see cref="Answer"/>, one byte a read.</summary>
        class SlowSocket : ISocket
        {
            readonly Queue<byte> inbound = new Queue<byte>();
            public byte[] Answer;
            public void close() { }
            public int available() { lock (inbound) return inbound.Count; }
            public bool isClosed() { return false; }
            public bool isBound() { return true; }
            public void flushOutput() { }
            public void setSoTimeout(int _timeout) { }
            public int read(byte[] _buf, int _offset, int _size)
            {
                lock (inbound)
                {
                    if (inbound.Count == 0 && !Monitor.Wait(inbound, 100)) return 0;
                    _buf[_offset] = inbound.Dequeue();
                    return 1;
                }
            }
            public void write(byte[] _buf, int _offset, int _size)
            {
                if (_buf[_offset] != (byte)PacketType.Request) return;
                int n = Answer.Length;
                lock (inbound)
                {
                    foreach (byte b in new byte[] { (byte)PacketType.Answer, (byte)PacketDataType.Text, _buf[_offset + 2], (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }.Concat(Answer))
                        inbound.Enqueue(b);
                    Monitor.PulseAll(inbound);
                }
            }
        }

        [Fact]
        public void AnswerArrivingInMoreReadsThanTheTimeOutsTensOfMsecIsReadWhole()
        {
            string answer = "{\"user-name-salt\":{\"salt\":\"" + new string('a', 80) + "\",\"_CID_\":1}}";
            var net = new Net(new SlowSocket { Answer = Encoding.UTF8.GetBytes(answer) });
            // 500 msec, so the answer's 100-odd one-byte reads (10 msec apart, data never stalling) outnumber 500/10
            typeof(Net).GetField("timeOutForRead_msec", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(net, 500);
            try
            {
                Packet p = net.sendAndWaitAnswer(PacketDataType.Text, "{\"pc-get-salt\":{\"user-name\":\"ivanov\",\"_CID_\":1}}", 10000);

                Assert.NotNull(p);
                Assert.Equal(answer, p.getAsString());
            }
            finally
            {
                net.socketClose();
            }
        }
    }
}
