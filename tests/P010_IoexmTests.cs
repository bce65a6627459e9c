/*
 * Tests exercise the ioexm expansion-module driver through an IoHost built for a given model
 * number. With starts the host from an empty tree or from a saved file and always closes it. Add
 * opens the extended module table and adds modules in the order given. Modules and Terminal read
 * captions and IEC addresses at tree levels 1 and 2. The tests cover adding modules, detail pages
 * across save and load, swapping and deleting, refused sizes and model changes, and the scan-time
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using Host;
using ioexm;
using Xunit;

namespace Tests
{
	/// <summary>010 ioexm (expansion modules) through its IodManager and setup page as the host example drives them.</summary>
	public class P010_IoexmTests
	{
		/// <summary>
		/// Model used by the tests that need the LT3300L; the others pass 0.
		/// </summary>
		const int LT3300L = IodManager.BBID_LT3300L;

		/// <summary>
		/// A null load starts a new tree. Otherwise the saved file is loaded, so a second With
		/// continues from the first one's saved project.
		/// </summary>
		static void With(int model, Action<IoHost> job, string load = null)
		{
			IoHost host = new IoHost(typeof(IodManager), model) { Out = TextWriter.Null };
			try
			{
				if (load == null)
					host.NewTree();
				else
					host.Load(load);
				job(host);
			}
			finally
			{
				// Close runs in finally, so the host is closed even when an assertion fails.
				host.Close();
			}
		}

		/// <summary>the extended table (Shift+X, then the extended settings) and the modules named</summary>
		static void Add(IoHost host, params string[] units)
		{
			host.Key("Shift+X");
			host.Press("Extended...", "Extended module table", "OK");
			// Each unit goes through its own Add dialog, so the order given becomes M1, M2 and so
			// on.
			foreach (string unit in units)
				host.Press("Add...", unit, "OK");
		}

		static string[] Modules(IoHost host)
		{
			// Level-1 captions of the root's children, in tree order.
			return host.Tree.Children.Select(n => host.Manager.GetCaption(1, n.ChainOfData, IodManagerBase.CaptionType.Editor)).ToArray();
		}

		static string Terminal(IoHost host, int module, int terminal)
		{
			// Module and terminal are zero-based indexes: Terminal(host, 1, 7) reads M2's eighth
			// channel, CH8 at %IW.0.02.08.
			IOTreeNode n = host.Tree.Children[module].Children[terminal];
			return host.Manager.GetCaption(2, n.ChainOfData, IodManagerBase.CaptionType.Editor) + " " + host.Manager.GetIECAddress(2, n.ChainOfData);
		}

		[Fact]
		public void AddPutsBitAndAnalogModulesWithChannelsAndAddresses()
		{
			With(0, host =>
			{
				Add(host, "EXM-DDI16DT", "EXM-ARI8HT");
				Assert.Equal(new[] { "M1 EXM-DDI16DT", "M2 EXM-ARI8HT" }, Modules(host));
				Assert.Equal(16, host.Tree.Children[0].Children.Length);
				// The module number in the address is one-based (.01), while the terminal number
				// (15) matches the caption.
				Assert.Equal("I15 %IX.0.01.15", Terminal(host, 0, 15));
				Assert.Equal(8, host.Tree.Children[1].Children.Length);
				Assert.Equal("CH8 %IW.0.02.08", Terminal(host, 1, 7));
				// the extended unit is kept in the driver's bytes
				Assert.Equal(1, ((ioexm.Driver)host.Tree.Data).bModuleIncrease);
			});
		}

		[Fact]
		public void DetailPagesChangeWordBitAndAnalogChannelsThatSurviveSaveAndLoad()
		{
			string file = Path.GetTempFileName();
			With(0, host =>
			{
				Add(host, "EXM-DDI16DT", "EXM-ARI8HT");
				host.Press("M1: EXM-DDI16DT");
				// Switching M1 to word input replaces its 16 bit terminals with the single IW0
				// terminal asserted below.
				host.Press("Input/Word");
				Assert.Equal("IW0 %IW.0.01.00", Terminal(host, 0, 0));
				Assert.Single(host.Tree.Children[0].Children);

				host.Press("M2: EXM-ARI8HT");
				host.Press("Data/Fahrenheit x10");
				host.Press("Channel 2/NTC thermistor", "PTC thermistor");
				host.Press("Channel 3/NTC thermistor", "Not used");
				// The control is found by name in the shown window. Setting 4000 and pressing
				// UpButton gives 4001, which reappears as nR1[1] after loading.
				NumericUpDown rref = (NumericUpDown)host.ShowWindow().Controls.Find("nudPtcRref2", true)[0];
				rref.Value = 4000;
				rref.UpButton();
				host.Save(file);
			});
			With(0, host =>
			{
				// The second host loaded the file, so the module data read here comes from the
				// saved project.
				Module bits = (Module)host.Tree.Children[0].Data;
				Module analog = (Module)host.Tree.Children[1].Data;
				Assert.Equal(eIoVarType.WORD, bits.nInType[0]);
				Assert.Equal(new[] { 3, -4570, 7100 }, new[] { analog.nDigital[0], analog.nLower[0], analog.nUpper[0] });
				// Index 1 is channel 2, which was set to PTC thermistor, with R1 taken from the
				// spin box above.
				Assert.Equal(new[] { 10, 4001, 1500, 1, 4 }, new[] { analog.nRange[1], analog.nR1[1], analog.nT1[1], analog.nLower[1], analog.nUpper[1] });
				Assert.Equal(15, analog.nRange[2]);
				// Channel 3, set to "Not used", is disabled, while channel 2 stays enabled.
				Assert.Equal(1, ((ioexm.Terminal)host.Tree.Children[1].Children[2].Data).Disable);
				Assert.Equal(0, ((ioexm.Terminal)host.Tree.Children[1].Children[1].Data).Disable);
			}, file);
			File.Delete(file);
		}

		[Fact]
		public void SwapAndDeleteReorderAndRemoveModules()
		{
			With(LT3300L, host =>
			{
				Add(host, "EXM-DDI16DT", "EXM-DDO8UT", "EXM-AMM6HT");
				// After the swap, EXM-DDO8UT is third, so its Q7 moves to address .03.
				host.Press("Swap 2-3");
				Assert.Equal(new[] { "M1 EXM-DDI16DT", "M2 EXM-AMM6HT", "M3 EXM-DDO8UT" }, Modules(host));
				Assert.Equal("Q7 %QX.0.03.07", Terminal(host, 2, 7));
				host.Press("M1: EXM-DDI16DT");
				host.Press("Delete");
				// Deleting M1 leaves the remaining captions as M2 and M3; they are not renumbered.
				Assert.Equal(new[] { "M2 EXM-AMM6HT", "M3 EXM-DDO8UT" }, Modules(host));
			});
		}

		[Fact]
		public void ModuleSizeLimitAndModelChangeWithThreeModulesAreRefused()
		{
			With(LT3300L, host =>
			{
				List<string> dialogs = new List<string>();
				// A WinForms timer ticks inside the message loop that a modal dialog runs. Each
				// tick records the title of every open modal form not yet seen.
				using (Timer watch = new Timer { Interval = 10 })
				{
					watch.Tick += (s, e) => dialogs.AddRange(Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f.Text)).Select(f => f.Text));
					watch.Start();
					// a 'D' size unit is allowed only as the only module
					Add(host, "EXM-DDI16DT");
					// The second OK answers the refusal dialog. The assertions below show the
					// "Module setup" dialog appeared and the module was not added.
					host.Press("Add...", "EXM-DMM24DRF", "OK", "OK");
				}
				Assert.Contains("Module setup", dialogs);
				Assert.Equal(new[] { "M1 EXM-DDI16DT" }, Modules(host));

				host.Press("Add...", "EXM-DDO8UT", "OK");
				// With two modules, a change to the LT3201A is allowed; after a third module,
				// ChangeModel is refused, and AnswerDialog answers the dialog it shows.
				Assert.True(host.Manager.CanChangeModel(IodManager.BBID_LT3201A, host.Tree.Data, null, null));
				host.Press("Add...", "EXM-AMM6HT", "OK");
				using (host.AnswerDialog("OK"))
					Assert.False(host.ChangeModel(IodManager.BBID_LT3201A));
				// An unknown model number is refused.
				Assert.False(host.Manager.ChangeModel(12345, host.Tree.Data, out IONodeData root));
			});
		}

		[Fact]
		public void ScanTimeWarningWhenTheModulesNeedMoreThanOneScan()
		{
			With(LT3300L, host =>
			{
				Add(host, "EXM-DDI16DT", "EXM-ARI8HT");
				// Two modules give a count of 0. Adding EXM-AMI8HT raises it to 1 and prints error
				// 501 for M3.
				Assert.Equal(0, host.Check());
				host.Press("Add...", "EXM-AMI8HT", "OK");
				StringWriter output = new StringWriter();
				host.Out = output;
				Assert.Equal(1, host.Check());
				Assert.Contains("M3 EXM-AMI8HT: error 501: The I/O update of the expansion modules takes 20 ms", output.ToString());
				// the logic system info can withdraw the warning when its limit covers the time
				host.LogicBits[6] = true;
				host.LogicDWords[0] = 200;
				// With these logic system values set, Check returns 0 again.
				Assert.Equal(0, host.Check());
			});
		}
	}
}
