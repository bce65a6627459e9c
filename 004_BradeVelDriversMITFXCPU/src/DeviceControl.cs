/*
 * Builds the device-type choices for the base editor's "ComboDeviceType" combo box, depending on
 * the group it is initialized for. Each choice is a letter code, and the inherited m_Tbl table
 * records which numeric codes map to that letter. The constructor creates m_Tbl, and
 * ControlInitialize then fills both the combo and the table for one group. The bit and word groups
 * share most entries but differ in the timer and counter codes.
 */
namespace BradeVel.Drivers.MITFXCPU {
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Data;
  using System.Windows.Forms;
  using System.Resources;
  public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl {
    private IContainer components;
    public DeviceControl() {
      InitializeComponent();
      // m_Tbl is inherited, not declared here, and must exist before ControlInitialize writes into
      // it.
      m_Tbl = new Hashtable();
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
      // 
      // DeviceControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "DeviceControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
    }
    #endregion

    /// <summary>
    /// Several numbers can map to one letter while the combo lists that letter once, e.g. 130 and
    /// 131 both give "M". An unrecognized group adds nothing.
    /// </summary>
    override public void ControlInitialize(string strGroup,ushort usModel,string strAddress) {
      ComboBox combo = (ComboBox)ControlGet("ComboDeviceType");
      switch (strGroup) {
      case "guidsystemdevice":
	//システム
	combo.Items.Add("D"); m_Tbl[0] = "D";	//システムユーザー
	break;
      case "guibitdevice":
	//入力リレー
	combo.Items.Add("X"); m_Tbl[128] = "X";
	//出力リレー
	combo.Items.Add("Y"); m_Tbl[129] = "Y";
	//内部リレー
	combo.Items.Add("M"); m_Tbl[130] = "M"; m_Tbl[131] = "M";
	//ステップ
	combo.Items.Add("S"); m_Tbl[135] = "S";
	//タイマ
	combo.Items.Add("TS"); m_Tbl[224] = "TS";
	//カウンタ
	combo.Items.Add("CS"); m_Tbl[225] = "CS";
	//データレジスタ
	combo.Items.Add("D"); m_Tbl[0] = "D"; m_Tbl[1] = "D";
	//ファイルレジスタ
	combo.Items.Add("R"); m_Tbl[15] = "R";
	// Only the bit group sets the "." separator.
	SetSeparator(".");	//セパレータ設定
	break;
      // The word group replaces TS (224) and CS (225) with TN (96) and CN (97, 98).
      case "guiworddevice":
	//入力リレー
	combo.Items.Add("X"); m_Tbl[128] = "X";
	//出力リレー
	combo.Items.Add("Y"); m_Tbl[129] = "Y";
	//内部リレー
	combo.Items.Add("M"); m_Tbl[130] = "M"; m_Tbl[131] = "M";
	//ステップ
	combo.Items.Add("S"); m_Tbl[135] = "S";
	//タイマ
	combo.Items.Add("TN"); m_Tbl[96] = "TN";
	//カウンタ
	combo.Items.Add("CN"); m_Tbl[97] = "CN";  m_Tbl[98] = "CN";
	//データレジスタ
	combo.Items.Add("D"); m_Tbl[0] = "D"; m_Tbl[1] = "D";
	//ファイルレジスタ
	combo.Items.Add("R"); m_Tbl[15] = "R";
	break;
      default:
	break;
      }
    }
  }
}
