using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Ixxat.BrickInterop.CanOpen;
using Xunit;

namespace Tests
{
	/// <summary>The replacement of the CANopen library Ixxat.BrickInterop (stubs/Ixxat.BrickInterop), called as
	/// 009 norlatia calls it (until 009 builds): catalog jobs, node rules and the network round trip.</summary>
	public class P009_BrickInteropTests : IDisposable
	{
		static readonly string Core = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NORLATIA", "CATACORE");
		const string Master = "CA5-CANALL_EX-01", Coupler = "PFHTB_001E";
		readonly string m_Root = Path.Combine(Path.GetTempPath(), "p009-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			Directory.Delete(m_Root, true);
		}

		string TempDir()
		{
			return Directory.CreateDirectory(Path.Combine(m_Root, Guid.NewGuid().ToString("N"))).FullName;
		}

		static CatalogServer Server(string user)
		{
			CatalogServer s = new CatalogServer();
			s.SetCatalogBasefolder(CatalogKind.DevCatCore | CatalogKind.DevCatReadOnly, Core);
			s.SetCatalogBasefolder(CatalogKind.CATALOG_USER, user);
			return s;
		}

		/// <summary>An EDS with three objects, one of them mappable, and a bad line in object 0x2000.</summary>
		static string WriteEds(string dir, bool badLine)
		{
			string f = Path.Combine(dir, "Sensor7.eds");
			File.WriteAllText(f, "[FileInfo]\nCreatedBy=Test\nCreationDate=02-03-2024\nCreationTime=10:15AM\n[DeviceInfo]\nVendorName=ACME\nVendorNumber=0x42\n"
				+ "ProductName=Sensor 7\nProductNumber=7\nRevisionNumber=0x10002\nBaudRate_500=1\n[MandatoryObjects]\nSupportedObjects=3\n1=0x1000\n2=0x1001\n3=0x1018\n"
				+ "[OptionalObjects]\nSupportedObjects=2\n1=0x1800\n2=0x1A00\n[ManufacturerObjects]\nSupportedObjects=1\n1=0x2000\n"
				+ "[1800]\nObjectType=0x9\nSubNumber=2\n[1800sub0]\nDataType=0x0005\nAccessType=ro\nDefaultValue=1\n"
				+ "[1800sub1]\nDataType=0x0007\nAccessType=rw\nDefaultValue=$NODEID+0x180\n"
				+ "[1A00]\nObjectType=0x9\nSubNumber=3\n[1A00sub0]\nDataType=0x0005\nAccessType=rw\nDefaultValue=2\n"   // semi-static TPDO
				+ "[1A00sub1]\nDataType=0x0007\nAccessType=const\nDefaultValue=0x20000010\n[1A00sub2]\nDataType=0x0007\nAccessType=const\nDefaultValue=0x10010008\n"
				+ "[1000]\nParameterName=Device type\nObjectType=0x7\nDataType=0x0007\nAccessType=ro\nDefaultValue=0x191\n"
				+ "[1001]\nParameterName=Error register\nObjectType=0x7\nDataType=0x0005\nAccessType=ro\n"
				+ "[1018]\nParameterName=Identity\nObjectType=0x8\nCompactSubObj=2\nDataType=0x0007\nAccessType=ro\n"
				+ "[2000]\nParameterName=Level\n" + (badLine ? "this line is broken\n" : "") + "ObjectType=0x7\nDataType=0x0003\nAccessType=rw\n"
				+ "DefaultValue=10\nLowLimit=-5\nHighLimit=$NODEID+100\nPDOMapping=1\n");
			return f;
		}

		static uint Code(Action a)
		{
			return unchecked((uint)Assert.Throws<COMException>(a).ErrorCode);
		}

		static int[] Codes(ErrorList list)
		{
			int count, no = 0;
			object ctx = null;
			list.GetCount(out count);
			int[] r = new int[count];
			for (int i = 0; count != 0; i++)
			{
				list.Next(ref count, ref no, ref ctx);
				r[i] = no;
				Assert.IsType<ErrorContext>(ctx);
			}
			return r;
		}

		static ObjectIndex Obj(int main, int sub)
		{
			return new ObjectIndex { dwMainIndex = (ushort)main, dwSubIndex = (byte)sub };
		}

		static string Value(Node n, int main, int sub)
		{
			string v;
			n.GetObjectValue(Obj(main, sub), out v);
			return v;
		}

