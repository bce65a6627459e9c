using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.Drivers.PRIVATO
{
	/// <summary>
	/// One variable. Name and comment sit in the file's string pool; VARFile fills the offset and
	/// length fields on load and save. m_usDeviceCode is the variable's own device code (bit 15
	/// set), given by SaveVARFile.
	/// </summary>
	public struct VAREntry
	{
		public string m_strVarName;
		public uint m_ulVarNameOffset;
		public ushort m_usVarNameLength;
		public ushort m_usDeviceCode;
		public ushort m_usDataType;
		public string m_strComment;
		public uint m_ulCommentOffset;
		public ushort m_usCommentLength;
		public uint m_ulAddress;
		public byte m_ucBitPosition;
		public byte m_ucDeviceType;
		public ushort m_usWorkSheet;
	}

	/// <summary>
	/// One worksheet, shown as "[configuration.]resource.worksheet".
	/// </summary>
	public struct VarWorksheet
	{
		public string m_strConfigurationName;
		public string m_strResourceName;
		public string m_strWorkSheetName;
	}

	/// <summary>
	/// One structure member.
	/// </summary>
	public struct VARSubItem
	{
		public string m_strName;
		public ushort m_usDataType;
	}

	/// <summary>
	/// One data type. An array has m_usArraySize != 0, m_usArrayType = element type id and
	/// m_sSubItemsInfo = start index. Otherwise m_sSubItemsInfo is the member count of
	/// m_stSubItems. m_usDataTypeSize is the size in words (0 for the bit type).
	/// </summary>
	public struct VARDataType
	{
		public string m_strName;
		public ushort m_usArraySize;
		public ushort m_usArrayType;
		public short m_sSubItemsInfo;
		public VARSubItem[] m_stSubItems;
		public ushort m_usDataTypeSize;
	}

	/// <summary>
	/// Sort record for the variable trees.
	/// </summary>
	public struct VAREntryForSort
	{
		public string m_strVarName;
		public int m_iIndex;
		public ushort m_usDataType;
	}

	/// <summary>
	/// Orders VAREntryForSort records by name, ignoring case.
	/// </summary>
	public class VAREntryComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return string.Compare(((VAREntryForSort) x).m_strVarName, ((VAREntryForSort) y).m_strVarName, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// The variable file of one model: worksheets, data types (standard ones first) and variables.
	/// Image layout (little-endian, strings UTF-16LE in a pool, offsets in bytes from the pool
	/// start, lengths in characters):
	///   header 32 bytes: "PVAR", u16 version, u16 standard type count, u16 worksheet count,
	///     u16 type count, u32 variable count, u32 offsets of the worksheet, type and variable
	///     tables and of the string pool;
	///   worksheet: 3 x (u32 offset, u16 length) = configuration, resource, worksheet;
	///   type: u32 name offset, u16 name length, u16 array size, u16 array type, i16 start or
	///     member count, u16 size in words, u16 member count, then per member u32 name offset,
	///     u16 name length, u16 type id;
	///   variable: the 12 VAREntry fields in order (24 bytes).
	/// </summary>
	public class VARFile
	{
		public const int VAR_NAME_MAX = 32;
		public const int VAR_MEMBER_NAME_MAX = 30;
		public const int VAR_HEADER_SIZE = 32;

		public int m_VAREntryCount = 0;
		public VAREntry[] m_VAREntryList = new VAREntry[0];
		public int m_WorkSheetCount = 0;
		public VarWorksheet[] m_stWorkSheetList = new VarWorksheet[0];
		public uint m_DataTypeCount = 0;
		public VARDataType[] m_stDataTypeList = new VARDataType[0];
		public int m_StandardDataTypesCount = 0;
		public Hashtable m_TblDataTypes = new Hashtable();

		private EXTFile m_EXTFile = null;
		private ushort m_usModel = 0;
		private ushort m_usVersion = 1;
		private ResourceManager m_rmString;

		/// <summary>
		/// Standard types: id 0 the bit type, id 1 the default type of a new variable, id 9 the
		/// string type. Sizes in words.
		/// </summary>
		private static readonly string[] s_strStandardNames = { "BOOL", "INT", "DINT", "UINT", "UDINT", "REAL", "WORD", "DWORD", "TIME", "STRING" };
		private static readonly ushort[] s_usStandardSizes = { 0, 1, 2, 1, 2, 2, 1, 2, 2, 16 };

		public VARFile()
		{
			m_rmString = new ResourceManager(string.Format("{0}.String", GetType().Namespace), System.Reflection.Assembly.GetExecutingAssembly());
			SetStandardDataTypes();
		}

		public bool Initialize(EXTFile ExtFile, ushort usModel)
		{
			return Initialize(ExtFile, usModel, true);
		}

		/// <summary>
		/// Reads the model's image from ExtFile. False when the model has no data or the data
		/// cannot be read.
		/// </summary>
		public bool Initialize(EXTFile ExtFile, ushort usModel, bool bShowMessage)
		{
			m_EXTFile = ExtFile;
			m_usModel = usModel;
			byte[] btData;
			if(ExtFile == null || !ExtFile.GetExtFileData(usModel, out btData))
			{
				return false;
			}
			try
			{
				return Read(btData);
			}
			catch(Exception)
			{
				return false;
			}
		}

		public bool GetVAREntry(int iIndex, out VAREntry stEntry)
		{
			stEntry = new VAREntry();
			if(iIndex < 0 || iIndex >= m_VAREntryCount)
			{
				return false;
			}
			stEntry = m_VAREntryList[iIndex];
			return true;
		}

		/// <summary>
		/// Builds an empty image for a new file: the standard types, no worksheets and no
		/// variables. iVersion goes into the header.
		/// </summary>
		public bool CreateVARFile(ushort usModel, string strName, int iVersion, out byte[] btData)
		{
			m_usModel = usModel;
			m_usVersion = (ushort) iVersion;
			SetStandardDataTypes();
			m_WorkSheetCount = 0;
			m_stWorkSheetList = new VarWorksheet[0];
			m_VAREntryCount = 0;
			m_VAREntryList = new VAREntry[0];
			btData = Write();
			return true;
		}

		/// <summary>
		/// Stores stEntries with this file's worksheets and types as the model's image. New
		/// entries get a free device code; existing codes stay. False when the EXT data would
		/// pass m_ulMaxEXTFileSize.
		/// </summary>
		public bool SaveVARFile(VAREntry[] stEntries)
		{
			if(m_EXTFile == null || stEntries.Length > 0x8000)
			{
				return false;
			}
			VAREntry[] stList = (VAREntry[]) stEntries.Clone();
			Hashtable tblUsed = new Hashtable();
			bool[] bNeedCode = new bool[stList.Length];
			for(int i = 0; i < stList.Length; i++)
			{
				ushort usCode = stList[i].m_usDeviceCode;
				bNeedCode[i] = (usCode & 0x8000) == 0 || tblUsed.ContainsKey(usCode);
				if(!bNeedCode[i])
				{
					tblUsed[usCode] = i;
				}
			}
			ushort usNext = 0x8000;
			for(int i = 0; i < stList.Length; i++)
			{
				if(!bNeedCode[i]) continue;
				while(tblUsed.ContainsKey(usNext)) usNext++;
				stList[i].m_usDeviceCode = usNext;
				tblUsed[usNext] = i;
			}

			VAREntry[] stOldList = m_VAREntryList;
			int iOldCount = m_VAREntryCount;
			m_VAREntryList = stList;
			m_VAREntryCount = stList.Length;
			byte[] btData = Write();
			if(m_EXTFile.GetEXTFileSize(m_usModel, btData) > m_EXTFile.m_ulMaxEXTFileSize)
			{
				m_VAREntryList = stOldList;
				m_VAREntryCount = iOldCount;
				return false;
			}
			return m_EXTFile.SetExtFileData(m_usModel, btData);
		}

		public bool AddDataType(bool bIsArray, string[] strData, out bool bModified, out int iIndex)
		{
			string strLogLine;
			return AddDataType(bIsArray, strData, out bModified, out iIndex, true, out strLogLine);
		}

		/// <summary>
		/// Adds a structure {name, member, type, member, type, ...} or an array {name, start, end,
		/// element type}, type names given by name. A user type of the same name is replaced in
		/// place (bModified true, same index); otherwise the type is appended. Bad names, unknown
		/// or recursive types and sizes over 65535 words are refused, with a message when
		/// bShowMessage, and the reason in strLogLine.
		/// </summary>
		public bool AddDataType(bool bIsArray, string[] strData, out bool bModified, out int iIndex, bool bShowMessage, out string strLogLine)
		{
			bModified = false;
			iIndex = -1;
			strLogLine = "";
			string strError = null;
			VARDataType stType = new VARDataType();
			int iExisting = (strData != null && strData.Length > 0 && m_TblDataTypes.ContainsKey(strData[0])) ? (int) m_TblDataTypes[strData[0]] : -1;

			if(strData == null || strData.Length < (bIsArray ? 4 : 3) || (!bIsArray && strData.Length % 2 == 0))
			{
				strError = "VAR_ERROR_LOG_ERROR2";
			}
			else if(!IsValidVarName(strData[0]) || (iExisting >= 0 && iExisting < m_StandardDataTypesCount))
			{
				strError = "VAR_MSG_ILLEGAL_VAR_NAME";
			}
			else if(bIsArray)
			{
				int iStart, iEnd;
				if(!int.TryParse(strData[1], out iStart) || !int.TryParse(strData[2], out iEnd) ||
					iStart < short.MinValue || iEnd > short.MaxValue || iEnd < iStart || iEnd - iStart + 1 > 0xFFFF)
				{
					strError = "VAR_ERROR_LOG_ERROR2";
				}
				else if(!m_TblDataTypes.ContainsKey(strData[3]) || (int) m_TblDataTypes[strData[3]] == iExisting)
				{
					strError = "VAR_ERROR_LOG_ERROR1";
				}
				else
				{
					stType.m_usArraySize = (ushort) (iEnd - iStart + 1);
					stType.m_usArrayType = (ushort) (int) m_TblDataTypes[strData[3]];
					stType.m_sSubItemsInfo = (short) iStart;
					stType.m_stSubItems = new VARSubItem[0];
					if((long) stType.m_usArraySize * GetStorageSize(stType.m_usArrayType) > 0xFFFF)
					{
						strError = "VAR_ERROR_LOG_ERROR2";
					}
				}
			}
			else
			{
				int iMembers = (strData.Length - 1) / 2;
				stType.m_sSubItemsInfo = (short) iMembers;
				stType.m_stSubItems = new VARSubItem[iMembers];
				long lSize = 0;
				for(int i = 0; i < iMembers && strError == null; i++)
				{
					string strMember = strData[1 + i * 2];
					string strType = strData[2 + i * 2];
					if(!IsValidVarName(strMember, VAR_MEMBER_NAME_MAX))
					{
						strError = "VAR_MSG_ILLEGAL_VAR_NAME";
					}
					else if(!m_TblDataTypes.ContainsKey(strType) || (int) m_TblDataTypes[strType] == iExisting)
					{
						strError = "VAR_ERROR_LOG_ERROR1";
					}
					for(int j = 0; j < i && strError == null; j++)
					{
						if(string.Compare(stType.m_stSubItems[j].m_strName, strMember, true) == 0)
						{
							strError = "VAR_MSG_SAME_VAR_NAME";
						}
					}
					if(strError == null)
					{
						stType.m_stSubItems[i].m_strName = strMember;
						stType.m_stSubItems[i].m_usDataType = (ushort) (int) m_TblDataTypes[strType];
						lSize += GetStorageSize(stType.m_stSubItems[i].m_usDataType);
					}
				}
				if(strError == null && lSize > 0xFFFF)
				{
					strError = "VAR_ERROR_LOG_ERROR2";
				}
			}

			if(strError == null && iExisting < 0 && m_DataTypeCount + 1 > 0xFFFF)
			{
				strError = "VAR_ERROR_LOG_ERROR2";
			}
			if(strError != null)
			{
				strLogLine = m_rmString.GetString(strError);
				if(bShowMessage)
				{
					MessageBox.Show(strLogLine, m_rmString.GetString("VAR_TITLE_STRUCTURE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				return false;
			}

			stType.m_strName = strData[0];
			stType.m_usDataTypeSize = 0;
			if(iExisting >= 0)
			{
				m_stDataTypeList[iExisting] = stType;
				bModified = true;
				iIndex = iExisting;
			}
			else
			{
				VARDataType[] stNewList = new VARDataType[m_stDataTypeList.Length + 1];
				m_stDataTypeList.CopyTo(stNewList, 0);
				stNewList[stNewList.Length - 1] = stType;
				m_stDataTypeList = stNewList;
				m_DataTypeCount = (uint) stNewList.Length;
				iIndex = stNewList.Length - 1;
				m_TblDataTypes[stType.m_strName] = iIndex;
			}
			m_stDataTypeList[iIndex].m_usDataTypeSize = (ushort) ComputeSize(iIndex, 0);
			return true;
		}

		/// <summary>
		/// Removes a user type. Ids above it move down by one in the other types' members and
		/// element types; the caller renumbers its variables.
		/// </summary>
		public bool DeleteDataType(int iIndex)
		{
			if(iIndex < m_StandardDataTypesCount || iIndex >= m_DataTypeCount)
			{
				return false;
			}
			VARDataType[] stNewList = new VARDataType[m_stDataTypeList.Length - 1];
			for(int i = 0, j = 0; i < m_stDataTypeList.Length; i++)
			{
				if(i == iIndex) continue;
				VARDataType stType = m_stDataTypeList[i];
				if(stType.m_usArraySize != 0 && stType.m_usArrayType > iIndex)
				{
					stType.m_usArrayType--;
				}
				if(stType.m_usArraySize == 0 && stType.m_stSubItems != null)
				{
					stType.m_stSubItems = (VARSubItem[]) stType.m_stSubItems.Clone();
					for(int k = 0; k < stType.m_stSubItems.Length; k++)
					{
						if(stType.m_stSubItems[k].m_usDataType > iIndex)
						{
							stType.m_stSubItems[k].m_usDataType--;
						}
					}
				}
				stNewList[j++] = stType;
			}
			m_stDataTypeList = stNewList;
			m_DataTypeCount = (uint) stNewList.Length;
			RebuildTypeTable();
			return true;
		}

		public static bool IsValidVarName(string strName)
		{
			return IsValidVarName(strName, VAR_NAME_MAX);
		}

		/// <summary>
		/// 1 to iMaxLength characters: letters, digits, '_' or any character above U+00FF, not
		/// starting with a digit.
		/// </summary>
		public static bool IsValidVarName(string strName, int iMaxLength)
		{
			if(strName == null || strName.Length == 0 || strName.Length > iMaxLength || Char.IsDigit(strName[0]))
			{
				return false;
			}
			foreach(char c in strName)
			{
				if(!Char.IsLetterOrDigit(c) && c != '_' && c <= (char) 255)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Words a value of the type takes; the bit type takes one word.
		/// </summary>
		private int GetStorageSize(int iType)
		{
			return Math.Max(1, (int) m_stDataTypeList[iType].m_usDataTypeSize);
		}

		private long ComputeSize(int iType, int iDepth)
		{
			VARDataType stType = m_stDataTypeList[iType];
			if(iType < m_StandardDataTypesCount || iDepth > 64)
			{
				return stType.m_usDataTypeSize;
			}
			if(stType.m_usArraySize != 0)
			{
				return stType.m_usArraySize * Math.Max(1, ComputeSize(stType.m_usArrayType, iDepth + 1));
			}
			long lSize = 0;
			for(int i = 0; i < stType.m_sSubItemsInfo; i++)
			{
				lSize += Math.Max(1, ComputeSize(stType.m_stSubItems[i].m_usDataType, iDepth + 1));
			}
			return Math.Min(lSize, 0xFFFF);
		}

		private void SetStandardDataTypes()
		{
			m_StandardDataTypesCount = s_strStandardNames.Length;
			m_stDataTypeList = new VARDataType[m_StandardDataTypesCount];
			for(int i = 0; i < m_StandardDataTypesCount; i++)
			{
				m_stDataTypeList[i].m_strName = s_strStandardNames[i];
				m_stDataTypeList[i].m_usDataTypeSize = s_usStandardSizes[i];
				m_stDataTypeList[i].m_stSubItems = new VARSubItem[0];
			}
			m_DataTypeCount = (uint) m_StandardDataTypesCount;
			RebuildTypeTable();
		}

		private void RebuildTypeTable()
		{
			m_TblDataTypes = new Hashtable();
			for(int i = 0; i < m_stDataTypeList.Length; i++)
			{
				m_TblDataTypes[m_stDataTypeList[i].m_strName] = i;
			}
		}

		#region Image
		private class StringPool
		{
			public MemoryStream m_Stream = new MemoryStream();
			public uint Add(string str, out ushort usLength)
			{
				str = (str == null) ? "" : str;
				uint ulOffset = (uint) m_Stream.Length;
				byte[] bt = Encoding.Unicode.GetBytes(str);
				m_Stream.Write(bt, 0, bt.Length);
				usLength = (ushort) str.Length;
				return ulOffset;
			}
		}

		private byte[] Write()
		{
			StringPool pool = new StringPool();
			MemoryStream msWs = new MemoryStream(), msType = new MemoryStream(), msVar = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(msWs);
			ushort usLen;
			foreach(VarWorksheet stWs in m_stWorkSheetList)
			{
				bw.Write(pool.Add(stWs.m_strConfigurationName, out usLen)); bw.Write(usLen);
				bw.Write(pool.Add(stWs.m_strResourceName, out usLen)); bw.Write(usLen);
				bw.Write(pool.Add(stWs.m_strWorkSheetName, out usLen)); bw.Write(usLen);
			}
			bw.Flush();
			bw = new BinaryWriter(msType);
			foreach(VARDataType stType in m_stDataTypeList)
			{
				VARSubItem[] stItems = (stType.m_usArraySize == 0 && stType.m_stSubItems != null) ? stType.m_stSubItems : new VARSubItem[0];
				bw.Write(pool.Add(stType.m_strName, out usLen)); bw.Write(usLen);
				bw.Write(stType.m_usArraySize);
				bw.Write(stType.m_usArrayType);
				bw.Write(stType.m_sSubItemsInfo);
				bw.Write(stType.m_usDataTypeSize);
				bw.Write((ushort) stItems.Length);
				foreach(VARSubItem stItem in stItems)
				{
					bw.Write(pool.Add(stItem.m_strName, out usLen)); bw.Write(usLen);
					bw.Write(stItem.m_usDataType);
				}
			}
			bw.Flush();
			bw = new BinaryWriter(msVar);
			for(int i = 0; i < m_VAREntryList.Length; i++)
			{
				m_VAREntryList[i].m_ulVarNameOffset = pool.Add(m_VAREntryList[i].m_strVarName, out m_VAREntryList[i].m_usVarNameLength);
				m_VAREntryList[i].m_ulCommentOffset = pool.Add(m_VAREntryList[i].m_strComment, out m_VAREntryList[i].m_usCommentLength);
				VAREntry e = m_VAREntryList[i];
				bw.Write(e.m_ulVarNameOffset); bw.Write(e.m_usVarNameLength); bw.Write(e.m_usDeviceCode); bw.Write(e.m_usDataType);
				bw.Write(e.m_ulCommentOffset); bw.Write(e.m_usCommentLength); bw.Write(e.m_ulAddress);
				bw.Write(e.m_ucBitPosition); bw.Write(e.m_ucDeviceType); bw.Write(e.m_usWorkSheet);
			}
			bw.Flush();

			MemoryStream ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			uint ulWs = VAR_HEADER_SIZE;
			uint ulType = ulWs + (uint) msWs.Length;
			uint ulVar = ulType + (uint) msType.Length;
			uint ulPool = ulVar + (uint) msVar.Length;
			bw.Write(Encoding.ASCII.GetBytes("PVAR"));
			bw.Write(m_usVersion);
			bw.Write((ushort) m_StandardDataTypesCount);
			bw.Write((ushort) m_stWorkSheetList.Length);
			bw.Write((ushort) m_stDataTypeList.Length);
			bw.Write((uint) m_VAREntryList.Length);
			bw.Write(ulWs); bw.Write(ulType); bw.Write(ulVar); bw.Write(ulPool);
			bw.Write(msWs.ToArray()); bw.Write(msType.ToArray()); bw.Write(msVar.ToArray()); bw.Write(pool.m_Stream.ToArray());
			bw.Flush();
			return ms.ToArray();
		}

		private bool Read(byte[] btData)
		{
			if(btData.Length < VAR_HEADER_SIZE || Encoding.ASCII.GetString(btData, 0, 4) != "PVAR")
			{
				return false;
			}
			BinaryReader br = new BinaryReader(new MemoryStream(btData));
			br.ReadBytes(4);
			m_usVersion = br.ReadUInt16();
			int iStandard = br.ReadUInt16();
			int iWs = br.ReadUInt16();
			int iTypes = br.ReadUInt16();
			int iVars = (int) br.ReadUInt32();
			uint ulWs = br.ReadUInt32(), ulType = br.ReadUInt32(), ulVar = br.ReadUInt32(), ulPool = br.ReadUInt32();

			VarWorksheet[] stWsList = new VarWorksheet[iWs];
			br.BaseStream.Position = ulWs;
			for(int i = 0; i < iWs; i++)
			{
				stWsList[i].m_strConfigurationName = ReadString(btData, ulPool, br);
				stWsList[i].m_strResourceName = ReadString(btData, ulPool, br);
				stWsList[i].m_strWorkSheetName = ReadString(btData, ulPool, br);
			}
			VARDataType[] stTypes = new VARDataType[iTypes];
			br.BaseStream.Position = ulType;
			for(int i = 0; i < iTypes; i++)
			{
				stTypes[i].m_strName = ReadString(btData, ulPool, br);
				stTypes[i].m_usArraySize = br.ReadUInt16();
				stTypes[i].m_usArrayType = br.ReadUInt16();
				stTypes[i].m_sSubItemsInfo = br.ReadInt16();
				stTypes[i].m_usDataTypeSize = br.ReadUInt16();
				stTypes[i].m_stSubItems = new VARSubItem[br.ReadUInt16()];
				for(int j = 0; j < stTypes[i].m_stSubItems.Length; j++)
				{
					stTypes[i].m_stSubItems[j].m_strName = ReadString(btData, ulPool, br);
					stTypes[i].m_stSubItems[j].m_usDataType = br.ReadUInt16();
				}
			}
			VAREntry[] stVars = new VAREntry[iVars];
			br.BaseStream.Position = ulVar;
			for(int i = 0; i < iVars; i++)
			{
				stVars[i].m_ulVarNameOffset = br.ReadUInt32();
				stVars[i].m_usVarNameLength = br.ReadUInt16();
				stVars[i].m_usDeviceCode = br.ReadUInt16();
				stVars[i].m_usDataType = br.ReadUInt16();
				stVars[i].m_ulCommentOffset = br.ReadUInt32();
				stVars[i].m_usCommentLength = br.ReadUInt16();
				stVars[i].m_ulAddress = br.ReadUInt32();
				stVars[i].m_ucBitPosition = br.ReadByte();
				stVars[i].m_ucDeviceType = br.ReadByte();
				stVars[i].m_usWorkSheet = br.ReadUInt16();
				stVars[i].m_strVarName = Encoding.Unicode.GetString(btData, (int) (ulPool + stVars[i].m_ulVarNameOffset), stVars[i].m_usVarNameLength * 2);
				stVars[i].m_strComment = Encoding.Unicode.GetString(btData, (int) (ulPool + stVars[i].m_ulCommentOffset), stVars[i].m_usCommentLength * 2);
			}

			m_stWorkSheetList = stWsList;
			m_WorkSheetCount = iWs;
			m_stDataTypeList = stTypes;
			m_DataTypeCount = (uint) iTypes;
			m_StandardDataTypesCount = iStandard;
			m_VAREntryList = stVars;
			m_VAREntryCount = iVars;
			RebuildTypeTable();
			return true;
		}

		private static string ReadString(byte[] btData, uint ulPool, BinaryReader br)
		{
			uint ulOffset = br.ReadUInt32();
			int iLength = br.ReadUInt16();
			return Encoding.Unicode.GetString(btData, (int) (ulPool + ulOffset), iLength * 2);
		}
		#endregion
	}
}
