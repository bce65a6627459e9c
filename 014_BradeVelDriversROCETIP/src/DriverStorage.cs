using System;
using System.Collections;
using System.IO;
using System.Text;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// One controller tag: its name ("Tag" for a controller tag, "PRG:Program.Tag" for a program
	/// tag), its data type and its array size (0 = not an array).
	/// </summary>
	public class DriverTag
	{
		public string Name;
		public string DataType;
		public uint ArraySize;

		public DriverTag(string strName, string strDataType, uint ulArraySize)
		{
			Name = strName;
			DataType = strDataType;
			ArraySize = ulArraySize;
		}
	}

	/// <summary>
	/// The tag data of one tag file (model 4 to 35): the PLC version and the tags, in
	/// DriverTagList (sorted by name ignoring case, creation order kept).
	/// </summary>
	public class DriverStorage
	{
		private ushort m_usPLCVersion;
		private ushort m_usModel;
		private string m_strName = "";
		private DriverTagList m_Tags = new DriverTagList(new CaseInsensitiveComparer());

		public DriverStorage()
		{
		}

		public ushort PLCVersion
		{
			get { return m_usPLCVersion; }
			set { m_usPLCVersion = value; }
		}

		public ushort Model
		{
			get { return m_usModel; }
		}

		public string Name
		{
			get { return m_strName; }
		}

		public DriverTagList Tags
		{
			get { return m_Tags; }
		}

		/// <summary>
		/// Reserves the lowest free model with a default name ("IOI_FILENAME") and an empty tag
		/// image, used by no node yet. False when every model holds a file.
		/// </summary>
		public bool InitNew(EXTFile ext)
		{
			int iModel = ext.GetFreeModel();
			if( iModel < 0 )
			{
				return false;
			}
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
				string.Format("{0}.String", GetType().Namespace), GetType().Assembly);
			int n = iModel;
			string strName;
			do
			{
				strName = string.Format(rm.GetString("IOI_FILENAME"), n++);
			} while( ext.FindModel(strName, iModel) >= 0 );
			m_usModel = (ushort)iModel;
			m_strName = strName;
			m_Tags.Clear();
			return ext.SetModel(iModel, strName, GetImage());
		}

		/// <summary>
		/// Reads the model's tag image; false when the model has none or it is not a tag image.
		/// </summary>
		public bool Load(EXTFile ext, ushort usModel)
		{
			byte[] btData = ext.GetModelData(usModel);
			m_usModel = usModel;
			m_strName = ext.GetModelName(usModel);
			m_Tags.Clear();
			if( btData == null || btData.Length < 10 || Encoding.ASCII.GetString(btData, 0, 4) != "ROCT" )
			{
				return false;
			}
			BinaryReader br = new BinaryReader(new MemoryStream(btData, 4, btData.Length - 4));
			try
			{
				m_usPLCVersion = br.ReadUInt16();
				uint ulCount = br.ReadUInt32();
				for( uint i = 0; i < ulCount; i++ )
				{
					string strName = ReadString(br);
					string strType = ReadString(br);
					m_Tags.Add(strName, new DriverTag(strName, strType, br.ReadUInt32()));
				}
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Tag image: "ROCT", u16 PLC version, u32 tag count, then per tag in creation order the
		/// name and the data type (each u16 length and UTF-16LE text) and u32 array size.
		/// </summary>
		public byte[] GetImage()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(Encoding.ASCII.GetBytes("ROCT"));
			bw.Write(m_usPLCVersion);
			bw.Write((uint)m_Tags.Count);
			for( int i = 0; i < m_Tags.Count; i++ )
			{
				DriverTag tag = (DriverTag)m_Tags.GetByArrayIndex(i);
				WriteString(bw, tag.Name);
				WriteString(bw, tag.DataType);
				bw.Write(tag.ArraySize);
			}
			return ms.ToArray();
		}

		/// <summary>
		/// The tag an address uses, as MachineLANControl.CollectTagInUse finds it: without the
		/// leading "[plc]", a "PRG:Program." prefix kept, cut at the first '.' or '[' of the tag;
		/// "[P]PRG:P1.T[3].x" gives "PRG:P1.T". An unclosed "[" gives null.
		/// </summary>
		public static string GetTagNameFromAddress(string strAddress)
		{
			string name = strAddress;
			if( name.StartsWith("[") )
			{
				int posEnd = name.IndexOf(']');
				if( posEnd == -1 )
				{
					return null;
				}
				name = name.Substring(posEnd + 1);
			}
			string program = "";
			if( name.StartsWith("PRG:") && name.IndexOf('.') != -1 )
			{
				program = name.Substring(0, name.IndexOf('.') + 1);
				name = name.Substring(program.Length);
			}
			int pos = name.IndexOfAny(new char[]{'.', '['});
			if( pos != -1 )
			{
				name = name.Substring(0, pos);
			}
			return program + name;
		}

		private static string ReadString(BinaryReader br)
		{
			return Encoding.Unicode.GetString(br.ReadBytes(br.ReadUInt16() * 2));
		}

		private static void WriteString(BinaryWriter bw, string str)
		{
			bw.Write((ushort)str.Length);
			bw.Write(Encoding.Unicode.GetBytes(str));
		}
	}
}
