/*
 * Hosts a WPF tariff view inside a Windows Forms window, and saves the window's geometry and the
 * selected city, organization and office between sessions. The constructor registers the three key
 * names with UserSettingsManager and then reads the current user's parameters. Load restores
 * window state and size, builds the ElementHost, and creates the view and its view model from
 * those parameters. Closing goes through the view model's confirmation dialog. The parameters are
 * written back only after the form has actually closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using wpf_project.gui.Views;
using wpf_project.gui.ViewModels;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Форма тарифов для районов
    /// </summary>
    public partial class AreaTariffSettingsForm : FormWPF
    {
        /// <summary>
        /// Created in Load rather than in InitializeComponent, so it is null until the form has
        /// loaded.
        /// </summary>
        private ElementHost ctrlHost;
        private AreaTariffView _wpfAreaTariffControl;
        /// <summary>
        /// Null until Load runs. FormClosing and SaveParametersForm both test it, so a form that
        /// never loaded closes without a prompt and saves nothing.
        /// </summary>
        private AreaTariffViewModel _wpfDataContextAreaTariff;
        private UserSettingsParameters _userSettingsParameters;
        /// <summary>
        /// Set by the confirm callback so that the second pass through FormClosing, caused by its
        /// own Close call, is allowed through instead of being cancelled again.
        /// </summary>
        private bool forceClose;

        public AreaTariffSettingsForm()
        {
            InitializeComponent();

            this.Icon = Properties.Resources.cyvadex_taxi;

            LoadUserSettingsParameters();
        }

        #region LoadParams&SaveParams

        private void LoadUserSettingsParameters()
        {
            // The key names must be registered before the parameters are read, so this call comes
            // first.
            SetupFieldUserSettingsParameters();
            _userSettingsParameters = UserSettingsManager.Instance.GetParametersOfCurrentUser("AreaTariffSettingsForm");
        }

        private void SetupFieldUserSettingsParameters()
        {
            var keyParams = new System.Collections.Generic.List<KeyParams>
                {                    
                    new KeyParams {Name = "City", Type = typeof(string)},
                    new KeyParams {Name = "Organization", Type = typeof(string)},
                    new KeyParams {Name = "Office", Type = typeof(string)}
                };

            UserSettingsManager.Instance.SetKeysParam("AreaTariffSettingsForm", keyParams);
        }

        private void RestorePositionForm()
        {
            if (_userSettingsParameters != null && _userSettingsParameters.IsUse)
            {
                if (_userSettingsParameters.Left != null)
                {
                    if (_userSettingsParameters.Top != null)
                    {
                        // Window state, width and height are applied only when the saved bounds
                        // fit a screen. Left and Top are checked but not assigned; Load sets
                        // Location afterwards.
                        if (UserSettingsManager.Instance.CheckContainsIntoBoundsScreen(_userSettingsParameters))
                        {
                            WindowState = (FormWindowState)_userSettingsParameters.FormWindowState;
                            Width = (int)_userSettingsParameters.Width;
                            Height = (int)_userSettingsParameters.Height;
                        }
                    }
                }
            }
        }

        private void SaveParametersForm()
        {
            if (_wpfDataContextAreaTariff == null)
                return;

            try
            {
                if (_userSettingsParameters != null && _userSettingsParameters.IsUse)
                {
                    if (_wpfDataContextAreaTariff != null)
                    {

                        UserSettingsManager.Instance.SavePositionForm(ref _userSettingsParameters, (int)WindowState, Left, Top, Width,
                                              Height);

                        // Each key is first cleared to an empty string, so a selection that has
                        // since been removed does not keep its old id. It is then set to the
                        // current item's Id when one is selected.
                        _userSettingsParameters.SetParameter("City", string.Empty);
                        if (_wpfDataContextAreaTariff.City != null)
                            _userSettingsParameters.SetParameter("City", _wpfDataContextAreaTariff.City.Id);


                        _userSettingsParameters.SetParameter("Organization", string.Empty);
                        if (_wpfDataContextAreaTariff.Organization != null)
                            _userSettingsParameters.SetParameter("Organization", _wpfDataContextAreaTariff.Organization.Id);


                        _userSettingsParameters.SetParameter("Office", string.Empty);
                        if (_wpfDataContextAreaTariff.Office != null)
                            _userSettingsParameters.SetParameter("Office", _wpfDataContextAreaTariff.Office.Id);

                        UserSettingsManager.Instance.SaveParameters(_userSettingsParameters);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion

        #region Методы

        /// <summary>
        /// Загрузка формы с тарифами для районов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AreaTariffSettingsForm_Load(object sender, EventArgs e)
        {
            RestorePositionForm();

            ctrlHost = new ElementHost { Dock =   DockStyle.Fill };

            Controls.Add(ctrlHost);

            // The form is centred horizontally on the screen that holds the host, but vertically
            // against the primary screen's height. For example, a width of 815 on a screen at X
            // 1920 that is 1920 wide gives X = 1920 + 552 = 2472.
            var currentScreen = Screen.FromControl(ctrlHost);

            Location = new Point(currentScreen.Bounds.X + (currentScreen.Bounds.Width - Width)/2, (Screen.PrimaryScreen.Bounds.Height - Height)/2);

            _wpfAreaTariffControl = new AreaTariffView();

            _wpfAreaTariffControl.InitializeComponent();
            
            // The view model receives the saved parameters, so it depends on
            // LoadUserSettingsParameters having already run in the constructor.
            _wpfDataContextAreaTariff = new AreaTariffViewModel(_userSettingsParameters);

            _wpfAreaTariffControl.DataContext = _wpfDataContextAreaTariff;

            ctrlHost.Child = _wpfAreaTariffControl;

            ctrlHost.BringToFront();
        }

        private void AreaTariffSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_wpfDataContextAreaTariff != null && !forceClose)
            {
                // Closing is cancelled at once and the dialog decides later. The first callback
                // closes again with forceClose set; the second leaves the form open.
                e.Cancel = true;

                _wpfDataContextAreaTariff.ShowConfirmationDialogClose(
                    () =>
                        {
                            forceClose = true;
                            e.Cancel = false;
                            Close();
                        },
                    () => { forceClose = false; });
            }
        }

        private void AreaTariffSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saving runs after the close, so it stores the view model's City, Organization and
            // Office as they are at that moment.
            SaveParametersForm();
        }

        #endregion
    }
}
