using cyvadex.core.Data;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// The call office shown on the properties panel.
    /// </summary>
    public class CallOfficePropertiesModel : IDictionaryPropertiesModel
    {
        private Office _entity;

        public CallOfficePropertiesModel(object entity)
        {
            SetEntity(entity);
        }

        public void SetEntity(object entity)
        {
            _entity = (Office)entity;
        }

        public string Id
        {
            get { return _entity.Id; }
        }

        public string Name
        {
            get { return _entity.Name; }
        }

        public int? Priority
        {
            get { return _entity.CallPriority; }
        }
    }
}
