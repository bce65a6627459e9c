using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BradeVel.IODriver.Library
{
	/// <summary>
	/// Base of every I/O driver's IodManager (IIODriver): the contract the editor calls, and the
	/// editor's services the drivers call back, which go to the object the editor sets in Host.
	/// </summary>
	public abstract class IodManagerBase
	{
		/// <summary>
		/// Which caption the editor asks for. The parts spell the members differently; the
		/// spellings of one meaning share a value.
		/// </summary>
		public enum CaptionType
		{
			Editor = 0, NAME = 0, CAPTION_IODOM = 0, SHORT = 0, ect_SimpleName = 0, Exist = 0,
			View = 1, Graphical = 1, NODENAME = 1, CAPTION_CONFIG = 1, LONG = 1, ect_FullName = 1, NotExist = 1,
			Address = 2,
			eGcDrvModel = 3
		}

		private static string documentRoot = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		private string configFilename = string.Empty;
		private byte[] configData = null;

		protected IodManagerBase()
		{
		}

		/// <summary>the editor's services; set by the editor before it creates a driver</summary>
		public static IIODriverHost Host { get; set; }

		/// <summary>the editor's documents folder</summary>
		public static string DocumentRoot
		{
			get { return documentRoot; }
			set { documentRoot = value; }
		}

		#region editor services
		/// <summary>current I/O tree of driver drvid, or null</summary>
		public IOTreeNode NeedToGetIOTree(int drvid)
		{
			return Host == null ? null : Host.GetIOTree(this, drvid);
		}

		/// <summary>
		/// Writes a node into the project (inserts it when new); rebuildChildren makes the editor
		/// build its children anew. The last flag is unused.
		/// </summary>
		public void NeedToUpdateNode(int drvid, int level, IONodeData[] chainOfData, IONodeData data, bool rebuildChildren, bool reserved)
		{
			if (Host != null)
				Host.UpdateNode(this, drvid, level, chainOfData, data, rebuildChildren);
		}

		/// <summary>deletes a node and its children from the project</summary>
		public void NeedToDeleteNode(int drvid, int level, IONodeData[] chainOfData)
		{
			if (Host != null)
				Host.DeleteNode(this, drvid, level, chainOfData);
		}

		/// <summary>reads a bit of the logic system info; false (value untouched) if unavailable</summary>
		public bool GetLogicSystemInfoBit(int bitNo, ref bool value)
		{
			bool bit;
			if (Host == null || !Host.GetLogicSystemInfoBit(bitNo, out bit))
				return false;
			value = bit;
			return true;
		}

		/// <summary>the same with the bit named by an enum member (its value is the bit number)</summary>
		public bool GetLogicSystemInfoBit(Enum kind, out bool value)
		{
			value = false;
			return GetLogicSystemInfoBit(Convert.ToInt32(kind), ref value);
		}

		/// <summary>reads a double word of the logic system info; false (value untouched) if unavailable</summary>
		public bool GetLogicSystemInfoDWord(int index, ref uint value)
		{
			uint dword;
			if (Host == null || !Host.GetLogicSystemInfoDWord(index, out dword))
				return false;
			value = dword;
			return true;
		}
		#endregion

		#region driver contract
		public abstract string GetDriverName(CultureInfo ci);
		public abstract IODriverIdentity GetDriverIdentity();
		public abstract int LevelCount { get; }
		public abstract int GetChildrenCount(int level, IONodeData[] chainOfData);
		public abstract IONodeData CreateNodeData(int level, int index);
		public abstract IONodeData CreateNodeData(int level, int index, byte[] bytes);
		public abstract bool SetDefaultToNode(int level, IONodeData[] chainOfData, int index);
		public abstract bool ShowDriverSetup(Control parentControl, IOTreeNode rootNode);
		public abstract void Reload(int drvid);
		public abstract bool Clear();
		public abstract string GetCaption(int level, IONodeData[] chainOfData, CaptionType type);
		public abstract string GetIECAddress(int level, IONodeData[] chainOfData);
		public abstract Image GetImage(int level, IONodeData[] chainOfData);
		public abstract bool GetTerminalType(int level, IONodeData[] chainOfData, out eIoVarType vartype, out eIoInOutType iotype);
		public abstract string GetLevelName(int level);
		public abstract int CheckError(int level, IONodeData[] chainOfData, eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements);
		public abstract string GetErrorString(int errorid, CultureInfo ci);
		public abstract DialogResult AboutDialog(IWin32Window owner);
		public abstract bool SetModel(int baseboardID);
		public abstract bool ChangeModel(int baseboardID, IONodeData oldRootNode, out IONodeData newRootNode);
		public abstract bool CanChangeModel(int baseboardID, IONodeData rootNode, IWin32Window owner, CultureInfo ci);
		public abstract int GetExtenalIoBoardID(int baseboardID, long supportMachineType);

		/// <summary>called when the driver is no longer used: releases what the base holds</summary>
		public virtual void DisposeDriver()
		{
			configData = null;
		}

		/// <summary>name of the driver's configuration file</summary>
		public virtual string ConfigFilename
		{
			get { return configFilename; }
			set { configFilename = value; }
		}

		/// <summary>the driver's configuration data, which the editor saves with the project (null if none)</summary>
		public virtual byte[] GetConfigData()
		{
			return configData;
		}

		/// <summary>restores the configuration data saved with the project</summary>
		public virtual bool SetConfigData(byte[] data)
		{
			configData = data;
			return true;
		}

		/// <summary>checks the values on the setup page</summary>
		public virtual void Validate()
		{
		}

		/// <summary>drops the pending edits of the setup page</summary>
		public virtual void CancelEditing()
		{
		}
		#endregion
	}
}
