// Stands in for Project and ProjectServer of the outside library Ixxat.BrickInterop: a CANopen network of nodes
// (the master is node 127) with its parameters, the network calculation (duplicate mapped objects, limits,
// COB-IDs, the master's PDOs and the process-image layout), the master's configuration file (Generate) and its
// exact inverse (Upload). Projects live in a folder <path>/<name> holding project.fbp, written in the same
// format as the configuration file:
//   [Network]  Baudrate (kbit/s), HeartbeatInterval, SyncPeriod (ms), MinCycletime, Nodes (ids)
//   [Node<id>] CatalogKey, Mandatory (0/1), and <index>sub<sub>=<value> for every value that differs from its
//              default (hex "0x.." for numbers)
//   [MasterPDO] RPDO<n>/TPDO<n> = COB-ID, slave id, slave PDO number, byte offset in the PI, bytes
//              (the master receives the slaves' TPDOs into the input image, sends their RPDOs from the output)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Ixxat.BrickInterop.CanOpen
{
	public class Project
	{
		private const string ProjectFile = "project.fbp";
		private static readonly int[] s_Bauds = { 10, 20, 50, 100, 125, 250, 500, 800, 1000 };

		internal string m_Folder;
		private readonly SortedDictionary<uint, Node> m_Nodes = new SortedDictionary<uint, Node>();
		private ProjectInfoCommPar m_Comm;
		private ProjectInfoResources m_Res;
		private string m_CoreFolder, m_UserFolder;
		private readonly List<ObjectLink> m_Links = new List<ObjectLink>();
		private readonly Dictionary<int, Datatype> m_Nwvs = new Dictionary<int, Datatype>();
		private List<string> m_MasterPdos;

		public event EventHandler<ProgressEventArgs> CalculateProgress, ClearLinksProgress, GenerateProgress, UploadProgress;

		internal Project(string folder)
		{
			m_Folder = folder;
			m_Comm.wBaudrate = 500;
		}

		public void Dispose() { }

		#region Nodes

		public void AddNode(string catalogKey, uint nodeId, AddNodeRule rule, out Node node)
		{
			Free(nodeId);
			Device d = FindDevice(catalogKey);
			if (d == null)
				throw Hr.Ex(Hr.NoDevice, "Device not in the catalog: " + catalogKey);
			node = m_Nodes[nodeId] = new Node(this, nodeId, catalogKey, d);
			if (nodeId == Constants.MASTER_NODE_ID)
			{
				// the master takes the project's heartbeat and SYNC settings
				SetHeartbeat(m_Comm.dwHeartbeatInterval);
				SetSync(m_Comm.dwSyncPeriod, m_Comm.dwMinCycletime);
			}
		}

		public void GetNode(uint nodeId, out Node node)
		{
			node = Get(nodeId);
		}

		/// <summary>Copies a node (values, mandatory flag) to a free node id of this project.</summary>
		public void CloneNode(uint nodeId, uint newId, out Node clone)
		{
			Node n = Get(nodeId);
			Free(newId);
			clone = m_Nodes[newId] = n.Clone(newId);
		}

		public void DeleteNode(uint nodeId)
		{
			Get(nodeId);
			m_Nodes.Remove(nodeId);
			m_Links.RemoveAll(l => l.dwProdNodeID == nodeId || l.dwConsNodeID == nodeId);
		}

		/// <summary>Moves a node to a free id; the master's per-node entries (0x1F81..0x1F8A) and heartbeat
		/// consumer entries naming the old id follow.</summary>
		public void ChangeNodeID(uint nodeId, uint newId)
		{
			Node n = Get(nodeId);
			Free(newId);
			m_Nodes.Remove(nodeId);
			n.ChangeId(newId);
			m_Nodes[newId] = n;
			Node master;
			if (m_Nodes.TryGetValue(Constants.MASTER_NODE_ID, out master) && master != n)
				for (int main = 0x1F81; main <= 0x1F8A; main++)
					master.MoveSub(main, nodeId, newId);
			foreach (Node c in m_Nodes.Values)
				foreach (ObjectDef e in c.Entries(0x1016))
				{
					ulong v = c.Value(e);
					if ((v >> 16 & 0xFF) == nodeId)
						c.Store(e, (ulong)newId << 16 | (v & 0xFFFF));
				}
		}

		public void Clear()
		{
			m_Nodes.Clear();
			m_Links.Clear();
			m_Nwvs.Clear();
			m_MasterPdos = null;
		}

		private Node Get(uint nodeId)
		{
			Node n;
			if (!m_Nodes.TryGetValue(nodeId, out n))
				throw Hr.Ex(Hr.BadNodeId, "No node " + nodeId);
			return n;
		}

		private void Free(uint nodeId)
		{
			if (nodeId < 1 || nodeId > 127)
				throw Hr.Ex(Hr.BadNodeId, "Node ids are 1..127: " + nodeId);
			if (m_Nodes.ContainsKey(nodeId))
				throw Hr.Ex(Hr.DupNodeId, "Node id in use: " + nodeId);
		}

		private Device FindDevice(string key)
		{
			return CatalogServer.LoadFrom(m_UserFolder ?? CatalogServer.UserFolder, key)
				?? CatalogServer.LoadFrom(m_CoreFolder ?? CatalogServer.CoreFolder, key);
		}

		#endregion

		#region Project infos and catalog folders

		public void GetProjectInfo(ProjectInfoKind kind, out object info)
		{
			switch (kind)
			{
				case ProjectInfoKind.eProjectInfoBaudrate: info = new ProjectInfoBaudrate { wBaudrate = m_Comm.wBaudrate }; break;
				case ProjectInfoKind.eProjectInfoHeartbeat: info = new ProjectInfoHeartbeat { dwHeartbeatInterval = m_Comm.dwHeartbeatInterval }; break;
				case ProjectInfoKind.eProjectInfoSync: info = new ProjectInfoSync { dwSyncPeriod = m_Comm.dwSyncPeriod, dwMinCycletime = m_Comm.dwMinCycletime }; break;
				case ProjectInfoKind.eProjectInfoResources: info = m_Res; break;
				default: info = m_Comm; break;
			}
		}

		/// <summary>Baud rate (kbit/s) must be one the master supports; the heartbeat interval becomes the
		/// master's producer time (0x1017), the SYNC period (ms) its 0x1006 (µs) with SYNC production
		/// (0x1005 bit 30) on while the period is not 0.</summary>
		public void SetProjectInfo(ProjectInfoKind kind, object info)
		{
			switch (kind)
			{
				case ProjectInfoKind.eProjectInfoBaudrate: SetBaud(((ProjectInfoBaudrate)info).wBaudrate); break;
				case ProjectInfoKind.eProjectInfoHeartbeat: SetHeartbeat(((ProjectInfoHeartbeat)info).dwHeartbeatInterval); break;
				case ProjectInfoKind.eProjectInfoSync:
					ProjectInfoSync s = (ProjectInfoSync)info;
					SetSync(s.dwSyncPeriod, s.dwMinCycletime);
					break;
				case ProjectInfoKind.eProjectInfoResources: m_Res = (ProjectInfoResources)info; break;
				default:
					ProjectInfoCommPar c = (ProjectInfoCommPar)info;
					SetBaud(c.wBaudrate);
					SetHeartbeat(c.dwHeartbeatInterval);
					SetSync(c.dwSyncPeriod, c.dwMinCycletime);
					break;
			}
		}

		private void SetBaud(ushort kbit)
		{
			Node master;
			int i = Array.IndexOf(s_Bauds, (int)kbit);
			if (i < 0)
				throw Hr.Ex(Hr.BadBaudrate, "Not a CANopen baud rate: " + kbit);
			if (m_Nodes.TryGetValue(Constants.MASTER_NODE_ID, out master) && master.m_Device != null)
			{
				DeviceInfoEDS e = master.m_Device.Info;
				bool[] ok = { e.bBaudrate_10, e.bBaudrate_20, e.bBaudrate_50, e.bBaudrate_100, e.bBaudrate_125, e.bBaudrate_250, e.bBaudrate_500, e.bBaudrate_800, e.bBaudrate_1000 };
				if (!ok[i])
					throw Hr.Ex(Hr.BadBaudrate, "The master does not support " + kbit + " kbit/s.");
			}
			m_Comm.wBaudrate = kbit;
		}

		private void SetHeartbeat(uint ms)
		{
			Node master = MasterWith(0x1017);
			if (master != null)
				master.SetObjectValui(Node.Index(0x1017, 0), ms);
			m_Comm.dwHeartbeatInterval = ms;
		}

		private void SetSync(uint ms, uint minCycle)
		{
			Node master = MasterWith(0x1006);
			if (master != null)
			{
				master.SetObjectValui(Node.Index(0x1006, 0), ms * 1000);
				ObjectDef cob = master.m_Device.Get(0x1005, 0);
				if (cob != null)
					master.Store(cob, ms != 0 ? master.Value(cob) | 0x40000000 : master.Value(cob) & ~0x40000000UL);
			}
			m_Comm.dwSyncPeriod = ms;
			m_Comm.dwMinCycletime = minCycle;
		}

		private Node MasterWith(int main)
		{
			Node m;
			return m_Nodes.TryGetValue(Constants.MASTER_NODE_ID, out m) && m.m_Device != null && m.m_Device.Get(main, 0) != null ? m : null;
		}

		public void GetCatalogBasefolder(CatalogKind kind, out string folder)
		{
			folder = (kind & CatalogKind.DevCatCore) != 0 ? m_CoreFolder ?? CatalogServer.CoreFolder : m_UserFolder ?? CatalogServer.UserFolder;
		}

		public void SetCatalogBasefolder(CatalogKind kind, string folder)
		{
			if (!Directory.Exists(folder))
				throw Hr.Ex(Hr.CatalogIo, "Catalog folder not found: " + folder);
			if ((kind & CatalogKind.DevCatCore) != 0) m_CoreFolder = folder;
			if ((kind & CatalogKind.DevCatUser) != 0) m_UserFolder = folder;
		}

		#endregion

		#region Network variables and links (kept for the caller; the calculation does not use them)

		/// <summary>A network variable is an entry of 0xA000 (inputs) or 0xA400 (outputs), sub-index 1..254.</summary>
		public void CreateNWV(bool isInNotOut, Datatype type, out object nwv)
		{
			int main = isInNotOut ? 0xA000 : 0xA400;
			for (int sub = 1; sub < 255; sub++)
				if (!m_Nwvs.ContainsKey(main << 8 | sub))
				{
					m_Nwvs[main << 8 | sub] = type;
					nwv = Node.Index(main, sub);
					return;
				}
			throw Hr.Ex(Hr.NoMoreIo, "No more network variables.");
		}

		public void DeleteNWV(ObjectIndex nwv)
		{
			if (!m_Nwvs.Remove(nwv.dwMainIndex << 8 | nwv.dwSubIndex))
				throw Hr.Ex(Hr.Invalid, "No such network variable.");
		}

		public void LinkObject(uint prodNode, ObjectIndex prodObj, uint consNode, ObjectIndex consObj)
		{
			Get(prodNode).Def(prodObj.dwMainIndex, prodObj.dwSubIndex);
			Get(consNode).Def(consObj.dwMainIndex, consObj.dwSubIndex);
			m_Links.Add(new ObjectLink { dwProdNodeID = prodNode, ProdObject = prodObj, dwConsNodeID = consNode, ConsObject = consObj });
		}

		public void UnLinkObject(uint prodNode, ObjectIndex prodObj, uint consNode, ObjectIndex consObj)
		{
			if (m_Links.RemoveAll(l => l.dwProdNodeID == prodNode && l.dwConsNodeID == consNode && l.ProdObject.Equals(prodObj) && l.ConsObject.Equals(consObj)) == 0)
				throw Hr.Ex(Hr.Invalid, "No such link.");
		}

		public void GetObjectLinkList(out object links)
		{
			links = m_Links.ToArray();
		}

		public void ClearLinks()
		{
			Node.Raise(ClearLinksProgress, 0);
			m_Links.Clear();
			Node.Raise(ClearLinksProgress, 100);
		}

		#endregion

		#region Calculate, Generate, Upload

		/// <summary>Checks and completes the network: duplicate mapped objects, COB-IDs (kept when unique and
		/// in 0x181..0x57F, else the next free one), the master's PDO count and process-image size, the
		/// master's slave assignment 0x1F81 (bit 0 slave, bit 2 boot, bit 3 mandatory; with node guarding the
		/// life time factor in bits 8..15 and the guard time in 16..31), and the process-image layout.</summary>
		public void Calculate(CalculateRule rules, out ErrorList errors)
		{
			ErrorList list = new ErrorList();
			Node.Raise(CalculateProgress, 0);
			HashSet<uint> used = new HashSet<uint>();
			List<KeyValuePair<Node, PdoInfo>> retry = new List<KeyValuePair<Node, PdoInfo>>();
			foreach (Node n in Slaves())
			{
				Dictionary<int, bool> seen = new Dictionary<int, bool>();
				foreach (PdoInfo p in Pdos(n))
				{
					foreach (ObjectIndex o in n.Mapping(p.bIsInNotOut, p.wPDOno))
					{
						bool rx;
						int key = o.dwMainIndex << 8 | o.dwSubIndex;
						if (seen.TryGetValue(key, out rx))
							list.Add(rx != p.bIsInNotOut ? Hr.DupTpdoRpdo : rx ? Hr.DupRpdo : Hr.DupTpdo, ErrorContext.ForObject(n.m_Id, o.dwMainIndex, o.dwSubIndex));
						seen[key] = p.bIsInNotOut;
					}
					uint cob = (uint)n.Value(n.Def(Node.CommIndex(p.bIsInNotOut, p.wPDOno), 1)) & 0x7FF;
					if (cob >= 0x181 && cob <= 0x57F && used.Add(cob)) continue;
					retry.Add(new KeyValuePair<Node, PdoInfo>(n, p));
				}
			}
			uint next = 0x181;
			foreach (KeyValuePair<Node, PdoInfo> r in retry)
			{
				ObjectDef d = r.Key.Def(Node.CommIndex(r.Value.bIsInNotOut, r.Value.wPDOno), 1);
				while (next <= 0x57F && used.Contains(next)) next++;
				if (next > 0x57F || !d.Writable)
				{
					ErrorContext c = new ErrorContext { dwNodeID = r.Key.m_Id, eKind = ErrorContextKind.ePDOCOBID };
					c.PDOCOBID.bIsInNotOut = r.Value.bIsInNotOut;
					c.PDOCOBID.dwPDOno = r.Value.wPDOno;
					c.PDOCOBID.dwCOBID = (uint)r.Key.Value(d);
					list.Add(Hr.NoMoreCobId, c);
					continue;
				}
				used.Add(next);
				r.Key.Store(d, r.Key.Value(d) & 0xE0000000 | next);
			}
			Node.Raise(CalculateProgress, 50);
			Layout(list);
			Node master = MasterWith(0x1F81);
			if (master != null)
				for (uint id = 1; id < 127; id++)
				{
					ObjectDef e = master.m_Device.Get(0x1F81, (int)id);
					Node n;
					if (e == null) continue;
					ulong v = 0;
					if (m_Nodes.TryGetValue(id, out n))
					{
						v = 0x05 | (n.m_Mandatory ? 0x08UL : 0);
						ObjectDef guard = n.m_Device == null ? null : n.m_Device.Get(0x100C, 0), life = n.m_Device == null ? null : n.m_Device.Get(0x100D, 0);
						if (guard != null && life != null && n.Value(guard) != 0)
							v |= (n.Value(life) & 0xFF) << 8 | (n.Value(guard) & 0xFFFF) << 16;
					}
					master.Store(e, v);
				}
			Node.Raise(CalculateProgress, 100);
			errors = list;
		}

		/// <summary>Writes the master's configuration file (format at the top of this file).</summary>
		public void Generate(string targetPath, GenerateRule rules, out ErrorList errors)
		{
			string dir = string.IsNullOrEmpty(targetPath) ? null : Path.GetDirectoryName(Path.GetFullPath(targetPath));
			if (dir == null || !Directory.Exists(dir))
				throw Hr.Ex(Hr.GeneratePath, "Cannot write the configuration file: " + targetPath);
			ErrorList list = new ErrorList();
			Node.Raise(GenerateProgress, 0);
			if (m_MasterPdos == null)
				Layout(list);
			File.WriteAllText(targetPath, Text(false), new UTF8Encoding(false));
			Node.Raise(GenerateProgress, 100);
			errors = list;
		}

		/// <summary>Rebuilds the project from a file Generate wrote: the nodes of <paramref name="nodes"/> (a node
		/// whose catalog key is missing is still created, without objects), their values and flags, the network
		/// parameters, and the process-image layout.</summary>
		public void Upload(CatalogKeyToNodeId[] nodes, string uploadPath, UploadRule rules, out ErrorList errors)
		{
			Dictionary<string, Dictionary<string, string>> sec;
			try { sec = Eds.Ini(uploadPath, null); }
			catch (IOException e) { throw Hr.Ex(Hr.NoProject, e.Message); }
			ErrorList list = new ErrorList();
			Node.Raise(UploadProgress, 0);
			Clear();
			Dictionary<string, string> net = Eds.Section(sec, "Network");
			m_Comm.wBaudrate = (ushort)Eds.Num(net, "Baudrate");
			m_Comm.dwHeartbeatInterval = (uint)Eds.Num(net, "HeartbeatInterval");
			m_Comm.dwSyncPeriod = (uint)Eds.Num(net, "SyncPeriod");
			m_Comm.dwMinCycletime = (uint)Eds.Num(net, "MinCycletime");
			m_Res.dwInputBytes = (uint)Eds.Num(net, "InputBytes");
			m_Res.dwOutputBytes = (uint)Eds.Num(net, "OutputBytes");
			for (int i = 0; i < nodes.Length; i++)
			{
				uint id = nodes[i].dwNodeID;
				string key = nodes[i].bstrDeviceCatalogKey;
				if (id < 1 || id > 127 || m_Nodes.ContainsKey(id))
				{
					list.Add(id < 1 || id > 127 ? Hr.BadNodeId : Hr.DupNodeId, new ErrorContext { dwNodeID = id });
					continue;
				}
				Device d = FindDevice(key);
				Node n = m_Nodes[id] = new Node(this, id, key, d);
				if (d == null)
				{
					ErrorContext c = new ErrorContext { dwNodeID = id, eKind = ErrorContextKind.eDeviceKey };
					c.DeviceKey.bsKey = key;
					list.Add(Hr.MissingDevice, c);
					continue;
				}
				Dictionary<string, string> s = Eds.Section(sec, "Node" + id);
				n.m_Mandatory = Eds.Num(s, "Mandatory") != 0;
				foreach (KeyValuePair<string, string> v in s)
				{
					int at = v.Key.IndexOf("sub", StringComparison.OrdinalIgnoreCase);
					int main, sub;
					if (at == 4 && int.TryParse(v.Key.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out main)
						&& int.TryParse(v.Key.Substring(7), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out sub))
						n.Apply(main, sub, v.Value, list);
				}
				Node.Raise(UploadProgress, 90 * (i + 1) / nodes.Length);
			}
			Layout(list);
			Node.Raise(UploadProgress, 100);
			errors = list;
		}

		/// <summary>Writes project.fbp into the project folder (the flag is not used: every save is whole).</summary>
		public void Save(bool consolidate)
		{
			Directory.CreateDirectory(m_Folder);
			File.WriteAllText(Path.Combine(m_Folder, ProjectFile), Text(true), new UTF8Encoding(false));
		}

		internal static Project Open(string folder)
		{
			string file = Path.Combine(folder, ProjectFile);
			if (!File.Exists(file))
				throw Hr.Ex(Hr.NoProject, "No project in " + folder);
			Project p = new Project(folder);
			Dictionary<string, Dictionary<string, string>> sec = Eds.Ini(file, null);
			Dictionary<string, string> net = Eds.Section(sec, "Network");
			string core = Eds.Str(net, "CoreCatalog"), user = Eds.Str(net, "UserCatalog");
			if (core.Length > 0 && Directory.Exists(core)) p.m_CoreFolder = core;
			if (user.Length > 0 && Directory.Exists(user)) p.m_UserFolder = user;
			List<CatalogKeyToNodeId> keys = new List<CatalogKeyToNodeId>();
			foreach (string id in Eds.Str(net, "Nodes").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				keys.Add(new CatalogKeyToNodeId { dwNodeID = uint.Parse(id), bstrDeviceCatalogKey = Eds.Str(Eds.Section(sec, "Node" + id), "CatalogKey") });
			ErrorList unused;
			p.Upload(keys.ToArray(), file, UploadRule.eUploadRuleDefault, out unused);
			return p;
		}

		private IEnumerable<Node> Slaves()
		{
			foreach (Node n in m_Nodes.Values)
				if (n.m_Id != Constants.MASTER_NODE_ID && n.m_Device != null)
					yield return n;
		}

		private static List<PdoInfo> Pdos(Node n)
		{
			object list;
			n.GetPdoList(out list);
			List<PdoInfo> r = new List<PdoInfo>();
			foreach (PdoInfo p in (PdoInfo[])list)
				if (p.bIsEnabled) r.Add(p);
			r.Sort((a, b) => Node.CommIndex(a.bIsInNotOut, a.wPDOno) - Node.CommIndex(b.bIsInNotOut, b.wPDOno));
			return r;
		}

		/// <summary>Process-image layout: slaves by id, their enabled PDOs by index, objects in mapping order,
		/// each object on whole bytes; slave TPDOs fill the input image, RPDOs the output image.</summary>
		private void Layout(ErrorList list)
		{
			uint inBytes = 0, outBytes = 0;
			int rxCount = 0, txCount = 0;
			m_MasterPdos = new List<string>();
			foreach (Node n in m_Nodes.Values)
			{
				n.m_Layout.Clear();
				n.m_PdoLayout.Clear();
			}
			foreach (Node n in Slaves())
				foreach (PdoInfo p in Pdos(n))
				{
					bool output = p.bIsInNotOut;
					if (n.Mapping(output, p.wPDOno).Count == 0) continue;   // an empty PDO carries nothing
					uint start = output ? outBytes : inBytes, at = start, bits = 0;
					foreach (ObjectIndex o in n.Mapping(output, p.wPDOno))
					{
						ObjectDef d = n.Def(o.dwMainIndex, o.dwSubIndex);
						n.m_Layout[d.Key] = new ObjectLayout { dwByteOffsetInPI = at, dwBitLength = (uint)d.Bits, bIsInNotOut = output };
						at += (uint)(d.Bits + 7) / 8;
						bits += (uint)d.Bits;
					}
					n.m_PdoLayout[Node.CommIndex(output, p.wPDOno)] = new ObjectLayout { dwByteOffsetInPI = start, dwBitLength = bits, bIsInNotOut = output };
					uint cob = (uint)n.Value(n.Def(Node.CommIndex(output, p.wPDOno), 1)) & 0x1FFFFFFF;
					m_MasterPdos.Add(string.Format("{0}PDO{1}=0x{2:X3},{3},{4},{5},{6}", output ? "T" : "R", output ? txCount++ : rxCount++,
						cob, n.m_Id, p.wPDOno, start, at - start));
					if (output) outBytes = at; else inBytes = at;
				}
			Node master;
			Device md = m_Nodes.TryGetValue(Constants.MASTER_NODE_ID, out master) ? master.m_Device : null;
			if (md != null && (rxCount > md.NrOfRxPdo || txCount > md.NrOfTxPdo))
			{
				ErrorContext c = new ErrorContext { dwNodeID = Constants.MASTER_NODE_ID, eKind = ErrorContextKind.ePDOType };
				c.PDOtype.bIsInNotOut = rxCount > md.NrOfRxPdo;
				list.Add(Hr.NoMorePdo, c);
			}
			foreach (bool output in new[] { false, true })
			{
				uint size = output ? outBytes : inBytes, limit = output ? m_Res.dwOutputBytes : m_Res.dwInputBytes;
				if (limit == 0 || size <= limit) continue;
				ErrorContext c = new ErrorContext { dwNodeID = Constants.MASTER_NODE_ID, eKind = ErrorContextKind.ePI };
				c.PItype.bIsInNotOut = output;
				list.Add(Hr.NoMoreIo, c);
			}
		}

		private string Text(bool withCatalogs)
		{
			StringBuilder b = new StringBuilder();
			b.AppendLine("; CANopen master configuration: written by Generate, read back by Upload");
			b.AppendLine("[Network]");
			b.AppendLine("Baudrate=" + m_Comm.wBaudrate);
			b.AppendLine("HeartbeatInterval=" + m_Comm.dwHeartbeatInterval);
			b.AppendLine("SyncPeriod=" + m_Comm.dwSyncPeriod);
			b.AppendLine("MinCycletime=" + m_Comm.dwMinCycletime);
			b.AppendLine("InputBytes=" + m_Res.dwInputBytes);
			b.AppendLine("OutputBytes=" + m_Res.dwOutputBytes);
			b.AppendLine("Nodes=" + string.Join(",", new List<uint>(m_Nodes.Keys).ConvertAll(i => i.ToString()).ToArray()));
			if (withCatalogs)
			{
				b.AppendLine("CoreCatalog=" + (m_CoreFolder ?? ""));
				b.AppendLine("UserCatalog=" + (m_UserFolder ?? ""));
			}
			foreach (Node n in m_Nodes.Values)
			{
				b.AppendLine().AppendLine("[Node" + n.m_Id + "]");
				b.AppendLine("CatalogKey=" + n.m_Key);
				b.AppendLine("Mandatory=" + (n.m_Mandatory ? 1 : 0));
				foreach (int key in new SortedSet<int>(n.m_Values.Keys))
				{
					ObjectDef d = n.Def(key >> 8, key & 0xFF);
					b.AppendLine(d.Index.ToString("X4") + "sub" + d.Sub.ToString("X") + "=" + n.Format(d));
				}
			}
			b.AppendLine().AppendLine("[MasterPDO]");
			foreach (string l in m_MasterPdos ?? new List<string>())
				b.AppendLine(l);
			return b.ToString();
		}

		#endregion
	}

	/// <summary>Creates, opens, clones, closes and deletes project folders (&lt;path&gt;/&lt;name&gt;).</summary>
	public class ProjectServer
	{
		public void CreateProject(string path, string name, ProjectInfoResources resources, ProjectInfoCommPar commPar, out Project project)
		{
			Project p = new Project(Path.Combine(path, name));
			p.SetProjectInfo(ProjectInfoKind.eProjectInfoResources, resources);
			if (commPar.wBaudrate == 0) commPar.wBaudrate = 500;   // unset: the driver's default
			p.SetProjectInfo(ProjectInfoKind.eProjectInfoCommPar, commPar);
			p.Save(false);
			project = p;
		}

		public void OpenProject(string path, string name, out Project project)
		{
			project = Project.Open(Path.Combine(path, name));
		}

		public void CloneProject(string path, string name, string newPath, string newName, out Project clone)
		{
			string from = Path.Combine(path, name), to = Path.Combine(newPath, newName);
			if (!Directory.Exists(from))
				throw Hr.Ex(Hr.NoProject, "No project in " + from);
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
			clone = Project.Open(to);
		}

		/// <summary>Releases the project; unsaved changes are dropped.</summary>
		public void CloseProject(Project project)
		{
			project.Dispose();
		}

		public void DeleteProject(string path, string name)
		{
			string folder = Path.Combine(path, name);
			if (!Directory.Exists(folder))
				throw Hr.Ex(Hr.NoProject, "No project in " + folder);
			Directory.Delete(folder, true);
		}

		public void Dispose() { }
	}
}
