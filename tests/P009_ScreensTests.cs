using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Host;
using norlatia;
using norlatia.Misc;
using Xunit;
using static Tests.P009_NorlatiaTests;

namespace Tests
{
	/// <summary>
	/// 009 norlatia's screens as a user reaches them from the host's setup tab: the overview's network
	/// dialog (nodes, master and node dialogs, object list, OK/Cancel) and its device catalog manager.
	/// </summary>
	public class P009_ScreensTests : IDisposable
	{
		const string Net = "Network configuration...", Catalog = "Device catalog...";
		const string Id = "nodeIDDataGridViewTextBoxColumn", Node = "dbl:CatalogKey/PFHTB_001E";

		/// <summary>the DCF the driver saves with the project (inside its config data)</summary>
		static string Dcf(IoHost host)
		{
			return Encoding.ASCII.GetString(host.Manager.GetConfigData()).Replace("\r", "");
		}

		static string Tree(IoHost host)
		{
			StringWriter w = new StringWriter();
			host.Out = w;
			host.Print();
			host.Out = TextWriter.Null;
			return w.ToString();
		}

		/// <summary>the clicks, with each string[] in place</summary>
		static string[] Clicks(params object[] parts)
		{
			return parts.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray();
		}

		/// <summary>Mono's file dialog takes a typed path only from a small, existing folder: its folder first</summary>
		static string[] Open(string path)
		{
			return new[] { "File name:=" + Path.GetDirectoryName(path), "Open", "File name:=" + path, "Open" };
		}

		/// <summary>this test's own files</summary>
		readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p009scr_" + Guid.NewGuid().ToString("N"))).FullName;

		public void Dispose()
		{
			Directory.Delete(m_Dir, true);
		}

		[Fact]
		public void NetworkDialogAddsNodesAndChangesIdAliasAndMandatory()
		{
			With(host =>
			{
				host.Press(Net, "m_Add", "m_Add", Id + "/2", Id + "=5", Id + "/1", "aliasDataGridViewTextBoxColumn=Pump",
					"aliasDataGridViewTextBoxColumn=" + new string('ä', 10), "OK", "mandatoryDataGridViewCheckBoxColumn=true", "m_OK");
				string dcf = Dcf(host);
				Assert.Contains("Nodes=1,5,127", dcf);
				Assert.Contains("[Node1]\nCatalogKey=PFHTB_001E\nMandatory=1", dcf);
				// the alias of 20 UTF-8 bytes was refused
				Assert.Contains("@ID:1 Pump", Tree(host));
			});
		}

		[Fact]
		public void DeleteRemovesTheNodeJustAdded()
		{
			With(host =>
			{
				host.Press(Net, "m_Add", "m_Add", "m_Add", "m_Delete", "m_OK");
				Assert.Contains("Nodes=1,2,127", Dcf(host));
			});
		}

		[Fact]
		public void CancelRestoresTheNetworkAndDeleteAsksWhenVariablesAreBound()
		{
			string file = Path.Combine(m_Dir, "net.prj");
			With(host =>
			{
				host.Press(Net, "m_Add", "m_Add", "m_OK");
				string before = Dcf(host);
				host.Press(Net, "m_Add", Id + "/1", "m_Delete", "m_Cancel");
				host.Press(Net, "m_OK");
				Assert.Equal(before, Dcf(host));
				Assert.Null(host.Bind("%IB.0.01.000", BradeVel.IODriver.Library.eIoVarType.WORD, BradeVel.IODriver.Library.eIoInOutType.IN, 0));
				host.Save(file);
			});
			With(host =>
			{
				host.Load(file);
				// the loaded nodes can be deleted and set; node 1 holds a variable: No keeps it, Yes deletes it
				host.Press(Net, Id + "/1", "m_Delete", "No", "m_Delete", "Yes", Id + "/2", "m_NodeSetting", "m_ErrorConfig", "m_NGBtn",
					"m_GuardTime=100", "m_OK", "m_OK");
				Assert.Contains("Nodes=2,127", Dcf(host));
				Assert.Contains("[Node2]\nCatalogKey=PFHTB_001E\nMandatory=0\n100Csub0=0x0064", Dcf(host));
				Assert.DoesNotContain("@ID:1", Tree(host));
			});
		}

