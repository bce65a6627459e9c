using System.Windows.Forms;
using norlatia.CoBrickWrappers.CoBrickNode;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.NodeSettingGUI 
{
	/// <summary>
	/// Summary description for InOutSettingPanel.
	/// </summary>
	public class InOutSettingPanel : System.Windows.Forms.UserControl,ISettingPanel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private NodeWrapper m_CurrentNode;

		public InOutSettingPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region ISettingPanel メンバ
		/// <summary>
		/// This panel shows fixed text only, so the tree node is ignored.
		/// </summary>
		public TreeNode p_TreeNode
		{
			set { }
		}

		public bool p_Active
		{
			// Shows and enables the panel together, so a hidden panel never takes input.
			set { this.Visible = this.Enabled = value; }
		}

		public NodeWrapper p_CurrentNode
		{
			set { m_CurrentNode = value; }
		}

		/// <summary>
		/// Nothing to refresh: the panel has no editable fields.
		/// </summary>
		public void UpdateData()
		{
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InOutSettingPanel));
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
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
			// InOutSettingPanel
			// 
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Name = "InOutSettingPanel";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
