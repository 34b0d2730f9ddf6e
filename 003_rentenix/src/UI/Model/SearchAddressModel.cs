/*
 * Drives a two-step address search. Typed street text is normalised and pushed onto a stack, and a
 * background task queries the server and refills the street list. Typed house text does the same
 * for buildings of the selected street. Each task waits while another of its kind is loading,
 * serves only the newest queued text and discards the rest. Results reach the observable
 * collections through the dispatcher captured in the constructor. Choosing an item rewrites the
 * matching text field and raises OnAddressChanged, and ToOrderAddress turns the current state into
 * an address.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using JetBrains.Annotations;
using rentenix.Data.Connect;
using rentenix.Service;

namespace rentenix.UI.Model
{
  class SearchAddressModel : INotifyPropertyChanged
  {
     /// <summary>
     /// Stacks are used so that TryPop returns the most recent text. The task then clears the older
     /// entries.
     /// </summary>
     private readonly ConcurrentStack<string> _searchStreetRequest = new ConcurrentStack<string>();
    private readonly ConcurrentStack<string> _searchHouseRequest = new ConcurrentStack<string>();
    private readonly Dispatcher syncContext;
    private EnumPhoneAddressType _etPhoneAddrType;
    /// <summary>
    /// These flags are true while a street or house query runs. A newer task of the same kind polls
    /// every 100 ms until its flag returns to false.
    /// </summary>
    private bool _isLoadingStreets;
    private bool _isLoadingHouses;

    public string Phone { get; set; }

    public string PhoneReply { get; set; }

    public string SettlementId { get; set; }

    private string _searchAddressStreetText;
    public string SearchAddressStreetText
    {
        get { return _searchAddressStreetText; }
        set
        {
            _searchAddressStreetText = value;
            // Punctuation is stripped before comparing and searching, e.g. "A.B-C/D, " becomes
            // "ABCD". Text that is empty after stripping is still stored but starts no search.
            string searchText = _searchAddressStreetText.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Trim();
            if (string.IsNullOrEmpty(searchText))
                return;

            // The selection's display text is normalised the same way. Text equal to the selected
            // street keeps the selection and starts no query.
            string text = SelectedStreet?.DisplayText.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Trim();
            if (searchText == text)
                return;

            // Any other text drops the selection, which also raises OnAddressChanged through the
            // setter.
            SelectedStreet = null;

            // The push must come before FindStreet, because the task returns immediately when the
            // stack is empty. The returned Task is not awaited.
            _searchStreetRequest.Push(searchText);
            FindStreet();
        }
    }

    private string _searchAddressHouseText;
        public string SearchAddressHouseText
    {
        get { return _searchAddressHouseText; }
        set
        {
            if (value == _searchAddressHouseText)					    // В списке выбрали новое значение
                return;

            // When the current text is non-empty and equals the selected house's House value,
            // incoming text is ignored without notification.
            if (!string.IsNullOrEmpty(_searchAddressHouseText) && _searchAddressHouseText == SelectedHouse?.House)	// В списке уже выбрано новое значение
                return;

            _searchAddressHouseText = value;
            OnPropertyChanged("SearchAddressHouseText");

            // Text that differs from the selected house's House value clears the selection and
            // queues a building search.
            if (_searchAddressHouseText != SelectedHouse?.House)
            {
                SelectedHouse = null;

                _searchHouseRequest.Push(_searchAddressHouseText);
                FindHouse();
            }
        }
    }

    public event EventHandler OnAddressChanged;
    /// <summary>
    /// Выбранный адрес
    /// </summary>
    private _ST_AddressFilter selectedStreet;	// Улица или дом
    public _ST_AddressFilter SelectedStreet
    {
        get { return selectedStreet; }
        set
        {
            if (selectedStreet == value)
                return;

            selectedStreet = value;
            // The backing field is written directly, bypassing the text setter, so choosing a
            // street neither clears the selection nor starts a new search.
            _searchAddressStreetText = selectedStreet?.DisplayText;

            OnAddressChanged?.Invoke(this, null);

            OnPropertyChanged(nameof(SelectedStreet));
        }
    }

    private _ST_AddressFilter selectedHouse;	// Дом
    public _ST_AddressFilter SelectedHouse
    {
        get { return selectedHouse; }
        set
        {
            if (selectedHouse == value)
                return;

            selectedHouse = value;
            _searchAddressHouseText = selectedHouse?.DisplayText;
            
            OnAddressChanged?.Invoke(this, null);
            
            OnPropertyChanged(nameof(SelectedHouse));
        }
    }

    // Список улиц
    public ObservableCollection<_ST_AddressFilter> SearchAddressStreetCollection { get; } = new ObservableCollection<_ST_AddressFilter>();
    // Список домов
    public ObservableCollection<_ST_AddressFilter> SearchAddressHouseCollection { get; } = new ObservableCollection<_ST_AddressFilter>();

    /// <summary>
    /// Конструктор
    /// </summary>
    public SearchAddressModel(EnumPhoneAddressType phoneAddressType)
    {
        // Dispatcher.CurrentDispatcher belongs to the calling thread, so the model must be
        // constructed on the thread that owns the bound collections.
        syncContext = Dispatcher.CurrentDispatcher;
        _etPhoneAddrType = phoneAddressType;
    }
    /// <summary>
    /// Поиск списка улиц
    /// </summary>
    private Task FindStreet()
    {
        return Task.Factory.StartNew(() =>
        {
            while (_isLoadingStreets)
                Thread.Sleep(100);

            // Example: while a search runs, typing "M", "Mi", "Mir" starts three tasks. The first
            // to pass the wait pops "Mir" and clears the stack. The other two find the stack empty
            // and return.
            if (!_searchStreetRequest.TryPop(out string request))
                return;

            _searchStreetRequest.Clear();

            // The flag is reset after the try/catch, so a failed query does not block later
            // searches.
            _isLoadingStreets = true;
            try
            {
                AlleRixLogger.Instance.MessageDebug("FindingStreet: " + request);

                PCFindAddress command = new PCFindAddress();
                // The default phone is PhoneReply, else Phone. From then prefers Phone, and To
                // prefers PhoneReply. With Phone "A" and PhoneReply "B", From sends "A" and To
                // sends "B". Any other type throws, and the error is logged below.
                if (!string.IsNullOrEmpty(PhoneReply))
                    command.PhoneNumber = PhoneReply;
                else if (!string.IsNullOrEmpty(Phone))
                    command.PhoneNumber = Phone;

                if (_etPhoneAddrType == EnumPhoneAddressType.From)
                {
                    if (!string.IsNullOrEmpty(Phone))
                        command.PhoneNumber = Phone;
                }
                else if (_etPhoneAddrType == EnumPhoneAddressType.To)
                {
                    command.PhoneNumber = !string.IsNullOrEmpty(PhoneReply) ? PhoneReply : Phone;
                }
                else
                    throw new Exception("Exchange_OrderTake::Init_Filter_street:asda35ewew3533");

                command.Pattern = request;
                command.AddressDirectionType = _etPhoneAddrType == EnumPhoneAddressType.From ? EnumAddressDirectionType.From : EnumAddressDirectionType.To;

                command.CityId = ConnectManager.CurrentIdCity;
                command.OrganizationId = ConnectManager.CurrentDispatcherOffice.IdOrg;
                command.MaxCount = 50;

                CommanderResult commanderResult = command.Send(ConnectManager.Commander);
                // A null result becomes an empty list, which clears the street list.
                commanderResult?.ThrowInternalExceptionIfNeeded();

                List<object> list = commanderResult?.ObjectAsList ?? new List<object>();

                // Three passes over the same result group the list as phones, then quick
                // addresses, then streets, whatever order the server returns.
                List<_ST_AddressFilter> newList = new List<_ST_AddressFilter>();

                //телефоны
                foreach (object item in list)
                {
                    if (item.GetType() != typeof(PhoneAddress))
                        continue;

                    _ST_AddressFilter itemToQueue = new _ST_AddressFilter((PhoneAddress)item)
                    {
                        FilterType = _ET_AddressFilterType.Phone,
                        PhoneId = ((PhoneAddress)item).PhoneId,
                    };

                    // Phone addresses whose area is in another city are dropped. Entries with no
                    // area are kept.
                    if (itemToQueue.Area != null && itemToQueue.Area.CityId != ConnectManager.CurrentIdCity) // если у телефона задан город
                        continue;

                    newList.Add(itemToQueue);
                }

                //адреса из сокращенных адресов
                foreach (object item in list)
                {
                    if (item.GetType() != typeof(QuickAddress))
                        continue;

                    QuickAddress quickAddress = (QuickAddress)item;

                    // Quick addresses for another organization are dropped. A null OrganizationId
                    // is kept.
                    if (quickAddress.OrganizationId != null && quickAddress.OrganizationId != ConnectManager.CurrentDispatcherOffice.IdOrg)	// Запись для другой подстанции и не для "подстанции для всей области"
                        continue;

                    // Outside the To direction, this drops quick addresses that lack a street and
                    // a settlement name and have IsCorrectCoords false. It also drops those with
                    // QuickAddressTypeId "1", because && binds tighter than ||.
                    if (_etPhoneAddrType != EnumPhoneAddressType.To && (String.IsNullOrEmpty(quickAddress.Street) && String.IsNullOrEmpty(quickAddress.SettlementName) && quickAddress.IsCorrectCoords == false || quickAddress.QuickAddressTypeId == "1"))
                        continue;

                    _ST_AddressFilter itemToQueue = new _ST_AddressFilter(quickAddress)
                    {
                        FilterType = _ET_AddressFilterType.Quick,
                    };

                    newList.Add(itemToQueue);
                }

                //улица
                foreach (object item in list)
                {
                    if (item.GetType() != typeof(FindStreet))
                        continue;

                    _ST_AddressFilter itemToQueue = new _ST_AddressFilter((FindStreet)item)
                    {
                        FilterType = _ET_AddressFilterType.Street,
                    };

                    if (itemToQueue.StreetId == "0")
                        continue;

                    // When the command has a settlement and the street lies in it, SettlementName
                    // and SettlementSocr are cleared on the entry.
                    if (command.SettlementId != null && ((FindStreet)item).SettlementId == command.SettlementId)
                    {
                        itemToQueue.SettlementName = null;
                        itemToQueue.SettlementSocr = null;
                    }

                    newList.Add(itemToQueue);
                }

                // Invoke is synchronous: the pool thread waits while the dispatcher thread
                // replaces the whole list.
                syncContext.Invoke(new Action(() =>
                {
                    SearchAddressStreetCollection.Clear();
                    foreach (_ST_AddressFilter item in newList)
                    {
                        SearchAddressStreetCollection.Add(item);
                    }
                }));
            }
            catch (Exception ex)
            {
                // A failure, including a rethrown server error, is logged and leaves the previous
                // list unchanged.
                AlleRixLogger.Instance.MessageException(EnumLogType.Error, ex);
            }

            _isLoadingStreets = false;
        });
    }

    /// <summary>
    /// Поиск списка домов
    /// </summary>
    private Task FindHouse()
    {
        // The street id is read on the calling thread. Without a selected street, no task starts
        // and null is returned. The pushed text stays queued until a later search pops a newer
        // entry and clears it.
        string streetId = SelectedStreet?.StreetId;
        if (string.IsNullOrEmpty(streetId))
            return null;

        return Task.Factory.StartNew(() =>
        {
            while (_isLoadingHouses)
                Thread.Sleep(100);

            if (!_searchHouseRequest.TryPop(out string request))
                return;

            _searchHouseRequest.Clear();

            // An empty or null request ends the task without touching the house list.
            if (string.IsNullOrEmpty(request))
                return;

            _isLoadingHouses = true;
            try
            {
                AlleRixLogger.Instance.MessageDebug("FindingHouse: " + request);

                List<_ST_AddressFilter> newList = new List<_ST_AddressFilter>();

                string[] householpart = ListQuickAddress.split_HouseFull(request);
                string house = householpart[0];
                string building = householpart[1];

                if (!string.IsNullOrEmpty(streetId) && house.Length >= 0)
                {
                    // Up to 200 buildings of the street are requested. An empty house part is sent
                    // as null, so the results are not narrowed by house number.
                    CommanderResult commanderResult = new PCFindBuilding
                    {
                        StreetId = streetId,
                        MaxCount = 200,
                        House = string.IsNullOrEmpty(house) ? null : house
                    }.Send(ConnectManager.Commander);

                    commanderResult?.ThrowInternalExceptionIfNeeded();

                    foreach (object item in commanderResult.ObjectAsList)
                    {
                        _ST_AddressFilter itemToQueue = new _ST_AddressFilter((FindAddress)item)
                        {
                            FilterType = _ET_AddressFilterType.Street,
                            StreetId = streetId,
                        };

                        // When a building part exists, an entry is kept if its Building matches or
                        // if its HouseFull starts with the request. Both sides are compared with
                        // spaces removed and upper-cased, e.g. request "12 b" keeps HouseFull
                        // "12B". Without a building part, every entry is kept.
                        if (building != null && building != itemToQueue.Building && !itemToQueue.HouseFull.Replace(" ", "").ToUpper().StartsWith(request.Replace(" ", "").ToUpper()))
                            continue;

                        newList.Add(itemToQueue);
                    }
                }

                syncContext.Invoke(new Action(() =>
                {
                    SearchAddressHouseCollection.Clear();
                    foreach (_ST_AddressFilter address in newList)
                        SearchAddressHouseCollection.Add(address);
                }));
            }
            catch (Exception ex)
            {
                AlleRixLogger.Instance.MessageException(EnumLogType.Error, ex);
            }
            // The flag is reset outside the try/catch, so a failed query cannot leave later house
            // searches waiting.
            _isLoadingHouses = false;
        });
    }

    /// <summary>
        /// Событие изменения свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Событие изменения свойства
    /// </summary>
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
        /// <summary>
        /// Преобразование в адрес
        /// </summary>
        public OrderAddress ToOrderAddress()
    {
        // The selected house is returned first. Next comes the selected street with the typed
        // house text, and last a new address built from both raw texts.
        if (SelectedHouse != null)
            return SelectedHouse;

        if (SelectedStreet != null)
        {
            // This changes the selected street object itself, so any holder of that object sees
            // the new House.
            SelectedStreet.House = SearchAddressHouseText;
            return SelectedStreet;
        }

        return new OrderAddress
        {
            Street = SearchAddressStreetText,
            House = SearchAddressHouseText
        };
    }
  }
}
