using System.Collections.Generic;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// State of the dictionary editor: the edited dictionary, its grid columns and the Save/Cancel
    /// buttons.
    /// </summary>
    public class DictionaryEditorModel
    {
        private IDictionaryObject _dictionaryObject;

        public IList<GridViewColumnData> Columns { get; private set; }
        public bool ButtonSaveIsEnabled { get; set; }
        public bool ButtonCancelIsEnabled { get; set; }

        public DictionaryEditorModel()
        {
            Columns = new List<GridViewColumnData>();
        }

        public IDictionaryObject DictionaryObject
        {
            get { return _dictionaryObject; }
            set
            {
                _dictionaryObject = value;
                FillColumns();
            }
        }

        public void FillColumns()
        {
            Columns = _dictionaryObject != null ? _dictionaryObject.GetColumns() : new List<GridViewColumnData>();
        }

        public void FilteringRows(IList<DictionaryFilterParam> filters)
        {
            _dictionaryObject.FilteringRows(filters);
        }
    }
}
