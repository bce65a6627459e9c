/*
 * Prepares and verifies the working folders and required files. Check runs DirectoryCheck, which
 * creates missing folders, may clear the project root and restores the user catalog from an
 * embedded resource. It then runs FileCheck, which requires fixed file lists in the system and
 * catalog folders. Every failure is raised as a bare Exception, and Check turns any exception into
 * false, so the caller learns only pass or fail. DriveCheck and RegistryCheck follow the same
 * throw-on-failure pattern.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using System.Reflection;
using Microsoft.Win32;

namespace norlatia.Misc
{
	/// <summary>
	/// EDS環境の健全性をチェックするクラス
	/// </summary>
	class IntegrityChecker
	{
		/// <summary>
		/// Each name in these arrays must exist in its folder for FileCheck to pass.
		/// m_CataUserFiles[0] is also the file that DirectoryCheck recreates.
		/// </summary>
		private readonly string[]	m_CoBrickFiles = new string[]
		{
			"Ixxat.BrickInterop.dll"
			};

		private readonly string[]	m_CataCoreFiles = new string[]
		{
			"CATACORE.FBC",
			"CA5-CANALL_EX-01.XDS",
			"PFHTB_001E.XDS",
		};

		private readonly string[]	m_CataUserFiles = new string[]
		{
			"CATAUSER.FBC",
		};

		#region public method
		/// <summary>
		/// 環境の健全性をチェックし正常だったばあいはtrue,異常であった場合はfalseを返す
		/// </summary>
		/// <returns></returns>
		public bool Check()
		{
			try
			{
				// DirectoryCheck runs first so that the folders and user catalog it creates are
				// present when FileCheck looks for them.
				DirectoryCheck();

				FileCheck();
			}
			catch(System.Exception)
			{
				return	false;
			}

			return	true;
		}
		#endregion

		
		#region private method
		private void DirectoryCheck()
		{
			//ドキュメントフォルダの確認
			Utility.SecureDestinationDir(NORLATIAConfig.p_DocumentFolder, true);

			//作業フォルダがあるかどうか
			DirectoryInfo	di = new DirectoryInfo(NORLATIAConfig.p_ProjectRoot);

			if(!di.Exists)
			{
				di.Create();
			}
			else
			{
				Semaphore	sp;
				try
				{
					// OpenExisting throws WaitHandleCannotBeOpenedException when no semaphore of
					// this name exists. Only in that case is the project root cleared, and errors
					// from clearing are ignored.
					sp	= Semaphore.OpenExisting("Peltetro.Europe.CANopen.NORLATIA.Editor.Step5");
					sp.Close();
				}
				catch(WaitHandleCannotBeOpenedException)
				{
					try
					{
						Utility.Clean(NORLATIAConfig.p_ProjectRoot);
					}
					catch(System.Exception)
					{
					}
				}
			}

			
			//ユーザーカタログフォルダが存在しているかどうか
			di	= new DirectoryInfo(NORLATIAConfig.p_SourceCatalogUser);

			if(!di.Exists)
			{
				//デフォルトが存在していないので生成
				di.Create();
			}

			//ユーザーカタログが存在しているかどうか
			FileInfo	fi	= new FileInfo(Path.Combine(NORLATIAConfig.p_SourceCatalogUser, m_CataUserFiles[0]));

			if(!fi.Exists)
			{
				//デフォルトが存在していないので生成
				Assembly	asm	= Assembly.GetExecutingAssembly();
				// If the resource is absent, the stream is null and the reader constructor throws,
				// so Check returns false.
				Stream	s	= asm.GetManifestResourceStream(
					"norlatia.CoBrickWrappers.CatalogEditor.CATAUSER.FBC");
			
				BinaryReader	br	= new BinaryReader(s);
				FileStream		fs	= fi.Create();
				
				// The whole resource is copied in one write, with its length cast to int.
				fs.Write(br.ReadBytes((int)br.BaseStream.Length), 0,
					(int)br.BaseStream.Length);

				fs.Close();
				br.Close();
			}
			

			//カタログエディタ作業フォルダが存在するか？
			di	= new DirectoryInfo(NORLATIAConfig.p_CatalogManagerWorkFolder);
			if(!di.Exists)
			{
				//存在しないなら作る
				di.Create();
			}
		}

		private void FileCheck()
		{
			DirectoryInfo	di = new DirectoryInfo(NORLATIAConfig.p_Sys);
			string			strFilePath;

			// A missing folder fails in the same way as a missing file.
			if(di.Exists)
			{
				foreach(string strFile in m_CoBrickFiles)
				{
					strFilePath	= Path.Combine(NORLATIAConfig.p_Sys, strFile);
					if(!File.Exists(strFilePath))
					{
						throw new System.Exception();
					}
				}
			}
			else
			{
				throw new System.Exception();
			}

			di = new DirectoryInfo(NORLATIAConfig.p_SourceCatalogCore);

			if(di.Exists)
			{
				foreach(string strFile in m_CataCoreFiles)
				{
					strFilePath	= Path.Combine(NORLATIAConfig.p_SourceCatalogCore, strFile);
					if(!File.Exists(strFilePath))
					{
						throw new System.Exception();
					}
				}
			}
			else
			{
				throw new System.Exception();
			}

			di = new DirectoryInfo(NORLATIAConfig.p_SourceCatalogUser);

			if(di.Exists)
			{
				foreach(string strFile in m_CataUserFiles)
				{
					strFilePath	= Path.Combine(NORLATIAConfig.p_SourceCatalogUser	, strFile);
					if(!File.Exists(strFilePath))
					{
						throw new System.Exception();
					}
				}
			}
			else
			{
				throw new System.Exception();
			}
		}

		private void DriveCheck()
		{
			DirectoryInfo	di	= new DirectoryInfo(NORLATIAConfig.p_ProjectRoot);
			 DriveInfo		dv	= new DriveInfo(di.Root.Name);
			
			// Fails when the drive holding the project root has fewer than 100,000,000 bytes free.
			if(dv.AvailableFreeSpace < 100000000L)
			{
				throw new System.Exception();
			}
		}

		private void RegistryCheck()
		{
			RegistryKey	hkcr = Registry.ClassesRoot;
			RegistryKey	clsid = hkcr.OpenSubKey("CLSID");
			
			// Each of the three class IDs must exist under HKEY_CLASSES_ROOT\CLSID. The finally
			// block closes both parent keys whether or not a check throws.
			try
			{
				RegistryKey	key;

				//Ixxatのクラスが登録されているか
				key = clsid.OpenSubKey("{24D782F1-AAE2-11D2-85D4-0000D11A3331}");
				if(key == null)
				{
					throw new System.Exception();
				}
				key.Close();
				
				key = clsid.OpenSubKey("{24D7830D-AAE2-11D2-85D4-0000D11A3331}");
				if(key == null)
				{
					throw new System.Exception();
				}
				key.Close();
			
				//CoBrickFactoryIが登録されているか
				key	 = clsid.OpenSubKey("{ABCBEF34-46DA-4989-B7B2-2B9A2349EC5C}");
				if(key == null)
				{
					throw new System.Exception();
				}
				key.Close();

			}
			finally
			{
				clsid.Close();
				hkcr.Close();
			}
		}

		#endregion

	}
}
