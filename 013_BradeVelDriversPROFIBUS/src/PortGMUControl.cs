/*
 * Provides the port settings panel with three numeric fields: slave ID, timeout and retry count.
 * The constructor sets each field's range and registers its label under a "[gmu],name" key for the
 * node list. DoDataExchange moves the fields to or from those same keys in a fixed order, checking
 * each range before a save. CheckValueBeforeSave is the shared check, and the Default button hands
 * off to the base class's SetDefaultValue.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime;

namespace BradeVel.Drivers.PROFIBUS
{
	public class PortGMUControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		private System.Windows.Forms.Button bnDefault;
		private System.Windows.Forms.NumericUpDown udSlaveID;
		private System.Windows.Forms.Label lbSlaveID;
		private System.Windows.Forms.GroupBox gbPacketTransfer;
		private System.Windows.Forms.NumericUpDown udTimeout;
		private System.Windows.Forms.Label lbTimeout1;
		private System.Windows.Forms.Label lbTimeout;
		private System.Windows.Forms.Label lbRetry;
		private System.Windows.Forms.NumericUpDown udRetry;
		private System.Windows.Forms.Label lbWarning;
		private System.ComponentModel.IContainer components;
		
		public PortGMUControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// tweaking GUI elements
			ControlShow( "lbComment", false );

			// Initialize the Values of a control 
			udSlaveID.Minimum = 0;
			// These ranges also feed the error messages in DoDataExchange, which print
			// Minimum-Maximum, so the slave ID message reports 0-125.
			udSlaveID.Maximum = 125;
			udTimeout.Minimum = 1;
			udTimeout.Maximum = 127;
			udRetry.Minimum = 0;
			udRetry.Maximum = 255;

            //Register Control Title at Node List
			m_TitleTbl[string.Format("[gmu],{0}", "slaveid")] = lbSlaveID.Text;
			m_TitleTbl[string.Format("[gmu],{0}", "timeout")] = lbTimeout.Text;
			m_TitleTbl[string.Format("[gmu],{0}", "retry")] = lbRetry.Text;

            //Register Control Description at Description field
			m_FooterTbl[string.Format("[gmu],{0}", "timeout")] = lbTimeout1.Text;
			
			//Only change "Group" at this constructor
			this.Group = "guiportgmu";
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortGMUControl));
			this.bnDefault = new System.Windows.Forms.Button();
			this.udSlaveID = new System.Windows.Forms.NumericUpDown();
			this.lbSlaveID = new System.Windows.Forms.Label();
			this.gbPacketTransfer = new System.Windows.Forms.GroupBox();
			this.lbWarning = new System.Windows.Forms.Label();
			this.udTimeout = new System.Windows.Forms.NumericUpDown();
			this.lbTimeout1 = new System.Windows.Forms.Label();
			this.lbTimeout = new System.Windows.Forms.Label();
			this.lbRetry = new System.Windows.Forms.Label();
			this.udRetry = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.udSlaveID)).BeginInit();
			this.gbPacketTransfer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udRetry)).BeginInit();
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
			// udSlaveID
			// 
			this.udSlaveID.AccessibleDescription = ((string)(resources.GetObject("udSlaveID.AccessibleDescription")));
			this.udSlaveID.AccessibleName = ((string)(resources.GetObject("udSlaveID.AccessibleName")));
			this.udSlaveID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udSlaveID.Anchor")));
			this.udSlaveID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udSlaveID.Dock")));
			this.udSlaveID.Enabled = ((bool)(resources.GetObject("udSlaveID.Enabled")));
			this.udSlaveID.Font = ((System.Drawing.Font)(resources.GetObject("udSlaveID.Font")));
			this.udSlaveID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udSlaveID.ImeMode")));
			this.udSlaveID.Location = ((System.Drawing.Point)(resources.GetObject("udSlaveID.Location")));
			this.udSlaveID.Name = "udSlaveID";
			this.udSlaveID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udSlaveID.RightToLeft")));
			this.udSlaveID.Size = ((System.Drawing.Size)(resources.GetObject("udSlaveID.Size")));
			this.udSlaveID.TabIndex = ((int)(resources.GetObject("udSlaveID.TabIndex")));
			this.udSlaveID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udSlaveID.TextAlign")));
			this.udSlaveID.ThousandsSeparator = ((bool)(resources.GetObject("udSlaveID.ThousandsSeparator")));
			this.udSlaveID.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udSlaveID.UpDownAlign")));
			this.udSlaveID.Visible = ((bool)(resources.GetObject("udSlaveID.Visible")));
			// 
			// lbSlaveID
			// 
			this.lbSlaveID.AccessibleDescription = ((string)(resources.GetObject("lbSlaveID.AccessibleDescription")));
			this.lbSlaveID.AccessibleName = ((string)(resources.GetObject("lbSlaveID.AccessibleName")));
			this.lbSlaveID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSlaveID.Anchor")));
			this.lbSlaveID.AutoSize = ((bool)(resources.GetObject("lbSlaveID.AutoSize")));
			this.lbSlaveID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSlaveID.Dock")));
			this.lbSlaveID.Enabled = ((bool)(resources.GetObject("lbSlaveID.Enabled")));
			this.lbSlaveID.Font = ((System.Drawing.Font)(resources.GetObject("lbSlaveID.Font")));
			this.lbSlaveID.Image = ((System.Drawing.Image)(resources.GetObject("lbSlaveID.Image")));
			this.lbSlaveID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlaveID.ImageAlign")));
			this.lbSlaveID.ImageIndex = ((int)(resources.GetObject("lbSlaveID.ImageIndex")));
			this.lbSlaveID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSlaveID.ImeMode")));
			this.lbSlaveID.Location = ((System.Drawing.Point)(resources.GetObject("lbSlaveID.Location")));
			this.lbSlaveID.Name = "lbSlaveID";
			this.lbSlaveID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSlaveID.RightToLeft")));
			this.lbSlaveID.Size = ((System.Drawing.Size)(resources.GetObject("lbSlaveID.Size")));
			this.lbSlaveID.TabIndex = ((int)(resources.GetObject("lbSlaveID.TabIndex")));
			this.lbSlaveID.Text = resources.GetString("lbSlaveID.Text");
			this.lbSlaveID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlaveID.TextAlign")));
			this.lbSlaveID.Visible = ((bool)(resources.GetObject("lbSlaveID.Visible")));
			// 
			// gbPacketTransfer
			// 
			this.gbPacketTransfer.AccessibleDescription = ((string)(resources.GetObject("gbPacketTransfer.AccessibleDescription")));
			this.gbPacketTransfer.AccessibleName = ((string)(resources.GetObject("gbPacketTransfer.AccessibleName")));
			this.gbPacketTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbPacketTransfer.Anchor")));
			this.gbPacketTransfer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbPacketTransfer.BackgroundImage")));
			this.gbPacketTransfer.Controls.Add(this.lbWarning);
			this.gbPacketTransfer.Controls.Add(this.udTimeout);
			this.gbPacketTransfer.Controls.Add(this.lbTimeout1);
			this.gbPacketTransfer.Controls.Add(this.lbTimeout);
			this.gbPacketTransfer.Controls.Add(this.lbRetry);
			this.gbPacketTransfer.Controls.Add(this.udRetry);
			this.gbPacketTransfer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbPacketTransfer.Dock")));
			this.gbPacketTransfer.Enabled = ((bool)(resources.GetObject("gbPacketTransfer.Enabled")));
			this.gbPacketTransfer.Font = ((System.Drawing.Font)(resources.GetObject("gbPacketTransfer.Font")));
			this.gbPacketTransfer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbPacketTransfer.ImeMode")));
			this.gbPacketTransfer.Location = ((System.Drawing.Point)(resources.GetObject("gbPacketTransfer.Location")));
			this.gbPacketTransfer.Name = "gbPacketTransfer";
			this.gbPacketTransfer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbPacketTransfer.RightToLeft")));
			this.gbPacketTransfer.Size = ((System.Drawing.Size)(resources.GetObject("gbPacketTransfer.Size")));
			this.gbPacketTransfer.TabIndex = ((int)(resources.GetObject("gbPacketTransfer.TabIndex")));
			this.gbPacketTransfer.TabStop = false;
			this.gbPacketTransfer.Text = resources.GetString("gbPacketTransfer.Text");
			this.gbPacketTransfer.Visible = ((bool)(resources.GetObject("gbPacketTransfer.Visible")));
			// 
			// lbWarning
			// 
			this.lbWarning.AccessibleDescription = ((string)(resources.GetObject("lbWarning.AccessibleDescription")));
			this.lbWarning.AccessibleName = ((string)(resources.GetObject("lbWarning.AccessibleName")));
			this.lbWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarning.Anchor")));
			this.lbWarning.AutoSize = ((bool)(resources.GetObject("lbWarning.AutoSize")));
			this.lbWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarning.Dock")));
			this.lbWarning.Enabled = ((bool)(resources.GetObject("lbWarning.Enabled")));
			this.lbWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbWarning.Font")));
			this.lbWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbWarning.Image")));
			this.lbWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarning.ImageAlign")));
			this.lbWarning.ImageIndex = ((int)(resources.GetObject("lbWarning.ImageIndex")));
			this.lbWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarning.ImeMode")));
			this.lbWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbWarning.Location")));
			this.lbWarning.Name = "lbWarning";
			this.lbWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarning.RightToLeft")));
			this.lbWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbWarning.Size")));
			this.lbWarning.TabIndex = ((int)(resources.GetObject("lbWarning.TabIndex")));
			this.lbWarning.Text = resources.GetString("lbWarning.Text");
			this.lbWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarning.TextAlign")));
			this.lbWarning.Visible = ((bool)(resources.GetObject("lbWarning.Visible")));
			// 
			// udTimeout
			// 
			this.udTimeout.AccessibleDescription = ((string)(resources.GetObject("udTimeout.AccessibleDescription")));
			this.udTimeout.AccessibleName = ((string)(resources.GetObject("udTimeout.AccessibleName")));
			this.udTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udTimeout.Anchor")));
			this.udTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udTimeout.Dock")));
			this.udTimeout.Enabled = ((bool)(resources.GetObject("udTimeout.Enabled")));
			this.udTimeout.Font = ((System.Drawing.Font)(resources.GetObject("udTimeout.Font")));
			this.udTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udTimeout.ImeMode")));
			this.udTimeout.Location = ((System.Drawing.Point)(resources.GetObject("udTimeout.Location")));
			this.udTimeout.Name = "udTimeout";
			this.udTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udTimeout.RightToLeft")));
			this.udTimeout.Size = ((System.Drawing.Size)(resources.GetObject("udTimeout.Size")));
			this.udTimeout.TabIndex = ((int)(resources.GetObject("udTimeout.TabIndex")));
			this.udTimeout.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udTimeout.TextAlign")));
			this.udTimeout.ThousandsSeparator = ((bool)(resources.GetObject("udTimeout.ThousandsSeparator")));
			this.udTimeout.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udTimeout.UpDownAlign")));
			this.udTimeout.Visible = ((bool)(resources.GetObject("udTimeout.Visible")));
			// 
			// lbTimeout1
			// 
			this.lbTimeout1.AccessibleDescription = ((string)(resources.GetObject("lbTimeout1.AccessibleDescription")));
			this.lbTimeout1.AccessibleName = ((string)(resources.GetObject("lbTimeout1.AccessibleName")));
			this.lbTimeout1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTimeout1.Anchor")));
			this.lbTimeout1.AutoSize = ((bool)(resources.GetObject("lbTimeout1.AutoSize")));
			this.lbTimeout1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTimeout1.Dock")));
			this.lbTimeout1.Enabled = ((bool)(resources.GetObject("lbTimeout1.Enabled")));
			this.lbTimeout1.Font = ((System.Drawing.Font)(resources.GetObject("lbTimeout1.Font")));
			this.lbTimeout1.Image = ((System.Drawing.Image)(resources.GetObject("lbTimeout1.Image")));
			this.lbTimeout1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTimeout1.ImageAlign")));
			this.lbTimeout1.ImageIndex = ((int)(resources.GetObject("lbTimeout1.ImageIndex")));
			this.lbTimeout1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTimeout1.ImeMode")));
			this.lbTimeout1.Location = ((System.Drawing.Point)(resources.GetObject("lbTimeout1.Location")));
			this.lbTimeout1.Name = "lbTimeout1";
			this.lbTimeout1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTimeout1.RightToLeft")));
			this.lbTimeout1.Size = ((System.Drawing.Size)(resources.GetObject("lbTimeout1.Size")));
			this.lbTimeout1.TabIndex = ((int)(resources.GetObject("lbTimeout1.TabIndex")));
			this.lbTimeout1.Text = resources.GetString("lbTimeout1.Text");
			this.lbTimeout1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTimeout1.TextAlign")));
			this.lbTimeout1.Visible = ((bool)(resources.GetObject("lbTimeout1.Visible")));
			// 
			// lbTimeout
			// 
			this.lbTimeout.AccessibleDescription = ((string)(resources.GetObject("lbTimeout.AccessibleDescription")));
			this.lbTimeout.AccessibleName = ((string)(resources.GetObject("lbTimeout.AccessibleName")));
			this.lbTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTimeout.Anchor")));
			this.lbTimeout.AutoSize = ((bool)(resources.GetObject("lbTimeout.AutoSize")));
			this.lbTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTimeout.Dock")));
			this.lbTimeout.Enabled = ((bool)(resources.GetObject("lbTimeout.Enabled")));
			this.lbTimeout.Font = ((System.Drawing.Font)(resources.GetObject("lbTimeout.Font")));
			this.lbTimeout.Image = ((System.Drawing.Image)(resources.GetObject("lbTimeout.Image")));
			this.lbTimeout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTimeout.ImageAlign")));
			this.lbTimeout.ImageIndex = ((int)(resources.GetObject("lbTimeout.ImageIndex")));
			this.lbTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTimeout.ImeMode")));
			this.lbTimeout.Location = ((System.Drawing.Point)(resources.GetObject("lbTimeout.Location")));
			this.lbTimeout.Name = "lbTimeout";
			this.lbTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTimeout.RightToLeft")));
			this.lbTimeout.Size = ((System.Drawing.Size)(resources.GetObject("lbTimeout.Size")));
			this.lbTimeout.TabIndex = ((int)(resources.GetObject("lbTimeout.TabIndex")));
			this.lbTimeout.Text = resources.GetString("lbTimeout.Text");
			this.lbTimeout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTimeout.TextAlign")));
			this.lbTimeout.Visible = ((bool)(resources.GetObject("lbTimeout.Visible")));
			// 
			// lbRetry
			// 
			this.lbRetry.AccessibleDescription = ((string)(resources.GetObject("lbRetry.AccessibleDescription")));
			this.lbRetry.AccessibleName = ((string)(resources.GetObject("lbRetry.AccessibleName")));
			this.lbRetry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbRetry.Anchor")));
			this.lbRetry.AutoSize = ((bool)(resources.GetObject("lbRetry.AutoSize")));
			this.lbRetry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbRetry.Dock")));
			this.lbRetry.Enabled = ((bool)(resources.GetObject("lbRetry.Enabled")));
			this.lbRetry.Font = ((System.Drawing.Font)(resources.GetObject("lbRetry.Font")));
			this.lbRetry.Image = ((System.Drawing.Image)(resources.GetObject("lbRetry.Image")));
			this.lbRetry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbRetry.ImageAlign")));
			this.lbRetry.ImageIndex = ((int)(resources.GetObject("lbRetry.ImageIndex")));
			this.lbRetry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbRetry.ImeMode")));
			this.lbRetry.Location = ((System.Drawing.Point)(resources.GetObject("lbRetry.Location")));
			this.lbRetry.Name = "lbRetry";
			this.lbRetry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbRetry.RightToLeft")));
			this.lbRetry.Size = ((System.Drawing.Size)(resources.GetObject("lbRetry.Size")));
			this.lbRetry.TabIndex = ((int)(resources.GetObject("lbRetry.TabIndex")));
			this.lbRetry.Text = resources.GetString("lbRetry.Text");
			this.lbRetry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbRetry.TextAlign")));
			this.lbRetry.Visible = ((bool)(resources.GetObject("lbRetry.Visible")));
			// 
			// udRetry
			// 
			this.udRetry.AccessibleDescription = ((string)(resources.GetObject("udRetry.AccessibleDescription")));
			this.udRetry.AccessibleName = ((string)(resources.GetObject("udRetry.AccessibleName")));
			this.udRetry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udRetry.Anchor")));
			this.udRetry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udRetry.Dock")));
			this.udRetry.Enabled = ((bool)(resources.GetObject("udRetry.Enabled")));
			this.udRetry.Font = ((System.Drawing.Font)(resources.GetObject("udRetry.Font")));
			this.udRetry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udRetry.ImeMode")));
			this.udRetry.Location = ((System.Drawing.Point)(resources.GetObject("udRetry.Location")));
			this.udRetry.Name = "udRetry";
			this.udRetry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udRetry.RightToLeft")));
			this.udRetry.Size = ((System.Drawing.Size)(resources.GetObject("udRetry.Size")));
			this.udRetry.TabIndex = ((int)(resources.GetObject("udRetry.TabIndex")));
			this.udRetry.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udRetry.TextAlign")));
			this.udRetry.ThousandsSeparator = ((bool)(resources.GetObject("udRetry.ThousandsSeparator")));
			this.udRetry.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udRetry.UpDownAlign")));
			this.udRetry.Visible = ((bool)(resources.GetObject("udRetry.Visible")));
			// 
			// PortGMUControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.gbPacketTransfer);
			this.Controls.Add(this.udSlaveID);
			this.Controls.Add(this.lbSlaveID);
			this.Controls.Add(this.bnDefault);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PortGMUControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.udSlaveID)).EndInit();
			this.gbPacketTransfer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udRetry)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		//Define DataExchange action.
		public override UInt32 DoDataExchange(bool bSave)
		{
			// Validation runs only when saving; a load exchanges all three fields and returns 0.
			// Fields are written one at a time, so if timeout fails, slave ID has already been
			// saved before 65535 is returned and focus moves to the bad field.
			if(bSave && this.CheckValueBeforeSave(udSlaveID) == false)
			{
				string strMemberName = string.Format("{0}.String", this.GetType().Namespace);
				ResourceManager rm = new ResourceManager(strMemberName, System.Reflection.Assembly.GetExecutingAssembly());
				String strErrorMsg = rm.GetString("SlaveIDError");
				MessageBox.Show(strErrorMsg + " " + udSlaveID.Minimum + "-" + udSlaveID.Maximum, rm.GetString("Name") );

				udSlaveID.Focus();
				return 65535;
			}
			DDX_Text(bSave, udSlaveID, string.Format("[gmu],{0}", "slaveid"));
			if(bSave && this.CheckValueBeforeSave(udTimeout) == false)
			{
				string strMemberName = string.Format("{0}.String", this.GetType().Namespace);
				ResourceManager rm = new ResourceManager(strMemberName, System.Reflection.Assembly.GetExecutingAssembly());
				String strErrorMsg = rm.GetString("TimeOutRangeError");
				MessageBox.Show(strErrorMsg + " " + udTimeout.Minimum + "-" + udTimeout.Maximum, rm.GetString("Name") );
				udTimeout.Focus();
				return 65535;
			}
			DDX_Text(bSave, udTimeout, string.Format("[gmu],{0}", "timeout"));
			if(bSave && this.CheckValueBeforeSave(udRetry) == false)
			{	
				string strMemberName = string.Format("{0}.String", this.GetType().Namespace);
				ResourceManager rm = new ResourceManager(strMemberName, System.Reflection.Assembly.GetExecutingAssembly());
				String strErrorMsg = rm.GetString("RetryRangeError");
				MessageBox.Show(strErrorMsg + " " + udRetry.Minimum + "-" + udRetry.Maximum, rm.GetString("Name") );
				udRetry.Focus();
				return 65535;
			}
			DDX_Text(bSave, udRetry, string.Format("[gmu],{0}", "retry"));
			return 0;
		}

        //Event handler
		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			this.SetDefaultValue(true);
		}

        //Original method
		private bool CheckValueBeforeSave(System.Windows.Forms.NumericUpDown udCheckItem)
		{
			uint nVal = 0;
			// Conversion to UInt16 fails on a minus sign, non-numeric text or anything above
			// 65535, and any such failure counts as out of range.
			try
			{
                //When number has a minus sign this method returns error.
				nVal = Convert.ToUInt16(udCheckItem.Text);
			}
			catch (Exception)
			{
				return false;
			}
			// Both the typed text and Value are compared, since the text can hold an entry the
			// control has not yet committed to Value. For example, retry text "300" parses but
			// exceeds 255, so the check returns false.
			if ((nVal < udCheckItem.Minimum) || (nVal > udCheckItem.Maximum) ||
				(udCheckItem.Value < udCheckItem.Minimum) || (udCheckItem.Value > udCheckItem.Maximum))
			{
				return false;
			}
			return true;
		}
	}
}
