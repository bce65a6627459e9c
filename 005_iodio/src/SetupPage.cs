/*
 * Provides the driver's setup UI. The Form only serves as a container: its constructor moves its
 * designer-built label and button onto the host's tab page. Assigning RootNode rebuilds a
 * multi-line summary of the root Driver node in the label. The button opens a DrvSetup dialog for
 * that node, and on OK it notifies the manager, reloads the tree and redraws.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace iodio
{
	/// <summary>
	/// driver setup dialog window
	/// </summary>
	internal class SetupPage : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are keys looked up in the manager's m_rm resources, not display text.
		/// </summary>
		private const string BIT_NAME = "BitName";
		private const string INT_NAME = "WordName";
		private const string POINT_NAME = "Point";
		private const string POINT_UNIT = "PointUnit";
		private const string TYPE_NAME = "Type";
		private const string IN_NAME = "Input";
		private const string OUT_NAME = "Output";
		private const string MAINT_NAME = "OutKeep";

		// driver
		private IodManager manager = null;
		// root node
		private IOTreeNode rootNode = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The label shows the whole summary text built by DisplayData.
		/// </summary>
		private System.Windows.Forms.Label lbDriverName;
		private System.Windows.Forms.Button btnSetupDriver;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetupPage));
			this.lbDriverName = new System.Windows.Forms.Label();
			this.btnSetupDriver = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lbDriverName
			this.lbDriverName.AccessibleDescription = ((string)(resources.GetObject("lbDriverName.AccessibleDescription")));
			this.lbDriverName.AccessibleName = ((string)(resources.GetObject("lbDriverName.AccessibleName")));
			this.lbDriverName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDriverName.Anchor")));
			this.lbDriverName.AutoSize = ((bool)(resources.GetObject("lbDriverName.AutoSize")));
			this.lbDriverName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbDriverName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDriverName.Dock")));
			this.lbDriverName.Enabled = ((bool)(resources.GetObject("lbDriverName.Enabled")));
			this.lbDriverName.Font = ((System.Drawing.Font)(resources.GetObject("lbDriverName.Font")));
			this.lbDriverName.Image = ((System.Drawing.Image)(resources.GetObject("lbDriverName.Image")));
			this.lbDriverName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDriverName.ImageAlign")));
			this.lbDriverName.ImageIndex = ((int)(resources.GetObject("lbDriverName.ImageIndex")));
			this.lbDriverName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDriverName.ImeMode")));
			this.lbDriverName.Location = ((System.Drawing.Point)(resources.GetObject("lbDriverName.Location")));
			this.lbDriverName.Name = "lbDriverName";
			this.lbDriverName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDriverName.RightToLeft")));
			this.lbDriverName.Size = ((System.Drawing.Size)(resources.GetObject("lbDriverName.Size")));
			this.lbDriverName.TabIndex = ((int)(resources.GetObject("lbDriverName.TabIndex")));
			this.lbDriverName.Text = resources.GetString("lbDriverName.Text");
			this.lbDriverName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDriverName.TextAlign")));
			this.lbDriverName.Visible = ((bool)(resources.GetObject("lbDriverName.Visible")));
			// btnSetupDriver
			this.btnSetupDriver.AccessibleDescription = ((string)(resources.GetObject("btnSetupDriver.AccessibleDescription")));
			this.btnSetupDriver.AccessibleName = ((string)(resources.GetObject("btnSetupDriver.AccessibleName")));
			this.btnSetupDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSetupDriver.Anchor")));
			this.btnSetupDriver.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetupDriver.BackgroundImage")));
			this.btnSetupDriver.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSetupDriver.Dock")));
			this.btnSetupDriver.Enabled = ((bool)(resources.GetObject("btnSetupDriver.Enabled")));
			this.btnSetupDriver.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSetupDriver.FlatStyle")));
			this.btnSetupDriver.Font = ((System.Drawing.Font)(resources.GetObject("btnSetupDriver.Font")));
			this.btnSetupDriver.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupDriver.Image")));
			this.btnSetupDriver.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetupDriver.ImageAlign")));
			this.btnSetupDriver.ImageIndex = ((int)(resources.GetObject("btnSetupDriver.ImageIndex")));
			this.btnSetupDriver.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSetupDriver.ImeMode")));
			this.btnSetupDriver.Location = ((System.Drawing.Point)(resources.GetObject("btnSetupDriver.Location")));
			this.btnSetupDriver.Name = "btnSetupDriver";
			this.btnSetupDriver.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSetupDriver.RightToLeft")));
			this.btnSetupDriver.Size = ((System.Drawing.Size)(resources.GetObject("btnSetupDriver.Size")));
			this.btnSetupDriver.TabIndex = ((int)(resources.GetObject("btnSetupDriver.TabIndex")));
			this.btnSetupDriver.Text = resources.GetString("btnSetupDriver.Text");
			this.btnSetupDriver.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetupDriver.TextAlign")));
			this.btnSetupDriver.Visible = ((bool)(resources.GetObject("btnSetupDriver.Visible")));
			this.btnSetupDriver.Click += new System.EventHandler(this.btnSetupDriver_Click);
			// SetupPage
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.lbDriverName);
			this.Controls.Add(this.btnSetupDriver);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SetupPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}



		/// <summary>
		/// constsructor.
		/// </summary>
		public SetupPage()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}


		/// <summary>
		/// constsructor.
		/// </summary>
		/// <param name="tabPage">tab page</param>
		/// <param name="manager">driver</param>
		/// <param name="rootNode">root node</param>
		public SetupPage(Control tabPage, IodManager manager, IOTreeNode rootNode)
		{
			// デザイナ サポートに必要です
			InitializeComponent();
			// The manager must be set before DisplayData runs, because DisplayData reads
			// manager.m_rm.
			this.manager = manager;
			this.rootNode = rootNode;
			// The controls are copied to an array first because adding a control to another parent
			// removes it from this.Controls, which would change the collection during the loop.
			Control[] controlArray = new Control[this.Controls.Count];
			Int32 i = 0;
			foreach (Control control in this.Controls)
			{
				controlArray[i] = control;
				i++;
			}
			tabPage.Controls.AddRange(controlArray);
		}


		/// <summary>
		/// display data
		/// </summary>
		public void DisplayData()
		{
			// With no root, the previous label text is left unchanged.
			if (rootNode == null) {
				return;
			}
			// The first line is the driver model caption; each section after it is one line of
			// type or point count.
			string strText = ((Driver)rootNode.Data).GetCaption(IodManagerBase.CaptionType.eGcDrvModel);
			strText += "\r\n";

			// input section
			strText += manager.m_rm.GetString(IN_NAME) + "\r\n";
			// The point counts are fixed at IodManager.IN_COUNT and OUT_COUNT
			// whatever the type. With word type the tree holds only one terminal for that side.
			strText += " " + manager.m_rm.GetString(POINT_NAME) + ":" + IodManager.IN_COUNT.ToString("0") + manager.m_rm.GetString(POINT_UNIT) + "\r\n";
			strText += " " + manager.m_rm.GetString(TYPE_NAME) + ":";
			// The Driver type codes are compared as ints against the manager's bit code.
			if ((int)((Driver)rootNode.Data).nInType == IodManager.IO_VAR_BIT)
				strText += manager.m_rm.GetString(BIT_NAME) + "\r\n";
			else
				strText += manager.m_rm.GetString(INT_NAME) + "\r\n";

			// output section
			strText += manager.m_rm.GetString(OUT_NAME) + "\r\n";
			strText += " " + manager.m_rm.GetString(POINT_NAME) + ":" + IodManager.OUT_COUNT.ToString("0") + manager.m_rm.GetString(POINT_UNIT) + "\r\n";
			strText += " " + manager.m_rm.GetString(TYPE_NAME) + ":";
			if ((int)((Driver)rootNode.Data).nOutType == IodManager.IO_VAR_BIT)
				strText += manager.m_rm.GetString(BIT_NAME) + "\r\n";
			else
				strText += manager.m_rm.GetString(INT_NAME) + "\r\n";

			// maintenance//continue
			if (((Driver)rootNode.Data).nMaintenance == 1)
				strText += " " + manager.m_rm.GetString(MAINT_NAME) + "\r\n";

			// The whole summary is replaced in a single assignment.
			this.lbDriverName.Text = strText;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer-created components are disposed only on an explicit dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// mouse clicked setup button.
		/// </summary>
		private void btnSetupDriver_Click(object sender, System.EventArgs e)
		{
			// get root node
			Driver drvData = (Driver)rootNode.Data;
			// create setup dialog
			DrvSetup setup = new DrvSetup(drvData);
			// display setup dialog
			if (setup.ShowDialog(this.Parent) == DialogResult.OK)
			{
				// notice the change for IOMemoryTable
				manager.NeedToUpdateNode(drvData.ID, drvData.Level, rootNode.ChainOfData, drvData, true, false);
				// update root
				rootNode = manager.NeedToGetIOTree(drvData.ID);
				// update display
				DisplayData();
			}
			// cleanup
			setup.Dispose();
		}


		/// <summary>
		/// root node.
		/// </summary>
		public IOTreeNode RootNode
		{
			get
			{
				return rootNode;
			}
			set
			{
				// Every assignment redraws, including Reload and the call from ShowDriverSetup; a
				// null value leaves the old text in place.
				rootNode = value;
				DisplayData();
			}
		}
	}
}
