/*
 * Lets the user choose how a mapped PDO object is presented (bit, byte, word or dword) from a
 * drop-down whose choices are limited by the object's byte length in the EDS. Setting
 * p_CurrentNode fills the list, selects the current presentation and enables the panel according
 * to its PDO. When the user commits a selection, the new presentation is written to the object and
 * its tree node is rebuilt; if a variable is assigned, the user must confirm first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI
{
	public class MappedObjectSettingPanel : System.Windows.Forms.UserControl, ISettingPanel
	{
		#region Private, unserialized variables
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.ComboBox m_Presentation;
		private System.Windows.Forms.Label m_DataType;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private norlatia.CoBrickWrappers.CoBrickNode.MappedObjectWrapper m_Obj;
		private System.Windows.Forms.TreeNode m_ObjTreeNode;
		#endregion
		#region Public properties
		public System.Windows.Forms.Button p_CancelButton { set {m_CancelButton = value;} }
		public System.Windows.Forms.TreeNode p_TreeNode { set {m_ObjTreeNode = value;} }
		public bool p_Active { set {this.Visible = value;}}
		#endregion

		/// <summary>
		/// Order matters here: InitMenu needs m_Obj to size the list, and UpdateData needs the
		/// filled list to select from.
		/// </summary>
		public norlatia.CoBrickWrappers.CoBrickNode.MappedObjectWrapper p_CurrentNode
		{
			set
			{
				m_Obj = value;
				InitMenu();
				UpdateData();
				// A static mapping object inside a semi-static PDO is enabled only if both it and
				// its PDO are enabled; otherwise the PDO alone decides. The parent is expected to
				// be a PDOWrapper, because the result of the as-cast is used directly.
				if(m_Obj.p_Parent is CoBrickNode.SemiStaticPDOWrapper && 
				   m_Obj is CoBrickNode.StaticMappingObjectWrapper)
					this.Enabled = ((CoBrickNode.StaticMappingObjectWrapper)m_Obj).p_IsEnabled &
						(m_Obj.p_Parent as CoBrickNode.PDOWrapper).p_Enabled;
				else
					this.Enabled = (m_Obj.p_Parent as CoBrickNode.PDOWrapper).p_Enabled ;
			}
		}
		#region Private events
		public void ValueChanged(object sender, EventArgs e)
		{
			ObjectPresentationMenu selected = (ObjectPresentationMenu) m_Presentation.SelectedItem;
			// Answering No restores the combo to the object's current presentation and leaves the
			// object unchanged.
			if(m_Obj.p_IsVarAssigned && DialogResult.No == MessageBox.Show(this, 
				norlatia.Misc.StringTbl.MSG_REMOVE_TERMINAL_WITH_VAR + Environment.NewLine+
				norlatia.Misc.StringTbl.MSG_CONTINUE_CONFIRM, norlatia.Misc.StringTbl.MSG_BOX_CAP_QUERY, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				UpdateData();
				return;
			}
			m_Obj.p_Presentation = selected.m_Pres;
			m_Obj.InitTreeNode(m_ObjTreeNode);
		}
		#endregion

		#region Object Creation/Destruction
		public MappedObjectSettingPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			EventHandler pHandler = new EventHandler(ValueChanged);
			// SelectionChangeCommitted fires for user choices only, so the programmatic selection
			// in UpdateData does not re-enter ValueChanged.
			m_Presentation.SelectionChangeCommitted += pHandler;
		}

		public void InitMenu()
		{
			m_Presentation.Items.Clear();
			ObjectPresentationMenu[] pPresentation = new ObjectPresentationMenu[] {
				new ObjectPresentationMenu("Bit", CoBrickNode.ObjectPresentation.eBit), 
				new ObjectPresentationMenu("Byte", CoBrickNode.ObjectPresentation.eByte),
				new ObjectPresentationMenu("Word", CoBrickNode.ObjectPresentation.eWord),
				new ObjectPresentationMenu("Dword", CoBrickNode.ObjectPresentation.eDWord)};

			m_Presentation.Items.Add(pPresentation[0]);
			// Bit is always offered, and each wider form needs at least that many bytes; a length
			// of 2 yields Bit, Byte and Word.
			if(m_Obj.p_ByteLengthFromEDS >= 1)
				m_Presentation.Items.Add(pPresentation[1]);
			if(m_Obj.p_ByteLengthFromEDS >= 2)
				m_Presentation.Items.Add(pPresentation[2]);
			if(m_Obj.p_ByteLengthFromEDS >= 4)
				m_Presentation.Items.Add(pPresentation[3]);
		}

		public void UpdateData()
		{
			foreach(ObjectPresentationMenu pPres in m_Presentation.Items)
			{
				// If no entry matches, neither the selection nor the data type label changes.
				if(pPres.m_Pres == m_Obj.p_Presentation)
				{
					m_Presentation.SelectedItem = pPres;
					m_DataType.Text = m_Obj.p_CanObj.p_DataTypeName;
					return;
				}	
			}
		}
		#endregion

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
			System.Windows.Forms.Label label1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappedObjectSettingPanel));
			this.m_Presentation = new System.Windows.Forms.ComboBox();
			this.m_DataType = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// m_Presentation
			// 
			this.m_Presentation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_Presentation, "m_Presentation");
			this.m_Presentation.Name = "m_Presentation";
			// 
			// m_DataType
			// 
			this.m_DataType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.m_DataType, "m_DataType");
			this.m_DataType.Name = "m_DataType";
			// 
			// MappedObjectSettingPanel
			// 
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Controls.Add(this.m_DataType);
			this.Controls.Add(this.m_Presentation);
			this.Name = "MappedObjectSettingPanel";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Private classes
		public class ObjectPresentationMenu
		{
			public string m_Name;
			public norlatia.CoBrickWrappers.CoBrickNode.ObjectPresentation m_Pres;
			
			public ObjectPresentationMenu(string pName, CoBrickWrappers.CoBrickNode.ObjectPresentation ePres)
			{
				m_Pres = ePres;
				m_Name = pName;
			}
			/// <summary>
			/// The combo box displays each item by this name.
			/// </summary>
			override public string ToString()
			{
				return m_Name;
			}

		}
		#endregion
	}
}
