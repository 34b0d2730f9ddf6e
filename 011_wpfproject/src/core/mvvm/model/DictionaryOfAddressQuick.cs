/*
 * Drives the quick-address dictionary editor. It builds a two-column grid of quick addresses for
 * the chosen city and lets the user add, edit, delete, block and unblock them, keeping a
 * properties model and view model in step with the selected row. The base Init sequence creates
 * the columns, then the view with its model and view model, then the actions and the
 * city/organization filters. FilteringRows stores the chosen filter Ids in _cityId and
 * _oranizationId, and Save, row flags and block/unblock all depend on those values later. Each row
 * carries its QuickAddress entity: edits flow from the view model into the model, then into
 * ListQuickAddress, then back into the row.
 */
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using wpf_project.core.utils;
using wpf_project.core.interfaces;
using wpf_project.gui.ViewModels;
using wpf_project.Views;
using wpf_project.Properties;
using cyvadex.core.Enums;
using cyvadex.core.Data;

namespace wpf_project.core.mvvm.model
{
    public class DictionaryOfAddressQuick : DictionaryOfBase, IDictionaryObject
    {
        /// <summary>
        /// Both are created once in InitControlViewObject during construction. The model wraps the
        /// entity being edited, and the view model exposes it to the view.
        /// </summary>
        private AddressQuickPropertiesModel _model;
        private AddressQuickPropertiesViewModel _viewModel;

        /// <summary>
        /// City and organization Ids taken from the last FilteringRows call. Each is null when its
        /// filter param is missing. Save stamps new items with them, and row editability and ban
        /// state are judged against _oranizationId.
        /// </summary>
        private string _cityId = string.Empty;
        private string _oranizationId = string.Empty;

        public DictionaryOfAddressQuick()
            : base()
        {
            // Runs the base setup sequence. Columns come first, so _mapping exists before
            // GenerateNewRow needs it.
            Init();
        }

        protected override IList<ColumnDataSetup> FillCaptionColumns()
        {
            // The NameFieldRow keys are the same keys that GenerateNewRow and SetParametersOfRow
            // write into each row, so renaming one means renaming all three. The star widths share
            // spare width in a 225:220 ratio and never go below MinWidth.
            IList<ColumnDataSetup> captionColumns = new List<ColumnDataSetup>();
            captionColumns.Add(new ColumnDataSetup { Caption = "Быстрый адрес", NameFieldRow = "QuickAddress", MinWidth = 225, Width = new DataGridLength(225, DataGridLengthUnitType.Star) });
            captionColumns.Add(new ColumnDataSetup { Caption = "Адрес", NameFieldRow = "Address", MinWidth = 220, Width = new DataGridLength(220, DataGridLengthUnitType.Star) });
            return captionColumns;
        }

        protected override void InitControlViewObject()
        {
            // The guard makes repeated calls keep the same view, model and view model.
            if (_controlViewObject == null)
            {
                _controlViewObject = new AddressQuickPropertiesView();

                // The model starts on an empty QuickAddress. The base-class _imodel and
                // _iviewModel references are what SetCurrentRow uses to swap entities.
                _model = new AddressQuickPropertiesModel(GetEntityEmpty());
                _imodel = _model;

                _viewModel = new AddressQuickPropertiesViewModel(_model);
                _iviewModel = _viewModel;

                // Through these handlers the view model asks this dictionary for street and house
                // lists.
                _viewModel.ActionLoadStreets += new Func<string, ObservableCollection<DictionaryStreetItem>>(LoadStreets);
                _viewModel.ActionLoadHouses += new Func<string, string, ObservableCollection<DictionaryHouseItem>>(LoadHouses);

                // The view model is both the binding context and the Tag, so code holding only the
                // control can still reach it.
                _controlViewObject.DataContext = _viewModel;
                _controlViewObject.Tag = _viewModel;
            }
        }

