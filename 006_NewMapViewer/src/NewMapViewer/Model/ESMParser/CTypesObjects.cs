/*
 * Maps map-object types to Russian display names and back, and lists the names of every type that
 * has one. GetNameObject and GetTypeObject use the same six constants, so a named type survives
 * the round trip from type to name and back to type.
 */
namespace NewMapViewer.Model.ESMParser {
    using System;
    using System.Collections.Generic;
    
    
    public static class CTypesObjects {
        
        private const string S_NAME_BUILDING = "Строение";
        
        private const string S_NAME_AREA = "Область карты";
        
        private const string S_NAME_STREET = "Улица";
        
        private const string S_NAME_BUILDING_FROM = "Строение из 2ГИС";
        
        private const string S_NAME_TEXT_LABEL = "Текстовая метка";
        
        private const string S_NAME_ROAD_PIECE = "Участок дороги";
        
        /// <summary>
        /// Only six types have names; any other value, including Unknown, returns null.
        /// </summary>
        public static string GetNameObject(_e_TypesObjectsMap _eTypeObject) {
            switch (_eTypeObject) {
                case _e_TypesObjectsMap.Area:
                    return S_NAME_AREA;
                case _e_TypesObjectsMap.Building:
                    return S_NAME_BUILDING;
                case _e_TypesObjectsMap.Street:
                    return S_NAME_STREET;
                case _e_TypesObjectsMap.Building2GIS:
                    return S_NAME_BUILDING_FROM;
                case _e_TypesObjectsMap.TextLabel:
                    return S_NAME_TEXT_LABEL;
                case _e_TypesObjectsMap.RoadPiece:
                    return S_NAME_ROAD_PIECE;
            }
            return null;
        }
        
        /// <summary>
        /// Exact, case-sensitive match. A name that is not recognised here gives
        /// Unknown.
        /// </summary>
        public static _e_TypesObjectsMap GetTypeObject(string _sNameObject) {
            // A null name gives Unknown without any comparison.
            if ((_sNameObject != null)) {
                if ((_sNameObject == S_NAME_AREA)) {
                    return _e_TypesObjectsMap.Area;
                }
                else {
                    if ((_sNameObject == S_NAME_BUILDING)) {
                        return _e_TypesObjectsMap.Building;
                    }
                    else {
                        if ((_sNameObject == S_NAME_STREET)) {
                            return _e_TypesObjectsMap.Street;
                        }
                        else {
                            if ((_sNameObject == S_NAME_BUILDING_FROM)) {
                                return _e_TypesObjectsMap.Building2GIS;
                            }
                            else {
                                if ((_sNameObject == S_NAME_TEXT_LABEL)) {
                                    return _e_TypesObjectsMap.TextLabel;
                                }
                                if ((_sNameObject == S_NAME_ROAD_PIECE)) {
                                    return _e_TypesObjectsMap.RoadPiece;
                                }
                            }
                        }
                    }
                }
            }
            return _e_TypesObjectsMap.Unknown;
        }
        
        /// <summary>
        /// Names come in the order Enum.GetValues returns the values, sorted by underlying value,
        /// and types without a name are skipped; the list is created on the first value, so it is
        /// non-null whenever the enum has any member.
        /// </summary>
        public static List<string> GetListNamesAllTypesObjects() {
            System.Collections.Generic.List<string> pListStrings = null;
            System.Array pAllValues = System.Enum.GetValues(typeof(_e_TypesObjectsMap));
            for (int i = 0; (i < pAllValues.Length); i = (i + 1)) {
                string sName = CTypesObjects.GetNameObject(((_e_TypesObjectsMap)(pAllValues.GetValue(i))));
                if ((pListStrings == null)) {
                    pListStrings = new System.Collections.Generic.List<string>();
                }
                if ((sName != null)) {
                    pListStrings.Add(sName);
                }
            }
            return pListStrings;
        }
    }
}
