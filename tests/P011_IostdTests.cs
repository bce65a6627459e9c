/*
 * Drives the iostd IO manager through an IoHost the way a user would: each test builds a fresh
 * tree for a model number, changes it through setup-page controls (Set, Press), files, checks or
 * variable bindings, then reads the terminal list back as caption strings. With owns the host's
 * lifetime: NewTree must run before the job, and Close runs even when an assertion throws.
 * Terminals and Mdl read the tree the host currently holds, so they only make sense inside a With
 * job.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using Host;
using iostd;
using Xunit;

namespace Tests
{
	/// <summary>011 iostd through its IodManager and setup page as the host example drives them.</summary>
	public class P011_IostdTests
	{
		const int LT3201A = 0x43010100, LT3300L = 0x47010100;

		/// <summary>
		/// Output goes to TextWriter.Null so host messages stay silent unless a test swaps Out, as
		/// the pulse-frequency test does to capture the check report.
		/// </summary>
		static void With(int model, Action<IoHost> job)
		{
			IoHost host = new IoHost(typeof(iostd.IodManager), model) { Out = TextWriter.Null };
			try
			{
				host.NewTree();
				job(host);
			}
			finally
			{
				host.Close();
			}
		}

		/// <summary>"module/terminal address" of every terminal</summary>
		static string[] Terminals(IoHost host)
		{
			// Level 2 nodes are terminals. Each string joins the level-1 caption, the level-2
			// caption and the terminal's IEC address, e.g. "Standard input/I0 %IX.0.00.00".
			return host.Nodes(host.Tree).Where(n => n.Data.Level == 2).Select(n => host.Manager.GetCaption(1, n.ChainOfData, IodManagerBase.CaptionType.Editor)
				+ "/" + host.Manager.GetCaption(2, n.ChainOfData, IodManagerBase.CaptionType.Editor) + " " + host.Manager.GetIECAddress(2, n.ChainOfData)).ToArray();
		}

		static Module Mdl(IoHost host, int i)
		{
			// i counts top-level children of the tree, so the tests' 2 and 3 are the modules added
			// after the two standard ones; the cast throws if that child holds other data.
			return (Module)host.Tree.Children[i].Data;
		}

		[Fact]
		public void TreeHoldsTheStandardInputsAndOutputsOfTheModel()
		{
			With(0, host =>
			{
				string[] t = Terminals(host);
				// Model 0 gives 12 inputs on module .00 and 6 outputs on module .01.
				Assert.Equal(12 + 6, t.Length);
				Assert.Equal("Standard input/I0 %IX.0.00.00", t[0]);
				Assert.Equal("Standard output/Q5 %QX.0.01.05", t.Last());
			});
			With(LT3300L, host => Assert.Equal(16 + 16, Terminals(host).Length));
		}

		[Fact]
		public void ChannelFunctionsAddModulesAndTheirSettingsSurviveSaveAndReload()
		{
			string file = Path.GetTempFileName();
			string[] saved = null;
			With(0, host =>
			{
				host.Set("cmbPattern", "High-speed counter");
				host.Press("CH2/Standard", "PWM");
				host.Press("CH1/High-speed counter settings...", "Count on the falling edge", "tbPreload=-123", "OK");
				host.Press("CH2/PWM settings...", "tbFreq=2000", "tbDuty=25", "OK");
				saved = Terminals(host);
				// Each channel function adds a module after the standard ones: 12 + 6 standard
				// terminals, 6 for the counter (.02) and 2 for PWM (.03), 26 in all; the standard
				// terminals a function takes gain its name in brackets.
				Assert.Equal(12 + 6 + 6 + 2, saved.Length);
				Assert.Contains("Standard input/I0 High-speed counter[CH1] %IX.0.00.00", saved);
				Assert.Contains("Standard output/Q1 PWM[CH2] %QX.0.01.01", saved);
				Assert.Contains("High-speed counter[CH1]/HSC1 current value %QW.0.02.00", saved);
				Assert.Contains("PWM output[CH2]/PWM2 on duty %QW.0.03.01", saved);
				host.Save(file);
			});
			// A new host starts from a new tree, so everything compared here comes from the file.
			With(0, host =>
			{
				host.Load(file);
				Assert.Equal(saved, Terminals(host));
				// the dialogs show what the modules hold: OK alone changes nothing
				host.Press("CH1/High-speed counter settings...", "OK");
				host.Press("CH2/PWM settings...", "OK");
				// Index 2 is the counter module and index 3 the PWM module; the falling-edge
				// choice reads back as 1.
				Assert.Equal(new long[] { 1, -123, 2000, 25 }, new long[] { Mdl(host, 2).nHSC_InEdge, Mdl(host, 2).nHSC_Preload, Mdl(host, 3).nPWM_OutFreq, Mdl(host, 3).nPWM_OnDuty });
			});
			File.Delete(file);
		}

		[Fact]
		public void DialogRefusesAValueOutOfRange()
		{
			With(0, host =>
			{
				host.Press("CH1/Standard", "PWM");
				// the range message is answered, then the dialog closed unconfirmed
				host.Press("CH1/PWM settings...", "tbFreq=5", "OK", "OK");
				// A refused entry leaves the frequency the module held before the dialog.
				Assert.Equal(10u, Mdl(host, 2).nPWM_OutFreq);
			});
		}

		[Fact]
		public void PulseFrequencyPastTheLimitOfTheChannelsFailsTheCheck()
		{
			With(0, host =>
			{
				host.Press("CH1/Standard", "Pulse output");
				host.Press("CH2/Standard", "Pulse output");
				host.Press("CH1/Pulse output settings...", "tbFreq=40000", "OK");
				// With two pulse channels 40000 Hz passes and 60000 Hz does not; the limit in the
				// message is 45454 Hz. Out is swapped only after the first check, so the report
				// holds the second check alone.
				Assert.Equal(0, host.Check());
				host.Press("CH1/Pulse output settings...", "tbFreq=60000", "OK");
				StringWriter report = new StringWriter();
				host.Out = report;
				Assert.Equal(1, host.Check());
				Assert.Contains("error 6: The pulse output frequency is too high for the high-speed channels in use. The highest frequency allowed is 45454 Hz.", report.ToString());
			});
		}

		[Fact]
		public void TwoSignalCounterJoinsTwoChannelsAndNamesItsInputsByItsCountMode()
		{
			With(0, host =>
			{
				// Joining the channels tags inputs I0 and I2 with the counter on both CH1 and CH2.
				host.Set("cmbChannel", "One used (CH1 and CH2)");
				Assert.Equal(new[] { "Standard input/I0 High-speed counter[CH1] %IX.0.00.00", "Standard input/I2 High-speed counter[CH2] %IX.0.00.02" },
					Terminals(host).Where(t => t.Contains("[")).Take(2));
				host.Press("CH1/2-signal counter settings...", "Up and down count pulses", "OK");
				Assert.Equal(2u, Mdl(host, 2).nHSC_Phase);
				Control page = host.ShowWindow();
				// The count mode renames the first input label on both channel pages.
				Assert.Equal(new[] { "Up count pulse", "Down count pulse" }, new[] { "chPage1", "chPage2" }.Select(p => page.Controls.Find(p, true)[0].Controls.Find("lbInput1", true)[0].Text));
			});
		}

		[Fact]
		public void ModelChangeIsRefusedWhileAVariableHoldsAnInputThatWouldGo()
		{
			// LT3201A keeps 12 inputs (I0 to I11), so a variable on I12 blocks the change to it
			// and one on I11 does not.
			foreach (string input in new[] { "%IX.0.00.12", "%IX.0.00.11" })
				With(LT3300L, host =>
				{
					Assert.Null(host.Bind(input, eIoVarType.BIT, eIoInOutType.IN, 0));
					bool changed;
					// The refusal message is answered with OK; the using block limits that answer
					// to this call.
					using (host.AnswerDialog("OK"))
						changed = host.ChangeModel(LT3201A);
					Assert.Equal(input == "%IX.0.00.11", changed);
					Assert.Equal(changed ? 12 + 6 : 16 + 16, Terminals(host).Length);
					// Whether or not the model changed, variable 1 stays bound to the input.
					Assert.Equal(1, host.Find(input).Data.VarID);
				});
		}
	}
}
