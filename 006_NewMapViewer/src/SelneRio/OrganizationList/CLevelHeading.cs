using System.Collections.Generic;
using System;

using SelneRio.ConvertLibrary;

namespace SelneRio.OrganizationList
{
	/// <summary>
	/// Допустим, весь список структурирован древовидно.
	/// </summary>
	public class CLevelHeading
	{
		/// <summary>
		/// Ссылка на родителя. Если он null - то текущий уровень - самый верхний.
		/// </summary>
		private CLevelHeading pParent = null;

		/// <summary>
		/// Ссылка на родителя. Если он null - то текущий уровень - самый верхний.
		/// </summary>
		public CLevelHeading Parent
		{
			get
			{
				return pParent;
			}
		}

		/// <summary>
		/// Список подуровней.
		/// </summary>
		private List<CLevelHeading> pChilds = null;

		/// <summary>
		/// Список подуровней.
		/// </summary>
		public List<CLevelHeading> Childs
		{
			get
			{
				return pChilds;
			}
		}

		/// <summary>
		/// Список организаций.
		/// </summary>
		private List<COrganization> pOrganizations = null;

		/// <summary>
		/// Список организаций.
		/// </summary>
		public List<COrganization> Organizations
		{
			get
			{
				return pOrganizations;
			}
		}

		/// <summary>
		/// Название уровня иерархии.
		/// </summary>
		private string sCaption = "";

		/// <summary>
		/// Название уровня иерархии.
		/// </summary>
		public string Caption
		{
			get
			{
				return sCaption;
			}
		}

		/// <summary>
		/// Уровень вложенности. У родителя - 0. 
		/// У дочерних этой - равен уровню родителя + 1.
		/// </summary>
		private int iLevel = -1;

		/// <summary>
		/// Уровень вложенности. У родителя - 0. 
		/// У дочерних этой - равен уровню родителя + 1.
		/// </summary>
		public int Level
		{
			get
			{
				return iLevel;
			}
		}

		/// <summary>
		/// Уникальный идентификатор.
		/// </summary>
		private int iID = -1;

		/// <summary>
		/// Уникальный идентификатор.
		/// </summary>
		public int ID
		{
			get
			{
				return iID;
			}
		}

		/// <summary>
		/// Конструктор заголовка.
		/// </summary>
		/// <param name="_iID"></param>
		/// <param name="_sCaption"></param>
		/// <param name="_pParent"></param>
		public CLevelHeading(int _iID, string _sCaption, CLevelHeading _pParent)
		{
			sCaption = _sCaption;
			pParent = _pParent;

			if (pParent != null)
			{
				// Level is fixed at construction from the parent passed in; reassigning the parent
				// later in AddChild does not recompute it.
				iLevel = pParent.iLevel + 1;
			}
			else
			{
				iLevel = 0;
			}

			iID = _iID;
		}

		/// <summary>
		/// Добавление в дочерние уровни.
		/// </summary>
		/// <param name="_iID"></param>
		/// <param name="_sCaption"></param>
		public void AddChild(int _iID, string _sCaption)
		{
			// Children are unique by caption only: a second child with the same caption is ignored
			// even if its ID differs.
			if (pChilds == null)
			{
				pChilds = new List<CLevelHeading>();
			}

			for (int i = 0; i < pChilds.Count; i++)
			{
				if (pChilds[i].Caption == _sCaption)
				{
					return;
				}
			}

			pChilds.Add(new CLevelHeading(_iID, _sCaption, this));
			// The constructor already set this parent; the assignment keeps the new child bound to
			// this level.
			pChilds[pChilds.Count - 1].pParent = this;
		}

		/// <summary>
		/// Добавление в дочерние уровни.
		/// </summary>
		/// <param name="_pLevel"></param>
		public void AddChild(CLevelHeading _pLevel)
		{
			if (pChilds == null)
			{
				pChilds = new List<CLevelHeading>();
			}

			for (int i = 0; i < pChilds.Count; i++)
			{
				// A level whose caption already exists among the children is discarded without
				// merging its children or organizations.
				if (pChilds[i].Caption == _pLevel.Caption)
				{
					return;
				}
			}
			
			_pLevel.pParent = this;
			pChilds.Add(_pLevel);
		}

		/// <summary>
		/// Добавление в список организаций.
		/// </summary>
		/// <param name="_pOrganization"></param>
		public void AddOrganization(COrganization _pOrganization)
		{
			if (pOrganizations == null)
			{
				pOrganizations = new List<COrganization>();
			}

			// Duplicates are detected by reference, so two distinct objects describing the same
			// organization are both added.
			for (int i = 0; i < pOrganizations.Count; i++)
			{
				if (pOrganizations[i] == _pOrganization)
				{
					return;
				}
			}
            
			pOrganizations.Add(_pOrganization);
			// Links the organization back to this level, so one organization can belong to several
			// levels.
			_pOrganization.AddParent(this);
		}

