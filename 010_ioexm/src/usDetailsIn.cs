/*
 * Shows and edits, for one module among the root node's children, whether each 16-point input and
 * output group is treated as bits or as a word. The constructor loads the radio buttons from the
 * module's nInType and nOutType and only then sets m_LoadEnd. After that, each newly checked
 * button writes all four choices back and has the manager update the module node. It then reloads
 * the whole I/O tree into m_RootNode and asks the setup page to redisplay. usDetailInOut inherits
 * this unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace ioexm
{
	/// <summary>
	/// Details of a digital module: bit or word for each 16-point group of its inputs and outputs
	/// (nInType / nOutType). A change rebuilds the module's terminals at once.
	/// </summary>
	public class usDetailsIn : System.Windows.Forms.UserControl
	{
		protected IodManager m_mgr;
		protected usSetup m_setup;
		/// <summary>
		/// Index of the module among m_mgr.m_RootNode.Children; it is looked up again on each
		/// change because the root node is replaced.
		/// </summary>
		protected int m_idx;
		private bool m_LoadEnd = false;

		private System.Windows.Forms.GroupBox gbIn;
		private System.Windows.Forms.RadioButton rbInBit;
		private System.Windows.Forms.RadioButton rbInWord;
		private System.Windows.Forms.GroupBox gbIn2;
		private System.Windows.Forms.RadioButton rbIn2Bit;
		private System.Windows.Forms.RadioButton rbIn2Word;
		private System.Windows.Forms.GroupBox gbOut;
		private System.Windows.Forms.RadioButton rbOutBit;
		private System.Windows.Forms.RadioButton rbOutWord;
		private System.Windows.Forms.GroupBox gbOut2;
		private System.Windows.Forms.RadioButton rbOut2Bit;
		private System.Windows.Forms.RadioButton rbOut2Word;

		public usDetailsIn(IodManager mgr, usSetup setup, int unitIdx)
		{
			InitializeComponent();

			m_mgr = mgr;
			m_setup = setup;
			m_idx = unitIdx;

			Module mod = m_mgr.m_RootNode.Children[m_idx].Data as Module;
			// 32-point units have a second group; the others one group per direction
			gbIn.Visible = mod.InPoints > 0;
			gbIn2.Visible = mod.InPoints > 16;
			gbOut.Visible = mod.OutPoints > 0;
			gbOut2.Visible = mod.OutPoints > 16;
			// Only IoVar_Pad shows as word; any other stored type shows as bit, so nInType[0] ==
			// IoVar_Pad checks rbInWord and clears rbInBit.
			rbInWord.Checked = mod.nInType[0] == eIoVarType.IoVar_Pad;
			rbInBit.Checked = !rbInWord.Checked;
			rbIn2Word.Checked = mod.nInType[1] == eIoVarType.IoVar_Pad;
			rbIn2Bit.Checked = !rbIn2Word.Checked;
			rbOutWord.Checked = mod.nOutType[0] == eIoVarType.IoVar_Pad;
			rbOutBit.Checked = !rbOutWord.Checked;
			rbOut2Word.Checked = mod.nOutType[1] == eIoVarType.IoVar_Pad;
			rbOut2Bit.Checked = !rbOut2Word.Checked;
			m_LoadEnd = true;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(usDetailsIn));
			this.gbIn = new System.Windows.Forms.GroupBox();
			this.rbInBit = new System.Windows.Forms.RadioButton();
			this.rbInWord = new System.Windows.Forms.RadioButton();
			this.gbIn2 = new System.Windows.Forms.GroupBox();
			this.rbIn2Bit = new System.Windows.Forms.RadioButton();
			this.rbIn2Word = new System.Windows.Forms.RadioButton();
			this.gbOut = new System.Windows.Forms.GroupBox();
			this.rbOutBit = new System.Windows.Forms.RadioButton();
			this.rbOutWord = new System.Windows.Forms.RadioButton();
			this.gbOut2 = new System.Windows.Forms.GroupBox();
			this.rbOut2Bit = new System.Windows.Forms.RadioButton();
			this.rbOut2Word = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			GroupBox[] groups = { gbIn, gbIn2, gbOut, gbOut2 };
			RadioButton[] bits = { rbInBit, rbIn2Bit, rbOutBit, rbOut2Bit };
			RadioButton[] words = { rbInWord, rbIn2Word, rbOutWord, rbOut2Word };
			for (int i = 0; i < groups.Length; i++)
			{
				resources.ApplyResources(bits[i], bits[i].Name = new string[] { "rbInBit", "rbIn2Bit", "rbOutBit", "rbOut2Bit" }[i]);
				resources.ApplyResources(words[i], words[i].Name = new string[] { "rbInWord", "rbIn2Word", "rbOutWord", "rbOut2Word" }[i]);
				bits[i].CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
				words[i].CheckedChanged += new System.EventHandler(this.rbType_CheckedChanged);
				groups[i].Controls.Add(bits[i]);
				groups[i].Controls.Add(words[i]);
				resources.ApplyResources(groups[i], groups[i].Name = new string[] { "gbIn", "gbIn2", "gbOut", "gbOut2" }[i]);
				this.Controls.Add(groups[i]);
			}
			resources.ApplyResources(this, "$this");
			this.Name = "usDetailsIn";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Writes the chosen bit/word types into the module and has the terminals rebuilt.
		/// </summary>
		private void rbType_CheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked in the constructor raises CheckedChanged, so m_LoadEnd blocks those
			// calls. A click fires the handler for both buttons of a pair; only the newly checked
			// one continues, giving one rebuild per click.
			if (!m_LoadEnd || !((RadioButton)sender).Checked)
			{
				return;
			}
			IOTreeNode node = m_mgr.m_RootNode.Children[m_idx];
			Module mod = node.Data as Module;
			Driver drv = m_mgr.m_RootNode.Data as Driver;
			// All four groups are written back, hidden ones included, so a stored type that was
			// neither Pad nor Bit comes back as Bit.
			mod.nInType[0] = rbInWord.Checked ? eIoVarType.IoVar_Pad : eIoVarType.IoVar_Bit;
			mod.nInType[1] = rbIn2Word.Checked ? eIoVarType.IoVar_Pad : eIoVarType.IoVar_Bit;
			mod.nOutType[0] = rbOutWord.Checked ? eIoVarType.IoVar_Pad : eIoVarType.IoVar_Bit;
			mod.nOutType[1] = rbOut2Word.Checked ? eIoVarType.IoVar_Pad : eIoVarType.IoVar_Bit;

			// the number of terminals follows the types, so the children are built again
			m_mgr.NeedToUpdateNode(drv.ID, mod.Level, node.ChainOfData, mod, true, false);
			// The update builds the tree again, so the root is fetched afresh before the setup
			// page redraws from it.
			m_mgr.m_RootNode = m_mgr.NeedToGetIOTree(drv.ID);
			m_setup.DispDitail();
		}
	}

	/// <summary>
	/// Details of a mixed digital module (inputs and outputs): the same page, showing both groups.
	/// </summary>
	public class usDetailInOut : usDetailsIn
	{
		public usDetailInOut(IodManager mgr, usSetup setup, int unitIdx) : base(mgr, setup, unitIdx)
		{
		}
	}
}
