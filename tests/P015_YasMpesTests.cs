/*
 * Tests the YAS_MPES device pages. Enter fills a fresh page and returns the result of saving it;
 * Reload opens another fresh page, so its four fields show only what was stored. Addresses with a
 * board and channel are stored as board/channel/type plus number, the others as type plus number.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>015 YAS_MPES device page as its DriverProperty hands it out, on the native stand-in YAS_MPES.w32.</summary>
	public class P015_YasMpesTests
	{
		static void With(Action<BradeVel.Drivers.YAS_MPES.DriverProperty, uint> job)
		{
			Drivers.With<BradeVel.Drivers.YAS_MPES.DriverProperty>(new BradeVel.Drivers.YAS_MPES.DriverProperty(), "YAS_MPES", job);
		}

		/// <summary>Enters type, board, channel and number on a fresh page of group and saves.</summary>
		static uint Enter(BradeVel.Drivers.YAS_MPES.DriverProperty dp, uint id, string group, string type, string board, string channel, string number)
		{
			DriverControl page = (DriverControl)dp.NewGUI(id, group);
			page.UpdateData(false);
			Get<ComboBox>(page, "ComboDeviceType").Text = type;
			// A null board leaves the board and channel combos untouched, and they reload empty.
			if (board != null)
			{
				Get<ComboBox>(page, "cbDEVICE").Text = board;
				Get<ComboBox>(page, "cbCIR").Text = channel;
			}
			Get<TextBox>(page, "EditAddress").Text = number;
			return page.UpdateData(true);
		}

		static string[] Reload(BradeVel.Drivers.YAS_MPES.DriverProperty dp, uint id, string group)
		{
			DriverControl page = (DriverControl)dp.NewGUI(id, group);
			Assert.Equal(0u, page.UpdateData(false));
			return new[] { "ComboDeviceType", "cbDEVICE", "cbCIR", "EditAddress" }.Select(n => page.Controls.Find(n, true)[0].Text).ToArray();
		}

		[Fact]
		public void DevicePageSavesAndReloadsAddresses()
		{
			With((dp, id) =>
			{
				Assert.Equal("YAS MP Series", dp[id, "name"]);
				Assert.Equal(0u, Enter(dp, id, "guiworddevice", "OW", null, null, "7"));
				Assert.Equal("OW7", dp[id, "dev,address"]);
				Assert.Equal(new[] { "OW", "", "", "7" }, Reload(dp, id, "guiworddevice"));
				// Each bad number is refused, and the stored address stays OW7.
				foreach (string bad in new[] { "x1", "70000", "" })
				{
					Assert.NotEqual(0u, Enter(dp, id, "guiworddevice", "MW", null, null, bad));
				}
				Assert.Equal("OW7", dp[id, "dev,address"]);
				Assert.Equal(0u, Enter(dp, id, "guibitdevice", "SB", null, null, "5"));
				Assert.Equal(new[] { "SB", "", "", "5" }, Reload(dp, id, "guibitdevice"));
			});
		}

		[Fact]
		public void BoardAndChannelAddressesReloadIntoTheirCombos()
		{
			With((dp, id) =>
			{
				Assert.Equal(0u, Enter(dp, id, "guiworddevice", "COM_S", "261IF", "3", "12"));
				Assert.Equal("261IF/3/COM_S12", dp[id, "dev,address"]);
				Assert.Equal(new[] { "COM_S", "261IF", "3", "12" }, Reload(dp, id, "guiworddevice"));
				// Channel 16 is accepted and reloaded.
				Assert.Equal(0u, Enter(dp, id, "guiworddevice", "COM_I/O_S", "260IF", "16", "4"));
				Assert.Equal(new[] { "COM_I/O_S", "260IF", "16", "4" }, Reload(dp, id, "guiworddevice"));
				Assert.Equal(0u, Enter(dp, id, "guiworddevice", "SDA", "SVA", "9", "100"));
				Assert.Equal("SVA/9/SDA100", dp[id, "dev,address"]);
				Assert.Equal(new[] { "SDA", "SVA", "9", "100" }, Reload(dp, id, "guiworddevice"));
			});
		}

		[Fact]
		public void BoardTypesOnlyWithAlarmCodeOne()
		{
			With((dp, id) =>
			{
				// With alarm code "0" only the four plain word types are offered and the board
				// combo stays hidden.
				dp[id, "YAS_MPES_STATUS_ALARMCODE"] = "0";
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiworddevice");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal(new[] { "MW", "SW", "IW", "OW" }, Get<ComboBox>(page, "ComboDeviceType").Items.Cast<string>());
				Assert.False(Get<ComboBox>(page, "cbDEVICE").Visible);
			});
		}
	}
}
