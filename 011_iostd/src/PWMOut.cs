/*
 * Dialog that edits a module's PWM output: the constructor copies nPWM_OutFreq and nPWM_OnDuty
 * into the text boxes, and OK writes both back only after each parses within range, then closes
 * with DialogResult.OK; Cancel leaves the module untouched.
 */
using System;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>
	/// PWM出力設定: output frequency and on duty of the PWM channel's module.
	/// </summary>
	public class PWMOut : System.Windows.Forms.Form {
		private Module m_Module;
		private System.Windows.Forms.Label lbFreq;
		private System.Windows.Forms.TextBox tbFreq;
		private System.Windows.Forms.Label lbDuty;
		private System.Windows.Forms.TextBox tbDuty;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public PWMOut(Module mdl) {
			InitializeComponent();
			m_Module = mdl;
			tbFreq.Text = mdl.nPWM_OutFreq.ToString();
			tbDuty.Text = mdl.nPWM_OnDuty.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PWMOut));
			this.lbFreq = new System.Windows.Forms.Label();
			this.tbFreq = new System.Windows.Forms.TextBox();
			this.lbDuty = new System.Windows.Forms.Label();
			this.tbDuty = new System.Windows.Forms.TextBox();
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
			// lbDuty
			// 
			resources.ApplyResources(this.lbDuty, "lbDuty");
			this.lbDuty.Name = "lbDuty";
			// 
			// tbDuty
			// 
			resources.ApplyResources(this.tbDuty, "tbDuty");
			this.tbDuty.Name = "tbDuty";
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
			// PWMOut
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
			this.Controls.Add(this.lbDuty);
			this.Controls.Add(this.tbDuty);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Name = "PWMOut";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>the values go into the module only when all of them are valid</summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			long freq, duty;
			// Frequency must lie in 10..60000 and duty in 0..100; on failure the handler returns
			// without setting DialogResult, so the dialog stays open.
			if (!NumCheck.Read(tbFreq, 10, 60000, out freq) || !NumCheck.Read(tbDuty, 0, 100, out duty))
				return;
			m_Module.nPWM_OutFreq = (uint)freq;
			m_Module.nPWM_OnDuty = (uint)duty;
			DialogResult = DialogResult.OK;
		}
	}
}
