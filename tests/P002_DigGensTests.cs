/*
 * Tests one driver's editor pages through its own DriverProperty. Drivers.With supplies the
 * property object and a node id. Each test opens a page by group name with NewGUI and loads it
 * with UpdateData(false). It then edits controls and commits with UpdateData(true), and finally
 * reads the stored properties and summaries back. A nonzero result from UpdateData(true) means the
 * entry was refused, and the stored values are expected to stay as they were.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>002's pages as the editor gets them from its DriverProperty, on the native stand-in DIG_GENS.w32.</summary>
	public class P002_DigGensTests
	{
		/// <summary>
		/// Passes the driver's own DriverProperty and the name "DIG_GENS" to the shared
		/// Drivers.With, which runs job with the property object and a node id.
		/// </summary>
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new BradeVel.Drivers.DIG_GENS.DriverProperty(), "DIG_GENS", job);
		}

		[Fact]
		public void PortPageSavesSpeedWaitAndControlAreaAndRevertsBadOnes()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.False(Get<NumericUpDown>(page, "udTimeout").Visible);
				// Speed index 0 is stored as "0024", and the summary shows it as 2400 bps.
				Get<ComboBox>(page, "cbSpeed").SelectedIndex = 0;
				Type(Get<NumericUpDown>(page, "udTxWait"), "50");
				Type(Get<NumericUpDown>(page, "udCtrlAreaAddr"), "500");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "0024", "50", "500" },
					new[] { dp[id, "[sio],speed"], dp[id, "[sio],txwait"], dp[id, "[sio],CtrlArea"] });

				// A fresh page loads the stored "50" and "500". The 300 and 10 typed next are
				// dropped while UpdateData still returns 0, so the first values stay stored.
				page = (DriverControl)dp.NewGUI(id, "guiportsio");
				Assert.Equal(0u, page.UpdateData(false));
				Type(Get<NumericUpDown>(page, "udTxWait"), "300");
				Type(Get<NumericUpDown>(page, "udCtrlAreaAddr"), "10");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "50", "500" }, new[] { dp[id, "[sio],txwait"], dp[id, "[sio],CtrlArea"] });

				string summary = (string)dp.GetPropertySummary(id, "[sio,summary]");
				Assert.Contains("Speed: 2400 bps", summary);
				Assert.Contains("Transmit wait: 50 ms, Control area: 500", summary);
				// The timeout box is hidden on this page, and the summary leaves the timeout out
				// as well.
				Assert.DoesNotContain("Timeout", summary);
			});
		}

		[Fact]
		public void DevicePagesTakeWholeAddressesBehindTheDummyType()
		{
			With((dp, id) =>
			{
				foreach (string group in new[] { "guidsystemdevice", "guibitdevice", "guiworddevice" })
				{
					// Clearing the stored address makes each page start from its default: "D0.0"
					// on the bit page and "D0" on the others.
					dp[id, "dev,address"] = null;
					DriverControl page = (DriverControl)dp.NewGUI(id, group);
					Assert.Equal(0u, page.UpdateData(false));
					Assert.Equal("...", Get<ComboBox>(page, "ComboDeviceType").Text);
					Assert.False(Get<ComboBox>(page, "ComboDeviceType").Enabled);
					string address = group == "guibitdevice" ? "D12.3" : "D100";
					Assert.Equal(group == "guibitdevice" ? "D0.0" : "D0", Get<TextBox>(page, "EditAddress").Text);

					// Lower-case input is stored upper-cased. "X5" is then refused, and the
					// earlier address is kept.
					Get<TextBox>(page, "EditAddress").Text = address.ToLowerInvariant();
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(address, dp[id, "dev,address"]);
					Get<TextBox>(page, "EditAddress").Text = "X5";
					Assert.NotEqual(0u, page.UpdateData(true));
					Assert.Equal(address, dp[id, "dev,address"]);

					DriverControl again = (DriverControl)dp.NewGUI(id, group);
					Assert.Equal(0u, again.UpdateData(false));
					Assert.Equal(address, Get<TextBox>(again, "EditAddress").Text);
				}
			});
		}

		[Fact]
		public void NamesAndBaseNodePage()
		{
			With((dp, id) =>
			{
				Assert.Equal("DIG_GENS serial", dp.GetPropertyName(id));
				Assert.Equal("DIG", dp.GetPropertyMakerName(id));
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinesio");
				Assert.IsType<MachineSIOControl>(page);
				Type(Get<NumericUpDown>(page, "udStation"), "9");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("9", dp[id, "[node],station"]);
				// The node page stores the station but gives no summary, and this driver has no
				// LAN port page, so NewGUI returns null.
				Assert.Null(dp.GetPropertySummary(id, "[node,summary]"));
				Assert.Null(dp.NewGUI(id, "guiportlan"));
			});
		}
	}
}
