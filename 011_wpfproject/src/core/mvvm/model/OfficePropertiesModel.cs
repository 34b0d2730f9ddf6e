/*
 * Properties model wrapping a single Office. SetEntity casts its argument, so any other type
 * throws InvalidCastException, and a null entity makes reading Id throw NullReferenceException.
 */
using cyvadex.core.Data;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    public class OfficePropertiesModel : IDictionaryPropertiesModel
    {
        private Office _entity;

        public OfficePropertiesModel(object entity)
        {
            this.SetEntity(entity);
        }

        public void SetEntity(object entity)
        {
            _entity = (Office)entity;
        }

        public string Id
        {
            get { return _entity.Id; }
        }
    }
}
