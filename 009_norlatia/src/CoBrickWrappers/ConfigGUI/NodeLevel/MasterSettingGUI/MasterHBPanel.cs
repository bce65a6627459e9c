/*
 * Shows, read-only, the error-control settings that one owner node has toward every other node of
 * its project. Initialize binds the project and owner and recalculates error control, and
 * UpdatePanel then rebuilds a DataTable in a typed dataset that a BindingSource feeds into the
 * grid. The producer heartbeat time comes from the project's communication parameters. Each other
 * node shows either a consumer heartbeat time taken from the owner's heartbeat info or its own
 * guard time and life time factor. Cells left as DBNull appear as "-----".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using norlatia.CoBrickWrappers.CoBrickNode;
using Ixxat.BrickInterop.CanOpen;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI
{
	/// <summary>
	/// Summary description for MasterHBPanel.
	/// </summary>
	public class MasterHBPanel : System.Windows.Forms.UserControl, INodeConfigPanel
	{
		private System.ComponentModel.IContainer components;
		
		private ProjectWrapper m_Project = null;
		private NodeWrapper m_Owner = null;

		private ProjectInfoCommPar m_CommPar;
		
		private DeviceInfoHeartbeat254 m_HeartbeatInfo;
		private System.Windows.Forms.TextBox m_ProdHeartBeatTime;
		private System.Windows.Forms.DataGridView m_ErrCtrlTbl;
		private System.Windows.Forms.DataGridViewTextBoxColumn nodeIDDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nodeNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn aliasDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn consHeartBeatDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn guardTimeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn lifeTimeDataGridViewTextBoxColumn;
		private System.Windows.Forms.BindingSource masterErrorControlTableBindingSource;
		private norlatia.CoBrickWrappers.ConfigGUI.Resources.MasterHBDataSet masterHBDataSet;

		/// <summary>
		/// Name of the DataTable in masterHBDataSet that the grid's binding source points at, taken
		/// from DataMember so it follows the designer setting.
		/// </summary>
		private string TABLENAME;
		
		public MasterHBPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // This has to run after InitializeComponent, because that is where DataMember gets its
            // value.
            TABLENAME = masterErrorControlTableBindingSource.DataMember;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region INodeConfigPanel 멤버
		public void UpdatePanel()
		{
			this.InitNodeListView();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label label2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterHBPanel));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.m_ProdHeartBeatTime = new System.Windows.Forms.TextBox();
			this.m_ErrCtrlTbl = new System.Windows.Forms.DataGridView();
			this.nodeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nodeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.aliasDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.consHeartBeatDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.guardTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lifeTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.masterErrorControlTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.masterHBDataSet = new norlatia.CoBrickWrappers.ConfigGUI.Resources.MasterHBDataSet();
			label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrCtrlTbl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterErrorControlTableBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterHBDataSet)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// m_ProdHeartBeatTime
			// 
			resources.ApplyResources(this.m_ProdHeartBeatTime, "m_ProdHeartBeatTime");
			this.m_ProdHeartBeatTime.Name = "m_ProdHeartBeatTime";
			this.m_ProdHeartBeatTime.ReadOnly = true;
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
            this.consHeartBeatDataGridViewTextBoxColumn,
            this.guardTimeDataGridViewTextBoxColumn,
            this.lifeTimeDataGridViewTextBoxColumn});
			this.m_ErrCtrlTbl.DataSource = this.masterErrorControlTableBindingSource;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.m_ErrCtrlTbl.DefaultCellStyle = dataGridViewCellStyle2;
			this.m_ErrCtrlTbl.MultiSelect = false;
			this.m_ErrCtrlTbl.Name = "m_ErrCtrlTbl";
			this.m_ErrCtrlTbl.ReadOnly = true;
			this.m_ErrCtrlTbl.RowHeadersVisible = false;
			this.m_ErrCtrlTbl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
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
			this.consHeartBeatDataGridViewTextBoxColumn.Name = "consHeartBeatDataGridViewTextBoxColumn";
			this.consHeartBeatDataGridViewTextBoxColumn.ReadOnly = true;
			this.consHeartBeatDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// guardTimeDataGridViewTextBoxColumn
			// 
			this.guardTimeDataGridViewTextBoxColumn.DataPropertyName = "GuardTime";
			dataGridViewCellStyle4.NullValue = "-----";
			this.guardTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.guardTimeDataGridViewTextBoxColumn, "guardTimeDataGridViewTextBoxColumn");
			this.guardTimeDataGridViewTextBoxColumn.Name = "guardTimeDataGridViewTextBoxColumn";
			this.guardTimeDataGridViewTextBoxColumn.ReadOnly = true;
			this.guardTimeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lifeTimeDataGridViewTextBoxColumn
			// 
			this.lifeTimeDataGridViewTextBoxColumn.DataPropertyName = "LifeTime";
			dataGridViewCellStyle5.NullValue = "-----";
			this.lifeTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.lifeTimeDataGridViewTextBoxColumn, "lifeTimeDataGridViewTextBoxColumn");
			this.lifeTimeDataGridViewTextBoxColumn.Name = "lifeTimeDataGridViewTextBoxColumn";
			this.lifeTimeDataGridViewTextBoxColumn.ReadOnly = true;
			this.lifeTimeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// masterErrorControlTableBindingSource
			// 
			this.masterErrorControlTableBindingSource.DataMember = "MasterErrorControlTable";
			this.masterErrorControlTableBindingSource.DataSource = this.masterHBDataSet;
			// 
			// masterHBDataSet
			// 
			this.masterHBDataSet.DataSetName = "MasterHBDataSet";
			this.masterHBDataSet.Locale = new System.Globalization.CultureInfo("en-US");
			this.masterHBDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// MasterHBPanel
			// 
			this.Controls.Add(this.m_ErrCtrlTbl);
			this.Controls.Add(this.m_ProdHeartBeatTime);
			this.Controls.Add(label2);
			this.Name = "MasterHBPanel";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.m_ErrCtrlTbl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterErrorControlTableBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterHBDataSet)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Call this before UpdatePanel, because InitNodeListView reads both fields. If the owner's
		/// parent is not a ProjectWrapper, m_Project is null and the CalculateErrCtrl call throws
		/// NullReferenceException.
		/// </summary>
		public void Initialize( NodeWrapper pOwner)
		{
			m_Project = (pOwner.p_Parent as ProjectWrapper);
			m_Owner = pOwner;
			m_Project.CalculateErrCtrl();
		}

		/// <summary>
		/// 화면에 보여주는 Node List 를 초기화 한다.
		/// </summary>
		private void InitNodeListView()
		{
			m_CommPar = m_Project.p_CommPar;
			m_HeartbeatInfo = ( m_Owner.p_HeartBeatInfo);

			
			//  Clear the existing DataTable.
            DataTable table = this.masterHBDataSet.Tables[TABLENAME];
			// Rows are cleared and rebuilt on every call, so repeated UpdatePanel calls never pile
			// up duplicate rows.
			table.Rows.Clear();
			
			m_ProdHeartBeatTime.Text = m_CommPar.dwHeartbeatInterval.ToString();

			ArrayList list = m_Project.p_Children;
			foreach ( NodeWrapper child in list)
			{
				// The owner gets no row of its own; every other child of the project gets exactly
				// one.
				if ( child != m_Owner)
				{
					// Create new DataRow objects and add to DataTable.
					DataRow row = table.NewRow();
					row[0] = child.p_NodeID;
					row[1] = child.p_NodeName;
					row[3] = child.p_AliasName;
					if(child.p_UseHeartBeat) {
					// Node IDs start at 1 while the consumer time array starts at 0, so node 5
					// reads element 4.
					uint time = m_HeartbeatInfo.adwConsumerTime[child.p_NodeID - 1];
					// ~time is zero only when every bit of time is set, and that value becomes
					// DBNull. Any other value keeps only its low 16 bits.
					if ( ~time == (uint)0)
						row[2] = DBNull.Value;
					else
						row[2] = (ushort)time;
						// These two lines run for every heartbeat node whatever its consumer time,
						// so a heartbeat node never shows guard or life time.
						row[4] = DBNull.Value;
						row[5] = DBNull.Value;
					
					}
					else {
						row[2] = DBNull.Value;
					// Without heartbeat, guard time and life time factor come from the node's
					// guarding info. A node with neither shows "-----" in all three time columns.
					if (child.p_HasNodeGuarding) {

						DeviceInfoNodeGuarding di = child.p_NodeGuardInfo;
						row[4] = di.dwGuardTime;
						row[5] = di.dwLifeTimeFactor;
		        	} else {
						row[4] = DBNull.Value;
						row[5] = DBNull.Value;
					}
				}
					table.Rows.Add(row);
				}
			}

			// Clears any row selection left after the refill.
			foreach (DataGridViewRow row in m_ErrCtrlTbl.Rows)
			{
				row.Selected = false;
			}
		}

		#region INodeConfigPanel 멤버

		/// <summary>
		/// Nothing on this panel is editable, so there is never a change to reject.
		/// </summary>
		public bool ConfirmChange()
		{
			return true;
		}

		#endregion
	}
}
