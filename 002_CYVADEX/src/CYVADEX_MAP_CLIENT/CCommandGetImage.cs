
/*
 * Builds and reads the GetImage request, which asks for a map image of the area between a
 * north-west and a south-east corner point, at a given pixel size, ratio and font size. The fields
 * are set either by the six-argument constructor or by ParseCommand from a received packet.
 * MergeCommandToBuffer serializes the fields through RefreshBufferData and puts the base-class
 * header in front. The data part holds the NW point, then the SE point, then four Int32 values in
 * BitConverter's machine byte order: width, height, ratio and font size.
 */
namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandGetImage : CCommandAbstract
    {
        public MAPPoint NorthWestPointMapImage { get { return mpNorthWestPointMapImage; } }
        public MAPPoint SouthEastPointMapImage { get { return mpSouthEastPointMapImage; } }
        public int PixWidth { get { return iPixWidth; } }
        public int PixHeight { get { return iPixHeight; } }
        public int Ratio { get { return iRatio; } }
        public int FontSize { get { return iFontSize; } }

        # region vars
        /// <summary>
        /// Width and height start at 1 and font size at 10, so a command made with the empty
        /// constructor keeps these non-zero values until parsing overwrites them.
        /// </summary>
        int iPixWidth = 1, iPixHeight = 1;
        MAPPoint mpNorthWestPointMapImage;
        public MAPPoint mpSouthEastPointMapImage;
        int iRatio;
        int iFontSize = 10;
        #endregion
        public CCommandGetImage()
        {
            eCommandType = _e_TypeCommand.GetImage;
            oDataBuffer = null;
        }
        public CCommandGetImage(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }
        public CCommandGetImage(MAPPoint InNorthWestPointMapImage, MAPPoint InSouthEastPointMapImage, int InPixWidth, int InPixHeight, int InRatio, int InFontSize)
        {
            eCommandType = _e_TypeCommand.GetImage;
            mpNorthWestPointMapImage = InNorthWestPointMapImage;
            mpSouthEastPointMapImage = InSouthEastPointMapImage;
            this.iPixWidth = InPixWidth;
            this.iPixHeight = InPixHeight;
            this.iRatio = InRatio;     
            this.iFontSize = InFontSize;
            RefreshBufferData();
        }
       /// <summary>
       /// Rebuilds the data part from the current fields, caches it in oDataBuffer and its length
       /// in iLengthDataBuffer, and returns it. If each point encodes to the 16 bytes that
       /// ParseCommand steps over, the result is 16 + 16 + 4 * 4 = 48 bytes.
       /// </summary>
       private byte[] RefreshBufferData()
        {
            eCommandType = _e_TypeCommand.GetImage;
            byte[] arrMapPointNW = mpNorthWestPointMapImage.ConvertToArray();
            byte[] arrMapPointSE = mpSouthEastPointMapImage.ConvertToArray();
            byte[] pixw = System.BitConverter.GetBytes(iPixWidth);
            byte[] pixh = System.BitConverter.GetBytes(iPixHeight);
            byte[] ratio = System.BitConverter.GetBytes(iRatio);
            byte[] fontsize = System.BitConverter.GetBytes(iFontSize);
            int iLenData = arrMapPointNW.Length + arrMapPointSE.Length + pixw.Length + pixh.Length + ratio.Length + fontsize.Length;
            byte[] DataBuffer = new byte[iLenData];
            // iShift advances by each piece's length, so the pieces sit back to back in the same
            // order ParseCommand reads them.
            int iShift = 0;
            arrMapPointNW.CopyTo(DataBuffer, iShift);
            iShift += arrMapPointNW.Length;
            arrMapPointSE.CopyTo(DataBuffer, iShift);
            iShift += arrMapPointSE.Length;
            pixw.CopyTo(DataBuffer, iShift);
            iShift += pixw.Length;
            pixh.CopyTo(DataBuffer, iShift);
            iShift += pixh.Length;
            ratio.CopyTo(DataBuffer, iShift);
            iShift += ratio.Length;
            fontsize.CopyTo(DataBuffer, iShift);
            iLengthDataBuffer = iLenData;
            oDataBuffer = DataBuffer;
            return DataBuffer;
        }
        /// <summary>
        /// Checks the buffer length by default. CCommandSetImage calls the two-argument form with
        /// false because its data part carries image bytes after this request.
        /// </summary>
        public override _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand)
        {
            return ParseCommand(BufferCommand, true);
        }
        public override _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand,bool IsCheckLengthBuffer)
        {
            if (BufferCommand == null)
            {
                return _e_TypeErrorCommandParse.EmptyPacket;
            }

            // The base parse handles the header, and the data part is then read from oDataBuffer
            // starting at offset 0.
            _e_TypeErrorCommandParse error = base.ParseCommand(BufferCommand, IsCheckLengthBuffer);
            if (error != _e_TypeErrorCommandParse.Success) { return error; }
            byte[] DataBuffer = (byte[])oDataBuffer;
            int pos = 0;
            try
            {
                mpNorthWestPointMapImage = new MAPPoint(DataBuffer, pos);
            }
            catch (System.Exception e) { return _e_TypeErrorCommandParse.ErrorGetImageNWPoint; }
            // Each corner point is taken to occupy 16 bytes of the data part.
            pos = pos + 16;
            try
            {
                mpSouthEastPointMapImage = new MAPPoint(DataBuffer, pos);
            }
            catch (System.Exception e) { return _e_TypeErrorCommandParse.ErrorGetImageSEPoint; }
            pos = pos + 16;
            try
            {
                // Each field has its own try block, so the returned error names the first field
                // that could not be read, for example a buffer too short to hold the width. Fields
                // read before the failure keep their new values.
                iPixWidth = System.BitConverter.ToInt32(DataBuffer, pos);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetImagePixWidth; }
            pos += 4;

            try
            {
                iPixHeight = System.BitConverter.ToInt32(DataBuffer, pos);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetImagePixHeight; }
            pos += 4;
            try
            {
                iRatio = System.BitConverter.ToInt32(DataBuffer, pos);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetImageRatio; }
            pos += 4;
            try
            {
                iFontSize = System.BitConverter.ToInt32(DataBuffer, pos);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetImageFontSize;}
            
            // Any bytes after the font size are ignored.
            return _e_TypeErrorCommandParse.Success;
        }
        /// <summary>
        /// Always re-serializes from the fields, so changes made after construction or parsing are
        /// included. The packet is the header for the data length, followed by the data.
        /// </summary>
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
    }
}
