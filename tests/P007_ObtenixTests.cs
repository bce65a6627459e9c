/*
 * Tests a driver whose serial page adds a start/end code choice to the base fields. It also has
 * its own node page for the station and device pages that pick an address prefix from a list.
 * Pages come from NewGUI, load with UpdateData(false) and commit with UpdateData(true). Results
 * are read back as properties and summaries.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>007's pages as the editor gets them from its DriverProperty, on the native stand-in OBTENIX_FSIO.w32.</summary>
	public class P007_ObtenixTests
	{
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new BradeVel.Drivers.OBTENIX_FSIO.DriverProperty(), "OBTENIX_FSIO", job);
		}

		[Fact]
		public void PortPageSavesBaseFieldsAndStartEndCode()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				Assert.Equal(0u, page.UpdateData(false));
				// STX/ETX is the choice loaded at first. The station box is hidden on this port
				// page, and the summary has no station either.
				Assert.True(Get<RadioButton>(page, "rdStxEtx").Checked);
				Assert.False(Get<NumericUpDown>(page, "udStation").Visible);
				Get<RadioButton>(page, "rdPlcDefault").Checked = true;
				Get<ComboBox>(page, "cbSpeed").SelectedIndex = 3;
				Type(Get<NumericUpDown>(page, "udTimeout"), "10");
				Assert.Equal(0u, page.UpdateData(true));
				// The PLC default start/end code is stored as "1" and summarised as ": / CR LF".
				// Speed index 3 is stored as "0192" and summarised as 19200 bps.
				Assert.Equal(new object[] { "1", "0192", "10" }, new[] { dp[id, "[sio],startend"], dp[id, "[sio],speed"], dp[id, "[sio],timeout"] });

				string summary = (string)dp.GetPropertySummary(id, "[sio,summary]");
				Assert.Contains("Speed: 19200 bps", summary);
				Assert.Contains("Timeout: 10 sec", summary);
				Assert.Contains("Start/end code: : / CR LF", summary);
				Assert.DoesNotContain("Station", summary);

				// The base part refuses a timeout out of its range and keeps the stored one.
				Type(Get<NumericUpDown>(page, "udTimeout"), "500");
				page.UpdateData(true);
				Assert.Equal("10", dp[id, "[sio],timeout"]);
			});
		}

		[Fact]
		public void StationPageSavesDefaultsAndChecksRange()
		{
			With((dp, id) =>
			{
				Assert.Equal("OBTENIX FSIO serial", dp.GetPropertyName(id));
				Assert.Equal("OBTENIX", dp.GetPropertyMakerName(id));
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinesio");
				// The node page is the driver's own MachineControl, which keeps the station in
				// numModule and stores it under "[node],station".
				Assert.IsType<BradeVel.Drivers.OBTENIX_FSIO.MachineControl>(page);
				NumericUpDown station = Get<NumericUpDown>(page, "numModule");
				Type(station, "42");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("Station No.: 42", dp.GetPropertySummary(id, "[node,summary]"));

				// CheckSpin refuses 150 and sets the control to 99, the top of its range.
				Type(station, "150");
				Assert.False(page.CheckSpin(station));
				Assert.Equal(99m, station.Value);

				// Default changes only the control, to 0. The property keeps "42" until
				// UpdateData(true) stores the new value.
				Get<Button>(page, "bnDefault").PerformClick();
				Assert.Equal("0", station.Text);
				Assert.Equal("42", dp[id, "[node],station"]);
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("0", dp[id, "[node],station"]);
			});
		}

		[Fact]
		public void DevicePagesMapTheirPrefixes()
		{
			With((dp, id) =>
			{
				// Each row holds the group, the default address after clearing, the prefix to
				// select and the number to type. The stored address is the prefix followed by the
				// number, as "W24." and "3.15" give "W24.3.15".
				string[][] cases = { new[] { "guidsystemdevice", "BD0", "W33.", "7" },
					new[] { "guibitdevice", "M0.0", "W24.", "3.15" }, new[] { "guiworddevice", "WM0", "W9.", "100" } };
				foreach (string[] c in cases)
				{
					dp[id, "dev,address"] = null;
					DriverControl page = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, page.UpdateData(false));
					Assert.Equal(c[1], dp[id, "dev,address"]);
					ComboBox type = Get<ComboBox>(page, "ComboDeviceType");
					type.SelectedIndex = type.Items.IndexOf(c[2]);
					Get<TextBox>(page, "EditAddress").Text = c[3];
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(c[2] + c[3], dp[id, "dev,address"]);
					// "x" is refused, so the page reopened below splits the previous address back
					// into its prefix and number.
					Get<TextBox>(page, "EditAddress").Text = "x";
					Assert.NotEqual(0u, page.UpdateData(true));

					DriverControl again = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, again.UpdateData(false));
					Assert.Equal(c[2], Get<ComboBox>(again, "ComboDeviceType").Text);
					Assert.Equal(c[3], Get<TextBox>(again, "EditAddress").Text);
				}
			});
		}
	}
}
