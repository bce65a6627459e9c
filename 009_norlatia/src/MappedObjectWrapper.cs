/*
 * Represents one CAN object mapped into a PDO. It works out the object's byte length from its EDS
 * data type and picks a default presentation from that length. CreateTerminals then splits the
 * object into CanTerminal children of that width. Its parent is the PDO, and the owning
 * NodeWrapper is the PDO's parent. That node's COM object supplies the object layout after
 * calculation. Identity, meaning both hash and equality, comes from the main index and sub index.
 */
using System ;
using System . Collections ;
using System . Text ;
using System . Diagnostics ;
using System . Xml ;
using System . Reflection ;
using norlatia . IOWindowItems ;
using norlatia . CoBrickWrappers . Misc ;
using norlatia . Misc ;
using System . Windows . Forms ;
using Ixxat . BrickInterop . CanOpen ;

using BradeVel . IODriver . Library ;

namespace norlatia . CoBrickWrappers . CoBrickNode
{
	/// <summary>
	/// Summary description for MappedObjectWrapper.
	/// </summary>
	public class MappedObjectWrapper : CoBrickWrapperNode
	{
		/// <summary>
		/// Set only by the p_Presentation setter when an already assigned presentation is replaced,
		/// and cleared by EmptyMappedObject.TakeOver.
		/// </summary>
		public bool		m_Changed			= false ;
		protected ObjectLayout				m_OBJLayout ;

		protected ObjectPresentation		m_Presentation		= ObjectPresentation . eUnAssigned ;
		private ObjectPresentation			m_DefaultPresentation ;
        
		protected CANObjectWrapper			m_CanObj ;						// object wrapper
		protected ObjectIndex				m_This_COM_Obj ;				// object data of native com interface

		public override LvlInfo				p_LvlInfo						{ get { return new LvlInfo ( ) ; } }
		

		/// <summary>
		/// Goes two levels up, through the parent PDO to its parent, and yields null when that node
		/// is not a NodeWrapper.
		/// </summary>
		public NodeWrapper					m_OwnerNode						
		{
			get																
			{																
				return m_Parent . p_Parent as NodeWrapper ;					
			}																
		}																	

		public ObjectIndex					p_ObjectIndex
		{
			get
			{
				ObjectIndex			stRetVal ;

				stRetVal . dwMainIndex	= m_CanObj . p_OBJEDS . dwMainIndex ;
				stRetVal . dwSubIndex	= m_CanObj . p_OBJEDS . dwSubIndex ;

				return stRetVal ;
			}
		}

		public override ushort				p_SizeInLGIOInf				{ get { return 0 ; } }

		public CANObjectWrapper				p_CanObj					{ get { return m_CanObj ; } }
		/// <summary>
		/// 24-bit types round up to 4 bytes, and 40- to 56-bit types round up to 8. Boolean gives
		/// 0, and domain and unknown types give -1. CreateTerminals and SetDefaultPresentation both
		/// start from this value.
		/// </summary>
		public short						p_ByteLengthFromEDS			
		{
			get
			{
				switch ( m_CanObj.p_OBJEDS.dwDataType ) 
				{
					case ( uint ) eDATATYPE.DT_BOOLEAN		: return 0 ;
                        
					case ( uint ) eDATATYPE.DT_INTEGER16	: return 2 ;
					case ( uint ) eDATATYPE.DT_INTEGER32	: return 4 ;
					case ( uint ) eDATATYPE.DT_INTEGER24	: return 4 ;
					case ( uint ) eDATATYPE.DT_INTEGER40	: 
					case ( uint ) eDATATYPE.DT_INTEGER48	: 
					case ( uint ) eDATATYPE.DT_INTEGER56	: 
					case ( uint ) eDATATYPE.DT_INTEGER64	: return 8 ;
					case ( uint ) eDATATYPE.DT_INTEGER8		: return 1 ;
					case ( uint ) eDATATYPE.DT_REAL32		: return 4 ;

					case ( uint ) eDATATYPE.DT_UNSIGNED16	: return 2 ;
					case ( uint ) eDATATYPE.DT_UNSIGNED32	: return 4 ;
					case ( uint ) eDATATYPE.DT_UNSIGNED64	: return 8 ;
					case ( uint ) eDATATYPE.DT_UNSIGNED24	: return 4 ;
					case ( uint ) eDATATYPE.DT_UNSIGNED40	: 
					case ( uint ) eDATATYPE.DT_UNSIGNED48	: 
					case ( uint ) eDATATYPE.DT_UNSIGNED56	: return 8 ;
					case ( uint ) eDATATYPE.DT_UNSIGNED8	: return 1 ;

					case ( uint ) eDATATYPE.DT_DOMAIN		: return -1 ;
					default									: return -1 ;
				}
			}
		}

