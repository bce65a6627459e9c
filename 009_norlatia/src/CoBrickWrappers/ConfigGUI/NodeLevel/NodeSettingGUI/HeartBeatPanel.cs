/*
 * Edits the heartbeat settings of one node: a producer time in a numeric box, and a consumer time
 * for the master and each other project node in a grid bound to a typed DataSet table. Initialize
 * must run first to bind the owner node and the project. UpdatePanel then copies the owner's
 * DeviceInfoHeartbeat254 into the controls, and ConfirmChange writes the edited values back and
 * has the project recalculate error control. The struct is kept in m_HeartbeatInfo between these
 * calls, m_Updating mutes the table's change handler while rows are rebuilt, and m_Changed marks
 * that there is something to write.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;

using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;

using BrickIOP = Ixxat.BrickInterop;
using BrickInteropConstants = Ixxat.BrickInterop.CanOpen.Constants;

using Ixxat.BrickInterop.CanOpen;
namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
    public class HeartBeatPanel : System.Windows.Forms.UserControl, ErrorControlsPanel.ErrorControlPanel
    {
        /// <summary>
        /// Table column names: ParamChanged reacts only to edits of the consumer column, and it
        /// reads the row's node ID through the second name.
        /// </summary>
        const string m_ConsKey = "ConsHeartBeat";
        const string m_IDKey = "NodeID";

        private System.ComponentModel.IContainer components;
        private DeviceInfoHeartbeat254 m_HeartbeatInfo;
        private NumericEx m_ProdHeartBeatTime;
        private ProjectWrapper m_Project;
        private NodeWrapper m_Owner;
        /// <summary>
        /// Dirty flag: ConfirmChange writes nothing unless it is set, and it clears the flag
        /// whether or not the write succeeds.
        /// </summary>
        private bool m_Changed;
        /// <summary>
        /// True while UpdatePanel rebuilds the rows, so the ColumnChanged handler ignores those
        /// programmatic writes.
        /// </summary>
        private bool m_Updating;
        private System.Windows.Forms.DataGridView m_ErrCtrlTbl;
        /// <summary>
        /// Project-wide heartbeat interval read in Initialize, or 0 if the project's COM call
        /// fails; FlipFromNGtoHB uses it as the producer time.
        /// </summary>
        private uint m_ProjectHeartBeatValue;
        private System.Windows.Forms.BindingSource heartBeatTableBindingSource;
        private Resources.HBDataSet m_ConfObjectsTable;
        private string TABLENAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aliasDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn consHeartBeatDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label label2;

        #region Internal classes

        /// <summary>
        /// Resets the node to heartbeat with the project interval as producer time, a fresh
        /// 256-entry consumer array of zeros and the owner's EDS key. It then pushes this to the
        /// owner, recalculates, reloads the panel and confirms, swallowing COM errors in both write
        /// steps; ConfirmChange writes only if m_Changed is set.
        /// </summary>
        public void FlipFromNGtoHB()
        {
            m_HeartbeatInfo.dwProducerTime = m_ProjectHeartBeatValue;
            m_HeartbeatInfo.adwConsumerTime = new UInt32[256];
            m_HeartbeatInfo.bstrDeviceCatalogKey = m_Owner.p_EDS_Key;

            try
            {
                m_Owner.p_HeartBeatInfo = m_HeartbeatInfo;
                m_Project.CalculateErrCtrl();
            }
            catch (COMException)
            { }

            UpdatePanel();

            try
            {
                ConfirmChange();
            }
            catch (COMException)
            { }
        }
		public HeartBeatPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Read after InitializeComponent has set the binding source's DataMember; every later
            // table lookup uses this name.
            TABLENAME = this.heartBeatTableBindingSource.DataMember;
		}

        public bool ReadOnly
        {
            set 
            {
                m_ErrCtrlTbl.ReadOnly = value;
                m_ProdHeartBeatTime.ReadOnly = value;
            }
        }

		public void Initialize(NodeWrapper pOwner)
		{
			m_Project = pOwner.p_Parent as ProjectWrapper;
            m_Owner = pOwner;
			// A node without heartbeat support gets a disabled panel and returns early, so the
			// ColumnChanged handler below is never attached for it.
			if(!m_Owner.p_HasHeartBeat)
			{
				this.Enabled = false;
				return;
			}
			this.Enabled = true;
			// The consumer grid is disabled when the node reports no heartbeat consumer entries.
			m_ErrCtrlTbl.Enabled = !( 0 == m_Owner.p_NumOfHBEntry );

			m_Changed = true;

			{
				CoBrickWrappers.Misc.CANObjectWrapper pCANPar;
				pCANPar = m_Owner.GetCANObject((int) BrickInteropConstants.CO_OBJID_PRODUCER_HEARTBEAT_TIME,0);
				// When the node's CAN object is valid, its limits replace the designer range of
				// 50..21844 on the producer box.
				if(pCANPar.IsValid)
					pCANPar.SetNumericUpDownMinMax(m_ProdHeartBeatTime);

				try
				{
					m_ProjectHeartBeatValue = m_Project.p_CommPar.dwHeartbeatInterval;
				}
				catch (COMException)
				{
					m_ProjectHeartBeatValue = 0;
				}
			}

            DataTable pTable = m_ConfObjectsTable.Tables[TABLENAME];
            pTable.ColumnChanged += new DataColumnChangeEventHandler(this.ParamChanged);
 		}

		private void ParamChanged(System.Object sender, System.Data.DataColumnChangeEventArgs e) 
		{
			if(m_Updating || e.Column.ColumnName != m_ConsKey )
				return;
			
			// A consumer time is accepted only if it is below 0x8000 and is either 0 or at least
			// 50; an accepted value commits the row and sets m_Changed, and anything else is
			// rolled back. Example: 0 and 200 are kept, while 30 and 0x9000 are reverted.
			UInt16 wTimeMs = (UInt16)e.Row[e.Column.Ordinal];
	        UInt16 nDeviceID = (UInt16)e.Row[m_IDKey];
            // An edit on the row with node ID 127 is rolled back and reported in an error box.
            if (nDeviceID == 127)
            {
                e.Row.RejectChanges();
                MessageBox.Show(this, norlatia.Misc.StringTbl.SL_DLG_MT_HB_READONLY, norlatia.Misc.StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			if(wTimeMs < 0x8000)
			{
				if(wTimeMs <= 0 || wTimeMs >= 50)
				{
					e.Row.AcceptChanges();
					m_Changed = true;
					return;
				}
			}
			e.Row.RejectChanges();
		}

		private void AddRowToConsHBList(CoBrickWrappers.CoBrickNode.NodeWrapper aNode, DataTable pTable)
		{
			DataRow row  = pTable.NewRow();
            row[0] = aNode.p_NodeID;
            row[1] = aNode.p_NodeName;
			row[3] = aNode.p_AliasName;
			// Consumer times are indexed by node ID minus one, so node 5 reads slot 4.
			UInt32 dwConsTimeMs = m_HeartbeatInfo.adwConsumerTime[aNode.p_NodeID-1];
			// True only for 0xFFFFFFFF (all bits set), which the grid shows as 0; any other value
			// is truncated to 16 bits.
			if( ~dwConsTimeMs == 0 )
				row[2] = 0;
			else
				row[2] = (UInt16)dwConsTimeMs;
			pTable.Rows.Add(row);
		}

		public void UpdatePanel()
		{
			if(!m_Owner.p_HasHeartBeat) 
				return;

			m_Updating = true;
			m_HeartbeatInfo = m_Owner.p_HeartBeatInfo;

			// A producer time of 0 is replaced by 50 in the cached struct before it is shown.
			if(m_HeartbeatInfo.dwProducerTime == 0)
				m_HeartbeatInfo.dwProducerTime = 50;

			try
			{
				m_ProdHeartBeatTime.Value = m_HeartbeatInfo.dwProducerTime;
			}
			catch(ArgumentOutOfRangeException e)
			{
				// A value outside the box's limits is reported through the shared utility against
				// label2 instead of being propagated.
				norlatia.Misc.Utility.ArugumentOutOfRangeError(e,label2, this); 
			}

            DataTable pTable = m_ConfObjectsTable.Tables[TABLENAME];
            pTable.Rows.Clear();
            System.Collections.ArrayList pNodes = new ArrayList(m_Project.p_Children);
            
            // With no consumer capacity the table stays empty. With a capacity of 1 only the
            // master row is added, and above 1 every other project child except this node follows
            // it.
            if (m_HeartbeatInfo.wCapConsumerTime != 0)
            {
                AddRowToConsHBList(m_Project.p_Master, pTable);
                if(m_HeartbeatInfo.wCapConsumerTime > 1)
					foreach (NodeWrapper aNode in pNodes)
					{
						if(aNode == m_Owner)
							continue;
						AddRowToConsHBList(aNode, pTable);
					}
			}
            // Marks the rebuilt rows as unchanged, so RejectChanges in ParamChanged rolls back to
            // these values.
            pTable.AcceptChanges();
			m_Updating = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeartBeatPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.m_ErrCtrlTbl = new System.Windows.Forms.DataGridView();
            this.nodeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aliasDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consHeartBeatDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.heartBeatTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_ConfObjectsTable = new norlatia.CoBrickWrappers.ConfigGUI.Resources.HBDataSet();
            this.m_ProdHeartBeatTime = new NumericEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrCtrlTbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heartBeatTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfObjectsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProdHeartBeatTime)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_ErrCtrlTbl
            // 
            this.m_ErrCtrlTbl.AllowUserToAddRows = false;
            this.m_ErrCtrlTbl.AllowUserToDeleteRows = false;
            this.m_ErrCtrlTbl.AllowUserToResizeRows = false;
            resources.ApplyResources(this.m_ErrCtrlTbl, "m_ErrCtrlTbl");
            this.m_ErrCtrlTbl.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_ErrCtrlTbl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_ErrCtrlTbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_ErrCtrlTbl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nodeIDDataGridViewTextBoxColumn,
            this.nodeNameDataGridViewTextBoxColumn,
            this.aliasDataGridViewTextBoxColumn,
            this.consHeartBeatDataGridViewTextBoxColumn});
            this.m_ErrCtrlTbl.DataSource = this.heartBeatTableBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_ErrCtrlTbl.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_ErrCtrlTbl.MultiSelect = false;
            this.m_ErrCtrlTbl.Name = "m_ErrCtrlTbl";
            this.m_ErrCtrlTbl.ReadOnly = true;
            this.m_ErrCtrlTbl.RowHeadersVisible = false;
            this.m_ErrCtrlTbl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_ErrCtrlTbl.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.m_ErrCtrlTbl_DataError);
            // 
            // nodeIDDataGridViewTextBoxColumn
            // 
            this.nodeIDDataGridViewTextBoxColumn.DataPropertyName = "NodeID";
            resources.ApplyResources(this.nodeIDDataGridViewTextBoxColumn, "nodeIDDataGridViewTextBoxColumn");
            this.nodeIDDataGridViewTextBoxColumn.Name = "nodeIDDataGridViewTextBoxColumn";
            this.nodeIDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nodeNameDataGridViewTextBoxColumn
            // 
            this.nodeNameDataGridViewTextBoxColumn.DataPropertyName = "NodeName";
            resources.ApplyResources(this.nodeNameDataGridViewTextBoxColumn, "nodeNameDataGridViewTextBoxColumn");
            this.nodeNameDataGridViewTextBoxColumn.Name = "nodeNameDataGridViewTextBoxColumn";
            this.nodeNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // aliasDataGridViewTextBoxColumn
            // 
            this.aliasDataGridViewTextBoxColumn.DataPropertyName = "Alias";
            resources.ApplyResources(this.aliasDataGridViewTextBoxColumn, "aliasDataGridViewTextBoxColumn");
            this.aliasDataGridViewTextBoxColumn.Name = "aliasDataGridViewTextBoxColumn";
            this.aliasDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // consHeartBeatDataGridViewTextBoxColumn
            // 
            this.consHeartBeatDataGridViewTextBoxColumn.DataPropertyName = "ConsHeartBeat";
            dataGridViewCellStyle3.NullValue = "-----";
            this.consHeartBeatDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.consHeartBeatDataGridViewTextBoxColumn, "consHeartBeatDataGridViewTextBoxColumn");
            this.consHeartBeatDataGridViewTextBoxColumn.MaxInputLength = 5;
            this.consHeartBeatDataGridViewTextBoxColumn.Name = "consHeartBeatDataGridViewTextBoxColumn";
            this.consHeartBeatDataGridViewTextBoxColumn.ReadOnly = true;
            this.consHeartBeatDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // heartBeatTableBindingSource
            // 
            this.heartBeatTableBindingSource.DataMember = "HeartBeatTable";
            this.heartBeatTableBindingSource.DataSource = this.m_ConfObjectsTable;
            // 
            // m_ConfObjectsTable
            // 
            this.m_ConfObjectsTable.DataSetName = "HBDataSet";
            this.m_ConfObjectsTable.Locale = new System.Globalization.CultureInfo("en-US");
            this.m_ConfObjectsTable.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // m_ProdHeartBeatTime
            // 
            resources.ApplyResources(this.m_ProdHeartBeatTime, "m_ProdHeartBeatTime");
            this.m_ProdHeartBeatTime.Maximum = new decimal(new int[] {
            21844,
            0,
            0,
            0});
            this.m_ProdHeartBeatTime.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_ProdHeartBeatTime.Name = "m_ProdHeartBeatTime";
            this.m_ProdHeartBeatTime.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_ProdHeartBeatTime.Validating += new System.ComponentModel.CancelEventHandler(this.m_ProdHeartBeatTime_Validating);
            // 
            // HeartBeatPanel
            // 
            this.Controls.Add(this.m_ErrCtrlTbl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_ProdHeartBeatTime);
            this.Name = "HeartBeatPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrCtrlTbl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heartBeatTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ConfObjectsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ProdHeartBeatTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		public void ConfirmChange()
		{
			if(!m_Owner.p_HasHeartBeat) return;
			if(m_Changed)
			{
                DataTable pTable = m_ConfObjectsTable.Tables[TABLENAME];
                // send DeviceInfoHeartbeat254
				m_HeartbeatInfo.dwProducerTime = decimal.ToUInt32(m_ProdHeartBeatTime.Value);
                UInt16 nConsHBValue;

                // First pass: every row left at 0 or empty zeroes its consumer slot, and that
                // struct is handed to the owner before the final values are written.
                foreach(DataRow row in pTable.Rows)
                {
                    nConsHBValue = (row[2] is DBNull)?(UInt16)0:(UInt16)row[2];
                    if (nConsHBValue == 0 && m_HeartbeatInfo.adwConsumerTime[(UInt16)row[0] - 1] != 0)
                        m_HeartbeatInfo.adwConsumerTime[(UInt16)row[0] - 1] = 0;
                }
				m_Owner.p_HeartBeatInfo = m_HeartbeatInfo;

                UInt32 nValue;
                // Second pass: a value of 0 or empty becomes UInt32.MaxValue, which
                // AddRowToConsHBList reads back as 0; any other value is stored as is. Example:
                // node 3 at 200 sets slot 2 to 200.
                foreach (DataRow row in pTable.Rows)
                {
                    if (row[2] is DBNull)
                        nValue = UInt32.MaxValue;
                    else if ((UInt16)row[2] == 0)
                        nValue = UInt32.MaxValue;
                    else
                        nValue = (UInt16)row[2];
                    m_HeartbeatInfo.adwConsumerTime[(UInt16)row[0]-1] = nValue;
                }
				try
				{
                    m_Owner.p_HeartBeatInfo = m_HeartbeatInfo;
                    m_Project.CalculateErrCtrl();
				}
				catch (COMException)
				{
					// On a COM failure the panel is reloaded from the owner's current state, then
					// the exception goes on to the caller.
					UpdatePanel();
					throw;
				}
				finally
				{
					m_Changed = false; 
				}
			}
		}
		#endregion

        /// <summary>
        /// Bad cell input is discarded: the edit is cancelled and no exception is raised.
        /// </summary>
        private void m_ErrCtrlTbl_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
            m_ErrCtrlTbl.CancelEdit();
        }

        /// <summary>
        /// Validation alone marks the panel dirty, even if the value did not change.
        /// </summary>
        private void m_ProdHeartBeatTime_Validating(object sender, CancelEventArgs e)
        {
            m_Changed = true;
        }
    }
}
