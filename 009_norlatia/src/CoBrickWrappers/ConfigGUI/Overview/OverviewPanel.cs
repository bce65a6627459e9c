/*
 * Provides a setup page that summarises the project's master, baud rate and slaves. The host sets
 * the project, root node, manager and p_LGIOCFG through write-only properties and then calls
 * Initialize, which needs only the project. The network button brackets MainDialogForm between
 * Push and either Confirm or Pop, and rebuilds the host's tree below the root on OK. The catalog
 * button opens CatalogManagerForm with the EDS keys of the current slaves. Failures are logged and
 * shown in a message box instead of propagating out of the click handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using norlatia.CoBrickWrappers.CatalogEditor;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.ConfigGUI.MainWindow;
using norlatia.Exceptions;
using norlatia.IOWindowItems;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.Overview
{
    /// <summary>
    /// The driver's setup page: a read-only overview of the master and its slaves, with the
    /// buttons that open the network dialog and the device catalog manager.
    /// </summary>
    public class OverviewPanel : UserControl
    {
        /// <summary>
        /// All four values are handed to MainDialogForm; the manager is also passed to the catalog
        /// form and used for the tree update.
        /// </summary>
        private ProjectWrapper m_Project;
        private IOTreeNode m_RootNode;
        private IodManager m_Manager;
        private LGIOCFG m_LGIOCFG;

        private NodeInfoPanel m_MasterInfo;
        private Label m_Baudrate;
        private ListView m_SlaveList;
        private ColumnHeader m_ColNodeID;
        private ColumnHeader m_ColName;
        private ColumnHeader m_ColAlias;
        private ColumnHeader m_ColMandatory;
        private ColumnHeader m_ColKey;
        private Button m_Network;
        private Button m_Catalog;

        public OverviewPanel()
        {
            InitializeComponent();
        }

        public ProjectWrapper Project
        {
            set { m_Project = value; }
        }

        public IOTreeNode RootNode
        {
            set { m_RootNode = value; }
        }

        public IodManager Manager
        {
            set { m_Manager = value; }
        }

        public LGIOCFG p_LGIOCFG
        {
            set { m_LGIOCFG = value; }
        }

        /// <summary>
        /// Project must be set first.
        /// </summary>
        public void Initialize()
        {
            UpdateOverview();
        }

        /// <summary>
        /// Fills the master header and one row per slave, sorted by node ID.
        /// </summary>
        private void UpdateOverview()
        {
            m_MasterInfo.p_Node = m_Project.p_Master;
            m_Baudrate.Text = string.Format(StringTbl.HEADER_Kbps, m_Project.p_Baudrate);

            // Sorts a copy, so the project's own child order stays untouched; ArrayList.Sort
            // relies on NodeWrapper's own comparison and throws if the elements cannot be
            // compared.
            ArrayList nodes = new ArrayList(m_Project.p_Children);
            nodes.Sort();
            // BeginUpdate and EndUpdate suppress repainting while all rows are replaced.
            m_SlaveList.BeginUpdate();
            m_SlaveList.Items.Clear();
            foreach (NodeWrapper node in nodes)
            {
                ListViewItem item = new ListViewItem(node.p_NodeID.ToString());
                item.SubItems.Add(node.p_NodeNameForAssignedSlaveGrid);
                item.SubItems.Add(node.p_AliasName);
                item.SubItems.Add(node.p_IsMandatory ? StringTbl.OVERVIEW_YES : StringTbl.OVERVIEW_NO);
                item.SubItems.Add(node.p_EDS_Key);
                m_SlaveList.Items.Add(item);
            }
            m_SlaveList.EndUpdate();
        }

        /// <summary>
        /// Opens the network dialog on a snapshot of the project: OK keeps the changes and has the
        /// host build the I/O tree below the root anew, anything else restores the snapshot.
        /// </summary>
        private void m_Network_Click(object sender, EventArgs e)
        {
            try
            {
                // If the snapshot fails, the handler returns before any dialog opens, so there is
                // nothing to restore; ApplicationException messages are shown as they are, and
                // other errors are logged and shown with generic text.
                m_Project.Push();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.OVERVIEW_NETCFG_DLG_OPN_ERROR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            DialogResult result;
            // The using block disposes the dialog on every path, including the early return after
            // a failed Initialize.
            using (MainDialogForm dlg = new MainDialogForm())
            {
                try
                {
                    dlg.Project = m_Project;
                    dlg.p_LGIOCFG = m_LGIOCFG;
                    dlg.RootNode = m_RootNode;
                    dlg.Manager = m_Manager;
                    dlg.Initialize();
                }
                catch (Exception ex)
                {
                    ExceptionLogger.Log(ex);
                    MessageBox.Show(this, StringTbl.OVERVIEW_NETCFG_DLG_OPN_ERROR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Restores the snapshot taken above, so a dialog that fails to initialise
                    // leaves the project unchanged.
                    m_Project.Pop();
                    return;
                }
                try
                {
                    result = dlg.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    ExceptionLogger.Log(ex);
                    MessageBox.Show(this, StringTbl.OVERVIEW_NETCFG_DLG_CLS_ERR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // An exception while the dialog is shown counts as Cancel, so the snapshot is
                    // restored below.
                    result = DialogResult.Cancel;
                }
            }

            try
            {
                // After exactly one Push, each path reaching this point calls either Confirm or
                // Pop once.
                if (result == DialogResult.OK)
                {
                    m_Project.Confirm();
                    // The root is bound to the project anew, which brings its own data (baud rate,
                    // master ID) up to date; the host asks the driver for the children again
                    // (GetChildrenCount, CreateNodeData, SetDefaultToNode).
                    IODNodeBase root = m_Project.p_IODNodeData as IODNodeBase;
                    root.InitByConfigToolNode(m_Project);
                    m_Manager.NeedToUpdateNode(root.ID, 0, new IONodeData[] { root }, root, true, false);
                }
                else
                {
                    m_Project.Pop();
                }
                // Redrawn in both cases, so the page shows either the confirmed project or the
                // restored one.
                UpdateOverview();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.OVERVIEW_NETCFG_DLG_CLS_ERR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the user catalog; the devices of the network count as in use, the master and the
        /// mandatory devices may not be imported.
        /// </summary>
        private void m_Catalog_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can dispose a form whose loading failed.
            CatalogManagerForm dlg = null;
            try
            {
                // One key per slave; slaves that share a device add the same key more than once.
                List<string> used = new List<string>();
                foreach (NodeWrapper node in m_Project.p_Children)
                {
                    used.Add(node.p_EDS_Key);
                }
                dlg = new CatalogManagerForm(NORLATIAConfig.p_ProjectRoot, NORLATIAConfig.p_SourceCatalogUser,
                    NORLATIAConfig.p_MandatoryDevices, m_Manager);
                dlg.p_UsedDevices = used;
                dlg.LoadDevices();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.OVERVIEW_CATA_OPEN_ERR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (dlg != null)
                    dlg.Dispose();
                return;
            }
            try
            {
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.OVERVIEW_CATA_OPERATION_ERR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The form is not in a using block, so the finally disposes it after ShowDialog,
                // whether or not ShowDialog threw.
                dlg.Dispose();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Layout, texts and positions come from the resources; only the click handlers and the
        /// list options are set in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewPanel));
            this.m_MasterInfo = new norlatia.CoBrickWrappers.ConfigGUI.MainWindow.NodeInfoPanel();
            this.m_Baudrate = new System.Windows.Forms.Label();
            this.m_SlaveList = new System.Windows.Forms.ListView();
            this.m_ColNodeID = new System.Windows.Forms.ColumnHeader();
            this.m_ColName = new System.Windows.Forms.ColumnHeader();
            this.m_ColAlias = new System.Windows.Forms.ColumnHeader();
            this.m_ColMandatory = new System.Windows.Forms.ColumnHeader();
            this.m_ColKey = new System.Windows.Forms.ColumnHeader();
            this.m_Network = new System.Windows.Forms.Button();
            this.m_Catalog = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_MasterInfo
            // 
            resources.ApplyResources(this.m_MasterInfo, "m_MasterInfo");
            this.m_MasterInfo.Name = "m_MasterInfo";
            // 
            // m_Baudrate
            // 
            resources.ApplyResources(this.m_Baudrate, "m_Baudrate");
            this.m_Baudrate.Name = "m_Baudrate";
            // 
            // m_SlaveList
            // 
            this.m_SlaveList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ColNodeID,
            this.m_ColName,
            this.m_ColAlias,
            this.m_ColMandatory,
            this.m_ColKey});
            this.m_SlaveList.FullRowSelect = true;
            this.m_SlaveList.HideSelection = false;
            this.m_SlaveList.MultiSelect = false;
            this.m_SlaveList.View = System.Windows.Forms.View.Details;
            resources.ApplyResources(this.m_SlaveList, "m_SlaveList");
            this.m_SlaveList.Name = "m_SlaveList";
            resources.ApplyResources(this.m_ColNodeID, "m_ColNodeID");
            resources.ApplyResources(this.m_ColName, "m_ColName");
            resources.ApplyResources(this.m_ColAlias, "m_ColAlias");
            resources.ApplyResources(this.m_ColMandatory, "m_ColMandatory");
            resources.ApplyResources(this.m_ColKey, "m_ColKey");
            // 
            // m_Network
            // 
            resources.ApplyResources(this.m_Network, "m_Network");
            this.m_Network.Name = "m_Network";
            this.m_Network.Click += new System.EventHandler(this.m_Network_Click);
            // 
            // m_Catalog
            // 
            resources.ApplyResources(this.m_Catalog, "m_Catalog");
            this.m_Catalog.Name = "m_Catalog";
            this.m_Catalog.Click += new System.EventHandler(this.m_Catalog_Click);
            // 
            // OverviewPanel
            // 
            this.Controls.Add(this.m_MasterInfo);
            this.Controls.Add(this.m_Baudrate);
            this.Controls.Add(this.m_SlaveList);
            this.Controls.Add(this.m_Network);
            this.Controls.Add(this.m_Catalog);
            this.Name = "OverviewPanel";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
