/*
 * Adapts configuration tool nodes to the IO driver's node data model. IODNodeBase keeps a two-way
 * link to a CoBrickWrapperNode, along with a caption, a level and the LvlInfo path its ID is read
 * from, and it serializes only that LvlInfo. A node is built either fresh or from bytes. It is
 * then tied to a configuration node through InitByConfigToolNode, AttachConfigToolNode or
 * SetConfigToolNode, which differ in how much they copy and whether they notify the manager.
 * IODPDO is the level 2 variant, with no checks and no extra synchronization.
 */
using System;
using BradeVel.IODriver.Library;
using System.Collections;


using norlatia.CoBrickWrappers.CoBrickNode;



namespace norlatia.IOWindowItems
{
	//			IODNodeBase
	public abstract class IODNodeBase : IONodeData
	{
		#region declarations
		public IodManager m_Manager;    // Cant declare this as type IodEditIOWindows because there is a circular reference
		/// <summary>
		/// True only for the constructor without bytes; CopyTo clears it on the target.
		/// </summary>
		protected bool m_NewInstance;

		protected LvlInfo m_LvlInfo;    // Everything is based on this Lvl Info...turned into a property
		protected string m_Caption;
		protected norlatia.CoBrickWrappers.CoBrickNode.CoBrickWrapperNode m_ConfigToolNode;
		/// <summary>
		/// One-based level; ID uses element m_Level - 1 of m_LvlInfo.
		/// </summary>
		protected int m_Level;
		
		#endregion
		//******************* abstract methods
		protected abstract void SyncToConfigToolNode();


		#region IODriver overridden properties and methods
		public abstract int Check(eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements);
		#endregion





		#region IODriver.IONodeData overridden properties and methods
		public norlatia.CoBrickWrappers.CoBrickNode.LvlInfo p_LvlInfo
		{
			get 
			{
				return m_LvlInfo ;
			}
		}

		public norlatia.CoBrickWrappers.CoBrickNode.CoBrickWrapperNode p_ConfigToolNode
		{
			get 
			{
				return m_ConfigToolNode;
			}
			set
			{
			 	m_ConfigToolNode = value;
			}
		}

		public virtual int ChildrenCount
		{
			get
			{
				// Reports zero while no configuration node is attached, whereas Children requires
				// one to be attached.
				if ( m_ConfigToolNode == null )
				{
					return 0;
				}
				else
				{
					return m_ConfigToolNode.p_Children.Count ;
				}
			}
		}

		public virtual ArrayList Children
		{
			get 
			{
				return m_ConfigToolNode.p_Children ;
			}
		}
		#endregion


		#region "Constructors"
		
		/// <summary>
		/// Fresh node: the caption reads Undefined until a configuration node is attached.
		/// </summary>
		protected IODNodeBase( int nIndex, int nLevel ) : base( nIndex )
		{
			m_NewInstance = true;
			m_Level = nLevel;
			m_Caption="Undefined";		
		}

		protected IODNodeBase( int nIndex, int nLevel, byte[] bytes) : base( nIndex, bytes )
		{
			m_NewInstance = false;
			// m_Caption is not set here; it stays unset until a configuration node is attached.
			m_Level = nLevel;
		}



		#endregion
		//		constructors
		#region AttachConfigToolNode
		public virtual void InitByConfigToolNode( norlatia.CoBrickWrappers.CoBrickNode.CoBrickWrapperNode pNode )
		{
			m_ConfigToolNode = pNode;
			// Sets the back-reference so the configuration node points at this object, replacing
			// any earlier one.
			pNode.p_IODNodeData = this;

			m_Caption = m_ConfigToolNode.p_NodeName;
			m_LvlInfo = m_ConfigToolNode.p_LvlInfo;
			// Unlike AttachConfigToolNode, this also takes the level path and lets the subclass
			// synchronize.
			SyncToConfigToolNode();  // virtual
		}


