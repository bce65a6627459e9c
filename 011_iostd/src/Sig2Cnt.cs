/*
 * Dialog that edits a 2-signal counter module: the constructor loads nHSC_Phase into one of three
 * radio buttons, the preload and both preset values into text boxes, and the two keep flags into
 * check boxes. OK writes everything back to the module only after all three numbers parse. The
 * caller's sampling flag only decides whether the sampling-output-keep box can be changed.
 */
using System;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>
	/// 2相カウンタ設定: the use of the two count signals (nHSC_Phase), count and sampling output
	/// keeping, and the preload and preset values of the 2-signal counter channel's module.
	/// </summary>
	public class Sig2Cnt : System.Windows.Forms.Form {
		private Module m_Module;
		private System.Windows.Forms.GroupBox gbPhase;
		private System.Windows.Forms.RadioButton rbPhase0;
		private System.Windows.Forms.RadioButton rbPhase1;
		private System.Windows.Forms.RadioButton rbPhase2;
		private System.Windows.Forms.CheckBox chkCountKeep;
		private System.Windows.Forms.CheckBox chkSamOutKeep;
		private System.Windows.Forms.Label lbPreload;
		private System.Windows.Forms.TextBox tbPreload;
		private System.Windows.Forms.Label lbOnPreSet;
		private System.Windows.Forms.TextBox tbOnPreSet;
		private System.Windows.Forms.Label lbOffPreSet;
		private System.Windows.Forms.TextBox tbOffPreSet;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public Sig2Cnt(Module mdl, bool sampling) {
			InitializeComponent();
			m_Module = mdl;
			RadioButton[] phase = { rbPhase0, rbPhase1, rbPhase2 };
			// A phase of 3 or more has no radio button and shows as phase 0, so saving then writes
			// 0.
			phase[mdl.nHSC_Phase < phase.Length ? mdl.nHSC_Phase : 0].Checked = true;
			tbPreload.Text = mdl.nHSC_Preload.ToString();
			tbOnPreSet.Text = mdl.nHSC_OnPreSet.ToString();
			tbOffPreSet.Text = mdl.nHSC_OffPreSet.ToString();
			chkCountKeep.Checked = mdl.nHSC_CountKeep != 0;
			// the sampling output is kept only where the channel samples
			chkSamOutKeep.Checked = mdl.nHSC_SamOutKeep != 0;
			// A disabled box still carries the module's value, and OK writes it back unchanged.
			chkSamOutKeep.Enabled = sampling;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sig2Cnt));
			this.gbPhase = new System.Windows.Forms.GroupBox();
			this.rbPhase0 = new System.Windows.Forms.RadioButton();
			this.rbPhase1 = new System.Windows.Forms.RadioButton();
			this.rbPhase2 = new System.Windows.Forms.RadioButton();
			this.chkCountKeep = new System.Windows.Forms.CheckBox();
			this.chkSamOutKeep = new System.Windows.Forms.CheckBox();
			this.lbPreload = new System.Windows.Forms.Label();
			this.tbPreload = new System.Windows.Forms.TextBox();
			this.lbOnPreSet = new System.Windows.Forms.Label();
			this.tbOnPreSet = new System.Windows.Forms.TextBox();
			this.lbOffPreSet = new System.Windows.Forms.Label();
			this.tbOffPreSet = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// gbPhase
			// 
			resources.ApplyResources(this.gbPhase, "gbPhase");
			this.gbPhase.Name = "gbPhase";
			this.gbPhase.Controls.Add(this.rbPhase0);
			this.gbPhase.Controls.Add(this.rbPhase1);
			this.gbPhase.Controls.Add(this.rbPhase2);
			// 
			// rbPhase0
			// 
			resources.ApplyResources(this.rbPhase0, "rbPhase0");
			this.rbPhase0.Name = "rbPhase0";
			// 
			// rbPhase1
			// 
			resources.ApplyResources(this.rbPhase1, "rbPhase1");
			this.rbPhase1.Name = "rbPhase1";
			// 
			// rbPhase2
			// 
			resources.ApplyResources(this.rbPhase2, "rbPhase2");
			this.rbPhase2.Name = "rbPhase2";
			// 
			// chkCountKeep
			// 
			resources.ApplyResources(this.chkCountKeep, "chkCountKeep");
			this.chkCountKeep.Name = "chkCountKeep";
			// 
			// chkSamOutKeep
			// 
			resources.ApplyResources(this.chkSamOutKeep, "chkSamOutKeep");
			this.chkSamOutKeep.Name = "chkSamOutKeep";
			// 
			// lbPreload
			// 
			resources.ApplyResources(this.lbPreload, "lbPreload");
			this.lbPreload.Name = "lbPreload";
			// 
			// tbPreload
			// 
			resources.ApplyResources(this.tbPreload, "tbPreload");
			this.tbPreload.Name = "tbPreload";
			// 
			// lbOnPreSet
			// 
			resources.ApplyResources(this.lbOnPreSet, "lbOnPreSet");
			this.lbOnPreSet.Name = "lbOnPreSet";
			// 
			// tbOnPreSet
			// 
			resources.ApplyResources(this.tbOnPreSet, "tbOnPreSet");
			this.tbOnPreSet.Name = "tbOnPreSet";
			// 
			// lbOffPreSet
			// 
			resources.ApplyResources(this.lbOffPreSet, "lbOffPreSet");
			this.lbOffPreSet.Name = "lbOffPreSet";
			// 
			// tbOffPreSet
			// 
			resources.ApplyResources(this.tbOffPreSet, "tbOffPreSet");
			this.tbOffPreSet.Name = "tbOffPreSet";
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.Name = "btOK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// Sig2Cnt
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.gbPhase);
			this.Controls.Add(this.chkCountKeep);
			this.Controls.Add(this.chkSamOutKeep);
			this.Controls.Add(this.lbPreload);
			this.Controls.Add(this.tbPreload);
			this.Controls.Add(this.lbOnPreSet);
			this.Controls.Add(this.tbOnPreSet);
			this.Controls.Add(this.lbOffPreSet);
			this.Controls.Add(this.tbOffPreSet);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Name = "Sig2Cnt";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>the values go into the module only when all of them are valid</summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			long preload, onPreSet, offPreSet;
			// The Int32 bounds keep the (int) casts below in range; a value such as 3000000000
			// lies outside them.
			if (!NumCheck.Read(tbPreload, Int32.MinValue, Int32.MaxValue, out preload) || !NumCheck.Read(tbOnPreSet, Int32.MinValue, Int32.MaxValue, out onPreSet)
				|| !NumCheck.Read(tbOffPreSet, Int32.MinValue, Int32.MaxValue, out offPreSet))
				return;
			m_Module.nHSC_Preload = (int)preload;
			m_Module.nHSC_OnPreSet = (int)onPreSet;
			m_Module.nHSC_OffPreSet = (int)offPreSet;
			m_Module.nHSC_CountKeep = chkCountKeep.Checked ? 1u : 0u;
			m_Module.nHSC_SamOutKeep = chkSamOutKeep.Checked ? 1u : 0u;
			// Phase 2 wins over 1, and with neither checked the phase is 0.
			m_Module.nHSC_Phase = rbPhase2.Checked ? 2u : rbPhase1.Checked ? 1u : 0u;
			DialogResult = DialogResult.OK;
		}
	}
}