		[Fact]
		public void MasterDialogSetsSyncHeartbeatInhibitBaudRateAndErrorReaction()
		{
			string file = Path.Combine(m_Dir, "baud.prj");
			With(host =>
			{
				host.Press(Net, "m_Add", "m_MasterSetting", "m_SYNCPeriod=20", "m_GlobalSYNCChange", "m_GHeartBeat=300", "m_SetHeartBeat", "OK",
					"m_NMTInhibitTime=50", "m_Baudrate=250 kbit/s", "m_ResetAllNodes", "m_OK", "m_OK");
				string dcf = Dcf(host);
				Assert.Contains("Baudrate=250\nHeartbeatInterval=300\nSyncPeriod=20", dcf);
				Assert.Contains("[Node1]\nCatalogKey=PFHTB_001E\nMandatory=0\n1017sub0=0x012C", dcf);
				Assert.Contains("1006sub0=0x00004E20", dcf);
				Assert.Contains("102Asub0=0x0032", dcf);
				Assert.Contains("1F80sub0=0x00000017", dcf);
				host.Save(file);
			});
			// the baud rate outlives save, load and the next OK
			With(host =>
			{
				host.Load(file);
				host.Press(Net, "m_OK");
				Assert.Contains("Baudrate=250\n", Dcf(host));
			});
		}

		[Fact]
		public void NodeDialogMapsPdosSetsParametersPresentationIdentityAndErrorControl()
		{
			With(host =>
			{
				host.Press(Net, "m_Add", "m_OK");
				host.Press(Net, Node, "[0x6000.2] Inputs 9-16   (Byte 1)", "m_RemoveObjectButton", "TPDO1", "m_Enabled", "0x6000.2", "m_AddObjectButton",
					"TPDO0", "m_Setting", "m_TT254", "m_EventTimer=100", "m_InhibitTime=20", "m_OK",
					"[0x6200.1] Outputs 1-8   (Byte 1)", "m_Presentation=Bit", "I/O coupler PFHTB-001E", "m_DevType",
					"m_ErrorConfig", "m_NGBtn", "m_GuardTime=100", "m_LifeTimeFactor=3", "m_OK", "m_OK");
				string dcf = Dcf(host);
				Assert.Contains("1800sub2=0xFE\n1800sub3=0x0014\n1800sub5=0x0064\n1801sub1=0x00000281\n1A00sub0=0x01\n", dcf);
				Assert.Contains("1A01sub0=0x01\n1A01sub1=0x60000208", dcf);
				Assert.Contains("100Csub0=0x0064\n100Dsub0=0x03", dcf);
				Assert.DoesNotContain("1F84sub1", dcf);
				Assert.Contains("[0x6200.1] Outputs 1-8 Bit 7  %QX.0.01.", Tree(host));
				// back to heartbeat
				host.Press(Net, Node, "m_ErrorConfig", "m_HBBtn", "Yes", "m_ProdHeartBeatTime=200", "m_OK", "m_OK");
				Assert.Contains("1017sub0=0x00C8", Dcf(host));
			});
		}

		/// <summary>imports a changed copy of the core catalog's slave under a new key; returns the key</summary>
		string Import(IoHost host, string prefix, Func<string, string> change)
		{
			string key = prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), eds = Path.Combine(m_Dir, key + ".eds");
			File.WriteAllText(eds, change(File.ReadAllText(Path.Combine(NORLATIAConfig.p_SourceCatalogCore, "PFHTB_001E.XDS"))));
			host.Press(Catalog, Clicks("m_Add", Open(eds), "m_Close"));
			return key;
		}

		[Fact]
		public void SemiStaticPdoRpdoParametersAndRestoreBehaviour()
		{
			With(host =>
			{
				// TPDO1's mapping entries fixed, its number of entries not; TPDO0's transmission type fixed; a restore object 0x1011
				string key = Import(host, "T13S", eds => Regex.Replace(eds, @"(\[(1A00sub[12]|1800sub2)\][^\[]*?)AccessType=rw", "$1AccessType=ro")
					.Replace("SupportedObjects=17\n", "SupportedObjects=18\n18=0x1011\n") + "\n[1011]\nParameterName=Restore\nObjectType=0x9\nSubNumber=2\n"
					+ "\n[1011sub0]\nParameterName=Entries\nObjectType=0x7\nDataType=0x0005\nAccessType=ro\nDefaultValue=1\nPDOMapping=0\n"
					+ "\n[1011sub1]\nParameterName=Restore all\nObjectType=0x7\nDataType=0x0007\nAccessType=rw\nDefaultValue=1\nPDOMapping=0\n");
				host.Press(Net, key, "m_Add", "m_OK");
				host.Press(Net, "dbl:CatalogKey/" + key, "TPDO0", "m_NumOfObjects=1", "m_Setting", "m_EventTimer=100", "m_OK", "RPDO0", "m_Setting", "m_TT254", "m_OK",
					"m_Restore=Restore all parameters", "m_OK", "m_OK");
				string dcf = Dcf(host);
				Assert.Contains("1400sub2=0xFE\n", dcf);
				Assert.Contains("1800sub5=0x0064\n", dcf);
				Assert.Contains("1A00sub0=0x01", dcf);
				Assert.Contains("1F8Asub1=0x01", dcf);
				host.Press(Net, "m_Add", Id + "/1", "m_Delete", Id + "/2", "m_Delete", "m_OK");
				host.Press(Catalog, key, "m_Delete", "Yes", "m_Close");
			});
		}