        public override void Save()
        {
            // Edited values are copied into the entity first, so both branches below store what
            // the user typed.
            _model.CopyEditablePropertiesToEntity();

            var localQuickAddress = _model.GetEntity();

            // An empty model Id means the entity has not been stored yet.
            if (IsNewItem())
            {
                // New addresses belong to the city and organization currently chosen in the
                // filters.
                localQuickAddress.CityId = _cityId;
                localQuickAddress.OrganizationId = _oranizationId;

                ListQuickAddress.Get().Add(localQuickAddress);

                // Re-binds the model to the entity just added. IsNewItem reads the model's Id, so
                // whether the next Save updates or adds again depends on the Id the model now
                // reports.
                _model.SetEntity(localQuickAddress);

                // The new row is appended to the grid but does not become the current row.
                _rows.Add(GenerateNewRow(localQuickAddress));
            }
            else
            {
                // UpdateRows refreshes only _currentRow's cells and does nothing when no row is
                // selected.
                ListQuickAddress.Get().Update(localQuickAddress);
                UpdateRows(localQuickAddress);
            }
        }

        public override void Cancel()
        {
            // Discards edits by copying the values back from the entity, then refreshes the bound
            // view.
            _model.CopyEditablePropertiesFromEntity();
            _viewModel.UpdateProperties();
        }

        public override bool IsCorrect()
        {
            // Checks the edited values as they stand, before Save copies them into the entity.
            var localQuickAddress = _model.GetChangedEnity();

            return ListQuickAddress.IsCorrectProperty(localQuickAddress);
        }

        protected override object GetEntityEmpty()
        {
            return new QuickAddress();
        }

        public override bool IsNewItem()
        {
            return string.IsNullOrEmpty(_model.Id);
        }

        public override void SetCurrentRow(DictionaryEditorItem row)
        {
            base.SetCurrentRow(row);

            if (_viewModel != null && _currentRow != null)
            {
                // After the base class loads the row into the model, the add/update button follows
                // the row's editability, so rows owned by another organization cannot be saved.
                _viewModel.AddOrUpdateIsEnabled = _currentRow.IsEditable;
            }
        }

        private List<QuickAddress> GetObjectsByFilter(IList<DictionaryFilterParam> filterParams)
        {
            // Both filter Ids are stored as a side effect before any check. If either one is
            // missing, the result is empty.
            _cityId = GetFilterId(filterParams, "City");
            _oranizationId = GetFilterId(filterParams, "Organization");

            var localObjects = new List<QuickAddress>();

            if (_cityId != null && _oranizationId != null)
            {
                // The store is loaded on first use; later calls reuse what it already holds.
                if (!ListQuickAddress.Loaded)
                    ListQuickAddress.Refresh();

                // Only the city decides membership, so addresses of every organization in that
                // city are listed and then told apart by SetParamsRow.
                foreach (var quickAddress in ListQuickAddress.Get().Where(quickAddress => quickAddress.CityId == _cityId))
                {
                    localObjects.Add(quickAddress);
                }
            }
            return localObjects;
        }

        private ObservableCollection<DictionaryEditorItem> GetRowsFromObjects(IList<QuickAddress> qickAddresses)
        {
            var localRows = new ObservableCollection<DictionaryEditorItem>();

            foreach (var quickAddress in qickAddresses)
            {
                localRows.Add(GenerateNewRow(quickAddress));
            }

            return localRows;
        }

        private Object GetImageForStateBanned(QuickAddress elem)
        {
            ImageSource img = null;

            if (elem.IsBannedByOrg(_oranizationId))
            {
                img = ConvertBitmapToBitmapSource(Resources.status_3);
            }
            else
            {
                img = ConvertBitmapToBitmapSource(Resources.status_4);
            }

            return img;
        }

        private void SetParamsRow(QuickAddress quickAddress, DictionaryEditorItem item)
        {
            // Rows owned by the filtered organization are editable and highlighted, and all others
            // are read-only. Example: with filter organization "A", an address whose
            // OrganizationId is "B" gets IsEditable false, which also disables Delete.
            if (quickAddress.OrganizationId != _oranizationId)
            {
                item.IsEditable = false;
                item.IsSpecialSelectionRow = false;
            }
            else
            {
                item.IsEditable = true;
                item.IsSpecialSelectionRow = true;
            }
            // The ban state is per organization and is read for the same _oranizationId.
            item.IsBanned = quickAddress.IsBannedByOrg(_oranizationId);
        }

