using System;

namespace BradeVel.IODriver.Library
{
	/// <summary>
	/// The editor's services behind IodManagerBase.NeedToGetIOTree, NeedToUpdateNode,
	/// NeedToDeleteNode and GetLogicSystemInfo*. The editor sets one object in IodManagerBase.Host.
	/// </summary>
	public interface IIODriverHost
	{
		/// <summary>current tree of driver drvid, null if there is none</summary>
		IOTreeNode GetIOTree(IodManagerBase manager, int drvid);

		/// <summary>
		/// Writes data into the project at the place chainOfData[0..level] names (child positions
		/// by Index), inserting it when that place is past the existing children. With
		/// rebuildChildren the node's children are built anew through the manager.
		/// </summary>
		void UpdateNode(IodManagerBase manager, int drvid, int level, IONodeData[] chainOfData, IONodeData data, bool rebuildChildren);

		/// <summary>deletes the node chainOfData[level] and its children from the project</summary>
		void DeleteNode(IodManagerBase manager, int drvid, int level, IONodeData[] chainOfData);

		/// <summary>a bit of the PLC program's system settings; false if unavailable</summary>
		bool GetLogicSystemInfoBit(int bitNo, out bool value);

		/// <summary>a double word of the PLC program's system settings; false if unavailable</summary>
		bool GetLogicSystemInfoDWord(int index, out uint value);
	}
}