		[Fact]
		public void ObjectListEditsValuesWithinLimitsAndResetsThem()
		{
			With(host =>
			{
				host.Press(Net, "m_Add", "m_MasterSetting", "m_SYNCPeriod=20", "m_GlobalSYNCChange", "m_OK", "m_OK");
				// the SYNC period is shown and typed in µs: 10 ms is below the master's 20 ms
				host.Press(Net, Node, "m_ObjectConfig", "Yes", "0x1006.00", "m_Value=10000", "m_Set", "Yes", "OK", "m_Value=40000", "m_Set", "Yes", "m_OK", "m_OK");
				Assert.Contains("Mandatory=0\n1006sub0=0x00009C40", Dcf(host));
				host.Press(Net, Node, "m_ObjectConfig", "Yes", "m_SearchText=Outputs 9", "m_Search", "m_Value=300", "m_Set", "OK",
					"m_Value=0x20", "m_Set", "0x6200.01", "m_Value=200", "m_Set", "m_OK", "m_OK");
				Assert.Contains("6200sub1=0xC8\n6200sub2=0x20", Dcf(host));
				host.Press(Net, Node, "m_ObjectConfig", "Yes", "0x6200.01", "m_Default", "m_OK", "m_OK");
				Assert.DoesNotContain("6200sub1", Dcf(host));
			});
		}

		[Fact]
		public void CatalogImportsRenamesExportsDeletesAndArchivesDevices()
		{
			string dir = m_Dir, key = "T13" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
			string eds = Path.Combine(dir, key + ".eds"), bad = Path.Combine(dir, key + "BAD.eds"), archive = Path.Combine(dir, "cat.zip");
			File.Copy(Path.Combine(NORLATIAConfig.p_SourceCatalogCore, "PFHTB_001E.XDS"), eds);
			File.WriteAllText(bad, "no device description");
			string user = NORLATIAConfig.p_SourceCatalogUser;
			With(host =>
			{
				// the bad file shows the import errors and is not kept
				host.Press(Catalog, Clicks("m_Add", Open(eds), "m_Add", Open(bad), "m_OK",
					key, "m_Export", "File name:=" + Path.Combine(dir, "out.eds"), "Save",
					"m_ExpCatalog", "m_SelectedDevices", "m_OK", "File name:=" + archive, "Save",
					"m_Rename", "m_Input=" + key + "R", "m_OK", "m_Close"));
				Assert.True(File.Exists(Path.Combine(user, key + "R.xds")));
				Assert.False(File.Exists(Path.Combine(user, key + "BAD.xds")));
				Assert.Contains("[DeviceInfo]", File.ReadAllText(Path.Combine(dir, "out.eds")));
				// the archive brings the old key back; a second import asks before overwriting
				host.Press(Catalog, Clicks("m_ImpCatalog", Open(archive), "m_OK", "m_Close"));
				Assert.True(File.Exists(Path.Combine(user, key + ".xds")));
				StringWriter report = new StringWriter();
				host.Out = report;
				host.Press(Catalog, Clicks("m_ImpCatalog", Open(archive), "m_OK", "m_Yes", "m_Close"));
				Assert.DoesNotContain("no control", report.ToString());
				host.Press(Catalog, key, "m_Delete", "Yes", key + "R", "m_Delete", "Yes", "m_Close");
				Assert.False(File.Exists(Path.Combine(user, key + ".xds")));
				Assert.DoesNotContain(key, File.ReadAllText(Path.Combine(user, "CATAUSER.FBC")));
			});
		}

		[Fact]
		public void CompileErrorsKeepTheNetworkDialogOpen()
		{
			With(host =>
			{
				// a device whose TPDO has a fixed COB-ID outside the PDO range: no COB-ID can be assigned
				string key = Import(host, "T13E", eds => Regex.Replace(eds, @"(\[1800sub1\][^\[]*?)AccessType=rw(\s*)DefaultValue=\$NODEID\+0x180",
					"$1AccessType=ro$2DefaultValue=0x100"));
				StringWriter report = new StringWriter();
				host.Out = report;
				host.Press(Net, key, "m_Add", "m_OK", "m_OK", "probe", "m_Cancel");
				// the error list was answered and the dialog stayed open for the next click
				Assert.Contains("no control probe", report.ToString());
				Assert.DoesNotContain("@ID:", Tree(host));
				host.Press(Catalog, key, "m_Delete", "Yes", "m_Close");
			});
		}
	}
}