        protected override void SetParametersOfRow(object entity)
        {
            // Rewrites the current row's two cells from the entity and recomputes its flags. Base
            // UpdateRows calls this after Save, block and unblock.
            var localQuickAddress = (QuickAddress)entity;

            _currentRow.SetParameter("QuickAddress", localQuickAddress.Name);
            _currentRow.SetParameter("Address", localQuickAddress.FullAddress(localQuickAddress.SettlementId));

            SetParamsRow(localQuickAddress, _currentRow);
        }

        private DictionaryEditorItem GenerateNewRow(QuickAddress quickAddress)
        {
            var localItem = new DictionaryEditorItem();

            // The row holds the entity object itself, so the actions can cast row.entity back to
            // QuickAddress.
            localItem.entity = quickAddress;
            localItem.Id = quickAddress.Id;
            localItem.Values.Add("QuickAddress", new ValueToField { Value = quickAddress.Name });
            localItem.Values.Add("Address", new ValueToField { Value = quickAddress.FullAddress(quickAddress.SettlementId) });

            SetParamsRow(quickAddress, localItem);

            // Uses the column mapping that InitColumns built, which is why columns must be set up
            // before any row is generated.
            localItem.MappingValueToField(_mapping);

            return localItem;
        }

        public override void FilteringRows(IList<DictionaryFilterParam> filterParams)
        {
            var localObjects = GetObjectsByFilter(filterParams);
            // Replaces _rows with a new collection instead of refilling the old one, so callers
            // must fetch GetRows again after filtering.
            _rows = GetRowsFromObjects(localObjects);
        }

        protected override void InitActions()
        {
            // Delete, Block and UnBlock each depend on the selected row, and a null item disables
            // them.
            _actions.Add(GetActionDataNewItem(ActionOfNew));

            var action = new DictionaryActionData { Name = "Delete", Title = "Удалить", Action = ActionOfDelete };
            action.IsDependencyEnabled = true;
            // Delete is allowed only on editable rows, that is, rows of the filtered organization.
            action.FuncSetEnabled = (item) =>
            {
                bool res = false;

                if (item != null)
                {
                    res = item.IsEditable;
                }

                return res;
            };
            _actions.Add(action);

            action = new DictionaryActionData { Name = "Block", Title = "Заблокировать быстрый адрес", Action = ActionOfBlock };
            action.IsDependencyEnabled = true;
            // Block and UnBlock exclude each other: for a selected row exactly one is enabled,
            // depending on its IsBanned flag.
            action.FuncSetEnabled = (item) =>
            {
                bool res = false;

                if (item != null)
                {
                    res = !item.IsBanned;
                }

                return res;
            };
            _actions.Add(action);

            action = new DictionaryActionData { Name = "UnBlock", Title = "Разблокировать быстрый адрес", Action = ActionOfUnBlock };
            action.IsDependencyEnabled = true;
            action.FuncSetEnabled = (item) =>
            {
                bool res = false;

                if (item != null)
                {
                    res = item.IsBanned;
                }

                return res;
            };
            _actions.Add(action);

            // Adds a stretching filler and a row-count label, then the Excel export docked to the
            // right.
            _actions.Add(GetActionDataEmpty(50));
            _actions.Add(GetActionDataCountRows(60));
            _actions.Add(GetActionDataExportToExcel());
        }

        private void ActionOfNew()
        {
            // Starts a fresh empty entity. Its empty Id makes IsNewItem true, so the next Save
            // adds it.
            _model.SetEntity(GetEntityEmpty());
            _viewModel.UpdateProperties();
            _viewModel.AddOrUpdateIsEnabled = true;
            _viewModel.SetButtonCancelEnabled(true);
            _viewModel.GenerateEventActionNew();
        }

        private void ActionOfDelete()
        {
            // Does nothing when no row is selected or when the model holds an entity that has not
            // been saved.
            if (_currentRow != null && !IsNewItem())
            {
                var localQuickAddress = (QuickAddress)_currentRow.entity;

                // The address is removed from the store first, then from the grid.
                ListQuickAddress.Delete(localQuickAddress);

                _rows.Remove(_currentRow);
                _viewModel.GenerateEventActionDelete();
            }
        }

