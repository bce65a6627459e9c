// Stands in for the device catalog of the outside library Ixxat.BrickInterop (CatalogServer, ImportedDevice).
// A catalog is a folder holding an index file (CATACORE.FBC or CATAUSER.FBC: one catalog key per line, lines
// starting with ';' are comments) and one <key>.xds per device (the device description in EDS text form, see
// Eds.cs). Catalog archives are zip files holding <key>.xds entries.
// The bound folders are shared by all servers of the process (as 009 expects: it re-binds the real folders
// with a fresh server after using a temporary one); each server reads the index when it binds or is created,
// and writes it on Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Ixxat.BrickInterop.CatalogManager;

namespace Ixxat.BrickInterop.CanOpen
{
	public class CatalogServer
	{
		private class Cat
		{
			public string Folder, IndexName;
			public bool ReadOnly;
			public List<string> Keys = new List<string>();

			public string Find(string key)
			{
				return Keys.Find(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
			}
		}

		private static string s_CoreFolder, s_UserFolder;
		private static bool s_CoreReadOnly, s_UserReadOnly;
		private Cat m_Core, m_User;

		public CatalogServer()
		{
			if (s_CoreFolder != null) m_Core = Open(s_CoreFolder, s_CoreReadOnly, CatalogFiles.CoreIndex);
			if (s_UserFolder != null) m_User = Open(s_UserFolder, s_UserReadOnly, CatalogFiles.UserIndex);
		}

		internal static string CoreFolder { get { return s_CoreFolder; } }
		internal static string UserFolder { get { return s_UserFolder; } }

		public void Dispose() { }

		public void SetCatalogBasefolder(CatalogKind kind, string folder)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
				throw Hr.Ex(Hr.CatalogIo, "Catalog folder not found: " + folder);
			bool ro = (kind & CatalogKind.DevCatReadOnly) != 0;
			if ((kind & CatalogKind.DevCatCore) != 0)
			{
				s_CoreFolder = folder;
				s_CoreReadOnly = ro;
				m_Core = Open(folder, ro, CatalogFiles.CoreIndex);
			}
			if ((kind & CatalogKind.DevCatUser) != 0)
			{
				s_UserFolder = folder;
				s_UserReadOnly = ro;
				m_User = Open(folder, ro, CatalogFiles.UserIndex);
			}
		}

		public void GetReferenceList(CatalogKind kind, out string[] keys)
		{
			List<string> all = new List<string>();
			bool bound = false;
			foreach (Cat c in Cats(kind))
			{
				all.AddRange(c.Keys);
				bound = true;
			}
			if (!bound)
				throw Hr.Ex(Hr.CatalogIo, "No catalog bound for " + kind);
			keys = all.ToArray();
		}

		public void GetReference(string key, out ImportedDevice dev)
		{
			dev = new ImportedDevice(Load(key));
		}

		public void AddDevice(string edsFile, string key, CatalogKind target, out ImportedDevice dev, out ErrorList errors)
		{
			Cat c = Writable((target & CatalogKind.DevCatUser) != 0 ? m_User : m_Core);
			string known = c.Find(key);
			if (known != null)
			{
				if (FindFile(c.Folder, known) == null)
					throw Hr.Ex(Hr.GhostEntry, "Stale catalog entry: " + key);
				throw Hr.Ex(Hr.Invalid, "Device exists: " + key);
			}
			ErrorList list = new ErrorList();
			Device d;
			try
			{
				d = Eds.Read(edsFile, key, list);
				Eds.Write(d, Path.Combine(c.Folder, key + CatalogFiles.DeviceExtension), null);
			}
			catch (IOException e)
			{
				throw Hr.Ex(Hr.CatalogIo, e.Message);
			}
			c.Keys.Add(key);
			errors = list;
			dev = new ImportedDevice(d);
		}

		public void DeleteReference(string key)
		{
			Cat c = Owner(key);
			Writable(c);
			c.Keys.Remove(c.Find(key));
			string f;
			while ((f = FindFile(c.Folder, key)) != null)
				File.Delete(f);
		}

		public void RenameReference(string oldKey, string newKey)
		{
			Cat c = Writable(Owner(oldKey));
			if ((m_User != null && m_User.Find(newKey) != null) || (m_Core != null && m_Core.Find(newKey) != null))
				throw Hr.Ex(Hr.Invalid, "Device exists: " + newKey);
			string f = FindFile(c.Folder, oldKey);
			if (f == null)
				throw Hr.Ex(Hr.GhostEntry, "Stale catalog entry: " + oldKey);
			File.Move(f, Path.Combine(c.Folder, newKey + CatalogFiles.DeviceExtension));
			c.Keys[c.Keys.IndexOf(c.Find(oldKey))] = newKey;
		}

		/// <summary>Writes the index files of the catalogs named by <paramref name="kind"/> (read-only ones
		/// are skipped). The flag is not used: every save writes the whole index.</summary>
		public void Save(CatalogKind kind, bool unused)
		{
			foreach (Cat c in Cats(kind))
			{
				if (c.ReadOnly) continue;
				List<string> lines = new List<string> { "; Device catalog index of the Ixxat.BrickInterop replacement: one catalog key per line" };
				lines.AddRange(c.Keys);
				File.WriteAllLines(Path.Combine(c.Folder, c.IndexName), lines.ToArray());
			}
		}

		public void ExportEDS(string key, string file)
		{
			Eds.Write(Load(key), file, null);
		}

