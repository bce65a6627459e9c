// Stands in for the Node class of the outside library Ixxat.BrickInterop: one device (slave or master) of a
// project, holding its object dictionary built from the catalog's description. Values are kept only where they
// differ from the description's default ("$NODEID" defaults follow the node id); numeric values are handed out
// as "0x" hex text. Failures are COMExceptions with the library's HRESULTs (Types.cs, class Hr).
// Device infos are views of objects: heartbeat = 0x1017 + 0x1016 (entry = producer id << 16 | time ms),
// node guarding = 0x100C/0x100D, SYNC = 0x1006 (µs; the info in ms). A PDO n is 0x1400+n/0x1600+n (RPDO,
// bIsInNotOut) or 0x1800+n/0x1A00+n (TPDO); its mapping is static when entry 1 of the mapping object is not
// writable (semi-static when sub-index 0 still is).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ixxat.BrickInterop.CanOpen
{
	public class Node
	{
		internal Project m_Project;
		internal uint m_Id;
		internal string m_Key;
		/// <summary>Null when the catalog key was not found (a node kept from an upload).</summary>
		internal Device m_Device;
		internal bool m_Mandatory;
		/// <summary>Values that differ from the default: ulong for numeric entries, string for the others.</summary>
		internal Dictionary<int, object> m_Values = new Dictionary<int, object>();
		/// <summary>Process-image layout of the mapped objects and PDOs, set by Calculate and Upload.</summary>
		internal Dictionary<int, ObjectLayout> m_Layout = new Dictionary<int, ObjectLayout>();
		internal Dictionary<int, ObjectLayout> m_PdoLayout = new Dictionary<int, ObjectLayout>();

		public event EventHandler<ProgressEventArgs> GetObjectListProgress;

		internal Node(Project project, uint id, string key, Device device)
		{
			m_Project = project;
			m_Id = id;
			m_Key = key;
			m_Device = device;
		}

		internal Node Clone(uint newId)
		{
			Node n = new Node(m_Project, newId, m_Key, m_Device);
			n.m_Mandatory = m_Mandatory;
			n.m_Values = new Dictionary<int, object>(m_Values);
			return n;
		}

		/// <summary>Values that equal their "$NODEID" default under the old id follow the new id.</summary>
		internal void ChangeId(uint newId)
		{
			foreach (KeyValuePair<int, object> v in new List<KeyValuePair<int, object>>(m_Values))
			{
				ObjectDef d = m_Device.Get(v.Key >> 8, v.Key & 0xFF);
				if (d.Default.IndexOf("$NODEID", StringComparison.OrdinalIgnoreCase) >= 0 && v.Value is ulong && (ulong)v.Value == DefaultOf(d))
					m_Values.Remove(v.Key);
			}
			m_Id = newId;
		}

		/// <summary>Moves a per-node entry (sub-index = node id) from one sub-index to another.</summary>
		internal void MoveSub(int main, uint from, uint to)
		{
			object v;
			if (m_Device == null || m_Device.Get(main, (int)to) == null) return;
			if (m_Values.TryGetValue(main << 8 | (int)from, out v)) m_Values[main << 8 | (int)to] = v;
			else m_Values.Remove(main << 8 | (int)to);
			m_Values.Remove(main << 8 | (int)from);
		}

		/// <summary>Nothing to release: the project owns its nodes.</summary>
		public void Dispose() { }

		#region Object values

		public void GetObjectInfo(ObjectIndex obj, ObjectInfoKind kind, out object info)
		{
			ObjectDef d = Def(obj.dwMainIndex, obj.dwSubIndex);
			ObjectInfoEDS i = new ObjectInfoEDS();
			i.dwMainIndex = d.Index;
			i.dwSubIndex = d.Sub;
			i.dwDataType = d.DataType;
			i.dwAccessType = d.Access;
			i.bstrParameterName = d.Name;
			i.bstrDefaultValue = d.Default;
			i.bstrParameterValue = d.ParamValue;
			i.bstrLowLimit = d.Low;
			i.bstrHighLimit = d.High;
			i.bRxMappable = d.RxMappable;
			i.bTxMappable = d.TxMappable;
			info = i;
		}

		/// <summary>Object descriptions come from the catalog and stay read-only.</summary>
		public void SetObjectInfo(ObjectIndex obj, ObjectInfoKind kind, object info)
		{
			Def(obj.dwMainIndex, obj.dwSubIndex);
			throw Hr.Ex(Hr.ReadOnly, "Object descriptions are read-only.");
		}

		public void GetObjectValue(ObjectIndex obj, out string value)
		{
			value = Format(Def(obj.dwMainIndex, obj.dwSubIndex));
		}

		public void SetObjectValue(ObjectIndex obj, string value)
		{
			ObjectDef d = Def(obj.dwMainIndex, obj.dwSubIndex);
			if (!d.Writable)
				throw Hr.Ex(Hr.ReadOnly, string.Format("0x{0:X4}.{1} is read-only.", d.Index, d.Sub));
			Store(d, Parse(d, value));
		}

		public void SetObjectValui(ObjectIndex obj, uint value)
		{
			SetObjectValue(obj, "0x" + value.ToString("X"));
		}

		public void ResetObjectValue(ObjectIndex obj)
		{
			m_Values.Remove(Def(obj.dwMainIndex, obj.dwSubIndex).Key);
		}

		public void GetObjectList(ObjectKind kinds, AttributeKind attrs, out object list)
		{
			Raise(GetObjectListProgress, 0);
			SortedDictionary<int, ObjectIndex> r = new SortedDictionary<int, ObjectIndex>();
			if (m_Device != null)
				foreach (ObjectDef d in m_Device.Objects.Values)
				{
					if ((attrs & AttributeKind._Mappable) != 0 && !d.RxMappable && !d.TxMappable) continue;
					if ((attrs & AttributeKind._Modified) != 0 && !m_Values.ContainsKey(d.Key)) continue;
					if ((kinds & ObjectKind._Entry) != 0)
						r[d.Key] = Index(d.Index, d.Sub);
					if ((kinds & ObjectKind._Object) != 0)
						r[d.Index << 8] = Index(d.Index, 0);
				}
			list = new List<ObjectIndex>(r.Values).ToArray();
			Raise(GetObjectListProgress, 100);
		}

		#endregion

		#region Device infos

		public void GetDeviceInfo(DeviceInfoKind kind, out object info)
		{
			switch (kind)
			{
				case DeviceInfoKind.eDeviceInfoEDS:
					if (m_Device == null)
						throw Hr.Ex(Hr.NoDevice, "Device description not in the catalog: " + m_Key);
					info = m_Device.Info;
					return;
				case DeviceInfoKind.eDeviceInfoGeneral:
					info = new DeviceInfoGeneral { bstrDeviceCatalogKey = m_Key, IsMandatoryNotOptional = m_Mandatory };
					return;
				case DeviceInfoKind.eDeviceInfoHeartbeat:
					DeviceInfoHeartbeat254 hb = new DeviceInfoHeartbeat254();
					hb.bstrDeviceCatalogKey = m_Key;
					hb.dwProducerTime = (uint)Value(Supported(0x1017, 0));
					hb.adwConsumerTime = new uint[256];
					for (int i = 0; i < 256; i++) hb.adwConsumerTime[i] = uint.MaxValue;
					foreach (ObjectDef e in Entries(0x1016))
					{
						hb.wCapConsumerTime++;
						ulong v = Value(e);
						uint producer = (uint)(v >> 16) & 0xFF;
						if (producer > 0 && (v & 0xFFFF) != 0)
							hb.adwConsumerTime[producer - 1] = (uint)(v & 0xFFFF);
					}
					info = hb;
					return;
				case DeviceInfoKind.eDeviceInfoNodeGuarding:
					info = new DeviceInfoNodeGuarding { dwGuardTime = (uint)Value(Supported(0x100C, 0)), dwLifeTimeFactor = (uint)Value(Supported(0x100D, 0)) };
					return;
				case DeviceInfoKind.eDeviceInfoSyncCAN:
					info = new DeviceInfoSyncCAN { dwSyncPeriod = (uint)(Value(Supported(0x1006, 0)) / 1000) };
					return;
			}
			throw Hr.Ex(Hr.NotSupported, "Unknown device info kind.");
		}

		/// <summary>Writes the info back into its objects; a rejected value leaves all of them unchanged.</summary>
		public void SetDeviceInfo(DeviceInfoKind kind, object info)
		{
			Dictionary<int, object> before = new Dictionary<int, object>(m_Values);
			try
			{
				switch (kind)
				{
					case DeviceInfoKind.eDeviceInfoGeneral:
						m_Mandatory = ((DeviceInfoGeneral)info).IsMandatoryNotOptional;
						return;
					case DeviceInfoKind.eDeviceInfoHeartbeat:
						DeviceInfoHeartbeat254 hb = (DeviceInfoHeartbeat254)info;
						Write(Supported(0x1017, 0), hb.dwProducerTime);
						if (hb.adwConsumerTime == null) return;
						List<ObjectDef> slots = Entries(0x1016);
						int n = 0;
						for (int i = 0; i < hb.adwConsumerTime.Length && i < 255; i++)
						{
							uint t = hb.adwConsumerTime[i];
							if (t == 0 || t == uint.MaxValue) continue;
							if (n >= slots.Count)
								throw Hr.Ex(Hr.TooHigh, "More heartbeat consumers than entries of 0x1016.");
							Write(slots[n++], (ulong)(i + 1) << 16 | (t & 0xFFFF));
						}
						for (; n < slots.Count; n++)
							Write(slots[n], 0);
						return;
					case DeviceInfoKind.eDeviceInfoNodeGuarding:
						DeviceInfoNodeGuarding ng = (DeviceInfoNodeGuarding)info;
						Write(Supported(0x100C, 0), ng.dwGuardTime);
						Write(Supported(0x100D, 0), ng.dwLifeTimeFactor);
						return;
					case DeviceInfoKind.eDeviceInfoSyncCAN:
						Write(Supported(0x1006, 0), (ulong)((DeviceInfoSyncCAN)info).dwSyncPeriod * 1000);
						return;
				}
				throw Hr.Ex(Hr.ReadOnly, "This device info cannot be written.");
			}
			catch
			{
				m_Values = before;
				throw;
			}
		}

		#endregion

		#region PDOs

		public void GetPdoList(out object list)
		{
			List<PdoInfo> r = new List<PdoInfo>();
			if (m_Device != null)
				foreach (ushort main in m_Device.Mains.Keys)
					if (main >= 0x1400 && main < 0x1C00 && (main & 0x200) == 0 && m_Device.Mains.ContainsKey((ushort)(main + 0x200)))
						r.Add(Pdo(main < 0x1800, main & 0x1FF));
			list = r.ToArray();
		}

		public void GetPdo(ref object pdo)
		{
			PdoInfo p = (PdoInfo)pdo;
			pdo = Pdo(p.bIsInNotOut, p.wPDOno);
		}

		public void SetPdo(PdoCommPar par)
		{
			PdoInfo cur = Pdo(par.bIsInNotOut, par.wPDOno);
			int comm = CommIndex(par.bIsInNotOut, par.wPDOno);
			Dictionary<int, object> before = new Dictionary<int, object>(m_Values);
			try
			{
				if (par.bIsEnabled != cur.bIsEnabled)
				{
					ObjectDef cob = Def(comm, 1);
					Check(cob);
					ulong v = Value(cob);
					Store(cob, par.bIsEnabled ? v & 0x7FFFFFFF : v | 0x80000000);
				}
				if (par.wPDOTransmissionType != cur.wPDOTransmissionType)
					Write(Checked(comm, 2), par.wPDOTransmissionType);
				if (!par.bIsInNotOut && par.wInhibitTime != cur.wInhibitTime)
					Write(Checked(comm, 3), par.wInhibitTime);
				if (par.wEventTimer != cur.wEventTimer)
					Write(Checked(comm, 5), par.wEventTimer);
			}
			catch
			{
				m_Values = before;
				throw;
			}
		}

		public void ResetPdo(PdoCommPar par)
		{
			ResetMain(CommIndex(par.bIsInNotOut, par.wPDOno));
		}

		public void ResetPdoMapping(PdoCommPar par)
		{
			ResetMain(CommIndex(par.bIsInNotOut, par.wPDOno) + 0x200);
		}

		public void GetPdoMapping(PdoInfo pdo, out object mapping)
		{
			mapping = Mapping(pdo.bIsInNotOut, pdo.wPDOno).ToArray();
		}

		/// <summary>Writes the mapping entries and their count. Refused for a static mapping, an object that
		/// cannot be mapped in this direction, more objects than entries or more than 64 bits.</summary>
		public void SetPdoMapping(PdoInfo pdo, ObjectIndex[] mapping)
		{
			int map = CommIndex(pdo.bIsInNotOut, pdo.wPDOno) + 0x200;
			ObjectDef count = Def(map, 0);
			List<ObjectDef> slots = Entries(map);
			if (slots.Count == 0 || !slots[0].Writable)
				throw Hr.Ex(Hr.ReadOnly, "The PDO has a static mapping.");
			if (mapping.Length > slots.Count)
				throw Hr.Ex(Hr.TooHigh, "More objects than mapping entries.");
			int bits = 0;
			List<ulong> values = new List<ulong>();
			foreach (ObjectIndex o in mapping)
			{
				ObjectDef d = Def(o.dwMainIndex, o.dwSubIndex);
				if (!(pdo.bIsInNotOut ? d.RxMappable : d.TxMappable) || d.Bits == 0)
					throw Hr.Ex(Hr.NotMappable, string.Format("0x{0:X4}.{1} cannot be mapped here.", d.Index, d.Sub));
				bits += d.Bits;
				values.Add((ulong)d.Index << 16 | (ulong)d.Sub << 8 | (uint)d.Bits);
			}
			if (bits > 64)
				throw Hr.Ex(Hr.PdoTooLong, "A PDO holds 64 bits at most.");
			if (!count.Writable && (int)Value(count) != mapping.Length)
				throw Hr.Ex(Hr.ReadOnly, "The number of mapped objects is fixed.");
			for (int i = 0; i < slots.Count; i++)
				if (slots[i].Writable)
					Store(slots[i], i < values.Count ? values[i] : 0);
			if (count.Writable)
				Store(count, (ulong)mapping.Length);
		}

		public void GetObjectLayout(ObjectIndex obj, out object layout)
		{
			ObjectLayout l;
			if (!m_Layout.TryGetValue(obj.dwMainIndex << 8 | obj.dwSubIndex, out l))
				throw Hr.Ex(Hr.Invalid, "Object not in the process image (not mapped, or not calculated yet).");
			layout = l;
		}

		public void GetPdoLayout(PdoInfo pdo, out object layout)
		{
			ObjectLayout l;
			if (!m_PdoLayout.TryGetValue(CommIndex(pdo.bIsInNotOut, pdo.wPDOno), out l))
				throw Hr.Ex(Hr.Invalid, "PDO not in the process image (disabled, or not calculated yet).");
			layout = l;
		}

		/// <summary>Applies the ParameterValue entries of a DCF to this node.</summary>
		public void ImportDCF(string path, out ErrorList errors)
		{
			errors = new ErrorList();
			Device dcf;
			try { dcf = Eds.Read(path, m_Key, errors); }
			catch (System.IO.IOException e) { throw Hr.Ex(Hr.CatalogIo, e.Message); }
			foreach (ObjectDef e in dcf.Objects.Values)
				if (e.ParamValue.Length > 0)
					Apply(e.Index, e.Sub, e.ParamValue, errors);
		}

		#endregion

		#region Helpers for the project

		internal static ObjectIndex Index(int main, int sub)
		{
			ObjectIndex o;
			o.dwMainIndex = (ushort)main;
			o.dwSubIndex = (byte)sub;
			return o;
		}

		internal static int CommIndex(bool rx, int no)
		{
			return (rx ? 0x1400 : 0x1800) + no;
		}

		internal ObjectDef Def(int main, int sub)
		{
			ObjectDef d = m_Device == null ? null : m_Device.Get(main, sub);
			if (d == null)
				throw Hr.Ex(Hr.NoObject, string.Format("Node {0} has no object 0x{1:X4}.{2}.", m_Id, main, sub));
			return d;
		}

		internal PdoInfo Pdo(bool rx, int no)
		{
			int comm = CommIndex(rx, no);
			ObjectDef cob = Def(comm, 1), tt = Opt(comm, 2), inh = rx ? null : Opt(comm, 3), ev = Opt(comm, 5);
			List<ObjectDef> slots = Entries(comm + 0x200);
			PdoInfo p = new PdoInfo();
			p.wPDOno = (ushort)no;
			p.bIsInNotOut = rx;
			p.bIsEnabled = (Value(cob) & 0x80000000) == 0;
			p.bHasStaticActivation = !cob.Writable;
			p.bHasStaticMapping = slots.Count == 0 || !slots[0].Writable;
			p.bExistsTransmissionType = tt != null;
			p.bHasStaticTransmissionType = tt == null || !tt.Writable;
			p.wPDOTransmissionType = tt == null ? (ushort)255 : (ushort)Value(tt);
			p.bExistsInhibitTime = inh != null;
			p.bHasStaticInhibitTime = inh == null || !inh.Writable;
			p.wInhibitTime = inh == null ? (ushort)0 : (ushort)Value(inh);
			p.bExistsEventTimer = ev != null;
			p.bHasStaticEventTimer = ev == null || !ev.Writable;
			p.wEventTimer = ev == null ? (ushort)0 : (ushort)Value(ev);
			return p;
		}

		/// <summary>Mapped objects: entries 1..sub 0 of the mapping object (empty entries skipped).</summary>
		internal List<ObjectIndex> Mapping(bool rx, int no)
		{
			int map = CommIndex(rx, no) + 0x200;
			int count = (int)Value(Def(map, 0));
			List<ObjectIndex> r = new List<ObjectIndex>();
			for (int i = 1; i <= count; i++)
			{
				ObjectDef e = Opt(map, i);
				ulong v = e == null ? 0 : Value(e);
				if (v >> 16 >= 0x1000)   // 0 = empty, below 0x1000 = dummy data types
					r.Add(Index((int)(v >> 16), (int)(v >> 8) & 0xFF));
			}
			return r;
		}

		internal ulong Value(ObjectDef d)
		{
			object v;
			if (m_Values.TryGetValue(d.Key, out v))
				return v is ulong ? (ulong)v : 0;
			return DefaultOf(d);
		}

		internal string Format(ObjectDef d)
		{
			if (!d.Numeric)
			{
				object v;
				return m_Values.TryGetValue(d.Key, out v) ? (string)v : d.Default;
			}
			return "0x" + Value(d).ToString("X" + Math.Max(2, d.Bits / 4));
		}

		/// <summary>Sets a stored value (as text) without the access check; problems go to the list.</summary>
		internal void Apply(int main, int sub, string text, ErrorList errors)
		{
			ObjectDef d = m_Device == null ? null : m_Device.Get(main, sub);
			try
			{
				if (d == null)
					throw Hr.Ex(unchecked((uint)(m_Id == Constants.MASTER_NODE_ID ? ErrorCode.eMgrParamConfigObject : ErrorCode.eDevConfigAllObjects)), "No such object.");
				Store(d, Parse(d, text));
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				errors.Add(unchecked((uint)e.ErrorCode), ErrorContext.ForObject(m_Id, main, sub));
			}
		}

		internal void Store(ObjectDef d, object value)
		{
			if (d.Numeric ? (ulong)value == DefaultOf(d) : (string)value == d.Default)
				m_Values.Remove(d.Key);
			else
				m_Values[d.Key] = value;
		}

		internal List<ObjectDef> Entries(int main)
		{
			List<ObjectDef> r = new List<ObjectDef>();
			if (m_Device != null)
				for (int i = 1; i < 255; i++)
				{
					ObjectDef e = m_Device.Get(main, i);
					if (e != null) r.Add(e);
				}
			return r;
		}

		#endregion

		#region Value rules

		private ulong DefaultOf(ObjectDef d)
		{
			long v;
			return Eds.TryResolve(d.Default, m_Id, out v) ? Mask(d, (ulong)v) : 0;
		}

		private static ulong Mask(ObjectDef d, ulong v)
		{
			return d.Bits >= 64 ? v : v & ((1UL << d.Bits) - 1);
		}

		/// <summary>Text to value: "0x" hex (the bit pattern) or decimal; checks type range, EDS limits
		/// and a few CANopen rules (COB-ID format, transmission type, number of entries).</summary>
		private object Parse(ObjectDef d, string text)
		{
			if (!d.Numeric)
				return text ?? "";
			long v;
			if (!Eds.TryNumber(text, out v))
				throw Hr.Ex(Hr.DataType, "Not a number: " + text);
			bool signed = Eds.Signed(d.DataType), hex = text.Trim().StartsWith("0x", StringComparison.OrdinalIgnoreCase);
			int bits = d.Bits;
			ulong raw = unchecked((ulong)v);
			if (hex || !signed)
			{
				if (!hex && v < 0)
					throw Hr.Ex(Hr.TooLow, "Below the data type's range.");
				if (bits < 64 && raw >> bits != 0)
					throw Hr.Ex(Hr.TooHigh, "Beyond the data type's range.");
				if (signed && bits < 64 && (raw >> (bits - 1) & 1) != 0)
					v = unchecked((long)(raw | ~0UL << bits));   // sign-extend the pattern
			}
			else if (bits < 64 && (v >= 1L << (bits - 1) || v < -(1L << (bits - 1))))
				throw Hr.Ex(v < 0 ? Hr.TooLow : Hr.TooHigh, "Beyond the data type's range.");
			long lim;
			if (d.High.Length > 0 && d.High != "\0" && Eds.TryResolve(d.High, m_Id, out lim) && (signed ? v > lim : unchecked((ulong)v) > unchecked((ulong)lim)))
				throw Hr.Ex(Hr.TooHigh, "Above the high limit " + d.High);
			if (d.Low.Length > 0 && d.Low != "\0" && Eds.TryResolve(d.Low, m_Id, out lim) && (signed ? v < lim : unchecked((ulong)v) < unchecked((ulong)lim)))
				throw Hr.Ex(Hr.TooLow, "Below the low limit " + d.Low);
			ulong u = Mask(d, unchecked((ulong)v));
			bool pdoComm = d.Index >= 0x1400 && d.Index < 0x1A00 && (d.Index & 0x200) == 0;
			if (pdoComm && d.Sub == 1 && (u & 0x20000000) == 0 && (u & 0x1FFFF800) != 0)
				throw Hr.Ex(Hr.CobIdFormat, "An 11-bit COB-ID uses bits 0..10 only.");
			if (pdoComm && d.Sub == 2 && u > 240 && u < 252)
				throw Hr.Ex(Hr.Invalid, "Reserved transmission type.");
			int type;
			if (d.Sub == 0 && m_Device.Mains.TryGetValue(d.Index, out type) && type != 7 && (int)u > Entries(d.Index).Count)
				throw Hr.Ex(Hr.TooHigh, "More than the object's entries.");
			return u;
		}

		private void Write(ObjectDef d, ulong value)
		{
			Check(d);
			Store(d, Parse(d, "0x" + value.ToString("X")));
		}

		private static void Check(ObjectDef d)
		{
			if (!d.Writable)
				throw Hr.Ex(Hr.ReadOnly, string.Format("0x{0:X4}.{1} is read-only.", d.Index, d.Sub));
		}

		private ObjectDef Checked(int main, int sub)
		{
			ObjectDef d = Def(main, sub);
			Check(d);
			return d;
		}

		private ObjectDef Opt(int main, int sub)
		{
			return m_Device == null ? null : m_Device.Get(main, sub);
		}

		/// <summary>The entry, or NotSupported when the device lacks the service it stands for.</summary>
		private ObjectDef Supported(int main, int sub)
		{
			ObjectDef d = Opt(main, sub);
			if (d == null)
				throw Hr.Ex(Hr.NotSupported, string.Format("Node {0} does not support this service (no 0x{1:X4}).", m_Id, main));
			return d;
		}

		private void ResetMain(int main)
		{
			Def(main, 0);
			for (int i = 0; i < 255; i++)
				m_Values.Remove(main << 8 | i);
		}

		internal static void Raise(EventHandler<ProgressEventArgs> h, int progress)
		{
			if (h != null) h(null, new ProgressEventArgs(progress));
		}

		#endregion
	}
}
