/*
 * Lets the user pick, for one numbered channel, a pattern, a sub-choice and an output variant that
 * together encode one function number stored on the root Driver, and shows the captions of the
 * chosen variant. LoadPage or RefreshPage bind the pattern list from the channel's display table
 * and set each control from the stored number while m_init is true, so the handlers only redraw.
 * After that, a user change in a combo or the checkbox re-encodes the number through Idx2FuncNo,
 * passes the driver to NeedToUpdateNode and re-fetches the root node. The dispdat and GpFuncNo
 * accessors read that root node on every use. The attribute button opens a settings dialog for the
 * channel's module.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using BradeVel.IODriver.Library;
using ioCom;
using System.Drawing;
namespace iostd {
	public class usChannelPage : System.Windows.Forms.UserControl {

		/// <summary>
		/// Read only by RefreshPage, where it enables or disables the pattern combo.
		/// </summary>
		public bool bShowPattern;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox chkSam;
		private System.Windows.Forms.ComboBox cmbSub;
		private System.Windows.Forms.Label lbOutput1;
		private System.Windows.Forms.Label lbInput2;
		private System.Windows.Forms.Label lbInput1;
		private System.Windows.Forms.Button btAtter;
		private System.Windows.Forms.Label lbTansi;
		private System.Windows.Forms.Label lbX2;
		private System.Windows.Forms.Label lbY1;
		private System.Windows.Forms.Label lbX1;
		private System.Windows.Forms.GroupBox gbGroup;
		private System.Windows.Forms.ComboBox cmbPattern;
		private System.Windows.Forms.ComboBox cmbOut;
		private usSetupPage m_Setup;
		private IodManager m_manager;

		/// <summary>
		/// While true, the selection handlers only refresh controls: they neither write GpFuncNo
		/// nor push node updates. It is set by LoadPage and RefreshPage, and briefly inside
		/// SelChangePattern and SelChangeSub while they rebind child combos.
		/// </summary>
		private bool m_init ;
		/// <summary>
		/// One-based channel number; channel_idx turns it into a zero-based table index.
		/// </summary>
		private int m_Channel;
		private System.Drawing.Color m_Color;

		public int channel{
			get
			{
				return m_Channel;
			}
			set
			{
				m_Channel = value;
			}
		}
		private int channel_idx{
			get{
				return m_Channel-1;
			}
		}

		public System.Drawing.Color CHColor{
			get{
				return m_Color;
			}
			set{
				m_Color=value;
			}
		}


		/// <summary>
		/// Evaluated on each access, so after a handler replaces m_rootNode it reads the table for
		/// the driver's current CHidx.
		/// </summary>
		private stPtrMain dispdat{
			get{
				Driver drv = m_manager.m_rootNode.Data as Driver;
				return m_manager.DispDat[drv.CHidx][channel_idx];
			}
		}

		/// <summary>
		/// Only channels 1 to 4 map to a driver field; any other channel reads 0 and its writes are
		/// dropped.
		/// </summary>
		private int GpFuncNo{
			get{
				Driver drv = m_manager.m_rootNode.Data as Driver;
				switch(m_Channel)
				{
					case 1: return drv.nGpFunc1;
					case 2: return drv.nGpFunc2;
					case 3: return drv.nGpFunc3;
					case 4: return drv.nGpFunc4;
					default: return 0;
				}
			}
			set{
				Driver drv = m_manager.m_rootNode.Data as Driver;
				switch(m_Channel)
				{
					case 1: drv.nGpFunc1=value;break;
					case 2: drv.nGpFunc2=value;break;
					case 3: drv.nGpFunc3=value;break;
					case 4: drv.nGpFunc4=value;break;
				}
			}
		}





		public usChannelPage() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(usChannelPage));
			this.gbGroup = new System.Windows.Forms.GroupBox();
			this.chkSam = new System.Windows.Forms.CheckBox();
			this.cmbSub = new System.Windows.Forms.ComboBox();
			this.cmbPattern = new System.Windows.Forms.ComboBox();
			this.lbOutput1 = new System.Windows.Forms.Label();
			this.lbX2 = new System.Windows.Forms.Label();
			this.lbTansi = new System.Windows.Forms.Label();
			this.lbInput2 = new System.Windows.Forms.Label();
			this.lbInput1 = new System.Windows.Forms.Label();
			this.lbY1 = new System.Windows.Forms.Label();
			this.btAtter = new System.Windows.Forms.Button();
			this.lbX1 = new System.Windows.Forms.Label();
			this.cmbOut = new System.Windows.Forms.ComboBox();
			this.gbGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbGroup
			// 
			this.gbGroup.AccessibleDescription = resources.GetString("gbGroup.AccessibleDescription");
			this.gbGroup.AccessibleName = resources.GetString("gbGroup.AccessibleName");
			this.gbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbGroup.Anchor")));
			this.gbGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbGroup.BackgroundImage")));
			this.gbGroup.Controls.Add(this.chkSam);
			this.gbGroup.Controls.Add(this.cmbSub);
			this.gbGroup.Controls.Add(this.cmbPattern);
			this.gbGroup.Controls.Add(this.lbOutput1);
			this.gbGroup.Controls.Add(this.lbX2);
			this.gbGroup.Controls.Add(this.lbTansi);
			this.gbGroup.Controls.Add(this.lbInput2);
			this.gbGroup.Controls.Add(this.lbInput1);
			this.gbGroup.Controls.Add(this.lbY1);
			this.gbGroup.Controls.Add(this.btAtter);
			this.gbGroup.Controls.Add(this.lbX1);
			this.gbGroup.Controls.Add(this.cmbOut);
			this.gbGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbGroup.Dock")));
			this.gbGroup.Enabled = ((bool)(resources.GetObject("gbGroup.Enabled")));
			this.gbGroup.Font = ((System.Drawing.Font)(resources.GetObject("gbGroup.Font")));
			this.gbGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbGroup.ImeMode")));
			this.gbGroup.Location = ((System.Drawing.Point)(resources.GetObject("gbGroup.Location")));
			this.gbGroup.Name = "gbGroup";
			this.gbGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbGroup.RightToLeft")));
			this.gbGroup.Size = ((System.Drawing.Size)(resources.GetObject("gbGroup.Size")));
			this.gbGroup.TabIndex = ((int)(resources.GetObject("gbGroup.TabIndex")));
			this.gbGroup.TabStop = false;
			this.gbGroup.Text = resources.GetString("gbGroup.Text");
			this.gbGroup.Visible = ((bool)(resources.GetObject("gbGroup.Visible")));
			// 
			// chkSam
			// 
			this.chkSam.AccessibleDescription = resources.GetString("chkSam.AccessibleDescription");
			this.chkSam.AccessibleName = resources.GetString("chkSam.AccessibleName");
			this.chkSam.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSam.Anchor")));
			this.chkSam.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSam.Appearance")));
			this.chkSam.BackColor = System.Drawing.SystemColors.Control;
			this.chkSam.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSam.BackgroundImage")));
			this.chkSam.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSam.CheckAlign")));
			this.chkSam.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSam.Dock")));
			this.chkSam.Enabled = ((bool)(resources.GetObject("chkSam.Enabled")));
			this.chkSam.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSam.FlatStyle")));
			this.chkSam.Font = ((System.Drawing.Font)(resources.GetObject("chkSam.Font")));
			this.chkSam.Image = ((System.Drawing.Image)(resources.GetObject("chkSam.Image")));
			this.chkSam.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSam.ImageAlign")));
			this.chkSam.ImageIndex = ((int)(resources.GetObject("chkSam.ImageIndex")));
			this.chkSam.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSam.ImeMode")));
			this.chkSam.Location = ((System.Drawing.Point)(resources.GetObject("chkSam.Location")));
			this.chkSam.Name = "chkSam";
			this.chkSam.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSam.RightToLeft")));
			this.chkSam.Size = ((System.Drawing.Size)(resources.GetObject("chkSam.Size")));
			this.chkSam.TabIndex = ((int)(resources.GetObject("chkSam.TabIndex")));
			this.chkSam.Text = resources.GetString("chkSam.Text");
			this.chkSam.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSam.TextAlign")));
			this.chkSam.Visible = ((bool)(resources.GetObject("chkSam.Visible")));
			this.chkSam.CheckedChanged += new System.EventHandler(this.chkSam1_CheckedChanged);
			// 
			// cmbSub
			// 
			this.cmbSub.AccessibleDescription = resources.GetString("cmbSub.AccessibleDescription");
			this.cmbSub.AccessibleName = resources.GetString("cmbSub.AccessibleName");
			this.cmbSub.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbSub.Anchor")));
			this.cmbSub.BackColor = System.Drawing.SystemColors.Window;
			this.cmbSub.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbSub.BackgroundImage")));
			this.cmbSub.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbSub.Dock")));
			this.cmbSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSub.Enabled = ((bool)(resources.GetObject("cmbSub.Enabled")));
			this.cmbSub.Font = ((System.Drawing.Font)(resources.GetObject("cmbSub.Font")));
			this.cmbSub.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbSub.ImeMode")));
			this.cmbSub.IntegralHeight = ((bool)(resources.GetObject("cmbSub.IntegralHeight")));
			this.cmbSub.ItemHeight = ((int)(resources.GetObject("cmbSub.ItemHeight")));
			this.cmbSub.Items.AddRange(new object[] {
														resources.GetString("cmbSub.Items")});
			this.cmbSub.Location = ((System.Drawing.Point)(resources.GetObject("cmbSub.Location")));
			this.cmbSub.MaxDropDownItems = ((int)(resources.GetObject("cmbSub.MaxDropDownItems")));
			this.cmbSub.MaxLength = ((int)(resources.GetObject("cmbSub.MaxLength")));
			this.cmbSub.Name = "cmbSub";
			this.cmbSub.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbSub.RightToLeft")));
			this.cmbSub.Size = ((System.Drawing.Size)(resources.GetObject("cmbSub.Size")));
			this.cmbSub.TabIndex = ((int)(resources.GetObject("cmbSub.TabIndex")));
			this.cmbSub.Text = resources.GetString("cmbSub.Text");
			this.cmbSub.Visible = ((bool)(resources.GetObject("cmbSub.Visible")));
			this.cmbSub.SelectedIndexChanged += new System.EventHandler(this.cmbSub1_SelectedIndexChanged);
			// 
			// cmbPattern
			// 
			this.cmbPattern.AccessibleDescription = resources.GetString("cmbPattern.AccessibleDescription");
			this.cmbPattern.AccessibleName = resources.GetString("cmbPattern.AccessibleName");
			this.cmbPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbPattern.Anchor")));
			this.cmbPattern.BackColor = System.Drawing.SystemColors.Window;
			this.cmbPattern.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbPattern.BackgroundImage")));
			this.cmbPattern.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbPattern.Dock")));
			this.cmbPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPattern.Enabled = ((bool)(resources.GetObject("cmbPattern.Enabled")));
			this.cmbPattern.Font = ((System.Drawing.Font)(resources.GetObject("cmbPattern.Font")));
			this.cmbPattern.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbPattern.ImeMode")));
			this.cmbPattern.IntegralHeight = ((bool)(resources.GetObject("cmbPattern.IntegralHeight")));
			this.cmbPattern.ItemHeight = ((int)(resources.GetObject("cmbPattern.ItemHeight")));
			this.cmbPattern.Items.AddRange(new object[] {
															resources.GetString("cmbPattern.Items")});
			this.cmbPattern.Location = ((System.Drawing.Point)(resources.GetObject("cmbPattern.Location")));
			this.cmbPattern.MaxDropDownItems = ((int)(resources.GetObject("cmbPattern.MaxDropDownItems")));
			this.cmbPattern.MaxLength = ((int)(resources.GetObject("cmbPattern.MaxLength")));
			this.cmbPattern.Name = "cmbPattern";
			this.cmbPattern.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbPattern.RightToLeft")));
			this.cmbPattern.Size = ((System.Drawing.Size)(resources.GetObject("cmbPattern.Size")));
			this.cmbPattern.TabIndex = ((int)(resources.GetObject("cmbPattern.TabIndex")));
			this.cmbPattern.Text = resources.GetString("cmbPattern.Text");
			this.cmbPattern.Visible = ((bool)(resources.GetObject("cmbPattern.Visible")));
			this.cmbPattern.SelectedIndexChanged += new System.EventHandler(this.cmbPattern1_SelectedIndexChanged);
			// 
			// lbOutput1
			// 
			this.lbOutput1.AccessibleDescription = resources.GetString("lbOutput1.AccessibleDescription");
			this.lbOutput1.AccessibleName = resources.GetString("lbOutput1.AccessibleName");
			this.lbOutput1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbOutput1.Anchor")));
			this.lbOutput1.AutoSize = ((bool)(resources.GetObject("lbOutput1.AutoSize")));
			this.lbOutput1.BackColor = System.Drawing.SystemColors.Control;
			this.lbOutput1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbOutput1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbOutput1.Dock")));
			this.lbOutput1.Enabled = ((bool)(resources.GetObject("lbOutput1.Enabled")));
			this.lbOutput1.Font = ((System.Drawing.Font)(resources.GetObject("lbOutput1.Font")));
			this.lbOutput1.Image = ((System.Drawing.Image)(resources.GetObject("lbOutput1.Image")));
			this.lbOutput1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOutput1.ImageAlign")));
			this.lbOutput1.ImageIndex = ((int)(resources.GetObject("lbOutput1.ImageIndex")));
			this.lbOutput1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbOutput1.ImeMode")));
			this.lbOutput1.Location = ((System.Drawing.Point)(resources.GetObject("lbOutput1.Location")));
			this.lbOutput1.Name = "lbOutput1";
			this.lbOutput1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbOutput1.RightToLeft")));
			this.lbOutput1.Size = ((System.Drawing.Size)(resources.GetObject("lbOutput1.Size")));
			this.lbOutput1.TabIndex = ((int)(resources.GetObject("lbOutput1.TabIndex")));
			this.lbOutput1.Text = resources.GetString("lbOutput1.Text");
			this.lbOutput1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOutput1.TextAlign")));
			this.lbOutput1.Visible = ((bool)(resources.GetObject("lbOutput1.Visible")));
			// 
			// lbX2
			// 
			this.lbX2.AccessibleDescription = resources.GetString("lbX2.AccessibleDescription");
			this.lbX2.AccessibleName = resources.GetString("lbX2.AccessibleName");
			this.lbX2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbX2.Anchor")));
			this.lbX2.AutoSize = ((bool)(resources.GetObject("lbX2.AutoSize")));
			this.lbX2.BackColor = System.Drawing.SystemColors.Control;
			this.lbX2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbX2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbX2.Dock")));
			this.lbX2.Enabled = ((bool)(resources.GetObject("lbX2.Enabled")));
			this.lbX2.Font = ((System.Drawing.Font)(resources.GetObject("lbX2.Font")));
			this.lbX2.Image = ((System.Drawing.Image)(resources.GetObject("lbX2.Image")));
			this.lbX2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbX2.ImageAlign")));
			this.lbX2.ImageIndex = ((int)(resources.GetObject("lbX2.ImageIndex")));
			this.lbX2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbX2.ImeMode")));
			this.lbX2.Location = ((System.Drawing.Point)(resources.GetObject("lbX2.Location")));
			this.lbX2.Name = "lbX2";
			this.lbX2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbX2.RightToLeft")));
			this.lbX2.Size = ((System.Drawing.Size)(resources.GetObject("lbX2.Size")));
			this.lbX2.TabIndex = ((int)(resources.GetObject("lbX2.TabIndex")));
			this.lbX2.Text = resources.GetString("lbX2.Text");
			this.lbX2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbX2.TextAlign")));
			this.lbX2.Visible = ((bool)(resources.GetObject("lbX2.Visible")));
			// 
			// lbTansi
			// 
			this.lbTansi.AccessibleDescription = resources.GetString("lbTansi.AccessibleDescription");
			this.lbTansi.AccessibleName = resources.GetString("lbTansi.AccessibleName");
			this.lbTansi.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTansi.Anchor")));
			this.lbTansi.AutoSize = ((bool)(resources.GetObject("lbTansi.AutoSize")));
			this.lbTansi.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTansi.Dock")));
			this.lbTansi.Enabled = ((bool)(resources.GetObject("lbTansi.Enabled")));
			this.lbTansi.Font = ((System.Drawing.Font)(resources.GetObject("lbTansi.Font")));
			this.lbTansi.Image = ((System.Drawing.Image)(resources.GetObject("lbTansi.Image")));
			this.lbTansi.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTansi.ImageAlign")));
			this.lbTansi.ImageIndex = ((int)(resources.GetObject("lbTansi.ImageIndex")));
			this.lbTansi.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTansi.ImeMode")));
			this.lbTansi.Location = ((System.Drawing.Point)(resources.GetObject("lbTansi.Location")));
			this.lbTansi.Name = "lbTansi";
			this.lbTansi.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTansi.RightToLeft")));
			this.lbTansi.Size = ((System.Drawing.Size)(resources.GetObject("lbTansi.Size")));
			this.lbTansi.TabIndex = ((int)(resources.GetObject("lbTansi.TabIndex")));
			this.lbTansi.Text = resources.GetString("lbTansi.Text");
			this.lbTansi.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTansi.TextAlign")));
			this.lbTansi.Visible = ((bool)(resources.GetObject("lbTansi.Visible")));
			// 
			// lbInput2
			// 
			this.lbInput2.AccessibleDescription = resources.GetString("lbInput2.AccessibleDescription");
			this.lbInput2.AccessibleName = resources.GetString("lbInput2.AccessibleName");
			this.lbInput2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbInput2.Anchor")));
			this.lbInput2.AutoSize = ((bool)(resources.GetObject("lbInput2.AutoSize")));
			this.lbInput2.BackColor = System.Drawing.SystemColors.Control;
			this.lbInput2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbInput2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbInput2.Dock")));
			this.lbInput2.Enabled = ((bool)(resources.GetObject("lbInput2.Enabled")));
			this.lbInput2.Font = ((System.Drawing.Font)(resources.GetObject("lbInput2.Font")));
			this.lbInput2.Image = ((System.Drawing.Image)(resources.GetObject("lbInput2.Image")));
			this.lbInput2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput2.ImageAlign")));
			this.lbInput2.ImageIndex = ((int)(resources.GetObject("lbInput2.ImageIndex")));
			this.lbInput2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbInput2.ImeMode")));
			this.lbInput2.Location = ((System.Drawing.Point)(resources.GetObject("lbInput2.Location")));
			this.lbInput2.Name = "lbInput2";
			this.lbInput2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbInput2.RightToLeft")));
			this.lbInput2.Size = ((System.Drawing.Size)(resources.GetObject("lbInput2.Size")));
			this.lbInput2.TabIndex = ((int)(resources.GetObject("lbInput2.TabIndex")));
			this.lbInput2.Text = resources.GetString("lbInput2.Text");
			this.lbInput2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput2.TextAlign")));
			this.lbInput2.Visible = ((bool)(resources.GetObject("lbInput2.Visible")));
			// 
			// lbInput1
			// 
			this.lbInput1.AccessibleDescription = resources.GetString("lbInput1.AccessibleDescription");
			this.lbInput1.AccessibleName = resources.GetString("lbInput1.AccessibleName");
			this.lbInput1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbInput1.Anchor")));
			this.lbInput1.AutoSize = ((bool)(resources.GetObject("lbInput1.AutoSize")));
			this.lbInput1.BackColor = System.Drawing.SystemColors.Control;
			this.lbInput1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbInput1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbInput1.Dock")));
			this.lbInput1.Enabled = ((bool)(resources.GetObject("lbInput1.Enabled")));
			this.lbInput1.Font = ((System.Drawing.Font)(resources.GetObject("lbInput1.Font")));
			this.lbInput1.Image = ((System.Drawing.Image)(resources.GetObject("lbInput1.Image")));
			this.lbInput1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput1.ImageAlign")));
			this.lbInput1.ImageIndex = ((int)(resources.GetObject("lbInput1.ImageIndex")));
			this.lbInput1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbInput1.ImeMode")));
			this.lbInput1.Location = ((System.Drawing.Point)(resources.GetObject("lbInput1.Location")));
			this.lbInput1.Name = "lbInput1";
			this.lbInput1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbInput1.RightToLeft")));
			this.lbInput1.Size = ((System.Drawing.Size)(resources.GetObject("lbInput1.Size")));
			this.lbInput1.TabIndex = ((int)(resources.GetObject("lbInput1.TabIndex")));
			this.lbInput1.Text = resources.GetString("lbInput1.Text");
			this.lbInput1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput1.TextAlign")));
			this.lbInput1.Visible = ((bool)(resources.GetObject("lbInput1.Visible")));
			// 
			// lbY1
			// 
			this.lbY1.AccessibleDescription = resources.GetString("lbY1.AccessibleDescription");
			this.lbY1.AccessibleName = resources.GetString("lbY1.AccessibleName");
			this.lbY1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbY1.Anchor")));
			this.lbY1.AutoSize = ((bool)(resources.GetObject("lbY1.AutoSize")));
			this.lbY1.BackColor = System.Drawing.SystemColors.Control;
			this.lbY1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbY1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbY1.Dock")));
			this.lbY1.Enabled = ((bool)(resources.GetObject("lbY1.Enabled")));
			this.lbY1.Font = ((System.Drawing.Font)(resources.GetObject("lbY1.Font")));
			this.lbY1.Image = ((System.Drawing.Image)(resources.GetObject("lbY1.Image")));
			this.lbY1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbY1.ImageAlign")));
			this.lbY1.ImageIndex = ((int)(resources.GetObject("lbY1.ImageIndex")));
			this.lbY1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbY1.ImeMode")));
			this.lbY1.Location = ((System.Drawing.Point)(resources.GetObject("lbY1.Location")));
			this.lbY1.Name = "lbY1";
			this.lbY1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbY1.RightToLeft")));
			this.lbY1.Size = ((System.Drawing.Size)(resources.GetObject("lbY1.Size")));
			this.lbY1.TabIndex = ((int)(resources.GetObject("lbY1.TabIndex")));
			this.lbY1.Text = resources.GetString("lbY1.Text");
			this.lbY1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbY1.TextAlign")));
			this.lbY1.Visible = ((bool)(resources.GetObject("lbY1.Visible")));
			// 
			// btAtter
			// 
			this.btAtter.AccessibleDescription = resources.GetString("btAtter.AccessibleDescription");
			this.btAtter.AccessibleName = resources.GetString("btAtter.AccessibleName");
			this.btAtter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btAtter.Anchor")));
			this.btAtter.BackColor = System.Drawing.SystemColors.Control;
			this.btAtter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btAtter.BackgroundImage")));
			this.btAtter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btAtter.Dock")));
			this.btAtter.Enabled = ((bool)(resources.GetObject("btAtter.Enabled")));
			this.btAtter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btAtter.FlatStyle")));
			this.btAtter.Font = ((System.Drawing.Font)(resources.GetObject("btAtter.Font")));
			this.btAtter.Image = ((System.Drawing.Image)(resources.GetObject("btAtter.Image")));
			this.btAtter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btAtter.ImageAlign")));
			this.btAtter.ImageIndex = ((int)(resources.GetObject("btAtter.ImageIndex")));
			this.btAtter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btAtter.ImeMode")));
			this.btAtter.Location = ((System.Drawing.Point)(resources.GetObject("btAtter.Location")));
			this.btAtter.Name = "btAtter";
			this.btAtter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btAtter.RightToLeft")));
			this.btAtter.Size = ((System.Drawing.Size)(resources.GetObject("btAtter.Size")));
			this.btAtter.TabIndex = ((int)(resources.GetObject("btAtter.TabIndex")));
			this.btAtter.Text = resources.GetString("btAtter.Text");
			this.btAtter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btAtter.TextAlign")));
			this.btAtter.Visible = ((bool)(resources.GetObject("btAtter.Visible")));
			this.btAtter.Click += new System.EventHandler(this.btAtter1_Click);
			this.btAtter.VisibleChanged += new System.EventHandler(this.btAtter1_VisibleChanged);
			// 
			// lbX1
			// 
			this.lbX1.AccessibleDescription = resources.GetString("lbX1.AccessibleDescription");
			this.lbX1.AccessibleName = resources.GetString("lbX1.AccessibleName");
			this.lbX1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbX1.Anchor")));
			this.lbX1.AutoSize = ((bool)(resources.GetObject("lbX1.AutoSize")));
			this.lbX1.BackColor = System.Drawing.SystemColors.Control;
			this.lbX1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbX1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbX1.Dock")));
			this.lbX1.Enabled = ((bool)(resources.GetObject("lbX1.Enabled")));
			this.lbX1.Font = ((System.Drawing.Font)(resources.GetObject("lbX1.Font")));
			this.lbX1.Image = ((System.Drawing.Image)(resources.GetObject("lbX1.Image")));
			this.lbX1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbX1.ImageAlign")));
			this.lbX1.ImageIndex = ((int)(resources.GetObject("lbX1.ImageIndex")));
			this.lbX1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbX1.ImeMode")));
			this.lbX1.Location = ((System.Drawing.Point)(resources.GetObject("lbX1.Location")));
			this.lbX1.Name = "lbX1";
			this.lbX1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbX1.RightToLeft")));
			this.lbX1.Size = ((System.Drawing.Size)(resources.GetObject("lbX1.Size")));
			this.lbX1.TabIndex = ((int)(resources.GetObject("lbX1.TabIndex")));
			this.lbX1.Text = resources.GetString("lbX1.Text");
			this.lbX1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbX1.TextAlign")));
			this.lbX1.Visible = ((bool)(resources.GetObject("lbX1.Visible")));
			// 
			// cmbOut
			// 
			this.cmbOut.AccessibleDescription = resources.GetString("cmbOut.AccessibleDescription");
			this.cmbOut.AccessibleName = resources.GetString("cmbOut.AccessibleName");
			this.cmbOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbOut.Anchor")));
			this.cmbOut.BackColor = System.Drawing.SystemColors.Window;
			this.cmbOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbOut.BackgroundImage")));
			this.cmbOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbOut.Dock")));
			this.cmbOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOut.Enabled = ((bool)(resources.GetObject("cmbOut.Enabled")));
			this.cmbOut.Font = ((System.Drawing.Font)(resources.GetObject("cmbOut.Font")));
			this.cmbOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbOut.ImeMode")));
			this.cmbOut.IntegralHeight = ((bool)(resources.GetObject("cmbOut.IntegralHeight")));
			this.cmbOut.ItemHeight = ((int)(resources.GetObject("cmbOut.ItemHeight")));
			this.cmbOut.Items.AddRange(new object[] {
														resources.GetString("cmbOut.Items")});
			this.cmbOut.Location = ((System.Drawing.Point)(resources.GetObject("cmbOut.Location")));
			this.cmbOut.MaxDropDownItems = ((int)(resources.GetObject("cmbOut.MaxDropDownItems")));
			this.cmbOut.MaxLength = ((int)(resources.GetObject("cmbOut.MaxLength")));
			this.cmbOut.Name = "cmbOut";
			this.cmbOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbOut.RightToLeft")));
			this.cmbOut.Size = ((System.Drawing.Size)(resources.GetObject("cmbOut.Size")));
			this.cmbOut.TabIndex = ((int)(resources.GetObject("cmbOut.TabIndex")));
			this.cmbOut.Text = resources.GetString("cmbOut.Text");
			this.cmbOut.Visible = ((bool)(resources.GetObject("cmbOut.Visible")));
			this.cmbOut.SelectedIndexChanged += new System.EventHandler(this.cmbOut1_SelectedIndexChanged);
			// 
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.gbGroup);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "usChannelPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.usChannelPage_Load);
			this.gbGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Setting SelectedIndex to 0 raises SelChangePattern, so callers set m_init first to keep
		/// that from writing back.
		/// </summary>
		private void SetDispData()
		{
			cmbPattern.DataSource = dispdat.ptrs.Clone();
			cmbPattern.DisplayMember = "name";
			cmbPattern.SelectedIndex=0;
		}


		/// <summary>
		/// On a user change it returns early when the pattern already matches the one decoded from
		/// GpFuncNo. Otherwise it resets the number to that pattern's first sub and first output.
		/// </summary>
		private void SelChangePattern()
		{
			Driver drv = m_manager.m_rootNode.Data as Driver;
			int Pat = cmbPattern.SelectedIndex;
			stSub[] subs = dispdat.ptrs[Pat].subs;
			if(!m_init)
			{
				int nPatNo = dispdat.FuncNo2Idx(GpFuncNo);
				if (Pat == nPatNo) return;
				GpFuncNo = dispdat.Idx2FuncNo(Pat,0,0);
			}
			// m_init is forced true while child combos are rebound, so the events they raise do
			// not write a half-built number; the saved value is restored afterwards.
			bool tmpinit=m_init;
			m_init = true;
			if(subs.GetLength(0)>1)
			{
				cmbSub.DataSource = subs.Clone();
				cmbSub.DisplayMember = "name";
				cmbSub.SelectedIndex=0;
				cmbSub.Visible=true;
			}
			else
			{
				// A single-sub pattern hides the sub, output and checkbox controls and shows the
				// captions of its only output.
				cmbSub.SelectedIndex = -1;
				cmbSub.Visible=false;
				chkSam.Visible=false;
				cmbOut.Visible=false;
				lbInput1.Text= subs[0].outs[0].att.sIn1;
				lbInput2.Text= subs[0].outs[0].att.sIn2;
				lbOutput1.Text= subs[0].outs[0].att.sOut1;
				btAtter.Text= subs[0].outs[0].att.button;
				btAtter.Visible = (subs[0].outs[0].att.nTansi != 0);
			}
			m_init=tmpinit;
			if(!m_init)
			{
				// The root node is re-fetched after the update so that later reads of drv and
				// dispdat see the stored result.
				m_manager.NeedToUpdateNode(drv.ID, drv.Level, m_manager.m_rootNode.ChainOfData, drv as IONodeData, true, false);
				m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
			}
		}

		private void SelChangeSub()
		{
			Driver drv = m_manager.m_rootNode.Data as Driver;
			int Pat = cmbPattern.SelectedIndex;
			stSub[] subs = dispdat.ptrs[Pat].subs;
			// Sub and output indexes of -1 are read as 0, since hidden combos are left unselected.
			int Sub = cmbSub.SelectedIndex == -1 ? 0 : cmbSub.SelectedIndex;
			stOut[] outs = subs[Sub].outs;
			int nOut=0;
			// nOutType 1 takes the output from the checkbox and 2 from the output combo. For
			// example, combo index 2 is kept when the new sub has 3 outputs, but becomes 0 when it
			// has 2.
			if(subs[Sub].nOutType==1)
			{
				if(!m_init && chkSam.Visible)
				{
					nOut= chkSam.Checked ? 1 : 0;
				}
			}
			else if(subs[Sub].nOutType==2)
			{
				if(!m_init && cmbOut.Visible && cmbOut.SelectedIndex < outs.GetLength(0))
				{
					nOut = cmbOut.SelectedIndex;
				}
			}
			if(!m_init)
			{
				int nSubNo = dispdat.FuncNo2SubIdx(GpFuncNo);
				if (Sub == nSubNo) return;
				GpFuncNo = dispdat.Idx2FuncNo(Pat,Sub,nOut);
			}

			bool tmpinit=m_init;
			m_init = true;
			if(subs[Sub].nOutType==1)
			{
				// The checkbox is cleared during initialisation or when it was hidden before. The
				// handler is then called directly, because assigning an unchanged Checked value
				// raises no CheckedChanged event.
				if(tmpinit || !chkSam.Visible)
				{
					chkSam.Checked = false;
				}
				else
				{
					chkSam.Checked = chkSam.Checked;
				}
				chkSam.Visible=true;
				cmbOut.Visible=false;
				chkSam1_CheckedChanged(null,null);
			}
			else if(subs[Sub].nOutType==2)
			{
				cmbOut.DataSource = outs.Clone();
				cmbOut.DisplayMember = "name";
				// nOut is 0 unless the output combo was visible on a user change and its index
				// exists in the new sub, otherwise a new sub starts at its first output.
				cmbOut.SelectedIndex = nOut;
				cmbOut.Visible=true;
				chkSam.Visible=false;
			}
			else
			{
				cmbOut.Visible=false;
				chkSam.Visible=false;
				lbInput1.Text= outs[0].att.sIn1;
				lbInput2.Text= outs[0].att.sIn2;
				lbOutput1.Text= outs[0].att.sOut1;
				btAtter.Text= outs[0].att.button;
				btAtter.Visible = (outs[0].att.nTansi != 0);
			}
			m_init=tmpinit;
			if(!m_init)
			{
				m_manager.NeedToUpdateNode(drv.ID, drv.Level, m_manager.m_rootNode.ChainOfData, drv as IONodeData, true, false);
				m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
			}
		}

		/// <summary>
		/// The checkbox state is the output index: unchecked uses outs[0] and checked uses outs[1].
		/// Unlike the other handlers, it has no early return when the number is unchanged.
		/// </summary>
		private void SelChangeSam()
		{
			int Pat = cmbPattern.SelectedIndex;
			stSub[] subs = dispdat.ptrs[Pat].subs;
			int Sub = cmbSub.SelectedIndex == -1 ? 0 : cmbSub.SelectedIndex;

			int Sam = chkSam.Checked ? 1 : 0;
			if(!m_init)
			{
				GpFuncNo = dispdat.Idx2FuncNo(Pat,Sub,Sam);
			}
			lbInput1.Text= subs[Sub].outs[Sam].att.sIn1;
			lbInput2.Text= subs[Sub].outs[Sam].att.sIn2;
			lbOutput1.Text= subs[Sub].outs[Sam].att.sOut1;
			btAtter.Text= subs[Sub].outs[Sam].att.button;
			btAtter.Visible = (subs[Sub].outs[Sam].att.nTansi != 0);

			if(!m_init)
			{
				Driver drv = m_manager.m_rootNode.Data as Driver;
				m_manager.NeedToUpdateNode(drv.ID, drv.Level, m_manager.m_rootNode.ChainOfData, drv as IONodeData, true, false);
				m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
			}
		}

		private void SelChangeOut()
		{
			Driver drv = m_manager.m_rootNode.Data as Driver;
			int Pat = cmbPattern.SelectedIndex;
			stSub[] subs = dispdat.ptrs[Pat].subs;
			int Sub = cmbSub.SelectedIndex == -1 ? 0 : cmbSub.SelectedIndex;
			int Out = cmbOut.SelectedIndex == -1 ? 0 : cmbOut.SelectedIndex;
			if(!m_init)
			{
				// Returns without an update when the chosen output equals the one decoded from the
				// stored number.
				int nOutNo = dispdat.FuncNo2OutIdx(GpFuncNo);
				if (Out == nOutNo) return;
				GpFuncNo = dispdat.Idx2FuncNo(Pat,Sub,Out);
			}

			lbInput1.Text= subs[Sub].outs[Out].att.sIn1;
			lbInput2.Text= subs[Sub].outs[Out].att.sIn2;
			lbOutput1.Text= subs[Sub].outs[Out].att.sOut1;
			btAtter.Text= subs[Sub].outs[Out].att.button;
			btAtter.Visible = (subs[Sub].outs[Out].att.nTansi != 0);

			if(!m_init)
			{
				m_manager.NeedToUpdateNode(drv.ID, drv.Level, m_manager.m_rootNode.ChainOfData, drv as IONodeData, true, false);
				m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
			}
		}

		/// <summary>
		/// Scans the root's children for a Module whose nChannelNo equals this channel; if several
		/// match, the last one wins. Without a match no dialog opens.
		/// </summary>
		private void ShowSettingDialog()
		{
			Driver drv = m_manager.m_rootNode.Data as Driver;

			Module modu = null;
			int nCur = 0;
			for(int i=0; i<m_manager.m_rootNode.Children.GetLength(0); i++)
			{
				Module md = m_manager.m_rootNode.Children[i].Data as Module;
				if(md.nChannelNo == channel)
				{
					nCur = i;
					modu = m_manager.m_rootNode.Children[i].Data as Module;
				}
			}
			if(modu == null) return;

			Form dialog = null;
			// nTansiAtt chooses the dialog class, and two of the dialogs also receive the checkbox
			// state. Values not listed leave dialog null.
			switch (modu.nTansiAtt)
			{
				case 6:
					dialog = new PWMOut(modu);
					break;
				case 5:
					dialog = new PLSOutput(modu);
					break;
				case 4:
					dialog = new Sig2Cnt(modu, chkSam.Checked); 
					break;
				case 3:
					dialog = new HiSpeedCont(modu, chkSam.Checked);
					break;
				case 7:
					dialog = new PLSChatch(modu);
					break;
			}
			if( dialog != null)
			{
				// Only an OK result updates that module's child node and re-fetches the root; the
				// dialog is disposed either way.
				if( dialog.ShowDialog(this) == DialogResult.OK )
				{
					m_manager.NeedToUpdateNode(drv.ID, modu.Level, m_manager.m_rootNode.Children[nCur].ChainOfData, modu as IONodeData, false, false);
					m_manager.m_rootNode = m_manager.NeedToGetIOTree(drv.ID);
				}
				dialog.Dispose();
			}
		}


		private void cmbPattern1_SelectedIndexChanged(object sender, System.EventArgs e) {
			SelChangePattern();
		}

		private void cmbSub1_SelectedIndexChanged(object sender, System.EventArgs e) {
			SelChangeSub();
		}

		private void chkSam1_CheckedChanged(object sender, System.EventArgs e) {
			SelChangeSam();
		}

		private void cmbOut1_SelectedIndexChanged(object sender, System.EventArgs e) {
			SelChangeOut();
		}

		private void btAtter1_Click(object sender, System.EventArgs e) {
			ShowSettingDialog();
			// Runs whether or not a dialog was shown or accepted.
			m_Setup.Replace2SigCntName();
		}

		private void btAtter1_VisibleChanged(object sender, System.EventArgs e) {
			// Keeps the attribute label's visibility in step with the button.
			lbTansi.Visible = btAtter.Visible;
		}
		/// <summary>
		/// Must run before any user interaction, since the handlers dereference m_manager.
		/// Selections are restored in order: the pattern first rebinds cmbSub, the sub then rebinds
		/// cmbOut, then the output and the checkbox are set.
		/// </summary>
		public void LoadPage(usSetupPage setPage, IodManager manager )
		{
			m_init=true;
			m_Setup= setPage;
			m_manager = manager;
			SetDispData();
			Driver drv = m_manager.m_rootNode.Data as Driver;
			cmbPattern.SelectedIndex= dispdat.FuncNo2Idx(GpFuncNo);
			cmbSub.SelectedIndex=dispdat.FuncNo2SubIdx(GpFuncNo);
			cmbOut.SelectedIndex=dispdat.FuncNo2OutIdx(GpFuncNo);
			chkSam.Checked=dispdat.FuncNo2Sam(GpFuncNo);
			m_init=false;
		}

		/// <summary>
		/// Rebinds and restores like LoadPage but keeps the current setup page and manager.
		/// </summary>
		public void RefreshPage()
		{
			m_init=true;
			SetDispData();
			cmbPattern.SelectedIndex= dispdat.FuncNo2Idx(GpFuncNo);
			cmbSub.SelectedIndex=dispdat.FuncNo2SubIdx(GpFuncNo);
			cmbOut.SelectedIndex=dispdat.FuncNo2OutIdx(GpFuncNo);
			chkSam.Checked=dispdat.FuncNo2Sam(GpFuncNo);
			m_init=false;
			if(bShowPattern)
			{
				cmbPattern.Enabled = true;
			}
			else
			{
				cmbPattern.Enabled = false;
			}
		}

		private void usChannelPage_Load(object sender, System.EventArgs e) {
			// Terminal captions come from channel_idx: channel 1 gives X0, X1 and Y0, and channel
			// 3 gives X4, X5 and Y2.
			gbGroup.Text="CH"+channel.ToString();
			lbX1.Text="X"+(channel_idx*2).ToString();
			lbX2.Text="X"+(1+channel_idx*2).ToString();
			lbY1.Text="Y"+channel_idx.ToString();

			// CHColor must be set before the control loads, because it is applied only here.
			cmbPattern.BackColor = m_Color;
			cmbSub.BackColor = m_Color;
			cmbOut.BackColor = m_Color;
			lbInput1.BackColor = m_Color;
			lbInput2.BackColor = m_Color;
			lbOutput1.BackColor = m_Color;
			btAtter.BackColor = m_Color;
			lbX1.BackColor = m_Color;
			lbX2.BackColor = m_Color;
			lbY1.BackColor = m_Color;
		}
	}
}
