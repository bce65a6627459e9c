/*
 * Driver settings panel with one radio button bound to the node model setting and a button that
 * restores defaults. The constructor registers the label text as the title for that setting and
 * sets the group name; DoDataExchange moves the value between the radio button and the setting in
 * the direction bSave gives.
 */
namespace BradeVel.Drivers.DEV_NETS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BradeVel.BaseClasses.EditDriver;

	/// <summary>
	/// Summary description for MachineGMUControl.
	/// </summary>
	public class MachineGMUControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		private System.Windows.Forms.Button bnDefault;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton rdSlaveIO;
		private System.Windows.Forms.Label lbChangeSeriesWarning;
		private System.Windows.Forms.Label lbCommType;

		public MachineGMUControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// 注記：コンストラクタ中の InitializeComponent 呼び出しの後に
			// 初期化を追加します。
			// Device common titles
			m_TitleTbl[string.Format("[node],{0}", "model")] = lbCommType.Text;

			// The group name is the same for every instance of this panel.
			Group = "guimachinegmu";
		}

		/// <summary>
		/// クリーンアップ
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineGMUControl));
			this.bnDefault = new System.Windows.Forms.Button();
			this.lbCommType = new System.Windows.Forms.Label();
			this.rdSlaveIO = new System.Windows.Forms.RadioButton();
			this.lbChangeSeriesWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// bnDefault
			//
			this.bnDefault.AccessibleDescription = ((string)(resources.GetObject("bnDefault.AccessibleDescription")));
			this.bnDefault.AccessibleName = ((string)(resources.GetObject("bnDefault.AccessibleName")));
			this.bnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnDefault.Anchor")));
			this.bnDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnDefault.BackgroundImage")));
			this.bnDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnDefault.Dock")));
			this.bnDefault.Enabled = ((bool)(resources.GetObject("bnDefault.Enabled")));
			this.bnDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnDefault.FlatStyle")));
			this.bnDefault.Font = ((System.Drawing.Font)(resources.GetObject("bnDefault.Font")));
			this.bnDefault.Image = ((System.Drawing.Image)(resources.GetObject("bnDefault.Image")));
			this.bnDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.ImageAlign")));
			this.bnDefault.ImageIndex = ((int)(resources.GetObject("bnDefault.ImageIndex")));
			this.bnDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnDefault.ImeMode")));
			this.bnDefault.Location = ((System.Drawing.Point)(resources.GetObject("bnDefault.Location")));
			this.bnDefault.Name = "bnDefault";
			this.bnDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnDefault.RightToLeft")));
			this.bnDefault.Size = ((System.Drawing.Size)(resources.GetObject("bnDefault.Size")));
			this.bnDefault.TabIndex = ((int)(resources.GetObject("bnDefault.TabIndex")));
			this.bnDefault.Text = resources.GetString("bnDefault.Text");
			this.bnDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.TextAlign")));
			this.bnDefault.Visible = ((bool)(resources.GetObject("bnDefault.Visible")));
			this.bnDefault.Click += new System.EventHandler(this.bnDefault_Click);
			//
			// lbCommType
			//
			this.lbCommType.AccessibleDescription = ((string)(resources.GetObject("lbCommType.AccessibleDescription")));
			this.lbCommType.AccessibleName = ((string)(resources.GetObject("lbCommType.AccessibleName")));
			this.lbCommType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCommType.Anchor")));
			this.lbCommType.AutoSize = ((bool)(resources.GetObject("lbCommType.AutoSize")));
			this.lbCommType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCommType.Dock")));
			this.lbCommType.Enabled = ((bool)(resources.GetObject("lbCommType.Enabled")));
			this.lbCommType.Font = ((System.Drawing.Font)(resources.GetObject("lbCommType.Font")));
			this.lbCommType.Image = ((System.Drawing.Image)(resources.GetObject("lbCommType.Image")));
			this.lbCommType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCommType.ImageAlign")));
			this.lbCommType.ImageIndex = ((int)(resources.GetObject("lbCommType.ImageIndex")));
			this.lbCommType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCommType.ImeMode")));
			this.lbCommType.Location = ((System.Drawing.Point)(resources.GetObject("lbCommType.Location")));
			this.lbCommType.Name = "lbCommType";
			this.lbCommType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCommType.RightToLeft")));
			this.lbCommType.Size = ((System.Drawing.Size)(resources.GetObject("lbCommType.Size")));
			this.lbCommType.TabIndex = ((int)(resources.GetObject("lbCommType.TabIndex")));
			this.lbCommType.Text = resources.GetString("lbCommType.Text");
			this.lbCommType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCommType.TextAlign")));
			this.lbCommType.Visible = ((bool)(resources.GetObject("lbCommType.Visible")));
			//
			// rdSlaveIO
			//
			this.rdSlaveIO.AccessibleDescription = ((string)(resources.GetObject("rdSlaveIO.AccessibleDescription")));
			this.rdSlaveIO.AccessibleName = ((string)(resources.GetObject("rdSlaveIO.AccessibleName")));
			this.rdSlaveIO.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdSlaveIO.Anchor")));
			this.rdSlaveIO.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdSlaveIO.Appearance")));
			this.rdSlaveIO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdSlaveIO.BackgroundImage")));
			this.rdSlaveIO.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdSlaveIO.CheckAlign")));
			this.rdSlaveIO.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdSlaveIO.Dock")));
			this.rdSlaveIO.Enabled = ((bool)(resources.GetObject("rdSlaveIO.Enabled")));
			this.rdSlaveIO.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdSlaveIO.FlatStyle")));
			this.rdSlaveIO.Font = ((System.Drawing.Font)(resources.GetObject("rdSlaveIO.Font")));
			this.rdSlaveIO.Image = ((System.Drawing.Image)(resources.GetObject("rdSlaveIO.Image")));
			this.rdSlaveIO.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdSlaveIO.ImageAlign")));
			this.rdSlaveIO.ImageIndex = ((int)(resources.GetObject("rdSlaveIO.ImageIndex")));
			this.rdSlaveIO.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdSlaveIO.ImeMode")));
			this.rdSlaveIO.Location = ((System.Drawing.Point)(resources.GetObject("rdSlaveIO.Location")));
			this.rdSlaveIO.Name = "rdSlaveIO";
			this.rdSlaveIO.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdSlaveIO.RightToLeft")));
			this.rdSlaveIO.Size = ((System.Drawing.Size)(resources.GetObject("rdSlaveIO.Size")));
			this.rdSlaveIO.TabIndex = ((int)(resources.GetObject("rdSlaveIO.TabIndex")));
			this.rdSlaveIO.Text = resources.GetString("rdSlaveIO.Text");
			this.rdSlaveIO.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdSlaveIO.TextAlign")));
			this.rdSlaveIO.Visible = ((bool)(resources.GetObject("rdSlaveIO.Visible")));
			//
			// lbChangeSeriesWarning
			//
			this.lbChangeSeriesWarning.AccessibleDescription = ((string)(resources.GetObject("lbChangeSeriesWarning.AccessibleDescription")));
			this.lbChangeSeriesWarning.AccessibleName = ((string)(resources.GetObject("lbChangeSeriesWarning.AccessibleName")));
			this.lbChangeSeriesWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbChangeSeriesWarning.Anchor")));
			this.lbChangeSeriesWarning.AutoSize = ((bool)(resources.GetObject("lbChangeSeriesWarning.AutoSize")));
			this.lbChangeSeriesWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbChangeSeriesWarning.Dock")));
			this.lbChangeSeriesWarning.Enabled = ((bool)(resources.GetObject("lbChangeSeriesWarning.Enabled")));
			this.lbChangeSeriesWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbChangeSeriesWarning.Font")));
			this.lbChangeSeriesWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbChangeSeriesWarning.Image")));
			this.lbChangeSeriesWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbChangeSeriesWarning.ImageAlign")));
			this.lbChangeSeriesWarning.ImageIndex = ((int)(resources.GetObject("lbChangeSeriesWarning.ImageIndex")));
			this.lbChangeSeriesWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbChangeSeriesWarning.ImeMode")));
			this.lbChangeSeriesWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbChangeSeriesWarning.Location")));
			this.lbChangeSeriesWarning.Name = "lbChangeSeriesWarning";
			this.lbChangeSeriesWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbChangeSeriesWarning.RightToLeft")));
			this.lbChangeSeriesWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbChangeSeriesWarning.Size")));
			this.lbChangeSeriesWarning.TabIndex = ((int)(resources.GetObject("lbChangeSeriesWarning.TabIndex")));
			this.lbChangeSeriesWarning.Text = resources.GetString("lbChangeSeriesWarning.Text");
			this.lbChangeSeriesWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbChangeSeriesWarning.TextAlign")));
			this.lbChangeSeriesWarning.Visible = ((bool)(resources.GetObject("lbChangeSeriesWarning.Visible")));
			//
			// MachineGMUControl
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbChangeSeriesWarning);
			this.Controls.Add(this.rdSlaveIO);
			this.Controls.Add(this.lbCommType);
			this.Controls.Add(this.bnDefault);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MachineGMUControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <param name="bSave">データ格納方向 変数→コントロール=false, コントロール→変数=true</param>
		public override uint DoDataExchange(bool bSave)
		{
			// The radio button is tied to the "[node],model" key with the value "0".
			DDX_Radio(bSave, rdSlaveIO, string.Format("[node],{0}", "model"), "0");

			return 0;
		}

		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			// Restores default settings through the base class.
			SetDefaultValue(true);
		}
	}
}
