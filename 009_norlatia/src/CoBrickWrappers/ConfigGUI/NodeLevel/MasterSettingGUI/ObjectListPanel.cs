/*
 * Shows a node's object dictionary entries in a grid and writes edited values straight back to the
 * node's objects. Initialize stores the owning node, and UpdatePanel then reads every entry
 * through that node, reporting progress in the status label. FillList rebuilds the grid from that
 * cached array, filtered by the three area check boxes. Each row keeps its object in Tag so that
 * UpdateRow, CurrentObject and the editor can find it. The Set and Default buttons act on the
 * current row's object and then refresh that row and the value box.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI
{
	/// <summary>
	/// The object dictionary tab of the master and node dialogs: every entry of the node with its
	/// value, filtered by area and searchable; editable values can be set within their limits or
	/// reset to the default. Edits go to the node at once, so ConfirmChange has nothing to apply.
	/// </summary>
	public class ObjectListPanel : System.Windows.Forms.UserControl, INodeConfigPanel
	{
		/// <summary>
		/// Positions of the cells that UpdateRow rewrites after a change; they must match the order
		/// in which InitializeComponent adds the columns.
		/// </summary>
		private const int COL_VALUE = 4;
		private const int COL_CONFIGURED = 6;

		/// <summary>
		/// Set by Initialize; UpdatePanel dereferences it, so Initialize has to run first.
		/// </summary>
		private NodeWrapper m_Owner = null;
		/// <summary>
		/// Starts empty, so a FillList before the first UpdatePanel yields an empty grid.
		/// </summary>
		private CANObjectWrapper[] m_Objects = new CANObjectWrapper[0];

		private System.Windows.Forms.CheckBox m_Comm;
		private System.Windows.Forms.CheckBox m_Manu;
		private System.Windows.Forms.CheckBox m_Pro;
		private System.Windows.Forms.TextBox m_SearchText;
		private System.Windows.Forms.Button m_Search;
		private System.Windows.Forms.DataGridView m_List;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColIndex;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColType;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColAccess;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColMappable;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_ColConfigured;
		private System.Windows.Forms.Label m_ValueLabel;
		private System.Windows.Forms.TextBox m_Value;
		private System.Windows.Forms.Button m_Set;
		private System.Windows.Forms.Button m_Default;
		private System.Windows.Forms.Label m_Status;

		public ObjectListPanel()
		{
			InitializeComponent();
			m_Comm.Text = StringTbl.OBJLIST_COMM;
			m_Manu.Text = StringTbl.OBJLIST_MANU;
			m_Pro.Text = StringTbl.OBJLIST_PRO;
		}

		#region INodeConfigPanel
		public void Initialize(NodeWrapper pOwner)
		{
			m_Owner = pOwner;
		}

		/// <summary>
		/// Reads the node's entries again, since the other tabs change values and mappings.
		/// </summary>
		public void UpdatePanel()
		{
			// The handler is attached only for the duration of the read; the finally detaches it
			// and clears the status even if the read throws, so later progress events no longer
			// touch this panel.
			m_Owner.p_ComObj.GetObjectListProgress += new EventHandler<ProgressEventArgs>(OnProgress);
			try
			{
				m_Objects = CANObjectWrapper.Create_CANObjects(m_Owner, AttributeKind.eAttributeKindAll, ObjectKind.eObjectKindAll);
			}
			finally
			{
				m_Owner.p_ComObj.GetObjectListProgress -= new EventHandler<ProgressEventArgs>(OnProgress);
				m_Status.Text = String.Empty;
			}
			// Reached only when the read succeeded; on an exception the previous array and rows
			// stay as they were.
			FillList();
		}

		public bool ConfirmChange()
		{
			return true;
		}
		#endregion

		private void OnProgress(object sender, ProgressEventArgs e)
		{
			// Refresh repaints the label at once, so each percentage shows while UpdatePanel is
			// still inside the read.
			m_Status.Text = String.Format(StringTbl.OBJLIST_PROGRESS, (int)e.Progress);
			m_Status.Refresh();
		}

		/// <summary>
		/// communication area up to 0x1FFF, manufacturer area 0x2000-0x5FFF, profile area above
		/// </summary>
		private bool IsShown(CANObjectWrapper pObj)
		{
			// Example: 0x1018 is below 0x2000, so it follows the communication box; 0x2100 follows
			// the manufacturer box; 0x6000 and higher follow the profile box.
			int index = (int)pObj.p_OBJEDS.dwMainIndex;
			if (index < 0x2000)
				return m_Comm.Checked;
			if (index < 0x6000)
				return m_Manu.Checked;
			return m_Pro.Checked;
		}

		private void FillList()
		{
			// Rebuilds from the cached array without reading the node again, so toggling an area
			// box only re-filters.
			m_List.Rows.Clear();
			foreach (CANObjectWrapper obj in m_Objects)
			{
				if (!obj.IsValid || !IsShown(obj))
					continue;
				DataGridViewRow row = new DataGridViewRow();
				row.CreateCells(m_List);
				row.Cells[0].Value = obj.p_ObjIndexTwoDigitsSubIdx;
				row.Cells[1].Value = obj.p_OBJEDS.bstrParameterName;
				row.Cells[2].Value = obj.p_DataTypeName;
				row.Cells[3].Value = obj.p_AccTypeName;
				row.Cells[5].Value = obj.IsMappable() ? StringTbl.OBJLIST_MAP : StringTbl.OBJLIST_NMAP;
				// Tag links the row to its object; UpdateRow and CurrentObject cast it back.
				row.Tag = obj;
				UpdateRow(row);
				m_List.Rows.Add(row);
			}
			// Clearing the rows moves the current row, so the value box and buttons are
			// resynchronised.
			UpdateEditor();
		}

		private void UpdateRow(DataGridViewRow pRow)
		{
			CANObjectWrapper obj = (CANObjectWrapper)pRow.Tag;
			// Reads the object's value again, so after Set or Default the cell shows what the
			// object now holds, even when the write failed.
			pRow.Cells[COL_VALUE].Value = obj.p_ObjValue;
			pRow.Cells[COL_CONFIGURED].Value = obj.IsConfigured ? StringTbl.OBJLIST_YES : StringTbl.OBJLIST_NO;
		}

		private CANObjectWrapper CurrentObject
		{
			// Null when no row is current, for example when every area box is unchecked.
			get { return m_List.CurrentRow == null ? null : m_List.CurrentRow.Tag as CANObjectWrapper; }
		}

		/// <summary>
		/// The value box follows the current row; only editable entries can be set or reset.
		/// </summary>
		private void UpdateEditor()
		{
			CANObjectWrapper obj = CurrentObject;
			bool editable = obj != null && obj.p_IsEdittable;
			// Takes the text from the grid cell, so the box matches what the row shows.
			m_Value.Text = obj == null ? String.Empty : (string)m_List.CurrentRow.Cells[COL_VALUE].Value;
			m_Value.Enabled = editable;
			m_Set.Enabled = editable;
			m_Default.Enabled = editable;
		}

		private void m_List_CurrentCellChanged(object sender, EventArgs e)
		{
			UpdateEditor();
		}

		private void m_Area_CheckedChanged(object sender, EventArgs e)
		{
			FillList();
		}

		private void m_Set_Click(object sender, EventArgs e)
		{
			CANObjectWrapper obj = CurrentObject;
			if (obj == null)
				return;
			if (!obj.p_IsEdittable)
			{
				MessageBox.Show(this, StringTbl.OBJLIST_ERR_RO, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string value = m_Value.Text.Trim();
			Constraint limits = obj.GetConstraint();
			bool accepted;
			try
			{
				// A null constraint accepts any text; an exception from IsAcceptable is treated as
				// text that cannot be parsed.
				accepted = limits == null || limits.IsAcceptable(value);
			}
			catch (Exception)
			{
				MessageBox.Show(this, StringTbl.OBJLIST_ERR_FORMAT, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!accepted)
			{
				Utility.ShowRangeError(String.Empty, limits.MinValue, limits.MaxValue);
				return;
			}
			// Communication objects are usually set by the other tabs; changing them here asks first.
			if (obj.p_OBJEDS.dwMainIndex >= 0x1000 && obj.p_OBJEDS.dwMainIndex < 0x2000 &&
				DialogResult.No == MessageBox.Show(this, StringTbl.MSG_COMM_OBJ_EDIT_WARNING, StringTbl.MSG_BOX_CAP_QUERY,
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				return;
			try
			{
				obj.p_ObjValue = value;
			}
			catch (COMException ce)
			{
				MessageBox.Show(this, ErrorTranslator.Translate(ce), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (ApplicationException ae)
			{
				// the SYNC period (0x1006) is refused with a message for the user
				MessageBox.Show(this, ae.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Runs after a failed write too, so the row shows the stored value again.
			UpdateRow(m_List.CurrentRow);
			UpdateEditor();
		}

		private void m_Default_Click(object sender, EventArgs e)
		{
			CANObjectWrapper obj = CurrentObject;
			if (obj == null)
				return;
			try
			{
				// Only COMException is caught here; the button is enabled only for editable
				// entries, and no check is repeated here.
				obj.SetDefault();
			}
			catch (COMException ce)
			{
				MessageBox.Show(this, ErrorTranslator.Translate(ce), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			UpdateRow(m_List.CurrentRow);
			UpdateEditor();
		}

		/// <summary>
		/// Finds the next row after the current one whose index or name holds the search text,
		/// going round to the top.
		/// </summary>
		private void m_Search_Click(object sender, EventArgs e)
		{
			string text = m_SearchText.Text.Trim();
			int count = m_List.Rows.Count;
			// With no current row, start is -1, so the search begins at row 0. Example: 5 rows,
			// current index 3, checks 4, 0, 1, 2, then 3 last.
			int start = m_List.CurrentRow == null ? -1 : m_List.CurrentRow.Index;
			// Empty search text or an empty grid skips the loop, so the modulo never divides by
			// zero and the no-hit message follows.
			for (int i = 1; text.Length > 0 && i <= count; i++)
			{
				DataGridViewRow row = m_List.Rows[(start + i) % count];
				if (((string)row.Cells[0].Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ||
					((string)row.Cells[1].Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					// Setting CurrentCell raises CurrentCellChanged, which updates the editor.
					m_List.CurrentCell = row.Cells[0];
					row.Selected = true;
					return;
				}
			}
			MessageBox.Show(this, StringTbl.OBJLST_NO_HIT, StringTbl.MSG_BOX_CAP_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#region Component Designer generated code
		/// <summary>
		/// Each check box is set to checked before its handler is attached, so construction does
		/// not trigger FillList.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectListPanel));
			this.m_Comm = new System.Windows.Forms.CheckBox();
			this.m_Manu = new System.Windows.Forms.CheckBox();
			this.m_Pro = new System.Windows.Forms.CheckBox();
			this.m_SearchText = new System.Windows.Forms.TextBox();
			this.m_Search = new System.Windows.Forms.Button();
			this.m_List = new System.Windows.Forms.DataGridView();
			this.m_ColIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColMappable = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColConfigured = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ValueLabel = new System.Windows.Forms.Label();
			this.m_Value = new System.Windows.Forms.TextBox();
			this.m_Set = new System.Windows.Forms.Button();
			this.m_Default = new System.Windows.Forms.Button();
			this.m_Status = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_List)).BeginInit();
			this.SuspendLayout();
			// 
			// m_Comm, m_Manu, m_Pro
			// 
			resources.ApplyResources(this.m_Comm, "m_Comm");
			this.m_Comm.Checked = true;
			this.m_Comm.Name = "m_Comm";
			this.m_Comm.CheckedChanged += new System.EventHandler(this.m_Area_CheckedChanged);
			resources.ApplyResources(this.m_Manu, "m_Manu");
			this.m_Manu.Checked = true;
			this.m_Manu.Name = "m_Manu";
			this.m_Manu.CheckedChanged += new System.EventHandler(this.m_Area_CheckedChanged);
			resources.ApplyResources(this.m_Pro, "m_Pro");
			this.m_Pro.Checked = true;
			this.m_Pro.Name = "m_Pro";
			this.m_Pro.CheckedChanged += new System.EventHandler(this.m_Area_CheckedChanged);
			// 
			// m_SearchText, m_Search
			// 
			resources.ApplyResources(this.m_SearchText, "m_SearchText");
			this.m_SearchText.Name = "m_SearchText";
			resources.ApplyResources(this.m_Search, "m_Search");
			this.m_Search.Name = "m_Search";
			this.m_Search.Click += new System.EventHandler(this.m_Search_Click);
			// 
			// m_List
			// 
			this.m_List.AllowUserToAddRows = false;
			this.m_List.AllowUserToDeleteRows = false;
			this.m_List.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.m_ColIndex,
			this.m_ColName,
			this.m_ColType,
			this.m_ColAccess,
			this.m_ColValue,
			this.m_ColMappable,
			this.m_ColConfigured});
			this.m_List.MultiSelect = false;
			this.m_List.ReadOnly = true;
			this.m_List.RowHeadersVisible = false;
			this.m_List.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			resources.ApplyResources(this.m_List, "m_List");
			this.m_List.Name = "m_List";
			this.m_List.CurrentCellChanged += new System.EventHandler(this.m_List_CurrentCellChanged);
			resources.ApplyResources(this.m_ColIndex, "m_ColIndex");
			this.m_ColIndex.Name = "m_ColIndex";
			resources.ApplyResources(this.m_ColName, "m_ColName");
			this.m_ColName.Name = "m_ColName";
			resources.ApplyResources(this.m_ColType, "m_ColType");
			this.m_ColType.Name = "m_ColType";
			resources.ApplyResources(this.m_ColAccess, "m_ColAccess");
			this.m_ColAccess.Name = "m_ColAccess";
			resources.ApplyResources(this.m_ColValue, "m_ColValue");
			this.m_ColValue.Name = "m_ColValue";
			resources.ApplyResources(this.m_ColMappable, "m_ColMappable");
			this.m_ColMappable.Name = "m_ColMappable";
			resources.ApplyResources(this.m_ColConfigured, "m_ColConfigured");
			this.m_ColConfigured.Name = "m_ColConfigured";
			// 
			// m_ValueLabel, m_Value, m_Set, m_Default, m_Status
			// 
			resources.ApplyResources(this.m_ValueLabel, "m_ValueLabel");
			this.m_ValueLabel.Name = "m_ValueLabel";
			resources.ApplyResources(this.m_Value, "m_Value");
			this.m_Value.Name = "m_Value";
			resources.ApplyResources(this.m_Set, "m_Set");
			this.m_Set.Name = "m_Set";
			this.m_Set.Click += new System.EventHandler(this.m_Set_Click);
			resources.ApplyResources(this.m_Default, "m_Default");
			this.m_Default.Name = "m_Default";
			this.m_Default.Click += new System.EventHandler(this.m_Default_Click);
			resources.ApplyResources(this.m_Status, "m_Status");
			this.m_Status.Name = "m_Status";
			// 
			// ObjectListPanel
			// 
			this.Controls.Add(this.m_Comm);
			this.Controls.Add(this.m_Manu);
			this.Controls.Add(this.m_Pro);
			this.Controls.Add(this.m_SearchText);
			this.Controls.Add(this.m_Search);
			this.Controls.Add(this.m_List);
			this.Controls.Add(this.m_ValueLabel);
			this.Controls.Add(this.m_Value);
			this.Controls.Add(this.m_Set);
			this.Controls.Add(this.m_Default);
			this.Controls.Add(this.m_Status);
			this.Name = "ObjectListPanel";
			resources.ApplyResources(this, "$this");
			// fills its tab page in both dialogs
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			((System.ComponentModel.ISupportInitialize)(this.m_List)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
