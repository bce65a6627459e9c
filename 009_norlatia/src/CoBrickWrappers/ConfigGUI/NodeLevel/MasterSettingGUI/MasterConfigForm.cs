/*
 * Shows a dialog for editing a master node's settings, with three tab pages whose panels each
 * implement INodeConfigPanel. Initialize hands the node to every panel, fills the header, calls
 * SetDCF with the project's master on each node of the owning project, then refreshes the panel on
 * the selected tab. Switching tabs refreshes the newly shown panel, and the object list tab asks
 * for confirmation first. Closing with OK from the master settings tab runs that panel's
 * ConfirmChange, and the close can be vetoed.
 */
using System;
using System.Windows.Forms;
using norlatia.CoBrickWrappers.ConfigGUI.MainWindow;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;
using System.Runtime.InteropServices;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI
{
	public class MasterConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl m_PropPages;
		private System.Windows.Forms.TabPage m_ObjectConfig;
		private System.Windows.Forms.Button m_OK;
		private System.Windows.Forms.Button m_Cancel;
		private ObjectListPanel m_ObListPanel;
		private INodeConfigPanel[] m_Panels;
		private System.Windows.Forms.TabPage m_MasterConfig;
		private System.Windows.Forms.TabPage m_ErrorConfig;
		private MasterHBPanel m_MasterHB;
		private NodeInfoPanel m_HeaderPanel;
		private NMTSettingPanel m_MasterConfigPanel;
		private ProjectWrapper m_Project;
		private INodeConfigPanel m_PrevPanel;


		private System.ComponentModel.Container components = null;

		public MasterConfigForm()
		{
			InitializeComponent();
			// Built after InitializeComponent, since the panel fields are null until the designer
			// code creates them.
			m_Panels = new INodeConfigPanel[] {m_MasterConfigPanel, m_MasterHB, m_ObListPanel};

		}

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

		public void Initialize(NodeWrapper pOwner)
		{
			int iLoop;

			for (iLoop = 0; iLoop < m_Panels.Length; iLoop++)
			{
				m_Panels[iLoop].Initialize(pOwner);
			}

			m_HeaderPanel.p_Node = pOwner;

			m_Project = pOwner.p_Parent as ProjectWrapper;

			// Each tab page holds its panel as its first control, so the selected tab's panel is
			// found through Controls[0].
			INodeConfigPanel Props = m_PropPages.SelectedTab.Controls[0] as INodeConfigPanel;

			// Every node of the project gets SetDCF before the visible panel is refreshed.
			foreach (NodeWrapper tmp in m_Project.p_Children)
			{
				tmp.p_NodeSetting.SetDCF(m_Project.p_Master);
			}

			Props.UpdatePanel();
			m_PrevPanel = Props;

		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterConfigForm));
			this.m_HeaderPanel = new norlatia.CoBrickWrappers.ConfigGUI.MainWindow.NodeInfoPanel();
			this.m_PropPages = new System.Windows.Forms.TabControl();
			this.m_MasterConfig = new System.Windows.Forms.TabPage();
			this.m_MasterConfigPanel = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI.NMTSettingPanel();
			this.m_ErrorConfig = new System.Windows.Forms.TabPage();
			this.m_MasterHB = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI.MasterHBPanel();
			this.m_ObjectConfig = new System.Windows.Forms.TabPage();
			this.m_ObListPanel = new norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI.ObjectListPanel();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			this.m_PropPages.SuspendLayout();
			this.m_MasterConfig.SuspendLayout();
			this.m_ErrorConfig.SuspendLayout();
			this.m_ObjectConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.m_HeaderPanel);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// m_HeaderPanel
			// 
			resources.ApplyResources(this.m_HeaderPanel, "m_HeaderPanel");
			this.m_HeaderPanel.Name = "m_HeaderPanel";
			// 
			// m_PropPages
			// 
			resources.ApplyResources(this.m_PropPages, "m_PropPages");
			this.m_PropPages.Controls.Add(this.m_MasterConfig);
			this.m_PropPages.Controls.Add(this.m_ErrorConfig);
			this.m_PropPages.Controls.Add(this.m_ObjectConfig);
			this.m_PropPages.Name = "m_PropPages";
			this.m_PropPages.SelectedIndex = 0;
			this.m_PropPages.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.m_PropPages_Selecting);
			this.m_PropPages.Selected += new System.Windows.Forms.TabControlEventHandler(this.m_PropPages_Selected);
			// 
			// m_MasterConfig
			// 
			resources.ApplyResources(this.m_MasterConfig, "m_MasterConfig");
			this.m_MasterConfig.Controls.Add(this.m_MasterConfigPanel);
			this.m_MasterConfig.Name = "m_MasterConfig";
			this.m_MasterConfig.UseVisualStyleBackColor = true;
			// 
			// m_MasterConfigPanel
			// 
			resources.ApplyResources(this.m_MasterConfigPanel, "m_MasterConfigPanel");
			this.m_MasterConfigPanel.Name = "m_MasterConfigPanel";
			// 
			// m_ErrorConfig
			// 
			this.m_ErrorConfig.Controls.Add(this.m_MasterHB);
			resources.ApplyResources(this.m_ErrorConfig, "m_ErrorConfig");
			this.m_ErrorConfig.Name = "m_ErrorConfig";
			this.m_ErrorConfig.UseVisualStyleBackColor = true;
			// 
			// m_MasterHB
			// 
			resources.ApplyResources(this.m_MasterHB, "m_MasterHB");
			this.m_MasterHB.Name = "m_MasterHB";
			// 
			// m_ObjectConfig
			// 
			this.m_ObjectConfig.Controls.Add(this.m_ObListPanel);
			resources.ApplyResources(this.m_ObjectConfig, "m_ObjectConfig");
			this.m_ObjectConfig.Name = "m_ObjectConfig";
			this.m_ObjectConfig.UseVisualStyleBackColor = true;
			// 
			// m_ObListPanel
			// 
			resources.ApplyResources(this.m_ObListPanel, "m_ObListPanel");
			this.m_ObListPanel.Name = "m_ObListPanel";
			// 
			// m_OK
			// 
			resources.ApplyResources(this.m_OK, "m_OK");
			this.m_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OK.Name = "m_OK";
			// 
			// m_Cancel
			// 
			resources.ApplyResources(this.m_Cancel, "m_Cancel");
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_Cancel.Name = "m_Cancel";
			// 
			// MasterConfigForm
			// 
			this.AcceptButton = this.m_OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.m_Cancel;
			this.Controls.Add(this.m_Cancel);
			this.Controls.Add(this.m_OK);
			this.Controls.Add(this.m_PropPages);
			this.Controls.Add(groupBox1);
			this.Name = "MasterConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MasterNodeConfig_FormClosing);
			groupBox1.ResumeLayout(false);
			this.m_PropPages.ResumeLayout(false);
			this.m_MasterConfig.ResumeLayout(false);
			this.m_ErrorConfig.ResumeLayout(false);
			this.m_ObjectConfig.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_PropPages_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			INodeConfigPanel Props = e.TabPage.Controls[0] as INodeConfigPanel;
			m_PrevPanel = Props;

			// Every panel except the master settings one is refreshed when its tab is shown.
			if(e.TabPage.Controls[0] != m_MasterConfigPanel)
				Props.UpdatePanel();
		}

		private void m_PropPages_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			// Index 2 is the object list tab; answering No cancels the switch and the current tab
			// stays.
			if (e.TabPageIndex == 2)
			{
				if(DialogResult.No == MessageBox.Show(this,StringTbl.NODE_CFG_ADV_TAG,StringTbl.MSG_BOX_CAP_QUERY,
					MessageBoxButtons.YesNo,MessageBoxIcon.Question))
					e.Cancel = true;
			}
		}

		private void MasterNodeConfig_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only closes by the user or with no stated reason are checked; other close reasons
			// pass through.
			if(e.CloseReason == CloseReason.UserClosing | e.CloseReason == CloseReason.None)
			{
				if(DialogResult == DialogResult.OK)
				{
					Cursor Orig = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

					// Confirmation runs only when the master settings tab is showing; from any
					// other tab the OK close goes ahead.
					if (m_PropPages.SelectedTab.Controls[0] == m_MasterConfigPanel)
					{

						try
						{
							// A false result keeps the form open; an exception is shown in a
							// message box, and it also keeps the form open.
							e.Cancel = (m_MasterConfigPanel.ConfirmChange()== false);
						}
						catch (COMException ce)
						{
							Cursor.Current = Orig;
							MessageBox.Show(this, ErrorTranslator.Translate(ce), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
						}
						catch (Exception ex)
						{
							Cursor.Current = Orig;
							MessageBox.Show(this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
						}
					}
				}
			}
		}

	}
}
