/*
 * Tests the base DriverProperty pages, used without a driver subclass, through the same
 * Drivers.With helper. It covers the serial page with its range checks and its Default button, and
 * the bit and system device pages with their on-screen keypad. Values go into the property table
 * through UpdateData(true) and are read back by keys such as "[sio],timeout" or "dev,address". A
 * second page from NewGUI then confirms that they reload.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>003's base pages as the editor gets them from DriverProperty.NewGUI, on the native stand-in EDITDRIVER.w32.</summary>
	public class P003_EditDriverTests
	{
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new DriverProperty(), "EDITDRIVER", job);
		}

		[Fact]
		public void SerialPageSavesIntoPropertiesAndSummary()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				Assert.Equal(0u, page.UpdateData(false));
				// The stored timeout starts at 3, which is the value the refusal loop below
				// expects to survive.
				Assert.Equal(3m, Get<NumericUpDown>(page, "udTimeout").Value);
				Type(Get<NumericUpDown>(page, "udTimeout"), "7");
				Get<RadioButton>(page, "rdParityEven").Checked = true;
				// Speed index 6 is stored as "1152" and summarised as 115200 bps. Even parity is
				// stored as "2", and Vcc on pin 9 as "1".
				Get<ComboBox>(page, "cbSpeed").SelectedIndex = 6;
				Get<RadioButton>(page, "rdVcc").Checked = true;
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "7", "2", "1152", "1" },
					new[] { dp[id, "[sio],timeout"], dp[id, "[sio],parity"], dp[id, "[sio],speed"], dp[id, "[sio],vcc"] });

				string summary = ((DriverControl)dp.NewGUI(id, "guiportsio")).GetSummary();
				Assert.StartsWith("Interface: RS232C, Speed: 115200 bps, Data length: 8 bit, Parity: Even,", summary);
				Assert.Contains("Timeout: 7 sec", summary);
				Assert.EndsWith("Pin 9 output: Vcc", summary);
			});
		}

		[Fact]
		public void SerialPageRefusesBadNumbersAndDefaultButtonRestores()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				page.UpdateData(false);
				// Each bad timeout (out of range, empty, not a number) makes UpdateData(true)
				// fail. The whole write is then dropped, so even the stop-bit change stays at "1".
				foreach (string bad in new[] { "500", "", "x" })
				{
					Type(Get<NumericUpDown>(page, "udTimeout"), bad);
					Get<RadioButton>(page, "rdStop2").Checked = true;
					Assert.NotEqual(0u, page.UpdateData(true));
					Assert.Equal("3", dp[id, "[sio],timeout"]);
					Assert.Equal("1", dp[id, "[sio],stop"]);
				}
				// udTimeout still holds "x" from the loop, yet this save succeeds. The timeout is
				// stored as "127", the top of its range, and the pending choice of two stop bits
				// goes through.
				Type(Get<NumericUpDown>(page, "udRetry"), "9");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "127", "9", "2" }, new[] { dp[id, "[sio],timeout"], dp[id, "[sio],retry"], dp[id, "[sio],stop"] });

				// Default resets the controls on the page: retry back to 3 and one stop bit.
				Get<Button>(page, "bnDefault").PerformClick();
				Assert.Equal("3", Get<NumericUpDown>(page, "udRetry").Text);
				Assert.True(Get<RadioButton>(page, "rdStop1").Checked);
			});
		}

		[Fact]
		public void DevicePageRoundTripsAddressesOfItsGroup()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guibitdevice");
				TextBox edit = Get<TextBox>(page, "EditAddress");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal("X0", edit.Text);
				Assert.Equal("X0", dp[id, "dev,address"]);

				// Pressing BtnEnt both saves the address and closes the page, which raises Closed.
				bool closed = false;
				page.Closed += (s, e) => closed = true;
				edit.Text = "m1";
				// The caret sits after "m1", so the keypad inserts "2", "." and "3" to give
				// "m12.3", which is stored upper-cased as "M12.3".
				edit.Select(2, 0);
				foreach (string key in new[] { "Btn2", "BtnDot", "Btn3" })
				{
					Get<Button>(page, key).PerformClick();
				}
				Get<Button>(page, "BtnEnt").PerformClick();
				Assert.True(closed);
				Assert.Equal("M12.3", dp[id, "dev,address"]);
				DriverControl again = (DriverControl)dp.NewGUI(id, "guibitdevice");
				Assert.Equal(0u, again.UpdateData(false));
				Assert.Equal("M12.3", Get<TextBox>(again, "EditAddress").Text);

				// "Q1" is refused on the bit page and "D1" on the system device page. Neither
				// failure changes the stored "M12.3".
				edit.Text = "Q1";
				Assert.NotEqual(0u, page.UpdateData(true));
				DriverControl system = (DriverControl)dp.NewGUI(id, "guidsystemdevice");
				Get<TextBox>(system, "EditAddress").Text = "D1";
				Assert.NotEqual(0u, system.UpdateData(true));
				Assert.Equal("M12.3", dp[id, "dev,address"]);
			});
		}
	}
}
