/*
 * Swaps the base page's "lbVccComment" label for its own lbComment. It hides the original, puts
 * lbComment at the same location, and resizes the "gpVccSet" group box so the new label fits.
 */
namespace BradeVel.Drivers.MITFXCPU {
  using System.ComponentModel;
  using System.Drawing;
  using System.Data;
  using System.Resources;
  using System.Windows.Forms;

  public class MITFXCPU_VccControl : BradeVel.BaseClasses.EditDriver.VccControl {
    private Label lbComment;
    private IContainer components;
    public MITFXCPU_VccControl() {
      InitializeComponent();
      Label label = (Label)ControlGet("lbVccComment");
      label.Visible = false;
      lbComment.Location = label.Location;
      GroupBox gb = (GroupBox)ControlGet("gpVccSet");
      // Only the height changes: if lbComment is 40 high and the original is 16, the box grows by
      // 24. A shorter label makes the box shrink.
      int height = lbComment.Size.Height - label.Size.Height;
      ChangeSize(new Size(gb.Size.Width,gb.Size.Height + height));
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MITFXCPU_VccControl));
      this.lbComment = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lbComment
      // 
      this.lbComment.AccessibleDescription = resources.GetString("lbComment.AccessibleDescription");
      this.lbComment.AccessibleName = resources.GetString("lbComment.AccessibleName");
      this.lbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbComment.Anchor")));
      this.lbComment.AutoSize = ((bool)(resources.GetObject("lbComment.AutoSize")));
      this.lbComment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbComment.Dock")));
      this.lbComment.Enabled = ((bool)(resources.GetObject("lbComment.Enabled")));
      this.lbComment.Font = ((System.Drawing.Font)(resources.GetObject("lbComment.Font")));
      this.lbComment.Image = ((System.Drawing.Image)(resources.GetObject("lbComment.Image")));
      this.lbComment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbComment.ImageAlign")));
      this.lbComment.ImageIndex = ((int)(resources.GetObject("lbComment.ImageIndex")));
      this.lbComment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbComment.ImeMode")));
      this.lbComment.Location = ((System.Drawing.Point)(resources.GetObject("lbComment.Location")));
      this.lbComment.Name = "lbComment";
      this.lbComment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbComment.RightToLeft")));
      this.lbComment.Size = ((System.Drawing.Size)(resources.GetObject("lbComment.Size")));
      this.lbComment.TabIndex = ((int)(resources.GetObject("lbComment.TabIndex")));
      this.lbComment.Text = resources.GetString("lbComment.Text");
      this.lbComment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbComment.TextAlign")));
      this.lbComment.Visible = ((bool)(resources.GetObject("lbComment.Visible")));
      // 
      // MITFXCPU_VccControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.lbComment);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "MITFXCPU_VccControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.Controls.SetChildIndex(this.lbComment, 0);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
