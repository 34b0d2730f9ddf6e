using System;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using rentenix.Data.Connect;
using rentenix.Service;
using rentenix.UI.Model;
using rentenix.UI.Objects;

namespace rentenix.UI.ViewModel
{
    /// <summary>
    /// Taking a new order: the caller's phone, the from and to addresses found through the server,
    /// and Take, which checks the order (OrderManager) and sends it.
    /// </summary>
    class OrderTakeViewModel : BaseViewModel
    {
        private string _message;
        private RelayCommand _takeCommand;
        private RelayCommand _cancelCommand;

        public Order Order { get; } = new Order();

        public SearchAddressModel AddressFrom { get; } = new SearchAddressModel(EnumPhoneAddressType.From);

        public SearchAddressModel AddressTo { get; } = new SearchAddressModel(EnumPhoneAddressType.To);

        /// <summary>A null phone leaves the number for the operator to type.</summary>
        public OrderTakeViewModel(string phone)
        {
            Order.Phone.Number = phone ?? "";
            Order.CityId = ConnectManager.CurrentIdCity;
            if (ConnectManager.CurrentDispatcherOffice != null)
            {
                Order.OfficeCallId = ConnectManager.CurrentDispatcherOffice.Id;
                Order.OrganizationId = ConnectManager.CurrentDispatcherOffice.IdOrg;
            }
        }

        public string Phone
        {
            get { return Order.Phone.Number; }
            set
            {
                Order.Phone.Number = value ?? "";
                AddressFrom.Phone = value;
                AddressTo.Phone = value;
                OnPropertyChanged("Phone");
            }
        }

        /// <summary>What went wrong with the last take.</summary>
        public string Message
        {
            get { return _message; }
            private set { _message = value; OnPropertyChanged("Message"); }
        }

        public RelayCommand TakeCommand => _takeCommand ?? (_takeCommand = new RelayCommand(p => Take(), p => ConnectManager.IsConnected));

        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(p => Close()));

        private void Take()
        {
            try
            {
                Order.AddressFrom.CopyOf(AddressFrom.ToOrderAddress());
                Order.AddressTo.CopyOf(AddressTo.ToOrderAddress());
                // The office's default service in the order's city (its allowable services), of the
                // services loaded after login.
                Office office = ConnectManager.OfficeReference.Find(Order.OfficeCallId);
                var service = ConnectManager.ServiceReference.Find(office?.DefaultService(Order.CityId));
                if (service != null)
                    Order.ServiceType = service.ServiceType;

                ChangeOrderFlag notReady = OrderManager.IsReadyToTake(Order, null);
                if (notReady.IsSet)
                {
                    Message = "Заказ заполнен не полностью";
                    return;
                }

                string errorMessage;
                ChangeOrderFlag result = OrderManager.TakeOrder(Order, ConnectManager.Commander, out errorMessage);
                if (result.IsSet || errorMessage != null)
                {
                    Message = errorMessage ?? "Заказ не принят";
                    return;
                }
                Close();
            }
            catch (Exception ex)
            {
                AlleRixLogger.Instance.MessageException(EnumLogType.Error, ex);
                Message = ex.Message;
            }
        }
    }
}
