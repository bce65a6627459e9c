/*
 * A dialog for a high-speed counter module's settings. It loads the nHSC_ fields into check boxes
 * and text boxes, and on OK validates the three numbers through NumCheck.Read before writing every
 * field back and closing with DialogResult.OK. Cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>
	/// 高速カウンタ設定: count edge and mode, count and sampling output keeping, and the preload
	/// and preset values of the high-speed counter channel's module.
	/// </summary>
	public class HiSpeedCont : System.Windows.Forms.Form {
		private Module m_Module;
		private System.Windows.Forms.CheckBox chkInEdge;
		private System.Windows.Forms.CheckBox chkCountMode;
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

		public HiSpeedCont(Module mdl, bool sampling) {
			InitializeComponent();
			m_Module = mdl;
			chkInEdge.Checked = mdl.nHSC_InEdge != 0;
			chkCountMode.Checked = mdl.nHSC_CountMode != 0;
			tbPreload.Text = mdl.nHSC_Preload.ToString();
			tbOnPreSet.Text = mdl.nHSC_OnPreSet.ToString();
			tbOffPreSet.Text = mdl.nHSC_OffPreSet.ToString();
			chkCountKeep.Checked = mdl.nHSC_CountKeep != 0;
			// the sampling output is kept only where the channel samples
			chkSamOutKeep.Checked = mdl.nHSC_SamOutKeep != 0;
			// When disabled, the box still shows and writes back the module's stored value, so a
			// channel without sampling keeps its earlier setting.
			chkSamOutKeep.Enabled = sampling;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiSpeedCont));
			this.chkInEdge = new System.Windows.Forms.CheckBox();
			this.chkCountMode = new System.Windows.Forms.CheckBox();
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
			// chkInEdge
			// 
			resources.ApplyResources(this.chkInEdge, "chkInEdge");
			this.chkInEdge.Name = "chkInEdge";
			// 
			// chkCountMode
			// 
			resources.ApplyResources(this.chkCountMode, "chkCountMode");
			this.chkCountMode.Name = "chkCountMode";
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
			// HiSpeedCont
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.chkInEdge);
			this.Controls.Add(this.chkCountMode);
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
			this.Name = "HiSpeedCont";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>the values go into the module only when all of them are valid</summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			long preload, onPreSet, offPreSet;
			// NumCheck.Read stops at the first bad box after showing a message and focusing it.
			// The return leaves DialogResult unset, so the dialog stays open and the module
			// unchanged.
			if (!NumCheck.Read(tbPreload, Int32.MinValue, Int32.MaxValue, out preload) || !NumCheck.Read(tbOnPreSet, Int32.MinValue, Int32.MaxValue, out onPreSet)
				|| !NumCheck.Read(tbOffPreSet, Int32.MinValue, Int32.MaxValue, out offPreSet))
				return;
			// Each value was checked to lie in Int32's range, so these casts lose nothing.
			m_Module.nHSC_Preload = (int)preload;
			m_Module.nHSC_OnPreSet = (int)onPreSet;
			m_Module.nHSC_OffPreSet = (int)offPreSet;
			// Flags are stored as 1u or 0u, while the constructor treats any nonzero value as
			// checked.
			m_Module.nHSC_CountKeep = chkCountKeep.Checked ? 1u : 0u;
			m_Module.nHSC_SamOutKeep = chkSamOutKeep.Checked ? 1u : 0u;
			m_Module.nHSC_InEdge = chkInEdge.Checked ? 1u : 0u;
			m_Module.nHSC_CountMode = chkCountMode.Checked ? 1u : 0u;
			DialogResult = DialogResult.OK;
		}
	}
}