		/// <summary>Adds the device to the zip archive dir/file (created when missing).</summary>
		public void ExportUserReference(string key, string dir, string file)
		{
			string src = FindFile(Owner(key).Folder, key);
			if (src == null)
				throw Hr.Ex(Hr.GhostEntry, "Stale catalog entry: " + key);
			try
			{
				using (ZipArchive z = ZipFile.Open(Path.Combine(dir, file), ZipArchiveMode.Update))
				{
					ZipArchiveEntry old = z.GetEntry(key + CatalogFiles.DeviceExtension);
					if (old != null) old.Delete();
					z.CreateEntryFromFile(src, key + CatalogFiles.DeviceExtension);
				}
			}
			catch (IOException e)
			{
				throw Hr.Ex(Hr.CatalogIo, e.Message);
			}
		}

		/// <summary>Imports one device (or all when <paramref name="key"/> is empty) from the archive into the
		/// bound user catalog; each must read as a device description.</summary>
		public void ImportUserReference(string key, string dir, string file)
		{
			Cat c = Writable(m_User);
			int count = 0;
			try
			{
				using (ZipArchive z = ZipFile.OpenRead(Path.Combine(dir, file)))
				{
					foreach (ZipArchiveEntry e in z.Entries)
					{
						string k = Path.GetFileNameWithoutExtension(e.Name);
						if (!e.Name.EndsWith(CatalogFiles.DeviceExtension, StringComparison.OrdinalIgnoreCase)
							|| (key.Length > 0 && !k.Equals(key, StringComparison.OrdinalIgnoreCase)))
							continue;
						string target = Path.Combine(c.Folder, k + CatalogFiles.DeviceExtension);
						e.ExtractToFile(target, true);
						Eds.Read(target, k, null);
						if (c.Find(k) == null) c.Keys.Add(k);
						count++;
					}
				}
			}
			catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
			{
				throw Hr.Ex(Hr.CatalogIo, e.Message);
			}
			if (count == 0 && key.Length > 0)
				throw Hr.Ex(Hr.NoDevice, "Not in the archive: " + key);
		}

		/// <summary>Reads the description of a catalog device (user catalog first, then core).</summary>
		internal Device Load(string key)
		{
			Cat c = Owner(key);
			string f = FindFile(c.Folder, key);
			if (f == null)
				throw Hr.Ex(Hr.GhostEntry, "Stale catalog entry: " + key);
			try
			{
				return Eds.Read(f, c.Find(key), null);
			}
			catch (IOException e)
			{
				throw Hr.Ex(Hr.CatalogIo, e.Message);
			}
		}

		/// <summary>Reads a device description from a catalog folder by key, or null when it is not there.</summary>
		internal static Device LoadFrom(string folder, string key)
		{
			string f = FindFile(folder, key);
			return f == null ? null : Eds.Read(f, key, null);
		}

		private static string FindFile(string folder, string key)
		{
			if (folder == null || !Directory.Exists(folder))
				return null;
			foreach (string ext in new[] { CatalogFiles.DeviceExtension, CatalogFiles.DeviceExtension.ToUpperInvariant() })
				if (File.Exists(Path.Combine(folder, key + ext)))
					return Path.Combine(folder, key + ext);
			foreach (string f in Directory.GetFiles(folder))
				if (string.Equals(Path.GetFileName(f), key + CatalogFiles.DeviceExtension, StringComparison.OrdinalIgnoreCase))
					return f;
			return null;
		}

		private static Cat Open(string folder, bool ro, string indexName)
		{
			Cat c = new Cat { Folder = folder, ReadOnly = ro, IndexName = indexName };
			string index = Path.Combine(folder, indexName);
			if (File.Exists(index))
				foreach (string line in File.ReadAllLines(index))
					if (line.Trim().Length > 0 && !line.TrimStart().StartsWith(";"))
						c.Keys.Add(line.Trim());
			return c;
		}

		private IEnumerable<Cat> Cats(CatalogKind kind)
		{
			if ((kind & CatalogKind.DevCatCore) != 0 && m_Core != null) yield return m_Core;
			if ((kind & CatalogKind.DevCatUser) != 0 && m_User != null) yield return m_User;
		}

		private Cat Owner(string key)
		{
			if (m_User != null && m_User.Find(key) != null) return m_User;
			if (m_Core != null && m_Core.Find(key) != null) return m_Core;
			throw Hr.Ex(Hr.NoDevice, "Device not in the catalog: " + key);
		}

		private static Cat Writable(Cat c)
		{
			if (c == null)
				throw Hr.Ex(Hr.CatalogIo, "Catalog not bound.");
			if (c.ReadOnly)
				throw Hr.Ex(Hr.ReadOnly, "Catalog is read-only: " + c.Folder);
			return c;
		}
	}

	/// <summary>One device description opened from a catalog.</summary>
	public class ImportedDevice
	{
		private readonly Device m_Device;

		internal ImportedDevice(Device d) { m_Device = d; }

		public void GetDeviceInfo(DeviceInfoKind kind, out object info)
		{
			if (kind != DeviceInfoKind.eDeviceInfoEDS)
				throw Hr.Ex(Hr.NotSupported, "Only the EDS device info is kept in the catalog.");
			info = m_Device.Info;
		}

		public void GetFileInfo(FileInfoKind kind, out object info)
		{
			info = m_Device.File;
		}

		public void Dispose() { }
	}
}
