/*
 * A settings panel for one device node, with fields for node number, baud rate or auto baud, and
 * input and output sizes. The constructor records each label's caption under a "[gmu]," key.
 * DoDataExchange passes each control, with its matching key, to the base class DDX helpers; bSave
 * tells them which way the data moves. Ticking the auto-baud box swaps what the baud-rate list
 * holds.
 */
namespace BradeVel.Drivers.DEV_NETS
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using BradeVel.BaseClasses.EditDriver;
    using System.ComponentModel;

	public class PortGMUControl : DriverControl
	{
        private Button bnDefault;
        /// <summary>
        /// The designer code caps this at 63, and caps udInput and udOutput at 128.
        /// </summary>
        private NumericUpDown udNodeNumber;
        private Label lbNodeNumber;
        private Label lbBaudRate;
        private ComboBox cbBaudRate;
        private CheckBox chAutoBaud;
        private Label lbDirectIONote;
        private Label lbInput1;
        private NumericUpDown udInput;
        private Label lbInput;
        private NumericUpDown udOutput;
        private Label lbOutput;
        private Label lbOutput1;
        private GroupBox gbSlaveIO;
        private IContainer components;

        public PortGMUControl()
		{
			InitializeComponent();
			
			// This runs after InitializeComponent so that the labels already hold their resource
			// captions. The keys match the ones used in DoDataExchange.
			m_TitleTbl[string.Format("[gmu],{0}", "nodenumber")] = lbNodeNumber.Text;
            m_TitleTbl[string.Format("[gmu],{0}", "baudrate")] = lbBaudRate.Text;
            m_TitleTbl[string.Format("[gmu],{0}", "inputsize")] = lbInput.Text;
            m_TitleTbl[string.Format("[gmu],{0}", "outputsize")] = lbOutput.Text;

            Group = "guiportgmu";
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortGMUControl));
            this.bnDefault = new System.Windows.Forms.Button();
            this.udNodeNumber = new System.Windows.Forms.NumericUpDown();
            this.lbNodeNumber = new System.Windows.Forms.Label();
            this.lbBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.chAutoBaud = new System.Windows.Forms.CheckBox();
            this.gbSlaveIO = new System.Windows.Forms.GroupBox();
            this.lbDirectIONote = new System.Windows.Forms.Label();
            this.lbInput1 = new System.Windows.Forms.Label();
            this.udInput = new System.Windows.Forms.NumericUpDown();
            this.lbInput = new System.Windows.Forms.Label();
            this.udOutput = new System.Windows.Forms.NumericUpDown();
            this.lbOutput = new System.Windows.Forms.Label();
            this.lbOutput1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeNumber)).BeginInit();
            this.gbSlaveIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOutput)).BeginInit();
            this.SuspendLayout();
            // 
            // bnDefault
            // 
            this.bnDefault.AccessibleDescription = resources.GetString("bnDefault.AccessibleDescription");
            this.bnDefault.AccessibleName = resources.GetString("bnDefault.AccessibleName");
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
            // udNodeNumber
            // 
            this.udNodeNumber.AccessibleDescription = resources.GetString("udNodeNumber.AccessibleDescription");
            this.udNodeNumber.AccessibleName = resources.GetString("udNodeNumber.AccessibleName");
            this.udNodeNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udNodeNumber.Anchor")));
            this.udNodeNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udNodeNumber.Dock")));
            this.udNodeNumber.Enabled = ((bool)(resources.GetObject("udNodeNumber.Enabled")));
            this.udNodeNumber.Font = ((System.Drawing.Font)(resources.GetObject("udNodeNumber.Font")));
            this.udNodeNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udNodeNumber.ImeMode")));
            this.udNodeNumber.Location = ((System.Drawing.Point)(resources.GetObject("udNodeNumber.Location")));
            this.udNodeNumber.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.udNodeNumber.Name = "udNodeNumber";
            this.udNodeNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udNodeNumber.RightToLeft")));
            this.udNodeNumber.Size = ((System.Drawing.Size)(resources.GetObject("udNodeNumber.Size")));
            this.udNodeNumber.TabIndex = ((int)(resources.GetObject("udNodeNumber.TabIndex")));
            this.udNodeNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udNodeNumber.TextAlign")));
            this.udNodeNumber.ThousandsSeparator = ((bool)(resources.GetObject("udNodeNumber.ThousandsSeparator")));
            this.udNodeNumber.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udNodeNumber.UpDownAlign")));
            this.udNodeNumber.Visible = ((bool)(resources.GetObject("udNodeNumber.Visible")));
            // 
            // lbNodeNumber
            // 
            this.lbNodeNumber.AccessibleDescription = resources.GetString("lbNodeNumber.AccessibleDescription");
            this.lbNodeNumber.AccessibleName = resources.GetString("lbNodeNumber.AccessibleName");
            this.lbNodeNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNodeNumber.Anchor")));
            this.lbNodeNumber.AutoSize = ((bool)(resources.GetObject("lbNodeNumber.AutoSize")));
            this.lbNodeNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNodeNumber.Dock")));
            this.lbNodeNumber.Enabled = ((bool)(resources.GetObject("lbNodeNumber.Enabled")));
            this.lbNodeNumber.Font = ((System.Drawing.Font)(resources.GetObject("lbNodeNumber.Font")));
            this.lbNodeNumber.Image = ((System.Drawing.Image)(resources.GetObject("lbNodeNumber.Image")));
            this.lbNodeNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNodeNumber.ImageAlign")));
            this.lbNodeNumber.ImageIndex = ((int)(resources.GetObject("lbNodeNumber.ImageIndex")));
            this.lbNodeNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNodeNumber.ImeMode")));
            this.lbNodeNumber.Location = ((System.Drawing.Point)(resources.GetObject("lbNodeNumber.Location")));
            this.lbNodeNumber.Name = "lbNodeNumber";
            this.lbNodeNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNodeNumber.RightToLeft")));
            this.lbNodeNumber.Size = ((System.Drawing.Size)(resources.GetObject("lbNodeNumber.Size")));
            this.lbNodeNumber.TabIndex = ((int)(resources.GetObject("lbNodeNumber.TabIndex")));
            this.lbNodeNumber.Text = resources.GetString("lbNodeNumber.Text");
            this.lbNodeNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNodeNumber.TextAlign")));
            this.lbNodeNumber.Visible = ((bool)(resources.GetObject("lbNodeNumber.Visible")));
            // 
            // lbBaudRate
            // 
            this.lbBaudRate.AccessibleDescription = resources.GetString("lbBaudRate.AccessibleDescription");
            this.lbBaudRate.AccessibleName = resources.GetString("lbBaudRate.AccessibleName");
            this.lbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbBaudRate.Anchor")));
            this.lbBaudRate.AutoSize = ((bool)(resources.GetObject("lbBaudRate.AutoSize")));
            this.lbBaudRate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbBaudRate.Dock")));
            this.lbBaudRate.Enabled = ((bool)(resources.GetObject("lbBaudRate.Enabled")));
            this.lbBaudRate.Font = ((System.Drawing.Font)(resources.GetObject("lbBaudRate.Font")));
            this.lbBaudRate.Image = ((System.Drawing.Image)(resources.GetObject("lbBaudRate.Image")));
            this.lbBaudRate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbBaudRate.ImageAlign")));
            this.lbBaudRate.ImageIndex = ((int)(resources.GetObject("lbBaudRate.ImageIndex")));
            this.lbBaudRate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbBaudRate.ImeMode")));
            this.lbBaudRate.Location = ((System.Drawing.Point)(resources.GetObject("lbBaudRate.Location")));
            this.lbBaudRate.Name = "lbBaudRate";
            this.lbBaudRate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbBaudRate.RightToLeft")));
            this.lbBaudRate.Size = ((System.Drawing.Size)(resources.GetObject("lbBaudRate.Size")));
            this.lbBaudRate.TabIndex = ((int)(resources.GetObject("lbBaudRate.TabIndex")));
            this.lbBaudRate.Text = resources.GetString("lbBaudRate.Text");
            this.lbBaudRate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbBaudRate.TextAlign")));
            this.lbBaudRate.Visible = ((bool)(resources.GetObject("lbBaudRate.Visible")));
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.AccessibleDescription = resources.GetString("cbBaudRate.AccessibleDescription");
            this.cbBaudRate.AccessibleName = resources.GetString("cbBaudRate.AccessibleName");
            this.cbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbBaudRate.Anchor")));
            this.cbBaudRate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbBaudRate.BackgroundImage")));
            this.cbBaudRate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbBaudRate.Dock")));
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Enabled = ((bool)(resources.GetObject("cbBaudRate.Enabled")));
            this.cbBaudRate.Font = ((System.Drawing.Font)(resources.GetObject("cbBaudRate.Font")));
            this.cbBaudRate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbBaudRate.ImeMode")));
            this.cbBaudRate.IntegralHeight = ((bool)(resources.GetObject("cbBaudRate.IntegralHeight")));
            this.cbBaudRate.ItemHeight = ((int)(resources.GetObject("cbBaudRate.ItemHeight")));
            this.cbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cbBaudRate.Items"),
            resources.GetString("cbBaudRate.Items1"),
            resources.GetString("cbBaudRate.Items2")});
            this.cbBaudRate.Location = ((System.Drawing.Point)(resources.GetObject("cbBaudRate.Location")));
            this.cbBaudRate.MaxDropDownItems = ((int)(resources.GetObject("cbBaudRate.MaxDropDownItems")));
            this.cbBaudRate.MaxLength = ((int)(resources.GetObject("cbBaudRate.MaxLength")));
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbBaudRate.RightToLeft")));
            this.cbBaudRate.Size = ((System.Drawing.Size)(resources.GetObject("cbBaudRate.Size")));
            this.cbBaudRate.TabIndex = ((int)(resources.GetObject("cbBaudRate.TabIndex")));
            this.cbBaudRate.Text = resources.GetString("cbBaudRate.Text");
            this.cbBaudRate.Visible = ((bool)(resources.GetObject("cbBaudRate.Visible")));
            // 
            // chAutoBaud
            // 
            this.chAutoBaud.AccessibleDescription = resources.GetString("chAutoBaud.AccessibleDescription");
            this.chAutoBaud.AccessibleName = resources.GetString("chAutoBaud.AccessibleName");
            this.chAutoBaud.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chAutoBaud.Anchor")));
            this.chAutoBaud.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chAutoBaud.Appearance")));
            this.chAutoBaud.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chAutoBaud.BackgroundImage")));
            this.chAutoBaud.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chAutoBaud.CheckAlign")));
            this.chAutoBaud.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chAutoBaud.Dock")));
            this.chAutoBaud.Enabled = ((bool)(resources.GetObject("chAutoBaud.Enabled")));
            this.chAutoBaud.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chAutoBaud.FlatStyle")));
            this.chAutoBaud.Font = ((System.Drawing.Font)(resources.GetObject("chAutoBaud.Font")));
            this.chAutoBaud.Image = ((System.Drawing.Image)(resources.GetObject("chAutoBaud.Image")));
            this.chAutoBaud.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chAutoBaud.ImageAlign")));
            this.chAutoBaud.ImageIndex = ((int)(resources.GetObject("chAutoBaud.ImageIndex")));
            this.chAutoBaud.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chAutoBaud.ImeMode")));
            this.chAutoBaud.Location = ((System.Drawing.Point)(resources.GetObject("chAutoBaud.Location")));
            this.chAutoBaud.Name = "chAutoBaud";
            this.chAutoBaud.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chAutoBaud.RightToLeft")));
            this.chAutoBaud.Size = ((System.Drawing.Size)(resources.GetObject("chAutoBaud.Size")));
            this.chAutoBaud.TabIndex = ((int)(resources.GetObject("chAutoBaud.TabIndex")));
            this.chAutoBaud.Text = resources.GetString("chAutoBaud.Text");
            this.chAutoBaud.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chAutoBaud.TextAlign")));
            this.chAutoBaud.Visible = ((bool)(resources.GetObject("chAutoBaud.Visible")));
            this.chAutoBaud.CheckedChanged += new System.EventHandler(this.chAutoBaud_CheckedChanged);
            // 
            // gbSlaveIO
            // 
            this.gbSlaveIO.AccessibleDescription = resources.GetString("gbSlaveIO.AccessibleDescription");
            this.gbSlaveIO.AccessibleName = resources.GetString("gbSlaveIO.AccessibleName");
            this.gbSlaveIO.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbSlaveIO.Anchor")));
            this.gbSlaveIO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbSlaveIO.BackgroundImage")));
            this.gbSlaveIO.Controls.Add(this.lbDirectIONote);
            this.gbSlaveIO.Controls.Add(this.lbInput1);
            this.gbSlaveIO.Controls.Add(this.udInput);
            this.gbSlaveIO.Controls.Add(this.lbInput);
            this.gbSlaveIO.Controls.Add(this.udOutput);
            this.gbSlaveIO.Controls.Add(this.lbOutput);
            this.gbSlaveIO.Controls.Add(this.lbOutput1);
            this.gbSlaveIO.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbSlaveIO.Dock")));
            this.gbSlaveIO.Enabled = ((bool)(resources.GetObject("gbSlaveIO.Enabled")));
            this.gbSlaveIO.Font = ((System.Drawing.Font)(resources.GetObject("gbSlaveIO.Font")));
            this.gbSlaveIO.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbSlaveIO.ImeMode")));
            this.gbSlaveIO.Location = ((System.Drawing.Point)(resources.GetObject("gbSlaveIO.Location")));
            this.gbSlaveIO.Name = "gbSlaveIO";
            this.gbSlaveIO.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbSlaveIO.RightToLeft")));
            this.gbSlaveIO.Size = ((System.Drawing.Size)(resources.GetObject("gbSlaveIO.Size")));
            this.gbSlaveIO.TabIndex = ((int)(resources.GetObject("gbSlaveIO.TabIndex")));
            this.gbSlaveIO.TabStop = false;
            this.gbSlaveIO.Text = resources.GetString("gbSlaveIO.Text");
            this.gbSlaveIO.Visible = ((bool)(resources.GetObject("gbSlaveIO.Visible")));
            // 
            // lbDirectIONote
            // 
            this.lbDirectIONote.AccessibleDescription = resources.GetString("lbDirectIONote.AccessibleDescription");
            this.lbDirectIONote.AccessibleName = resources.GetString("lbDirectIONote.AccessibleName");
            this.lbDirectIONote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDirectIONote.Anchor")));
            this.lbDirectIONote.AutoSize = ((bool)(resources.GetObject("lbDirectIONote.AutoSize")));
            this.lbDirectIONote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDirectIONote.Dock")));
            this.lbDirectIONote.Enabled = ((bool)(resources.GetObject("lbDirectIONote.Enabled")));
            this.lbDirectIONote.Font = ((System.Drawing.Font)(resources.GetObject("lbDirectIONote.Font")));
            this.lbDirectIONote.Image = ((System.Drawing.Image)(resources.GetObject("lbDirectIONote.Image")));
            this.lbDirectIONote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDirectIONote.ImageAlign")));
            this.lbDirectIONote.ImageIndex = ((int)(resources.GetObject("lbDirectIONote.ImageIndex")));
            this.lbDirectIONote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDirectIONote.ImeMode")));
            this.lbDirectIONote.Location = ((System.Drawing.Point)(resources.GetObject("lbDirectIONote.Location")));
            this.lbDirectIONote.Name = "lbDirectIONote";
            this.lbDirectIONote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDirectIONote.RightToLeft")));
            this.lbDirectIONote.Size = ((System.Drawing.Size)(resources.GetObject("lbDirectIONote.Size")));
            this.lbDirectIONote.TabIndex = ((int)(resources.GetObject("lbDirectIONote.TabIndex")));
            this.lbDirectIONote.Text = resources.GetString("lbDirectIONote.Text");
            this.lbDirectIONote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDirectIONote.TextAlign")));
            this.lbDirectIONote.Visible = ((bool)(resources.GetObject("lbDirectIONote.Visible")));
            // 
            // lbInput1
            // 
            this.lbInput1.AccessibleDescription = resources.GetString("lbInput1.AccessibleDescription");
            this.lbInput1.AccessibleName = resources.GetString("lbInput1.AccessibleName");
            this.lbInput1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbInput1.Anchor")));
            this.lbInput1.AutoSize = ((bool)(resources.GetObject("lbInput1.AutoSize")));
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
            // udInput
            // 
            this.udInput.AccessibleDescription = resources.GetString("udInput.AccessibleDescription");
            this.udInput.AccessibleName = resources.GetString("udInput.AccessibleName");
            this.udInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udInput.Anchor")));
            this.udInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udInput.Dock")));
            this.udInput.Enabled = ((bool)(resources.GetObject("udInput.Enabled")));
            this.udInput.Font = ((System.Drawing.Font)(resources.GetObject("udInput.Font")));
            this.udInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udInput.ImeMode")));
            this.udInput.Location = ((System.Drawing.Point)(resources.GetObject("udInput.Location")));
            this.udInput.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.udInput.Name = "udInput";
            this.udInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udInput.RightToLeft")));
            this.udInput.Size = ((System.Drawing.Size)(resources.GetObject("udInput.Size")));
            this.udInput.TabIndex = ((int)(resources.GetObject("udInput.TabIndex")));
            this.udInput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udInput.TextAlign")));
            this.udInput.ThousandsSeparator = ((bool)(resources.GetObject("udInput.ThousandsSeparator")));
            this.udInput.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udInput.UpDownAlign")));
            this.udInput.Visible = ((bool)(resources.GetObject("udInput.Visible")));
            // 
            // lbInput
            // 
            this.lbInput.AccessibleDescription = resources.GetString("lbInput.AccessibleDescription");
            this.lbInput.AccessibleName = resources.GetString("lbInput.AccessibleName");
            this.lbInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbInput.Anchor")));
            this.lbInput.AutoSize = ((bool)(resources.GetObject("lbInput.AutoSize")));
            this.lbInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbInput.Dock")));
            this.lbInput.Enabled = ((bool)(resources.GetObject("lbInput.Enabled")));
            this.lbInput.Font = ((System.Drawing.Font)(resources.GetObject("lbInput.Font")));
            this.lbInput.Image = ((System.Drawing.Image)(resources.GetObject("lbInput.Image")));
            this.lbInput.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput.ImageAlign")));
            this.lbInput.ImageIndex = ((int)(resources.GetObject("lbInput.ImageIndex")));
            this.lbInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbInput.ImeMode")));
            this.lbInput.Location = ((System.Drawing.Point)(resources.GetObject("lbInput.Location")));
            this.lbInput.Name = "lbInput";
            this.lbInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbInput.RightToLeft")));
            this.lbInput.Size = ((System.Drawing.Size)(resources.GetObject("lbInput.Size")));
            this.lbInput.TabIndex = ((int)(resources.GetObject("lbInput.TabIndex")));
            this.lbInput.Text = resources.GetString("lbInput.Text");
            this.lbInput.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbInput.TextAlign")));
            this.lbInput.Visible = ((bool)(resources.GetObject("lbInput.Visible")));
            // 
            // udOutput
            // 
            this.udOutput.AccessibleDescription = resources.GetString("udOutput.AccessibleDescription");
            this.udOutput.AccessibleName = resources.GetString("udOutput.AccessibleName");
            this.udOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udOutput.Anchor")));
            this.udOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udOutput.Dock")));
            this.udOutput.Enabled = ((bool)(resources.GetObject("udOutput.Enabled")));
            this.udOutput.Font = ((System.Drawing.Font)(resources.GetObject("udOutput.Font")));
            this.udOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udOutput.ImeMode")));
            this.udOutput.Location = ((System.Drawing.Point)(resources.GetObject("udOutput.Location")));
            this.udOutput.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.udOutput.Name = "udOutput";
            this.udOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udOutput.RightToLeft")));
            this.udOutput.Size = ((System.Drawing.Size)(resources.GetObject("udOutput.Size")));
            this.udOutput.TabIndex = ((int)(resources.GetObject("udOutput.TabIndex")));
            this.udOutput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udOutput.TextAlign")));
            this.udOutput.ThousandsSeparator = ((bool)(resources.GetObject("udOutput.ThousandsSeparator")));
            this.udOutput.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udOutput.UpDownAlign")));
            this.udOutput.Visible = ((bool)(resources.GetObject("udOutput.Visible")));
            // 
            // lbOutput
            // 
            this.lbOutput.AccessibleDescription = resources.GetString("lbOutput.AccessibleDescription");
            this.lbOutput.AccessibleName = resources.GetString("lbOutput.AccessibleName");
            this.lbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbOutput.Anchor")));
            this.lbOutput.AutoSize = ((bool)(resources.GetObject("lbOutput.AutoSize")));
            this.lbOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbOutput.Dock")));
            this.lbOutput.Enabled = ((bool)(resources.GetObject("lbOutput.Enabled")));
            this.lbOutput.Font = ((System.Drawing.Font)(resources.GetObject("lbOutput.Font")));
            this.lbOutput.Image = ((System.Drawing.Image)(resources.GetObject("lbOutput.Image")));
            this.lbOutput.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOutput.ImageAlign")));
            this.lbOutput.ImageIndex = ((int)(resources.GetObject("lbOutput.ImageIndex")));
            this.lbOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbOutput.ImeMode")));
            this.lbOutput.Location = ((System.Drawing.Point)(resources.GetObject("lbOutput.Location")));
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbOutput.RightToLeft")));
            this.lbOutput.Size = ((System.Drawing.Size)(resources.GetObject("lbOutput.Size")));
            this.lbOutput.TabIndex = ((int)(resources.GetObject("lbOutput.TabIndex")));
            this.lbOutput.Text = resources.GetString("lbOutput.Text");
            this.lbOutput.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOutput.TextAlign")));
            this.lbOutput.Visible = ((bool)(resources.GetObject("lbOutput.Visible")));
            // 
            // lbOutput1
            // 
            this.lbOutput1.AccessibleDescription = resources.GetString("lbOutput1.AccessibleDescription");
            this.lbOutput1.AccessibleName = resources.GetString("lbOutput1.AccessibleName");
            this.lbOutput1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbOutput1.Anchor")));
            this.lbOutput1.AutoSize = ((bool)(resources.GetObject("lbOutput1.AutoSize")));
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
            // PortGMUControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.gbSlaveIO);
            this.Controls.Add(this.chAutoBaud);
            this.Controls.Add(this.cbBaudRate);
            this.Controls.Add(this.lbBaudRate);
            this.Controls.Add(this.udNodeNumber);
            this.Controls.Add(this.lbNodeNumber);
            this.Controls.Add(this.bnDefault);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PortGMUControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.udNodeNumber)).EndInit();
            this.gbSlaveIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOutput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        public override uint DoDataExchange(bool bSave)
		{
            DDX_Text(bSave, udNodeNumber, string.Format("[gmu],{0}", "nodenumber"));

            if (m_IsSummary) chAutoBaud.Visible = false;	//显示版本时不显示自动波特率选项
            DDX_Check(bSave, chAutoBaud, string.Format("[gmu],{0}", "baudrateauto"));
            chAutoBaud.Visible = true;
            // These values are in the same order as the three Kbps items that
            // chAutoBaud_CheckedChanged adds when auto baud is off.
            DDX_Combo(bSave, cbBaudRate, string.Format("[gmu],{0}", "baudrate"), new string[] { "125", "250", "500" });
            
            DDX_Text(bSave, udInput, string.Format("[gmu],{0}", "inputsize"));
            DDX_Text(bSave, udOutput, string.Format("[gmu],{0}", "outputsize"));
			
			return 0;
		}
		
		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			SetDefaultValue(true);	//重新载入“缺省值”
		}

        private void chAutoBaud_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each branch clears the list and selects index 0, so any earlier baud choice is lost.
            // When checked, the list holds only the checkbox's caption and is locked.
            if (chAutoBaud.Checked)
            {
                cbBaudRate.Items.Clear();
                cbBaudRate.Items.Add(chAutoBaud.Text);
                cbBaudRate.SelectedIndex = 0;
                cbBaudRate.Enabled = false;
            }
            else
            {
                cbBaudRate.Items.Clear();
                cbBaudRate.Items.Add("125Kbps");
                cbBaudRate.Items.Add("250Kbps");
                cbBaudRate.Items.Add("500Kbps");
                cbBaudRate.SelectedIndex = 0;
                cbBaudRate.Enabled = true;
            }
        }
    }
}