		public ObjectPresentation			p_Presentation				
		{
			get
			{
				return m_Presentation ;
			}
			set
			{
				if ( m_Presentation != value )
				{
					ObjectPresentation	pre	= m_Presentation ;

					m_Presentation		= value ;
					// Leaving eUnAssigned is the first assignment, so it does not count as a
					// change.
					if ( pre == ObjectPresentation . eUnAssigned )
						return ;

					m_Changed		= true ;
				}
			}
		}
        
		public ObjectLayout		p_OBJLayout						{ get { return m_OBJLayout ; } }

		/// <summary>
		/// Rebuilds the children as presentation-wide terminals and numbers them consecutively from
		/// usStartIdx. For example, a 4-byte object shown as eByte gives 32/8 = 4 terminals, and
		/// shown as eBit it gives 32. The count is returned so the caller can continue numbering
		/// after it.
		/// </summary>
		public ushort			CreateTerminals					( ushort usStartIdx ) 
		{
			ushort				retVal	= 0 ;

			ushort				nrBits	= ( ushort ) ( p_ByteLengthFromEDS * 8 ) ;

			m_Children . Clear ( ) ;

			switch ( m_Presentation ) 
			{ 
				case ObjectPresentation . eULONG	: retVal  = ( ushort ) ( nrBits / 64 ) ; break ;
				case ObjectPresentation . eDWord	: retVal  = ( ushort ) ( nrBits / 32 ) ; break ;
				case ObjectPresentation . eWord		: retVal  = ( ushort ) ( nrBits / 16 ) ; break ;
				case ObjectPresentation . eByte		: retVal  = ( ushort ) ( nrBits /  8 ) ; break ;
				case ObjectPresentation . eBit		: retVal  = nrBits ;				break ;
			}

			// A presentation wider than the object, such as a 2-byte object shown as eDWord (16/32
			// = 0), a boolean object, or eUnAssigned still produces one terminal.
			if ( retVal == 0 )
				retVal = 1 ;

			for ( ushort i = 0 ; i < retVal ; i ++ ) 
			{
				CanTerminal	t			= new CanTerminal ( m_Presentation , this , i , ( byte ) retVal ) ;
				t . p_TerminalNoInNode	= usStartIdx ++ ;

				m_Children . Add ( t ) ;
			}

			return retVal ;
		}

		public override ushort p_NodeID
		{
			get
			{
				return m_NodeID ;
			}
		}

		/// <summary>
		/// Each child is cast to CanTerminal by the foreach, and each gets the new ID as its
		/// p_ObjectIndexInPDO.
		/// </summary>
		public void ChangeID(ushort pNewID)
		{
			m_NodeID = pNewID ;
			foreach(CanTerminal current in m_Children)
			{
				current.p_ObjectIndexInPDO	= m_NodeID ;
			}
		}

		public override string p_NodeName		
		{
			get
			{
				return string . Format ( "[{0}] {1}" , m_CanObj.p_ObjIndex , m_CanObj.p_OBJEDS.bstrParameterName ) ; 
			}
		}

		/// <summary>
		/// Asks the owning node's COM object for the layout of this object's COM handle.
		/// ProcessCallableAfterCalc calls it.
		/// </summary>
		protected virtual void GetObjectLayout ( ) 
		{
			Object layout ;

			m_OwnerNode . p_ComObj . GetObjectLayout ( m_This_COM_Obj , out layout ) ;

			m_OBJLayout = ( ObjectLayout ) layout ;
		}

		public override void ProcessCallableAfterCalc ( )
		{
			GetObjectLayout ( ) ;
		}

		public ObjectInfoEDS p_OBJEDS
		{
			get
			{
				return m_CanObj . p_OBJEDS ;
			}
		}

		/// <summary>
		/// m_CanObj must be set before SetDefaultPresentation, because that method reads the byte
		/// length from the EDS data.
		/// </summary>
		public MappedObjectWrapper ( CANObjectWrapper canObj , PDOWrapper pParentPDO , int cnt ) : base ( pParentPDO )
		{
			m_CanObj				= canObj ;
			m_This_COM_Obj			= canObj.p_COM_Obj ;
			SetDefaultPresentation ( ) ;
			m_NodeID				= ( ushort ) cnt ;
		}

		/// <summary>
		/// Leaves m_CanObj null, so members that read it, such as p_ObjectIndex, p_NodeName,
		/// GetHashCode and Clone, would throw unless overridden.
		/// </summary>
		protected MappedObjectWrapper ( PDOWrapper pParentPDO , int cnt ) : base ( pParentPDO )
		{
			m_NodeID				= ( ushort ) cnt ;
		}

