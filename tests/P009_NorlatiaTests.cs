/*
 * Tests drive the norlatia driver's IodManager through an IoHost. Each test runs inside With,
 * which checks the driver, starts an empty tree and closes the host afterwards. Tests reach the
 * manager's non-public project and config objects by reflection through Field, edit the project,
 * and then run Apply so the tree is rebuilt. Lines then reads every node's caption path and IEC
 * address, and save/load tests compare these lines across two separate hosts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BradeVel.IODriver.Library;
using Host;
using norlatia;
using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;
using norlatia.IOWindowItems;
using Xunit;

namespace Tests
{
	/// <summary>009 norlatia (CANopen network) through its IodManager as the host example drives it.</summary>
	public class P009_NorlatiaTests
	{
		/// <summary>
		/// Catalog key of the slave device that every test adds to the project.
		/// </summary>
		const string Slave = "PFHTB_001E";

		internal static void With(Action<IoHost> job)
		{
			// The driver check must pass before a host is built; if it fails, the test stops
			// without creating a host.
			Assert.True(IodManager._CheckDriver());
			// Host output goes to TextWriter.Null, so printing during the job is discarded.
			IoHost host = new IoHost(typeof(IodManager), 0) { Out = TextWriter.Null };
			try
			{
				host.NewTree();
				job(host);
			}
			finally
			{
				// Close runs in finally, so the host is closed even when the job throws or an
				// assertion fails.
				host.Close();
			}
		}

		static T Field<T>(IoHost host, string name)
		{
			// Reads a non-public instance field of the manager. A misspelled name makes GetField
			// return null, and the GetValue call then throws.
			return (T)typeof(IodManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Manager);
		}

		/// <summary>what the network dialog's OK does: calculate, write the DCF and config data, rebuild the tree below the root</summary>
		static void Apply(IoHost host, ProjectWrapper project)
		{
			project.CalculatePI();
			project.Generate();
			Field<LGIOCFG>(host, "m_LGIOCFG").MakeConfigData(project);
			IOTreeNode root = host.Tree;
			((IODNodeBase)root.Data).InitByConfigToolNode(project);
			host.UpdateNode(host.Manager, 0, 0, root.ChainOfData, root.Data, true);
		}

		/// <summary>caption path and IEC address of every node</summary>
		static string[] Lines(IoHost host)
		{
			// For each node, takes the caption of every prefix of its ChainOfData: a chain of
			// length 3 gives captions for levels 0, 1 and 2 from the first 1, 2 and 3 entries,
			// joined by "/". A space and the IEC address follow. Nodes without an address end in
			// that space, so callers split on the last space and filter empty results.
			return host.Nodes(host.Tree).Select(n => string.Join("/", Enumerable.Range(0, n.ChainOfData.Length).Select(l =>
				host.Manager.GetCaption(l, n.ChainOfData.Take(l + 1).ToArray(), IodManagerBase.CaptionType.Editor))) + " " + host.Manager.GetIECAddress(n.Data.Level, n.ChainOfData)).ToArray();
		}

		[Fact]
		public void NewDriverBuildsItsRootWithLevelNames()
		{
			With(host =>
			{
				Assert.Equal("CANopen network #0", host.Manager.GetCaption(0, host.Tree.ChainOfData, IodManagerBase.CaptionType.Editor));
				Assert.Empty(host.Tree.Children);
				// Level names are read for levels 0 to 3, one per tree depth.
				Assert.Equal(new[] { "CANopen network", "Node", "PDO", "Terminal" }, Enumerable.Range(0, 4).Select(host.Manager.GetLevelName));
			});
		}

		[Fact]
		public void TwoNodeNetworkSurvivesSaveAndLoad()
		{
			// One temp file is written by the first host and read by the second, then deleted.
			string file = Path.GetTempFileName();
			string[] saved = null;
			With(host =>
			{
				ProjectWrapper project = Field<ProjectWrapper>(host, "m_CANopenProject");
				project.AddNode(Slave);
				// The second node added receives ID 2, which the " @ID:2 Pump/" check below relies
				// on.
				project.AddNode(Slave).p_AliasName = "Pump";
				Apply(host, project);
				saved = Lines(host);
				// The last line is the last terminal. A null result means the WORD output was
				// bound, so the saved file carries a bound variable.
				Assert.Null(host.Bind(saved.Last().Split(' ').Last(), eIoVarType.WORD, eIoInOutType.OUT, 0));
				host.Save(file);
			});
			With(host =>
			{
				host.Load(file);
				Assert.Equal(saved, Lines(host));
				IONodeData bound = host.Find(saved.Last().Split(' ').Last()).Data;
				// After loading, the bound terminal is expected to still hold VarID 1, DevOffset 1
				// and BitNo 0.
				Assert.Equal(new[] { 1, 1, 0 }, new[] { bound.VarID, bound.DevOffset, bound.BitNo });
			});
			File.Delete(file);
			// root, and per slave: itself, a TPDO and an RPDO of two byte terminals each
			Assert.Equal(1 + 2 * 7, saved.Length);
			Assert.Contains(saved, l => l.StartsWith("CANopen network #0/") && l.Contains(" @ID:2 Pump/"));
		}

		[Fact]
		public void WrongVariableOnATerminalGivesItsError()
		{
			With(host =>
			{
				ProjectWrapper project = Field<ProjectWrapper>(host, "m_CANopenProject");
				project.AddNode(Slave);
				Apply(host, project);
				string address = Lines(host).Last().Split(' ').Last();
				// A BIT variable on this terminal yields an error text prefixed with the
				// terminal's address.
				Assert.Equal(address + ": error 2: This terminal holds a number; only a word (integer) variable can be assigned.",
					host.Bind(address, eIoVarType.BIT, eIoInOutType.NONE, 0));
			});
		}

		[Fact]
		public void PopReturnsToThePushedNetworkAndConfirmKeepsTheChanges()
		{
			With(host =>
			{
				ProjectWrapper project = Field<ProjectWrapper>(host, "m_CANopenProject");
				project.AddNode(Slave);
				// Push saves the state, and Pop restores it: the ID change, the second node and
				// the 125 kbit/s rate are all discarded, leaving node 1 at 500.
				project.Push();
				project.ChangeID(1, 5);
				project.AddNode(Slave);
				project.p_Baudrate = Baudrates.GetBaudrateOfValue(125);
				project.Pop();
				Assert.Equal(new ushort[] { 1 }, project.p_Children.Cast<NodeWrapper>().Select(n => n.p_NodeID));
				Assert.Equal(500, project.p_Baudrate.Value);
				// After the second Push, Confirm keeps the delete and the add, so the new node
				// takes ID 1 again.
				project.Push();
				project.DeleteNode((NodeWrapper)project.p_Children[0]);
				project.AddNode(Slave);
				project.Confirm();
				Apply(host, project);
				// Node 1's four byte terminals: inputs at offsets 000 and 001, outputs at 002 and
				// 003.
				Assert.Equal(new[] { "%IB.0.01.000", "%IB.0.01.001", "%QB.0.01.002", "%QB.0.01.003" },
					Lines(host).Select(l => l.Split(' ').Last()).Where(a => a.Length > 0));
			});
		}
	}
}
