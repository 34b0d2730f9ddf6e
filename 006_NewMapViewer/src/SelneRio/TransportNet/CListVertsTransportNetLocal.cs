/*
 * Keeps transport-net vertices in a list sorted by ascending ID, so lookups by ID can use a binary
 * search that returns insertion positions. AddVert is the path each vertex takes into the list,
 * including those read by LoadFromBuffer; it keeps the order and rejects duplicate IDs. MaxID and
 * GetVertByID depend on that order. Position lookups ignore it and scan linearly, either within a
 * square tolerance or within a screen-scaled radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CListVertsTransportNetLocal
    {
        private List<CVertTransportNetLocal> pListVerts;
        public List<CVertTransportNetLocal> ListVerts
        {
            get { return pListVerts; }
        }

        public int Count
        {
            get
            {
                if (pListVerts == null) return 0;
                return pListVerts.Count;
            }
        }

        /// <summary>
        /// Relies on the ascending ID order kept by AddVert, so the last element has the largest
        /// ID; an empty list reports 0.
        /// </summary>
        public int MaxID
        {
            get
            {
                if (pListVerts == null) return 0;
                if (pListVerts.Count <= 0) return 0;
                return pListVerts[pListVerts.Count - 1].ID;
            }
        }

        public CListVertsTransportNetLocal()
        {
            pListVerts = new List<CVertTransportNetLocal>();
        }

        /// <summary>
        /// Inserts at the position from the binary search, so the list stays sorted by ID. The
        /// search returns the index after an equal ID, so both the element at iPos and the one
        /// before it are checked; a duplicate is rejected with DuplicateID and not inserted.
        /// </summary>
        public _e_OperationVertsError AddVert(CVertTransportNetLocal _pVert)
        {
            if (_pVert == null) return _e_OperationVertsError.VertexIsNull;
            if (pListVerts.Count <= 0)
            {
                pListVerts.Add(_pVert);
                return _e_OperationVertsError.Success;
            }
            
            //поиск места вершины по порядку
            int iPos = FindPositionVertex(_pVert.ID);
            if (iPos >= pListVerts.Count)
            {
                if (pListVerts[pListVerts.Count - 1].ID == _pVert.ID) return _e_OperationVertsError.DuplicateID;
                pListVerts.Add(_pVert);
            }
            else
            {
                if (pListVerts[iPos].ID == _pVert.ID) return _e_OperationVertsError.DuplicateID;
                if ((iPos > 0) && (pListVerts[iPos - 1].ID == _pVert.ID)) return _e_OperationVertsError.DuplicateID;
                pListVerts.Insert(iPos, _pVert);
            }
            
            return _e_OperationVertsError.Success;
        }

        private int FindPositionVertex(int _iID)
        {
            if (pListVerts.Count <= 0) return 0;
            return BynarySearchRecursive(_iID, 0, pListVerts.Count);
        }

        /// <summary>
        /// Searches the half-open range [begin, end) and returns an insertion index: begin when the
        /// first ID is not smaller, and end when the last ID is not larger, so an existing ID at
        /// the end yields the index after it. With IDs 1,3,5,7 and ID 4, the pivot (0+4+1)/2 = 2
        /// holds 5, so the search repeats on [0,2). There the last ID, 3, is not larger and index 2
        /// is returned.
        /// </summary>
        private int BynarySearchRecursive(int _iID, int _iBeginIndexCurList, int _iEndIndexCurList)
        {
            if (_iBeginIndexCurList > _iEndIndexCurList) return -1;
            
            if (_iEndIndexCurList == _iBeginIndexCurList) return _iBeginIndexCurList;

            if (pListVerts[_iBeginIndexCurList].ID >= _iID) return _iBeginIndexCurList;
            if (pListVerts[_iEndIndexCurList - 1].ID <= _iID) return _iEndIndexCurList;

            int iPivot = (_iEndIndexCurList + _iBeginIndexCurList + 1) / 2;
            if (iPivot <= 0) return 0;
            if (pListVerts[iPivot].ID == _iID) return iPivot;
            if (pListVerts[iPivot].ID < _iID)
            {
                return BynarySearchRecursive(_iID, iPivot + 1, _iEndIndexCurList);
            }
            return BynarySearchRecursive(_iID, _iBeginIndexCurList, iPivot);
        }

        /// <summary>
        /// The returned index may point at, after or just before the matching ID, so the neighbours
        /// on both sides are checked; an empty list returns null.
        /// </summary>
        public CVertTransportNetLocal GetVertByID(int _iIDVert)
        {
            int iPos = FindPositionVertex(_iIDVert);
            if (iPos < 0) return null;
            if (pListVerts.Count <= 0) return null;
            if (iPos >= pListVerts.Count)
            {
                if (pListVerts[pListVerts.Count - 1].ID == _iIDVert) return pListVerts[pListVerts.Count - 1];
                return null;
            }

            if (pListVerts[iPos].ID == _iIDVert) return pListVerts[iPos];
            if ((iPos > 0) && (pListVerts[iPos - 1].ID == _iIDVert)) return pListVerts[iPos - 1];

            if ((iPos < pListVerts.Count - 1) && (pListVerts[iPos + 1].ID == _iIDVert)) return pListVerts[iPos + 1];
            
            return null;
        }

        /// <summary>
        /// Linear scan in list order that matches the first vertex whose X and Y each differ by at
        /// most the tolerance, which is a square rather than a circle. With tolerance 3, a vertex
        /// at (10,10) matches the point (13,8); a negative tolerance is used by its absolute value.
        /// </summary>
        public CVertTransportNetLocal GetVertByPosition(CLocalCoordinate _pPosition, int _dAccuracy)
        {
            _dAccuracy = Math.Abs(_dAccuracy);
            for (int i = 0; i < pListVerts.Count; i++)
            {
                if (Math.Abs(_pPosition.Y - pListVerts[i].Position.Y) > _dAccuracy) continue;
                if (Math.Abs(_pPosition.X - pListVerts[i].Position.X) > _dAccuracy) continue;
                return pListVerts[i];
            }
            return null;
        }

        public void Clear()
        {
            pListVerts.Clear();
        }

        public _e_OperationVertsError DeleteVert(int _iID)
        {
            CVertTransportNetLocal pVert = GetVertByID(_iID);
            if (pVert == null) return _e_OperationVertsError.VertexNotFound;
            // Removal keeps the rest of the list in ID order.
            pListVerts.Remove(pVert);
            return _e_OperationVertsError.Success;
        }

        /// <summary>
        /// Scans from the end, so among vertices within range the one with the highest ID wins.
        /// </summary>
        public CVertTransportNetLocal GetVertByPosition(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords, int _iAccuracy)
        {
            // The screen tolerance is multiplied by ScaleLocal_Screen and rounded, so a tolerance
            // of 5 with a factor of 2 gives 10 local units.
            int iAccuracy = Convert.ToInt32((double)_iAccuracy * _pOperationAboveCoords.ScaleLocal_Screen);
            for (int i = pListVerts.Count - 1; i > -1; i--)
            {
                CLocalCoordinate pPositionNode = pListVerts[i].Position;
                // Differences are squared as long so they cannot overflow int. The root is rounded
                // to int and must be strictly below the tolerance, so a vertex 9.22 units away
                // matches a tolerance of 10 but one exactly 10 away does not.
                long YY = (long)_pPoint.X - (long)pPositionNode.X;
                YY *= YY;
                long XX = (long)_pPoint.Y - (long)pPositionNode.Y;
                XX *= XX; 
                if (Convert.ToInt32(Math.Sqrt(YY + XX)) < iAccuracy)
                {
                    return pListVerts[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Out-of-range indexes return null instead of throwing.
        /// </summary>
        public CVertTransportNetLocal this[int iIndex]
        {
            get
            {
                if (pListVerts == null) return null;
                if (iIndex < 0) return null;
                if (iIndex >= pListVerts.Count) return null;
                return pListVerts[iIndex];
            }
        }

        /// <summary>
        /// Reads a 4-byte count at the offset, then that many records at a fixed stride of 12
        /// bytes, each a 4-byte ID followed by coordinate data. Records go through AddVert, so the
        /// list ends sorted whatever their order in the buffer. Records that decode to null or
        /// repeat an ID are skipped without failing the load.
        /// </summary>
        public bool LoadFromBuffer(byte[] _pBuffer, int _iOffset)
        {
            if (pListVerts == null) pListVerts = new List<CVertTransportNetLocal>();
            pListVerts.Clear();
            
            try
            {
                // BitConverter reads the count in the machine's byte order.
                int iCountVertex = BitConverter.ToInt32(_pBuffer, _iOffset);
                int iOffset = _iOffset + 4;
                for (int i = 0; i < iCountVertex; i++)
                {
                    CVertTransportNetLocal pVertex = CVertTransportNetLocal.GetFromBinary(_pBuffer, iOffset);
                    iOffset += 12; //смещение = размер 1-й вершины
                    AddVert(pVertex);
                }
                return true;
            }
            catch
            { 
                // Any exception, such as a count that runs past the end of the buffer, leaves the
                // list empty and returns false.
                pListVerts.Clear();
                return false; 
            }
        }
    }
}
