/*
 * Transport-net vertex holding an integer ID, a map position, and separate lists of outgoing and
 * incoming edges that the constructor creates empty. CompareTo orders vertices by ID. Rectangle
 * reports a fixed square around the position for IHasRect. A vertex can be read from a binary
 * buffer as an ID followed by a coordinate.
 */
using System;
using System.Collections.Generic;
using SelneRio.CoordinateScale;

using SysaZa.Map.QuadTree;

namespace SelneRio.TransportNet
{
    public class CVertTransportNetLocal : IComparable, IHasRect
    {
        private int iID = -1;
        public int ID
        {
            get { return iID; }
            set { iID = value; }
        }

        private List<CEdgeTransportNetLocal> pListOutEdges;
        public List<CEdgeTransportNetLocal> ListOutEdges
        {
            get { return pListOutEdges; }
        }

        private List<CEdgeTransportNetLocal> pListInEdges;
        public List<CEdgeTransportNetLocal> ListInEdges
        {
            get { return pListInEdges; }
        }

        private CLocalCoordinate pPosition;
        public CLocalCoordinate Position
        {
            get { return pPosition; }
        }

        public bool bSelected = false;
        
        public CVertTransportNetLocal(int _iID, CLocalCoordinate _pPosition)
        {
            iID = _iID;
            // Stores the reference passed in, so later changes to that coordinate object also move
            // the vertex.
            pPosition = _pPosition;
            pListInEdges = new List<CEdgeTransportNetLocal>();
            pListOutEdges = new List<CEdgeTransportNetLocal>();
        }

        /// <summary>
        /// Half the side of the square that Rectangle reports: a vertex at (1000,2000) gives a 500
        /// by 500 rectangle with its corner at (750,1750).
        /// </summary>
        private const int halfSquareSize = 250;
        public System.Drawing.Rectangle Rectangle
        {
            get
            {
                return new System.Drawing.Rectangle(pPosition.X - halfSquareSize, pPosition.Y - halfSquareSize, halfSquareSize*2, halfSquareSize*2);
            }
        }

        #region IComparable Members

        /// <summary>
        /// Orders vertices by ID. A null or non-vertex argument makes this vertex compare as
        /// greater by returning 1, and a failed cast is caught instead of thrown.
        /// </summary>
        public int CompareTo(object _oCompare)
        {
            if (_oCompare == null) return 1;
            CVertTransportNetLocal pSecondElement = null;
            try
            {
                pSecondElement = (CVertTransportNetLocal)_oCompare;
            }
            catch
            {
                return 1;
            }
            
            if (pSecondElement == null) return 1;

            if (iID < pSecondElement.iID) return -1;
            if (iID > pSecondElement.iID) return 1;
            return 0;
        }

        #endregion

        /// <summary>
        /// Reads a 4-byte ID at the offset and the position from offset + 4; any exception while
        /// reading yields null instead of propagating.
        /// </summary>
        public static CVertTransportNetLocal GetFromBinary(byte[] _bBuffer, int _iOffset)
        {
            try
            {
                int iID = BitConverter.ToInt32(_bBuffer, _iOffset);
                CLocalCoordinate pPos = CLocalCoordinate.LoadFromBinary(_bBuffer, _iOffset + 4);
                return new CVertTransportNetLocal(iID, pPos);
            }
            catch
            {
                return null;
            }
        }
    }
}
