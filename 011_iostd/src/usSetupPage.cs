using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BradeVel.IODriver.Library;

namespace iostd {
	/// <summary>
	/// ドライバ設定画面: the use of the 2-signal counters (Driver.nChannel), the four channel
	/// pages and the details of the standard inputs and outputs. It sits on the host's tab and
	/// writes each change into the project through the manager.
	/// </summary>
	public class usSetupPage : System.Windows.Forms.UserControl {
		// Driver.nChannel of the items of cmbChannel
		private static readonly int[] CHANNEL_CHOICE = { IodManager.CH_NONE, IodManager.CH_ONE, IodManager.CH_BOTH };
		// channel colours: the channels a 2-signal counter joins share the colour of the first
		private static readonly Color[] CH_COLOR = { Color.LightYellow, Color.Honeydew, Color.AliceBlue, Color.MistyRose };

		private IodManager m_manager;
		private usChannelPage[] m_pages;
		private bool m_init;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lbChannel;
		private System.Windows.Forms.ComboBox cmbChannel;
		private usChannelPage chPage1;
		private usChannelPage chPage2;
		private usChannelPage chPage3;
		private usChannelPage chPage4;
		private System.Windows.Forms.Label lbDetailTitle;
		private System.Windows.Forms.Label lbDetails;