		static PdoInfo Pdo(Node n, bool rx, int no)
		{
			object p = new PdoInfo { bIsInNotOut = rx, wPDOno = (ushort)no };
			n.GetPdo(ref p);
			return (PdoInfo)p;
		}

		[Fact]
		public void ImportReportsTheBadLineListsTheDeviceAndSurvivesRenameAndExport()
		{
			string user = TempDir();
			CatalogServer s = Server(user);
			ImportedDevice dev;
			ErrorList errors;
			s.AddDevice(WriteEds(user, true), "Sensor7", CatalogKind.CATALOG_USER, out dev, out errors);
			Assert.Equal(new[] { unchecked((int)0xA00883E9) }, Codes(errors));
			object info;
			dev.GetDeviceInfo(DeviceInfoKind.DEVICEINFOKIND_EDS, out info);
			Assert.Equal("Sensor 7", ((DeviceInfoEDS)info).bstrProductName);
			Assert.Equal(0x10002u, ((DeviceInfoEDS)info).dwRevisionNumber);
			dev.GetFileInfo(FileInfoKind.FILEINFOKIND_EDS, out info);
			Assert.Equal(new DateTime(2024, 2, 3, 10, 15, 0), ((FileInfoEDS)info).dateCreationDateTime);
			s.Save(CatalogKind.CATALOG_USER, true);

			// a fresh server reads the saved index; the core catalog is listed apart and stays read-only
			string[] keys;
			Server(user).GetReferenceList(CatalogKind.DevCatUser, out keys);
			Assert.Equal(new[] { "Sensor7" }, keys);
			Server(user).GetReferenceList(CatalogKind.DevCatCore, out keys);
			Assert.Equal(new[] { Master, Coupler }, keys);
			Assert.Equal(0xA0080005u, Code(() => s.DeleteReference(Coupler)));

			// a stale index entry (its .xds gone) is told apart so the caller can drop it and retry
			File.Delete(Path.Combine(user, "Sensor7.xds"));
			Assert.Equal(0x80030002u, Code(() => s.AddDevice(WriteEds(user, false), "Sensor7", CatalogKind.CATALOG_USER, out dev, out errors)));
			s.DeleteReference("Sensor7");
			s.AddDevice(WriteEds(user, false), "Sensor7", CatalogKind.CATALOG_USER, out dev, out errors);
			Assert.Empty(Codes(errors));

			s.RenameReference("Sensor7", "Level");
			s.Save(CatalogKind.CATALOG_USER, true);
			Server(user).GetReferenceList(CatalogKind.DevCatUser, out keys);
			Assert.Equal(new[] { "Level" }, keys);
			string eds = Path.Combine(user, "out.eds");
			s.ExportEDS("Level", eds);
			s.AddDevice(eds, "Again", CatalogKind.CATALOG_USER, out dev, out errors);
			Assert.Empty(Codes(errors));
			Func<string, string> body = f => string.Join("\n", File.ReadAllLines(Path.Combine(user, f)).Where(l => !l.StartsWith("FileName=")));
			Assert.Equal(body("Level.xds"), body("Again.xds"));
		}

		[Fact]
		public void CatalogArchiveRoundTrip()
		{
			string user = TempDir(), other = TempDir();
			CatalogServer s = Server(user);
			ImportedDevice dev;
			ErrorList errors;
			s.AddDevice(WriteEds(user, false), "A", CatalogKind.CATALOG_USER, out dev, out errors);
			s.AddDevice(WriteEds(user, false), "B", CatalogKind.CATALOG_USER, out dev, out errors);
			s.ExportUserReference("A", other, "cat.zip");
			s.ExportUserReference("B", other, "cat.zip");

			CatalogServer t = Server(TempDir());
			t.ImportUserReference(string.Empty, other, "cat.zip");
			string[] keys;
			t.GetReferenceList(CatalogKind.DeviceCatalog, out keys);
			Assert.Equal(new[] { "A", "B" }, keys.OrderBy(k => k));
			t.GetReference("B", out dev);
			Assert.Equal(0xA008F7D0u, Code(() => t.ImportUserReference("C", other, "cat.zip")));
			File.WriteAllText(Path.Combine(other, "bad.zip"), "no zip");
			Assert.Equal(0xA008F7DAu, Code(() => t.ImportUserReference(string.Empty, other, "bad.zip")));
		}

