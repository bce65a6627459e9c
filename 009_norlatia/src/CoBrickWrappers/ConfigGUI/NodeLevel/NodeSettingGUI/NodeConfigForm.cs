/*
 * Edits one node's settings on three tab pages, each hosting one panel that implements
 * INodeConfigPanel. The constructor collects the panels, and Initialize binds all of them and the
 * header to a node and refreshes the visible panel; m_OK_Click reads the owner that Initialize
 * stores, so Initialize has to run before OK is clicked. Tab changes are guarded: opening the
 * third tab needs a Yes answer, and leaving the error tab needs that panel's confirmation. OK
 * checks a project-wide size limit, and closing with OK confirms the error panel again if it is
 * showing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.ConfigGUI.MainWindow;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    /// <summary>
    /// Configuration dialog for client nodes
    /// </summary>
    public partial class NodeConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor for Node Configuration dialog
        /// </summary>
        public NodeConfigForm()
        {
            InitializeComponent();
            // Same order as the tab pages: parameters, error handling, object list.
            this.m_Panels = new INodeConfigPanel[] { this.m_IOConfPanel, this.m_ErrorPanel, this.m_ObListPanel };
        }

        /// <summary>
        /// Initializes child panels of Node Configuration dialog
        /// </summary>
        /// <param name="pOwner">Node for base prperties</param>
        public void Initialize(CoBrickNode.NodeWrapper pOwner)
        {
            int lPanelCounter;

            for (lPanelCounter = 0; lPanelCounter < this.m_Panels.Length; lPanelCounter++)
            {
                this.m_Panels[lPanelCounter].Initialize(pOwner);
            }
            this.m_Owner = pOwner;
            m_HeaderPanel.p_Node = pOwner;
            // Each tab page holds its panel as its first control, so the selected page yields the
            // panel to refresh.
            INodeConfigPanel lCurPanel = this.m_PropPages.SelectedTab.Controls[0] as INodeConfigPanel;
            lCurPanel.UpdatePanel();
            // Records which panel is showing so m_PropPages_Selected can tell when the error tab
            // is being left.
            this.m_PrevPanel = lCurPanel;
        }

        /// <summary>
        /// Prompts confirmation edition of Exchangeable Objects
        /// </summary>
        /// <param name="sender">prompter</param>
        /// <param name="e">event arguments</param>
        private void m_PropPages_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Index 2 is the object list page, the third page added to m_PropPages; answering No
            // cancels the switch.
            if (e.TabPageIndex == 2)
            {
                if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(this, StringTbl.NODE_CFG_ADV_TAG, StringTbl.MSG_BOX_CAP_QUERY, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Updates tabs
        /// </summary>
        /// <param name="sender">prompter</param>
        /// <param name="e">event arguments</param>
        private void m_PropPages_Selected(object sender, TabControlEventArgs e)
        {
            INodeConfigPanel lCurPanel = this.m_PropPages.SelectedTab.Controls[0] as INodeConfigPanel;
            // Only a move from the error tab to another tab needs confirmation.
            if (m_PrevPanel == m_ErrorPanel  &&  lCurPanel != m_ErrorPanel)
            {
                if (!this.m_ErrorPanel.ConfirmChange())
                {
                    // Stay on the error tab until its settings are accepted.
                    this.m_PropPages.SelectedTab = this.m_ErrorConfig;
                    // Setting SelectedTab raises Selected again; on that pass the current panel is
                    // the error panel, so the check is skipped and it is refreshed.
                    return;
                }
            }
            this.m_PrevPanel = lCurPanel;
            lCurPanel.UpdatePanel();
        }

        /// <summary>
        /// Oerforms various checks when OK button is clicked
        /// </summary>
        /// <param name="sender">prompter</param>
        /// <param name="e">event arguments</param>
        private void m_OK_Click(object sender, EventArgs e)
        {
            ProjectWrapper lProjWrapper = this.m_Owner.p_Parent as ProjectWrapper;
            if (!lProjWrapper.CheckLGIOInfSize())
            {
                System.Windows.Forms.MessageBox.Show(this, StringTbl.GEN_TOO_MANY_ITEMS, StringTbl.MSG_BOX_CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // The OK button already set DialogResult to OK; resetting it to None keeps the
                // form open.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Updates tabs and prevent unacceptable exit
        /// </summary>
        /// <param name="sender">prompter</param>
        /// <param name="e">event arguments</param>
        private void NodeConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closing with OK validates; Cancel closes without checks.
            if (this.DialogResult == DialogResult.OK)
            {
                Cursor lSaveCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                TabPage lCurTabPage = this.m_PropPages.SelectedTab;

                // The error panel is confirmed here only when its tab is current, because leaving
                // that tab already confirmed it.
                if (lCurTabPage.Controls[0] == this.m_ErrorPanel)
                {
                    try
                    {
                        e.Cancel = !this.m_ErrorPanel.ConfirmChange();
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        // A COMException from the confirmation is shown as an illegal
                        // error-control parameter and keeps the dialog open.
                        System.Windows.Forms.MessageBox.Show(this, StringTbl.SL_DLG_ILLEGAL_ERRCTRL_PARAM, StringTbl.MSG_BOX_CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }

                Cursor.Current = lSaveCursor;
            }
        }
    }
}
