/*
 * Keeps a single process-wide connection to a dispatch server and the reference data (offices,
 * services, tariffs, car classes, phone patterns and similar) that is kept in step with it. The
 * static constructor builds every reference storage, mirrors office changes into the core's
 * ListOffice and hands the subscribable storages to one shared Commander. Init must store the
 * credentials before TryConnect is called. TryConnect then connects, logs in, sets the user role
 * and records the current office and server. It returns while a background task subscribes or
 * loads each reference in list order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using rentenix.Data.Entity;
using rentenix.Data.Storage;
using rentenix.Service;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;


namespace rentenix.Data.Connect
{
    public static class ConnectManager
    {
        /// <summary>
        /// The order of this list is the order in which references are subscribed or loaded after
        /// each successful connection; the Commander is also built from the subscribable entries in
        /// it.
        /// </summary>
        private static readonly List<IReference> ReferenceList = new List<IReference>();

        /// <summary>
        /// Sent as text in the PCSetCurrentUserRole command right after a successful login.
        /// </summary>
        internal const int RoleId = 25;

        internal static Boolean IsOffline { get; set; }
        /// <summary>
        /// Written only by the Commander's ConnectionStateChange handler: true while the state is
        /// Open, false for any other state.
        /// </summary>
        internal static Boolean IsConnected { get; set; }

        /// <summary>
        /// Set, together with Global.OfficeId and CurrentServer, only after both login and role
        /// setting succeed.
        /// </summary>
        internal static AlleRixDispatcherOffice CurrentDispatcherOffice { get; set; }

        internal static String CurrentIdCity { get; set; }

        /// <summary>
        /// Null until Init runs, and TryConnect throws while it is null.
        /// </summary>
        internal static ConnectionSettings ConnectionSettings { get; private set; }
        
        internal static Server CurrentServer { get; set; }

        #region Свойства

        internal static AlleRixDeviceServerCommander Commander { get; }
        internal static ObservableReferenceStorage<OfficeServiceLevel> OfficeServiceLevelReference
        {
            get;
        }
        internal static ObservableReferenceStorage<ServiceLevel> ServiceLevelReference
        {
            get;
        }
        internal static ObservableReferenceStorage<Office> OfficeReference
        {
            get;
        }
        internal static ObservableReferenceStorage<AdditionalService> AdditionalServiceReference
        {
            get;
        }
        internal static ObservableReferenceStorage<cyvadex.core.Data.Service> ServiceReference
        {
            get;
        }
        internal static ObservableReferenceStorage<OfficeService> OfficeServiceReference
        {
            get;
        }
        internal static ObservableReferenceStorage<CarClass> CarClassReference
        {
            get;
        } 
        internal static CarKindObservableLoadedReference CarKindReference
        {
            get;
        }
        internal static ObservableReferenceStorage<ClientTariff2> ClientTariffReference
        {
            get;
        }
        internal static ObservableReferenceStorage<ServiceLevelElement> ServiceLevelElementReference
        {
            get;
        } 
        internal static PhoneNumberPatternObservableLoadedReference PhonePatternReference
        {
            get;
        } 
        internal static ObservableReferenceStorage<PayConfigValue> PayConfigValueReference
        {
            get;
        }

        internal static QuickAddressObservableReference QuickAddressObservableReference
        {
            get;
        }
        #endregion

        /// <summary>
        /// All storages are created before the list and the Commander, because the Commander
        /// receives the subscribed storages from the already filled list.
        /// </summary>
        static ConnectManager()
        {
            AdditionalServiceReference = new ObservableSubscribedReferenceStorage<AdditionalService>(JsonReferenceType.AdditionalService);
            OfficeReference = new ObservableSubscribedReferenceStorage<Office>(JsonReferenceType.Office);
            // The core's order checks (_List_Orders.IsReadyToTake) read the offices from its ListOffice.
            OfficeReference.CollectionChanged += (sender, args) =>
            {
                // Handles events that carry no old or new items, such as a reset, by using an
                // empty array, so such an event changes nothing in ListOffice.
                foreach (Office office in args.OldItems ?? new Office[0]) ListOffice.Get().Remove(office.Id);
                foreach (Office office in args.NewItems ?? new Office[0]) ListOffice.Get().Add(office);
            };
            ServiceLevelReference = new ObservableSubscribedReferenceStorage<ServiceLevel>(JsonReferenceType.ServiceLevel);
            OfficeServiceLevelReference =
                new ObservableSubscribedReferenceStorage<OfficeServiceLevel>(JsonReferenceType.OfficeServiceLevel);
            OfficeServiceReference =
                new ObservableSubscribedReferenceStorage<OfficeService>(JsonReferenceType.AllowableService);
            CarClassReference = new ObservableSubscribedReferenceStorage<CarClass>(JsonReferenceType.CarClass);
            ClientTariffReference = new ObservableSubscribedReferenceStorage<ClientTariff2>(JsonReferenceType.ClientTariff);
            ServiceLevelElementReference =
                new ObservableSubscribedReferenceStorage<ServiceLevelElement>(JsonReferenceType.ServiceLevelElement);
                PayConfigValueReference = new ObservableSubscribedReferenceStorage<PayConfigValue>(JsonReferenceType.PayConfigValue);
            CarKindReference = new CarKindObservableLoadedReference();
            PhonePatternReference = new PhoneNumberPatternObservableLoadedReference();
            ServiceReference = new ServiceObservableLoadedReference();
            QuickAddressObservableReference = new QuickAddressObservableReference(JsonReferenceType.QuickAddress);

            ReferenceList.Add(QuickAddressObservableReference);
            ReferenceList.Add(OfficeReference);
            ReferenceList.Add(OfficeServiceLevelReference);
            ReferenceList.Add(AdditionalServiceReference);
            ReferenceList.Add(ServiceLevelElementReference);
            ReferenceList.Add(CarClassReference);
            ReferenceList.Add(CarKindReference);
            ReferenceList.Add(PhonePatternReference);
            ReferenceList.Add(ClientTariffReference);
            ReferenceList.Add(ServiceReference);
            ReferenceList.Add(PayConfigValueReference);
            ReferenceList.Add(ServiceLevelReference);
            ReferenceList.Add(OfficeServiceReference);

            // Only storages that implement ISubscribedReference reach the Commander; the others
            // are loaded by TryConnect through ILoadedReference.
            Commander = new AlleRixDeviceServerCommander(ReferenceList.Where(x => x is ISubscribedReference).Cast<ISubscribedReference>());

            Commander.ConnectionStateChange +=
                (sender, args) => { IsConnected = args.CurrentState == ConnectionState.Open; };
        }

        /// <summary>
        /// Only the login and the hash are checked and sent to the server later; the salt and the
        /// plain password are stored as given.
        /// </summary>
        public static void Init(string login, string password, string passwordHash, string salt)
        {
            ConnectionSettings = new ConnectionSettings(login, password, salt, passwordHash);
        }

        /// <summary>
        /// If the office lookup yields null, the other overload returns false without throwing.
        /// </summary>
        internal static bool TryConnect(string officeId)
        {
            return TryConnect(AlleRixOfficesManager.GetOfficeById(officeId));
        }

        internal static bool TryConnect(AlleRixDispatcherOffice alleRixDispatcherOffice)
        {
            // The previous connection is closed before any check, so every call, even one that
            // returns false for a null office, leaves the old connection closed.
            Commander.close();

            if (alleRixDispatcherOffice == null)
            {
                return false;
            }

            // Missing settings are a caller error and are thrown before the try block, so they
            // reach the caller instead of being logged and turned into false.
            if (ConnectionSettings == null || String.IsNullOrEmpty(ConnectionSettings.Login) ||
                String.IsNullOrEmpty(ConnectionSettings.PasswordHash))
            {
                throw new ArgumentNullException("ConnectionSettings", "Не инициализированы настройки подключения. Сначала вызовите Init");
            }

            var serverTo = alleRixDispatcherOffice.Server;
            // A port of 0 counts as no server, just as a missing IP does.
            if (serverTo == null || String.IsNullOrEmpty(serverTo.Ip) || serverTo.Port == 0)
            {
                throw new ArgumentNullException("serverTo");
            }

            try
            {
                if (Commander.Connect(serverTo.Ip, serverTo.Port))
                {
                    try
                    {
                        JsonCommandResult resultData;
                        int resultAction = Commander.action_Login(ConnectionSettings.Login, ConnectionSettings.PasswordHash,
                            alleRixDispatcherOffice.Id, out resultData);

                        // A nonzero login code is negated and wrapped, so a return of 5 becomes an
                        // InternalException built from -5 and the result data, which the catch
                        // below turns into an AuthenticationException.
                        if (resultAction != 0)
                        {
                            AlleRixLogger.Instance.MessageInfo(
                                String.Format("ConnectManager action_Login [{0}]",
                                    new InternalException(-resultAction, resultData).get_OracleErrorText()));
                            throw new InternalException(-resultAction, resultData);
                        }

                        // A failed role command also throws InternalException and is handled by
                        // the same catch as a failed login.
                        new PCSetCurrentUserRole {RoleId = RoleId.ToString()}.Send(Commander).ThrowInternalExceptionIfNeeded();
                    }
                    catch (InternalException exception)
                    {
                        string messageBoxCaption = "";
                        // Numbers above 20000 take their caption from the Oracle error text; all
                        // others use the exception message.
                        if (exception.Number > 20000)
                        {
                            messageBoxCaption = exception.get_OracleErrorText();
                        }
                        else
                        {
                            messageBoxCaption = exception.Message;
                        }

                        // Closes the connection before the AuthenticationException is thrown, so a
                        // rejected login does not leave a connection open.
                        Commander.close();
                        throw new AuthenticationException(messageBoxCaption);
                    }

                    AlleRixLogger.Instance.MessageInfo(String.Format("ConnectManager Подключение установлено {0}:{1}",
                        Commander.IP, Commander.Port));
                }
                else
                {
                    Commander.close();
                    throw new AuthenticationException("Сервер не доступен");
                }

                //все ок - ставим текущий офис
                CurrentDispatcherOffice = alleRixDispatcherOffice;
                // the core's current office (ListOffice.CurrentOffice), as the dispatcher's login sets it
                Global.OfficeId = alleRixDispatcherOffice.Id;
                CurrentServer = serverTo;

                // TryConnect returns true before this task finishes, so the references may still
                // be empty right after a successful connection.
                Task.Factory.StartNew(() =>
                {
                    for (var i = 0; i < ReferenceList.Count; i++)
                    {
                        var reference = ReferenceList[i];

                        try
                        {
                            // Subscription takes precedence, and a reference that is neither
                            // subscribed nor loaded is only logged and skipped.
                            var subscribedReference = reference as ISubscribedReference;
                            if (subscribedReference != null)
                            {
                                subscribedReference.Subscribe();
                            }
                            else if (reference is ILoadedReference)
                            {
                                ((ILoadedReference)reference).Load();
                            }
                            else
                            {
                                AlleRixLogger.Instance.MessageError("[CallExchange:ConnectManager] Неизвестный тип справочника: " + reference.GetType());
                            }
                        }
                        catch (Exception ex)
                        {
                            AlleRixLogger.Instance.MessageException(EnumLogType.Error, ex);

                            //не удалось загрузить - повторно грузим справочник
                            System.Threading.Thread.Sleep(1000);
                            // Together with the loop's i++, this repeats the same index, so after
                            // a failure at i = 3 the third-index reference is tried again after
                            // the one-second pause instead of moving on.
                            i--;
                            continue;
                        }
                    }
                    // the core's call offices, which an order's office is looked up in (Order.OfficeCall),
                    // loaded once the offices are here, as the dispatcher's start loads them
                    new ListMainOffice();
                });

                return true;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                AlleRixLogger.Instance.MessageException(EnumLogType.CriticalError, ex);
            }
            return false;
        }
    }
}
