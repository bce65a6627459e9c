/*
 * Placeholder for a mapped PDO object that has no CAN object behind it and takes its node ID and
 * presentation from an IODTerminal. TakeOver later moves its presentation and children onto a real
 * MappedObjectWrapper.
 */
using System ;
using System . Collections ;
using System . Text ;
using norlatia . CoBrickWrappers . Misc ;
using Ixxat . BrickInterop . CanOpen ;
using norlatia . Misc ;
using norlatia . IOWindowItems ;

namespace norlatia . CoBrickWrappers . CoBrickNode
{
    class EmptyMappedObject : MappedObjectWrapper
    {
	    public EmptyMappedObject ( IODTerminal pNV , PDOWrapper pParentPDO , int cnt ) : base ( pParentPDO , cnt ) 
	    {
		    m_NodeID		= pNV . p_LvlInfo [ 2 ] ;
		    m_Presentation	= pNV . p_TerminalType ;
	    }

	    public void		TakeOver ( MappedObjectWrapper pMappedObject )
	    {
		    pMappedObject . p_Presentation   = p_Presentation ;
		    // This is cleared after the presentation is assigned, because that setter can set
		    // m_Changed when replacing an assigned value.
		    pMappedObject . m_Changed		 = false ;

		    foreach ( EmptyTerminal pEmptyTerminal in m_Children )
			    pMappedObject . p_Children . Add ( pEmptyTerminal . CreateCanTerminal ( pMappedObject ) ) ;
	    }

	    public override string p_NodeName		{ get { return String . Empty ; } }

	    public override CoBrickWrapperNode		Clone								( CoBrickWrapperNode pParent ) 
	    {
		    EmptyMappedObject		retVal	= MemberwiseClone ( ) as EmptyMappedObject ;

		    // MemberwiseClone copies the reference to the same child list, so the clone needs its
		    // own list before the children are cloned into it.
		    retVal . m_Children = new ArrayList ( m_Children . Count ) ;
		    retVal . m_Parent	= pParent ;
	
		    for ( int i = 0 ; i < m_Children . Count ; i ++ )
		    {
			    CoBrickWrapperNode		pChild	= m_Children [ i ] as CoBrickWrapperNode ;

			    pChild	= pChild . Clone ( retVal ) ;
			    retVal . m_Children . Add ( pChild ) ;
		    }

		    return retVal ;
	    }
	}
}
