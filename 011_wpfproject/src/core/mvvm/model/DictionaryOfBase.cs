/*
 * Provides the shared machinery for dictionary editors: derived classes override hooks, while this
 * class keeps the rows, columns, actions and filters and serves them through IDictionaryObject.
 * Init calls the hooks in a fixed order: columns with their mapping, the view with its model and
 * view model, actions, then filters. SetCurrentRow keeps the model pointed at the selected row's
 * entity, and UpdateRows lets a derived class rewrite that row after a change. Helpers build city
 * and organization filters from the allowable organizations, export the grid to Excel and convert
 * GDI images for WPF.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using wpf_project.core.interfaces;
using wpf_project.core.utils;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Data;

namespace wpf_project.core.mvvm.model
{
    public class DictionaryOfBase : IDictionaryObject
    {
        /// <summary>
        /// The selected grid row, or null when nothing is selected. UpdateRows and the derived
        /// actions work on it.
        /// </summary>
        protected DictionaryEditorItem _currentRow;
        /// <summary>
        /// Built by InitColumns from the derived captions. Rows use it in MappingValueToField, so
        /// it must exist before any row is generated.
        /// </summary>
        protected Dictionary<string, ColumnMapping> _mapping = null;
        protected UserControl _controlViewObject;
        protected IList<GridViewColumnData> _columns = new List<GridViewColumnData>();
        /// <summary>
        /// Set by the derived InitControlViewObject. SetCurrentRow skips these while they are null.
        /// </summary>
        protected IDictionaryPropertiesModel _imodel;
        protected IDictionaryPropertiesViewModel _iviewModel;

        protected List<IDictionaryActionData> _actions = new List<IDictionaryActionData>();
        protected IList<DictionaryFilterData> _filters = new List<DictionaryFilterData>();
        /// <summary>
        /// UpdateRows and derived filtering replace this instance, so a collection obtained from an
        /// earlier GetRows call can go stale.
        /// </summary>
        protected ObservableCollection<DictionaryEditorItem> _rows = new ObservableCollection<DictionaryEditorItem>();

        /// <summary>
        /// When true, the filters preselect the current office's city and organization.
        /// </summary>
        private bool _isSelectedCurrentCityAndOrganization = false;

        public DictionaryOfBase()
        {

        }

        #region Init

        protected virtual void Init()
        {
            // Derived constructors call Init after the base fields exist. Columns and _mapping
            // come first, followed by the view, the actions and the filters.
            InitColumns();
            InitControlViewObject();
            InitActions();
            InitFilters();
        }

        #endregion

        #region Columns

        protected virtual void InitColumns()
        {
            // Clearing first makes repeated calls rebuild the columns instead of appending to
            // them.
            _columns.Clear();

            IList<ColumnDataSetup> captionColumns = FillCaptionColumns();
            // A throwaway item is used only to produce the mapping from the captions.
            DictionaryEditorItem item = new DictionaryEditorItem();
            _mapping = item.GenerateMappingByCaptions(captionColumns);

            // Adds one grid column per mapping entry, copying its display settings.
            foreach (var map in _mapping)
            {
                _columns.Add(new GridViewColumnData
                {
                    Caption = map.Value.Caption,
                    NameFieldColumn = map.Value.NameFieldColumn,
                    NameFieldRow = map.Value.NameFieldRow,
                    Type = map.Value.Type,
                    Width = map.Value.Width,
                    MinWidth = map.Value.MinWidth,
                    IsColorCellStyle = map.Value.IsColorCellStyle,
                    ColorCellStyle = map.Value.ColorCellStyle
                });
            }
        }

        protected virtual IList<ColumnDataSetup> FillCaptionColumns()
        {
            return new List<ColumnDataSetup>();
        }

        #endregion

        #region IDictionaryObject Members

        protected virtual void InitControlViewObject()
        {

        }

        public virtual UserControl ControlViewObject
        {
            get
            {
                return _controlViewObject;
            }
        }

        protected virtual void InitActions()
        {

        }

        protected virtual void InitFilters()
        {

        }

        public virtual void Save()
        {

        }

        protected virtual void UpdateRows(object entity)
        {
            // Does nothing without a selected row. Otherwise the derived class rewrites the
            // current row from the entity, and _rows is swapped for a new collection holding the
            // same rows in the same order.
            if (_currentRow != null)
            {
                SetParametersOfRow(entity);

                var localRows = new ObservableCollection<DictionaryEditorItem>();
                foreach (var row in _rows)
                {
                    localRows.Add(row);
                }

                _rows = localRows;
            }
        }

        protected virtual void SetParametersOfRow(object entity)
        {

        }

        public virtual void Cancel()
        {

        }

        public virtual bool IsCorrect()
        {
            return true;
        }

        public virtual bool IsNewItem()
        {
            return false;
        }

        public virtual DictionaryEditorItem GetCurrentRow()
        {
            return _currentRow;
        }

        protected virtual object GetEntityEmpty()
        {
            return new object();
        }

        public virtual void SetCurrentRow(DictionaryEditorItem row)
        {
            if (_iviewModel != null)
            {
                // Change tracking is switched off while the model is re-pointed and the view
                // refreshed, then switched back on at the end.
                _iviewModel.SetupChangeProperty(false);
            }

            _currentRow = row;

            if (_imodel != null)
            {
                if (_currentRow == null)
                {
                    // A null row loads an empty entity, so the form clears.
                    _imodel.SetEntity(GetEntityEmpty());
                }
                else
                {
                    _imodel.SetEntity(_currentRow.entity);
                }
            }

            if (_iviewModel != null)
            {
                _iviewModel.UpdateProperties();
                _iviewModel.SetupChangeProperty(true);
            }
        }

        public virtual IList<GridViewColumnData> GetColumns()
        {
            // Returns a copy, so callers cannot change the stored column list; GetActions does the
            // same. GetRows and GetFilters return the live collections.
            List<GridViewColumnData> res = new List<GridViewColumnData>();
            res.AddRange(_columns);

            return res;
        }

        public virtual void FilteringRows(IList<DictionaryFilterParam> filterParams)
        {

        }

        public virtual ObservableCollection<DictionaryEditorItem> GetRows()
        {
            return _rows;
        }

        public virtual IList<IDictionaryActionData> GetActions()
        {
            List<IDictionaryActionData> res = new List<IDictionaryActionData>();
            res.AddRange(_actions);

            return res;
        }

        public virtual IList<DictionaryFilterData> GetFilters()
        {
            return _filters;
        }

        #endregion

        #region Export to Excel

        protected void ActionOfExportToExcel()
        {
            // Exports the current columns and rows under Title. Any failure is shown in a message
            // box instead of being thrown.
            try
            {
                ExportExcel export = new ExportExcel(Title, null, GetColumns(), GetRows());
                export.Create();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Exception caught: " + ex.Message);
            }
        }

        #endregion

        #region Параметры формы редактирования

        public virtual int FormWidth
        {
            get
            {
                return 900;
            }
        }

        public virtual int FormHeight
        {
            get
            {
                return 450;
            }
        }

        public virtual string Title
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region Полезные функции

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// GetHbitmap creates a GDI handle, deleted once the pixels are copied. Failure to convert
        /// yields null, so callers must allow a null image.
        /// </summary>
        protected BitmapSource ConvertBitmapToBitmapSource(Bitmap source)
        {
            BitmapSource res = null;

            IntPtr intBit = source.GetHbitmap();
            try
            {
                // A zero palette handle and an empty rect convert the whole bitmap with default
                // size options.
                res = Imaging.CreateBitmapSourceFromHBitmap(
                                                intBit,
                                                IntPtr.Zero,
                                                Int32Rect.Empty,
                                                BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Exception)
            {
                res = null;
            }
            finally
            {
                DeleteObject(intBit);
            }

            return res;
        }

        protected BitmapImage ConvertImageToBitmapSource(System.Drawing.Image image)
        {
            // Writes the image into a memory stream as BMP and decodes it from there. OnLoad
            // caching makes the decoder read the whole stream at EndInit, which must run before
            // the using block disposes the stream. Any failure returns null.
            BitmapImage res = null;

            try
            {
                res = new BitmapImage();
                res.BeginInit();

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    // Rewinds after writing; otherwise decoding would start at the end of the
                    // stream.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    res.CacheOption = BitmapCacheOption.OnLoad;
                    res.StreamSource = ms;
                    res.EndInit();
                }
            }
            catch (Exception)
            {
                res = null;
            }
            return res;
        }

        protected virtual List<City> GetCities()
        {
            // Collects the city Ids of supervised allowable organizations without duplicates, then
            // keeps only the cities from ListAllowableCity whose Id is among them, sorted by name.
            // Example: supervised organizations in cities X, X and Y give the Ids [X, Y], and
            // unsupervised organizations add nothing.
            var allowableCityIds = new List<string>();
            foreach (var allowOrg in ListOrganization.GetAllowableOrganization())
            {
                if (ListOrganization.IsSupervised(allowOrg.Id))
                {
                    // For the organization with Id "777", the cities come from its office's
                    // service offices instead of the organization's own CityId. If that office or
                    // its dictionary is missing, nothing is added.
                    if (allowOrg.Id == "777")
                    {
                        var localOffice = ListOffice.Get().Find("777");

                        if (localOffice != null && localOffice.AllowableServiceDictionary != null)
                        {
                            foreach (var serviceOffices in localOffice.AllowableServiceDictionary)
                            {
                                foreach (var serviceOffice in serviceOffices.Value)
                                {
                                    if (!allowableCityIds.Contains(serviceOffice.CityId))
                                    {
                                        allowableCityIds.Add(serviceOffice.CityId);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (allowableCityIds.Contains(allowOrg.CityId))
                        {
                            continue;
                        }

                        allowableCityIds.Add(allowOrg.CityId);
                    }
                }
            }

            var columnCities = new List<City>();

            foreach (City city in ListAllowableCity.FindAll(false, true))
            {
                if (!allowableCityIds.Contains(city.Id))
                {
                    continue;
                }

                columnCities.Add(city);
            }

            columnCities.Sort(City.CompareByName);

            return columnCities;
        }

        #endregion

        #region Работа с фильтрами

        protected bool IsSelectedCurrentCityAndOrganization
        {
            get
            {
                return _isSelectedCurrentCityAndOrganization;
            }
            set
            {
                _isSelectedCurrentCityAndOrganization = value;
            }
        }

        protected void InitFiltersCityAndOrganization()
        {
            DictionaryFilterItem localFilterData;
            var columnCities = GetCities();

            // The City filter lists the cities from GetCities and skips nulls. When the flag is
            // set, the current office's city is also selected.
            var localFilterCity = new DictionaryFilterData { Key = "City", Type = "Dictionary", Width = 50 };

            foreach (var city in columnCities)
            {
                if (city != null)
                {
                    localFilterData = new DictionaryFilterItem { Id = city.Id, Name = city.CityName };

                    if (_isSelectedCurrentCityAndOrganization && city.Id == ListOffice.CurrentOffice.CityId)
                    {
                        localFilterCity.SelectedItem = localFilterData;
                    }

                    localFilterCity.Items.Add(localFilterData);
                }
            }

            _filters.Add(localFilterCity);

            // The organization filter starts empty. It names City as its parent and is wired to
            // RefreshFilterOrganizationByCity, which supplies its items for the chosen city id.
            var localFilterOrganization = new DictionaryFilterData { Key = "Organization", Type = "Dictionary", Width = 130 };
            localFilterOrganization.KeyParent = "City";
            localFilterOrganization.RefreshFilterByParentFilter = RefreshFilterOrganizationByCity;

            _filters.Add(localFilterOrganization);
        }

        protected ObservableCollection<DictionaryFilterItem> RefreshFilterOrganizationByCity(string IdParent)
        {
            // Keeps the supervised allowable organizations whose CityId equals IdParent; an id
            // that no organization uses gives an empty collection.
            var organizations = new List<OrganizationModel>();

            foreach (var allowOrg in ListOrganization.GetAllowableOrganization())
            {
                if (!ListOrganization.IsSupervised(allowOrg.Id))
                { continue; }
                if (allowOrg.CityId != IdParent)
                { continue; }

                organizations.Add(new OrganizationModel(allowOrg.Organization));
            }

            var items = new ObservableCollection<DictionaryFilterItem>();

            foreach (var org in organizations)
            {
                var localFilterData = new DictionaryFilterItem { Id = org.Id, Name = org.Name };

                // With the flag set, the current office's organization is made the SelectedItem of
                // the stored Organization filter, because the returned items carry no selection of
                // their own.
                if (IsSelectedCurrentCityAndOrganization && localFilterData.Id == ListOffice.CurrentOffice.OrganizationId)
                {
                    var filter = _filters.Where(p => p.Key == "Organization" && p.Type == "Dictionary").FirstOrDefault();

                    if (filter != null)
                    {
                        filter.SelectedItem = localFilterData;
                    }
                }

                items.Add(localFilterData);
            }

            return items;
        }

        protected string GetFilterId(IList<DictionaryFilterParam> filterParams, string key)
        {
            // Returns the Id of the first param with this key, or null when there is none. Derived
            // filtering treats null as no selection.
            string res = null;

            var filterParam = filterParams.Where(p => p.Key == key).FirstOrDefault();

            if (filterParam != null)
            {
                res = filterParam.Id;
            }

            return res;
        }

        protected bool GetFilterIsChecked(IList<DictionaryFilterParam> filterParams, string key)
        {
            // Same lookup for a checkbox filter; a missing param counts as unchecked.
            bool res = false;

            var filterParam = filterParams.Where(p => p.Key == key).FirstOrDefault();

            if (filterParam != null)
            {
                res = filterParam.IsChecked;
            }

            return res;
        }

        #endregion

        #region Действия формы редактирования

        public DictionaryActionData GetActionDataNewItem(Action action)
        {
            return new DictionaryActionData { Name = "New", Title = "Новый", Action = action };
        }

        public DictionaryActionData GetActionDataDeleteItem(Action action)
        {
            return new DictionaryActionData { Name = "Delete", Title = "Удалить", Action = action };
        }

        public DictionaryActionData GetActionDataEmpty(int width)
        {
            // A spacer with no name or title that is marked to fill the dock panel.
            return new DictionaryActionData { Name = string.Empty, Type = "Empty", Title = string.Empty, Width = width, DockIsFill = true };
        }

        public DictionaryActionData GetActionDataCountRows(int width)
        {
            return new DictionaryActionData { Name = "CountRows", Type = "TextBlock", Title = "Количество записей", Width = width };
        }

        public DictionaryActionData GetActionDataExportToExcel()
        {
            return new DictionaryActionData
            {
                Name = "ExportToExcel",
                Title = "Экспорт в Excel",
                Action = ActionOfExportToExcel,
                DockOfDockPanel = Dock.Right
            };
        }

        #endregion

        #region Генерация событий

        public event Action ChangingColumns;

        protected void GenerateChangingColumns()
        {
            // The null check covers the case where nobody has subscribed.
            if (ChangingColumns != null)
            {
                ChangingColumns();
            }
        }

        #endregion

    }
}