		[Fact]
		public void NodeValueRulesAndDeviceInfos()
		{
			string user = TempDir();
			CatalogServer s = Server(user);
			ImportedDevice dev;
			ErrorList errors;
			s.AddDevice(WriteEds(user, false), "Sensor7", CatalogKind.CATALOG_USER, out dev, out errors);
			Project p;
			new ProjectServer().CreateProject(user, "p.fbr", new ProjectInfoResources(), new ProjectInfoCommPar(), out p);
			Node n, c;
			p.AddNode("Sensor7", 9, AddNodeRule.BNF_AS_ARGUMENT, out n);
			p.AddNode(Coupler, 4, AddNodeRule.BNF_AS_ARGUMENT, out c);
			Assert.Equal(0xA0084392u, Code(() => p.AddNode(Coupler, 9, AddNodeRule.BNF_AS_ARGUMENT, out c)));

			Assert.Equal("0x000A", Value(n, 0x2000, 0));
			n.SetObjectValue(Obj(0x2000, 0), "-5");
			Assert.Equal("0xFFFB", Value(n, 0x2000, 0));
			Assert.Equal(0xA008000Cu, Code(() => n.SetObjectValue(Obj(0x2000, 0), "-6")));
			Assert.Equal(0xA008000Bu, Code(() => n.SetObjectValue(Obj(0x2000, 0), "110")));   // $NODEID+100 = 109
			Assert.Equal(0xA008F003u, Code(() => n.SetObjectValue(Obj(0x2000, 0), "abc")));
			Assert.Equal(0xA0080005u, Code(() => n.SetObjectValue(Obj(0x1000, 0), "1")));
			object list;
			n.GetObjectList(ObjectKind.eObjectKindAll, AttributeKind.eAttributeKindModified, out list);
			Assert.Equal(new[] { Obj(0x2000, 0) }, (ObjectIndex[])list);
			n.ResetObjectValue(Obj(0x2000, 0));
			n.GetObjectList(ObjectKind.eObjectKindAll, AttributeKind.eAttributeKindModified, out list);
			Assert.Empty((ObjectIndex[])list);
			PdoInfo sp = Pdo(n, false, 0);
			Assert.True(sp.bHasStaticMapping);
			Assert.Equal(0xA0080005u, Code(() => n.SetPdoMapping(sp, new[] { Obj(0x2000, 0) })));
			n.SetObjectValue(Obj(0x1A00, 0), "1");   // the count of a semi-static mapping stays writable
			n.GetPdoMapping(sp, out list);
			Assert.Equal(new[] { Obj(0x2000, 0) }, (ObjectIndex[])list);
			Assert.Equal(0xA008000Bu, Code(() => n.SetObjectValue(Obj(0x1A00, 0), "3")));
			object info;
			Assert.Equal(0xA008F001u, Code(() => n.GetObjectInfo(Obj(0x1017, 0), ObjectInfoKind.ALL, out info)));
			Assert.Equal(0xA008F00Bu, Code(() => n.GetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, out info)));

