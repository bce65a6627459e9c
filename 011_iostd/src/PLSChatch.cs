/*
 * A dialog for a pulse catch module's input edge. nPSC_InEdge 0 selects rising and any other value
 * selects falling. OK stores 1 for falling or 0 for rising, then closes with OK.
 */
using System;
using System.Windows.Forms;
using iostd;

namespace ioCom {
	/// <summary>
	/// パルス捕捉設定: the input edge the pulse catch channel's module catches.
	/// </summary>
	public class PLSChatch : System.Windows.Forms.Form {
		private Module m_Module;
		private System.Windows.Forms.GroupBox gbEdge;
		private System.Windows.Forms.RadioButton rbRise;
		private System.Windows.Forms.RadioButton rbFall;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public PLSChatch(Module mdl) {
			InitializeComponent();
			m_Module = mdl;
			rbFall.Checked = mdl.nPSC_InEdge != 0;
			rbRise.Checked = mdl.nPSC_InEdge == 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSChatch));
			this.gbEdge = new System.Windows.Forms.GroupBox();
			this.rbRise = new System.Windows.Forms.RadioButton();
			this.rbFall = new System.Windows.Forms.RadioButton();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// gbEdge
			// 
			resources.ApplyResources(this.gbEdge, "gbEdge");
			this.gbEdge.Name = "gbEdge";
			this.gbEdge.Controls.Add(this.rbRise);
			this.gbEdge.Controls.Add(this.rbFall);
			// 
			// rbRise
			// 
			resources.ApplyResources(this.rbRise, "rbRise");
			this.rbRise.Name = "rbRise";
			// 
			// rbFall
			// 
			resources.ApplyResources(this.rbFall, "rbFall");
			this.rbFall.Name = "rbFall";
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
			// PLSChatch
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.gbEdge);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Name = "PLSChatch";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>the values go into the module only when all of them are valid</summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			// A stored value such as 2 reads as falling and is saved back as 1.
			m_Module.nPSC_InEdge = rbFall.Checked ? 1u : 0u;
			DialogResult = DialogResult.OK;
		}
	}
}
