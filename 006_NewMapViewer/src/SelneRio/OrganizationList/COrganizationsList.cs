using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace SelneRio.OrganizationList
{
	public class COrganizationsList : IDisposable
	{
		/// <summary>
		/// Корневой уровень каталога организаций
		/// </summary>
		private CLevelHeading pRootLevel;
		/// <summary>
		/// Список всех организаций
		/// </summary>
		private List<COrganization> pListAllOrganizations;
		/// <summary>
		/// Признак того, что объект удален
		/// </summary>
		private bool		bDisposed;
		/// <summary>
		/// Возвращает список всех организаций
		/// </summary>
		public List<COrganization> ListAllOrganizations
		{
			get
			{
				return pListAllOrganizations;
			}
		}
		/// <summary>
		/// Возвращает корневой уровень
		/// </summary>
		public CLevelHeading RootLevel
		{
			get
			{
				return pRootLevel;
			}
		}

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public COrganizationsList()
		{
			// The root has ID 0 and no parent.
			pRootLevel = new CLevelHeading(0, "Каталог организаций", null);
		}

		/// <summary>
		/// Поиск уровня по идентификатору
		/// </summary>
		/// <param name="_sCaptionLevel">Название уровня</param>
		/// <param name="_iLevel">Номер уровня, на котором ищем (первый уровень, второй и т.д.)</param>
		/// <returns>Возвращает найденный уровень или null</returns>
		public CLevelHeading FindLevel(string _sCaptionLevel, int _iLevel)
		{
			return pRootLevel.FindLevel(_sCaptionLevel, _iLevel);
		}

		/// <summary>
		/// Добавление уровня в корневой уровень
		/// </summary>
		/// <param name="_iID">Идентификатор уровня</param>
		/// <param name="_sCaptionLevel">Название уровня</param>
		public void AddLevel(int _iID, string _sCaptionLevel)
		{
			pRootLevel.AddChild(_iID, _sCaptionLevel);
		}

		/// <summary>
		/// Добавление организации в каталог
		/// </summary>
		/// <param name="_pOrganization">Организация, которую надо добавить</param>
		public void AddOrganization(COrganization _pOrganization)
		{
			// The list is created on the first add, so ListAllOrganizations stays null until then.
			// Duplicates are accepted.
			if (pListAllOrganizations == null)
				pListAllOrganizations = new List<COrganization>();

			pListAllOrganizations.Add(_pOrganization);
		}

		/// <summary>
		/// Поиск организации по имени
		/// </summary>
		public COrganization GetOrgByName(string _sNameOrg)
		{
			if (pListAllOrganizations == null)
				return null;

			// This is a linear, case-sensitive, exact match that returns the first hit.
			for (int i = 0; i < pListAllOrganizations.Count; ++i)
				if (pListAllOrganizations[i].Name == _sNameOrg)
					return pListAllOrganizations[i];

			return null;
		}

		/// <summary>
		/// Сериализация объекта в массив байт
		/// </summary>
		/// <returns>Возвращает массив байт</returns>
		public byte[] GetBytes()
		{
			// With no list or an empty list, the 4 zero bytes written here stand for a count of 0.
			byte[]	aBuffOrganizations = new byte[4];
			byte[]	aBuffer = new byte[4];
			int		iMovePos = 0;
			if (pListAllOrganizations != null)
			{
				// The layout is a 4-byte count, then each organisation's bytes in list order, then
				// the root level's bytes.
				aBuffOrganizations = BitConverter.GetBytes(pListAllOrganizations.Count);// Записываю количество организаций
				if (pListAllOrganizations.Count > 0)
				{
					byte[][]	aOrgs = new byte[pListAllOrganizations.Count][];
					int			iFullLengthOrgs = 0;
					for (int a = 0; a < pListAllOrganizations.Count; ++a)
					{
						aOrgs[a] = pListAllOrganizations[a].GetBytes();
						iFullLengthOrgs += aOrgs[a].Length;
					}
					aBuffer = new byte[aBuffOrganizations.Length + iFullLengthOrgs];
					aBuffOrganizations.CopyTo(aBuffer, iMovePos);
					iMovePos += 4;
					for (int a = 0; a < pListAllOrganizations.Count; ++a)
					{
						aOrgs[a].CopyTo(aBuffer, iMovePos);
						iMovePos += aOrgs[a].Length;
					}
				}
			}
			byte[]	aBuffLastLevel = pRootLevel.GetBytes() ;
			byte[]	aResultBuffer = new byte[aBuffer.Length + aBuffLastLevel.Length];
			aBuffer.CopyTo(aResultBuffer, 0);
			aBuffLastLevel.CopyTo(aResultBuffer, aBuffer.Length);
			return aResultBuffer;
		}

		/// <summary>
		/// Создает объект из буфера
		/// </summary>
		public static COrganizationsList LoadFromBuffer(CMap				_pMap, 
														byte[]				_pBuffer, 
														int					_iOffset, 
														out int				_iLengthBuffer,
                                                        List<string>        _pListBottomStringAdvertising,
														List<Advertising.CBaner>		_pListFinishBaners,									
														List<Advertising.CBaner>		_pListUnderOrgsBaners,
														List<Advertising.CBaner>		_pListTopPanelBaners,
														List<Advertising.CBaner>		_pListBottomBaners)
		{
			COrganizationsList		pOrganizationList = new COrganizationsList();
			List<COrganization>		pListAllOrganization = new List<COrganization>();

			int iOffsetTempBuffer = _iOffset;

			int iCurrentcountOrgs = BitConverter.ToInt32(_pBuffer, iOffsetTempBuffer);
			iOffsetTempBuffer += 4;
			// A negative count returns null and reports only the 4 count bytes as read.
			if (iCurrentcountOrgs < 0)
			{
				_iLengthBuffer = 4;
				return null;
			}
			// Сначала все организации
			for (int a = 0; a < iCurrentcountOrgs; ++a)
			{
				int iTempLength = 0;
				COrganization pOrg = COrganization.LoadFromBuffer(_pMap, _pBuffer, iOffsetTempBuffer, out iTempLength);
				iOffsetTempBuffer += iTempLength;
				// The list is kept sorted by COrganization's own ordering. An organisation that
				// compares equal to one already loaded is skipped, and its advertising is not
				// collected.
				int ind = pListAllOrganization.BinarySearch(pOrg);
				if (ind < 0)
				{
					// The insertion point comes back from BinarySearch as a negative value; for
					// example, -3 becomes index 2.
					ind = -ind - 1;
					pListAllOrganization.Insert(ind, pOrg);

					if (pOrg.StaticAdrevtising != null)
					{
                        // Only non-blank bottom strings are gathered. Each banner below is
                        // gathered only when present and not empty.
                        if (pOrg.StaticAdrevtising.BottomString != null && pOrg.StaticAdrevtising.BottomString.Trim().Length > 0)
						    _pListBottomStringAdvertising.Add(pOrg.StaticAdrevtising.BottomString);
						if (pOrg.StaticAdrevtising.FinishPageBanner != null && pOrg.StaticAdrevtising.FinishPageBanner.IsEmpty == false)
							_pListFinishBaners.Add(pOrg.StaticAdrevtising.FinishPageBanner);
						if (pOrg.StaticAdrevtising.UnderListOrgsBaner != null && pOrg.StaticAdrevtising.UnderListOrgsBaner.IsEmpty == false)
							_pListUnderOrgsBaners.Add(pOrg.StaticAdrevtising.UnderListOrgsBaner);
						if (pOrg.StaticAdrevtising.PanelInstrumentsBaner != null && pOrg.StaticAdrevtising.PanelInstrumentsBaner.IsEmpty == false)
							_pListTopPanelBaners.Add(pOrg.StaticAdrevtising.PanelInstrumentsBaner);
						if (pOrg.StaticAdrevtising.BottomBanner != null && pOrg.StaticAdrevtising.BottomBanner.IsEmpty == false)
							_pListBottomBaners.Add(pOrg.StaticAdrevtising.BottomBanner);
					}
						
				}
			}

			// Теперь сам каталог
			int iTempLength2 = 0;
            // The catalogue is read after all organisations because the loaded, sorted list is
            // passed to the heading loader.
            pOrganizationList.pRootLevel = CLevelHeading.LoadFromBuffer(_pMap, null, _pBuffer, iOffsetTempBuffer, out iTempLength2, pListAllOrganization);
			pOrganizationList.pListAllOrganizations = pListAllOrganization;
			iOffsetTempBuffer += iTempLength2;

			// This is the number of bytes consumed from _iOffset; for example, reading from 10 to
			// 58 gives 48.
			_iLengthBuffer = iOffsetTempBuffer - _iOffset;

			return pOrganizationList;
		}


		#region Удаление
		/// <summary>
		/// Удаление
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} // Dispose

		/// <summary>
		/// Удаление
		/// </summary>
		private void Dispose(bool _bDisposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (!this.bDisposed)
			{
				if (_bDisposing)
				{
					if (pListAllOrganizations != null)
					{
						// Organisations are disposed only on an explicit Dispose.
						foreach (COrganization org in pListAllOrganizations)
						{
							org.Dispose();
						} 
					} 
				} 
				bDisposed = true;
			}
		} // Dispose
		#endregion
	}
}
