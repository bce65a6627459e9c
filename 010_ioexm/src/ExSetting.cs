/*
 * Dialog for the two extended driver settings. Each box starts checked when either the manager or
 * the driver already has that setting on. OK writes the boxes into the public 0/1 fields and
 * straight into the driver; Cancel changes neither.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ioexm
{
	/// <summary>
	/// Extended settings (shown with Shift+X): the extended unit table and no depth check.
	/// After OK the caller reads m_bUnitEx and m_bDepthCheck (0/1).
	/// </summary>
	public class ExSetting : System.Windows.Forms.Form
	{
		/// <summary>段数チェック無し (1)</summary>
		public int m_bDepthCheck;
		/// <summary>拡張モジュールテーブル (1)</summary>
		public int m_bUnitEx;

		private Driver m_drv;

		private System.Windows.Forms.CheckBox chkUnitEx;
		private System.Windows.Forms.CheckBox chkNoDepth;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public ExSetting(IodManager mgr, Driver drv)
		{
			InitializeComponent();
			m_drv = drv;
			// A setting turned on at the manager level cannot show as off here.
			m_bUnitEx = (mgr.m_bUnitEx == IodManager.UNIT_EX || drv.bModuleIncrease == IodManager.UNIT_EX) ? 1 : 0;
			m_bDepthCheck = (mgr.m_bDepthCheck == IodManager.DEPTH_CHECK_OFF || drv.bNoDepthCheck == IodManager.DEPTH_CHECK_OFF) ? 1 : 0;
			chkUnitEx.Checked = (m_bUnitEx == 1);
			chkNoDepth.Checked = (m_bDepthCheck == 1);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExSetting));
			this.chkUnitEx = new System.Windows.Forms.CheckBox();
			this.chkNoDepth = new System.Windows.Forms.CheckBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.chkUnitEx, "chkUnitEx");
			resources.ApplyResources(this.chkNoDepth, "chkNoDepth");
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { chkUnitEx, chkNoDepth, btOK, btCancel });
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			m_bUnitEx = chkUnitEx.Checked ? 1 : 0;
			m_bDepthCheck = chkNoDepth.Checked ? 1 : 0;
			// The driver is changed right away; the button's DialogResult closes the form.
			m_drv.bModuleIncrease = m_bUnitEx;
			m_drv.bNoDepthCheck = m_bDepthCheck;
		}
	}
}
