/*
 * Builds and reads the SetImage reply, which carries the GetImage request it answers followed by
 * the raw image bytes. The data part is the complete serialized request, header included, followed
 * by the image. ParseCommand recovers the request, measures its serialized length, and wraps the
 * remaining bytes in a MemoryStream.
 */
using System.IO;
using CYVADEX;
namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandSetImage : CCommandAbstract
    {
        public MemoryStream StreamBufferImage { get { return streamBufferImage; } }
        public CCommandGetImage CommandRequest { get { return pCommandRequest; } }
        # region vars
        MemoryStream streamBufferImage;
        CCommandGetImage pCommandRequest;
        #endregion
        public CCommandSetImage()
        {
            eCommandType = _e_TypeCommand.SetImage;
            oDataBuffer = null;
            streamBufferImage = null;
            pCommandRequest = new CCommandGetImage();
        }
        public CCommandSetImage(byte[] Buffer)
        {
            ParseCommand(Buffer);
        }
        public CCommandSetImage(CCommandGetImage InCommandRequest, byte[] BufferImage)
        {
            this.pCommandRequest = InCommandRequest;
            this.streamBufferImage = new MemoryStream(BufferImage);
        }
        public override _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand)
        {
            if (BufferCommand == null)
            {
                return _e_TypeErrorCommandParse.EmptyPacket;
            }
        
            _e_TypeErrorCommandParse error = base.ParseCommand(BufferCommand);
            if (error != _e_TypeErrorCommandParse.Success) { return error; }
            byte[] DataBuffer = (byte[])oDataBuffer;
            int pos = 0;
            
            pCommandRequest = new CCommandGetImage();
             // The data part holds more than the request, so the request is parsed with the length
             // check turned off.
             _e_TypeErrorCommandParse errorPC = pCommandRequest.ParseCommand(DataBuffer,false);
             if (errorPC != _e_TypeErrorCommandParse.Success) { return errorPC; }

            // Re-serializing the parsed request gives its length, which is the offset where the
            // image starts. This relies on the request serializing to the same length it had in
            // the packet.
            byte[] CRequestBuffer = pCommandRequest.MergeCommandToBuffer();
            pos = CRequestBuffer.Length;
            int ImageLen = DataBuffer.Length - pos;
            // The stream covers DataBuffer from that offset to the end. If no image bytes follow
            // the request, the stream has zero length.
            streamBufferImage = new MemoryStream(DataBuffer, pos, ImageLen);
          
            return _e_TypeErrorCommandParse.Success;
        }
        public override byte[] MergeCommandToBuffer()
        {
            byte[] arrayDataBuffer = RefreshBufferData();
            this.iLengthDataBuffer = arrayDataBuffer.Length;
            byte[] HeadLine = GetHeadLine(this.iLengthDataBuffer);
            byte[] arCommandBuffer = new byte[HeadLine.Length + this.iLengthDataBuffer];
            HeadLine.CopyTo(arCommandBuffer, 0);
            arrayDataBuffer.CopyTo(arCommandBuffer, HeadLine.Length);
            return arCommandBuffer;
        }
        /// <summary>
        /// Needs pCommandRequest and streamBufferImage to be set, as the two-argument constructor
        /// and ParseCommand do; the empty constructor leaves the stream null.
        /// </summary>
        byte[] RefreshBufferData()
        {
            eCommandType = _e_TypeCommand.SetImage;
            byte[] binReq = pCommandRequest.MergeCommandToBuffer();
            byte[] streamBuf = streamBufferImage.ToArray();
            byte[] DataBuffer = new byte[binReq.Length + streamBuf.Length];
            binReq.CopyTo(DataBuffer, 0);
            streamBuf.CopyTo(DataBuffer,binReq.Length);
            return DataBuffer;
        }
    }
}
