/*
 * Keeps a server connection's status ready for WPF bindings. Connection and authentication state
 * events from ConnectManager.Commander become a brush color and a tip text. TryConnectToServer
 * runs a connect attempt on a background task and updates IsConnected, IsConnecting and Error as
 * it goes. Each property setter raises PropertyChanged only when its value changes. The brush is
 * built through the dispatcher captured at construction, so the model should be created on the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Threading;
using JetBrains.Annotations;
using rentenix.Data.Connect;
using Color = System.Windows.Media.Color;
using ConnectionState = System.Data.ConnectionState;
using StateChangeEventArgs = System.Data.StateChangeEventArgs;

namespace rentenix.UI.Model
{
    class ConnectModel : INotifyPropertyChanged
    {
        private bool _isConnected;
        private bool _isConnecting;
        private string _error;
        private Brush _connectionStateColor;
        private string _connectionStateTip;
        /// <summary>
        /// This is the dispatcher of the thread that constructs the model. State events and the
        /// connect task can run on other threads, so the brush is created through this dispatcher.
        /// </summary>
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Makes concurrent connect tasks call ConnectManager.TryConnect one at a time instead of
        /// overlapping.
        /// </summary>
        private readonly object _connectLocker = new object();

        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                if (value == _isConnected) return;
                _isConnected = value;
                OnPropertyChanged(nameof(IsConnected));
            }
        }

        public bool IsConnecting
        {
            get
            {
                return _isConnecting;
            }
            set
            {
                if (object.Equals(value, _isConnecting))
                {
                    return;
                }
                _isConnecting = value;
                OnPropertyChanged(nameof(IsConnecting));
            }
        }

        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                if (object.Equals(value, _error))
                {
                    return;
                }
                _error = value;
                OnPropertyChanged(nameof(Error));
            }
        }

        public Brush ConnectionStateColor
        {
            get
            {
                return _connectionStateColor;
            }
            set
            {
                // Brushes compare by reference here, so a brush newly created by the state handler
                // never equals the stored one. Every state event therefore raises a change
                // notification.
                if (value.Equals(_connectionStateColor))
                    return;
                _connectionStateColor = value;
                OnPropertyChanged(nameof(ConnectionStateColor));
            }
        }

        public string ConnectionStateTip
        {
            get
            {
                return _connectionStateTip;
            }
            set
            {
                if (value == _connectionStateTip) return;
                _connectionStateTip = value;
                OnPropertyChanged(nameof(ConnectionStateTip));
            }
        }

        /// <summary>
        /// Both events share one handler, so the indicator reflects whichever state changed most
        /// recently.
        /// </summary>
        public ConnectModel()
        {
            ConnectManager.Commander.AuthenticationStateChange += new System.Data.StateChangeEventHandler(CommanderOnAuthenticationStateChange);
            ConnectManager.Commander.ConnectionStateChange += new System.Data.StateChangeEventHandler(CommanderOnAuthenticationStateChange);
        }

        private void CommanderOnAuthenticationStateChange(object sender,
                                                          StateChangeEventArgs e)
        {
            Color color;
            // Each of the six ConnectionState values maps to a color and a tip; for example, Open
            // gives LawnGreen. Any other value throws ArgumentOutOfRangeException back into the
            // code that raised the event.
            switch (e.CurrentState)
            {
                case ConnectionState.Closed:
                    color = Colors.Red;
                    // The tip is assigned on the raising thread, while the color is marshalled to
                    // the dispatcher below.
                    ConnectionStateTip = "Подключение закрыто";
                    break;
                case ConnectionState.Open:
                    color = Colors.LawnGreen;
                    ConnectionStateTip = "Подключение установлено";
                    break;
                case ConnectionState.Connecting:
                    color = Colors.LightYellow;
                    ConnectionStateTip = "Идет подключение...";
                    break;
                case ConnectionState.Executing:
                    color = Colors.LightGreen;
                    ConnectionStateTip = "Идет выполнение команды...";
                    break;
                case ConnectionState.Fetching:
                    color = Colors.LightBlue;
                    ConnectionStateTip = "Идет загрузка данных...";
                    break;
                case ConnectionState.Broken:
                    color = Colors.DarkRed;
                    ConnectionStateTip = "Подключение разорвано";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // BeginInvoke queues the work without blocking the raising thread. The lambda captures
            // the chosen color and builds the brush on the dispatcher's thread.
            _dispatcher.BeginInvoke(new Action(() =>
            {
                ConnectionStateColor = new SolidColorBrush(color);
            }));
        }

        /// <summary>
        /// Returns null instead of a task when no current city id is set, so callers must check the
        /// result before awaiting it.
        /// </summary>
        public Task TryConnectToServer(Data.Entity.AlleRixDispatcherOffice alleRixDispatcherOffice)
        {
            if (string.IsNullOrEmpty(ConnectManager.CurrentIdCity))
                return null;

            return Task.Factory.StartNew(() =>
            {
                // IsConnected is reset before the attempt, so bindings show disconnected while the
                // attempt is in progress.
                IsConnected = false;
                IsConnecting = true;
                try
                {
                    // Clearing the old message first stops a previous failure from still showing
                    // after this attempt succeeds.
                    Error = null;
					lock (_connectLocker)
					{
                        if (!ConnectManager.TryConnect(alleRixDispatcherOffice))
                        {
                            Error = "Не удалось установить соединение с сервером";
                            // Returning from inside the lock and try still runs the finally block,
                            // so IsConnecting is reset on this path as well.
                            return;
                        }
						
						// IsConnected becomes true only when TryConnect reports success.
						IsConnected = true;
					}
                }
                catch (Exception exp)
                {
                    // An exception from the attempt becomes the Error text instead of faulting the
                    // returned task.
                    Error = exp.Message;
                }
                finally
                {
                    IsConnecting = false;
                }
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is passed, CallerMemberName fills in the calling member's name; the setters
        /// pass theirs explicitly with nameof.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
