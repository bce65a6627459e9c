/*
 * Drives the iodio IodManager through the IoHost harness. Each test builds a fresh tree, changes
 * it with setup-page presses, bindings, save and load, then reads captions and IEC addresses back
 * from the manager. The host's output goes to TextWriter.Null, and Close in the finally block runs
 * even when an assertion inside job throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using Host;
using Xunit;

namespace Tests
{
	/// <summary>005 iodio through its IodManager as the host example drives it.</summary>
	public class P005_IodioTests
	{
		static void With(Action<IoHost> job)
		{
			IoHost host = new IoHost(typeof(iodio.IodManager), 0) { Out = TextWriter.Null };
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

		static string[] Captions(IoHost host)
		{
			// Skip(1) drops the root driver node. Each remaining terminal is shown as its level-1
			// editor caption followed by its IEC address, for example "I0 %IX.0.00.00".
			return host.Nodes(host.Tree).Skip(1).Select(n => host.Manager.GetCaption(1, n.ChainOfData, IodManagerBase.CaptionType.Editor)
				+ " " + host.Manager.GetIECAddress(1, n.ChainOfData)).ToArray();
		}

		[Fact]
		public void TreeShowsDriverAndTerminalsWithIecAddresses()
		{
			With(host =>
			{
				Assert.Equal("DIO 0", host.Manager.GetCaption(0, host.Tree.ChainOfData, IodManagerBase.CaptionType.View));
				Assert.Equal(new[] { "I0 %IX.0.00.00", "I1 %IX.0.00.01", "I2 %IX.0.00.02", "I3 %IX.0.00.03", "I4 %IX.0.00.04",
					"I5 %IX.0.00.05", "Q0 %QX.0.00.00", "Q1 %QX.0.00.01" }, Captions(host));
				Assert.NotNull(host.Manager.GetImage(1, host.Tree.Children[0].ChainOfData));
			});
		}

		[Fact]
		public void SetupDialogSwitchesToWordAndSurvivesSaveAndLoad()
		{
			string file = Path.GetTempFileName();
			With(host =>
			{
				// Choosing Word for input and output replaces the bit terminals with one word
				// terminal each. "Keep outputs" is stored as nMaintenance 1, which the second host
				// confirms after Load.
				host.Press("Setup...", "Input/Word", "Output/Word", "Keep outputs", "OK");
				Assert.Equal(new[] { "IW0 %IW.0.00.00", "QW0 %QW.0.00.00" }, Captions(host));
				string page = string.Join("\n", host.ShowWindow().Controls[0].Controls[1].Controls.Cast<Control>().Select(c => c.Text));
				Assert.StartsWith("DIO 0\r\n", page);
				Assert.Contains("Keep outputs", page);
				host.Save(file);
			});
			With(host =>
			{
				host.Load(file);
				Assert.Equal(new[] { "IW0 %IW.0.00.00", "QW0 %QW.0.00.00" }, Captions(host));
				Assert.Equal(1, ((iodio.Driver)host.Tree.Data).nMaintenance);
			});
			File.Delete(file);
		}

		[Fact]
		public void BindingChecksTypeDirectionAndArray()
		{
			With(host =>
			{
				// Binding checks variable type, direction and array size, and a null return means
				// it was accepted. A terminal can also be named by its IEC address, as
				// "%IX.0.00.01" names I1.
				Assert.Equal("I0: error 1: Only a bit variable can be assigned to a bit terminal.", host.Bind("I0", eIoVarType.WORD, eIoInOutType.NONE, 0));
				Assert.Contains("input variable", host.Bind("Q0", eIoVarType.BIT, eIoInOutType.IN, 0));
				Assert.Contains("array", host.Bind("Q1", eIoVarType.BIT, eIoInOutType.OUT, 4));
				Assert.Null(host.Bind("%IX.0.00.01", eIoVarType.BIT, eIoInOutType.IN, 0));
				Assert.Equal(1, host.Find("I1").Data.VarID);
				// Check counts the problems it finds, and after the single valid binding it finds
				// none.
				Assert.Equal(0, host.Check());
			});
		}
	}
}
