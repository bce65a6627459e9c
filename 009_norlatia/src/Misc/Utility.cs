/*
 * Static helpers with no shared state, in three groups. Some show message boxes for out-of-range
 * or illegal input. Some pack marshalable structures back to back into a byte array and unpack
 * them in the same order. The rest handle files: they pick a timestamped temp folder name, clear
 * read-only attributes, delete leftover .fbr folders and .cdc files, sum directory sizes and check
 * free drive space.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace norlatia.Misc
{
	/// <summary>
	/// CoBrick 유틸리티 프로그램
	///
	/// </summary>
	public static class Utility
	{

		public static void Alert(Exception exception)
		{
		}

		/// <summary>
		/// Range 초과/모자라면 경고
		/// </summary>
		public static void ArugumentOutOfRangeError(ArgumentOutOfRangeException outOfRangeExceptoin, Control pCtrl, Control pParent)
		{
            // The message is the illegal-value text followed by the control's current text in
            // parentheses, and the box is owned by pParent.
            MessageBox.Show(pParent, String.Format("{0} ({1})", StringTbl.GEN_HIGHLOW_ILLEGAL, pCtrl.Text), StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 이 manager helper 에서 모든 builder 를 관리하느데 사용된다.  object 들의 List를 받아 byte[]로 변환한다.
		/// 예) byte[] = ConvertToBYTEs( new object[]{nodeInfo, commOpt, netOpt});
		/// </summary>
		public static byte[] ConvertToBYTEs( object[] var)
		{
			
			// The first pass only totals the sizes. For example, structures of 8 and 4 bytes give
			// a 12-byte array, and the second structure starts at offset 8 with no padding between
			// them.
			int length = 0;
			for ( int i=0;i<var.Length;i++)
			{
				if (var != null)
				{
					length += Marshal.SizeOf(var[i]);
				}
			}

			byte[] arr = new byte[length];
			
			// The array is pinned so that its address stays fixed while StructureToPtr writes into
			// it.
			GCHandle gch1 = GCHandle.Alloc(arr, GCHandleType.Pinned);
			IntPtr ptrVal = gch1.AddrOfPinnedObject();
			
			//---- object 들의 크기만큼 memory 를 할당하고
			//---- 차례로 copy 한다.
			for ( int i = 0; i < var.Length; i++)
			{
				// fDeleteOld is false because the target bytes are a fresh array and hold no
				// earlier structure to release.
				Marshal.StructureToPtr(var[i],ptrVal, false);
				ptrVal = new IntPtr(ptrVal.ToInt64() + Marshal.SizeOf(var[i]) );
			}
			gch1.Free();

			return arr;

		}

		/// <summary>
		/// byte[]를 변환하여 ArrayList 에 채운다.
		/// </summary>
		/// <param name="buffer">Marshal 할 Buffer</param>
		/// <param name="types">Marshal 할 Struct Type 들의 List </param>
		public static void ConvertFromBYTEs(byte[] buffer, ArrayList types)
		{
			// Each element of types is a sample instance whose runtime type gives the layout. It
			// is replaced in place by a new instance read at the running offset, so the list order
			// must match the packing order used by ConvertToBYTEs.
			GCHandle gch1 = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			try
			{
				IntPtr ptrVal = gch1.AddrOfPinnedObject();

				for ( int i = 0; i < types.Count; i++)
				{
					types[i] = Marshal.PtrToStructure( ptrVal, types[i].GetType() );
					ptrVal = new IntPtr(ptrVal.ToInt64() + Marshal.SizeOf(types[i]) );
				}
			}
			finally
			{
				// The pin is released even when PtrToStructure throws.
				gch1.Free();
			}
		}
		public static string GetTempFolderName(string directory)
		{
			//---- 적당한 temp directory 이름을 만든다
			string strTempFolder = directory;
			string strTempProjectPath = null;
			do
			{
				// The name is the UTC time down to ten-thousandths of a second, 18 digits. The
				// loop retries until no folder with that name plus a .fbr extension exists, yet
				// the returned path carries no extension.
				strTempProjectPath = DateTime.UtcNow.ToString("yyyyMMddHHmmssffff");
			} while(Directory.Exists( Path.ChangeExtension( Path.Combine(strTempFolder, strTempProjectPath), "fbr")) );

			return Path.Combine(strTempFolder, strTempProjectPath);
		}
		public static void SecureDestinationFile(string pPath)
		{
			FileInfo fInfo = new FileInfo(pPath);

			if( fInfo.Exists)
			{
				// The attribute is toggled with XOR only when it is set, because XOR on an unset
				// flag would set it.
				if ( (fInfo.Attributes & FileAttributes.ReadOnly) != 0 )
				{
					fInfo.Attributes = fInfo.Attributes ^ FileAttributes.ReadOnly;
				}
				// A file that does not exist is left alone, and no exception is raised.
				fInfo.Delete();
			}

		}
		/// <summary>
		/// Clears read-only on the directory, its files and its direct subdirectories without
		/// deleting anything. With bRecursive false, files inside subdirectories keep their
		/// attributes.
		/// </summary>
		public static void SecureDestinationDir(string pPath, bool bRecursive)
		{
			DirectoryInfo dInfo = new DirectoryInfo(pPath);
			if( dInfo.Exists)
			{
				if ( (dInfo.Attributes & FileAttributes.ReadOnly) != 0 )
				{
					dInfo.Attributes = dInfo.Attributes ^ FileAttributes.ReadOnly;
				}
				FileInfo[] fInfos = dInfo.GetFiles();
				foreach(FileInfo fInfo in fInfos)
				{
					if ( (fInfo.Attributes & FileAttributes.ReadOnly) != 0 )
					{
						fInfo.Attributes = fInfo.Attributes ^ FileAttributes.ReadOnly;
					}
				}

				DirectoryInfo[] dInfos = dInfo.GetDirectories();
				foreach( DirectoryInfo dInfo2 in dInfos)
				{
					if ( (dInfo2.Attributes & FileAttributes.ReadOnly) != 0 )
					{
						dInfo2.Attributes = dInfo2.Attributes ^ FileAttributes.ReadOnly;
					}
					if ( bRecursive )
						SecureDestinationDir(dInfo2.FullName, true);
				}
			}
		}

		public static void Clean(string directory)
		{
			//---- *.fbr 파일을 정리 한다.
			string[] tempDirectory = Directory.GetDirectories( directory, "*.fbr");
			// Each *.fbr folder directly under directory is deleted with all its contents. A
			// failure on one folder is ignored, and the loop moves on to the next.
			foreach ( string removeDir in tempDirectory)
			{
				try
				{
					Directory.Delete(removeDir, true);
				}
				catch (Exception){}
			}

			//---- *.cdc 파일을 정리 한다.
			string[] tempCDCDirectory = Directory.GetFiles( directory, "*.cdc");
			// Only *.cdc files at the top level are removed, and each failed delete is skipped.
			foreach ( string removeDir in tempCDCDirectory)
			{
				try
				{
					File.Delete(removeDir);
				}
				catch (Exception){}
			}

		}
		/// <summary>
		/// Adds up file lengths recursively through every subdirectory. A missing path counts as 0.
		/// </summary>
		public static long GetDirectorySize(string pPath)
		{
			long pSize = 0;
			DirectoryInfo dInfo = new DirectoryInfo(pPath);
			if( dInfo.Exists)
			{
				FileInfo[] fInfos = dInfo.GetFiles();

				foreach(FileInfo fInfo in fInfos)
				{
					pSize += fInfo.Length;
				}

				DirectoryInfo[] dInfos = dInfo.GetDirectories();
				foreach( DirectoryInfo dInfo2 in dInfos)
				{
					pSize += Utility.GetDirectorySize(dInfo2.FullName);
				}
				return pSize;
			}
			else
				return 0;
		}

		public static bool DriveCheck(string pPath, long pSizeNeeded)
		{
			DirectoryInfo dInfo = new DirectoryInfo( pPath );
			// Free space is checked on the drive holding the path's root. Needing exactly the free
			// amount still returns true; needing 1 byte more returns false.
			DriveInfo drive = new DriveInfo( dInfo.Root.Name );

			if ( drive.AvailableFreeSpace < pSizeNeeded)
			{
				return false;
			}
			return true;
		}


		private static string GetRangeFormat()
		{
			return StringTbl.RangeFormat;
		}

		public static void ShowRangeError( string strMessage, string strMin, string strMax)
		{
			ShowRangeError(strMessage, strMin, strMax, false);
		}



		private static void ShowRangeError( string strMessage, string strMin, string strMax, bool bHex)
		{
			// With a minimum of 1 and a maximum of 10, the range text is RangeFormat filled with
			// those two values, plus the Hex suffix when bHex is set.
			string strRange = String.Format( StringTbl.RangeFormat, strMin, strMax);
			if (bHex)
				strRange += StringTbl.Hex;
			
			ShowRangeError(strMessage, strRange);
		}

		private static void ShowRangeError( string strMessage, string strRange)
		{
			// An empty message falls back to the default MsgRange1 text. A null message throws
			// NullReferenceException at Length.
			if (strMessage.Length < 1)
			{
				MessageBox.Show(StringTbl.MsgRange1 + Environment.NewLine + String.Format(StringTbl.MsgRange2, strRange), StringTbl.TitleRange, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show(strMessage + Environment.NewLine + String.Format(StringTbl.MsgRange2, strRange), StringTbl.TitleRange, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private static void ShowInputError()
		{
			MessageBox.Show(StringTbl.MsgInput, StringTbl.TitleInput, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
