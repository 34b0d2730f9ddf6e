/*
 * Maps map object types to their Russian display names and back, and lists the names of all named
 * types. GetNameObject and GetTypeObject are mirror switches over the same five constants, so a
 * new type needs a constant and a case in both, or it will not round-trip.
 */
using System.Collections.Generic;

using SelneRio.ConvertLibrary;

namespace SelneRio.ObjectImplementation
{
    /// <summary>
    /// Класс описания типов объектов.
    /// </summary>
    public static class CTypesObjects
    {
        #region Константы типов объектов

        /// <summary>
        /// These names must stay distinct: GetTypeObject switches on them, and duplicate case
        /// labels do not compile.
        /// </summary>
        private const string S_NAME_BUILDING     = "Строение"              ;
        private const string S_NAME_AREA         = "Область карты"         ;
		  private const string S_NAME_STREET       = "Улица"                 ;
		  private const string S_NAME_BUILDING_FROM= "Строение из 2ГИС"			;
        private const string S_NAME_TEXT_LABEL   = "Текстовая метка"       ;

        #endregion

        #region Методы

        /// <summary>
        /// Building and Building2GIS get separate names, so each one maps back to its own type in
        /// GetTypeObject.
        /// </summary>
        public  static string GetNameObject(_e_TypesObjectsMap _eTypeObject)
        {
            switch (_eTypeObject)
            {
                case _e_TypesObjectsMap.Area:
                    {
                        return CTypesObjects.S_NAME_AREA;
                    }
                case _e_TypesObjectsMap.Building:
                    {
                        return CTypesObjects.S_NAME_BUILDING;
                    }
                case _e_TypesObjectsMap.Street:
                    {
                        return CTypesObjects.S_NAME_STREET;
                    }
				case _e_TypesObjectsMap.Building2GIS:
					{
						return CTypesObjects.S_NAME_BUILDING_FROM;
					}
				case _e_TypesObjectsMap.TextLabel:
				{
					return CTypesObjects.S_NAME_TEXT_LABEL;
				}
            }

            // Types without a case here, such as Unknown, give null.
            return null;
        }

		/// <summary>
		/// Получить тип объекта.
		/// </summary>
		/// <param name="_sNameObject">Название типа.</param>
		/// <returns>Тип объекта или Unknown - в противном случае.</returns>
		public static _e_TypesObjectsMap GetTypeObject(string _sNameObject)
		{
			if (_sNameObject != null)
			{
				// Matching is exact and case-sensitive; null or any other text yields Unknown.
				switch (_sNameObject)
				{
					case S_NAME_AREA:
					{
						return _e_TypesObjectsMap.Area;
					}
					case S_NAME_BUILDING:
					{
						return _e_TypesObjectsMap.Building;
					}
					case S_NAME_STREET:
					{
						return _e_TypesObjectsMap.Street;
					}
					case S_NAME_BUILDING_FROM:
					{
						return _e_TypesObjectsMap.Building2GIS;
					}
					case S_NAME_TEXT_LABEL:
					{
						return _e_TypesObjectsMap.TextLabel;
					}
				}
			}

			return _e_TypesObjectsMap.Unknown;
		}

        public static List<string> GetListNamesAllTypesObjects()
        {
            List<string> pListNames = null;

            // Enum.GetValues returns the values in ascending numeric order, which fixes the order
            // of the returned names.
            System.Array pArrayTypes = System.Enum.GetValues(typeof(_e_TypesObjectsMap));

            for (int iIdxType = 0; iIdxType < pArrayTypes.Length; iIdxType++)
            {
                string sNameType = CTypesObjects.GetNameObject((_e_TypesObjectsMap)pArrayTypes.GetValue(iIdxType));

                // The list is created on the first pass, so the result is null only if the enum
                // has no values; types whose name is null are skipped.
                if (pListNames == null)
                {
                    pListNames = new List<string>();
                }

                if (sNameType != null)
                {
                    pListNames.Add(sNameType);
                }
            }

            return pListNames;
        }

        #endregion
    }
}