			// coupler: device infos are views of 0x1006/0x1016/0x1017; PDO rules
			c.SetDeviceInfo(DeviceInfoKind.eDeviceInfoSyncCAN, new DeviceInfoSyncCAN { dwSyncPeriod = 5 });
			Assert.Equal("0x00001388", Value(c, 0x1006, 0));
			uint[] cons = Enumerable.Repeat(uint.MaxValue, 256).ToArray();
			cons[126] = 300;
			c.SetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, new DeviceInfoHeartbeat254 { dwProducerTime = 100, adwConsumerTime = cons });
			Assert.Equal("0x007F012C", Value(c, 0x1016, 1));
			c.GetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, out info);
			Assert.Equal(1, ((DeviceInfoHeartbeat254)info).wCapConsumerTime);
			Assert.Equal(300u, ((DeviceInfoHeartbeat254)info).adwConsumerTime[126]);
			cons[1] = 300;
			Assert.Equal(0xA008000Bu, Code(() => c.SetDeviceInfo(DeviceInfoKind.eDeviceInfoHeartbeat, new DeviceInfoHeartbeat254 { dwProducerTime = 50, adwConsumerTime = cons })));
			Assert.Equal("0x0064", Value(c, 0x1017, 0));   // a rejected info changes nothing
			Assert.Equal(0xA0080131u, Code(() => c.SetPdoMapping(Pdo(c, true, 0), new[] { Obj(0x6000, 1) })));
			Assert.Equal(0xA008000Bu, Code(() => c.SetPdoMapping(Pdo(c, true, 0), Enumerable.Repeat(Obj(0x6200, 1), 3).ToArray())));
			Assert.Equal(0xA0080002u, Code(() => c.SetPdo(new PdoCommPar { bIsEnabled = true, wPDOno = 0, wPDOTransmissionType = 245 })));
			c.SetPdo(new PdoCommPar { bIsEnabled = false, wPDOno = 0, wPDOTransmissionType = 1, wEventTimer = 20 });
			PdoInfo t = Pdo(c, false, 0);
			Assert.False(t.bIsEnabled);
			Assert.Equal(1, t.wPDOTransmissionType);
			Assert.Equal("0x80000184", Value(c, 0x1800, 1));
		}

		/// <summary>Master + two couplers: map objects, calculate (layout, COB-IDs, 0x1F81), generate, upload
		/// into a new project, compare; the project folder saves, opens, clones and deletes.</summary>
		[Fact]
		public void NetworkCalculateGenerateUploadRoundTrip()
		{
			string dir = TempDir();
			ProjectServer server = new ProjectServer();
			Project p;
			server.CreateProject(dir, "a.fbr", new ProjectInfoResources(), new ProjectInfoCommPar { wBaudrate = 250, dwHeartbeatInterval = 100, dwSyncPeriod = 10 }, out p);
			p.SetCatalogBasefolder(CatalogKind.DevCatCore, Core);
			Node m, a, b;
			p.AddNode(Master, 127, AddNodeRule.BNF_AS_ARGUMENT, out m);
			p.AddNode(Coupler, 2, AddNodeRule.BNF_AS_ARGUMENT, out a);
			p.AddNode(Coupler, 3, AddNodeRule.BNF_AS_ARGUMENT, out b);
			Assert.Equal("0x00002710", Value(m, 0x1006, 0));
			a.SetPdoMapping(Pdo(a, true, 0), new[] { Obj(0x6200, 2) });
			b.SetPdoMapping(Pdo(b, false, 0), new[] { Obj(0x6000, 2) });
			b.SetPdoMapping(Pdo(b, false, 1), new[] { Obj(0x6000, 1) });
			b.SetPdo(new PdoCommPar { bIsEnabled = true, wPDOno = 1, wPDOTransmissionType = 255, wEventTimer = 50 });
			b.SetObjectValue(Obj(0x1800, 1), "0x182");   // clashes with node 2's TPDO 0
			a.SetDeviceInfo(DeviceInfoKind.eDeviceInfoGeneral, new DeviceInfoGeneral { bstrDeviceCatalogKey = Coupler, IsMandatoryNotOptional = true });
			b.SetDeviceInfo(DeviceInfoKind.eDeviceInfoNodeGuarding, new DeviceInfoNodeGuarding { dwGuardTime = 200, dwLifeTimeFactor = 3 });
			ErrorList errors;
			p.Calculate(CalculateRule.eCalculateRuleDefault, out errors);
			Assert.Empty(Codes(errors));
			Assert.Equal("0x00000181", Value(b, 0x1800, 1));
			Assert.Equal("0x0000000D", Value(m, 0x1F81, 2));
			Assert.Equal("0x00C80305", Value(m, 0x1F81, 3));
			// inputs: node 2 TPDO0 (6000.1, 6000.2), node 3 TPDO0 (6000.2), TPDO1 (6000.1); outputs: node 2 RPDO0, node 3 RPDO0
			Func<Node, int, int, uint> at = (n, main, sub) => { object l; n.GetObjectLayout(Obj(main, sub), out l); return ((ObjectLayout)l).dwByteOffsetInPI; };
			Assert.Equal(new uint[] { 0, 1, 2, 3, 0, 1, 2 }, new[] { at(a, 0x6000, 1), at(a, 0x6000, 2), at(b, 0x6000, 2), at(b, 0x6000, 1),
				at(a, 0x6200, 2), at(b, 0x6200, 1), at(b, 0x6200, 2) });

			string dcf = Path.Combine(dir, "net.cdc");
			p.Generate(dcf, GenerateRule.eGenerateRuleDefault, out errors);
			Project q;
			server.CreateProject(dir, "b.fbr", new ProjectInfoResources(), new ProjectInfoCommPar(), out q);
			q.SetCatalogBasefolder(CatalogKind.DevCatCore, Core);
			q.Upload(new[] { Key(Master, 127), Key(Coupler, 2), Key(Coupler, 3), Key("Gone", 5) }, dcf, UploadRule.eUploadRuleDefault, out errors);
			Assert.Equal(new[] { 0x2008F34A }, Codes(errors));   // missing catalog key: info, node kept
			Node gone;
			q.GetNode(5, out gone);
			object info;
			Assert.Equal(0xA008F7D0u, Code(() => gone.GetDeviceInfo(DeviceInfoKind.eDeviceInfoEDS, out info)));
			q.DeleteNode(5);
			Same(p, q);

			p.Save(false);
			Project r;
			server.OpenProject(dir, "a.fbr", out r);
			Same(p, r);
			server.CloneProject(dir, "a.fbr", dir, "c.fbr", out r);
			Same(p, r);
			server.DeleteProject(dir, "c.fbr");
			Assert.False(Directory.Exists(Path.Combine(dir, "c.fbr")));
		}

		static CatalogKeyToNodeId Key(string key, uint id)
		{
			return new CatalogKeyToNodeId { bstrDeviceCatalogKey = key, dwNodeID = id };
		}

		static void Same(Project p, Project q)
		{
			object x, y;
			p.GetProjectInfo(ProjectInfoKind.eProjectInfoCommPar, out x);
			q.GetProjectInfo(ProjectInfoKind.eProjectInfoCommPar, out y);
			Assert.Equal(x, y);
			foreach (uint id in new uint[] { 127, 2, 3 })
			{
				Node a, b;
				p.GetNode(id, out a);
				q.GetNode(id, out b);
				a.GetObjectList(ObjectKind._Entry, AttributeKind.eAttributeKindModified, out x);
				b.GetObjectList(ObjectKind._Entry, AttributeKind.eAttributeKindModified, out y);
				Assert.Equal((ObjectIndex[])x, (ObjectIndex[])y);
				Assert.Equal(((ObjectIndex[])x).Select(o => Value(a, o.dwMainIndex, o.dwSubIndex)), ((ObjectIndex[])y).Select(o => Value(b, o.dwMainIndex, o.dwSubIndex)));
				a.GetDeviceInfo(DeviceInfoKind.eDeviceInfoGeneral, out x);
				b.GetDeviceInfo(DeviceInfoKind.eDeviceInfoGeneral, out y);
				Assert.Equal(x, y);
				a.GetObjectList(ObjectKind._Entry, AttributeKind._Mappable, out x);
				foreach (ObjectIndex o in (ObjectIndex[])x)
				{
					object la = null, lb = null;
					try { a.GetObjectLayout(o, out la); } catch (COMException) { }
					try { b.GetObjectLayout(o, out lb); } catch (COMException) { }
					Assert.Equal(la, lb);
				}
			}
		}

		[Fact]
		public void CalculateReportsDuplicatesAndProcessImageLimits()
		{
			string dir = TempDir();
			Project p;
			new ProjectServer().CreateProject(dir, "d.fbr", new ProjectInfoResources { dwInputBytes = 2 }, new ProjectInfoCommPar(), out p);
			p.SetCatalogBasefolder(CatalogKind.DevCatCore, Core);
			Node m, a;
			p.AddNode(Master, 127, AddNodeRule.BNF_AS_ARGUMENT, out m);
			p.AddNode(Coupler, 2, AddNodeRule.BNF_AS_ARGUMENT, out a);
			a.SetPdoMapping(Pdo(a, false, 1), new[] { Obj(0x6000, 1) });
			a.SetPdo(new PdoCommPar { bIsEnabled = true, wPDOno = 1, wPDOTransmissionType = 255 });
			a.SetPdoMapping(Pdo(a, true, 1), new[] { Obj(0x6200, 1) });
			a.SetPdo(new PdoCommPar { bIsInNotOut = true, bIsEnabled = true, wPDOno = 1, wPDOTransmissionType = 255 });
			ErrorList errors;
			p.Calculate(CalculateRule.eCalculateRuleDefault, out errors);
			Assert.Equal(new[] { 0x2008117A, unchecked((int)0xA0081179), unchecked((int)0xA0081323) }.OrderBy(c => c), Codes(errors).OrderBy(c => c));
			Assert.Equal(0xE0084385u, Code(() => p.Generate(Path.Combine(dir, "no", "such", "x.cdc"), GenerateRule.eGenerateRuleDefault, out errors)));
		}
	}
}
