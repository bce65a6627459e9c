using System;
using System.Text;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.PRIVATO
{
	/// <summary>
	/// The node's EXT data: a table of models 1 to 31, each with a variable file name, the number
	/// of nodes that use it and the variable file image. Everything is read and written through the
	/// driver's IDriverAPIs, one ext-file data block per model. Model 0 holds the table of names
	/// and use counts ("PEXT" block, see WriteInfo).
	/// </summary>
	public class EXTFile
	{
		/// <summary>
		/// Model whose ext-file data holds the name and use count table.
		/// </summary>
		public const ushort EXT_INFO_MODEL = 0;
		private const int EXT_MODEL_MAX = 0xFF;

		public uint m_ulMaxEXTFileSize = 512 * 1024;
		public bool m_bEXTFileLoaded = false;

		private IDriverAPIs m_api = null;
		private int m_iMaxModel = 0;
		private string[] m_strNames = new string[EXT_MODEL_MAX + 1];
		private int[] m_iCounts = new int[EXT_MODEL_MAX + 1];
		private byte[][] m_btData = new byte[EXT_MODEL_MAX + 1][];

		public EXTFile()
		{
		}

		/// <summary>
		/// Reads the table and the data of models 1 to iMaxModel through api, and keeps api for
		/// SaveEXTFile and the address methods. A null api loads nothing and returns false.
		/// </summary>
		public bool LoadEXTFile(IDriverAPIs api, int iMaxModel)
		{
			m_api = api;
			if(m_api == null)
			{
				return false;
			}
			m_iMaxModel = Math.Min(iMaxModel, EXT_MODEL_MAX);
			for(int i = 0; i <= EXT_MODEL_MAX; i++)
			{
				m_strNames[i] = "";
				m_iCounts[i] = 0;
				m_btData[i] = null;
			}
			ReadInfo(m_api.GetExtFileData(EXT_INFO_MODEL));
			for(int i = 1; i <= m_iMaxModel; i++)
			{
				byte[] btData = m_api.GetExtFileData((ushort) i);
				m_btData[i] = (btData != null && btData.Length > 0) ? btData : null;
			}
			m_bEXTFileLoaded = true;
			return true;
		}

		/// <summary>
		/// Writes the table and every model's data back; a model without data is deleted.
		/// </summary>
		public bool SaveEXTFile()
		{
			if(m_api == null || !m_bEXTFileLoaded)
			{
				return false;
			}
			bool bRet = (m_api.SetExtFileData(EXT_INFO_MODEL, WriteInfo()) == 0);
			for(int i = 1; i <= m_iMaxModel; i++)
			{
				if(m_api.SetExtFileData((ushort) i, m_btData[i]) != 0)
				{
					bRet = false;
				}
			}
			return bRet;
		}

		/// <summary>
		/// True when the model is in use: it has a name and either a use count or data.
		/// </summary>
		public bool GetEXTModelInfo(int iModel, out string strName, out int iCount)
		{
			strName = "";
			iCount = 0;
			if(iModel < 1 || iModel > EXT_MODEL_MAX)
			{
				return false;
			}
			strName = (m_strNames[iModel] == null) ? "" : m_strNames[iModel];
			iCount = m_iCounts[iModel];
			return strName != "" && (iCount > 0 || m_btData[iModel] != null);
		}

		/// <summary>
		/// Sets the model's name and use count; the data stays as it is.
		/// </summary>
		public void SetEXTModelInfo(int iModel, string strName, int iCount)
		{
			if(iModel < 1 || iModel > EXT_MODEL_MAX)
			{
				return;
			}
			m_strNames[iModel] = (strName == null) ? "" : strName;
			m_iCounts[iModel] = iCount;
		}

		/// <summary>
		/// Replaces the model's variable file image (kept here until SaveEXTFile).
		/// </summary>
		public bool SetExtFileData(int iModel, byte[] btData)
		{
			if(iModel < 1 || iModel > EXT_MODEL_MAX)
			{
				return false;
			}
			m_btData[iModel] = (btData != null && btData.Length > 0) ? btData : null;
			return true;
		}

		/// <summary>
		/// Removes the model's data. The name stays, so SetEXTModelInfo can register it again.
		/// </summary>
		public void DeleteExtFileData(int iModel)
		{
			SetExtFileData(iModel, null);
		}

		/// <summary>
		/// The model's variable file image; false when it has none.
		/// </summary>
		public bool GetExtFileData(int iModel, out byte[] btData)
		{
			btData = null;
			if(iModel < 1 || iModel > EXT_MODEL_MAX)
			{
				return false;
			}
			btData = m_btData[iModel];
			return btData != null;
		}

		/// <summary>
		/// Size in bytes the whole EXT data would have with btData as the model's image.
		/// </summary>
		public uint GetEXTFileSize(int iModel, byte[] btData)
		{
			uint ulSize = (uint) WriteInfo().Length;
			for(int i = 1; i <= EXT_MODEL_MAX; i++)
			{
				byte[] bt = (i == iModel) ? btData : m_btData[i];
				if(bt != null)
				{
					ulSize += (uint) bt.Length;
				}
			}
			return ulSize;
		}

		public uint GetDefaultAddress(ushort usModel, byte ucKind, out byte[] btItem)
		{
			btItem = null;
			uint nRet = (m_api == null) ? uint.MaxValue : m_api.GetDefaultAddress(usModel, ucKind, ref btItem);
			if(btItem == null)
			{
				btItem = new byte[8];
			}
			return nRet;
		}

		public uint StringToDeviceItem(ushort usModel, string strAddress, out byte[] btItem, bool bBit)
		{
			btItem = null;
			uint nRet = (m_api == null || strAddress == null) ? uint.MaxValue : m_api.StringToDeviceItem(usModel, strAddress, ref btItem, bBit);
			if(btItem == null)
			{
				btItem = new byte[8];
			}
			return nRet;
		}

		public uint DeviceItemToString(ushort usModel, byte[] btItem, out string strAddress, bool bBit)
		{
			strAddress = "";
			if(m_api == null || btItem == null)
			{
				return uint.MaxValue;
			}
			return m_api.DeviceItemToString(usModel, btItem, ref strAddress, bBit);
		}

		/// <summary>
		/// Table block: "PEXT", u16 entry count, then per entry u16 model, u16 use count, u16 name
		/// length and the name in UTF-16LE. All numbers little-endian.
		/// </summary>
		private byte[] WriteInfo()
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms, Encoding.Unicode);
			bw.Write(Encoding.ASCII.GetBytes("PEXT"));
			int iEntries = 0;
			for(int i = 1; i <= EXT_MODEL_MAX; i++)
			{
				if(m_strNames[i] != null && m_strNames[i] != "") iEntries++;
			}
			bw.Write((ushort) iEntries);
			for(int i = 1; i <= EXT_MODEL_MAX; i++)
			{
				if(m_strNames[i] == null || m_strNames[i] == "") continue;
				bw.Write((ushort) i);
				bw.Write((ushort) Math.Max(0, Math.Min(m_iCounts[i], 0xFFFF)));
				bw.Write((ushort) m_strNames[i].Length);
				bw.Write(Encoding.Unicode.GetBytes(m_strNames[i]));
			}
			bw.Flush();
			return ms.ToArray();
		}

		private void ReadInfo(byte[] btInfo)
		{
			if(btInfo == null || btInfo.Length < 6 || Encoding.ASCII.GetString(btInfo, 0, 4) != "PEXT")
			{
				return;
			}
			try
			{
				System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(btInfo, 4, btInfo.Length - 4));
				int iEntries = br.ReadUInt16();
				for(int i = 0; i < iEntries; i++)
				{
					int iModel = br.ReadUInt16();
					int iCount = br.ReadUInt16();
					int iLen = br.ReadUInt16();
					string strName = Encoding.Unicode.GetString(br.ReadBytes(iLen * 2));
					SetEXTModelInfo(iModel, strName, iCount);
				}
			}
			catch(System.IO.EndOfStreamException)
			{
			}
		}
	}
}
