/*
 * Tests the PROFIBUS driver's editor pages through its DriverProperty. Each test makes a page with
 * NewGUI, loads it with UpdateData(false), changes controls with Type or their setters, and saves
 * with UpdateData(true); the result and the values read back through dp[id, key] show what was
 * accepted. Messages returns the message box texts a save raises. The last test also shows that no
 * serial port page is offered.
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
	/// <summary>013's pages as the editor gets them from its DriverProperty, on the native stand-in PROFIBUS.w32.</summary>
	public class P013_ProfibusTests
	{
		static void With(Action<DriverProperty, uint> job)
		{
			Drivers.With<DriverProperty>(new BradeVel.Drivers.PROFIBUS.DriverProperty(), "PROFIBUS", job);
		}

		[Fact]
		public void PortPageSavesChecksEachValueAndLoadsDefaults()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportgmu");
				Assert.Equal(0u, page.UpdateData(false));
				// Type enters the digits as text, so the range checks run on what a user would
				// type.
				Type(Get<NumericUpDown>(page, "udSlaveID"), "5");
				Type(Get<NumericUpDown>(page, "udTimeout"), "20");
				Type(Get<NumericUpDown>(page, "udRetry"), "7");
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal(new object[] { "5", "20", "7" },
					new[] { dp[id, "[gmu],slaveid"], dp[id, "[gmu],timeout"], dp[id, "[gmu],retry"] });
				// The summary is built from the three saved values.
				Assert.Equal("Slave ID: 5, Timeout: 20 sec, Retry count: 7", dp[id, "[gmu,summary]"]);

				// Both values are out of range, but only the slave ID message appears, because
				// checking stops at the first failure, and the save returns 65535.
				Type(Get<NumericUpDown>(page, "udSlaveID"), "200");
				Type(Get<NumericUpDown>(page, "udRetry"), "300");
				uint ret = 0;
				Assert.Equal(new[] { "The slave ID is out of range. Enter a value in the range 0-125" },
					Messages(() => ret = page.UpdateData(true)));
				Assert.Equal(65535u, ret);
				// Once the slave ID passes, the retry count is the next failure; the slave ID
				// checked before it is stored as 6 while retry keeps 7.
				Type(Get<NumericUpDown>(page, "udSlaveID"), "6");
				Assert.Single(Messages(() => ret = page.UpdateData(true)), m => m.EndsWith("retry count is out of range. Enter a value in the range 0-255"));
				Assert.Equal(new object[] { "6", "7" }, new[] { dp[id, "[gmu],slaveid"], dp[id, "[gmu],retry"] });

				page.SetDefaultValue(true);
				// Defaults are slave ID 1, timeout 3 and retry 3.
				Assert.Equal(new[] { 1m, 3m, 3m }, new[] { "udSlaveID", "udTimeout", "udRetry" }.Select(n => Get<NumericUpDown>(page, n).Value));
			});
		}

		[Fact]
		public void NodePageSavesModelAndSizesWithinThePacketTransferRange()
		{
			With((dp, id) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinegmu");
				Assert.Equal(0u, page.UpdateData(false));
				// The language choice is disabled until packet transfer is on.
				Assert.False(Get<RadioButton>(page, "rdGerman").Enabled);
				// CheckState, as a click sets it (Mono's Checked setter raises no CheckStateChanged).
				Get<CheckBox>(page, "chPacketTransfer").CheckState = CheckState.Checked;
				Get<RadioButton>(page, "rdGerman").Checked = true;
				Type(Get<NumericUpDown>(page, "udInput"), "0");
				// With packet transfer on, output is limited to 0-104 and an input size of 0 is
				// accepted.
				Type(Get<NumericUpDown>(page, "udOutput"), "110");
				uint ret = 0;
				Assert.Equal(new[] { "The output size is out of range. Enter a value in the range 0-104" },
					Messages(() => ret = page.UpdateData(true)));
				Assert.Equal(0xffffu, ret);
				Type(Get<NumericUpDown>(page, "udOutput"), "104");
				Get<NumericUpDown>(page, "udOutput").Value = 104;
				Assert.Equal(0u, page.UpdateData(true));
				// Packet transfer with German gives model 3, stored as a short under "[node]" and
				// as a string under "dev,model".
				Assert.Equal(new object[] { (short)3, "3", "0", "104" },
					new[] { dp[id, "[node],model"], dp[id, "dev,model"], dp[id, "[node],inputsize"], dp[id, "[node],outputsize"] });
				// The total output box shows 112 for an output size of 104.
				Assert.Equal("112", Get<TextBox>(page, "tbTotalOutput").Text);
				Assert.Equal("Packet transfer: ON, Language: German, Input size: 0, Output size: 104", dp[id, "[node,summary]"]);

				// Turning packet transfer off again is told, and the sizes go back to 1-112.
				page = (DriverControl)dp.NewGUI(id, "guimachinegmu");
				Assert.Equal(0u, page.UpdateData(false));
				Get<CheckBox>(page, "chPacketTransfer").CheckState = CheckState.Unchecked;
				// Unchecking raises the input from 0 to 1, the bottom of the 1-112 range.
				Assert.Equal(1m, Get<NumericUpDown>(page, "udInput").Value);
				Assert.Equal(new[] { "Packet transfer has been turned off. Check the I/O sizes of this node." },
					Messages(() => ret = page.UpdateData(true)));
				// The save after the notice stores model 1 and input size 1.
				Assert.Equal(new object[] { (short)1, "1" }, new[] { dp[id, "[node],model"], dp[id, "[node],inputsize"] });
			});
		}

		[Fact]
		public void NamesAndBaseDevicePagesTakeWholeAddresses()
		{
			With((dp, id) =>
			{
				Assert.Equal("PROFIBUS-DP slave", dp[id, "name"]);
				Assert.Equal("PROFIBUS (generic)", dp[id, "makername"]);
				// Each row: page name, address shown when none is stored, a lower-case entry, the
				// upper-case address stored from it, and an entry that page refuses.
				foreach (string[] c in new[] { new[] { "guidsystemdevice", "SD0", "sd3", "SD3", "I3" },
					new[] { "guibitdevice", "I0.0", "o12.5", "O12.5", "X1" }, new[] { "guiworddevice", "I0", "O7", "O7", "I7.1" } })
				{
					dp[id, "dev,address"] = null;
					DriverControl page = (DriverControl)dp.NewGUI(id, c[0]);
					Assert.IsType<DeviceControl>(page);
					Assert.Equal(0u, page.UpdateData(false));
					TextBox edit = Get<TextBox>(page, "EditAddress");
					Assert.Equal(c[1], edit.Text);
					edit.Text = c[2];
					Assert.Equal(0u, page.UpdateData(true));
					Assert.Equal(c[3], dp[id, "dev,address"]);
					edit.Text = c[4];
					Assert.NotEqual(0u, page.UpdateData(true));
					// A refused save leaves the stored address as it was.
					Assert.Equal(c[3], dp[id, "dev,address"]);
				}
				// No serial port page exists, so NewGUI returns null.
				Assert.Null(dp.NewGUI(id, "guiportsio"));
			});
		}
	}
}
