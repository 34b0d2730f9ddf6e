/*
 * Fills a tree with an organisation catalogue. It has three rubric levels taken from RootLevel of
 * the list, then the organisations of each third-level rubric, then the addresses of each
 * organisation's branches as leaves. Branches get no node of their own: all their addresses hang
 * directly under the organisation node. Address nodes carry their CAdressBuilding in Tag and are
 * styled in bold, underlined dark blue. The tree is built once, in the constructor. The designer's
 * Dispose also disposes the list passed in.
 */
using System.Drawing;
using System.Windows.Forms;
using SelneRio.OrganizationList;
using SelneRio.AddressList;


namespace SysaZa.Forms
{
    public partial class FOrganizationsRubrics : Form
    {
        /// <summary>
        /// Текущий список организаций
        /// </summary>
        private COrganizationsList pListOrgs;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FOrganizationsRubrics()
        {
            // Leaves pListOrgs null, so the tree stays empty.
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор со списком организаций
        /// </summary>
        /// <param name="_pListOrgs"></param>
        public FOrganizationsRubrics(COrganizationsList _pListOrgs)
        {
            InitializeComponent();
            // Must be assigned before RefreshTreeOrgs, which reads it.
            pListOrgs = _pListOrgs;
            RefreshTreeOrgs();
        }

        /// <summary>
        /// Обновление узлов
        /// </summary>
        private void RefreshTreeOrgs()
        {
            // Clearing first keeps a repeated call from duplicating nodes.
            tV_RubricsOrganizations.Nodes.Clear();
            if (pListOrgs == null) return;

            // RootLevel and the Childs lists of the first two levels are read without null checks.
            // Children of third-level rubrics are not shown.
            for (int i = 0; i < pListOrgs.RootLevel.Childs.Count; i++)
            {
                CLevelHeading pLevelHeading1 = pListOrgs.RootLevel.Childs[i];
                TreeNode pTreeNode1 = tV_RubricsOrganizations.Nodes.Add(pLevelHeading1.Caption);
                for (int j = 0; j < pLevelHeading1.Childs.Count; j++)
                {
                    CLevelHeading pLevelHeading2 = pLevelHeading1.Childs[j];
                    TreeNode pTreeNode2 = pTreeNode1.Nodes.Add(pLevelHeading2.Caption);
                    for (int g = 0; g < pLevelHeading2.Childs.Count; g++)
                    {
                        CLevelHeading pLevelHeading3 = pLevelHeading2.Childs[g];
                        TreeNode pTreeNode3 = pTreeNode2.Nodes.Add(pLevelHeading3.Caption);
                        #region ==============================Организации в рубрике====================================

                        // Organisations are read only at the third rubric level; a null list adds
                        // no nodes.
                        if (pLevelHeading3.Organizations != null)
                        {
                            for (int k = 0; k < pLevelHeading3.Organizations.Count; k++)
                            {
                                COrganization pOrganization1 = pLevelHeading3.Organizations[k];
                                TreeNode pTreeNode4 = pTreeNode3.Nodes.Add(pOrganization1.Name);
                                if (pOrganization1.Branches != null)
                                {
                                    for (int h = 0; h < pOrganization1.Branches.Count; h++)
                                    {
                                        // Addresses from every branch are added under the same
                                        // organisation node.
                                        CBranch pBranch = pOrganization1.Branches[h];
                                        #region ================================Адреса===========================

                                        if (pBranch.ListAdresses != null)//если несколько адресов
                                        {
                                            for (int q = 0; q < pBranch.ListAdresses.Count; q++)
                                            {
                                                CAdressBuilding pAddress = pBranch.ListAdresses[q];
                                                // A null address becomes a plain-text placeholder
                                                // node with no Tag.
                                                if (pAddress == null) { pTreeNode4.Nodes.Add("NULL!!!!!!!!!"); continue; }
                                                TreeNode pTreeNode6 = pTreeNode4.Nodes.Add(pAddress.StreetBuilding);
                                                pTreeNode6.ForeColor = Color.DarkBlue;
                                                // Each address node gets its own new Font instance.
                                                pTreeNode6.NodeFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold | FontStyle.Underline);
                                                //Tag
                                                pTreeNode6.Tag = pAddress;

                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }

                        #endregion
                    }

                }
            }
        }
    }
}
