/*
 * Builds and reads the GetRouteUniversal request, whose route points each carry either latitude
 * and longitude or only an address. It follows the same cycle as the object-route command. The add
 * methods append a point and rebuild the cached data part, MergeCommandToBuffer rebuilds it and
 * puts the base header in front, and ParseCommand reads a received packet back into sRouteParams
 * and lRoutePoints. ToString and DumpBuffer give readable listings of the fields and of the cached
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    class CCommandGetRouteUniversal : CCommandAbstract
    {
        public _s_RouteParams RouteParams { get { return sRouteParams; } }
        public List<_s_RoutePointUniversal> RoutePoints { get { return lRoutePoints; } }

        # region vars
        _s_RouteParams sRouteParams;
        List<_s_RoutePointUniversal> lRoutePoints = new List<_s_RoutePointUniversal>();
        #endregion
        public CCommandGetRouteUniversal()
        {
            eCommandType = _e_TypeCommand.GetRouteUniversal;
            oDataBuffer = null;
        }
        public CCommandGetRouteUniversal(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }
        public CCommandGetRouteUniversal(_s_RouteParams InRouteParams)
        {
            eCommandType = _e_TypeCommand.GetRouteUniversal;
            sRouteParams = InRouteParams;
            RefreshBufferData();
        }
        /// <summary>
        /// Copies another command by serializing it and parsing the result, without checking the
        /// parse result.
        /// </summary>
        public CCommandGetRouteUniversal(CCommandAbstract command)
        {
            ParseCommand(command.MergeCommandToBuffer());
        }
        /// <summary>
        /// Sets the two route parameters directly and starts with an empty point list. The data
        /// part built here is 11 bytes: the double, the flag and a zero count.
        /// </summary>
        public CCommandGetRouteUniversal(bool InIsReorderPoint,double InLengthDuration)
        {
            eCommandType = _e_TypeCommand.GetRouteUniversal;
            sRouteParams.IsReorderPoints = InIsReorderPoint;
            sRouteParams.LengthDuration = InLengthDuration;                        
            RefreshBufferData();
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
            // The data part starts the same way as for the object route: bytes 0 to 7 hold the
            // double, byte 8 the flag, bytes 9 and 10 the Int16 count, and the points begin at
            // offset 11.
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
            this.lRoutePoints.Clear();
            for (int i = 0; i < NumPoints; i++)
            {
                _s_RoutePointUniversal routePoint = new _s_RoutePointUniversal();
                try
                {
                    // The first byte of each point is the coordinate flag. Only when it is true do
                    // two doubles follow, so points vary in size. For example, a point with
                    // coordinates and a 4-byte address takes 1 + 1 + 16 + 2 + 2 + 4 = 26 bytes;
                    // without coordinates it takes 10.
                    routePoint.IsSetCoordinates = System.BitConverter.ToBoolean(DataBuffer, shift); ;
                    shift++;
                    routePoint.Error = (_e_TypeErrorRoutePoints)DataBuffer[shift];
                    shift++;
                    if (routePoint.IsSetCoordinates)
                    {
                        routePoint.Lat = System.BitConverter.ToDouble(DataBuffer, shift);
                        shift += 8;
                        routePoint.Lon = System.BitConverter.ToDouble(DataBuffer, shift);
                        shift += 8;
                    }
                    // The type is a 2-byte field, and only its first byte is read.
                    routePoint.TypeRoutePoint = DataBuffer[shift];
                    shift += 2;
                    routePoint.LengthAddress = System.BitConverter.ToInt16(DataBuffer, shift);
                    shift += 2;
                    // Address bytes are decoded with the system default encoding, so both ends
                    // need the same code page to read the text alike. If a point fails, the list
                    // keeps only the points parsed before it.
                    routePoint.Address = System.Text.Encoding.Default.GetString(DataBuffer, shift, routePoint.LengthAddress);
                    shift += routePoint.LengthAddress;
                    this.lRoutePoints.Add(routePoint);
                }
                catch { return _e_TypeErrorCommandParse.ErrorGetRoutePoints; }
            }

            return _e_TypeErrorCommandParse.Success;
        }

        /// <summary>
        /// Builds the data part the same way as for the object route. The Int16 count and each
        /// point's ConvertToArray bytes are gathered in lenData, and the double and the flag are
        /// placed before them. oDataBuffer and iLengthDataBuffer are updated to the result.
        /// </summary>
        private byte[] RefreshBufferData()
        {
            eCommandType = _e_TypeCommand.GetRouteUniversal;
            byte[] arrIsReorderPoints = new byte[1];
            arrIsReorderPoints[0] = System.Convert.ToByte(this.sRouteParams.IsReorderPoints);
            byte[] arrLengthDuration = new byte[sizeof(double)];
            arrLengthDuration = System.BitConverter.GetBytes(sRouteParams.LengthDuration);
            byte[] lenData = System.BitConverter.GetBytes((Int16)this.lRoutePoints.Count);
            int indexOfPoint = lenData.Length;
            foreach (_s_RoutePointUniversal routePoint in this.lRoutePoints)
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

        public bool AddPointInRouteCommand(_s_RoutePointUniversal InPoint)
        {
            lRoutePoints.Add(InPoint);
            RefreshBufferData();
            return true;
        }
        /// <summary>
        /// Sets the coordinate flag after construction, so this point's flag says the latitude and
        /// longitude are present.
        /// </summary>
        public bool AddPointInRouteCommand(double InLat, double InLon, Byte InTypePoint, string InCommentPoint)
        {
            _s_RoutePointUniversal routePoint = new _s_RoutePointUniversal(InLat, InLon, InTypePoint, InCommentPoint);
            routePoint.IsSetCoordinates = true;
            lRoutePoints.Add(routePoint);
            RefreshBufferData();
            return true;
        }

        /// <summary>
        /// Clears the coordinate flag, so this point is described only by its type and address.
        /// </summary>
        public bool AddPointInRouteCommand(Byte InTypePoint, string InAddress)
        {
            _s_RoutePointUniversal routePoint = new _s_RoutePointUniversal(InTypePoint, InAddress);
            routePoint.IsSetCoordinates = false;
            lRoutePoints.Add(routePoint);
            RefreshBufferData();
            return true;
        }

        /// <summary>
        /// Lists the route parameters and every point. Lat and Lon are printed for every point,
        /// including points whose coordinate flag is false. The address is printed under the label
        /// Comment.
        /// </summary>
        public override string ToString()
        {
            string info = "Type of Command = " + this.CommandType + "\n";
            info = info + "Length of DataBuffer = " + this.iLengthDataBuffer + "\n";
            info = info + "IsReorderPoint = " + this.sRouteParams.IsReorderPoints.ToString() + "\n";
            info = info + "Length or Duration = " + this.sRouteParams.LengthDuration + "\n";
            info = info + "Route Points Number = " + this.lRoutePoints.Count + "\n";
            info = info + "-------------------------------------------------\n";
            for (int i = 0; i < this.lRoutePoints.Count; i++)
            {
                info = info + "-------- Point № " + i + "------------\n";
                info = info + "   Lat = " + lRoutePoints[i].Lat + "\n";
                info = info + "   Lon = " + lRoutePoints[i].Lon + "\n";
                info = info + "   Type = " + lRoutePoints[i].TypeRoutePoint + "\n";
                info = info + "   LenComment = " + lRoutePoints[i].LengthAddress + "\n";
                info = info + "   Comment = " + lRoutePoints[i].Address + "\n";
            }
            return info;
        }
        /// <summary>
        /// Writes each byte of the cached data part in decimal followed by a space, and starts a
        /// new line after every 15 bytes. oDataBuffer must hold a byte array; the empty constructor
        /// leaves it null.
        /// </summary>
        public string DumpBuffer()
        {
            string info = "";
            byte[] byteBuffer = (byte[])this.oDataBuffer;
            int count = 0;
            for (int i = 0; i < byteBuffer.Length; i++)
            {
                string str = Convert.ToString(byteBuffer[i], 10);
                info = info + str + " ";
                count++;
                if (count == 15)
                {
                    info = info + "\n";
                    count = 0;
                }
            }
            return info;
        }
    }
}
