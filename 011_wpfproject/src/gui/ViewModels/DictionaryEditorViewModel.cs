/*
 * Drives a dictionary editor screen: it turns the model's column descriptions into DataGrid
 * columns, wraps the dictionary object's filters and actions in element view models, and exposes
 * the object's rows, the selected row and its properties control to the view. Filter changes flow
 * from DictionaryFilterElemViewModel events into RefreshDependencyFilters and RefreshRows, which
 * pass filter parameters to the model, select the first row and update the count shown by
 * "CountRows" actions. Selecting a row sets the object's current row and recomputes the enabled
 * state of dependent actions. The properties control reports save and cancel availability,
 * deletions and row updates through the events wired in InitPropertiesEvents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using wpf_project.core.mvvm.model;
using wpf_project.core.utils;
using wpf_project.core.interfaces;
using wpf_project.gui.Views;
using wpf_project.Controls.behaviors;
using System.Windows.Data;
using System.Windows.Controls;
using System.Collections;

namespace wpf_project.gui.ViewModels {
    public class DictionaryEditorViewModel : NotifyPropertyChangedImpl {

        private readonly DictionaryEditorModel model;
        private readonly DictionaryEditorView view;

        private readonly RelayCommand saveCommand;
        private readonly RelayCommand cancelCommand;

        private DictionaryEditorItem _gridSelectedItem;
        private ObservableCollection<DictionaryFilterElemViewModel> _filters = new ObservableCollection<DictionaryFilterElemViewModel>();
        private ObservableCollection<DataGridColumn> _columns = new ObservableCollection<DataGridColumn>();
        private ObservableCollection<DictionaryActionElemViewModel> _actions = new ObservableCollection<DictionaryActionElemViewModel>();

        public DictionaryEditorViewModel(DictionaryEditorModel _model, DictionaryEditorView _view) {
            saveCommand = new RelayCommand(param => this.Save(), param => this.CanSave());
            cancelCommand = new RelayCommand(param => this.Cancel(), param => this.CanCancel());

            this.model = _model;
            this.view = _view;
            Init();
        }

        /// <summary>
        /// Actions must exist before filters are built: selecting each filter's default value can
        /// immediately refilter rows, select a row and update action states and the row count, all
        /// of which iterate _actions.
        /// </summary>
        private void Init() {
            this.InitPropertiesEvents();

            this.InitActions();
            this.InitDataGridColumns();
            this.InitFilters();            
        }

        /// <summary>
        /// The properties control's Tag must hold an IDictionaryPropertiesEvents or the cast
        /// throws; column changes on the dictionary object rebuild the grid columns. Both buttons
        /// start disabled until the control reports otherwise.
        /// </summary>
        private void InitPropertiesEvents() {
            if (this.model != null && this.model.DictionaryObject != null) {
                IDictionaryPropertiesEvents controlContextEvents = (IDictionaryPropertiesEvents)this.model.DictionaryObject.ControlViewObject.Tag;
                controlContextEvents.ButtonSaveEnabled += new Action<object, bool>(buttonSaveEnabledEvent);
                controlContextEvents.ButtonCancelEnabled += new Action<object, bool>(buttonCancelEnabledEvent);

                controlContextEvents.ActionNew += new Action<object>(dictPropEvents_ActionNew);
                controlContextEvents.ActionDelete += new Action<object>(dictPropEvents_ActionDelete);
                controlContextEvents.UpdateRows += new Action(dictPropEvents_UpdateRows);


                this.model.DictionaryObject.ChangingColumns += new Action(dictObjectEvents_ChangingColumn);
            }
            this.ButtonSaveIsEnabled = false;
            this.ButtonCancelIsEnabled = false;
        }

        /// <summary>
        /// Rebuilds the grid columns from the model's column list and notifies the view; a column
        /// of Type "Image" gets a template cell, every other type a tooltip text column.
        /// </summary>
        private void InitDataGridColumns() {
            Columns.Clear();
            foreach (GridViewColumnData column in this.model.Columns) {
                Binding binding = new Binding(column.NameFieldColumn);

                // Image columns bind Image.Source to the field and the image tooltip to the field
                // name plus "ToolTip": NameFieldColumn "State" binds "State" and "StateToolTip" on
                // each row item.
                if (column.Type == "Image") {
                    DataGridTemplateColumn dgColumn = new DataGridTemplateColumn();

                    FrameworkElementFactory r_image = new FrameworkElementFactory(typeof(Image));
                    binding.Mode = BindingMode.TwoWay;
                    r_image.SetValue(Image.SourceProperty, binding);

                    Binding b_tooltip = new Binding(column.NameFieldColumn + "ToolTip");
                    FrameworkElementFactory r_tooltip = new FrameworkElementFactory(typeof(ToolTip));
                    b_tooltip.Mode = BindingMode.OneWay;
                    r_image.SetValue(FrameworkElement.ToolTipProperty, b_tooltip);



                    // The factory becomes the visual tree of a DataTemplate, so each cell creates
                    // its own Image.
                    DataTemplate template = new DataTemplate();
                    template.VisualTree = r_image;
                    dgColumn.CellTemplate = template;

                    SetCommonProperties(dgColumn, column);
                    Columns.Add(dgColumn);
                } else {
                    DataGridToolTipTextColumn dgColumn = new DataGridToolTipTextColumn();
                    SetCommonProperties(dgColumn, column);
                    dgColumn.Binding = binding;
                    Columns.Add(dgColumn);
                }
            }
            this.RaisePropertyChanged("Columns");
        }

        private void SetCommonProperties(DataGridColumn dgColumn, GridViewColumnData item) {
            dgColumn.Header = item.Caption;
            dgColumn.Width = item.Width;
            dgColumn.MinWidth = item.MinWidth;

            SetSelectedCellStyle(dgColumn, item);
        }

        /// <summary>
        /// Uses the column's own style key when IsColorCellStyle is set, otherwise the shared
        /// selected-cell style. FindResource throws when a key is missing, so any failure leaves
        /// the column with a null style and the default look; without a view no style is assigned.
        /// </summary>
        private void SetSelectedCellStyle(DataGridColumn dgColumn, GridViewColumnData columnData) {
            if (view != null) {
                Style cellStyle = null;
                try {
                    if (columnData.IsColorCellStyle) {                        
                        cellStyle = view.FindResource(columnData.ColorCellStyle) as Style;
                    } else {
                        cellStyle = view.FindResource("DictionaryIsSelectedCellStyle") as Style;
                    }
                }
                catch (Exception) {
                    cellStyle = null;
                }    
                    dgColumn.CellStyle = cellStyle;
                
            }
        }

        /// <summary>
        /// Creates all filter view models first, then wires events and applies defaults in a second
        /// pass, so every dependent filter is already in _filters when a parent's default selection
        /// cascades. When no default matches an item, no refiltering happens here and the rows stay
        /// as GetRows returns them.
        /// </summary>
        private void InitFilters() {
            this._filters.Clear();
            if (this.model != null && this.model.DictionaryObject != null) {
                IList<DictionaryFilterData> filtersData = this.model.DictionaryObject.GetFilters();
                foreach (DictionaryFilterData data in filtersData) {
                    DictionaryFilterElemViewModel model = new DictionaryFilterElemViewModel(data);                    
                    this._filters.Add(model);
                }
                foreach (DictionaryFilterElemViewModel filterElem in this._filters) {
                    filterElem.SelectedItemEvent += new Action<object, DictionaryFilterItem>(filterItem_SelectedItemEvent);
                    filterElem.CheckedEvent += new Action<string, bool>(filterItem_CheckedEvent);                    
                    filterElem.SelectDefaultValueDictionary();
                }
                RaisePropertyChanged("Filters");
            }
        }
        /// <summary>
        /// A dictionary filter changed: reload its dependents first, then refilter rows with all
        /// current filter values.
        /// </summary>
        private void filterItem_SelectedItemEvent(object sender, DictionaryFilterItem itemSelected) {
            DictionaryFilterElemViewModel filterElem = (DictionaryFilterElemViewModel)sender;

            RefreshDependencyFilters(filterElem, itemSelected);
            RefreshRows();
        }

        private void filterItem_CheckedEvent(string key, bool value) {
            RefreshRows();
        }

        /// <summary>
        /// Reloads every filter whose KeyParent equals the changed filter's Key using the selected
        /// item's Id, then selects its first item. That selection raises the dependent's own event,
        /// so a chain A, B, C cascades down and RefreshRows runs once per level; a dependent whose
        /// reloaded list is empty keeps its previous SelectedValueDictionary.
        /// </summary>
        private void RefreshDependencyFilters(DictionaryFilterElemViewModel filterElem, DictionaryFilterItem itemSelected) {
            foreach (DictionaryFilterElemViewModel dep in this._filters) {
                if (dep.KeyParent != null && dep.KeyParent == filterElem.Key) {
                    dep.RefreshItems(itemSelected.Id);
                    dep.SelectFirstValueDictionary();
                }
            }
        }

        /// <summary>
        /// A "Dictionary" filter with a selection contributes its Key and selected Id, and a "Bool"
        /// filter contributes its Key and check state; text filters and unselected dictionary
        /// filters add nothing. After the model filters, the first row is selected and the view
        /// re-reads Rows and the count.
        /// </summary>
        private void RefreshRows() {
            IList<DictionaryFilterParam> filters = new List<DictionaryFilterParam>();
            foreach (DictionaryFilterElemViewModel elem in this._filters) {
                if (elem.Type == "Dictionary" && elem.SelectedValueDictionary != null) {
                    DictionaryFilterParam param = new DictionaryFilterParam();
                    param.Key = elem.Key;
                    param.Id = elem.SelectedValueDictionary;
                    filters.Add(param);
                } else if (elem.Type == "Bool") {
                    DictionaryFilterParam param = new DictionaryFilterParam();
                    param.Key = elem.Key;
                    param.IsChecked = elem.CheckBoxIsChecked;
                    filters.Add(param);
                }
            }
            this.model.FilteringRows(filters);
            SelectFirstRow();
            this.RaisePropertyChanged("Rows");
            RefreshCountRows();
        }
                
        /// <summary>
        /// With no rows the previous GridSelectedItem is kept, so the properties pane is not
        /// cleared.
        /// </summary>
        private void SelectFirstRow() {
            DictionaryEditorItem firstRow = Rows.FirstOrDefault();
            if (firstRow != null) {
                this.GridSelectedItem = firstRow;
            }
        }


        /// <summary>
        /// Assigning a new object re-runs Init, which rebuilds actions, columns and filters and
        /// subscribes to the new object's events, then refreshes rows and count.
        /// </summary>
        public IDictionaryObject DictionaryObject {
            get {
                return this.model.DictionaryObject;
            }
            set {
                this.model.DictionaryObject = value;
                this.Init();
                this.RaisePropertyChanged("Rows");
                RefreshCountRows();                
            }
        }

        public ObservableCollection<DictionaryFilterElemViewModel> Filters {
            get { return _filters; }
            set {
                _filters = value;
                RaisePropertyChanged("Filters");
            }
        }

        public ObservableCollection<DataGridColumn> Columns {
            get { return _columns; }
            set {
                _columns = value;
                RaisePropertyChanged("Columns");
            }
        }

        /// <summary>
        /// Read from the dictionary object on every access, so a "Rows" notification makes the grid
        /// re-read the object's current collection; DictionaryObject must be set.
        /// </summary>
        public ObservableCollection<DictionaryEditorItem> Rows {
            get {
                return this.model.DictionaryObject.GetRows();
            }
        }

        public System.Windows.Controls.UserControl ObjectViewProperties {
            get {
                System.Windows.Controls.UserControl userControl = null;
                if (model.DictionaryObject != null)
                {
                    userControl = model.DictionaryObject.ControlViewObject;                    
                }
                return userControl;                
            }
        }
                
        /// <summary>
        /// The row is pushed to the dictionary object as the current row before notifying, so the
        /// properties control already holds that row when the view reacts.
        /// </summary>
        public DictionaryEditorItem GridSelectedItem {
            get { return _gridSelectedItem; }
            set {
                _gridSelectedItem = value;
                SelectingItemGridView();
                RaisePropertyChanged("GridSelectedItem");
            }
        }

        /// <summary>
        /// Dependent actions are re-evaluated for the new row, and ObjectViewProperties is
        /// renotified so the pane rebinds.
        /// </summary>
        private void SelectingItemGridView() {
            this.model.DictionaryObject.SetCurrentRow(_gridSelectedItem);              
            UpdateActionEnabled();
            RaisePropertyChanged("ObjectViewProperties");
        }

        /// <summary>
        /// Only actions flagged IsDependencyEnabled that carry a FuncSetEnabled are updated; the
        /// function receives the selected row, which is null before any selection, and its result
        /// also swaps the action image.
        /// </summary>
        private void UpdateActionEnabled() {
            List<DictionaryActionElemViewModel> actionsdep = this._actions.Where(p => p.IsDependencyEnabled).ToList();
            foreach (DictionaryActionElemViewModel action in actionsdep) {
                if (action.ActionData.FuncSetEnabled != null) {
                    action.IsEnabled = action.ActionData.FuncSetEnabled(this._gridSelectedItem);
                }
            }
        }

        public ICommand SaveCommand {
            get { return saveCommand; }
        }

        public ICommand CancelCommand {
            get { return cancelCommand; }
        }


        /// <summary>
        /// Save is available only while the dictionary object reports its data as correct.
        /// </summary>
        private bool CanSave() {
            return this.model.DictionaryObject.IsCorrect();
        }
        private bool CanCancel() {
            return true;
        }

        public void Save() {
            this.model.DictionaryObject.Save();            
            this.RaisePropertyChanged("Rows");
            RefreshCountRows();
        }

        /// <summary>
        /// For an unsaved new item, cancel only moves the selection to the first row; for an
        /// existing item the object's own Cancel handles it.
        /// </summary>
        public void Cancel() {
            if (this.model.DictionaryObject.IsNewItem()) {
                SelectFirstRow();
            } else {
                this.model.DictionaryObject.Cancel();
            }
        }

        /// <summary>
        /// Stored on the model rather than in a field; the properties control toggles it through
        /// buttonSaveEnabledEvent.
        /// </summary>
        public bool ButtonSaveIsEnabled {
            get { return model.ButtonSaveIsEnabled; }
            set {
                model.ButtonSaveIsEnabled = value;
                RaisePropertyChanged("ButtonSaveIsEnabled");
            }
        }

        public bool ButtonCancelIsEnabled {
            get { return model.ButtonCancelIsEnabled; }
            set {
                model.ButtonCancelIsEnabled = value;
                RaisePropertyChanged("ButtonCancelIsEnabled");
            }
        }

        public void buttonSaveEnabledEvent(object sender, bool isEnabled) {
            ButtonSaveIsEnabled = isEnabled;
        }

        public void buttonCancelEnabledEvent(object sender, bool isEnabled) {
            ButtonCancelIsEnabled = isEnabled;
        }

        #region Actions

        private void InitActions() {
            this._actions.Clear();
            if (this.model != null && this.model.DictionaryObject != null) {
                IList<IDictionaryActionData> actionsData = this.model.DictionaryObject.GetActions();
                foreach (IDictionaryActionData data in actionsData) {
                    DictionaryActionElemViewModel model = new DictionaryActionElemViewModel(data);
                    this._actions.Add(model);
                }
                RaisePropertyChanged("Actions");
            }
        }      

        public ObservableCollection<DictionaryActionElemViewModel> Actions {
            get { return _actions; }
        }


        #endregion


        private void dictPropEvents_ActionNew(object sender) {
        }

        /// <summary>
        /// After a delete the selection moves to the first remaining row and the count action is
        /// updated.
        /// </summary>
        private void dictPropEvents_ActionDelete(object sender) {
            SelectFirstRow();            
            RefreshCountRows();
        }

        /// <summary>
        /// Rows changed inside the properties control: the grid re-reads Rows, the count is
        /// refreshed and dependent actions are re-evaluated for the current selection.
        /// </summary>
        private void dictPropEvents_UpdateRows() {
            this.RaisePropertyChanged("Rows");
            RefreshCountRows();
            UpdateActionEnabled();
        }

        #region Визуализация

        /// <summary>
        /// Width of the properties pane: the properties control's MinWidth, or 500 when there is no
        /// object or control.
        /// </summary>
        public double WidthRightBlock {
            get {
                double ret = 500;
                if (this.model.DictionaryObject != null && this.model.DictionaryObject.ControlViewObject != null) {
                    ret = this.model.DictionaryObject.ControlViewObject.MinWidth;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same rule as WidthRightBlock, using MinHeight with a fallback of 400.
        /// </summary>
        public double HeightRightBlock {
            get {
                double ret = 400;                
                if (this.model.DictionaryObject != null && this.model.DictionaryObject.ControlViewObject != null) {
                    ret = this.model.DictionaryObject.ControlViewObject.MinHeight;
                }
                return ret;
            }
        }
        #endregion

        /// <summary>
        /// Writes the current row count into every action named "CountRows", for example 12 rows
        /// give the text "12"; other actions are untouched.
        /// </summary>
        private void RefreshCountRows() {
            IEnumerable<DictionaryActionElemViewModel> actCountRows = this._actions.Where(p => p.Name == "CountRows");
            foreach (DictionaryActionElemViewModel action in actCountRows) {
                action.TextBlockText = this.Rows.Count().ToString();
            }
        }

        /// <summary>
        /// The model recomputes its column list first, because InitDataGridColumns reads
        /// model.Columns.
        /// </summary>
        private void dictObjectEvents_ChangingColumn() {
            this.model.FillColumns();
            InitDataGridColumns();
        }
    }
}
