using System;

namespace BradeVel.IODriver.Library
{
	/// <summary>
	/// Data of one node of an I/O tree (driver, module, terminal ...). The editor keeps each node
	/// as the bytes of GetBytes and rebuilds it through IodManagerBase.CreateNodeData(level, index, bytes).
	/// </summary>
	public abstract class IONodeData
	{
		/// <summary>position of the node among its parent's children</summary>
		protected int index;
		private int varid = 0xffff;
		private int devoffset;
		private int bitno;

		protected IONodeData(int nIndex)
		{
			index = nIndex;
		}

		/// <summary>
		/// Rebuilds the node from stored bytes: the subclasses' constructors leave the parsing to FromBytes.
		/// </summary>
		protected IONodeData(int nIndex, byte[] bytes)
		{
			index = nIndex;
			FromBytes(nIndex, bytes);
		}

		public int Index
		{
			get { return index; }
		}

		public abstract IONodeData Clone();
		protected abstract void FromBytes(int nIndex, byte[] bytes);
		public abstract byte[] GetBytes();
		public abstract int Level { get; }
		public abstract int ID { get; set; }

		/// <summary>variable bound to the node; 0xFFFF = none</summary>
		public virtual int VarID
		{
			get { return varid; }
			set { varid = value; }
		}

		/// <summary>true for nodes a variable can be bound to (terminals)</summary>
		public virtual bool IsUseVarID
		{
			get { return false; }
		}

		public virtual int DevOffset
		{
			get { return devoffset; }
			set { devoffset = value; }
		}

		public virtual int BitNo
		{
			get { return bitno; }
			set { bitno = value; }
		}
	}

	/// <summary>
	/// One node of the I/O tree the editor hands to a driver: its data, the data from the root
	/// down to it, and its children (null or empty for a leaf).
	/// </summary>
	public class IOTreeNode
	{
		private IONodeData[] chainOfData;
		private IOTreeNode[] children;

		public IOTreeNode(IONodeData[] chainOfData, IOTreeNode[] children)
		{
			this.chainOfData = chainOfData;
			this.children = children;
		}

		public IONodeData Data
		{
			get { return chainOfData[chainOfData.Length - 1]; }
		}

		public IOTreeNode[] Children
		{
			get { return children; }
		}

		/// <summary>data from the root down to this node, one entry per level</summary>
		public IONodeData[] ChainOfData
		{
			get { return chainOfData; }
		}
	}
}
