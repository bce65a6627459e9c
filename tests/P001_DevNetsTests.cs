using System;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>001 DEV_NETS pages as its DriverProperty hands them out, on the native stand-in DEV_NETS.w32.</summary>
	public class P001_DevNetsTests
	{
		static void With(Action<BradeVel.Drivers.DEV_NETS.DriverProperty, uint> job)
		{
			Drivers.With<BradeVel.Drivers.DEV_NETS.DriverProperty>(new BradeVel.Drivers.DEV_NETS.DriverProperty(), "DEV_NETS", job);
		}

		[Fact]
		public void PortPageSavesNodeBaudAndSizes()
		{
			With((dp, id) =>
			{
				Assert.Equal("DeviceNet Slave I/O", dp[id, "name"]);
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportgmu");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal(63m, Get<NumericUpDown>(page, "udNodeNumber").Value);
				Type(Get<NumericUpDown>(page, "udNodeNumber"), "5");
				Get<ComboBox>(page, "cbBaudRate").SelectedIndex = 2;
				Type(Get<NumericUpDown>(page, "udInput"), "16");
				Type(Get<NumericUpDown>(page, "udOutput"), "128");
				Assert.Equal(0u, page.UpdateData(true));
				// Baud-rate combo index 2 is saved as "500", with baudrateauto "0" because auto
				// baud is still off.
				Assert.Equal(new object[] { "5", "0", "500", "16", "128" }, new[] { dp[id, "[gmu],nodenumber"],
					dp[id, "[gmu],baudrateauto"], dp[id, "[gmu],baudrate"], dp[id, "[gmu],inputsize"], dp[id, "[gmu],outputsize"] });
				Assert.Equal("Node number: 5, Baud rate: 500Kbps, Input size: 16, Output size: 128", dp[id, "[gmu,summary]"]);

				CheckBox auto = Get<CheckBox>(page, "chAutoBaud");
				// Checking auto baud disables the combo, and the saved summary then shows the
				// checkbox text instead of a rate.
				auto.Checked = true;
				Assert.False(Get<ComboBox>(page, "cbBaudRate").Enabled);
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("1", dp[id, "[gmu],baudrateauto"]);
				Assert.Contains("Baud rate: " + auto.Text, (string)dp[id, "[gmu,summary]"]);

				// Defaults bring the node number back to 63 and clear auto baud.
				Get<Button>(page, "bnDefault").PerformClick();
				Assert.Equal("63", Get<NumericUpDown>(page, "udNodeNumber").Text);
				Assert.False(auto.Checked);
			});
		}

		[Fact]
		public void MachinePageSavesSlaveIOModel()
		{
			With((dp, id) =>
			{
				// Clearing the model first means the saved "0" can only come from the radio
				// button.
				dp[id, "[node],model"] = "";
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinegmu");
				page.UpdateData(false);
				Get<RadioButton>(page, "rdSlaveIO").Checked = true;
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("0", dp.DriverAPIs(id)["[node],model"]);
				Assert.Equal("Communication type: Slave I/O", dp[id, "[node,summary]"]);
			});
		}

		[Fact]
		public void DevicePagesSaveAndReloadAddressesAndRefuseBadOnes()
		{
			With((dp, id) =>
			{
				// Each case gives the page, device type, address text and expected stored address,
				// which is the type letter followed by the address, such as "I" and "3.5" giving
				// "I3.5".
				foreach (string[] c in new[] { new[] { "guiworddevice", "O", "12", "O12" }, new[] { "guibitdevice", "I", "3.5", "I3.5" } })
				{
					DriverControl page = (DriverControl)dp.NewGUI(id, c[0]);
					page.UpdateData(false);
					Get<ComboBox>(page, "ComboDeviceType").Text = c[1];
					Get<TextBox>(page, "EditAddress").Text = c[2];
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(c[3], dp[id, "dev,address"]);

					DriverControl again = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, again.UpdateData(false));
					Assert.Equal(c[1], Get<ComboBox>(again, "ComboDeviceType").Text);
					Assert.Equal(c[2], Get<TextBox>(again, "EditAddress").Text);

					// A too-large number, a bit number of 16 and non-numeric text must each fail
					// the save and leave the stored address unchanged.
					foreach (string bad in new[] { "70000", "1.16", "x" })
					{
						Get<TextBox>(again, "EditAddress").Text = bad;
						Assert.NotEqual(0u, again.UpdateData(true));
					}
					Assert.Equal(c[3], dp[id, "dev,address"]);
				}
			});
		}
	}
}
