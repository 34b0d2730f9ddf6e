/*
 * Holds one received UDP datagram together with the remote endpoint it came from.
 */
using System.Net;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    class CGetDataUdp
    {
        public byte[] buffer;
        public IPEndPoint IPAddrRemote;
        public CGetDataUdp(byte[] InBuffer, IPEndPoint InIPAddrRemote)
        {
            this.buffer = InBuffer;
            this.IPAddrRemote = InIPAddrRemote;
        }
    }
}
