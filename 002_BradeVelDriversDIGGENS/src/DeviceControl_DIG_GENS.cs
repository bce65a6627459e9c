/*
 * Device-address editor for this driver. The constructor creates the table that links device type
 * codes to combo-box text. ControlInitialize fills that table for the device groups and locks the
 * combo box. DoDataExchange then either checks the typed address and stores it in normalized form
 * under "dev,address", or loads the stored address back into the edit box, falling back to a
 * default address.
 */
using System;
using BradeVel.BaseClasses.EditDriver;
using System.Windows.Forms;
using System.Collections;

namespace BradeVel.Drivers.DIG_GENS
{
	/// <summary>
	/// uDeviceControlɊւ̐錾COFЎ
	/// </summary>
	public class DeviceControl_DIG_GENS : DeviceControl
	{
        private System.ComponentModel.IContainer components;

        #region R|[lgԍ錾 cmpSrezO[h
		/// <summary>
		/// RXgN^
		/// </summary>
        public DeviceControl_DIG_GENS() 
		{
			InitializeComponent();

			// Left empty until ControlInitialize runs; DoDataExchange treats an empty table as
			// failure and looks up combo text in it by type code.
			m_Tbl = new Hashtable();										// ihIomvHԍeLXg
        }
        #endregion
        #region [DŐzuCC[h R|[lgԍ錾 leǉK{IB]
        /// <summary> 
        /// g p ̃\[XItĂ\[v܂B
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region R|[lgfU C}jA C
        /// <summary>
        ///  ̃C j^ WbN[gAԗDpɁAbh ܂B
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(DeviceControl_DIG_GENS));
            this.AccessibleDescription = ((string)(manager.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(manager.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(manager.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(manager.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(manager.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(manager.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(manager.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(manager.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(manager.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(manager.GetObject("$this.Location")));
            this.Name = "DeviceControl_DIG_GENS";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(manager.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(manager.GetObject("$this.Size")));
        }
        #endregion
        #endregion

        /// <summary>
		/// Rg[̏
		/// </summary>
		/// <param name="strGroup">O[vIubNXĂяoƂɓnɂ</param>
		/// <param name="usModel">foCXR[h</param>
		/// <param name="strAddress">foCXAhXi񕶎j</param>
		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			ComboBox cBox = (ComboBox)this.ControlGet("ComboDeviceType");	// foCXRgR{{bNX

			// Only these three groups register an entry; any other group leaves m_Tbl empty, so
			// every later DoDataExchange call returns uint.MaxValue at once.
			switch (strGroup) {
				case "guidsystemdevice":
				case "guibitdevice":
				case "guiworddevice":
					cBox.Items.Add("...");
					// Key 0 has to match the type code that DoDataExchange builds from bytes 2 and
					// 3 of a parsed address, or loading falls back to the default address.
					this.m_Tbl[(int)0] = "...";	// V\e
					break;

				default:
					break;
			}

			// Disabled, so the single entry is only shown and can't be picked.
			cBox.Enabled = false;
		}

		/// <summary>
		/// _CAO
		/// </summary>
		/// <param name="bSave">ufpĎɂtrueuflş_Cɂfalse</param>
		public override uint DoDataExchange(bool bSave)
		{
	        TextBox	editAddress = (TextBox)this.ControlGet("EditAddress");
            ComboBox comboDeviceType = (ComboBox)this.ControlGet("ComboDeviceType");

			if (this.m_Tbl.Count == 0) return uint.MaxValue;

			object value;
			ushort model;
			string text;
			bool boolAddressType;
			byte[] address = null;
			bool boolAddr;
			byte[] buffer = null;

			try {
				// Any exception from here on, such as a model value that can't be converted, ends
				// in the catch and returns uint.MaxValue.
				value = this.m_api["dev,model"];
                model = Convert.ToUInt16(value);
                if (bSave) {

					// foCX@ÁAѓe{bNXOItȂꍇ
					if (comboDeviceType.SelectedIndex == -1 || editAddress.Text.Length <= 0) return uint.MaxValue;

					// }WbN`FbN
					text = editAddress.Text;
					// Bit-device addresses are parsed and formatted with the flag set to true, all
					// others with false.
					boolAddressType = false;
					if (this.Group == "guibitdevice") boolAddressType = true;
					// Round trip: text is parsed into bytes and formatted back, so the stored
					// string is the normalized form; both calls must return 0 and the text must be
					// at most 32 characters.
					if (text.Length <= 32 &&
						this.m_api.StringToDeviceItem(model, text, ref address, boolAddressType) == 0u &&
						this.m_api.DeviceItemToString(model, address, ref text, boolAddressType) == 0u) {
							// WbN消x̂߁A񕶎Ȃā޷ĕۑĂ
						this.m_api["dev,address"] = (object)text;
						return 0u;
					}

					// s
					editAddress.SelectAll();
					editAddress.Focus();
				} else {

					text = (string)this.m_api["dev,address"];
					boolAddr = false;
					if (this.Group == "guibitdevice") boolAddr = true;
					if (this.m_api.StringToDeviceItem(model, text, ref buffer, boolAddr) == 0u) {
						this.m_api.DeviceItemToString(model, buffer, ref text, boolAddr);
                        // fiReɉĂ킯B
                        ushort type = buffer[2];                                  // foCXR[h
                        // Little-endian type code, e.g. buffer[2]=0x05 and buffer[3]=0x01 give
                        // 0x0105.
                        type |= (ushort)(buffer[3] << 8);                         // foCXR[h

                        // Hashtable gives null for a missing key, which sends control to the
                        // default-address path.
                        string strType = (string)m_Tbl[(int)type];			// foCXRgR{ɂVXeo^eLXg܂
                        if (strType != null && strType != "") {				// Xê݂Ȃ
							comboDeviceType.Text = strType;
							editAddress.Text = text;
							return 0u;
						}
					}

					/// ݒIȏA_Ard
					byte btGroup;
					// Group code for the default address: 1 for bit devices, 2 otherwise.
					if (this.Group == "guibitdevice") btGroup = 1;
					else btGroup = 2;
					this.m_api.GetDefaultAddress(model, btGroup, ref buffer);
					this.m_api.DeviceItemToString(model, buffer, ref text, boolAddr);
					// The default is stored first, so the base exchange that follows works from
					// it.
					this.m_api["dev,address"] = (object)text;

					// ard̂߁AR{{bNXɔf
					return base.DoDataExchange(bSave);
				}
			} catch {
				// ł
				return uint.MaxValue;
			}

			// Reached only when the save-path check rejects the address.
			return uint.MaxValue;
		}
	}
}
