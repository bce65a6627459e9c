/*
 * Modal Yes/No dialog with two EDS_Detail panels side by side; the caller fills them through
 * SetNewAndOldEDSs before showing it, then reads DialogResult.Yes (Enter) or No (Esc).
 */
using System;
using System.Windows.Forms;

namespace norlatia.CoBrickWrappers.CatalogEditor
{
	/// <summary>
	/// Shows a catalog device and the archive device of the same key side by side; Yes replaces
	/// the catalog's device, No keeps it.
	/// </summary>
	public class OverrideWarning : Form
	{
		private Label m_Question;
		private Label m_OldLabel;
		private Label m_NewLabel;
		private EDS_Detail m_OldEDS;
		private EDS_Detail m_NewEDS;
		private Button m_Yes;
		private Button m_No;

		public OverrideWarning()
		{
			InitializeComponent();
		}

		public void SetNewAndOldEDSs(EDS_Detail.EDSInformation pOld, EDS_Detail.EDSInformation pNew)
		{
			// Any {0} in the resource prompt becomes the old device's catalog key; the result
			// replaces the prompt, so later calls find no placeholder.
			m_Question.Text = String.Format(m_Question.Text, pOld.m_DeviceInfo.bstrDeviceCatalogKey);
			m_OldEDS.SetEDS(pOld);
			m_NewEDS.SetEDS(pNew);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverrideWarning));
			this.m_Question = new System.Windows.Forms.Label();
			this.m_OldLabel = new System.Windows.Forms.Label();
			this.m_NewLabel = new System.Windows.Forms.Label();
			this.m_OldEDS = new norlatia.CoBrickWrappers.CatalogEditor.EDS_Detail();
			this.m_NewEDS = new norlatia.CoBrickWrappers.CatalogEditor.EDS_Detail();
			this.m_Yes = new System.Windows.Forms.Button();
			this.m_No = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.m_Question, "m_Question");
			this.m_Question.Name = "m_Question";
			resources.ApplyResources(this.m_OldLabel, "m_OldLabel");
			this.m_OldLabel.Name = "m_OldLabel";
			resources.ApplyResources(this.m_NewLabel, "m_NewLabel");
			this.m_NewLabel.Name = "m_NewLabel";
			resources.ApplyResources(this.m_OldEDS, "m_OldEDS");
			this.m_OldEDS.Name = "m_OldEDS";
			resources.ApplyResources(this.m_NewEDS, "m_NewEDS");
			this.m_NewEDS.Name = "m_NewEDS";
			resources.ApplyResources(this.m_Yes, "m_Yes");
			this.m_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.m_Yes.Name = "m_Yes";
			resources.ApplyResources(this.m_No, "m_No");
			this.m_No.DialogResult = System.Windows.Forms.DialogResult.No;
			this.m_No.Name = "m_No";
			this.AcceptButton = this.m_Yes;
			this.CancelButton = this.m_No;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_Question);
			this.Controls.Add(this.m_OldLabel);
			this.Controls.Add(this.m_NewLabel);
			this.Controls.Add(this.m_OldEDS);
			this.Controls.Add(this.m_NewEDS);
			this.Controls.Add(this.m_Yes);
			this.Controls.Add(this.m_No);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OverrideWarning";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
