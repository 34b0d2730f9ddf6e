/*
 * Lets the user pick additional services for one service level, with a count for each, and returns
 * the picked set. The constructor seeds a selection dictionary from the services passed in and
 * keeps them as a baseline. InitControls then builds one check box for each matching service level
 * element, plus a number box for elements that allow multiples. The check box and number box
 * handlers keep the dictionary in step with the controls, matching rows by service acronym. After
 * each change, the OK button is enabled only while the selection differs from the baseline.
 * AdditionalServicesWithNumbers reads the dictionary back out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public partial class FormChooseAdditionalService : Office2007Form
    {
        /// <summary>
        /// True unless the constructor says otherwise, and fixed once construction ends.
        /// </summary>
        private readonly bool bReadOnly = true;
        private bool bChange;


        /// <summary>
        /// The current selection, mapping each service level element to its count. Both handlers
        /// find entries by AddServiceAcronym rather than by key object, because entries seeded from
        /// the input are new elements that carry only the acronym and the name.
        /// </summary>
        private readonly Dictionary<ServiceLevelElement, int> _selectedServiceLevelElement =
            new Dictionary<ServiceLevelElement, int>();

        private string _IdServiceLevel;
        private int _isRequiredCount;
        /// <summary>
        /// The baseline that the selection is compared to. It stays null when the constructor gets
        /// no services.
        /// </summary>
        private List<AdditionalServiceWithNumber> _inputAdditionalServiceWithNumbers;

        private string _cityId;

        public FormChooseAdditionalService(string IdServiceLevel, bool _bReadOnly, AdditionalServiceWithNumber[] inputAddServices, string cityId = null)
        {
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);

            InitializeComponent();

            _selectedServiceLevelElement.Clear();
            _IdServiceLevel = IdServiceLevel;
            bReadOnly = _bReadOnly;
            // Read-only mode hides OK and Close but leaves Cancel visible.
            buttonX_OK.Visible = !bReadOnly;
            buttonX_Close.Visible = !bReadOnly;

            _cityId = cityId;

            // Each passed service becomes a selected entry at its Nmbr before any rows exist, so
            // InitControls can check the matching rows from it.
            if (inputAddServices != null)
            {
                foreach(var add in inputAddServices)
                    _selectedServiceLevelElement.Add(new ServiceLevelElement { AddServiceAcronym = add.AddServiceAcronym, AdditionalService = { ServiceName = add.Name } }, add.Nmbr);
                // A separate list is kept, so later edits to the dictionary do not move the
                // baseline.
                _inputAdditionalServiceWithNumbers = inputAddServices.ToList();
            }
            InitControls();
        }

        /// <summary>
        /// Builds a fresh array from the selection on each read, one item per dictionary entry,
        /// with that entry's acronym, count and service name, in the dictionary's enumeration
        /// order.
        /// </summary>
        public AdditionalServiceWithNumber[] AdditionalServicesWithNumbers
        {
            get
            {
                var list = new List<AdditionalServiceWithNumber>();
                foreach (KeyValuePair<ServiceLevelElement, int> add in _selectedServiceLevelElement)
                {
                    Controls.Find(add.Key.AddServiceAcronym, false);
                    var addServ = new AdditionalServiceWithNumber {AddServiceAcronym = add.Key.AddServiceAcronym, Nmbr = add.Value, Name = add.Key.AdditionalService.ServiceName};
                    list.Add(addServ);
                }


                return list.ToArray();
            }
        }

        private void InitControls()
        {
            int i = 0;
            var tabCounter = 1;

            // Selects the elements of this service level, sorted by service name. The query is
            // deferred, so the storage is read when the loop below runs.
            IEnumerable<ServiceLevelElement> serviceLevelElements = ListServiceLevelElement.Get()
                                                                                          .Where(_serviceLevelElement =>
                                                                                                 _serviceLevelElement.IdServiceLevel
                                                                                                                     .Equals(_IdServiceLevel))
                                                                                          .OrderBy(
                                                                                                   _serviceLevelElement =>
                                                                                                   _serviceLevelElement
                                                                                                       .AdditionalService
                                                                                                       .ServiceName);


            // With a city given and the version check passing, the query is replaced by one that
            // also keeps only the elements of that city.
            if (!string.IsNullOrEmpty(_cityId) && VersionControl.CYVADEX_3870.IsValid())
            {
                serviceLevelElements = ListServiceLevelElement.Get()
                    .Where(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(_IdServiceLevel) && _serviceLevelElement.CityId == _cityId)
                    .OrderBy(_serviceLevelElement => _serviceLevelElement.AdditionalService.ServiceName);
            }

            foreach (var serviceLevelElement in serviceLevelElements)
            {
                var check = new CheckBoxX { BackgroundStyle = { Class = "" } };
                // Rows are 29 pixels apart below a 12-pixel top margin, so the third row (i = 2)
                // sits at y = 70.
                check.Location = new Point(12, 12 + i * 29);
                check.Name = "checkBoxX_" + serviceLevelElement.AddServiceAcronym;
                check.Size = new Size(259, 23);
                check.Style = eDotNetBarStyle.StyleManagerControlled;
                // Tab indexes follow creation order, check box first and then its number box, so
                // keyboard navigation runs row by row.
                check.TabIndex = tabCounter; tabCounter++;
                check.Text = serviceLevelElement.AdditionalService.ServiceName;
                check.Tag = serviceLevelElement;
                // Automatic and required services cannot be toggled by the user, though they still
                // show their checked state.
                check.Enabled = !serviceLevelElement.AdditionalService.IsAuto && !serviceLevelElement.IsRequired;

                if (serviceLevelElement.AdditionalService.IsMultiple)
                {
                    var _nmbrUpDown = new NumericUpDown();
                    // The number box is named with the bare acronym, without the check box prefix.
                    // The value and check handlers find their row by comparing this name with
                    // AddServiceAcronym.
                    _nmbrUpDown.Name = serviceLevelElement.AddServiceAcronym;
                    _nmbrUpDown.Width = 30;
                    // Placed to the right of the check box, at x = 12 + 259 = 271.
                    _nmbrUpDown.Location = new Point(check.Location.X + check.Width, check.Location.Y);
                    // Enabled only for a checked row that is not automatic.
                    // Checked is still false here; setting it later runs the handler, which
                    // recomputes Enabled.
                    _nmbrUpDown.Enabled = check.Checked && !serviceLevelElement.AdditionalService.IsAuto;
                    _nmbrUpDown.Minimum = 1;
                    // Counts run from 1 to 3, except for the additional address service, which
                    // allows up to Int32.MaxValue.
                    _nmbrUpDown.Maximum = serviceLevelElement.AddServiceAcronym.Equals("SERVICE_ADDITIONAL_ADDRESS") ? Int32.MaxValue : 3;
                    if (_inputAdditionalServiceWithNumbers != null)
                    {
                        // Takes the count from the first passed service with the same acronym, or
                        // 1 if there is none. This runs before ValueChanged is attached, so it
                        // leaves the selection untouched.
                        _nmbrUpDown.Value = _inputAdditionalServiceWithNumbers.Count(addServ => addServ.AddServiceAcronym.Equals(serviceLevelElement.AddServiceAcronym)) != 0 ? _inputAdditionalServiceWithNumbers.First(addServ => addServ.AddServiceAcronym.Equals(serviceLevelElement.AddServiceAcronym)).Nmbr : 1;
                    }
                    _nmbrUpDown.ValueChanged += numericUpDown_ValueChanged;
                    _nmbrUpDown.KeyUp += _KeyUp;
                    // Rewrites the shown text from Value on every text change.
                    _nmbrUpDown.TextChanged += (sender, args) => {_nmbrUpDown.Text = _nmbrUpDown.Value.ToString();};
                    _nmbrUpDown.TabIndex = tabCounter; tabCounter++;
                    this.Controls.Add(_nmbrUpDown);
                }

                // Attached before Checked is set, so a row that starts checked runs the handler.
                // The handler adds the row to the selection at its up-down's count if it is absent
                // and enables its up-down.
                check.CheckedChanged += checkBoxX_CheckedChanged;
                check.KeyUp += _KeyUp;
                // When a seeded selection exists, a row is checked only if the selection holds its
                // acronym. When there is none, required rows start checked.
                check.Checked = _selectedServiceLevelElement.Count != 0 ? _selectedServiceLevelElement.Keys.Count(addServ => addServ.AddServiceAcronym.Equals(serviceLevelElement.AddServiceAcronym)) > 0 : serviceLevelElement.IsRequired;
                Controls.Add(check);

                if (serviceLevelElement.IsRequired)
                    _isRequiredCount++;

                i++;
            }

            // The height fits the rows plus 46 pixels at the bottom. For example, three rows give
            // 12 + 87 + 46 = 145.
            ClientSize = new Size(315, 12 + i * 29 + 46);
            // Sets the initial OK state once all rows exist.
            Check_buttonX_OK();
        }

        /// <summary>
        /// Keyboard navigation shared by the check boxes and number boxes. It sets SuppressKeyPress
        /// for every key.
        /// </summary>
        void _KeyUp(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Escape:
                    // On a check box, Left and Escape cancel the dialog. On a number box they only
                    // move focus back.
                    if (!(sender is NumericUpDown))
                        DialogResult = DialogResult.Cancel;
                    // Moves to the previous tab stop, searching nested controls and wrapping
                    // around.
                    SelectNextControl(sender as Control, false, true, true, true);
                    break;
                case Keys.Return:
                case Keys.Right:
                    SelectNextControl(sender as Control, true, true, true, true);
                    break;
                // F9 accepts the dialog from a check box, and only while OK is enabled. In a
                // number box it does nothing.
                case Keys.F9:
                    //OK
                    if (!(sender is NumericUpDown) && buttonX_OK.Enabled) DialogResult = DialogResult.OK;
                        break;
                    default:
                        break;
            }
        }

        /// <summary>
        /// Replaces the count of the entry whose acronym equals the number box's name. First throws
        /// if there is no such entry. The entry exists while the row is checked, and the box is
        /// enabled only then.
        /// </summary>
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            var eltmp = _selectedServiceLevelElement.First(servLev => servLev.Key.AddServiceAcronym.Equals(((NumericUpDown)sender).Name));
            _selectedServiceLevelElement.Remove(eltmp.Key);
            // The same key object goes back into the dictionary with the new count.
            _selectedServiceLevelElement.Add(eltmp.Key, (int)((NumericUpDown)sender).Value);
            Check_buttonX_OK();
        }
        private void checkBoxX_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBoxX;
            if (checkBox == null) return;
            int nmbr = 1;
            // Finds the row's number box by name, sets its Enabled to match the new check state
            // and reads its count. Without a box, the count stays 1.
            foreach (Control Control in Controls)
            {
                if (Control is NumericUpDown)
                {
                    var serLevElement = (ServiceLevelElement) checkBox.Tag;
                    if (serLevElement.AddServiceAcronym.Equals(((NumericUpDown) Control).Name))
                    {
                        ((NumericUpDown) Control).Enabled = checkBox.Checked && !serLevElement.AdditionalService.IsAuto;
                        nmbr = (int)((NumericUpDown) Control).Value;
                    }
                }
            }

            {
                // A newly checked element enters at the count its up-down shows (1 without one).
                // An entry already present by acronym keeps its count.
                if (checkBox.Checked &&
                    _selectedServiceLevelElement.Keys.Count(
                                                            selSer =>
                                                            selSer.AddServiceAcronym.Equals(
                                                                                            ((ServiceLevelElement)
                                                                                             checkBox.Tag)
                                                                                                .AddServiceAcronym)) ==
                    0)
                    _selectedServiceLevelElement.Add(((ServiceLevelElement) checkBox.Tag), nmbr);

                // Unchecking removes the entry found by acronym, which may be a seeded key rather
                // than this row's Tag.
                if (!checkBox.Checked)
                {
                    ServiceLevelElement element = _selectedServiceLevelElement.Keys.First(selSer =>
                                                                                          selSer.AddServiceAcronym
                                                                                                .Equals(((
                                                                                                             ServiceLevelElement
                                                                                                                 )
                                                                                                             checkBox
                                                                                                                 .Tag)
                                                                                                            .AddServiceAcronym));
                    if (element == null)
                        return;
                    _selectedServiceLevelElement.Remove(element);
                }
            }
            // Every toggle re-evaluates OK.
            Check_buttonX_OK();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// OK is enabled only while the selection differs from the baseline, so leaving everything
        /// as it was cannot accept the dialog.
        /// </summary>
        private void Check_buttonX_OK()
        {
            buttonX_OK.Enabled = !Compare(_selectedServiceLevelElement, _inputAdditionalServiceWithNumbers);

        }
        /// <summary>
        /// Returns true when the selection matches the list: either both are empty or null, or they
        /// are the same size and each entry has a list item with the same acronym and count. For
        /// example, list [A×2] and selection {A:2} match; changing A to 3 makes them differ, which
        /// enables OK.
        /// </summary>
        private bool Compare(Dictionary<ServiceLevelElement, int> serviceLevelElementDictionary, List<AdditionalServiceWithNumber> addServiceList)
        {
            if (serviceLevelElementDictionary.Count == 0 && (addServiceList == null || addServiceList.Count == 0))
                return true;

            if (serviceLevelElementDictionary.Count == 0 ||
                (addServiceList == null || addServiceList.Count == 0))
                return false;
                
            if (serviceLevelElementDictionary.Count != addServiceList.Count) return false;

            return serviceLevelElementDictionary.Select(serviceLevelElement => addServiceList.Count(addServ => addServ.AddServiceAcronym.Equals(serviceLevelElement.Key.AddServiceAcronym) && addServ.Nmbr == serviceLevelElement.Value)).All(val => val >= 1);
        }
    }
}
