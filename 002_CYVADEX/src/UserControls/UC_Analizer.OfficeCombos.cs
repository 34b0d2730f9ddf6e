/*
 * Fills the combo boxes for top-N analysis: a count list, an organization list built from
 * comboBox_Organization with each city appended, and an office list of call offices for the chosen
 * organization. It also marks the last frozen column of a grid with a wider divider. Each list is
 * filled only while empty, so repeated calls keep existing items and selections. The office list
 * reads the organization selection, so organizations are filled first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Data;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// In TopActivityClient mode both lists start with an extra "Все" string item. Any
        /// exception is logged through Global.Logger and not rethrown, so a failure can leave the
        /// lists partly filled.
        /// </summary>
        private void InitComboBoxesWithOfficesForTop(_ET_AnalizerMode _etMode)
        {
            try
            {
                if (!cbTopCountSelect.Enabled)
                {
                	cbTopCountSelect.Enabled = true;
                	if (cbTopCountSelect.Items.Count == 0)
                	{
                		cbTopCountSelect.Items.Add(3);
                		cbTopCountSelect.Items.Add(10);
                		cbTopCountSelect.Items.Add(20);
                		cbTopCountSelect.Items.Add(50);
                		cbTopCountSelect.Items.Add(100);
                	}
                	
                	if (cbTopCountSelect.SelectedIndex == -1)
                	{
                		// Index 1 makes 10 the default count.
                		cbTopCountSelect.SelectedIndex = 1;
                	}
                }
                
                if (cbOrganization.Items.Count == 0)
                {
                	if (_etMode == _ET_AnalizerMode.TopActivityClient)
                	{
                		cbOrganization.Items.Add("Все");
                	}
                	foreach (object _obj in comboBox_Organization.Items)
                	{
                		Organization _org	= ((Organization)_obj).Clone();
                		// The city is appended to the name of the object returned by Clone, so
                		// organization "A" in city "B" is listed as "A (B)".
                		_org.Name			+= " (" + _org.City.CityName + ")";
                		cbOrganization.Items.Add(_org);
                	}
                	cbOrganization.SelectedIndex = 0;
                }
                
                if (cbOffices.Items.Count == 0)
                {
	                List<Office> _offInOrg = new List<Office>();
	                
	                foreach (Office _of in ListOffice.Get())
	                {
	                    if (_of.IsCallOffice)
	                    {
	                    	// The filter has three levels. If an Organization is selected, its Id
	                    	// must match. If the selection is "Все" or empty, the OrganizationId
	                    	// member must match when it is set. Otherwise any office of an
	                    	// organization for which ListOrganization.IsSupervised is true is
	                    	// kept.
	                    	if (cbOrganization.SelectedItem != null && cbOrganization.SelectedItem is Organization)
	                    	{
	                    		if (((Organization)cbOrganization.SelectedItem).Id == _of.OrganizationId)
	                        	{
	                            	_offInOrg.Add(_of);
	                        	}
	                    	}
	                    	else if (OrganizationId != null)
	                    	{
	                      		if (OrganizationId == _of.OrganizationId)
	                        	{
	                          		_offInOrg.Add(_of);
	                        	}
	                    	}
	                    	else
	                    	{
	                    		if (ListOrganization.IsSupervised(_of.OrganizationId))
	                    		{
	                    			_offInOrg.Add(_of);
	                    		}
	                    	}
	                    }
	                }
	                
	                if (_etMode == _ET_AnalizerMode.TopActivityClient)
                	{
                		cbOffices.Items.Add("Все");
                	}
	                // Offices are sorted by name and placed after the optional "Все" entry.
	                foreach (Office _of in _offInOrg.OrderBy(_office => _office.Name))
	                {
	                	cbOffices.Items.Add(_of);
	                }
	                _offInOrg.Clear();
                    // The box is enabled only when there is a real choice. One office in
                    // TopActivityClient mode makes two items with "Все", so the box stays enabled.
                    // One office in other modes is selected and the box is disabled. An empty box
                    // is just disabled.
                    if (cbOffices.Items.Count > 1)
                    {
                        cbOffices.Enabled = true;
                        cbOffices.SelectedIndex = 0;
                    }
                    else
                    {
                        if (cbOffices.Items.Count == 1)
                        {
                            cbOffices.SelectedIndex = 0;
                        }
                        cbOffices.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "<uc.Analizer::InitComboBoxesWithOfficesForTop> " + ex.Message;
                Global.Logger.MessageError(msg);
            }
        }

        /// <summary>
        /// Walks the visible frozen columns in display order, setting each divider to 0. The last
        /// one gets width 2, drawing a line between frozen and scrolling columns. If no column is
        /// frozen and visible, nothing changes.
        /// </summary>
        private void dGV_MoveColumnDivider(DataGridView dGV_Current)
        {
            DataGridViewColumn tempCol = null;

            DataGridViewColumn prevColumn = dGV_Current.Columns.GetFirstColumn(DataGridViewElementStates.Frozen | DataGridViewElementStates.Visible);
            if (prevColumn != null)
            {
                prevColumn.DividerWidth = 0;
                tempCol = prevColumn;
                do
                {
                    prevColumn = dGV_Current.Columns.GetNextColumn(tempCol, DataGridViewElementStates.Frozen | DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                    if (prevColumn != null)
                    {
                        tempCol.DividerWidth = 0;
                        tempCol = prevColumn;
                    }
                } while (prevColumn != null);

                // When the loop ends, tempCol is the last frozen column. If there is only one, it
                // is the first column found.
                tempCol.DividerWidth = 2;
            }
        }
    }
}
