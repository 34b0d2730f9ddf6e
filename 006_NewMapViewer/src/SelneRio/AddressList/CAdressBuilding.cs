/*
 * Represents one house address on a street: a trimmed building label, a numeric ID, an optional
 * linked map building object, the owning street and the organisation branches located there.
 * GetBytes and LoadFromBuffer write and read the same three-field record. LoadFromBuffer resolves
 * the linked map object by ID and registers the new address back on it. CompareTo orders addresses
 * by ID alone, which is what the street's binary-search insertion relies on. Dispose cascades to
 * the linked map object and the branches.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SelneRio.ConvertLibrary;

namespace SelneRio.AddressList
{
    public class CAdressBuilding : IComparable, IDisposable
    {
        private string sBuilding;
        private ObjectImplementation.CBuildingObject pBuilding;
        private CAdressStreet pStreetParent;
        private int iID = -1;
        public int iIDFromBase=-1;
        /// <summary>
        /// True when the label is null; the constructor turns null, empty and whitespace-only input
        /// into null. The setter stores values untrimmed, so an empty string set through
        /// BuildingName does not count as empty.
        /// </summary>
        public bool IsEmpty
        {
            get 
            {
                if (sBuilding == null)
                {
                    return true;
                }
                return false;
            }
        }
        public ObjectImplementation.CBuildingObject Building
        {
            get
            {
                return pBuilding;
            }
            set
            {
                pBuilding = value;
            }
        }
        public string BuildingName
        {
            get
            {
                return sBuilding;
            }
            set
            {
                sBuilding = value;
            }
        }
        public CAdressStreet StreetParent
        {
            get
            {
                return pStreetParent;
            }
        }
        /// <summary>
        /// This property and the ones below read the parent street, so they require it to be
        /// non-null, and Dispose clears it.
        /// </summary>
        public string StreetBuilding
        {
            get
            {
                return pStreetParent.Name + ", " + sBuilding;
            }
        }
        public string TypeStreetBuilding
        {
            get
            {
                return pStreetParent.TypeStreetShort + " " + pStreetParent.Name + ", " + sBuilding;
            }
        }
        public string StreetTypeBuilding
        {
            get
            {
                return pStreetParent.Name + " " + pStreetParent.TypeStreetShort + ", " + sBuilding;
            }
        }
        public string FullAdress
        {
            get
            {
                return pStreetParent.FullName + ", " + sBuilding;
            }
        }
        public int ID
        {
            get 
            {
                return iID;
            }
            set 
            {
                iID = value;
            }
        }
        private List<OrganizationList.CBranch> pListBranches = new List<OrganizationList.CBranch>();
        public List<OrganizationList.CBranch> ListBranches
        {
            get
            {
                return pListBranches;
            }
        }
        private bool bDisposed;
        public CAdressBuilding(int _iID, string _sBuilding, ObjectImplementation.CBuildingObject _pBuilding, CAdressStreet _pStreetParent)
        {
            if (_sBuilding == null)
            {
                sBuilding = null;
            }
            else
            {
                // Trimming first means "  " has length 0 and is stored as null.
                sBuilding = _sBuilding.Trim();
                if (sBuilding.Length < 1)
                {
                    sBuilding = null;
                }
            }
            pBuilding = _pBuilding;
            pStreetParent = _pStreetParent;
            iID = _iID;
        }
        public void AddBranch(OrganizationList.CBranch _pBranch)
        {
            pListBranches.Add(_pBranch);
        }
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The flag is set before anything is disposed. The parent street disposes its buildings in
        /// turn, so when this building is reached again it returns at once. Disposing one building
        /// releases its reference to the parent street and leaves the street and siblings intact.
        /// </summary>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                bDisposed = true;
                if (_bDisposing)
                {
                    if (pBuilding != null)
                    {
                        pBuilding.Dispose();
                    }
                    if (pStreetParent != null)
                    {
                        pStreetParent = null;
                    }
                    // Branches are disposed but stay in the list.
                    if (pListBranches != null)
                    {
                        foreach (OrganizationList.CBranch cBranch in pListBranches)
                        {
                            cBranch.Dispose();
                        }
                    }
                }
            }
        }
        #endregion IDisposable Members
        #region IComparable Members
        public int CompareTo(object value)
        {
            // A non-building argument throws InvalidCastException here; null reaches the typed
            // overload and yields 1.
            CAdressBuilding cComparedBuilding = (CAdressBuilding)value;
            return CompareTo(cComparedBuilding);
        }
        /// <summary>
        /// Only IDs are compared, so two addresses with equal IDs but different labels compare as
        /// equal, and the street's binary-search insert keeps only the first of them. Any instance
        /// sorts after null.
        /// </summary>
        public int CompareTo(CAdressBuilding value)
        {
            if (value == null)
            {
                return 1;
            }
            if (this.iID > value.iID)
                return 1;
            if (this.iID < value.iID)
                return -1;
            return 0;
        }
        #endregion IComparable Members
        /// <summary>
        /// The record is a 4-byte ID, then the label with a length prefix, then a 4-byte linked
        /// building ID, or -1 when no map object is linked. BitConverter uses machine byte order,
        /// so the reader must share it.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bID = BitConverter.GetBytes(iID);
            byte[] bBuild = CBufferConvert.GetBytesStringWithLength(this.sBuilding);
            int iIDBuilding = -1;
            if (this.pBuilding != null)
            {
                iIDBuilding = (int)this.pBuilding.ID;
            }
            byte[] bIDBuiling = BitConverter.GetBytes(iIDBuilding);
            byte[] bTemp = new byte[bID.Length + bBuild.Length + bIDBuiling.Length];
            bID.CopyTo(bTemp,0);
            bBuild.CopyTo(bTemp,bID.Length);
            bIDBuiling.CopyTo(bTemp,bID.Length + bBuild.Length);
            return bTemp;
        }
        public static CAdressBuilding LoadFromBuffer(CAdressStreet _pStreet,CMap _pMap,byte[] _bBuffer,int _iOffset,out int _iLengthBuffer)
        {
            int iOffset = _iOffset;
            // Fields are read in exactly the order GetBytes writes them.
            int iIDBuilding = BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;
            byte bLength;
            string sBuild = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
            // The string takes its length byte plus bLength bytes, so a 3-byte label advances the
            // offset by 4.
            iOffset += bLength + 1;
            int iIDBuilding3D = BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;
            ObjectImplementation.CObjectMap pFindedObject= _pMap.GetObjectByID(iIDBuilding3D);
            ObjectImplementation.CBuildingObject pBuilding=null;
            if (pFindedObject!=null)
            {
                // A found object of any other type leaves the address unlinked rather than failing
                // the load.
                if (pFindedObject.TypeObject == ObjectImplementation._e_TypesObjectsMap.Building)
                {
                    try
                    {
                        pBuilding=(ObjectImplementation.CBuildingObject)pFindedObject;
                    }
                    catch
                    {
                        pBuilding = null;
                    }
                }
            }
            CAdressBuilding pResultAdressBuilding = new CAdressBuilding(iIDBuilding, sBuild, pBuilding, _pStreet);
            if (pBuilding != null)
            {
                // The back-link lets the map building reach its addresses.
                pBuilding.AddAdressInList(pResultAdressBuilding);
            }
            // This reports the bytes consumed so the street loader can step to the next record.
            // For example, a 3-byte label gives 4 + 4 + 4 = 12.
            _iLengthBuffer = iOffset - _iOffset;
            return pResultAdressBuilding;
        }
    }
}
