/*
 * Holds an editable buffer of a CarModel's name, short name and car class id, so a view can change
 * them without touching the entity until the caller commits. Values are loaded by
 * CopyEditablePropertiesFromEntity and go back either in place through
 * CopyEditablePropertiesToEntity or onto a copy through GetChangedEnity. The dirty checks compare
 * the buffer with the entity field by field. It also builds the lists of car types, categories and
 * name types that a view can offer for selection.
 */
using System.Collections.ObjectModel;

using cyvadex.core.Data;
using cyvadex.core.Storages;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    public class CarModelPropertiesModel : IDictionaryPropertiesModel
    {
        private CarModel _entity;        // Объект, выведенный в представление
        private string _name;            // Редактируемые свойства
        private string _shortName;
        private long? _carClassId;
        /// <summary>
        /// These collections keep the same instance for the model's lifetime and only have their
        /// contents replaced, so a binding that holds a reference sees later refills.
        /// </summary>
        ObservableCollection<DictionaryFilterItem> _carBodies = new ObservableCollection<DictionaryFilterItem>();
        ObservableCollection<DictionaryFilterItem> _carNameTypes = new ObservableCollection<DictionaryFilterItem>();
        ObservableCollection<DictionaryFilterItem> _carCategories = new ObservableCollection<DictionaryFilterItem>();

        /// <summary>
        /// The cast throws InvalidCastException if entity is not a CarModel. The name-type list is
        /// filled here, and SetEntity does not rebuild it.
        /// </summary>
        public CarModelPropertiesModel(object entity)
        {
            _entity = (CarModel)entity;
            InitCarNameTypes();         
            CopyEditablePropertiesFromEntity();
        }

        /// <summary>
        /// Discards any unsaved buffered edits by reloading them from the new entity.
        /// </summary>
        public void SetEntity(object entity)
        {
            _entity = (CarModel)entity;
            CopyEditablePropertiesFromEntity();
        }

        // Копирование из Entity все редактируемые свойства
        public void CopyEditablePropertiesFromEntity()
        {
            _name = _entity.Name;
            _shortName = _entity.ShortName;
            _carClassId = _entity.CarClassId;
        }

        /// <summary>
        /// Reverts only the car class, leaving edited Name and ShortName in the buffer.
        /// </summary>
        public void CopyCarClassFromEntity()
        {
            _carClassId = _entity.CarClassId;
        }    

        // Копирование всех редактируемых свойств в _entity
        public void CopyEditablePropertiesToEntity()
        {
            CopyEditablePropertiesToEntity(_entity);
        }
        
        // Копирование всех редактируемых свойств в переданную сущность
        private void CopyEditablePropertiesToEntity(CarModel carModel)
        {            
            carModel.Name = _name;
            carModel.ShortName = _shortName;
            carModel.CarClassId = _carClassId;
        }

        // Получение измененной копии сущности
        public CarModel GetChangedEnity()
        {
            CarModel newEntity = (CarModel)_entity.CopyOf();
            CopyEditablePropertiesToEntity(newEntity);

            return newEntity;
        }

        /// <summary>
        /// Returns true as soon as one of Name, ShortName or CarClassId differs. For example,
        /// entity Name "A" with buffered Name "B" sets res to false and returns true. The res
        /// guards skip the remaining comparisons once a difference is found.
        /// </summary>
        public bool IsNotEqualsEditablePropertiesAndEntity()
        {
            bool res = true;

            if (res && _entity.Name != _name)
            {
                res = false;
            }

            if (res && _entity.ShortName != _shortName)
            {
                res = false;
            }

            if (res && _entity.CarClassId != _carClassId)
            {
                res = false;
            }         
      
            return !res;
        }

        // Свойства
        public string Id
        {
            // Id, CarBodyId, CarNameTypeId and CategoryId read straight from the entity, so they
            // reflect a SetEntity at once and are not affected by buffered edits.
            get { return (_entity.Id); }
        }

        public string Name
        {
            get { return (_name); }
            set { _name = value; }
        }

        public string ShortName
        {
            get { return (_shortName); }
            set { _shortName = value; }
        }

        public long? CarClassId
        {
            get { return (_carClassId); }
            set { _carClassId = value; }
        }

        /// <summary>
        /// Same test as the car class step of IsNotEqualsEditablePropertiesAndEntity, used to
        /// detect a pending change of class alone.
        /// </summary>
        public bool IsNotEqualsCarClassId()
        {
            bool res = true;
            if (res && _entity.CarClassId != _carClassId)
            {
                res = false;
            }
    
            return !res;
        }
        
        public string CarClassName
        {
            // Uses the buffered id, so the text follows unsaved edits. A null id is passed on to
            // ListCarClass as is.
            get { return (ListCarClass.CarClassToString(_carClassId)); }
        }

        public string CarBodyId
        {
            get { return (_entity.TypeId); }
        }

        public string CarNameTypeId
        {
            get { return (_entity.CarNameTypeId); }
        }

        public string CategoryId
        {
            get { return (_entity.CategoryId); }
        }

        public ObservableCollection<DictionaryFilterItem> CarBodies
        {
            get
            {
                // Every read of the property clears the collection and rebuilds it from
                // ListCarType.FindAll, so each access queries again and raises change
                // notifications.
                _carBodies.Clear();
                
                foreach (EST_BASE dbItem in ListCarType.FindAll())
                {
                    CarType carType = (CarType)dbItem;
                    DictionaryFilterItem dbFilterItem = new DictionaryFilterItem();
                    dbFilterItem.Id = carType.Id;
                    dbFilterItem.Name = carType.Name;

                    _carBodies.Add(dbFilterItem);
                }

                return (_carBodies);
            }
        }

        /// <summary>
        /// Builds a fixed list of three entries with ids "1" to "3". It does not read any data
        /// source.
        /// </summary>
        private void InitCarNameTypes()
        {
            _carNameTypes.Clear();
            
            DictionaryFilterItem dbFilterItem = new DictionaryFilterItem();
            dbFilterItem.Id = "1";
            dbFilterItem.Name = "Мужской";
            _carNameTypes.Add(dbFilterItem);

            dbFilterItem = new DictionaryFilterItem();
            dbFilterItem.Id = "2";
            dbFilterItem.Name = "Женский";
            _carNameTypes.Add(dbFilterItem);

            dbFilterItem = new DictionaryFilterItem();
            dbFilterItem.Id = "3";
            dbFilterItem.Name = "Средний";
            _carNameTypes.Add(dbFilterItem);      
        }

        public ObservableCollection<DictionaryFilterItem> CarNameTypes
        {
            get
            {
                return (_carNameTypes);
            }
        }

        public ObservableCollection<DictionaryFilterItem> CarCategories
        {
            get
            {
                
                // Rebuilt on every read in the same way as CarBodies, using ListCarCategory.
                _carCategories.Clear();

                foreach (EST_BASE dbItem in ListCarCategory.FindAll())
                {
                    CarCategory carCategory = (CarCategory)dbItem;
                    DictionaryFilterItem dbFilterItem = new DictionaryFilterItem();
                    dbFilterItem.Id = carCategory.Id;
                    dbFilterItem.Name = carCategory.Name;

                    _carCategories.Add(dbFilterItem);
                }

                return (_carCategories);
            }
        }
    }
}
