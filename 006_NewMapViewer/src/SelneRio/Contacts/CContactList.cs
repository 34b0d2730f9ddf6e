/*
 * Keeps a sorted, duplicate-free list of contacts and writes it as an Int32 count followed by each
 * contact's record. AddContact inserts each contact at the position BinarySearch reports and
 * ignores one that compares equal to an existing entry. The list is created on the first add, so
 * Count and GetBytes treat a null list as empty.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SelneRio.Contacts
{

    public class CContactList
    {
        private List<CContact> pListContacts;
        public List<CContact> ListContacts { get { return pListContacts; } }
        public int Count
        {
            get
            {
                if (pListContacts == null) return 0;
                return pListContacts.Count;
            }
        }
        /// <summary>
        /// The first contact creates the list and goes in without a search; later ones are placed
        /// by BinarySearch, where a result of -3 means insertion index 2.
        /// </summary>
        public void AddContact(CContact _pContact)
        {
            if (_pContact == null) return;
            if (pListContacts == null)
            {
                pListContacts = new List<CContact>();
                pListContacts.Add(_pContact);
                return;
            }
            int iIndFind = pListContacts.BinarySearch(_pContact);
            if (iIndFind < 0)
            {
                iIndFind = -iIndFind - 1;
                pListContacts.Insert(iIndFind, _pContact);
            }
        }
        public void Clear()
        {
            if (pListContacts == null) return;
            pListContacts.Clear();
        }
        public CContact this[int i]
        {
            get
            {
                if (pListContacts == null) throw new Exception("Индекс вне границ списка");
                if (i < 0 || i >= pListContacts.Count) throw new Exception("Индекс вне границ списка");
                return pListContacts[i];
            }
            // The setter replaces the entry in place without re-sorting, so a caller must keep the
            // order that AddContact's binary search depends on.
            set
            {
                if (i < 0 || i >= pListContacts.Count) throw new Exception("Индекс вне границ списка");
                pListContacts[i] = value;
            }
        }

        // Обязательно должно соответствовать размеру LengthBuffer
        public byte[] GetBytes()
        {
            if (pListContacts == null) return new byte[4]; // Размер для Count = 0;
            byte[] bCount = BitConverter.GetBytes(pListContacts.Count);
            byte[][] bBytes = new byte[pListContacts.Count][];
            int iSizeCont = 0;
            for (int i = 0; i < pListContacts.Count; i++)
            {
                bBytes[i] = pListContacts[i].GetBytes();
                iSizeCont += bBytes[i].Length;
            }
            // The buffer holds the four count bytes plus every record; a cleared list writes a
            // count of zero, the same as a null list.
            byte[] bbFull = new byte[bCount.Length + iSizeCont];
           
            // Сделаем копию
            int iOff = 0;
            bCount.CopyTo(bbFull, iOff);
            iOff += bCount.Length;
            for (int i = 0; i < pListContacts.Count; i++)
            {
                bBytes[i].CopyTo(bbFull, iOff);
                iOff += bBytes[i].Length;
            }
            return bbFull;
        }
        /// <summary>
        /// Contacts go through AddContact, so duplicates in the buffer are dropped and the loaded
        /// Count can be lower than the stored count, while the offset still passes every record.
        /// </summary>
        public static CContactList LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            int iOffs = _iOffset;
            int iCount = BitConverter.ToInt32(_bBuffer, iOffs);
            iOffs += 4;
            CContactList pList = new CContactList();
            for (int i = 0; i < iCount; i++)
            {
                int iLenBuf = 0;
                CContact pNewCont = CContact.LoadFromBuffer(_bBuffer, iOffs, out iLenBuf);
                iOffs += iLenBuf;
                if (pNewCont != null) pList.AddContact(pNewCont);
            }
            _iLengthBuffer = iOffs - _iOffset;
            return pList;
        }

    }
}
