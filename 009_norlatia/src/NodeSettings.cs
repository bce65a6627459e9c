using System . Collections . Generic ;
using System . Text ;
using Ixxat . BrickInterop . CanOpen ;
using norlatia . Misc ;

namespace norlatia . CoBrickWrappers . CoBrickNode
{
    /// <summary>
    /// Configuration class lists the settings made for this device.
    /// </summary>
    public class NodeSettings
{
    #region member variables

    /// <summary>
    /// Device identity object
    /// </summary>
    private Identity		m_Identity;

	/// <summary>
	/// Store and restore behavior object
	/// </summary>
	private RestoreBehavior	m_RestoreBehavior;

	/// <summary>
	/// Node of this instance
	/// </summary>
	private NodeWrapper		m_Node ;
    #endregion

    #region properties

	/// <summary>
	/// Identity object for this device.
	/// </summary>
	public Identity			p_Identity			
	{ 
		get
		{
			return m_Identity ; 
		}
	}
        
	/// <summary>
	/// Settings of communication persistence in the network by load master for this device.
	/// </summary>
	public RestoreBehavior	p_RestoreBehavior	
	{ 
		get
		{
			return m_RestoreBehavior ; 
		}
	}

    #endregion

	/// <summary>
	/// The constructor's fresh parts are replaced by clones bound to pNode.
	/// </summary>
	public NodeSettings			Clone				( NodeWrapper pNode )
	{
		NodeSettings	retVal	= new NodeSettings ( pNode ) ;

		retVal . m_RestoreBehavior	= m_RestoreBehavior . Clone ( pNode ) ;
		retVal . m_Identity			= m_Identity . Clone ( pNode ) ;
		return retVal ;
	}

    #region constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public NodeSettings(NodeWrapper pNode)
    {
	    m_Node				= pNode ;

	    m_Identity			= new Identity ( m_Node ) ;
	    m_RestoreBehavior	= new RestoreBehavior ( m_Node ) ;
    }
#endregion


    #region public methods

    /// <summary>
    /// Initialize the Network object with the default values.
    /// </summary>
	public void Init(MasterNodeWrapper pMaster , bool bUploaded)
    {
	    // AfterUpload runs only for uploaded devices, and only after Init.
	    p_Identity . Init ( ) ;
	    m_RestoreBehavior . Init ( pMaster ) ;

	    if ( bUploaded )
		    p_Identity . AfterUpload ( pMaster ) ;
    }

	/// <summary>
	/// Identity is written to the master's DCF before the restore behaviour.
	/// </summary>
	public void SetDCF ( MasterNodeWrapper pMaster )
	{
		m_Identity . SetDCF ( pMaster ) ;
		m_RestoreBehavior . SetDCF ( pMaster ) ;
	}
    
    #endregion
}
}
