using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Address keypad of the device groups ("guidsystemdevice", "guibitdevice", "guiworddevice"):
	/// a device type, an address typed or keyed in, stored as "dev,address". Drivers fill the
	/// type list and m_Tbl in ControlInitialize. Without any type (m_Tbl empty) the whole address
	/// is typed in the edit box.
	/// </summary>
	public class DeviceControl : DriverControl
	{
		#region Member
		/// <summary>
		/// Device type code of a device item (bytes 2-3, as int) to its type text in the list.
		/// </summary>
		protected Hashtable	m_Tbl;

		private Panel		panel1;
		private ComboBox	ComboDeviceType;
		private TextBox		EditAddress;
		private Button		BtnDot;
		/// <summary>
		/// Text the dot key puts in: the bit separator, or null when the key is hidden.
		/// </summary>
		private string		m_strSeparator;
		/// <summary>
		/// True while the load runs again on the driver's default address.
		/// </summary>
		private bool		m_bDefaultAddress;
		#endregion

		#region Constructor
		public DeviceControl()
		{
			InitializeComponent();
			m_Tbl	= new Hashtable();
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(DeviceControl));
			SuspendLayout();
			Name	= "DeviceControl";
			Size	= new Size(232, 200);
			panel1	= PageLayout.Add<Panel>(this, resources, "panel1", 0, 0, 232, 200);
			ComboDeviceType	= PageLayout.Add<ComboBox>(panel1, resources, "ComboDeviceType", 4, 4, 80, 21);
			ComboDeviceType.DropDownStyle	= ComboBoxStyle.DropDownList;
			EditAddress		= PageLayout.Add<TextBox>(panel1, resources, "EditAddress", 88, 4, 136, 20);

			// Keypad rows, each key 52x28 on a 56x32 grid below the address.
			string[][]	rows	= new string[][] {
				new string[] { "BtnD", "BtnE", "BtnF", "BtnBack" },
				new string[] { "BtnA", "BtnB", "BtnC", "BtnClr" },
				new string[] { "Btn7", "Btn8", "Btn9", "BtnDot" },
				new string[] { "Btn4", "Btn5", "Btn6", "Btn0" },
				new string[] { "Btn1", "Btn2", "Btn3", "BtnEnt" } };
			for (int r = 0; r < rows.Length; r++)
			{
				for (int c = 0; c < rows[r].Length; c++)
				{
					Button	bn	= PageLayout.Add<Button>(panel1, resources, rows[r][c], 4 + c * 56, 36 + r * 32, 52, 28);
					bn.Click	+= new EventHandler(Key_Click);
				}
			}
			BtnDot	= (Button)ControlGet("BtnDot");
			BtnDot.Visible	= false;
			Load	+= new EventHandler(DeviceControl_Load);
			ResumeLayout(false);
		}
		#endregion

		private void DeviceControl_Load(object sender, EventArgs e)
		{
			EditAddress.Select();
			EditAddress.SelectAll();
		}

		#region Input
		/// <summary>
		/// Digits and A-F insert their text; the dot key the separator; BtnBack deletes, BtnClr
		/// empties, BtnEnt stores the address and closes the page.
		/// </summary>
		private void Key_Click(object sender, EventArgs e)
		{
			Button	bn	= (Button)sender;
			switch (bn.Name)
			{
				case "BtnEnt":
					if ((m_Tbl.Count > 0 && ComboDeviceType.SelectedIndex == -1) || EditAddress.Text.Length <= 0 || UpdateData(true) != 0)
					{
						EditAddress.SelectAll();
						EditAddress.Focus();
						return;
					}
					PerformClosed(this, new EventArgs());
					break;
				case "BtnClr":
					EditAddress.Text	= "";
					EditAddress.Focus();
					break;
				case "BtnBack":
					int	nStart	= EditAddress.SelectionStart;
					int	nLength	= EditAddress.SelectionLength;
					// Without a selection the character before the caret goes.
					if (nLength <= 0)
					{
						if (nStart == 0)
						{
							EditAddress.Focus();
							return;
						}
						nLength	= 1;
						nStart--;
					}
					EditAddress.Text	= EditAddress.Text.Remove(nStart, nLength);
					EditAddress.Select(nStart, 0);
					EditAddress.Focus();
					break;
				case "BtnDot":
					AddAddressString(m_strSeparator);
					break;
				default:
					AddAddressString(bn.Name.Substring(3));
					break;
			}
		}

		/// <summary>
		/// Puts strAdd in place of the selection, as typing would, and the caret after it.
		/// </summary>
		private void AddAddressString(string strAdd)
		{
			int		nStart	= EditAddress.SelectionStart;
			EditAddress.Text	= EditAddress.Text.Remove(nStart, EditAddress.SelectionLength).Insert(nStart, strAdd);
			EditAddress.Select(nStart + strAdd.Length, 0);
			EditAddress.Focus();
		}

		/// <summary>
		/// Bit separator between word and bit number (e.g. "." or ","): shown on the dot key,
		/// which is hidden when it is null.
		/// </summary>
		protected void SetSeparator(string strSeparator)
		{
			m_strSeparator	= strSeparator;
			BtnDot.Text		= strSeparator == null ? "" : strSeparator;
			BtnDot.Visible	= strSeparator != null;
		}
		#endregion

		/// <summary>
		/// Setting the group builds the type list for it (ControlInitialize) from the driver's
		/// "dev,model" and "dev,address".
		/// </summary>
		public override string Group
		{
			get
			{
				return base.Group;
			}
			set
			{
				ComboDeviceType.Items.Clear();
				m_Tbl.Clear();
				SetSeparator(null);
				if (m_api != null)
				{
					ushort	usModel		= Convert.ToUInt16((string)m_api["dev,model"], 10);
					string	strAddress	= (string)m_api["dev,address"];
					ControlInitialize(value, usModel, strAddress);
				}
				base.Group	= value;
			}
		}

		/// <summary>
		/// Drivers add their device types to ComboDeviceType and m_Tbl here. The base has no type
		/// list: the address is typed whole, and bit addresses take the "." separator.
		/// </summary>
		public virtual void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			ComboDeviceType.Enabled	= false;
			if (strGroup == "guibitdevice")
			{
				SetSeparator(".");
			}
		}

		public override uint UpdateData(bool bSave)
		{
			uint	uRet	= base.UpdateData(bSave);
			if (uRet != 0 && bSave && Visible)
			{
				EditAddress.SelectAll();
				EditAddress.Focus();
			}
			return uRet;
		}

		/// <summary>
		/// Save: type and address must make a device item of the group (a system device for the
		/// system group), stored in its normalised text. Load: shows "dev,address", or the driver's
		/// default address of the group when it is not one of the group.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if (m_api == null)
			{
				return 0xFFFFFFFF;
			}
			bool	bFree	= (m_Tbl.Count == 0);
			try
			{
				ushort	usModel	= Convert.ToUInt16((string)m_api["dev,model"], 10);
				bool	bBit	= (Group == "guibitdevice");
				byte[]	item	= null;
				string	strTmp;
				if (bSave)
				{
					if ((!bFree && ComboDeviceType.SelectedIndex == -1) || EditAddress.Text.Length <= 0)
					{
						return 0xFFFFFFFF;
					}
					strTmp	= (bFree ? "" : ComboDeviceType.Text) + EditAddress.Text;
					if (strTmp.Length <= 32
						&& m_api.StringToDeviceItem(usModel, strTmp, ref item, bBit) == 0
						&& m_api.DeviceItemToString(usModel, item, ref strTmp, bBit) == 0
						&& (Group != "guidsystemdevice" || m_api.IsSystemDeviceItem(item)))
					{
						m_api["dev,address"]	= strTmp;
						return 0;
					}
					return 0xFFFFFFFF;
				}

				strTmp	= (string)m_api["dev,address"];
				if (strTmp != null
					&& m_api.StringToDeviceItem(usModel, strTmp, ref item, bBit) == 0
					&& (Group != "guidsystemdevice" || m_api.IsSystemDeviceItem(item))
					&& m_api.DeviceItemToString(usModel, item, ref strTmp, bBit) == 0)
				{
					// Bytes 2-3: the device type code, little-endian.
					string	strPrefix	= bFree ? "" : (string)m_Tbl[(int)(item[2] | (item[3] << 8))];
					if (strPrefix != null && (bFree || strPrefix != ""))
					{
						if (!bFree)
						{
							ComboDeviceType.SelectedIndex	= ComboDeviceType.Items.IndexOf(strPrefix);
						}
						EditAddress.Text	= strTmp.StartsWith(strPrefix, StringComparison.Ordinal) ? strTmp.Substring(strPrefix.Length) : strTmp;
						return 0;
					}
				}

				// Not an address of this group: the driver's default of the group, tried once.
				if (m_bDefaultAddress)
				{
					return 0xFFFFFFFF;
				}
				byte	byGroup	= (byte)(Group == "guidsystemdevice" ? 0 : (bBit ? 1 : 2));
				if (m_api.GetDefaultAddress(usModel, byGroup, ref item) == 0
					&& m_api.DeviceItemToString(usModel, item, ref strTmp, bBit) == 0)
				{
					m_api["dev,address"]	= strTmp;
					m_bDefaultAddress	= true;
					try
					{
						return DoDataExchange(false);
					}
					finally
					{
						m_bDefaultAddress	= false;
					}
				}
			}
			catch (Exception)
			{
			}
			return 0xFFFFFFFF;
		}
	}
}
