/*
 * Dictionary editor listing the offices flagged as call offices for one city and organization,
 * with a name and a priority column. It overrides hooks of DictionaryOfBase. FillCaptionColumns
 * defines the grid columns. InitControlViewObject lazily builds the properties view and its model
 * and view model. FilteringRows rebuilds the shared _rows collection from ListOffice storage. The
 * row values are keyed by the same "Name" and "Priority" strings that the columns use as
 * NameFieldRow, so those keys must stay in step across FillCaptionColumns, GenerateNewRow and
 * SetParametersOfRow.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using wpf_project.core.interfaces;
using wpf_project.gui.ViewModels;
using wpf_project.Views;
using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace wpf_project.core.mvvm.model
{
    public class DictionaryOfCallOffice : DictionaryOfBase, IDictionaryObject
    {
        private CallOfficePropertiesModel _model;
        private CallOfficePropertiesViewModel _viewModel;
        private string _cityId = string.Empty;
        private string _oranizationId = string.Empty;

        public DictionaryOfCallOffice()
        {
            this.Init();
        }

        /// <summary>
        /// Both widths are star-sized, so spare width is split in proportion 280:50: the name
        /// column takes 280/330 of it, and neither column shrinks below its MinWidth.
        /// </summary>
        protected override IList<ColumnDataSetup> FillCaptionColumns()
        {
            IList<ColumnDataSetup> result = new List<ColumnDataSetup>();
            result.Add(new ColumnDataSetup { Caption = "Служба такси", NameFieldRow = "Name", MinWidth = 280, Width = new System.Windows.Controls.DataGridLength(280, System.Windows.Controls.DataGridLengthUnitType.Star) });
            result.Add(new ColumnDataSetup { Caption = "Приоритет", NameFieldRow = "Priority", MinWidth = 50, Width = new System.Windows.Controls.DataGridLength(50, System.Windows.Controls.DataGridLengthUnitType.Star) });
            return result;
        }

        protected override void InitControlViewObject()
        {
            // Only the first call builds the view, model and view model; later calls keep the
            // existing instances.
            if ((null == _controlViewObject))
            {
                _controlViewObject = new CallOfficePropertiesView();
                // The properties model starts on a blank Office from GetEntityEmpty, not on a
                // selected row.
                _model = new CallOfficePropertiesModel(this.GetEntityEmpty());
                // The base-class interface fields point at the same instances as the typed fields,
                // so both views of the model stay in step.
                _imodel = _model;
                _viewModel = new CallOfficePropertiesViewModel(_model);
                _iviewModel = _viewModel;
                _controlViewObject.DataContext = _viewModel;
                // The view model is both the binding DataContext and the Tag, so code holding only
                // the view can reach it.
                _controlViewObject.Tag = _viewModel;
            }
        }

        protected override object GetEntityEmpty()
        {
            return new Office();
        }

        private List<Office> GetObjectsByFilter(IList<DictionaryFilterParam> filterParams)
        {
            // The ids are stored in fields as well as used here, so they persist after filtering.
            _cityId = GetFilterId(filterParams, "City");
            _oranizationId = GetFilterId(filterParams, "Organization");
            List<Office> result = new List<Office>();
            // If either id is null the method returns an empty list and storage is never scanned.
            if ((null != _cityId) && (null != _oranizationId))
            {
                foreach (Office e in ListOffice.Get())
                {
                    // An office must be a call office and match both the city and the
                    // organization.
                    if ((e.IsCallOffice && (e.CityId == _cityId) && (e.OrganizationId == _oranizationId)))
                    {
                        result.Add(e);
                    }
                }
                // Highest priority comes first; a null CallPriority counts as lower than any
                // value, so priorities 5, null, 2 come out as 5, 2, null.
                result = result.OrderByDescending(p => p.CallPriority).ToList();
            }
            return result;
        }

        private ObservableCollection<DictionaryEditorItem> GetRowsFromObjects(IList<Office> offices)
        {
            ObservableCollection<DictionaryEditorItem> result = new ObservableCollection<DictionaryEditorItem>();
            foreach (Office o in offices)
                result.Add(GenerateNewRow(o));
            return result;
        }

        /// <summary>
        /// The entity must be an Office; any other type throws InvalidCastException. Only the two
        /// displayed parameters of _currentRow are refreshed.
        /// </summary>
        protected override void SetParametersOfRow(object entity)
        {
            Office office = (Office)entity;
            _currentRow.SetParameter("Name", office.Name);
            _currentRow.SetParameter("Priority", GetPriority(office));
        }

        /// <summary>
        /// A missing priority shows as an empty cell rather than text, e.g. null gives "" and 3
        /// gives "3".
        /// </summary>
        private string GetPriority(Office office)
        {
            string result = string.Empty;
            if (office.CallPriority.HasValue)
                result = office.CallPriority.ToString();
            return result;
        }

        /// <summary>
        /// Each row keeps the Office itself and its Id, so the source entity can be reached from a
        /// selected row.
        /// </summary>
        private DictionaryEditorItem GenerateNewRow(Office office)
        {
            DictionaryEditorItem newItemEditor = new DictionaryEditorItem();
            newItemEditor.entity = office;
            newItemEditor.Id = office.Id;
            newItemEditor.Values.Add("Name", new ValueToField { Value = office.Name });
            newItemEditor.Values.Add("Priority", new ValueToField { Value = GetPriority(office) });
            newItemEditor.MappingValueToField(_mapping);
            return newItemEditor;
        }

        /// <summary>
        /// A new collection replaces _rows on each call; the old one is not cleared or edited in
        /// place.
        /// </summary>
        public override void FilteringRows(IList<DictionaryFilterParam> filterParams)
        {
            IList<Office> offices = GetObjectsByFilter(filterParams);
            _rows = GetRowsFromObjects(offices);
        }

        protected override void InitFilters()
        {
            // The flag is set before the city and organization filters are initialised.
            this.IsSelectedCurrentCityAndOrganization = true;
            this.InitFiltersCityAndOrganization();
        }

        protected override void InitActions()
        {
            _actions.Add(GetActionDataNewItem(this.ActionOfNew));
            _actions.Add(GetActionDataDeleteItem(this.ActionOfDelete));
            _actions.Add(GetActionDataCountRows(60));
            _actions.Add(GetActionDataExportToExcel());
        }

        private void ActionOfNew()
        {

        }

        private void ActionOfDelete()
        {

        }

        public override void Save()
        {

        }

        public override void Cancel()
        {

        }

        /// <summary>
        /// The editor form has a fixed size of 930 by 500.
        /// </summary>
        public override int FormWidth
        {
            get
            {
                return 930;
            }
        }

        public override int FormHeight
        {
            get
            {
                return 500;
            }
        }

        public override string Title
        {
            get
            {
                return "Службы такси";
            }
        }
    }
}