		/// <summary>
		/// Поиск уровня по его имени и вложенности.
		/// </summary>
		/// <param name="_sCaption"></param>
		/// <param name="_iLevel"></param>
		/// <returns></returns>
		public CLevelHeading FindLevel(string _sCaption, int _iLevel)
		{
			// Only descendants are searched, never this level itself; the search is depth first
			// and returns the first match.
			if (pChilds == null)
			{
				return null;
			}

			//Ищем во всех подуровнях...
			for (int i = 0; i < pChilds.Count; i++)
			{
				// The level is compared with absolute depth from the top level, not depth relative
				// to this node.
				if (pChilds[i].Caption == _sCaption && pChilds[i].iLevel == _iLevel)
				{
					return pChilds[i];
				}

				CLevelHeading pTemp = pChilds[i].FindLevel(_sCaption, _iLevel);

				if (pTemp != null)
				{
					return pTemp;
				}
			}

			return null;
		}

		/// <summary>
		/// Поиск уровня по его идентификатору.
		/// </summary>
		/// <param name="_iID"></param>
		/// <returns></returns>
		public CLevelHeading FindLevel(int _iID)
		{
			if (pChilds == null)
			{
				return null;
			}

			//Ищем во всех подуровнях...
			for (int i = 0; i < pChilds.Count; i++)
			{
				if (pChilds[i].iID == _iID)
				{
					return pChilds[i];
				}

				CLevelHeading pTemp = pChilds[i].FindLevel(_iID);

				if (pTemp != null)
				{
					return pTemp;
				}
			}

			return null;
		}

		/// <summary>
		/// Поиск организации по ее имени.
		/// </summary>
		/// <param name="_sNameOrganization"></param>
		/// <param name="_bIsFindInSubLevels">Производить ли поиск в подуровнях</param>
		/// <returns></returns>
		public COrganization FindOrganization(string _sNameOrganization, 
			bool _bIsFindInSubLevels)
		{
			//Вначале ищем в текущем уровне.
			if (pOrganizations != null)
			{
				for (int i = 0; i < pOrganizations.Count; i++)
				{
					if (pOrganizations[i].Name == _sNameOrganization)
					{
						return pOrganizations[i];
					}
				}
			}

			// Organizations of this level are checked first, then each child subtree in order, so
			// the shallowest match in the first branch wins.
			if (_bIsFindInSubLevels && pChilds != null)
			{
				for (int i = 0; i < pChilds.Count; i++)
				{
					COrganization pOrg = pChilds[i].FindOrganization(
						_sNameOrganization, true);

					if (pOrg != null)
					{
						return pOrg;
					}
				}
			}

			return null;
		}
		
