/*
 * Builds and reads the SetRoute reply, which carries a route's length and duration as two Int32
 * values. RefreshBufferData writes them at offsets 0 and 4 of an 8-byte data part, and
 * ParseCommand reads them back from the same offsets. ToString labels them in metres and seconds.
 */
using CYVADEX;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandSetRoute : CCommandAbstract
    {
        /// <summary>
        /// Negative values are stored as 0; for example, setting -5 stores 0. The constructor and
        /// ParseCommand assign the field directly and skip this clamp.
        /// </summary>
        public int LengthRoute
        {
            get { return iLengthRoute; }
            set
            {
                if (value < 0) { iLengthRoute = 0; }
                else
                {
                    iLengthRoute = value;
                }
            }
        }
        public int DurationRoute
        {
            get { return iDurationRoute; }
            set
            {
                if (value < 0) { iDurationRoute = 0; }
                else
                {
                    iDurationRoute = value;
                }
            }
        }
        # region vars
        int iLengthRoute;
        int iDurationRoute;
        #endregion
        public CCommandSetRoute()
        {
            eCommandType = _e_TypeCommand.SetRoute;
            oDataBuffer = null;
        }
        public CCommandSetRoute(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }
        /// <summary>
        /// Does not build the buffer; MergeCommandToBuffer builds it when the packet is needed.
        /// </summary>
        public CCommandSetRoute(int length, int duration)
        {
            eCommandType = _e_TypeCommand.SetRoute;
            this.iLengthRoute = length;
            this.iDurationRoute = duration;
        }
        public override _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand)
        {
            _e_TypeErrorCommandParse error = base.ParseCommand(BufferCommand);
            if (error != _e_TypeErrorCommandParse.Success) { return error; }
            byte[] DataBuffer = (byte[])oDataBuffer;
            try
            {
                // A data part shorter than 4 bytes fails here, and one shorter than 8 bytes fails
                // on the duration. In that second case iLengthRoute already holds the new value.
                iLengthRoute = System.BitConverter.ToInt32(DataBuffer, 0);
            }
            catch { return _e_TypeErrorCommandParse.ErrorSetRouteLengthRoute; }
            try
            {
                iDurationRoute = System.BitConverter.ToInt32(DataBuffer, 4);
            }
            catch { return _e_TypeErrorCommandParse.ErrorSetRouteDurationRoute; }
            return _e_TypeErrorCommandParse.Success;
        }
        /// <summary>
        /// Sets oDataBuffer but leaves iLengthDataBuffer to be set by MergeCommandToBuffer.
        /// </summary>
        public byte[] RefreshBufferData()
        {
            byte[] arrayLengthRoute = new byte[sizeof(int)];
            arrayLengthRoute = System.BitConverter.GetBytes(iLengthRoute);
            byte[] arrayDurationRoute = new byte[sizeof(int)];
            arrayDurationRoute = System.BitConverter.GetBytes(iDurationRoute);
            byte[] DataBuffer = new byte[arrayLengthRoute.Length + arrayDurationRoute.Length];            
            arrayLengthRoute.CopyTo(DataBuffer, 0);
            arrayDurationRoute.CopyTo(DataBuffer, arrayLengthRoute.Length);            
            oDataBuffer = DataBuffer;
            return DataBuffer;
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
        public override string ToString()
        {
            string info = "Length of Route = " + iLengthRoute + "m.\n";
            info = info + "Duration of Route = " + iDurationRoute + "s.\n";
            return info;
        }
    }
}
