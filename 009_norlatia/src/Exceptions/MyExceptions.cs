/*
 * Exception types. CompileException carries the CoBrick error info, LogicError keeps whatever
 * objects are passed to it, and ReadonlyError wraps a cause under a fixed string-table message.
 * EDS_ConsystencyException is the base for the mismatch cases between EDS, recovery, PDO and DCF
 * data. The derived mismatch types add no members, so a handler tells them apart by type alone.
 */
using System;

using norlatia.CoBrickWrappers.CoBrickNode;
using norlatia.CoBrickWrappers.Misc;
using ComSys = BradeVel.IODriver.Library;
using BrickIOP = Ixxat.BrickInterop;
using BrickInteropConstants = Ixxat.BrickInterop.CanOpen.Constants;

using norlatia.IOWindowItems;

namespace norlatia.Exceptions
{
	#region public LogicError
	public class CompileException : ApplicationException
	{
		#region private Variables
		private ErrorInfoCoBricks m_CoBrickErrors;
		#endregion
		#region Properties
		/// <summary>
		/// Exposes the error info given to the constructor to whoever catches the compile failure.
		/// </summary>
		public ErrorInfoCoBricks p_CoBrickErrors { get {return m_CoBrickErrors;}}
		#endregion
		#region Constructor
		public CompileException(ErrorInfoCoBricks pCoBrickErrors)
		{
			m_CoBrickErrors = pCoBrickErrors;
		}
		#endregion

	}
	
	public class LogicError : ApplicationException
	{
		private object[] m_Objects;
		/// <summary>
		/// Accepts any number of objects, including none, which arrive as one array.
		/// </summary>
		public LogicError(params object[] pObjects)
		{
			m_Objects = pObjects;
		}

	}
	#endregion

	public class ReadonlyError : ApplicationException
	{
		/// <summary>
		/// The message comes from the string table, and the cause is kept as InnerException.
		/// </summary>
		public ReadonlyError(Exception innerException)
			: base(Misc.StringTbl.GEN_TEMP_READONLY, innerException)
		{
		}
	}

	#region EDS_ConsystencyException
	public class EDS_ConsystencyException : ApplicationException
	{
		#region Protected members
		protected string m_Text;
		#endregion
		#region Constructors
		public EDS_ConsystencyException() {}		
		#endregion
		#region Properties 
		/// <summary>
		/// Returns m_Text, which stays null unless a derived type assigns it.
		/// </summary>
		public string p_Text { get {return m_Text;}}
		#endregion
	}
	#endregion

	public class NumChildrenMismatch : EDS_ConsystencyException
	{
        public NumChildrenMismatch(CoBrickWrapperNode pConfigToolNode, ComSys.IOTreeNode pTreeNode)
        {
        }
	}
	public class DataTypeMismatch : EDS_ConsystencyException
	{
		public DataTypeMismatch(MappedObjectWrapper pMappedObject, CanTerminal pCanTerminal)
		{
		}
	}
	public class TooManyNodeInEDS : EDS_ConsystencyException
	{
        public TooManyNodeInEDS(CoBrickWrapperNode pNode)
        {
        }
	}

	public class MissingNodeInEDS : EDS_ConsystencyException
	{
        public MissingNodeInEDS(CoBrickWrapperNode pParent, ComSys.IONodeData pNodeInLGIO)
        {
        }
	}
	
	public class MissingMappedObject : EDS_ConsystencyException
	{
		public MissingMappedObject(PDOWrapper pPDO, CanTerminal pCanTerminal)
		{
		}
	}

	public class MissingNodeInRecovery : EDS_ConsystencyException
	{
        public MissingNodeInRecovery(CoBrickWrapperNode pParent, CoBrickWrapperNode pEmptyNode)
        {
        }
	}

	public class TooManyNodeInRecovery : EDS_ConsystencyException
	{
        public TooManyNodeInRecovery(CoBrickWrapperNode pNodeTooMany)
        {
        }
	}

	public class NodeStateDiffersInRecovery : EDS_ConsystencyException
	{
        public NodeStateDiffersInRecovery(CoBrickWrapperNode pNode, CoBrickWrapperNode pEmptyNode)
        {
        }
	}

	public class PDO_GetObjectFailure : EDS_ConsystencyException
	{
        public PDO_GetObjectFailure(CoBrickWrapperNode pNode)
        {
        }

	}

	public class ExtraObjectInDCF : EDS_ConsystencyException
	{
		public ExtraObjectInDCF(IODNodeBase pNode, ErrorInfoCoBricks pErrors)
		{
		}
	}
}
