/*
 * Windows Forms panel for editing a project's node network: a header with the master's name, node
 * ID, baud rate and revision; a grid of slave nodes bound to a typed DataSet table; and a grid of
 * catalog devices that can be added as slaves. Initialize fills the header, rebuilds the table
 * from the project's children, loads the catalog and then sets which buttons and columns are
 * enabled, so Project and p_OKButton must be set before it runs. Grid edits reach the project
 * through the table's ColumnChanged event, which TableDataChanged sends to the NodeID, Alias or
 * Mandatory handler; each handler validates, writes the NodeWrapper and then accepts or rejects
 * the row change. The node and master dialogs work against a saved state (Clone/Backup, or Push)
 * that is kept on OK and restored otherwise. m_Updating is raised while the panel writes the table
 * itself, so those writes are not taken as user edits.
 */
using Ixxat.BrickInterop.CanOpen;

using BradeVel.IODriver.Library;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.ConfigGUI.Resources;
using norlatia.CoBrickWrappers.CatalogEditor;
using norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI;
using norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI;
using norlatia.Exceptions;
using norlatia.Misc;
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace norlatia.CoBrickWrappers.ConfigGUI.MainWindow
{
    public class NetworkPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Must match the DataMember given to the binding source in InitializeComponent, or
        /// m_CurrentTable would not be the table the grid shows.
        /// </summary>
        private const string TABLENAME = "NetworkTable";
        /// <summary>
        /// NODEID through OLDNODEID are used as indexes into m_ColumnData, into the bound row by
        /// position (Row[NODEID]) and into m_SlaveGrid.Columns, so all three must keep the same
        /// order: NodeID, NodeName, Version, Mandatory, Alias, CatalogKey, OldNodeID.
        /// </summary>
        private const int NODEID = 0;
        private readonly string [] m_ColumnData = 
            { "NodeID", "NodeName", "Version", "Mandatory", "Alias", "CatalogKey", "OldNodeID"};
        private const int NODENAME = 1;
        private const int VERSION = 2;
        private const int MANDATORY = 3;
        private const int ALIAS = 4;
        private const int CATALOGKEY = 5;
        /// <summary>
        /// OldNodeID holds the ID the project currently knows the node by; NodeIDChanged passes it
        /// with the edited NodeID to ChangeID and then sets it to the new ID.
        /// </summary>
        private const int OLDNODEID = 6;

        #region Designer properties
        private System.Windows.Forms.Label m_NodeName;
    	/// <summary>
    	/// Required designer variable.
    	/// </summary>
    	private System.ComponentModel.IContainer components;
        private CoBrickWrappers.CoBrickNode.ProjectWrapper m_Project;
        private BradeVel.IODriver.Library.IOTreeNode m_RootNode;
        public CoBrickWrappers.CoBrickNode.ProjectWrapper Project
        {
            set { m_Project = value; }
        }

        public BradeVel.IODriver.Library.IOTreeNode RootNode
        {
            set { m_RootNode = value; }
        }
        private IodManager m_Manager;
        private System.Windows.Forms.Button m_MasterSetting;
        private System.Windows.Forms.Label m_Baudrate;
        private System.Windows.Forms.Label m_Version;
        private System.Windows.Forms.Label m_NodeID;
        /// <summary>
        /// True while the panel fills or re-sorts the table itself; TableDataChanged and
        /// NodeIDChanged return at once, so those writes are not pushed back to the project.
        /// </summary>
        private bool m_Updating = false;
        private System.Windows.Forms.Button m_NodeSetting;
        private System.Windows.Forms.Button m_Delete;
        private System.Windows.Forms.Button m_Add;
        private System.Windows.Forms.DataGridView m_SlaveGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn versionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn mandatoryDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aliasDataGridViewTextBoxColumn;
        private OverviewDataTable m_SlaveTable;
        private System.Data.DataTable m_CurrentTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatalogKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn oldNodeIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button m_OKButton;
        #endregion
        /// <summary>
        /// Cached from p_AllSlaveLoaded by ToggleButtonAvailability; while false the grid is
        /// read-only and double click, node and master settings stay off.
        /// </summary>
        private bool m_AllLoaded = false;
        /// <summary>
        /// Dereferenced in ToggleButtonAvailability, so it must be set before Initialize or AddNode
        /// runs.
        /// </summary>
        public Button p_OKButton
        {
            set { m_OKButton = value;}
        }
        private EDS_Detail m_EdS_Detail;
        private DataGridView m_RegDevices;
        private DataGridViewTextBoxColumn m_Key;
        private DataGridViewTextBoxColumn m_ProdName;
        private DataGridViewTextBoxColumn m_Vendor;
        private DataGridViewTextBoxColumn m_Revision;

        public NetworkPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // m_SlaveTable is created in InitializeComponent, so this lookup has to come after
            // that call.
            m_CurrentTable = m_SlaveTable.Tables[TABLENAME];
            // All grid edits to the bound table arrive through this one handler, which also fires
            // for values written by the panel itself.
            m_CurrentTable.ColumnChanged += new DataColumnChangeEventHandler(TableDataChanged);
            // Mono binds the grid's rows without raising RowsAdded: a row added to the bound table,
            // and the rows bound again when the dialog shows, are passed to that handler here. The
            // binding position follows each row added, because Mono makes the row at that position
            // current whenever it binds again.
            BindingSource slaves = (BindingSource)m_SlaveGrid.DataSource;
            slaves.ListChanged += delegate(object o, ListChangedEventArgs e)
            {
                if (e.ListChangedType != ListChangedType.ItemAdded)
                    return;
                slaves.Position = e.NewIndex;
                // The list can report a new item before the grid holds a row for it; the handler
                // is only called once that row exists.
                if (e.NewIndex < m_SlaveGrid.Rows.Count)
                    m_SlaveGrid_RowsAdded(m_SlaveGrid, new DataGridViewRowsAddedEventArgs(e.NewIndex, 1));
            };
            m_SlaveGrid.DataBindingComplete += delegate(object o, DataGridViewBindingCompleteEventArgs e)
            {
                // After a reset with rows present, the bottom row is selected, e.g. with 5 rows
                // the handler gets index 4.
                if (e.ListChangedType == ListChangedType.Reset && m_SlaveGrid.Rows.Count > 0)
                    m_SlaveGrid_RowsAdded(m_SlaveGrid, new DataGridViewRowsAddedEventArgs(m_SlaveGrid.Rows.Count - 1, 1));
            };
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        public IodManager Manager
        {
            set { m_Manager = value; }
        }

        /// <summary>
        /// Rows come out in the order given by the children's own comparison, because the copy is
        /// sorted, not the project's list; Clear also empties the grid through the binding.
        /// </summary>
        private void UpdateNetworkView()
        {
            m_Updating = true;
            m_CurrentTable.Clear();
            ArrayList nl = new ArrayList();
            nl.AddRange(m_Project.p_Children);
            nl.Sort();
            foreach (NodeWrapper pNode in nl)
            {
                AddDataRow(pNode);
            }
            m_Updating = false;
        }
        /// <summary>
        /// OldNodeID starts equal to NodeID. AcceptChanges right after Add makes the row Unchanged,
        /// so a later RejectChanges on an edit returns to these values instead of removing a row
        /// that is still Added.
        /// </summary>
        private void AddDataRow(NodeWrapper pNode)
        {
            DataRow oRow = m_CurrentTable.NewRow();
            oRow[m_ColumnData[NODEID]] = pNode.p_NodeID;
            oRow[m_ColumnData[NODENAME]] = pNode.p_NodeNameForAssignedSlaveGrid;
            // The revision is stored as a hex string, e.g. 65538 becomes "10002".
            oRow[m_ColumnData[VERSION]] = pNode.pEDS.dwRevisionNumber.ToString("X");
            oRow[m_ColumnData[MANDATORY]] = pNode.p_IsMandatory;
            oRow[m_ColumnData[ALIAS]] = pNode.p_AliasName;
            oRow[m_ColumnData[CATALOGKEY]] = pNode.p_EDS_Key;
            oRow[m_ColumnData[OLDNODEID]] = pNode.p_NodeID;

            m_CurrentTable.Rows.Add(oRow);
            oRow.AcceptChanges();
        }

        /// <summary>
        /// key is a device catalog key from the device grid; 63 children is the limit, checked
        /// again in ToggleButtonAvailability to disable the Add button.
        /// </summary>
        public void AddNode(string key)
        {
            if (m_Project.p_Children.Count >= 63)
            {
                MessageBox.Show(this, StringTbl.NET_CFG_TOOMANY_SLAVE,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            NodeWrapper pNode = null;
            try
            {
                pNode = m_Project.AddNode(key);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(StringTbl.NET_SL_ADD_UNKNOWN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // A null node from the project means nothing was added, so the grid is left as it is.
            if (pNode == null)
                return;
            // Duplicate mapped objects only raise an information box; the node stays in the
            // project and still gets its row.
            if (pNode.CheckDuplicateMappedObjects(null))
            {
                MessageBox.Show(StringTbl.NET_ADD_NODE_DUP_OBJECT, StringTbl.MSG_BOX_CAP_INFO,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The bound view is sorted by NodeID before the row is added, so the new row takes its
            // place by ID.
            m_SlaveGrid.Sort(nodeIDDataGridViewTextBoxColumn, ListSortDirection.Ascending);
            AddDataRow(pNode);
            ToggleButtonAvailability();
        }
        /// <summary>
        /// Works only with exactly one selected row; the node is found by the NodeID in that row,
        /// not by its position.
        /// </summary>
        public void DeleteNode()
        {
            // It's multi-selected here, we don't fresh the data view
            if (m_SlaveGrid.SelectedRows.Count != 1)
                return;

            DataRowView drv = m_SlaveGrid.SelectedRows[0].DataBoundItem as DataRowView;
            if (drv == null) return;
            ushort NodeID = (ushort)drv.Row[NODEID];
            // BinarySearch needs a sorted list and relies on the elements' comparison accepting
            // the ushort ID; NodeSetting can leave the list unsorted by appending, so it is sorted
            // first on every lookup.
            m_Project.p_Children.Sort();
            int search = m_Project.p_Children.BinarySearch(NodeID);
            // A negative result means no child has that ID, and nothing is deleted.
            if (search < 0 || search > m_Project.p_Children.Count)
                return;
            NodeWrapper pNode = m_Project.p_Children[search] as NodeWrapper;
            
            // If the node is variable assigned, we ask for user confirmation
            if (pNode.p_IsVarAssigned)
            {
                if (DialogResult.No == MessageBox.Show(this, 
                    StringTbl.MSG_REMOVE_TERMINAL_WITH_VAR + Environment.NewLine + StringTbl.MSG_CONTINUE_CONFIRM,
                    StringTbl.MSG_BOX_CAP_QUERY, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
            }


            try
            {
                m_Project.DeleteNode(pNode);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(StringTbl.NET_SL_RM_UNKNOWN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The table row is removed only after the project delete succeeded; NodeIDChanged
            // keeps IDs unique, so the Select is expected to match one row.
            m_CurrentTable.Select(string.Format("NodeID={0}",pNode.p_NodeID))[0].Delete();
            ToggleButtonAvailability();
        }


        /// <summary>
        /// Same lookup as DeleteNode; a missing ID gives a negative index, which throws inside the
        /// try and ends in the generic error box.
        /// </summary>
        public void m_NodeSetting_Click(object sender, System.EventArgs e)
        {
            if (m_SlaveGrid.SelectedRows.Count != 1)
                return;

            DataRowView drv = m_SlaveGrid.SelectedRows[0].DataBoundItem as DataRowView;
            ushort NodeID = (ushort)drv.Row[NODEID];
            m_Project.p_Children.Sort();
            int search = m_Project.p_Children.BinarySearch(NodeID);
            try
            {
                NodeSetting(m_Project.p_Children[search] as NodeWrapper);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.UNKNOWN_ERROR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Push saves the project state before the master dialog edits it; OK keeps the edits with
        /// Confirm and refreshes the header, while a cancel or a failure after Push restores it
        /// with Pop. An ApplicationException from Push shows its own message unlogged; other
        /// failures are logged and show a fixed text. The cursor is restored on every path.
        /// </summary>
        private void MasterConfiguration()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            DialogResult result = DialogResult.Cancel;
            try
            {
                m_Project.Push();
            }
            catch (ApplicationException ex)
            {
                Cursor.Current = oldCursor;
                MessageBox.Show(this, ex.Message, 
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldCursor;
                MessageBox.Show(this, StringTbl.NET_MT_CFG_DLG_OPN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            MasterConfigForm oDlg = null;
            try
            {
                oDlg = new MasterConfigForm();
                oDlg.Initialize(m_Project.p_Master);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldCursor;
                MessageBox.Show(this, StringTbl.NET_MT_CFG_DLG_OPN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The dialog could not be built, so the state saved by Push is restored before
                // returning.
                m_Project.Pop();
                return;
            }
            try
            {
                result = oDlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldCursor;
                MessageBox.Show(this, StringTbl.NET_MT_CFG_DLG_UNKNOWN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                m_Project.Pop();
                return;
            }

            if (DialogResult.OK == result)
            {
                m_Project.Confirm();
                UpdateHeaderPanel();
                Cursor.Current = oldCursor;
            }
            else
            {
                m_Project.Pop();
                Cursor.Current = oldCursor;
            }
        }
        /// <summary>
        /// Catches anything escaping MasterConfiguration, such as a failure in Confirm or
        /// UpdateHeaderPanel.
        /// </summary>
        private void m_MasterSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                MasterConfiguration();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.UNKNOWN_ERROR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// The dialog edits pNode itself; node_clone is a backed-up copy. On OK the node's children
        /// are refreshed and its Mandatory value is copied to the grid; otherwise the copy replaces
        /// the node in p_Children and is reverted.
        /// </summary>
        private void NodeSetting(NodeWrapper pNode)
        {
            Cursor oldcursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            NodeWrapper node_clone = null;
            DialogResult result = DialogResult.Cancel;

            try
            {
                node_clone = pNode.Clone(m_Project) as NodeWrapper;
                node_clone.Backup();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldcursor;
                MessageBox.Show(this, StringTbl.NET_SL_CFG_DLG_OPN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            NodeConfigForm odlg = null;
            try
            {
                odlg = new NodeConfigForm();
                odlg.Initialize(pNode);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldcursor;
                MessageBox.Show(this, StringTbl.NET_SL_CFG_DLG_OPN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Here the node is still in the list, so only the copy is reverted, with no swap.
                node_clone.Revert();
                return;
            }
            try
            {
                result = odlg.ShowDialog(this);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                Cursor.Current = oldcursor;
                MessageBox.Show(this, StringTbl.NET_SL_CFG_DLG_UNKNOWN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Add appends the copy at the end, so p_Children is no longer sorted; lookups sort
                // it before BinarySearch.
                m_Project.p_Children.Remove(pNode);
                m_Project.p_Children.Add(node_clone);
                node_clone.Revert();
                return;
            }


            if (DialogResult.OK == result)
            {
                pNode.RefreshChildren(true);
                DataRow[] rows = m_CurrentTable.Select(string.Format("NodeID={0}", pNode.p_NodeID));
                DataRow irow = rows[0];
                // This write raises ColumnChanged, so MandatoryChanged sets the same value back on
                // the node; AcceptChanges leaves the row Unchanged.
                irow[m_ColumnData[MANDATORY]] = pNode.p_IsMandatory;
                irow.AcceptChanges();
                Cursor.Current = oldcursor;
            }
            else
            {
                m_Project.p_Children.Remove(pNode);
                m_Project.p_Children.Add(node_clone);
                try
                {
                    node_clone.Revert();
                }
                catch (Exception ex)
                {
                    ExceptionLogger.Log(ex);
                    MessageBox.Show(this, String.Format(StringTbl.NET_FAIL_REVERT, ex.Message),
                        StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    Cursor.Current = oldcursor;
                }
            }
        }

        /// <summary>
        /// Finds the node by a linear scan over the children, so the list's order does not matter;
        /// a DBNull alias is stored as an empty string.
        /// </summary>
        private void AliasChanged(DataColumnChangeEventArgs e)
        {
            ushort nodeid = (ushort)e.Row[NODEID];
            ArrayList list = m_Project.p_Children;
            foreach (NodeWrapper node in list)
            {
                if (node.p_NodeID == nodeid)
                {
                    object o = e.Row[m_ColumnData[ALIAS]];
                    string alias = o is DBNull ? String.Empty : (string)o;
                    UTF8Encoding oEncoder = new UTF8Encoding(false);
                    //inspite the it is called "length", it has to be "byte count"
                    // recall that UTF8 encoding is an variable character encoding
                    if(oEncoder.GetByteCount(alias) > 18)
                    {
                        MessageBox.Show(this, StringTbl.NET_CFG_TOOLONG_ALIAS,
                            StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Restores the alias the row held before the edit; the node keeps its old
                        // alias.
                        e.Row.RejectChanges();
                        break;
                    }
                    node.p_AliasName = alias;
                    e.Row.AcceptChanges();
                    break;
                }
            }
        }
        /// <summary>
        /// Takes the new value from ProposedValue and writes it to the node with the matching ID; a
        /// row with no matching node changes nothing.
        /// </summary>
        private void MandatoryChanged(DataColumnChangeEventArgs e)
        {
            ushort nodeid = (ushort)e.Row[NODEID];
            ArrayList list = m_Project.p_Children;
            bool isMandatory = (bool)e.ProposedValue;
            foreach (NodeWrapper node in list)
            {
                if (node.p_NodeID == nodeid)
                {
                    node.p_IsMandatory = isMandatory;
                    e.Row.AcceptChanges();
                    break;
                }
            }
        }
        /// <summary>
        /// Checks run in order: unchanged ID, range 1 to 63, an ID already in the table, then the
        /// project's ChangeID; any failure rejects the row change. Example: a row with NodeID 5
        /// edited to 12 passes the checks, ChangeID(5, 12) runs and OldNodeID becomes 12.
        /// </summary>
        private void NodeIDChanged(System.Data.DataColumnChangeEventArgs e)
        {
            // Writes made while the panel updates the table are not ID edits.
            if(m_Updating)
                return;

            ushort oldID = (ushort)e.Row[m_ColumnData[OLDNODEID]];
            ushort newID = (ushort)e.Row[m_ColumnData[NODEID]];
            if (oldID == newID)
            {
                e.Row.RejectChanges();
                return;
            }
            
            if (newID < 1 || 63 < newID)
            {
                string min = 1.ToString();
                string max = 63.ToString();
                Utility.ShowRangeError(StringTbl.ID_OutOfRange, min, max);
                e.Row.RejectChanges();
                return;
            }
            
            // Any row found holding newID stops the change.
            DataRow[] rows = e.Column.Table.Select(string.Format("NodeID={0}", newID));
            if (rows.GetLength(0) != 0)
            {
                MessageBox.Show(this, StringTbl.ID_Exists,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Row.RejectChanges();
                return;
            }


            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                m_Project.ChangeID(oldID, newID);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.ID_UNKOWN_ERR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Row.RejectChanges();
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            // Writing OldNodeID raises ColumnChanged again, but TableDataChanged does not handle
            // that column.
            e.Row[m_ColumnData[OLDNODEID]] = newID;
            e.Row.AcceptChanges();
            // The flag is raised only for the re-sort, which runs only if the grid is already
            // sorted by NodeID, so a moved row is placed by its new ID.
            m_Updating = true;
            if (m_SlaveGrid.SortedColumn == nodeIDDataGridViewTextBoxColumn)
            {
                m_SlaveGrid.Sort(nodeIDDataGridViewTextBoxColumn, ListSortDirection.Ascending);
            }
            m_Updating = false;
        }
        
        /// <summary>
        /// Rows built by AddDataRow are still detached while their fields are set, so those writes
        /// are skipped here; each column name is then checked in turn.
        /// </summary>
        private void TableDataChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row.RowState == DataRowState.Detached)
                return;
            if (m_Updating)
                return;

            if (e.Column.ColumnName == m_ColumnData[NODEID])
                NodeIDChanged(e);

            if (e.Column.ColumnName == m_ColumnData[ALIAS])
                AliasChanged(e);

            if (e.Column.ColumnName == m_ColumnData[MANDATORY])
                MandatoryChanged(e);
        }


        /// <summary>
        /// Index 0 is a bare "{0}", so the product name is shown as it is; indexes 1 to 3 take
        /// their format from StringTbl for baud rate, node ID and revision.
        /// </summary>
        private void UpdateHeaderPanel()
        {
            string[] sOutputString = {
			    "{0}",
			    StringTbl.HEADER_Kbps, 
			    StringTbl.HEADER_NodeID, 
			    StringTbl.HEADER_RevNo
			};
            NodeWrapper oNode = m_Project.p_Master;
            m_NodeName.Text = string.Format(sOutputString[0], oNode.pEDS.bstrProductName);
            m_NodeID.Text = string.Format(sOutputString[2],  oNode.p_NodeID);
            m_Baudrate.Text = string.Format(sOutputString[1], m_Project.p_Baudrate);
            m_Version.Text = string.Format(sOutputString[3], oNode.pEDS.dwRevisionNumber);
        }
        /// <summary>
        /// ToggleButtonAvailability runs last because the Add button depends on how many rows the
        /// catalog grid holds.
        /// </summary>
        public void Initialize()
        {
            UpdateHeaderPanel();
            UpdateNetworkView();
            UpdateDeviceCatalogGrid();
            ToggleButtonAvailability();
        }
        /// <summary>
        /// Until all slaves are loaded, the master and node settings and OK stay off and the grid
        /// is read-only; NodeName, Version, CatalogKey and OldNodeID are always read-only. Delete
        /// depends only on a current row.
        /// </summary>
        private void ToggleButtonAvailability()
        {
            m_AllLoaded = m_Project.p_AllSlaveLoaded;
            m_MasterSetting.Enabled = m_AllLoaded;
            m_NodeSetting.Enabled = m_AllLoaded && (null != m_SlaveGrid.CurrentRow);
            m_OKButton.Enabled = m_AllLoaded;
            m_SlaveGrid.ReadOnly = !m_AllLoaded;
            // Grid column indexes follow the order of the Columns.AddRange in InitializeComponent,
            // which matches the constants.
            m_SlaveGrid.Columns[NODEID].ReadOnly = !m_AllLoaded;
            m_SlaveGrid.Columns[NODENAME].ReadOnly = true;
            m_SlaveGrid.Columns[VERSION].ReadOnly = true;
            m_SlaveGrid.Columns[MANDATORY].ReadOnly = !m_AllLoaded;
            m_SlaveGrid.Columns[ALIAS].ReadOnly = !m_AllLoaded;
            m_SlaveGrid.Columns[CATALOGKEY].ReadOnly = true;
            m_SlaveGrid.Columns[OLDNODEID].ReadOnly = true;
            //to keep it simple: if there is no device to add (problem in catalogue) then add is also disabled
            if (m_Project.p_Children.Count >= 63 || m_RegDevices.Rows.Count == 0)
            {
                m_Add.Enabled = false;
            }
            else
            {
                m_Add.Enabled = m_AllLoaded;
            }
            m_Delete.Enabled = null != m_SlaveGrid.CurrentRow;
        }
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkPanel));
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.BindingSource overviewDataTableBindingSource;
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_Baudrate = new System.Windows.Forms.Label();
            this.m_NodeName = new System.Windows.Forms.Label();
            this.m_Version = new System.Windows.Forms.Label();
            this.m_NodeID = new System.Windows.Forms.Label();
            this.m_MasterSetting = new System.Windows.Forms.Button();
            this.m_SlaveGrid = new System.Windows.Forms.DataGridView();
            this.nodeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mandatoryDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aliasDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatalogKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oldNodeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Delete = new System.Windows.Forms.Button();
            this.m_NodeSetting = new System.Windows.Forms.Button();
            this.m_Add = new System.Windows.Forms.Button();
            this.m_SlaveTable = new norlatia.CoBrickWrappers.ConfigGUI.Resources.OverviewDataTable();
            this.m_RegDevices = new System.Windows.Forms.DataGridView();
            this.m_ProdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Vendor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Revision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_EdS_Detail = new norlatia.CoBrickWrappers.CatalogEditor.EDS_Detail();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            overviewDataTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_SlaveGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overviewDataTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_SlaveTable)).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RegDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.m_Baudrate);
            groupBox1.Controls.Add(this.m_NodeName);
            groupBox1.Controls.Add(this.m_Version);
            groupBox1.Controls.Add(this.m_NodeID);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // m_Baudrate
            // 
            resources.ApplyResources(this.m_Baudrate, "m_Baudrate");
            this.m_Baudrate.Name = "m_Baudrate";
            // 
            // m_NodeName
            // 
            resources.ApplyResources(this.m_NodeName, "m_NodeName");
            this.m_NodeName.Name = "m_NodeName";
            // 
            // m_Version
            // 
            resources.ApplyResources(this.m_Version, "m_Version");
            this.m_Version.Name = "m_Version";
            // 
            // m_NodeID
            // 
            resources.ApplyResources(this.m_NodeID, "m_NodeID");
            this.m_NodeID.Name = "m_NodeID";
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(this.m_SlaveGrid);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // m_MasterSetting
            // 
            resources.ApplyResources(this.m_MasterSetting, "m_MasterSetting");
            this.m_MasterSetting.Name = "m_MasterSetting";
            this.m_MasterSetting.Click += new System.EventHandler(this.m_MasterSetting_Click);
            // 
            // m_SlaveGrid
            // 
            this.m_SlaveGrid.AllowUserToAddRows = false;
            this.m_SlaveGrid.AllowUserToDeleteRows = false;
            this.m_SlaveGrid.AllowUserToOrderColumns = true;
            this.m_SlaveGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.m_SlaveGrid, "m_SlaveGrid");
            this.m_SlaveGrid.AutoGenerateColumns = false;
            this.m_SlaveGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_SlaveGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_SlaveGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_SlaveGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nodeIDDataGridViewTextBoxColumn,
            this.nodeNameDataGridViewTextBoxColumn,
            this.versionDataGridViewTextBoxColumn,
            this.mandatoryDataGridViewCheckBoxColumn,
            this.aliasDataGridViewTextBoxColumn,
            this.CatalogKey,
            this.oldNodeIDDataGridViewTextBoxColumn});
            this.m_SlaveGrid.DataSource = overviewDataTableBindingSource;
            this.m_SlaveGrid.MultiSelect = false;
            this.m_SlaveGrid.Name = "m_SlaveGrid";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_SlaveGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.m_SlaveGrid.RowHeadersVisible = false;
            this.m_SlaveGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_SlaveGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.m_SlaveGrid_CellBeginEdit);
            this.m_SlaveGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_SlaveGrid_CellDoubleClick);
            this.m_SlaveGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.m_SlaveGrid_RowsAdded);
            this.m_SlaveGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_SlaveGrid_CellEndEdit);
            this.m_SlaveGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.m_SlaveGrid_DataError);
            this.m_SlaveGrid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.m_SlaveGrid_RowsRemoved);
            // 
            // nodeIDDataGridViewTextBoxColumn
            // 
            this.nodeIDDataGridViewTextBoxColumn.DataPropertyName = "NodeID";
            resources.ApplyResources(this.nodeIDDataGridViewTextBoxColumn, "nodeIDDataGridViewTextBoxColumn");
            this.nodeIDDataGridViewTextBoxColumn.MaxInputLength = 2;
            this.nodeIDDataGridViewTextBoxColumn.Name = "nodeIDDataGridViewTextBoxColumn";
            // 
            // nodeNameDataGridViewTextBoxColumn
            // 
            this.nodeNameDataGridViewTextBoxColumn.DataPropertyName = "NodeName";
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            this.nodeNameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.nodeNameDataGridViewTextBoxColumn, "nodeNameDataGridViewTextBoxColumn");
            this.nodeNameDataGridViewTextBoxColumn.Name = "nodeNameDataGridViewTextBoxColumn";
            this.nodeNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // versionDataGridViewTextBoxColumn
            // 
            this.versionDataGridViewTextBoxColumn.DataPropertyName = "Version";
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Format = "X";
            dataGridViewCellStyle3.NullValue = null;
            this.versionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.versionDataGridViewTextBoxColumn, "versionDataGridViewTextBoxColumn");
            this.versionDataGridViewTextBoxColumn.Name = "versionDataGridViewTextBoxColumn";
            this.versionDataGridViewTextBoxColumn.ReadOnly = true;
            this.versionDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mandatoryDataGridViewCheckBoxColumn
            // 
            this.mandatoryDataGridViewCheckBoxColumn.DataPropertyName = "Mandatory";
            resources.ApplyResources(this.mandatoryDataGridViewCheckBoxColumn, "mandatoryDataGridViewCheckBoxColumn");
            this.mandatoryDataGridViewCheckBoxColumn.Name = "mandatoryDataGridViewCheckBoxColumn";
            this.mandatoryDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // aliasDataGridViewTextBoxColumn
            // 
            this.aliasDataGridViewTextBoxColumn.DataPropertyName = "Alias";
            resources.ApplyResources(this.aliasDataGridViewTextBoxColumn, "aliasDataGridViewTextBoxColumn");
            this.aliasDataGridViewTextBoxColumn.MaxInputLength = 18;
            this.aliasDataGridViewTextBoxColumn.Name = "aliasDataGridViewTextBoxColumn";
            // 
            // CatalogKey
            // 
            this.CatalogKey.DataPropertyName = "CatalogKey";
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.CatalogKey.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.CatalogKey, "CatalogKey");
            this.CatalogKey.Name = "CatalogKey";
            this.CatalogKey.ReadOnly = true;
            // 
            // oldNodeIDDataGridViewTextBoxColumn
            // 
            this.oldNodeIDDataGridViewTextBoxColumn.DataPropertyName = "OldNodeID";
            resources.ApplyResources(this.oldNodeIDDataGridViewTextBoxColumn, "oldNodeIDDataGridViewTextBoxColumn");
            this.oldNodeIDDataGridViewTextBoxColumn.Name = "oldNodeIDDataGridViewTextBoxColumn";
            this.oldNodeIDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // m_Delete
            // 
            resources.ApplyResources(this.m_Delete, "m_Delete");
            this.m_Delete.Name = "m_Delete";
            this.m_Delete.Click += new System.EventHandler(this.m_Delete_Click);
            // 
            // m_NodeSetting
            // 
            resources.ApplyResources(this.m_NodeSetting, "m_NodeSetting");
            this.m_NodeSetting.Name = "m_NodeSetting";
            this.m_NodeSetting.Click += new System.EventHandler(this.m_NodeSetting_Click);
            // 
            // m_Add
            // 
            resources.ApplyResources(this.m_Add, "m_Add");
            this.m_Add.Name = "m_Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // overviewDataTableBindingSource
            // 
            overviewDataTableBindingSource.DataMember = "NetworkTable";
            overviewDataTableBindingSource.DataSource = this.m_SlaveTable;
            // 
            // m_SlaveTable
            // 
            this.m_SlaveTable.DataSetName = "OverviewDataTable";
            this.m_SlaveTable.Locale = new System.Globalization.CultureInfo("en-US");
            this.m_SlaveTable.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(this.m_RegDevices);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(this.m_EdS_Detail);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // m_RegDevices
            // 
            this.m_RegDevices.AllowUserToAddRows = false;
            this.m_RegDevices.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.m_RegDevices, "m_RegDevices");
            this.m_RegDevices.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_RegDevices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.m_RegDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_RegDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_ProdName,
            this.m_Vendor,
            this.m_Revision,
            this.m_Key});
            this.m_RegDevices.MultiSelect = false;
            this.m_RegDevices.Name = "m_RegDevices";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_RegDevices.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.m_RegDevices.RowHeadersVisible = false;
            this.m_RegDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_RegDevices.CurrentCellChanged += new System.EventHandler(this.m_RegDevices_CurrentCellChanged);
            // 
            // m_ProdName
            // 
            resources.ApplyResources(this.m_ProdName, "m_ProdName");
            this.m_ProdName.Name = "m_ProdName";
            this.m_ProdName.ReadOnly = true;
            // 
            // m_Vendor
            // 
            resources.ApplyResources(this.m_Vendor, "m_Vendor");
            this.m_Vendor.Name = "m_Vendor";
            this.m_Vendor.ReadOnly = true;
            // 
            // m_Revision
            // 
            resources.ApplyResources(this.m_Revision, "m_Revision");
            this.m_Revision.Name = "m_Revision";
            this.m_Revision.ReadOnly = true;
            this.m_Revision.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_Key
            // 
            resources.ApplyResources(this.m_Key, "m_Key");
            this.m_Key.Name = "m_Key";
            this.m_Key.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // m_EdS_Detail
            // 
            resources.ApplyResources(this.m_EdS_Detail, "m_EdS_Detail");
            this.m_EdS_Detail.Name = "m_EdS_Detail";
            // 
            // NetworkPanel
            // 
            this.Controls.Add(this.m_Add);
            this.Controls.Add(this.m_Delete);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Controls.Add(this.m_MasterSetting);
            this.Controls.Add(this.m_NodeSetting);
            this.Name = "NetworkPanel";
            resources.ApplyResources(this, "$this");
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_SlaveGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overviewDataTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_SlaveTable)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RegDevices)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region pending testing relevant
        /// <summary>
        /// The row's Tag holds the EDSInformation set in UpdateDeviceCatalogGrid; a row without one
        /// adds nothing.
        /// </summary>
        private void m_Add_Click(object sender, EventArgs e)
        {
            if (m_RegDevices.SelectedRows.Count != 0)
            {
                if (m_RegDevices.SelectedRows[0].Tag is EDS_Detail.EDSInformation)
                {
                    Cursor oldcursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    AddNode(((EDS_Detail.EDSInformation)m_RegDevices.SelectedRows[0].Tag).m_DeviceInfo.bstrDeviceCatalogKey);
                    Cursor.Current = oldcursor;
                }
            }
        }

        private void m_Delete_Click(object sender, EventArgs e)
        {
            Cursor oldcursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            DeleteNode();
            Cursor.Current = oldcursor;
        }

        /*Now only 'node setting' is allowed*/
        private void m_SlaveGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double clicks on the Alias, NodeID and Mandatory columns are left to cell editing; a
            // row index below 0 is the header.
            if (!m_AllLoaded)
                return;

            if (e.RowIndex < 0)
                return;
            if (m_SlaveGrid.Columns[e.ColumnIndex].DataPropertyName == m_ColumnData[ALIAS] ||
                m_SlaveGrid.Columns[e.ColumnIndex].DataPropertyName == m_ColumnData[NODEID] ||
                m_SlaveGrid.Columns[e.ColumnIndex].DataPropertyName == m_ColumnData[MANDATORY])
                return;

            DataRowView drv = m_SlaveGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null) return;
            ushort NodeID = (ushort)drv.Row[NODEID];
            m_Project.p_Children.Sort();
            int search = m_Project.p_Children.BinarySearch(NodeID);
            try
            {
                NodeSetting(m_Project.p_Children[search] as NodeWrapper);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Log(ex);
                MessageBox.Show(this, StringTbl.UNKNOWN_ERROR,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// A value the column cannot convert, such as "ab" typed into NodeID, is dropped without an
        /// exception and the edit is cancelled, so the cell keeps its old value.
        /// </summary>
        private void m_SlaveGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
            m_SlaveGrid.CancelEdit();
        }
        #endregion

        /// <summary>
        /// Lists device keys from the core catalog without the master and from the user catalog
        /// without mandatory devices, then fetches each one and adds a row. Each fetched device and
        /// the catalog server are disposed in finally blocks; if the list ends up with rows, the
        /// first is selected.
        /// </summary>
        public void UpdateDeviceCatalogGrid()
        {
            m_RegDevices.Rows.Clear();
            CatalogServer m_Cat = new CatalogServer();

            try
            {
                m_Cat.SetCatalogBasefolder(CatalogKind.DevCatCore | CatalogKind.DevCatReadOnly, NORLATIAConfig.p_SourceCatalogCore);
                m_Cat.SetCatalogBasefolder(CatalogKind.DevCatUser, NORLATIAConfig.p_SourceCatalogUser);

                ArrayList list = new ArrayList();
                string[] elements;
                try
                {
                    //get list of devices from core and user catalog
                    m_Cat.GetReferenceList(CatalogKind.DevCatCore, out elements);
                    //do not show the master twice in the list
                    foreach (string dev in elements)
                    {
                        // Compared ignoring case, so any casing of the master's key is left out.
                        if (!dev.Equals(NORLATIAConfig.p_MasterName, StringComparison.OrdinalIgnoreCase))
                        {
                            list.Add(dev);
                        }
                    }
                    m_Cat.GetReferenceList(CatalogKind.DevCatUser, out elements);
                    foreach (string dev in elements)
                    {
                        bool b = false;
                        //look if there is a mandatory device with the same catalog key in the user catalog - 
                        // it has no sense to show them twice
                        foreach (string s in NORLATIAConfig.p_MandatoryDevices)
                        {
                            if (dev.Equals(s, StringComparison.OrdinalIgnoreCase))
                            {
                                b = true;
                                break;
                            }
                        }
                        //if yes - show a message and not add it
                        if (b)
                        {
                            // Each such user device gets its own message box and is not listed.
                            MessageBox.Show(this, String.Format(StringTbl.CATA_DUP_DEVICE_IN_CORECATALOG, dev),
                                StringTbl.MSG_BOX_CAP_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            list.Add(dev);
                        }
                    }
                }
                catch (COMException) { }

                // A COMException while listing leaves the keys gathered before it, e.g. core
                // devices still appear when the user list fails.
                foreach (string key in list)
                {
                    ImportedDevice device = null;
                    try
                    {
                        m_Cat.GetReference(key, out device);
                        EDS_Detail.EDSInformation info = new EDS_Detail.EDSInformation(device);
                        //add the catokog prod. name, revision number and device catalog key to the list

                        DataGridViewRow dvr = new DataGridViewRow();
                        dvr.CreateCells(m_RegDevices);
                        // Cell order must match the columns m_ProdName, m_Vendor, m_Revision,
                        // m_Key; the revision is shown in hex as in the slave grid.
                        dvr.Cells[0].Value = info.m_DeviceInfo.bstrProductName;
                        dvr.Cells[1].Value = info.m_DeviceInfo.bstrVendorName;
                        dvr.Cells[2].Value = info.m_DeviceInfo.dwRevisionNumber.ToString("X");
                        dvr.Cells[3].Value = info.m_DeviceInfo.bstrDeviceCatalogKey; //DeviceCatalogKey is a unique key for entries in catalog
                        //store the full information in object
                        dvr.Tag = info;
                        m_RegDevices.Rows.Add(dvr);
                    }
                    catch (COMException)
                    {
                        //import of apparently not importable device in catalog crashed 
                        //=> it is not in the list
                        continue;
                    }
                    finally
                    {
                        // The device is disposed whether or not its row was added.
                        if (device != null)
                        {
                            device.Dispose();
                            device = null;
                        }
                    }
                }
            }
            finally
            {
                m_Cat.Dispose();
            }
            if (m_RegDevices.Rows.Count > 0)
            {
                m_RegDevices.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Rows without an EDSInformation Tag leave the detail view as it was.
        /// </summary>
        private void m_RegDevices_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_RegDevices.CurrentRow != null && m_RegDevices.CurrentRow.Tag != null)
            {
                m_EdS_Detail.SetEDS(m_RegDevices.CurrentRow.Tag as EDS_Detail.EDSInformation);
            }
        }

        /// <summary>
        /// Also called by hand from the constructor's list handlers; selects the given row, makes
        /// its first cell current, and enables Node Setting only when all slaves are loaded.
        /// </summary>
        private void m_SlaveGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            m_SlaveGrid.Rows[e.RowIndex].Selected = true;
            m_SlaveGrid.CurrentCell = m_SlaveGrid.Rows[e.RowIndex].Cells[0];
            m_Delete.Enabled = true;
            m_NodeSetting.Enabled = m_AllLoaded;
        }
        /// <summary>
        /// With 3 rows, removing index 0 leaves 2, so the new row 0 is selected; removing index 2,
        /// the last, selects row 1 instead.
        /// </summary>
        private void m_SlaveGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Empty grid
            if (m_SlaveGrid.Rows.Count == 0)
            {
                m_Delete.Enabled = false;
                m_NodeSetting.Enabled = false;
                return;
            }

            // Index of the first row that changed
            if (m_SlaveGrid.Rows.Count > e.RowIndex)
            { 
                m_SlaveGrid.Rows[e.RowIndex].Selected = true;
                return;
            }

            // Row deletion occurs at the bottom?
            m_SlaveGrid.Rows[e.RowIndex - 1].Selected = true;
        }
        /// <summary>
        /// Sort modes saved by CellBeginEdit and restored by CellEndEdit, one for each grid column.
        /// </summary>
        private DataGridViewColumnSortMode[] pModes;
        /// <summary>
        /// With every column set to Programmatic, clicking a header does not sort the grid while a
        /// cell is being edited.
        /// </summary>
        private void m_SlaveGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            pModes = new DataGridViewColumnSortMode[m_SlaveGrid.Columns.Count];
            for (int i = 0; i < m_SlaveGrid.Columns.Count; i++)
            {
                pModes[i] = m_SlaveGrid.Columns[i].SortMode;
                m_SlaveGrid.Columns[i].SortMode =
                    DataGridViewColumnSortMode.Programmatic;
            }
        }

        /// <summary>
        /// Relies on CellBeginEdit having filled pModes for the same number of columns.
        /// </summary>
        private void m_SlaveGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            for (int i = 0; i < m_SlaveGrid.Columns.Count; i++)
            {
                m_SlaveGrid.Columns[i].SortMode = pModes[i];
            }
        }
    }
}
