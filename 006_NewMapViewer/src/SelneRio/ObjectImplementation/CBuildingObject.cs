/*
 * Represents one building on the map. It holds a floor count, a purpose stored both as display
 * text and as an enum value, an optional name, a post index and a list of street addresses, and it
 * paints the building's shape through the drawing object inherited from CObjectMap. The
 * constructors and ReInitData keep the purpose text and the enum in step by passing one through
 * GetTypePurpose or GetCaptionPurpose. GetBytes and LoadFromBuffer turn a building into bytes and
 * back, in a fixed field order that the reader walks by advancing an offset. Both Draw overloads
 * pick a fill colour from the selection state and the purpose, then draw either a borderless fill
 * or a bordered fill with a centred label, depending on the screen scale.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using SelneRio.ConvertLibrary;
using SelneRio.AddressList;
using SelneRio.OrganizationList;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;


namespace SelneRio.ObjectImplementation {
  // Класс объекта-здания
	public class CBuildingObject : CObjectMap, IDisposable {
		/// <summary>
		/// Shared stock pen and brushes from System.Drawing, used for borders and purpose colours.
		/// They are static, so no instance owns them, and Dispose leaves them alone.
		/// </summary>
		private static Pen pPenBorder_Black = Pens.Black;

		private static Brush pBrush_Black   = Brushes.Black;
		private static Brush pBrush_Orange = Brushes.Orange;
		private static Brush pBrush_Lime  = Brushes.Lime;
		private static Brush pBrush_Gray   = Brushes.Gray;

		/// <summary>
		/// Purpose-specific fills. The mapping from purpose to brush lives in the switch inside
		/// each Draw overload, so a new colour has to be added to both switches.
		/// </summary>
		private static Brush pBrush_LightGreen      = Brushes.LightGreen;
		private static Brush pBrush_DarkGreen       = Brushes.DarkGreen;
		private static Brush pBrush_MediumVioletRed = Brushes.MediumVioletRed;
		private static Brush pBrush_DarkViolet      = Brushes.DarkViolet;
		private static Brush pBrush_Aquamarine      = Brushes.Aquamarine;
		private static Brush pBrush_Bisque          = Brushes.Bisque;
		private static Brush pBrush_Yellow          = Brushes.Yellow;

		// Для номера   дома
		private static Font pFontDrawingTextBuildingNumber = new Font( FontFamily.GenericSansSerif, 12, FontStyle.Regular );


		private const string S_ID_ATTRIBUTE         = "ID";
    private const string S_PURPOSE_ATTRIBUTE    = "Purpose";
    private const string S_CAPTION_ATTRIBUTE    = "Caption";
    private const string S_NUM_FLOORS_ATTRIBUTE = "Floors";
    // Для адресов
    private const string S_SECTION_ADDRESSES    = "ADDRESSES";
    private const string S_ADDRESS_VALUE        = "Address_";
    private const string S_ATTRIBUTE_CITY       = "City";
    private const string S_ATTRIBUTE_STREET     = "Street";
    private const string S_ATTRIBUTE_BUILDING   = "Building";

		/// <summary>
		/// Floor count. GetBytes writes it and LoadFromBuffer reads it back as a 4-byte integer.
		/// </summary>
		protected int    iNumFloors = -1;            // НЕ УКАЗАНО!
 		/// <summary>
 		/// Purpose as display text. Constructors and ReInitData keep it paired with ePurposeType.
 		/// </summary>
 		protected string sPurpose;
    protected string sName;
    protected string sPostIndex;
    /// <summary>
    /// Enum form of the purpose. It decides the fill colour in Draw, and GetBytes writes it as a
    /// single byte.
    /// </summary>
    protected _e_PurposesBuildings ePurposeType;
		/// <summary>
		/// Created together with the object, so the members below see an empty list rather than
		/// null unless a subclass replaces it.
		/// </summary>
		protected List<CAdressBuilding>   pListAdresses = new List<CAdressBuilding>();

    public int NumFloors {
			get {	return iNumFloors; }
		}
		public string Purpose {
			get {	return sPurpose; }
		}
    /// <summary>
    /// Returns the live list itself, so callers can change its contents without going through
    /// AddAdressInList.
    /// </summary>
    public List<CAdressBuilding> ListAdresses {
      get {	return pListAdresses; }
    }

    /// <summary>
    /// Builds one line from all addresses: the post index and a comma when the post index has
    /// non-blank text, then each FullAdress joined by " / ". For post index "123" and addresses A
    /// and B the result is "123, A / B". With no addresses the result is "" even when a post index
    /// is set.
    /// </summary>
    public string FullAdressesString {
      get {
        if( pListAdresses == null ) {  return "";  }
        if( pListAdresses.Count < 1 ) {  return "";  }

        string sFindAdress = "";
        // Trim is used only for the emptiness test; the untrimmed post index is what gets
        // appended.
        if( sPostIndex != null && sPostIndex.Trim().Length > 0 )    {  sFindAdress += sPostIndex + ", ";  }
        sFindAdress += pListAdresses[0].FullAdress;
        for( int index = 1; index < pListAdresses.Count; ++index )
          sFindAdress += " / " + pListAdresses[index].FullAdress;
        return sFindAdress;
      }
    }

    public string Name {
      set {  sName = value;  }
      get {	return sName;   }
    }

    public string PostIndex {
      set {  sPostIndex = value;  }
      get {	return sPostIndex; }
    }

    /// <summary>
    /// Read-only here. It changes only through a constructor or ReInitData, and both also refresh
    /// sPurpose.
    /// </summary>
    public _e_PurposesBuildings PurposeType {
      get {	return ePurposeType; }
    }


		// Если задан тип назначения _e_PurposesBuildings - то рекомендуется 
		// использовать следующий конструктор
    public CBuildingObject( int _iID, int _iNumFloors, string _sPurpose, string _sName, string _sPostIndex )
			: base( _iID, _e_TypesObjectsMap.Building )
		{
			 // The purpose text is mapped through GetTypePurpose. Text that is not in that table
			 // leaves ePurposeType as Unknown while sPurpose keeps the given text. A null purpose
			 // fails there, because ToLower is called on it directly.
			 sPostIndex = _sPostIndex;
			 iNumFloors = _iNumFloors;
			 sPurpose   = _sPurpose;
       ePurposeType = GetTypePurpose( _sPurpose );
       sName      = _sName;

			 // Border-and-label threshold for Draw. At screen scales above 300 the shape is filled
			 // with no border and no label.
			 this.iScaleDrawPen = 300;
		}

    /// <summary>
    /// Same as the previous constructor, but the name stays null, so GetBalloonText leaves it out.
    /// </summary>
    public CBuildingObject( int _iID, int _iNumFloors, string _sPurpose, string _sPostIndex )
      : base( _iID, _e_TypesObjectsMap.Building )
    {
      sPostIndex = _sPostIndex;
      iNumFloors = _iNumFloors;
      sPurpose = _sPurpose;
      ePurposeType = GetTypePurpose( _sPurpose );
      sName = null;

      this.iScaleDrawPen = 300;
    }


    /// <summary>
    /// The enum supplies the purpose, and GetCaptionPurpose fills in the matching text.
    /// LoadFromBuffer uses this form.
    /// </summary>
    public CBuildingObject( int _iID, int _iNumFloors, _e_PurposesBuildings _ePurpose, string _sName, string _sPostIndex )
      : base( _iID, _e_TypesObjectsMap.Building )
    {
      sPostIndex = _sPostIndex;
      iNumFloors = _iNumFloors;
      ePurposeType = _ePurpose;
      sPurpose = GetCaptionPurpose( ePurposeType );
      sName = _sName;

      this.iScaleDrawPen = 300;
    }

    /// <summary>
    /// Enum form without a name; sName stays null.
    /// </summary>
    public CBuildingObject( int _iID, int _iNumFloors, _e_PurposesBuildings _ePurpose, string _sPostIndex )
      : base( _iID, _e_TypesObjectsMap.Building )
    {
      sPostIndex = _sPostIndex;
      iNumFloors = _iNumFloors;
      ePurposeType = _ePurpose;
      sPurpose = GetCaptionPurpose( ePurposeType );
      sName = null;

      this.iScaleDrawPen = 300;
    }


		// reinicilazing data of building  - without changing ID
		public void ReInitData( int _iID, int _iNumFloors, string _sPurpose, string _sPostIndex ) {
			 // Rebinds this building to new stored data while keeping the same object. This
			 // overload resets the name to null, unlike the five-argument one. Addresses,
			 // visibility and the border scale are not touched.
			 sPostIndex = _sPostIndex;

			// При первом создании объекта _e_TypesObjectsMap.Bulding
			// был задан теукщий _iIDInternatMapObject 
			// этот идентификатор не может меняться, поэтому он не присваивается
			// По этой же причие вызывется функция - а не конструктор! 

			// ID in main data base
			iID              = _iID;
			iNumFloors       = _iNumFloors;
			sPurpose         = _sPurpose;
			ePurposeType     = GetTypePurpose( _sPurpose );
			sName            = null;
		}

    /// <summary>
    /// Same as the overload above, but it also sets the name. The purpose text again goes through
    /// GetTypePurpose, with the same non-null requirement.
    /// </summary>
    public void ReInitData( int _iID, int _iNumFloors, string _sPurpose, string _sName, string _sPostIndex ) {
      sPostIndex = _sPostIndex;

      // При первом создании объекта _e_TypesObjectsMap.Bulding
      // был задан теукщий _iIDInternatMapObject 
      // этот идентификатор не может меняться, поэтому он не присваивается
      // По этой же причие вызывется функция - а не конструктор! 

      // ID in main data base
      iID = _iID;
      iNumFloors = _iNumFloors;
      sPurpose = _sPurpose;
      ePurposeType = GetTypePurpose( _sPurpose );
      sName = _sName;
    }



    // ***************************************************************************************
		// 
		// 
		// Сохранение в файл и чтение из файла
		// 
		public static CBuildingObject LoadFromBuffer( byte[] _bBuffer, int _iOffset, Version _pVersionData, out int _iLengthBufferData ) {
			// Начало инициализации буфера
			int iBufferOffset = _iOffset;
			// Reads the fields in this order: ID, visible scale, caption (only when the data
			// version's Minor is above 1), floors, purpose byte, name, post index. The offset
			// advances past each field, and the total number of bytes consumed comes back through
			// _iLengthBufferData. BitConverter reads integers in the machine's byte order.
			int iID           = BitConverter.ToInt32( _bBuffer, iBufferOffset );     iBufferOffset += 4;
			int iVisibleScale = BitConverter.ToInt32( _bBuffer, iBufferOffset );     iBufferOffset += 4;

			// Чтение описания  обхекта, если это поддерживается версией файла данных
			byte bStringLength;  // Длина строки
			string sDescriptionCaption = null;
			// Data with Minor 0 or 1 has no caption, so Caption ends up null and no bytes are
			// skipped for it.
			if (_pVersionData.Minor > 1) {
				sDescriptionCaption = CBufferConvert.GetStringFromBuffer( _bBuffer, iBufferOffset, out bStringLength );
				// The offset moves past the reported string length plus one more byte taken by the
				// string's encoding.
				iBufferOffset += bStringLength + 1;
			}

			int iNumFloors       = BitConverter.ToInt32( _bBuffer, iBufferOffset );  iBufferOffset += 4;

			_e_PurposesBuildings eTypePurpose;
			// A cast from byte to enum does not check the value, so any byte becomes an enum
			// value. The catch is reached when the index falls outside the buffer, and it gives
			// Unknown.
			try { eTypePurpose     = (_e_PurposesBuildings)_bBuffer[iBufferOffset];  }
			catch {
				eTypePurpose = _e_PurposesBuildings.Unknown;
			}
			// Advances by one whichever branch ran above.
			iBufferOffset += 1;

			string sName    = CBufferConvert.GetStringFromBuffer( _bBuffer, iBufferOffset, out bStringLength ); iBufferOffset += bStringLength + 1;
      string sPostIndex = CBufferConvert.GetStringFromBuffer( _bBuffer, iBufferOffset, out bStringLength ); iBufferOffset += bStringLength + 1;

			// Uses the enum constructor, so sPurpose comes from GetCaptionPurpose, not from stored
			// text.
			CBuildingObject pBuilding = new CBuildingObject( iID, iNumFloors, eTypePurpose, sName, sPostIndex );

			// Оформление результата - инициализация внешних переменных
			pBuilding.ScaleVisible = iVisibleScale;
			pBuilding.Caption = sDescriptionCaption;

			// Выход из функции
			_iLengthBufferData = iBufferOffset - _iOffset;
			// Example with Minor above 1, a caption of reported length 5, a name of 3 and a post
			// index of 6: 4 + 4 + 6 + 4 + 1 + 4 + 7 = 30 bytes consumed.
			return pBuilding;
		}



		public override void MoveObject( CGeoCoordinate _pInterval ) {
			throw new Exception("The method or operation is not implemented.");
		}

    /// <summary>
    /// There is no duplicate check, so the same address can be added twice and then appears twice
    /// in FullAdressesString.
    /// </summary>
    public void AddAdressInList( CAdressBuilding _pAdressBuilding ) {
      // Только для чтения - нельзя менять - только через эту функцию
      pListAdresses.Add( _pAdressBuilding );
    }

    /// <summary>
    /// Collects the distinct parent organizations of all branches at every address, comparing by ID
    /// with a linear scan. The cost therefore grows with the number of branches times the number of
    /// organizations already found. It returns null only when the address list is null, and an
    /// empty list when there are no branches. Each branch must have a non-null Parent, because its
    /// ID is read.
    /// </summary>
    public List<COrganization> GetListOrganizations(  ) {
      if( pListAdresses == null ) {
        return null;
      }
      List<COrganization> pListOrganizations = new List<COrganization>();

      for( int index = 0; index < pListAdresses.Count; ++index ) {
        CAdressBuilding pAddress = pListAdresses[index];
        // Addresses without a branch list are skipped, not treated as an error.
        if( pAddress.ListBranches == null )    continue;

        for( int indexBranch = 0; indexBranch < pAddress.ListBranches.Count; ++indexBranch ) {
          COrganization pOrganizationOwn = pAddress.ListBranches[indexBranch].Parent;

          bool bFind = false;
          for( int indexOrg = 0; indexOrg < pListOrganizations.Count; ++indexOrg ) {
            if( pListOrganizations[indexOrg].ID == pOrganizationOwn.ID ) {
              bFind = true;
              break;
            }
          }
          // The first occurrence wins: the organization object kept is the one from the earliest
          // address and branch.
          if( bFind == false ) {
            pListOrganizations.Add( pOrganizationOwn );
          }
        }
      }

      return pListOrganizations;
    }

	  /// <summary>
	  /// Per-instance font for the label in Draw. Unlike the static font, it is released in
	  /// Dispose, so calling Draw after Dispose would measure and draw with a disposed font.
	  /// </summary>
	  protected Font pFontDrawingText = new Font( FontFamily.GenericSansSerif, 12, FontStyle.Regular );

    // ***************************************************************************************
    // 
    // Преобразования
    // 
    public static _e_PurposesBuildings GetTypePurpose( string _sCaptionPurpose ) {
      // Lowercasing makes the match case-insensitive, but otherwise the text must match exactly,
      // spaces and punctuation included. A leading space, as in " Склад", gives Unknown because
      // nothing is trimmed.
      string sText = _sCaptionPurpose.ToLower( );

      if( sText == "административное здание" )                   return _e_PurposesBuildings.AdministrationBuilding;
      if( sText == "сооружение" )                                return _e_PurposesBuildings.Construction;
      if( sText == "автомойка" )                                 return _e_PurposesBuildings.CarWash;
      if( sText == "строящееся здание" )                         return _e_PurposesBuildings.ConstructionBuilding;
      if( sText == "хозяйственный корпус" )                      return _e_PurposesBuildings.EconomyKorpus;
      if( sText == "магазин" )                                   return _e_PurposesBuildings.Shop;
      if( sText == "гараж" )                                     return _e_PurposesBuildings.Garage;
      if( sText == "жилой дом" )                                 return _e_PurposesBuildings.ApartmentHouse;
      // Several entries accept both a combined caption and each single word; "баня" and "бани,
      // сауны" give the same value.
      if( sText == "бани, сауны" || sText == "баня" || sText == "сауна" )            return _e_PurposesBuildings.BathSauna;
      if( sText == "склад" )                                     return _e_PurposesBuildings.Warehouse;
      if( sText == "жилой дом с административными помещениями" ) return _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises;
      if( sText == "медицинское учреждение" )                    return _e_PurposesBuildings.MedicalInstitution;
      if( sText == "производственный корпус" )                   return _e_PurposesBuildings.IndustrialKorpus;
      if( sText == "сто" )                                       return _e_PurposesBuildings.STO;
      if( sText == "частный дом" )                               return _e_PurposesBuildings.PrivateHouse;
      if( sText == "строящийся жилой дом" )                      return _e_PurposesBuildings.ConstructionApartmentHouse;
      if( sText == "школа" )                                      return _e_PurposesBuildings.School;
      if( sText == "детский сад, ясли" || sText == "детский сад" || sText == "ясли" ) return _e_PurposesBuildings.KinderGarten;
      if( sText == "спортивное сооружение" )                     return _e_PurposesBuildings.SportConstruction;
      if( sText == "общежитие" )                                 return _e_PurposesBuildings.Hostel;
      if( sText == "вуз" )                                       return _e_PurposesBuildings.HighSchool;
      if( sText == "ресторан, столовая, кафе" || sText == "ресторан" || sText == "столовая" || sText == "кафе" ) return _e_PurposesBuildings.RestaurantDiningRoomCafe;
      if( sText == "декоративное сооружение" )                   return _e_PurposesBuildings.DekorationConstruction;
      if( sText == "проходная, кпп" || sText == "проходная" || sText == "кпп" ) return _e_PurposesBuildings.KPP;
      // "азс/агзс" maps to AZS, while plain "агзс" maps to AGZS.
      if( sText == "азс" || sText == "азс/агзс" )                return _e_PurposesBuildings.AZS;
      if( sText == "агзс" )                                      return _e_PurposesBuildings.AGZS;
      if( sText == "автостоянка" )                               return _e_PurposesBuildings.Parking;
      if( sText == "пост гибдд" )                                return _e_PurposesBuildings.PostGIBDD;
      if( sText == "мастерская" )                                return _e_PurposesBuildings.Workshop;
      if( sText == "санаторий, профилакторий" || sText == "санаторий" || sText == "профилакторий" ) return _e_PurposesBuildings.SanatoriumDispensary;
      if( sText == "торговый павильон" )                         return _e_PurposesBuildings.TradingPavilion;
      if( sText == "памятник" )                                  return _e_PurposesBuildings.Monument;
      if( sText == "техникум, училище" || sText == "техникум" || sText == "училище" ) return _e_PurposesBuildings.TechnicalSchoolSchool;
      if( sText == "культурное учреждение" )                     return _e_PurposesBuildings.CulturalEstablishment;
      if( sText == "ремонтируемое здание" )                      return _e_PurposesBuildings.RepairedBuilding;
      if( sText == "гостиница" )                                 return _e_PurposesBuildings.Hotel;
      if( sText == "автосалон" )                                 return _e_PurposesBuildings.AutoSalon;
      if( sText == "строящееся административное здание" )        return _e_PurposesBuildings.ConstructionAdministrationBuilding;
      if( sText == "ветлечебница" )                              return _e_PurposesBuildings.VeterinaryClinic;
      if( sText == "религиозное сооружение" )                    return _e_PurposesBuildings.ReligiousConstruction;
      if( sText == "корпус больницы" )                           return _e_PurposesBuildings.HospitalKorpus;
      if( sText == "пристань" )                                  return _e_PurposesBuildings.LandingStage;
      if( sText == "спортивная база" )                           return _e_PurposesBuildings.SportsBase;
      if( sText == "торгово-развлекательный комплекс" )          return _e_PurposesBuildings.TradingEntertainingComplex;
      if( sText == "наружная реклама" )                          return _e_PurposesBuildings.ExternAdvertising;
      if( sText == "научное учреждение" )                        return _e_PurposesBuildings.ScientificInstitution;
      if( sText == "торговый центр" )                            return _e_PurposesBuildings.TradingEntertaining;
      if( sText == "аэропорт" )                                  return _e_PurposesBuildings.Airport;
      if( sText == "база отдыха, пансионат" )                    return _e_PurposesBuildings.BaseRestBoardingHouse;
      if( sText == "супермаркет" )                               return _e_PurposesBuildings.Supermarket;
      if( sText == "подземное сооружение" )                      return _e_PurposesBuildings.UndergroundConstruction;
      if( sText == "развлекательное, игорное заведение" )        return _e_PurposesBuildings.EntertainingGamblingInstitution;
      if( sText == "теплица" )                                   return _e_PurposesBuildings.Hothouses;
      if( sText == "начальная школа-сад" )                       return _e_PurposesBuildings.EasySchool_Garden;

      // Any unmatched text, including the empty string, falls through to Unknown.
      return _e_PurposesBuildings.Unknown;
    }

    /// <summary>
    /// Works in the opposite direction to GetTypePurpose. Each caption here lowercases to a string
    /// that GetTypePurpose maps back to the same value. The Unknown caption is not in that table,
    /// so it also maps back to Unknown.
    /// </summary>
    public static string GetCaptionPurpose( _e_PurposesBuildings _ePurpose ) {
      switch( _ePurpose ) {
        case _e_PurposesBuildings.Unknown:                         return "Неизвестный тип здания";
        case _e_PurposesBuildings.AdministrationBuilding:          return "Административное здание";
        case _e_PurposesBuildings.Construction:                    return "Сооружение";
        case _e_PurposesBuildings.CarWash:                         return "Автомойка";
        case _e_PurposesBuildings.ConstructionBuilding:            return "Строящееся здание";
        case _e_PurposesBuildings.EconomyKorpus:                   return "Хозяйственный корпус";
        case _e_PurposesBuildings.Shop:                            return "Магазин";
        case _e_PurposesBuildings.Garage:                          return "Гараж";
        case _e_PurposesBuildings.ApartmentHouse:                  return "Жилой дом";
        case _e_PurposesBuildings.BathSauna:                       return "Бани, сауны";
        case _e_PurposesBuildings.Warehouse:                       return "Склад";
        case _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises: return "Жилой дом с административными помещениями";
        case _e_PurposesBuildings.MedicalInstitution:              return "Медицинское учреждение";
        case _e_PurposesBuildings.IndustrialKorpus:                return "Производственный корпус";
        case _e_PurposesBuildings.STO:                             return "СТО";
        case _e_PurposesBuildings.PrivateHouse:                    return "Частный дом";
        case _e_PurposesBuildings.ConstructionApartmentHouse:      return "Строящийся жилой дом";
        case _e_PurposesBuildings.School:                          return "Школа";
        case _e_PurposesBuildings.KinderGarten:                    return "Детский сад, ясли";
        case _e_PurposesBuildings.SportConstruction:               return "Спортивное сооружение";
        case _e_PurposesBuildings.Hostel:                          return "Общежитие";
        case _e_PurposesBuildings.HighSchool:                      return "ВУЗ";
        case _e_PurposesBuildings.RestaurantDiningRoomCafe:        return "Ресторан, столовая, кафе";
        case _e_PurposesBuildings.DekorationConstruction:          return "Декоративное сооружение";
        case _e_PurposesBuildings.KPP:                             return "Проходная, КПП";
        case _e_PurposesBuildings.AZS:                             return "АЗС";
        case _e_PurposesBuildings.AGZS:                            return "АГЗС";
        case _e_PurposesBuildings.Parking:                         return "Автостоянка";
        case _e_PurposesBuildings.PostGIBDD:                       return "Пост ГИБДД";
        case _e_PurposesBuildings.Workshop:                        return "Мастерская";
        case _e_PurposesBuildings.SanatoriumDispensary:            return "Санаторий, профилакторий";
        case _e_PurposesBuildings.TradingPavilion:                 return "Торговый павильон";
        case _e_PurposesBuildings.Monument:                        return "Памятник";
        case _e_PurposesBuildings.TechnicalSchoolSchool:           return "Техникум, училище";
        case _e_PurposesBuildings.CulturalEstablishment:           return "Культурное учреждение";
        case _e_PurposesBuildings.RepairedBuilding:                return "Ремонтируемое здание";
        case _e_PurposesBuildings.Hotel:                           return "Гостиница";
        case _e_PurposesBuildings.AutoSalon:                       return "Автосалон";
        case _e_PurposesBuildings.ConstructionAdministrationBuilding: return "Строящееся административное здание";
        case _e_PurposesBuildings.VeterinaryClinic:                return "Ветлечебница";
        case _e_PurposesBuildings.ReligiousConstruction:           return "Религиозное сооружение";
        case _e_PurposesBuildings.HospitalKorpus:                  return "Корпус больницы";
        case _e_PurposesBuildings.LandingStage:                    return "Пристань";
        case _e_PurposesBuildings.SportsBase:                      return "Спортивная база";
        case _e_PurposesBuildings.TradingEntertainingComplex:      return "Торгово-развлекательный комплекс";
        case _e_PurposesBuildings.ExternAdvertising:               return "Наружная реклама";
        case _e_PurposesBuildings.ScientificInstitution:           return "Научное учреждение";
        case _e_PurposesBuildings.TradingEntertaining:             return "Торговый центр";
        case _e_PurposesBuildings.Airport:                         return "Аэропорт";
        case _e_PurposesBuildings.BaseRestBoardingHouse:           return "База отдыха, пансионат";
        case _e_PurposesBuildings.Supermarket:                     return "Супермаркет";
        case _e_PurposesBuildings.UndergroundConstruction:         return "Подземное сооружение";
        case _e_PurposesBuildings.EntertainingGamblingInstitution: return "Развлекательное, игорное заведение";
        case _e_PurposesBuildings.Hothouses:                       return "Теплица";
        case _e_PurposesBuildings.EasySchool_Garden:               return "Начальная школа-сад";

        // Values that name no listed member, such as an arbitrary byte cast in LoadFromBuffer, get
        // the same caption as Unknown.
        default: return "Неизвестный тип здания";
      }
    }





    /// <summary>
    /// Joins the non-empty parts among name, address line and purpose text, one part per line. With
    /// no name, address "A" and purpose "Склад" the result is "A\nСклад". With all three empty it
    /// is "".
    /// </summary>
    public override string GetBalloonText() {
      string sCaption = "";

      if( !String.IsNullOrEmpty( sName ) ) {
        sCaption += sName;
      }

      if( !String.IsNullOrEmpty( this.FullAdressesString ) ) {
        // A newline is added only between parts, never at the start.
        if( sCaption != "" )   sCaption += "\n";
        sCaption += FullAdressesString;
      }

      if( !String.IsNullOrEmpty( this.Purpose ) ) {
        if( sCaption != "" )   sCaption += "\n";
        sCaption += Purpose;
      }

      return sCaption;
    }

		/// <summary>
		/// Paints the building without clipping. Two scale checks run in order: the first can hide
		/// the object entirely, and the second decides whether the border and label appear.
		/// </summary>
		public override void Draw( Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords ) {
			// An iScaleVisible of zero or less turns hiding off. Example: with iScaleVisible 500,
			// a screen scale of 800 skips drawing, while 400 continues.
			if (_pOperationAboveCoords.ScaleLocal_Screen > this.iScaleVisible && iScaleVisible > 0)
				return;										// не отрисовывать

      // Without a drawing implementation there is no shape, so nothing is painted.
      if( pDrawImplementation == null )
        return;

      Brush pBrushColorDraw = null;

      // Selection overrides the purpose colour.
      if( bSelected ) {
        pBrushColorDraw = Brushes.Red;
      }
      else {
        // Same mapping as in the other Draw overload. Purposes not listed, Unknown included, are
        // painted gray.
        switch( ePurposeType ) {
          case _e_PurposesBuildings.PrivateHouse: pBrushColorDraw = pBrush_Orange; break;

          case _e_PurposesBuildings.ApartmentHouse:
          case _e_PurposesBuildings.Hostel: pBrushColorDraw = pBrush_Lime; break;

          case _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises: pBrushColorDraw = pBrush_LightGreen; break;
          case _e_PurposesBuildings.AdministrationBuilding:                   pBrushColorDraw = pBrush_DarkGreen; break;

          case _e_PurposesBuildings.School:
          case _e_PurposesBuildings.KinderGarten:
          case _e_PurposesBuildings.HighSchool:
          case _e_PurposesBuildings.TechnicalSchoolSchool: pBrushColorDraw = pBrush_MediumVioletRed; break;
          case _e_PurposesBuildings.Garage:                pBrushColorDraw = pBrush_DarkViolet; break;

          case _e_PurposesBuildings.Shop:
          case _e_PurposesBuildings.Supermarket:           pBrushColorDraw = pBrush_Aquamarine; break;
          case _e_PurposesBuildings.MedicalInstitution:    pBrushColorDraw = pBrush_Bisque; break;
          case _e_PurposesBuildings.CulturalEstablishment: pBrushColorDraw = pBrush_Yellow; break;

          default: pBrushColorDraw = pBrush_Gray; break;
        }
      }

			// With iScaleDrawPen at 300, a screen scale of 400 gives a fill with a null pen and no
			// label, while 300 or less gives a black border and a label attempt. An iScaleDrawPen
			// of zero or less always takes the bordered branch.
			if( this.iScaleDrawPen > 0 && _pOperationAboveCoords.ScaleLocal_Screen > this.iScaleDrawPen ) {
        // Если указана невведимость границы - отрисовывается без границ

        pDrawImplementation.Draw( _pGraphics, _pOperationAboveCoords, pBrushColorDraw, null );
      }
      else {
        // Если нужно вывести границу объекта - то будет еще и текст
        // но если пставится минус - то он будет выведен всегда
        if (pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords, pBrushColorDraw, pPenBorder_Black)) {
          // The label is attempted only when the drawing call returns true. Its text is the first
          // address's BuildingName.
          if (pListAdresses != null && pListAdresses.Count > 0) {
            // Сначала текст - Адреса
            string sAdress = pListAdresses[0].BuildingName;

            // Для вычисления размера
            SizeF pSizeText = _pGraphics.MeasureString( sAdress, pFontDrawingText );
            // The label must fit strictly inside the shape's screen bounding box in both width and
            // height; otherwise it is skipped, not clipped.
            Rectangle pRectLocal = _pOperationAboveCoords.RectLocalToScreen( this.pDrawImplementation.GetMaxRectPolygon() );
            if( pRectLocal.Height > pSizeText.Height && pRectLocal.Width > pSizeText.Width ) {
              // Сдвиг для центра
              Point pPositionTextScreen = new Point( pRectLocal.X + pRectLocal.Width / 2,
                pRectLocal.Y + pRectLocal.Height / 2 );

              // The text is centred by placing its top-left corner half its measured size up and
              // to the left of the box centre. Example: a box at (100, 50) sized 80x40 has its
              // centre at (140, 70), so a 30x10 text starts at (125, 65).
              Brush pBrushText = Brushes.Black;
              _pGraphics.DrawString( sAdress, pFontDrawingText, pBrushText,
                pPositionTextScreen.X - pSizeText.Width / 2f, pPositionTextScreen.Y - pSizeText.Height / 2f );
            }
          }
        }
      }
		}

		/// <summary>
		/// Clipped variant: the visible map rectangle is passed on to the drawing implementation,
		/// and _bIsTextDraw lets the caller turn labels off. The visibility, colour and border
		/// rules match the other overload.
		/// </summary>
		public override void Draw( Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, 
													 CMapRect _pRectVisible, bool _bIsTextDraw ) {
			if (_pOperationAboveCoords.ScaleLocal_Screen > this.iScaleVisible && iScaleVisible > 0)
				return;										// не отрисовывать
      if( this.pDrawImplementation == null )
        return;

      Brush pBrushColorDraw = null;

      if( bSelected ) {
        pBrushColorDraw = Brushes.Red;
      }
      else {
        switch( ePurposeType ) {
          case _e_PurposesBuildings.PrivateHouse: pBrushColorDraw = pBrush_Orange; break;

          case _e_PurposesBuildings.ApartmentHouse:
          case _e_PurposesBuildings.Hostel: pBrushColorDraw = pBrush_Lime; break;

          case _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises: pBrushColorDraw = pBrush_LightGreen; break;
          case _e_PurposesBuildings.AdministrationBuilding:                   pBrushColorDraw = pBrush_DarkGreen; break;

          case _e_PurposesBuildings.School:
          case _e_PurposesBuildings.KinderGarten:
          case _e_PurposesBuildings.HighSchool:
          case _e_PurposesBuildings.TechnicalSchoolSchool: pBrushColorDraw = pBrush_MediumVioletRed; break;
          case _e_PurposesBuildings.Garage:                pBrushColorDraw = pBrush_DarkViolet; break;

          case _e_PurposesBuildings.Shop:
          case _e_PurposesBuildings.Supermarket:           pBrushColorDraw = pBrush_Aquamarine; break;
          case _e_PurposesBuildings.MedicalInstitution:    pBrushColorDraw = pBrush_Bisque; break;
          case _e_PurposesBuildings.CulturalEstablishment: pBrushColorDraw = pBrush_Yellow; break;

          default: pBrushColorDraw = pBrush_Gray; break;
        }
      }

      if( this.pDrawImplementation == null )
        return;

			// The threshold works as in the unclipped overload.
			if( this.iScaleDrawPen > 0 && _pOperationAboveCoords.ScaleLocal_Screen > this.iScaleDrawPen ) {
        // Если указана невведимость границы - отрисовывается без границ

        pDrawImplementation.Draw( _pGraphics, _pOperationAboveCoords, pBrushColorDraw, null, _pRectVisible );
      }
      else {
        // Если нужно вывести границу объекта - то будет еще и текст
        // но если пставится минус - то он будет выведен всегда
        pDrawImplementation.Draw( _pGraphics, _pOperationAboveCoords, pBrushColorDraw, pPenBorder_Black, _pRectVisible );
        // Unlike the other overload, the label here does not depend on the drawing call's return
        // value. It needs _bIsTextDraw set and at least one address.
        if (pListAdresses != null) {
          if( _bIsTextDraw && pListAdresses.Count > 0 ) {
            // Сначала текст - Адреса
            string sAdress = pListAdresses[0].BuildingName;

            // Для вычисления размера
            SizeF pSizeText = _pGraphics.MeasureString( sAdress, pFontDrawingText );
            // Same fit test and centring as the unclipped overload, measured against the bounds of
            // the whole shape rather than the visible rectangle.
            Rectangle pRectLocal = _pOperationAboveCoords.RectLocalToScreen( this.pDrawImplementation.GetMaxRectPolygon() );
            if( pRectLocal.Height > pSizeText.Height && pRectLocal.Width > pSizeText.Width ) {
              // Сдвиг для центра

              Point pPositionTextScreen = new Point( pRectLocal.X + pRectLocal.Width / 2,
                pRectLocal.Y + pRectLocal.Height / 2 );

              Brush pBrushText = Brushes.Black;
              _pGraphics.DrawString( sAdress, pFontDrawingText, pBrushText,
                pPositionTextScreen.X - pSizeText.Width / 2f, pPositionTextScreen.Y - pSizeText.Height / 2f );
            }
          }
        }
      }
		}




		/// <summary>
		/// Equality and the hash code both come from CObjectMap, which keeps the two consistent
		/// with each other.
		/// </summary>
		public override bool Equals( object obj ) {
			return base.Equals( obj );
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Layout: base bytes, 4 bytes of floors, 1 byte of purpose, name and post index each with
		/// their length, then the drawing info. The byte cast keeps only the low 8 bits of the enum
		/// value.
		/// </summary>
		public override byte[] GetBytes() {
			byte[] bBufferIDLocal      = base.GetBytes( );
			byte[] bBufferNumFloors    = BitConverter.GetBytes( iNumFloors );
			byte[] bBufferPurposeValue = new byte[1];    bBufferPurposeValue[0] = (byte)this.ePurposeType;
			// Name and post index can be null here, for example after the constructors without a
			// name. How null is written depends on GetBytesStringWithLength.
			byte[] bBufferName         = CBufferConvert.GetBytesStringWithLength( sName );
			byte[] bBufferPostIndex    = CBufferConvert.GetBytesStringWithLength( sPostIndex );

			// Необходимо создать буфер для всех данных
			byte[] bCommonBuffer = new byte[bBufferIDLocal.Length + bBufferNumFloors.Length +
				bBufferPurposeValue.Length + bBufferName.Length + bBufferPostIndex.Length];

			// копирорвание локального
			bBufferIDLocal.CopyTo( bCommonBuffer, 0 );
			// iStart tracks the write position, and each CopyTo lands right after the previous
			// block. Example with 8 base bytes, a 4-byte name and a 7-byte post index: floors at
			// 8, purpose at 12, name at 13, post index at 17, 24 bytes in all.
			int iStart = bBufferIDLocal.Length;
			bBufferNumFloors.CopyTo( bCommonBuffer, iStart );
			iStart += bBufferNumFloors.Length;
			bBufferPurposeValue.CopyTo( bCommonBuffer, iStart );
			iStart += bBufferPurposeValue.Length;
			bBufferName.CopyTo( bCommonBuffer, iStart );
			iStart += bBufferName.Length;
			bBufferPostIndex.CopyTo( bCommonBuffer, iStart );
			iStart += bBufferPostIndex.Length;


      // В конце - буфер с информацией о способе отрисовки
      byte[] bBufferDrawInfo = new byte[2];
      // Without a drawing implementation the tail is two zero bytes.
      if( this.pDrawImplementation != null)
        bBufferDrawInfo = pDrawImplementation.GetBytes();

      // The drawing info goes after everything else, so the final length is the common part plus
      // the drawing info.
      byte[] bAllBuffer      = new byte[bCommonBuffer.Length + bBufferDrawInfo.Length];
      bCommonBuffer.CopyTo( bAllBuffer, 0 );
      bBufferDrawInfo.CopyTo( bAllBuffer, bCommonBuffer.Length );

      // До этого буфер части, который является общим для всех
      return bAllBuffer;
		}




#region Освобождение памяти


		// Flag: Has Dispose already been called?
		bool bDisposed = false;

		// Public implementation of Dispose pattern callable by consumers.
		public void Dispose( ) {
			// Frees managed resources, then tells the runtime not to finalise this object.
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		// Protected implementation of Dispose pattern.
		private void Dispose( bool _bDisposing ) {
			// Repeated calls return at once, so calling Dispose more than once has no further
			// effect.
			if( bDisposed ) return;

			// Only the instance label font is released; the static brushes, pen and font are
			// shared and stay in place.
			if( _bDisposing ) {
				// Free any other managed objects here. 

				if( pFontDrawingText != null )
				     pFontDrawingText.Dispose();
			}
			// Set even when _bDisposing is false, so a later Dispose(true) would skip freeing the
			// font.
			bDisposed = true;
		}
#endregion
	}
}
