// Stands in for the device-description part of the outside library Ixxat.BrickInterop: reads an EDS file
// (CiA 306, INI style) into the device model behind DeviceInfoEDS/FileInfoEDS/ObjectInfoEDS, and writes it
// back. The catalog's .xds files use the same text format (what this reader accepts, as the writer writes it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Ixxat.BrickInterop.CanOpen
{
	/// <summary>One entry of the object dictionary (a VAR object, or one sub-index of an ARRAY/RECORD).</summary>
	internal class ObjectDef
	{
		public ushort Index;
		public byte Sub;
		public string Name = "";
		public ushort DataType;
		public int Access = -1;
		public string Default = "", Low = "", High = "", ParamValue = "";
		public bool PdoMapping;

		public int Key { get { return Index << 8 | Sub; } }
		public bool Writable { get { return Access >= 2; } }
		// rwr may go into a TPDO, rww into an RPDO; ro/const only into a TPDO, wo only into an RPDO
		public bool RxMappable { get { return PdoMapping && (Access == 2 || Access == 3 || Access == 5); } }
		public bool TxMappable { get { return PdoMapping && (Access == 0 || Access == 1 || Access == 3 || Access == 4); } }
		public int Bits { get { return Eds.BitSize(DataType); } }
		// REAL and TIME types are kept as text
		public bool Numeric { get { return Eds.BitSize(DataType) > 0 && DataType != 8 && DataType != 0x11 && DataType != 0x0C && DataType != 0x0D; } }
	}

	/// <summary>A parsed device description.</summary>
	internal class Device
	{
		public DeviceInfoEDS Info;
		public FileInfoEDS File;
		public uint NrOfRxPdo, NrOfTxPdo;
		public readonly SortedDictionary<int, ObjectDef> Objects = new SortedDictionary<int, ObjectDef>();
		/// <summary>Main objects in file order with their object type (7 VAR, 8 ARRAY, 9 RECORD).</summary>
		public readonly SortedDictionary<ushort, int> Mains = new SortedDictionary<ushort, int>();

		public ObjectDef Get(int index, int sub)
		{
			ObjectDef d;
			Objects.TryGetValue(index << 8 | sub, out d);
			return d;
		}
	}

	internal static class Eds
	{
		private static readonly string[] s_Access = { "const", "ro", "wo", "rw", "rwr", "rww" };
		private static readonly int[] s_Bauds = { 10, 20, 50, 100, 125, 250, 500, 800, 1000 };

		public static int BitSize(int dataType)
		{
			switch (dataType)
			{
				case 1: return 1;
				case 2: case 5: return 8;
				case 3: case 6: return 16;
				case 4: case 7: case 8: return 32;
				case 0x10: case 0x16: return 24;
				case 0x12: case 0x18: return 40;
				case 0x13: case 0x19: case 0x0C: case 0x0D: return 48;
				case 0x14: case 0x1A: return 56;
				case 0x11: case 0x15: case 0x1B: return 64;
				default: return 0;   // strings, domain: not numeric, not mappable here
			}
		}

		public static bool Signed(int dataType)
		{
			return dataType == 2 || dataType == 3 || dataType == 4 || (dataType >= 0x10 && dataType <= 0x15 && dataType != 0x11);
		}

		/// <summary>"0x.." hex or decimal (optionally signed); false if neither.</summary>
		public static bool TryNumber(string s, out long value)
		{
			value = 0;
			if (s == null) return false;
			s = s.Trim();
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				ulong u;
				bool ok = ulong.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out u);
				value = unchecked((long)u);
				return ok;
			}
			return long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>Resolves "$NODEID", "$NODEID+x" and "x+$NODEID"; empty gives 0.</summary>
		public static bool TryResolve(string s, uint nodeId, out long value)
		{
			value = 0;
			s = (s ?? "").Trim();
			if (s.Length == 0 || s == "\0") return true;
			if (s.IndexOf("$NODEID", StringComparison.OrdinalIgnoreCase) < 0)
				return TryNumber(s, out value);
			long sum = nodeId;
			foreach (string part in s.Split('+'))
			{
				string p = part.Trim();
				long v;
				if (p.Equals("$NODEID", StringComparison.OrdinalIgnoreCase)) continue;
				if (!TryNumber(p, out v)) return false;
				sum += v;
			}
			value = sum;
			return true;
		}

		/// <summary>Reads an EDS/XDS file; problems go to <paramref name="errors"/> (if given) and the bad
		/// lines or objects are left out.</summary>
		public static Device Read(string path, string key, ErrorList errors)
		{
			Dictionary<string, Dictionary<string, string>> sec = Ini(path, errors);
			Device d = new Device();
			Dictionary<string, string> fi = Section(sec, "FileInfo"), di = Section(sec, "DeviceInfo");
			d.Info.bstrDeviceCatalogKey = key;
			d.Info.bstrProductName = Str(di, "ProductName");
			d.Info.bstrVendorName = Str(di, "VendorName");
			d.Info.bstrOrderCode = Str(di, "OrderCode");
			d.Info.dwVendorNumber = (uint)Num(di, "VendorNumber");
			d.Info.dwProductNumber = (uint)Num(di, "ProductNumber");
			d.Info.dwRevisionNumber = (uint)Num(di, "RevisionNumber");
			d.Info.bBaudrate_10 = Num(di, "BaudRate_10") != 0;
			d.Info.bBaudrate_20 = Num(di, "BaudRate_20") != 0;
			d.Info.bBaudrate_50 = Num(di, "BaudRate_50") != 0;
			d.Info.bBaudrate_100 = Num(di, "BaudRate_100") != 0;
			d.Info.bBaudrate_125 = Num(di, "BaudRate_125") != 0;
			d.Info.bBaudrate_250 = Num(di, "BaudRate_250") != 0;
			d.Info.bBaudrate_500 = Num(di, "BaudRate_500") != 0;
			d.Info.bBaudrate_800 = Num(di, "BaudRate_800") != 0;
			d.Info.bBaudrate_1000 = Num(di, "BaudRate_1000") != 0;
			d.NrOfRxPdo = (uint)Num(di, "NrOfRXPDO");
			d.NrOfTxPdo = (uint)Num(di, "NrOfTXPDO");
			d.File.bstrDeviceCatalogKey = key;
			d.File.bstrEDSVersion = Str(fi, "EDSVersion");
			d.File.bstrDescription = Str(fi, "Description");
			d.File.bstrCreatedBy = Str(fi, "CreatedBy");
			d.File.bstrModifiedBy = Str(fi, "ModifiedBy");
			d.File.dateCreationDateTime = Date(fi, "CreationDate", "CreationTime");
			d.File.dateModificationDateTime = Date(fi, "ModificationDate", "ModificationTime");

			foreach (string list in new[] { "MandatoryObjects", "OptionalObjects", "ManufacturerObjects" })
			{
				Dictionary<string, string> l = Section(sec, list);
				long n = Num(l, "SupportedObjects");
				for (int i = 1; i <= n; i++)
				{
					long idx;
					if (!TryNumber(Str(l, i.ToString()), out idx) || idx <= 0 || idx > 0xFFFF)
					{
						Report(errors, Hr.ImpInvalidObject, 0, 0);
						continue;
					}
					ReadObject(d, sec, (ushort)idx, errors);
				}
			}
			foreach (int m in new[] { 0x1000, 0x1001, 0x1018 })
				if (!d.Mains.ContainsKey((ushort)m))
					Report(errors, Hr.ImpMissingMandatory, m, 0);
			// a PDO needs its communication and its mapping object
			foreach (ushort m in d.Mains.Keys)
				if (m >= 0x1400 && m < 0x1C00 && (m & 0x200) == 0 && !d.Mains.ContainsKey((ushort)(m + 0x200)))
				{
					ErrorContext c = new ErrorContext { eKind = ErrorContextKind.ePDO };
					c.PDO.bIsInNotOut = m < 0x1800;
					c.PDO.dwPDOno = (uint)(m & 0x1FF);
					if (errors != null) errors.Add(Hr.ImpInvalidPdo, c);
				}
			return d;
		}

		/// <summary>INI sections (key=value lines, ';' comments); a line of neither form is reported.</summary>
		public static Dictionary<string, Dictionary<string, string>> Ini(string path, ErrorList errors)
		{
			Dictionary<string, Dictionary<string, string>> sec = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
			Dictionary<string, string> cur = null;
			string curName = "";
			foreach (string raw in File.ReadAllLines(path, Encoding.Default))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';') continue;
				if (line[0] == '[' && line.EndsWith("]"))
				{
					curName = line.Substring(1, line.Length - 2).Trim();
					if (!sec.TryGetValue(curName, out cur))
						sec[curName] = cur = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq <= 0 || cur == null)
				{
					Report(errors, Hr.ImpInvalidObject, SectionIndex(curName), 0);
					continue;
				}
				int sc = line.IndexOf(';', eq);   // trailing comment
				cur[line.Substring(0, eq).Trim()] = (sc < 0 ? line.Substring(eq + 1) : line.Substring(eq + 1, sc - eq - 1)).Trim();
			}
			return sec;
		}

		private static void ReadObject(Device d, Dictionary<string, Dictionary<string, string>> sec, ushort idx, ErrorList errors)
		{
			string name = idx.ToString("X4");
			Dictionary<string, string> s;
			if (!sec.TryGetValue(name, out s))
			{
				Report(errors, Hr.ImpInvalidObject, idx, 0);
				return;
			}
			long type;
			if (!TryNumber(Str(s, "ObjectType", "0x7"), out type)) type = -1;
			if (type == 7 || type == 2)   // VAR (DEFTYPE too)
			{
				ObjectDef e = Entry(s, idx, 0, errors);
				if (e == null) return;
				d.Mains[idx] = 7;
				d.Objects[e.Key] = e;
				return;
			}
			if (type != 8 && type != 9)
			{
				Report(errors, Hr.ImpInvalidObject, idx, 0);
				return;
			}
			d.Mains[idx] = (int)type;
			long compact = Num(s, "CompactSubObj");
			if (compact > 0 && compact < 255)
			{
				// CiA 306 compact form: sub 0 = number of entries, subs 1..n alike
				d.Objects[idx << 8] = new ObjectDef { Index = idx, Sub = 0, Name = "Number of entries", DataType = 5, Access = 1, Default = compact.ToString() };
				ObjectDef proto = Entry(s, idx, 1, errors);
				if (proto == null) return;
				for (int i = 1; i <= compact; i++)
					d.Objects[idx << 8 | i] = new ObjectDef { Index = idx, Sub = (byte)i, Name = proto.Name + " " + i, DataType = proto.DataType,
						Access = proto.Access, Default = proto.Default, Low = proto.Low, High = proto.High, PdoMapping = proto.PdoMapping };
				return;
			}
			long subs = Num(s, "SubNumber"), found = 0;
			for (int i = 0; i < 255 && found < subs; i++)
			{
				Dictionary<string, string> ss;
				if (!sec.TryGetValue(name + "sub" + i.ToString("X"), out ss)) continue;
				found++;
				ObjectDef e = Entry(ss, idx, (byte)i, errors);
				if (e != null) d.Objects[e.Key] = e;
			}
			if (found != subs)
				Report(errors, Hr.ImpInconsistent, idx, 0);
		}

		private static ObjectDef Entry(Dictionary<string, string> s, ushort idx, byte sub, ErrorList errors)
		{
			ObjectDef e = new ObjectDef { Index = idx, Sub = sub, Name = Str(s, "ParameterName") };
			long dt;
			e.Access = Array.IndexOf(s_Access, Str(s, "AccessType").ToLowerInvariant());
			if (!TryNumber(Str(s, "DataType"), out dt) || dt <= 0 || dt > 0x1B || e.Access < 0)
			{
				Report(errors, Hr.ImpInvalidObject, idx, sub);
				return null;
			}
			e.DataType = (ushort)dt;
			e.Default = Str(s, "DefaultValue");
			e.Low = Str(s, "LowLimit");
			e.High = Str(s, "HighLimit");
			e.ParamValue = Str(s, "ParameterValue");
			e.PdoMapping = Num(s, "PDOMapping") != 0;
			return e;
		}

		/// <summary>Writes the device as an EDS (also the catalog's .xds format). <paramref name="values"/>,
		/// if given, adds a ParameterValue per entry (a DCF).</summary>
		public static void Write(Device d, string path, Func<ObjectDef, string> values)
		{
			StringBuilder b = new StringBuilder();
			DateTime c = d.File.dateCreationDateTime, m = d.File.dateModificationDateTime;
			b.AppendLine("[FileInfo]");
			b.AppendLine("FileName=" + Path.GetFileName(path));
			b.AppendLine("EDSVersion=" + d.File.bstrEDSVersion);
			b.AppendLine("Description=" + d.File.bstrDescription);
			b.AppendLine("CreatedBy=" + d.File.bstrCreatedBy);
			b.AppendLine("CreationTime=" + c.ToString("hh:mmtt", CultureInfo.InvariantCulture));
			b.AppendLine("CreationDate=" + c.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture));
			b.AppendLine("ModifiedBy=" + d.File.bstrModifiedBy);
			b.AppendLine("ModificationTime=" + m.ToString("hh:mmtt", CultureInfo.InvariantCulture));
			b.AppendLine("ModificationDate=" + m.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture));
			b.AppendLine().AppendLine("[DeviceInfo]");
			b.AppendLine("VendorName=" + d.Info.bstrVendorName);
			b.AppendLine("VendorNumber=0x" + d.Info.dwVendorNumber.ToString("X"));
			b.AppendLine("ProductName=" + d.Info.bstrProductName);
			b.AppendLine("ProductNumber=0x" + d.Info.dwProductNumber.ToString("X"));
			b.AppendLine("RevisionNumber=0x" + d.Info.dwRevisionNumber.ToString("X"));
			b.AppendLine("OrderCode=" + d.Info.bstrOrderCode);
			bool[] bauds = { d.Info.bBaudrate_10, d.Info.bBaudrate_20, d.Info.bBaudrate_50, d.Info.bBaudrate_100, d.Info.bBaudrate_125,
				d.Info.bBaudrate_250, d.Info.bBaudrate_500, d.Info.bBaudrate_800, d.Info.bBaudrate_1000 };
			for (int i = 0; i < bauds.Length; i++)
				b.AppendLine("BaudRate_" + s_Bauds[i] + "=" + (bauds[i] ? 1 : 0));
			b.AppendLine("NrOfRXPDO=" + d.NrOfRxPdo);
			b.AppendLine("NrOfTXPDO=" + d.NrOfTxPdo);
			List<ushort> mand = new List<ushort>(), opt = new List<ushort>(), manu = new List<ushort>();
			foreach (ushort i in d.Mains.Keys)
				(i == 0x1000 || i == 0x1001 || i == 0x1018 ? mand : (i >= 0x2000 && i < 0x6000 ? manu : opt)).Add(i);
			string[] listNames = { "MandatoryObjects", "OptionalObjects", "ManufacturerObjects" };
			List<ushort>[] lists = { mand, opt, manu };
			for (int l = 0; l < 3; l++)
			{
				b.AppendLine().AppendLine("[" + listNames[l] + "]").AppendLine("SupportedObjects=" + lists[l].Count);
				for (int i = 0; i < lists[l].Count; i++)
					b.AppendLine((i + 1) + "=0x" + lists[l][i].ToString("X4"));
			}
			foreach (KeyValuePair<ushort, int> o in d.Mains)
			{
				b.AppendLine().AppendLine("[" + o.Key.ToString("X4") + "]");
				if (o.Value == 7)
				{
					WriteEntry(b, d.Get(o.Key, 0), 7, values);
					continue;
				}
				List<ObjectDef> subs = new List<ObjectDef>();
				foreach (ObjectDef e in d.Objects.Values)
					if (e.Index == o.Key) subs.Add(e);
				b.AppendLine("ParameterName=" + MainName(subs));
				b.AppendLine("ObjectType=0x" + o.Value.ToString("X"));
				b.AppendLine("SubNumber=" + subs.Count);
				foreach (ObjectDef e in subs)
				{
					b.AppendLine().AppendLine("[" + o.Key.ToString("X4") + "sub" + e.Sub.ToString("X") + "]");
					WriteEntry(b, e, 7, values);
				}
			}
			File.WriteAllText(path, b.ToString(), Encoding.Default);
		}

		private static string MainName(List<ObjectDef> subs)
		{
			// compact entries are named "<object> <n>"; give the object that name back
			string n = subs.Count > 1 ? subs[1].Name : "";
			return n.EndsWith(" 1") ? n.Substring(0, n.Length - 2) : (subs.Count > 0 ? subs[0].Name : "");
		}

		private static void WriteEntry(StringBuilder b, ObjectDef e, int type, Func<ObjectDef, string> values)
		{
			b.AppendLine("ParameterName=" + e.Name);
			b.AppendLine("ObjectType=0x" + type.ToString("X"));
			b.AppendLine("DataType=0x" + e.DataType.ToString("X4"));
			b.AppendLine("AccessType=" + s_Access[e.Access]);
			if (e.Default.Length > 0) b.AppendLine("DefaultValue=" + e.Default);
			if (e.Low.Length > 0) b.AppendLine("LowLimit=" + e.Low);
			if (e.High.Length > 0) b.AppendLine("HighLimit=" + e.High);
			b.AppendLine("PDOMapping=" + (e.PdoMapping ? 1 : 0));
			string pv = values != null ? values(e) : e.ParamValue;
			if (!string.IsNullOrEmpty(pv)) b.AppendLine("ParameterValue=" + pv);
		}

		private static void Report(ErrorList errors, uint code, int index, int sub)
		{
			if (errors != null) errors.Add(code, ErrorContext.ForObject(0, index, sub));
		}

		private static int SectionIndex(string section)
		{
			int v;
			return section.Length >= 4 && int.TryParse(section.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v) ? v : 0;
		}

		internal static Dictionary<string, string> Section(Dictionary<string, Dictionary<string, string>> sec, string name)
		{
			Dictionary<string, string> s;
			return sec.TryGetValue(name, out s) ? s : new Dictionary<string, string>();
		}

		internal static string Str(Dictionary<string, string> s, string key, string def = "")
		{
			string v;
			return s.TryGetValue(key, out v) ? v : def;
		}

		internal static long Num(Dictionary<string, string> s, string key)
		{
			long v;
			return TryNumber(Str(s, key), out v) ? v : 0;
		}

		private static DateTime Date(Dictionary<string, string> s, string date, string time)
		{
			DateTime d, t;
			if (!DateTime.TryParseExact(Str(s, date), "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return DateTime.MinValue;
			if (DateTime.TryParseExact(Str(s, time), "hh:mmtt", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
				d = d.Add(t.TimeOfDay);
			return d;
		}
	}
}
