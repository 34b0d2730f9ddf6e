/*
 * Builds and reads the route request payload that follows the 6-byte command header: an 8-byte
 * double for length or duration, one byte for the reorder flag, a 2-byte Int16 point count, and
 * then the points. The route parameters and point list are the source data: RefreshBufferData
 * re-encodes them into oDataBuffer after the building constructors, after each point addition and
 * again in MergeCommandToBuffer. ParseCommand goes the other way. It first lets the base class
 * check the header and copy the payload, then decodes fields from that payload at fixed offsets.
 */
using System;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandGetRoute : CCommandAbstract
    {
        private _s_RouteParams sRouteParams;
        /// <summary>
        /// Initialised here so the list exists even for commands built from a buffer, where
        /// ParseCommand clears and refills it.
        /// </summary>
        private List<_s_RoutePoint> lRoutePoints = new List<_s_RoutePoint>();

        public _s_RouteParams RouteParams
        {
            get { return sRouteParams; }
        }

        public List<_s_RoutePoint> RoutePoints
        {
            get { return lRoutePoints; }
        }

        public CCommandGetRoute()
        {
            eCommandType = _e_TypeCommand.GetRoute;
            oDataBuffer = null;
        }

        public CCommandGetRoute(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }

        public CCommandGetRoute(_s_RouteParams InRouteParams)
        {
            eCommandType = _e_TypeCommand.GetRoute;
            sRouteParams = InRouteParams;
            RefreshBufferData();
        }

        /// <summary>
        /// Copies another command by serialising it and reparsing the bytes. If that command's
        /// MergeCommandToBuffer returns null, parsing reports EmptyPacket and this command stays
        /// empty; the parse result is discarded.
        /// </summary>
        public CCommandGetRoute(CCommandAbstract command)
        {
            ParseCommand(command.MergeCommandToBuffer());
        }

        public CCommandGetRoute(bool InIsReorderPoint, double InLengthDuration)
        {
            eCommandType = _e_TypeCommand.GetRoute;
            sRouteParams.IsReorderPoints = InIsReorderPoint;
            sRouteParams.LengthDuration = InLengthDuration;
            RefreshBufferData();
        }

        /// <summary>
        /// Returns the first error met and leaves any fields decoded before it in place. A header
        /// with zero payload leaves oDataBuffer null, so reading the duration throws and the result
        /// is ErrorGetRouteLengthDuration.
        /// </summary>
        public override _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand)
        {
            _e_TypeErrorCommandParse err = base.ParseCommand(BufferCommand);
            if (err != _e_TypeErrorCommandParse.Success)
                return err;

            byte[] DataBuffer = (byte[])oDataBuffer;
            try
            {
                sRouteParams.LengthDuration = BitConverter.ToDouble(DataBuffer, 0);
            }
            catch
            {
                return _e_TypeErrorCommandParse.ErrorGetRouteLengthDuration;
            }

            try
            {
                sRouteParams.IsReorderPoints = Convert.ToBoolean(DataBuffer[8]);
            }
            catch
            {
                return _e_TypeErrorCommandParse.ErrorGetRouteIsReorderPoint;
            }

            short iNumPoints = 0;
            try
            {
                iNumPoints = BitConverter.ToInt16(DataBuffer, 9);
            }
            catch
            {
                return _e_TypeErrorCommandParse.ErrorGetRouteNumPoints;
            }

            // Points start at offset 11: 8 bytes of duration, 1 flag byte and 2 count bytes.
            int iPos = 9 + 2;
            lRoutePoints.Clear();

            // Reading a point consumes 21 bytes plus its comment: 1 error byte, 8 for latitude, 8
            // for longitude, 2 at the type byte and 2 for the comment length. A point with a
            // 5-byte comment therefore moves iPos by 26. A zero or negative count skips the loop.
            for (int i = 0; i < iNumPoints; i++)
            {
                _s_RoutePoint tmpPoint = new _s_RoutePoint();

                try
                {
                    tmpPoint.Error = (_e_TypeErrorRoutePoints)DataBuffer[iPos];
                    iPos = iPos + 1;

                    tmpPoint.Lat = BitConverter.ToDouble(DataBuffer, iPos);
                    iPos = iPos + 8;

                    tmpPoint.Lon = BitConverter.ToDouble(DataBuffer, iPos);
                    iPos = iPos + 8;

                    tmpPoint.TypeRoutePoint = DataBuffer[iPos];
                    iPos = iPos + 2;

                    tmpPoint.LengthComment = BitConverter.ToInt16(DataBuffer, iPos);
                    iPos = iPos + 2;

                    // Decodes the comment with Encoding.Default, so sender and receiver need the
                    // same default encoding for the text to come through unchanged.
                    tmpPoint.Comment = System.Text.Encoding.Default.GetString(DataBuffer, iPos, tmpPoint.LengthComment);
                    iPos = iPos + tmpPoint.LengthComment;

                    lRoutePoints.Add(tmpPoint);
                }
                catch
                {
                    // A truncated point stops parsing; points already added stay in lRoutePoints.
                    return _e_TypeErrorCommandParse.ErrorGetRoutePoints;
                }
            }
            return _e_TypeErrorCommandParse.Success;
        }

        /// <summary>
        /// Returns the new payload and also stores it in oDataBuffer and iLengthDataBuffer. With no
        /// points the payload is 11 bytes: duration, flag and a zero count.
        /// </summary>
        private byte[] RefreshBufferData()
        {
            eCommandType = _e_TypeCommand.GetRoute;

            byte[] IsReorder = new byte[1];
            IsReorder[0] = Convert.ToByte(sRouteParams.IsReorderPoints);

            byte[] Duration = BitConverter.GetBytes(sRouteParams.LengthDuration);

            // The count is cast to short, matching the Int16 that ParseCommand reads.
            byte[] NumPoints = BitConverter.GetBytes((short)lRoutePoints.Count);

            int iPos = NumPoints.Length;

            // NumPoints starts as the 2-byte count and is grown to hold each point's bytes after
            // it, so it ends as the count followed by all points.
            foreach (_s_RoutePoint point in lRoutePoints)
            {
                byte[] PointData = point.ConvertToArray();

                Array.Resize(ref NumPoints, NumPoints.Length + PointData.Length);
                PointData.CopyTo(NumPoints, iPos);
                iPos += PointData.Length;
            }

            int iLengthBuffer = IsReorder.Length + Duration.Length + NumPoints.Length;
            iLengthDataBuffer = iLengthBuffer;
            byte[] BufferData = new byte[iLengthBuffer];

            // The field order here (duration, then flag, then count and points) must match the
            // offsets ParseCommand reads.
            Duration.CopyTo(BufferData, 0);
            IsReorder.CopyTo(BufferData, Duration.Length);
            NumPoints.CopyTo(BufferData, IsReorder.Length + Duration.Length);

            oDataBuffer = BufferData;
            return BufferData;
        }

        /// <summary>
        /// Re-encodes from the route parameters and points each time, so a payload received in a
        /// buffer is replaced by its re-encoded form. The result is the header from GetHeadLine
        /// followed by that payload.
        /// </summary>
        public override byte[] MergeCommandToBuffer()
        {
            byte[] BufferData = RefreshBufferData();
            iLengthDataBuffer = BufferData.Length;
            byte[] HeadLine = GetHeadLine(iLengthDataBuffer);

            byte[] BufferGetRoute = new byte[HeadLine.Length + iLengthDataBuffer];
            HeadLine.CopyTo(BufferGetRoute, 0);
            BufferData.CopyTo(BufferGetRoute, HeadLine.Length);
            return BufferGetRoute;
        }

        /// <summary>
        /// Re-encodes the payload after the addition so that oDataBuffer and LengthDataBuffer
        /// include the new point; returns true in every case.
        /// </summary>
        public bool AddPointInRouteCommand(_s_RoutePoint InPoint)
        {
            lRoutePoints.Add(InPoint);
            RefreshBufferData();
            return true;
        }

        public bool AddPointInRouteCommand(double InLat, double InLon, byte InTypePoint, string InCommentPoint)
        {
            _s_RoutePoint NewRoutePoint = new _s_RoutePoint(InLat, InLon, InTypePoint, InCommentPoint);
            lRoutePoints.Add(NewRoutePoint);
            RefreshBufferData();
            return true;
        }

        public override string ToString()
        {
            string sInfo = "Type of Command = " + CommandType + "\n";
            sInfo += "Length of DataBuffer = " + iLengthDataBuffer + "\n";
            sInfo += "IsReorderPoint = " + sRouteParams.IsReorderPoints.ToString() + "\n";
            sInfo += "Length or Duration = " + sRouteParams.LengthDuration + "\n";
            sInfo += "Route Points Number = " + lRoutePoints.Count + "\n";
            sInfo += "-------------------------------------------------\n";

            for (int i = 0; i < lRoutePoints.Count; i++)
            {
                sInfo += "-------- Point № " + i + "------------\n";
                sInfo += "   Lat = " + lRoutePoints[i].Lat + "\n";
                sInfo += "   Lon = " + lRoutePoints[i].Lon + "\n";
                sInfo += "   Type = " + lRoutePoints[i].TypeRoutePoint + "\n";
                sInfo += "   LenComment = " + lRoutePoints[i].LengthComment + "\n";
                sInfo += "   Comment = " + lRoutePoints[i].Comment + "\n";
            }
            return sInfo;
        }

        /// <summary>
        /// Lists the payload bytes in decimal and starts a new line after every 15 bytes.
        /// oDataBuffer must be set; if it is null, the foreach throws.
        /// </summary>
        public string DumpBuffer()
        {
            string sInfo = "";
            byte[] DataBuffer = (byte[])oDataBuffer;
            int i = 0;
            foreach (byte b in DataBuffer)
            {
                string TmpInfo = Convert.ToString(b, 10);
                sInfo = sInfo + TmpInfo + " ";
                i++;

                if (i == 15)
                {
                    sInfo = sInfo + "\n";
                    i = 0;
                }
            }
            return sInfo;
        }
    }
}
