using System;
using System.Collections.Generic;

namespace SelneRio.ObjectImplementation
{
	/// <summary>
	/// Атрибут
	/// </summary>
	public class CAttribute : System.IComparable
	{
		private string sCode;
		/// <summary>
		/// Код
		/// </summary>
		public string Code
		{
			get { return sCode; }
			set { sCode = value; }
		}
		
		private string sValue;
		/// <summary>
		/// Значений
		/// </summary>
		public string Value
		{
			get { return sValue; }
			set { sValue = value; }
		}


    /// <summary>
    /// A code that is null or only whitespace counts as empty; the value is not checked.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (sCode == null)
          return true;
        if (sCode.Trim().Length <= 0)
          return true;
        return false;
      }
    }


		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="_sCode">Код</param>
		/// <param name="_sValue">Значение</param>
		public CAttribute(string _sCode, string _sValue)
		{
			sCode = _sCode;
			sValue = _sValue;
		}

    /// <summary>
    /// Метод сравнения
    /// </summary>
    public int CompareTo(object _pObject)
    {
      // Null sorts before any attribute, so an attribute always compares greater than null.
      if (_pObject == null)
        return 1;

      CAttribute pAttribute = null;
      try
      {
        // An object that is not an attribute also compares as greater instead of raising an error.
        pAttribute = (CAttribute)_pObject;
      }
      catch
      {
        return 1;
      }
      // Ordering is by code, then by value; a null code or, on equal codes, a null value throws
      // here.
      int iRet = sCode.CompareTo(pAttribute.sCode);
      if (iRet == 0)
        return sValue.CompareTo(pAttribute.sValue);
      return iRet;
    }
    /// <summary>
    /// Метод сравнения
    /// </summary>
    public int CompareTo(CAttribute _pObject)
    {
      if (_pObject == null)
        return 1;

      int iRet = sCode.CompareTo(_pObject.sCode);
      if (iRet == 0)
        return sValue.CompareTo(_pObject.sValue);
      return iRet;
    }
	}


	/// <summary>
	/// Список атрибутов
	/// </summary>
	public class CListAttributes
	{
    /// <summary>
    /// Created on the first add; until then the indexer returns null and Count returns zero.
    /// </summary>
    private List<CAttribute> pListAttributes;

    /// <summary>
    /// Атрибут по индексу
    /// </summary>
    /// <param name="index">индекс</param>
    public CAttribute this[int index]
    {
      get
      {
        if (pListAttributes == null)
          return null;
        // An out-of-range index returns null instead of throwing.
        if (index < 0 || index >= pListAttributes.Count)
          return null;
        return pListAttributes[index];
      }
    }

    /// <summary>
    /// Список атрибутов
    /// </summary>
    public List<CAttribute> ListAttributes
    {
      // Returns the live list, so outside changes can break its sorted order and the duplicate
      // checks.
      get { return pListAttributes; }
    }

    /// <summary>
    /// Количество атрибутов
    /// </summary>
    public int Count
    {
      get
      {
        if (pListAttributes == null)
          return 0;
        return pListAttributes.Count;
      }
    }


		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public CListAttributes()
		{
		}


    /// <summary>
    /// Добавить атрибут
    /// </summary>
    /// <param name="_pAttribute">Атрибут</param>
    /// <returns>Возвращает true в случае добавления атрибута</returns>
    public bool AddAttribute(CAttribute _pAttribute)
    {
      if (pListAttributes == null)
      {
        pListAttributes = new List<CAttribute>();
      }
      // Binary search needs the list kept sorted, which only the inserts below guarantee.
      int iIndex = pListAttributes.BinarySearch(_pAttribute);
      if (iIndex < 0)
      {
        // A negative result is the bitwise complement of the insertion point, so -3 gives index 2.
        iIndex = -iIndex - 1;
        
        if (iIndex >= pListAttributes.Count)
        {
          pListAttributes.Add(_pAttribute);
        }
        else
        {
          pListAttributes.Insert(iIndex, _pAttribute);
        }
        return true;
      }
      // An attribute with the same code and value is already present, so duplicates are refused.
      return false;
    }
    /// <summary>
    /// Добавить атрибут
    /// </summary>
    /// <param name="_sCode">Код атрибута</param>
    /// <param name="_sValue">Значение атрибута</param>
    /// <returns>Возвращает true в случае добавления атрибута</returns>
    public bool AddAttribute(string _sCode, string _sValue)
    {
      CAttribute pAttribute = new CAttribute(_sCode, _sValue);
      return AddAttribute(pAttribute);
    }

    /// <summary>
    /// Удалить атрибут
    /// </summary>
    /// <param name="_pAttribute">Атрибут</param>
    /// <returns>Возвращает true в случае удаления атрибута</returns>
    public bool DeleteAttribute(CAttribute _pAttribute)
    {
      if (pListAttributes == null)
        return false;

      if (_pAttribute == null)
        return false;

      // Remove matches by reference equality, since attributes do not override Equals, so an equal
      // but separate attribute is not removed.
      return pListAttributes.Remove(_pAttribute);
    }
    /// <summary>
    /// Удалить атрибут
    /// </summary>
    /// <param name="_iIndex">Индекс</param>
    /// <returns>Возвращает true в случае удаления атрибута</returns>
    public bool DeleteAttribute(int _iIndex)
    {
      if (pListAttributes == null)
        return false;

      if (_iIndex < 0 || _iIndex >= pListAttributes.Count)
        return false;

      pListAttributes.RemoveAt(_iIndex);
      return true;
    }
	}
}
