/*
 * Adapts the base serial-port settings page to this device and adds an adapter choice of two radio
 * buttons. The constructor limits the speeds to five rates, disables the length, parity and stop
 * panels, the XON/XOFF option and the second RS-422 option, and hides the station fields.
 * DoDataExchange binds each control to a "[sio]" key in both directions. NewVccControl supplies
 * the customized Vcc page.
 */
namespace BradeVel.Drivers.MITFXCPU {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Data;
  using System.Resources;
  using System.Windows.Forms;
  public class PortControl : BradeVel.BaseClasses.EditDriver.PortSIOControl {
    private IContainer components;
    private Label lbAdapter;
    private RadioButton radioButtonAdapterDirect;
    private RadioButton radioButtonAdapter2PORT;
    private Panel panelAdapter;
    public PortControl() {
      InitializeComponent();
      ControlEnable("rdRS422_2", false);
      ComboBox cb = (ComboBox)ControlGet("cbSpeed");
      cb.Items.Clear();
      // The order here must match the code array in DoDataExchange, since "38400" at index 2 pairs
      // with "0384".
      cb.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200"});
      ControlEnable("panel2", false);
      ControlEnable("lbLength", false);
      ControlEnable("panel3", false);
      ControlEnable("lbParity", false);
      ControlEnable("panel4", false);
      ControlEnable("lbStop", false);
      ControlEnable("rdFlowXONXOFF",false);
      ControlShow("lbStation", false);
      ControlShow("udStation", false);
      Button b = (Button)ControlGet("bnDefault");
      // This uses the size InitializeComponent loaded, placing the button flush with the
      // bottom-right corner.
      b.Location = new Point(this.Size.Width -b.Size.Width, this.Size.Height - b.Size.Height);
    }
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortControl));
      this.lbAdapter = new System.Windows.Forms.Label();
      this.radioButtonAdapterDirect = new System.Windows.Forms.RadioButton();
      this.radioButtonAdapter2PORT = new System.Windows.Forms.RadioButton();
      this.panelAdapter = new System.Windows.Forms.Panel();
      this.panelAdapter.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbAdapter
      // 
      this.lbAdapter.AccessibleDescription = resources.GetString("lbAdapter.AccessibleDescription");
      this.lbAdapter.AccessibleName = resources.GetString("lbAdapter.AccessibleName");
      this.lbAdapter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbAdapter.Anchor")));
      this.lbAdapter.AutoSize = ((bool)(resources.GetObject("lbAdapter.AutoSize")));
      this.lbAdapter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbAdapter.Dock")));
      this.lbAdapter.Enabled = ((bool)(resources.GetObject("lbAdapter.Enabled")));
      this.lbAdapter.Font = ((System.Drawing.Font)(resources.GetObject("lbAdapter.Font")));
      this.lbAdapter.Image = ((System.Drawing.Image)(resources.GetObject("lbAdapter.Image")));
      this.lbAdapter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapter.ImageAlign")));
      this.lbAdapter.ImageIndex = ((int)(resources.GetObject("lbAdapter.ImageIndex")));
      this.lbAdapter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbAdapter.ImeMode")));
      this.lbAdapter.Location = ((System.Drawing.Point)(resources.GetObject("lbAdapter.Location")));
      this.lbAdapter.Name = "lbAdapter";
      this.lbAdapter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbAdapter.RightToLeft")));
      this.lbAdapter.Size = ((System.Drawing.Size)(resources.GetObject("lbAdapter.Size")));
      this.lbAdapter.TabIndex = ((int)(resources.GetObject("lbAdapter.TabIndex")));
      this.lbAdapter.Text = resources.GetString("lbAdapter.Text");
      this.lbAdapter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapter.TextAlign")));
      this.lbAdapter.Visible = ((bool)(resources.GetObject("lbAdapter.Visible")));
      // 
      // radioButtonAdapterDirect
      // 
      this.radioButtonAdapterDirect.AccessibleDescription = resources.GetString("radioButtonAdapterDirect.AccessibleDescription");
      this.radioButtonAdapterDirect.AccessibleName = resources.GetString("radioButtonAdapterDirect.AccessibleName");
      this.radioButtonAdapterDirect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonAdapterDirect.Anchor")));
      this.radioButtonAdapterDirect.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonAdapterDirect.Appearance")));
      this.radioButtonAdapterDirect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonAdapterDirect.BackgroundImage")));
      this.radioButtonAdapterDirect.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapterDirect.CheckAlign")));
      this.radioButtonAdapterDirect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonAdapterDirect.Dock")));
      this.radioButtonAdapterDirect.Enabled = ((bool)(resources.GetObject("radioButtonAdapterDirect.Enabled")));
      this.radioButtonAdapterDirect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonAdapterDirect.FlatStyle")));
      this.radioButtonAdapterDirect.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonAdapterDirect.Font")));
      this.radioButtonAdapterDirect.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonAdapterDirect.Image")));
      this.radioButtonAdapterDirect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapterDirect.ImageAlign")));
      this.radioButtonAdapterDirect.ImageIndex = ((int)(resources.GetObject("radioButtonAdapterDirect.ImageIndex")));
      this.radioButtonAdapterDirect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonAdapterDirect.ImeMode")));
      this.radioButtonAdapterDirect.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonAdapterDirect.Location")));
      this.radioButtonAdapterDirect.Name = "radioButtonAdapterDirect";
      this.radioButtonAdapterDirect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonAdapterDirect.RightToLeft")));
      this.radioButtonAdapterDirect.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonAdapterDirect.Size")));
      this.radioButtonAdapterDirect.TabIndex = ((int)(resources.GetObject("radioButtonAdapterDirect.TabIndex")));
      this.radioButtonAdapterDirect.TabStop = true;
      this.radioButtonAdapterDirect.Text = resources.GetString("radioButtonAdapterDirect.Text");
      this.radioButtonAdapterDirect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapterDirect.TextAlign")));
      this.radioButtonAdapterDirect.Visible = ((bool)(resources.GetObject("radioButtonAdapterDirect.Visible")));
      // 
      // radioButtonAdapter2PORT
      // 
      this.radioButtonAdapter2PORT.AccessibleDescription = resources.GetString("radioButtonAdapter2PORT.AccessibleDescription");
      this.radioButtonAdapter2PORT.AccessibleName = resources.GetString("radioButtonAdapter2PORT.AccessibleName");
      this.radioButtonAdapter2PORT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonAdapter2PORT.Anchor")));
      this.radioButtonAdapter2PORT.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonAdapter2PORT.Appearance")));
      this.radioButtonAdapter2PORT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonAdapter2PORT.BackgroundImage")));
      this.radioButtonAdapter2PORT.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapter2PORT.CheckAlign")));
      this.radioButtonAdapter2PORT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonAdapter2PORT.Dock")));
      this.radioButtonAdapter2PORT.Enabled = ((bool)(resources.GetObject("radioButtonAdapter2PORT.Enabled")));
      this.radioButtonAdapter2PORT.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonAdapter2PORT.FlatStyle")));
      this.radioButtonAdapter2PORT.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonAdapter2PORT.Font")));
      this.radioButtonAdapter2PORT.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonAdapter2PORT.Image")));
      this.radioButtonAdapter2PORT.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapter2PORT.ImageAlign")));
      this.radioButtonAdapter2PORT.ImageIndex = ((int)(resources.GetObject("radioButtonAdapter2PORT.ImageIndex")));
      this.radioButtonAdapter2PORT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonAdapter2PORT.ImeMode")));
      this.radioButtonAdapter2PORT.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonAdapter2PORT.Location")));
      this.radioButtonAdapter2PORT.Name = "radioButtonAdapter2PORT";
      this.radioButtonAdapter2PORT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonAdapter2PORT.RightToLeft")));
      this.radioButtonAdapter2PORT.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonAdapter2PORT.Size")));
      this.radioButtonAdapter2PORT.TabIndex = ((int)(resources.GetObject("radioButtonAdapter2PORT.TabIndex")));
      this.radioButtonAdapter2PORT.TabStop = true;
      this.radioButtonAdapter2PORT.Text = resources.GetString("radioButtonAdapter2PORT.Text");
      this.radioButtonAdapter2PORT.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAdapter2PORT.TextAlign")));
      this.radioButtonAdapter2PORT.Visible = ((bool)(resources.GetObject("radioButtonAdapter2PORT.Visible")));
      // 
      // panelAdapter
      // 
      this.panelAdapter.AccessibleDescription = resources.GetString("panelAdapter.AccessibleDescription");
      this.panelAdapter.AccessibleName = resources.GetString("panelAdapter.AccessibleName");
      this.panelAdapter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelAdapter.Anchor")));
      this.panelAdapter.AutoScroll = ((bool)(resources.GetObject("panelAdapter.AutoScroll")));
      this.panelAdapter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelAdapter.AutoScrollMargin")));
      this.panelAdapter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelAdapter.AutoScrollMinSize")));
      this.panelAdapter.BackColor = System.Drawing.Color.Transparent;
      this.panelAdapter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelAdapter.BackgroundImage")));
      this.panelAdapter.Controls.Add(this.radioButtonAdapterDirect);
      this.panelAdapter.Controls.Add(this.radioButtonAdapter2PORT);
      this.panelAdapter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelAdapter.Dock")));
      this.panelAdapter.Enabled = ((bool)(resources.GetObject("panelAdapter.Enabled")));
      this.panelAdapter.Font = ((System.Drawing.Font)(resources.GetObject("panelAdapter.Font")));
      this.panelAdapter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelAdapter.ImeMode")));
      this.panelAdapter.Location = ((System.Drawing.Point)(resources.GetObject("panelAdapter.Location")));
      this.panelAdapter.Name = "panelAdapter";
      this.panelAdapter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelAdapter.RightToLeft")));
      this.panelAdapter.Size = ((System.Drawing.Size)(resources.GetObject("panelAdapter.Size")));
      this.panelAdapter.TabIndex = ((int)(resources.GetObject("panelAdapter.TabIndex")));
      this.panelAdapter.Text = resources.GetString("panelAdapter.Text");
      this.panelAdapter.Visible = ((bool)(resources.GetObject("panelAdapter.Visible")));
      // 
      // PortControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.lbAdapter);
      this.Controls.Add(this.panelAdapter);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "PortControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.Controls.SetChildIndex(this.panelAdapter, 0);
      this.Controls.SetChildIndex(this.lbAdapter, 0);
      this.panelAdapter.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Paired radios share one key with distinct values, e.g. flow is "1" for rdFlowNone and "4"
    /// for rdFlowEr. Length, parity and stop bind just one button each. The method always returns
    /// 0.
    /// </summary>
    override public uint DoDataExchange(bool bSave) {
      DDX_Radio(bSave, "rdRS232c", String.Format("[sio],{0}", "siotype"), "1");
      DDX_Radio(bSave, "rdRS422_4", String.Format("[sio],{0}", "siotype"), "4");
      // The speed key stores a four-digit code taken by position, e.g. "115200" at index 4 stores
      // "1152".
      DDX_Combo(bSave, "cbSpeed", String.Format("[sio],{0}", "speed"), new string[]{ "0096", "0192", "0384", "0576", "1152" });
      DDX_Radio(bSave, "rdLength7", String.Format("[sio],{0}", "length"), "1");
      DDX_Radio(bSave, "rdParityEven",  String.Format("[sio],{0}", "parity"), "2");
      DDX_Radio(bSave, "rdStop1", String.Format("[sio],{0}", "stop"), "1");
      DDX_Radio(bSave, "rdFlowNone", String.Format("[sio],{0}", "flow"), "1");
      DDX_Radio(bSave, "rdFlowEr", String.Format("[sio],{0}", "flow"), "4");
      DDX_Text(bSave, "udTimeout", String.Format("[sio],{0}", "timeout"));
      DDX_Text(bSave, "udRetry", String.Format("[sio],{0}", "retry"));
      DDX_Text(bSave, "udTxWait", String.Format("[sio],{0}", "txwait"));
      // Adapter is "0" for the direct button and "1" for the two-port button.
      DDX_Radio(bSave, "radioButtonAdapterDirect",String.Format("[sio],{0}", "Adapter"), "0");
      DDX_Radio(bSave, "radioButtonAdapter2PORT",String.Format("[sio],{0}", "Adapter"), "1");
      return 0x00000000;
    }
    override public BradeVel.BaseClasses.EditDriver.VccControl NewVccControl() {
      return new MITFXCPU_VccControl();
    }
  }
}
