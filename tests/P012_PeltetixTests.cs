/*
 * Tests the editor pages of the PELTETIX_MODT driver. Drivers.With supplies a DriverProperty and a
 * driver id; each test makes a page with NewGUI by page name, loads it with UpdateData(false),
 * edits controls found by Get, saves with UpdateData(true) and reads stored values back through
 * the dp[id, key] indexer. Keys such as "[lan],myport" hold one setting, and "[lan,summary]" holds
 * the text built from a section. Messages returns the texts of the message boxes raised while a
 * call runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>012's pages as the editor gets them from its DriverProperty, on the native stand-in PELTETIX_MODT.w32.</summary>
	public class P012_PeltetixTests
	{
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new BradeVel.Drivers.PELTETIX_MODT.DriverProperty(), "PELTETIX_MODT", job);
		}

		[Fact]
		public void LanPageSavesTcpServerValuesAndPutsBackBadOnes()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportlan");
				// Loading before any edit shows the default mode, TCP server.
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal(PortLANControl.enMode.TCP_SERVER, ((PortLANControl)page).TcpMode);
				Get<NumericUpDown>(page, "udMyPort").Value = 5000;
				Get<NumericUpDown>(page, "udTimeout").Value = 20;
				Get<NumericUpDown>(page, "udRetry").Value = 4;
				Get<NumericUpDown>(page, "udTxWait").Value = 30;
				Assert.Equal(0u, page.UpdateData(true));
				// Numeric settings are stored as strings.
				Assert.Equal(new object[] { "5000", "20", "4", "30" },
					new[] { dp[id, "[lan],myport"], dp[id, "[lan],timeout"], dp[id, "[lan],retry"], dp[id, "[lan],txwait"] });

				// Out of range or too long: the last good value goes back and is saved.
				Type(Get<NumericUpDown>(page, "udMyPort"), "80");
				Type(Get<NumericUpDown>(page, "udTimeout"), "1000");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "5000", "20" }, new[] { dp[id, "[lan],myport"], dp[id, "[lan],timeout"] });
				Assert.Contains("5000", (string)dp[id, "[lan,summary]"]);
			});
		}

		[Fact]
		public void NodePageSavesBothSystemsWordOrderAndWarnsOfAForeignIp()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinelan");
				Assert.Equal(0u, page.UpdateData(false));
				// The secondary group stays disabled until the dual-system box is checked.
				Assert.False(Get<GroupBox>(page, "gr_Sec_Panel").Enabled);
				Get<CheckBox>(page, "checkBox_UseDualSystem").Checked = true;
				Get<Control>(page, "ipctrl_Sec_IP_Address").Text = "192.168.3.4";
				Get<RadioButton>(page, "radioButton_Sec_CD1").Checked = true;
				Get<NumericUpDown>(page, "ud_Sec_CtrlAddress").Value = 77;
				Get<ComboBox>(page, "comboBox_DataOrder").SelectedIndex = 1;
				// A secondary address inside 192.168 raises no warning.
				Assert.Empty(Messages(() => Assert.Equal(0u, page.UpdateData(true))));
				// Dual system checked is stored as "2", and comboBox_DataOrder index 1 as DWOdr
				// "1", which the summary reads as high word first; model is stored as a short, not
				// a string.
				Assert.Equal(new object[] { "2", "1", "192.168.3.4", "1", "77", "1", (short)1 },
					new[] { "UseDual", "DualSystemC", "IPAddress_Sec", "CkDev_Sec", "CkAddr_Sec", "DWOdr", "model" }.Select(k => dp[id, "[node]," + k]));
				string summary = (string)dp[id, "[node,summary]"];
				Assert.Contains("Secondary IP address: 192.168.3.4, Port number: 59710, Check device / address: CDI00077", summary);
				Assert.EndsWith("Double word order: High word first", summary);

				// A primary address outside 192.168 ("1.2", shorter than the prefix) is warned of, then saved.
				Get<Control>(page, "ipctrl_Pri_IP_Address").Text = "1.2";
				Assert.Equal(new[] { "The primary IP address is not in the 192.168.x.x network. Check the address." },
					Messages(() => page.UpdateData(true)));
				// The short address is padded to four parts before it is stored.
				Assert.Equal("1.2.0.0", dp[id, "[node],IPAddress_Pri"]);

				// The defaults are checked on the controls only.
				page.SetDefaultValue(true);
				Assert.Equal("192.168.0.10", Get<Control>(page, "ipctrl_Pri_IP_Address").Text);
				Assert.False(Get<CheckBox>(page, "checkBox_UseDualSystem").Checked);
			});
		}

		[Fact]
		public void NamesAndDevicePagesOfferTheirOwnTypes()
		{
			With((dp, id) =>
			{
				Assert.Equal("MODT Ethernet (TCP)", dp[id, "name"]);
				Assert.Equal("Peltetix", dp[id, "makername"]);
				// Each row: page name, device types offered, type and address shown when no
				// address is stored, type and number entered, and the address stored from them.
				foreach (string[] c in new[] { new[] { "guidsystemdevice", "CAO", "CAO0", "CAO", "12", "CAO12" },
					new[] { "guibitdevice", "CDO CDI", "CDO0", "CDI", "5,3", "CDI5,3" },
					new[] { "guiworddevice", "CDO CDI CAO CAI", "CAO0", "CAI", "7", "CAI7" } })
				{
					// Clearing the stored address makes the page show its default.
					dp[id, "dev,address"] = null;
					DriverControl page = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, page.UpdateData(false));
					ComboBox type = Get<ComboBox>(page, "ComboDeviceType");
					Assert.Equal(c[1], string.Join(" ", type.Items.Cast<string>()));
					Assert.Equal(c[2], type.Text + Get<TextBox>(page, "EditAddress").Text);
					type.Text = c[3];
					Get<TextBox>(page, "EditAddress").Text = c[4];
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(c[5], dp[id, "dev,address"]);
					Get<TextBox>(page, "EditAddress").Text = "x";
					// A non-numeric number is refused with a non-zero result.
					Assert.NotEqual(0u, page.UpdateData(true));
				}
			});
		}
	}
}
