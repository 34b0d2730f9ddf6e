using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SelneRio.ConvertLibrary;

namespace SelneRio.ObjectImplementation
{
	public class CAddressBuilding
	{
		#region данные
		//инициализация имен разделов ini-файла
		private const string S_SECTION_ADDRESSES = "ADDRESSES";

		//инициализация имен параметров
		private const string S_ADDRESS_VALUE = "Address_";

		string sCity; //город
		string sStreet; //улица
		string sBuilding; //строение (номер дома)
		#endregion

		#region Свойства
		public string City
		{
			get { return sCity; }
			set { sCity = value; }
		}

		public string Street
		{
			get { return sStreet; }
			set { sStreet = value; }
		}

		public string Building
		{
			get { return sBuilding; }
			set { sBuilding = value; }
		}
		#endregion

		#region Конструктор
		public CAddressBuilding(string _sCity,
								   string _sStreet,
								   string _sBuilding)
		{
			sCity = _sCity;
			sStreet = _sStreet;
			sBuilding = _sBuilding;
		}
		#endregion

		#region Методы
		/// <summary>
		/// создание копии объекта
		/// </summary>
		/// <returns>копия объекта</returns>
		public CAddressBuilding CreateCopy()
		{
			return new CAddressBuilding(sCity, sStreet, sBuilding);
		}

		/// <summary>
		/// создание копии объекта
		/// </summary>
		/// <param name="_pObject">объект, с которого будет скопирована информация об адресе</param>
		/// <returns>копия объекта</returns>
		public static CAddressBuilding CreateCopy(CAddressBuilding _pObject)
		{
			// A null source yields null rather than an empty address.
			if (_pObject == null)
			{
				return null;
			}

			return new CAddressBuilding(_pObject.sCity,
										  _pObject.sStreet,
										  _pObject.sBuilding);
		}

		/// <summary>
		/// загрузка объекта из буфера определенного вида
		/// </summary>
		/// <param name="_bBuffer">буфер</param>
		/// <param name="_iOffset">смещение в буфере</param>
		/// <param name="_iLengthData">количество байт в буфере, занятой загруженной информацией</param>
		/// <returns>загруженный объект</returns>
		public static CAddressBuilding LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthData)
		{
			// Parts are read in the same order GetBytes writes them: city, street, building;
			// reordering either side breaks the round trip.
			int iOffset = _iOffset;
			byte bLen;

			// Each part occupies one length byte followed by bLen bytes, so the cursor advances by
			// bLen + 1; bLen is a byte, which caps each part at 255 bytes.
			string sCity = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLen);
			iOffset += bLen + 1;

			string sStreet = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLen);
			iOffset += bLen + 1;

			string sBuilding = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLen);
			iOffset += bLen + 1;

			// Bytes consumed from _iOffset, e.g. parts of 5, 7 and 2 bytes give (5+1)+(7+1)+(2+1)
			// = 17.
			_iLengthData = iOffset - _iOffset;

			return new CAddressBuilding(sCity, sStreet, sBuilding);
		}

		/// <summary>
		/// создание массива байт для хранения информации.
		/// Адрес: <Город><Улица><Строение>
		/// </summary>
		/// <returns>массив байт с информацией</returns>
		public byte[] GetBytes()
		{
			byte[] bCity = CBufferConvert.GetBytesStringWithLength(sCity);
			byte[] bStreet = CBufferConvert.GetBytesStringWithLength(sStreet);
			byte[] bBuilding = CBufferConvert.GetBytesStringWithLength(sBuilding);

			// The result is exactly the sum of the three length-prefixed blocks, with no separator
			// or header between them.
			byte[] bResult = new byte[bCity.Length + bStreet.Length + bBuilding.Length];
			int iOffset = 0;

			bCity.CopyTo(bResult, iOffset);
			// Plain assignment is correct here only because the city block starts at offset 0; the
			// next block uses += to accumulate.
			iOffset = bCity.Length;

			bStreet.CopyTo(bResult, iOffset);
			iOffset += bStreet.Length;

			bBuilding.CopyTo(bResult, iOffset);

			return bResult;
		}
		#endregion
	}
}
