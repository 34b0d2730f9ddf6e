/*
 * Builds and reads the GetRouteObject request: route parameters plus a list of route points, each
 * identified by an object name. Each AddPointInRouteCommand call appends a point and rebuilds the
 * cached data part. MergeCommandToBuffer rebuilds the data once more and puts the base header in
 * front. ParseCommand reverses this layout: an 8-byte double, a 1-byte reorder flag, a 2-byte
 * point count at offset 9, then the points from offset 11.
 */
using System;
using System.Collections.Generic;


namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandGetRouteObject : CCommandAbstract
    {
        public _s_RouteParams RouteParams { get { return sRouteParams; } }
        public List<_s_RoutePointObject> RoutePoints { get { return lRoutePoints; } }
        # region vars
                _s_RouteParams sRouteParams;
                List<_s_RoutePointObject> lRoutePoints = new List<_s_RoutePointObject>();
        #endregion
        public CCommandGetRouteObject()
        {
            eCommandType = _e_TypeCommand.GetRouteObject;
            oDataBuffer = null;
        }
        public CCommandGetRouteObject(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }
        public CCommandGetRouteObject(_s_RouteParams InRouteParams)
        {
            eCommandType = _e_TypeCommand.GetRouteObject;
            sRouteParams = InRouteParams;
            RefreshBufferData(); 
        }
        /// <summary>
        /// Route points are structs, so the element is copied out, changed and written back;
        /// changing only the copy would leave the list as it was. An index at or past the end is
        /// ignored. The cached buffer is not rebuilt here; MergeCommandToBuffer rebuilds it when
        /// the packet is sent.
        /// </summary>
        public void SetErrorInPoint(int indexPoint, _e_TypeErrorRoutePoints eError)
        {
            if (indexPoint >= this.lRoutePoints.Count)
            {
                return;
            }
            _s_RoutePointObject routePoint = this.lRoutePoints[indexPoint];
            routePoint.Error = eError;
            this.lRoutePoints[indexPoint] = routePoint;
        }
        /// <summary>
        /// Copies another command by serializing it and parsing the result. The parse result is not
        /// returned or checked.
        /// </summary>
        public CCommandGetRouteObject(CCommandAbstract command)
        {
            ParseCommand(command.MergeCommandToBuffer());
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
            // The route parameters sit at fixed offsets: bytes 0 to 7 hold LengthDuration, and
            // byte 8 holds IsReorderPoints, where any non-zero byte means true.
            try
            {
                sRouteParams.LengthDuration = System.BitConverter.ToDouble(DataBuffer, 0);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetRouteLengthDuration; }
            try
            {
                sRouteParams.IsReorderPoints = System.Convert.ToBoolean(DataBuffer[8]);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetRouteIsReorderPoint; }

            Int16 NumPoints = 0;
            try
            {
                NumPoints = System.BitConverter.ToInt16(DataBuffer, 9);
            }
            catch { return _e_TypeErrorCommandParse.ErrorGetRouteNumPoints; }

            int shift = 11;
            // Clearing first makes a parse replace earlier points. If a point fails, the list
            // keeps only the points read before it.
            this.lRoutePoints.Clear();
            for (int i = 0; i < NumPoints; i++)
            {
                _s_RoutePointObject routePoint = new _s_RoutePointObject();
                try
                {
                    // Each point holds 1 error byte, then a 2-byte type field of which only the
                    // first byte is read, then a 2-byte name length, then that many name bytes in
                    // the system default encoding. For example, a point with a 5-byte name takes 1
                    // + 2 + 2 + 5 = 10 bytes.
                    routePoint.Error = (_e_TypeErrorRoutePoints)DataBuffer[shift];
                    shift++;                   
                    routePoint.TypeRoutePoint = DataBuffer[shift];
                    shift += 2;                   
                    routePoint.LengthNameObject = System.BitConverter.ToInt16(DataBuffer, shift);
                    shift += 2;
                    routePoint.NameObject = System.Text.Encoding.Default.GetString(DataBuffer, shift, routePoint.LengthNameObject);
                    shift += routePoint.LengthNameObject;
                    this.lRoutePoints.Add(routePoint);
                }
                catch { return _e_TypeErrorCommandParse.ErrorGetRoutePoints; }
            }

            return _e_TypeErrorCommandParse.Success;
        }
        /// <summary>
        /// Collects the Int16 point count and each point's serialized bytes in lenData, growing the
        /// array with Array.Resize once per point. It then writes the double, the flag and that
        /// block in that order. With no points the data part is 8 + 1 + 2 = 11 bytes.
        /// </summary>
        private byte[] RefreshBufferData()
        {
            eCommandType = _e_TypeCommand.GetRouteObject;
            byte[] arrIsReorderPoints = new byte[1];
            arrIsReorderPoints[0] = System.Convert.ToByte(this.sRouteParams.IsReorderPoints);
            byte[] arrLengthDuration = new byte[sizeof(double)];
            arrLengthDuration = System.BitConverter.GetBytes(sRouteParams.LengthDuration);
            byte[] lenData = System.BitConverter.GetBytes((Int16)this.lRoutePoints.Count);
            int indexOfPoint = lenData.Length;
            foreach (_s_RoutePointObject routePoint in this.lRoutePoints)
            {
                byte[] data = routePoint.ConvertToArray();
                Array.Resize(ref lenData, lenData.Length + data.Length);
                data.CopyTo(lenData, indexOfPoint);
                indexOfPoint += data.Length;
            };
            int iLenData = arrLengthDuration.Length + arrIsReorderPoints.Length + lenData.Length;
            
            iLengthDataBuffer = iLenData;
            
            byte[] DataBuffer = new byte[iLenData];

            arrLengthDuration.CopyTo(DataBuffer, 0);
            arrIsReorderPoints.CopyTo(DataBuffer, arrLengthDuration.Length);
            lenData.CopyTo(DataBuffer, arrLengthDuration.Length + arrIsReorderPoints.Length);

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
        public bool AddPointInRouteCommand(_s_RoutePointObject InPoint)
        {
            this.lRoutePoints.Add(InPoint);
            RefreshBufferData();
            return true;
        }
        public bool AddPointInRouteCommand(Byte InTypePoint, string InNameObject)
        {
            _s_RoutePointObject routePoint = new _s_RoutePointObject(InNameObject, InTypePoint);
            lRoutePoints.Add(routePoint);
            RefreshBufferData();
            return true;
        }
    }
}