		public virtual void AttachConfigToolNode( norlatia.CoBrickWrappers.CoBrickNode.CoBrickWrapperNode pNode )
		{
			m_ConfigToolNode = pNode;
			m_ConfigToolNode.p_IODNodeData = this;

			m_Caption = m_ConfigToolNode.p_NodeName;
		}
		#endregion
		//		AttachConfigToolNode
		#region SetConfigToolNode
		public virtual void SetConfigToolNode( norlatia.CoBrickWrappers.CoBrickNode.CoBrickWrapperNode pNode, IOTreeNode pIOTreeNode )
		{
			m_ConfigToolNode = pNode;
			m_ConfigToolNode.p_IODNodeData = this;

			m_Caption = m_ConfigToolNode.p_NodeName;
			
			// The manager is told to refresh only when a tree node is given, keyed by the ID of
			// the first entry in its data chain; m_Manager must be set by then.
			if(pIOTreeNode != null)
				m_Manager.NeedToUpdateNode( pIOTreeNode.ChainOfData[0].ID, m_Level, pIOTreeNode.ChainOfData, this, false, false );
		}
		#endregion
		//					SetConfigToolNode
		#region CopyTo
		/// <summary>
		/// Copy contents of itself to pCopy.
		/// </summary>
		/// <param name="pCopy"></param>
		public virtual void CopyTo( IONodeData pCopyTo )
		{
			if ( pCopyTo is IODNodeBase )
			{
				IODNodeBase copyTo = pCopyTo as IODNodeBase;
				// With an attached source, the target initializes from the same configuration
				// node, which then points back at the target instead of this object.
				if ( m_ConfigToolNode != null )
				{
					copyTo.InitByConfigToolNode(m_ConfigToolNode);  // Copy over Project related items
				}
				else
				{
					copyTo.m_Caption = this.m_Caption; // Copy Caption
					copyTo.m_LvlInfo = this.m_LvlInfo;
				}
				copyTo.m_Level = this.m_Level; // Copy Level
				copyTo.m_NewInstance = false;
			}
		}
		#endregion
				//					CopyTo
		#region "helper functions"

		protected override void FromBytes(int nIndex, byte[] bytes)
		{
			// m_LvlInfo is the only serialized member; it passes through a one-element list and is
			// read back from element 0.
			index = nIndex;
			ArrayList varList = new ArrayList();
			varList.Add(m_LvlInfo);
			norlatia.Misc.Utility.ConvertFromBYTEs(bytes, varList);
			m_LvlInfo = (LvlInfo) varList[ 0 ];
		}

		public override byte[] GetBytes()
		{
			return norlatia.Misc.Utility.ConvertToBYTEs(
				new object[]{ m_LvlInfo }
				);
		}
		#endregion //helper functions
				#region Properties
		public override int Level{ get { return m_Level; } }
		public override int ID
		{
			get
			{
				// For example, an IODPDO has level 2, so its ID is m_LvlInfo[1].
				return m_LvlInfo [  m_Level - 1 ];
			}
			set
			{
				// In an unchecked context the cast to ushort keeps only the low 16 bits, so 65536
				// would be stored as 0.
				m_LvlInfo[ m_Level - 1 ]   = (ushort)value;
			}
		}

		#endregion  // Properties
				#region GetCaption
		public virtual string GetCaption(IodManagerBase.CaptionType type)
		{
			// SHORT and LONG give the same caption; any other type gives an empty string.
			switch(type)
			{
				case IodManagerBase.CaptionType.SHORT:
				case IodManagerBase.CaptionType.LONG:
					return m_Caption;
				default:
					return String.Empty;
			}
		}
		#endregion GetCaption
				#region p_IsVarAssigned / T_Item
		public virtual bool p_IsVarAssigned
		{
			// Reports no assigned variable unless a subclass overrides it.
			get{return false;}
		}
		#endregion
	}





	//			PDO
	public class IODPDO : IODNodeBase
	{

		#region "Constructors"
		public IODPDO( int nIndex ) : 
			base( nIndex, 2 )
		{}
		public IODPDO( int nIndex, byte[] bytes )  : 
			base( nIndex, 2, bytes )
		{}

		public override IONodeData Clone()
		{
			// Shallow copy: the clone shares m_ConfigToolNode, m_Manager and any other reference
			// fields with this object.
			return this.MemberwiseClone() as IONodeData ;
		}
		#endregion

			
		#region IODriver overridden properties and methods
		public override int Check(eIoVarType vartype, eIoInOutType iotype, int numberOfArrayElements)
		{
			// Returns 0 for every variable type, direction and array size.
			return 0;
		}
		#endregion


		#region Implementations of SyncToConfigToolNode

		protected override void SyncToConfigToolNode()  // implementation
		{
			 
		}

		#endregion




	}
}
