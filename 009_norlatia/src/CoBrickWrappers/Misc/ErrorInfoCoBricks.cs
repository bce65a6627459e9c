using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ixxat.BrickInterop.CanOpen;


namespace norlatia.CoBrickWrappers.Misc
{
    /// <summary>
    /// This class is used to store error information reported by CANOpenBricks (or CANOpenNet)
    /// API. CANOpenBricks (CANOpenNet) use ErrorList interface to return error information from
    /// API functions; ErrorList interface allows the user to query the error collection without
    /// removing the error from the list.
    /// </summary>
    public class ErrorInfoCoBricks : List<ErrorInfoCoBrick>
    {
        /// <summary>
        /// Set once the constructor meets any eError or eFatalError entry and never cleared
        /// afterwards, so it still reflects the construction even if entries are later removed from
        /// the list.
        /// </summary>
        bool m_Error;   //true if the error collection contains error with severity eError or eFatalError

        /// <summary>
        /// Indicates if the error collection contains 1 or more error object ( with severity eError or eFatalError )
        /// </summary>
        public bool p_Error
        {
            get
            {
                return this.m_Error;
            }
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="pErrors">CANOpenBricks (CANOpenNet) error collection</param>
        public ErrorInfoCoBricks( ErrorList pErrors )
        {
            int iCount = 0;                     //error count in the collection pErrors

            int iErrNo = 0;                     //error code
            object oContext = null;             //error context ( usually the class that reports the error )

            // This is a separate buffer from the list itself; GetErrors refills it on every call,
            // so callers share one instance and see it change on the next call.
            m_List = new List<ErrorInfoCoBrick>();

            if ( pErrors != null )
            {
                // The count also serves as the loop cursor: Next updates it by reference, and the
                // loop ends when it reaches zero.
                pErrors.GetCount( out iCount );

                while ( iCount != 0 )
                {
                    // Each call yields one error number and its context. With a count of zero up
                    // front, no entry is read at all.
                    pErrors.Next( ref iCount, ref iErrNo, ref oContext );

                    //we do not store warning
                    if ( ErrorInfoCoBrick.GetSeverity( iErrNo ) != ErrorSeverity.eWarning )
                    {
                        // Warnings are already filtered out above, so any other severity that is
                        // not eError or eFatalError is still stored but leaves p_Error false.
                        if( ErrorInfoCoBrick.GetSeverity ( iErrNo ) == ErrorSeverity.eError || ErrorInfoCoBrick.GetSeverity ( iErrNo ) == ErrorSeverity.eFatalError )
                        {
                            //indicates thrown exception
                            this.m_Error = true;
                        }

                        // The context is cast directly to ErrorContext, so a context of any other
                        // type throws InvalidCastException here.
                        this.Add( new ErrorInfoCoBrick ( (ErrorContext)oContext, iErrNo ) );
                    }
                }

                //release ErrorList object
                pErrors.Dispose();
            }
        }

        /// <summary>
        /// List of error object ( with severity eError or eFatalError )
        /// </summary>
        private List<ErrorInfoCoBrick> m_List;

        /// <summary>
        /// Returns list of error objects with severity eError or eFatalError
        /// </summary>
        /// <returns>List of error objects with severity eError or eFatalError</returns>
        public List<ErrorInfoCoBrick> GetErrors()
        {
            // The buffer is cleared and rebuilt on each call, so a list returned earlier changes
            // underneath its holder.
            m_List.Clear();

            foreach(ErrorInfoCoBrick e in this)
            {
                if( e.Severity == ErrorSeverity.eError || e.Severity == ErrorSeverity.eFatalError )
                {
                    this.m_List.Add( e );
                }
            }

            return this.m_List;
        }

        /// <summary>
        /// Helper function that checks if the EDS and cDCF for the specified node is consistent.
        /// </summary>
        /// <returns>True if it is, false otherwise</returns>
        /// <remarks>In CANOpen.NET, if cDCF and EDS are not consistent, the call to DoDeviceConfiguration
        /// and DoManagementConfiguration would fail with S_FALSE error/warning. In CANOpen Brick, 
        /// it is the same except we do not report a warning.</remarks>
        public Boolean CheckEDS_cDCF_Consistency( UInt16 pNodeID )
        {
            foreach(ErrorInfoCoBrick e in this)
            {
                // Every entry for this node is checked; any entry carrying one of the two codes
                // decides the result.
                if(e.p_NodeID == pNodeID )
                {
                    //currently only know about the two error code
                    switch( e.m_iErrNo )
                    {
                        case ErrorCode.eDevConfigAllObjects:
                        case ErrorCode.eMgrParamConfigObject:
                            return false;

                        default:
                            // An entry for this node with any other code does not end the search.
                            break;
                        }
                }
            }

            //did not find any cDCF/EDS inconsistency error
            return true;
        }
    }
}