		public usSetupPage(Control parent, IodManager mgr) {
			m_init = true;
			m_manager = mgr;
			InitializeComponent();
			this.Size = parent.ClientSize;

			m_pages = new usChannelPage[] { chPage1, chPage2, chPage3, chPage4 };
			for (int i = 0; i < m_pages.Length; i++) {
				m_pages[i].channel = i + 1;
				m_pages[i].CHColor = CH_COLOR[i];
				m_pages[i].LoadPage(this, mgr);
			}
			DispData();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usSetupPage));
			this.lbChannel = new System.Windows.Forms.Label();
			this.cmbChannel = new System.Windows.Forms.ComboBox();
			this.chPage1 = new iostd.usChannelPage();
			this.chPage2 = new iostd.usChannelPage();
			this.chPage3 = new iostd.usChannelPage();
			this.chPage4 = new iostd.usChannelPage();
			this.lbDetailTitle = new System.Windows.Forms.Label();
			this.lbDetails = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbChannel
			// 
			resources.ApplyResources(this.lbChannel, "lbChannel");
			this.lbChannel.Name = "lbChannel";
			// 
			// cmbChannel
			// 
			resources.ApplyResources(this.cmbChannel, "cmbChannel");
			this.cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChannel.Items.AddRange(new object[] {
				resources.GetString("cmbChannel.Items"),
				resources.GetString("cmbChannel.Items1"),
				resources.GetString("cmbChannel.Items2")});
			this.cmbChannel.Name = "cmbChannel";
			this.cmbChannel.SelectedIndexChanged += new System.EventHandler(this.cmbChannel_SelectedIndexChanged);
			// 
			// chPage1 .. chPage4
			// 
			resources.ApplyResources(this.chPage1, "chPage1");
			this.chPage1.Name = "chPage1";
			resources.ApplyResources(this.chPage2, "chPage2");
			this.chPage2.Name = "chPage2";
			resources.ApplyResources(this.chPage3, "chPage3");
			this.chPage3.Name = "chPage3";
			resources.ApplyResources(this.chPage4, "chPage4");
			this.chPage4.Name = "chPage4";
			// 
			// lbDetailTitle
			// 
			resources.ApplyResources(this.lbDetailTitle, "lbDetailTitle");
			this.lbDetailTitle.Name = "lbDetailTitle";
			// 
			// lbDetails
			// 
			resources.ApplyResources(this.lbDetails, "lbDetails");
			this.lbDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbDetails.Name = "lbDetails";
			// 
			// usSetupPage
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lbChannel);
			this.Controls.Add(this.cmbChannel);
			this.Controls.Add(this.chPage1);
			this.Controls.Add(this.chPage2);
			this.Controls.Add(this.chPage3);
			this.Controls.Add(this.chPage4);
			this.Controls.Add(this.lbDetailTitle);
			this.Controls.Add(this.lbDetails);
			this.Name = "usSetupPage";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>shows the driver as the project holds it now (m_manager.m_rootNode)</summary>
		public void DispData() {
			m_init = true;
			Driver drv = m_manager.m_rootNode.Data as Driver;
			cmbChannel.SelectedIndex = drv.CHidx;
			for (int i = 0; i < m_pages.Length; i++) {
				// a channel with a single pattern (the B signal of a 2-signal counter) has no choice of pattern
				m_pages[i].bShowPattern = m_manager.DispDat[drv.CHidx][i].ptrs.Length > 1;
				m_pages[i].RefreshPage();
			}
			lbDetails.Text = drv.GetDetails(m_manager.m_rootNode.Children[0].Data as Module,
											m_manager.m_rootNode.Children[1].Data as Module, m_manager.m_nBaseBoardID);
			Replace2SigCntName();
			m_init = false;
		}

		/// <summary>
		/// The two inputs of a 2-signal counter are named after the way its module counts
		/// (Module.nHSC_Phase): A/B phase, count pulse and direction, or up and down pulses.
		/// </summary>
		public void Replace2SigCntName() {
			Driver drv = m_manager.m_rootNode.Data as Driver;
			for (int ch = IodManager.CH_1; ch <= IodManager.CH_3; ch += 2) {
				if (m_manager.DispDat[drv.CHidx][ch - 1].ptrs[0].subs[0].outs[0].att.in1 != IodManager.ID_CNT_SIG_A) {
					continue;
				}
				Module mdl = null;
				foreach (IOTreeNode node in m_manager.m_rootNode.Children) {
					Module md = node.Data as Module;
					if (md.nChannelNo == ch && md.nTansiAtt == (uint)EdriverAttr.EID.RAWCOUNTER) {
						mdl = md;
					}
				}
				if (mdl == null) {
					continue;
				}
				string sigA = IodManager.DEF_CNT_SIG_A, sigB = IodManager.DEF_CNT_SIG_B;
				if (mdl.nHSC_Phase == 1) {
					sigA = IodManager.DEF_CNT_SIG_A_CNT;
					sigB = IodManager.DEF_CNT_SIG_B_DIR;
				} else if (mdl.nHSC_Phase == 2) {
					sigA = IodManager.DEF_CNT_SIG_A_UP;
					sigB = IodManager.DEF_CNT_SIG_B_DOWN;
				}
				m_pages[ch - 1].Controls.Find("lbInput1", true)[0].Text = m_manager.m_rm.GetString(sigA);
				m_pages[ch].Controls.Find("lbInput1", true)[0].Text = m_manager.m_rm.GetString(sigB);
			}
		}

		private void cmbChannel_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (m_init) return;
			Driver drv = m_manager.m_rootNode.Data as Driver;
			int nChannel = CHANNEL_CHOICE[cmbChannel.SelectedIndex];
			if (nChannel == drv.nChannel) return;

			int oldIdx = drv.CHidx;
			drv.nChannel = nChannel;
			// a channel whose function table changes starts again from the first function of its new table
			int[] func = { drv.nGpFunc1, drv.nGpFunc2, drv.nGpFunc3, drv.nGpFunc4 };
			for (int i = 0; i < func.Length; i++) {
				if (m_manager.DispDat[oldIdx][i].ptrs[0].name != m_manager.DispDat[drv.CHidx][i].ptrs[0].name) {
					func[i] = m_manager.DispDat[drv.CHidx][i].Idx2FuncNo(0, 0, 0);
				}
			}
			drv.nGpFunc1 = func[0];
			drv.nGpFunc2 = func[1];
			drv.nGpFunc3 = func[2];
			drv.nGpFunc4 = func[3];

			m_manager.NeedToUpdateNode(drv.ID, drv.Level, m_manager.m_rootNode.ChainOfData, drv as IONodeData, true, false);
			m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
			DispData();
		}
	}
}