		/// <summary>
		/// Сохранение подуровня (со всеми дочерьми) в массив байт.
		/// </summary>
		public byte[] GetBytes()
		{
			// Layout: ID (4 bytes), caption with its length prefix, child count (4), each child's
			// full record in turn, organization count (4), then 4-byte organization IDs. For two
			// children of 20 and 30 bytes, one organization and a 6-byte caption record the total
			// is 4 + 6 + 4 + 50 + 4 + 4 = 72.
			byte[] bDataID = BitConverter.GetBytes(iID);
			byte[] bBufferString = CBufferConvert.GetBytesStringWithLength(sCaption);

			// Zero-filled arrays encode a count of 0, so a level with no children or organizations
			// still writes both count fields.
			byte[] bCountChildsPublic = new byte[4]; //Зададим по умолчанию 0

			int iAllLenChilds = 0;
			
			byte[][] pChildsData = null;
			
			if (pChilds != null && pChilds.Count > 0)
			{
				//Сохраняем количество дочек
                bCountChildsPublic = BitConverter.GetBytes(pChilds.Count);

				pChildsData = new byte[pChilds.Count][];

				//Сохраняем каждого ребенка
				for (int i = 0; i < pChilds.Count; i++)
				{
					pChildsData[i] = pChilds[i].GetBytes();

					iAllLenChilds += pChildsData[i].Length;					
				}
			}

			//Количество организаций в уровне
			byte[] bCountOrganizationInLevel = new byte[4]; //Зададим по умолчанию 0

			int iAllLenLevelOrg = 0;

			byte[][] pLevelOrgsData = null;

			if (pOrganizations != null && pOrganizations.Count > 0)
			{
				//Сохраняем количество организаций в уровне.
                bCountOrganizationInLevel = BitConverter.GetBytes(pOrganizations.Count);
               
                pLevelOrgsData = new byte[pOrganizations.Count][];

				//Сохраняем ИДы организаций, принадлежащих этому уровню.
				for (int i = 0; i < pOrganizations.Count; i++)
				{
					// Only IDs are stored; the organizations themselves are saved elsewhere and
					// re-linked by ID when loading.
					pLevelOrgsData[i] = BitConverter.GetBytes(pOrganizations[i].ID);

					iAllLenLevelOrg += pLevelOrgsData[i].Length;
				}
			}

			byte[] bBufData = new byte[bDataID.Length + 
				bBufferString.Length + 
				bCountChildsPublic.Length + 
				iAllLenChilds + 
				bCountOrganizationInLevel.Length + 
				iAllLenLevelOrg];

			bDataID.CopyTo(bBufData, 0);

			int iTempOffset = bDataID.Length;

			bBufferString.CopyTo(bBufData, iTempOffset);
			iTempOffset += bBufferString.Length;

			bCountChildsPublic.CopyTo(bBufData, iTempOffset);
			iTempOffset += bCountChildsPublic.Length;

			if (pChildsData != null)
			{
				for (int i = 0; i < pChilds.Count; i++)
				{
					pChildsData[i].CopyTo(bBufData, iTempOffset);

					iTempOffset += pChildsData[i].Length;
				}
			}

			bCountOrganizationInLevel.CopyTo(bBufData, iTempOffset);
			iTempOffset += bCountOrganizationInLevel.Length;

			if (pLevelOrgsData != null)
			{
				for (int i = 0; i < pOrganizations.Count; i++)
				{
					pLevelOrgsData[i].CopyTo(bBufData, iTempOffset);

					iTempOffset += pLevelOrgsData[i].Length;
				}
			}

			return bBufData;
		}
		

		/// <summary>
		/// Reads one level record at the offset and reports through the length output how many
		/// bytes it used, so the caller can advance to the next sibling record.
		/// </summary>
		public static CLevelHeading LoadFromBuffer(
			CMap _pMap,
			CLevelHeading _pCurParent,
			byte[] _bBuffer, int _iOffset, out int _iLengthBuffer,
			List<COrganization> _pListAllOrg)
		{
			int iCurOffset = _iOffset;

			int iID = BitConverter.ToInt32(_bBuffer, iCurOffset);
			iCurOffset += 4;

			byte bStrCaptionLen = 0;

			string sCaption = CBufferConvert.GetStringFromBuffer(
				_bBuffer, iCurOffset, out bStrCaptionLen);

			// The extra byte skips the length prefix in front of the caption.
			iCurOffset += bStrCaptionLen + 1;

			//Читаем количество потомков
			int iCountChilds = BitConverter.ToInt32(_bBuffer, iCurOffset);
			iCurOffset += 4;
			
			// The level is created before its children are read so each child is built with this
			// level as parent and gets the right nesting level.
			CLevelHeading pNew = new CLevelHeading(iID, sCaption, _pCurParent);
			
			//Читаем потомков.
			for (int i = 0; i < iCountChilds; i++)
			{
				int iChildLen = 0;
				CLevelHeading pChild = LoadFromBuffer(_pMap, pNew, _bBuffer, iCurOffset, 
					out iChildLen, _pListAllOrg);

				// Advancing by the child's reported length keeps the offset aligned even if the
				// child is not added because of a duplicate caption.
				iCurOffset += iChildLen;

				if (pChild != null)
				{
					pNew.AddChild(pChild);
				}
			}
            
			//Количество организаций на уровне
			int iCountOrganizations = BitConverter.ToInt32(_bBuffer, iCurOffset);
			iCurOffset += 4;

			//Считаем организации данного уровня.
			for (int i = 0; i < iCountOrganizations; i++)
			{
				UInt32 iID_Org = BitConverter.ToUInt32(_bBuffer, iCurOffset);
				iCurOffset += 4;
				
				// A temporary organization with only the ID serves as the search key.
				COrganization pOrg = new COrganization(iID_Org, "");

				// BinarySearch requires the list of all organizations to be sorted by the same
				// comparison it uses; IDs not found are skipped.
				int iIndexOrg = _pListAllOrg.BinarySearch(pOrg);

				if (iIndexOrg >= 0)
				{
					pNew.AddOrganization(_pListAllOrg[iIndexOrg]);
				}
			}

			_iLengthBuffer = (iCurOffset - _iOffset); 

			return pNew;
		}
	}
}
