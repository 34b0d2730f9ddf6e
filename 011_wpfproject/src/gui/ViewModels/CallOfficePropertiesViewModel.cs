using wpf_project.core.mvvm.model;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// Properties panel of a call office (shown read-only: name and call priority).
    /// </summary>
    public class CallOfficePropertiesViewModel : DictionaryPropertiesViewModel
    {
        private readonly CallOfficePropertiesModel _model;

        public CallOfficePropertiesViewModel(CallOfficePropertiesModel model)
        {
            _model = model;
        }

        public string Name
        {
            get { return _model.Name; }
        }

        public int? Priority
        {
            get { return _model.Priority; }
        }

        protected override bool IsChanged()
        {
            return false;
        }
    }
}
