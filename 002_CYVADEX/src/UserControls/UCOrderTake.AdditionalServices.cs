/*
 * Event handlers and match tests for the order-taking control's additional-service area. One
 * handler enables the additional-service button and text box from the order's service level and
 * status, and another locks the text box. The remaining methods test contractor cards or
 * service-level elements against the current order held in stOrder.
 */
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : UserControl
    {
        private static readonly Color ColorLight = Color.Yellow;

        private void UpdateAdditionalServiceEnabled(object sender, EventArgs args)
        {
            // Enabled only when all of these hold: a service level is selected in the list, at
            // least one stored element carries the order's IdServiceLevel, that id is set, and the
            // status is Accepted, NeedInspection, Cancel or PreExecution. For example, matching
            // elements with any other status leave the button disabled.
            buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
                                                  && cyvadex.core.Storages.ListServiceLevelElement.Get()
                                                      .Count(
                                                          _serviceLevelElement =>
                                                              _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0
                                                  && stOrder.IdServiceLevel != null
                                                  && (stOrder.Status == EnumOrderStatus.Accepted
                                                      || stOrder.Status == EnumOrderStatus.NeedInspection
                                                      || stOrder.Status == EnumOrderStatus.Cancel
                                                      || stOrder.Status == EnumOrderStatus.PreExecution);
            // The text box copies the button's state, so both follow the same rule.
            EST_TB_AdditionalService.Enabled = buttonMoreAdditionalService.Enabled;
        }

        private void SetAdditionalServiceReadOnly(object o, EventArgs eventArgs)
        {
            EST_TB_AdditionalService.ReadOnly = true;
        }

        private bool IsOrderContractorCard(ContractorCard card)
        {  return card.Id.Equals(stOrder.ContractorCardId); }

        /// <summary>
        /// This method and the next three run the identical comparison of an element's level id
        /// with the order's.
        /// </summary>
        private bool HasOrderServiceLevel(ServiceLevelElement _serviceLevelElement)
        {
            return _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel);
        }

        private bool IsOrderServiceLevelElement(ServiceLevelElement _serviceLevelElement)
        {
            return _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel);
        }

        private bool BelongsToOrderServiceLevel(ServiceLevelElement _serviceLevelElement)
        {
            return _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel);
        }

        private bool MatchesOrderServiceLevel(ServiceLevelElement _serviceLevelElement)
        {
            return _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel);
        }

        private bool IsEnteredContractorCard(ContractorCard card)
        {
            // A card matches only when its number equals the entered text exactly and it belongs
            // to the order's organization.
            return card.CardNum == EST_tb_ContractorCard.Text &&
                   card.OrganizationId == stOrder.OrganizationId;
        }
    }
}
