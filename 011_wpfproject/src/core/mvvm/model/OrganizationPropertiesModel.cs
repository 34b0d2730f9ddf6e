/*
 * Properties model wrapping a single Organization. SetEntity casts its argument, so any other type
 * throws InvalidCastException, and a null entity makes reading Id throw NullReferenceException.
 */
using cyvadex.core.Data;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    public class OrganizationPropertiesModel : IDictionaryPropertiesModel
    {
        private Organization _entity;

        public OrganizationPropertiesModel(object entity)
        {
            this.SetEntity(entity);
        }

        public void SetEntity(object entity)
        {
            _entity = (Organization)entity;
        }

        public string Id
        {
            get { return _entity.Id; }
        }
    }
}
