/*
 * Base type for map objects, holding identity, type, caption, visibility, selection and scale
 * settings plus a free-form info dictionary. Drawing primitives are collected in a
 * CDrawImplementation that is created on the first AddDrawPrimitive call, so an object may have
 * none. Until then CountPrimitives returns 0 and DrawImplementation returns null.
 */
namespace NewMapViewer.Model.ESMParser {
    using System.Collections.Generic;
    
    
    public class CObjectMap {
        
        protected const string S_CAPTION_NODE_MAP_OBJECT = "MapObject";
        
        protected const string S_ID_MAP_OBJECT = "ID";
        
        protected const string S_CAPTION_MAP_OBJECT = "Caption";
        
        protected const string S_TYPE_MAP_OBJECT = "Type";
        
        /// <summary>
        /// Set only by the constructor; TypeObject exposes it read-only.
        /// </summary>
        protected _e_TypesObjectsMap eTypeObject = _e_TypesObjectsMap.Unknown;
        
        protected bool bVisible = true;
        
        protected bool bSelected;
        
        /// <summary>
        /// Holds -1 until the constructor assigns the real id.
        /// </summary>
        protected int iID = -1;
        
        protected int iScaleVisible = -1;
        
        protected int iScaleDrawPen = -1;
        
        protected int iZOrderPosition;
        
        protected CDrawImplementation pDrawImplementation;
        
        protected string sCaption;
        
        /// <summary>
        /// Exposed without a setter, so every caller reads and writes the same dictionary instance.
        /// </summary>
        protected Dictionary<string, object> mapObjectInfo = new Dictionary<string, object>();
        
        public int CountPrimitives {
            get {
                if ((this.pDrawImplementation == null)) {
                    return 0;
                }
                return this.pDrawImplementation.CountPrimitives;
            }
        }
        
        public bool Selected {
            get {
                return this.bSelected;
            }
            set {
                this.bSelected = value;
            }
        }
        
        public bool Visible {
            get {
                return this.bVisible;
            }
            set {
                this.bVisible = value;
            }
        }
        
        public int ID {
            get {
                return this.iID;
            }
            set {
                this.iID = value;
            }
        }
        
        public string Caption {
            get {
                return this.sCaption;
            }
            set {
                this.sCaption = value;
            }
        }
        
        public _e_TypesObjectsMap TypeObject {
            get {
                return this.eTypeObject;
            }
        }
        
        public int ScaleVisible {
            get {
                return this.iScaleVisible;
            }
            set {
                this.iScaleVisible = value;
            }
        }
        
        public System.Collections.Generic.Dictionary<string, object> MapObjectInfo {
            get {
                return this.mapObjectInfo;
            }
        }
        
        public CObjectMap(int _iID, _e_TypesObjectsMap _eInTypeObject) {
            this.iID = _iID;
            this.eTypeObject = _eInTypeObject;
        }
        
        /// <summary>
        /// Gives a Russian caption for each object type, including the two GPS-tracked types; any
        /// other type, such as Unknown, gives an empty string rather than null.
        /// </summary>
        public string GetCaptionTypeObject() {
            switch (this.eTypeObject) {
                case _e_TypesObjectsMap.Area:
                    return "Область карты";
                case _e_TypesObjectsMap.Building:
                    return "Строение";
                case _e_TypesObjectsMap.Building2GIS:
                    return "Здание из 2 ГИС";
                case _e_TypesObjectsMap.GPSDriver:
                    return "Водитель, отслеживаемый по GPS";
                case _e_TypesObjectsMap.GPSObject:
                    return "Объект, отслеживаемый по GPS";
                case _e_TypesObjectsMap.RoadPiece:
                    return "Участок дороги";
                case _e_TypesObjectsMap.Street:
                    return "Улица";
                case _e_TypesObjectsMap.TextLabel:
                    return "Текстовая метка";
            }
            return "";
        }
        
        public CDrawImplementation DrawImplementation {
            get {
                return this.pDrawImplementation;
            }
        }
        
        /// <summary>
        /// Returns whatever the draw implementation's add reports; the implementation stays created
        /// even when that call returns false.
        /// </summary>
        public bool AddDrawPrimitive(CObjectDrawPrimitive _pPrimitive) {
            if ((this.pDrawImplementation == null)) {
                this.pDrawImplementation = new CDrawImplementation();
            }
            return this.pDrawImplementation.AddObjectDrawImpl(_pPrimitive);
        }
    }
}
