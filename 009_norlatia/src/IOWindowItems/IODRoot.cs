/*
 * The root node of this driver's I/O tree. It persists the bus baud-rate code and the master node
 * ID in a packed two-byte DriverInfo, alongside the base level info. SetConfigToolNode pushes the
 * stored values into a ProjectWrapper, and SyncToConfigToolNode pulls them back. GetBytes and
 * FromBytes serialize m_LvlInfo and then m_DriverInfo, so both must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
using BradeVel.IODriver.Library;
using norlatia.Misc;
using norlatia.CoBrickWrappers.CoBrickNode;


namespace norlatia.IOWindowItems
{
	/// <summary>
	/// Root of this driver
	/// </summary>
	public class IODRoot : IODNodeBase
	{
		/// <summary>
		/// Sequential layout with Pack=1 and two one-byte fields makes the struct exactly two bytes
		/// when converted to and from bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential , Pack=1)]
		public struct DriverInfo
		{
			[MarshalAs(UnmanagedType.I1)]
			public sbyte	m_Baudrate;
			[MarshalAs(UnmanagedType.I1)]
			public sbyte	m_NodeID;
		}

		protected DriverInfo m_DriverInfo = new DriverInfo();
		/// <summary>
		/// Returns a copy of the struct, so changing the result does not change this node.
		/// </summary>
		public DriverInfo p_DriverInfo
		{
			get { return m_DriverInfo; }
		}
		private int m_ID;

		#region ctor
		public IODRoot(int nIndex) : base(nIndex,0) { }

		public IODRoot(int nIndex, byte[] bytes) : base(nIndex, 0, bytes) { }
		#endregion

		#region IONodeData implementation
		public override int ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}
		/// <summary>
		/// MemberwiseClone copies the DriverInfo struct by value. Reference fields of the base
		/// class are shared with the clone.
		/// </summary>
		public override IONodeData Clone()
		{
			return this.MemberwiseClone() as IONodeData;
		}

		/// <summary>
		/// The driver fields are copied only when the target is also an IODRoot.
		/// </summary>
		public override void CopyTo(IONodeData pCopyTo)
		{
			base.CopyTo(pCopyTo);
			IODRoot pRoot = pCopyTo as IODRoot;
			if (pRoot != null)
			{
				pRoot.m_DriverInfo = m_DriverInfo;
				pRoot.m_ID = m_ID;
			}
		}

		protected override void SyncToConfigToolNode()
		{
			if ( m_ConfigToolNode != null  &&  (m_ConfigToolNode as ProjectWrapper) != null)
			{
				ProjectWrapper projWrapper = m_ConfigToolNode as ProjectWrapper;
				m_DriverInfo.m_Baudrate = projWrapper.p_Baudrate.Code;
				// The master ID is narrowed to sbyte. IDs up to 127 fit, and higher values would
				// wrap negative.
				m_DriverInfo.m_NodeID = (sbyte)projWrapper.p_MasterID;
			}
		}

		public override void SetConfigToolNode(CoBrickWrapperNode pNode, IOTreeNode pIOTreeNode)
		{
			ProjectWrapper projWrapper = pNode as ProjectWrapper;
			if (projWrapper != null)
			{
				// The project is updated before the base call. A stored code that matches no table
				// entry is replaced by the default entry.
				projWrapper.p_Baudrate = norlatia.CoBrickWrappers.Misc.Baudrates.GetBaudrateOfCode(m_DriverInfo.m_Baudrate);
				projWrapper.p_MasterID = (ushort)m_DriverInfo.m_NodeID;
			}
			base.SetConfigToolNode(pNode, pIOTreeNode);
			
		}

		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			this.index = nIndex;
			// CoBrick ツリーノードの情報復元
			ArrayList objSaveArray = new ArrayList();
			objSaveArray.Add(m_LvlInfo);
			objSaveArray.Add(m_DriverInfo);

			Utility.ConvertFromBYTEs(bytes, objSaveArray);
			m_LvlInfo = (LvlInfo)objSaveArray[0];
			m_DriverInfo = (DriverInfo)objSaveArray[1];
		}

		public override string GetCaption(IodManagerBase.CaptionType type)
		{
			switch (type)
			{
				case IodManagerBase.CaptionType.ect_SimpleName:          /* FALLTHROUGH */
				case IodManagerBase.CaptionType.ect_FullName:
					// Simple and full names give the same caption, built from m_ID. Other caption
					// types give an empty string.
					return string.Format( StringTbl.NORLATIA_CAPTION_FOR_PRINT, m_ID );
			}
			return string.Empty;
		}

		public override byte[] GetBytes()
		{
			object[] objSaveArray = new object[]{m_LvlInfo, m_DriverInfo};

			return Utility.ConvertToBYTEs(objSaveArray);
		}

		public override int Check(eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
		{
			// Returns 0 for every variable type, direction and array size.
			return 0;
		}
		
		public override int ChildrenCount
		{
			get
			{
				// The child count comes from the attached project, and is 0 when none is attached.
				ProjectWrapper proj = m_ConfigToolNode as ProjectWrapper;
				if (proj == null)
				{
					return 0;
				}
				return proj.ChildrenCount;
			}
		}
		#endregion
	}
}
