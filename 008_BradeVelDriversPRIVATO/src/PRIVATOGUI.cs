/*
 * Provides a driver's editing support in three parts: a fixed-size confirmation dialog with Yes/No
 * buttons and an apply-to-all check box, a DriverProperty subclass that builds editor controls by
 * group key and keeps a per-model node count in the ext file, and a loader for optional limits
 * kept in an XML file beside the assembly. DriverProperty gives each control it creates the
 * driver's APIs and group before returning it, and GetPropertySummary reuses NewGUI to build a
 * control only to read its summary. XMLFile reads its settings in its constructor, so its fields
 * keep their defaults unless the file exists, parses and holds in-range values.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using BradeVel.BaseClasses.EditDriver;
using System.Xml.Serialization;
using System.Resources;
using System.Reflection;

namespace BradeVel.Drivers.PRIVATO
{
	#region ImportConfirm
	public class ImportConfirm : System.Windows.Forms.Form
	{
		#region 状態
		private System.Windows.Forms.Button btYes;
		private System.Windows.Forms.Button btNo;
		public System.Windows.Forms.Label lbCSVImportWarning;
		public System.Windows.Forms.Label lbVarName;
		private System.Windows.Forms.Panel panelIcon;
		/// <summary>
		/// Public, so the code that shows the dialog can read Checked after ShowDialog returns.
		/// </summary>
		public System.Windows.Forms.CheckBox chApplyToAll;
		private System.Windows.Forms.Panel panelBtn;
		#endregion

		private System.ComponentModel.Container components = null;

		public ImportConfirm()
		{
			InitializeComponent();

            // Centres the button panel horizontally once the resources have set the sizes, using
            // the outer form width: a 400-wide form and a 200-wide panel give X = 100.
            panelBtn.Location = new Point((Size.Width - panelBtn.Size.Width) / 2, panelBtn.Location.Y);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null and only the base
				// disposal runs.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// Almost every property comes from the culture's resources, so layout and text change
        /// there, not here. Yes and No carry DialogResult values and the control box is hidden, so
        /// under ShowDialog those buttons are the way the dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportConfirm));
            this.btYes = new System.Windows.Forms.Button();
            this.btNo = new System.Windows.Forms.Button();
            this.lbCSVImportWarning = new System.Windows.Forms.Label();
            this.lbVarName = new System.Windows.Forms.Label();
            this.panelIcon = new System.Windows.Forms.Panel();
            this.chApplyToAll = new System.Windows.Forms.CheckBox();
            this.panelBtn = new System.Windows.Forms.Panel();
            this.panelBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // btYes
            // 
            this.btYes.AccessibleDescription = ((string)(resources.GetObject("btYes.AccessibleDescription")));
            this.btYes.AccessibleName = ((string)(resources.GetObject("btYes.AccessibleName")));
            this.btYes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btYes.Anchor")));
            this.btYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btYes.BackgroundImage")));
            this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btYes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btYes.Dock")));
            this.btYes.Enabled = ((bool)(resources.GetObject("btYes.Enabled")));
            this.btYes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btYes.FlatStyle")));
            this.btYes.Font = ((System.Drawing.Font)(resources.GetObject("btYes.Font")));
            this.btYes.Image = ((System.Drawing.Image)(resources.GetObject("btYes.Image")));
            this.btYes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btYes.ImageAlign")));
            this.btYes.ImageIndex = ((int)(resources.GetObject("btYes.ImageIndex")));
            this.btYes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btYes.ImeMode")));
            this.btYes.Location = ((System.Drawing.Point)(resources.GetObject("btYes.Location")));
            this.btYes.Name = "btYes";
            this.btYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btYes.RightToLeft")));
            this.btYes.Size = ((System.Drawing.Size)(resources.GetObject("btYes.Size")));
            this.btYes.TabIndex = ((int)(resources.GetObject("btYes.TabIndex")));
            this.btYes.Text = resources.GetString("btYes.Text");
            this.btYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btYes.TextAlign")));
            this.btYes.Visible = ((bool)(resources.GetObject("btYes.Visible")));
            // 
            // btNo
            // 
            this.btNo.AccessibleDescription = ((string)(resources.GetObject("btNo.AccessibleDescription")));
            this.btNo.AccessibleName = ((string)(resources.GetObject("btNo.AccessibleName")));
            this.btNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btNo.Anchor")));
            this.btNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btNo.BackgroundImage")));
            this.btNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btNo.Dock")));
            this.btNo.Enabled = ((bool)(resources.GetObject("btNo.Enabled")));
            this.btNo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btNo.FlatStyle")));
            this.btNo.Font = ((System.Drawing.Font)(resources.GetObject("btNo.Font")));
            this.btNo.Image = ((System.Drawing.Image)(resources.GetObject("btNo.Image")));
            this.btNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNo.ImageAlign")));
            this.btNo.ImageIndex = ((int)(resources.GetObject("btNo.ImageIndex")));
            this.btNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btNo.ImeMode")));
            this.btNo.Location = ((System.Drawing.Point)(resources.GetObject("btNo.Location")));
            this.btNo.Name = "btNo";
            this.btNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btNo.RightToLeft")));
            this.btNo.Size = ((System.Drawing.Size)(resources.GetObject("btNo.Size")));
            this.btNo.TabIndex = ((int)(resources.GetObject("btNo.TabIndex")));
            this.btNo.Text = resources.GetString("btNo.Text");
            this.btNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNo.TextAlign")));
            this.btNo.Visible = ((bool)(resources.GetObject("btNo.Visible")));
            // 
            // lbCSVImportWarning
            // 
            this.lbCSVImportWarning.AccessibleDescription = ((string)(resources.GetObject("lbCSVImportWarning.AccessibleDescription")));
            this.lbCSVImportWarning.AccessibleName = ((string)(resources.GetObject("lbCSVImportWarning.AccessibleName")));
            this.lbCSVImportWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCSVImportWarning.Anchor")));
            this.lbCSVImportWarning.AutoSize = ((bool)(resources.GetObject("lbCSVImportWarning.AutoSize")));
            this.lbCSVImportWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCSVImportWarning.Dock")));
            this.lbCSVImportWarning.Enabled = ((bool)(resources.GetObject("lbCSVImportWarning.Enabled")));
            this.lbCSVImportWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbCSVImportWarning.Font")));
            this.lbCSVImportWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbCSVImportWarning.Image")));
            this.lbCSVImportWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCSVImportWarning.ImageAlign")));
            this.lbCSVImportWarning.ImageIndex = ((int)(resources.GetObject("lbCSVImportWarning.ImageIndex")));
            this.lbCSVImportWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCSVImportWarning.ImeMode")));
            this.lbCSVImportWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbCSVImportWarning.Location")));
            this.lbCSVImportWarning.Name = "lbCSVImportWarning";
            this.lbCSVImportWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCSVImportWarning.RightToLeft")));
            this.lbCSVImportWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbCSVImportWarning.Size")));
            this.lbCSVImportWarning.TabIndex = ((int)(resources.GetObject("lbCSVImportWarning.TabIndex")));
            this.lbCSVImportWarning.Text = resources.GetString("lbCSVImportWarning.Text");
            this.lbCSVImportWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCSVImportWarning.TextAlign")));
            this.lbCSVImportWarning.Visible = ((bool)(resources.GetObject("lbCSVImportWarning.Visible")));
            // 
            // lbVarName
            // 
            this.lbVarName.AccessibleDescription = ((string)(resources.GetObject("lbVarName.AccessibleDescription")));
            this.lbVarName.AccessibleName = ((string)(resources.GetObject("lbVarName.AccessibleName")));
            this.lbVarName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVarName.Anchor")));
            this.lbVarName.AutoSize = ((bool)(resources.GetObject("lbVarName.AutoSize")));
            this.lbVarName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVarName.Dock")));
            this.lbVarName.Enabled = ((bool)(resources.GetObject("lbVarName.Enabled")));
            this.lbVarName.Font = ((System.Drawing.Font)(resources.GetObject("lbVarName.Font")));
            this.lbVarName.Image = ((System.Drawing.Image)(resources.GetObject("lbVarName.Image")));
            this.lbVarName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVarName.ImageAlign")));
            this.lbVarName.ImageIndex = ((int)(resources.GetObject("lbVarName.ImageIndex")));
            this.lbVarName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVarName.ImeMode")));
            this.lbVarName.Location = ((System.Drawing.Point)(resources.GetObject("lbVarName.Location")));
            this.lbVarName.Name = "lbVarName";
            this.lbVarName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVarName.RightToLeft")));
            this.lbVarName.Size = ((System.Drawing.Size)(resources.GetObject("lbVarName.Size")));
            this.lbVarName.TabIndex = ((int)(resources.GetObject("lbVarName.TabIndex")));
            this.lbVarName.Text = resources.GetString("lbVarName.Text");
            this.lbVarName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVarName.TextAlign")));
            this.lbVarName.Visible = ((bool)(resources.GetObject("lbVarName.Visible")));
            // 
            // panelIcon
            // 
            this.panelIcon.AccessibleDescription = ((string)(resources.GetObject("panelIcon.AccessibleDescription")));
            this.panelIcon.AccessibleName = ((string)(resources.GetObject("panelIcon.AccessibleName")));
            this.panelIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelIcon.Anchor")));
            this.panelIcon.AutoScroll = ((bool)(resources.GetObject("panelIcon.AutoScroll")));
            this.panelIcon.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelIcon.AutoScrollMargin")));
            this.panelIcon.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelIcon.AutoScrollMinSize")));
            this.panelIcon.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelIcon.BackgroundImage")));
            this.panelIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelIcon.Dock")));
            this.panelIcon.Enabled = ((bool)(resources.GetObject("panelIcon.Enabled")));
            this.panelIcon.Font = ((System.Drawing.Font)(resources.GetObject("panelIcon.Font")));
            this.panelIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelIcon.ImeMode")));
            this.panelIcon.Location = ((System.Drawing.Point)(resources.GetObject("panelIcon.Location")));
            this.panelIcon.Name = "panelIcon";
            this.panelIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelIcon.RightToLeft")));
            this.panelIcon.Size = ((System.Drawing.Size)(resources.GetObject("panelIcon.Size")));
            this.panelIcon.TabIndex = ((int)(resources.GetObject("panelIcon.TabIndex")));
            this.panelIcon.Text = resources.GetString("panelIcon.Text");
            this.panelIcon.Visible = ((bool)(resources.GetObject("panelIcon.Visible")));
            // 
            // chApplyToAll
            // 
            this.chApplyToAll.AccessibleDescription = ((string)(resources.GetObject("chApplyToAll.AccessibleDescription")));
            this.chApplyToAll.AccessibleName = ((string)(resources.GetObject("chApplyToAll.AccessibleName")));
            this.chApplyToAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chApplyToAll.Anchor")));
            this.chApplyToAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chApplyToAll.Appearance")));
            this.chApplyToAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chApplyToAll.BackgroundImage")));
            this.chApplyToAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chApplyToAll.CheckAlign")));
            this.chApplyToAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chApplyToAll.Dock")));
            this.chApplyToAll.Enabled = ((bool)(resources.GetObject("chApplyToAll.Enabled")));
            this.chApplyToAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chApplyToAll.FlatStyle")));
            this.chApplyToAll.Font = ((System.Drawing.Font)(resources.GetObject("chApplyToAll.Font")));
            this.chApplyToAll.Image = ((System.Drawing.Image)(resources.GetObject("chApplyToAll.Image")));
            this.chApplyToAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chApplyToAll.ImageAlign")));
            this.chApplyToAll.ImageIndex = ((int)(resources.GetObject("chApplyToAll.ImageIndex")));
            this.chApplyToAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chApplyToAll.ImeMode")));
            this.chApplyToAll.Location = ((System.Drawing.Point)(resources.GetObject("chApplyToAll.Location")));
            this.chApplyToAll.Name = "chApplyToAll";
            this.chApplyToAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chApplyToAll.RightToLeft")));
            this.chApplyToAll.Size = ((System.Drawing.Size)(resources.GetObject("chApplyToAll.Size")));
            this.chApplyToAll.TabIndex = ((int)(resources.GetObject("chApplyToAll.TabIndex")));
            this.chApplyToAll.Text = resources.GetString("chApplyToAll.Text");
            this.chApplyToAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chApplyToAll.TextAlign")));
            this.chApplyToAll.Visible = ((bool)(resources.GetObject("chApplyToAll.Visible")));
            // 
            // panelBtn
            // 
            this.panelBtn.AccessibleDescription = ((string)(resources.GetObject("panelBtn.AccessibleDescription")));
            this.panelBtn.AccessibleName = ((string)(resources.GetObject("panelBtn.AccessibleName")));
            this.panelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBtn.Anchor")));
            this.panelBtn.AutoScroll = ((bool)(resources.GetObject("panelBtn.AutoScroll")));
            this.panelBtn.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBtn.AutoScrollMargin")));
            this.panelBtn.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBtn.AutoScrollMinSize")));
            this.panelBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBtn.BackgroundImage")));
            this.panelBtn.Controls.Add(this.btYes);
            this.panelBtn.Controls.Add(this.btNo);
            this.panelBtn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBtn.Dock")));
            this.panelBtn.Enabled = ((bool)(resources.GetObject("panelBtn.Enabled")));
            this.panelBtn.Font = ((System.Drawing.Font)(resources.GetObject("panelBtn.Font")));
            this.panelBtn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBtn.ImeMode")));
            this.panelBtn.Location = ((System.Drawing.Point)(resources.GetObject("panelBtn.Location")));
            this.panelBtn.Name = "panelBtn";
            this.panelBtn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBtn.RightToLeft")));
            this.panelBtn.Size = ((System.Drawing.Size)(resources.GetObject("panelBtn.Size")));
            this.panelBtn.TabIndex = ((int)(resources.GetObject("panelBtn.TabIndex")));
            this.panelBtn.Text = resources.GetString("panelBtn.Text");
            this.panelBtn.Visible = ((bool)(resources.GetObject("panelBtn.Visible")));
            // 
            // ImportConfirm
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.panelBtn);
            this.Controls.Add(this.chApplyToAll);
            this.Controls.Add(this.panelIcon);
            this.Controls.Add(this.lbVarName);
            this.Controls.Add(this.lbCSVImportWarning);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ImportConfirm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.panelBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The icon is painted onto the form at panelIcon's position at 32x32. The panel has a
            // transparent background so this painting shows through it.
            e.Graphics.DrawIcon(SystemIcons.Exclamation, new Rectangle(panelIcon.Location, new Size(32, 32)));
        }
    }
	#endregion

	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		public const int PRIVATO_MAX_PLC_MODEL_MIN_VAR = 1;
		/// <summary>
		/// Passed to LoadEXTFile as the bound on models the ext file holds.
		/// </summary>
		public const int PRIVATO_MAX_PLC_MODEL = 32;
		public DriverProperty(){}

		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			IDriverControl iDriverControl= null;
			// The three device groups all map to DeviceControl, which receives the group key. Any
			// unknown key leaves the control null.
			if(Group == "guiportsio")
			{
				iDriverControl = new PortSIOControl();
			}
			else if(Group == "guimachinesio")
			{
				iDriverControl = new MachineSIOControl();
			}
			else if(Group == "guibitdevice")
			{
				iDriverControl = new DeviceControl(Group);
			}
			else if(Group == "guiworddevice")
			{
				iDriverControl = new DeviceControl(Group);
			}
			else if(Group == "guidsystemdevice")
			{
				iDriverControl = new DeviceControl(Group);
			}

			if(iDriverControl == null)
			{
				return (null);
			}
			((DriverControl) iDriverControl).DriverAPIs = DriverAPIs(DriverID);
			((DriverControl) iDriverControl).Group = Group;
			
			return iDriverControl;
		}

		public override uint InQuiry(uint DriverID, string Key)
		{
			return base.InQuiry(DriverID, Key);
		}

		/// <summary>
		/// Only the sio and node summary keys are handled; any other key returns null.
		/// </summary>
		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl iDriverControl = null;

			switch (strKey)
			{
				case "[sio,summary]":
					iDriverControl = NewGUI(DriverID, "guiportsio") as DriverControl;
					break;
				case "[node,summary]":
					iDriverControl = NewGUI(DriverID, "guimachinesio") as DriverControl;
					break;
			}

			if(iDriverControl == null)
			{
				return (null);
			}
			
			return iDriverControl.GetSummary();
		}

		/// <summary>
		/// ドライバー名称を返します。
		/// </summary>
		/// <returns>ドライバー名称</returns>
		public override object GetPropertyName(uint DriverID)
		{
            // Base name is the runtime type's namespace plus ".String", e.g.
            // "BradeVel.Drivers.PRIVATO.String".
            string resourceName = string.Format("{0}.String", GetType().Namespace);
            ResourceManager rm = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
            return rm.GetString("Name");
		}

        /// <summary>
        /// メーカー名称を返します。
        /// </summary>
        /// <returns>メーカー名称</returns>
        public override object GetPropertyMakerName(uint DriverID)
        {
            string resourceName = string.Format("{0}.String", GetType().Namespace);
            ResourceManager rm = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
            return rm.GetString("MakerName");
        }

		public override ushort DeviceStringSize()
		{
			// 0xFF is 255.
			return 0xFF;
		}

		public override uint NodeDeleted(uint DriverID, ushort Model)
		{
			IDriverAPIs iAPI = DriverAPIs(DriverID);
			// Model 0 makes no changes, and the method returns 0 on every path.
			if ( Model >= 1 )
			{
				EXTFile extFile = new EXTFile();

				// PRIVATO_MAX_PLC_MODEL bounds the models the ext file holds. Load failure skips
				// all changes.
				if ( !extFile.LoadEXTFile(iAPI, PRIVATO_MAX_PLC_MODEL) )
				{
					return 0;
				}

				string strModelNo;
				int iNodeCount;
				if ( !extFile.GetEXTModelInfo(Model, out strModelNo, out iNodeCount) )
				{
					return 0;
				}

				// A count already at zero or below returns before anything is saved.
				if ( iNodeCount <= 0 ) return 0;

				// One node fewer for this model, e.g. 3 becomes 2, written back before the save.
				iNodeCount -= 1;

				extFile.SetEXTModelInfo(Model, strModelNo, iNodeCount);

                // At zero, the warning and the data deletion happen only when ext files are
                // editable. The save still runs in both cases, so the zero count is kept either
                // way.
                if (iNodeCount == 0)
                {
                    if (IsEditableExtFile(iAPI))
                    {
                        string resourceName = string.Format("{0}.String", GetType().Namespace);
                        ResourceManager rm = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
                        string strMessage = rm.GetString("VAR_MSG_DELETE_FILE") + strModelNo;
                        MessageBox.Show(strMessage, rm.GetString("VAR_TITLE_DELETE_FILE"),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // Runs before SaveEXTFile so the deletion is part of what gets saved.
                        extFile.DeleteExtFileData(Model);
                    }
                }

				extFile.SaveEXTFile();
			}

			return 0;
		}

        public static bool IsEditableExtFile(IDriverAPIs api)
        {
            bool isEditableExtFile = true;
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any case. A missing key, a null
                // value or any other text throws, and the catch falls back to true.
                isEditableExtFile = System.Convert.ToBoolean(api["@bool@editextfile"].ToString());
            }
            catch (System.Exception)
            {
                isEditableExtFile = true;
            }

            return isEditableExtFile;
        }

        public static bool IsSupportRenameVariable(IDriverAPIs api)
        {
            bool isSupportRenameVariable = false;
            try
            {
                uint iSupportExp = System.Convert.ToUInt32(api["supportexpansion"].ToString());
                // Bit 0 of the value decides: "3" gives 3 & 1 = 1, so true; "2" gives false. A
                // value that does not parse gives false.
                if ((iSupportExp & 0x01) == 0x01)
                {
                    isSupportRenameVariable = true;
                }
            }
            catch (System.Exception)
            {
                isSupportRenameVariable = false;
            }

            return isSupportRenameVariable;
        }
	}

    public class XMLFile
    {
        public const int VAR_COUNT_DEFAULT = 0xFFFF;
        public const int VAR_COUNT_MIN = 1;
        public const int VAR_COUNT_MAX = 0xFFFF;

        public int m_MaxVARCount = VAR_COUNT_DEFAULT;

        public const string XML_FILE_NAME = "PRIVATO.xml";

        /// <summary>
        /// 512 KiB, that is 524288 bytes, used when the XML gives no valid size.
        /// </summary>
        public uint m_ulMaxEXTFileSize = 512 * 1024;

        /// <summary>
        /// Element names here must match the XML file exactly, or the fields deserialize to 0.
        /// </summary>
        [XmlRoot("MicrexSXVariableSettings")]
        public class CMicrexSXVariableSettings
        {
            [XmlElement("MaxVARCount")]
            public int MaxVARCount;
            [XmlElement("MaxEXTFileSize")]
            public uint MaxEXTFileSize;
        }

        public XMLFile()
        {
            GetMicrexSXVariableSettings();
        }

        void GetMicrexSXVariableSettings()
        {
            Assembly myAssembly = Assembly.GetAssembly(this.GetType());
            // The path is the assembly's directory, a separator, then XML_FILE_NAME.
            string strXMLFile = string.Format("{0}{1}", Path.GetDirectoryName(myAssembly.Location), Path.DirectorySeparatorChar);
            strXMLFile = strXMLFile + XML_FILE_NAME;

            if (File.Exists(strXMLFile))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CMicrexSXVariableSettings));
                FileStream fs = new FileStream(strXMLFile, FileMode.Open, FileAccess.Read);

                CMicrexSXVariableSettings pSettings;

                try
                {
                    System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                    // With DTDs prohibited, a file containing one throws, and the catch treats
                    // this as if no settings were present.
                    readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    pSettings = (CMicrexSXVariableSettings)serializer.Deserialize(System.Xml.XmlReader.Create(fs, readerSettings));
                }
                catch (System.Exception)
                {
                    // On any read or parse failure the stream is closed and the defaults stay.
                    fs.Close();
                    return;
                }
                fs.Close();

                // A missing or zero count fails the lower bound, so the default stays.
                if (pSettings.MaxVARCount >= VAR_COUNT_MIN && pSettings.MaxVARCount <= VAR_COUNT_MAX)
                {
                    m_MaxVARCount = pSettings.MaxVARCount;
                }
                // The size in the file is in KiB and must be 5 to 1024: 64 becomes 65536 bytes,
                // while 2000 is ignored.
                if (pSettings.MaxEXTFileSize >= 5 && pSettings.MaxEXTFileSize <= 1024)
                {
                    m_ulMaxEXTFileSize = pSettings.MaxEXTFileSize * 1024;
                }
            }
        }
    }
}
