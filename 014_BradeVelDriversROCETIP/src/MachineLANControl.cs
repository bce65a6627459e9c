/*
 * Provides a WinForms settings page for a LAN-connected PLC node, moving values between its
 * controls and the m_api property store under "[node],..." keys. Series combo indices 0–3 are
 * built-in models; index 4 and up selects a user tag-data model kept in an EXTFile, listed in
 * cbIOIFile and created, imported or edited through IOIEntryList. The host passes in-use addresses
 * through NotifyUsingAddressName, which turns tracking on. While tracking is on, tag renames in
 * the editor are written back into those addresses and the model is marked CONVERTED, which
 * DoDataExchange saves as model -3. The Group setter loads the file list and edit mode only once
 * m_api is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BradeVel.Drivers.ROC_ETIP
{
	public class MachineLANControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		#region Member Variables
		private BradeVel.BaseClasses.EditDriver.IPControl ipControl;
		/// <summary>
		/// ResourceManager for string
		/// </summary>
		private System.Resources.ResourceManager m_MyrmString;
		private System.Windows.Forms.Label lbIPAddress;
		private System.Windows.Forms.NumericUpDown udSlotNumber;
		private System.Windows.Forms.Label lbSlotNumber;
		private System.Windows.Forms.Label lbChangeSeriesWarning;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox cbPlcSeries;
		private System.Windows.Forms.Label lbSeries;
		private System.Windows.Forms.CheckBox chEnableSlot;
		private System.ComponentModel.IContainer components;
		#endregion
		/// <summary>
		/// Model number now selected; values below EXTFile.FIRST_MODEL are the built-in series
		/// indices, others are EXTFile models.
		/// </summary>
		private ushort m_CurModel;
		private EXTFile m_EXTFile;
		private XMLFile m_XMLSettings;
		private System.Windows.Forms.Button btImport;
		private System.Windows.Forms.Button btNew;
		private System.Windows.Forms.Button btEdit;
		private System.Windows.Forms.ComboBox cbIOIFile;
		private System.Windows.Forms.Label lbIOIFile;
		/// <summary>
		/// Set after the first read-only notice in MachineLANControl_Paint, so the notice appears
		/// once.
		/// </summary>
		private bool m_bShowedMessage;
		/// <summary>
		/// Model loaded by DoDataExchange(false); compared with m_CurModel to decide whether a save
		/// writes the -1 or -3 marker.
		/// </summary>
		private ushort m_InitModel;
		private IOI_CHANGED_VALUE m_ChangedModel;
		/// <summary>
		/// Set from DriverProperty.IsEditableExtFile in SetExtEdit; false puts the page in
		/// view-only mode for tag data.
		/// </summary>
		private bool m_bEnableEdit = true;
		/// <summary>
		/// True until NotifyUsingAddressName runs for a user model; set back to true whenever the
		/// series or the IOI file changes.
		/// </summary>
		private bool m_bStopTrackingInUseTagList = true;
		/// <summary>
		/// Parallel arrays with one entry per address passed to NotifyUsingAddressName.
		/// </summary>
		private BradeVel.BaseClasses.EditDriver.AddressInformation[] m_InUseAddressList;
		private bool[] m_InUseIsCurrentList;
		private string[] m_InUseTagList;
		private string m_PlcName;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public MachineLANControl()
		{
			InitializeComponent();
			// Group name
			this.Group = "guimachinesio";

			// The string resource base name is "<namespace>.String", read from the executing
			// assembly.
			string assemblyClassNameSpace = this.GetType().Namespace;
			// Create resource string
			string assemblyString = string.Format("{0}.String", 
				assemblyClassNameSpace);
			m_MyrmString = new System.Resources.ResourceManager(assemblyString, 
				System.Reflection.Assembly.GetExecutingAssembly());

			// Add Title, display name and 
			// used to keep old style config file
            m_TitleTbl[string.Format("[node],{0}", "model")] = this.lbSeries.Text;
            m_TitleTbl[string.Format("[node],{0}", "IPAddress")] = this.lbIPAddress.Text;
            // The EnableSlot title comes from the resource because the checkbox text is cleared
            // after each exchange.
            m_TitleTbl[string.Format("[node],{0}", "EnableSlot")] = m_MyrmString.GetString("LABEL_TEXT_ENABLE_SLOT");
            m_TitleTbl[string.Format("[node],{0}", "SlotNumber")] = this.lbSlotNumber.Text;
            m_TitleTbl[string.Format("[node],{0}", "IOIFile")] = this.lbIOIFile.Text;

			// Create object.
			m_XMLSettings = new XMLFile();
			m_EXTFile = new EXTFile();
			m_EXTFile.m_ulMaxEXTFileSize = m_XMLSettings.MaxEXTFileSize;
			this.m_InUseAddressList = null;
			this.m_InUseIsCurrentList = null;
			this.m_InUseTagList = null;
			this.m_bStopTrackingInUseTagList = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			// PerformClosed runs after base disposal whether disposing is true or false.
			PerformClosed(this, new EventArgs());
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineLANControl));
			this.udSlotNumber = new System.Windows.Forms.NumericUpDown();
			this.lbSlotNumber = new System.Windows.Forms.Label();
			this.lbIPAddress = new System.Windows.Forms.Label();
			this.ipControl = new BradeVel.BaseClasses.EditDriver.IPControl();
			this.lbChangeSeriesWarning = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cbPlcSeries = new System.Windows.Forms.ComboBox();
			this.lbSeries = new System.Windows.Forms.Label();
			this.chEnableSlot = new System.Windows.Forms.CheckBox();
			this.btNew = new System.Windows.Forms.Button();
			this.btEdit = new System.Windows.Forms.Button();
			this.cbIOIFile = new System.Windows.Forms.ComboBox();
			this.lbIOIFile = new System.Windows.Forms.Label();
			this.btImport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.udSlotNumber)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// udSlotNumber
			// 
			this.udSlotNumber.AccessibleDescription = resources.GetString("udSlotNumber.AccessibleDescription");
			this.udSlotNumber.AccessibleName = resources.GetString("udSlotNumber.AccessibleName");
			this.udSlotNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udSlotNumber.Anchor")));
			this.udSlotNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udSlotNumber.Dock")));
			this.udSlotNumber.Enabled = ((bool)(resources.GetObject("udSlotNumber.Enabled")));
			this.udSlotNumber.Font = ((System.Drawing.Font)(resources.GetObject("udSlotNumber.Font")));
			this.udSlotNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udSlotNumber.ImeMode")));
			this.udSlotNumber.Location = ((System.Drawing.Point)(resources.GetObject("udSlotNumber.Location")));
			this.udSlotNumber.Maximum = new System.Decimal(new int[] {
																		 20,
																		 0,
																		 0,
																		 0});
			this.udSlotNumber.Name = "udSlotNumber";
			this.udSlotNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udSlotNumber.RightToLeft")));
			this.udSlotNumber.Size = ((System.Drawing.Size)(resources.GetObject("udSlotNumber.Size")));
			this.udSlotNumber.TabIndex = ((int)(resources.GetObject("udSlotNumber.TabIndex")));
			this.udSlotNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udSlotNumber.TextAlign")));
			this.udSlotNumber.ThousandsSeparator = ((bool)(resources.GetObject("udSlotNumber.ThousandsSeparator")));
			this.udSlotNumber.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udSlotNumber.UpDownAlign")));
			this.udSlotNumber.Visible = ((bool)(resources.GetObject("udSlotNumber.Visible")));
			// 
			// lbSlotNumber
			// 
			this.lbSlotNumber.AccessibleDescription = resources.GetString("lbSlotNumber.AccessibleDescription");
			this.lbSlotNumber.AccessibleName = resources.GetString("lbSlotNumber.AccessibleName");
			this.lbSlotNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSlotNumber.Anchor")));
			this.lbSlotNumber.AutoSize = ((bool)(resources.GetObject("lbSlotNumber.AutoSize")));
			this.lbSlotNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSlotNumber.Dock")));
			this.lbSlotNumber.Enabled = ((bool)(resources.GetObject("lbSlotNumber.Enabled")));
			this.lbSlotNumber.Font = ((System.Drawing.Font)(resources.GetObject("lbSlotNumber.Font")));
			this.lbSlotNumber.Image = ((System.Drawing.Image)(resources.GetObject("lbSlotNumber.Image")));
			this.lbSlotNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlotNumber.ImageAlign")));
			this.lbSlotNumber.ImageIndex = ((int)(resources.GetObject("lbSlotNumber.ImageIndex")));
			this.lbSlotNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSlotNumber.ImeMode")));
			this.lbSlotNumber.Location = ((System.Drawing.Point)(resources.GetObject("lbSlotNumber.Location")));
			this.lbSlotNumber.Name = "lbSlotNumber";
			this.lbSlotNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSlotNumber.RightToLeft")));
			this.lbSlotNumber.Size = ((System.Drawing.Size)(resources.GetObject("lbSlotNumber.Size")));
			this.lbSlotNumber.TabIndex = ((int)(resources.GetObject("lbSlotNumber.TabIndex")));
			this.lbSlotNumber.Text = resources.GetString("lbSlotNumber.Text");
			this.lbSlotNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlotNumber.TextAlign")));
			this.lbSlotNumber.Visible = ((bool)(resources.GetObject("lbSlotNumber.Visible")));
			// 
			// lbIPAddress
			// 
			this.lbIPAddress.AccessibleDescription = resources.GetString("lbIPAddress.AccessibleDescription");
			this.lbIPAddress.AccessibleName = resources.GetString("lbIPAddress.AccessibleName");
			this.lbIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbIPAddress.Anchor")));
			this.lbIPAddress.AutoSize = ((bool)(resources.GetObject("lbIPAddress.AutoSize")));
			this.lbIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbIPAddress.Dock")));
			this.lbIPAddress.Enabled = ((bool)(resources.GetObject("lbIPAddress.Enabled")));
			this.lbIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("lbIPAddress.Font")));
			this.lbIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("lbIPAddress.Image")));
			this.lbIPAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIPAddress.ImageAlign")));
			this.lbIPAddress.ImageIndex = ((int)(resources.GetObject("lbIPAddress.ImageIndex")));
			this.lbIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbIPAddress.ImeMode")));
			this.lbIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("lbIPAddress.Location")));
			this.lbIPAddress.Name = "lbIPAddress";
			this.lbIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbIPAddress.RightToLeft")));
			this.lbIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("lbIPAddress.Size")));
			this.lbIPAddress.TabIndex = ((int)(resources.GetObject("lbIPAddress.TabIndex")));
			this.lbIPAddress.Text = resources.GetString("lbIPAddress.Text");
			this.lbIPAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIPAddress.TextAlign")));
			this.lbIPAddress.Visible = ((bool)(resources.GetObject("lbIPAddress.Visible")));
			// 
			// ipControl
			// 
			this.ipControl.AccessibleDescription = resources.GetString("ipControl.AccessibleDescription");
			this.ipControl.AccessibleName = resources.GetString("ipControl.AccessibleName");
			this.ipControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ipControl.Anchor")));
			this.ipControl.AutoScroll = ((bool)(resources.GetObject("ipControl.AutoScroll")));
			this.ipControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMargin")));
			this.ipControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMinSize")));
			this.ipControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipControl.BackgroundImage")));
			this.ipControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ipControl.Dock")));
			this.ipControl.Enabled = ((bool)(resources.GetObject("ipControl.Enabled")));
			this.ipControl.Font = ((System.Drawing.Font)(resources.GetObject("ipControl.Font")));
			this.ipControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ipControl.ImeMode")));
			this.ipControl.Location = ((System.Drawing.Point)(resources.GetObject("ipControl.Location")));
			this.ipControl.Name = "ipControl";
			this.ipControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ipControl.RightToLeft")));
			this.ipControl.Size = ((System.Drawing.Size)(resources.GetObject("ipControl.Size")));
			this.ipControl.TabIndex = ((int)(resources.GetObject("ipControl.TabIndex")));
			this.ipControl.Visible = ((bool)(resources.GetObject("ipControl.Visible")));
			// 
			// lbChangeSeriesWarning
			// 
			this.lbChangeSeriesWarning.AccessibleDescription = resources.GetString("lbChangeSeriesWarning.AccessibleDescription");
			this.lbChangeSeriesWarning.AccessibleName = resources.GetString("lbChangeSeriesWarning.AccessibleName");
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
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.cbPlcSeries);
			this.panel2.Controls.Add(this.lbSeries);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// cbPlcSeries
			// 
			this.cbPlcSeries.AccessibleDescription = resources.GetString("cbPlcSeries.AccessibleDescription");
			this.cbPlcSeries.AccessibleName = resources.GetString("cbPlcSeries.AccessibleName");
			this.cbPlcSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbPlcSeries.Anchor")));
			this.cbPlcSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbPlcSeries.BackgroundImage")));
			this.cbPlcSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbPlcSeries.Dock")));
			this.cbPlcSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPlcSeries.Enabled = ((bool)(resources.GetObject("cbPlcSeries.Enabled")));
			this.cbPlcSeries.Font = ((System.Drawing.Font)(resources.GetObject("cbPlcSeries.Font")));
			this.cbPlcSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbPlcSeries.ImeMode")));
			this.cbPlcSeries.IntegralHeight = ((bool)(resources.GetObject("cbPlcSeries.IntegralHeight")));
			this.cbPlcSeries.ItemHeight = ((int)(resources.GetObject("cbPlcSeries.ItemHeight")));
			this.cbPlcSeries.Items.AddRange(new object[] {
															 resources.GetString("cbPlcSeries.Items"),
															 resources.GetString("cbPlcSeries.Items1"),
															 resources.GetString("cbPlcSeries.Items2"),
															 resources.GetString("cbPlcSeries.Items3"),
															 resources.GetString("cbPlcSeries.Items4")});
			this.cbPlcSeries.Location = ((System.Drawing.Point)(resources.GetObject("cbPlcSeries.Location")));
			this.cbPlcSeries.MaxDropDownItems = ((int)(resources.GetObject("cbPlcSeries.MaxDropDownItems")));
			this.cbPlcSeries.MaxLength = ((int)(resources.GetObject("cbPlcSeries.MaxLength")));
			this.cbPlcSeries.Name = "cbPlcSeries";
			this.cbPlcSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbPlcSeries.RightToLeft")));
			this.cbPlcSeries.Size = ((System.Drawing.Size)(resources.GetObject("cbPlcSeries.Size")));
			this.cbPlcSeries.TabIndex = ((int)(resources.GetObject("cbPlcSeries.TabIndex")));
			this.cbPlcSeries.Text = resources.GetString("cbPlcSeries.Text");
			this.cbPlcSeries.Visible = ((bool)(resources.GetObject("cbPlcSeries.Visible")));
			this.cbPlcSeries.SelectedIndexChanged += new System.EventHandler(this.cbPlcSeries_SelectedIndexChanged);
			// 
			// lbSeries
			// 
			this.lbSeries.AccessibleDescription = resources.GetString("lbSeries.AccessibleDescription");
			this.lbSeries.AccessibleName = resources.GetString("lbSeries.AccessibleName");
			this.lbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSeries.Anchor")));
			this.lbSeries.AutoSize = ((bool)(resources.GetObject("lbSeries.AutoSize")));
			this.lbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSeries.Dock")));
			this.lbSeries.Enabled = ((bool)(resources.GetObject("lbSeries.Enabled")));
			this.lbSeries.Font = ((System.Drawing.Font)(resources.GetObject("lbSeries.Font")));
			this.lbSeries.Image = ((System.Drawing.Image)(resources.GetObject("lbSeries.Image")));
			this.lbSeries.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.ImageAlign")));
			this.lbSeries.ImageIndex = ((int)(resources.GetObject("lbSeries.ImageIndex")));
			this.lbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSeries.ImeMode")));
			this.lbSeries.Location = ((System.Drawing.Point)(resources.GetObject("lbSeries.Location")));
			this.lbSeries.Name = "lbSeries";
			this.lbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSeries.RightToLeft")));
			this.lbSeries.Size = ((System.Drawing.Size)(resources.GetObject("lbSeries.Size")));
			this.lbSeries.TabIndex = ((int)(resources.GetObject("lbSeries.TabIndex")));
			this.lbSeries.Text = resources.GetString("lbSeries.Text");
			this.lbSeries.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.TextAlign")));
			this.lbSeries.Visible = ((bool)(resources.GetObject("lbSeries.Visible")));
			// 
			// chEnableSlot
			// 
			this.chEnableSlot.AccessibleDescription = resources.GetString("chEnableSlot.AccessibleDescription");
			this.chEnableSlot.AccessibleName = resources.GetString("chEnableSlot.AccessibleName");
			this.chEnableSlot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chEnableSlot.Anchor")));
			this.chEnableSlot.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chEnableSlot.Appearance")));
			this.chEnableSlot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chEnableSlot.BackgroundImage")));
			this.chEnableSlot.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.CheckAlign")));
			this.chEnableSlot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chEnableSlot.Dock")));
			this.chEnableSlot.Enabled = ((bool)(resources.GetObject("chEnableSlot.Enabled")));
			this.chEnableSlot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chEnableSlot.FlatStyle")));
			this.chEnableSlot.Font = ((System.Drawing.Font)(resources.GetObject("chEnableSlot.Font")));
			this.chEnableSlot.Image = ((System.Drawing.Image)(resources.GetObject("chEnableSlot.Image")));
			this.chEnableSlot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.ImageAlign")));
			this.chEnableSlot.ImageIndex = ((int)(resources.GetObject("chEnableSlot.ImageIndex")));
			this.chEnableSlot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chEnableSlot.ImeMode")));
			this.chEnableSlot.Location = ((System.Drawing.Point)(resources.GetObject("chEnableSlot.Location")));
			this.chEnableSlot.Name = "chEnableSlot";
			this.chEnableSlot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chEnableSlot.RightToLeft")));
			this.chEnableSlot.Size = ((System.Drawing.Size)(resources.GetObject("chEnableSlot.Size")));
			this.chEnableSlot.TabIndex = ((int)(resources.GetObject("chEnableSlot.TabIndex")));
			this.chEnableSlot.Text = resources.GetString("chEnableSlot.Text");
			this.chEnableSlot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.TextAlign")));
			this.chEnableSlot.Visible = ((bool)(resources.GetObject("chEnableSlot.Visible")));
			this.chEnableSlot.CheckedChanged += new System.EventHandler(this.chEnableSlot_CheckedChanged);
			// 
			// btNew
			// 
			this.btNew.AccessibleDescription = resources.GetString("btNew.AccessibleDescription");
			this.btNew.AccessibleName = resources.GetString("btNew.AccessibleName");
			this.btNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btNew.Anchor")));
			this.btNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btNew.BackgroundImage")));
			this.btNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btNew.Dock")));
			this.btNew.Enabled = ((bool)(resources.GetObject("btNew.Enabled")));
			this.btNew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btNew.FlatStyle")));
			this.btNew.Font = ((System.Drawing.Font)(resources.GetObject("btNew.Font")));
			this.btNew.Image = ((System.Drawing.Image)(resources.GetObject("btNew.Image")));
			this.btNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNew.ImageAlign")));
			this.btNew.ImageIndex = ((int)(resources.GetObject("btNew.ImageIndex")));
			this.btNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btNew.ImeMode")));
			this.btNew.Location = ((System.Drawing.Point)(resources.GetObject("btNew.Location")));
			this.btNew.Name = "btNew";
			this.btNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btNew.RightToLeft")));
			this.btNew.Size = ((System.Drawing.Size)(resources.GetObject("btNew.Size")));
			this.btNew.TabIndex = ((int)(resources.GetObject("btNew.TabIndex")));
			this.btNew.Text = resources.GetString("btNew.Text");
			this.btNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNew.TextAlign")));
			this.btNew.Visible = ((bool)(resources.GetObject("btNew.Visible")));
			this.btNew.Click += new System.EventHandler(this.btNew_Click);
			// 
			// btEdit
			// 
			this.btEdit.AccessibleDescription = resources.GetString("btEdit.AccessibleDescription");
			this.btEdit.AccessibleName = resources.GetString("btEdit.AccessibleName");
			this.btEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btEdit.Anchor")));
			this.btEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btEdit.BackgroundImage")));
			this.btEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btEdit.Dock")));
			this.btEdit.Enabled = ((bool)(resources.GetObject("btEdit.Enabled")));
			this.btEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btEdit.FlatStyle")));
			this.btEdit.Font = ((System.Drawing.Font)(resources.GetObject("btEdit.Font")));
			this.btEdit.Image = ((System.Drawing.Image)(resources.GetObject("btEdit.Image")));
			this.btEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEdit.ImageAlign")));
			this.btEdit.ImageIndex = ((int)(resources.GetObject("btEdit.ImageIndex")));
			this.btEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btEdit.ImeMode")));
			this.btEdit.Location = ((System.Drawing.Point)(resources.GetObject("btEdit.Location")));
			this.btEdit.Name = "btEdit";
			this.btEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btEdit.RightToLeft")));
			this.btEdit.Size = ((System.Drawing.Size)(resources.GetObject("btEdit.Size")));
			this.btEdit.TabIndex = ((int)(resources.GetObject("btEdit.TabIndex")));
			this.btEdit.Text = resources.GetString("btEdit.Text");
			this.btEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btEdit.TextAlign")));
			this.btEdit.Visible = ((bool)(resources.GetObject("btEdit.Visible")));
			this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
			// 
			// cbIOIFile
			// 
			this.cbIOIFile.AccessibleDescription = resources.GetString("cbIOIFile.AccessibleDescription");
			this.cbIOIFile.AccessibleName = resources.GetString("cbIOIFile.AccessibleName");
			this.cbIOIFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbIOIFile.Anchor")));
			this.cbIOIFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbIOIFile.BackgroundImage")));
			this.cbIOIFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbIOIFile.Dock")));
			this.cbIOIFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbIOIFile.Enabled = ((bool)(resources.GetObject("cbIOIFile.Enabled")));
			this.cbIOIFile.Font = ((System.Drawing.Font)(resources.GetObject("cbIOIFile.Font")));
			this.cbIOIFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbIOIFile.ImeMode")));
			this.cbIOIFile.IntegralHeight = ((bool)(resources.GetObject("cbIOIFile.IntegralHeight")));
			this.cbIOIFile.ItemHeight = ((int)(resources.GetObject("cbIOIFile.ItemHeight")));
			this.cbIOIFile.Location = ((System.Drawing.Point)(resources.GetObject("cbIOIFile.Location")));
			this.cbIOIFile.MaxDropDownItems = ((int)(resources.GetObject("cbIOIFile.MaxDropDownItems")));
			this.cbIOIFile.MaxLength = ((int)(resources.GetObject("cbIOIFile.MaxLength")));
			this.cbIOIFile.Name = "cbIOIFile";
			this.cbIOIFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbIOIFile.RightToLeft")));
			this.cbIOIFile.Size = ((System.Drawing.Size)(resources.GetObject("cbIOIFile.Size")));
			this.cbIOIFile.TabIndex = ((int)(resources.GetObject("cbIOIFile.TabIndex")));
			this.cbIOIFile.Text = resources.GetString("cbIOIFile.Text");
			this.cbIOIFile.Visible = ((bool)(resources.GetObject("cbIOIFile.Visible")));
			this.cbIOIFile.SelectedValueChanged += new System.EventHandler(this.cbIOIFile_SelectedValueChanged);
			// 
			// lbIOIFile
			// 
			this.lbIOIFile.AccessibleDescription = resources.GetString("lbIOIFile.AccessibleDescription");
			this.lbIOIFile.AccessibleName = resources.GetString("lbIOIFile.AccessibleName");
			this.lbIOIFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbIOIFile.Anchor")));
			this.lbIOIFile.AutoSize = ((bool)(resources.GetObject("lbIOIFile.AutoSize")));
			this.lbIOIFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbIOIFile.Dock")));
			this.lbIOIFile.Enabled = ((bool)(resources.GetObject("lbIOIFile.Enabled")));
			this.lbIOIFile.Font = ((System.Drawing.Font)(resources.GetObject("lbIOIFile.Font")));
			this.lbIOIFile.Image = ((System.Drawing.Image)(resources.GetObject("lbIOIFile.Image")));
			this.lbIOIFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIOIFile.ImageAlign")));
			this.lbIOIFile.ImageIndex = ((int)(resources.GetObject("lbIOIFile.ImageIndex")));
			this.lbIOIFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbIOIFile.ImeMode")));
			this.lbIOIFile.Location = ((System.Drawing.Point)(resources.GetObject("lbIOIFile.Location")));
			this.lbIOIFile.Name = "lbIOIFile";
			this.lbIOIFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbIOIFile.RightToLeft")));
			this.lbIOIFile.Size = ((System.Drawing.Size)(resources.GetObject("lbIOIFile.Size")));
			this.lbIOIFile.TabIndex = ((int)(resources.GetObject("lbIOIFile.TabIndex")));
			this.lbIOIFile.Text = resources.GetString("lbIOIFile.Text");
			this.lbIOIFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIOIFile.TextAlign")));
			this.lbIOIFile.Visible = ((bool)(resources.GetObject("lbIOIFile.Visible")));
			// 
			// btImport
			// 
			this.btImport.AccessibleDescription = resources.GetString("btImport.AccessibleDescription");
			this.btImport.AccessibleName = resources.GetString("btImport.AccessibleName");
			this.btImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btImport.Anchor")));
			this.btImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btImport.BackgroundImage")));
			this.btImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btImport.Dock")));
			this.btImport.Enabled = ((bool)(resources.GetObject("btImport.Enabled")));
			this.btImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btImport.FlatStyle")));
			this.btImport.Font = ((System.Drawing.Font)(resources.GetObject("btImport.Font")));
			this.btImport.Image = ((System.Drawing.Image)(resources.GetObject("btImport.Image")));
			this.btImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btImport.ImageAlign")));
			this.btImport.ImageIndex = ((int)(resources.GetObject("btImport.ImageIndex")));
			this.btImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btImport.ImeMode")));
			this.btImport.Location = ((System.Drawing.Point)(resources.GetObject("btImport.Location")));
			this.btImport.Name = "btImport";
			this.btImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btImport.RightToLeft")));
			this.btImport.Size = ((System.Drawing.Size)(resources.GetObject("btImport.Size")));
			this.btImport.TabIndex = ((int)(resources.GetObject("btImport.TabIndex")));
			this.btImport.Text = resources.GetString("btImport.Text");
			this.btImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btImport.TextAlign")));
			this.btImport.Visible = ((bool)(resources.GetObject("btImport.Visible")));
			this.btImport.Click += new System.EventHandler(this.btImport_Click);
			// 
			// MachineLANControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btImport);
			this.Controls.Add(this.chEnableSlot);
			this.Controls.Add(this.lbChangeSeriesWarning);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.ipControl);
			this.Controls.Add(this.udSlotNumber);
			this.Controls.Add(this.lbSlotNumber);
			this.Controls.Add(this.lbIPAddress);
			this.Controls.Add(this.lbIOIFile);
			this.Controls.Add(this.cbIOIFile);
			this.Controls.Add(this.btEdit);
			this.Controls.Add(this.btNew);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MachineLANControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MachineLANControl_Paint);
			((System.ComponentModel.ISupportInitialize)(this.udSlotNumber)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Group name of current IO
		/// </summary>
		public override string Group{
			get{return base.Group;}
			set
			{
				// Without m_api there is no EXTFile data or editability flag to read, so the list
				// and edit mode are left as they are.
				if( m_api != null )
				{
					LoadIOIFileList();
					SetExtEdit();
				}
				
				base.Group = value;
			}
		}
		
		/// <summary>
		/// Do data transfer between UI and m_api.
		/// </summary>
		/// <param name="bSave">if true, transfer UI to m_api, otherwise transfer m_api to UI</param>
		/// <returns>If succeed, return 0</returns>
		public override uint DoDataExchange(bool bSave)
		{
			string strName;
			if( bSave )
			{
				// Ask if delete unused external file
				if( this.m_bEnableEdit )
				{
					string strMessage = null;
					int count;
					ushort i;
					// Finds models that have a name but a reference count below 1 and lists them
					// all in one prompt.
					for( i = EXTFile.FIRST_MODEL; i <= EXTFile.LAST_MODEL; i++ )
					{
						m_EXTFile.GetEXTModelInfo(i, out strName, out count);
						if( strName != null && strName.Length > 0 && count < 1 )
						{
							if( strMessage == null )
								strMessage = m_MyrmString.GetString("IOI_MSG_DELETE_FILE");
							strMessage += "\r\n\t" + strName;
						}
					}
					if( strMessage != null )
					{
						if( MessageBox.Show(strMessage, m_MyrmString.GetString("IOI_TITLE_DELETE_FILE"), 
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
						{
							for( i = EXTFile.FIRST_MODEL; i <= EXTFile.LAST_MODEL; i++ )
							{
								m_EXTFile.GetEXTModelInfo(i, out strName, out count);
								if( strName != null && strName.Length > 0 && count < 1 )
								{
									this.m_EXTFile.DeleteModel(i);
									LoadIOIFileList();
									// When the deleted model is not the current one, the current
									// model's name is reselected, because LoadIOIFileList cleared
									// the selection.
									if( m_CurModel != i )
									{
										strName = this.m_EXTFile.GetModelName(m_CurModel);
									}
									cbIOIFile.SelectedItem = strName;
								}
							}
						}
					}
				}
				// Built-in series are saved as "0" to "3", and the IOI file key is emptied.
				if( cbPlcSeries.SelectedIndex < 4 )
				{
					this.DDX_Combo(bSave, this.cbPlcSeries, string.Format("[node],{0}", "model")
						, new string[]{"0", "1", "2", "3"});
					this.m_api[string.Format("[node],{0}", "IOIFile")] = ""; 
				}
				else
				{
					// Fails when no IOI file is chosen; uint.MaxValue aborts the save before
					// anything else is written.
					if( DDX_IOIFileList(bSave) != 0 )
						return uint.MaxValue;
					if( m_bEnableEdit )
					{
						// If the model is unchanged since load, the model key becomes -3 when
						// tracked tags were renamed and -1 otherwise. If the model changed, the
						// value stored by DDX_IOIFileList stays.
						if( m_InitModel == m_CurModel )
						{
							if( !m_bStopTrackingInUseTagList && m_ChangedModel == IOI_CHANGED_VALUE.CONVERTED )
							{
								this.m_api[string.Format("[node],{0}", "model")] 
									= -3;
							}
							else // No need to convert m_InUseAddressList Name
							{
								this.m_api[string.Format("[node],{0}", "model")] 
									= -1;
							}
						}
					}
					else
					{
						// View-only mode stores the current model number as text.
						this.m_api[string.Format("[node],{0}", "model")] 
							= this.m_CurModel.ToString();
					}
					this.DDX_Text(bSave, this.cbIOIFile, string.Format("[node],{0}", "IOIFile"));
				}
				// save to file
				this.m_EXTFile.SaveEXTFile();
			}
			else
			{
				// Loads tag data before the model key is read. ushort.Parse needs the key to hold
				// a non-negative number string.
				m_EXTFile.LoadEXTFile(m_api, EXTFile.LAST_MODEL);
				string strModel = (string)this.m_api[string.Format("[node],{0}", "model")];
				this.m_CurModel = ushort.Parse(strModel);
				this.m_InitModel = m_CurModel;
				if( m_CurModel < EXTFile.FIRST_MODEL )
					this.DDX_Combo(bSave, this.cbPlcSeries, string.Format("[node],{0}", "model")
						, new string[]{"0", "1", "2", "3"});
				else
					DDX_IOIFileList(bSave);
			}
			this.DDX_Text(bSave, this.ipControl        , string.Format("[node],{0}", "IPAddress"));

			// The checkbox shows no caption; its text is set only around DDX_Check.
			this.chEnableSlot.Text = m_MyrmString.GetString("LABEL_TEXT_ENABLE_SLOT");
			this.DDX_Check(bSave, this.chEnableSlot, string.Format("[node],{0}", "EnableSlot"));
			this.chEnableSlot.Text = "";
			NumericUpDown ud = (NumericUpDown)this.ControlGet("udSlotNumber");
			// On save, the slot is written only within 0..20, the range set by
			// udSlotNumber.Maximum; a value outside it leaves the stored slot unchanged.
			if( !bSave || (ud.Value >= 0 && ud.Value <= 20) )
				this.DDX_Text(bSave, ud, string.Format("[node],{0}", "SlotNumber"));

			return 0;
		}
		/// <summary>
		/// Collect in use tag
		/// </summary>
		private void CollectTagInUse(out System.Collections.ArrayList tagInUseList)
		{
			// Reduces each in-use address of the current model to its base tag name. Example:
			// "[PLC1]PRG:Main.Motor[3].Speed" drops "[PLC1]", splits off program "Main", cuts at
			// '.' and '[' to "Motor", and becomes "PRG:Main.Motor".
			tagInUseList = new System.Collections.ArrayList();
			for( int i = 0; i < m_InUseAddressList.Length; i++ )
			{
				if( m_InUseAddressList[i].Model == this.m_CurModel )
				{
					#region Remove system version ("[...]")
					int posEnd;
					string name = this.m_InUseAddressList[i].Name;
					// Expects a non-empty name; a '[' with no ']' skips the entry.
					if( name[0] == '[' )
					{
						posEnd = name.IndexOf(']');
						if( posEnd == -1 )
						{
							continue;
						}
						name = name.Substring(posEnd + 1);
					}
					#endregion
					#region Remove PRG program information
					int posStart = name.IndexOf("PRG:");
					string programName = null;
					if( posStart == 0 ) // with Program Name
					{
						// A name starting with "PRG:" must contain a '.', or Substring throws.
						posEnd   = name.IndexOf('.');
						programName = name.Substring(4, posEnd - 4);
						name     = name.Substring(posEnd + 1);
					}
					#endregion
					#region Remove Array
					posEnd = name.IndexOf('.');
					if( posEnd != -1 )
					{
						name = name.Substring(0, posEnd);
					}
					posEnd = name.IndexOf('[');
					if( posEnd != -1 )
					{
						name = name.Substring(0, posEnd);
					}
					if( programName != null )
					{
						name = "PRG:" + programName + '.' + name;
					}
					#endregion
					tagInUseList.Add(name);
				}
			}
		}
		public override bool NeedObtainAddressName()
		{
			return true;
		}
		public override uint NotifyUsingAddressName(string plcName, BradeVel.BaseClasses.EditDriver.AddressInformation[] informations)
		{
			// Built-in models get empty arrays and tracking stays off; m_InUseTagList keeps its
			// previous value.
			if( m_CurModel < EXTFile.FIRST_MODEL )
			{
				this.m_InUseAddressList  = new BradeVel.BaseClasses.EditDriver.AddressInformation[0];
				this.m_InUseIsCurrentList= new bool[0];
				return 1;
			}

			this.m_bStopTrackingInUseTagList = false;
			this.m_PlcName = plcName;
			string strPrefix = "[" + plcName + ']';
			this.m_InUseTagList = new string[informations.Length];
			this.m_InUseIsCurrentList = new bool[informations.Length];

			for( int i = 0; i < informations.Length; i++ )
			{
				if( informations[i].Model < EXTFile.FIRST_MODEL )
				{
					// "-" marks addresses whose own model is built-in; EditTagData skips them.
					this.m_InUseTagList[i] = "-"; 
				}
				else
				{
					this.m_InUseTagList[i] = DriverStorage.GetTagNameFromAddress(informations[i].Name); 
				}
				// An address counts as current when its name begins with "[plcName]".
				this.m_InUseIsCurrentList[i] = informations[i].Name.IndexOf(strPrefix) == 0;
			}
			// The caller's array is kept, not copied. Later renames and model changes written
			// through m_InUseAddressList land in that same array.
			this.m_InUseAddressList = informations;
			return 1;
		}
		/// <summary>
		/// Get Default Property Value
		/// </summary>
		private string GetDefaultPropertyLocal(string strPropertyName)
		{
			// Returns null when there is no m_api or when GetDefaultProperty leaves the value
			// unset.
			if( m_api == null )
				return null;

			string strValue = null;
			m_api.GetDefaultProperty(strPropertyName, ref strValue);
		
			return strValue;
		}
		/// <summary>
		/// event: KeyPress
		/// </summary>
		private void txDestIpAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Lets through digits, '.' and backspace (char 8); every other key is suppressed.
			if( e.KeyChar < '0' || e.KeyChar > '9' )
			{
				if( e.KeyChar != '.' && e.KeyChar != (char)8 )
				{
					e.Handled = true;
				}
			}
		}


		private void cbPlcSeries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.cbPlcSeries.SelectedIndex < 4 )
			{
				// Leaving a user model for a built-in one releases the EXTFile reference, and the
				// index becomes the model number.
				if( m_CurModel >= EXTFile.FIRST_MODEL )
				{
					m_EXTFile.ReleaseModel(m_CurModel);
					this.m_CurModel = (ushort)this.cbPlcSeries.SelectedIndex;
				}
			}

			// In view-only mode a built-in node cannot switch to a user series; the warning is
			// shown and the combo reverts to m_CurModel as its index.
			if( !this.m_bEnableEdit && this.cbPlcSeries.SelectedIndex >= 4 )
			{
				if( this.m_CurModel < EXTFile.FIRST_MODEL )
				{
					MessageBox.Show(string.Format(m_MyrmString.GetString("IOI_MSG_CANNOT_CREATE_IOI")
						, this.cbPlcSeries.SelectedItem.ToString())
						, m_MyrmString.GetString("Name") + " : " + this.m_api["@string@appname"].ToString()
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.cbPlcSeries.SelectedIndex = this.m_CurModel;
					return;
				}
			}
			// Any series change stops tag tracking, since the in-use names no longer match the
			// model.
			this.m_bStopTrackingInUseTagList = true;
			if( this.cbPlcSeries.SelectedIndex == 2 )
			{
				this.chEnableSlot.Visible = true;
				this.udSlotNumber.Visible = true;
				this.lbSlotNumber.Visible = true;

				this.chEnableSlot.Enabled = true;
				// Checked is forced true, so the slot box always ends up enabled here.
				this.chEnableSlot.Checked = true;
				if( this.chEnableSlot.Checked )
					this.udSlotNumber.Enabled = true;
				else
					this.udSlotNumber.Enabled = false;

				this.lbIOIFile.Visible    = false;
				this.cbIOIFile.Visible    = false;
				this.cbIOIFile.Enabled    = false;
				this.btNew.Visible        = false;
				this.btNew.Enabled        = false;
				this.btEdit.Visible       = false;
				this.btEdit.Enabled       = false;
				this.btImport.Visible     = false;
				this.btImport.Enabled     = false;
			}
			else if( this.cbPlcSeries.SelectedIndex >= 4 && this.cbPlcSeries.SelectedIndex < 36 )
			{
				this.chEnableSlot.Visible = true;
				this.udSlotNumber.Visible = true;
				this.lbSlotNumber.Visible = true;

				this.chEnableSlot.Enabled = true;
				this.chEnableSlot.Checked = true;
				if( this.chEnableSlot.Checked )
					this.udSlotNumber.Enabled = true;
				else
					this.udSlotNumber.Enabled = false;

				this.cbPlcSeries.Enabled  = this.m_bEnableEdit;
				this.lbIOIFile.Visible    = true;
				this.cbIOIFile.Visible    = true;
				this.btImport.Visible     = this.m_bEnableEdit;
				this.btImport.Enabled     = this.m_bEnableEdit;
				this.btNew.Visible        = true;
				this.btNew.Enabled        = this.m_bEnableEdit;
				this.btEdit.Visible       = true;
				this.btEdit.Enabled       = true;
				LoadIOIFileList();
				// With no files, Edit is disabled and focus moves to Import. With files but a
				// built-in current model, nothing is selected.
				if( cbIOIFile.Items.Count == 0 )
				{
					this.btEdit.Enabled = false;
					this.btImport.Focus();
				}
				else if( this.m_CurModel < EXTFile.FIRST_MODEL )
				{
					this.cbIOIFile.SelectedIndex = -1;
					this.btImport.Focus();
					this.btEdit.Enabled = false;
				}
			}
			else
			{
				// Indices 0, 1, 3 and 36 or more hide both slot and IOI controls.
				this.chEnableSlot.Checked = false;
				this.chEnableSlot.Enabled = false;
				this.udSlotNumber.Enabled = false;

				this.chEnableSlot.Visible = false;
				this.udSlotNumber.Visible = false;
				this.lbSlotNumber.Visible = false;

				this.lbIOIFile.Visible    = false;
				this.cbIOIFile.Visible    = false;
				this.btNew.Visible        = false;
				this.btEdit.Visible       = false;
				this.btImport.Visible     = false;
			}
		}

		private void chEnableSlot_CheckedChanged(object sender, System.EventArgs e)
		{
			if( this.chEnableSlot.Checked )
				this.udSlotNumber.Enabled = true;
			else
				this.udSlotNumber.Enabled = false;
		}
		private uint DDX_IOIFileList(bool bSave)
		{
			int i = 0;

			// Setting index 4 raises SelectedIndexChanged when the index changes, which refreshes
			// visibility and the file list.
			this.cbPlcSeries.SelectedIndex = 4;
			int idxMax = this.cbIOIFile.Items.Count;	// Number of items

			// Check for invalid selection
			if( bSave)
			{
				// Saving needs a selected file; otherwise the user is warned and uint.MaxValue is
				// returned.
				if( idxMax == 0 || this.cbIOIFile.SelectedIndex == -1 )
				{
					MessageBox.Show(m_MyrmString.GetString("NO_TAG_DATA_ERROR")
						, m_MyrmString.GetString("TAG_DATA_ERROR_TITLE")
						, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					this.btImport.Focus();
					return uint.MaxValue;
				}
			}
			// Entry i is the i-th valid model number counting up from FIRST_MODEL, and collection
			// stops after idxMax entries. Example: valid models m < n with two list items give
			// {"m","n"}.
			string[] items = new string[idxMax];
			for( int c = EXTFile.FIRST_MODEL; c <= EXTFile.LAST_MODEL; c++ )
			{
				if( m_EXTFile.IsValidModel(c) )
					items[i++] = c.ToString();
				if( i == idxMax )
					break;
			}
			// In summary mode the model key is set to "4" so DDX_Combo shows the user series, then
			// restored. The IOI file name is added to the summary.
			if( m_IsSummary )
			{
				string strOldModel = this.m_api[string.Format("[node],{0}", "model")]
					.ToString();
				this.m_api[string.Format("[node],{0}", "model")] = "4";
				this.DDX_Combo(bSave, this.cbPlcSeries, string.Format("[node],{0}", "model")
					, new string[]{"0", "1", "2", "3", "4"});
				this.m_api[string.Format("[node],{0}", "model")] = strOldModel;
				AddSummary(this.lbIOIFile.Text, this.cbIOIFile.Text);
			}
			else
			{
				this.DDX_Combo(bSave, this.cbIOIFile, string.Format("[node],{0}", "model"), items);
			}
			return 0;
		}
		
		private void LoadIOIFileList()
		{
			// Rebuilds the list in ascending model order from every model with a non-empty name.
			// Clearing drops the selection, so callers reselect afterwards.
			cbIOIFile.Items.Clear();
			string tagName;
			
			for( int i = EXTFile.FIRST_MODEL; i <= EXTFile.LAST_MODEL; i++ )
			{
				tagName = m_EXTFile.GetModelName(i);
				if( tagName != null && tagName.Length > 0 )
					cbIOIFile.Items.Add(tagName);
			}
			if( this.cbIOIFile.Items.Count > 0 )
				cbIOIFile.Enabled = true;
			else
				cbIOIFile.Enabled = false;
		}

		private void btNew_Click(object sender, System.EventArgs e)
		{
			// Asks for confirmation before creating new data when a file is already selected.
			if( this.cbIOIFile.SelectedIndex != -1 )
			{
				if( MessageBox.Show(m_MyrmString.GetString("IOI_MSG_WARN_NEW_DATA_BLOCK")
					, m_MyrmString.GetString("IOI_TITLE_NEW_TAG_BLOCK"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
					== DialogResult.No )
				{
					return;
				}
			}
			// Tracking is paused for the dialog and restored only if creation fails; on success it
			// stays off.
			bool bStartTracking = false;
			if( !this.m_bStopTrackingInUseTagList )
			{
				m_bStopTrackingInUseTagList = true;
				bStartTracking = true;
			}
			if( !NewTagData(null, false) )
			{
				if( bStartTracking )
					m_bStopTrackingInUseTagList = false;
			}
		}
		
		private bool NewTagData(string strFileName, bool bImportControllerOnly)
		{
			DriverStorage addressStorage = new DriverStorage();
			ushort swIOPlcVersion;
			// New data takes the default PLC version from XML settings; an import leaves the
			// version DriverStorage sets.
			if( strFileName == null )
			{
				swIOPlcVersion = (ushort)this.m_XMLSettings.DefaultPLCVersion;
				addressStorage.PLCVersion = swIOPlcVersion;
			}
			// InitNew supplies the Model and Name passed to the dialog.
			if( !addressStorage.InitNew(m_EXTFile) )
			{
				return false;
			}
			System.Collections.ArrayList defaultKeyValues = new System.Collections.ArrayList();
			IOIEntryList dlg = new IOIEntryList(defaultKeyValues);

			INIT_RET_VALUE ret = dlg.Initialize(m_EXTFile, m_XMLSettings, 
				addressStorage.Model, addressStorage.Name, true, true, strFileName, IMPORT_DATA_RANGE.ALL
				, bImportControllerOnly);
			if( ret != INIT_RET_VALUE.FAILED )
			{
				// VALID_NO_DLG accepts the data without showing the dialog.
				if( ret == INIT_RET_VALUE.VALID_NO_DLG || dlg.ShowDialog() == DialogResult.OK )
				{
					LoadIOIFileList();
					// Selecting the new name can raise SelectedValueChanged, which switches
					// m_CurModel to the new model.
					this.cbIOIFile.SelectedItem = this.m_EXTFile.GetModelName(addressStorage.Model);
					return true;
				}
			}
			// On failure or cancel, the model made by InitNew is deleted.
			m_EXTFile.DeleteModel(addressStorage.Model);
			return false;
		}

		private void btImport_Click(object sender, System.EventArgs e)
		{
			bool bStartTracking = false;
			// Unlike New, tracking is paused only when a file was already selected.
			if( this.cbIOIFile.SelectedIndex != -1 )
			{
				if( MessageBox.Show(m_MyrmString.GetString("IOI_MSG_WARN_IMP_DATA_BLOCK")
					, m_MyrmString.GetString("IOI_TITLE_IMP_TAG_BLOCK"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
					== DialogResult.No )
				{
					return;
				}
				if( !this.m_bStopTrackingInUseTagList )
				{
					m_bStopTrackingInUseTagList = true;
					bStartTracking = true;
				}
			}
			OpenFileDialog myOFD;
			// OFDPanelEx supplies the ImportControllerOnly choice read after the dialog closes.
			OFDPanelEx controller = new OFDPanelEx(false);
			myOFD = new OpenFileDialog( this, "", "" 
				, m_MyrmString.GetString("ImportFileDialog.Filter") 
				, m_MyrmString.GetString("ImportFileDialog.Title")
				, controller);
			if( !myOFD.Show() )
			{
				if( bStartTracking )
					m_bStopTrackingInUseTagList = false;
				return;
			}
			if( !NewTagData(myOFD.SelectedPath, controller.ImportControllerOnly) )
			{
				if( bStartTracking )
					m_bStopTrackingInUseTagList = false;
			}
		}
		
		private void EditTagData(string strFileName, IMPORT_DATA_RANGE range)
		{
			System.Collections.ArrayList defaultKeyValues;
			// With tracking on, the editor starts from the in-use base tag names. oldDKV snapshots
			// them so renames made in the dialog can be detected afterwards.
			if( m_bStopTrackingInUseTagList )
			{
				defaultKeyValues = new System.Collections.ArrayList();
			}
			else
			{
				CollectTagInUse(out defaultKeyValues);
			}
			System.Collections.ArrayList oldDKV = new System.Collections.ArrayList();
			oldDKV.AddRange(defaultKeyValues);

			IOIEntryList dlg = new IOIEntryList(defaultKeyValues);
			dlg.Changed = this.m_ChangedModel;
			INIT_RET_VALUE ret = dlg.Initialize(m_EXTFile, m_XMLSettings, m_CurModel
				, m_EXTFile.GetModelName(m_CurModel), m_bEnableEdit, 
				false, strFileName, range, false);
			if( ret != INIT_RET_VALUE.FAILED )
			{
				if( ret == INIT_RET_VALUE.VALID_NO_DLG || dlg.ShowDialog() == DialogResult.OK )
				{
					LoadIOIFileList();
					this.cbIOIFile.SelectedItem = this.m_EXTFile.GetModelName(m_CurModel);
					// The dialog's change state is adopted only while the model matches the loaded
					// one; CHANGED, once set, is never overwritten here.
					if( m_InitModel == m_CurModel && m_ChangedModel != IOI_CHANGED_VALUE.CHANGED )
					{
						m_ChangedModel = dlg.Changed;
					}
					if( !m_bStopTrackingInUseTagList && dlg.InUseTagChanged )
					{
						// After in-use tags are renamed, controls that would switch the model are
						// disabled.
						this.btImport.Enabled = false;
						this.btNew.Enabled    = false;
						this.cbIOIFile.Enabled= false;
						this.cbPlcSeries.Enabled = false;
						// Old and new names are paired by index, so the dialog must keep the
						// list's count and order.
						for( int i = 0; i < defaultKeyValues.Count; i++ )
						{
							if( (string)oldDKV[i] != (string)defaultKeyValues[i] )
							{
								// The leading "]" ties the match to text right after the "[plc]"
								// prefix. Example: "]Motor" to "]Pump" turns "[PLC1]Motor.Speed"
								// into "[PLC1]Pump.Speed".
								string oldTag = "]" + (string)oldDKV[i];
								string newTag = "]" + (string)defaultKeyValues[i];
								for(int k = 0; k < this.m_InUseAddressList.Length; k++ )
								{
									if( this.m_InUseTagList[k] != "-" && // one of 4 predefined 
										m_InUseAddressList[k].Model == this.m_CurModel 
										&& DriverStorage.GetTagNameFromAddress(this.m_InUseAddressList[k].Name) 
										== (string)oldDKV[i] )
									{
										m_ChangedModel = IOI_CHANGED_VALUE.CONVERTED;
										this.m_InUseAddressList[k].Name = this.m_InUseAddressList[k].Name.Replace(oldTag, newTag);
									}
								}
							}
						}
					}
				}
			}
		}
		
		private void btEdit_Click(object sender, System.EventArgs e)
		{
			EditTagData(null, IMPORT_DATA_RANGE.ALL);
		}

		private void cbIOIFile_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string strName;
			int count;
			ushort i, idxCurModel = 0;
			// Finds the model whose name matches the selection; if none matches, idxCurModel stays
			// 0.
			for( i = EXTFile.FIRST_MODEL; i <= EXTFile.LAST_MODEL; i++ )
			{
				this.m_EXTFile.GetEXTModelInfo(i, out strName, out count);
				if( strName == (string)this.cbIOIFile.SelectedItem )
				{
					idxCurModel = i;
					break;
				}
			}
			if( this.m_CurModel != idxCurModel )
			{
				// Expects NotifyUsingAddressName to have set m_InUseAddressList; a switch with
				// addresses in use needs confirmation.
				if( m_InUseAddressList.Length > 0 )
				{
					if( MessageBox.Show(m_MyrmString.GetString("IOI_MSG_WARN_SWITCH_DATA_BLOCK")
						, m_MyrmString.GetString("IOI_TITLE_SWITCH_DATA_BLOCK"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No )
					{
						if( this.m_CurModel >= 0 )
						{
							// Restoring the old name re-enters this handler with a matching model,
							// so no second prompt appears.
							this.cbIOIFile.SelectedItem 
								= this.m_EXTFile.GetModelName(this.m_CurModel);
						}
						return;
					}
				}
				// StopTraking here since the model is changed
				this.m_bStopTrackingInUseTagList = true;
				// References switch only if releasing the old model succeeds.
				if( this.m_EXTFile.ReleaseModel(this.m_CurModel) )
				{
					this.m_EXTFile.AddRefModel(idxCurModel);
					this.m_CurModel = idxCurModel;
					for( i = 0; i < m_InUseAddressList.Length; i++ )
					{
						// Addresses of this PLC move to the new model, which marks the model
						// CONVERTED.
						if( this.m_InUseIsCurrentList[i] )
						{
							m_InUseAddressList[i].Model = this.m_CurModel;
							m_ChangedModel = IOI_CHANGED_VALUE.CONVERTED;
						}
					}
				}
			}
			if( this.cbIOIFile.SelectedIndex == -1 )
				this.btEdit.Enabled = false;
			else
				this.btEdit.Enabled = true;
		}
		private void SetExtEdit()
		{
			// View-only mode hides Import, disables New and relabels Edit as a view action.
			this.m_bEnableEdit = DriverProperty.IsEditableExtFile(m_api);
			if( !this.m_bEnableEdit )
			{
				this.btImport.Visible      = false;
				this.btNew.Enabled         = false;
				this.btEdit.Text           = m_MyrmString.GetString("IOI_EDIT_VIEW");
				cbIOIFile.DropDownStyle    = ComboBoxStyle.DropDownList;
			}
		}

		private void MachineLANControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// On the first paint in view-only, non-summary mode with a user series shown, the
			// model controls are locked and a notice appears once.
			if( !this.m_bShowedMessage && !this.m_bEnableEdit && !this.m_IsSummary 
				&& this.cbPlcSeries.SelectedIndex >= 4 && this.cbPlcSeries.SelectedIndex < 36 )
			{
				m_bShowedMessage = true;
				cbPlcSeries.Enabled = this.m_bEnableEdit;
				cbIOIFile.Enabled   = this.m_bEnableEdit;
				btImport.Visible    = this.m_bEnableEdit;
				btNew.Enabled       = this.m_bEnableEdit;
				MessageBox.Show(string.Format(m_MyrmString.GetString("IOI_MSG_NATIVE_PS")
					, this.cbPlcSeries.SelectedItem.ToString(), this.lbIOIFile.Text)
					, m_MyrmString.GetString("Name") + " : " + this.m_api["@string@appname"].ToString()
					, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
