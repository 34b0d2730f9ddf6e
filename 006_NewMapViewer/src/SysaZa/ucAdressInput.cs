/*
 * A user control where the user picks a street and then a building, and the chosen building is
 * reported through the OnEnterAdress event. Typing in the street box asks the catalogue passed to
 * FillFilter for matching streets and shows them as items. Completing a choice fills the building
 * combo box with that street's buildings in list order. EnterAdress maps the building combo's
 * selected index back to that list and raises the event with the building, or with null when any
 * link in the chain is missing. Until FillFilter supplies a catalogue, typing shows no streets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelneRio.AddressList;

using SysaZa.Controls;


namespace SysaZa
{
    // user control поиска адреса
    public partial class ucAdressInput : UserControl
    {
        /// <summary>
        /// Set by FillFilter. While it is null, every text change empties the street list.
        /// </summary>
        private CAdressCatalogue      pAdressCatalogue    = null;

        /// <summary>
        /// Street from the last completed choice. EnterAdress relies on the order of its building
        /// list matching the building combo items.
        /// </summary>
        private CAdressStreet         pSelectedStreet            = null;

        /// <summary>
        /// Dispose disposes each street held in this list.
        /// </summary>
        private List<CAdressStreet>   pCurStreetsByFilter = new List<CAdressStreet>();

        private BralaFen          pComboBoxStreet     = new BralaFen();


        /// <summary>
        /// UC
        /// </summary>
        public ucAdressInput()
        {
            InitializeComponent();

            pComboBoxStreet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            Controls.Add(pComboBoxStreet);
            pComboBoxStreet.Font             = new Font(System.Drawing.FontFamily.GenericSansSerif, 8);
            // The x position of 48 lines the street box up with the building combo box at (48, 36)
            // below it.
            pComboBoxStreet.Location         = new Point(48, 6);
            pComboBoxStreet.Size             = new Size(235 ,20);
            pComboBoxStreet.AutoShow         = true;
            pComboBoxStreet.AutoSize         = true;
            pComboBoxStreet.TextHint         = "Название улицы";
            pComboBoxStreet.ViewType         = _ET_BralaFenViewType.Standart;
            // Starts with no items. Items appear only after TextChanged runs against a catalogue.
            pComboBoxStreet.DataSource       = null;
            pComboBoxStreet.Clear();
            pComboBoxStreet.TextChanged     += new EventHandler(pComboBoxStreet_TextChanged);
            pComboBoxStreet.Visible          = true;
            pComboBoxStreet.BackColor        = Color.Transparent;
            pComboBoxStreet.evChoiceComplete+= new _EH_ControlChoiceComplete(pComboBoxStreet_evChoiceComplete);
            pComboBoxStreet.Anchor           = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        }

        private void pComboBoxStreet_evChoiceComplete(object _sender, bool _bValidated)
        {
            int pSelectedIndex = pComboBoxStreet.SelectedIndex;
            // Only a choice that carries a tag changes the street. TextChanged sets that tag to
            // the CAdressStreet, and without a tag the previous street and buildings stay.
            if (pComboBoxStreet.SelectedItemTag != null) {
                pSelectedStreet = (CAdressStreet)pComboBoxStreet.SelectedItemTag;

                // The building list is emptied before the null check, so a street without
                // buildings leaves the combo empty and focus does not move.
                cB_FindBuilding.Items.Clear();
                cB_FindBuilding.Text = "";

                if (pSelectedStreet.ListBuildings == null) {
                    return;
                }

                // Adding items in list order keeps each combo index equal to the index into
                // ListBuildings.
                for (int i=0; i<pSelectedStreet.ListBuildings.Count; i++) {
                    cB_FindBuilding.Items.Add(pSelectedStreet.ListBuildings[i].BuildingName);
                }

                cB_FindBuilding.Focus();
            }
        }

        private void pComboBoxStreet_TextChanged(object sender, EventArgs e)
        {
            if (pAdressCatalogue == null) {
                pComboBoxStreet.DataSource = null;
                return;
            }
            // Every text change queries the catalogue again with the whole text as the template,
            // and a null result empties the list.
            List<CAdressStreet> pCurStreetsByFilter = pAdressCatalogue.FindStreetByTemplate(pComboBoxStreet.Text);

            if (pCurStreetsByFilter == null) {
                pComboBoxStreet.DataSource = null;
                return;
            }

            _T_List<_ST_BralaFenItem> pList = new _T_List<_ST_BralaFenItem>(true);
            for (int i=0; i<pCurStreetsByFilter.Count; i++) {
                // Each item shows the street's FullName and carries the street object as its tag,
                // which evChoiceComplete reads back.
                _ST_BralaFenItem pItem = new _ST_BralaFenItem(pCurStreetsByFilter[i].FullName, pCurStreetsByFilter[i]);
                pList.Add(pItem);
            }
            pComboBoxStreet.DataSource = pList;
        }

        /// <summary>
        /// Заполнить фильтр
        /// </summary>
        public void FillFilter(CAdressCatalogue _pAdressCatalogue)
        {
            pAdressCatalogue = _pAdressCatalogue;

            // Clears the street, the building items and the selection. EnterAdress then raises
            // OnEnterAdress with null so listeners drop any earlier building.
            pComboBoxStreet.Clear();
            pSelectedStreet = null;
            cB_FindBuilding.Items.Clear();
            EnterAdress();
        }

        /// <summary>
        /// Указать адрес
        /// </summary>
        /// <param name="_pEnterBuilding">Указанный адрес</param>
        public delegate void OnEnterAdressHandle(CAdressBuilding _pEnterBuilding);
        public event OnEnterAdressHandle OnEnterAdress;

        private void EnterAdress()
        {
            if (OnEnterAdress == null) {
                return;
            }

            if (pSelectedStreet == null) {
                OnEnterAdress(null);
                return;
            }

            if (pSelectedStreet.ListBuildings == null) {
                OnEnterAdress(null);
                return;
            }

            // Index -1 means nothing is selected. It, or an index past the list end, reports null
            // instead of throwing.
            if (cB_FindBuilding.SelectedIndex < 0 || cB_FindBuilding.SelectedIndex >= pSelectedStreet.ListBuildings.Count) {
                OnEnterAdress(null);
                return;
            }

            // For example, picking the third item (index 2) reports ListBuildings[2].
            CAdressBuilding pBuilding = pSelectedStreet.ListBuildings[cB_FindBuilding.SelectedIndex];
            OnEnterAdress(pBuilding);
        }

        private void cB_FindBuilding_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnterAdress();
        }

        private void cB_FindBuilding_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar=='\r') {
                EnterAdress();
            }
        }

        private void cB_FindBuilding_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter matches, because with Shift or Ctrl held KeyData also includes the
            // modifier flag.
            if (e.KeyData == Keys.Return) {
                EnterAdress();
            }
        }

        /// <summary>
        /// Установить фокус в поле поиска
        /// </summary>
        public void SetFocusInAdressStreet()
        {
            pComboBoxStreet.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Streets are disposed only on the disposing path and only when components is not
            // null.
            if (disposing && (components != null)) {
                if (pSelectedStreet != null) {
                    pSelectedStreet.Dispose();
                }
                if (pCurStreetsByFilter != null) {
                    foreach (CAdressStreet pStreet in pCurStreetsByFilter) {
                        pStreet.Dispose();
                    }
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
