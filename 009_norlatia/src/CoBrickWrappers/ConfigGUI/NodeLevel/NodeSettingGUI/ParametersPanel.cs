/*
 * Shows a tree of PDOs and their mapped objects beside a read-only grid of CAN objects, and lets
 * the user map a grid row into a PDO or unmap an entry from the tree. Initialize takes the PDO
 * list and the object list from the owning NodeWrapper, fills both views and selects the first
 * tree node. Each tree selection runs ToggleSettingPanel. It activates one of four setting panels
 * by the type of the node's Tag, then enables or disables the Add and Remove buttons. Add and
 * Remove change the PDOWrapper first and touch the tree only when that call succeeds.
 */
namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using norlatia.Misc;
    using norlatia.CoBrickWrappers.Misc;
    using norlatia.CoBrickWrappers.CoBrickNode;
    using Ixxat.BrickInterop.CanOpen;


    public class ParametersPanel : System.Windows.Forms.UserControl, INodeConfigPanel
    {
        const AttributeKind ATTALLMAPPABLE = AttributeKind._Mappable;
        const ObjectKind OBJSTOMAP = ObjectKind._Entry;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TreeView m_PIView;
        private System.Windows.Forms.Button m_AddObjectButton;
        private System.Windows.Forms.Button m_RemoveObjectButton;
        /// <summary>
        /// Panel chosen by the last tree selection; ToggleSettingPanel calls its UpdateData after
        /// each selection.
        /// </summary>
        private ISettingPanel m_CurrentPanel;
        /// <summary>
        /// Objects shown in m_ObjectList; built once in Initialize and handed to the grid by
        /// UpdateMappableObView.
        /// </summary>
        private CANObjectWrapper[] m_CANobjects;
        private ArrayList m_Pdos;//Contains objects of type(CoBrickNode.PDOWrapper)
        private NodeWrapper m_Owner;
        private norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper m_Project;
        private System.Windows.Forms.Panel m_SettingPanel;
        private PDOSettingPanel m_PdoSetting;
        private MappedObjectSettingPanel m_MappedObjPanel;
        private InOutSettingPanel m_NoSetting;
        private System.Windows.Forms.DataGridView m_ObjectList;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_ObjIdx;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Param;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Access;
        private System.Windows.Forms.DataGridViewTextBoxColumn MainIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubIndex;
        private NodeSettingPanel m_NnodeSettingPanel;

        public ParametersPanel()
        {
            InitializeComponent();

            // Gives m_CurrentPanel a value before any tree selection has happened: the PDO panel
            // if it is enabled, otherwise the mapped-object panel.
            if( this.m_PdoSetting.Enabled == true )
            {
                this.m_CurrentPanel = this.m_PdoSetting;
            }
            else
            {
                this.m_CurrentPanel = this.m_MappedObjPanel;
            }
        }

        public void Initialize( NodeWrapper pOwner )
        {
            // Both fields must be set before the two view updates below, which read them.
            this.m_Pdos = pOwner.p_AllPDOs;

            this.m_CANobjects = CANObjectWrapper.Create_CANObjects
                ( pOwner, ATTALLMAPPABLE, OBJSTOMAP );

            this.m_Owner = pOwner;
            this.m_Project = this.m_Owner.p_Parent as ProjectWrapper;

            this.UpdateMappableObView();

            // Nodes[0] must exist once this update has run, otherwise the indexing below throws.
            TreeViewUpdate rUpdate = new TreeViewUpdate( this.m_PIView, this.m_Owner );
            rUpdate.Update( this.m_Pdos );

            this.m_PIView.Nodes[0].ExpandAll();
            // Setting SelectedNode raises AfterSelect when the selection changes, which runs
            // ToggleSettingPanel so the setting panel and button states match the first node.
            this.m_PIView.SelectedNode = this.m_PIView.Nodes[0];
        }

        public void UpdatePanel()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Public so the grid can be refreshed from m_CANobjects after Initialize; the whole object
        /// array goes to BatchUpdate in one call.
        /// </summary>
        public void UpdateMappableObView()
        {
            MappableObjectViewUpdate rMOViewUpdate = new MappableObjectViewUpdate( this.m_ObjectList );
            rMOViewUpdate.BatchUpdate( this.m_CANobjects );
        }


        /// <summary>
        /// Maps the object in the selected grid row into the PDO that owns the selected tree node,
        /// placing it after the PDO's existing mapped objects.
        /// </summary>
        public void Add()
        {
            //CanOpen.dll only supports dynamic mapping
            PDOWrapper pPDO        = null;
            TreeNode   pPDONode    = null;
            TreeNode   pSelectNode = this.m_PIView.SelectedNode;

            // Returns without a message when either view has no selection; the Add button is
            // enabled only with a grid row selected, but Add is public and can be called directly.
            if(( pSelectNode == null )||( this.m_ObjectList.SelectedRows.Count == 0 )) 
            {
                return;
            }

            // A selected mapped object resolves to its parent PDO node, so the new object joins
            // the same PDO.
            if( pSelectNode.Tag is MappedObjectWrapper )
            {
                //select PDO node
                pPDONode = pSelectNode.Parent;
                pPDO     = pPDONode.Tag as PDOWrapper;
            }
            else if( pSelectNode.Tag is PDOWrapper )
            {
                //select PDO node
                pPDONode = pSelectNode;
                pPDO     = pSelectNode.Tag as PDOWrapper;
            }
            else
            {
                MessageBox.Show( this, StringTbl.SL_DLG_ERR_SEL_PDO, 
                    StringTbl.MSG_BOX_CAP_ERROR,MessageBoxButtons.OK, 
                    MessageBoxIcon.Error );
                return;
            }

            // A PDO with static mapping takes no new objects; this repeats the check that disables
            // the buttons for such PDOs.
            if( pPDO.p_PDOInfo.bHasStaticMapping )
            {
                MessageBox.Show( this,StringTbl.SL_DLG_ERR_STATIC_PDO,
                    StringTbl.MSG_BOX_CAP_ERROR,MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
                return;
            }

            //get the selected CANObject
            DataGridViewRow  rRow = this.m_ObjectList.SelectedRows[0];
            CANObjectWrapper pCOBW = rRow.Tag as CANObjectWrapper;
            // New entries always go at the end. For example, a PDO with 3 mapped objects gives
            // index 3, which is used both for the wrapper and for the tree position.
            Int32 iIndex = pPDO.p_MappedObjects.Count;
            MappedObjectWrapper pMOW = null;

            try
            {
                pMOW = new MappedObjectWrapper ( pCOBW, pPDO, iIndex );
                // The owning NodeWrapper is asked about duplicates before the PDO is changed, so a
                // rejected object leaves the PDO untouched.
                if( this.m_Owner.IfObjectAlreadyMapped( pMOW ) )
                {
                    MessageBox.Show( this, StringTbl.SL_DLG_OBJECT_IS_MAPPED,
                        StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK,
                        MessageBoxIcon.Error );

                    return;
                }
                pPDO.InsertObject( iIndex, pMOW );
            }
            catch( System.Runtime.InteropServices.COMException pExp )
            {
                // A COM failure from construction or insertion is turned into a message, and the
                // tree is left unchanged.
                string sMsg = ErrorTranslator.ObjectMappingErrorTranslate( pExp );

                MessageBox.Show( this,sMsg,
                    StringTbl.MSG_BOX_CAP_ERROR,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error );

                return;
            }

            // The tree changes only after InsertObject succeeded, which keeps the child order
            // equal to the PDO's mapped-object order.
            TreeNode pNewNode = new TreeNode();
            pMOW.InitTreeNode( pNewNode );
            pPDONode.Nodes.Insert( iIndex, pNewNode );
            this.m_PIView.SelectedNode = pNewNode;

            // Re-initializes the PDO node from its wrapper now that its mapped objects have
            // changed.
            pPDO.InitTreeNode( pPDONode );
        }

        /// <summary>
        /// Unmaps the mapped object selected in the tree from its parent PDO and removes its tree
        /// node.
        /// </summary>
        public void Remove()
        {
            TreeNode pSelectNode = this.m_PIView.SelectedNode; 
            if( pSelectNode == null )
            {
                MessageBox.Show( StringTbl.SL_DLG_ERR_SEL_CANOBJECT,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
                return;
            }

            if( !( pSelectNode.Tag is MappedObjectWrapper ) )
            {
                MessageBox.Show( StringTbl.SL_DLG_ERR_SEL_CANOBJECT,
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
                return;
            }

            MappedObjectWrapper pMapObj = pSelectNode.Tag as MappedObjectWrapper;
            TreeNode pPDONode = pSelectNode.Parent;

            int iIndex;
            PDOWrapper pPDO = pPDONode.Tag as PDOWrapper;
            // Position of the child within the PDO node; it is used below to remove the tree node
            // once the wrapper has changed.
            iIndex = pSelectNode.Index;

            // A disabled PDO returns without any message; the Remove button is also disabled for
            // such PDOs.
            if( !pPDO.p_PDOInfo.bIsEnabled ) return;

            if( pPDO.p_PDOInfo.bHasStaticMapping )
            {
                MessageBox.Show( this,StringTbl.SL_DLG_ERR_STATIC_PDO,
                    StringTbl.MSG_BOX_CAP_ERROR,MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
                return;
            }

            // Asks for confirmation when a variable is assigned to the object; answering No leaves
            // everything unchanged.
            if( true == pMapObj.p_IsVarAssigned )
            {
                DialogResult bResult = MessageBox.Show( this, StringTbl.MSG_REMOVE_TERMINAL_WITH_VAR  
                    + System.Environment.NewLine 
                    + StringTbl.MSG_CONTINUE_CONFIRM,
                    StringTbl.MSG_BOX_CAP_QUERY, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question );

                if( DialogResult.No == bResult )
                {
                    return;
                }
            }

            try
            {
                pPDO.RemoveObject( pMapObj );
            }
            catch( System.Runtime.InteropServices.COMException pException )
            {
                MessageBox.Show( this, ErrorTranslator.ObjectMappingErrorTranslate( pException ),
                    StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error );

                return;
            }

            // Must be computed before RemoveAt, because afterwards LastNode points to the previous
            // sibling.
            bool bIsLastNode = ( pPDONode.LastNode == pSelectNode );
            pPDONode.Nodes.RemoveAt( iIndex );

            // Removing the last child selects the new last child; for example, removing the third
            // of three selects the second. If no children remain, this code leaves the selection
            // alone.
            if( bIsLastNode && pPDONode.GetNodeCount( false ) != 0 )
            {
                this.m_PIView.SelectedNode = pPDONode.LastNode;
            }

            pPDO.InitTreeNode( pPDONode );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ParametersPanel) );
            this.m_SettingPanel = new System.Windows.Forms.Panel();
            this.m_NnodeSettingPanel = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI.NodeSettingPanel();
            this.m_MappedObjPanel = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI.MappedObjectSettingPanel();
            this.m_NoSetting = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI.InOutSettingPanel();
            this.m_PdoSetting = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI.PDOSettingPanel();
            this.m_PIView = new System.Windows.Forms.TreeView();
            this.m_AddObjectButton = new System.Windows.Forms.Button();
            this.m_RemoveObjectButton = new System.Windows.Forms.Button();
            this.m_ObjectList = new System.Windows.Forms.DataGridView();
            this.m_ObjIdx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Param = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Access = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            this.m_SettingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectList)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( label1, "label1" );
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( label2, "label2" );
            label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources( groupBox1, "groupBox1" );
            groupBox1.Controls.Add( this.m_SettingPanel );
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // m_SettingPanel
            // 
            this.m_SettingPanel.Controls.Add( this.m_NnodeSettingPanel );
            this.m_SettingPanel.Controls.Add( this.m_MappedObjPanel );
            this.m_SettingPanel.Controls.Add( this.m_NoSetting );
            this.m_SettingPanel.Controls.Add( this.m_PdoSetting );
            resources.ApplyResources( this.m_SettingPanel, "m_SettingPanel" );
            this.m_SettingPanel.Name = "m_SettingPanel";
            // 
            // m_NnodeSettingPanel
            // 
            resources.ApplyResources( this.m_NnodeSettingPanel, "m_NnodeSettingPanel" );
            this.m_NnodeSettingPanel.Name = "m_NnodeSettingPanel";
            // 
            // m_MappedObjPanel
            // 
            resources.ApplyResources( this.m_MappedObjPanel, "m_MappedObjPanel" );
            this.m_MappedObjPanel.Name = "m_MappedObjPanel";
            // 
            // m_NoSetting
            // 
            resources.ApplyResources( this.m_NoSetting, "m_NoSetting" );
            this.m_NoSetting.Name = "m_NoSetting";
            // 
            // m_PdoSetting
            // 
            resources.ApplyResources( this.m_PdoSetting, "m_PdoSetting" );
            this.m_PdoSetting.Name = "m_PdoSetting";
            // 
            // m_PIView
            // 
            this.m_PIView.AllowDrop = true;
            resources.ApplyResources( this.m_PIView, "m_PIView" );
            this.m_PIView.HideSelection = false;
            this.m_PIView.Name = "m_PIView";
            this.m_PIView.Nodes.AddRange( new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject( "m_PIView.Nodes" ))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject( "m_PIView.Nodes1" )))} );
            this.m_PIView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.m_PIView_AfterSelect );
            // 
            // m_AddObjectButton
            // 
            resources.ApplyResources( this.m_AddObjectButton, "m_AddObjectButton" );
            this.m_AddObjectButton.Name = "m_AddObjectButton";
            this.m_AddObjectButton.Click += new System.EventHandler( this.m_AddObjectButton_Click );
            // 
            // m_RemoveObjectButton
            // 
            resources.ApplyResources( this.m_RemoveObjectButton, "m_RemoveObjectButton" );
            this.m_RemoveObjectButton.Name = "m_RemoveObjectButton";
            this.m_RemoveObjectButton.Click += new System.EventHandler( this.m_RemoveObjectButton_Click );
            // 
            // m_ObjectList
            // 
            this.m_ObjectList.AllowUserToAddRows = false;
            this.m_ObjectList.AllowUserToDeleteRows = false;
            this.m_ObjectList.AllowUserToOrderColumns = true;
            this.m_ObjectList.AllowUserToResizeRows = false;
            resources.ApplyResources( this.m_ObjectList, "m_ObjectList" );
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_ObjectList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_ObjectList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_ObjectList.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
             this.m_ObjIdx,
             this.m_Param,
             this.m_Type,
             this.m_Access,
             this.MainIndex,
             this.SubIndex } );
            this.m_ObjectList.MultiSelect = false;
            this.m_ObjectList.Name = "m_ObjectList";
            this.m_ObjectList.ReadOnly = true;
            this.m_ObjectList.RowHeadersVisible = false;
            this.m_ObjectList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.m_ObjectList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_ObjectList.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler( this.m_ObjectList_SortCompare );
            // 
            // m_ObjIdx
            // 
            resources.ApplyResources( this.m_ObjIdx, "m_ObjIdx" );
            this.m_ObjIdx.Name = "m_ObjIdx";
            this.m_ObjIdx.ReadOnly = true;
            // 
            // m_Param
            // 
            resources.ApplyResources( this.m_Param, "m_Param" );
            this.m_Param.Name = "m_Param";
            this.m_Param.ReadOnly = true;
            // 
            // m_Type
            // 
            resources.ApplyResources( this.m_Type, "m_Type" );
            this.m_Type.Name = "m_Type";
            this.m_Type.ReadOnly = true;
            // 
            // m_Access
            // 
            resources.ApplyResources( this.m_Access, "m_Access" );
            this.m_Access.Name = "m_Access";
            this.m_Access.ReadOnly = true;
            // 
            // MainIndex
            // 
            resources.ApplyResources( this.MainIndex, "MainIndex" );
            this.MainIndex.Name = "MainIndex";
            this.MainIndex.ReadOnly = true;
            // 
            // SubIndex
            // 
            resources.ApplyResources( this.SubIndex, "SubIndex" );
            this.SubIndex.Name = "SubIndex";
            this.SubIndex.ReadOnly = true;
            // 
            // ParametersPanel
            // 
            this.AllowDrop = true;
            resources.ApplyResources( this, "$this" );
            this.Controls.Add( this.m_ObjectList );
            this.Controls.Add( label2 );
            this.Controls.Add( label1 );
            this.Controls.Add( this.m_RemoveObjectButton );
            this.Controls.Add( this.m_AddObjectButton );
            this.Controls.Add( this.m_PIView );
            this.Controls.Add( groupBox1 );
            this.Name = "ParametersPanel";
            groupBox1.ResumeLayout( false );
            this.m_SettingPanel.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.m_ObjectList)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        #region Event Handlers
        private void m_AddObjectButton_Click(object sender, System.EventArgs e)
        {
            this.Add();
        }

        private void m_RemoveObjectButton_Click(object sender, System.EventArgs e)
        {
            this.Remove();
        }

        /// <summary>
        /// Called from AfterSelect, and pSelectedNode must not be null because its Tag is read. All
        /// four panels are deactivated first, so exactly one is active afterwards. The Tag's type
        /// is checked in the order PDO, mapped object, node, and any other Tag, including null,
        /// shows m_NoSetting.
        /// </summary>
        public void ToggleSettingPanel( TreeNode pSelectedNode )
        {
            this.m_NnodeSettingPanel.p_Active = false;
            this.m_PdoSetting.p_Active = false;
            this.m_MappedObjPanel.p_Active = false;
            this.m_NoSetting.p_Active = false;

            if( pSelectedNode.Tag is PDOWrapper )
            {
                PDOWrapper pWrapper = pSelectedNode.Tag as PDOWrapper;
                // Only the PDO panel gets a reference back to this control.
                this.m_PdoSetting.p_IOConfig = this;
                this.m_PdoSetting.p_Active = true;
                this.m_PdoSetting.p_CurrentNode = pWrapper;
                this.m_PdoSetting.p_TreeNode = pSelectedNode;
                this.m_CurrentPanel = this.m_PdoSetting;
            }
            else if( pSelectedNode.Tag is MappedObjectWrapper )
            {
                MappedObjectWrapper pMOW = pSelectedNode.Tag as MappedObjectWrapper;
                this.m_MappedObjPanel.p_Active = true;
                this.m_MappedObjPanel.p_CurrentNode = pMOW;
                this.m_MappedObjPanel.p_TreeNode = pSelectedNode;
                this.m_CurrentPanel = this.m_MappedObjPanel;
            }
            else if ( pSelectedNode.Tag is NodeWrapper )
            {
                this.m_CurrentPanel = this.m_NnodeSettingPanel;
                this.m_NnodeSettingPanel.p_Active = true;
                // The node panel is re-initialized with the NodeWrapper on every selection of a
                // node entry.
                this.m_NnodeSettingPanel.Initialize( pSelectedNode.Tag as NodeWrapper );
            }
            else
            {
                this.m_NoSetting.p_Active = true;
                this.m_CurrentPanel = this.m_NoSetting;
            }

            // Runs for whichever panel was chosen, then sets the buttons for the same node.
            this.m_CurrentPanel.UpdateData();
            this.ToggleObjectMappingButtonAvailability(pSelectedNode);
        }

        /// <summary>
        /// Enables Add and Remove only for PDO and mapped-object nodes whose PDO has no static
        /// mapping; every other node disables both.
        /// </summary>
        private void ToggleObjectMappingButtonAvailability( TreeNode pSelectedNode )
        {
            PDOWrapper pWrapper = null;
            bool bIsSelectedNodeMapObject = false;

            if( pSelectedNode.Tag is MappedObjectWrapper )
            {
                bIsSelectedNodeMapObject = true;
                // A mapped object is judged by its parent PDO, so the limits below apply to the
                // whole PDO.
                pSelectedNode = pSelectedNode.Parent;
                pWrapper = pSelectedNode.Tag as PDOWrapper;
            }
            else if( pSelectedNode.Tag is PDOWrapper )
            {
                pWrapper = pSelectedNode.Tag as PDOWrapper;
            }
            else
            {
                this.m_AddObjectButton.Enabled = false;
                this.m_RemoveObjectButton.Enabled = false;
                return;
            }

            PdoInfo rInfo = pWrapper.p_PDOInfo;

            //check for static mapping, don't allow adding/removing terminals
            if( rInfo.bHasStaticMapping )
            {
                this.m_AddObjectButton.Enabled = false;
                this.m_RemoveObjectButton.Enabled = false;
                return;
            }

            // Add needs room and a grid row: with 8 mapped objects Add is off, and with 7 plus a
            // selected row it is on. Remove needs a mapped object selected in an enabled PDO that
            // has at least one entry.
            this.m_AddObjectButton.Enabled = (pWrapper.p_MappedObjects.Count < 8) 
                && (this.m_ObjectList.SelectedRows.Count != 0);
            this.m_RemoveObjectButton.Enabled = bIsSelectedNodeMapObject 
                                        && ( rInfo.bIsEnabled == true)
                                        && (pWrapper.p_MappedObjects.Count > 0);
        }

        private void m_PIView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            this.ToggleSettingPanel( e.Node );
        }
        #endregion 

        /// <summary>
        /// Only the object index column gets a custom order; for other columns Handled stays false
        /// and the grid compares on its own.
        /// </summary>
        private void m_ObjectList_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
        {
            if( e.Column != this.m_ObjIdx )
            {
                e.Handled = false;
                return;
            }

            //Both are read only
            UInt16 wMainIndex1 = (UInt16)this.m_ObjectList.Rows[e.RowIndex1].Cells[MainIndex.Index].Value;
            // These cells must hold boxed UInt16 and byte values, because unboxing to any other
            // type throws InvalidCastException.
            byte bSubIndex1 = (byte)this.m_ObjectList.Rows[e.RowIndex1].Cells[SubIndex.Index].Value;
            UInt16 wMainIndex2 = (UInt16)this.m_ObjectList.Rows[e.RowIndex2].Cells[MainIndex.Index].Value;
            byte bSubIndex2 = (byte)this.m_ObjectList.Rows[e.RowIndex2].Cells[SubIndex.Index].Value;

            // Rows are ordered by main index, then by sub index. Both operands are promoted to int
            // before subtracting, so nothing wraps: main 0x1000 against 0x1A00 gives a negative
            // result, and equal main indices with subs 2 and 5 give -3.
            if( wMainIndex1 == wMainIndex2 )
            {
                e.SortResult = bSubIndex1 - bSubIndex2;
            }
            else
            {
                e.SortResult = wMainIndex1 - wMainIndex2;
            }

            // Handled tells the grid to use SortResult instead of its own comparison.
            e.Handled = true;
        }

        #region INodeConfigPanel Members

        /// <summary>
        /// Always accepts, so this panel never blocks a change asked for through INodeConfigPanel.
        /// </summary>
        public bool  ConfirmChange()
        {
            return true;
        }

        #endregion
    }
}
