/*
 * Tests a driver whose serial page fixes part of the frame and carries its own Vcc control, and
 * whose device pages offer a list of device types. Each test runs inside Drivers.With with this
 * driver's DriverProperty and a node id. It edits page controls, commits them with
 * UpdateData(true), and reads the resulting "[sio]", "[node]" or "dev" properties and summaries.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>004's pages as the editor gets them from its DriverProperty, on the native stand-in MITFXCPU.w32.</summary>
	public class P004_MitFxCpuTests
	{
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new BradeVel.Drivers.MITFXCPU.DriverProperty(), "MITFXCPU", job);
		}

		[Fact]
		public void PortPageSavesFixedFrameAdapterAndVcc()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				Assert.Equal(0u, page.UpdateData(false));
				// The 2-wire RS422 choice and panel3 are disabled, and only five speeds are
				// offered. Index 4 is therefore the last entry, stored as "1152".
				Assert.False(Get<RadioButton>(page, "rdRS422_2").Enabled);
				Assert.False(Get<Panel>(page, "panel3").Enabled);
				Assert.Equal(5, Get<ComboBox>(page, "cbSpeed").Items.Count);
				// gpVccSet sits inside the driver's MITFXCPU_VccControl rather than directly on
				// the page.
				Assert.IsType<BradeVel.Drivers.MITFXCPU.MITFXCPU_VccControl>(page.Controls.Find("gpVccSet", true)[0].Parent);
				Get<RadioButton>(page, "rdRS422_4").Checked = true;
				Get<ComboBox>(page, "cbSpeed").SelectedIndex = 4;
				Get<RadioButton>(page, "radioButtonAdapter2PORT").Checked = true;
				Get<RadioButton>(page, "rdVcc").Checked = true;
				Type(Get<NumericUpDown>(page, "udRetry"), "5");
				Assert.Equal(0u, page.UpdateData(true));
				// The test never sets length or parity, yet they are stored as "1" and "2", and
				// the summary reads them as 7 bit and Even.
				Assert.Equal(new object[] { "4", "1152", "1", "2", "1", "5", "1" },
					new[] { dp[id, "[sio],siotype"], dp[id, "[sio],speed"], dp[id, "[sio],length"], dp[id, "[sio],parity"],
						dp[id, "[sio],Adapter"], dp[id, "[sio],retry"], dp[id, "[sio],vcc"] });

				string summary = (string)dp.GetPropertySummary(id, "[sio,summary]");
				Assert.Contains("Speed: 115200 bps, Data length: 7 bit, Parity: Even,", summary);
				Assert.Contains("Retries: 5", summary);
				Assert.EndsWith("Pin 9 output: Vcc", summary);

				// The page checks each spin box against its range (on leaving it): 500 s is refused.
				NumericUpDown timeout = Get<NumericUpDown>(page, "udTimeout");
				// CheckSpin returns false for 500. The following save still returns 0 and stores
				// "127", the top of the timeout range.
				Type(timeout, "500");
				Assert.False(page.CheckSpin(timeout));
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("127", dp[id, "[sio],timeout"]);
			});
		}

		[Fact]
		public void DevicePagesListTheirTypesAndRefuseOthers()
		{
			With((dp, id) =>
			{
				// Each row holds the group, the default address after clearing, the device type to
				// pick, the number to type, and the expected stored address. For example, type "M"
				// with "8000.3" is stored as "M8000.3".
				string[][] cases = { new[] { "guidsystemdevice", "D0", "D", "100", "D100" },
					new[] { "guibitdevice", "X0", "M", "8000.3", "M8000.3" }, new[] { "guiworddevice", "D0", "TN", "12", "TN12" } };
				foreach (string[] c in cases)
				{
					dp[id, "dev,address"] = null;
					DriverControl page = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, page.UpdateData(false));
					Assert.Equal(c[1], dp[id, "dev,address"]);
					ComboBox type = Get<ComboBox>(page, "ComboDeviceType");
					// The system device page lists one type and the other pages eight, and only
					// the bit page shows the dot key.
					Assert.Equal(c[0] == "guidsystemdevice" ? 1 : 8, type.Items.Count);
					Assert.Equal(c[0] == "guibitdevice", Get<Button>(page, "BtnDot").Visible);
					type.SelectedIndex = type.Items.IndexOf(c[2]);
					Get<TextBox>(page, "EditAddress").Text = c[3];
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(c[4], dp[id, "dev,address"]);
					// "1.2.3" is refused, so the page reopened below still shows the type and
					// number saved before.
					Get<TextBox>(page, "EditAddress").Text = "1.2.3";
					Assert.NotEqual(0u, page.UpdateData(true));

					DriverControl again = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.Equal(0u, again.UpdateData(false));
					Assert.Equal(c[2], Get<ComboBox>(again, "ComboDeviceType").Text);
					Assert.Equal(c[3], Get<TextBox>(again, "EditAddress").Text);
				}
			});
		}

		[Fact]
		public void NamesAndBaseNodePageWithSummary()
		{
			With((dp, id) =>
			{
				Assert.Equal("MITFXCPU FX CPU port", dp.GetPropertyName(id));
				Assert.Equal("MIT", dp.GetPropertyMakerName(id));
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinesio");
				Assert.IsType<MachineSIOControl>(page);
				Type(Get<NumericUpDown>(page, "udStation"), "7");
				Assert.Equal(0u, page.UpdateData(true));
				// This node page, unlike the base one in the DIG_GENS test, returns a summary of
				// the stored station.
				Assert.Equal("Station: 7", dp.GetPropertySummary(id, "[node,summary]"));
			});
		}
	}
}
