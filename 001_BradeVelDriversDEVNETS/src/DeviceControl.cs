/*
 * Edits one device address for a driver as a prefix chosen in a combo box plus a typed remainder.
 * ControlInitialize fills the combo and the code-to-prefix table m_Tbl for the group, and must run
 * before DoDataExchange, which fails while the table is empty. DoDataExchange writes the joined
 * text to the "dev,address" setting after a round trip through m_api, or splits a stored address
 * back into the two controls.
 */
namespace BradeVel.Drivers.DEV_NETS
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BradeVel.BaseClasses.EditDriver;

	/// <summary>
	/// Summary description for DeviceControl.
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeviceControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// 注記：コンストラクタ中の InitializeComponent 呼び出しの後に
			// 初期化を追加します。
			// Device type translate table
			m_Tbl = new Hashtable();
		}

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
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


		#region コンポーネント デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
			//
			// DeviceControl
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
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
        /// Initializes control
        /// </summary>
        /// <param name="strGroup">device group</param>
        /// <param name="usModel">device model</param>
        /// <param name="strAddress">device address</param>
		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			ComboBox Combo = (ComboBox)ControlGet("ComboDeviceType");
			TextBox Edit = (TextBox)ControlGet("EditAddress");

			// The six hex letter buttons are hidden for every group.
			ShowHexButtons(false);

			// A group name that matches no case leaves the combo and m_Tbl empty, so later
			// DoDataExchange calls return 0xFFFFFFFF.
			switch (strGroup) 
			{
				case "guidsystemdevice":	// System Device Combobox
					Combo.Items.Add("I");
					m_Tbl[0x0084] = "I";	// 0x0084(132)
					break;

				case "guibitdevice":	// Bit Device Combobox
					// Only the bit group sets a separator.
					SetSeparator(".");
					Combo.Items.Add("I");
					Combo.Items.Add("O");
					m_Tbl[0x0084] = "I";	// 0x0084(132)
					m_Tbl[0x0085] = "O";	// 0x0085(133)
					break;

				case "guiworddevice":	// Word Device Combobox
					Combo.Items.Add("I");
					Combo.Items.Add("O");
					m_Tbl[0x0084] = "I";	// 0x0084(132)
					m_Tbl[0x0085] = "O";	// 0x0085(133)
					break;
			}
		}

		public override uint DoDataExchange(bool bSave)
		{
			TextBox Edit = (TextBox)ControlGet("EditAddress");
			ComboBox Combo = (ComboBox)ControlGet("ComboDeviceType");

			// An empty table means ControlInitialize added nothing, so there is no prefix to
			// exchange.
			if (0 == m_Tbl.Count)
			{
				return 0xFFFFFFFF;
			}
			ushort ModelU16 = Convert.ToUInt16(m_api["dev,model"]);

			if (bSave) 
			{
				// Saving fails with 0xFFFFFFFF when no prefix is chosen or the address box is
				// empty.
				if(Combo.SelectedIndex == -1 || Edit.Text.Length <= 0)
				{
					return 0xFFFFFFFF;
				}
				string DevStr = Combo.Text + Edit.Text;
				byte[] DevItem = null;

				bool bBitDev = false;
				if (this.Group == "guibitdevice")
				{
					bBitDev = true;
				}

				if (DevStr.Length <= 32 && 
					m_api.StringToDeviceItem(ModelU16, DevStr, ref DevItem, bBitDev) == 0 &&
					m_api.DeviceItemToString(ModelU16, DevItem, ref DevStr, bBitDev) == 0)
				{
					m_api["dev,address"] = DevStr;
					return 0;
				}
				// On a failed save the address text is selected and focused so it can be retyped.
				Edit.SelectAll();
				Edit.Focus();
			} 
			else 
			{
				string DevStr = (string)m_api["dev,address"];
				byte[] DevItem = null;

				bool bBitDev = false;
				if (this.Group == "guibitdevice")
				{
					bBitDev = true;
				}

				if (m_api.StringToDeviceItem(ModelU16, DevStr, ref DevItem, bBitDev) == 0)
				{
					m_api.DeviceItemToString(ModelU16, DevItem, ref DevStr, bBitDev);
					// Bytes 2 and 3 of the item form the device code, low byte first: bytes 0x84
					// and 0x00 give 0x0084, which the table maps to I.
					ushort devcode = DevItem[2];
					devcode |= (ushort)(DevItem[3] << 8);
					string DevCode = (string)m_Tbl[(int)devcode];
					if (DevCode != null && DevCode != "")
					{
						Combo.Text = DevCode;
						// The edit box gets the formatted address minus its prefix.
						Edit.Text = DevStr.Substring(DevCode.Length);
						return 0;
					}
				}

				// When the stored address does not parse or its code has no prefix, a default
				// address for the group index (0 system, 1 bit, 2 otherwise) is stored and the
				// exchange runs again with it.
				byte btGroup;
				if (this.Group == "guidsystemdevice")
				{
					btGroup = 0;
				}
				else if (this.Group == "guibitdevice")
				{
					btGroup = 1;
				}
				else
				{
					btGroup = 2;
				}
				m_api.GetDefaultAddress(ModelU16, btGroup, ref DevItem);
				m_api.DeviceItemToString(ModelU16, DevItem, ref DevStr, bBitDev);
				m_api["dev,address"] = DevStr;
				return DoDataExchange(bSave);
			}
			return 0xFFFFFFFF;
		}

		/// <summary>
		/// Looks up each button by name through ControlGet and sets its visibility.
		/// </summary>
		private void ShowHexButtons(bool Show)
		{
			Button BtnA = (Button)ControlGet("BtnA");
			Button BtnB = (Button)ControlGet("BtnB");
			Button BtnC = (Button)ControlGet("BtnC");
			Button BtnD = (Button)ControlGet("BtnD");
			Button BtnE = (Button)ControlGet("BtnE");
			Button BtnF = (Button)ControlGet("BtnF");

			BtnA.Visible = Show;
			BtnB.Visible = Show;
			BtnC.Visible = Show;
			BtnD.Visible = Show;
			BtnE.Visible = Show;
			BtnF.Visible = Show;
		}
	}
}
