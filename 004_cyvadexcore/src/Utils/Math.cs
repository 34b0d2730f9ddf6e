namespace cyvadex.core.math
{
    /// <summary>
    /// Byte order of the packet length (big-endian), shared by the client and the server.
    /// </summary>
    public static class Math
    {
        public static byte[] IntToBytes(int _value)
        {
            return new[] { (byte)(_value >> 24), (byte)(_value >> 16), (byte)(_value >> 8), (byte)_value };
        }

        public static int BytesToInt(byte[] _buf, int _offset)
        {
            return (_buf[_offset] << 24) | (_buf[_offset + 1] << 16) | (_buf[_offset + 2] << 8) | _buf[_offset + 3];
        }
    }
}