        private void ActionOfBlock()
        {
            // Without the lock permission the action returns silently, before the confirmation
            // dialog.
            if (!Access.CheckAction(EnumDBAction.QuickAddressLock))
                return;

            if (MessageBoxResult.Yes == MessageBox.Show("Вы уверены, что хотите заблокировать быстрый адрес?",
                                                 "Блокирование быстрого адреса",
                                                 MessageBoxButton.YesNo,
                                                 MessageBoxImage.Question))
            {
                // Relies on the action being enabled only when a row is selected.
                var localQuickAddress = (QuickAddress)_currentRow.entity;

                // The ban applies to the filtered organization only, so the same address can stay
                // unbanned for another organization. The row flag is then read back from the
                // entity rather than assumed.
                ListQuickAddress.Get().Ban(localQuickAddress, _oranizationId);
                _currentRow.IsBanned = localQuickAddress.IsBannedByOrg(_oranizationId);
                UpdateRows(localQuickAddress);
                _viewModel.GenerateEventUpdateRows();
            }
        }

        private void ActionOfUnBlock()
        {
            if (!Access.CheckAction(EnumDBAction.QuickAddressLock))
                return;

            if (MessageBoxResult.Yes == MessageBox.Show("Вы уверены, что хотите разблокировать быстрый адрес?",
                                    "Разблокирование быстрого адреса",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question))
            {
                var localQuickAddress = (QuickAddress)_currentRow.entity;

                // Lifts the ban for the filtered organization only, mirroring ActionOfBlock.
                ListQuickAddress.Get().Unban(localQuickAddress, _oranizationId);
                _currentRow.IsBanned = localQuickAddress.IsBannedByOrg(_oranizationId);
                UpdateRows(localQuickAddress);
                _viewModel.GenerateEventUpdateRows();
            }
        }

        #region Работа с фильтрами

        protected override void InitFilters()
        {
            // Must be set before the filters are built, because InitFiltersCityAndOrganization
            // reads it to preselect the current office's city and organization.
            IsSelectedCurrentCityAndOrganization = true;
            InitFiltersCityAndOrganization();
        }

        #endregion

        #region Настройки формы

        public override int FormWidth
        {
            get
            {
                return 900;
            }
        }

        /// <summary>
        /// Height differs from the base default of 450; width equals the base default.
        /// </summary>
        public override int FormHeight
        {
            get
            {
                return 440;
            }
        }

        public override string Title
        {
            get
            {
                return "Быстрые адреса";
            }
        }

        #endregion

        private ObservableCollection<DictionaryStreetItem> LoadStreets(string street)
        {
            ObservableCollection<DictionaryStreetItem> rows = new ObservableCollection<DictionaryStreetItem>();

            var localItem = new DictionaryStreetItem();
            localItem.Id = "1";
            localItem.Name = "Маяковского ул";
            rows.Add(localItem);

            localItem = new DictionaryStreetItem();
            localItem.Id = "2";
            localItem.Name = "Красный Путь ул";
            rows.Add(localItem);

            return rows;
        }

        private ObservableCollection<DictionaryHouseItem> LoadHouses(string streetId, string house)
        {
            ObservableCollection<DictionaryHouseItem> rows = new ObservableCollection<DictionaryHouseItem>();

            var localItem = new DictionaryHouseItem();
            localItem.Id = "1";
            localItem.Name = "10";
            localItem.StreetId = "1";
            localItem.DistrictId = "6";
            localItem.StandId = "126";
            rows.Add(localItem);

            localItem = new DictionaryHouseItem();
            localItem.Id = "2";
            localItem.Name = "11";
            localItem.StreetId = "1";
            localItem.DistrictId = "7";
            localItem.StandId = "127";
            rows.Add(localItem);

            localItem = new DictionaryHouseItem();
            localItem.Id = "2";
            localItem.Name = "23";
            localItem.StreetId = "2";
            localItem.DistrictId = "7";
            localItem.StandId = "127";
            rows.Add(localItem);

            localItem = new DictionaryHouseItem();
            localItem.Id = "2";
            localItem.Name = "25";
            localItem.StreetId = "2";
            localItem.DistrictId = "7";
            localItem.StandId = "127";
            rows.Add(localItem);

            return rows;
        }
    }
}
