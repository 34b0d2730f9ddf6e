/*
 * Runs the main map window: the user picks a country and city, the city id is used as the map id,
 * and the map adapter switches to that map. When the map file is not available locally, the window
 * shows a loading notice or a missing-map notice instead. The country and city combo boxes are
 * filled from the cities of supervised organizations. Two flags stop their change handlers from
 * firing while code updates them, and _lastCity stops the same city from being applied twice.
 * Callers push driver and order lists in through RefreshDrivers and RefresOrders, and the
 * right-hand panels sort, filter and count those lists. InitCbCountry, started from Shown, must
 * run before InitCbCities does anything, since _cities stays null until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using SelneRio;
using SelneRio.ObjectImplementation;
using SysaZa.Controls.Containers;
using SysaZa.Controls.InfoPanels;
using SysaZa.Orders;
using SysaZa.Properties;
using Global = cyvadex.core.Utils.Global;

namespace SysaZa
{
	/// <summary>
	/// Форма карты
	/// </summary>
	public partial class fSelneRio : Form
	{
		#region КОНСТАНТЫ

		/// <summary>
		/// Ширина карточки информации об объекте
		/// </summary>
		private const int I_WIDTH_INFOCARD_DEFAULT = 250;
		/// <summary>
		/// Высота карточки информации об объекте
		/// </summary>
		private const int I_HEIGHT_INFOCARD_DEFAULT = 80;

		// имя открываемой карты
		public const string S_NAME_OPEN_MAP = "DataOmsk.esm";

		public const string S_VERSION = "1.8.1.0007";

		/// <summary>
		/// Интервал смены баннеров под списком организаций
		/// </summary>
		private const int I_INTERVAL_EXCHANGE_BANER_UNDER_LIST_ORGS = 10000;

		/// <summary>
		/// Интервал смены баннеров в верхней панели
		/// </summary>
		private const int I_INTERVAL_EXCHANGE_BANER_TOP_PANEL = 8000;

		/// <summary>
		/// Закрытие формы
		/// </summary>
		private const int WM_CLOSE = 0x10;

		#endregion

		/// <summary>
		/// The adapter is created with the form, and Dispose in the designer part disposes it and
		/// sets it to null. MapId is compared directly with City.Id, so map ids and city ids are
		/// the same keys.
		/// </summary>
		public NewMapViewer.Facade.MapAdapter Map { get; private set; } = new NewMapViewer.Facade.MapAdapter();

		#region EVENTS

		public delegate void OnChangedMapHandle(CMap _pMap);

		public event OnChangedMapHandle OnChangedMap;
		/// <summary>
		/// Raised with the clicked order's ID as the sender and null arguments, so handlers must
		/// read the ID from sender.
		/// </summary>
		public event EventHandler OnShowOrderRequest;


		public delegate void OnChangedMapSourceHandle(string _sMapSource);

		public event OnChangedMapSourceHandle OnChangedMapSource;
		/// <summary>
		/// Raised with the city id just before Map.SetMap switches to it, and only after
		/// TrySelectMap has confirmed the map is available.
		/// </summary>
		public event OnChangedMapSourceHandle OnChangedMapId;

		/// <summary>
		/// Signature used to BeginInvoke SetCountDrivers and SetCountOrders onto the UI thread.
		/// </summary>
		private delegate void OnSetCountList(int _iCountDrivers);
		#endregion

		/// <summary>
		/// The city whose map was last applied. InitCbCities calls the city handler only when the
		/// combo selection differs from it, so rebuilding the list with the same city does not
		/// switch the map again.
		/// </summary>
		private City _lastCity = null;
		/// <summary>
		/// True while code fills or selects items in cbCity. The designer wires both
		/// SelectionChangeCommitted and SelectedValueChanged to the same handler, so a selection
		/// made in code would otherwise start a map switch halfway through the rebuild.
		/// </summary>
		private bool _isUpdatingCbCity = false;
		/// <summary>
		/// Same guard for cbCountry, so selecting a country inside InitCbCountry does not rebuild
		/// the city list before it is ready.
		/// </summary>
		private bool _isUpdatingcbCountry = false;
		/// <summary>
		/// Cities of all supervised organizations. It stays null until InitCbCountry runs, and
		/// InitCbCities and TrySelectMap skip the city work while it is null.
		/// </summary>
		private List<City> _cities;

		/// <summary>
		/// Инициализация комбобокса выбора страны
		/// </summary>
		private void InitCbCountry()
		{
			// Items must be changed on the thread that owns the combo, so a call from another
			// thread is queued there and returns at once.
			if (cbCountry.InvokeRequired)
			{
				cbCountry.BeginInvoke(new MethodInvoker(() => { InitCbCountry(); }));
				return;
			}

			_isUpdatingcbCountry = true;

			// Each organization's cities are merged into one list, with Contains skipping a city
			// already collected.
			_cities = new List<City>();

			foreach (Organization org in ListOrganization.GetSupervisedOrganizations(null))
			{
				foreach (City orgCity in org.GetOrgCities())
				{
					if (!_cities.Contains(orgCity))
						_cities.Add(orgCity);
				}
			}

			var countryies = ListCountry.Get().OrderBy(x => x.CountryName).ToList();

			// Only countries with at least one city are offered, in the name order produced above.
			foreach (Country c in countryies)
			{
				if (c.GetCities().Count != 0)
				{
					cbCountry.Items.Add(c);
				}
			}

			// With a single country there is nothing to choose. Its combo and label are hidden, it
			// is selected, and the city combo and label move into the freed place.
			if (cbCountry.Items.Count == 1)
			{
				cbCountry.Visible = false;
				labelCountry.Visible = false;

				cbCountry.SelectedIndex = 0;

				cbCity.Location = cbCountry.Location;
				labelCbCity.Location = labelCountry.Location;

			}
			else
			{
				// With zero countries the combo stays disabled. Otherwise the current
				// organization's country is preselected, or nothing if no country matches.
				cbCountry.Enabled = cbCountry.Items.Count > 1;

				cbCountry.SelectedItem = countryies.FirstOrDefault(countryId => countryId.Id == Global.CurrentOrganization.CountryId);
			}

			// The city list is built for the current organization's city, which also selects that
			// city's country.
			InitCbCities(Global.CurrentOrganization.CityId);

			// The flag is cleared only after the city list is built, so the country handler did
			// not run InitCbCities while the selection was being set above.
			_isUpdatingcbCountry = false;
		}

		/// <summary>
		/// Инициализация комбобокса выбора города
		/// </summary>
		private void InitCbCities(string cityId = null)
		{
			// Before InitCbCountry has run there are no cities to show.
			if (_cities == null)
				return;

			if (cbCity.InvokeRequired)
			{
				cbCity.BeginInvoke(new MethodInvoker(() => { InitCbCities(cityId); }));
				return;
			}

			_isUpdatingCbCity = true;

			Country selectedCountry = cbCountry.SelectedItem as Country;

			// An explicit city id overrides the current country selection, and the country is
			// looked up from the allowable city list. Setting cbCountry.SelectedItem here can
			// raise the country handler, which calls InitCbCities without an id unless
			// _isUpdatingcbCountry is set.
			if (!string.IsNullOrEmpty(cityId))
			{
				string countryId = ListAllowableCity.Get().Find(cityId)?.CountryId;
				selectedCountry = ListCountry.Get().Find(countryId);
				cbCountry.SelectedItem = selectedCountry;
			}

			//Дальше идет только по cbCity and selectedCity
			List<City> cities = _cities
				.Where(city => city.CountryId == selectedCountry?.Id)
				.OrderBy(x => x.CityName).ToList();

			City selectedCity = null;

			// The selection is chosen in this order: the city matching cityId, then the first city
			// whose Id equals Map.MapId, then the only city if there is exactly one, else nothing.
			// For example, three cities with no match give index -1 and empty text, while a single
			// city gives index 0.
			if (!string.IsNullOrEmpty(cityId))
				selectedCity = cities.FirstOrDefault(x => x.Id == cityId);

			try
			{
				cbCity.Items.Clear();

				foreach (City city in cities)
				{
					cbCity.Items.Add(city);

					if (Map.MapId == city.Id && selectedCity == null)
					{
						selectedCity = city;
					}
				}

				if (selectedCity == null)
				{
					cbCity.Text = null;
					cbCity.SelectedIndex = cities.Count() == 1 ? 0 : -1;

				}
				else
				{
					cbCity.SelectedItem = selectedCity;
				}

				// The box is usable only when there is a real choice of more than one city.
				cbCity.Enabled = cities.Count() > 1;

				// The guard must drop before the call below, or cbCity_SelectionChangeCommitted
				// would return at once.
				_isUpdatingCbCity = false;

				// A changed selection is applied as if the user had committed it. _lastCity is
				// updated first, so a nested rebuild for the same city does not call the handler
				// again.
				if (_lastCity != (cbCity.SelectedItem as City))
				{
					_lastCity = (cbCity.SelectedItem as City);
					cbCity_SelectionChangeCommitted(null, null);
				}
			}
			catch (Exception ex)
			{
				// Errors while filling the combo are logged and not rethrown, leaving the combo as
				// far as it got.
				Global.Logger.MessageException(EnumLogType.Error, ex);
			}
		}


		#region Custom


		/// <summary>
		/// Map files keyed by map id. Init stores the caller's dictionary object itself here, so
		/// AddMaps adds to that same object.
		/// </summary>
		private Dictionary<string, NewMapViewer.MapWraps.Entities.MapFileInfo> mapFiles = new Dictionary<string, NewMapViewer.MapWraps.Entities.MapFileInfo>();

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="madIdMapFile">Файлы карт по идентификаторам</param>
		public fSelneRio(Dictionary<string, NewMapViewer.MapWraps.Entities.MapFileInfo> madIdMapFile)
		{
			Global.Logger.MessageDebug("Init fSelneRio. See Thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
			// Init runs directly, or is queued through BeginInvoke when InvokeRequired reports a
			// different thread from the form's.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => {
					Init(madIdMapFile);
				}));
				return;
			}
			Init(madIdMapFile);
		}

		private void Init(Dictionary<string, NewMapViewer.MapWraps.Entities.MapFileInfo> madIdMapFile)
		{
			// The controls must exist before anything below touches them.
			InitializeComponent();
			ucRound3DProperties.BackgroundImage = Resources.config;
			ucRound3DProperties.TextToolTip = "Настройка карты";
			ucRound3DInfo.BackgroundImage = Resources.info;
			ucButton3DDecScale.BackgroundImage = Resources.viewmag_;
			ucButton3DIncScale.BackgroundImage = Resources.viewmag_1;
			ucRound3DProperties.BackgroundImage = Resources.config;
			ucRound3DInfo.BackgroundImage = Resources.info;
			ucButton3DDecScale.BackgroundImage = Resources.viewmag_;
			ucButton3DIncScale.BackgroundImage = Resources.viewmag_1;
			ucRound3DSelectCity.BackgroundImage = Resources.ChangeCity;
			b_SelectMapSource.BackgroundImage = Resources.web;

			//Те элементы что выпилили с разработки nimapviewer
			ucRound3DSelectCity.Visible = false;

			tSB_NarrowAll.Image = Resources.build_top;

			tSMI_Taxi.Image = Resources.service_taxi;
			tSMI_VIPTaxi.Image = Resources.service_VIP;
			tSMI_EconomTaxi.Image = Resources.service_econom;
			tSMI_Bucket.Image = Resources.service_bucket;
			tSMI_Three.Image = Resources.service_three;
			tSMI_Passanger.Image = Resources.service_passanger;
			tSMI_Cargo.Image = Resources.service_cargo;
			tSMI_Evacuator.Image = Resources.service_evac;
			tSMI_AdvertAction.Image = Resources.service_AdvertAction;
			tSMI_Two.Image = Resources.service_two1;
			tSMI_Deshevoe.Image = Resources.service_deshevoe;
			b_HideRightPanel.Image = Resources.Close;

			// Orders start sorted by service type in ascending order, which matches the down arrow
			// already on b_SortByServiceType.
			p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.ServiceType;
			p_ucPanelOrders.ReverseSort = false;
			p_ucPanelOrders.OnClickInOrder += PUcPanelOrdersOnClickInOrder;

			// These events can arrive off the UI thread, so their handlers marshal the label
			// updates.
			p_ucPanelDrivers.OnChangeCountDrivers += p_ucPanelDrivers_OnChangeCountDrivers;
			p_ucPanelDrivers.OnClickInDriver += p_ucPanelDrivers_OnClickInDriver;
			p_ucPanelOrders.OnChangeCountOrders += p_ucPanelOrders_OnChangeCountOrders;

			mapFiles = madIdMapFile;

			#region Version

			tSMI_ApplyNewVersion.Visible = false;

			#endregion

			MinimumSize = new System.Drawing.Size(790, 590);

			// Panel2MinSize is set first so the splitter distance respects it. The right panel
			// starts at its 290 pixel minimum and the map keeps at least half the width: with the
			// designer width of 881, SplitterDistance becomes 591 and Panel1MinSize 440.
			splitContainer2.Panel2MinSize = 290;
			splitContainer2.SplitterDistance = splitContainer2.Width - splitContainer2.Panel2MinSize;
			splitContainer2.Panel1MinSize = splitContainer2.Width / 2;

			ucStartAdressRoute.BackColor = Color.Lime;
			ucFinishAdressRoute.BackColor = Color.LightCoral;

			p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.ServiceType;
			p_ucPanelOrders.ReverseSort = false;

			// The map files are registered and the view is bound to mapControl. From then on, each
			// MapChanged updates the title and the city box through OnMapChanged.
			Map.RegisterMaps(madIdMapFile);
			Map.MapView = new NewMapViewer.View.MapView(mapControl);
			SetStyle(ControlStyles.ResizeRedraw, true);
			Map.MapChanged += OnMapChanged;
		}

		public void AddMaps(Dictionary<string, NewMapViewer.MapWraps.Entities.MapFileInfo> madIdMapFile)
		{
			// A key already present in mapFiles keeps its old entry there, but the whole
			// dictionary is still passed to Map.RegisterMaps.
			foreach (var kv in madIdMapFile)
			{
				if (!mapFiles.ContainsKey(kv.Key))
					mapFiles.Add(kv.Key, kv.Value);
			}
			Map.RegisterMaps(madIdMapFile);
		}
		

		/// <summary>
		/// Отображение информации об изменении карты
		/// </summary>
		private void OnMapChanged()
		{
			// The title shows the version and the current map info, for example "SysaZa
			// ver.1.8.1.0007 [info]". The city box is then resynchronised to the new map id.
			Text = "SysaZa ver." + S_VERSION + " [" + Map.MapInfo + "]";
			InitCbCities(Map.MapId);
		}
		/// <summary>
		/// Обновление списка водителей
		/// </summary>
		/// <param name="_pListDriversShift">Список водителей</param>
		public void RefreshDrivers(
			System.Collections.Generic.List<CGPSDriver> _pListDriversShift)
		{
			// Hands the list to the driver panel. TrySelectMap calls this with an empty list to
			// clear the panel when no map can be shown.
			p_ucPanelDrivers.RefreshDrivers(_pListDriversShift);
		}
		/// <summary>
		/// Обовление списка заказов
		/// </summary>
		/// <param name="orderList">Список заказов</param>
		public void RefresOrders(System.Collections.Generic.List<COrder> orderList)
		{
			// Same pass-through for orders, which TrySelectMap also clears with an empty list.
			p_ucPanelOrders.RefreshOrders(orderList);
		}
		/// <summary>
		/// Переопределение события для прорисовки
		/// </summary>
		/// <param name="e">Аргументы события</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Redraws the top bar and the map on each paint of the form (the map draws itself:
			// clearing its surface here left it blank until its next change).
			ucRound3D1.Invalidate();
			base.OnPaint(e);
			mapControl.Invalidate();
		}
		/// <summary>
		/// Переопределение события обработчика закрытия формы
		/// </summary>
		/// <param name="e">Аргументы события</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Closing is always cancelled and the window is minimized instead, so the form and its
			// map stay alive.
			WindowState = FormWindowState.Minimized;
			e.Cancel = true;
			return;
		}

		#endregion

		#region Обработчики событий Controls

		#region выбор типа картинки

		private void yandexMapButton_Click(object sender, EventArgs e)
		{
			// All four map source handlers follow one pattern: clear every button's highlight,
			// switch the source, then highlight the pressed button.
			UnselectAll();
			SelectMap(NewMapViewer.Abstract.MapType.TileYandex);
			SetSelectButton(yandexMapButton);
		}

		private void googleMapButton_Click(object sender, EventArgs e)
		{
			UnselectAll();
			SelectMap(NewMapViewer.Abstract.MapType.TileGoogle);
			SetSelectButton(googleMapButton);
		}

		private void openstreetMapButton_Click(object sender, EventArgs e)
		{
			UnselectAll();
			SelectMap(NewMapViewer.Abstract.MapType.TileOpenstreet);
			SetSelectButton(openstreetMapButton);
		}

		private void esmMapButton_Click(object sender, EventArgs e)
		{
			UnselectAll();
			SelectMap(NewMapViewer.Abstract.MapType.VectorESM);
			SetSelectButton(selneRioButton);
		}

		/// <summary>
		/// Выставление типа отображаемой карты 
		/// </summary>
		/// <param name="mapType"></param>
		private void SelectMap(NewMapViewer.Abstract.MapType mapType)
		{
			// Clicking the source already shown changes nothing but the highlight. Otherwise the
			// same map id is shown with the new source and listeners are told.
			if (mapType != Map.MapType)
			{
				Map.SetMap(Map.MapId, mapType);
				OnMapTypeChanged(Map.MapType);
			}
		}
		
		private void OnMapTypeChanged(NewMapViewer.Abstract.MapType mapType)
		{
			if (OnChangedMapSource != null)
			{
				// These are the names handed to listeners; VectorESM, and any type not listed
				// here, is reported as "esm".
				string mst = "esm";
				if (mapType == NewMapViewer.Abstract.MapType.TileYandex)
					mst = "YandexMap";
				if (mapType == NewMapViewer.Abstract.MapType.TileOpenstreet)
					mst = "OpenstreetMap";
				if (mapType == NewMapViewer.Abstract.MapType.TileGoogle)
					mst = "GoogleMap";
				OnChangedMapSource.Invoke(mst);
			}
		}



		/// <summary>
		/// Отменяем выделение со всех типов карт
		/// </summary>
		private void UnselectAll()
		{
			yandexMapButton.BackColor = googleMapButton.BackColor = openstreetMapButton.BackColor = selneRioButton.BackColor = Color.Transparent;
			yandexMapButton.FlatAppearance.BorderSize = googleMapButton.FlatAppearance.BorderSize = openstreetMapButton.FlatAppearance.BorderSize = selneRioButton.FlatAppearance.BorderSize = 0;
		}

		/// <summary>
		/// Подсветка выбранного типа карты
		/// </summary>
		/// <param name="button"></param>
		private void SetSelectButton(System.Windows.Forms.Button button)
		{
			// Alpha 150 of 255 gives a half-transparent gray over the button image.
			button.BackColor = Color.FromArgb(150, Color.Gray);
		}

		#endregion

		#region Передних панелей (табов)

		private void ucTab3D_GPSDriver_MouseUp(object sender, MouseEventArgs e)
		{
			// The active tab is drawn blue and the others silver.
			ucTab3D_LevelHeading.FillColor =
			ucTab3D_Route.FillColor =
			ucTab3D_SourceSearch.FillColor =
			ucTab3D_Orders.FillColor = Color.Silver;

			ucTab3D_GPSDriver.FillColor = Color.DodgerBlue;

			// Reopens the right panel if b_HideRightPanel had collapsed it.
			if (splitContainer2.Panel2Collapsed)
			{
				splitContainer2.Panel2Collapsed = false;
			}
			// Hides the search and rubric panes, then shows the driver list in the lower pane with
			// the orders pane collapsed.
			splitContainer4.Panel1Collapsed = true;
			splitContainer5.Panel1Collapsed = true;
			splitContainer5.Panel2Collapsed = false;

			splitContainer6.Panel1Collapsed = false;
			splitContainer6.Panel2Collapsed = true;
		}

		private void ucTab3D_Orders_MouseUp(object sender, MouseEventArgs e)
		{
			ucTab3D_LevelHeading.FillColor =
			ucTab3D_Route.FillColor =
			ucTab3D_SourceSearch.FillColor =
			ucTab3D_GPSDriver.FillColor = Color.Silver;

			ucTab3D_Orders.FillColor = Color.DodgerBlue;

			if (splitContainer2.Panel2Collapsed)
			{
				splitContainer2.Panel2Collapsed = false;
			}
			// Hides search, rubrics and drivers, so only the order list in splitContainer7's upper
			// pane remains.
			splitContainer4.Panel1Collapsed = true;
			splitContainer5.Panel1Collapsed = true;
			splitContainer6.Panel1Collapsed = true;
			splitContainer6.Panel2Collapsed = false;
			splitContainer7.Panel1Collapsed = false;
			splitContainer7.Panel2Collapsed = true;
		}
		#endregion

		#region Панель со списком мобильных объектов

		/// <summary>
		/// Развернуть все
		/// </summary>
		private void tSB_ExpandAllDrivers_Click(object sender, EventArgs e)
		{
			p_ucPanelDrivers.ExpandAll(true);
		}
		/// <summary>
		/// Свернуть все
		/// </summary>
		private void tSB_CollapseAllDrivers_Click(object sender, EventArgs e)
		{
			p_ucPanelDrivers.ExpandAll(false);
		}

		private void tSB_OnlyGPS_CheckedChanged(object sender, EventArgs e)
		{
			// The GPS-only filtering itself is done by the driver panel through IsOnlyGPS.
			p_ucPanelDrivers.IsOnlyGPS = tSB_OnlyGPS.Checked;
		}
		/// <summary>
		/// Изменение количества отображаемых объектов
		/// </summary>
		/// <param name="_iCountDrivers">Новое количество водителей на отображении</param>
		private void p_ucPanelDrivers_OnChangeCountDrivers(int _iCountDrivers)
		{
			// The driver panel may raise the count from another thread. In that case the label
			// update is queued onto the UI thread; otherwise it runs directly.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new OnSetCountList(SetCountDrivers), new object[] { _iCountDrivers });
			}
			else
			{
				SetCountDrivers(_iCountDrivers);
			}

		}
		/// <summary>
		/// Установка количества отображаемых водителей
		/// </summary>
		/// <param name="_iCountDrivers">Количественный состав водителей</param>
		private void SetCountDrivers(int _iCountDrivers)
		{
			// For example, 12 drivers show as "(12)".
			tSL_CountDriverShift.Text = "(" + _iCountDrivers + ")";
		}

		/// <summary>
		/// Устанавливаем кол-во заказов  на панели
		/// </summary>
		/// <param name="_iCountOrders"></param>
		private void SetCountOrders(int _iCountOrders)
		{
			tSL_CountOrders.Text = "(" + _iCountOrders + ")";
		}

		/// <summary>
		/// Изменение количества заказов. Обработчик события
		/// </summary>
		/// <param name="_iCountOrders">Количества заказов для отображения</param>
		private void p_ucPanelOrders_OnChangeCountOrders(int _iCountOrders)
		{
			// Same marshalling as for the driver count.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new OnSetCountList(SetCountOrders), new object[] { _iCountOrders });
			}
			else
			{
				SetCountOrders(_iCountOrders);
			}
		}
		/// <summary>
		/// Нажатие на водителя
		/// </summary>
		/// <param name="_pDriver">Объект водителя</param>
		void p_ucPanelDrivers_OnClickInDriver(CGPSDriver _pDriver)
		{
			try
			{
				// A driver without a known position cannot be shown on the map, so clicks on such
				// drivers are ignored.
				if (_pDriver == null || _pDriver.Position == null)
					return;
				// The map finds the driver by its ID as a string.
				Map.ShowDriver(_pDriver.ID.ToString());
			}
			catch (Exception ex)
			{
				// Errors are logged and written to the console instead of propagating into the
				// panel's click handling.
				Global.Logger.MessageException(EnumLogType.Fatal, ex);
				Console.WriteLine(ex.Message);
			}
		}
		/// <summary>
		/// Нажатие кнопкой мыши на заказ в списке заказов (событие)
		/// </summary>
		/// <param name="pOrder">Заказ</param>
		private void PUcPanelOrdersOnClickInOrder(COrder pOrder)
		{
			// The order ID is passed as the sender argument.
			if (OnShowOrderRequest != null)
				OnShowOrderRequest(pOrder.ID, null);
		}
		/// <summary>
		/// Сортировка по статус
		/// </summary>
		private void b_SortByStatus_Click(object sender, EventArgs e)
		{
			// выбранная сортировка водителей
			if (_e_ValSortDrivers.Status == p_ucPanelDrivers.ValSortDrivers)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelDrivers.ReverseSort = !p_ucPanelDrivers.ReverseSort;

				// Every sort handler uses this toggle pattern. The first click on a column sorts
				// ascending and shows a down arrow; each further click on it flips ReverseSort and
				// the arrow, with the up arrow meaning reversed. Clicking another column resets to
				// ascending, and the arrows on the other buttons are cleared below.
				if (p_ucPanelDrivers.ReverseSort)
				{
					b_SortByStatus.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByStatus.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelDrivers.ValSortDrivers = _e_ValSortDrivers.Status;
				p_ucPanelDrivers.ReverseSort = false;

				b_SortByStatus.Image = Resources._1downarrow;
			}

			b_SortByCallsign.Image = null;
			b_SortByArea.Image = null;

			// The new sort settings take effect only when the panel re-sorts.
			p_ucPanelDrivers.ResortDrivers();
		}

		/// <summary>
		/// Сортировка по позывному
		/// </summary>
		private void b_SortByCallsign_Click(object sender, EventArgs e)
		{
			// выбранная сортировка
			if (_e_ValSortDrivers.Callsign == p_ucPanelDrivers.ValSortDrivers)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelDrivers.ReverseSort = !p_ucPanelDrivers.ReverseSort;

				// Repeated clicks on callsign flip the order, as in b_SortByStatus_Click.
				if (p_ucPanelDrivers.ReverseSort)
				{
					b_SortByCallsign.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByCallsign.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelDrivers.ValSortDrivers = _e_ValSortDrivers.Callsign;
				p_ucPanelDrivers.ReverseSort = false;

				b_SortByCallsign.Image = Resources._1downarrow;
			}

			b_SortByStatus.Image = null;
			b_SortByArea.Image = null;

			p_ucPanelDrivers.ResortDrivers();
		}
		/// <summary>
		/// Сортировка по участку
		/// </summary>
		private void b_SortByArea_Click(object sender, EventArgs e)
		{
			// выбранная сортировка
			if (_e_ValSortDrivers.Area == p_ucPanelDrivers.ValSortDrivers)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelDrivers.ReverseSort = !p_ucPanelDrivers.ReverseSort;

				// Repeated clicks on area flip the order, as in b_SortByStatus_Click.
				if (p_ucPanelDrivers.ReverseSort)
				{
					b_SortByArea.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByArea.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelDrivers.ValSortDrivers = _e_ValSortDrivers.Area;
				p_ucPanelDrivers.ReverseSort = false;

				b_SortByArea.Image = Resources._1downarrow;
			}

			b_SortByStatus.Image = null;
			b_SortByCallsign.Image = null;

			p_ucPanelDrivers.ResortDrivers();
		}
		#endregion

		#region Панель со списком заказов

		/// <summary>
		/// Раскрытие списка заказов у всех позиций списка
		/// </summary>
		private void tSB_ExpandAllOrders_Click(object sender, EventArgs e)
		{
			p_ucPanelOrders.ExpandAll(true);
		}
		/// <summary>
		/// Закрытие списка заказов у всех позиций списка
		/// </summary>
		private void tSB_CollapseAllOrders_Click(object sender, EventArgs e)
		{
			p_ucPanelOrders.ExpandAll(false);
		}
		/// <summary>
		/// Нажатие на пункт меню бкыстрого выбора всех заказов
		/// </summary>
		private void tSMI_SelectAllServicesFilter_Click(object sender, EventArgs e)
		{
			// Setting Checked in code does not raise Click, so the filter is set to All directly
			// rather than rebuilt from the items.
			tSMI_Taxi.Checked = true;
			tSMI_VIPTaxi.Checked = true;
			tSMI_EconomTaxi.Checked = true;
			tSMI_Bucket.Checked = true;

			tSMI_Passanger.Checked = true;
			tSMI_Cargo.Checked = true;
			tSMI_Evacuator.Checked = true;
			tSMI_AdvertAction.Checked = true;
			tSMI_Three.Checked = true;
			tSMI_Two.Checked = true;
			tSMI_Deshevoe.Checked = true;

			p_ucPanelOrders.FilterByService = _e_ServicesFilterValues.All;
		}

		/// <summary>
		/// Задать фильтрацию водителей по услугам
		/// </summary>
		private void SetFilterOrdersByServices()
		{
			// Builds a flag set from the checked items, starting from None. For example, with only
			// Taxi and Cargo checked the filter is Taxi | Cargo, and with nothing checked it stays
			// None.
			_e_ServicesFilterValues filter = _e_ServicesFilterValues.None;

			if (tSMI_Taxi.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi;
			}
			if (tSMI_VIPTaxi.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_VIP;
			}
			if (tSMI_EconomTaxi.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_Econom;
			}
			if (tSMI_Bucket.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_Bucket;
			}
			if (tSMI_Three.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_Three;
			}
			if (tSMI_Two.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_Two;
			}
			if (tSMI_Deshevoe.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Taxi_Deshevoe;
			}

			if (tSMI_Passanger.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Passager;
			}
			if (tSMI_Cargo.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Cargo;
			}
			if (tSMI_Evacuator.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Evacuator;
			}
			if (tSMI_AdvertAction.Checked)
			{
				filter = filter | _e_ServicesFilterValues.Advent_Action;
			}

			p_ucPanelOrders.FilterByService = filter;
		}


		/// <summary>
		/// Задать фильтрацию заказов по статусу Выполнения
		/// </summary>
		private void SetFilterOrdersByStepRunning()
		{
			// Same flag building for order status; all three items checked combine all three
			// flags.
			_e_StepRunningFilterValue filter = _e_StepRunningFilterValue.None;

			if (tSMI_DriverSet.Checked)
			{
				filter = filter | _e_StepRunningFilterValue.DriverSetOrderNotRunning;
			}
			if (tSMI_NoDriverSet.Checked)
			{
				filter = filter | _e_StepRunningFilterValue.DriverNotSet;
			}
			if (tSMI_Running.Checked)
			{
				filter = filter | _e_StepRunningFilterValue.OrderRunning;
			}

			p_ucPanelOrders.FilterByStepRunning = filter;
		}


		/// <summary>
		/// Смена фильтрации заказов по услугам
		/// </summary>
		private void tSMI_ItemFilterByServices_Click(object sender, EventArgs e)
		{
			// With CheckOnClick the item's Checked has already toggled when Click is raised, so
			// the filter is rebuilt from the new states.
			SetFilterOrdersByServices();
		}

		/// <summary>
		/// Смена фильтрации заказов по Статусу выполнения
		/// </summary>
		private void tSMI_ItemFilterByStepRunning_Click(object sender, EventArgs e)
		{
			SetFilterOrdersByStepRunning();
		}


		/// <summary>
		/// Нажатие на пункт меню бкыстрого выбора всех статусов
		/// </summary>
		private void tSMI_SelectAllStatusFilter_Click(object sender, EventArgs e)
		{
			tSMI_DriverSet.Checked = true;
			tSMI_NoDriverSet.Checked = true;
			tSMI_Running.Checked = true;

			// Like the service select-all, this sets All directly.
			p_ucPanelOrders.FilterByStepRunning = _e_StepRunningFilterValue.All;
		}
		/// <summary>
		/// Сортировка по виду обслуживания
		/// </summary>
		private void b_SortByServiceType_Click(object sender, EventArgs e)
		{
			// выбранная сортировка
			if (_e_ValSortOrders.ServiceType == p_ucPanelOrders.ValSortOrders)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelOrders.ReverseSort = !p_ucPanelOrders.ReverseSort;

				// Order sort buttons follow the same toggle pattern as the driver sort buttons.
				if (p_ucPanelOrders.ReverseSort)
				{
					b_SortByServiceType.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByServiceType.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.ServiceType;
				p_ucPanelOrders.ReverseSort = false;

				b_SortByServiceType.Image = Resources._1downarrow;
			}

			b_SortByStatusOrder.Image = null;
			b_SortByAreasOrder.Image = null;
			b_SortByCallsignDriver.Image = null;

			// ResortOrders applies the new order.
			p_ucPanelOrders.ResortOrders();
		}
		/// <summary>
		/// Сортировка по позывному водителя
		/// </summary>
		private void b_SortByCallsignDriver_Click(object sender, EventArgs e)
		{
			// выбранная сортировка
			if (_e_ValSortOrders.Callsign == p_ucPanelOrders.ValSortOrders)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelOrders.ReverseSort = !p_ucPanelOrders.ReverseSort;

				if (p_ucPanelOrders.ReverseSort)
				{
					b_SortByCallsignDriver.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByCallsignDriver.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.Callsign;
				p_ucPanelOrders.ReverseSort = false;

				b_SortByCallsignDriver.Image = Resources._1downarrow;
			}

			b_SortByStatusOrder.Image = null;
			b_SortByAreasOrder.Image = null;
			b_SortByServiceType.Image = null;


			p_ucPanelOrders.ResortOrders();
		}
		/// <summary>
		/// Сортировка по статусу заказа
		/// </summary>
		private void b_SortByStatusOrder_Click(object sender, EventArgs e)
		{
			// выбранная сортировка водителей
			if (_e_ValSortOrders.Status == p_ucPanelOrders.ValSortOrders)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelOrders.ReverseSort = !p_ucPanelOrders.ReverseSort;

				if (p_ucPanelOrders.ReverseSort)
				{
					b_SortByStatusOrder.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByStatusOrder.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.Status;
				p_ucPanelOrders.ReverseSort = false;

				b_SortByStatusOrder.Image = Resources._1downarrow;
			}

			b_SortByCallsignDriver.Image = null;
			b_SortByAreasOrder.Image = null;
			b_SortByServiceType.Image = null;

			p_ucPanelOrders.ResortOrders();
		}
		/// <summary>
		/// Сортировка по участку
		/// </summary>
		private void b_SortByAreasOrder_Click(object sender, EventArgs e)
		{
			// выбранная сортировка
			if (_e_ValSortOrders.Area == p_ucPanelOrders.ValSortOrders)
			{
				// если сортировка уже была, то этот второй клик
				p_ucPanelOrders.ReverseSort = !p_ucPanelOrders.ReverseSort;

				if (p_ucPanelOrders.ReverseSort)
				{
					b_SortByAreasOrder.Image = Resources._1upnarrow;
				}
				else
				{
					b_SortByAreasOrder.Image = Resources._1downarrow;
				}
			}
			else
			{
				// иначе первый клик
				p_ucPanelOrders.ValSortOrders = _e_ValSortOrders.Area;
				p_ucPanelOrders.ReverseSort = false;

				b_SortByAreasOrder.Image = Resources._1downarrow;
			}

			b_SortByCallsignDriver.Image = null;
			b_SortByServiceType.Image = null;
			b_SortByStatus.Image = null;

			p_ucPanelOrders.ResortOrders();
		}
		#endregion

		#region Панель информации об организациях

		private void tSB_NarrowAll_MouseUp(object sender, MouseEventArgs e)
		{
			p_ucPanelOrganizations.ExpandAll(false);
		}

		private void tSB_ExpandAll_MouseUp(object sender, MouseEventArgs e)
		{
			p_ucPanelOrganizations.ExpandAll(true);
		}

		private void tSB_ExpandAllOrgsInRubrics_MouseUp(object sender, MouseEventArgs e)
		{
			p_ucPanelOrganizationsRubrics.ExpandAll(true);
		}

		private void tSB_CollapseAllOrgsInRubrics_MouseUp(object sender, MouseEventArgs e)
		{
			p_ucPanelOrganizationsRubrics.ExpandAll(false);
		}

		#endregion

		#region Нижняя панель формы

		/// <summary>
		/// Спрятать панель управления настраиваемыми контролами
		/// </summary>
		private void b_HideRightPanel_Click(object sender, EventArgs e)
		{
			// In this file, only the tab handlers set Panel2Collapsed back to false.
			splitContainer2.Panel2Collapsed = true;
		}

		/// <summary>
		/// Обработка перехвата курсора мыши статус-баром
		/// </summary>
		private void sS_Info_MouseEnter(object sender, EventArgs e)
		{
			// Moves focus to the status strip when the pointer enters it.
			sS_Info.Focus();
		}

		#endregion

		/// <summary>
		/// Событие при нажатии на кнопку -
		/// </summary>
		private void ucButton3DDecScale_MouseClick(object sender, MouseEventArgs e)
		{
			Map.DecScale();
		}

		/// <summary>
		/// Событие при нажатии на кнопку +
		/// </summary>
		private void ucButton3DIncScale_MouseClick(object sender, MouseEventArgs e)
		{
			Map.IncScale();
		}

		private void cbCity_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Ignores selections made in code by InitCbCities.
			if (_isUpdatingCbCity)
				return;

			try
			{

				City selectedCity = cbCity.SelectedItem as City;

				if (selectedCity == null)
					return;

				// The map is switched only when TrySelectMap reports it is available. Otherwise
				// the loading or missing-map notice stays up and _lastCity keeps the previous
				// city.
				if (!TrySelectMap(selectedCity.Id))
					return;

				// TrySelectMap rebuilds the city box first, which can run this handler once more
				// for the same city before it returns.
				OnChangedMapId?.Invoke(selectedCity.Id);

				Map.SetMap(selectedCity.Id);
				_lastCity = selectedCity;
			}
			catch (Exception ex)
			{
				Global.Logger.MessageException(EnumLogType.Error, ex);
			}
		}

		private void fSelneRio_Shown(object sender, EventArgs e)
		{
			// The combos are filled once the form is shown, and through InitCbCities this also
			// applies the first city's map.
			InitCbCountry();
			// When the map files change while the loading panel is up, the selected city's map is
			// tried again and applied if it is now available.
			MapFileManager.MapFilesUpdate += (o, args) => {
				if (panelDownloadMap.Visible)
				{
					if (cbCity.SelectedItem is City city && TrySelectMap(city.Id))
					{
						OnChangedMapId?.Invoke(city.Id);
						Map.SetMap(city.Id);
						_lastCity = city;
					}
				}
				return; };
		}

		private void cbCountry_SelectionChangeCommitted(object sender, EventArgs e)
		{	
			// A user change of country rebuilds the city list with no preferred id. The selection
			// then falls back to the city of the current map, or to a single city.
			if (!_isUpdatingcbCountry)
				InitCbCities();
		}

		public bool TrySelectMap(string mapId)
		{
			try
			{
				// Both notices are hidden first, so at most one of them is shown by the branches
				// below.
				label_ifMapNotExist.Visible = false;
				panelDownloadMap.Visible = false;

				// With no id, the lists are emptied and the missing-map notice is shown.
				if (string.IsNullOrEmpty(mapId))
				{
					RefreshDrivers(new List<CGPSDriver>());
					RefresOrders(new List<COrder>());
					label_ifMapNotExist.Visible = true;
					return false;
				}

				// Keeps the combos in step with the requested map once the city list exists.
				if (_cities != null)
					InitCbCities(mapId);

				// This map is already being shown.
				if (Map.MapId == mapId)
					return true;

				// A locally available file is registered with the adapter, and IsRegistered then
				// confirms it took.
				if (MapFileManager.MapFiles.TryGetValue(mapId, out NewMapViewer.MapWraps.Entities.MapFileInfo mapFileInfo))
				{
					Map.RegisterMap(mapFileInfo);
				}
				else
				{
					// Without a local file, a download starts if the server has the map, and the
					// loading panel is shown; the MapFilesUpdate handler from fSelneRio_Shown
					// retries once the files change. In either case the driver and order lists are
					// cleared and false is returned.
					if (MapFileManager.IsExistMapOnServer(mapId))
					{
						MapFileManager.DownloadMapIsNeeded(mapId);
						panelDownloadMap.Visible = true;
					}
					else
					{
						label_ifMapNotExist.Visible = true;
					}

					RefreshDrivers(new List<CGPSDriver>());
					RefresOrders(new List<COrder>());
					return false;
				}

				if (Map.IsRegistered(mapId))
					return true;
			}
			catch (Exception e)
			{
				Global.Logger.MessageException(EnumLogType.Error, e);
			}
			// Reached on an exception or when registration did not take, and the caller then
			// leaves the map unchanged.
			return false;
		}

		#endregion
	}
}
