/*
 * Holds an organization record and its branches, and turns both into and out of flat byte buffers.
 * COrganization owns a list of CBranch objects, each linked back to it through Parent, along with
 * its own contacts, parent headings and static advertising. A branch points at a map building
 * object, at address records and at extra level headings. COrganization.GetBytes writes its own
 * fields and then each branch's bytes, and LoadFromBuffer reads the same layout in the same order,
 * passing each branch slice to CBranch.LoadFromBuffer and advancing by the length it reports.
 * Loading needs a CMap, because stored building and address IDs are turned back into objects
 * through it, and equality, hashing and ordering of organizations rest on the ID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelneRio.ConvertLibrary;
using SelneRio.Advertising;

namespace SelneRio.OrganizationList
{
    /// <summary>
    /// Филиал организации
    /// </summary>
    public class CBranch : IDisposable
    {
        /// <summary>
        /// Организация, отобращающая запись
        /// </summary>
        private COrganization pParent = null;
        /// <summary>
        /// Организация, отобращающая запись
        /// </summary>
        public COrganization Parent
        {
            get { return pParent; }
            // Set by COrganization.AddBranch and by the constructor, and cleared by Dispose, so a
            // branch can hold a parent before it appears in that parent's branch list.
            set { pParent = value; }
        }

        /// <summary>
        /// Объект, отображающий филиал
        /// </summary>
        private ObjectImplementation.CBuildingObject pBuilding;
        /// <summary>
        /// Объект, отображающий филиал
        /// </summary>
        public ObjectImplementation.CBuildingObject Building
        {
            get { return pBuilding; }
        }

        /// <summary>
        /// Уточняющая информация, вроде "вход со двора"
        /// </summary>
        private string sInformation = "";
        /// <summary>
        /// Уточняющая информация, вроде "вход со двора"
        /// </summary>
        public string Information
        {
            get { return sInformation; }
            set { sInformation = value; }
        }

        //===============================================
        /// <summary>
        /// Перечень этажей
        /// </summary>
        private List<CLevelHeading> pExtListLevels = null;
        /// <summary>
        /// Перечень ID этажей
        /// </summary>
        public List<int> pExtListLevelsID = null;
        /// <summary>
        /// Перечень этажей
        /// </summary>
        public List<CLevelHeading> ExtListLevels { get { return pExtListLevels; } }
        /// <summary>
        /// Адреса, которые привязаны к филиалу организации
        /// </summary>
        private List<AddressList.CAdressBuilding> pListAdresses = null;
        /// <summary>
        /// адреса
        /// </summary>
        public List<AddressList.CAdressBuilding> ListAdresses
        {
            get { return pListAdresses; }
        }
        /// <summary>
        /// Контакты из записи
        /// </summary>
        private Contacts.CContactList pContacts = null;
        /// <summary>
        /// Контакты из записи
        /// </summary>
        public Contacts.CContactList Contacts
        {
            get { return pContacts; }
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="_pBuilding">Объект, отображающий филиал</param>
        /// <param name="_sInformation">Уточняющая информация, вроде "вход со двора"</param>
        /// <param name="_pParent">Организация</param>
        public CBranch(ObjectImplementation.CBuildingObject _pBuilding, string _sInformation, COrganization _pParent)
        {
            pBuilding = _pBuilding;
            sInformation = _sInformation;
            pParent = _pParent;
        }
        /// <summary>
        /// получить строку со списком адресов филиала
        /// </summary>
        /// <returns></returns>
        public string GetAdressesLine()
        {
            // A building, when present, takes precedence: its own address string is returned and
            // pListAdresses is ignored, even if the branch also has addresses of its own.
            if( pBuilding != null )
            {
                return pBuilding.FullAdressesString;
            }
            if( pListAdresses != null )
            {
                // Each address is written as street full name, comma, building name, joined by " /
                // " with no trailing separator; two addresses give "S1, 5 / S2, 7", and with
                // neither a building nor a list the result is the empty string.
                string sRes = "";
                for (int i = 0; i < pListAdresses.Count; i++)
                {
                    sRes += pListAdresses[i].StreetParent.FullName + ", " + pListAdresses[i].BuildingName;
                    if (i < pListAdresses.Count - 1)
                        sRes += " / ";
                }
                return sRes;
            }
            else
                return "";
        }

        public void AddExtLevel(CLevelHeading _pLevel)
        {
            // A null level is ignored, and the list is created lazily on the first real level.
            if (_pLevel == null) return;

            if (pExtListLevels == null)
                pExtListLevels = new List<CLevelHeading>();

            // Duplicates are judged by Caption, not by reference or ID, so a second heading with
            // the same caption is dropped silently even if its ID differs.
            for(int i = 0;i < pExtListLevels.Count; i++)
            {
                if (pExtListLevels[i].Caption == _pLevel.Caption) return;
            }
            pExtListLevels.Add(_pLevel);
        }

        /// <summary>
        /// Добавить в список адрес
        /// </summary>
        /// <param name="_pAdress">Адрес</param>
        public void AddAdress(SelneRio.AddressList.CAdressBuilding _pAdress)
        {
            // Unlike AddExtLevel and AddContact, there is no null or duplicate check, so every
            // call appends one entry and GetBytes writes one ID per entry.
            if (pListAdresses == null) pListAdresses = new List<AddressList.CAdressBuilding>();
            pListAdresses.Add(_pAdress);            
        }

        public void AddContact(Contacts.CContact _pContact)
        {
            // Null contacts are dropped, and the list is created only when the first contact
            // arrives, so Contacts stays null for a branch without any.
            if (_pContact == null) return;
            if(pContacts == null) pContacts = new Contacts.CContactList();
            pContacts.AddContact(_pContact);
        }

        /// <summary>
        /// Получить представление филиала в виде массива байт
        /// </summary>
        /// <returns>массив байт</returns>
        public byte[] GetBytes()
        {
            // Layout, in the platform's byte order: building ID (4 bytes, -1 with no building),
            // the information string as CBufferConvert encodes it, level count (4), level IDs (4
            // each), address count (4), address IDs (4 each), then the contact block;
            // LoadFromBuffer reads the fields in exactly this order.
            byte[] bufBuilding = BitConverter.GetBytes(-1);
            if (pBuilding != null)
                bufBuilding = BitConverter.GetBytes(pBuilding.ID);
            byte[] bufAdditional = CBufferConvert.GetBytesStringWithLength(sInformation);

            // Stays four zero bytes when there are no levels, so the count field is always present
            // and reads back as zero, while the ID block is then left out entirely.
            byte[] bufCountExtLevels = new byte[4];
            byte[] bufIDExtLevels = null;
            if(pExtListLevels != null)
            {
                if (pExtListLevels.Count > 0)
                {
                    bufCountExtLevels = BitConverter.GetBytes(pExtListLevels.Count);
                    int iLenExtLevels = 0;
                    // Each ID becomes a 4-byte chunk, so three levels give a 12-byte block, filled
                    // back to back in list order.
                    byte[][] bufIDs = new byte[pExtListLevels.Count][];
                    for (int i = 0; i < pExtListLevels.Count; i++)
                    {
                        bufIDs[i] = BitConverter.GetBytes(pExtListLevels[i].ID);
                        iLenExtLevels += 4;
                    }
                    int pos = 0;
                    bufIDExtLevels = new byte[iLenExtLevels];
                    for (int i = 0; i < pExtListLevels.Count; i++)
                    {
                        bufIDs[i].CopyTo(bufIDExtLevels, pos);
                        pos += bufIDs[i].Length;
                    }
                }
            }
            // Same scheme as the levels: a zero count and no ID block when the list is null or
            // empty.
            byte[] bufAdrCount = new byte[4];
            byte[] bufAdrID = null;
            if(pListAdresses != null)
            {
                if( pListAdresses.Count > 0)
                {
                    bufAdrCount = BitConverter.GetBytes(pListAdresses.Count);
                    int iLenAdresses = 0;
                    byte[][] bufIDs = new byte[pListAdresses.Count][];
                    for (int i = 0; i < pListAdresses.Count; i++)
                    {
                        bufIDs[i] = BitConverter.GetBytes(pListAdresses[i].ID);
                        iLenAdresses += 4;
                    }
                    int pos = 0;
                    bufAdrID = new byte[iLenAdresses];
                    for(int i = 0;i < pListAdresses.Count; i++)
                    {
                        bufIDs[i].CopyTo(bufAdrID, pos);
                        pos += bufIDs[i].Length;
                    }
                }
            }
            // Without contacts, four zero bytes are written in place of the contact block.
            byte[] bufContacts = new byte[4];
            if (pContacts != null)
                bufContacts = pContacts.GetBytes();

            // Example: no building, an information string encoded as 6 bytes, two levels, one
            // address and a 4-byte contact block give 4 + 6 + 4 + 8 + 4 + 4 + 4 = 34 bytes.
            int ilen = bufBuilding.Length + bufAdditional.Length + bufCountExtLevels.Length + bufAdrCount.Length + bufContacts.Length;
            if (bufIDExtLevels != null)
                ilen += bufIDExtLevels.Length;
            if (bufAdrID != null)
                ilen += bufAdrID.Length;
            // Fields are copied in the fixed order above, with intPos moving past each one; the
            // optional ID blocks are skipped when null, which matches the zero counts written
            // earlier.
            int intPos = 0;
            byte[] bufResult = new byte[ilen];
            bufBuilding.CopyTo(bufResult, intPos);
            intPos += bufBuilding.Length;
            bufAdditional.CopyTo(bufResult, intPos);
            intPos += bufAdditional.Length;
            bufCountExtLevels.CopyTo(bufResult, intPos);
            intPos += bufCountExtLevels.Length;
            if(bufIDExtLevels != null)
            {
                bufIDExtLevels.CopyTo(bufResult, intPos);
                intPos += bufIDExtLevels.Length;
            }
            bufAdrCount.CopyTo(bufResult, intPos);
            intPos += bufAdrCount.Length;
            if(bufAdrID != null)
            {
                bufAdrID.CopyTo(bufResult, intPos);
                intPos += bufAdrID.Length;
            }
            bufContacts.CopyTo(bufResult, intPos);
            intPos += bufContacts.Length;
            return bufResult;
        }

        public static CBranch LoadFromBuffer(COrganization _pParent, CMap _pMap, byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            // Reads one branch starting at _iOffset and reports through _iLengthBuffer how many
            // bytes it consumed, so the caller can move on to the next record.
            int intPos = _iOffset;
            int iBuildingID = BitConverter.ToInt32(_bBuffer, intPos);
            intPos += 4;
            ObjectImplementation.CBuildingObject pTempBuilding = null;
            // The stored ID is looked up in the map, and when nothing is found or the object is
            // not of the Building type, the branch is created with a null building.
            ObjectImplementation.CObjectMap pTemp = _pMap.GetObjectByID(iBuildingID);
            if (pTemp != null)
            {
                if (pTemp.TypeObject == SelneRio.ObjectImplementation._e_TypesObjectsMap.Building)
                {
                    try
                    {
                        pTempBuilding = (ObjectImplementation.CBuildingObject)pTemp;
                    }
                    catch
                    {
                        pTempBuilding = null;
                    }
                }
            }
            byte bLenString;
            // The cursor moves past the string by its reported length plus one byte.
            string sInfo = SelneRio.ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, intPos, out bLenString);
            intPos += bLenString + 1;
            CBranch pTemporary = new CBranch(pTempBuilding, sInfo, _pParent);
            int iCountExtLevels = BitConverter.ToInt32(_bBuffer, intPos);
            intPos += 4;
            List<int> ExtLevelsID = new List<int>();
            // Level IDs are only collected into pExtListLevelsID and are not turned into
            // CLevelHeading objects here, so ExtListLevels stays null after loading until
            // AddExtLevel is called.
            for (int i = 0; i < iCountExtLevels; i++)
            {
                int iID = -1;
                // If the buffer ends inside the level ID list, the whole branch is abandoned: null
                // is returned with a consumed length of zero.
                try
                {
                    iID = BitConverter.ToInt32(_bBuffer, intPos);
                }
                catch
                {
                    iID = -2;
                    _iLengthBuffer = 0;
                    return null;
                }
                ExtLevelsID.Add(iID);
                intPos += 4;
            }
            pTemporary.pExtListLevelsID = ExtLevelsID;
            int iCountAdresses = BitConverter.ToInt32(_bBuffer, intPos);
            intPos += 4;
            for(int i = 0;i < iCountAdresses; i++)
            {
                int iID = BitConverter.ToInt32(_bBuffer, intPos);
                intPos += 4;
                // An ID the catalogue no longer holds is skipped; each address found is added
                // and gets a back link to this branch.
                AddressList.CAdressBuilding pAdr = _pMap.AdressCatalogue.GetAdressByID(iID);
                if(pAdr != null)
                {
                    pTemporary.AddAdress(pAdr);
                    pAdr.AddBranch(pTemporary);
                }
            }
            int iLengthContacts = 0;
            // The contact block is read last, and its own loader reports its length, which closes
            // the span of this branch.
            SelneRio.Contacts.CContactList pContact = SelneRio.Contacts.CContactList.LoadFromBuffer(_bBuffer, intPos, out iLengthContacts);
            intPos += iLengthContacts;
            pTemporary.pContacts = pContact;
            // Example: starting at offset 100 and finishing at 134 reports 34 bytes.
            _iLengthBuffer = intPos - _iOffset;
            return pTemporary;
        }
        // Flag: Has Dispose already been called?
        /// <summary>
        /// Признак выгрузки объекта
        /// </summary>
        private bool bDisposed = false;
        /// <summary>
        /// Выгрузить объект
        /// </summary>
        public void Dispose()
        {
            // Disposes the building as well, so the branch is treated as owning it, and drops the
            // link to the parent organization.
            Dispose(true);              
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Выгрузить объект
        /// </summary>
        /// <param name="_bDisposing"></param>
        private void Dispose(bool _bDisposing)
        {
            // bDisposed makes any repeated call do nothing.
            if (!this.bDisposed)
            {
                if (_bDisposing)
                {
                    if( pBuilding != null)
                    {
                        pBuilding.Dispose();
                    }
                    if( pParent != null)
                    {
                        pParent = null;
                    }
                }                
                this.bDisposed = true;
            }
        }
    };
    /// <summary>
    ///  Объект хранения данных об организации
    /// </summary>
    public class COrganization : IComparable,IDisposable
    {
        #region Поля и свойства организации
        /// <summary>
        /// Имя организации
        /// </summary>
        private string sName;
        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }
        
        /// <summary>
        ///  ID организации
        /// </summary>
        private uint uiID = 0xFFFFFFFF;
        /// <summary>
        /// ID
        /// </summary>
        public uint ID
        {
            get { return uiID; }
        }

        /// <summary>
        /// Перечень родительских разделов
        /// </summary>
        private List<CLevelHeading> pParents = null;
        /// <summary>
        /// Перечень родительских разделов
        /// </summary>
        public List<CLevelHeading> Parents
        {
            get { return pParents; }
        }
        /// <summary>
        /// Число родительских разделов
        /// </summary>
        public int CountParents
        {
            get
            {
                // Both counts return 0 when the list was never created, so callers need not test
                // Parents or Branches for null.
                if (pParents == null) return 0;
                return pParents.Count;
            }
        }
        /// <summary>
        /// Перечень филиалов
        /// </summary>
        private List<CBranch> pBranches = null;
        /// <summary>
        /// Перечень филиалов
        /// </summary>
        public List<CBranch> Branches
        {
            get { return pBranches; }
        }
        /// <summary>
        /// Число филиалов
        /// </summary>
        public int CountBranches
        {
            get
            {
                if (pBranches == null) return 0;
                return pBranches.Count;
            }
        }

        /// <summary>
        /// Контакты
        /// </summary>
        private Contacts.CContactList pContacts = null;
        /// <summary>
        /// Контакты
        /// </summary>
        public Contacts.CContactList Contacts
        {
            get { return pContacts; }
        }
        /// <summary>
        /// Статическая реклама организации
        /// </summary>
        private CStaticAdvertising pStaticAdvertising = new CStaticAdvertising();
        /// <summary>
        /// Статическая реклама организации
        /// </summary>
        public CStaticAdvertising StaticAdrevtising
        {
            get { return pStaticAdvertising; }
        }
        #endregion

        public COrganization(uint _uiID,string _sName)
        {
            // The ID set here is the identity used by Equals, GetHashCode, == and CompareTo, and
            // no member changes it afterwards.
            uiID = _uiID;
            sName = _sName;
        }
        // Flag: Has Dispose already been called?
        private bool bDisposed = false;
        /// <summary>
        /// Выгрузить список
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool _bDisposing)
        {
            if (!this.bDisposed)
            {
                if (_bDisposing)
                {
                    // Dispose managed resources.                    
                    if (pBranches != null)
                        foreach (CBranch pBranch in pBranches)
                        {
                            // Each branch in turn disposes its building and clears its parent
                            // link, while the branch list itself is kept.
                            pBranch.Dispose();
                        }
                }
                // Indicate that the instance has been disposed.
               
                bDisposed = true;
            }
        }        
        /// <summary>
        /// Метод переопределен
        /// </summary>
        /// <param name="obj">объект сравнения</param>
        /// <returns>Истина или ложь</returns>
        public override bool Equals(object obj)
        {
            // A cast that fails because obj is another type yields false rather than an exception;
            // otherwise two organizations are equal exactly when their IDs match, whatever their
            // names or branches.
            if (obj == null) return false;
            COrganization pOtherOrg = null;
            try
            {
                pOtherOrg = (COrganization)obj;
            }
            catch
            {
                return false;
            }
            if (this.uiID == pOtherOrg.uiID) return true;
           
            return false;
        }
        public override int GetHashCode()
        {
            // Hashes only the ID, which keeps it consistent with Equals.
            return uiID.GetHashCode();
        }
        /// <summary>
        /// Оператор сравнения
        /// </summary>
        /// <param name="_pOrg1"></param>
        /// <param name="_pOrg2"></param>
        /// <returns></returns>
        public static bool operator ==(COrganization _pOrg1, COrganization _pOrg2)
        {
            // Casting to object turns these null tests into reference comparisons, so the operator
            // does not call itself; two nulls are equal, and a single null is not.
            if((object)_pOrg1 == null)
            {
                if ((object)_pOrg2 == null) return true;
                return false;
            }
            if ((object)_pOrg2 == null) return false;            
            if (_pOrg1.uiID == _pOrg2.uiID) return true;

            return false;
        }   
        public static bool operator !=(COrganization _pOrg1, COrganization _pOrg2)
        {
            // Defined as the negation of ==, so it shares the same null and ID rules.
            if (_pOrg1 == _pOrg2) return false;
            
            return true;
        }
        #region Реализация IComparable
        /// <summary>
        /// Для реализации IComparable
        /// </summary>
        /// <param name="obj">усыпанный объект</param>
        /// <returns>результат сравнения</returns>
        public int CompareTo(object obj)
        {
            // Orders by unsigned ID, so ID 5 against 0xFFFFFFFF gives -1, and a null or
            // non-organization argument raises SystemException instead of returning a value.
            if (obj == null)
                throw new System.SystemException("Ошибка сравнения организаций. Пустой объект сравнения");
            try
            {
                COrganization pOrg = (COrganization)obj;
                if (this.uiID < pOrg.uiID) return -1;
                if (this.uiID > pOrg.uiID) return 1;
                return 0;
            }
            catch
            {
                throw new System.SystemException("Ошибка сравнения организаций. Недопустимое приведение типов");
            }
        }
        public int CompareTo(COrganization pOrg)
        {
            if (pOrg == null)
                throw new System.SystemException("Ошибка сравнения организаций. Пустой объект сравнения");
            if (this.uiID < pOrg.uiID) return -1;
            if (this.uiID > pOrg.uiID) return 1;
            return 0;
        }
        #endregion
        /// <summary>
        /// Добавить схему
        /// </summary>
        /// <param name="_pParent">Схема</param>
        public void AddParent(CLevelHeading _pParent)
        {
            if (_pParent == null) return;
            if (pParents == null) pParents = new List<CLevelHeading>();
            // Duplicates are judged by reference here, not by Caption as in CBranch.AddExtLevel,
            // so two distinct heading objects with the same caption are both kept.
            for(int i = 0;i < pParents.Count; i++)
            {
                if ((object)_pParent == (object)pParents[i]) return;
            }
            pParents.Add(_pParent);
        }
        /// <summary>
        /// Добавить филиал
        /// </summary>
        /// <param name="_pBranch">Филиал</param>
        public void AddBranch(CBranch _pBranch)
        {
            // Adding sets the branch's Parent to this organization, replacing any earlier parent,
            // and the same branch added twice appears twice.
            if (_pBranch == null) return;
            if (pBranches == null) pBranches = new List<CBranch>();
            pBranches.Add(_pBranch);
            _pBranch.Parent = this;
        }
        /// <summary>
        /// Добавить контакт
        /// </summary>
        /// <param name="_pContact"></param>
        public void AddContact(Contacts.CContact _pContact)
        {
            // Null contacts are ignored, and the list is created on first use.
            if (_pContact == null) return;
            if (pContacts == null) pContacts = new Contacts.CContactList();
            pContacts.AddContact(_pContact);
        }
        /// <summary>
        /// Найти филиал по адресу
        /// </summary>
        /// <param name="_sCity">Город</param>
        /// <param name="_sStreet">Улица</param>
        /// <param name="_sBuilding">Дом</param>
        /// <returns>Филиал</returns>
        public CBranch FindBranchByAdress(string _sCity,string _sStreet,string _sBuilding)
        {
            // Returns the first branch in list order with an address matching all three trimmed
            // strings; the arguments must not be null, because each is trimmed.
            if (pBranches == null) return null;
            for (int i = 0; i < pBranches.Count; i++)
            {
                CBranch pBranch = pBranches[i];
                // The building's own addresses are checked before the branch's separate list, and
                // a match in either one returns the branch.
                if (pBranch.Building != null)
                    if (pBranch.Building.ListAdresses != null)
                    {
                        for (int j = 0; j < pBranch.Building.ListAdresses.Count; j++)
                        {
                            SelneRio.AddressList.CAdressBuilding pAdress = pBranch.Building.ListAdresses[j];
                            // The building name is compared first, then the city, then the street,
                            // each exact and case-sensitive after trimming, so " 12 " matches "12"
                            // but "12a" does not match "12A".
                            if (_sBuilding.Trim() == pAdress.BuildingName.Trim())
                                if (_sCity.Trim() == pAdress.StreetParent.City.Trim())
                                    if (_sStreet.Trim() == pAdress.StreetParent.Name.Trim())
                                        return pBranch;
                        }
                    }
                if(pBranch.ListAdresses != null)
                {
                    for(int j = 0;j < pBranch.ListAdresses.Count;j++)
                    {
                        SelneRio.AddressList.CAdressBuilding pAdress = pBranch.ListAdresses[j];
                            if (_sBuilding.Trim() == pAdress.BuildingName.Trim())
                                if (_sCity.Trim() == pAdress.StreetParent.City.Trim())
                                    if (_sStreet.Trim() == pAdress.StreetParent.Name.Trim())
                                        return pBranch;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Сформировать строку перечня разделов
        /// </summary>
        /// <returns>строка разделов</returns>
        public string GetParentLevelsString()
        {
            // No parents, whether the list is null or empty, gives null rather than an empty
            // string, and three headings give "A, B, C".
            if (pParents == null) return null;
            if (pParents.Count < 1) return null;            
            string sRes = pParents[0].Caption;
            for(int i = 1;i < pParents.Count; i++)
            {
                sRes += ", " + pParents[i].Caption;
            }
            return sRes;
        }

        /// <summary>
        /// Получить представление организации в виде массива байт
        /// </summary>
        /// <returns>массив байт</returns>
        public byte[] GetBytes()
        {
            // Layout: name string, 4-byte ID, contact block (four zero bytes without contacts),
            // 4-byte branch count, each branch's bytes back to back, then the advertising block;
            // here the contacts come before the branches, while inside a branch they come last.
            byte[] bufName = CBufferConvert.GetBytesStringWithLength(sName);
            byte[] intID = BitConverter.GetBytes(uiID);
            
            byte[] intContacts = new byte[4];
            if (pContacts != null)
                intContacts = pContacts.GetBytes();
            byte[] bufBranchCount = new byte[4];
            int iLenBranches = 0;
            byte[][] bufBranches = null;
            if (pBranches != null)
                if (pBranches.Count > 0)
                {
                    // Branch records vary in length, so each one is serialized first to learn its
                    // size before the result array is allocated.
                    bufBranchCount = BitConverter.GetBytes(pBranches.Count);
                    bufBranches = new byte[pBranches.Count][];
                    for (int i = 0; i < pBranches.Count; i++)
                    {
                        bufBranches[i] = pBranches[i].GetBytes();
                        iLenBranches += bufBranches[i].Length;
                    }
                }
            // The advertising block is written unconditionally, using the object created by the
            // field initializer or the one assigned at load.
            byte[] bufAdversing = pStaticAdvertising.GetBytes();
            byte[] bufResult = new byte[bufName.Length + intID.Length +  intContacts.Length + bufBranchCount.Length + iLenBranches + bufAdversing.Length];
            bufName.CopyTo(bufResult, 0);
            int pos = bufName.Length;
            intID.CopyTo(bufResult, pos);
            pos += intID.Length;
            intContacts.CopyTo(bufResult, pos);
            pos += intContacts.Length;
            bufBranchCount.CopyTo(bufResult, pos);
            pos += bufBranchCount.Length;
            if (bufBranches != null)
            {
                for (int i = 0; i < pBranches.Count; i++)
                {
                    bufBranches[i].CopyTo(bufResult, pos);
                    pos += bufBranches[i].Length;
                }
            }
            bufAdversing.CopyTo(bufResult, pos);
            return bufResult;
        }
        /// <summary>
        /// Получить из буфера объект
        /// </summary>
        /// <param name="_bBuffer"></param>
        /// <param name="_iOffset"></param>
        /// <param name="_iLengthBuffer"></param>
        /// <returns></returns>
        public static COrganization LoadFromBuffer(CMap _pMap,byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            int iStart = _iOffset;

            byte len;
            // _iOffset serves as the running cursor and iStart keeps the start, so the consumed
            // length is their difference at the end.
            string sn = SelneRio.ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, _iOffset, out len);
            _iOffset += len + 1;
            uint id = BitConverter.ToUInt32(_bBuffer, _iOffset);
            _iOffset += 4;
            int iLenContacts = 0;
            SelneRio.Contacts.CContactList pContacts = SelneRio.Contacts.CContactList.LoadFromBuffer(_bBuffer, _iOffset, out iLenContacts);
            _iOffset += iLenContacts;
            // The branch count is read after the contacts, matching the order GetBytes writes.
            int Count = BitConverter.ToInt32(_bBuffer, _iOffset);
            _iOffset += 4;
            COrganization pTemporary = new COrganization(id,sn);
            pTemporary.pContacts = pContacts;
            for (int i = 0; i < Count; i++)
            {
                int iLenBranch = 0;
                // Each branch is loaded with this organization as parent and with the map for
                // resolving IDs, and the cursor advances by the length each branch reports.
                CBranch pBranch = CBranch.LoadFromBuffer(pTemporary, _pMap, _bBuffer, _iOffset, out iLenBranch);
                pTemporary.AddBranch(pBranch);
                _iOffset += iLenBranch;
            }
            int iLenAdvertising = 0;
            // The loaded advertising replaces the empty one created by the field initializer.
            Advertising.CStaticAdvertising pAdvertising = Advertising.CStaticAdvertising.LoadFromBuffer(_bBuffer, _iOffset, out iLenAdvertising);
            pTemporary.pStaticAdvertising = pAdvertising;
            _iOffset += iLenAdvertising;
            _iLengthBuffer = (_iOffset - iStart);
            return pTemporary;
        }
    }
}
