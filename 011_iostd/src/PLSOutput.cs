/*
 * A dialog for a pulse output module's frequency, pulse count, start frequency and acceleration
 * time. It shows the four nPLS_ fields as text and, on OK, checks the boxes in order with
 * NumCheck.Read, leaving the dialog open at the first bad one.
 */
using System;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>
	/// パルス出力設定: frequency, pulse count, start frequency and acceleration time of the pulse
	/// output channel's module.
	/// </summary>
	public class PLSOutput : System.Windows.Forms.Form {
		private Module m_Module;
		private System.Windows.Forms.Label lbFreq;
		private System.Windows.Forms.TextBox tbFreq;
		private System.Windows.Forms.Label lbPulses;
		private System.Windows.Forms.TextBox tbPulses;
		private System.Windows.Forms.Label lbIniFreq;
		private System.Windows.Forms.TextBox tbIniFreq;
		private System.Windows.Forms.Label lbAccTime;
		private System.Windows.Forms.TextBox tbAccTime;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public PLSOutput(Module mdl) {
			InitializeComponent();
			m_Module = mdl;
			tbFreq.Text = mdl.nPLS_OutFreq.ToString();
			tbPulses.Text = mdl.nPLS_OutPls.ToString();
			tbIniFreq.Text = mdl.nPLS_IniFreq.ToString();
			tbAccTime.Text = mdl.nPLS_AsvTime.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSOutput));
			this.lbFreq = new System.Windows.Forms.Label();
			this.tbFreq = new System.Windows.Forms.TextBox();
			this.lbPulses = new System.Windows.Forms.Label();
			this.tbPulses = new System.Windows.Forms.TextBox();
			this.lbIniFreq = new System.Windows.Forms.Label();
			this.tbIniFreq = new System.Windows.Forms.TextBox();
			this.lbAccTime = new System.Windows.Forms.Label();
			this.tbAccTime = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbFreq
			// 
			resources.ApplyResources(this.lbFreq, "lbFreq");
			this.lbFreq.Name = "lbFreq";
			// 
			// tbFreq
			// 
			resources.ApplyResources(this.tbFreq, "tbFreq");
			this.tbFreq.Name = "tbFreq";
			// 
			// lbPulses
			// 
			resources.ApplyResources(this.lbPulses, "lbPulses");
			this.lbPulses.Name = "lbPulses";
			// 
			// tbPulses
			// 
			resources.ApplyResources(this.tbPulses, "tbPulses");
			this.tbPulses.Name = "tbPulses";
			// 
			// lbIniFreq
			// 
			resources.ApplyResources(this.lbIniFreq, "lbIniFreq");
			this.lbIniFreq.Name = "lbIniFreq";
			// 
			// tbIniFreq
			// 
			resources.ApplyResources(this.tbIniFreq, "tbIniFreq");
			this.tbIniFreq.Name = "tbIniFreq";
			// 
			// lbAccTime
			// 
			resources.ApplyResources(this.lbAccTime, "lbAccTime");
			this.lbAccTime.Name = "lbAccTime";
			// 
			// tbAccTime
			// 
			resources.ApplyResources(this.tbAccTime, "tbAccTime");
			this.tbAccTime.Name = "tbAccTime";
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
			// PLSOutput
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.lbFreq);
			this.Controls.Add(this.tbFreq);
			this.Controls.Add(this.lbPulses);
			this.Controls.Add(this.tbPulses);
			this.Controls.Add(this.lbIniFreq);
			this.Controls.Add(this.tbIniFreq);
			this.Controls.Add(this.lbAccTime);
			this.Controls.Add(this.tbAccTime);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Name = "PLSOutput";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>the values go into the module only when all of them are valid</summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			long freq, pulses, iniFreq, accTime;
			// Both frequencies must be 1 to 60000, the pulse count 0 to UInt32.MaxValue and the
			// acceleration time 0 to 65535. For example, 0 in the frequency box fails there before
			// the other boxes are read.
			if (!NumCheck.Read(tbFreq, 1, 60000, out freq) || !NumCheck.Read(tbPulses, 0, UInt32.MaxValue, out pulses)
				|| !NumCheck.Read(tbIniFreq, 1, 60000, out iniFreq) || !NumCheck.Read(tbAccTime, 0, 65535, out accTime))
				return;
			// Every value already lies within uint's range, so these casts are exact.
			m_Module.nPLS_OutFreq = (uint)freq;
			m_Module.nPLS_OutPls = (uint)pulses;
			m_Module.nPLS_IniFreq = (uint)iniFreq;
			m_Module.nPLS_AsvTime = (uint)accTime;
			DialogResult = DialogResult.OK;
		}
	}
}
