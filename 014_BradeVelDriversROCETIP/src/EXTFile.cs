using System;
using System.IO;
using System.Text;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The driver's tag files: models 4 to 35, each with a name, the number of nodes that use it
	/// and its tag data (DriverStorage's image). Models 0 to 3 are built-in series without a
	/// file. Everything goes through the driver's IDriverAPIs, one ext-file data block per model;
	/// the block of model 0 holds the table of names and use counts (see WriteInfo).
	/// </summary>
	public class EXTFile
	{
		public const int FIRST_MODEL = 4;
		public const int LAST_MODEL = 35;
		private const ushort INFO_MODEL = 0;

		public uint m_ulMaxEXTFileSize = 512 * 1024;

		private IDriverAPIs m_api;
		private int m_iMaxModel;
		private string[] m_strNames = new string[LAST_MODEL + 1];
		private int[] m_iCounts = new int[LAST_MODEL + 1];
		private byte[][] m_btData = new byte[LAST_MODEL + 1][];

		/// <summary>
		/// Reads the table and the data of models 4 to iMaxModel through api and keeps api for
		/// SaveEXTFile. A null api loads nothing and returns false.
		/// </summary>
		public bool LoadEXTFile(IDriverAPIs api, int iMaxModel)
		{
			m_api = api;
			m_iMaxModel = Math.Min(iMaxModel, LAST_MODEL);
			for( int i = 0; i <= LAST_MODEL; i++ )
			{
				m_strNames[i] = "";
				m_iCounts[i] = 0;
				m_btData[i] = null;
			}
			if( m_api == null )
			{
				return false;
			}
			ReadInfo(m_api.GetExtFileData(INFO_MODEL));
			for( int i = FIRST_MODEL; i <= m_iMaxModel; i++ )
			{
				m_btData[i] = m_api.GetExtFileData((ushort)i);
			}
			return true;
		}

		/// <summary>
		/// Writes the table and every model's data back; a model without data is deleted.
		/// </summary>
		public bool SaveEXTFile()
		{
			if( m_api == null )
			{
				return false;
			}
			bool bRet = m_api.SetExtFileData(INFO_MODEL, WriteInfo()) == 0;
			for( int i = FIRST_MODEL; i <= m_iMaxModel; i++ )
			{
				bRet &= m_api.SetExtFileData((ushort)i, m_btData[i]) == 0;
			}
			return bRet;
		}

		/// <summary>
		/// Name ("" for an empty slot) and use count; true when the model holds a tag file.
		/// </summary>
		public bool GetEXTModelInfo(int iModel, out string strName, out int iCount)
		{
			strName = GetModelName(iModel);
			iCount = IsModel(iModel) ? m_iCounts[iModel] : 0;
			return strName.Length > 0;
		}

		public string GetModelName(int iModel)
		{
			return IsModel(iModel) ? m_strNames[iModel] : "";
		}

		public bool IsValidModel(int iModel)
		{
			return GetModelName(iModel).Length > 0;
		}

		/// <summary>
		/// Removes the model's name, use count and data.
		/// </summary>
		public void DeleteModel(int iModel)
		{
			if( IsModel(iModel) )
			{
				m_strNames[iModel] = "";
				m_iCounts[iModel] = 0;
				m_btData[iModel] = null;
			}
		}

		/// <summary>
		/// One node less uses the model. A built-in series (below 4) has nothing to release and
		/// answers true; false only for a model out of range.
		/// </summary>
		public bool ReleaseModel(int iModel)
		{
			if( iModel < FIRST_MODEL )
			{
				return true;
			}
			if( !IsModel(iModel) )
			{
				return false;
			}
			if( m_iCounts[iModel] > 0 )
			{
				m_iCounts[iModel]--;
			}
			return true;
		}

		public void AddRefModel(int iModel)
		{
			if( IsValidModel(iModel) )
			{
				m_iCounts[iModel]++;
			}
		}

		/// <summary>
		/// The lowest model without a tag file, or -1 when all are taken.
		/// </summary>
		public int GetFreeModel()
		{
			for( int i = FIRST_MODEL; i <= m_iMaxModel; i++ )
			{
				if( !IsValidModel(i) )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The model (other than iExcept) holding a file of that name, ignoring case; -1 if none.
		/// </summary>
		public int FindModel(string strName, int iExcept)
		{
			for( int i = FIRST_MODEL; i <= LAST_MODEL; i++ )
			{
				if( i != iExcept && string.Compare(m_strNames[i], strName, true) == 0 )
				{
					return i;
				}
			}
			return -1;
		}

		public byte[] GetModelData(int iModel)
		{
			return IsModel(iModel) ? m_btData[iModel] : null;
		}

		/// <summary>
		/// Names the model and replaces its data, keeping its use count. Refused (false) when the
		/// tag files together would pass m_ulMaxEXTFileSize.
		/// </summary>
		public bool SetModel(int iModel, string strName, byte[] btData)
		{
			if( !IsModel(iModel) )
			{
				return false;
			}
			long lSize = btData.Length;
			for( int i = FIRST_MODEL; i <= LAST_MODEL; i++ )
			{
				if( i != iModel && m_btData[i] != null )
				{
					lSize += m_btData[i].Length;
				}
			}
			if( lSize > m_ulMaxEXTFileSize )
			{
				return false;
			}
			m_strNames[iModel] = strName;
			m_btData[iModel] = btData;
			return true;
		}

		private bool IsModel(int iModel)
		{
			return iModel >= FIRST_MODEL && iModel <= m_iMaxModel;
		}

		/// <summary>
		/// Table block: "IOIX", u16 entry count, then per tag file u16 model, u16 use count, u16
		/// name length and the name in UTF-16LE. Numbers little-endian.
		/// </summary>
		private byte[] WriteInfo()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(Encoding.ASCII.GetBytes("IOIX"));
			bw.Write((ushort)0);
			ushort usEntries = 0;
			for( int i = FIRST_MODEL; i <= m_iMaxModel; i++ )
			{
				if( m_strNames[i].Length > 0 )
				{
					bw.Write((ushort)i);
					bw.Write((ushort)Math.Min(m_iCounts[i], 0xFFFF));
					bw.Write((ushort)m_strNames[i].Length);
					bw.Write(Encoding.Unicode.GetBytes(m_strNames[i]));
					usEntries++;
				}
			}
			bw.Seek(4, SeekOrigin.Begin);
			bw.Write(usEntries);
			return ms.ToArray();
		}

		private void ReadInfo(byte[] btInfo)
		{
			if( btInfo == null || btInfo.Length < 6 || Encoding.ASCII.GetString(btInfo, 0, 4) != "IOIX" )
			{
				return;
			}
			BinaryReader br = new BinaryReader(new MemoryStream(btInfo, 4, btInfo.Length - 4));
			try
			{
				int iEntries = br.ReadUInt16();
				for( int i = 0; i < iEntries; i++ )
				{
					int iModel = br.ReadUInt16();
					int iCount = br.ReadUInt16();
					string strName = Encoding.Unicode.GetString(br.ReadBytes(br.ReadUInt16() * 2));
					if( IsModel(iModel) )
					{
						m_strNames[iModel] = strName;
						m_iCounts[iModel] = iCount;
					}
				}
			}
			catch( EndOfStreamException )
			{
			}
		}
	}
}
