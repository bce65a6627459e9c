/*
 * Shows a group box holding two radio buttons that choose between two values of a single setting
 * entry keyed "[sio],vcc". DoDataExchange exchanges that choice with stored data. The constructor
 * registers the label text as the title for that key in m_TitleTbl. ChangeSize applies a new size
 * and then stretches the group box to fill the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver
{
	public class VccControl : DriverControl
	{
		/// <summary>
		/// This is combined into "[sio],vcc", the key used by both the title table and the data
		/// exchange.
		/// </summary>
		public const string	EDIT_SIO_VCC_ENTRY	= "vcc";

		private System.Windows.Forms.Panel pnVCC;
		private System.Windows.Forms.Label lbVcc;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton rdVcc;
		private System.Windows.Forms.RadioButton rdRi;
		private System.Windows.Forms.GroupBox gpVccSet;
		private System.Windows.Forms.Label lbVccComment;

		public VccControl()
		{
			InitializeComponent();
			m_TitleTbl[string.Format("[sio],{0}", EDIT_SIO_VCC_ENTRY)]	= lbVcc.Text;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VccControl));
			this.pnVCC = new System.Windows.Forms.Panel();
			this.rdVcc = new System.Windows.Forms.RadioButton();
			this.lbVcc = new System.Windows.Forms.Label();
			this.rdRi = new System.Windows.Forms.RadioButton();
			this.gpVccSet = new System.Windows.Forms.GroupBox();
			this.lbVccComment = new System.Windows.Forms.Label();
			this.pnVCC.SuspendLayout();
			this.gpVccSet.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnVCC
			// 
			this.pnVCC.AccessibleDescription = ((string)(resources.GetObject("pnVCC.AccessibleDescription")));
			this.pnVCC.AccessibleName = ((string)(resources.GetObject("pnVCC.AccessibleName")));
			this.pnVCC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnVCC.Anchor")));
			this.pnVCC.AutoScroll = ((bool)(resources.GetObject("pnVCC.AutoScroll")));
			this.pnVCC.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnVCC.AutoScrollMargin")));
			this.pnVCC.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnVCC.AutoScrollMinSize")));
			this.pnVCC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnVCC.BackgroundImage")));
			this.pnVCC.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.rdVcc,
																				this.lbVcc,
																				this.rdRi});
			this.pnVCC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnVCC.Dock")));
			this.pnVCC.Enabled = ((bool)(resources.GetObject("pnVCC.Enabled")));
			this.pnVCC.Font = ((System.Drawing.Font)(resources.GetObject("pnVCC.Font")));
			this.pnVCC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnVCC.ImeMode")));
			this.pnVCC.Location = ((System.Drawing.Point)(resources.GetObject("pnVCC.Location")));
			this.pnVCC.Name = "pnVCC";
			this.pnVCC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnVCC.RightToLeft")));
			this.pnVCC.Size = ((System.Drawing.Size)(resources.GetObject("pnVCC.Size")));
			this.pnVCC.TabIndex = ((int)(resources.GetObject("pnVCC.TabIndex")));
			this.pnVCC.Text = resources.GetString("pnVCC.Text");
			this.pnVCC.Visible = ((bool)(resources.GetObject("pnVCC.Visible")));
			// 
			// rdVcc
			// 
			this.rdVcc.AccessibleDescription = ((string)(resources.GetObject("rdVcc.AccessibleDescription")));
			this.rdVcc.AccessibleName = ((string)(resources.GetObject("rdVcc.AccessibleName")));
			this.rdVcc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdVcc.Anchor")));
			this.rdVcc.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdVcc.Appearance")));
			this.rdVcc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdVcc.BackgroundImage")));
			this.rdVcc.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVcc.CheckAlign")));
			this.rdVcc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdVcc.Dock")));
			this.rdVcc.Enabled = ((bool)(resources.GetObject("rdVcc.Enabled")));
			this.rdVcc.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdVcc.FlatStyle")));
			this.rdVcc.Font = ((System.Drawing.Font)(resources.GetObject("rdVcc.Font")));
			this.rdVcc.Image = ((System.Drawing.Image)(resources.GetObject("rdVcc.Image")));
			this.rdVcc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVcc.ImageAlign")));
			this.rdVcc.ImageIndex = ((int)(resources.GetObject("rdVcc.ImageIndex")));
			this.rdVcc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdVcc.ImeMode")));
			this.rdVcc.Location = ((System.Drawing.Point)(resources.GetObject("rdVcc.Location")));
			this.rdVcc.Name = "rdVcc";
			this.rdVcc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdVcc.RightToLeft")));
			this.rdVcc.Size = ((System.Drawing.Size)(resources.GetObject("rdVcc.Size")));
			this.rdVcc.TabIndex = ((int)(resources.GetObject("rdVcc.TabIndex")));
			this.rdVcc.Text = resources.GetString("rdVcc.Text");
			this.rdVcc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdVcc.TextAlign")));
			this.rdVcc.Visible = ((bool)(resources.GetObject("rdVcc.Visible")));
			// 
			// lbVcc
			// 
			this.lbVcc.AccessibleDescription = ((string)(resources.GetObject("lbVcc.AccessibleDescription")));
			this.lbVcc.AccessibleName = ((string)(resources.GetObject("lbVcc.AccessibleName")));
			this.lbVcc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVcc.Anchor")));
			this.lbVcc.AutoSize = ((bool)(resources.GetObject("lbVcc.AutoSize")));
			this.lbVcc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVcc.Dock")));
			this.lbVcc.Enabled = ((bool)(resources.GetObject("lbVcc.Enabled")));
			this.lbVcc.Font = ((System.Drawing.Font)(resources.GetObject("lbVcc.Font")));
			this.lbVcc.Image = ((System.Drawing.Image)(resources.GetObject("lbVcc.Image")));
			this.lbVcc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVcc.ImageAlign")));
			this.lbVcc.ImageIndex = ((int)(resources.GetObject("lbVcc.ImageIndex")));
			this.lbVcc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVcc.ImeMode")));
			this.lbVcc.Location = ((System.Drawing.Point)(resources.GetObject("lbVcc.Location")));
			this.lbVcc.Name = "lbVcc";
			this.lbVcc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVcc.RightToLeft")));
			this.lbVcc.Size = ((System.Drawing.Size)(resources.GetObject("lbVcc.Size")));
			this.lbVcc.TabIndex = ((int)(resources.GetObject("lbVcc.TabIndex")));
			this.lbVcc.Text = resources.GetString("lbVcc.Text");
			this.lbVcc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVcc.TextAlign")));
			this.lbVcc.Visible = ((bool)(resources.GetObject("lbVcc.Visible")));
			// 
			// rdRi
			// 
			this.rdRi.AccessibleDescription = ((string)(resources.GetObject("rdRi.AccessibleDescription")));
			this.rdRi.AccessibleName = ((string)(resources.GetObject("rdRi.AccessibleName")));
			this.rdRi.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdRi.Anchor")));
			this.rdRi.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdRi.Appearance")));
			this.rdRi.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdRi.BackgroundImage")));
			this.rdRi.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdRi.CheckAlign")));
			this.rdRi.Checked = true;
			this.rdRi.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdRi.Dock")));
			this.rdRi.Enabled = ((bool)(resources.GetObject("rdRi.Enabled")));
			this.rdRi.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdRi.FlatStyle")));
			this.rdRi.Font = ((System.Drawing.Font)(resources.GetObject("rdRi.Font")));
			this.rdRi.Image = ((System.Drawing.Image)(resources.GetObject("rdRi.Image")));
			this.rdRi.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdRi.ImageAlign")));
			this.rdRi.ImageIndex = ((int)(resources.GetObject("rdRi.ImageIndex")));
			this.rdRi.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdRi.ImeMode")));
			this.rdRi.Location = ((System.Drawing.Point)(resources.GetObject("rdRi.Location")));
			this.rdRi.Name = "rdRi";
			this.rdRi.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdRi.RightToLeft")));
			this.rdRi.Size = ((System.Drawing.Size)(resources.GetObject("rdRi.Size")));
			this.rdRi.TabIndex = ((int)(resources.GetObject("rdRi.TabIndex")));
			this.rdRi.TabStop = true;
			this.rdRi.Text = resources.GetString("rdRi.Text");
			this.rdRi.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdRi.TextAlign")));
			this.rdRi.Visible = ((bool)(resources.GetObject("rdRi.Visible")));
			// 
			// gpVccSet
			// 
			this.gpVccSet.AccessibleDescription = ((string)(resources.GetObject("gpVccSet.AccessibleDescription")));
			this.gpVccSet.AccessibleName = ((string)(resources.GetObject("gpVccSet.AccessibleName")));
			this.gpVccSet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpVccSet.Anchor")));
			this.gpVccSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpVccSet.BackgroundImage")));
			this.gpVccSet.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lbVccComment,
																				   this.pnVCC});
			this.gpVccSet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpVccSet.Dock")));
			this.gpVccSet.Enabled = ((bool)(resources.GetObject("gpVccSet.Enabled")));
			this.gpVccSet.Font = ((System.Drawing.Font)(resources.GetObject("gpVccSet.Font")));
			this.gpVccSet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpVccSet.ImeMode")));
			this.gpVccSet.Location = ((System.Drawing.Point)(resources.GetObject("gpVccSet.Location")));
			this.gpVccSet.Name = "gpVccSet";
			this.gpVccSet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpVccSet.RightToLeft")));
			this.gpVccSet.Size = ((System.Drawing.Size)(resources.GetObject("gpVccSet.Size")));
			this.gpVccSet.TabIndex = ((int)(resources.GetObject("gpVccSet.TabIndex")));
			this.gpVccSet.TabStop = false;
			this.gpVccSet.Text = resources.GetString("gpVccSet.Text");
			this.gpVccSet.Visible = ((bool)(resources.GetObject("gpVccSet.Visible")));
			// 
			// lbVccComment
			// 
			this.lbVccComment.AccessibleDescription = ((string)(resources.GetObject("lbVccComment.AccessibleDescription")));
			this.lbVccComment.AccessibleName = ((string)(resources.GetObject("lbVccComment.AccessibleName")));
			this.lbVccComment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVccComment.Anchor")));
			this.lbVccComment.AutoSize = ((bool)(resources.GetObject("lbVccComment.AutoSize")));
			this.lbVccComment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVccComment.Dock")));
			this.lbVccComment.Enabled = ((bool)(resources.GetObject("lbVccComment.Enabled")));
			this.lbVccComment.Font = ((System.Drawing.Font)(resources.GetObject("lbVccComment.Font")));
			this.lbVccComment.Image = ((System.Drawing.Image)(resources.GetObject("lbVccComment.Image")));
			this.lbVccComment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVccComment.ImageAlign")));
			this.lbVccComment.ImageIndex = ((int)(resources.GetObject("lbVccComment.ImageIndex")));
			this.lbVccComment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVccComment.ImeMode")));
			this.lbVccComment.Location = ((System.Drawing.Point)(resources.GetObject("lbVccComment.Location")));
			this.lbVccComment.Name = "lbVccComment";
			this.lbVccComment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVccComment.RightToLeft")));
			this.lbVccComment.Size = ((System.Drawing.Size)(resources.GetObject("lbVccComment.Size")));
			this.lbVccComment.TabIndex = ((int)(resources.GetObject("lbVccComment.TabIndex")));
			this.lbVccComment.Text = resources.GetString("lbVccComment.Text");
			this.lbVccComment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVccComment.TextAlign")));
			this.lbVccComment.Visible = ((bool)(resources.GetObject("lbVccComment.Visible")));
			// 
			// this
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gpVccSet});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "VccControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.VccControl_EnabledChanged);
			this.Resize += new System.EventHandler(this.VccControl_Resize);
			this.pnVCC.ResumeLayout(false);
			this.gpVccSet.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		virtual public void	ChangeSize( System.Drawing.Size size )
		{
			Size	= size;
			EventResize();
		}

		private void VccControl_Resize(object sender, System.EventArgs e)
		{
		}

		virtual public void EventResize()
		{
			gpVccSet.Size	= Size;
		}

		private void VccControl_EnabledChanged(object sender, System.EventArgs e)
		{
			EventEnabledChanged();
		}

		virtual public void	EventEnabledChanged()
		{
			if(Enabled) {
			}
		}

		/// <summary>
		/// Both buttons bind to the same key: rdVcc stands for the value "1" and rdRi for "0".
		/// Whether the value is read or written depends on bSave, and the method returns 0 in every
		/// case.
		/// </summary>
		override public uint DoDataExchange(bool bSave)
		{
			DDX_Radio(bSave, rdVcc,	string.Format("[sio],{0}", EDIT_SIO_VCC_ENTRY), "1");
			DDX_Radio(bSave, rdRi,	string.Format("[sio],{0}", EDIT_SIO_VCC_ENTRY), "0");

			return	0;
		}
	}
}
