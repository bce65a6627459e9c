/*
 * Builds the driver's folder paths and fixed names once. The static constructor fixes two roots: a
 * base folder beside the executing assembly, and a document folder of
 * <DocumentRoot>\IODriver\NORLATIA. Every path property combines one of these roots with a
 * constant folder name. Because IodManagerBase.DocumentRoot is read only at type initialization,
 * later changes to it are not seen here.
 */
using System;
using System.IO;
using System.Reflection;
using BradeVel.IODriver.Library;

namespace norlatia.Misc
{
	/// <summary>
	/// NORLATIA driver configuration
	/// </summary>
	public static class NORLATIAConfig
	{
		#region const values
		private const string con_CORE = "CATACORE";
		private const string con_USER = "CATAUSER";
		private const string con_IODriverFolderName = "IODriver";
		private const string con_BaseFolderName  = "NORLATIA";
		private const string con_WorkFolderName  = "TEMP";
		private const string con_LogFolderName = "ErrorLog";

        private const string con_SysFolderName = @"Pro-face Shared\CoBrick 2.0";
		/// <summary>
		/// switch file name for EDS file
		/// </summary>
		private const string con_EDS_SwitchFile = @"NORLATIA.dat";
        public const string con_MutexName = @"Peltetro.Europe.CANopen.NORLATIA.Editor.Step5";
        public const string con_CatalogMutexName = @"Peltetro.Europe.CANopen.NORLATIA.Editor.Catalog.Step5";
		
		/// <summary>
		/// 127 is the highest CANopen node ID, and it still fits the signed byte that DriverInfo
		/// stores.
		/// </summary>
		public const ushort m_MasterID = 127;
		#endregion

		#region private fields
		private static string m_AppLocation;
		private static string m_BaseFolder;
		private static string m_DocumentFolder;
		#endregion

		#region property
		/// <summary>
		/// Log output folder
		/// </summary>
		public static string p_LogFolder
		{
			// For example, a DocumentRoot of D gives D\IODriver\NORLATIA\ErrorLog.
			get { return Path.Combine(m_DocumentFolder, con_LogFolderName); }
		}

		/// <summary>
		/// The user catalog sits directly in the document folder, as
		/// &lt;DocumentRoot&gt;\IODriver\NORLATIA\CATAUSER.
		/// </summary>
		public static string p_SourceCatalogUser
		{
			get { return Path.Combine(m_DocumentFolder, con_USER); }
		}

		public static string p_SourceCatalogCore
		{
			// The core catalog sits beside the executing assembly, as <assembly
			// dir>\NORLATIA\CATACORE.
			get { return Path.Combine(m_BaseFolder, con_CORE); }
		}

		public static string p_CatalogManagerWorkFolder
		{
			// Nested under the project root, as <DocumentRoot>\IODriver\NORLATIA\TEMP\CATAUSER.
			get { return Path.Combine(p_ProjectRoot, con_USER); }
		}

		/// <summary>
		/// Work files go to &lt;DocumentRoot&gt;\IODriver\NORLATIA\TEMP.
		/// </summary>
		public static string p_ProjectRoot
		{
			get { return Path.Combine(m_DocumentFolder, con_WorkFolderName); }
		}
		
		public static string p_DocumentFolder
		{
			get { return m_DocumentFolder; }
		}

        public static string p_Sys
        {
            get
            {
                // The folder the CANopen library is installed in: beside this assembly.
                return m_AppLocation;
            }
        }

        public static string p_MasterName
        {
            get
            {
                return "CA5-CANALL_EX-01";
            }
        }

        /// <summary>
        /// Returns the same array instance on every call, so all callers share its elements.
        /// </summary>
        public static string[] p_MandatoryDevices
        {
            get
            {
                return m_CatalogDevices;
            }
        }
        #endregion

        #region private fields
        /// <summary>
        /// Static field initializers run before the static constructor body. This is safe here
        /// because p_MasterName returns a constant and needs no folder values.
        /// </summary>
        private static readonly string[] m_CatalogDevices = { p_MasterName, "PFHTB_001E" };
        #endregion

        #region ctor
        static NORLATIAConfig()
		{
			// Each path depends on the one before, so this order is required: the assembly's
			// directory, then the base folder under it, then the document folder.
			m_AppLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			m_BaseFolder = Path.Combine(m_AppLocation, con_BaseFolderName);
            m_DocumentFolder = Path.Combine(IodManagerBase.DocumentRoot, con_IODriverFolderName);
            m_DocumentFolder = Path.Combine(m_DocumentFolder, con_BaseFolderName);
		}
		#endregion
	}
}
