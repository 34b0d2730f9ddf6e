using cyvadex.core.Data;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// The quick address on the properties panel: the entity and the edited copies of its name,
    /// note, street and house.
    /// </summary>
    public class AddressQuickPropertiesModel : IDictionaryPropertiesModel
    {
        private QuickAddress _entity;

        public AddressQuickPropertiesModel(object entity)
        {
            SetEntity(entity);
        }

        public void SetEntity(object entity)
        {
            _entity = (QuickAddress)entity;
            CopyEditablePropertiesFromEntity();
        }

        public QuickAddress GetEntity()
        {
            return _entity;
        }

        public string Id
        {
            get { return _entity.Id; }
        }

        public string Name { get; set; }
        public string Info { get; set; }
        public string StreetId { get; set; }
        public string Street { get; set; }
        public string House { get; set; }

        public void CopyEditablePropertiesFromEntity()
        {
            Name = _entity.Name;
            Info = _entity.Info;
            StreetId = _entity.StreetId;
            Street = _entity.Street;
            House = _entity.House;
        }

        public void CopyEditablePropertiesToEntity()
        {
            CopyEditablePropertiesToEntity(_entity);
        }

        private void CopyEditablePropertiesToEntity(QuickAddress quickAddress)
        {
            quickAddress.Name = Name;
            quickAddress.Info = Info;
            quickAddress.StreetId = StreetId;
            quickAddress.Street = Street;
            quickAddress.House = House;
        }

        /// <summary>A copy of the entity with the edited values; the entity stays as it was.</summary>
        public QuickAddress GetChangedEnity()
        {
            var changed = (QuickAddress)_entity.CopyOf();
            CopyEditablePropertiesToEntity(changed);
            return changed;
        }

        public bool IsNotEqualsEditablePropertiesAndEntity()
        {
            return _entity.Name != Name || _entity.Info != Info || _entity.StreetId != StreetId || _entity.House != House;
        }
    }
}
