/*
 * A panel for editing one node's identity-check flags, device type and restore setting. Initialize
 * binds the node and fills the restore combo, and it must run before UpdateData or Confirm because
 * both use m_CurrentNode. UpdateData copies the node's values into the controls. Control events
 * call Confirm, which writes the identity and restore values back to the node. The m_Updating flag
 * stops Confirm from writing during UpdateData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.CoBrickNode;
using System.ComponentModel;
using System.Drawing;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	public class NodeSettingPanel : UserControl, ISettingPanel
	{
		#region members
		private NodeWrapper m_CurrentNode;
		private System.Windows.Forms.CheckBox m_RevNum;
		private System.Windows.Forms.CheckBox m_ProdCode;
		private System.Windows.Forms.CheckBox m_VendorID;
		private System.Windows.Forms.NumericUpDown m_DevTypeVal;
		private System.Windows.Forms.CheckBox m_DevType;
		private System.Windows.Forms.Label m_DevTypeLow;
		/// <summary>
		/// The low 16 bits of the device type. They are only shown in m_DevTypeLow and are joined
		/// again with the editable high word in ConfirmIdentity.
		/// </summary>
		private UInt32 m_DevTypeLowValue;
		/// <summary>
		/// The indices of this array are used as-is for m_CheckIdentity and m_HasIdentity. The code
		/// also expects the Identities.DevType index to reach m_DevType.
		/// </summary>
		private System.Windows.Forms.CheckBox[] m_CheckBoxesOfIDs;
		private System.Windows.Forms.ComboBox m_Restore;
		/// <summary>
		/// The localized restore-mode names, taken from the combo's resource items before
		/// Initialize clears the combo.
		/// </summary>
		private string[] m_RestoreModeNames;
		private bool m_Updating;
		#endregion

		#region properties
		public TreeNode p_TreeNode
		{
			set {}
		}

		public bool p_Active
		{
			set
			{
				Visible	= Enabled = value;
			}
		}
		#endregion

		#region constructor
		public NodeSettingPanel()
		{
			InitializeComponent();
			EventHandler OnValueChanged	= new EventHandler(Confirm);

			m_DevType.CheckedChanged += OnValueChanged;
			m_ProdCode.CheckedChanged += OnValueChanged;
			m_RevNum.CheckedChanged += OnValueChanged;
			m_VendorID.CheckedChanged += OnValueChanged;
			// Validated is used instead of a value event, so the device type is written only when
			// focus leaves the field.
			m_DevTypeVal.Validated += OnValueChanged;
			m_Restore.SelectedValueChanged += OnValueChanged;
			
			// The copy is made here, in the constructor, because Initialize later replaces these
			// items with RestoreItem objects.
			m_RestoreModeNames = new string[m_Restore.Items.Count];
			m_Restore.Items.CopyTo(m_RestoreModeNames, 0);

			m_CheckBoxesOfIDs = new CheckBox[4] { m_DevType, m_VendorID, m_ProdCode, m_RevNum };
		}
		
		#endregion

		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.Label label2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeSettingPanel));
			this.m_DevTypeLow = new System.Windows.Forms.Label();
			this.m_RevNum = new System.Windows.Forms.CheckBox();
			this.m_ProdCode = new System.Windows.Forms.CheckBox();
			this.m_VendorID = new System.Windows.Forms.CheckBox();
			this.m_DevTypeVal = new System.Windows.Forms.NumericUpDown();
			this.m_DevType = new System.Windows.Forms.CheckBox();
			this.m_Restore = new System.Windows.Forms.ComboBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_DevTypeVal)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(this.m_DevTypeLow);
			groupBox2.Controls.Add(this.m_RevNum);
			groupBox2.Controls.Add(this.m_ProdCode);
			groupBox2.Controls.Add(this.m_VendorID);
			groupBox2.Controls.Add(this.m_DevTypeVal);
			groupBox2.Controls.Add(this.m_DevType);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			label2.Name = "label2";
			// 
			// m_DevTypeLow
			// 
			this.m_DevTypeLow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.m_DevTypeLow, "m_DevTypeLow");
			this.m_DevTypeLow.Name = "m_DevTypeLow";
			// 
			// m_RevNum
			// 
			resources.ApplyResources(this.m_RevNum, "m_RevNum");
			this.m_RevNum.Name = "m_RevNum";
			this.m_RevNum.UseVisualStyleBackColor = true;
			// 
			// m_ProdCode
			// 
			resources.ApplyResources(this.m_ProdCode, "m_ProdCode");
			this.m_ProdCode.Name = "m_ProdCode";
			this.m_ProdCode.UseVisualStyleBackColor = true;
			// 
			// m_VendorID
			// 
			resources.ApplyResources(this.m_VendorID, "m_VendorID");
			this.m_VendorID.Name = "m_VendorID";
			this.m_VendorID.UseVisualStyleBackColor = true;
			// 
			// m_DevTypeVal
			// 
			this.m_DevTypeVal.Hexadecimal = true;
			resources.ApplyResources(this.m_DevTypeVal, "m_DevTypeVal");
			this.m_DevTypeVal.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.m_DevTypeVal.Name = "m_DevTypeVal";
			// 
			// m_DevType
			// 
			resources.ApplyResources(this.m_DevType, "m_DevType");
			this.m_DevType.Name = "m_DevType";
			this.m_DevType.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// m_Restore
			// 
			this.m_Restore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_Restore.DropDownWidth = 106;
			this.m_Restore.FormattingEnabled = true;
			this.m_Restore.Items.AddRange(new object[] {
            resources.GetString("m_Restore.Items"),
            resources.GetString("m_Restore.Items1"),
            resources.GetString("m_Restore.Items2"),
            resources.GetString("m_Restore.Items3"),
            resources.GetString("m_Restore.Items4")});
			resources.ApplyResources(this.m_Restore, "m_Restore");
			this.m_Restore.Name = "m_Restore";
			// 
			// NodeSettingPanel
			// 
			this.Controls.Add(label1);
			this.Controls.Add(this.m_Restore);
			this.Controls.Add(groupBox2);
			this.Name = "NodeSettingPanel";
			resources.ApplyResources(this, "$this");
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_DevTypeVal)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#region private operation

		public void Initialize(NodeWrapper pNode)
		{
			m_CurrentNode = pNode;

			UInt32 numRestoreOptions = pNode.p_NodeSetting.p_RestoreBehavior.p_NumRestoreOptions;

			// With no restore options, the combo is disabled but still gets the default entry
			// below.
			if(numRestoreOptions == 0)
				m_Restore.Enabled = false;

			// fill combo box
			m_Restore.Items.Clear();
			// The first entry stands for restore index 0 and uses the first localized name.
			m_Restore.Items.Add(new RestoreItem(m_RestoreModeNames));
			foreach(RestoreBehavior.SubIndex SubIndexStr in pNode.p_NodeSetting.p_RestoreBehavior.p_SubIndices)
			{	
				RestoreItem Item = new RestoreItem(m_RestoreModeNames, SubIndexStr);

				m_Restore.Items.Add(Item);
				// The drop-down width grows to fit the widest item text and never shrinks below
				// its current width.
				m_Restore.DropDownWidth = Math.Max(TextRenderer.MeasureText(Item.ToString(), this.Font).Width, m_Restore.DropDownWidth);
			}
		}

		public void Confirm(object sender, EventArgs e)
		{
			if(m_Updating)
				return;

			ConfirmIdentity();
			ConfirmRestoreOption();
		}

		private void ConfirmIdentity()
		{
			// The high word comes from the hex up-down, which is capped at 65535. For example,
			// 0x0191 in the box and a low value of 0x0401 give 0x01910401.
			m_CurrentNode.p_NodeSetting.p_Identity.m_CurrentIdentity[(int)Identities.DevType] = ((uint)m_DevTypeVal.Value << 16) | m_DevTypeLowValue;

			for(int i=0; i<4; i++)
				m_CurrentNode.p_NodeSetting.p_Identity.m_CheckIdentity[i] = m_CheckBoxesOfIDs[i].Checked;
			
			// The device-type edit fields are editable only while the device-type check is on.
			m_DevTypeLow.Enabled = m_CheckBoxesOfIDs[(int)Identities.DevType].Checked;
			m_DevTypeVal.Enabled = m_CheckBoxesOfIDs[(int)Identities.DevType].Checked;
		}

		private void ConfirmRestoreOption()
		{
			// If nothing is selected, the node's restore setting is left unchanged.
			if(m_Restore.SelectedIndex < 0)
				return;

			RestoreItem Item = m_Restore.Items[m_Restore.SelectedIndex] as RestoreItem;
			m_CurrentNode.p_NodeSetting.p_RestoreBehavior.p_RestoreSetting = Item.m_IndexStr.m_Index;
		}

		private void UpdateDataIdentity()
		{
			// When the current identity is zero - It means that user didn't configure the node or used the default value..
			if(m_CurrentNode.p_NodeSetting.p_Identity.m_CurrentIdentity[(int)Identities.DevType] == 0)
			{
				// The 32-bit device type is split into a high word for the up-down and a low word
				// for the label. For example, 0x00020191 gives 0x2 and "191".
				m_DevTypeVal.Value = (ushort)((m_CurrentNode.p_NodeSetting.p_Identity.m_DefaultIdentity[(int)Identities.DevType]) >> 16);
				m_DevTypeLowValue = ((ushort)m_CurrentNode.p_NodeSetting.p_Identity.m_DefaultIdentity[(int)Identities.DevType]);
				m_DevTypeLow.Text = m_DevTypeLowValue.ToString("X");
			}
			else
			{
				m_DevTypeVal.Value = (ushort)((m_CurrentNode.p_NodeSetting.p_Identity.m_CurrentIdentity[(int)Identities.DevType]) >> 16);
				m_DevTypeLowValue = ((ushort)m_CurrentNode.p_NodeSetting.p_Identity.m_CurrentIdentity[(int)Identities.DevType]);
				m_DevTypeLow.Text = m_DevTypeLowValue.ToString("X");
			}

			for(int i=0; i<4; i++)
				m_CheckBoxesOfIDs[i].Checked = m_CurrentNode.p_NodeSetting.p_Identity.m_CheckIdentity[i];
			// A check box can be changed only when the node reports that identity entry.
			for(int i=0; i<4; i++)
				m_CheckBoxesOfIDs[i].Enabled = m_CurrentNode.p_NodeSetting.p_Identity.m_HasIdentity[i];
			// Enablilnes of Devicetype edit box
			m_DevTypeLow.Enabled = m_CheckBoxesOfIDs[(int)Identities.DevType].Checked;
			m_DevTypeVal.Enabled = m_CheckBoxesOfIDs[(int)Identities.DevType].Checked;
		}

		private void UpdateDataRestoreOption()
		{
			// If more than one item has the node's restore index, the last match stays selected.
			foreach(RestoreItem item in m_Restore.Items)
			{
				if(item.m_IndexStr.m_Index == m_CurrentNode.p_NodeSetting.p_RestoreBehavior.p_RestoreSetting)
				{
					m_Restore.SelectedIndex = m_Restore.Items.IndexOf(item);
				}
			}
		
			m_DevTypeVal.Enabled = m_CheckBoxesOfIDs[(int)Identities.DevType].Checked;
		}

		#endregion

		#region public operation
		/// <summary> Update Data </summary>
		public void UpdateData()
		{
			// Setting the check boxes and the combo here raises the events wired to Confirm. The
			// flag makes Confirm return, so values read back while only half loaded are not
			// written to the node.
			m_Updating = true;
			UpdateDataIdentity();
			UpdateDataRestoreOption();
			m_Updating = false;
		}
		#endregion

		/// <summary>
		/// A combo entry that pairs a restore sub-index with its display name.
		/// </summary>
		class RestoreItem
		{
			public string m_LocalizableName;
			public RestoreBehavior.SubIndex m_IndexStr;

			public RestoreItem(string[] pNames, RestoreBehavior.SubIndex pIndexStr)
			{
				m_IndexStr = pIndexStr;

				// Indices 0 to 3 pick their own name from the five resource names. Any higher
				// index gets the Unknown name, and ToString then adds the index and the sub-index
				// name, as in "name4 : subname".
				if(m_IndexStr.m_Index > 3)
					m_LocalizableName = pNames[(int)Misc.CANOpenConstants.RestoreMode.Unknown];
				else
					m_LocalizableName = pNames[pIndexStr.m_Index];
			}

			public RestoreItem(string[] pNames)
			{
				m_IndexStr.m_Index = 0;
				m_LocalizableName = pNames[0];
			}

			public override string ToString()
			{
				if(m_IndexStr.m_Index > 3)
					return string.Format("{0}{1} : {2}", m_LocalizableName, m_IndexStr.m_Index, m_IndexStr.m_Name);

				return string.Format("{0}", m_LocalizableName);
			}
		}
	}
}