		public PDOWrapper		p_ParentPDO	{ set { m_Parent = value ; } }

		/// <summary>
		/// Shifts the main index left by 4 bits and ORs in the sub index. For example, main index
		/// 0x6000 with sub index 1 gives 0x60001.
		/// </summary>
		public override int GetHashCode()
		{
			return ( ( m_CanObj . p_OBJEDS . dwMainIndex << 4 ) | m_CanObj . p_OBJEDS . dwSubIndex ) ;
			
		}

		/// <summary>
		/// Two wrappers count as equal when their hash values match, so equality follows the index
		/// pair.
		/// </summary>
		public override bool Equals ( object obj )
		{
			if ( obj is MappedObjectWrapper && obj.GetHashCode ( ) == this.GetHashCode ( ) )
				return true ;
			return false ;
		}

		/// <summary>
		/// Lengths of 1 byte or less, including boolean (0) and domain or unknown (-1), map to
		/// eByte, 2 maps to eWord, and all others map to eDWord. It writes the fields directly, so
		/// m_Changed is not touched.
		/// </summary>
		public void			SetDefaultPresentation ( ) 
		{
			switch ( p_ByteLengthFromEDS )
			{
				case -1 : case 0 : case 1	: m_Presentation =
										   m_DefaultPresentation	= ObjectPresentation . eByte ;		break ;
				case 2				: m_Presentation =
										   m_DefaultPresentation	= ObjectPresentation . eWord ;		break ;
				default				: m_Presentation =
										   m_DefaultPresentation	= ObjectPresentation . eDWord ;		break ;
			}
		}

		public override CoBrickWrapperNode		Clone								( CoBrickWrapperNode pParent ) 
		{
			// pParent is the new PDO, so the CAN object is cloned for that PDO's parent node.
			MappedObjectWrapper		retVal	= base . Clone ( pParent ) as MappedObjectWrapper ;

			retVal . m_CanObj = m_CanObj . Clone ( pParent . p_Parent as NodeWrapper ) ;
			return retVal ;
		}

		public override string				ToString						( )
		{
			return m_Parent . ToString ( )  + "->" + p_NodeName ;
		}

		/// <summary>
		/// True as soon as any child reports an assigned variable.
		/// </summary>
		public override bool p_IsVarAssigned
		{
			get
			{
				foreach ( CoBrickWrapperNode	pChild in m_Children )
				{
					if ( pChild . p_IsVarAssigned )
						return true ;
				}

				return false ;
			}
		}

		/// <summary>
		/// Shows the object's size in units of the current presentation, rounded up. For example,
		/// an 8-byte object as eDWord gives 8/4 = 2, and a 1-byte object as eWord gives 0 + 1 = 1.
		/// Tag points back to this wrapper.
		/// </summary>
		public virtual void			InitTreeNode	( TreeNode pTreeNode ) 
		{
			string	info		= string . Empty ;
			short	byteLength	= p_ByteLengthFromEDS ;

			switch ( m_Presentation ) 
			{ 
				case ObjectPresentation . eULONG	: info = string . Format ( StringTbl . OBJ_ULONG , byteLength / 8 +
					                                                                                      ( ( byteLength % 8 == 0 ) ? 0 : 1 ) ) ;
					                                                                                      break ;
				case ObjectPresentation . eDWord	: info = string . Format ( StringTbl . OBJ_DWORD , byteLength / 4 +
					                                                                                      ( ( byteLength % 4 == 0 ) ? 0 : 1 ) ) ;
					                                                                                      break ;
				case ObjectPresentation . eWord		: info = string . Format ( StringTbl . OBJ_WORD , byteLength / 2 +
					                                                                                      ( ( byteLength % 2 == 0 ) ? 0 : 1 ) ) ;
					                                                                                      break ;
				case ObjectPresentation . eByte		: info = string . Format ( StringTbl . OBJ_BYTE , byteLength ) ;			    break ;
				case ObjectPresentation . eBit		: info = string . Format ( StringTbl . OBJ_BIT , byteLength * 8 ) ;			break;
			}

			pTreeNode . Text = string . Format ( "{0}   ({1})" , p_NodeName , info ) ;
			pTreeNode . Tag = this ;
		}

		public void Clear ( )
		{
			m_Children . Clear ( ) ;
			// Writes the field directly, so m_Changed stays as it was.
			m_Presentation = ObjectPresentation . eUnAssigned ;
		}

		public CoBrickWrapperNode GetNodeOfID(IOTreeNode pTreeNode)
		{
			throw new Exception("The method or operation is not implemented.");
		}
        
		public override void ReloadChildren(IOTreeNode pIodTreeNode , ErrorInfoCoBricks pErrorInfos)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
